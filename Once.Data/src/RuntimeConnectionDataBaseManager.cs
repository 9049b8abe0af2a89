using System.Data.OleDb;



using Once.Lib;

namespace Once.Data
{
    public partial class RuntimeConnection
    {
    }
}
