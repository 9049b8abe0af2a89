using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Globalization;

namespace Once.Data {
    /// <summary>
    /// metodos utiles para acceder a BD Access 
    /// </summary>
    public static class Access {
        #region .................. Métodos para dar formato del SQL Access .................
        /// <summary>
        /// Da formato de cadena para Access dependiendo del valor pasado por parámetro
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string GetSQLString(bool value) {
            if (value) {
                return "true";
            } else {
                return "false";
            }
        }

        /// <summary>
        /// Builds an Access literal in #month/day/year hours:minutes# form, since Jet and ACE read
        /// # literals month first whatever the culture. Seconds and fractions are dropped, so
        /// values compare at minute precision.
        /// </summary>
        public static string GetSQLString(DateTime value) {
            string HoraConMinutos = "";
            // TimeOfDay.ToString() adds ".fffffff" only when there are fractional seconds, e.g.
            // "14:05:30.5000000". The fraction is cut here, giving "14:05:30".
            int puntito = value.TimeOfDay.ToString().LastIndexOf('.');
            if (puntito != -1) {
                HoraConMinutos = value.TimeOfDay.ToString().Remove(puntito);
            } else {
                HoraConMinutos = value.TimeOfDay.ToString();
            }
            // Then the seconds are cut at the last colon, so "14:05:30" becomes "14:05".
            puntito = HoraConMinutos.LastIndexOf(':');
            if (puntito != -1) {
                HoraConMinutos = HoraConMinutos.Substring(0, puntito);
            }
            return "#" + value.Month.ToString() + @"/" + value.Day.ToString() + @"/" + value.Year.ToString() + @" " + HoraConMinutos + "#";
        }

        /// <summary>
        /// With withoutHour the literal has no time part, so Access reads it as midnight of that
        /// day.
        /// </summary>
        public static string GetSQLString(DateTime value, bool withoutHour) {
            if (withoutHour) {
                return "#" + value.Month.ToString() + @"/" + value.Day.ToString() + @"/" + value.Year.ToString() + "#";
            } else {
                return GetSQLString(value);
            }

        }

        /// <summary>
        /// ToString() follows the current culture, and the general format has no group separators,
        /// so the only possible comma is the decimal one. 1234,5 becomes 1234.5.
        /// </summary>
        public static string GetSQLString(decimal value) {
            return value.ToString().Replace(',', '.');
        }

        /// <summary>
        /// Same rule as the decimal overload.
        /// </summary>
        public static string GetSQLString(double value) {
            return value.ToString().Replace(',', '.');
        }

        /// <summary>
        /// Doubling single quotes keeps the text one literal, so O'Brien becomes 'O''Brien'. A null
        /// value throws.
        /// </summary>
        public static string GetSQLString(string value) {
            value = value.Replace("'", "''");
            value.Trim(new Char[] { '*', '%' });
            return "'" + value + "'";
        }
        #endregion

        #region .................. Compactación de la base de datos ...................
        /// <summary>
        /// Comprime la BD del connectionString dado por parámetro
        /// </summary>
        /// <param name="connectionString">cadena de conexión</param>
        public static void CompactAccess2007DB(string connectionString) {
            // Compacts into dbComp.accdb next to the original, then replaces the original with it.
            // Errors raised by DAO (Source "DAO.DbEngine") are swallowed, so a failed compaction
            // returns silently with the original untouched. Any other exception is rethrown.
            try {
                String rutaYNombreBDOri = "";
                String nombreBDComp = "";
                String nombreBDDest = "";

                // The path runs from "Data Source=" to the next ';', so a ';' must follow it. The
                // Access 2007 strings from CommonDB.GetConnectionString end with one.
                int indiceDataSource = connectionString.IndexOf("Data Source=") + "Data Source=".Length;
                int indiceAuxiliar = connectionString.IndexOf(";", indiceDataSource);
                rutaYNombreBDOri = connectionString.Substring(indiceDataSource, indiceAuxiliar - indiceDataSource);
                nombreBDComp = ".accdb";

                // The folder ends at the last backslash (or slash) of the whole connection string, so no
                // item after the path may contain one.
                indiceAuxiliar = connectionString.LastIndexOfAny(new[] { '\\', '/' }) + 1;//RECORTAR  ESA PARTE DE LA RUTA
                String rutaBD = connectionString.Substring(indiceDataSource, indiceAuxiliar - indiceDataSource);
                String pass = null;

                // Matches "Jet OLEDB:Database Password=" case-insensitively, and the value must
                // also end with ';'. DAO receives it as the ";pwd=" connect argument.
                int indicePass = connectionString.IndexOf("Database Password=", StringComparison.InvariantCultureIgnoreCase);
                if (indicePass != -1) {
                    indicePass += "Database Password=".Length;
                    int indiceFinClave = connectionString.IndexOf(';', indicePass);
                    pass = ";pwd=" + connectionString.Substring(indicePass, indiceFinClave - indicePass);
                }
                nombreBDDest = rutaBD + "dbComp" + nombreBDComp;

                // DAO's CompactDatabase fails when the destination already exists, so a leftover
                // copy is removed first.
                if (System.IO.File.Exists(nombreBDDest)) {
                    System.IO.File.Delete(nombreBDDest);
                }
                new Microsoft.Office.Interop.Access.Dao.DBEngineClass()
                    .CompactDatabase(rutaYNombreBDOri, nombreBDDest, null, null, pass);
                // The original is deleted only after compaction succeeded. If the process stops
                // between Delete and Move, only dbComp.accdb remains, and
                // VerificarCompactacionAMedias moves it back.
                System.IO.File.Delete(rutaYNombreBDOri);
                System.IO.File.Move(nombreBDDest, rutaYNombreBDOri);
            } catch (Exception exc) {
                if (exc.Source != "DAO.DbEngine") {
                    throw exc;
                }
            }
            
        }

        /// <summary>
        /// Comprime la BD del connectionString dado por parámetro (hasta v2003)
        /// </summary>
        /// <param name="connectionString">cadena de conexión</param>
        public static void CompactAccess97DB(string connectionString) {
            // Same steps as CompactAccess2007DB, through JRO, for .mdb files. Errors from the JET
            // engine are swallowed and others are rethrown.
            try {
                int inicioPath1, finPath1;
                inicioPath1 = connectionString.IndexOf(("Data Source=")) + ("Data Source=").Length;
                finPath1 = connectionString.IndexOf(";", inicioPath1);
                // Unlike the 2007 version, the path may be the last item with no ';' after it.
                if (finPath1 == -1) {
                    finPath1 = connectionString.Length;
                }

                String pathOrigen, extencion, pathTemp, connectionStringTemp,nombreTemp;
                pathOrigen = connectionString.Substring(inicioPath1, finPath1 - inicioPath1);
                extencion = ".mdb";

                int position = connectionString.LastIndexOfAny(new[] { '\\', '/' }) + 1;//RECORTAR  ESA PARTE DE LA RUTA
                String path = connectionString.Substring(inicioPath1, position - inicioPath1);
                // JRO takes source and destination as connection strings, so the destination is
                // the original string with only the path swapped, keeping provider and password.
                // E.g. "...Data Source=C:\d\a.mdb;Jet OLEDB:Database Password=p" gives "...Data
                // Source=C:\d\dbComp.mdb;Jet OLEDB:Database Password=p".
                pathTemp = connectionString.Substring(0, inicioPath1) + path + "dbComp" + extencion + connectionString.Substring(finPath1, connectionString.Length - finPath1);
                nombreTemp = path + "dbComp" + extencion;
                if (System.IO.File.Exists(nombreTemp)) {
                    System.IO.File.Delete(nombreTemp);
                }
                new JRO.JetEngineClass().CompactDatabase(connectionString, pathTemp);
                System.IO.File.Delete(pathOrigen);
                System.IO.File.Move(nombreTemp, pathOrigen);
            } catch (Exception exc) {
                if (exc.Source != "Microsoft JET Database Engine") {
                    throw exc;
                }
            }
        }

        /// <summary>
        /// Recovers from a compaction cut off between deleting the original and moving the copy, by
        /// moving a leftover dbComp.accdb back under the original name. Returns true only when that
        /// move happened. File.Move throws while the original still exists, so this succeeds only
        /// when the original is gone.
        /// </summary>
        internal static bool VerificarCompactacionAMedias(string connectionString) {

            String rutaYNombreBDOri = "";
            String nombreSoloBDComp = "";
            String nombreBDDest = "";

            int indiceDataSource = connectionString.IndexOf("Data Source=") + "Data Source=".Length;
            int indiceAuxiliar = connectionString.IndexOf(";", indiceDataSource);
            rutaYNombreBDOri = connectionString.Substring(indiceDataSource, indiceAuxiliar - indiceDataSource);
            nombreSoloBDComp = ".accdb";

            indiceAuxiliar = connectionString.LastIndexOfAny(new[] { '\\', '/' }) + 1;//RECORTAR  ESA PARTE DE LA RUTA
            String rutaBD = connectionString.Substring(indiceDataSource, indiceAuxiliar - indiceDataSource);

            nombreBDDest = rutaBD + "dbComp" + nombreSoloBDComp;

            if (System.IO.File.Exists(nombreBDDest)) {
                System.IO.File.Move(nombreBDDest, rutaYNombreBDOri);
                return true;
            }
            return false;
        }
        #endregion
    }

    /// <summary>
    /// Clase con métodos de utilidad estática para trabajar con una BD SqlServer
    /// </summary>
    public static class SqlServer {
        #region .................. Métodos static para formatear un campo antes de lanzar una query en memoria .................
        /// <summary>
        /// Written as 1 or 0 for bit columns.
        /// </summary>
        public static string GetSQLString(bool value) {
            if (value) {
                return "1";
            } else {
                return "0";
            }
        }

        /// <summary>
        /// Date part only, as yyyyMMdd, in quotes. The time of day is dropped.
        /// </summary>
        public static string GetSQLString(System.DateTime date) {
            return @"'" + date.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + @"'";
        }

        public static string GetSQLString(decimal num) {
            return num.ToString().Replace(',', '.');
        }

        public static string GetSQLString(double num) {
            return num.ToString().Replace(',', '.');
        }

        /// <summary>
        /// Same quoting as Access.GetSQLString(string).
        /// </summary>
        public static string GetSQLString(string value) {
            value = value.Replace("'", "''");
            value.Trim(new Char[] { '*', '%' });
            return "'" + value + "'";
        }
        #endregion
    }

    /// <summary>
    /// Clase con métodos comúnes para todas las BD
    /// </summary>
    public static class CommonDB {
        #region ............Métodos estaticos genéricos ..................................................
        /// <summary>
        /// Dada la ruta del fichero de la base de datos
        /// devuelve su ConnectionString (sin pass)
        /// </summary>
        /// <param name="pathToDatabaseFile"></param>
        /// <returns></returns>
        public static String GetConnectionString(String pathToDatabaseFile) {
            // Returns "" for database types this overload has no case for, so callers must check
            // for an empty result.
            Database db = Mind.GetDatabaseType(pathToDatabaseFile);
            switch (db) {
                case Database.Access2007:
                    return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + pathToDatabaseFile + ";Persist Security Info=False;";
                case Database.Access97_2003:
                    return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pathToDatabaseFile;
                case Database.SqlServerExpress_2005:
                    return @"Data Source=.\SQLEXPRESS;AttachDbFilename=" + pathToDatabaseFile + ";Integrated Security=True;User Instance=True";
                case Database.SqlServer_2012:
                    return @"Data Source=(LocalDB)\v11.0;AttachDbFilename=" + pathToDatabaseFile + ";Integrated Security=True";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Dada la ruta del fichero de la base de datos
        /// devuelve su ConnectionString(con pass)
        /// </summary>
        /// <param name="pathToDatabaseFile"></param>
        /// <param name="password"></param>
        /// <returns></returns>
        public static String GetConnectionString(String pathToDatabaseFile, string password) {
            // The password is used only for Access. The SQL Server string relies on integrated
            // security. Unhandled types return "".
            Database db = Mind.GetDatabaseType(pathToDatabaseFile);
            switch (db) {
                case Database.Access2007:
                    return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + pathToDatabaseFile + ";Jet OLEDB:Database Password=" + password + ";";
                case Database.Access97_2003:
                    return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + pathToDatabaseFile + ";Jet OLEDB:Database Password=" + password;
                case Database.SqlServerExpress_2005:
                case Database.SqlServer_2005:
                    return @"Data Source=.\SQLEXPRESS;AttachDbFilename=" + pathToDatabaseFile + ";Integrated Security=True;User Instance=True";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Devuelve la cadena de conexión vacía para cada bbdd
        /// </summary>
        /// <param name="database"></param>
        /// <returns></returns>
        public static String GetConnectionString(Database database) {
            switch (database) {
                case Database.Access2007:
                    // Placeholder sample listing two alternatives joined by " OR ", so it cannot
                    // be opened as returned.
                    return @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=|DataDirectory|\databaseName.accdb;Persist Security Info=False; OR ;Jet OLEDB:Database Password=myPassword;";
                case Database.Access97_2003:
                    return @"Provider=Microsoft.Jet.OLEDB.4.0;Data Source=|DataDirectory|\databaseName.mdb;Jet OLEDB:Database Password=myPassword";
                case Database.SqlServerExpress_2005:
                    return @"Data Source=.\SQLEXPRESS;AttachDbFilename=|DataDirectory|\databaseName.mdf;Integrated Security=True;User Instance=True";
                case Database.SqlServer_2005:
                    return "Data Source=myServerAddress;Initial Catalog=myDataBase;User Id=myUsername;Password=myPassword;";
                case Database.MySql:
                    return "Server=myServerAddress;Database=myDataBase;Uid=myUsername;Pwd=myPassword;";
                default:
                    return "";
            }
        }

        /// <summary>
        /// For the Access types, server is the database file path and database is ignored. The SQL
        /// Express case uses neither password nor database.
        /// </summary>
        public static String GetConnectionString(Database databaseType, string server, string database, string user, string password) {
            switch (databaseType) {
                case Database.Access97_2003:
                    return "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + server + ";user id=" + user + ";Jet OLEDB:Database Password=" + password + ";";
                case Database.Access2007:
                    return "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + server + ";user id=" + user + ";Jet OLEDB:Database Password=" + password + ";";
                case Database.SqlServerExpress_2005:
                    return @"Data Source=.\SQLEXPRESS;AttachDbFilename=" + server + ";User ID=" + user + ";Connect Timeout=30;User Instance=True";
                case Database.SqlServer_2005:
                    return "Data Source=" + server + ";Initial Catalog=" + database + ";User Id=" + user + ";Password=" + password + ";";
                case Database.MySql:
                    return "Server=" + server + ";Database=" + database + ";Uid=" + user + ";Pwd=" + password + ";";
                default:
                    return "";
            }
        }

        /// <summary>
        /// abre la conexión si est en la mejo forma para ahorrar recursos
        /// </summary>
        /// <param name="db"></param>
        public static void OpenConnection(DbConnection db) {
            // Only a Closed connection is opened and any other state is left as is, so calling
            // this on an open connection does nothing.
            if ((db.State == ConnectionState.Closed)) {
                db.Open();
            }
        }

        /// <summary>
        /// Cierra la conexión si está abierta para liberar recursos
        /// </summary>
        /// <param name="db"></param>
        public static void CloseConnection(DbConnection db) {
            // Only an Open connection is closed.
            if ((db.State == ConnectionState.Open)) {
                db.Close();
            }
        }

        /// <summary>
        /// Verifica si existe tabla en la bbdd.
        /// </summary>
        /// <param name="db"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public static bool ExistsTable(DbConnection db, string table) {
            // Leaves the connection open. SqlClient reports tables as "BASE TABLE" and OleDb as
            // "TABLE", so both are accepted. Views and system tables are not. The name match is
            // case-sensitive.
            OpenConnection(db);
            DataTable dtb = db.GetSchema("tables");
            for (int R = 0; (R <= (dtb.Rows.Count - 1)); R++) {
                if (dtb.Rows[R]["TABLE_TYPE"].ToString() == "BASE TABLE" || dtb.Rows[R]["TABLE_TYPE"].ToString() == "TABLE") {
                    if (dtb.Rows[R]["TABLE_NAME"].ToString() == table) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Verifica si existe un índice con ese nombre en la bbdd.
        /// </summary>
        /// <param name="db"></param>
        /// <param name="relationName"></param>
        /// <returns></returns>
        public static bool ExistsRelation(DbConnection db, string relationName) {
            // Matches an index name from any table, case-sensitively.
            OpenConnection(db);
            DataTable dtb = db.GetSchema("Indexes");
            for (int R = 0; (R <= (dtb.Rows.Count - 1)); R++) {
                if (dtb.Rows[R]["INDEX_NAME"].ToString() == relationName) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Verifica si existe tabla en la bbdd. Es específico de un tipo de DB.
        /// </summary>
        /// <param name="db"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public static bool ExistsTable(OleDbConnection db, string table) {
            // Chosen over the DbConnection overload when the argument is typed OleDbConnection.
            // Only OleDb's "TABLE" type counts.
            OpenConnection(db);
            DataTable dtb = db.GetSchema("tables");
            for (int R = 0; (R <= (dtb.Rows.Count - 1)); R++) {
                if (dtb.Rows[R]["TABLE_TYPE"].ToString() == "TABLE" && dtb.Rows[R]["TABLE_NAME"].ToString() == table) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Verifica si existe tabla en la bbdd. Es específico de un tipo de DB.
        /// </summary>
        /// <param name="db"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public static bool ExistsTable(SqlConnection db, string table) {
            throw new Exception("no implementado");
        }

        /// <summary>
        /// Verifica si existe campo en la bbdd.
        /// </summary>
        /// <param name="db"></param>
        /// <param name="table"></param>
        /// <param name="field"></param>
        /// <returns></returns>
        public static bool ExistsField(DbConnection db, string table, String field) {
            // Table and column names are matched case-sensitively, and the connection stays open.
            OpenConnection(db);
            DataTable dtb = db.GetSchema("Columns");
            for (int R = 0; (R <= (dtb.Rows.Count - 1)); R++) {
                if (dtb.Rows[R]["TABLE_NAME"].ToString() == table && dtb.Rows[R]["COLUMN_NAME"].ToString() == field) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Devuelve la cantidad de registros en la tabla
        /// </summary>
        /// <param name="db"></param>
        /// <param name="table"></param>
        /// <returns></returns>
        public static int GetRowsNumber(DbConnection db, string table) {
            // The table name goes in verbatim, so names that need brackets must be passed
            // bracketed. Parsing the scalar's text accepts whichever integer type the provider
            // returns.
            OpenConnection(db);
            DbCommand dbc = db.CreateCommand();
            dbc.CommandText = "SELECT Count(*) FROM " + table;
            return int.Parse(dbc.ExecuteScalar().ToString());
        }

        /// <summary>
        /// Ejecuta una sentencia sql y devuelve el número de filas afectadas
        /// </summary>
        /// <param name="db"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static int ExecuteNonQuery(DbConnection db, string sql) {
            // Opens the connection unless it is already Open and leaves it open. Returns the
            // affected-row count reported by the provider.
            if (db.State != ConnectionState.Open) {
                db.Open();
            }
            DbCommand comando = db.CreateCommand();
            comando.CommandText = sql;
            return comando.ExecuteNonQuery();
        }

        /// <summary>
        /// Ejecuta una sentencia sql y devuelve el primer valor del primer campo
        /// </summary>
        /// <param name="db"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static object ExecuteScalar(DbConnection db, string sql) {
            if (db.State != ConnectionState.Open) {
                db.Open();
            }
            DbCommand comando = db.CreateCommand();
            comando.CommandText = sql;
            // Returns null when the query gives no rows and DBNull.Value when the first column is
            // null.
            return comando.ExecuteScalar();
        }

        /// <summary>
        /// Ejecuta una sentencia sql y devuelve el resultado en forma de datatable
        /// </summary>
        /// <param name="db"></param>
        /// <param name="sql"></param>
        /// <returns></returns>
        public static System.Data.DataTable ExecuteDataTable(DbConnection db, string sql) {
            if (db.State != ConnectionState.Open) {
                db.Open();
            }
            DbCommand comando = db.CreateCommand();
            comando.CommandText = sql;
            DbDataReader dr = comando.ExecuteReader();
            DataTable dt = new DataTable();
            dt.Load(dr);
            return dt;
        }

        /// <summary>
        /// Inserta una fila en una bbdd XML
        /// </summary>
        /// <param name="pathToXML"></param>
        /// <param name="data"></param>
        public static void AddRowXML(String pathToXML, DataRow data) {
            // Inserts the row as an element just before the root's closing tag by rewriting the
            // file's tail. The file must end with that tag, because the last '/' found scanning
            // backwards is taken as its start. Errors are shown to the user, not thrown.
            try {
                System.IO.FileStream fs = System.IO.File.Open(pathToXML, System.IO.FileMode.Open);
                Byte[] byt = new byte[1];
                long pos = 0;
                fs.Position = fs.Length - 1;
                // Walks back one byte at a time. A '/' byte is always the ASCII character in
                // UTF-8, never part of a multi-byte sequence. After reading the byte at p the
                // position is p + 1, so pos = p - 1 lands on the '<' of the closing tag. If no '/'
                // is found, pos stays 0 and the row is written at the file start.
                while (pos == 0 && fs.Position > 0) {
                    fs.Read(byt, 0, 1);
                    if (System.Text.Encoding.UTF8.GetString(byt) == "/") {
                        pos = fs.Position - 2;
                    }
                    fs.Position -= 2;
                }
                // The tail from pos to the end (e.g. "</Data>\r\n") is saved, overwritten by the
                // new row, then written back after it.
                byte[] arrayficheroaux = new byte[fs.Length - pos];
                fs.Read(arrayficheroaux, 0, (int)(fs.Length - pos));
                fs.Position = pos;
                byt = System.Text.Encoding.UTF8.GetBytes("<" + data.Table.TableName + ">\r\n");
                fs.Write(byt, 0, byt.Length);
                foreach (DataColumn col in data.Table.Columns) {
                    // Null columns are omitted. Values are XML-escaped, but table and column names
                    // become element names unchanged.
                    if (data[col.ColumnName] != DBNull.Value) {
                        byt = System.Text.Encoding.UTF8.GetBytes("<" + col.ColumnName + ">" + System.Security.SecurityElement.Escape(data[col.ColumnName].ToString()) + "</" + col.ColumnName + ">\r\n");
                        fs.Write(byt, 0, byt.Length);
                    }
                }
                byt = System.Text.Encoding.UTF8.GetBytes("</" + data.Table.TableName + ">\r\n");
                fs.Write(byt, 0, byt.Length);
                fs.Write(arrayficheroaux, 0, arrayficheroaux.Length);
                fs.Flush();
                fs.Close();
            } catch (Exception xc) {
                Lib.DisplayMessages.Error(xc.Message + " -- " + xc.Source);
            }
        }
        #endregion

        #region .................. Métodos genéricos de generación de sentencias SQL  .................
        /// <summary>
        /// devuelve una sql de una consulta con todos los registros de una consulta
        /// </summary>
        /// <param name="tabla"></param>
        /// <returns></returns>
        public static string SelectAll(string tabla) {
            // Table and order field are inserted verbatim.
            return string.Format("SELECT * FROM {0}", tabla);
        }

        /// <summary>
        /// devuelve una sql de una consulta con todos los registros ordenados por un determinado campo
        /// </summary>
        /// <param name="tabla"></param>
        /// <param name="campoOrden"></param>
        /// <param name="asc"></param>
        /// <returns></returns>
        public static string SelectAll(string tabla, string campoOrden, Boolean asc) {
            if (asc) {
                return string.Format("SELECT * FROM {0} ORDER BY {1} ASC", tabla, campoOrden);
            } else {
                return string.Format("SELECT * FROM {0} ORDER BY {1} DESC", tabla, campoOrden);
            }
        }

        /// <summary>
        /// Verifica si queries Update tienen where, ya sea por control de seguridad o por rendimiento del SQL
        /// </summary>
        /// <param name="sql"></param>
        /// <returns>true si está correcto</returns>
        public static bool Verify(string sql) {
            // Only statements starting with one of these keywords pass, so leading whitespace
            // fails the check.
            if (!sql.StartsWith("INSERT", StringComparison.InvariantCultureIgnoreCase) &&
                !sql.StartsWith("UPDATE", StringComparison.InvariantCultureIgnoreCase) &&
                !sql.StartsWith("DELETE", StringComparison.InvariantCultureIgnoreCase) &&
                    !sql.StartsWith("SELECT", StringComparison.InvariantCultureIgnoreCase)) {
                return false;
            }
            // Only UPDATE needs a WHERE, which may appear anywhere in the text, even inside a
            // literal. DELETE passes without one.
            if (sql.StartsWith("UPDATE", StringComparison.InvariantCultureIgnoreCase)) {
                if (sql.IndexOf("WHERE", StringComparison.InvariantCultureIgnoreCase) == -1) {
                    return false;
                }
            }
            return true;
        }
        #endregion

        #region .................. Métodos genéricos para formatear un campo antes de lanzar una query en memoria .................
        /// <summary>
        /// Same culture rule as Access.GetSQLString(decimal).
        /// </summary>
        public static string GetSQLNumber(decimal value) {
            return value.ToString().Replace(',', '.');
        }

        /// <summary>
        /// Every comma becomes a dot, so the text may hold a decimal comma but no group separators.
        /// </summary>
        public static string GetSQLNumber(string value) {
            return value.Replace(',', '.');
        }
        #endregion
    }
}
