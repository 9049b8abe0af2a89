using System;
using System.Data;

namespace Once.Data
{
    // Tablas propias del runtime, creadas por RuntimeConnection.Deploy con CreateTables_DontRemap. Los nombres
    // empiezan con "___", así que MakeTables no las mapea. Las constantes son los nombres usados en el SQL.

    /// <summary>
    /// ___Config: una sola fila con la RuntimeConfig serializada.
    /// </summary>
    internal class ConfigDts : DataSet
    {
        public const string _tableName = "___Config";
        public const string Config = "Config";

        public ConfigDts()
        {
            Tables.Add(_tableName).Columns.Add(Config, typeof(string));
        }
    }

    /// <summary>
    /// ___Cache: contador de cambios por tabla y el último cambio (tipo de sentencia y PK) para sincronizar las cachés.
    /// </summary>
    internal class CacheDts : DataSet
    {
        public const string _tableName = "___Cache";
        public const string TableName = "TableName";
        public const string LastChange = "LastChange";
        public const string SqlStatement = "SqlStatement";
        public const string PkValue = "PkValue";

        public CacheDts()
        {
            DataTable t = Tables.Add(_tableName);
            t.Columns.Add(TableName, typeof(string)).MaxLength = 255;
            t.Columns.Add(LastChange, typeof(int));
            t.Columns.Add(SqlStatement, typeof(byte));
            t.Columns.Add(PkValue, typeof(string)).MaxLength = 255;
        }
    }

    /// <summary>
    /// ___Localization: textos de etiquetas, títulos y ayudas por campo (FieldFullName) o tabla.
    /// </summary>
    internal class LocalizationDts : DataSet
    {
        public const string _tableName = "___Localization";
        public const string LanguageCode = "LanguageCode";
        public const string FieldFullName = "FieldFullName";
        public const string LabelText = "LabelText";
        public const string Table_Group_Title = "Table_Group_Title";
        public const string Table_Group_SubTitle = "Table_Group_SubTitle";
        public const string InputControlText = "InputControlText";
        public const string HelpFoot = "HelpFoot";
        public const string HelpFormFoot = "HelpFormFoot";
        public const string HelpLink = "HelpLink";

        public DataTable ___Localization
        {
            get { return Tables[_tableName]; }
        }

        public LocalizationDts()
        {
            DataTable t = Tables.Add(_tableName);
            t.Columns.Add(LanguageCode, typeof(string)).MaxLength = 2;
            foreach (string c in new string[] { FieldFullName, LabelText, Table_Group_Title, Table_Group_SubTitle, HelpFoot, HelpFormFoot, HelpLink })
                t.Columns.Add(c, typeof(string)).MaxLength = 255;
            t.Columns.Add(InputControlText, typeof(string)).MaxLength = 250;
        }
    }

    /// <summary>
    /// ___EmailProvider: servidor y puerto de cada proveedor de correo.
    /// </summary>
    internal class EmailProviderDts : DataSet
    {
        public const string _tableName = "___EmailProvider";
        public const string Provider = "Provider";
        public const string Server = "Server";
        public const string Port = "Port";

        public EmailProviderDts()
        {
            DataTable t = Tables.Add(_tableName);
            t.Columns.Add(Provider, typeof(string)).MaxLength = 50;
            t.Columns.Add(Server, typeof(string)).MaxLength = 255;
            t.Columns.Add(Port, typeof(int));
        }
    }

    /// <summary>
    /// ___Rank: cuántas veces se eligió cada registro (tabla y PK), para ordenar los combos de FK.
    /// </summary>
    internal class RankDts : DataSet
    {
        public const string _tableName = "___Rank";
        public const string ID = "ID";
        public const string TableName = "TableName";
        public const string PkValue = "PkValue";
        public const string Rank = "Rank";

        public RankDts()
        {
            DataTable t = Tables.Add(_tableName);
            DataColumn id = t.Columns.Add(ID, typeof(int));
            id.AutoIncrement = true;
            t.Columns.Add(TableName, typeof(string)).MaxLength = 255;
            t.Columns.Add(PkValue, typeof(int));
            t.Columns.Add(Rank, typeof(int));
            t.PrimaryKey = new DataColumn[] { id };
        }
    }
}
