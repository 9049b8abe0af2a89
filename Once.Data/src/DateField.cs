/*
 * Date-time table field that checks each assignment by whether the value's text parses as a date,
 * then writes the value as a delimited SQL literal whose layout depends on the connection
 * provider. A required field rejects bad input with an error log entry, while an optional one
 * falls back to null. GetValorSql picks between Value and ValorSinCentinela according to its flag,
 * and emits NULL when there is no value.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Once.Data;
using Ctl = Once.Lib;
using Msg = Once.Properties.Resources;

namespace Once.Data
{
    // Campo de fecha.
    internal class DateField : Field
    {
        internal DateField(Table pto, string nombre)
            : base(pto, nombre, TypeCode.DateTime)
        {

        }

        internal DateField(Table pto, string nombre, object[] descriptor)
            : base(pto, nombre, TypeCode.DateTime, descriptor)
        {

        }

        // Obtiene o establece el valor del campo.
        public override object Value
        {
            get
            {
                return base.Value;
            }

            set
            {
                // Only whether the parse succeeds matters here: the original value object, not the
                // parsed DateTime, is what gets stored.
                DateTime fecha = new DateTime();

                // A required field logs err_AsignacionInvalida and keeps its previous value when
                // the input is null or does not parse. An optional field turns that same input
                // into null.
                if(IsRequired)
                {
                    if (value != null && DateTime.TryParse(value.ToString(), out fecha))
                        base.Value = value;
                    else
                        RuntimeConnection.AppendErrorLog(Ctl.Log.ErrorType.Error, 0, Msg.err_AsignacionInvalida, this.ToString(), "", RuntimeConnection.UserID, true); 
                }
                else if (value == null || !DateTime.TryParse(value.ToString(), out fecha))
                    { base.Value = null; return; }
                    else base.Value = value;                                    
            }
        }     

        internal override string GetValorSql(bool ejecutarCentinela)
        {
            string result;

            if (ValorSinCentinela() != null)
            {
                // The delimiter depends on both the .NET type and the provider, so the same date
                // can be quoted differently from one connection to another.
                string delimitador = Mind.SQLTypeCharacter(this.TypeNET, this.RuntimeConnection.ConnectionProvider);
                // With ejecutarCentinela set, the date comes through the Value getter; otherwise
                // it comes through ValorSinCentinela.
                DateTime temporal = (DateTime)(ejecutarCentinela ? Value : ValorSinCentinela());

                // OleDb gets month/day/year with seconds removed from the time, e.g. 3/7/2024
                // 14:05; other providers get yyyyMMdd HH:mm, e.g. 20240307 14:05, which SQL Server
                // reads alike in every language.
                if (RuntimeConnection.ConnectionProvider == ConnectionProvider.OleDb)
                    result = delimitador + temporal.Month + "/" + temporal.Day + "/" + temporal.Year + " " + 
                        temporal.TimeOfDay.ToString().Remove(temporal.TimeOfDay.ToString().LastIndexOf(':')) + delimitador;
                else
                    result = delimitador + temporal.ToString("yyyyMMdd HH:mm", System.Globalization.CultureInfo.InvariantCulture) + delimitador; 
                }
            else
            {
                if (ejecutarCentinela)
                {
                    // Value is read only for its getter's effect when ejecutarCentinela is set, so
                    // this branch touches Value just as the non-null branch does.
                    object centinela = Value;
                }

                result = "NULL";
            }

            return result;
        }
    }
}
