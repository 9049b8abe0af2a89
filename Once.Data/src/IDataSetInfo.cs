/*
 * Contract for assembling a DataSet from check constraints, non-unique indexes, rows given as
 * lists of string cells, and SQL sentences, read back through GetDataSet.
 */
using System.Collections.Generic;
using System.Data;

namespace Once.Data
{
    public interface IDataSetInfo
    {
        void Init();
        void AddCheckConstraint(string table, string field, string check);
        void AddNotUniqueIndex(string table, string field);
        void AddData(string table, List<List<string>> rows);
        void AddSQL(string sqlSentence);
        DataSet GetDataSet();
    }
}
