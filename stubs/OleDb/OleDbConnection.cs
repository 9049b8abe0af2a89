// Stand-in for System.Data.OleDb.OleDbConnection (Jet/ACE), which Mono does not implement. The file
// named by "Data Source" (db.accdb) is an SQLite file, created when missing, opened through
// Mono.Data.Sqlite; each Jet statement is rewritten for SQLite (JetSql) and values come back with
// Jet's CLR types and column names. Close releases the file.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed partial class OleDbConnection : DbConnection
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        internal SqliteConnection Sqlite;
        internal OleDbTransaction Transaction;
        int lastIdentity;

        public OleDbConnection() { }
        public OleDbConnection(string connectionString) { ConnectionString = connectionString; }

        public override string ConnectionString { get; set; }
        public override string Database { get { return ""; } }
        /// <summary>
        /// This gives the SQLite library version and works while closed, where the real property
        /// gives the provider's version and throws on a closed connection.
        /// </summary>
        public override string ServerVersion { get { return SqliteConnection.SQLiteVersion; } }
        public override ConnectionState State { get { return Sqlite == null ? ConnectionState.Closed : ConnectionState.Open; } }
        public override void ChangeDatabase(string databaseName) { throw new NotSupportedException(); }

        public override string DataSource
        {
            get { return Regex.Match(ConnectionString ?? "", @"(?:^|;)\s*Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim().Trim('"'); }
        }

        public override void Open()
        {
            if (Sqlite != null) throw new InvalidOperationException("The connection was not closed.");
            string file = DataSource;
            if (file == "") throw new OleDbException("Could not find file ''.", null);
            if (System.IO.Path.DirectorySeparatorChar == '/') file = file.Replace('\\', '/');
            JetSql.RegisterFunctions();
            SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
            b.DataSource = file;
            SqliteConnection c = new SqliteConnection(b.ToString());
            try
            {
                c.Open();
                Sqlite = c;
                // Every file opened here gets this catalog table added, which holds what the
                // SQLite schema cannot carry for the Jet statements.
                Exec("CREATE TABLE IF NOT EXISTS " + Catalog + " (Kind TEXT, Name TEXT COLLATE NOCASE, TableName TEXT COLLATE NOCASE, Cols TEXT, RefTable TEXT COLLATE NOCASE, RefCols TEXT, Rule TEXT)");
            }
            catch (Exception e)
            {
                Sqlite = null;
                c.Dispose();
                throw Wrap(e);
            }
        }

        public override void Close()
        {
            if (Sqlite == null) return;
            Sqlite.Dispose();
            Sqlite = null;
            Transaction = null;
            ClearCache();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) Close();
            base.Dispose(disposing);
        }

        protected override DbTransaction BeginDbTransaction(IsolationLevel isolationLevel)
        {
            // The isolation level is ignored. A second BeginTransaction quietly replaces
            // Transaction here, where the real OleDbConnection throws on a parallel transaction.
            if (Sqlite == null) throw new InvalidOperationException("The connection is closed.");
            Transaction = new OleDbTransaction(this, Sqlite.BeginTransaction());
            return Transaction;
        }

        protected override DbCommand CreateDbCommand() { return new OleDbCommand(null, this); }

        /// <summary>
        /// Runs one Jet statement: DDL and SELECT INTO are done here, the rest is rewritten for SQLite.
        /// Gives the rows through reader[0] when a reader is asked for, and returns the affected rows.
        /// </summary>
        internal int Execute(string jet, OleDbParameterCollection parameters, CommandBehavior behavior, OleDbDataReader[] reader)
        {
            if (reader != null) reader[0] = new OleDbDataReader(new string[0], new Type[0], new List<object[]>(), null, 0);
            try
            {
                string sql = (jet ?? "").Trim().TrimEnd(';');
                if (Regex.IsMatch(sql, @"^SELECT\s+@@IDENTITY$", RegexOptions.IgnoreCase))
                {
                    if (reader != null) reader[0] = new OleDbDataReader(new[] { "Expr1000" }, new[] { typeof(int) }, new List<object[]> { new object[] { lastIdentity } }, null, -1);
                    return -1;
                }
                List<JetTok> t = JetSql.Parse(sql);
                if (t.Count == 0) throw JetSql.Error("Invalid SQL statement.");
                if (t[0].Is("CREATE") || t[0].Is("ALTER") || t[0].Is("DROP")) return Atomic(() => { Ddl(t, sql); return 0; });
                int into = t[0].Is("SELECT") ? t.FindIndex(x => x.Is("INTO")) : -1;
                if (into > 0) return Atomic(() => SelectInto(t, into));
                using (SqliteCommand c = Command(JetSql.Rewrite(t)))
                {
                    // Parameters are bound by their ParameterName, and a null Value is sent as
                    // DBNull. The real OleDb provider binds by position and ignores the names.
                    foreach (DbParameter p in parameters) c.Parameters.AddWithValue(p.ParameterName, p.Value ?? DBNull.Value);
                    int n;
                    // SELECT * FROM T (how Mind reads a table's key information) needs no column origins from SQLite.
                    string single = t.Count == 4 && t[0].Is("SELECT") && t[1].S == "*" && t[2].Is("FROM") && t[3].IsName ? t[3].S : null;
                    if (reader != null) n = (reader[0] = Read(c, behavior, single)).RecordsAffected;
                    else n = c.ExecuteNonQuery();
                    if (t[0].Is("INSERT") && n > 0 && t.Count > 2 && Columns(t[2].S).Exists(x => x.Counter))
                        lastIdentity = Convert.ToInt32(Rows("SELECT last_insert_rowid()")[0][0], Inv);
                    return n;
                }
            }
            catch (Exception e)
            {
                if (e is InvalidOperationException) throw;
                throw Wrap(e);
            }
        }

        static OleDbException Wrap(Exception e) { return e as OleDbException ?? new OleDbException(e.Message, e); }

        static bool Same(string a, string b) { return string.Equals(a, b, StringComparison.OrdinalIgnoreCase); }

        static string Br(string name) { return "[" + name + "]"; }

        SqliteCommand Command(string sql, params object[] args)
        {
            SqliteCommand c = Sqlite.CreateCommand();
            c.CommandText = sql;
            if (Transaction != null) c.Transaction = Transaction.Inner;
            for (int i = 0; i < args.Length; i++) c.Parameters.AddWithValue("@p" + i, args[i] ?? DBNull.Value);
            return c;
        }

        int Exec(string sql, params object[] args)
        {
            using (SqliteCommand c = Command(sql, args)) return c.ExecuteNonQuery();
        }

        List<object[]> Rows(string sql, params object[] args)
        {
            List<object[]> rows = new List<object[]>();
            using (SqliteCommand c = Command(sql, args))
            using (SqliteDataReader r = c.ExecuteReader())
                while (r.Read())
                {
                    object[] v = new object[r.FieldCount];
                    r.GetValues(v);
                    rows.Add(v);
                }
            return rows;
        }

        /// <summary>Reads the whole result, naming and typing the columns as Jet does.</summary>
        OleDbDataReader Read(SqliteCommand c, CommandBehavior behavior, string single)
        {
            // The whole result is read into memory before the reader is returned. Of the behavior
            // flags, only KeyInfo has any effect here, so CloseConnection, SingleRow and
            // SchemaOnly are ignored, unlike the real provider, which honours them.
            using (SqliteDataReader r = c.ExecuteReader())
            {
                int n = r.FieldCount;
                string[] names = new string[n], decl = new string[n];
                Type[] types = new Type[n];
                for (int i = 0; i < n; i++)
                {
                    names[i] = r.GetName(i);
                    decl[i] = r.GetDataTypeName(i);
                    types[i] = JetType(decl[i]);
                }
                // SQLite numbers a repeated name from a subquery "F:1"; Jet keeps "F" (and qualifies it below).
                for (int i = 0; i < n; i++)
                {
                    Match m = Regex.Match(names[i], @"^(.+):\d+$");
                    if (m.Success && names.Any(x => Same(x, m.Groups[1].Value))) names[i] = m.Groups[1].Value;
                }
                bool keyInfo = (behavior & CommandBehavior.KeyInfo) != 0;
                bool[] dup = names.Select(x => names.Count(y => Same(x, y)) > 1).ToArray();
                string[] tables = new string[n], columns = (string[])names.Clone();
                if (single != null) tables = Array.ConvertAll(tables, x => single);
                else if (keyInfo || dup.Contains(true))
                {
                    DataTable origin = r.GetSchemaTable();
                    for (int i = 0; i < n; i++)
                    {
                        tables[i] = origin.Rows[i]["BaseTableName"] as string;
                        columns[i] = origin.Rows[i]["BaseColumnName"] as string;
                    }
                }
                // Jet names a column that the result holds twice "Table.Column".
                for (int i = 0; i < n; i++)
                    if (dup[i] && !string.IsNullOrEmpty(tables[i]) && Same(columns[i], names[i])) names[i] = tables[i] + "." + names[i];
                List<object[]> rows = new List<object[]>();
                while (r.Read())
                {
                    object[] v = new object[n];
                    for (int i = 0; i < n; i++) v[i] = Value(r, i, types[i]);
                    rows.Add(v);
                }
                for (int i = 0; i < n; i++)
                    if (types[i] == null) types[i] = Infer(rows, i);
                return new OleDbDataReader(names, types, rows, SchemaTable(names, types, decl, tables, columns, keyInfo), r.RecordsAffected);
            }
        }

        /// <summary>The CLR type Jet gives a column of the declared type (see ColumnDef), or null for an expression.</summary>
        static Type JetType(string decl)
        {
            string d = (decl ?? "").ToUpperInvariant();
            if (d.IndexOf('(') > 0) d = d.Substring(0, d.IndexOf('('));
            switch (d.Trim())
            {
                case "INTEGER": case "LONG": return typeof(int);
                case "SMALLINT": return typeof(short);
                case "TINYINT": return typeof(byte);
                case "BIT": return typeof(bool);
                case "CURRENCY": return typeof(decimal);
                case "REAL": return typeof(float);
                case "DOUBLE": return typeof(double);
                case "DATETIME": return typeof(DateTime);
                case "VARCHAR": case "LONGTEXT": return typeof(string);
            }
            return null;
        }

        static object Value(SqliteDataReader r, int i, Type type)
        {
            if (r.IsDBNull(i)) return DBNull.Value;
            object v;
            try { v = r.GetValue(i); }
            catch (FormatException) { v = r.GetString(i); }
            if (type != null) return To(v, type);
            DateTime d;
            if (v is long && (long)v >= int.MinValue && (long)v <= int.MaxValue) return (int)(long)v;
            if (v is string && ((string)v).Length == JetSql.DateFormat.Length && DateTime.TryParseExact((string)v, JetSql.DateFormat, Inv, DateTimeStyles.None, out d)) return d;
            return v;
        }

        static object To(object v, Type t)
        {
            if (v is DBNull || v.GetType() == t) return v;
            try
            {
                if (t == typeof(DateTime)) { DateTime? d = JetSql.ToDate(v); return d.HasValue ? (object)d.Value : DBNull.Value; }
                bool b;
                if (t == typeof(bool)) return v is string && bool.TryParse((string)v, out b) ? b : Convert.ToDouble(v, Inv) != 0;
                return Convert.ChangeType(v, t, Inv);
            }
            catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                // A stored value that cannot be converted to the column's Jet type comes back as
                // DBNull instead of raising an error.
                return DBNull.Value;
            }
        }

        /// <summary>The type of an expression column, from its values.</summary>
        static Type Infer(List<object[]> rows, int i)
        {
            Type t = null;
            Func<Type, bool> num = x => x == typeof(int) || x == typeof(long) || x == typeof(double);
            foreach (object[] v in rows)
            {
                if (v[i] is DBNull) continue;
                Type u = v[i].GetType();
                if (t == null) t = u;
                else if (t != u) t = num(t) && num(u) ? (t == typeof(double) || u == typeof(double) ? typeof(double) : typeof(long)) : typeof(object);
            }
            if (t != null && num(t))
                foreach (object[] v in rows)
                    if (!(v[i] is DBNull)) v[i] = Convert.ChangeType(v[i], t, Inv);
            return t ?? typeof(object);
        }

        /// <summary>
        /// GetSchemaTable of a result. Keys, autonumbers, sizes and required columns are given only for
        /// CommandBehavior.KeyInfo, as OleDb does.
        /// </summary>
        DataTable SchemaTable(string[] names, Type[] types, string[] decl, string[] tables, string[] columns, bool keyInfo)
        {
            DataTable s = Table("ColumnName,ColumnOrdinal:int,ColumnSize:int,NumericPrecision:int,DataType:type,IsLong:bool,AllowDBNull:bool,IsReadOnly:bool,IsRowVersion:bool,IsUnique:bool,IsKey:bool,IsAutoIncrement:bool,BaseTableName,BaseColumnName");
            for (int i = 0; i < names.Length; i++)
            {
                string table = tables[i], column = columns[i];
                JetColumn c = keyInfo && !string.IsNullOrEmpty(table) ? Columns(table).Find(x => Same(x.Name, column)) : null;
                Type t = types[i];
                string d = (decl[i] ?? "").ToUpperInvariant();
                Match size = Regex.Match(d, @"\((\d+)\)");
                int precision = t == typeof(int) ? 10 : t == typeof(short) ? 5 : t == typeof(byte) ? 3 : t == typeof(decimal) ? 19 : t == typeof(double) ? 15 : t == typeof(float) ? 7 : 255;
                int length = size.Success ? int.Parse(size.Groups[1].Value) : d == "LONGTEXT" ? 536870910 : t == typeof(bool) || t == typeof(short) ? 2 : t == typeof(byte) ? 1 : t == typeof(int) || t == typeof(float) ? 4 : t == typeof(string) || t == typeof(object) ? 255 : 8;
                // IsReadOnly, IsRowVersion and IsUnique are always false here, for every column,
                // where the real schema table takes them from the provider.
                s.Rows.Add(names[i], i, keyInfo ? length : -1, precision, t, d == "LONGTEXT", c == null || !(c.NotNull || c.Counter || c.Decl == "BIT"), false, false, false,
                    c != null && PrimaryKey(table).Any(x => Same(x, c.Name)), c != null && c.Counter, (object)table ?? DBNull.Value, (object)column ?? DBNull.Value);
            }
            return s;
        }

        /// <summary>A DataTable with the columns "Name[:type],..." (type: int, long, bool, type; string when absent).</summary>
        static DataTable Table(string columns)
        {
            DataTable t = new DataTable();
            foreach (string c in columns.Split(','))
            {
                string[] p = c.Split(':');
                t.Columns.Add(p[0], p.Length == 1 ? typeof(string) : p[1] == "int" ? typeof(int) : p[1] == "long" ? typeof(long) : p[1] == "bool" ? typeof(bool) : typeof(Type));
            }
            return t;
        }
    }
}
