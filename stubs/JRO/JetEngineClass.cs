// Stand-in for the Jet Replication Objects COM library (JRO.JetEngineClass): compacts the SQLite
// file that stands in for the Access database.
using System;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace JRO
{
    public class JetEngineClass
    {
        /// <summary>
        /// Writes a compacted copy of the source connection's database to the destination connection's
        /// "Data Source" (SQLite VACUUM INTO). Failures come with Source "Microsoft JET Database Engine", as JRO's.
        /// </summary>
        public void CompactDatabase(string SourceConnection, string Destconnection)
        {
            try
            {
                string src = File(SourceConnection), dst = File(Destconnection);
                if (!System.IO.File.Exists(src)) throw new FileNotFoundException("Could not find file '" + src + "'.");
                if (System.IO.File.Exists(dst)) throw new IOException("Database '" + dst + "' already exists.");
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
                throw new Exception(e.Message, e) { Source = "Microsoft JET Database Engine" };
            }
        }

        static string File(string connection)
        {
            string f = Regex.Match(connection, @"(?:^|;)\s*Data Source\s*=\s*([^;]*)", RegexOptions.IgnoreCase).Groups[1].Value.Trim();
            return Path.DirectorySeparatorChar == '/' ? f.Replace('\\', '/') : f;
        }
    }
}
