/*
 * Holds one column of a table: its name, .NET type, metadata flags read from the database or from
 * a cached descriptor, and the current value with its read and write flags. Assigning Value runs
 * the constraint checks (assignable, primary key, forced foreign key, required, unique and check
 * constraints) and then converts the input to the column's TypeCode through AsignacionCorrecta.
 * IsValidValue runs the same checks as a yes/no answer, without assigning or throwing. Default
 * values come from the stored default text, which is either stripped of parentheses and quotes or
 * evaluated as an expression, and Limpiar resets the value to that default. The owning Table
 * supplies the connection, the Mind metadata helper and the existence lookups the checks depend
 * on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Once.Lib;
using System.Drawing;


namespace Once.Data
{
    /// <summary>
    /// Concrete subclasses only have to supply GetValorSql; validation, conversion and defaults all
    /// live here.
    /// </summary>
    public abstract class Field
    {
        private string directorioImagen = "";
        private string directorioRTF = "";
        private string directorioImagenFija = "";
        private string directorioArchivo = "";
        private readonly string name;
        private readonly TypeCode typeNET;
        private object value = null;
        private bool read = false;
        private bool write = false;
        private bool required = false;
        private bool unique = false;
        private bool autonumeric = false;
        private bool primaryKey = false;
        private bool index = false;
        private bool timeStamp = false;
        private bool esCampoCalculadoBASE = false;
        private bool isVisible = true;
        private Bitmap imagenFija = null; // Bitmap para cargar las imagenes fijas en un archivo BD.
        /// <summary>
        /// Neither constructor adds to this list, so it stays empty unless other code in the
        /// assembly adds entries; it drives IsForeignKey, IsForcedForeignKey, HasLeftAutonumericPK
        /// and the foreign key checks.
        /// </summary>
        internal List<RelatedField> relaciones = new List<RelatedField>();
        /// <summary>
        /// When this holds at least one entry, every assigned value must also pass
        /// Mind.EsValorValidoCheckContraints.
        /// </summary>
        internal List<string> checkConstraints = new List<string>();
        private bool esPassword = false;
        private Object valorPorDefecto = null;
        protected readonly Table table;
        private int maxLen = 0;

        #region LECTURA / ESCRITURA - PROPIEDADES
        public string Name
        {
            get
            {
                return name;
            }
        }
        public TypeCode TypeNET
        {
            get
            {
                return typeNET;
            }
        }
        public virtual object Value
        {
            get
            {
                // Reading through this property marks the field as read, whereas ValorSinCentinela
                // returns the same value without touching the flag.
                read = true;
                return value;
            }
            set
            {
                // bits de seguridad, para que on solo se puedan asignar ciertos campos, sólo escritura
                if (Table.TableEstate == TableStates.LoadingForWrite && !this.IsAssignable)
                    throw new Exception(Properties.Resources.err_AsignacionInvalida);

                // The assignable, duplicate primary key and unique checks only run while the table
                // is in LoadingForWrite; the forced foreign key, required and check constraint
                // checks below run in every state.
                if (Table.TableEstate == TableStates.LoadingForWrite && IsPrimaryKey && Table.ExistsID(value))
                    throw new Exception(Properties.Resources.err_PKDuplicado);

                // For each forced relation the value must already exist as the primary key of that
                // relation's table; a null value skips this loop and is left to the required
                // check.
                if (this.IsForcedForeignKey)
                {
                    foreach (RelatedField relacionCampos in this.relaciones)
                    {
                        if (relacionCampos.IsForced)
                            if (value != null)
                                if (!relacionCampos.Table.Exists(relacionCampos.Table.GetPK().Name, value))
                                    throw new Exception(Properties.Resources.err_FKInvalido);
                    }
                }
                // Runs after the foreign key loop, so a null on a required forced key passes the
                // loop and is rejected here.
                if (this.IsRequired && Mind.EsNullOVacio(value)) throw new Exception(Properties.Resources.err_RequeridoIncompleto);
                if (Table.TableEstate == TableStates.LoadingForWrite && IsUnique && Table.Exists(this.Name, value)) throw new Exception(Properties.Resources.err_UnicoInvalido);

                if (this.checkConstraints.Count >= 1)
                    if (!Mind.EsValorValidoCheckContraints(this.Name, typeNET, checkConstraints, value, RuntimeConnection.ConnectionProvider))
                        throw new Exception(Properties.Resources.err_ChecksInvalidos);

                // A failed conversion is logged and thrown, so the old value stays and Write is
                // not set.
                AsignacionCorrecta(ref this.value, value, typeNET, true);
                // Reached only when every check and the conversion have succeeded; Write then
                // stays true until Limpiar clears it.
                write = true;
            }
        }
        public bool Read
        {
            get
            {
                return read;
            }
        }
        public bool Write
        {
            get
            {
                return write;
            }
        }
        public string FullName
        {
            get
            {
                // For table Clientes and field Nombre this gives Clientes.Nombre, the same text as
                // ToString; the insert form uses it as the key for localization and casing
                // lookups.
                return Table.Name + "." + Name;
            }
        }
        #endregion

        #region Propiedades del campo
        #region Required
        public bool IsRequired
        {
            get
            {
                return required;   // Ahora las PK NO Autonumericas son required!
            }
            internal set
            {
                required = value;
            }
        }
        #endregion

        #region Unique
        public bool IsUnique
        {
            get
            {
                return unique;
            }
            internal set
            {
                unique = value;
            }
        }
        #endregion

        #region Autonumeric
        public bool IsAutonumeric
        {
            get
            {
                return autonumeric;
            }
            internal set
            {
                autonumeric = value;
            }
        }

        public bool IsPrimaryKey
        {
            get
            {
                return primaryKey;
            }
            internal set
            {
                primaryKey = value;
            }
        }

        public bool IsForeignKey
        {
            get
            {
                // A primary key is never reported as a foreign key, even when it has relations;
                // for any other field a single relation, forced or not, is enough.
                if (this.IsPrimaryKey) return false;
                if (this.relaciones.Count >= 1) return true;
                else return false;
            }
        }
        #endregion

        #region ForcedForeign
        public bool IsForcedForeignKey
        {
            get
            {
                // Primary keys answer false here as well, so the forced foreign key checks never
                // apply to them.
                if (this.IsPrimaryKey) return false;
                foreach (RelatedField relacionCampos in this.relaciones)
                {
                    if (relacionCampos.IsForced) return true;
                }
                return false;
            }
        }
        #endregion

        #region Indice
        public bool IsIndex
        {
            get
            {
                return index;
            }
            internal set
            {
                index = value;
            }
        }
        #endregion

        #region IsFieldWithRelations
        public bool IsFieldWithRelations
        {
            get
            {
                return this.relaciones.Count > 0;
            }
        }
        #endregion

        #region Asignable
        public bool IsAssignable
        {
            get
            {
                // Autonumeric, timestamp and database-calculated fields refuse writes: the Value
                // setter throws in LoadingForWrite and IsValidValue returns false.
                if (IsAutonumeric || IsTimeStamp || IsCalculatedByBASE) return false;    // ahora, si es de sistema no se puede modificar!
                return true;
            }
        }
        #endregion

        #region Campos PK o llaves foráneas que dependen indirectamente de una PK Autonumerica
        public bool HasLeftAutonumericPK
        {
            get
            {
                // Only primary keys can answer true. An autonumeric key returns true at once;
                // otherwise relations are scanned in order, and the first one whose target is a
                // primary key decides: true if that target is autonumeric, else the same question
                // is asked of the target. Example: PK A related to PK B, and B related to
                // autonumeric PK C, gives true for A. Relations to non-key fields are skipped.
                if (this.IsPrimaryKey)
                {
                    if (this.IsAutonumeric)
                    {
                        return true;
                    }
                    foreach (RelatedField cRel in relaciones)
                    {
                        if (cRel.Field.IsPrimaryKey)
                        {
                            if (cRel.Field.IsAutonumeric)
                            {
                                return true;
                            }
                            else
                            {
                                return cRel.Field.HasLeftAutonumericPK;
                            }
                        }
                    }
                }
                return false;
            }
        }
        #endregion

        #region TimeStamp
        public bool IsTimeStamp
        {
            get
            {
                return timeStamp;
            }
        }
        #endregion

        #region Calcualdo
        public bool IsCalculatedByBASE
        {
            get
            {
                return esCampoCalculadoBASE;
            }
            set
            {
                esCampoCalculadoBASE = value;
            }
        }
        #endregion

        #region Imagen
        public string ImageTargetDirectory
        {
            get
            {
                // The backslash is always appended, even when nothing is set ("" gives "\"), so
                // IsImage, which tests the raw text, is the way to tell whether the field holds
                // images.
                return directorioImagen + @"\";
            }
            set
            {
                directorioImagen = value;
            }
        }
        public bool IsImage
        {
            get
            {
                if (directorioImagen == "") return false;
                else return true;
            }
        }
        #endregion

        #region RTF
        public bool IsRTF
        {
            get
            {
                if (directorioRTF == "") return false;
                else return true;
            }
        }
        public string RtfTargetDirectory
        {
            get
            {
                // As with the image directory, the trailing backslash is added on every read;
                // IsRTF tests the raw text.
                return directorioRTF + @"\";
            }
            set
            {
                directorioRTF = value;
            }
        }
        public bool IsFixImage
        {
            get
            {
                // Needs both a directory and a loaded bitmap; a directory alone does not make the
                // field a fixed image.
                if (directorioImagenFija == "" || imagenFija == null) return false;
                else return true;
            }
        }
        public string FixImageDirectory
        {
            get
            {
                return directorioImagenFija;
            }
            set
            {
                directorioImagenFija = value;
            }
        }
        public Bitmap FixImage
        {
            get
            {
                return imagenFija;
            }
            set
            {
                imagenFija = value;
            }
        }
        #endregion

        #region File
        public string FileDirectory
        {
            get
            {
                // Same trailing backslash rule as the other directory properties; IsFile tests the
                // raw text.
                return directorioArchivo + @"\";
            }
            set
            {
                directorioArchivo = value;
            }
        }
        public bool IsFile
        {
            get
            {
                if (directorioArchivo == "") return false;
                else return true;
            }
        }
        #endregion

        // Esta propiedad es utilizada por la Menu del Generador
        public bool IsPassword
        {
            get
            {
                return esPassword;
            }
            set
            {
                esPassword = value;
            }
        }

        public bool IsVisible  // por defaul todos son visibles
        {
            get
            {
                return isVisible;
            }
            set
            {
                if (value == true) isVisible = true;
                else isVisible = false;
            }
        }
        #endregion
        
        #region Valores predeterminados de la propiedad
        /// <summary>
        /// When the stored default is not an expression for this type, every parenthesis and single
        /// quote is removed, so ('ABC') becomes ABC. Expressions go to Evaluator.EvalToObject, and
        /// a failing evaluation yields an empty string, which ValorPorDefectoNET treats as no
        /// default. Without a stored default the text of Mind's .NET default for the type is
        /// returned.
        /// </summary>
        public string GetDefaultValue()
        {
            if (this.valorPorDefecto != null)
            {
                if (!Mind.EsExpresion(TypeNET, valorPorDefecto.ToString()))
                {
                    return this.valorPorDefecto.ToString().Replace("(", "").Replace(")", "").Replace("'", "");
                }
                else
                {
                    object result;
                    try
                    {
                        result = Evaluator.EvalToObject(valorPorDefecto.ToString());
                    }
                    catch
                    {
                        result = "";
                    }

                    return result.ToString();
                }
            }

            return Mind.GetDefaultValueNET(typeNET).ToString();
        }
        public bool IsFieldWithDefaultValue
        {
            get
            {
                if (this.valorPorDefecto != null) return true;
                else return false;
            }
        }
        #endregion

        /// <summary>
        /// Returns a new list, so callers may add or remove entries without changing the field's
        /// own relations; the RelatedField objects themselves are shared.
        /// </summary>
        public List<RelatedField> GetRelatedFields()
        {
            List<RelatedField> list = new List<RelatedField>();
            list.AddRange(this.relaciones);
            return list;
        }
        public int MaxLen
        {
            get
            {
                return maxLen;
            }
        }
        public Table Table
        {
            get { return table; }
        }
        /// <summary>
        /// Reached through the owning table, so a Field cannot validate or log anything without a
        /// Table whose Rc is set; Mind hangs off the same connection.
        /// </summary>
        internal RuntimeConnection RuntimeConnection
        {
            get
            {
                return this.table.Rc;
            }
        }
        internal Mind Mind
        {
            get { return RuntimeConnection.Mind; }
        }

        #region Constructores
        /// <summary>
        /// Builds the field from live metadata queries, one Mind call per flag. The default text is
        /// stored, but the value itself stays null until Limpiar runs.
        /// </summary>
        internal Field(Table pto, String nombre, TypeCode tipo)
        {
            table = pto;
            name = nombre;
            string tabla = this.Table.Name;
            Mind mind = RuntimeConnection.Mind;

            this.typeNET = tipo;

            if (this.typeNET == TypeCode.Boolean)
            {
                this.required = false;   // si es booleano no puede ser obligatorio, porq o es check box
                                          // o es combo box predefinido con la constraint q sea..
                                          // no tiene sentido volver obligatorio un campo booleano.. xq siempre se
                                          // devolverían datos en blanco...
            }
            else
            {
                this.required = mind.EsRequerido(nombre, tabla, RuntimeConnection.ConnectionProvider);
            }
            this.unique = mind.EsUnico(nombre, tabla, RuntimeConnection.ConnectionProvider);
            this.autonumeric = mind.EsAutonumerico(nombre, tabla);
            this.primaryKey = mind.EsLlavePrimaria(nombre, tabla);
            this.index = mind.EsIndice(nombre, tabla, RuntimeConnection.ConnectionProvider);

            // Runs after the Boolean rule, so a Boolean primary key that is not autonumeric still
            // ends up required.
            if (primaryKey && !autonumeric)
            {
                required = true;
            }

            this.checkConstraints = mind.GetCheckConstraints(nombre, tabla, RuntimeConnection.ConnectionProvider);

            this.timeStamp = mind.EsTimeStamp(this.Name, Table.Name);
            this.maxLen = mind.GetMaxLen(this.Name, Table.Name, this.TypeNET);
            this.valorPorDefecto = mind.GetValorPorDefecto(nombre, tabla);
        }
        /// <summary>
        /// Reads the descriptor by position, using slots 2 to 7, 9, 11 and 12 and leaving the
        /// others unread. Slot 9 must hold a List&lt;string&gt; or the cast throws. The Boolean and
        /// primary key rules on required are not applied here; the cached flags are taken as they
        /// are.
        /// </summary>
        internal Field(Table pto, String nombre, TypeCode tipo, object[] descriptor)  // contructor para el uso de caché! recorre el fichero memcached
        {
            table = pto;
            name = nombre;
            string tabla = this.Table.Name;
            // no se hacen comprobaciones, xq se cogen uno por uno del la caché

            this.typeNET = tipo;

            this.required = Convert.ToBoolean(descriptor[2]);
            this.unique = Convert.ToBoolean(descriptor[3]);
            this.autonumeric = Convert.ToBoolean(descriptor[4]);
            this.primaryKey = Convert.ToBoolean(descriptor[5]);
            this.index = Convert.ToBoolean(descriptor[6]);
            this.valorPorDefecto = descriptor[7];
            
            this.checkConstraints = (List<string>)descriptor[9];

            this.timeStamp = Convert.ToBoolean(descriptor[11]);
            this.maxLen = Convert.ToInt32(descriptor[12]);

            // Must come after valorPorDefecto is set, since ValorPorDefectoNET reads it through
            // IsFieldWithDefaultValue; a field built this way therefore starts with its default
            // rather than null.
            ValorPorDefectoNET(ref value, typeNET);  // para q se borre lo q tenia antes..
        }
        #endregion

        #region Funciones privadas
        /// <summary>
        /// Converts valor with Convert to the type named by tipo and stores it in variable, while
        /// null always stores null. Example: an Int32 field given "42" stores 42; "4x" raises
        /// FormatException, which is logged twice and rethrown only when lanzarError is true,
        /// leaving variable unchanged.
        /// </summary>
        private void AsignacionCorrecta(ref object variable, object valor, TypeCode tipo, bool lanzarError = false)
        {
            if (valor != null)
            {
                try
                {
                    switch (tipo)
                    {
                        case TypeCode.Boolean: variable = Convert.ToBoolean(valor); break;
                        case TypeCode.Byte: variable = Convert.ToByte(valor); break;
                        case TypeCode.Char: variable = Convert.ToChar(valor); break;
                        case TypeCode.DateTime: variable = Convert.ToDateTime(valor); break;
                        case TypeCode.Decimal: variable = Convert.ToDecimal(valor); break;
                        case TypeCode.Double: variable = Convert.ToDouble(valor); break;
                        case TypeCode.Int16: variable = Convert.ToInt16(valor); break;
                        case TypeCode.Int32: variable = Convert.ToInt32(valor); break;
                        case TypeCode.Int64: variable = Convert.ToInt64(valor); break;
                        case TypeCode.SByte: variable = Convert.ToSByte(valor); break;
                        case TypeCode.Single: variable = Convert.ToSingle(valor); break;
                        case TypeCode.String:
                            // RTF and fixed-image fields keep the object exactly as given, so
                            // their value need not be a string.
                            if (this.IsRTF || IsFixImage)
                                variable = valor;
                            else
                                variable = Convert.ToString(valor);
                            break;
                        case TypeCode.Object: variable = valor; break;
                        // UInt16, UInt32, UInt64, DBNull and Empty are only logged, and variable
                        // keeps its previous value.
                        default: RuntimeConnection.AppendErrorLog(Log.ErrorType.SystemInformation, 0, Properties.Resources.err_IndiceFueraDeRango, "AsignacionCorrecta " + this.ToString(), "", RuntimeConnection.UserID, true); break;
                    }
                }
                catch (Exception e)
                {
                    RuntimeConnection.AppendErrorLog(Log.ErrorType.SystemInformation, 0, e.Message, "-" + valor.ToString() + "-" + e.Source, e.StackTrace, RuntimeConnection.UserID, true);
                    
                    RuntimeConnection.AppendErrorLog(Log.ErrorType.SystemInformation, 0, Properties.Resources.err_AsignacionInvalida, "AsignacionCorrecta " + this.ToString(), "", RuntimeConnection.UserID, true);
                    if (lanzarError) throw new Exception(Properties.Resources.err_AsignacionInvalida, e);
                }
            }
            else variable = null;
        }
        /// <summary>
        /// First sets the plain type default (0, an empty string, false, or null for dates and
        /// objects). When a stored default exists and yields non-empty text, that text is converted
        /// over it without throwing, so a default that fails conversion leaves the plain type
        /// default in place.
        /// </summary>
        private void ValorPorDefectoNET(ref object variable, TypeCode tipo)
        {
            if (Mind.EsTipoNumericoNET(tipo)) variable = 0;
            else if (Mind.EsTipoStringNET(tipo)) variable = "";
            else if (Mind.EsTipoDateNET(tipo)) variable = null;
            else if (Mind.EsTipoBoolNET(tipo)) variable = false;
            else if (Mind.EsTipoObjectNET(tipo)) variable = null;  // es una referencia!
            else RuntimeConnection.AppendErrorLog(Log.ErrorType.SystemInformation, 0, Properties.Resources.err_AsignacionInvalida, "ValorPorDefecto " + this.ToString(), "", RuntimeConnection.UserID, true);

            if (IsFieldWithDefaultValue)
            {
                string defValue = GetDefaultValue();
                if (defValue != "") AsignacionCorrecta(ref variable, defValue, TypeNET);
            }

        }
        #endregion

        #region FUNCIONES PRIVADAS (ACCESO DESDE Table)
        /// <summary>
        /// Returns the field to a fresh state: the default value, with both Read and Write cleared.
        /// </summary>
        internal void Limpiar()
        {
            ValorPorDefectoNET(ref value, TypeNET);
            read = false;
            write = false;
        }
        internal object ValorSinCentinela()
        {
            return value;
        }
        #endregion
        
        /// <summary>
        /// Applies the setter's checks without converting or assigning. Unlike the setter, the
        /// primary key and unique existence checks run whatever the table state, and a null or
        /// empty primary key is rejected before any lookup.
        /// </summary>
        public bool IsValidValue(object value)
        {
            if (!IsAssignable) return false;

            if (IsPrimaryKey)
            {
                if (value == null || value.ToString() == "") return false;
            }
            if (IsPrimaryKey && this.Table.Exists(this.Name, value)) return false;

            if (this.IsForcedForeignKey)
            {
                foreach (RelatedField relacionCampos in this.relaciones)
                {
                    // Here the value is looked up among the primary keys of the related field's
                    // table.
                    if (relacionCampos.IsForced)
                        if (value != null)
                            if (!relacionCampos.Field.Table.Exists(relacionCampos.Field.Table.GetPK().Name, value))
                                return false;
                }
            }
            if (IsRequired && Mind.EsNullOVacio(value)) return false;
            if (IsUnique && Table.Exists(this.Name, value)) return false;

            if (this.checkConstraints.Count >= 1)
                if (!Mind.EsValorValidoCheckContraints(this.Name, typeNET, checkConstraints, value, RuntimeConnection.ConnectionProvider))
                    return false;

            return true;
        }

        public void ShowRelations()
        {
            Console.WriteLine();
            Console.WriteLine("Relaciones del campo: " + name);
            foreach (RelatedField x in relaciones)
            {
                Console.WriteLine("");
                Console.WriteLine(name);
                Console.WriteLine("\t -> {0}", x.Field.name);
                Console.WriteLine("\t -> {0}", x.Field.table.Name);
            }
        }
        public override string ToString()
        {
            return table.Name + "." + name;
        }
        public virtual string ValueStr
        {
            get
            {
                // A null value prints as the literal text null.
                if (value == null) return "null";
                return value.ToString();
            }
        }

        internal string SQLTypeCharacter()
        {
            return Mind.SQLTypeCharacter(TypeNET, RuntimeConnection.ConnectionProvider);
        }

        internal string SQLTypeOperator(bool IgnoreCase)
        {
            return Mind.SQLTypeOperator(TypeNET, IgnoreCase);
        }

        internal string NombreSql
        {
            get
            {
                // Wraps the name for SQL, so Precio becomes [Precio].
                return "[" + Name + "]";
            }
        }
        /// <summary>
        /// Each concrete field type renders its value as SQL text.
        /// </summary>
        internal abstract string GetValorSql(bool ejecutarCentinela);        
    }
}
