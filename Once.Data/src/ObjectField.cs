/*
 * Binary table field that accepts only byte arrays or null, and always renders as a named SQL
 * parameter marker instead of a literal.
 */
using System;
using Ctl = Once.Lib;
using Msg = Once.Properties.Resources;

namespace Once.Data
{
    internal class ObjectField : Field
    {
        internal ObjectField(Table pto, string nombre, TypeCode tipo)
            : base(pto, nombre, tipo)
        {
        }

        internal ObjectField(Table pto, string nombre, TypeCode tipo, Object[] descriptor)
            : base(pto, nombre, tipo, descriptor)
        {
        }

        public override object Value
        {
            get
            {
                return base.Value;
            }

            set
            {
                // Any other type, strings included, is refused: err_AsignacionInvalida goes to the
                // log and the stored value stays as it was.
                if (value is Byte[] || value == null)
                    base.Value = value;
                else
                    RuntimeConnection.AppendErrorLog(Ctl.Log.ErrorType.Error, 0, Msg.err_AsignacionInvalida, this.ToString(), "", RuntimeConnection.UserID, true); 
            }
        }

        internal override string GetValorSql(bool ejecutarCentinela)
        {
            // Ignores both ejecutarCentinela and the value. A field named Foto gives @Foto, so the
            // bytes never appear in the SQL text.
            return "@" + Name;
        }
    }
}
