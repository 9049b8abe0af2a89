// Stand-in for System.Data.OleDb.OleDbDataReader: the rows of one result, read whole from the
// SQLite file when the command runs, with Jet's column names and CLR types.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.Common;

namespace System.Data.OleDb
{
    public sealed class OleDbDataReader : DbDataReader
    {
        readonly string[] names;
        readonly Type[] types;
        readonly List<object[]> rows;
        readonly DataTable schema;
        readonly int affected;
        int pos = -1;
        bool closed;

        internal OleDbDataReader(string[] names, Type[] types, List<object[]> rows, DataTable schema, int affected)
        {
            this.names = names;
            this.types = types;
            this.rows = rows;
            this.schema = schema;
            this.affected = affected;
        }

        public override int Depth { get { return 0; } }
        public override int FieldCount { get { return names.Length; } }
        public override bool HasRows { get { return rows.Count > 0; } }
        public override bool IsClosed { get { return closed; } }
        public override int RecordsAffected { get { return affected; } }
        public override object this[int i] { get { return GetValue(i); } }
        public override object this[string name] { get { return GetValue(GetOrdinal(name)); } }
        public override void Close() { closed = true; }
        public override bool NextResult() { pos = rows.Count; return false; }
        /// <summary>
        /// Read on a closed reader returns false in this stub, unlike OleDbDataReader, which throws
        /// InvalidOperationException.
        /// </summary>
        public override bool Read() { return !closed && ++pos < rows.Count; }
        public override DataTable GetSchemaTable() { return schema; }
        public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
        public override string GetName(int i) { return names[i]; }
        public override Type GetFieldType(int i) { return types[i]; }
        /// <summary>
        /// This stub gives the CLR type's name, such as Int32 or String, whereas OleDbDataReader
        /// gives the OLE DB provider's type name.
        /// </summary>
        public override string GetDataTypeName(int i) { return types[i].Name; }

        public override int GetOrdinal(string name)
        {
            int i = Array.FindIndex(names, n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
            if (i < 0) throw new IndexOutOfRangeException(name);
            return i;
        }

        public override object GetValue(int i)
        {
            if (pos < 0 || pos >= rows.Count) throw new InvalidOperationException("No data exists for the row/column.");
            return rows[pos][i];
        }

        public override int GetValues(object[] values)
        {
            int n = Math.Min(values.Length, names.Length);
            for (int i = 0; i < n; i++) values[i] = GetValue(i);
            return n;
        }

        public override bool IsDBNull(int i) { return GetValue(i) is DBNull; }
        public override bool GetBoolean(int i) { return (bool)GetValue(i); }
        public override byte GetByte(int i) { return (byte)GetValue(i); }
        public override char GetChar(int i) { return ((string)GetValue(i))[0]; }
        public override DateTime GetDateTime(int i) { return (DateTime)GetValue(i); }
        public override decimal GetDecimal(int i) { return (decimal)GetValue(i); }
        public override double GetDouble(int i) { return (double)GetValue(i); }
        public override float GetFloat(int i) { return (float)GetValue(i); }
        public override Guid GetGuid(int i) { return (Guid)GetValue(i); }
        public override short GetInt16(int i) { return (short)GetValue(i); }
        public override int GetInt32(int i) { return (int)GetValue(i); }
        public override long GetInt64(int i) { return (long)GetValue(i); }
        public override string GetString(int i) { return (string)GetValue(i); }

        public override long GetBytes(int i, long offset, byte[] buffer, int bufferOffset, int length)
        {
            byte[] b = (byte[])GetValue(i);
            if (buffer == null) return b.Length;
            int n = (int)Math.Max(0, Math.Min(length, b.Length - offset));
            Array.Copy(b, offset, buffer, bufferOffset, n);
            return n;
        }

        public override long GetChars(int i, long offset, char[] buffer, int bufferOffset, int length)
        {
            string s = (string)GetValue(i);
            if (buffer == null) return s.Length;
            int n = (int)Math.Max(0, Math.Min(length, s.Length - offset));
            s.CopyTo((int)offset, buffer, bufferOffset, n);
            return n;
        }
    }
}
