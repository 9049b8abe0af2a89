/*
 * Numeric table field whose values are kept inside a range. The range starts as the full range of
 * the underlying .NET type and can be narrowed through MinValue and MaxValue. Every assignment,
 * including one to either bound, goes through IsInRangeValue, which parses the value's text as the
 * field's type code and compares it with the current bounds. A failure is written to the error log
 * and leaves the old value in place. GetValorSql emits the number with commas turned into dots, or
 * NULL.
 */
using System;
using System.Data;
using Ctl = Once.Lib;
using Msg = Once.Properties.Resources;

namespace Once.Data
{
    // Campos numericos (byte, int16, int32, int64, decimal, single, double), 
    // pueden tener un rango de valores permitido
    internal class NumericField : Field
    {
        /// <summary>
        /// Type resolved from the TypeCode given to the constructor; it is used to read that type's
        /// static MaxValue and MinValue.
        /// </summary>
        private Type tipo;
        /// <summary>
        /// Upper bound of the allowed range, boxed as the field's own numeric type; for Int32 it
        /// starts at 2147483647.
        /// </summary>
        private Object maximo;
        /// <summary>
        /// Lower bound of the allowed range, boxed as the field's own numeric type; for Int32 it
        /// starts at -2147483648.
        /// </summary>
        private Object minimo;

        // Obtiene o establece el valor máximo del rango numérico permitido.
        public object MaxValue
        {
            get { return maximo; }

            set
            {
                // The new bound must already lie inside the current range, so bounds can only
                // narrow. On an Int16 field, MaxValue = 100 succeeds, but a later MaxValue = 200
                // fails because 200 > 100, and it is logged instead.
                if (Ctl.Common.IsNumeric(value) && IsInRangeValue(value))
                    maximo = value;
                else
                    RuntimeConnection.AppendErrorLog(Ctl.Log.ErrorType.Error, 0, Msg.err_AsignacionRango, this.ToString(), "", RuntimeConnection.UserID, true); 
            }
        }

        // Obtiene o establece el valor mínimo del rango numérico permitido.
        public object MinValue
        {
            get { return minimo; }

            set
            {
                // The new minimum passes the same check against the current bounds, so it can
                // never exceed the current maximum.
                if (Ctl.Common.IsNumeric(value) && IsInRangeValue(value))
                    minimo = value;
                else
                    RuntimeConnection.AppendErrorLog(Ctl.Log.ErrorType.Error, 0, Msg.err_AsignacionRango, this.ToString(), "", RuntimeConnection.UserID, true); 
            }
        }       

        /// <summary>
        /// Ranges for the numeric types are computed after the base constructor has run.
        /// </summary>
        internal NumericField(Table pto, string nombre, TypeCode tipo)
            : base(pto, nombre, tipo)
        {
            // The type name is built from the TypeCode, e.g. TypeCode.Int32 gives "System.Int32";
            // each numeric code listed above maps to a type in System.
            this.tipo = Type.GetType("System." + tipo.ToString());
            // Reads the static MaxValue field by reflection; GetValue ignores its argument for a
            // static field. Byte gives 255 and Int16 gives 32767.
            this.maximo = this.tipo.GetField("MaxValue").GetValue(tipo);
            // Same reflection for MinValue: Byte gives 0 and Int16 gives -32768.
            this.minimo = this.tipo.GetField("MinValue").GetValue(tipo);
        }

        internal NumericField(Table pto, string nombre, TypeCode tipo, Object[] descriptor)
            : base(pto, nombre, tipo, descriptor)
        {
            // Same bound setup as the other constructor, done after the base constructor has
            // received the descriptor.
            this.tipo = Type.GetType("System." + tipo.ToString());
            this.maximo = this.tipo.GetField("MaxValue").GetValue(tipo);
            this.minimo = this.tipo.GetField("MinValue").GetValue(tipo);
        }

        // Comprueba que el valor especificado es del tipo y tamaño correcto para este campo.
        public bool IsInRangeValue(Object value)
        {
            // A non-null value whose text is empty counts as in range without any parsing.
            if (value != null && value.ToString() == "")
                return true;

            if (!Ctl.Common.IsNumeric(value))
                return false;

            // Dispatches on the field's TypeNET; any type code not listed falls through to false.
            switch (TypeNET)
            {
                case TypeCode.Byte:
                    byte valorByte;

                    // Parsing uses the value's text in the current culture. Text that overflows
                    // the type, e.g. "300" on a Byte field, fails TryParse and yields false rather
                    // than an exception; 200 parses but fails if MaxValue is 100.
                    if (Byte.TryParse(value.ToString(), out valorByte))
                        return (Convert.ToByte(value) >= Convert.ToByte(minimo) && Convert.ToByte(value) <= Convert.ToByte(maximo));

                    break;

                case TypeCode.Int16:
                    short valorShort;

                    if (Int16.TryParse(value.ToString(), out valorShort))
                        return (Convert.ToInt16(value) >= Convert.ToInt16(minimo) && Convert.ToInt16(value) <= Convert.ToInt16(maximo));

                    break;

                case TypeCode.Int32:
                    int valorInt;

                    if (Int32.TryParse(value.ToString(), out valorInt))
                        return (Convert.ToInt32(value) >= Convert.ToInt32(minimo) && Convert.ToInt32(value) <= Convert.ToInt32(maximo));

                    break;

                case TypeCode.Int64:
                    long valorLong;

                    if (Int64.TryParse(value.ToString(), out valorLong))
                        return (Convert.ToInt64(value) >= Convert.ToInt64(minimo) && Convert.ToInt64(value) <= Convert.ToInt64(maximo));

                    break;

                case TypeCode.Decimal:
                    decimal valorDecimal;

                    if (Decimal.TryParse(value.ToString(), out valorDecimal))
                        return (Convert.ToDecimal(value) >= Convert.ToDecimal(minimo) && Convert.ToDecimal(value) <= Convert.ToDecimal(maximo));

                    break;

                case TypeCode.Single:
                    float valorFloat;

                    if (Single.TryParse(value.ToString(), out valorFloat))
                        return (Convert.ToSingle(value) >= Convert.ToSingle(minimo) && Convert.ToSingle(value) <= Convert.ToSingle(maximo));

                    break;

                case TypeCode.Double:
                    double valorDouble;

                    // The floating types compare after conversion, so 3.5 on a Double field whose
                    // MaxValue is 3 returns false.
                    if (Double.TryParse(value.ToString(), out valorDouble))
                        return (Convert.ToDouble(value) >= Convert.ToDouble(minimo) && Convert.ToDouble(value) <= Convert.ToDouble(maximo));

                    break;
            }

            // Reached when parsing failed for the field's type.
            return false;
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
                // Null and empty text both clear the field to null with no range check. Anything
                // else must be numeric and in range; otherwise the error is logged and the
                // previous value stays.
                if (value != null && value.ToString() != "")
                {
                    if (Ctl.Common.IsNumeric(value) && IsInRangeValue(value))
                        base.Value = value;
                    else
                        RuntimeConnection.AppendErrorLog(Ctl.Log.ErrorType.Error, 0, Msg.err_AsignacionRango, this.ToString(), "", RuntimeConnection.UserID, true); 
                }
                else
                    base.Value = null;
            }
        }

        // Obtiene el valor del campo en formato sql.
        internal override string GetValorSql(bool ejecutarCentinela)
        {
            string result;

            if (ValorSinCentinela() != null)
            {
                // Comma decimal separators from cultures such as es-ES become dots, e.g. 3,5
                // becomes 3.5, so SQL reads the text as one number.
                if (ejecutarCentinela)
                    result = (Value.ToString()).Replace(',', '.');
                else
                    result = (ValorSinCentinela().ToString()).Replace(',', '.');
            }
            else
            {
                if (ejecutarCentinela)
                {
                    // Value is read only for its getter's effect when ejecutarCentinela is set;
                    // the SQL stays NULL.
                    object centinela = Value;
                }

                result = "NULL";
            }

            return result;
        }
    }
}
