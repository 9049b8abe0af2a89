using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using Once.Data;
using Once.Lib;
using Once.Properties;
using DataGridView = System.Windows.Forms.DataGridView;
using TextBox = System.Windows.Forms.TextBox;

namespace Once.Data
{
    /// <summary>
    /// Para conocimiento de la base de datos
    /// </summary>
    internal class Mind {
        private readonly RuntimeConnection creador;
        public RuntimeConnection RuntimeConnection { get { return creador; } }
        
        Dictionary<string, DataTable> tablasUnificadas = new Dictionary<string, DataTable>();
        Dictionary<string, List<string>> tablasFields = new Dictionary<string, List<string>>();

        DataTable tblTablas;
        DataTable tblColumns;
        DataTable tblIndexes;
        DataTable tblPrimaryKeys;
        DataTable tblForeignKeys;
        DataTable tblCheckConstraints;
        DataTable tblStoredProcedures;

        DataTable tblReferentialSQL;
        DataTable tblConstraintUsageSQL;
        DataTable tblStoredProceduresSQL;
        DataTable tblCheckConstraintsSQL;

        /// <summary>
        /// The connection is opened here and stays open only when the RuntimeConnection is static.
        /// Otherwise every later lazy schema read reopens and closes it.
        /// </summary>
        internal Mind(RuntimeConnection cdr, DbConnection cnn) {
            creador = cdr;
            cnn.Open();
            ReadSchema(cnn);
            if (!creador.StaticConnection)
                cnn.Close();
        }
        internal enum GetEntradaRGrillas
        {
            SinGrillas,
            ConGrillas,
            UnicamenteGrillas
        };

        #region Métodos privados

        /// <summary>
        /// Este método lee los esquemas de la base de datos y los guarda para su posterior procesamiento.
        /// </summary>
        /// <param name="cnn">Es la conexión a la base de datos</param>
        private void ReadSchema(DbConnection cnn) {
            // The fourth restriction of the "Tables" collection is TABLE_TYPE. Access reports user
            // tables as "TABLE" and SQL Server as "BASE TABLE", and this filter leaves views and
            // system tables out.
            string[] restrictions = new string[4];
            switch (creador.ConnectionProvider) {
                case ConnectionProvider.OleDb:
                    restrictions[3] = "TABLE";
                    tblTablas = cnn.GetSchema("Tables", restrictions);
                    tblColumns = cnn.GetSchema("Columns");
                    tblIndexes = cnn.GetSchema("Indexes");
                    tblPrimaryKeys = ((OleDbConnection)cnn).GetOleDbSchemaTable(OleDbSchemaGuid.Primary_Keys, null);
                    tblForeignKeys = ((OleDbConnection)cnn).GetOleDbSchemaTable(OleDbSchemaGuid.Foreign_Keys, null);
                    tblStoredProcedures = ((OleDbConnection)cnn).GetOleDbSchemaTable(OleDbSchemaGuid.Procedures, null);
                    tblCheckConstraints = ((OleDbConnection)cnn).GetOleDbSchemaTable(OleDbSchemaGuid.Check_Constraints, null);
                    break;
                case ConnectionProvider.SqlServer:
                    tablasUnificadas = new Dictionary<string, DataTable>();
                    restrictions[3] = "BASE TABLE";
                    tblTablas = cnn.GetSchema("Tables", restrictions);
                    tblColumns = cnn.GetSchema("Columns");
                    // On SQL Server, "IndexColumns" is used instead of "Indexes" so that rows
                    // carry COLUMN_NAME, which EsIndice filters on.
                    tblIndexes = cnn.GetSchema("IndexColumns");
                    tblReferentialSQL = new DataTable();
                    tblConstraintUsageSQL = new DataTable();
                    tblStoredProceduresSQL = new DataTable();
                    tblCheckConstraintsSQL = new DataTable();
                    // The keys, procedures and check constraints for SQL Server come from the
                    // INFORMATION_SCHEMA views, loaded once and then filtered in memory.
                    SqlCommand cmd = new SqlCommand(CommonDB.SelectAll("INFORMATION_SCHEMA.REFERENTIAL_CONSTRAINTS"), (SqlConnection)cnn);
                    tblReferentialSQL.Load(cmd.ExecuteReader());
                    cmd.CommandText = CommonDB.SelectAll("INFORMATION_SCHEMA.CONSTRAINT_COLUMN_USAGE");
                    tblConstraintUsageSQL.Load(cmd.ExecuteReader());
                    cmd.CommandText = CommonDB.SelectAll("INFORMATION_SCHEMA.ROUTINES");
                    tblStoredProceduresSQL.Load(cmd.ExecuteReader());
                    cmd.CommandText = CommonDB.SelectAll("INFORMATION_SCHEMA.CHECK_CONSTRAINTS");
                    tblCheckConstraintsSQL.Load(cmd.ExecuteReader());
                    break;
            }
        }

        /// <summary>
        /// Devuelve un esquema unificado de las propiedades de las columnas, útil ya que con ActiveX Data Objects no existe un esquema que unifique.
        /// </summary>
        /// <param name="cnn">Conexión a realizar</param>
        /// <param name="tabla">Tabla sobre la que se va a obtener el esquema</param>
        private void LeerEsquemaTablaUnificada(DbConnection cnn, string tabla) {
            if (!tablasUnificadas.ContainsKey(tabla)) {
                if (!this.creador.StaticConnection)
                    cnn.Open(); //Abro la conexion de nuevo.

                DbCommand cmd = cnn.CreateCommand();
                // The table name is put into the SQL text as it is. OleDb gets it bracketed, so
                // Access names with spaces work, while SQL Server gets it bare.
                if (cnn is OleDbConnection)
                    cmd.CommandText = "SELECT * FROM [" + tabla + "]";
                else
                    cmd.CommandText = "SELECT * FROM " + tabla;
                // KeyInfo is required. Without it, IsKey and the base table columns in the schema
                // table are not filled in.
                DbDataReader dbReader = cmd.ExecuteReader(CommandBehavior.KeyInfo);
                DataTable dbSchemaUnificada = dbReader.GetSchemaTable();
                dbReader.Close(); if (!this.creador.StaticConnection)
                    cnn.Close();//Cierro conexion
                this.tablasUnificadas.Add(tabla, dbSchemaUnificada);
            }
        }

        /// <summary>
        /// Comprueba si existe una tabla.
        /// </summary>
        /// <param name="table">Nombre de la tabla</param>
        /// <returns>La tabla existe?</returns>
        internal bool IsExistingTable(string table) {
            for (int i = 0; i <= this.tblTablas.Rows.Count - 1; i++) {
                if (tblTablas.Rows[i]["TABLE_NAME"].ToString() == table)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Comprueba si existe un campo en una tabla.
        /// </summary>
        /// <param name="field">Nombre del campo</param>
        /// <param name="table">Nombre de la tabla</param>
        /// <returns>El campo existe?</returns>
        internal bool IsExistingField(string field, string table) {
            for (int i = 0; i <= this.tblColumns.Rows.Count - 1; i++) {
                if (tblColumns.Rows[i]["TABLE_NAME"].ToString() == table)
                    if (tblColumns.Rows[i]["COLUMN_NAME"].ToString() == field)
                        return true;
            }
            return false;
        }

        /// <summary>
        /// Busca el nombre del campo en base de datos a partir de su posición ordinal.
        /// En el sistema la posición ordinal de los campos comienza en 1, similar a Fox.
        /// </summary>
        /// <param name="ordinal">Posción ordinal.</param>
        /// <param name="table">Tabla.</param>
        /// <returns>Nombre del campo.</returns>
        internal string GetFieldName(int ordinal, string table) {
            for (int i = 0; i <= this.tblColumns.Rows.Count - 1; i++) {
                if (tblColumns.Rows[i]["TABLE_NAME"].ToString() == table)
                    if (tblColumns.Rows[i]["ORDINAL_POSITION"].ToString() == ordinal.ToString())
                        return tblColumns.Rows[i]["COLUMN_NAME"].ToString();
            }
            return "";
        }

        /// <summary>
        /// Devuelve el valor por defecto de un campo en la aplicación, según el tipo que tenga asignado.
        /// </summary>
        /// <param name="type">Tipo de datos del campo</param>
        /// <returns>Valor por defecto del campo</returns>
        internal static object GetDefaultValueNET(TypeCode type) {
            if (EsTipoNumericoNET(type))
                return 0;
            else if (EsTipoObjectNET(type) || EsTipoStringNET(type))
                return "";
            else if (EsTipoBoolNET(type))
                return false;
            else
                return "";
        }

        /// <summary>
        /// Comprueba si un tipo de datos es numérico
        /// </summary>
        /// <param name="tipo">Tipo de datos en JET</param>
        /// <returns>El tipo es numérico?</returns>
        internal static bool EsTipoNumericoNET(TypeCode tipo) {
            if (tipo == TypeCode.Byte || tipo == TypeCode.Decimal || tipo == TypeCode.Double || tipo == TypeCode.Int16 ||
                tipo == TypeCode.Int32 || tipo == TypeCode.Int64 || tipo == TypeCode.SByte || tipo == TypeCode.Single ||
                tipo == TypeCode.UInt16 || tipo == TypeCode.UInt32 || tipo == TypeCode.UInt64)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Comprueba si un tipo de datos es string.
        /// </summary>
        /// <param name="tipo">Tipo de datos a comprobar</param>
        /// <returns>El tipo de datos es string?</returns>
        internal static bool EsTipoStringNET(TypeCode tipo) {
            if (tipo == TypeCode.Char || tipo == TypeCode.String)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Comprueba si un tipo es Date
        /// </summary>
        /// <param name="tipo">El tipo a comprobar</param>
        /// <returns>Devuelve verdadero o falso si el tipo es Date</returns>
        internal static bool EsTipoDateNET(TypeCode tipo) {
            if (tipo == TypeCode.DateTime)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Comprueba si un tipo es booleano
        /// </summary>
        /// <param name="tipo">Tipo de datos a comprobar</param>
        /// <returns>Devuelve verdadero o falso si es del tipo booleano</returns>
        internal static bool EsTipoBoolNET(TypeCode tipo) {
            if (tipo == TypeCode.Boolean)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Comprueba si un tipo es objeto.
        /// </summary>
        /// <param name="tipo">El tipo a comprobar</param>
        /// <returns>Devuelve verdadero o falso si el tipo es Objeto</returns>
        internal static bool EsTipoObjectNET(TypeCode tipo) {
            if (tipo == TypeCode.Object)
                return true;
            else
                return false;
        }
        /// <summary>
        /// Comprueba si un tipo es numérico entero
        /// </summary>
        /// <param name="tipo">El tipo a comprobar</param>
        /// <returns>Devuelve verdadero o falso si el tipo es numérico entero</returns>
        internal static bool EsTipoNumericoEnteroNET(TypeCode tipo) {
            if (tipo == TypeCode.Byte || tipo == TypeCode.Int16 ||
                tipo == TypeCode.Int32 || tipo == TypeCode.Int64 ||
                tipo == TypeCode.SByte || tipo == TypeCode.UInt16 ||
                tipo == TypeCode.UInt32 || tipo == TypeCode.UInt64)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Comprueba si un tipo es de punto flotante.
        /// </summary>
        /// <param name="tipo">El tipo a comprobar</param>
        /// <returns>Devuelve verdadero o falso si el tipo es numérico real</returns>
        internal static bool EsTipoNumericoRealNET(TypeCode tipo) {
            if (tipo == TypeCode.Decimal || tipo == TypeCode.Double ||
                tipo == TypeCode.Single)
                return true;
            else
                return false;
        }

        /// <summary>
        /// Comprueba si un tipo es de los contemplados bajo la propiedad text de los controles
        /// </summary>
        /// <param name="tipo">Tipo de datos a comprobar</param>
        /// <returns>Devuelve verdadero o falso si el tipo es de datos es contemplado bajo la propiedad text de los controles</returns>
        internal static bool EsTipoEntradaText(TypeCode tipo) {
            if (EsTipoNumericoNET(tipo) || EsTipoStringNET(tipo) || EsTipoDateNET(tipo))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Comprueba si un tipo es de los contemplados bajo la propiedad checked de los controles
        /// </summary>
        /// <param name="tipo">Tipo de datos a comprobar</param>
        /// <returns>Devuelve verdadero o falso si el tipo es de datos es contemplado bajo la propiedad checked de los controles</returns>

        internal static bool EsTipoEntradaCheck(TypeCode tipo) {
            if (EsTipoBoolNET(tipo))
                return true;
            else
                return false;
        }

        /// <summary>
        /// Comprueba los valores permitidos contra las restricciones establecidas para los campos
        /// </summary>
        /// <param name="nombreCampo">Nombre del campo</param>
        /// <param name="tipo">Tipo de datos del campo</param>
        /// <param name="checkList">Lista de restricciones</param>
        /// <param name="valor">Valor a contrastar</param>
        /// <param name="tipoConexion">Proveedor de la conexión</param>
        /// <returns>El valor cumple con todas las restricciones?</returns>
        internal static bool EsValorValidoCheckContraints(string nombreCampo, TypeCode tipo, List<string> checkList, object valor, ConnectionProvider tipoConexion) {
            // An empty or null value always passes, because optional fields return null. A value
            // that fails to evaluate is logged and skipped, so only an expression that evaluates
            // to "false" rejects the value.
            string s = "";
            if (valor == null || valor.ToString().Length == 0)    //los campos opcinales devuelven nulo
                return true;
            // A numeric value gets '.' as its decimal separator, so it can be substituted into an
            // expression that Evaluator parses.
            if (EsTipoNumericoNET(tipo))
                valor = valor.ToString().Replace(',', '.');

            if (valor.ToString().IndexOf('.') == valor.ToString().Length)
                valor = valor.ToString().Substring(1, valor.ToString().Length - 2);


            if (tipoConexion == ConnectionProvider.OleDb) {
                foreach (string check in checkList) {
                    try {
                        // OleDb check clauses come without the field name, for example ">0". The
                        // value is therefore prefixed to build "5>0", and each "And" or "Or"
                        // repeats the value for its right-hand comparison, so ">0 And <10" becomes
                        // "5>0&& 5<10".
                        s = valor.ToString() + check;
                        while (s.IndexOf("[" + nombreCampo + "]") != -1)
                            s = s.Replace("[" + nombreCampo + "]", valor.ToString());
                        s = s.Replace("And", "&& " + valor.ToString()); s = s.Replace("Or", "|| " + valor.ToString());
                        if (Evaluator.EvalToString(s) == "false")
                            return false;
                    }
                    catch (Exception err) {
                        Lib.Log.AppendError(Lib.Log.ErrorType.Warning, 0, Resources.err_ImposibleAnalizarCheck + "( " + s + " )", err.Source, err.StackTrace);
                    }
                }
            }
            else {
                foreach (string check in checkList) {
                    try {
                        s = check;
                        while (s.IndexOf("[" + nombreCampo + "]") != -1)
                            s = s.Replace("[" + nombreCampo + "]", valor.ToString());
                        // SQL Server clauses name the field in brackets, which is replaced by the
                        // value. Only the AND and OR casings listed here are translated, and the
                        // replacement works on raw text, so a value or name containing "or" is
                        // also rewritten.
                        s = s.Replace("AND", "&& "); s = s.Replace("And", "&& "); s = s.Replace("and", "&& ");
                        s = s.Replace("OR", "|| "); s = s.Replace("Or", "|| "); s = s.Replace("or", "|| ");
                        if (Evaluator.EvalToString(s) == "false")
                            return false;
                    }
                    catch (Exception err) {
                        Lib.Log.AppendError(Lib.Log.ErrorType.Warning, 0, Resources.err_ImposibleAnalizarCheck + "( " + s + " )", err.Source, err.StackTrace);
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Comprueba si un campo en base de datos es del tipo timestamp
        /// </summary>
        /// <param name="campo">Nombre del campo</param>
        /// <param name="tabla">Nombre de la tabla</param>
        /// <returns>Es timestamp el campo?</returns>
        internal bool EsTimeStamp(string campo, string tabla) {
            // The DataTypeName column exists only for some providers. Where it is absent, no field
            // is reported as timestamp.
            if (!tablasUnificadas.ContainsKey(tabla))
                LeerEsquemaTablaUnificada(creador.Connection, tabla);
            DataTable dbSchemaUnificada = tablasUnificadas[tabla];
            if (dbSchemaUnificada.Columns.Contains("DataTypeName")) {
                for (int i = 0; i <= dbSchemaUnificada.Rows.Count - 1; i++) {
                    if (dbSchemaUnificada.Rows[i]["ColumnName"].ToString() == campo &&
                        dbSchemaUnificada.Rows[i]["DataTypeName"].ToString() == "timestamp")
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determina si el contenido de un string es una expresión válida para el tipo definido
        /// </summary>
        /// <param name="tipo"></param>
        /// <param name="expresion"></param>
        /// <returns></returns>
        internal static bool EsExpresion(TypeCode tipo, string expresion) {
            if (EsTipoDateNET(tipo) && !Common.IsDate(expresion))
                return true;
            if (EsTipoNumericoNET(tipo) && !Common.IsNumeric(expresion))
                return true;
            return false;
        }

        /// <summary>
        /// Comprueba si un campo de una tabla es "PRIMARY KEY" o clave principal.
        /// </summary>
        /// <param name="campo">El campo a comprobar</param>
        /// <param name="tabla">La tabla</param>
        /// <returns>Retorna verdadero o falso si es PRIMARY KEY</returns>
        internal bool EsLlavePrimaria(string campo, string tabla) {
            if (!tablasUnificadas.ContainsKey(tabla))
                LeerEsquemaTablaUnificada(creador.Connection, tabla);
            int i;
            DataTable dbSchemaUnificada = tablasUnificadas[tabla];
            for (i = 0; i <= dbSchemaUnificada.Rows.Count - 1; i++) {
                if (dbSchemaUnificada.Rows[i]["ColumnName"].ToString() == campo &&
                    dbSchemaUnificada.Rows[i]["IsKey"].ToString() == "True")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Comprueba si un campo es índice.
        /// </summary>
        /// <param name="campo">El campo a comprobar</param>
        /// <param name="tabla">La tabla que contiene el campo</param>
        /// <param name="tipoConexion">El proveedor de la conexión.</param>
        /// <returns>Retorna verdadero o falso si el campo especificado es parte de un índice</returns>
        internal bool EsIndice(string campo, string tabla, ConnectionProvider tipoConexion) {
            bool m = false; string filtro = "";

            switch (tipoConexion) {
                case ConnectionProvider.OleDb:
                    for (int i = 0; i <= tblIndexes.Rows.Count - 1; i++) {
                        if (tblIndexes.Rows[i]["TABLE_NAME"].ToString() == tabla &&
                            tblIndexes.Rows[i]["COLUMN_NAME"].ToString() == campo)
                            return true;
                    }
                    break;
                case ConnectionProvider.SqlServer:
                    // On SQL Server, the field counts as indexed only when exactly one index
                    // column row matches. A column in two indexes gives false.
                    filtro = String.Format("TABLE_NAME LIKE '{0}' AND COLUMN_NAME LIKE '{1}'", tabla, campo);
                    m = tblIndexes.Select(filtro).Length == 1;
                    break;
            }
            return m;
        }

        /// <summary>
        /// Comprueba si un campo es único.
        /// </summary>
        /// <param name="campo">El campo a comprobar</param>
        /// <param name="tabla">Tabla que contiene el campo</param>
        /// <returns>El campo es único?</returns>
        internal bool EsUnicoUnificado(string campo, string tabla) {
            throw new Exception("Arreglar esto");
        }

        /// <summary>
        /// Comprueba si un campo es único.
        /// </summary>
        /// <param name="campo">El campo a comprobar</param>
        /// <param name="tabla">Tabla que contiene el campo</param>
        /// <param name="tipoConexion">Proveedor de la conexión.</param>
        /// <returns>El campo es único?</returns>
        internal bool EsUnico(string campo, string tabla, ConnectionProvider tipoConexion) {
            bool m = false;
            switch (tipoConexion) {
                case ConnectionProvider.OleDb:
                    for (int i = 0; i <= tblIndexes.Rows.Count - 1; i++) {
                        if (tblIndexes.Rows[i]["TABLE_NAME"].ToString() == tabla &&
                            tblIndexes.Rows[i]["COLUMN_NAME"].ToString() == campo &&
                            tblIndexes.Rows[i]["UNIQUE"].ToString() == "True")
                            return true;
                    }
                    break;
                case ConnectionProvider.SqlServer:
                    SqlCommand cmd = new SqlCommand();
                    cmd.Connection = (SqlConnection)RuntimeConnection.Connection;
                    cmd.CommandText = "SELECT * FROM ((SYS.INDEXES a INNER JOIN SYS.INDEX_COLUMNS b ON a.Object_Id = b.Object_Id AND a.Index_ID = b.Index_Id) INNER JOIN SYS.COLUMNS c ON b.Object_Id = c.Object_Id AND b.Column_Id = c.Column_Id) " +
                                      "WHERE a.Object_Id = OBJECT_ID(@objectName)";
                    cmd.Parameters.AddWithValue("@objectName", "dbo." + tabla);
                    DataTable schemaIndex = new DataTable();
                    schemaIndex.Load(cmd.ExecuteReader());
                    // A field counts as unique only when exactly one unique index row matches it.
                    // The table is looked up with an assumed "dbo." schema.
                    m = schemaIndex.Select("Name1 = '" + campo + "' AND Is_Unique = 'True'").Length == 1;
                    break;
            }
            return m;
        }

        internal bool EsAutonumerico(string campo, string tabla) {
            if (!tablasUnificadas.ContainsKey(tabla))
                LeerEsquemaTablaUnificada(creador.Connection, tabla);
            int i;
            DataTable dbSchemaUnificada = tablasUnificadas[tabla];
            for (i = 0; i <= dbSchemaUnificada.Rows.Count - 1; i++) {
                if (dbSchemaUnificada.Rows[i]["ColumnName"].ToString() == campo &&
                    dbSchemaUnificada.Rows[i]["IsAutoincrement"].ToString() == "True")
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Comprueba si un campo de una tabla admite valores nulos.
        /// </summary>
        /// <param name="campo">El campo a comprobar</param>
        /// <param name="tabla">La tabla donde se encuentra el campo a comprobar</param>
        /// /// <param name="tipoConexion">El proveedor de la conexión.</param>
        /// <returns>Retorna verdadero o falso si el campo no admite valores nulos</returns>
        internal bool EsRequerido(string campo, string tabla, ConnectionProvider tipoConexion) {
            bool m = false;
            switch (tipoConexion) {
                case ConnectionProvider.OleDb:
                    for (int i = 0; i <= tblColumns.Rows.Count - 1; i++) {
                        if (tblColumns.Rows[i]["TABLE_NAME"].ToString() == tabla &&
                            tblColumns.Rows[i]["COLUMN_NAME"].ToString() == campo &&
                            tblColumns.Rows[i]["IS_NULLABLE"].ToString() == "False")
                            return true;
                    }
                    // OleDb reports IS_NULLABLE as a boolean, so the "False" text means the column
                    // does not accept nulls.
                    return false;
                case ConnectionProvider.SqlServer:
                    if (!tablasUnificadas.ContainsKey(tabla))
                        this.LeerEsquemaTablaUnificada(creador.Connection, tabla);

                    // A field counts as required only when exactly one schema row matches it as
                    // not nullable. The LIKE patterns are unescaped, so '%' or '_' in a name acts
                    // as a wildcard.
                    m = tablasUnificadas[tabla].Select(string.Format("ColumnName LIKE '{0}' AND BaseTableName LIKE '{1}' AND AllowDBNull = 'False'", campo, tabla)).Length == 1;
                    break;
            }
            return m;
        }

        /// <summary>
        /// Obtiene el texto para la ayuda de contexto de un campo.
        /// </summary>
        /// <param name="campo">Campo</param>
        /// <param name="tabla">Tabla que contiene el campo</param>
        /// <param name="tipoConexion">Proveedor de la conexión.</param>
        /// <returns>Texto de la ayuda de contexto</returns>
        internal string GetAyudaContexto(string campo, string tabla, ConnectionProvider tipoConexion) {
            string texto = "";
            if (tipoConexion == ConnectionProvider.OleDb) {
                string filtro = String.Format("TABLE_NAME LIKE '{0}' AND COLUMN_NAME LIKE '{1}' AND DESCRIPTION <> ''", tabla, campo);
                DataRow[] rows = tblColumns.Select(filtro);
                if (rows.Length != 0)
                    texto = rows[0]["description"].ToString();
            }
            return texto;
        }

        /// <summary>
        /// Retorna el tipo de datos en base de datos de un campo.
        /// </summary>
        /// <param name="field">Campo a comprobar</param>
        /// <param name="tabla">Tabla</param>
        /// <returns>Tipo de datos</returns>
        internal TypeCode GetTipo(string field, string tabla) {
            if (!tablasUnificadas.ContainsKey(tabla))
                LeerEsquemaTablaUnificada(creador.Connection, tabla);
            int i;
            DataTable dbSchemaUnificada = tablasUnificadas[tabla];
            for (i = 0; i <= dbSchemaUnificada.Rows.Count - 1; i++) {
                if (dbSchemaUnificada.Rows[i]["ColumnName"].ToString() == field)
                    return Type.GetTypeCode(Type.GetType(dbSchemaUnificada.Rows[i]["DataType"].ToString()));
            }
            return TypeCode.DBNull;
        }

        /// <summary>
        /// Gives the input length: NumericPrecision for numbers, ColumnSize for text, and 10 for
        /// dates, which fits a mm/dd/yyyy string. Other types, and unknown fields, give 0.
        /// </summary>
        internal int GetMaxLen(string campo, string tabla, TypeCode tipo) {
            if (!tablasUnificadas.ContainsKey(tabla))
                LeerEsquemaTablaUnificada(creador.Connection, tabla);

            int i;
            DataTable dbSchemaUnificada = tablasUnificadas[tabla];
            for (i = 0; i <= dbSchemaUnificada.Rows.Count - 1; i++) {
                if (dbSchemaUnificada.Rows[i]["ColumnName"].ToString() == campo) {
                    if (EsTipoNumericoNET(tipo))
                        return int.Parse(dbSchemaUnificada.Rows[i]["NumericPrecision"].ToString());
                    else if (EsTipoStringNET(tipo))
                        return int.Parse(dbSchemaUnificada.Rows[i]["ColumnSize"].ToString());
                    else if (EsTipoDateNET(tipo))
                        return 10;
                    else
                        return 0;
                }
            }
            return 0;
        }

        /// <summary>
        /// Comprueba si la tabla es vinculante, es decir, está compuesta únicamente de llaves primarias o referencias a llaves primarias.
        /// </summary>
        /// <param name="tabla">Nombre de la tabla a comprobar</param>
        /// <param name="tipoConexion">Proveedor de la conexión.</param>
        /// <returns>Devuelve verdadero o falso si la tabla es temporal.</returns>
        internal bool EsTablaVinculante(string tabla, ConnectionProvider tipoConexion) {
            bool m = false;
            m = true;
            foreach (string campo in GetFields(tabla)) {
                if (!EsLlavePrimaria(campo, tabla) && !EsForeignKey(campo, tabla, tipoConexion))
                    return false;
            }
            return m;
        }

        /// <summary>
        /// On SQL Server the field must be in exactly one constraint, and that constraint must be
        /// referential. A column that is both a primary key and a foreign key has two usage rows
        /// and gives false.
        /// </summary>
        internal bool EsForeignKey(string campo, string tabla, ConnectionProvider tipoConexion)
        {
            bool leer = false;
            DataRow[] filas;

            // Archivos .mdb
            switch (tipoConexion)
            {
                case ConnectionProvider.OleDb:
                    filas = tblForeignKeys.Select(String.Format("FK_TABLE_NAME LIKE '{0}' AND FK_COLUMN_NAME LIKE '{1}'", tabla, campo));
                    if (filas.Length >= 1)
                        leer = true;
                    break;
                case ConnectionProvider.SqlServer:
                    filas = tblConstraintUsageSQL.Select("Column_Name LIKE '" + campo + "' AND Table_Name LIKE '" + tabla + "'");
                    if (filas.Length == 1)
                    {
                        // Encontré que el campo buscado es parte de una restricción (constraint)
                        string constrName = filas[0]["CONSTRAINT_NAME"].ToString();
                        // Busco una coincidencia para esa restricción, en el esquema REFERENTIAL_CONSTRAINTS
                        if (tblReferentialSQL.Select("CONSTRAINT_NAME LIKE '" + constrName + "'").Length == 1)
                            leer = true;
                    }
                    break;
            }
            return leer;
        }

        internal bool EsStoredProcedure(string campo, string tabla, ConnectionProvider tipoConexion)
        {
            // Comprobar si el campo de una tabla es procedimiento almacenado, es decir, carece de relación pero si tiene disparador.
            bool leer = false;

            // Proveedor .OleDb
            switch (tipoConexion)
            {
                case ConnectionProvider.OleDb:
                    if (tblForeignKeys.Select((string.Format("FK_TABLE_NAME LIKE '{0}' AND FK_COLUMN_NAME LIKE '{1}'", tabla, campo))).Length >= 1)
                        leer = true;
                    break;
                case ConnectionProvider.SqlServer:

                    break;
            }

            return leer;
        }

        internal bool EsCampoConValorPorDefecto(string campo, string tabla)
        {
            DataRow[] rows = tblColumns.Select(string.Format("Column_HasDefault = 'True' AND Column_Name LIKE '{0}' AND Table_Name LIKE '{1}' ", campo, tabla));
            return rows.Length == 1;
        }

        internal bool EsNullOVacio(object value)
        {
            if (value == null || value.ToString() == "")
                return true;
            return false;
        }

        /// <summary>
        /// COLUMN_DEFAULT comes from the first matching column row, so an unknown field makes the
        /// [0] index throw. An empty default is returned as null.
        /// </summary>
        internal object GetValorPorDefecto(string campo, string tabla)
        {
            object value = null;

            value = tblColumns.Select(string.Format("Column_Name LIKE '{0}' AND Table_Name LIKE '{1}' ", campo, tabla))[0]["COLUMN_DEFAULT"];
            if (value.ToString() == "")
                value = null;
            else if (RuntimeConnection.ConnectionProvider == ConnectionProvider.OleDb && EsTipoBoolNET(GetTipo(campo, tabla))) {
                // Access Yes/No defaults can be written as on/off or si/no. They are normalized to
                // "true" or "false" so they can be converted as booleans.
                string defValue = value.ToString();
                // Sintaxis Access: true|false - Sintaxis Cfg: on|off
                if (defValue.Equals("off", StringComparison.InvariantCultureIgnoreCase) || defValue.Equals("no", StringComparison.InvariantCultureIgnoreCase)) /* Para sintaxis de GUI - creada con módulo utilidades 1.1b1 */
                    value = "false";
                else if (defValue.Equals("on", StringComparison.InvariantCultureIgnoreCase) || defValue.Equals("si", StringComparison.InvariantCultureIgnoreCase))
                    value = "true";
            }

            return value;
        }

        internal bool EsRelacionExistente(string relName, ConnectionProvider tipoConexion)
        {
            bool leer = false;

            // Proveedor .OleDb
            switch (tipoConexion)
            {
                case ConnectionProvider.OleDb:
                    for (int i = 0; i <= tblForeignKeys.Rows.Count - 1; i++)
                    {
                        if (tblForeignKeys.Rows[i]["PK_NAME"].ToString() == relName || tblForeignKeys.Rows[i]["FK_NAME"].ToString() == relName)
                            return true;
                    }
                    break;
                case ConnectionProvider.SqlServer:
                    return leer;
            }
            return leer;
        }

        /// <summary>
        /// Field names are cached per table in ordinal order. The same list instance is returned
        /// each time, so changes made by a caller affect later calls.
        /// </summary>
        internal List<string> GetFields(string tabla) {
            if (this.tablasFields.ContainsKey(tabla)) {
                return this.tablasFields[tabla];
            }
            else {
                List<string> fields = new List<string>();
                foreach (DataRow row in tblColumns.Select(string.Format("TABLE_NAME LIKE '{0}'", tabla), "Ordinal_Position"))
                    fields.Add(row["COLUMN_NAME"].ToString());
                this.tablasFields.Add(tabla, fields);
                return fields;
            }
        }

        internal List<string> GetTablas() {
            List<string> tablas = new List<string>();
            foreach (DataRow row in tblTablas.Rows)
            {
                // Tables whose names start with "~TMP" are left out of the list.
                if (!row["TABLE_NAME"].ToString().StartsWith("~TMP"))
                    tablas.Add(row["TABLE_NAME"].ToString());
            }
            return tablas;
        }

        /// <summary>
        /// Returns the fields linked to campo in either direction. For OleDb each foreign key row
        /// yields the other side. The relation is Pk_Pk when the linked side, or for a child both
        /// sides, is a primary key, and Pk_Fk otherwise.
        /// </summary>
        internal List<strRelacion> GetCamposRelacionados(string campo, string tabla, ConnectionProvider tipoConexion)
        {
            // Se determinan los campos relacionados por el FK
            // Archivos .mdb, .accdb
            List<strRelacion> lista = new List<strRelacion>();
            switch (tipoConexion)
            {
                case ConnectionProvider.OleDb:
                    DataRow[] filas = tblForeignKeys.Select(String.Format("(PK_TABLE_NAME LIKE '{0}' AND PK_COLUMN_NAME LIKE '{1}') OR (FK_TABLE_NAME LIKE '{0}' AND FK_COLUMN_NAME LIKE '{1}')", tabla, campo));
                    if (filas.Length >= 1)
                    {
                        RelationshipTypes relType = RelationshipTypes.None_Root;
                        bool leer = true;
                        foreach (DataRow fila in filas)
                        {
                            // Table names are compared case-insensitively here, but the Select
                            // above uses LIKE, so the names must also match under DataTable rules.
                            if (tabla.ToLower() == fila["PK_TABLE_NAME"].ToString().ToLower())
                            {
                                if (this.EsLlavePrimaria(fila["FK_COLUMN_NAME"].ToString(), fila["FK_TABLE_NAME"].ToString()))
                                    relType = RelationshipTypes.Pk_Pk;
                                else
                                    relType = RelationshipTypes.Pk_Fk;
                                leer = true;
                                lista.Add(new strRelacion(fila["FK_COLUMN_NAME"].ToString(), fila["FK_TABLE_NAME"].ToString(), relType, leer));
                            }
                            else
                            {
                                // When tabla is on the foreign key side, the relation counts as
                                // Pk_Pk only if both columns are primary keys of their own tables.
                                if (this.EsLlavePrimaria(fila["FK_COLUMN_NAME"].ToString(), fila["FK_TABLE_NAME"].ToString()) &&
                                    this.EsLlavePrimaria(fila["PK_COLUMN_NAME"].ToString(), fila["PK_TABLE_NAME"].ToString()))
                                    relType = RelationshipTypes.Pk_Pk;
                                else
                                    relType = RelationshipTypes.Pk_Fk;
                                leer = true;
                                lista.Add(new strRelacion(fila["PK_COLUMN_NAME"].ToString(), fila["PK_TABLE_NAME"].ToString(), relType, leer));
                            }
                        }
                    }
                    break;
                case ConnectionProvider.SqlServer:
                    // Encontrar la restricción (constraint) en donde esté asociado el campo y tabla pedidos
                    foreach (DataRow constrUsage in tblConstraintUsageSQL.Select("Column_Name LIKE '" + campo + "' AND Table_Name LIKE '" + tabla + "'"))
                    {
                        string constrName;
                        constrName = constrUsage["CONSTRAINT_NAME"].ToString();
                        RelationshipTypes relType = RelationshipTypes.None_Root;
                        bool leer = false;
                        string fieldName = "";
                        string tableName = "";

                        DataRow[] rowsReferential;
                        // Busco la tabla y campo primario que relaciona el del parámetro
                        rowsReferential = tblReferentialSQL.Select("CONSTRAINT_NAME LIKE '" + constrName + "'");
                        // On SQL Server, a constraint found in REFERENTIAL_CONSTRAINTS makes campo
                        // a foreign key. Its UNIQUE_CONSTRAINT_NAME leads to the referenced
                        // primary key column, and the relation is Fk_Pk.
                        if (rowsReferential.Length != 0)
                        {
                            DataRow[] filas2 = tblConstraintUsageSQL.Select("CONSTRAINT_NAME LIKE '" + rowsReferential[0]["UNIQUE_CONSTRAINT_NAME"].ToString() + "'");
                            // This takes the first column of the referenced constraint, so a
                            // composite key yields only one field. An empty result makes the index
                            // throw.
                            tableName = filas2[0]["TABLE_NAME"].ToString();
                            fieldName = filas2[0]["COLUMN_NAME"].ToString();
                            relType = RelationshipTypes.Fk_Pk;
                            lista.Add(new strRelacion(fieldName, tableName, relType, leer));
                            
                        }
                        else
                        {
// Si el campo no se relaciona atravez de una FK, entonces puede que exista una FK que apunte a este campo
// y no está seteado bajo constrUsage - Comprobar relaciones inversas (de derecha a izquierda)
                            rowsReferential = tblReferentialSQL.Select("UNIQUE_CONSTRAINT_NAME LIKE '" + constrName + "'");
                            foreach (DataRow rowReferential in rowsReferential)
                            {
                                DataRow[] filas2 = tblConstraintUsageSQL.Select("CONSTRAINT_NAME LIKE '" + rowReferential["CONSTRAINT_NAME"].ToString() + "'");
                                tableName = filas2[0]["TABLE_NAME"].ToString();
                                fieldName = filas2[0]["COLUMN_NAME"].ToString();
                                
                                if (this.EsLlavePrimaria(fieldName, tableName))
                                    relType = RelationshipTypes.Pk_Pk;
                                else
                                    relType = RelationshipTypes.Pk_Fk;
                                lista.Add(new strRelacion(fieldName, tableName, relType, leer));
                            }
                        }
                    }
                    break;
            }
            return lista;
        }

        /// <summary>
        /// Lists the tables on the other side of each relation touching tabla. A table appears once
        /// for each relation, so duplicates are possible.
        /// </summary>
        internal List<string> GetTablasRelacionadas(string tabla, ConnectionProvider tipoConexion)
        {
            List<string> lista = new List<string>();
            switch (tipoConexion)
            {
                case ConnectionProvider.OleDb:
                    for (int i = 0; i <= tblForeignKeys.Rows.Count - 1; i++)
                    {
                        if (tblForeignKeys.Rows[i]["PK_TABLE_NAME"].ToString() == tabla)
                            lista.Add(tblForeignKeys.Rows[i]["FK_TABLE_NAME"].ToString());
                        else if (tblForeignKeys.Rows[i]["FK_TABLE_NAME"].ToString() == tabla)
                            lista.Add(tblForeignKeys.Rows[i]["PK_TABLE_NAME"].ToString());
                    }
                    break;
                case ConnectionProvider.SqlServer:
                    // Encontrar la restricción (constraint) en donde esté asociado el campo y tabla pedidos
                    foreach (DataRow rowUsage in tblConstraintUsageSQL.Select("Table_Name LIKE '" + tabla + "'"))
                    {
                        string constrName = rowUsage["constraint_Name"].ToString();

                        DataRow[] rows = tblReferentialSQL.Select("CONSTRAINT_NAME LIKE '" + constrName + "' OR UNIQUE_CONSTRAINT_NAME LIKE '" + constrName + "'");
                        foreach (DataRow row in rows)
                        {
                            // When this table's constraint is the referenced unique one, the other
                            // table is found from the foreign key constraint, and the other way
                            // round.
                            if (constrName.ToLower() == row["UNIQUE_CONSTRAINT_NAME"].ToString().ToLower())
                                lista.Add(GetNombreTablaSchemaSQL(row["CONSTRAINT_NAME"].ToString()));
                            else
                                lista.Add(GetNombreTablaSchemaSQL(row["UNIQUE_CONSTRAINT_NAME"].ToString()));
                        }
                    }
                    break;
            }
            return lista;
        }

        /// <summary>
        /// The descriptor is chosen in order: a field named "nombre", then one named "name", then
        /// the first String field, and finally the field at ordinal position 1.
        /// </summary>
        internal Field GetCampoDescriptor(Table pto)
        {
            // Primero, buscar un campo llamado "nombre"
            if (pto.Fields.Exists("nombre"))
                return pto["nombre"];

            // Si no existe, buscar un campo llamado "name"
            if (pto.Fields.Exists("name"))
                return pto["name"];

            // Si no existe, seleccionar el primero de tipo "string"
            foreach (Field cpo in pto)
            {
                if (cpo.TypeNET == TypeCode.String)
                    return cpo;
            }

            // Si no existe, elegir el segundo campo para evitar llaves primarias, llaves foráneas y campos privados.
            return pto[GetFieldName(1, pto.Name)];
        }

        /// <summary>
        /// This returns an empty string and logs a warning when no constraint usage row matches.
        /// </summary>
        internal string GetNombreTablaSchemaSQL(string nombreConstraint)
        {
            string nombre = "";
            try
            {
                nombre = tblConstraintUsageSQL.Select("Constraint_Name LIKE '" + nombreConstraint + "'")[0]["TABLE_NAME"].ToString();
            }
            catch
            {
                RuntimeConnection.AppendErrorLog(Log.ErrorType.Warning, 0, Resources.err_ReferenciaNull, Resources.g_Mente + " " + creador.Name, "", creador.UserID, false);
            }
            return nombre;
        }

        internal string GetNombreCampoSchemaSQL(string nombreConstraint)
        {
            string nombre = "";
            try
            {
                DataRow[] rows = tblConstraintUsageSQL.Select("Constraint_Name LIKE '" + nombreConstraint + "'");
                nombre = rows[0]["COLUMN_NAME"].ToString();
            }
            catch
            {
                RuntimeConnection.AppendErrorLog(Log.ErrorType.Warning, 0, Resources.err_ReferenciaNull, Resources.g_Mente + " " + creador.Name, "", creador.UserID, false);
            }
            return nombre;
        }

        /// <summary>
        /// Returns the first non-key field of the link table, other than the given one, that has
        /// relations. The result is null when there is none.
        /// </summary>
        internal Field GetCampoVariosAVarios(Field cpoEnTablaLink)
        {
            Field cpoDevolver = null;

            foreach (Field cpo in cpoEnTablaLink.Table)
            {
                if ((!cpo.IsPrimaryKey) && (cpo != cpoEnTablaLink) && (cpo.IsFieldWithRelations))
                {
                    cpoDevolver = cpo;
                    break;
                }
            }
            return cpoDevolver;
        }

        /// <summary>
        /// OleDb rules are found either by the name "[tabla].[campo].ValidationRule" or by a
        /// "CHK_tabla_campo..." name. Only the first match is used. SQL Server returns every check
        /// clause attached to a constraint on the column.
        /// </summary>
        internal List<string> GetCheckConstraints(string campo, string tabla, ConnectionProvider tipoConexion)
        {
            List<string> CsList = new List<string>();
            switch (tipoConexion)
            {
                case ConnectionProvider.OleDb:
                    string nombre = "[" + tabla + "].[" + campo + "].ValidationRule";
                    string strCS = "";
                    int i;
                    for (i = 0; i <= tblCheckConstraints.Rows.Count - 1; i++)
                    {
                        strCS = tblCheckConstraints.Rows[i]["Constraint_Name"].ToString();
                        if (strCS == nombre)
                        {
                            CsList.Add(tblCheckConstraints.Rows[i]["CHECK_CLAUSE"].ToString());
                            break;
                        }
                        else if (strCS.StartsWith("CHK"))
                        {
                            // A "CHK" name with no '_' makes arr[1] throw. Table or field names
                            // that contain '_' do not match, because the split breaks them apart.
                            string[] arr = strCS.Split('_');
                            if (arr[1] == tabla && arr[2] == campo)
                            {
                                // The field name is removed from the clause so it has the same
                                // value-prefix form as the ValidationRule text, which
                                // EsValorValidoCheckContraints expects.
                                CsList.Add(tblCheckConstraints.Rows[i]["CHECK_CLAUSE"].ToString().Replace(campo, ""));
                                break;
                            }
                        }
                    }
                    break;
                case ConnectionProvider.SqlServer:
                    DataRow[] rows = tblConstraintUsageSQL.Select("Table_Name LIKE '" + tabla + "' AND Column_Name LIKE '" + campo + "'");
                    if (rows.Length >= 1)
                    {
                        foreach (DataRow row in rows)
                        {
                            DataRow[] rows2 = tblCheckConstraintsSQL.Select("Constraint_Name LIKE '" + row["Constraint_Name"].ToString() + "'");
                            foreach (DataRow row2 in rows2)
                                CsList.Add(row2["CHECK_CLAUSE"].ToString());
                        }
                    }
                    break;
            }
            return CsList;
        }

        internal string CompletarSQL(string filterExpression, string orderBy) {
            string sql = "";
            if (filterExpression != "") 
                sql = " WHERE " + filterExpression;
            if (orderBy != "") 
                sql += " ORDER BY " + orderBy;
            return sql;
        }

        /// <summary>
        /// Texto SQL del join. JoinTypes tiene alias (Left, Left_Join), así que no se arma con ToString().
        /// </summary>
        internal static string GetJoinSQL(JoinTypes join)
        {
            return join == JoinTypes.INNER_JOIN ? "INNER JOIN" : join == JoinTypes.RIGHT_JOIN ? "RIGHT JOIN" : "LEFT JOIN";
        }

        /// <summary>
        /// Search queries use LIKE for text and &gt;= for dates. Every other case uses =.
        /// </summary>
        internal static string SQLTypeOperator(TypeCode typeCode, bool isSearchSQL) {
        
            string auxOpe = " = ";
            if (isSearchSQL) {
                    if (EsTipoStringNET(typeCode))
                        // Si Ctr_Find = True, en "Account Number" se pone " like "
                        auxOpe = " LIKE ";
                    else if (EsTipoDateNET(typeCode))
                        // Si Ctr_Find = True, en "Date" se pone " >= "
                        auxOpe = " >= ";
            }

        return auxOpe;
    }

        /// <summary>
        /// Si es un campo de texto, fecha, etc. Retorna el delimitador' de los campos entrecomillados.
        /// </summary>        
        /// <param name="tipeCode">Los tipos.</param>
        /// <returns>Retorna el delimitador ' para tipo de campo char.</returns>
        internal static string SQLTypeCharacter(TypeCode tipeCode, ConnectionProvider connectionProvider) {

            string auxChr = "";
            if (EsTipoStringNET(tipeCode) || (EsTipoDateNET(tipeCode) && connectionProvider == ConnectionProvider.SqlServer))
                auxChr = "'";
            else if (EsTipoDateNET(tipeCode) && connectionProvider == ConnectionProvider.OleDb)
                auxChr = "#";

            return auxChr;
        }

        /// <summary>
        /// Retorna el nombre del campo FIXEDNAME
        /// </summary>        
        internal static string SQLFixedNameInResultSet(string fieldName, string asName, ConnectionProvider connectionProvider) {

            if (connectionProvider == ConnectionProvider.OleDb)
                return fieldName + " AS " + asName;
            else if(connectionProvider == ConnectionProvider.SqlServer)
                return fieldName + " AS '" + asName + "'";
            return "";
        }


        /// <summary>
        /// Construye una fecha en formato USA - leíble en múltiples motores de base de datos.
        /// </summary>
        /// <param name="tipoConexion">El tipo de la conexion que se esta utilizando.</param>
        /// <param name="fecha">La fecha que se quiere formatear.</param>
        /// <returns>mm/dd/aaaa</returns>
        internal static string TipoFechaSQL(ConnectionProvider tipoConexion, DateTime fecha)
        {
            // Hasta la versión 2.2.5 se utilizaba el formato USA para base de datos MS Access.
            // Se mantiene el método y su lógica por si en un futuro los proveedores son diferentes bajo el proveedor 'opedb'.
            if (tipoConexion == ConnectionProvider.OleDb)
                return fecha.Month.ToString() + "/" + fecha.Day.ToString() + "/" + fecha.Year.ToString();
            else
                return fecha.ToString();
        }

        /// <summary>
        /// Convierte una fecha en formato SQL compatible para los distintos proveedores.
        /// </summary>
        /// <param name="date">Fecha a convertir.</param>
        /// <param name="connectionProvider">El proveedor de la conexión.</param>
        /// <returns>Fecha en formato compatible con SQL.</returns>
        internal static string ToSQLDate(DateTime date, ConnectionProvider connectionProvider) {
            // OleDb gets month/day/year, e.g. "#3/7/2024#"; SQL Server gets 'yyyyMMdd', which it
            // reads alike in every language.
            if (connectionProvider == ConnectionProvider.SqlServer)
                return SqlServer.GetSQLString(date);
            return SQLTypeCharacter(TypeCode.DateTime, connectionProvider) + date.Month.ToString() + "/" + date.Day.ToString() + "/" + date.Year.ToString() + SQLTypeCharacter(TypeCode.DateTime, connectionProvider);
        }
        
        
        internal string GetWildCardCharacter()
        {
            ConnectionProvider tipoConexion = RuntimeConnection.ConnectionProvider;
            switch(tipoConexion)
            {
                case ConnectionProvider.Odbc:
                    return "*";
                default:
                    return "%";
            }
        }

        /// <summary>
        /// Adds the provider's wildcard on the left, the right or both sides. For example, "ana"
        /// with leftRight gives "%ana%".
        /// </summary>
        internal string AppendWildCardCharacter(object searchValue, WildcardTypes wildcard)
        {
            string s = "";
            if (wildcard == WildcardTypes.left || wildcard == WildcardTypes.leftRight)
                s += this.GetWildCardCharacter();
            s += searchValue.ToString();
            if (wildcard == WildcardTypes.right || wildcard == WildcardTypes.leftRight)
                s += this.GetWildCardCharacter();
            return s;
        }

        internal bool EsPkDerecha(string campoBase, string tablaBase, string campoDerivado, string tablaDerivada, ConnectionProvider cProv)
        {
            if (cProv == ConnectionProvider.OleDb)
            {
                if (tblForeignKeys.Select("PK_COLUMN_NAME = '" + campoBase + "' AND PK_TABLE_NAME = '" + tablaBase + "' " +
                                      "AND FK_COLUMN_NAME = '" + campoDerivado + "'" + " AND FK_TABLE_NAME = '" + tablaDerivada + "'").GetLength(0) >= 1)
                    return true;
                else
                    return false;
            }
            else
                return false;
        }

        /// <summary>
        /// A TableLayoutDataPanel, and the Panel-derived input controls listed here, count as
        /// inputs or leaves rather than containers. Recursive walks such as GetIEntradasR and
        /// BorrarResalteEntradasR therefore do not descend into them.
        /// </summary>
        internal static bool EsContenedor(Control ctl) {
            return ctl is FlowLayoutPanel ||
                ctl is GroupBox ||
                ctl is SplitContainer ||
                ctl is TabControl ||
                ctl is TabPage ||

                ctl is TableLayoutPanel && !(ctl is TableLayoutDataPanel) ||

                ctl is Panel && !(ctl is RuntimeTextPath) && !(ctl is PanelOptions) && !(ctl is RuntimeTextRtf) && !(ctl is PanelImagenFija) &&
                !(ctl is DataGridView);
        }

        internal static bool EsEntrada(Control ctl) {
            return ctl is IEntradas;
        }

        internal static bool EsEntradaPlana(Control ctl) {
            return ctl is TextBoxBase ||
                ctl is MaskedTextBox ||
                ctl is ComboBox ||
                ctl is CheckBox ||
                ctl is PanelOptions ||
                ctl is RuntimeTextPath;
        }
        internal static bool EsEntradaGrilla(Control ctl) {
            return ctl is RuntimeGridView;
        }
        internal static List<IEntradas> GetEntradasGrilla(DataGridView grd) {
            List<IEntradas> lstEntradas = new List<IEntradas>();
            // Cells are cast straight to IEntradas, so every cell in a non-new row must implement
            // it, or the cast throws InvalidCastException.
            foreach (DataGridViewRow dgrFilaG in grd.Rows)
                foreach (DataGridViewCell dgcCeldaG in dgrFilaG.Cells) {
                    // The last row is treated as the new-row placeholder. This break ends only the
                    // inner loop, so every row with that index is skipped, and the outer loop then
                    // also finishes.
                    if (dgcCeldaG.RowIndex == grd.Rows.Count - 1) break; // Always skip last row (the new one)
                    lstEntradas.Add((IEntradas)dgcCeldaG);
                }
            return lstEntradas;
        }

        /// <summary>
        /// Walks the control tree depth first. An IEntradas control is added and not searched
        /// further, unless only grids are wanted. With ConGrillas or UnicamenteGrillas a
        /// DataGridView is added whole and its children are skipped. Any other control is searched
        /// recursively.
        /// </summary>
        internal static void GetEntradasR(Control contenedor, ref List<Control> lista, GetEntradaRGrillas grillas)
        {
            foreach (Control ctlAux in contenedor.Controls)
            {
                // Busco en el control hijo sus hijos y en el control hijo si es entrada lo agrego
                // A grid's editing control (which Mono keeps among the grid's controls) is no entry: its cells are.
                if (ctlAux is IEntradas && !(ctlAux is IDataGridViewEditingControl) && grillas != GetEntradaRGrillas.UnicamenteGrillas)
                    lista.Add(ctlAux);
                else
                {
                    // A grid is only taken when grids were asked for. With SinGrillas a grid falls
                    // through to the recursive call, so IEntradas children inside it can still be
                    // found.
                    if (grillas == GetEntradaRGrillas.ConGrillas || grillas == GetEntradaRGrillas.UnicamenteGrillas)
                    {
                        if (ctlAux is DataGridView)
                        {
                            lista.Add(ctlAux);
                            continue;
                        }
                    }
                    GetEntradasR(ctlAux, ref lista, grillas);
                }
            }
            return;
        }

        /// <summary>
        /// Returns the largest size of this table's label texts, with 7 added to the width and 3 to
        /// the height as padding. The RowFilter is reset afterwards because the DataView is shared.
        /// </summary>
        internal Size GetLargestLabelWidth(string table, DataTable textLabels, Font fontUsed)
        {
            Size s;
            s = new Size(0, 0);

            textLabels.DefaultView.RowFilter = "FieldFullName LIKE '" + table + ".%'";
            for (int x = 0; x <= textLabels.DefaultView.Count - 1; x++)
            {
                Size sAux = TextRenderer.MeasureText(textLabels.DefaultView[x]["LabelText"].ToString(),fontUsed);
                sAux.Width += 7; sAux.Height += 3;
                if (sAux.Width > s.Width)
                    s = sAux;
            }
            textLabels.DefaultView.RowFilter = "";
            return s;
        }

        /// <summary>
        /// Unlike GetEntradasR, this descends only into controls EsContenedor accepts. Grids are
        /// expanded into their IEntradas cells, and rows that Lib.DataGridViews.IsEmptyRow reports
        /// as empty are skipped.
        /// </summary>
        internal static List<IEntradas> GetIEntradasR(Control contenedor)
        {
            List<IEntradas> lista = new List<IEntradas>();

            foreach (Control ctlAux in contenedor.Controls)
            {
                IEntradas eAux = ctlAux as IEntradas;
                if (eAux != null)
                    lista.Add(eAux);
                else if (EsContenedor(ctlAux))
                    lista.AddRange(GetIEntradasR(ctlAux));
                else if (ctlAux is DataGridView)
                {
                    foreach (DataGridViewRow row in ((DataGridView)ctlAux).Rows)
                    {
                        if (!Lib.DataGridViews.IsEmptyRow(row))
                            foreach (DataGridViewCell cell in row.Cells)
                                if (cell is IEntradas)
                                    lista.Add((IEntradas)cell);
                    }
                }
            }
            return lista;
        }

        internal static IEntradas ControlToIEntradas(Control ctl)
        {
            return (IEntradas)ctl;
        }

        /// <summary>
        /// Asigna a los controles el valor correspondiente de los campos
        /// </summary>
        /// <param name="listaEntradas">Lista de los controles a actualizar</param>
        internal static void CargarEntradas(List<IEntradas> listaEntradas)
        {
            IEntradas eAux;

            foreach (IEntradas eAuxAux in listaEntradas)
            {
                eAux = eAuxAux;
                eAux.SetValue(eAux.GetCampo().Value);
            }

        }

        internal static void CargarEntradas(List<IEntradas> listaEntradas, List<string> tablasIncluidas)
        {
            IEntradas eAux;

            foreach (IEntradas eAuxAux in listaEntradas)
            {
                eAux = eAuxAux;
                // Only inputs whose field belongs to one of the included tables are loaded.
                if (tablasIncluidas.Contains(eAux.GetCampo().Table.Name))/* La entrada pertenece a una subseccion de tipo vertical (opcional) */
                    eAux.SetValue(eAux.GetCampo().Value);
            }
        }

        internal static bool EsComboConDerivadosVacios(IEntradaCombo auxCmb)
        {
            foreach (Control ctlAux in auxCmb.GetControlesDerivados())
            {
                if (!((IEntradas)ctlAux).EsValorVacio())
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Combos with empty text whose derived controls are also all empty are returned as ports
        /// to be discarded.
        /// </summary>
        internal static List<IEntradaCombo> GetPuertosDescartados(List<IEntradas> listaEntradas)
        {
            List<IEntradaCombo> PtosDescartados = new List<IEntradaCombo>();
            foreach (IEntradas eAux in listaEntradas)
            {
                if (eAux is IEntradaCombo)
                {
                    IEntradaCombo auxCmb = (IEntradaCombo)eAux;
                    if (auxCmb.GetText().Length == 0 && EsComboConDerivadosVacios(auxCmb))
                        PtosDescartados.Add(auxCmb);
                }
            }
            return PtosDescartados;
        }

        internal static List<Field> GetCamposDescartados(List<IEntradas> listaEntradas)
        {
            List<Field> CamposDescartados = new List<Field>();
            foreach (IEntradaCombo eAuxCmb in GetPuertosDescartados(listaEntradas))
            {
                foreach (Field cpo in eAuxCmb.GetCpoTablaDerivada().Table)
                    CamposDescartados.Add(cpo);
            }
            return CamposDescartados;
        }

        /// <summary>
        /// Método que retorna los puertos a los que una entrada está relacionada más de una vez
        /// </summary>
        /// <param name="listaEntradas"></param>
        /// <returns></returns>
        internal static List<string> GetPuertosSeñaladosPorMasDeUnFK(List<IEntradas> listaEntradas)
        {
            // Esta función pasa por todos los campos recibidos y comprueba si hay más de uno que tengan al mismo puerto como FK
            List<string> lstPuertosRepetidos = new List<string>();
            // Counts how many relations point to each table, ignoring case. Tables reached by more
            // than one foreign key are returned.
            Dictionary<string, int> dctPuertos = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
            foreach (IEntradas ieCampos in listaEntradas)
            {
                foreach (RelatedField rfePuerto in ieCampos.GetCampo().relaciones)
                {
                    if (!dctPuertos.ContainsKey(rfePuerto.Field.Table.Name))
                        dctPuertos.Add(rfePuerto.Field.Table.Name, 0);
                    dctPuertos[rfePuerto.Field.Table.Name]++;
                }
            }
            foreach (string strDesc in dctPuertos.Keys)
            {
                if (dctPuertos[strDesc] > 1)
                    lstPuertosRepetidos.Add(strDesc);
            }
            return lstPuertosRepetidos;
        }

        internal static bool EsCampoDePuerto(Field cpo, List<string> puertosSeñaladosPorMasDeUnFK)
        {
            // Comprueba si un campo pertenece a un puerto de un listado especial
            foreach (string strDesc in puertosSeñaladosPorMasDeUnFK)
            {
                if (cpo.Table.Name.Equals(strDesc, StringComparison.InvariantCultureIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Para obtener la posición absoluta de un control en el formulario que lo alberga
        /// </summary>
        /// <param name="ctl">Control por el cual obtener la posición</param>
        /// <returns>Punto con los valores arriba y abajo</returns>
        internal static Point GetPosicionControl(Control ctl)
        {
            // Adds up Left and Top up to the top-level parent, so the result is relative to the
            // outermost container and not to the screen.
            Control ctlPadre = ctl;
            int x = 0, y = 0;
            while (ctlPadre.Parent != null)
            {
                x += ctlPadre.Left;
                ctlPadre = ctlPadre.Parent;
            }
            ctlPadre = ctl;
            while (ctlPadre.Parent != null)
            {
                y += ctlPadre.Top;
                ctlPadre = ctlPadre.Parent;
            }
            return new Point(x, y);
        }

        internal static ConnectionProvider GetConnectionProvider(string connectionString)
        {
            // Checks run in order. A file extension decides first, then SQL Server keywords, and
            // only then "Server" for MySql, because a SQL Server string containing "Data Source"
            // also matches the earlier test.
            if (connectionString.IndexOf(".mdb", StringComparison.InvariantCultureIgnoreCase) != -1 || connectionString.IndexOf(".accdb", StringComparison.InvariantCultureIgnoreCase) != -1)
                return ConnectionProvider.OleDb;
            else if (connectionString.IndexOf(".mdf", StringComparison.InvariantCultureIgnoreCase) != -1 || connectionString.IndexOf("Data Source", StringComparison.InvariantCultureIgnoreCase) != -1 || connectionString.IndexOf("User Id", StringComparison.InvariantCultureIgnoreCase) != -1)
                return ConnectionProvider.SqlServer;
            else if (connectionString.IndexOf("Server", StringComparison.InvariantCultureIgnoreCase) != -1)
                return ConnectionProvider.MySql;
            else
                return ConnectionProvider.Unknown;
        }

        /* Determina el motor de base de datos */
        internal static Database GetDatabaseType(string connectionString)
        {
            // The order matters. ".mdb" and ".accdb" are tested before the SQL Server forms, and
            // "(localdb)\v11.0" before ".mdf".
            connectionString = connectionString.ToLower();
            if (connectionString.Contains(".mdb"))
                return Database.Access97_2003;
            else if (connectionString.Contains(".accdb"))
                return Database.Access2007;
            else if (connectionString.Contains(@"(localdb)\v11.0"))
                return Database.SqlServer_2012;
            else if (connectionString.Contains(".mdf"))
                return Database.SqlServerExpress_2005;
            else if (connectionString.Contains("data source") || connectionString.Contains("user id"))
                return Database.SqlServer_2005;
            else if (connectionString.Contains("server") || connectionString.Contains("uid")) // Sólo MySql usa estos valores
                return Database.MySql;
            else return Database.Unknown;
        }

        /* Consulta si el nombre del campo es inválido según la documentación, ya que no puede tener el nombre de un tipo soportado por JET */
        internal static bool EsNombreCampoInvalidoJET(string nombreCampo)
        {
            // The value is true when the name is invalid. That covers JET type names, in any case,
            // and the names in the OleDbType enumeration.
            bool esInvalido = false;
            string nombreIgno = nombreCampo.ToLower();

            if (nombreIgno == "string" || nombreIgno == "memo" || nombreIgno == "text" || nombreIgno == "longtext" || nombreIgno == "byte" || nombreIgno == "short" || 
                nombreIgno == "integer" || nombreIgno == "long" || nombreIgno == "currency" || nombreIgno == "single" || nombreIgno == "double" || nombreIgno == "float"
                || nombreIgno == "decimal" || nombreIgno == "variant" || nombreIgno == "bit"
                || nombreIgno == "binary" || nombreIgno == "date" || nombreIgno == "datetime"
                || nombreIgno == "object" || nombreIgno == "longbinary")
                esInvalido = true;

            string[] lstTipos = Enum.GetNames(typeof(OleDbType));
            foreach(string strTipo in lstTipos)
                if(strTipo.ToLower() == nombreIgno)
                    esInvalido = true;

            return esInvalido;
        }

        internal bool EsRegistroExistenteByCombo(Field relatedField, Field baseField, string comboText, List<Control> controlesDerivados) {
            // Tables keyed one to one to a parent, without an autonumber ID, always count as
            // existing.
            if (this.RuntimeConnection.Mind.EsTablaSinIDAutonumericoYTieneUnaRealacionUnoAUnoAIzquierda(relatedField.Table.Name))
                return true;
            if (relatedField.Table.GetDescriptor().IsUnique) { // If descriptor is unique field, does not need to search in related fields
                if (relatedField.Table.Exists(relatedField.Table.GetDescriptor().Name, comboText))
                    return true;
                else return false;
            }
            else {/* Se busca si existe el registro seleccionado en la tabla derivada. Caso contrario, se agrega. */
                // Each row whose descriptor matches the combo text is compared with every derived
                // control. Combos compare their ItemData and other controls their Text, ignoring
                // case. A row matches only when all of them agree.
                foreach (DataRow dwRelatedTable in relatedField.Table.Select(relatedField.Table.GetDescriptor().Name + " LIKE '" + comboText.Replace("'", "''") + "'").Rows) {
                    int cantFieldsEncontrados = 0;
                    foreach (Control ctlAux in controlesDerivados) {
                        RuntimeComboBox radioAux = ctlAux as RuntimeComboBox;
                        if (radioAux == null) {
                            if (dwRelatedTable[((Field)ctlAux.Tag).Name].ToString().Equals(ctlAux.Text, StringComparison.InvariantCultureIgnoreCase))
                                cantFieldsEncontrados++;
                        }
                        else {
                            string nameAux2 = ((Field)ctlAux.Tag).Name;
                            object objAux = radioAux.ItemData;
                            string strAux = "";
                            if (objAux != null)
                                strAux = objAux.ToString();
                            if (dwRelatedTable[nameAux2].ToString().Equals(strAux, StringComparison.InvariantCultureIgnoreCase))
                                cantFieldsEncontrados++;
                        }
                    }
                    if (cantFieldsEncontrados == controlesDerivados.Count)
                        return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Splits on arithmetic operators and '=' after removing parentheses. Pieces that are not
        /// numeric are returned as names, spaces included.
        /// </summary>
        internal static List<string> GetNombresCampoEnExpresion(string expresion) {
            List<string> ListaNombres = new List<string>();
            char[] carSep = new char[5] { '+', '-', '*', '/', '=' }; // No incluye ni paréntesis / ni punto / ni espacios
            expresion = expresion.Replace("(", "").Replace(")", "");

            string[] arrNombres = expresion.Split(carSep);
            foreach (string strNombreCampo in arrNombres) {
                if (!Common.IsNumeric(strNombreCampo))
                    ListaNombres.Add(strNombreCampo);
            }

            return ListaNombres;
        }

        /// <summary>
        /// Returns the text before the first '='. Without an '=', Substring(0, -1) throws.
        /// </summary>
        internal static string GetCampoAAsignar(string auxExp) {
            int posIgual = auxExp.IndexOf('=');
            return auxExp.Substring(0, posIgual);
        }

        internal static string GetRestoExpresion(string auxExp) {
            int posIgual = auxExp.IndexOf('=') + 1;
            return auxExp.Substring(posIgual, auxExp.Length - posIgual);
        }

        /* Descubre el nombre de la tabla en Sql */
        internal string GetTablaEnSQL(string sql) {
            string sqlBajo = sql.ToLower();
            int posIni = 0, posFin = 0;
            if (sqlBajo.IndexOf("update") != -1) {
                posIni = sqlBajo.IndexOf("update") + 6;
                posFin = sqlBajo.IndexOf("set") - 1;
            }
            else if (sqlBajo.IndexOf("delete") != -1) {
                posIni = sqlBajo.IndexOf("from") + 4;
                if (sqlBajo.IndexOf("where") != -1)
                    posFin = sqlBajo.IndexOf("where") - 1;
                else
                    posFin = sqlBajo.Length;
            }
                
            else if (sqlBajo.IndexOf("insert into") != -1) {
                posIni = sqlBajo.IndexOf("insert into") + 11;
                posFin = sqlBajo.IndexOf("(") - 1;
            }

            // This guard also covers a missing end keyword, whose IndexOf of -1 gives an end
            // position below the start.
            if (posFin > posIni)
                return sql.Substring(posIni, posFin - posIni).Replace(" ", "");
            else
                return "";
        }

        /// <summary>
        /// This is a plain substring test, so any statement whose text contains one of these
        /// keywords, even inside an identifier or a literal, counts as an action statement.
        /// </summary>
        internal bool IsActionSQL(string sql) {
            string sqlBajo = sql.ToLower();
            if (sqlBajo.IndexOf("update") != -1 || sqlBajo.IndexOf("delete") != -1 || sqlBajo.IndexOf("insert into") != -1)
                return true;
            else
                return false;
        }

        internal StatementType GetStatementType(string sql) {
            return GetStatementType(sql, GetTablaEnSQL(sql));
        }

        /// <summary>
        /// The checks run in order update, delete, insert into, select, and each is a plain
        /// substring test. A SELECT whose text contains "update" anywhere, for example in a column
        /// name, is therefore classed as an UPDATE.
        /// </summary>
        internal StatementType GetStatementType(string sql, string tablaEnSql) {
            string sqlBajo = sql.ToLower();
            if (sqlBajo.IndexOf("update") != -1) {
                // Se distingue cuando un update es batch o por pk
                if (GetPkInSql(tablaEnSql, sql) == "")
                    return StatementType.Batch;
                else
                    return StatementType.Update;
            }
            else if (sqlBajo.IndexOf("delete") != -1)
                return StatementType.Delete;
            else if (sqlBajo.IndexOf("insert into") != -1) {
                if (sqlBajo.IndexOf("select from") != -1)
                    return StatementType.Batch;
                else
                    return StatementType.Insert;
            }
            else if (sqlBajo.IndexOf("select") != -1)
                return StatementType.Select;
            else
                return StatementType.Batch;
        }

        /// <summary>
        /// Extracts the literal compared to the primary key in the WHERE clause of a lowercased
        /// statement. The return is empty when there is no WHERE clause or no comparison on the
        /// key, and GetStatementType then treats an UPDATE as Batch.
        /// </summary>
        internal string GetPkInSql(string table, string sql) {
            string pk = RuntimeConnection.Tables[table].GetPK().Name.ToLower();
            string strValue = "";
            string strOperator = this.RuntimeConnection.Tables[table].Fields[pk].SQLTypeOperator(true).Trim().ToLower();

            // The statement is lowercased, so the value returned is also lowercase.
            sql = sql.ToLower(); // Ya se sabe que nombre es la tabla que se modifica y que esta es la PK de la misma. No usa mayúsculas
            int posWhere = sql.IndexOf("where");
            if (posWhere == -1) // Si es batch no tiene where en el sql
                return "";

            // Four patterns are tried in order: qualified key followed by a space, qualified key
            // followed by the operator, bare key surrounded by spaces, and bare key followed by
            // the operator. The search only starts after "where", so a key named in the SET list
            // is not matched.
            int posCpo = sql.IndexOf("." + pk + " ", posWhere);
            if (posCpo == -1)
                posCpo = sql.IndexOf("." + pk + strOperator, posWhere);
            if (posCpo == -1)
                posCpo = sql.IndexOf(" " + pk + " ", posWhere);
            if (posCpo == -1)
                posCpo = sql.IndexOf(" " + pk + strOperator, posWhere);
            if (posCpo != -1) {
                // The value starts after the operator's first character, with spaces skipped. This
                // assumes a one-character operator such as "=".
                int posOp = sql.IndexOf(strOperator, posCpo);
                if (posOp != -1) {
                    posOp++;
                    while (posOp < sql.Length && sql.Substring(posOp, 1) == " ")
                        posOp++;
                    int posPuntoCom = posOp;
                    while (posPuntoCom < sql.Length && sql.Substring(posPuntoCom, 1) != "")
                        posPuntoCom++;
                    strValue = sql.Substring(posOp, posPuntoCom - posOp);
                }
            }
            return strValue;
        }

        /// <summary>
        /// Each reference to another table's field is replaced by a literal, written as Table.Field
        /// with optional brackets. A writable field gives its current SQL value, and a read-only
        /// primary key gives the table's maximum ID. The table being modified is left untouched.
        /// </summary>
        internal string ConstruirExpresionPuerto(string expresion, string tablaAModificar)
        {
            // Reemplaza el nombre de la tabla origen por el ultimo ID generado. Si el nombre de la tabla no existe, error. Remplaza indistintamente entre corchete o no.
            foreach (Table ptoAux in RuntimeConnection)
            {
                // The table under modification is skipped, so its own field references stay as
                // column names in the expression.
                if (!ptoAux.Name.Equals(tablaAModificar, StringComparison.InvariantCultureIgnoreCase))
                {
                    int posIniPuerto = 0;
                    while ((posIniPuerto = expresion.IndexOf(ptoAux.Name, posIniPuerto, StringComparison.InvariantCultureIgnoreCase)) != -1)
                    {
                        // A name match counts only when the next character is '[', ']' or '.'.
                        // This keeps a table name that is merely a prefix of a longer word from
                        // being replaced. A match at the very end of the string makes Substring
                        // throw.
                        if (expresion.Substring(posIniPuerto + ptoAux.Name.Length, 1).IndexOfAny(new char[] { '[', ']', '.' }) == -1)
                            posIniPuerto++;
                        else
                        {
                            // The reference ends at the first operator, space, parenthesis or
                            // comma after the dot, or at the end of the expression. For example,
                            // in "Pedidos.Total*2" it ends before '*'.
                            int posFinPuerto = expresion.IndexOfAny(new char[] { ' ', '+', '-', '*', '/', '=', '>', '<', ')', ',' }, expresion.IndexOf('.', posIniPuerto));
                            if (posFinPuerto == -1) posFinPuerto = expresion.Length;
                            int posIniNombre = posIniPuerto;
                            // A leading '[' is included in the replaced span, so "[Pedidos].[Id]"
                            // is replaced whole, brackets included. A match at position 0 makes
                            // Substring(-1) throw.
                            if (expresion.Substring(posIniPuerto - 1, 1) == "[") posIniNombre--;
                            int posFinNombre = posFinPuerto;

                            // The field name lies between the dot and the end of the span, with
                            // brackets and spaces stripped. For example, "[Pedidos].[ Id ]" gives
                            // "Id".
                            string strnewRight = expresion.Substring(expresion.IndexOf('.', posIniPuerto) + 1, posFinNombre - (expresion.IndexOf('.', posIniPuerto) + 1)).Replace("[", "").Replace("]", "").Replace(" ", "");

                            // An unknown field aborts the whole expression. The empty-string
                            // return signals failure to the caller, and the warning is logged.
                            if (!ptoAux.Fields.Exists(strnewRight))
                            {
                                this.RuntimeConnection.AppendErrorLog(Log.ErrorType.Warning, 0, Resources.err_GatilloInvalido + " - " + expresion + " - Campo Inexistente: " + strnewRight, this.ToString(), "", creador.UserID, false);
                                return "";
                            }

                            Field cpoIzqAux = ptoAux[strnewRight];
                            // The value is wrapped in the type's delimiter: ' for strings, # or '
                            // for dates depending on the provider, and nothing for numbers.
                            if (cpoIzqAux.Write)
                                expresion = expresion.Substring(0, posIniNombre) + SQLTypeCharacter(cpoIzqAux.TypeNET, this.RuntimeConnection.ConnectionProvider) + cpoIzqAux.GetValorSql(false) + SQLTypeCharacter(cpoIzqAux.TypeNET, this.RuntimeConnection.ConnectionProvider) + expresion.Substring(posFinNombre, expresion.Length - posFinNombre);
                            else if (!cpoIzqAux.Write && cpoIzqAux.IsPrimaryKey)
                                expresion = expresion.Substring(0, posIniNombre) + SQLTypeCharacter(cpoIzqAux.TypeNET, this.RuntimeConnection.ConnectionProvider) + ptoAux.GetMaxID() + SQLTypeCharacter(cpoIzqAux.TypeNET, this.RuntimeConnection.ConnectionProvider) + expresion.Substring(posFinNombre, expresion.Length - posFinNombre);
                            else
                            {
                                // A field that is neither writable nor a primary key cannot be
                                // resolved to a value, so the whole expression is rejected.
                                this.RuntimeConnection.AppendErrorLog(Log.ErrorType.Warning, 0, Resources.err_GatilloInvalido + " - " + expresion, this.ToString(), "", creador.UserID, false);
                                return ""; // Hay un error y no se puede solucionar localmente
                            }
                        }
                    }
                }
            }
            return expresion;
        }

        /// <summary>
        /// A control on a hidden TabPage cannot take focus. The enclosing page is therefore
        /// selected first, and then the control is selected and focused.
        /// </summary>
        internal static void SeleccionarControl(Control primeroEnFoco) {
            if (primeroEnFoco != null) {
                Control ctlAux = primeroEnFoco.Parent;
                while (!(ctlAux is TabPage) && ctlAux != null)
                    ctlAux = ctlAux.Parent;
                if (ctlAux != null) {
                    TabPage tbpAux = (TabPage)ctlAux;
                    // This assumes every TabPage's parent is a TabControl. Any other parent makes
                    // the cast throw.
                    TabControl tbcAux = (TabControl)tbpAux.Parent;
                    if (tbcAux.SelectedTab != tbpAux)
                        tbcAux.SelectTab(tbpAux); // Es necesario hacerlo primero porque sino, el control no obtiene el foco
                    primeroEnFoco.Select();
                }
                primeroEnFoco.Focus();
            }
        }
        internal void VerificarLocalizacion(string table) {
            string strMsg = "SELECT TOP 1 1 FROM ___Localization WHERE FieldFullName LIKE '" + table.Replace("'", "''") + "'";
            object temp = RuntimeConnection.ExecuteScalar(strMsg);
            if (temp == null || temp.ToString() == "") {
                this.RuntimeConnection.FillTablaLocalization(true);
                this.RuntimeConnection.Config.SetTablaLocalization();
            }
        }
        internal void FillLocalizedTables_Ver_4(List<string> localizedTables) {

            foreach (Table row in this.RuntimeConnection.Tables)
                localizedTables.Add(row.Name);

            this.RuntimeConnection.Config.Save();
        }

        /// <summary>
        /// Removes every PictureBox named "resalte" from each container, recursing only through
        /// controls EsContenedor accepts, so input controls themselves are never removed.
        /// </summary>
        internal static void BorrarResalteEntradasR(Control contenedor)
        {
            // Método recursivo
            foreach (Control ctlAux in contenedor.Controls)
            {
                // Busco en el control hijo sus hijos y en el control hijo si es resalte lo borro de su padre
                if (EsContenedor(ctlAux))
                    BorrarResalteEntradasR(ctlAux); // Nunca puede borrar entradas (erroneo), en todo caso el resalte
                else if (ctlAux is PictureBox && ctlAux.Name == "resalte")
                {
                    Control ctlPadre = ctlAux.Parent;
                    // RemoveByKey removes only the first control with the key, so the loop clears
                    // any further duplicates. It uses the saved parent because the removed control
                    // no longer has one.
                    ctlAux.Parent.Controls.RemoveByKey("resalte");
                    while (ctlPadre.Controls.ContainsKey("resalte"))
                        ctlPadre.Controls.RemoveByKey("resalte");
                }
            }
        }

        /// <summary>
        /// Sorts the caller's list in place before the binary search, so the caller sees its order
        /// change.
        /// </summary>
        internal static bool EsElementoExistente(string elemento, List<string> lista)
        {
            lista.Sort();
            if (lista.BinarySearch(elemento, StringComparer.InvariantCultureIgnoreCase) >= 0)
                return true;
            else
                return false;
        }

        internal static bool EsSubSeccionVacia(List<IEntradas> controles, string tabla)
        {
            foreach (IEntradas c in controles)
                if (c.GetCampo().Table.Name.Equals(tabla, StringComparison.InvariantCultureIgnoreCase) && !c.EsValorVacio())
                    return false;
            return true;
        }

        internal static void BorrarGrillasSubSeccionesVacias(ref List<RuntimeGridView> listaGrillas, string ptoUnoAUno)
        {
            List<RuntimeGridView> listaGrillasARemover = new List<RuntimeGridView>();

            foreach (RuntimeGridView grdAux in listaGrillas)
            {
                if (grdAux.BaseField.Table.Name.Equals(ptoUnoAUno, StringComparison.InvariantCultureIgnoreCase))
                {
                    listaGrillasARemover.Add(grdAux);
                }
            }

            foreach (RuntimeGridView grdAux in listaGrillasARemover)
                listaGrillas.Remove(grdAux);

        }
        internal void CalcularCamposCalculados(Table pto, Control contenedor) {
        }
        /// <summary>
        /// Rounds to two decimals using the current culture for both parsing and output. For
        /// example, "2.345" gives "2.34" when '.' is the decimal separator, because decimal.Round
        /// rounds halves to even.
        /// </summary>
        internal static string Redondeo(string num)
        {
            decimal r, devuelve;
            r = decimal.Parse(num);
            devuelve = decimal.Round(r, 2);
            return devuelve.ToString();
        }
        
        /// <summary>
        /// In FullName mode a bare field is prefixed with "table.", so "Id" becomes "T.Id".
        /// Otherwise the part before the first dot is returned.
        /// </summary>
        internal string GetFieldFullName(string table, string field, FieldNameMode mode) {
            if (mode == FieldNameMode.FullName) {
                if (field == "")
                    return "";
                else {
                    if (field.IndexOf('.') == -1)
                        return table + "." + field;
                    else
                        return field;
                }
            }
            else {
                if (field == "")
                    return "";
                else
                    if (field.IndexOf('.') != -1)
                        return field.Substring(0, field.IndexOf('.'));
                    else
                        return field;
            }
        }

        /// <summary>
        /// Comprueba que la tabla no tenga un id autonumerico y tenga una relación máximo uno hacia la izquierda.
        /// </summary>
        /// <param name="table">Tabla.</param>
        /// <returns>Tiene un ID autonumérico y una relación máximo uno a la izquierda.</returns>
        internal bool EsTablaSinIDAutonumericoYTieneUnaRealacionUnoAUnoAIzquierda(string table) {
            Field fieldPK = this.RuntimeConnection[table].GetPK();
            if (!fieldPK.IsAutonumeric) {
                foreach (RelatedField rel in fieldPK.relaciones) {
                    if (rel.Field.IsPrimaryKey)
                        return true;
                }
            }
            return false;
        }

        // <summary>
        /// Comprueba que la tabla no tenga un id autonumerico y tenga una relación máximo uno hacia la izquierda.
        /// </summary>
        /// <param name="table">Nombre de la tabla.</param>
        /// <returns>Tabla con relación máximo uno.</returns>
        internal Table GetTablaRaizDeRelacionesUnoAUno(string table) {
            Field fieldPK = this.RuntimeConnection[table].GetPK();
            if (!fieldPK.IsAutonumeric) {
                foreach (RelatedField rel in fieldPK.relaciones) {
                    if (rel.Field.IsPrimaryKey) {
                        if (rel.Field.IsAutonumeric)
                            return rel.Table;
                        else
                            return this.GetTablaRaizDeRelacionesUnoAUno(rel.Table.Name);
                    }
                }
            }
            return fieldPK.Table;
        }

        internal string GetTableName(string fieldFullName) {
            return fieldFullName.Split('.')[0];
        }

        /// <summary>
        /// The text must contain a dot, or index [1] throws.
        /// </summary>
        internal string GetFieldName(string fieldFullName) {
            return fieldFullName.Split('.')[1];
        }

        internal void CargarFkDerivadosEnGrilla(RuntimeGridView grd, RuntimeComboBoxColumn columna, int rowIndex, object fkValue) {
            Table tableDerivada = columna.Puerto;
            DataRow rowPuertoDerivado = tableDerivada.FindJoin(fkValue);
            foreach (string strFieldDerivado in columna.fkFields) {
                if (grd.Columns.Contains(strFieldDerivado) && grd.Columns[strFieldDerivado].Visible) {
                    int posPunto = strFieldDerivado.IndexOf('.') + 1;
                    string cpoAux = strFieldDerivado.Substring(posPunto, strFieldDerivado.Length - posPunto);
                    // The related descriptor is taken from relaciones[0], so only the first
                    // relation of a foreign key field is used.
                    if (tableDerivada.Rc[columna.CpoTablaDerivada.Table.Name][cpoAux].IsForeignKey) { // Harcodeado la posición ordinal del campo relacionado
                        string strNombreCampoDescriptor = tableDerivada.Rc[columna.CpoTablaDerivada.Table.Name][cpoAux].relaciones[0].Table.GetDescriptor().FullName;
                        grd[strFieldDerivado, rowIndex].Value = rowPuertoDerivado[strNombreCampoDescriptor];
                    }
                    else
                        grd[strFieldDerivado, rowIndex].Value = rowPuertoDerivado[strFieldDerivado];
                }
            }
        }

        internal string GetSafeWhereField(string columnName, ConnectionProvider connectionProvider) {
            if (connectionProvider == ConnectionProvider.OleDb)
                return " [" + columnName + "] ";
            else
                return columnName;
        }

        #endregion
    }
}
