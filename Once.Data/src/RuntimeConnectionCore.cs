using System;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Text;
using System.Globalization;

using Once.Data.RuntimeControls;
using Once.Lib;

namespace Once.Data
{
    /// <summary>
    /// Esta clase encapsula una conexión a base de datos (de tipo Access o Sql Server), para interfazar el uso posterior, instancia Tables de tipo Table y da rutinas estáticas de conexión administración y presentación
    /// </summary>
    public partial class RuntimeConnection : IEnumerable
    {
        //private variables
        private DbConnection cnn;
        private ConnectionProvider connectionProvider;
        private string connectionString = "";
        private readonly string name = "RuntimeConnection";
        private readonly string baseTable = "all";
        private Mind mind;
        private TablesCollection tables = new TablesCollection();
        private int userId = -1;
        private bool sqlLog = false;
        private bool staticConnection = true;
        private bool useCache = false;
        private List<string> tablasProcesadas = new List<string>();
        internal string RC_DIR;
        private RuntimeConfig config;

        //public variables

        /// <summary>
        /// Singleton a Mind relacionado a la conexión a base de datos del runtimeconnection
        /// </summary>
        internal Mind Mind
        {
            get { return mind; }
        }

        /// <summary>
        /// Runtme config del runtimeconnection abierto
        /// </summary>
        public RuntimeConfig Config
        {
            get { return config; }
        }
        /// <summary>
        /// Conexión base de datos relacionada con la instancia de la clase
        /// </summary>
        public DbConnection Connection
        {
            get { return cnn; }
        }
        /// <summary>
        /// La cadena de conexión utilizada para realizar la conexión
        /// </summary>
        public string ConnectionString
        {
            get { return connectionString; }
        }
        /// <summary>
        /// Tipo de proveedor de la conexión
        /// </summary>
        public ConnectionProvider ConnectionProvider
        {
            get { return connectionProvider; }
        }

        /// <summary>
        /// Nombre de la clase RuntimeConnection semántico
        /// </summary>
        public string Name
        {
            get { return name; }
        }
        /// <summary>
        /// La tabla "base" utilizada en el constructor para inicializar la clase
        /// </summary>
        public string BaseTable
        {
            get { return baseTable; }
        }
        /// <summary>
        /// Colección de tablas del RuntimeConnection
        /// </summary>
        public TablesCollection Tables
        {
            get { return tables; }
        }
        ///<summary>
        ///Id del usuario responsable que realiza la consulta, para ser utilizado por el Log de Errores y SQL – Default: -1
        ///</summary>
        public int UserID
        {
            get { return userId; }
            set { userId = value; }
        }
        ///<summary>
        ///Concretar la conexión a base de datos de forma estática. Cuando esta propiedad es true los métodos de ejecución abren la conexión por componente y luego la cierran, en caso contraro se queda abierta. Default: true
        ///</summary>
        public bool StaticConnection
        {
            get { return staticConnection; }
            set { staticConnection = value; }
        }
        /// <summary>
        /// Activa o desactiva el log de comandos SQL en la base de datos de errores
        /// </summary>
        public bool SqlLog
        {
            set { sqlLog = value; }
            get { return sqlLog; }
        }
        /// <summary>
        /// Devuelve la tabla solicitada
        /// </summary>
        /// <param name="name">Nombre de la Tabla</param>
        /// <returns>Un objeto de tipo Table</returns>
        public Table this[string name]
        {
            get
            {
                Table table = null;
                if (Tables.Exists(name))
                    table = Tables[name];
                else
                {
                    AppendErrorLog(Once.Lib.Log.ErrorType.Exception, 0, Properties.Resources.err_Argumento, this.ToString() + ". Table: " + name, "", userId, false);
                    throw new ArgumentException(Properties.Resources.err_Argumento, name);
                }
                return table;
            }
        }

        /// <summary>
        /// Estado de la conexión del RuntimeConnection
        /// </summary>
        public ConnectionState State
        {
            get
            {
                if (Connection == null)
                    return ConnectionState.Closed;
                else
                    return Connection.State;
            }
        }

        /// <summary>
        /// Activa o desactva el caché de SQL, para el uso de la rutina Exists de la clase Table, especialmente para conexiones SQL Server (Mas lenta que Access)
        /// </summary>
        public bool UseCache
        {
            get { return useCache; }
            set { useCache = value; }
        }

        /// <summary>
        /// Cantidad total de campos en el runtimeconnection
        /// </summary>
        public int TotalFieldsCount
        {
            get
            {
                int i = 0;

                foreach (Table t in this)
                    foreach (Field f in t)
                        i++;

                return i;
            }
        }

        //private methods
        /// <summary>
        /// Se utiliza en el constructor de RuntimeConnection. Carga la conexión y carga el mapeo de la conexión por medio de MakeTables y MapRelations
        /// </summary>
        private void Open()
        {
            try
            {
                Properties.Resources.Culture = CultureInfo.CurrentCulture;

                if (Once.Lib.IO.StarupDirectoryIsInProgramFiles())
                //Si no se puede escribir en el directorio de inicio se guarda en el AppData del usuario
                {
                    RC_DIR = System.Windows.Forms.Application.LocalUserAppDataPath.Replace("\\" + Application.ProductVersion.ToString(), "") + "\\rc\\";
                }
                else
                {
                    RC_DIR = Application.StartupPath + "\\rc\\";
                }
                //Carga el directorio en Log
                Log.dir = RC_DIR;

                if (this.State == ConnectionState.Open)
                {
                    throw new InvalidOperationException(Properties.Resources.err_ConexionAbierta);
                }

                connectionProvider = Mind.GetConnectionProvider(connectionString);

                switch (connectionProvider)
                {
                    case ConnectionProvider.OleDb:
                        cnn = new OleDbConnection(connectionString);
                        break;
                    case ConnectionProvider.SqlServer:
                        cnn = new System.Data.SqlClient.SqlConnection(connectionString);
                        break;
                    default:
                        throw new InvalidOperationException(Properties.Resources.err_ConexionIncompatible);
                }

                mind = new Mind(this, cnn);

                MakeTables(baseTable);
                MapRelations();
                Deploy();

                this.config = (RuntimeConfig)Common.GetObject((string)CommonDB.ExecuteScalar(Connection, "SELECT TOP 1 " + ConfigDts.Config + " FROM " + ConfigDts._tableName));
                this.config.Rc = this;

                Versionado();
                Maintenance();
            }
            catch (OleDbException exi)
            {
                AppendErrorLog(Once.Lib.Log.ErrorType.Exception, exi, false);
                throw exi;
            }
            catch (Exception ex)
            {
                AppendErrorLog(Once.Lib.Log.ErrorType.Exception, ex, false);
                throw ex;
            }
        }

        /// <summary>
        /// Vuelve a mapear el runtimeconnection e inicia una nueva instancia
        /// </summary>
        public void ReMap()
        {
            mind = null;
            tables = new TablesCollection();

            //Carga las conexiones si es que no están cargadas.
            if (this.cnn != null)
                if (this.cnn.State == ConnectionState.Open) //Al cargar los metadatos mediante en Access GetOleDbSchemaTable no hace falta cerrar la conexión, en cambio se hace necesario utilizar una segunda conexión
                    this.cnn.Close();

            Open();
        }

        /// <summary>
        /// Se ejecuta cada vez que se abre un runtime conection. No siempre hace algo. Calcula si hace al caso realizar mantenimiento al runtime connection. Lo realiza o no.
        /// </summary>
        private void Maintenance()
        {
            if (Tables.Count != CommonDB.GetRowsNumber(Connection, CacheDts._tableName))
            {
                //Esto pasa cuando se modifica la estructura de las tablas de la base de datos
                ExecuteNonQuery("DELETE FROM " + CacheDts._tableName);
                foreach (Table t in this.Tables)
                {
                    ExecuteNonQuery("INSERT INTO " + CacheDts._tableName + " (" + CacheDts.TableName + ", " + CacheDts.LastChange + ") VALUES ('" + t.Name + "', 0 )");
                }
            }
            //Compactar Access
            if (connectionProvider == ConnectionProvider.OleDb)
            {
                if ((DateTime.Now.Date - Config.UltimaCompactacionAceessDB).TotalDays >= 15)
                {
                    Config.UltimaCompactacionAceessDB = DateTime.Now.Date;
                    Config.Save();
                    if (Config.AutomaticAccessCompactAndRepair)
                    {
                        CompactAccessDB();
                    }
                    else
                    {
                        Once.Lib.Log.AppendError(Once.Lib.Log.ErrorType.Message, -1, "Please compact and repair Access database", "", "", -1);
                    }
                }
            }
        }

        /// <summary>
        /// Verifica si la table es existente, sino genera un ArgumentException
        /// </summary>
        /// <param name="table">Nombre de la tabla</param>
        private void Verify(string table)
        {
            try
            {
                if (!Tables.Exists(table))
                {
                    throw new ArgumentException(Properties.Resources.err_Argumento, table);
                }
            }
            catch (Exception ex)
            {
                AppendErrorLog(Once.Lib.Log.ErrorType.Exception, ex, false);
                throw ex;
            }
        }

        /// <summary>
        /// Hace una tabla específica del creador de runtimes. Lee las relaciones y se las anexa a la tabla
        /// </summary>
        /// <param name="table">Nombre de la tabla en la base de datos</param>
        private void MakeTable(string table, ref List<string> processedTables)
        {
            processedTables.Add(table);
            foreach (string s in Mind.GetTablasRelacionadas(table, ConnectionProvider))
            {
                if (!IsProcTable(s, ref processedTables))
                    MakeTable(s, ref processedTables);
            }
            tables.Add(new Table(this, table));
        }

        /// <summary>
        /// Crea algunas o todas las tablas del creador del runtime. Llama a MakeTable()
        /// </summary>
        /// <param name="table">nombre de la tabla ó "all"</param>
        private void MakeTables(string table)
        {
            List<string> processedTables = new List<string>();
            List<string> tableList = new List<string>();

            if (table == "all")//Si se persona la palabra all se mapean absolutamente todas tablas de la base de datos, de lo contrario solo la base que se especifique y las que se convega.
                tableList = Mind.GetTablas();
            else if (Mind.IsExistingTable(table))
                tableList.Add(table);
            else
            {
                AppendErrorLog(Once.Lib.Log.ErrorType.SystemMessage, 0, Properties.Resources.err_TablaInexistente, Properties.Resources.g_Creador, "", userId, true);
                throw new Exception(Properties.Resources.err_ImposibleCrearInstancia);
            }

            //Elimina las tablas creadas por el runtime empezadas por __ (dos guiones bajos)
            List<string> auxBorrar = new List<string>();
            foreach (string t in tableList)
                if (t.StartsWith("__"))
                    auxBorrar.Add(t);
            foreach (string t in auxBorrar)
                tableList.Remove(t);

            foreach (string nombre in tableList)
            {
                if (!IsProcTable(nombre, ref processedTables))
                    MakeTable(nombre, ref processedTables);
            }
        }

        /// <summary>
        /// Devuelve si una tabla busca ha sido procesada.
        /// </summary>
        /// <param name="name">Nombre de la tabla (sin prefijos de puerto (fk_))</param>
        private bool IsProcTable(string name, ref List<string> processedTables)
        {
            if (processedTables.IndexOf(name) == -1)
                return false;
            else
                return true;
        }

        /// <summary>
        /// Mappea todas las relaciones del runtimeconnection, gracias a la instancia de Mind
        /// </summary>
        private void MapRelations()
        {
            foreach (Table t in tables)
            {
                foreach (Field f in t)
                {
                    foreach (strRelacion rel in mind.GetCamposRelacionados(f.Name, t.Name, this.ConnectionProvider))
                        f.relaciones.Add(new RelatedField(tables[rel.puerto][rel.campo], rel.tipo, rel.forzada));
                }
            }
        }



        //internal methods

        /// <summary>
        /// Guarda los datos de entrada del formulario en las tablas relacionadas
        /// </summary>
        /// <param name="inputList">Lista de entradas (form)</param>
        /// <param name="excludedList">Lista de tablas excluidas</param>
        private void FillTables(List<IEntradas> inputList, List<string> excludedList)
        {
            List<IEntradaCombo> puertosIncompletos = new List<IEntradaCombo>();
            List<Field> camposDescartados = Mind.GetCamposDescartados(inputList);
            List<string> puertosSeñaladosPorMasDeUnFK = Mind.GetPuertosSeñaladosPorMasDeUnFK(inputList);

            Field auxCampo = null;

            foreach (IEntradas e in inputList)
            {
                auxCampo = e.GetCampo();
                if (!camposDescartados.Contains(auxCampo) && !excludedList.Contains(auxCampo.Table.Name))
                {


                    IEntradaCombo auxCmb = e as IEntradaCombo;

                    if (auxCmb != null)//Si se trata de un combo
                    {
                        int textLen = auxCmb.GetText().Length;

                        if (textLen == 0 || mind.EsRegistroExistenteByCombo(auxCmb.GetCpoTablaDerivada(), auxCmb.GetCpoTablaBase(), auxCmb.GetText(), auxCmb.GetControlesDerivados()))//Si el texto del combo está en blanco o bien es un registro existente tomo el registro seleccionado para la asignación
                        {
                            auxCmb.GetCpoTablaBase().Value = auxCmb.GetItemData();
                            if (textLen != 0)//Si ingresaron texto (textLen <> 0) se asigna a SetRank para incrementar el promedio de utilización de dicho registro
                                SetRank(auxCmb.GetCpoTablaDerivada().Table.Name, auxCmb.GetItemData());
                        }
                        //Si el puerto está habilitado para insert valida la existencia del registro para realizar el insert, caso contrario se posterga la operacion
                        else if (Mind.EsCampoDePuerto(auxCmb.GetCpoTablaDerivada(), puertosSeñaladosPorMasDeUnFK))
                        {
                            GestionarPuertosSeñaladosPorMasDeUnFK(auxCmb);
                        }
                        else
                        {
                            puertosIncompletos.Add(auxCmb);
                        }
                    }
                    else //Para los checkbox, radiobutton y text asignamos lo de "siempre"
                    {
                        if (!Mind.EsCampoDePuerto(auxCampo, puertosSeñaladosPorMasDeUnFK))
                            auxCampo.Value = e.GetValue();
                    }
                }
            }

            GestionarPuertosIncompletos(puertosIncompletos);
        }

        /// <summary>
        /// Llena las grillas de grabación de 1 a 2 asociadas a la pantalla de insert
        /// </summary>
        /// <param name="grid">Grilla</param>
        /// <param name="relatedField">Campo relacionado a registrar en la tabla base</param>
        /// <param name="IDLink">Valor al que apunta el campo relacionado que se registra</param>
        /// <param name="SavedIDs">Id's de los registros ya ingresados</param>
        /// <param name="isManyToManyGrid">Grilla N a 2</param>
        private void FillTables(RuntimeGridView grid, Field relatedField, object IDLink, out List<object> SavedIDs, bool isManyToManyGrid)
        {

            List<IEntradaCombo> puertosIncompletos = new List<IEntradaCombo>();
            SavedIDs = new List<object>();

            if (DataGridViews.EsGrillaVacia(grid))
                return;

            foreach (DataGridViewRow fila in grid.Rows)
            {
                if (fila.Index == (grid.Rows.Count - 1))//Si es la última fila no la guarda y termina
                    return;

                if (!DataGridViews.IsEmptyRow(fila))
                {
                    foreach (DataGridViewCell celda in fila.Cells)
                    {
                        if (celda is IEntradaCombo)//Si se trata de un combo
                        {
                            IEntradaCombo auxCmb = (IEntradaCombo)celda;
                            int textLen = auxCmb.GetText().Length;

                            if (textLen == 0 || mind.EsRegistroExistenteByCombo(auxCmb.GetCpoTablaDerivada(), auxCmb.GetCpoTablaBase(), auxCmb.GetText(), auxCmb.GetControlesDerivados()))//Si el texto del combo está en blanco o bien es un registro existente tomo el registro seleccionado para la asignación
                            {
                                auxCmb.GetCpoTablaBase().Value = auxCmb.GetItemData();
                                if (textLen != 0)//Si ingresaron texto (textLen <> 0) se asigna a SetRank para incrementar el promedio de utilización de dicho registro
                                    SetRank(auxCmb.GetCpoTablaDerivada().Table.Name, auxCmb.GetItemData());
                            }
                            //Si el puerto está habilitado para insert valida la existencia del registro para realizar el insert, caso contrario se posterga la operacion
                            else
                            {
                                puertosIncompletos.Add(auxCmb);
                            }
                        }
                        else if (celda is IEntradas)
                        {
                            ((IEntradas)celda).GetCampo().Value = ((IEntradas)celda).GetValue();
                        }
                    }
                    if (!isManyToManyGrid) relatedField.Value = IDLink;
                    GestionarPuertosIncompletos(puertosIncompletos);
                    SavedIDs.Add(SaveTable(relatedField.Table, null));
                    puertosIncompletos.Clear();
                }
            }
        }

        /// <summary>
        /// Guarda los cálculos estadísticos del runtime
        /// </summary>
        /// <param name="table"></param>
        /// <param name="pkValue"></param>
        private void SetRank(string table, object pkValue)
        {
            if (pkValue == null || pkValue.ToString() == "") return;

            string sql;
            sql = @"SELECT ID FROM " + RankDts._tableName +
                        @" WHERE " + RankDts.TableName + @" = '" + table + @"'
                        AND " + RankDts.PkValue + @" = " + pkValue.ToString() + @"";
            if (ExecuteScalar(sql) != null)
            {
                sql = @"UPDATE " + RankDts._tableName + @" SET " + RankDts.Rank + @" = " + RankDts.Rank + @" + 1
                        WHERE " + RankDts.TableName + @" = '" + table + @"'
                        AND " + RankDts.PkValue + @" = " + pkValue.ToString() + @"";
            }
            else
            {
                sql = @"INSERT INTO " + RankDts._tableName +
                    " ( " + RankDts.TableName + @", " + RankDts.PkValue + @", " + RankDts.Rank + @" ) " +
                    " VALUES ('" + table + @"', " + pkValue.ToString() + @", 1 )";
            }
            ExecuteNonQuery(sql);
        }

        /// <summary>
        /// Carga el valor del puerto de tipo 1 a 1 basado en el valor de la tabla base
        /// </summary>
        /// <param name="listaPuertosUnoAUno">Lista de puertos de la tabla en cuestión</param>
        /// <param name="valorPk">Valor de la pk de la tabla base</param>
        private void CargarIDTablasUnoAUno(List<string> listaPuertosUnoAUno, object valorPk)
        {
            foreach (string nombrePuerto in listaPuertosUnoAUno)
            {
                Field pk = tables[nombrePuerto].GetPK();
                if (pk.IsAssignable)
                {
                    pk.Value = valorPk;
                }
            }
        }

        /// <summary>
        /// Procesa los puertos incompletos en el formato adecuado. El arreglo debe estar cargado, cada elemento del arreglo es un Hashtable con los campos mínimos incompletos
        /// </summary>
        /// <param name="puertosIncompletos">Puertos incompletos</param>
        private void GestionarPuertosIncompletos(List<IEntradaCombo> puertosIncompletos)
        {
            puertosIncompletos.Reverse();

            foreach (IEntradaCombo auxCmb in puertosIncompletos)
            {
                Table tablaDerivada = auxCmb.GetCpoTablaDerivada().Table;
                Field campoDerivado = auxCmb.GetCpoTablaDerivada();
                Field cpotablaBase = auxCmb.GetCpoTablaBase();


                if (mind.EsRegistroExistenteByCombo(campoDerivado, cpotablaBase, auxCmb.GetText(), auxCmb.GetControlesDerivados()))
                {
                    cpotablaBase.Value = campoDerivado.Table.GetLastIdentity();
                }
                else
                {
                    if ((tablaDerivada.EsPuertoSinRequeridos || ((tablaDerivada.GetDescriptor().IsRequired) && (tablaDerivada.EsRequeridoSoloElDescriptor))) && tablaDerivada.EsPuertoSinChecks)
                    {
                        tablaDerivada.GetDescriptor().Value = auxCmb.GetText();
                        if (SaveTable(campoDerivado.Table, null) != null)
                        {
                            cpotablaBase.Value = campoDerivado.Table.GetLastIdentity();
                        }
                        else
                        {
                            AppendErrorLog(Once.Lib.Log.ErrorType.SystemMessage, 0, Properties.Resources.err_NoIngresaPosibleCeroLen, this.ToString(), "", userId, true);
                        }
                    }
                    else
                    {
                        tablaDerivada.GetDescriptor().Value = auxCmb.GetText();
                        if (tablaDerivada.EsPosibleGuardarRegistroConLosValoresActualesAsignados())
                        {
                            if (SaveTable(tablaDerivada, null) != null)
                            {
                                cpotablaBase.Value = campoDerivado.Table.GetLastIdentity();
                            }
                            else
                            {
                                AppendErrorLog(Once.Lib.Log.ErrorType.SystemMessage, 0, Properties.Resources.err_NoIngresaPosibleCeroLen, this.ToString(), "", userId, true);
                            }
                        }
                        else //Ir a buscar el Puerto
                        {
                            while (!campoDerivado.Table.Exists(campoDerivado.Table.GetDescriptor().Name, auxCmb.GetText()))
                            {
                                tablaDerivada.LimpiarPuerto();

                                RuntimeForm form = GetInsertForm(tablaDerivada.Name);
                                form.RuntimeInsert.New();
                                form.RuntimeInsert.GetEntry(tablaDerivada.GetDescriptor().FullName).Text = auxCmb.GetText();
                                form.RuntimeInsert.Config.AfterSaveAction = RuntimeInsertConfig.AfterSaveActions.Close;
                                form.ShowDialog();
                            }
                            //Asignar el último IDENTITY a la tabla base
                            cpotablaBase.Value = campoDerivado.Table.GetLastIdentity();
                        }
                    }
                }
            }
        }

        private void GestionarPuertosSeñaladosPorMasDeUnFK(IEntradaCombo auxCmb)
        {
            auxCmb.GetCpoTablaDerivada().Table.GetDescriptor().Value = auxCmb.GetText();
            FillTables(auxCmb.GetControlesDerivados().ConvertAll<IEntradas>(Mind.ControlToIEntradas), new List<string>());

            if (auxCmb.GetCpoTablaDerivada().Table.TableEstate != TableStates.Full)
            {
                auxCmb.GetCpoTablaDerivada().Table.LimpiarPuerto();
                List<IEntradaCombo> puertosIncompletos = new List<IEntradaCombo>();
                puertosIncompletos.Add(auxCmb);
                GestionarPuertosIncompletos(puertosIncompletos);
                return;
            }
            auxCmb.GetCpoTablaBase().Value = SaveTable(auxCmb.GetCpoTablaDerivada().Table, null);
        }

        /// <summary>
        /// Guarda los puertos en base de datos insertando o actualizando los registros pertinentes
        /// </summary>
        /// <param name="listaPuertos">Puertos</param>
        /// <returns>Lista de llaves primarias de los registros guardados en la capa de datos</returns>
        private Dictionary<string, object> GuardarPuertos(List<string> listaPuertos)
        {
            Dictionary<string, object> ids = new Dictionary<string, object>(StringComparer.InvariantCultureIgnoreCase);

            foreach (string key in listaPuertos)
            {
                ids.Add(key, SaveTable(this[key], null));
            }

            return ids;
        }

        /// <summary>
        /// Crea una string sql de insert para un runtime table
        /// </summary>
        /// <param name="tabla">Tabla en cuestion</param>
        /// <returns>Cadena de insert</returns>
        internal string ContruirInsertSQL(Table tabla)
        {
            StringBuilder sqlFinal = new StringBuilder();
            StringBuilder campos = new StringBuilder();
            StringBuilder valores = new StringBuilder();
            bool primerCampo = true;
            campos.Append("(");
            valores.Append("(");

            foreach (Field f in tabla)
            {
                if (f.IsAssignable)
                {
                    if (primerCampo)
                    {
                        campos.Append(f.NombreSql);
                        valores.Append(f.GetValorSql(true));
                        primerCampo = false;
                    }
                    else
                    {
                        campos.Append(", ");
                        campos.Append(f.NombreSql);
                        valores.Append(", ");
                        valores.Append(f.GetValorSql(true));
                    }
                }
            }
            campos.Append(")");
            valores.Append(")");

            sqlFinal.Append("INSERT INTO ");
            sqlFinal.Append(tabla.Name);
            sqlFinal.Append(" ");
            sqlFinal.Append(campos.ToString());
            sqlFinal.Append(" VALUES ");
            sqlFinal.Append(valores.ToString());

            return sqlFinal.ToString();
        }

        /// <summary>
        /// Crea una string sql de update para un runtime table
        /// </summary>
        /// <param name="tabla">Tabla en cuestion</param>
        /// <param name="valorPk">Valor de la pk para actualizar la sentencia</param>
        /// <returns>Cadena de insert</returns>
        private string ContruirUpdateSQL(Table tabla, object valorPk)
        {
            StringBuilder sqlFinal = new StringBuilder();
            StringBuilder camposValores = new StringBuilder();
            bool primerCampo = true;

            foreach (Field f in tabla)
            {
                if (f.IsAssignable && !f.IsPrimaryKey)
                {
                    if (primerCampo)
                    {
                        camposValores.Append(f.NombreSql + " ");
                        camposValores.Append(Mind.SQLTypeOperator(f.TypeNET, false));
                        camposValores.Append(" " + f.GetValorSql(true));
                        primerCampo = false;
                    }
                    else
                    {
                        camposValores.Append(", ");
                        camposValores.Append(f.NombreSql + " ");
                        camposValores.Append(Mind.SQLTypeOperator(f.TypeNET, false));
                        camposValores.Append(" " + f.GetValorSql(true));
                    }
                }
            }

            sqlFinal.Append("UPDATE ");
            sqlFinal.Append(tabla.Name);
            sqlFinal.Append(" SET ");
            sqlFinal.Append(camposValores.ToString());
            sqlFinal.Append(" WHERE ");
            sqlFinal.Append(tabla.GetPK().Name);
            sqlFinal.Append(" = ");
            sqlFinal.Append(valorPk);

            return sqlFinal.ToString();
        }

        /// <summary>
        /// Limpia un puerto (Limpia la tabla y asigna null a todos los campos)
        /// </summary>
        /// <param name="tabla">Tabla a limpiar</param>
        private void LimpiarPuerto(Table tabla)
        {
            tabla.LimpiarPuerto();
        }

        ////<summary>
        ////Esta función se utiliza solo para algunas de las funciones getSql
        ////</summary>
        private List<Field> GetFields(string tabla, string tablaAnterior, bool salirADerecha, bool salirAIzquierda, byte nivelAIzquierda, byte auxNivelAIzquierda)
        {
            List<Field> lista = new List<Field>();
            if (IsProcTable(tabla, ref tablasProcesadas))
                return lista;
            else
                tablasProcesadas.Add(tabla);

            foreach (Field f in tables[tabla])
            {
                lista.Add(f);
                if (salirADerecha)
                {
                    if (f.IsForeignKey)
                    {
                        foreach (RelatedField rel in f.relaciones)
                        {
                            if (rel.Table.Name != tablaAnterior)
                            {
                                lista.AddRange(GetFields(rel.Table.Name, tabla, salirADerecha, false, nivelAIzquierda, auxNivelAIzquierda)); //Solo pasa a la derecha
                            }
                        }
                    }
                }
            }
            ///Si sale a la derecha mira si hay algún puerto que dependa de la Pk
            if (salirADerecha)
            {
                foreach (RelatedField rel in tables[tabla].GetPK().relaciones)
                {
                    if (rel.Field.IsPrimaryKey && rel.Table.Name != tablaAnterior)
                    {
                        lista.AddRange(GetFields(rel.Table.Name, tabla, salirADerecha, true, nivelAIzquierda, auxNivelAIzquierda)); //Solo pasa a la derecha
                    }
                }
            }
            //Solo si sale por la izquierda
            if (salirAIzquierda)
            {
                foreach (RelatedField rel in tables[tabla].GetPK().relaciones)
                {
                    if (rel.Field.IsForeignKey && auxNivelAIzquierda < nivelAIzquierda)
                    {
                        lista.AddRange(GetFields(rel.Table.Name, tabla, salirADerecha, salirAIzquierda, nivelAIzquierda, (byte)(auxNivelAIzquierda + 1)));//Pasa a la derecha
                    }
                }
                auxNivelAIzquierda++;
            }
            return lista;
        }
        ////<summary>
        ////Esta función se utiliza solo para algunas de las funciones getSql
        ////</summary>
        private List<Table> GetTables(string tabla, string tablaAnterior, bool salirADerecha, bool salirAIzquierda, byte nivelAIzquierda, byte auxNivelAIzquierda)
        {
            List<Table> lista = new List<Table>();

            if (IsProcTable(tabla, ref tablasProcesadas))
                return lista;
            else
                tablasProcesadas.Add(tabla);

            lista.Add(tables[tabla]);

            foreach (Field f in tables[tabla])
            {
                if (salirADerecha)
                {
                    if (f.IsForeignKey)
                    {
                        foreach (RelatedField rel in f.relaciones)
                        {
                            if (rel.Table.Name != tablaAnterior)
                            {
                                lista.AddRange(GetTables(rel.Table.Name, tabla, salirADerecha, false, nivelAIzquierda, auxNivelAIzquierda)); //Solo pasa a la derecha
                            }
                        }
                    }
                }
            }
            ///Si sale a la derecha mira si hay algún puerto que dependa de la Pk
            if (salirADerecha)
            {
                foreach (RelatedField rel in tables[tabla].GetPK().relaciones)
                {
                    if (rel.Field.IsPrimaryKey && rel.Table.Name != tablaAnterior)
                    {
                        lista.AddRange(GetTables(rel.Table.Name, tabla, salirADerecha, true, nivelAIzquierda, auxNivelAIzquierda)); //Solo pasa a la derecha
                    }
                }
            }
            //Solo si sale por la izquierda
            if (salirAIzquierda)
            {
                foreach (RelatedField rel in tables[tabla].GetPK().relaciones)
                {
                    if (rel.Field.IsForeignKey && auxNivelAIzquierda < nivelAIzquierda)
                    {
                        lista.AddRange(GetTables(rel.Table.Name, tabla, salirADerecha, salirAIzquierda, nivelAIzquierda, (byte)(auxNivelAIzquierda + 1)));//Pasa a la derecha
                    }
                }
                auxNivelAIzquierda++;
            }
            return lista;
        }
        ////<summary>
        ////Esta función se utiliza solo para algunas de las funciones getSql
        ////</summary>
        private List<TablePresentation> GetTablesPresentation(string tabla, string tablaAnterior, bool salirADerecha, bool salirAIzquierda, byte nivelAIzquierda, byte auxNivelAIzquierda, RelationshipTypes relType)
        {
            List<TablePresentation> lista = new List<TablePresentation>();

            if (IsProcTable(tabla, ref tablasProcesadas))
                return lista;
            else
                tablasProcesadas.Add(tabla);

            lista.Add(new TablePresentation(tabla, relType));

            foreach (Field f in tables[tabla])
            {
                if (salirADerecha)
                {
                    if (f.IsForeignKey)
                    {
                        foreach (RelatedField rel in f.relaciones)
                        {
                            if (rel.Table.Name != tablaAnterior)
                            {
                                lista.AddRange(GetTablesPresentation(rel.Table.Name, tabla, salirADerecha, false, nivelAIzquierda, auxNivelAIzquierda,
                                    ((auxNivelAIzquierda == 0) ? RelationshipTypes.Fk_Pk_GlobalRoot : RelationshipTypes.Fk_Pk_GlobalRelation))); //Solo pasa a la derecha
                            }
                        }
                    }
                }
            }
            ///Si sale a la derecha mira si hay algún puerto que dependa de la Pk
            if (salirADerecha)
            {
                foreach (RelatedField rel in tables[tabla].GetPK().relaciones)
                {
                    if (rel.Field.IsPrimaryKey && rel.Table.Name != tablaAnterior)
                    {
                        lista.AddRange(GetTablesPresentation(rel.Table.Name, tabla, salirADerecha, true, nivelAIzquierda, auxNivelAIzquierda, RelationshipTypes.Pk_Pk)); //Solo pasa a la derecha
                    }
                }
            }
            //Solo si sale por la izquierda
            if (salirAIzquierda)
            {
                foreach (RelatedField rel in tables[tabla].GetPK().relaciones)
                {
                    if (rel.Field.IsForeignKey && auxNivelAIzquierda < nivelAIzquierda)
                    {
                        lista.AddRange(GetTablesPresentation(rel.Table.Name, tabla, salirADerecha, salirAIzquierda, nivelAIzquierda, (byte)(auxNivelAIzquierda + 1), RelationshipTypes.Pk_Fk));//Pasa a la derecha
                    }
                }
                auxNivelAIzquierda++;
            }
            return lista;
        }

        //Para GetSqlSelectFrom

        //<summary>
        //Esta función se utiliza solo para las funciones GetSqlSelect, GetSqlWhere y GetSqlFrom
        //</summary>
        private void GetSelectJoin(string tabla, string tablaAnterior, bool salirADerecha, bool salirAIzquierda, byte nivelAIzquierda, byte auxNivelAIzquierda, ref string select, ref string from, JoinTypes join)
        {
            if (IsProcTable(tabla, ref tablasProcesadas))//Si la tabla ya fue procesada me voy, botado
                return;
            else
                tablasProcesadas.Add(tabla);//Si no, la agrego a la lista de ya procesadas

            foreach (Field f in tables[tabla])
            {
                if (connectionProvider == ConnectionProvider.OleDb)
                {
                    select += @"[" + f.Table.Name + @"." + f.Name + @"], ";
                }
                else if (connectionProvider == ConnectionProvider.SqlServer)
                {
                    select += @"" + f.Table.Name + @"." + f.Name + @" AS '" + f.Table.Name + @"." + f.Name + @"'" + ", ";
                }
                //Si alguna de las relaciones que cuelga del campo me lleva de mi tabla (Field.IsForeignKet) a otra mas alejada de la base a la derecha la agrego
                if (salirADerecha)//Si me dieron la posibilidad de exporar a la derecha me manando7! (Exploro Pk's donde me apunten (Puertos) y FK's que pudiera tener)
                {
                    if (f.IsForeignKey)//Si el campo que recorro es FK, me muevo a la derecha (Por cada campo relacionado, revisar si es una Pk para ir agregando del from)
                    {
                        foreach (RelatedField relRight in f.relaciones)
                        {
                            if (relRight.Table.Name != tablaAnterior)
                            {
                                AddToFrom(ref from, f, relRight, join);
                                GetSelectJoin(relRight.Table.Name, tabla, salirADerecha, false, nivelAIzquierda, auxNivelAIzquierda, ref select, ref from, join); //Solo pasa a la derecha
                            }
                        }
                    }
                }
            }
            ///Si sale a la derecha mira si hay algún puerto que dependa de la Pk
            if (salirADerecha)
            {
                foreach (RelatedField relRight in tables[tabla].GetPK().relaciones)
                {
                    if (relRight.Field.IsPrimaryKey && !relRight.Field.IsAutonumeric && relRight.Table.Name != tablaAnterior)//Por cada puerto al que apunte mi pk (relaciones de Pk) evaluo (Le paso Pk.relaciones)
                    {
                        AddToFrom(ref from, tables[tabla].GetPK(), relRight, join);
                        GetSelectJoin(relRight.Table.Name, tabla, salirADerecha, false, nivelAIzquierda, auxNivelAIzquierda, ref select, ref from, join); //Solo pasa a la derecha
                    }
                }
            }
            //Solo si sale por la izquierda
            if (salirAIzquierda)//Esto sucede cuando avanza y busca si los campos de la tabla-evaluador son FK's para ver si corre de forma izquierda
            {
                foreach (RelatedField relLeft in tables[tabla].GetPK().relaciones)
                {
                    if (relLeft.Field.IsForeignKey)//Si llega una tabla de relaciones que apunta con un FK, hay que ir avanzando a la izquierda de la relación
                    {
                        if (auxNivelAIzquierda++ < nivelAIzquierda)
                        {
                            AddToFrom(ref from, tables[tabla].GetPK(), relLeft, join);
                            GetSelectJoin(relLeft.Table.Name, tabla, salirADerecha, salirAIzquierda, nivelAIzquierda, auxNivelAIzquierda, ref select, ref from, join);//Pasa a la derecha
                        }
                    }
                }
            }
        }

        //<summary>
        //Esta función se utiliza solo para una función de GetSqlSelectFrom
        //</summary>
        private void AddToFrom(ref string from, Field f, RelatedField rf, JoinTypes join)
        {
            string comando = " " + Mind.GetJoinSQL(join) + " ";
            if (from == " FROM ")
            {
                from = from.Insert(from.Length, "(");
                from = from + f.Table.Name + comando + rf.Table.Name + " ON " + f.Table.Name + "." + f.Name + " = " + rf.Table.Name + "." + rf.Field.Name;
                from = from.Insert(from.Length, ")");	//Le agrego un ) de cierre al final
            }
            else
            {
                from = from.Insert(6, "(");
                from = from + comando + rf.Table.Name + " ON " + f.Table.Name + "." + f.Name + " = " + rf.Table.Name + "." + rf.Field.Name;
                from = from.Insert(from.Length, ")");
            }
        }

        private void MaintainCache(string sql, DbCommand com, string tablaEnSQL, StatementType tipoSql)
        {
            if (tablaEnSQL != "" && !tablaEnSQL.StartsWith("___"))
            {
                if (tipoSql == StatementType.Batch)
                {
                    //Si no se puede detectar la tabla manipulada le colocamos ___UNKNOW
                    if (connectionProvider == ConnectionProvider.OleDb)
                    {
                        com.CommandText = "UPDATE " + CacheDts._tableName + " SET " + CacheDts.LastChange + " = IIF(" + CacheDts.LastChange + " = " + (Int32.MaxValue - 1).ToString() + ", 0, " + CacheDts.LastChange + " + 1), " + CacheDts.SqlStatement + " = " + ((int)tipoSql).ToString() + ", " + CacheDts.PkValue + " = '___UNKNOW' WHERE " + CacheDts.TableName + " = '" + tablaEnSQL + "'";
                    }
                    else if (connectionProvider == ConnectionProvider.SqlServer)
                    {
                        com.CommandText = "UPDATE " + CacheDts._tableName + " SET " + CacheDts.LastChange + " = (CASE WHEN " + CacheDts.LastChange + " = " + (Int32.MaxValue - 1).ToString() + " THEN 0 ELSE " + CacheDts.LastChange + " + 1 END), " + CacheDts.SqlStatement + " = " + ((int)tipoSql).ToString() + ", " + CacheDts.PkValue + " = '___UNKNOW' WHERE " + CacheDts.TableName + " = '" + tablaEnSQL + "'";
                    }
                }
                else
                {
                    string pkValue;
                    if (tipoSql == StatementType.Insert)
                    {
                        pkValue = tables[tablaEnSQL].lastIdentity.ToString();
                    }
                    else
                    {
                        pkValue = Mind.GetPkInSql(tablaEnSQL, sql);
                    }

                    if (connectionProvider == ConnectionProvider.OleDb)
                        com.CommandText = "UPDATE " + CacheDts._tableName + " SET " + CacheDts.LastChange + " = IIF(" + CacheDts.LastChange + " = " + (Int32.MaxValue - 1).ToString() + ", 0, " + CacheDts.LastChange + " + 1), " + CacheDts.SqlStatement + " = " + ((int)tipoSql).ToString() + ", " + CacheDts.PkValue + " = '" + pkValue + "' WHERE " + CacheDts.TableName + " = '" + tablaEnSQL + "'";
                    else if (connectionProvider == ConnectionProvider.SqlServer)
                        com.CommandText = "UPDATE " + CacheDts._tableName + " SET " + CacheDts.LastChange + " = (CASE WHEN " + CacheDts.LastChange + " = " + (Int32.MaxValue - 1).ToString() + " THEN 0 ELSE " + CacheDts.LastChange + " + 1 END), " + CacheDts.SqlStatement + " = " + ((int)tipoSql).ToString() + ", " + CacheDts.PkValue + " = '" + pkValue + "' WHERE " + CacheDts.TableName + " = '" + tablaEnSQL + "'";
                }
                com.ExecuteNonQuery();
            }
        }

        private Object GetLastIdentityFast(DbCommand openCommand, string table)
        {
            if (connectionProvider == ConnectionProvider.OleDb)
            {
                if (this[table].InsertTriggers.Count == 0)
                {
                    openCommand.CommandText = "SELECT @@IDENTITY";
                    return openCommand.ExecuteScalar();
                }
                else
                    return this[table].GetMaxID();
            }
            else if (connectionProvider == ConnectionProvider.SqlServer)
            {
                Object retValue = null;
                if (this[table].InsertTriggers.Count == 0)
                {
                    openCommand.CommandText = "SELECT @@IDENTITY";
                    retValue = openCommand.ExecuteScalar();
                    if (retValue == System.DBNull.Value)
                        retValue = this[table].GetLastIdentity();
                }
                else
                {
                    retValue = this[table].GetLastIdentity();
                }
                return retValue;
            }
            return null;
        }

        ~RuntimeConnection()
        {
        }
    }
}
