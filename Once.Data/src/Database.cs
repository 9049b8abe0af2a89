/*
 * Database kinds numbered from Unknown at 0 to SqlServer_2012 at 7, in declaration order.
 */
namespace Once.Data
{
    /// <summary>
    ///  Supported databases.
    /// </summary>
    public enum Database
    {
        Unknown,
        Access97_2003,
        Access2007,
        SqlServerExpress_2005,
        SqlServer_2005,
        MySql,
        MySqlEmbedded,
        SqlServer_2012
    }
}
