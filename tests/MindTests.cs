/*
 * Checks that Mind picks the connection provider and database type from the text of a connection
 * string alone, for Access, SQL Server and MySQL strings.
 */
using Once.Data;
using Xunit;

namespace SelvoLix.Tests
{
    public class MindTests
    {
        [Fact]
        public void ProviderComesFromTheConnectionString()
        {
            // The program's own Access string also holds "Data Source": the file extension must win.
            Assert.Equal(ConnectionProvider.OleDb, Mind.GetConnectionProvider(
                @"Provider=Microsoft.ACE.OLEDB.12.0;Data Source=C:\datos\db.accdb;Persist Security Info=False;"));
            Assert.Equal(ConnectionProvider.SqlServer, Mind.GetConnectionProvider("Data Source=srv;Initial Catalog=vet;User Id=sa;"));
            Assert.Equal(ConnectionProvider.MySql, Mind.GetConnectionProvider("Server=srv;Database=vet;"));
            // Extension matching ignores case: an upper-case .ACCDB path is still expected to give
            // Access 2007.
            Assert.Equal(Database.Access2007, Mind.GetDatabaseType(@"Data Source=C:\datos\DB.ACCDB"));
        }
    }
}
