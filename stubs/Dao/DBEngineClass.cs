// Stand-in for the Access DAO interop (Microsoft.Office.Interop.Access.Dao.DBEngineClass): compacts
// the SQLite file that stands in for the Access database.
using System;
using System.IO;
using Mono.Data.Sqlite;

namespace Microsoft.Office.Interop.Access.Dao
{
    public class DBEngineClass
    {
        /// <summary>
        /// Writes a compacted copy of SrcName to DstName (SQLite VACUUM INTO). Locale, options and
        /// password have no meaning for the SQLite file. Failures come with Source "DAO.DbEngine", as DAO's.
        /// </summary>
        public void CompactDatabase(string SrcName, string DstName, object DstLocale, object Options, object SrcLocale)
        {
            try
            {
                string src = SrcName, dst = DstName;
                if (Path.DirectorySeparatorChar == '/')
                {
                    src = src.Replace('\\', '/');
                    dst = dst.Replace('\\', '/');
                }
                if (!File.Exists(src)) throw new FileNotFoundException("Could not find file '" + SrcName + "'.");
                if (File.Exists(dst)) throw new IOException("Database '" + DstName + "' already exists.");
                SqliteConnectionStringBuilder b = new SqliteConnectionStringBuilder();
                b.DataSource = src;
                using (SqliteConnection c = new SqliteConnection(b.ToString()))
                {
                    c.Open();
                    using (SqliteCommand cmd = c.CreateCommand())
                    {
                        cmd.CommandText = "VACUUM INTO '" + dst.Replace("'", "''") + "'";
                        cmd.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.Message, e) { Source = "DAO.DbEngine" };
            }
        }
    }
}
