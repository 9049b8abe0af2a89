// Stand-in for Jet's catalogue and DDL behind System.Data.OleDb.OleDbConnection: Jet column types
// are kept as SQLite declared types, and the primary keys, relationships and CHECK constraints that
// SQLite cannot add to an existing table are kept in the hidden table MSysJet and enforced by
// triggers. GetSchema and GetOleDbSchemaTable answer from both.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Linq;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed partial class OleDbConnection
    {
        /// <summary>Rows: Kind (PK, FK, CHK), Name, TableName, Cols, RefTable, RefCols, Rule (FK: update/delete rule; CHK: clause).</summary>
        const string Catalog = "MSysJet";

        internal sealed class JetColumn
        {
            public string Name, Decl, Default;
            public bool NotNull, Counter;
        }

        readonly Dictionary<string, List<JetColumn>> columns = new Dictionary<string, List<JetColumn>>(StringComparer.OrdinalIgnoreCase);
        List<string[]> catalog;

        void ClearCache()
        {
            columns.Clear();
            catalog = null;
        }

        List<string> TableNames()
        {
            return Rows("SELECT name FROM sqlite_master WHERE type = 'table' AND substr(name, 1, 7) <> 'sqlite_' AND name <> '" + Catalog + "' ORDER BY name").ConvertAll(r => (string)r[0]);
        }

        List<JetColumn> Columns(string table)
        {
            List<JetColumn> l;
            if (!columns.TryGetValue(table, out l))
                columns[table] = l = Rows("PRAGMA table_info(" + Br(table) + ")").ConvertAll(r => new JetColumn {
                    Name = (string)r[1], Decl = ((string)r[2]).ToUpperInvariant(), NotNull = Convert.ToInt64(r[3]) != 0, Default = r[4] as string,
                    Counter = Convert.ToInt64(r[5]) == 1 && Same((string)r[2], "INTEGER") });
            return l;
        }

        List<string[]> Cat()
        {
            return catalog ?? (catalog = Rows("SELECT Kind, Name, TableName, Cols, RefTable, RefCols, Rule FROM " + Catalog).ConvertAll(r => Array.ConvertAll(r, v => v as string)));
        }

        IEnumerable<string[]> Cat(string kind) { return Cat().Where(r => r[0] == kind); }

        IEnumerable<string> PrimaryKey(string table)
        {
            return Cat("PK").Where(r => Same(r[2], table)).SelectMany(r => r[3].Split(','));
        }

        void CatalogAdd(params object[] row)
        {
            Exec("INSERT INTO " + Catalog + " VALUES (@p0, @p1, @p2, @p3, @p4, @p5, @p6)", row);
            catalog = null;
        }

        public override DataTable GetSchema(string collectionName) { return GetSchema(collectionName, null); }

        /// <summary>The "Tables", "Columns" and "Indexes" collections, as Jet reports them.</summary>
        public override DataTable GetSchema(string collectionName, string[] restrictionValues)
        {
            string name = restrictionValues != null && restrictionValues.Length > 2 ? restrictionValues[2] : null;
            string type = restrictionValues != null && restrictionValues.Length > 3 ? restrictionValues[3] : null;
            List<string> tables = TableNames().FindAll(x => name == null || Same(x, name));
            DataTable t;
            switch ((collectionName ?? "").ToUpperInvariant())
            {
                case "TABLES":
                    // Only user tables are listed, with these three columns. OleDbConnection's
                    // Tables collection also has TABLE_CATALOG, TABLE_SCHEMA, TABLE_GUID,
                    // DATE_CREATED and DATE_MODIFIED, and it reports Jet's system tables and saved
                    // queries with their own TABLE_TYPE values.
                    t = Table("TABLE_NAME,TABLE_TYPE,DESCRIPTION");
                    if (type == null || type == "TABLE")
                        foreach (string n in tables) t.Rows.Add(n, "TABLE", DBNull.Value);
                    return t;
                case "COLUMNS":
                    // This collection has no DATA_TYPE, CHARACTER_MAXIMUM_LENGTH or
                    // NUMERIC_PRECISION columns, which OleDbConnection does report, so a caller
                    // cannot read column types from it here.
                    t = Table("TABLE_NAME,COLUMN_NAME,ORDINAL_POSITION:long,COLUMN_HASDEFAULT:bool,COLUMN_DEFAULT,IS_NULLABLE:bool,DESCRIPTION");
                    foreach (string n in tables)
                    {
                        List<JetColumn> cols = Columns(n);
                        for (int i = 0; i < cols.Count; i++)
                            if (type == null || Same(type, cols[i].Name))
                                t.Rows.Add(n, cols[i].Name, (long)i + 1, cols[i].Default != null, (object)cols[i].Default ?? DBNull.Value,
                                    !(cols[i].NotNull || cols[i].Counter || cols[i].Decl == "BIT"), DBNull.Value);
                    }
                    return t;
                case "INDEXES":
                    t = Table("TABLE_NAME,INDEX_NAME,PRIMARY_KEY:bool,UNIQUE:bool,COLUMN_NAME,ORDINAL_POSITION:long");
                    // Index restrictions are ignored here and every table is read, whereas
                    // OleDbConnection filters the Indexes collection by the restrictions it is
                    // given.
                    foreach (string n in TableNames())
                        foreach (object[] ix in Rows("PRAGMA index_list(" + Br(n) + ")"))
                        {
                            string index = (string)ix[1];
                            if (index.StartsWith("sqlite_", StringComparison.Ordinal)) continue;
                            bool pk = Cat("PK").Any(p => Same(p[1], index) && Same(p[2], n));
                            foreach (object[] ic in Rows("PRAGMA index_info(" + Br(index) + ")"))
                                t.Rows.Add(n, index, pk, Convert.ToInt64(ix[2]) != 0, ic[2], Convert.ToInt64(ic[0]) + 1);
                        }
                    return t;
            }
            throw new ArgumentException("The requested collection (" + collectionName + ") is not defined.");
        }

        /// <summary>Foreign_Keys, Check_Constraints, Primary_Keys and (none here) Procedures.</summary>
        public DataTable GetOleDbSchemaTable(Guid schema, object[] restrictions)
        {
            // This stub answers only four schema GUIDs and ignores the restrictions argument.
            // OleDbConnection also answers Tables, Columns, Indexes and others, and filters by the
            // restrictions. Procedures always comes back with no rows here, where the provider
            // lists the database's stored procedures.
            DataTable t;
            if (schema == OleDbSchemaGuid.Foreign_Keys)
            {
                // The provider's Foreign_Keys table also has catalog, schema, GUID, PROPID and
                // DEFERRABILITY columns, which this stub leaves out.
                t = Table("PK_TABLE_NAME,PK_COLUMN_NAME,FK_TABLE_NAME,FK_COLUMN_NAME,ORDINAL:long,UPDATE_RULE,DELETE_RULE,PK_NAME,FK_NAME");
                foreach (string[] f in Cat("FK"))
                {
                    string[] fc = f[3].Split(','), pc = f[5].Split(',');
                    object pk = Cat("PK").Where(p => Same(p[2], f[4])).Select(p => (object)p[1]).FirstOrDefault() ?? DBNull.Value;
                    for (int i = 0; i < fc.Length; i++)
                        t.Rows.Add(f[4], pc[i], f[2], fc[i], (long)i + 1, f[6][0] == 'C' ? "CASCADE" : "NO ACTION",
                            f[6][1] == 'C' ? "CASCADE" : f[6][1] == 'N' ? "SET NULL" : "NO ACTION", pk, f[1]);
                }
            }
            else if (schema == OleDbSchemaGuid.Check_Constraints)
            {
                t = Table("CONSTRAINT_NAME,CHECK_CLAUSE");
                foreach (string[] c in Cat("CHK")) t.Rows.Add(c[1], c[6]);
            }
            else if (schema == OleDbSchemaGuid.Primary_Keys)
            {
                t = Table("TABLE_NAME,COLUMN_NAME,ORDINAL:long,PK_NAME");
                foreach (string[] p in Cat("PK"))
                {
                    string[] pc = p[3].Split(',');
                    for (int i = 0; i < pc.Length; i++) t.Rows.Add(p[2], pc[i], (long)i + 1, p[1]);
                }
            }
            else if (schema == OleDbSchemaGuid.Procedures) t = Table("PROCEDURE_NAME,PROCEDURE_DEFINITION");
            else throw new ArgumentException("The schema " + schema + " is not supported.");
            return t;
        }

        /// <summary>Runs a schema change whole or not at all, as Jet does.</summary>
        int Atomic(Func<int> change)
        {
            Exec("SAVEPOINT jet");
            try
            {
                int n = change();
                Exec("RELEASE jet");
                return n;
            }
            catch
            {
                try
                {
                    Exec("ROLLBACK TO jet");
                    Exec("RELEASE jet");
                }
                catch (SqliteException) { }   // SQLite has already undone the whole transaction
                throw;
            }
            finally
            {
                ClearCache();
            }
        }

        void Ddl(List<JetTok> t, string sql)
        {
            if (t[0].Is("CREATE") && t[1].Is("TABLE"))
            {
                Exec("CREATE TABLE " + Br(t[2].S) + " (" + string.Join(", ", Split(t[3].Items).ConvertAll(ColumnDef)) + ")");
                Triggers(t[2].S);
            }
            else if (t[0].Is("CREATE"))
            {
                // CREATE [UNIQUE] INDEX name ON table (columns) [WITH PRIMARY]; an index already there is kept.
                int k = t[1].Is("UNIQUE") ? 2 : 1;
                string name = t[k + 1].S, table = t[k + 3].S;
                bool primary = t.Exists(x => x.Is("PRIMARY"));
                // A plain index on a table that does not exist is skipped without an error here,
                // where Jet reports that it cannot find the table.
                if (k == 1 && !primary && Columns(table).Count == 0) return;   // see AlterTable
                // An index of the same name already on the table is kept silently, while Jet
                // raises an error that the table already has an index by that name.
                if (Rows("SELECT 1 FROM sqlite_master WHERE type = 'index' AND name = @p0 COLLATE NOCASE AND tbl_name = @p1 COLLATE NOCASE", name, table).Count > 0) return;
                Exec("CREATE " + (k == 2 || primary ? "UNIQUE " : "") + "INDEX " + Br(name) + " ON " + Br(table) + " (" + JetSql.Text(t[k + 4].Items) + ")");
                if (primary) CatalogAdd("PK", name, table, string.Join(",", Names(t[k + 4].Items)), null, null, null);
            }
            else if (t[0].Is("DROP") && t[1].Is("TABLE"))
            {
                List<string> related = Related(t[2].S);
                Exec("DROP TABLE " + Br(t[2].S));
                Exec("DELETE FROM " + Catalog + " WHERE TableName = @p0 OR RefTable = @p0", t[2].S);
                ClearCache();
                foreach (string r in related) Triggers(r);
            }
            else if (t[0].Is("DROP") && t[1].Is("INDEX"))
            {
                Exec("DROP INDEX " + Br(t[2].S));
                Exec("DELETE FROM " + Catalog + " WHERE Kind = 'PK' AND Name = @p0", t[2].S);
            }
            else if (t[0].Is("ALTER") && t[1].Is("TABLE")) AlterTable(t[2].S, t, sql);
            else throw JetSql.Error("Syntax error in " + t[0].S + " statement.");
        }

        void AlterTable(string table, List<JetTok> t, string sql)
        {
            int k = t[4].Is("COLUMN") ? 5 : 4;
            if (t[3].Is("ADD") && t[4].Is("CONSTRAINT"))
            {
                string name = t[5].S;
                // A name already used by a CHECK constraint or relationship makes this return
                // without an error, while Jet rejects a duplicate constraint name.
                if (Cat().Exists(r => r[0] != "PK" && Same(r[1], name))) return;   // CreateTables issues CHK and relations again
                if (t[6].Is("CHECK"))
                {
                    // CreateTables issues every CHK and IDX of the DataSet with each table, also before
                    // their own table is made: those wait for the later issue.
                    if (Columns(table).Count == 0) return;
                    string clause = sql.Substring(t[7].Pos + 1, t[7].End - t[7].Pos - 2).Trim();
                    if (Rows("SELECT 1 FROM " + Br(table) + " WHERE NOT (" + JetSql.Rewrite(JetSql.Parse(clause)) + ") LIMIT 1").Count > 0)
                        throw JetSql.Error("Existing data in table '" + table + "' violates the validation rule '" + clause + "'.");
                    CatalogAdd("CHK", name, table, null, null, null, clause);
                    CheckTriggers(Cat().Find(r => r[0] == "CHK" && Same(r[1], name)));
                    return;
                }
                // FOREIGN KEY [NO INDEX] (columns) REFERENCES parent (columns) [ON UPDATE CASCADE] [ON DELETE CASCADE | SET NULL]
                int f = t.FindIndex(6, x => x.K == '(');
                string[] fc = Names(t[f].Items), pc = Names(t[f + 3].Items);
                string parent = t[f + 2].S, rules = string.Join(" ", t.Skip(f + 4).Select(x => x.S.ToUpperInvariant()));
                // The referenced columns are never checked for a primary key or unique index,
                // which Jet requires on the parent side of a relationship.
                if (!t[6].Is("FOREIGN") || fc.Length != pc.Length || fc.Length == 0) throw JetSql.Error("Syntax error in CONSTRAINT clause.");
                if (Rows("SELECT 1 FROM " + Br(table) + " WHERE " + Missing(Br(table) + ".", fc, parent, pc) + " LIMIT 1").Count > 0)
                    throw JetSql.Error("Data in table '" + table + "' violates referential integrity rules.");
                // No index is made on the foreign-key columns, with or without NO INDEX, while Jet
                // makes one unless NO INDEX is given.
                CatalogAdd("FK", name, table, string.Join(",", fc), parent, string.Join(",", pc),
                    (rules.Contains("UPDATE CASCADE") ? "C" : "-") + (rules.Contains("DELETE CASCADE") ? "C" : rules.Contains("DELETE SET NULL") ? "N" : "-"));
                string[] added = Cat().Find(r => r[0] == "FK" && Same(r[1], name));
                RelationTriggers(added, table);
                if (!Same(parent, table)) RelationTriggers(added, parent);
            }
            else if (t[3].Is("ADD"))
            {
                string def = ColumnDef(t.GetRange(k, t.Count - k));
                try { Exec("ALTER TABLE " + Br(table) + " ADD COLUMN " + def); }
                catch (SqliteException) when (def.Contains(" NOT NULL"))
                {
                    // SQLite adds a required column without a default only to an empty table.
                    Exec("ALTER TABLE " + Br(table) + " ADD COLUMN " + def.Replace(" NOT NULL", ""));
                }
                ClearCache();
                Triggers(table);
                if (def.StartsWith(Br(t[k].S) + " BIT")) Exec("UPDATE " + Br(table) + " SET " + Br(t[k].S) + " = " + BoolNorm(Br(t[k].S)));
            }
            else if (t[3].Is("ALTER"))
            {
                // SQLite cannot change a column: the table is made again with the new definition.
                string def = ColumnDef(t.GetRange(k, t.Count - k)), column = t[k].S;
                Restructure(table, () =>
                {
                    List<object[]> indexes = Rows("SELECT sql FROM sqlite_master WHERE type = 'index' AND tbl_name = @p0 COLLATE NOCASE AND sql IS NOT NULL", table);
                    Exec("CREATE TABLE [~TMP" + table + "] (" + string.Join(", ", Columns(table).ConvertAll(c => Same(c.Name, column) ? def : ColumnSql(c, true))) + ")");
                    Exec("INSERT INTO [~TMP" + table + "] SELECT * FROM " + Br(table));
                    Exec("DROP TABLE " + Br(table));
                    Exec("ALTER TABLE [~TMP" + table + "] RENAME TO " + Br(table));
                    foreach (object[] i in indexes) Exec((string)i[0]);
                });
            }
            else if (t[3].Is("DROP") && t[4].Is("CONSTRAINT"))
            {
                string[] r = Cat().Find(x => x[0] != "PK" && Same(x[1], t[5].S) && (Same(x[2], table) || Same(x[4], table)));
                if (r == null) throw JetSql.Error("CHECK constraint or relationship '" + t[5].S + "' does not exist.");
                Exec("DELETE FROM " + Catalog + " WHERE Kind = @p0 AND Name = @p1", r[0], r[1]);
                catalog = null;
                Triggers(r[2]);
                if (r[0] == "FK") Triggers(r[4]);
            }
            else if (t[3].Is("DROP")) Restructure(table, () => Exec("ALTER TABLE " + Br(table) + " DROP COLUMN " + Br(t[k].S)));
            else throw JetSql.Error("Syntax error in ALTER TABLE statement.");
        }

        /// <summary>SELECT * INTO target FROM source ...: a new table with the source's columns and the rows.</summary>
        int SelectInto(List<JetTok> t, int into)
        {
            string target = t[into + 1].S;
            List<JetColumn> cols = t.Count > into + 3 && t[into + 2].Is("FROM") && t[into + 3].IsName && t[1].S == "*" ? Columns(t[into + 3].S) : null;
            if (cols == null || cols.Count == 0) throw JetSql.Error("SELECT INTO is done here only as SELECT * INTO target FROM source.");
            Exec("CREATE TABLE " + Br(target) + " (" + string.Join(", ", cols.ConvertAll(c => ColumnSql(c, false))) + ")");
            t.RemoveRange(into, 2);
            int n = Exec("INSERT INTO " + Br(target) + " " + JetSql.Rewrite(t));
            ClearCache();
            Triggers(target);
            return n;
        }

        /// <summary>A Jet column definition ("[C] TEXT(50) WITH COMP NOT NULL DEFAULT 'x'") as SQLite's.</summary>
        static string ColumnDef(List<JetTok> c)
        {
            string type = c[1].S.ToUpperInvariant(), size = c.Count > 2 && c[2].K == '(' ? JetSql.Text(c[2].Items) : null, decl, dflt = null;
            bool notNull = false;
            // This loop reads only NOT NULL and DEFAULT, so column-level CONSTRAINT, PRIMARY KEY
            // and UNIQUE clauses add no key or index here, unlike in Jet.
            for (int k = 2; k < c.Count; k++)
            {
                if (c[k].Is("NOT") && k + 1 < c.Count && c[k + 1].Is("NULL")) notNull = true;
                else if (c[k].Is("DEFAULT") && k + 1 < c.Count)
                {
                    JetTok v = c[++k];
                    if (v.S == "-" && k + 1 < c.Count) dflt = "-" + c[++k].S;
                    else if (v.K == 'd') dflt = JetSql.Quote(JetSql.ParseDate(v.S).ToString(JetSql.DateFormat, Inv));
                    else dflt = v.K == '(' ? "(" + JetSql.Text(v.Items) + ")" : v.S;
                }
            }
            switch (type)
            {
                // A Counter column always becomes the table's SQLite primary key here, whereas Jet
                // makes an AutoIncrement column a primary key only when it is declared as one.
                case "COUNTER": case "AUTOINCREMENT": return Br(c[0].S) + " INTEGER PRIMARY KEY AUTOINCREMENT";
                case "BIT": case "YESNO": decl = "BIT"; notNull = false; break;  // never Null: the triggers store 0
                // SQLite stores any integer in a TINYINT or SMALLINT column, so the Byte and
                // Integer ranges that Jet enforces are not checked here.
                case "BYTE": decl = "TINYINT"; break;
                case "SHORT": case "SMALLINT": decl = "SMALLINT"; break;
                case "LONG": case "INT": case "INTEGER": decl = "LONG"; break;   // Jet's INTEGER is a long integer
                // SQLite's REAL holds eight bytes, so values keep double precision here, unlike
                // Jet's four-byte Single.
                case "SINGLE": case "REAL": decl = "REAL"; break;
                case "DOUBLE": case "FLOAT": decl = "DOUBLE"; break;
                // CURRENCY gets SQLite's numeric affinity with no scaling, so values are not held
                // to Jet Currency's four fixed decimals.
                case "CURRENCY": case "MONEY": decl = "CURRENCY"; break;
                case "DATETIME": case "DATE": decl = "DATETIME"; break;
                // SQLite does not enforce the VARCHAR size, so text longer than the size is stored
                // here, where Jet rejects text that is too large for the field.
                case "TEXT": case "STRING": case "VARCHAR": case "CHAR": decl = size != null ? "VARCHAR(" + size + ") COLLATE NOCASE" : type == "TEXT" ? "LONGTEXT COLLATE NOCASE" : "VARCHAR(255) COLLATE NOCASE"; break;
                case "MEMO": case "LONGTEXT": decl = "LONGTEXT COLLATE NOCASE"; break;
                default: throw JetSql.Error("Syntax error in field definition '" + c[0].S + " " + c[1].S + "'.");
            }
            return Br(c[0].S) + " " + decl + (notNull ? " NOT NULL" : "") + (dflt != null ? " DEFAULT " + dflt : "");
        }

        static string ColumnSql(JetColumn c, bool constraints)
        {
            if (c.Counter) return Br(c.Name) + " INTEGER PRIMARY KEY AUTOINCREMENT";
            return Br(c.Name) + " " + c.Decl + (c.Decl.StartsWith("VARCHAR", StringComparison.Ordinal) || c.Decl == "LONGTEXT" ? " COLLATE NOCASE" : "")
                + (constraints && c.NotNull ? " NOT NULL" : "") + (constraints && c.Default != null ? " DEFAULT " + c.Default : "");
        }

        static List<List<JetTok>> Split(List<JetTok> l)
        {
            List<List<JetTok>> parts = new List<List<JetTok>> { new List<JetTok>() };
            foreach (JetTok t in l)
                if (t.K == 'o' && t.S == ",") parts.Add(new List<JetTok>());
                else parts[parts.Count - 1].Add(t);
            return parts;
        }

        static string[] Names(List<JetTok> l)
        {
            return l.Where(x => x.IsName && !x.Is("ASC") && !x.Is("DESC")).Select(x => x.S).ToArray();
        }

        List<string> Related(string table)
        {
            return Cat("FK").Where(f => Same(f[2], table)).Select(f => f[4]).Concat(Cat("FK").Where(f => Same(f[4], table)).Select(f => f[2]))
                .Where(x => !Same(x, table)).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>Changes a table whose triggers (and those of its related tables) SQLite would otherwise check.</summary>
        void Restructure(string table, Action change)
        {
            List<string> all = Related(table);
            all.Add(table);
            foreach (string r in all) DropTriggers(r);
            change();
            ClearCache();
            foreach (string r in all) Triggers(r);
        }

        void DropTriggers(string table)
        {
            foreach (object[] r in Rows("SELECT name FROM sqlite_master WHERE type = 'trigger' AND tbl_name = @p0 COLLATE NOCASE AND substr(name, 1, 1) = '~'", table))
                Exec("DROP TRIGGER " + Br((string)r[0]));
        }

        static string BoolNorm(string c) { return "CASE WHEN " + c + " IS NULL OR " + c + " = 0 OR upper(" + c + ") = 'FALSE' THEN 0 ELSE -1 END"; }

        static string Missing(string row, string[] fc, string parent, string[] pc)
        {
            return string.Join(" AND ", fc.Select(c => row + Br(c) + " IS NOT NULL")) + " AND NOT EXISTS (SELECT 1 FROM " + Br(parent) + " WHERE "
                + string.Join(" AND ", pc.Select((p, i) => Br(parent) + "." + Br(p) + " = " + row + Br(fc[i]))) + ")";
        }

        void Trigger(string name, string table, string when, string condition, string body)
        {
            Exec("CREATE TRIGGER [~" + name + "] " + when + " ON " + Br(table) + (condition != null ? " WHEN " + condition : "") + " BEGIN " + body + "; END");
        }

        /// <summary>
        /// Makes again the triggers of a table: Yes/No stored as -1/0 (never Null) and dates in one text
        /// form, its CHECK constraints, and both sides of its relationships.
        /// </summary>
        void Triggers(string table)
        {
            DropTriggers(table);
            List<JetColumn> cols = Columns(table);
            if (cols.Count == 0) return;
            string t = Br(table);
            List<string> set = new List<string>(), when = new List<string>();
            foreach (JetColumn c in cols)
            {
                string n = Br(c.Name), v = "NEW." + n;
                if (c.Decl == "BIT")
                {
                    set.Add(n + " = " + BoolNorm(n));
                    when.Add("(" + v + " IS NOT 0 AND " + v + " IS NOT -1)");
                }
                else if (c.Decl == "DATETIME")
                {
                    set.Add(n + " = CASE WHEN typeof(" + n + ") IN ('integer', 'real') THEN datetime(" + n + " + 2415018.5) ELSE coalesce(datetime(" + n + "), " + n + ") END");
                    when.Add("typeof(" + v + ") IN ('integer', 'real') OR " + v + " <> datetime(" + v + ")");
                }
            }
            if (set.Count > 0)
                foreach (string ev in new[] { "INSERT", "UPDATE" })
                    Trigger("norm " + ev + " " + table, table, "AFTER " + ev, string.Join(" OR ", when), "UPDATE " + t + " SET " + string.Join(", ", set) + " WHERE rowid = NEW.rowid");
            foreach (string[] k in Cat("CHK").Where(x => Same(x[2], table))) CheckTriggers(k);
            foreach (string[] f in Cat("FK")) RelationTriggers(f, table);
        }

        void CheckTriggers(string[] k)
        {
            foreach (string ev in new[] { "INSERT", "UPDATE" })
                Trigger("chk " + ev + " " + k[1], k[2], "AFTER " + ev, null, "SELECT RAISE(ABORT, " + JetSql.Quote("One or more values are prohibited by the validation rule '" + k[6] + "' set for '" + k[2] + "'.")
                    + ") FROM " + Br(k[2]) + " WHERE rowid = NEW.rowid AND NOT (" + JetSql.Rewrite(JetSql.Parse(k[6])) + ")");
        }

        /// <summary>The triggers of a relationship that belong to the table: its child side, its parent side, or both.</summary>
        void RelationTriggers(string[] f, string table)
        {
            string[] fc = f[3].Split(','), pc = f[5].Split(',');
            if (Same(f[2], table))
            {
                string raise = "SELECT RAISE(ABORT, " + JetSql.Quote("You cannot add or change a record because a related record is required in table '" + f[4] + "'.") + ")";
                Trigger("fk insert " + f[1], table, "AFTER INSERT", Missing("NEW.", fc, f[4], pc), raise);
                Trigger("fk update " + f[1], table, "AFTER UPDATE OF " + string.Join(", ", fc.Select(Br)), Missing("NEW.", fc, f[4], pc), raise);
            }
            if (Same(f[4], table))
            {
                string child = Br(f[2]), match = string.Join(" AND ", fc.Select((c, i) => child + "." + Br(c) + " = OLD." + Br(pc[i])));
                string restrict = "SELECT RAISE(ABORT, " + JetSql.Quote("The record cannot be deleted or changed because table '" + f[2] + "' includes related records.")
                    + ") WHERE EXISTS (SELECT 1 FROM " + child + " WHERE " + match + ")";
                Trigger("fk delete " + f[1], table, "BEFORE DELETE", null, f[6][1] == 'C' ? "DELETE FROM " + child + " WHERE " + match
                    : f[6][1] == 'N' ? "UPDATE " + child + " SET " + string.Join(", ", fc.Select(c => Br(c) + " = NULL")) + " WHERE " + match : restrict);
                Trigger("fk key " + f[1], table, "AFTER UPDATE OF " + string.Join(", ", pc.Select(Br)), string.Join(" OR ", pc.Select(p => "OLD." + Br(p) + " IS NOT NEW." + Br(p))),
                    f[6][0] == 'C' ? "UPDATE " + child + " SET " + string.Join(", ", fc.Select((c, i) => Br(c) + " = NEW." + Br(pc[i]))) + " WHERE " + match : restrict);
            }
        }
    }
}
