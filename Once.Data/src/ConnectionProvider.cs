/*
 * Connection providers; OLEDB, Access, MSAccess and MicrosoftAccess equal OleDb, and SqlClient
 * equals SqlServer.
 */
namespace Once.Data
{
    public enum ConnectionProvider
    {
        Unknown,
        Odbc,
        OleDb,
        Oracle,
        SqlServer,
        MySql,
        OLEDB = OleDb,
        Access = OleDb,
        MSAccess = OleDb,
        MicrosoftAccess = OleDb,
        SqlClient = SqlServer
    }
}
