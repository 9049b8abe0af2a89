// Stand-in for System.Data.OleDb.OleDbCommand, OleDbParameter(Collection), OleDbTransaction,
// OleDbException, OleDbType and OleDbSchemaGuid: the members the program calls, working through
// OleDbConnection on the SQLite file that stands in for the Access database.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;
using Mono.Data.Sqlite;

namespace System.Data.OleDb
{
    public sealed class OleDbCommand : DbCommand
    {
        OleDbConnection connection;
        OleDbTransaction transaction;
        readonly OleDbParameterCollection parameters = new OleDbParameterCollection();

        public OleDbCommand() { }
        public OleDbCommand(string commandText, OleDbConnection connection) { CommandText = commandText; this.connection = connection; }

        public override string CommandText { get; set; }
        public override int CommandTimeout { get; set; }
        public override CommandType CommandType { get; set; }
        public override bool DesignTimeVisible { get; set; }
        public override UpdateRowSource UpdatedRowSource { get; set; }
        protected override DbConnection DbConnection { get { return connection; } set { connection = (OleDbConnection)value; } }
        protected override DbParameterCollection DbParameterCollection { get { return parameters; } }
        protected override DbTransaction DbTransaction { get { return transaction; } set { transaction = (OleDbTransaction)value; } }
        /// <summary>
        /// Cancel and Prepare do nothing here; the real OleDbCommand passes both to the OLE DB
        /// provider, and its Prepare throws when the connection is not open.
        /// </summary>
        public override void Cancel() { }
        public override void Prepare() { }
        protected override DbParameter CreateDbParameter() { return new OleDbParameter(); }

        public override int ExecuteNonQuery() { return Connection().Execute(CommandText, parameters, CommandBehavior.Default, null); }

        public override object ExecuteScalar()
        {
            OleDbDataReader r = (OleDbDataReader)ExecuteDbDataReader(CommandBehavior.Default);
            return r.Read() && r.FieldCount > 0 ? r.GetValue(0) : null;
        }

        protected override DbDataReader ExecuteDbDataReader(CommandBehavior behavior)
        {
            OleDbDataReader[] r = new OleDbDataReader[1];
            Connection().Execute(CommandText, parameters, behavior, r);
            return r[0];
        }

        OleDbConnection Connection()
        {
            // This message names ExecuteReader for every call; the real class names the method
            // that was called, such as ExecuteNonQuery.
            if (connection == null || connection.State != ConnectionState.Open)
                throw new InvalidOperationException("ExecuteReader requires an open and available Connection.");
            return connection;
        }
    }

    public sealed class OleDbParameter : DbParameter
    {
        public OleDbParameter() { }
        /// <summary>
        /// DbType keeps its default here; the real OleDbParameter infers its OleDbType and DbType
        /// from the value it is given.
        /// </summary>
        public OleDbParameter(string name, object value) { ParameterName = name; Value = value; }

        public override DbType DbType { get; set; }
        public override ParameterDirection Direction { get; set; }
        public override bool IsNullable { get; set; }
        public override string ParameterName { get; set; }
        public override int Size { get; set; }
        public override string SourceColumn { get; set; }
        public override bool SourceColumnNullMapping { get; set; }
        public override DataRowVersion SourceVersion { get; set; }
        public override object Value { get; set; }
        public override void ResetDbType() { }
    }

    public sealed class OleDbParameterCollection : DbParameterCollection
    {
        readonly List<DbParameter> items = new List<DbParameter>();

        public override int Count { get { return items.Count; } }
        public override object SyncRoot { get { return items; } }
        public override int Add(object value) { items.Add((DbParameter)value); return items.Count - 1; }
        public override void AddRange(Array values) { foreach (object v in values) Add(v); }
        public override void Clear() { items.Clear(); }
        public override bool Contains(object value) { return items.Contains((DbParameter)value); }
        public override bool Contains(string value) { return IndexOf(value) >= 0; }
        public override void CopyTo(Array array, int index) { ((ICollection)items).CopyTo(array, index); }
        public override IEnumerator GetEnumerator() { return items.GetEnumerator(); }
        public override int IndexOf(object value) { return items.IndexOf((DbParameter)value); }
        /// <summary>
        /// The match here is exact and case-sensitive, where the real collection falls back to a
        /// case-insensitive match. An unknown name then gives -1, so the by-name members below
        /// throw ArgumentOutOfRangeException instead of the real class's IndexOutOfRangeException.
        /// </summary>
        public override int IndexOf(string name) { return items.FindIndex(p => p.ParameterName == name); }
        public override void Insert(int index, object value) { items.Insert(index, (DbParameter)value); }
        public override void Remove(object value) { items.Remove((DbParameter)value); }
        public override void RemoveAt(int index) { items.RemoveAt(index); }
        public override void RemoveAt(string name) { items.RemoveAt(IndexOf(name)); }
        protected override DbParameter GetParameter(int index) { return items[index]; }
        protected override DbParameter GetParameter(string name) { return items[IndexOf(name)]; }
        protected override void SetParameter(int index, DbParameter value) { items[index] = value; }
        protected override void SetParameter(string name, DbParameter value) { items[IndexOf(name)] = value; }
    }

    public sealed class OleDbTransaction : DbTransaction
    {
        OleDbConnection connection;
        internal readonly SqliteTransaction Inner;

        internal OleDbTransaction(OleDbConnection connection, SqliteTransaction inner) { this.connection = connection; Inner = inner; }

        protected override DbConnection DbConnection { get { return connection; } }
        /// <summary>
        /// The level is always ReadCommitted here, whatever level was asked for, where the real
        /// transaction reports the level it began with.
        /// </summary>
        public override IsolationLevel IsolationLevel { get { return IsolationLevel.ReadCommitted; } }
        public override void Commit() { Inner.Commit(); End(); }
        public override void Rollback() { Inner.Rollback(); End(); }

        void End()
        {
            if (connection != null && connection.Transaction == this) connection.Transaction = null;
            connection = null;
        }
    }

    // The type GUID of the framework's OleDbException, which RuntimeConnection.ExecuteNonQuery checks.
    [Runtime.InteropServices.Guid("7d375f63-68c8-3955-8a75-a69ee8e96a8d")]
    public sealed class OleDbException : DbException
    {
        internal OleDbException(string message, Exception inner) : base(message, inner) { }
    }

    /// <summary>The names of the OLE DB data types (the program only reads the names).</summary>
    public enum OleDbType
    {
        /// <summary>
        /// These members are numbered from zero in order, unlike the real OleDbType, whose numbers
        /// are the OLE DB DBTYPE codes, so only the names can be relied on.
        /// </summary>
        Empty, SmallInt, Integer, Single, Double, Currency, Date, BSTR, IDispatch, Error, Boolean, Variant, IUnknown,
        Decimal, TinyInt, UnsignedTinyInt, UnsignedSmallInt, UnsignedInt, BigInt, UnsignedBigInt, Filetime, Guid,
        Binary, Char, WChar, Numeric, DBDate, DBTime, DBTimeStamp, PropVariant, VarNumeric, VarChar, LongVarChar,
        VarWChar, LongVarWChar, VarBinary, LongVarBinary
    }

    public sealed class OleDbSchemaGuid
    {
        public static readonly Guid Check_Constraints = new Guid("c8b52215-5cf3-11ce-ade5-00aa0044773d");
        public static readonly Guid Foreign_Keys = new Guid("c8b522c4-5cf3-11ce-ade5-00aa0044773d");
        public static readonly Guid Primary_Keys = new Guid("c8b522c5-5cf3-11ce-ade5-00aa0044773d");
        public static readonly Guid Procedures = new Guid("c8b52224-5cf3-11ce-ade5-00aa0044773d");
    }
}
