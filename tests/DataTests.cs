/*
 * Checks RuntimeConnection against a real Access file, each test instance in a new temporary
 * folder deleted on Dispose. Open connects to db.accdb there, and OpenWithTables also builds a
 * small schema by describing it as a DataSet and passing it to CreateTables. The tests check the
 * runtime tables and stored settings, the mapping of the relation, unique and check constraints,
 * seed rows, new identities, joined reads, a rolled-back transaction and the compaction run on
 * open. Every test closes its connection before the end so the folder can be deleted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.IO;
using Once.Data;
using Xunit;

namespace SelvoLix.Tests
{
    /// <summary>
    /// RuntimeConnection as the program opens it, each test on a new db.accdb in its own temporary folder.
    /// </summary>
    public class DataTests : IDisposable
    {
        /// <summary>
        /// The trailing slash lets file names be appended directly, as in dir + "db.accdb".
        /// </summary>
        readonly string dir = Programa.Carpeta() + "/";

        public DataTests() { Directory.CreateDirectory(dir); }

        public void Dispose() { Directory.Delete(dir, true); }

        // The connection string of LogicaGlobal.GetCadenaDeConexion.
        RuntimeConnection Open()
        {
            // The connection to db.accdb in this test's folder, built the way the program builds
            // it.
            return new RuntimeConnection(CommonDB.GetConnectionString(dir + "db.accdb") + ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;", "SelvoLix");
        }

        // Opens a new file and creates two related tables, as Datos declares them: autonumber keys, a unique
        // descriptor, a relation, a check constraint and seed rows.
        RuntimeConnection OpenWithTables()
        {
            RuntimeConnection rc = Open();
            DataSet ds = new DataSet();
            DataTable especies = ds.Tables.Add("Especies"), razas = ds.Tables.Add("Razas");
            foreach (DataTable t in ds.Tables)
            {
                // Both tables get an autonumber integer key and a Nombre of at most 50 characters.
                DataColumn id = t.Columns.Add("ID", typeof(int));
                id.AutoIncrement = true;
                t.PrimaryKey = new[] { id };
                t.Columns.Add("Nombre", typeof(string)).MaxLength = 50;
            }
            // Only Especies.Nombre is unique; breed names may repeat.
            especies.Columns["Nombre"].Unique = true;
            razas.Columns.Add("IDEspecie", typeof(int));
            razas.Columns.Add("Peso", typeof(double));
            razas.Columns.Add("Notas", typeof(string));
            // Especies.ID is the parent and Razas.IDEspecie the child of the relation.
            ds.Relations.Add("Especies_Razas", especies.Columns["ID"], razas.Columns["IDEspecie"]);
            // A check constraint is passed as an extended property whose name carries the table
            // and column and whose value is the condition.
            ds.ExtendedProperties["CHK_Razas_Peso"] = "Peso >= 0";
            // Seed rows are keyed by ADD_ and the table name, with values in column order after
            // ID: Caniche gets IDEspecie 1 and Peso 3.5.
            ds.ExtendedProperties["DATOS"] = new Dictionary<string, List<List<string>>> {
                { "ADD_Especies", new List<List<string>> { new List<string> { "Canino" }, new List<string> { "Felino" } } },
                { "ADD_Razas", new List<List<string>> { new List<string> { "Caniche", "1", "3.5" } } } };
            rc.CreateTables(ds);
            return rc;
        }

        [Fact]
        public void OpenDeploysRuntimeTablesAndReadsTheSavedConfigBack()
        {
            RuntimeConnection rc = Open();
            foreach (string t in new[] { ConfigDts._tableName, CacheDts._tableName, LocalizationDts._tableName, EmailProviderDts._tableName, RankDts._tableName })
                Assert.True(CommonDB.ExistsTable(rc.Connection, t), t);
            // The runtime tables created on open are not counted in Tables, which starts empty on
            // a new file.
            Assert.Equal(0, rc.Tables.Count);
            rc.Config.AutomaticAccessCompactAndRepair = false;
            rc.Config.StandAloneFormSize = new Size(800, 600);
            rc.Config.Save();
            rc.Close();

            rc = Open();
            Assert.False(rc.Config.AutomaticAccessCompactAndRepair);
            Assert.Equal(new Size(800, 600), rc.Config.StandAloneFormSize);
            rc.Close();
        }

        [Fact]
        public void CreateTablesMapsTheRelationAndKeepsUniqueCheckAndSeedRows()
        {
            RuntimeConnection rc = OpenWithTables();
            // The relation is visible from the child field as its one related field.
            RelatedField rel = Assert.Single(rc.Tables["Razas"]["IDEspecie"].GetRelatedFields());
            Assert.Equal("Especies.ID", rel.Field.FullName);
            // And from the parent key back to the child.
            Assert.Equal("Razas.IDEspecie", Assert.Single(rc.Tables["Especies"]["ID"].GetRelatedFields()).Field.FullName);
            // Both seed species were inserted.
            Assert.Equal(2, rc.Tables["Especies"].RowsCount);
            Assert.Equal(3.5, rc.Tables["Razas"].FindScalar("Nombre", "Caniche", "Peso"));

            Assert.True(rc.Tables["Especies"]["Nombre"].IsUnique);
            // Access compares text without regard to case, so 'canino' violates the unique index
            // on 'Canino'.
            Assert.ThrowsAny<DbException>(() => CommonDB.ExecuteNonQuery(rc.Connection, "INSERT INTO Especies (Nombre) VALUES ('canino')"));
            Assert.False(rc.Tables["Razas"]["Peso"].IsValidValue(-1.0));
            // A negative Peso is rejected by the check constraint, and the count below shows the
            // row was not added.
            Assert.ThrowsAny<DbException>(() => CommonDB.ExecuteNonQuery(rc.Connection, "INSERT INTO Razas (Nombre, Peso) VALUES ('Siames', -1)"));
            Assert.Equal(1, rc.Tables["Razas"].RowsCount);
            rc.Close();
        }

        [Fact]
        public void InsertGivesTheNewIdentity()
        {
            RuntimeConnection rc = OpenWithTables();
            rc.ExecuteNonQuery("INSERT INTO Razas (Nombre, IDEspecie, Peso) VALUES ('Siames', 2, 4)");
            // The seed breed took ID 1, so this insert's identity is 2.
            Assert.Equal(2, rc.Tables["Razas"].lastIdentity);
            Assert.Equal(2, rc.Tables["Razas"].GetLastIdentity());
            Assert.Equal("Siames", rc.Tables["Razas"].FindScalar(2, "Nombre"));
            rc.Close();
        }

        [Fact]
        public void JoinedExistsAndSelectReadTableDotFieldColumns()
        {
            RuntimeConnection rc = OpenWithTables();
            Assert.True(rc.Tables["Razas"].ExistsJoin("Especies.Nombre", "Canino"));
            Assert.False(rc.Tables["Razas"].ExistsJoin("Especies.Nombre", "Felino"));
            // Joined rows name their columns as table.field, as the filter and the lookups below
            // use.
            DataRow row = (DataRow)Assert.Single(rc.Tables["Razas"].SelectJoin("[Especies.Nombre] = 'Canino'").Rows);
            Assert.Equal("Caniche", row["Razas.Nombre"]);
            // The seed breed points at species 1, Canino.
            Assert.Equal(1, row["Especies.ID"]);
            rc.Close();
        }

        [Fact]
        public void RolledBackTransactionLeavesNoRow()
        {
            RuntimeConnection rc = OpenWithTables();
            DbTransaction tx = rc.Connection.BeginTransaction();
            // The insert reports one row inside the transaction; after Rollback neither the row
            // nor a third species remains.
            Assert.Equal(1, rc.ExecuteNonQuery("INSERT INTO Especies (Nombre) VALUES ('Equino')", tx));
            tx.Rollback();
            Assert.False(rc.Tables["Especies"].Exists("Nombre", "Equino"));
            Assert.Equal(2, rc.Tables["Especies"].RowsCount);
            rc.Close();
        }

        [Fact]
        public void CompactionAfterFifteenDaysLeavesTheDataReadable()
        {
            RuntimeConnection rc = OpenWithTables();
            // 1 << 20 is 1,048,576 characters, which grows the file; clearing the column again
            // leaves that space unused until compaction.
            rc.ExecuteNonQuery("UPDATE Razas SET Notas = '" + new string('x', 1 << 20) + "'");
            rc.ExecuteNonQuery("UPDATE Razas SET Notas = NULL");
            long size = new FileInfo(dir + "db.accdb").Length;
            // A last compaction 15 days ago is old enough for the next open to compact the file.
            rc.Config.UltimaCompactacionAceessDB = DateTime.Now.Date.AddDays(-15);
            rc.Config.Save();
            rc.Close();

            rc = Open();   // Maintenance compacts
            // Less than half the size shows the unused space was reclaimed.
            Assert.True(new FileInfo(dir + "db.accdb").Length < size / 2);
            // The temporary compacted file must not be left behind.
            Assert.False(File.Exists(dir + "dbComp.accdb"));
            // The next compaction is counted from today.
            Assert.Equal(DateTime.Now.Date, rc.Config.UltimaCompactacionAceessDB);
            Assert.Equal("Caniche", rc.Tables["Razas"].FindScalar("Nombre", "Caniche", "Nombre"));
            Assert.True(rc.Tables["Razas"].ExistsJoin("Especies.Nombre", "Canino"));
            rc.Close();
        }
    }
}
