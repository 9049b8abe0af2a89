/*
 * Keeps an in-memory DataTable copy of a table's query result and answers existence checks,
 * lookups and filtered selects from it instead of the database. Freshness rests on a change
 * counter stored per table name in the ___Cache table. The copy remembers the counter it was
 * loaded at in lastChange, and each lookup first compares that with the stored counter. When the
 * counter moved by exactly one and the stored row names a single insert, update or delete on an
 * integer key, only that row is patched; otherwise the whole query runs again. CacheJoin does the
 * same for a joined result, also watching the related tables' counters, and always reloads in
 * full.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Data.Common;
using System.Globalization;

namespace Once.Data
{
    /// <summary>
    /// Lookups on the key column use Rows.Find, which depends on the PrimaryKey that FillCache sets
    /// after each load.
    /// </summary>
    class Cache
    {
        protected Table table;
        protected DataTable cache;
        protected int rowsCount;
        protected string sql;
        /// <summary>
        /// Counter value from ___Cache that the in-memory copy matches; a different stored value
        /// means the copy is stale.
        /// </summary>
        internal int lastChange;
        /// <summary>
        /// Static, so every Cache and CacheJoin instance shares it and the every-tenth-call
        /// throttle in UpdateCache counts calls across all caches, not per cache.
        /// </summary>
        protected static int i = 0;
        /// <summary>
        /// Lower-cased key name, compared with the lower-cased column argument so key lookups match
        /// in any letter case.
        /// </summary>
        private string pkLowerName;
        private bool pkAutonumeric;

        /// <summary>
        /// Syncs only on every tenth call: the counter is tested before it is incremented, so a
        /// call that finds i at 0 syncs and leaves i at 1, and calls that find i at 1 to 9 return
        /// false without touching the database. A true result means the sync changed the copy.
        /// </summary>
        protected virtual bool UpdateCache()
        {
            if (i++ % 10 == 0)
            {
                if (i >= 2147483646)
                    i = 0;
                return Sincronizar();
            }
            else
                return false;
                
        }

        /// <summary>
        /// Runs the stored query and replaces the whole copy, then records its row count and sets
        /// the primary key so Rows.Find can search by key.
        /// </summary>
        protected void FillCache()
        {
            cache = table.Rc.ExecuteDataTable(sql);
            rowsCount = cache.Rows.Count;
            // A joined query may return the key under its qualified FullName rather than its plain
            // Name, so the plain name is tried first and the full name is the fallback.
            if (cache.Columns.Contains(table.GetPK().Name))
                cache.PrimaryKey = new DataColumn[] { cache.Columns[table.GetPK().Name] };
            else
                cache.PrimaryKey = new DataColumn[] { cache.Columns[table.GetPK().FullName] };
        }
        
        
        /// <summary>
        /// Reads the first ___Cache row for the table: the counter, the key of the last changed row
        /// and the kind of statement that changed it. Returns false when the counter equals
        /// lastChange; otherwise it updates the copy and adopts the counter. Example: with
        /// lastChange 5 and a stored counter of 6, an Insert of key 17 on an autonumeric key
        /// fetches row 17 alone; a stored counter of 8 means several changes were missed, so the
        /// query runs again in full.
        /// </summary>
        private bool Sincronizar()
        {
            DbDataReader lbcReader = GetLastBaseChangeReader(table.Name);
            lbcReader.Read();
            int lastbasechange = lbcReader.GetInt32(0);
            string pkvalue = "";
            if (lbcReader[1] != DBNull.Value)
                pkvalue = lbcReader.GetString(1);
            // A missing statement kind counts as Batch, which rules out patching and forces a full
            // reload.
            StatementType statementType = StatementType.Batch;
            if (lbcReader[2] != DBNull.Value)
                statementType = (StatementType)lbcReader.GetByte(2);
            // The reader is closed before the row queries below are issued through the same Rc.
            lbcReader.Close();

            if (lastChange != lastbasechange)
            {
                // Patching happens only when exactly one change occurred since the copy was loaded
                // and it names one row by an autonumeric key whose text parses as an integer;
                // anything else takes the full reload below.
                if (lastChange == lastbasechange - 1
                    && statementType != StatementType.Batch && pkvalue != ""
                    && pkAutonumeric && IsIntegerKey(pkvalue))
                {
                    Field pk = table.GetPK();
                   
                    if (statementType == StatementType.Insert)
                    {
                        // The key text goes between the key type's quote characters to form the
                        // WHERE clause that reads back just the changed row.
                        DataTable row = table.Rc.ExecuteDataTable("SELECT * FROM " + this.table.Name + " WHERE " +
                                                                   pk.Name + " " + pk.SQLTypeOperator(false) + " " +
                                                                   pk.SQLTypeCharacter() + pkvalue + pk.SQLTypeCharacter());
                        cache.ImportRow(row.Rows[0]);
                    }
                    else if (statementType == StatementType.Update)
                    {
                        // An update drops the cached row and imports the freshly read one, so
                        // every column takes its new value.
                        cache.Rows.Remove(cache.Select(pk.Name + pk.SQLTypeOperator(false) + " " +
                                                                pk.SQLTypeCharacter() + pkvalue + pk.SQLTypeCharacter())[0]);
                        DataTable row = table.Rc.ExecuteDataTable("SELECT * FROM " + this.table.Name + " WHERE " +
                                                                    pk.Name + " " + pk.SQLTypeOperator(false) + " " +
                                                                    pk.SQLTypeCharacter() + pkvalue + pk.SQLTypeCharacter());
                        cache.ImportRow(row.Rows[0]);
                    }
                    else if (statementType == StatementType.Delete)
                    {
                        // A delete only needs the cached row removed; nothing is read from the
                        // database.
                        cache.Rows.Remove(cache.Select(pk.Name + pk.SQLTypeOperator(false) + " " +
                                                                pk.SQLTypeCharacter() + pkvalue + pk.SQLTypeCharacter())[0]);
                    }

                    lastChange = lastbasechange;
                    return true;
                }
                else
                {
                    // Several missed changes, a batch statement or a non-integer key: the query
                    // runs again and the copy is replaced.
                    FillCache();
                    lastChange = lastbasechange;
                    return true;
                }
                
            }
            else
                return false;

        }

        
       

        internal int GetLastBaseChange(string table)
        {
            return (int)this.table.Rc.ExecuteScalar("SELECT LastChange FROM ___Cache WHERE TableName = '" + EscapeLiteral(table) + "'");
        }

        internal DbDataReader GetLastBaseChangeReader(string table)
        {
            return this.table.Rc.ExecuteReader("SELECT LastChange, PkValue, SqlStatement FROM ___Cache WHERE TableName = '" + EscapeLiteral(table) + "'");
        }

        /// <summary>
        /// Doubles single quotes so a value stays inside the quoted literal of a SQL or filter
        /// expression, e.g. O'Neil becomes O''Neil; null passes through.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// True when the text parses as a 64-bit integer under invariant culture, allowing a sign
        /// and surrounding white space: "42" and " -7 " pass, "4.2" and "A1" do not.
        /// </summary>
        private static bool IsIntegerKey(string value)
        {
            long number;
            return long.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out number);
        }

        internal Cache(Table table, string sql)
        {
            this.table = table;
            this.sql = sql;
            // The counter is read before and after the copy is loaded, and the load repeats until
            // both readings agree, so the copy matches the counter it is stored with.
            int before;
            do
            {
                before = GetLastBaseChange(this.table.Name);
                FillCache();
                lastChange = GetLastBaseChange(this.table.Name);
            } while (lastChange != before);
            // Key facts are read once here and reused by later syncs and lookups.
            pkLowerName = this.table.GetPK().Name.ToLower();
            pkAutonumeric = this.table.GetPK().IsAutonumeric;
        }

        internal int RowsCount()
        {
            // Rows.Count is re-read after every sync, so changes patched by other calls are counted.
            Sincronizar();
            rowsCount = cache.Rows.Count;
            return rowsCount;
        }

        internal bool Exists(string column, object value, WildcardTypes wildcard, bool ignoreCase)
        {
            Sincronizar();
            DataRow row;

            // A key column is matched through the primary-key index with the raw value, so
            // wildcard and ignoreCase have no effect on it.
            if (column.ToLower() == pkLowerName)
            {
                row = cache.Rows.Find(value);
                if (row != null)
                    return true;
                else
                    return false;
            }
            else
            {
                // Other columns are filtered with a DataTable expression made of name, comparison
                // operator, quote character, the value with the wildcard appended and quotes
                // doubled, then the quote character; the operator and quote character come from
                // the field's type.
                string val = EscapeLiteral(table.Mind.AppendWildCardCharacter(value, wildcard));
                Field field = table[column];
                if (cache.Select(field.Name + field.SQLTypeOperator(ignoreCase) + field.SQLTypeCharacter() + val + field.SQLTypeCharacter()).Length > 0)
                    return true;
                else
                    return false;
            }
        }

        internal DataRow Find(string column, object value, WildcardTypes wildcard, bool ignoreCase)
        {
            Sincronizar();

            if (column.ToLower() == pkLowerName)
            {
                return cache.Rows.Find(value);
            }
            else
            {
                string val = EscapeLiteral(table.Mind.AppendWildCardCharacter(value, wildcard));
                Field field = table[column];
                // The second argument sorts matches by the searched column, so with several
                // matches the one that sorts first is returned.
                DataRow[] rows = cache.Select(field.Name + field.SQLTypeOperator(ignoreCase) + field.SQLTypeCharacter() + val + field.SQLTypeCharacter(),column );
                if (rows.Length > 0)
                    return rows[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// Same search as the DataRow overload, but returns only the returnColumn value of the
        /// match, or null when nothing matched.
        /// </summary>
        internal object Find(string column, object value, WildcardTypes wildcard, bool ignoreCase, string returnColumn)
        {
            Sincronizar();
            
            if (column.ToLower() == pkLowerName)
            {
                DataRow row = cache.Rows.Find(value);
                if (row != null)
                    return row[returnColumn];
                else
                    return null;
            }
            else
            {
                string val = EscapeLiteral(table.Mind.AppendWildCardCharacter(value, wildcard));
                Field field = table[column];
                DataRow[] rows = cache.Select(field.Name + field.SQLTypeOperator(ignoreCase) + field.SQLTypeCharacter() + val + field.SQLTypeCharacter(), column);
                if (rows.Length > 0)
                    return rows[0][returnColumn];
                else
                    return null;
            }
        }

        internal DataTable Select(string fieldsList, string filterExpression, string orderBy)
        {
            Sincronizar();
            // Filter and sort are set on the copy's DefaultView and remain set on it after the
            // call.
            cache.DefaultView.RowFilter = filterExpression;
            cache.DefaultView.Sort = orderBy;
            // make para remover corchetes
            fieldsList = fieldsList.Replace("[", "");
            fieldsList = fieldsList.Replace("]", "");
            // Brackets are stripped and the list is split on commas, e.g. "[Id],[Name]" gives Id
            // and Name; ToTable(false, ...) keeps duplicate rows and only those columns.
            string[] fields = fieldsList.Split(new char[] { ',' });
            return cache.DefaultView.ToTable(false, fields);
        }
    }

    /// <summary>
    /// Cache for a query that joins the table with related tables, where a change to any of them
    /// makes the copy stale. Lookups take qualified table.column names and compare the key with its
    /// FullName.
    /// </summary>
    class CacheJoin : Cache
    {
        private string pkLowerNameFull;
        List<TablasRelacionadas> tablasRelacionadas = new List<TablasRelacionadas>();

        internal CacheJoin(Table table, string sql)
            : base(table, sql)
        {
            // Related tables come from Rc, the main table is dropped from the list, and each
            // remaining table's current counter is recorded as its starting point.
            List<Table> relatedTables = this.table.Rc.GetTables(this.table.Name, true, 0);
            relatedTables.Remove(this.table);

            foreach (Table t in relatedTables)
            {
                tablasRelacionadas.Add(new TablasRelacionadas(t.Name, GetLastBaseChange(t.Name)));
            }
            pkLowerNameFull = this.table.GetPK().FullName.ToLower();
        }


        /// <summary>
        /// Same throttle as the base, but it calls this class's sync, which also watches the
        /// related tables.
        /// </summary>
        protected override bool UpdateCache()
        {
            if (i++ % 10 == 0)
            {
                if (i >= 2147483646)
                    i = 0;
                return Sincronizar();
            }
            else
                return false;
        }

        /// <summary>
        /// Hides the base sync for calls made inside this class; the inherited Exists, Find and
        /// Select still use the base one. Any change means a full reload here, never a single-row
        /// patch. A main-table change is checked first and leaves the related counters as they are;
        /// otherwise the related tables are checked in order. The first one whose counter grew
        /// triggers the reload and advances only its own counter, so other changed tables are
        /// picked up on later calls.
        /// </summary>
        private bool Sincronizar()
        {

            int lastBaseChange = GetLastBaseChange(table.Name);

            if (lastBaseChange > lastChange)
            {
                FillCache();
                lastChange = lastBaseChange;
                return true;
            }
            else
            {
                foreach (TablasRelacionadas tabla in tablasRelacionadas)
                {
                    lastBaseChange = GetLastBaseChange(tabla.tabla);
                    if (lastBaseChange > tabla.ultimoCambio)
                    {
                        FillCache();
                        tabla.ultimoCambio = lastBaseChange;

                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Pairs a related table's name with the counter value the copy last reflected for it.
        /// </summary>
        private class TablasRelacionadas
        {

            internal TablasRelacionadas(string tabla, int ultimoCambio)
            {
                this.tabla = tabla;
                this.ultimoCambio = ultimoCambio;
            }

            internal string tabla;
            internal int ultimoCambio;
        }

        private static string EscapeLiteral(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        internal bool ExistsJoin(string columnfullName, object value, WildcardTypes wildcard, bool ignoreCase)
        {
            Sincronizar();
            DataRow row;

            if (columnfullName.ToLower() == pkLowerNameFull)
            {
                row = cache.Rows.Find(value);
                if (row != null)
                    return true;
                else
                    return false;
            }
            else
            {
                // Splits on '.' into table and column, e.g. "Orders.Total" gives Orders and Total,
                // to find the Field whose type supplies the operator and quote character; the
                // filter itself uses the full qualified name as the column.
                string[] tableandcolumn = columnfullName.Split(new char[] { '.' });
                
                string val = EscapeLiteral(table.Mind.AppendWildCardCharacter(value, wildcard));
                Field field = table.Rc.Tables[tableandcolumn[0]].Fields[tableandcolumn[1]];
                if (cache.Select(columnfullName + field.SQLTypeOperator(ignoreCase) + field.SQLTypeCharacter() + val + field.SQLTypeCharacter()).Length > 0)
                    return true;
                else
                    return false;
            }
        }

        internal DataRow FindJoin(string columnfullName, object value, WildcardTypes wildcard, bool ignoreCase)
        {
            Sincronizar();

            if (columnfullName.ToLower() == pkLowerNameFull)
            {
                return cache.Rows.Find(value);
            }
            else
            {
                string[] tableandcolumn = columnfullName.Split(new char[] { '.' });

                string val = EscapeLiteral(table.Mind.AppendWildCardCharacter(value, wildcard));
                Field field = table.Rc.Tables[tableandcolumn[0]].Fields[tableandcolumn[1]];
                // Unlike Find, matches are not sorted, so the first row in the copy's own order is
                // returned.
                DataRow[] rows = cache.Select(columnfullName + field.SQLTypeOperator(ignoreCase) + field.SQLTypeCharacter() + val + field.SQLTypeCharacter());
                if (rows.Length > 0)
                    return rows[0];
                else
                    return null;
            }
        }

        /// <summary>
        /// Returns every column of the filtered, sorted view; filter and sort stay set on the
        /// shared DefaultView.
        /// </summary>
        internal DataTable SelectJoin(string filterExpression, string orderBy)
        {
            Sincronizar();
            cache.DefaultView.RowFilter = filterExpression;
            cache.DefaultView.Sort = orderBy;
            return cache.DefaultView.ToTable();
        }
    }
}
