using System.Data;

namespace Once.LogicaGlobal
{
    /// <summary>
    /// La tabla ConfigNew, de una fila, con la configuración serializada en Cfg. Cfg va primera porque
    /// se lee con ExecuteScalar("SELECT * FROM ConfigNew").
    /// </summary>
    public class ConfigNew : DataSet
    {
        public ConfigNew() : base("ConfigNew")
        {
            DataTable t = Tables.Add("ConfigNew");
            t.Columns.Add("Cfg", typeof(string)).MaxLength = -1;
            DataColumn id = t.Columns.Add("ID", typeof(int));
            id.AutoIncrement = true;
            t.PrimaryKey = new[] { id };
        }
    }
}
