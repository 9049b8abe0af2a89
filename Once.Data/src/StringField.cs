/*
 * Text table field that refuses assignments longer than MaxLen and writes its value as a delimited
 * SQL literal, doubling any delimiter inside the text. Fields flagged as image, RTF or file always
 * render as NULL, and so do null and empty text. GetValorSql reads the text through Value or
 * ValorSinCentinela depending on its flag.
 */
using System;
using System.Windows.Forms;
using Once.Data;
using Ctl = Once.Lib;
using Msg = Once.Properties.Resources;

namespace Once.Data
{
    // Campo de texto, admite una longitud máxima.
    internal class StringField : Field
    {
        internal StringField(Table pto, string nombre)
            : base(pto, nombre, TypeCode.String)
        {
        }

        internal StringField(Table pto, string nombre, object[] descriptor)
            : base(pto, nombre, TypeCode.String, descriptor)
        {
        }

        // Obtiene o establece el valor del campo.
        public override object Value
        {
            get
            {
                return base.Value;
            }

            // An over-length value is logged together with its quoted text, and the field keeps
            // its previous value.
            set
            {
                /* Graba el valor solo cuando: El tamaño del texto no sobrepasa el tamaño máximo permitido para este campo */
                if (value == null || value.ToString().Length <= MaxLen)
                {
                    // Null is always accepted, and so is text exactly MaxLen long, e.g. 10
                    // characters when MaxLen is 10.
                    base.Value = value;
                }
                else
                    RuntimeConnection.AppendErrorLog(Ctl.Log.ErrorType.Error, 0, Msg.err_SobreMaxLen, "'" + value.ToString() + "' " + this.ToString(), "", RuntimeConnection.UserID, true); 
            }
        }        

        internal override string GetValorSql(bool ejecutarCentinela)
        {
            string result;

            // These content flags short-circuit before any value check, so no delimiter is looked
            // up and Value is not read.
            if (IsFixImage || IsRTF || IsImage || IsFile)
            {
                result = "NULL";
            }
            else if (ValorSinCentinela() != null && ValorSinCentinela().ToString() != "")
            {
                // The delimiter comes from the type and the provider, and Escapar reuses it to
                // double its occurrences.
                string delimitador = Mind.SQLTypeCharacter(this.TypeNET, this.RuntimeConnection.ConnectionProvider);

                if (ejecutarCentinela)
                    result = delimitador + Escapar(Value.ToString(), delimitador) + delimitador;
                else
                    result = delimitador + Escapar(ValorSinCentinela().ToString(), delimitador) + delimitador;
            }
            else
            {
                if (ejecutarCentinela)
                {
                    // Value is read only for its getter's effect; empty text yields NULL just as
                    // null does.
                    object centinela = Value;
                }

                result = "NULL";
            }

            return result;
        }

        // Duplica el delimitador dentro del texto para que no cierre el literal sql.
        private static string Escapar(string texto, string delimitador)
        {
            if (string.IsNullOrEmpty(texto) || string.IsNullOrEmpty(delimitador))
                return texto;

            // With the delimiter ', the text it's becomes it''s, giving the literal 'it''s'.
            return texto.Replace(delimitador, delimitador + delimitador);
        }

        public void GetInputControl(StringInputMode mode)
        {
        }
    }
}
