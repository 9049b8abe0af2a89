/*
 * Boolean table field that writes its value as a SQL literal: 1 for true, 0 for false, NULL when
 * there is no value.
 */
using System;
using Ctl = Once.Lib;
using Msg = Once.Properties.Resources;

namespace Once.Data
{
    internal class BoolField : Field
    {
        internal BoolField(Table pto, string nombre)
            : base(pto, nombre, TypeCode.Boolean)
        {
        }

        internal BoolField(Table pto, string nombre, object[] descriptor)
            : base(pto, nombre, TypeCode.Boolean, descriptor)
        {
        }

        internal override string GetValorSql(bool ejecutarCentinela)
        {
            string result;

            if (ValorSinCentinela() != null)
            {
                // With ejecutarCentinela set, the flag is read through the Value getter; otherwise
                // it is read through ValorSinCentinela, which also made the null check above.
                if ((bool)(ejecutarCentinela ? Value : ValorSinCentinela()))
                    result = "1";
                else
                    result = "0";
            }
            else
            {
                if (ejecutarCentinela)
                {
                    // Value is read only so that its getter still runs when ejecutarCentinela is
                    // set; the SQL is NULL either way.
                    object centinela = Value;
                }

                result = "NULL";
            }

            return result;
        }
    }
}
