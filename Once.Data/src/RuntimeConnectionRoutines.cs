/*
 * Connects a RuntimeConnection to its database and holds the shared machinery the rest of the
 * class uses. Constructors store the connection data and then call Open. The Execute* wrappers
 * open the connection per call unless staticConnection is set, run the command and log it when
 * sqlLog is on; for statements touching a mapped table they record the last identity, keep the
 * cache and notify the table. The map of tables and relations drives the SELECT/FROM builders, the
 * C# accessor generators and the screens. DDL methods turn DataSets into tables, keys,
 * constraints, relations and seed rows for OleDb or SQL Server.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Common;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;


using Once.Data.RuntimeControls;
using Once.Lib;

namespace Once.Data
{
    public partial class RuntimeConnection
    {
        /// <summary>
        /// Realiza la conexión con la base de datos, realiza todo el mapeo del objeto.
        /// </summary>
        /// <param name="connectionString">Cadena de conexión</param>
        public RuntimeConnection(string connectionString)
        {
            // Open runs last, after every field it may read has been set; the other constructors
            // keep the same order.
            this.connectionString = connectionString;
            Open();
        }

        /// <summary>
        /// Realiza la conexión con la base de datos, y el mapeo del objeto
        /// </summary>
        /// <param name="connectionString">Cadena de conexión</param>
        /// <param name="name">Nombre de la conexión</param>
        public RuntimeConnection(string connectionString, string name)
        {
            this.connectionString = connectionString;
            this.name = name;
            Open();
        }

        /// <summary>
        /// Realiza la conexión con la base de datos, y el mapeo del objeto pasando como parámetro la tabla "base", lo que implica que a partir de esa tabla se mapean el resto en recursivo, utilizando las relaciones correspondientes.
        /// </summary>
        /// <param name="connectionString">Cadena de conexión</param>
        /// <param name="name">Nombre de la conexión</param>
        /// <param name="baseTable">Tabla "base" a la que se le apunta para mappear la conexión</param>
        public RuntimeConnection(string connectionString, string name, string baseTable)
        {
            this.connectionString = connectionString;
            this.baseTable = baseTable;
            this.name = name;
            Open();
        }

        /// <summary>
        /// Realiza la conexión con la base de datos, y el mapeo del objeto pasando como parámetro la tabla "base", lo que implica que a partir de esa tabla se mapean el resto en recursivo, utilizando las relaciones correspondientes.
        /// </summary>
        /// <param name="connection">Conexión OleDb</param>
        /// <param name="name">Nombre de la conexión</param>
        /// <param name="baseTable">Tabla "base" a la que se le apunta para mappear la conexión</param>
        public RuntimeConnection(DbConnection connection, string name, string baseTable)
        {
            // Only the connection string of the passed connection is kept. An open connection is
            // closed first, and the object itself is not stored.
            if (connection.State == ConnectionState.Open)
            {
                connection.Close();
            }
            this.connectionString = connection.ConnectionString;
            this.baseTable = baseTable;
            this.name = name;
            Open();
        }

        /// <summary>
        /// Cierra la conexión de la base de datos
        /// </summary>
        public void Close()
        {
            try
            {
                // The state is read through Connection, but the close goes to the cnn field. Any
                // failure is logged and shown instead of thrown.
                if (this.Connection.State != ConnectionState.Closed)
                {
                    this.cnn.Close();
                }
            }
            catch (Exception exi)
            {
                AppendErrorLog(Once.Lib.Log.ErrorType.SystemMessage, 0, exi.Message, "", exi.StackTrace, userId, true);
            }
        }

        /// <summary>
        /// Abre la conexión con la base de datos
        /// </summary>
        public void OpenConnection()
        {
            try
            {
                // Opening only from a non-open state avoids the exception DbConnection.Open raises
                // on a connection that is already open. Failures are logged and shown, not thrown.
                if (this.Connection.State != ConnectionState.Open)
                {
                    this.Connection.Open();
                }
            }
            catch (Exception exi)
            {
                AppendErrorLog(Once.Lib.Log.ErrorType.SystemMessage, 0, exi.Message, exi.Source, exi.StackTrace, userId, true);
            }
        }

        /// <summary>
        /// Exhibe una pantalla de búsquedas estándar para la tabla determinada
        /// </summary>
        /// <param name="table">La tabla para la pantalla de búsqueda</param>
        /// <param name="pxWidth">Largo de la pantalla</param>
        /// <param name="pxHeight">Ancho de la pantalla</param>
        public void ShowSearchForm(string table, int pxWidth, int pxHeight)
        {
            RuntimeForm form = GetSearchForm(table, pxWidth, pxHeight);
            form.Show();
            // Focus is set after Show, because a control on a form that is not yet visible cannot
            // take focus.
            form.RuntimeSearch.SearchControl1.Focus();
        }

        /// <summary>
        /// Devuelve un objeto Runtime Form con una pantalla de búsquedas estándar para la tabla determinada
        /// </summary>
        /// <param name="table">La tabla para la pantalla de búsqueda</param>
        /// <param name="pxWidth">Largo de la pantalla</param>
        /// <param name="pxHeight">Ancho de la pantalla</param>
        /// <returns>Un objeto de tipo RuntimeForm</returns>
        public RuntimeForm GetSearchForm(string table, int pxWidth, int pxHeight)
        {
            RuntimeForm form = new RuntimeForm();
            RuntimeSearch runtimeSearch = new RuntimeSearch();

            // This overload passes an empty config name where the other overload passes
            // configName; the rest of the setup is identical.
            runtimeSearch.Open(this, table, "");

            runtimeSearch.Dock = DockStyle.Fill;
            form.Height = pxHeight;
            form.Width = pxWidth;
            form.Text = Properties.Resources.g_Busqueda + table;
            form.Controls.Add(runtimeSearch);
            form.RuntimeSearch = runtimeSearch;

            // The window icon is made from the Zoom bitmap resource through its icon handle.
            System.Drawing.Icon icon = System.Drawing.Icon.FromHandle(Properties.Resources.Zoom.GetHicon());

            form.Icon = icon;

            return form;
        }

        /// <summary>
        /// Devuelve un objeto Runtime Form con una pantalla de búsquedas estándar para la tabla determinada
        /// </summary>
        /// <param name="table">La tabla para la pantalla de búsqueda</param>
        /// <param name="pxWidth">Largo de la pantalla</param>
        /// <param name="pxHeight">Ancho de la pantalla</param>
        /// <param name="configName">La configuración de búsqueda a utilizar</param>
        /// <returns>Un objeto de tipo RuntimeForm</returns>
        public RuntimeForm GetSearchForm(string table, int pxWidth, int pxHeight, string configName)
        {
            RuntimeForm form = new RuntimeForm();
            RuntimeSearch runtimeSearch = new RuntimeSearch();
            runtimeSearch.Open(this, table, configName);
            
            runtimeSearch.Dock = DockStyle.Fill;
            form.Height = pxHeight;
            form.Width = pxWidth;
            form.Text = Properties.Resources.g_Busqueda + table;
            form.Controls.Add(runtimeSearch);
            form.RuntimeSearch = runtimeSearch;

            System.Drawing.Icon icon = System.Drawing.Icon.FromHandle(Properties.Resources.Zoom.GetHicon());

            form.Icon = icon;

            return form;
        }

        /// <summary>
        /// Exhibe una pantalla de inserciones estándar para la tabla determinada
        /// </summary>
        /// <param name="table">La tabla para la pantalla</param>
        public void ShowInsertForm(string table)
        {
            GetInsertForm(table).Show();
        }

        /// <summary>
        /// Exhibe una pantalla de inserciones estándar para la tabla determinada
        /// </summary>
        /// <param name="table">La tabla para la pantalla</param>
        /// <param name="centerTo">La ventana de la que hace foco la pantalla</param>
        public void ShowInsertForm(string table, Form centerTo)
        {
            RuntimeForm form = GetInsertForm(table);
            // Centering happens before Show, so the form first appears already placed over
            // centerTo.
            Common.CenterForm(centerTo, form);
            form.Show();
        }
        /// <summary>
        /// Exhibe una pantalla de inserciones estándar para la tabla determinada, en modo de inserción para la tabla seleccionada o para la base-centro para multi-inserción
        /// </summary>
        /// <param name="table">La tabla para la pantalla</param>
        /// <param name="tableInsertMode">Tabla o multi</param>
        public void ShowInsertForm(string table, TableInsertMode tableInsertMode)
        {
            GetInsertForm(table, tableInsertMode).Show();
        }
        /// <summary>
        /// Exhibe una pantalla de inserciones estándar para la tabla determinada, en modo de inserción para la tabla seleccionada o para la base-centro para multi-inserción
        /// </summary>
        /// <param name="table">La tabla para la pantalla</param>
        /// <param name="tableInsertMode">Tabla o multi</param>
        /// <param name="centerTo">La ventana de la que hace foco la pantalla</param>
        public void ShowInsertForm(string table, TableInsertMode tableInsertMode, Form centerTo)
        {
            RuntimeForm form = GetInsertForm(table, tableInsertMode);
            Common.CenterForm(centerTo, form);
            form.Show();
        }

        /// <summary>
        /// Devuelve un objeto RuntimeForm con una pantalla de inserciones estándar para la tabla determinada
        /// </summary>
        /// <param name="table">La tabla para la pantalla</param>
        /// <returns>Devuelve un objeto RuntimeForm</returns>
        public RuntimeForm GetInsertForm(string table)
        {
            RuntimeInsert runtimeInsert = new RuntimeInsert();
            runtimeInsert.Open(this, table);
            runtimeInsert.Dock = DockStyle.Fill;
            RuntimeForm form = new RuntimeForm();
            // This overload sizes the form from Config.StandAloneFormSize. The other insert
            // overloads use 680 by 420 or explicit sizes.
            form.Height = Config.StandAloneFormSize.Height;
            form.Width = Config.StandAloneFormSize.Width;

            form.Text = table;
            //Fija el título de la table
            string localeTableTitle = Config.GetLocalizationTable_Group_Title(table);
            // The localized group title replaces the table name only when Config returns a
            // non-empty one.
            if (localeTableTitle != "")
            {
                form.Text = localeTableTitle;
            }

            form.Controls.Add(runtimeInsert);
            form.RuntimeInsert = runtimeInsert;
            // New runs last, once the control is on the form and assigned to RuntimeInsert.
            runtimeInsert.New();
            return form;
        }

        /// <summary>
        /// Devuelve un objeto RuntimeForm con una pantalla de inserciones estándar para la tabla determinada
        /// </summary>
        /// <param name="table">La tabla para la pantalla</param>
        /// <param name="tableInsertMode">Simple o multi</param>
        /// <returns>Devuelve un objeto RuntimeForm</returns>
        public RuntimeForm GetInsertForm(string table, TableInsertMode tableInsertMode)
        {
            // The default size is 680 wide by 420 high. Unlike the single-argument overload, the
            // title stays the raw table name, with no localization.
            return GetInsertForm(table, 680, 420, tableInsertMode);
        }

        /// <summary>
        /// Devuelve un objeto RuntimeForm con una pantalla de inserciones estándar para la tabla determinada
        /// </summary>
        /// <param name="table">La tabla para la pantalla</param>
        /// <param name="pxWidth">Largo de la pantalla</param>
        /// <param name="pxHeight">Ancho de la pantalla</param>
        /// <param name="tableInsertMode">Simple o mui</param>
        /// <returns>Devuelve un objeto RuntimeForm</returns>
        public RuntimeForm GetInsertForm(string table, int pxWidth, int pxHeight, TableInsertMode tableInsertMode)
        {
            RuntimeInsert runtimeInsert = new RuntimeInsert();
            runtimeInsert.Open(this, table, tableInsertMode);
            runtimeInsert.Dock = DockStyle.Fill;
            RuntimeForm form = new RuntimeForm();
            form.Height = pxHeight;
            form.Width = pxWidth;
            form.Text = table;
            form.Controls.Add(runtimeInsert);
            form.RuntimeInsert = runtimeInsert;
            runtimeInsert.New();
            return form;
        }

        /// <summary>
        /// Devuelve un objeto RuntimeForm con una pantalla de edición para multiregistro estándar para la tabla determinada
        /// </summary>
        /// <param name="table">La tabla para la pantalla</param>
        /// <param name="pxWidth">Largo de la pantalla</param>
        /// <param name="pxHeight">Ancho de la pantalla</param>
        /// <returns>Devuelve un objeto RuntimeForm</returns>
        public RuntimeForm GetGridInsertForm(string table, int pxWidth, int pxHeight)
        {
            RuntimeGridInsert runtimeGridIsert = new RuntimeGridInsert();
            // The grid screen is only opened and placed. Unlike the insert and update screens,
            // neither New nor Edit is called.
            runtimeGridIsert.Open(this, table);
            runtimeGridIsert.Dock = DockStyle.Fill;
            RuntimeForm form = new RuntimeForm();
            form.Height = pxHeight;
            form.Width = pxWidth;
            form.Text = table;
            form.Controls.Add(runtimeGridIsert);
            form.RuntimeGridInsert = runtimeGridIsert;
            return form;
        }

        /// <summary>
        /// Exhibe una pantalla de edición estándar para la tabla determinada
        /// </summary>
        /// <param name="table">La tabla para la pantalla</param>
        /// <param name="pkValue">Valor de la PK</param>
        /// <param name="centerTo">Objeto del que hace foco la pantalla</param>
        public void ShowUpdateForm(string table, object pkValue, Form centerTo)
        {
            RuntimeForm form = GetUpdateForm(table, pkValue);
            Common.CenterForm(centerTo, form);
            form.Show();
        }

        /// <summary>
        /// Devuelve un objeto RuntimeForm con una pantalla de edición estándar para la tabla determinada
        /// </summary>
        /// <param name="table">La tabla para la pantalla</param>
        /// <param name="pkValue">Valor de la PK</param>
        /// <returns>Un objeto de tipo RuntimeForm</returns>
        public RuntimeForm GetUpdateForm(string table, object pkValue)
        {
            // Defaults are 680 by 420 in Table insert mode.
            return GetUpdateForm(table, pkValue, 680, 420, TableInsertMode.Table);
        }

        /// <summary>
        /// Devuelve un objeto RuntimeForm con una pantalla de edición estándar para la tabla determinada
        /// </summary>
        /// <param name="table">La tabla para la pantalla</param>
        /// <param name="pkValue">Valor de la PK</param>
        /// <param name="tableInsertMode">Simple o mutiable</param>
        /// <returns>Un objeto de tipo RuntimeForm</returns>
        public RuntimeForm GetUpdateForm(string table, object pkValue, TableInsertMode tableInsertMode)
        {
            return GetUpdateForm(table, pkValue, 680, 420, tableInsertMode);
        }

        /// <summary>
        /// Devuelve un objeto RuntimeForm con una pantalla de edición estándar para la tabla determinada
        /// </summary>
        /// <param name="table">La tabla para la pantalla</param>
        /// <param name="pkValue">Valor de la PK</param>
        /// <param name="pxWidth">Largo de la pantalla</param>
        /// <param name="pxHeight">Ancho de la pantalla</param>
        /// <param name="tableInsertMode">Simple o mutiable</param>
        /// <returns>Un objeto de tipo RuntimeForm</returns>
        public RuntimeForm GetUpdateForm(string table, object pkValue, int pxWidth, int pxHeight, TableInsertMode tableInsertMode)
        {
            RuntimeInsert runtimeInsert = new RuntimeInsert();
            runtimeInsert.Open(this, table, tableInsertMode);
            runtimeInsert.Dock = DockStyle.Fill;
            RuntimeForm form = new RuntimeForm();
            form.Height = pxHeight;
            form.Width = pxWidth;
            form.Text = table;
            form.Controls.Add(runtimeInsert);
            form.RuntimeInsert = runtimeInsert;
            // LoadPk comes before Edit, so the screen switches to editing with the keyed record
            // already loaded.
            runtimeInsert.LoadPk(pkValue);
            runtimeInsert.Edit();
            return form;
        }

        /// <summary>
        /// Genera un comando de base de datos OLE DB
        /// </summary>
        /// <returns>Comando</returns>
        public DbCommand CreateCommand()
        {
            // Commands come from the current Connection, so they belong to its provider.
            return Connection.CreateCommand();
        }


        /// <summary>
        /// Ejecuta un comando tipo NonQuery, y devuelve los registros afectados por la operación
        /// </summary>
        /// <param name="sql">Consulta SQL</param>
        /// <returns>Los registros afectados, 0 si no tuvo efecto</returns>
        public int ExecuteNonQuery(string sql)
        {
            try
            {
                // Without staticConnection, each call opens the connection here and closes it
                // again at the end of the try block.
                if (!staticConnection) OpenConnection();

                DbCommand com = Connection.CreateCommand();
                com.Connection = Connection;
                com.CommandText = sql;
                int rowsAffected = com.ExecuteNonQuery();

                // The count logged is the one the provider reports, which may be 0.
                if (sqlLog) Log.AppendSqlCommand(sql, rowsAffected, userId);

                 // Statements that changed nothing leave the map untouched. Otherwise the target
                 // table is read from the SQL text. If that table is mapped, an INSERT stores the
                 // new identity on it, read through the same command; the cache is updated when
                 // UseCache is on; and the table's DataRecieved event fires.
                 if (rowsAffected != 0)
                {
                    string table = Mind.GetTablaEnSQL(sql);
                    if (Tables.Exists(table))
                    {
                        StatementType type = Mind.GetStatementType(sql, table);
                        if (type == StatementType.Insert)
                            tables[table].lastIdentity = GetLastIdentityFast(com, table);
                        if (UseCache)
                            MaintainCache(sql, com, table, type);
                        // Only this overload raises DataRecieved. The transaction overload and the
                        // scalar, reader and data table methods do not.
                        Tables[table].CallDataRecieved(new DataRecievedEventArgs(type, null));
                    }
                }
                if (!staticConnection) Close();

                return rowsAffected;
            }
            catch (Exception ex)
            {
                // Exceptions whose type GUID equals this fixed value are logged, shown and turned
                // into a result of 0. Every other exception is logged, shown and rethrown.
                if (ex.GetType().GUID.ToString() == "7d375f63-68c8-3955-8a75-a69ee8e96a8d")
                {
                    AppendErrorLog(Once.Lib.Log.ErrorType.Exception, ex, true);
                    return 0;
                }
                else
                {
                    AppendErrorLog(Once.Lib.Log.ErrorType.Exception, ex, true);
                    throw ex;
                }
            }
        }

        ////<summary>
        ////Ejecuta un comando tipo NonQuery, y devuelve los registros afectados por la operación
        ////</summary>
        ////<param name="sql">Consulta SQL</param>
        ////<returns>Los registros afectados, 0 si no tuvo efecto</returns>
        public int ExecuteNonQuery(string sql, DbTransaction transaction)
        {
            try
            {
                if (!staticConnection) OpenConnection();

                DbCommand com = Connection.CreateCommand();
                com.Connection = Connection;
                com.CommandText = sql;
                // The command joins the caller's transaction, and committing or rolling it back
                // stays with the caller.
                com.Transaction = transaction;
                int rowsAffected = com.ExecuteNonQuery();

                if (this.sqlLog) Log.AppendSqlCommand(sql, rowsAffected, userId);

                // The follow-up on changed rows matches the plain overload, except that no
                // DataRecieved event is raised.
                if (rowsAffected != 0)
                {
                    string table = Mind.GetTablaEnSQL(sql);
                    if (Tables.Exists(table))
                    {
                        StatementType type = Mind.GetStatementType(sql, table);
                        if (type == StatementType.Insert)
                            tables[table].lastIdentity = GetLastIdentityFast(com, table);
                        if (UseCache)
                            MaintainCache(sql, com, table, type);
                    }
                }

                if (!staticConnection) Close();

                return rowsAffected;
            }
            catch (Exception ex)
            {
                if (ex.GetType().GUID.ToString() == "7d375f63-68c8-3955-8a75-a69ee8e96a8d")
                {
                    AppendErrorLog(Once.Lib.Log.ErrorType.Exception, ex, true);
                    return 0;
                }
                else
                {
                    AppendErrorLog(Once.Lib.Log.ErrorType.Exception, ex, true);
                    throw ex;
                }
            }

        }

        ////<summary>
        ////Ejecuta un comando tipo Scalar, y devuelve el primer valor
        ////</summary>
        ////<param name="sql">Consulta SQL</param>
        ////<returns>El valor de la primera columna de la primera fila</returns>
        public object ExecuteScalar(string sql)
        {
            try
            {
                if (!staticConnection) OpenConnection();

                DbCommand com = Connection.CreateCommand();
                com.Connection = this.Connection;
                com.CommandText = sql;
                object retVal = com.ExecuteScalar();

                // The log records a count of 1 whatever the statement did.
                if (sqlLog) Log.AppendSqlCommand(sql, 1, userId);

                // Here the follow-up is driven by Mind.IsActionSQL rather than by a row count.
                // GetStatementType receives only the SQL text, and no DataRecieved event is
                // raised.
                if (this.Mind.IsActionSQL(sql))
                {
                    string table = Mind.GetTablaEnSQL(sql);
                    if (Tables.Exists(table))
                    {
                        StatementType type = Mind.GetStatementType(sql);
                        if (type == StatementType.Insert)
                            tables[table].lastIdentity = GetLastIdentityFast(com, table);
                        if (this.UseCache)
                            MaintainCache(sql, com, table, type);
                    }
                }
                if (!staticConnection) Close();
                return retVal;
            }
            catch (Exception ex)
            {
                AppendErrorLog(Once.Lib.Log.ErrorType.Exception, ex, true);
                throw ex;
            }

        }

        ////<summary>
        ////Ejecuta un comando tipo Read, y devuelve un DataReader
        ////</summary>
        ////<param name="sql">Consulta SQL</param>
        ////<returns>System.Data.Common.DbDataReader</returns>
        public DbDataReader ExecuteReader(string sql)
        {
            try
            {
                if (!staticConnection) OpenConnection();

                DbCommand com = Connection.CreateCommand();
                com.Connection = Connection;
                com.CommandText = sql;
                // The reader is copied into a DataTable and the live reader is closed. The reader
                // returned is therefore detached from the connection and stays readable after the
                // close below.
                DataTable readerTable = new DataTable();
                DbDataReader sourceReader = com.ExecuteReader();
                readerTable.Load(sourceReader);
                sourceReader.Close();
                DbDataReader retVal = readerTable.CreateDataReader();

                if (sqlLog) Log.AppendSqlCommand(sql, 1, userId);

                if (this.Mind.IsActionSQL(sql))
                {
                    string table = Mind.GetTablaEnSQL(sql);
                    if (Tables.Exists(table))
                    {
                        StatementType type = Mind.GetStatementType(sql);
                        if (type == StatementType.Insert)
                            tables[table].lastIdentity = GetLastIdentityFast(com, table);
                        if (this.UseCache)
                            MaintainCache(sql, com, table, type);
                    }
                }
                if (!staticConnection) Close();

                return retVal;
            }
            catch (Exception ex)
            {
                AppendErrorLog(Once.Lib.Log.ErrorType.Exception, ex, true);
                throw ex;
            }
        }

        /// <summary>
        /// Follows the same flow as ExecuteReader, but returns the loaded DataTable itself.
        /// </summary>
        public DataTable ExecuteDataTable(string sql)
        {
            try
            {
                if (!staticConnection) OpenConnection();

                DbCommand com = Connection.CreateCommand();
                com.Connection = Connection;
                com.CommandText = sql;
                DbDataReader dr = com.ExecuteReader();
                DataTable retVal = new DataTable();
                retVal.Load(dr);

                if (sqlLog) Log.AppendSqlCommand(sql, 1, userId);

                if (this.Mind.IsActionSQL(sql))
                {
                    string table = Mind.GetTablaEnSQL(sql);
                    if (Tables.Exists(table))
                    {
                        StatementType type = Mind.GetStatementType(sql);
                        if (type == StatementType.Insert)
                            tables[table].lastIdentity = GetLastIdentityFast(com, table);
                        if (this.UseCache)
                            MaintainCache(sql, com, table, type);
                    }
                }
                if (!staticConnection) Close();

                return retVal;
            }
            catch (Exception ex)
            {
                AppendErrorLog(Once.Lib.Log.ErrorType.Exception, ex, true);
                throw ex;
            }
        }

        /// <summary>
        /// Devuelve todos los campos dispuestos en las tablas del mapeo arrancando en table, hasta nivel a la derecha al lado izquierdo, expandiendo siempre a la derecha, que es la pk, y recursivamente en todos los niveles hacia la derecha
        /// </summary>
        /// <param name="table">La tabla base</param>
        /// <param name="toRight">Indica si se expande hacia la derecha(pk)</param>
        /// <param name="leftLevel">La cantidad de puertos a expandir hacia la izquierda (fk)</param>
        /// <returns>Lista de campos</returns>
        public List<Field> GetFields(string table, bool toRight, byte leftLevel)
        {
            // tablasProcesadas is the shared visited list used by the recursive walks. Each public
            // entry clears it first, so a walk never inherits tables from an earlier call, and two
            // walks must not run at the same time.
            tablasProcesadas.Clear();
            // A leftLevel of 0 also turns the left expansion flag off; any positive value turns it
            // on with that depth.
            if (leftLevel > 0)
                return GetFields(table, "", toRight, true, leftLevel, 0);
            else
                return GetFields(table, "", toRight, false, 0, 0);
        }

        ////<summary>Función que devuelve las tablas en base a un mapeo existente</summary>
        ////<param name="Tabla">Tabla Base</param>
        ////<param name="DerFk_1">LadoDerecho o FK_1ªNivel</param>
        ////<param name="ItzSoloEn_1">IzqQueEntraEn_1ªNivel</param>
        ////<returns>Una colección de Tablas</returns>
        public List<Table> GetTables(string table, bool toRight, byte leftLevel)
        {
            tablasProcesadas.Clear();
            if (leftLevel > 0)
                return GetTables(table, "", toRight, true, leftLevel, 0);
            else
                return GetTables(table, "", toRight, false, 0, 0);
        }

        /// <summary>
        /// Returns names only, in map order, without walking any relations.
        /// </summary>
        public List<string> GetTables()
        {
            List<string> ret = new List<string>();
            foreach (Table t in Tables)
                ret.Add(t.Name);

            return ret;
        }

        ////<summary>
        ////Función que genera una colección de tablas de forma estática
        ////</summary>
        ////<param name="Tabla">Table Base</param>
        ////<param name="DerFk_1">LadoDerecho o FK_1ªNivel</param>
        ////<param name="ItzSoloEn_1">IzqQueEntraEn_1ªNivel</param>
        ////<returns>Una colección de Tablas (string)</returns>
        public List<string> GetTablesStr(string table, bool toRight, byte leftLevel)
        {
            List<string> retorno = new List<string>();
            // Returns the names from the same walk as GetTables, in the order that walk yields
            // them.
            foreach (Table t in GetTables(table, toRight, leftLevel))
            {
                retorno.Add(t.Name);
            }
            return retorno;
        }

        public Field GetField(string fieldFullName)
        {
            // The name must be exactly table.field. Orders.Total splits into two parts and
            // resolves. A name without a dot, with more dots, or naming an unmapped table or field
            // returns null.
            string[] split = fieldFullName.Split('.');
            if (split.Length == 2 && Tables.Exists(split[0]) && Tables[split[0]].Fields.Exists(split[1]))
            {
                return Tables[split[0]][split[1]];
            }
            return null;
        }

        ////<summary>
        ////Función que genera una colección de la clase TablaPresentación de forma estática
        ////</summary>
        ////<param name="Tabla">Table Base</param>
        ////<param name="DerFk_1">LadoDerecho o FK_1ªNivel</param>
        ////<param name="ItzSoloEn_1">IzqQueEntraEn_1ªNivel</param>
        ////<returns>Una colección de Tablas (string)</returns>
        internal List<TablePresentation> GetTablesPresentation(string table, bool toRight, byte leftLevel)
        {
            tablasProcesadas.Clear();
            // The walk starts at the root with RelationshipTypes.None_Root; the other arguments
            // behave as in GetTables.
            if (leftLevel > 0)
                return GetTablesPresentation(table, "", toRight, true, leftLevel, 0, RelationshipTypes.None_Root);
            else
                return GetTablesPresentation(table, "", toRight, false, 0, 0, RelationshipTypes.None_Root);
        }

        ////<summary>
        ////Función que satisface una colección de rutas (tablas) que relacionan a los puertos de otra (relaciones en listas)
        ////</summary>
        ////<param name="Tabla">Tabla Base</param>
        ////<returns>Una colección de listas de cadenas que son los caminos recorridos por las relaciones</returns>
        internal List<List<string>> GetCaminosRelacionesUnoAUno(string tabla)
        {
            // Collects every chain of one-to-one tables hanging from tabla. Each list is a path
            // from tabla to a table that has no further unvisited dependents.
            tablasProcesadas.Clear();
            List<List<string>> listas = new List<List<string>>();
            List<string> listaAux = new List<string>();
            GetCaminosRelacionesUnoAUno(tabla, ref listas, ref listaAux);
            return listas;
        }

        /// <summary>
        /// This is a depth-first walk. The table is marked visited and appended to the path. Its
        /// dependents are the tables that a relation of its key reaches through their own primary
        /// key. With no dependents left, the path is complete and stored; otherwise each dependent
        /// continues on its own copy. For example, A with dependents B and C, where B has dependent
        /// D, gives [A, B, D] and [A, C].
        /// </summary>
        private void GetCaminosRelacionesUnoAUno(string tabla, ref List<List<string>> listas, ref List<string> listaAux)
        {
            // A table already visited ends the branch without storing a path. Because
            // tablasProcesadas is shared across branches, a table reachable two ways appears only
            // in the branch that reaches it first.
            if (IsProcTable(tabla, ref tablasProcesadas))
                return;
            else
                tablasProcesadas.Add(tabla);

            listaAux.Add(tabla);
            List<string> listaCamino = null;

            List<string> listaDependientes = new List<string>();
            foreach (RelatedField rf in Tables[tabla].GetPK().relaciones)
            {
                if (rf.Field.IsPrimaryKey) //Esto quiere decir que de la pk del campo de la tabla base al solicitar la petición la pk en cuestión apunta a esta tabla, ósea que es dependiente
                {
                    if (!tablasProcesadas.Contains(rf.Table.Name))//Si no fue procesada la agrego
                    {
                        listaDependientes.Add(rf.Table.Name);
                    }
                }
            }
            if (listaDependientes.Count == 0)
            {
                listas.Add(listaAux);
                return;
            }
            else
            {
                foreach (string t in listaDependientes)
                {
                    // Each branch copies the path so far, so sibling branches never append to the
                    // same list.
                    listaCamino = new List<string>(listaAux);
                    GetCaminosRelacionesUnoAUno(t, ref listas, ref listaCamino);
                }
            }
        }


        /// <summary>
        /// Scans the FROM part of a nested-parenthesis join for table names that occur more than
        /// once. For each such name it cuts a stretch of text ending at a closing parenthesis and
        /// removes the first opening parenthesis, then returns the rewritten query.
        /// </summary>
        private string PostProcesoJoin(string sqlString)
        {
            #region Quita el sobrepaso de parentisis en el from de un query access
            //Lo que hace es quitar los parentesis en donde las tablas se "pisan", ahora con el LEFT JOIN apareció esto, no siempre se presentaba
            //Analiza el from y se guarda todas las tablas entre "JOIN" y la primeras apariciones de "ON"

            List<string> masAliasEncontrados = new List<string>();//La lista de tablas

            int primerParentesis = sqlString.IndexOf(@"(");
            // A query with no parenthesis has no nested joins and is returned unchanged.
            if (primerParentesis == -1) return sqlString;
            int desdeDondeCortarMientrasNuevosAlias;
            int desdeDondeBuscarPalabra;

            //Busco otro parentesis apertura (, ya que el (1ro se encuentra siempre al lado derecho de FROM
            int parInd = primerParentesis;
            // Consecutive opening parentheses are skipped so the first word read is the first
            // table. In FROM ((A LEFT JOIN B ON ...) LEFT JOIN C ON ...), the scan stops just
            // before A.
            while (sqlString.Substring(parInd + 1, 1) == "(") { parInd++; }
            desdeDondeCortarMientrasNuevosAlias = parInd;
            desdeDondeBuscarPalabra = sqlString.IndexOf(@" ", desdeDondeCortarMientrasNuevosAlias);
            // The first name runs from after the last parenthesis to the next space, which gives A
            // in the example.
            masAliasEncontrados.Add(sqlString.Substring(desdeDondeCortarMientrasNuevosAlias + 1, desdeDondeBuscarPalabra - (desdeDondeCortarMientrasNuevosAlias + 1)));

            // Starting six characters past the space after A lands inside LEFT JOIN. The next
            // space found is the one after JOIN, and the text from there to the first ' ON ' gives
            // B.
            desdeDondeBuscarPalabra = sqlString.IndexOf(@" ", desdeDondeBuscarPalabra + 6);
            int hastaDondeBuscarPalabra = sqlString.IndexOf(@" ON ", desdeDondeBuscarPalabra);
            masAliasEncontrados.Add(sqlString.Substring(desdeDondeBuscarPalabra + 1, (hastaDondeBuscarPalabra - 1) - desdeDondeBuscarPalabra));

            while (true)
            {
                // Every later ' JOIN ' adds the text between it and its ' ON ', so the example
                // collects A, B and C. The search resumes past the previous JOIN, so no join is
                // read twice.
                desdeDondeBuscarPalabra = sqlString.IndexOf(@" JOIN ", desdeDondeBuscarPalabra);
                if (desdeDondeBuscarPalabra == -1)
                    break;
                desdeDondeBuscarPalabra += @" JOIN ".Length;
                hastaDondeBuscarPalabra = sqlString.IndexOf(@" ON ", desdeDondeBuscarPalabra);

                masAliasEncontrados.Add(sqlString.Substring(desdeDondeBuscarPalabra, hastaDondeBuscarPalabra - desdeDondeBuscarPalabra));

                if (desdeDondeBuscarPalabra > sqlString.Length)
                    break;
            }

            //Si encontramos alias duplicados obtenemos en una lista que los contiene 

            List<string> duplicados = new List<string>();
            // A name is a duplicate when it occurs again later in the list; a name found three
            // times is listed twice.
            for (int i = 0; i <= masAliasEncontrados.Count - 1; i++)
            {
                string actual = masAliasEncontrados[i];
                if (masAliasEncontrados.IndexOf(actual, i + 1) != -1)
                    duplicados.Add(actual);
            }

            //Si hay duplicados hay q hacer un postproceso para quitarle los parentesis 
            if (duplicados.Count > 0)
            {
                foreach (string aliastabla in duplicados)
                {
                    // For each duplicate, the anchor is its last occurrence with a space on each
                    // side. The closing parenthesis search starts 14 characters before that
                    // anchor.
                    hastaDondeBuscarPalabra = sqlString.LastIndexOf(@" " + aliastabla + @" ");

                    desdeDondeBuscarPalabra = sqlString.IndexOf(@")", hastaDondeBuscarPalabra - 14);
                    hastaDondeBuscarPalabra = sqlString.IndexOf(")", desdeDondeBuscarPalabra + 1);
                    // Text from just after that closing parenthesis through the next closing
                    // parenthesis is cut, and then one opening parenthesis is removed at
                    // primerParentesis. The later cut happens first, so primerParentesis still
                    // points at the same character when it is removed.
                    sqlString = sqlString.Remove(desdeDondeBuscarPalabra + 1, hastaDondeBuscarPalabra - desdeDondeBuscarPalabra);

                    sqlString = sqlString.Remove(primerParentesis, 1);
                }
            }
            #endregion PostSqlProceso

            return sqlString;
        }

        /// <summary>
        /// Compacta una conexión Access del runtimeconnection
        /// </summary>
        public void CompactAccessDB()
        {
            // Only OleDb connections are compacted; any other provider returns at once.
            if (ConnectionProvider != ConnectionProvider.OleDb)
                return;
            // The connection is closed, disposed and cleared before compacting, so this object
            // holds no handle on the file while it is rewritten. ReMap then restores the
            // connection and the map.
            cnn.Close();
            cnn.Dispose();
            cnn = null;
            // The format is chosen by finding .mdb or .accdb anywhere in the connection string. A
            // string with neither skips compaction but is still remapped.
            if (connectionString.IndexOf(".mdb") != -1)
            {
                Access.CompactAccess97DB(connectionString);
            }
            else if (connectionString.IndexOf(".accdb") != -1)
            {
                Access.CompactAccess2007DB(connectionString);
            }
            ReMap();
        }

        ////<summary>
        ////Función que devuelve una consulta dependiendo de la tabla y nivel, de forma concatenada y modificada
        ////</summary>
        ////<param name="Tabla">Tabla Base</param>
        ////<param name="DerFk_1">LadoDerecho o FK_1ªNivel</param>
        ////<param name="ItzSoloEn_1">IzqQueEntraEn_1ªNivel</param>
        ////<returns>Una cadena como un select</returns>
        public string GetSQLSelectFrom(string table, bool toRight, byte leftLevel, JoinTypes join, List<string> auxInvisibilizarTablas)
        {
            tablasProcesadas.Clear();
            if (auxInvisibilizarTablas != null) //Para la grilla de relaciones NaN
            {
                // Hidden tables are pre-marked as visited, so the walk treats them as already
                // processed and leaves them out of both the field list and the joins.
                tablasProcesadas.AddRange(auxInvisibilizarTablas);
            }

            // GetSelectJoin extends select and from through ref. Afterwards the last two
            // characters of select are cut, so with items added as in the fields overload, 'SELECT
            // A.x, B.y, ' becomes 'SELECT A.x, B.y'.
            string select = "SELECT ";
            string from = " FROM ";
            if (leftLevel > 0)
            {
                GetSelectJoin(table, "", toRight, true, leftLevel, 0, ref select, ref from, join);				//Hay que quitar el incio y el fin de la cadena para eliminar la , y el FROM
                if (from == " FROM ")										//Esto es por ahora para evitar que si apunta a una tabla que no puede andar en forma izq-->der sea error
                {
                    // When the walk added nothing to the FROM, the base table alone fills it.
                    from = from + table + " ";
                }

                // The joined text goes through PostProcesoJoin, which rewrites the parentheses
                // around repeated tables.
                return PostProcesoJoin(select.Substring(0, select.Length - 2) + from);
            }
            else
            {
                GetSelectJoin(table, "", toRight, false, 0, 0, ref select, ref from, join);
                if (from == " FROM ")										//Esto es por ahora para evitar que si apunta a una tabla que no puede andar en forma izq-->der sea error
                {
                    from = from + table + " ";
                }
                return PostProcesoJoin(select.Substring(0, select.Length - 2) + from);
            }
        }

        /// <summary>
        /// Función que devuelve una consulta dependiendo de la tabla , campos y nivel, de forma concatenada y modificada
        /// </summary>
        /// <param name="table">Tabla base</param>
        /// <param name="fields">Campos de la query</param>
        /// <param name="toRight">Indica si se expande hacia la derecha(pk)</param>
        /// <param name="leftLevel">La cantidad de puertos a expandir hacia la izquierda (fk)</param>
        /// <param name="join">Se coloca siempre LEFT_JOIN, ya que es mas rápido para el caso de GetSQLSelectFrom que utilizan los runtime.search dado que para el mismo se intenta evitar aquellos campos no mostrados</param>
        /// <returns>Una cadena como un select</returns>
        public string GetSQLSelectFrom(string table, string[] fields, bool toRight, byte leftLevel, JoinTypes join)
        {
            // The caller's field list forms the SELECT. GetSelectJoin still walks the map, but its
            // select output goes into mnsg, so only its FROM text reaches the result.
            tablasProcesadas.Clear();
            string select = "SELECT ";
            string from = " FROM ";
            string mnsg = "";

            foreach (string s in fields)
            {
                select += s + ", ";
            }

            if (leftLevel > 0)
            {
                GetSelectJoin(table, "", toRight, true, leftLevel, 0, ref mnsg, ref from, join);				//Hay que quitar el incio y el fin de la cadena para eliminar la , y el FROM
                if (from == " FROM ")										//Esto es por ahora para evitar que si apunta a una tabla que no puede andar en forma izq-->der sea error
                {
                    from = from + table + " ";
                }
                // Unlike the other overload, this result is not passed through PostProcesoJoin.
                return select.Substring(0, select.Length - 2) + from;
            }
            else
            {
                GetSelectJoin(table, "", toRight, false, 0, 0, ref mnsg, ref from, join);
                if (from == " FROM ")										//Esto es por ahora para evitar que si apunta a una tabla que no puede andar en forma izq-->der sea error
                {
                    from = from + table + " ";
                }
                return select.Substring(0, select.Length - 2) + from;
            }
        }


        ////<summary>Función que extrae de una SQLSel_From solo los campos a seleccionar</summary>
        ////<param name="Table">Tabla de la consulta por campos</param
        ////<param name="toRight">expandir a la derecha</param
        ////<param name="leftLevel">Expandir por izquierda de forma recursiva nivel</param
        ////<param name="">Tipo de join para la consulta</param>
        ////<returns>Una cadena con los campos solicitados (._.*)</returns>

        public string GetSQLSelectFields(string table, bool toRight, byte leftLevel, List<string> auxInvisivilizarTablas)
        {
            // The field list is the text between 'SELECT ' (7 characters) and ' FROM ' in a LEFT
            // JOIN query built with the same hidden tables.
            string consulta = GetSQLSelectFrom(table, toRight, leftLevel, JoinTypes.LEFT_JOIN, auxInvisivilizarTablas);

            int desde = consulta.IndexOf("SELECT ") + 7;
            int hasta = consulta.IndexOf(" FROM ");

            return consulta.Substring(desde, hasta - desde);
        }

        ////<summary>Función que extrae de una SQLSel_From solo la cláusula from</summary>
        ////<param name="Table">Tabla de la consulta por campos</param>
        ////<param name="toRight">expandir a la derecha</param>
        ////<param name="leftLevel">Expandir por izquierda de forma recursiva nivel</param>
        ////<param name="join">Produce esta acción en esta consulta</param>
        ////<returns>Una cadena con las tablas de la consulta</returns>
        public string GetSQLFrom(string table, bool toRight, byte leftLevel, JoinTypes join, List<string> auxInvisivilizarTablas)
        {
            string consulta = GetSQLSelectFrom(table, toRight, leftLevel, join, auxInvisivilizarTablas);

            // Everything after ' FROM ' (6 characters) to the end of the query is the clause.
            int desde = consulta.IndexOf(" FROM ") + 6;
            int hasta = consulta.Length;
            return consulta.Substring(desde, hasta - desde);
        }

        ////<summary>Función que genera un orden por defecto: el descriptor</summary>
        ////<param name="Table">Tabla de la consulta para el orden</param>
        ////<returns>Una cadena ORDER BY ..</returns>
        public string GetSQLOrderBy(string table)
        {
            // Sorts by the table's descriptor field, qualified with the table name.
            return " ORDER BY " + table + "." + Tables[table].GetDescriptor().Name;
        }

        ////<summary>Función que genera una sentencia insert en tiempo de diseño, a partir de una tabla determinada</summary>
        ////<param name="Table">Tabla de la consulta</param>
        ////<returns>Una cadena SQL Insert</returns>
        public string GetSQLInsert(string table)
        {
            // Produces C# source text rather than runnable SQL. It builds an INSERT over the
            // assignable fields, where each value is spliced in as a closing quote, a plus, an
            // expression, a plus and an opening quote. For a Qty integer field alone, the values
            // part reads VALUES (" + Qty + ""); an unmapped table yields an empty string.
            if (!Tables.Exists(table))
                return "";
            string retVal = "INSERT INTO " + table + " (";

            foreach (Field f in Tables[table].Fields)
            {
                if (f.IsAssignable)
                    retVal += f.Name + ", ";
            }
            // Remove cuts the trailing ', ' of the column list before the VALUES part opens.
            retVal = retVal.Remove(retVal.Length - 2) + ") VALUES (";

            foreach (Field f in Tables[table].Fields)
            {
                if (f.IsAssignable)
                {
                    // Integer fields are spliced in bare. Strings go through GetSQLString of their
                    // text, and any other type goes through GetSQLString of the value itself.
                    if (Mind.EsTipoNumericoEnteroNET(f.TypeNET))
                        retVal += "\" + " + f.Name + " + \", ";
                    else if (Mind.EsTipoStringNET(f.TypeNET))
                        retVal += "\" + Once.Data.Access.GetSQLString(" + f.Name + ".ToString()) + \", ";
                    else
                        retVal += "\" + Once.Data.Access.GetSQLString(" + f.Name + ") + \", ";
                }
            }
            // Cutting the final comma and space leaves the last value's reopened quote in place,
            // which the appended text then closes.
            retVal = retVal.Remove(retVal.Length - 2) + "\");";
            return retVal;
        }

        ////<summary>Función que genera una función de acceso estático a una tabla e inserte utilizando toda la lógica del motor de datos a utilizar OLE y/o SQL</summary>
        ////<param name="Table">Tabla del acceso</param>
        ////<param name="runtimeConnectionFullReference">La referencia completa estática a la instancia de RuntimeConnection</param>
        ////<returns>Una cadena (contenido) para el metodo de acceso estático</returns>
        public string GetSQLInsertFunc(string table, string runtimeConnectionFullReference)
        {
            if (!Tables.Exists(table))
                return "";
            string retVal;
            // Builds the source of a method named Insert plus the table name. Required fields
            // become parameters typed by the name of their TypeCode, such as Int32 or String.
            // Optional fields become Object parameters, so they can carry null.
            retVal = "public object Insert" + table + "(";

            foreach (Field f in Tables[table].Fields)
            {
                if (f.IsAssignable)
                {
                    if (f.IsRequired)
                        retVal = retVal + f.TypeNET.ToString() + " " + f.Name + ", ";
                    else
                        retVal = retVal + "Object " + f.Name + ", ";
                }
            }

            retVal = retVal.Remove(retVal.Length - 2) + ")\n";
            retVal += "{\n";

            foreach (Field f in Tables[table].Fields)
            {
                if (f.IsAssignable)
                {
                    // Guards are emitted field by field in the order foreign key, unique,
                    // required. Each guard makes the generated method return null: for a foreign
                    // key value not found in the related table, a unique value already stored, or
                    // a required value that is null or empty text.
                    if (f.IsForeignKey)
                    {
                        // Only relaciones[0] is used, so a foreign key field is checked against
                        // its first relation alone.
                        retVal += "if (" + f.Name + " != null && !" + runtimeConnectionFullReference + ".Tables[\"" + f.relaciones[0].Table.Name + "\"].Exists(\"" + f.relaciones[0].Field.Name + "\"," + f.Name + "))\n";
                        retVal += "\treturn null;\n\n";
                    }
                    if (f.IsUnique)
                    {
                        retVal += "if (" + runtimeConnectionFullReference + ".Tables[\"" + f.Table.Name + "\"].Exists(\"" + f.Name + "\"," + f.Name + "))\n";
                        retVal += "\treturn null;\n\n";
                    }
                    if (f.IsRequired)
                    {
                        retVal += "if (" + f.Name + " == null || " + f.Name + ".ToString() == \"\")\n";
                        retVal += "\treturn null;\n\n";
                    }
                }
            }

            foreach (Field f in Tables[table].Fields)
            {
                if (f.IsAssignable)
                {
                    // Each field gets a local named after it with a trailing underscore, holding
                    // its SQL literal. Optional fields get the text NULL when they are null or
                    // empty; otherwise they are converted according to their type.
                    if (!f.IsRequired)
                    {
                        retVal = retVal + "\nstring " + f.Name + "_;\n";
                        retVal = retVal + "if (" + f.Name + " == null || " + f.Name + ".ToString() == \"\")\n";
                        retVal = retVal + "\t" + f.Name + "_ = \"NULL\";\n";
                        retVal += "else\n";
                        retVal = retVal + "\t" + f.Name + "_ = ";
                        // Optional values arrive as Object, so non-integer values are first parsed
                        // back from their text with decimal.Parse, DateTime.Parse or
                        // Boolean.Parse, then formatted. Text that does not parse throws inside
                        // the generated method.
                        if (Mind.EsTipoNumericoEnteroNET(f.TypeNET))
                        {
                            retVal = retVal + f.Name + ".ToString();\n";
                        }
                        else if (Mind.EsTipoStringNET(f.TypeNET))
                        {
                            retVal = retVal + runtimeConnectionFullReference + ".GetSqlString(" + f.Name + ".ToString());\n";
                        }
                        else if (Mind.EsTipoNumericoRealNET(f.TypeNET))
                        {
                            retVal = retVal + runtimeConnectionFullReference + ".GetSqlString(decimal.Parse(" + f.Name + ".ToString()));\n";
                        }
                        else if (Mind.EsTipoDateNET(f.TypeNET))
                        {
                            retVal = retVal + runtimeConnectionFullReference + ".GetSqlString(DateTime.Parse(" + f.Name + ".ToString()), true);\n";
                        }
                        else if (Mind.EsTipoBoolNET(f.TypeNET))
                        {
                            retVal = retVal + runtimeConnectionFullReference + ".GetSqlString(Boolean.Parse(" + f.Name + ".ToString()));\n";
                        }
                    }
                    else
                    {
                        // Required values already have their own type, so they are formatted
                        // directly without parsing.
                        retVal = retVal + "string " + f.Name + "_ = ";
                        if (Mind.EsTipoNumericoEnteroNET(f.TypeNET))
                        {
                            retVal = retVal + f.Name + ".ToString();\n";
                        }
                        else if (Mind.EsTipoStringNET(f.TypeNET))
                        {
                            retVal = retVal + runtimeConnectionFullReference + ".GetSQLString(" + f.Name + ");\n";
                        }
                        else if (Mind.EsTipoNumericoRealNET(f.TypeNET))
                        {
                            retVal = retVal + runtimeConnectionFullReference + ".GetSqlString(" + f.Name + ");\n";
                        }
                        else if (Mind.EsTipoDateNET(f.TypeNET))
                        {
                            retVal = retVal + runtimeConnectionFullReference + ".GetSqlString(" + f.Name + ", true);\n";
                        }
                        else if (Mind.EsTipoBoolNET(f.TypeNET))
                        {
                            retVal = retVal + runtimeConnectionFullReference + ".GetSqlString(" + f.Name + ");\n";
                        }
                    }
                }
            }

            // The generated INSERT concatenates the underscore locals in field order, matching the
            // column list built just below.
            retVal = retVal + "\n" + runtimeConnectionFullReference + ".ExecuteNonQuery(\"";
            retVal = retVal + "INSERT INTO " + table + " (";
            foreach (Field f in Tables[table].Fields)
            {
                if (f.IsAssignable)
                    retVal = retVal + f.Name + ", ";
            }
            retVal = retVal.Remove(retVal.Length - 2) + ") VALUES (";

            foreach (Field f in Tables[table].Fields)
            {
                if (f.IsAssignable)
                    retVal = retVal + "\" + " + f.Name + "_ + \", ";
            }
            retVal = retVal.Remove(retVal.Length - 2) + ")\");";
            // After the statement, the generated method returns the table's last identity as its
            // result.
            retVal = retVal + "\n\nreturn " + runtimeConnectionFullReference + ".Tables[\"" + table + "\"].GetLastIdentity();";
            retVal += "\n}";
            return retVal;
        }

        ////<summary>Función que genera una función de acceso estático a una tabla de una actualización utilizando toda la lógica del motor de datos a utilizar OLE y/o SQL</summary>
        ////<param name="Table">Table del acceso</param>
        ////<param name="runtimeConnectionFullReference">La referencia completa estática a la instancia de RuntimeConnection</param>
        ////<returns>Una cadena (contenido) para el metodo de acceso estático</returns>
        public string GetSQLUpdateFunc(string table, string runtimeConnectionFullReference)
        {
            if (!Tables.Exists(table))
                return "";
            string retVal;

            // The update method takes the key first, then the same parameters as the insert
            // method.
            retVal = "public object Update" + table + "(Object pkValue,";

            foreach (Field f in Tables[table].Fields)
            {
                if (f.IsAssignable)
                {
                    if (f.IsRequired)
                        retVal = retVal + f.TypeNET.ToString() + " " + f.Name + ", ";
                    else
                        retVal = retVal + "Object " + f.Name + ", ";
                }
            }

            retVal = retVal.Remove(retVal.Length - 2) + ")\n";
            retVal += "{\n";
            // The generated method returns null at once when no row has pkValue as its key.
            retVal += "if (!" + runtimeConnectionFullReference + ".Tables[\"" + table + "\"].Exists(pkValue))\n";
            retVal += "\treturn null;\n\n";

            foreach (Field f in Tables[table].Fields)
            {
                if (f.IsAssignable)
                {
                    // Only foreign key guards are emitted; the update method has no unique or
                    // required checks.
                    if (f.IsForeignKey)
                    {
                        retVal += "if (" + f.Name + " != null && !" + runtimeConnectionFullReference + ".Tables[\"" + f.relaciones[0].Table.Name + "\"].Exists(\"" + f.relaciones[0].Field.Name + "\"," + f.Name + "))\n";
                        retVal += "\treturn null;\n\n";
                    }
                }
            }



            foreach (Field f in Tables[table].Fields)
            {
                if (f.IsAssignable)
                {
                    if (!f.IsRequired)
                    {
                        retVal = retVal + "\nstring " + f.Name + "_;\n";
                        retVal = retVal + "if (" + f.Name + " == null || " + f.Name + ".ToString() == \"\")\n";
                        retVal = retVal + "\t" + f.Name + "_ = \"NULL\";\n";
                        retVal += "else\n";
                        retVal = retVal + "\t" + f.Name + "_ = ";
                        if (Mind.EsTipoNumericoEnteroNET(f.TypeNET))
                        {
                            retVal = retVal + f.Name + ".ToString();\n";
                        }
                        else if (Mind.EsTipoStringNET(f.TypeNET))
                        {
                            retVal = retVal + runtimeConnectionFullReference + ".GetSQLString(" + f.Name + ".ToString());\n";
                        }
                        else if (Mind.EsTipoNumericoRealNET(f.TypeNET))
                        {
                            // Real, date and boolean values are formatted here through
                            // Once.Data.Access's static helpers whatever the connection's
                            // provider, while strings go through the connection's GetSQLString.
                            retVal = retVal + "Once.Data.Access.GetSQLString(decimal.Parse(" + f.Name + ".ToString()));\n";
                        }
                        else if (Mind.EsTipoDateNET(f.TypeNET))
                        {
                            retVal = retVal + "Once.Data.Access.GetSQLString(DateTime.Parse(" + f.Name + ".ToString()));\n";
                        }
                        else if (Mind.EsTipoBoolNET(f.TypeNET))
                        {
                            retVal = retVal + "Once.Data.Access.GetSQLString(Boolean.Parse(" + f.Name + ".ToString()));\n";
                        }
                    }
                    else
                    {
                        retVal = retVal + "string " + f.Name + "_ = ";
                        if (Mind.EsTipoNumericoEnteroNET(f.TypeNET))
                        {
                            retVal = retVal + f.Name + ".ToString();\n";
                        }
                        else if (Mind.EsTipoStringNET(f.TypeNET))
                        {
                            retVal = retVal + runtimeConnectionFullReference + ".GetSQLString(" + f.Name + ");\n";
                        }
                        else if (Mind.EsTipoNumericoRealNET(f.TypeNET))
                        {
                            retVal = retVal + "Once.Data.Access.GetSQLString(" + f.Name + ");\n";
                        }
                        else if (Mind.EsTipoDateNET(f.TypeNET))
                        {
                            retVal = retVal + "Once.Data.Access.GetSQLString(" + f.Name + ");\n";
                        }
                        else if (Mind.EsTipoBoolNET(f.TypeNET))
                        {
                            retVal = retVal + "Once.Data.Access.GetSQLString(" + f.Name + ");\n";
                        }
                    }
                }
            }


            retVal = retVal + "\n" + runtimeConnectionFullReference + ".ExecuteNonQuery(\"";
            retVal = retVal + "UPDATE " + table + " SET ";
            foreach (Field f in Tables[table].Fields)
            {
                if (f.IsAssignable)
                    retVal = retVal + f.Name + " = \" + " + f.Name + "_ + \", ";
            }

            // The trailing ', ' of the SET list is replaced by a space before WHERE is added.
            retVal = retVal.Remove(retVal.Length - 2) + " ";
            // The key is appended through pkValue.ToString() without any quoting, and the
            // generated method returns the key it was given.
            retVal = retVal + "WHERE " + Tables[table].GetPK().Name + " = \" + pkValue.ToString());";
            retVal += "\n\nreturn pkValue;";
            retVal += "\n}";
            return retVal;
        }

        ////<summary>Función que genera una función de acceso estático a una tabla de una eliminación utilizando toda la lógica del motor de datos a utilizar OLE y/o SQL</summary>
        ////<param name="Table">Tabla del acceso</param>
        ////<param name="runtimeConnectionFullReference">La referencia completa estática a la instancia de RuntimeConnection</param>
        ////<returns>Una cadena (contenido) para el metodo de acceso estático</returns>
        public string GetSQLDeleteFunc(string table, string runtimeConnectionFullReference)
        {
            if (!Tables.Exists(table))
                return "";
            string retVal;

            // The delete method returns null when the key is unknown. It also returns null when
            // returnNullOnRelateFks is true and any table whose foreign key points at this key
            // still holds a row with it.
            retVal = "public object Delete" + table + "(Object pkValue, bool returnNullOnRelateFks)\n";
            retVal += "{\n";
            retVal += "if (!" + runtimeConnectionFullReference + ".Tables[\"" + table + "\"].Exists(pkValue))\n";
            retVal += "\treturn null;\n\n";

            foreach (RelatedField rf in Tables[table].GetPK().relaciones)
            {
                // A guard is emitted only for relations of the key whose field on the other side
                // is a foreign key.
                if (rf.Field.IsForeignKey)
                {
                    retVal += "if (returnNullOnRelateFks && " + runtimeConnectionFullReference + ".Tables[\"" + rf.Table.Name + "\"].Exists(\"" + rf.Field.Name + "\", pkValue))\n";
                    retVal += "\treturn null;\n\n";
                }
            }


            retVal = retVal + "int i = " + runtimeConnectionFullReference + ".ExecuteNonQuery(\"";
            retVal = retVal + "DELETE FROM " + table + " WHERE " + Tables[table].GetPK() + " = \" + pkValue.ToString());\n\n";

            // The generated method returns pkValue when the DELETE removed rows, and null
            // otherwise.
            retVal += "if (i > 0)\n";
            retVal += "\treturn pkValue;\n";
            retVal += "else\n";
            retVal += "\treturn null;\n";
            retVal += "}";
            return retVal;
        }

        ////<summary>Función para visualizar la consla de modelo unos a dos</summary>
        public void ShowTablesConsole()
        {
            // Prints each table and its fields. Under every field that has relations it prints the
            // related table.field, the relation type and whether the relation is forced.
            Console.WriteLine();
            Console.WriteLine(@"Puertos del Creador: {0}", this.name);
            foreach (Table t in tables)
            {
                Console.WriteLine();
                Console.WriteLine(t.Name);
                foreach (Field f in t)
                {
                    Console.WriteLine("\t -> {0}", f.Name);
                    if (f.relaciones.Count > 0)
                    {
                        foreach (RelatedField rel in f.relaciones)
                        {
                            Console.WriteLine("\t\t -> {0}.{1} \n\t\t\t -> {2}. Forzada: {3}.", rel.Field.Table.Name, rel.Field.Name, rel.Type.ToString(), rel.IsForced.ToString());

                        }
                    }
                }
            }
        }

        ////<summary>Función para visualizar el formulario de salida del mapeo</summary>	
        public void ShowTablesForm()
        {
            // Shows the same listing as ShowTablesConsole, in a 400 by 500 window filled by a
            // RichTextBox.
            Form f = new Form();
            f.Size = new Size(400, 500);
            RichTextBox box = new RichTextBox();
            box.Dock = DockStyle.Fill;
            box.Multiline = true;
            f.Controls.Add(box);
            box.Text = "\n";
            box.Text = box.Text + "Puertos del Creador: " + name;
            foreach (Table t in tables)
            {
                box.Text = box.Text + "\n";
                box.Text = box.Text + "\n" + t.Name + "\n";
                foreach (Field fi in t)
                {
                    box.Text = box.Text + "\t -> " + fi.Name + "\n";
                    if (fi.relaciones.Count > 0)
                    {
                        foreach (RelatedField rel in fi.relaciones)
                        {
                            box.Text = box.Text + "\t\t -> " + rel.Field.Table.Name + "." + rel.Field.Name + "\n\t\t\t -> " + rel.Type.ToString() + ".Forzada: " + rel.IsForced.ToString() + "\n";
                        }
                    }
                }
            }
            f.Show();
        }


        ////<summary>Función que inserta datos de prueba en la tabla</summary>
        ////<param name="Table">Prueba en la Tabla</param>
        ////<returns>El tiempo transcurrido</returns>
        public TimeSpan InsertTestData(string table, int rows, bool timeSeed)
        {
            Stopwatch trun = new Stopwatch();
            trun.Start();

            // For an unmapped table nothing is inserted, and the returned time covers only the
            // check.
            if (Tables.Exists(table))
            {
                for (int i = 0; i < rows; i++)
                {
                    string campos = "(";
                    string valores = "(";
                    Random random;
                    // A new Random is made per row. Seeding with the current millisecond (0 to
                    // 999) gives rows made within the same millisecond identical values. Seeding
                    // with the row index makes every run produce the same data, so row 0 is always
                    // alike.
                    if (timeSeed)
                        random = new Random(DateTime.Now.Millisecond);
                    else
                        random = new Random(i);
                    foreach (Field f in Tables[table].Fields)
                    {
                        // Only assignable fields without relations get values, so fields with
                        // relations are left to their defaults.
                        if (f.IsAssignable && !f.IsFieldWithRelations)
                        {
                            campos += f.Name + ",";
                            switch (f.TypeNET)
                            {
                                case TypeCode.Boolean:
                                    // Random.Next excludes its upper bound. Booleans get -1 or 0,
                                    // bytes get -100 to 99, and every integer width gets -32768 to
                                    // 32766.
                                    valores += random.Next(-1, 1).ToString();
                                    break;
                                case TypeCode.Byte:
                                    valores += random.Next(-100, 100).ToString();
                                    break;
                                case TypeCode.DateTime:
                                    // Dates are the current time shifted by up to 999 hours either
                                    // way, decimals are a random integer divided by 1.3, and
                                    // doubles fall between 0 and 1.
                                    valores += Access.GetSQLString(DateTime.Now.AddHours(random.Next(-1000, 1000)));
                                    break;
                                case TypeCode.Decimal:
                                    valores += Access.GetSQLString((decimal)(random.Next(-62000, 62000) / 1.3));
                                    break;
                                case TypeCode.Double:
                                    valores += Access.GetSQLString(random.NextDouble());
                                    break;
                                case TypeCode.Int16:
                                    valores += random.Next(-32768, 32767).ToString();
                                    break;
                                case TypeCode.Int32:
                                    valores += random.Next(-32768, 32767).ToString();
                                    break;
                                case TypeCode.Int64:
                                    valores += random.Next(-32768, 32767).ToString();
                                    break;
                                case TypeCode.String:
                                    string cadena = "";
                                    int maxLen = f.MaxLen;
                                    // Strings are MaxLen characters long, or 50 when MaxLen
                                    // exceeds 100. The characters come from code points 66 to 89,
                                    // which are the uppercase letters B through Y.
                                    if (maxLen > 100) maxLen = 50;
                                    for (int j = 0; j < maxLen; j++)
                                    {
                                        cadena += char.ConvertFromUtf32(random.Next(66, 90));
                                    }
                                    valores += Access.GetSQLString(cadena);
                                    break;
                                default:
                                    // Type codes without a case, such as Single or Char, are
                                    // inserted as NULL.
                                    valores += "NULL";
                                    break;
                            }
                            valores += ", ";
                        }
                    }

                    //Recorto el último identificador de campo y el comando separador.
                    campos = campos.Remove(campos.Length - 1, 1) + ")";
                    // The values list loses its trailing ', ', just as the name list lost its
                    // trailing comma above.
                    valores = valores.Remove(valores.Length - 2, 2) + ")";

                    string comando = "INSERT INTO " + table + " " + campos + " VALUES " + valores;
                    ExecuteNonQuery(comando);
                }
            }

            trun.Stop();
            return trun.Elapsed;
        }


        ////<summary>Función que devuelve la última identidad generada en la base de datos de la conexión.</summary>
        ////<returns>Un objeto que podría ser long, int y quizás short, según la Table</returns>
        public object GetLastDatabaseScopeIdentity()
        {
            // Reads @@IDENTITY through ExecuteScalar; the value's type depends on the identity
            // column that produced it.
            return ExecuteScalar("SELECT @@IDENTITY");
        }

        ////<summary>Función que devuelve un boolean en formato para sql-insert.</summary>
        ////<param name="value">Un valor booleano</param>
        ////<returns>Una cadena con el valor booleano para sql-insert</returns>
        public string GetSQLString(bool value)
        {
            // Each literal helper picks Access or SqlServer formatting by provider, and returns an
            // empty string for any other provider.
            if (connectionProvider == ConnectionProvider.OleDb)
            {
                return Access.GetSQLString(value);
            }
            else if (connectionProvider == ConnectionProvider.SqlServer)
            {
                return SqlServer.GetSQLString(value);
            }
            else
                return "";
        }

        ////<summary>Función que devuelve una fecha en formato para sql-insert.</summary>
        ////<param name="value">Una fecha</param>
        ////<param name="withoutHour">Corta o no la hora</param>
        ////<returns>Una cadena con el valor fecha en formato de insert</returns>
        public string GetSQLString(DateTime value, bool withoutHour)
        {
            if (connectionProvider == ConnectionProvider.OleDb)
            {
                return Access.GetSQLString(value, withoutHour);
            }
            else if (connectionProvider == ConnectionProvider.SqlServer)
            {
                // SqlServer formatting takes no withoutHour argument, so the flag only affects
                // OleDb.
                return SqlServer.GetSQLString(value);
            }
            else
                return "";
        }

        ////<summary>Función que devuelve una fecha en formato para sql-insert.</summary>
        ////<param name="value">Una fecha</param>
        ////<returns>Una cadena con el valor fecha en formato de insert</returns>
        public string GetSQLString(DateTime value)
        {
            if (connectionProvider == ConnectionProvider.OleDb)
            {
                // OleDb keeps the time here, because withoutHour is passed as false.
                return Access.GetSQLString(value, false);
            }
            else if (connectionProvider == ConnectionProvider.SqlServer)
            {
                return SqlServer.GetSQLString(value);
            }
            else
                return "";
        }

        ////<summary>Función que devuelve un decimal en formato para sql-insert.</summary>
        ////<param name="value">Un valor decimal</param>
        ////<returns>Una cadena con el valor decimal</returns>
        public string GetSQLString(decimal value)
        {
            if (connectionProvider == ConnectionProvider.OleDb)
            {
                return Access.GetSQLString(value);
            }
            else if (connectionProvider == ConnectionProvider.SqlServer)
            {
                return SqlServer.GetSQLString(value);
            }
            else
                return "";
        }

        ////<summary>Función que devuelve un double en formato para sql-insert.</summary>
        ////<param name="value">Un valor double</param>
        ////<returns>Una cadena con el valor double</returns>
        public string GetSQLString(double value)
        {
            if (connectionProvider == ConnectionProvider.OleDb)
            {
                return Access.GetSQLString(value);
            }
            else if (connectionProvider == ConnectionProvider.SqlServer)
            {
                return SqlServer.GetSQLString(value);
            }
            else
                return "";
        }

        ////<summary>Función que devuelve una cadena de texto en formato para sql-insert.</summary>
        ////<param name="value">Una cadena</param>
        ////<returns>Una cadena con símbolos para el sql-insert</returns>
        public string GetSQLString(string value)
        {
            if (connectionProvider == ConnectionProvider.OleDb)
            {
                return Access.GetSQLString(value);
            }
            else if (connectionProvider == ConnectionProvider.SqlServer)
            {
                return SqlServer.GetSQLString(value);
            }
            else
                return "";
        }
        ////<summary>Función que devuelve una fecha para actualizar una fecha en las versiones con DateTimeNoTime de SQLServer</summary>
        ////<param name="paramDate">campo del tipo datetime</param>
        ////<returns>La misma función con el caller del paramtro en cuestión</returns>
        public string GetSQLServer2005DateValue(string paramDate)
        {
            // DATEDIFF counts the whole days from day 0 to the value, and DATEADD adds them back
            // to day 0, so the result is the same day at midnight. The surrounding spaces let it
            // be spliced straight into SQL.
            return " DATEADD(dd, 0, DATEDIFF(dd, 0, " + paramDate + ")) ";
        }

        public IEnumerator GetEnumerator()
        {
            // Lazily yields the mapped tables in map order, so a foreach can run directly over the
            // connection.
            foreach (Table t in tables)
                yield return t;
        }

        /// <summary>
        /// Realiza operaciones en store para normalizar la estructura de la base de datos según el DataSet suministrado
        /// </summary>
        /// <param name="dataset">El objeto DataSet con las tablas a actualizar</param>
        public void UpdateTables(DataSet dataset)
        {
            // Providers other than OleDb and SqlServer change nothing, but the connection is still
            // remapped.
            if (connectionProvider == ConnectionProvider.OleDb)
            {
                UpdateTablesOleDb(dataset);
            }
            else if (connectionProvider == ConnectionProvider.SqlServer)
            {
                UpdateTablesSqlServer(dataset);
            }

            ReMap();
        }

        /// <summary>
        /// Realiza operaciones en store para normalizar la estructura de la base de datos segun la estructura del DataTable suministrado (y sus propiedades extendidas)
        /// </summary>
        /// <param name="table">El objeto Table con la tabla a actualizar</param>
        public void UpdateTable(DataTable table)
        {
            if (connectionProvider == ConnectionProvider.OleDb)
            {
                UpdateTableOleDb(table);
            }
            else if (connectionProvider == ConnectionProvider.SqlServer)
            {
                UpdateTableSqlServer(table);
            }

            ReMap();
        }

        /// <summary>
        /// Realiza operaciones en store para normalizar la estructura de la base de datos segun la estructura del DataSet suministrado (y sus propiedades extendidas) OleDb
        /// </summary>
        /// <param name="dataset">El objeto DataSet con las tablas a actualizar</param>
        private void UpdateTablesOleDb(DataSet dataset)
        {
            string sql;
            string strFields, strValues, strNombreRelacion;
            //Procesar las tablas
            foreach (DataTable t in dataset.Tables)
            {
                //Si la tabla existe se agregan los campos faltantes, si no se crea
                if (CommonDB.ExistsTable(this.Connection, t.TableName))
                {
                    // On OleDb an existing table only gains the columns it lacks; existing columns
                    // are never dropped or altered.
                    foreach (DataColumn c in t.Columns)
                    {
                        //en caso que el campo no exista se agrega
                        if (!CommonDB.ExistsField(this.Connection, t.TableName, c.ColumnName))
                        {
                            // Type, nullability and default are joined with single spaces; an
                            // empty part only leaves extra spaces in the DDL.
                            sql = "ALTER TABLE " + t.TableName +
                                " ADD COLUMN " + c.ColumnName +
                                " " + GetOleDbDDLType(c) +
                                " " + GetOleDbDDLNullable(c) +
                                " " + GetOleDbDDLDefaultValue(c);
                            this.ExecuteNonQuery(sql);
                        }
                    }

                }
                else
                {
                    // An absent table is created with the dataset's extended properties, so its
                    // CHK and IDX entries are applied as well.
                    CreateTableOleDb(t, dataset.ExtendedProperties);
                }
            }

            //Fijar las relaciones
            sql = "";

            foreach (DataRelation rel in dataset.Relations)
            {
                strFields = "(";
                strValues = "(";

                foreach (DataColumn dc in rel.ChildColumns)
                {
                    strFields = strFields + dc.ColumnName + ", ";
                }
                // TrimEnd drops the trailing comma and space, so '(a, b, ' becomes '(a, b)' once
                // the parenthesis is added.
                strFields = strFields.TrimEnd(new char[] { ',', ' ' }) + ")";

                foreach (DataColumn dc in rel.ParentColumns)
                {
                    strValues = strValues + dc.ColumnName + ", ";
                }
                strValues = strValues.TrimEnd(new char[] { ',', ' ' }) + ")";

                strNombreRelacion = rel.RelationName;
                // Long relation names keep their first 50 characters. The cut name is used both in
                // the existence check and in the constraint, so the two agree.
                if (strNombreRelacion.Length > 50) strNombreRelacion = strNombreRelacion.Substring(0, 50);

                // A hyphen in any column name throws before this relation is added; relations
                // handled earlier stay in the database.
                if (strFields.IndexOf('-') >= 0 || strValues.IndexOf('-') >= 0)
                {
                    throw new Exception("Por favor, cambia los nombres de campos, ya que en Access no se pueden crear relaciones cuyos campos lleven nombres con guiones. " + strValues + " " + strFields);
                }

                // Relations whose name already exists are skipped, so running the update again
                // does not add them twice.
                if (!CommonDB.ExistsRelation(this.Connection, strNombreRelacion))
                {
                    sql = "ALTER TABLE " + rel.ChildTable.TableName +
                        " ADD CONSTRAINT " + strNombreRelacion +
                        " FOREIGN KEY NO INDEX " + strFields +
                        " REFERENCES " + rel.ParentTable.TableName +
                        " " + strValues;

                    if (rel.ChildKeyConstraint != null)
                    {
                        // On update, only Cascade adds a clause. On delete, Cascade or SetNull map
                        // to their SQL clauses, and any other rule adds nothing.
                        if (rel.ChildKeyConstraint.UpdateRule.ToString() == "Cascade")
                        {
                            sql += " ON UPDATE CASCADE";
                        }
                        if (rel.ChildKeyConstraint.DeleteRule.ToString() == "Cascade")
                        {
                            sql += " ON DELETE CASCADE";
                        }
                        else if (rel.ChildKeyConstraint.DeleteRule.ToString() == "SetNull")
                        {
                            sql += " ON DELETE SET NULL";
                        }
                    }

                    this.ExecuteNonQuery(sql);
                }
            }
        }

        /// <summary>
        /// Realiza operaciones en store para normalizar la estructura de la base de datos segun la estructura del DataSet suministrado (y sus propiedades extendidas) SqlClient
        /// </summary>
        /// <param name="dataset">El objeto DataSet con las tablas a actualizar</param>
        private void UpdateTablesSqlServer(DataSet dataset)
        {
            // The steps match CreateTablesSqlServer. Every table is created, then its key and
            // unique constraints; after that come the dataset's checks and indexes, its relations,
            // the DATOS seed rows and the SQL-prefixed statements.
            string sql;
            string[] extData;

            string strFields;
            string strValues;
            string strNombreRelacion;

            int i;
            //Procesar las tablas ESTA PARTE FUNCIONA SIN MODIFICAR POR CUALQUIERA
            foreach (DataTable t in dataset.Tables)
            {
                sql = "CREATE TABLE " + t.TableName + " (\n";

                foreach (DataColumn c in t.Columns)
                {
                    sql = sql + c.ColumnName +
                        " " + GetSqlDbDDLType(c) +
                        " " + GetSqlDbDDLNullable(c) +
                        " " + GetSqlDbDDLDefaultValue(c) + ",\n";
                }
                sql = sql.TrimEnd(new char[] { ',', '\n' }) + ")";

                this.ExecuteNonQuery(sql);

                // The key constraint is named after the table and its first key column, for
                // example PK_Orders_Id, but it lists every key column.
                if (t.PrimaryKey.Length != 0)
                {
                    sql = "ALTER TABLE " + t.TableName + " ADD" +
                    " CONSTRAINT PK_" + t.PrimaryKey[0].Table.TableName + "_" + t.PrimaryKey[0].ColumnName +
                    " PRIMARY KEY (";

                    foreach (DataColumn c in t.PrimaryKey)
                    {
                        sql = sql + c.ColumnName + ", ";
                    }
                    sql = sql.TrimEnd(new char[] { ',', ' ' }) + ")";

                    this.ExecuteNonQuery(sql);
                }

                foreach (DataColumn c in t.Columns)
                {
                    sql = "";
                    bool esEnPk = false;
                    // Unique columns outside the primary key get a UNIQUE constraint named
                    // IDX_table_column. Key columns are skipped.
                    if (c.Unique)
                    {
                        foreach (DataColumn cpk in c.Table.PrimaryKey)
                        {
                            if (cpk.ColumnName == c.ColumnName) esEnPk = true;
                        }
                        if (!esEnPk)
                        {
                            sql = "ALTER TABLE " + c.Table.TableName + " ADD" +
                                " CONSTRAINT IDX_" + c.Table.TableName + "_" + c.ColumnName +
                                " UNIQUE (" + c.ColumnName + ")";

                            this.ExecuteNonQuery(sql);
                        }
                    }
                }
            }
            //extended properties
            IDictionaryEnumerator ex = dataset.ExtendedProperties.GetEnumerator();
            while (ex.MoveNext())
            {
                // Keys are split on underscores. CHK_Orders_Qty targets table Orders, uses the
                // whole key as the constraint name and takes the property value as the check
                // expression. IDX_Orders_Date creates an index with that name on Orders(Date).
                // Other keys are ignored here.
                extData = ex.Key.ToString().Split(new char[] { '_' });

                if (extData[0] == "CHK")
                {
                    sql = "ALTER TABLE " + extData[1] + " \n";
                    sql = sql + "ADD CONSTRAINT " + ex.Key.ToString() + " CHECK (" + ex.Value.ToString() + ")";
                    this.ExecuteNonQuery(sql);
                }
                else if (extData[0] == "IDX")
                {
                    sql = "CREATE INDEX " + ex.Key.ToString() +
                        " ON " + extData[1] + " ([" + extData[2] + "])";
                    this.ExecuteNonQuery(sql);
                }
            }

            //Fijar las relaciones
            sql = "";

            foreach (DataRelation rel in dataset.Relations)
            {
                strFields = "(";
                strValues = "(";

                foreach (DataColumn dc in rel.ChildColumns)
                {
                    strFields = strFields + dc.ColumnName + ", ";
                }
                strFields = strFields.TrimEnd(new char[] { ',', ' ' }) + ")";

                foreach (DataColumn dc in rel.ParentColumns)
                {
                    strValues = strValues + dc.ColumnName + ", ";
                }
                strValues = strValues.TrimEnd(new char[] { ',', ' ' }) + ")";

                strNombreRelacion = rel.RelationName;

                sql = "ALTER TABLE " + rel.ChildTable.TableName +
                    " ADD CONSTRAINT " + strNombreRelacion +
                    " FOREIGN KEY " + strFields +
                    " REFERENCES " + rel.ParentTable.TableName + strValues;

                // The SQL Server path also supports ON UPDATE SET NULL. Relation names are used
                // whole, with no length cut, hyphen check or existence check.
                if (rel.ChildKeyConstraint != null)
                {
                    if (rel.ChildKeyConstraint.UpdateRule.ToString() == "Cascade")
                    {
                        sql += " ON UPDATE CASCADE";
                    }
                    else if (rel.ChildKeyConstraint.UpdateRule.ToString() == "SetNull")
                    {
                        sql += " ON UPDATE SET NULL";
                    }

                    if (rel.ChildKeyConstraint.DeleteRule.ToString() == "Cascade")
                    {
                        sql += " ON DELETE CASCADE";
                    }
                    else if (rel.ChildKeyConstraint.DeleteRule.ToString() == "SetNull")
                    {
                        sql += " ON DELETE SET NULL";
                    }
                }

                this.ExecuteNonQuery(sql);
            }

            //Datos en Batchs --> esta data se setea mediante programación en las tablas ___GenericTables
            IDictionaryEnumerator exD = null;
            // Seed rows live under the DATOS property, an IDictionary whose keys look like
            // ADD_table and whose values are List<List<string>>, with one inner list per row.
            if (dataset.ExtendedProperties.ContainsKey("DATOS"))
            {
                exD = ((IDictionary)dataset.ExtendedProperties["DATOS"]).GetEnumerator();
            }
            string valuesTD = "";

            while (exD != null && exD.MoveNext())
            {
                extData = exD.Key.ToString().Split(new char[] { '_' });

                if (extData[0] == "ADD")
                {
                    foreach (List<string> arr in (List<List<string>>)exD.Value)
                    {
                        i = 0;
                        valuesTD = "";
                        sql = "INSERT INTO " + extData[1] + " (";
                        // Row values pair up in order with the table's non-autoincrement columns,
                        // each wrapped in the mark Mind.SQLTypeCharacter gives for the column
                        // type. The loop stops once the row's values run out. With columns Id
                        // (auto), Name, Qty, Note and a two-value row, Name and Qty are filled, i
                        // reaches 2, 3 > 2 breaks, and Note is left out.
                        foreach (DataColumn c in dataset.Tables[extData[1]].Columns)
                        {
                            if (!c.AutoIncrement)
                            {
                                sql = sql + c.ColumnName + ", ";
                                valuesTD = valuesTD + Mind.SQLTypeCharacter(Type.GetTypeCode(c.DataType), ConnectionProvider.SqlServer) + arr[i] + Mind.SQLTypeCharacter(Type.GetTypeCode(c.DataType), ConnectionProvider.SqlServer) + ", ";
                                i++;
                            }
                            if (i + 1 > arr.Count)
                                break;
                        }
                        // Both lists lose their trailing ', ' before they are joined into the
                        // INSERT.
                        sql = sql.Remove(sql.Length - 2);
                        sql += ") VALUES (";
                        valuesTD = valuesTD.Remove(valuesTD.Length - 2);
                        sql = sql + valuesTD + ")";

                        this.ExecuteNonQuery(sql);
                    }
                }
            }
            //EX.PRO del tipo SQLString (lo que hace es que el cvariant JScriptCode = otra cosa)
            ex = dataset.ExtendedProperties.GetEnumerator();
            while (ex.MoveNext())
            {
                // Properties whose key starts with SQL hold whole statements that run verbatim.
                // They run last, after the tables, relations and seed rows exist.
                if (ex.Key.ToString().StartsWith("SQL"))
                {
                    sql = ex.Value.ToString();
                    this.ExecuteNonQuery(sql);
                }
            }

        }

        /// <summary>
        /// Realiza operaciones en store para normalizar la estructura de la base de datos segun la estructura del DataTable suministrado OleDb
        /// </summary>
        /// <param name="t">La tabla a evaluar para el update</param>
        private void UpdateTableOleDb(DataTable t)
        {
            // For a single OleDb table, missing columns are added to an existing table. An absent
            // table is created with an empty property collection, so no checks, named indexes or
            // relations are added.
            if (CommonDB.ExistsTable(this.Connection, t.TableName))
            {
                string sql;
                foreach (DataColumn c in t.Columns)
                {
                    //en caso que el campo no exista se agrega
                    if (!CommonDB.ExistsField(this.Connection, t.TableName, c.ColumnName))
                    {
                        sql = "ALTER TABLE " + t.TableName +
                            " ADD COLUMN " + c.ColumnName +
                            " " + GetOleDbDDLType(c) +
                            " " + GetOleDbDDLNullable(c) +
                            " " + GetOleDbDDLDefaultValue(c);
                        this.ExecuteNonQuery(sql);
                    }
                }

            }
            else
            {
                CreateTableOleDb(t, new PropertyCollection());
            }

        }

        /// <summary>
        /// Realiza operaciones en store para normalizar la estructura de la base de datos segun la estructura del DataTable suministrado SqlClient
        /// </summary>
        /// <param name="t">La tabla a evaluar para el update</param>
        private void UpdateTableSqlServer(DataTable t)
        {
            // For a single SQL Server table, only missing columns are added; when the table does
            // not exist, nothing happens.
            if (CommonDB.ExistsTable(this.Connection, t.TableName))
            {
                string sql;
                foreach (DataColumn c in t.Columns)
                {
                    //en caso que el campo no exista se agrega
                    if (!CommonDB.ExistsField(this.Connection, t.TableName, c.ColumnName))
                    {
                        sql = "ALTER TABLE " + t.TableName +
                            " ADD COLUMN " + c.ColumnName +
                            " " + GetSqlDbDDLType(c) +
                            " " + GetSqlDbDDLNullable(c) +
                            " " + GetSqlDbDDLDefaultValue(c);
                        this.ExecuteNonQuery(sql);
                    }
                }

            }
        }

        /// <summary>
        /// Does the same as CreateTables but without ReMap, for the runtime's own tables during
        /// Deploy.
        /// </summary>
        internal void CreateTables_DontRemap(DataSet dataset)
        {
            if (connectionProvider == ConnectionProvider.OleDb)
            {
                CreateTablesOleDb(dataset);
            }
            else if (connectionProvider == ConnectionProvider.SqlServer)
            {
                CreateTablesSqlServer(dataset);
            }
        }

        /// <summary>
        /// Crea las tablas del DataSet en la base de datos en uso
        /// </summary>
        /// <param name="dataset">El objeto DataSet con las tablas a crear</param>
        public void CreateTables(DataSet dataset)
        {
            if (connectionProvider == ConnectionProvider.OleDb)
            {
                CreateTablesOleDb(dataset);
            }
            else if (connectionProvider == ConnectionProvider.SqlServer)
            {
                CreateTablesSqlServer(dataset);
            }

            // Remapping after creation makes the new tables and relations part of the map.
            ReMap();
        }

        /// <summary>
        /// Crea las tablas del DataSet en la base de datos en uso OleDb
        /// </summary>
        /// <param name="dataset">El objeto DataSet con las tablas a crear</param>
        private void CreateTablesOleDb(DataSet dataset)
        {
            string sql;
            string[] extData;

            string strFields, strValues, strNombreRelacion;


            int i;
            //Procesar las tablas  ESTA PARTE FUNCIONA SIN MODIFICAR POR CUALQUIERA
            foreach (DataTable t in dataset.Tables)
            {
                // Each table is created by CreateTableOleDb with the dataset's extended
                // properties; the dataset-level steps follow once every table exists.
                CreateTableOleDb(t, dataset.ExtendedProperties);
            }
            //extended properties
            IDictionaryEnumerator ex = dataset.ExtendedProperties.GetEnumerator();
            while (ex.MoveNext())
            {
                extData = ex.Key.ToString().Split(new char[] { '_' });

                if (extData[0] == "CHK")
                {
                    // OleDb check constraints put the table name in brackets, which allows names
                    // with spaces.
                    sql = "ALTER TABLE [" + extData[1] + "] \n";
                    sql = sql + "ADD CONSTRAINT " + ex.Key.ToString() + " CHECK (" + ex.Value.ToString() + ")";
                    this.ExecuteNonQuery(sql);
                }
                else if (extData[0] == "IDX")
                {
                    sql = "CREATE INDEX " + ex.Key.ToString() +
                        " ON " + extData[1] + " ([" + extData[2] + "])";
                    this.ExecuteNonQuery(sql);
                }
            }

            //Fijar las relaciones
            sql = "";

            foreach (DataRelation rel in dataset.Relations)
            {
                strFields = "(";
                strValues = "(";

                foreach (DataColumn dc in rel.ChildColumns)
                {
                    strFields = strFields + dc.ColumnName + ", ";
                }
                strFields = strFields.TrimEnd(new char[] { ',', ' ' }) + ")";

                foreach (DataColumn dc in rel.ParentColumns)
                {
                    strValues = strValues + dc.ColumnName + ", ";
                }
                strValues = strValues.TrimEnd(new char[] { ',', ' ' }) + ")";

                strNombreRelacion = rel.RelationName;
                if (strNombreRelacion.Length > 50) strNombreRelacion = strNombreRelacion.Substring(0, 50);

                if (strFields.IndexOf('-') >= 0 || strValues.IndexOf('-') >= 0)
                {
                    throw new Exception("Por favor, cambia los nombres de campos, ya que en Access no se pueden crear relaciones cuyos campos lleven nombres con guiones. " + strValues + " " + strFields);
                }
                // Unlike UpdateTablesOleDb, each relation is added here without checking whether
                // its name already exists.
                sql = "ALTER TABLE " + rel.ChildTable.TableName +
                   " ADD CONSTRAINT " + strNombreRelacion +
                   " FOREIGN KEY NO INDEX " + strFields +
                   " REFERENCES " + rel.ParentTable.TableName +
                   " " + strValues;

                if (rel.ChildKeyConstraint != null)
                {
                    if (rel.ChildKeyConstraint.UpdateRule.ToString() == "Cascade")
                    {
                        sql += " ON UPDATE CASCADE";
                    }
                    if (rel.ChildKeyConstraint.DeleteRule.ToString() == "Cascade")
                    {
                        sql += " ON DELETE CASCADE";
                    }
                    else if (rel.ChildKeyConstraint.DeleteRule.ToString() == "SetNull")
                    {
                        sql += " ON DELETE SET NULL";
                    }
                }

                ExecuteNonQuery(sql);
            }

            //Datos en Batchs --> esta data se setea mediante programación en las tablas ___GenericTables
            IDictionaryEnumerator exD = null;
            if (dataset.ExtendedProperties.ContainsKey("DATOS"))
            {
                exD = ((IDictionary)dataset.ExtendedProperties["DATOS"]).GetEnumerator();
            }
            string valuesTD = "";

            while (exD != null && exD.MoveNext())
            {
                extData = exD.Key.ToString().Split(new char[] { '_' });

                if (extData[0] == "ADD")
                {
                    foreach (List<string> arr in (List<List<string>>)exD.Value)
                    {
                        i = 0;
                        valuesTD = "";
                        sql = "INSERT INTO " + extData[1] + " (";
                        foreach (DataColumn c in dataset.Tables[extData[1]].Columns)
                        {
                            if (!c.AutoIncrement)
                            {
                                sql = sql + c.ColumnName + ", ";
                                // Seeding matches the SQL Server path, but the marks come from the
                                // OleDb provider.
                                valuesTD = valuesTD + Mind.SQLTypeCharacter(Type.GetTypeCode(c.DataType), ConnectionProvider.OleDb) + arr[i] + Mind.SQLTypeCharacter(Type.GetTypeCode(c.DataType), ConnectionProvider.OleDb) + ", ";
                                i++;
                            }
                            if (i + 1 > arr.Count)
                                break;
                        }
                        sql = sql.Remove(sql.Length - 2);
                        sql += ") VALUES (";
                        valuesTD = valuesTD.Remove(valuesTD.Length - 2);
                        sql = sql + valuesTD + ")";

                        this.ExecuteNonQuery(sql);
                    }
                }
            }
            //EX.PRO del tipo SQLString (lo que hace es que el cvariant JScriptCode = otra cosa)
            ex = dataset.ExtendedProperties.GetEnumerator();
            while (ex.MoveNext())
            {
                if (ex.Key.ToString().StartsWith("SQL"))
                {
                    sql = ex.Value.ToString();
                    this.ExecuteNonQuery(sql);
                }
            }
        }

        /// <summary>
        /// Crea una tabla del DataSet en la base de datos en uso OleDb
        /// </summary>
        /// <param name="t">La tabla a crear</param>
        /// <param name="datasetCheckIndicesCollection">Propiedades extendidas con los checks e índices a crear</param>
        private void CreateTableOleDb(DataTable t, PropertyCollection datasetCheckIndicesCollection)
        {
            // Builds one Jet table. Column names are bracketed, the primary key is a CREATE UNIQUE
            // INDEX ... WITH PRIMARY over all key columns, and every other unique column gets a
            // unique index. Then the CHK and IDX entries of the given collection run, and they may
            // name any table.
            string sql = "";

            //Procesar las tablas  ESTA PARTE FUNCIONA SIN MODIFICAR POR CUALQUIERA
            sql = "CREATE TABLE [" + t.TableName + "] (\n";

            foreach (DataColumn c in t.Columns)
            {
                sql = sql + "[" + c.ColumnName + "]" +
                    " " + GetOleDbDDLType(c) +
                    " " + GetOleDbDDLNullable(c) +
                    " " + GetOleDbDDLDefaultValue(c) + ",\n";
            }
            // TrimEnd removes the last ',\n', so the column list ends at the last column.
            sql = sql.TrimEnd(new char[] { ',', '\n' }) + ")";

            this.ExecuteNonQuery(sql);

            if (t.PrimaryKey.Length != 0)
            {
                // The key index is named from the table and its first key column, as in the SQL
                // Server path.
                sql = "CREATE UNIQUE INDEX PK_" + t.PrimaryKey[0].Table.TableName + "_" + t.PrimaryKey[0].ColumnName +
                    " ON " + t.TableName +
                    " (";

                foreach (DataColumn c in t.PrimaryKey)
                {
                    sql = sql + "[" + c.ColumnName + "], ";
                }
                sql = sql.TrimEnd(new char[] { ',', ' ' }) + ")";
                sql += " WITH PRIMARY";
                this.ExecuteNonQuery(sql);
            }
            foreach (DataColumn c in t.Columns)
            {
                sql = "";

                bool esEnPk = false;
                if (c.Unique)
                {
                    foreach (DataColumn cpk in c.Table.PrimaryKey)
                    {
                        if (cpk.ColumnName == c.ColumnName) esEnPk = true;
                    }
                    if (!esEnPk)
                    {
                        // Unique columns outside the key get a unique index named
                        // IDX_table_column.
                        sql = "CREATE UNIQUE INDEX IDX_" + c.Table.TableName + "_" + c.ColumnName +
                            " ON " + t.TableName + " ([" + c.ColumnName + "])";

                        this.ExecuteNonQuery(sql);
                    }
                }
            }
            IDictionaryEnumerator ex = datasetCheckIndicesCollection.GetEnumerator();
            while (ex.MoveNext())
            {
                string[] extData = ex.Key.ToString().Split(new char[] { '_' });

                if (extData[0] == "CHK")
                {
                    sql = "ALTER TABLE [" + extData[1] + "] \n";
                    sql = sql + "ADD CONSTRAINT " + ex.Key.ToString() + " CHECK (" + ex.Value.ToString() + ")";
                    this.ExecuteNonQuery(sql);
                }
                else if (extData[0] == "IDX")
                {
                    sql = "CREATE INDEX " + ex.Key.ToString() +
                        " ON " + extData[1] + " ([" + extData[2] + "])";
                    this.ExecuteNonQuery(sql);
                }
            }
        }

        /// <summary>
        /// Crea las relaciones del DataSet en la base de datos en uso
        /// </summary>
        /// <param name="dataset">El objeto DataSet con las tablas a crear</param>
        /// <param name="tableName">La tabla a crear</param>
        public void CreateRelations(DataSet dataset, string tableName)
        {
            // Adds only the relations in which tableName is the child or the parent. It uses the
            // FOREIGN KEY NO INDEX form whatever the provider.
            string sql;
            string strFields, strValues, strNombreRelacion;

            sql = "";

            foreach (DataRelation rel in dataset.Relations)
            {
                if (rel.ChildTable.TableName == tableName || rel.ParentTable.TableName == tableName)
                {
                    strFields = "(";
                    strValues = "(";

                    foreach (DataColumn dc in rel.ChildColumns)
                    {
                        strFields = strFields + dc.ColumnName + ", ";
                    }
                    strFields = strFields.TrimEnd(new char[] { ',', ' ' }) + ")";

                    foreach (DataColumn dc in rel.ParentColumns)
                    {
                        strValues = strValues + dc.ColumnName + ", ";
                    }
                    strValues = strValues.TrimEnd(new char[] { ',', ' ' }) + ")";

                    strNombreRelacion = rel.RelationName;
                    if (strNombreRelacion.Length > 50) strNombreRelacion = strNombreRelacion.Substring(0, 50);

                    // The hyphen check sits outside the try below, so it still throws to the
                    // caller.
                    if (strFields.IndexOf('-') >= 0 || strValues.IndexOf('-') >= 0)
                    {
                        throw new Exception("Por favor, cambia los nombres de campos, ya que en Access no se pueden crear relaciones cuyos campos lleven nombres con guiones. " + strValues + " " + strFields);
                    }

                    sql = "ALTER TABLE " + rel.ChildTable.TableName +
                        " ADD CONSTRAINT " + strNombreRelacion +
                        " FOREIGN KEY NO INDEX " + strFields +
                        " REFERENCES " + rel.ParentTable.TableName +
                        " " + strValues;

                    if (rel.ChildKeyConstraint != null)
                    {
                        if (rel.ChildKeyConstraint.UpdateRule.ToString() == "Cascade")
                        {
                            sql += " ON UPDATE CASCADE";
                        }
                        if (rel.ChildKeyConstraint.DeleteRule.ToString() == "Cascade")
                        {
                            sql += " ON DELETE CASCADE";
                        }
                        else if (rel.ChildKeyConstraint.DeleteRule.ToString() == "SetNull")
                        {
                            sql += " ON DELETE SET NULL";
                        }
                    }
                    try
                    {
                        // Existence is checked through Mind.EsRelacionExistente. Any failure in
                        // that check or in the ALTER is caught and ignored, so a relation that
                        // cannot be added is skipped without notice.
                        if (!Mind.EsRelacionExistente(strNombreRelacion, connectionProvider))
                            this.ExecuteNonQuery(sql);
                    }
                    catch (Exception) { }
                }
            }

        }

        ////<summary>Indica el tipo de dato utilizado por la conexión OleDB y los resultados por letras Jet Query</summary>
        ////<param name="Connection">Objeto DataColumn de un objeto DataSet</param>
        ////<returns>Una cadena del tipo de datos en letras</returns>
        private string GetOleDbDDLType(DataColumn c)
        {
            // AutoIncrement takes precedence over the data type: any auto column becomes COUNTER.
            if (c.AutoIncrement)
                return "COUNTER";

            switch (c.DataType.FullName)
            {
                case "System.Boolean":
                    return "BIT";
                case "System.Byte":
                case "System.SByte":
                    return "BYTE";
                case "System.Char":
                    return "TEXT(1)";
                case "System.String":
                    // A MaxLength of -1 (no limit) or above 255 gives MEMO. Anything up to 255
                    // gives TEXT(n), so 40 gives TEXT(40) WITH COMP.
                    if (c.MaxLength == -1 || c.MaxLength > 255)
                    {
                        return "MEMO WITH COMP";
                    }
                    else
                    {
                        return "TEXT(" + c.MaxLength + ") WITH COMP";
                    }

                case "System.DateTime":
                case "System.Timespan":
                    return "DATETIME";
                case "System.Decimal":
                    // Decimal maps to CURRENCY, Int16 to INTEGER, and 32-bit, 64-bit and unsigned
                    // integers all map to LONG.
                    return "CURRENCY";
                case "System.Single":
                    return "SINGLE";
                case "System.Double":
                    return "DOUBLE";
                case "System.Int16":
                    return "INTEGER";
                case "System.Int32":
                case "System.Int64":
                case "System.UInt16":
                case "System.UInt32":
                case "System.UInt64":
                    return "LONG";
                default:
                    // An unmapped type is logged and shown, and the empty result leaves the column
                    // without a type.
                    AppendErrorLog(Once.Lib.Log.ErrorType.SystemMessage, 0, Properties.Resources.RuntimeConnection_tiposDatos + " Type: " + c.DataType.FullName, "RuntimeConnection.GetAccessDDLColumnType()", "", -1, true);
                    return "";
            }

        }

        ////<summary>Indica si el tipo de datos es nullable utilizado por la conexión OleDB y los resultados por letras Jet Query</summary>
        ////<param name="Connection">Objeto DataColumn de un objeto DataSet</param>
        ////<returns>Una cadena del tipo de datos en letras</returns>
        private string GetOleDbDDLNullable(DataColumn c)
        {
            // Columns that allow nulls add nothing, leaving nullability to the engine's default.
            if (!c.AllowDBNull)
                return "NOT NULL";
            else
                return "";
        }

        ////<summary>Indica si el tipo de datos es del DefaultValue utilizado por la conexión OleDB y los resultados por letras Jet Query</summary>
        ////<param name="Connection">Objeto DataColumn de un objeto DataSet</param>
        ////<returns>Una cadena del tipo de datos en letras</returns>
        private string GetOleDbDDLDefaultValue(DataColumn c)
        {
            // A default is emitted only when it is not null and not empty. It is wrapped in the
            // type's mark, so it reads DEFAULT, then the mark, the value and the mark again.
            if (c.DefaultValue != null && c.DefaultValue.ToString() != "")
                return " DEFAULT " + Mind.SQLTypeCharacter(Type.GetTypeCode(c.DataType), ConnectionProvider.OleDb) + c.DefaultValue.ToString() + Mind.SQLTypeCharacter(Type.GetTypeCode(c.DataType), ConnectionProvider.OleDb);
            else
                return "";
        }

        /// <summary>
        /// Crea las tablas del DataSet en la base de datos en uso SQL 
        /// </summary>
        /// <param name="dataset">El objeto DataSet con las tablas a crear</param>
        private void CreateTablesSqlServer(DataSet dataset)
        {
            // Creates each table with CREATE TABLE, then its key and unique constraints. After
            // that come the dataset's checks and indexes, relations, DATOS seed rows and
            // SQL-prefixed statements, in that order. Relations and seed rows follow the table
            // loop, so every referenced table already exists.
            string sql;
            string[] extData;

            string strFields;
            string strValues;
            string strNombreRelacion;

            int i;
            //Procesar las tablas ESTA PARTE FUNCIONA SIN MODIFICAR POR CUALQUIERA
            foreach (DataTable t in dataset.Tables)
            {
                sql = "CREATE TABLE " + t.TableName + " (\n";

                foreach (DataColumn c in t.Columns)
                {
                    sql = sql + c.ColumnName +
                        " " + GetSqlDbDDLType(c) +
                        " " + GetSqlDbDDLNullable(c) +
                        " " + GetSqlDbDDLDefaultValue(c) + ",\n";
                }
                sql = sql.TrimEnd(new char[] { ',', '\n' }) + ")";

                this.ExecuteNonQuery(sql);

                if (t.PrimaryKey.Length != 0)
                {
                    sql = "ALTER TABLE " + t.TableName + " ADD" +
                    " CONSTRAINT PK_" + t.PrimaryKey[0].Table.TableName + "_" + t.PrimaryKey[0].ColumnName +
                    " PRIMARY KEY (";

                    foreach (DataColumn c in t.PrimaryKey)
                    {
                        sql = sql + c.ColumnName + ", ";
                    }
                    sql = sql.TrimEnd(new char[] { ',', ' ' }) + ")";

                    this.ExecuteNonQuery(sql);
                }

                foreach (DataColumn c in t.Columns)
                {
                    sql = "";
                    bool esEnPk = false;
                    if (c.Unique)
                    {
                        foreach (DataColumn cpk in c.Table.PrimaryKey)
                        {
                            if (cpk.ColumnName == c.ColumnName) esEnPk = true;
                        }
                        if (!esEnPk)
                        {
                            sql = "ALTER TABLE " + c.Table.TableName + " ADD" +
                                " CONSTRAINT IDX_" + c.Table.TableName + "_" + c.ColumnName +
                                " UNIQUE (" + c.ColumnName + ")";

                            this.ExecuteNonQuery(sql);
                        }
                    }
                }
            }
            //extended properties
            IDictionaryEnumerator ex = dataset.ExtendedProperties.GetEnumerator();
            while (ex.MoveNext())
            {
                extData = ex.Key.ToString().Split(new char[] { '_' });

                if (extData[0] == "CHK")
                {
                    sql = "ALTER TABLE " + extData[1] + " \n";
                    sql = sql + "ADD CONSTRAINT " + ex.Key.ToString() + " CHECK (" + ex.Value.ToString() + ")";
                    this.ExecuteNonQuery(sql);
                }
                else if (extData[0] == "IDX")
                {
                    sql = "CREATE INDEX " + ex.Key.ToString() +
                        " ON " + extData[1] + " ([" + extData[2] + "])";
                    this.ExecuteNonQuery(sql);
                }
            }

            //Fijar las relaciones
            sql = "";

            foreach (DataRelation rel in dataset.Relations)
            {
                strFields = "(";
                strValues = "(";

                foreach (DataColumn dc in rel.ChildColumns)
                {
                    strFields = strFields + dc.ColumnName + ", ";
                }
                strFields = strFields.TrimEnd(new char[] { ',', ' ' }) + ")";

                foreach (DataColumn dc in rel.ParentColumns)
                {
                    strValues = strValues + dc.ColumnName + ", ";
                }
                strValues = strValues.TrimEnd(new char[] { ',', ' ' }) + ")";

                strNombreRelacion = rel.RelationName;

                sql = "ALTER TABLE " + rel.ChildTable.TableName +
                    " ADD CONSTRAINT " + strNombreRelacion +
                    " FOREIGN KEY " + strFields +
                    " REFERENCES " + rel.ParentTable.TableName + strValues;

                if (rel.ChildKeyConstraint != null)
                {
                    if (rel.ChildKeyConstraint.UpdateRule.ToString() == "Cascade")
                    {
                        sql += " ON UPDATE CASCADE";
                    }
                    else if (rel.ChildKeyConstraint.UpdateRule.ToString() == "SetNull")
                    {
                        sql += " ON UPDATE SET NULL";
                    }

                    if (rel.ChildKeyConstraint.DeleteRule.ToString() == "Cascade")
                    {
                        sql += " ON DELETE CASCADE";
                    }
                    else if (rel.ChildKeyConstraint.DeleteRule.ToString() == "SetNull")
                    {
                        sql += " ON DELETE SET NULL";
                    }
                }

                this.ExecuteNonQuery(sql);
            }

            //Datos en Batchs --> esta data se setea mediante programación en las tablas ___GenericTables
            IDictionaryEnumerator exD = null;
            if (dataset.ExtendedProperties.ContainsKey("DATOS"))
            {
                exD = ((IDictionary)dataset.ExtendedProperties["DATOS"]).GetEnumerator();
            }
            string valuesTD = "";

            while (exD != null && exD.MoveNext())
            {
                extData = exD.Key.ToString().Split(new char[] { '_' });

                if (extData[0] == "ADD")
                {
                    foreach (List<string> arr in (List<List<string>>)exD.Value)
                    {
                        i = 0;
                        valuesTD = "";
                        sql = "INSERT INTO " + extData[1] + " (";
                        foreach (DataColumn c in dataset.Tables[extData[1]].Columns)
                        {
                            if (!c.AutoIncrement)
                            {
                                sql = sql + c.ColumnName + ", ";
                                valuesTD = valuesTD + Mind.SQLTypeCharacter(Type.GetTypeCode(c.DataType), ConnectionProvider.SqlServer) + arr[i] + Mind.SQLTypeCharacter(Type.GetTypeCode(c.DataType), ConnectionProvider.SqlServer) + ", ";
                                i++;
                            }
                            if (i + 1 > arr.Count)
                                break;
                        }
                        sql = sql.Remove(sql.Length - 2);
                        sql += ") VALUES (";
                        valuesTD = valuesTD.Remove(valuesTD.Length - 2);
                        sql = sql + valuesTD + ")";

                        this.ExecuteNonQuery(sql);
                    }
                }
            }
            //EX.PRO del tipo SQLString (lo que hace es que el cvariant JScriptCode = otra cosa)
            ex = dataset.ExtendedProperties.GetEnumerator();
            while (ex.MoveNext())
            {
                if (ex.Key.ToString().StartsWith("SQL"))
                {
                    sql = ex.Value.ToString();
                    this.ExecuteNonQuery(sql);
                }
            }

        }

        ////<summary>Indica el tipo de dato utilizado por la conexión SqlServer y los resultados por letras DbDDL</summary>
        ////<param name="Connection">Objeto DataColumn de un objeto DataSet</param>
        ////<returns>Una cadena del tipo de datos en letras</returns>
        private string GetSqlDbDDLType(DataColumn c)
        {
            string tipo = "";
            switch (c.DataType.FullName)
            {
                case "System.Boolean":
                    tipo = "bit";
                    break;
                case "System.Byte":
                case "System.SByte":
                    tipo = "tinyint";
                    break;
                case "System.Char":
                    tipo = "char(1)";
                    break;
                case "System.String":
                    // Strings with a MaxLength of -1 or above 255 become nvarchar(max); others
                    // become nvarchar(n).
                    if (c.MaxLength == -1 || c.MaxLength > 255)
                    {
                        tipo = "nvarchar(max)";
                    }
                    else
                    {
                        tipo = "nvarchar(" + c.MaxLength + ")";
                    }
                    break;
                case "System.DateTime":
                case "System.Timespan":
                    tipo = "datetime";
                    break;
                // Decimal maps to money, Single to float, Double to real, and 64-bit and unsigned
                // integers to bigint.
                case "System.Decimal":
                    tipo = "money";
                    break;
                case "System.Single":
                    tipo = "float";
                    break;
                case "System.Double":
                    tipo = "real";
                    break;
                case "System.Int16":
                    tipo = "smallint";
                    break;
                case "System.Int32":
                    tipo = "int";
                    break;
                case "System.Int64":
                case "System.UInt16":
                case "System.UInt32":
                case "System.UInt64":
                    tipo = "bigint";
                    break;
                default:
                    this.AppendErrorLog(Once.Lib.Log.ErrorType.SystemMessage, 0, Properties.Resources.RuntimeConnection_tiposDatos + " Type: " + c.DataType.FullName, "RuntimeConnection.GetSQLDDLColumnType()", "", -1, true);
                    tipo = "";
                    break;
            }

            // IDENTITY is appended after the type rather than replacing it, so an auto Int32
            // column reads int IDENTITY.
            if (c.AutoIncrement) tipo += " IDENTITY";

            return tipo;
        }

        ////<summary>Indica si el tipo de datos es nullable utilizado por la conexión SqlServer y los resultados por letras Jet Query</summary>
        ////<param name="Connection">Objeto DataColumn de un objeto DataSet</param>
        ////<returns>Una cadena del tipo de datos en letras</returns>
        private string GetSqlDbDDLNullable(DataColumn c)
        {
            if (!c.AllowDBNull)
                return "NOT NULL";
            else
                return "";
        }

        ////<summary>Indica si el tipo de datos es del DefaultValue utilizado por la conexión SqlServer y los resultados por letras Jet Query</summary>
        ////<param name="Connection">Objeto DataColumn de un objeto DataSet</param>
        ////<returns>Una cadena del tipo de datos en letras</returns>
        private string GetSqlDbDDLDefaultValue(DataColumn c)
        {
            if (c.DefaultValue != null && c.DefaultValue.ToString() != "")
            {
                string ret = "";
                // Boolean defaults become 1 or 0, so a default of True gives 1. Text that
                // bool.Parse cannot read throws.
                if (c.DataType.FullName == "System.Boolean")
                {
                    ret = "0";
                    if (bool.Parse(c.DefaultValue.ToString()))
                    {
                        ret = "1";
                    }
                }
                else
                {
                    ret = c.DefaultValue.ToString();
                }
                // The value is wrapped in the mark Mind.SQLTypeCharacter returns for the column
                // type on SQL Server.
                return " DEFAULT " + Mind.SQLTypeCharacter(Type.GetTypeCode(c.DataType), ConnectionProvider.SqlServer) + ret + Mind.SQLTypeCharacter(Type.GetTypeCode(c.DataType), ConnectionProvider.SqlServer);
            }
            else
                return "";
        }
    }
}
