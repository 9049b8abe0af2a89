/*
 * Keeps a database's runtime settings in one serializable object: search, grid and insert
 * configurations stored per table and config name, a list of named visual styles with one of them
 * global, and a cached copy of the ___Localization table. Lookups by table and name return a
 * stored config or create one. Stored search and insert configs are first brought in line with the
 * table's current fields, and new insert configs copy their look from the global style. Save
 * serializes the whole object into ___Config through rc, which is not serialized and must be
 * assigned before any database call. Localization reads go through a sorted in-memory table that
 * each setter clears, so the next read reloads it, and a missing row is inserted with a default
 * label.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using System.Data.Common;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Reflection;

using Once.Lib;
using static Once.Lib.Log;
using Once.Properties;
using Microsoft.Office.Interop.Access.Dao;


namespace Once.Data
{
    /// <summary>
    /// Apart from the two NonSerialized fields, every instance field is part of what Save writes
    /// and Import reads back. If an instance is restored without its constructor running, styles
    /// and globalRuntimeInsertConfig can be null, and their getters rebuild them.
    /// </summary>
    [Serializable]
    public class RuntimeConfig
    {
        /// <summary>
        /// Starts at 5 for a new instance; only the internal Version setter changes it.
        /// </summary>
        private int version = 5;

        private bool automaticAccessCompactAndRepair = true;
        /// <summary>
        /// Set to midnight of the day the instance is created; exposed internally through
        /// UltimaCompactacionAceessDB and persisted with the rest of the object.
        /// </summary>
        private DateTime ultimaCompactacionAceessDB = DateTime.Now.Date;

        /// <summary>
        /// Left out of serialization, so after Import it is null and must be set through Rc before
        /// Save, the localization methods or any lookup that reaches the database.
        /// </summary>
        [NonSerialized]
        internal RuntimeConnection rc;

        /// <summary>
        /// Cache of all of ___Localization, sorted by FieldFullName. It is also kept out of
        /// serialization, and every localization setter sets it to null so the next read reloads
        /// it.
        /// </summary>
        [NonSerialized]
        private DataTable tableLocalization;

        internal List<RuntimeSearchConfig> searchConfigs = new List<RuntimeSearchConfig>();
        internal List<RuntimeGridConfig> gridConfigs = new List<RuntimeGridConfig>();
        internal List<RuntimeInsertConfig> insertConfigs = new List<RuntimeInsertConfig>();
        /// <summary>
        /// Named styles, each a RuntimeInsertConfig identified by
        /// GlobalInsertFieldObject.StyleName. CreatePackedStyles fills it with Default, Blue and
        /// Black.
        /// </summary>
        private List<RuntimeInsertConfig> styles = new List<RuntimeInsertConfig>();
        /// <summary>
        /// The style that new insert configs copy from and that SetStyle_Global pushes into every
        /// insert config; CreatePackedStyles sets it to the Default style.
        /// </summary>
        private RuntimeInsertConfig globalRuntimeInsertConfig;

        Size standAloneFormSize = new Size(680, 420);


        internal RuntimeConnection Rc
        {
            get { return rc; }
            set { rc = value; }
        }

        /// <summary>
        /// Doubles each single quote so a value can sit inside a quoted SQL literal, for example
        /// O'Brien becomes O''Brien. Null stays null, and concatenating null into the statements
        /// below gives the empty literal ''.
        /// </summary>
        private static string EscapeSql(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// Loads the cache on first use; callers get the shared DataTable itself.
        /// </summary>
        internal DataTable GetTableLocalization()
        {
            if (tableLocalization == null)
                this.SetTablaLocalization();
            return tableLocalization;
        }

        /// <summary>
        /// Loads every row of ___Localization with no language filter and sorts the default view by
        /// FieldFullName. The sort is required because DataView.Find searches on the sort key.
        /// </summary>
        internal void SetTablaLocalization()
        {
            tableLocalization = Rc.ExecuteDataTable("SELECT * FROM ___Localization");
            tableLocalization.DefaultView.Sort = "FieldFullName";
        }

        /// <summary>
        /// Returns the row for a full field name, creating it when missing. The new row uses the
        /// current culture's two-letter language code and, as its label, the text after the first
        /// dot. The cache is then reloaded and the method calls itself, so the second pass finds
        /// the new row. Matching uses FieldFullName only, so when several language rows share a
        /// name, Find returns one of them.
        /// </summary>
        public DataRowView GetLocalizationRow(string fieldFullName)
        {
            if (tableLocalization == null)
                this.SetTablaLocalization();
            DataRowView drv;
            // Find gives the index of the row in the sorted view, or -1 when no row has that key.
            int pos = tableLocalization.DefaultView.Find(fieldFullName);
            if (pos != -1)
                drv = tableLocalization.DefaultView[pos];
            else
            {
                // For Customers.Name, IndexOf gives 9, desdePos is 10 and length is 14 - 10 = 4,
                // so labelText is Name. With no dot, IndexOf gives -1, desdePos is 0 and the whole
                // name becomes the label.
                int desdePos = fieldFullName.IndexOf('.') + 1;
                int length = fieldFullName.Length - desdePos;
                string labelText = fieldFullName.Substring(desdePos, length);
                // Only LanguageCode, FieldFullName and LabelText are written; both text values
                // pass through EscapeSql before concatenation.
                Rc.ExecuteNonQuery("INSERT INTO ___Localization (LanguageCode, FieldFullName, LabelText) VALUES ('"
                    + CultureInfo.CurrentCulture.TwoLetterISOLanguageName + "','"
                    + EscapeSql(fieldFullName) + "','" + EscapeSql(labelText) + "')");
                // The inserted row is visible to Find only after this reload, which is why the
                // reload comes before the recursive call.
                SetTablaLocalization();
                return this.GetLocalizationRow(fieldFullName);
            }
            return drv;
        }

        /// <summary>
        /// Reads LabelText as text; a DBNull value becomes an empty string through ToString.
        /// </summary>
        public string GetLocalizationLabelText(string fieldFullName)
        {
            return this.GetLocalizationRow(fieldFullName)["LabelText"].ToString();
        }

        /// <summary>
        /// Takes the same path as the label getter but reads InputControlText, so an unknown name
        /// is first inserted with its default label.
        /// </summary>
        public string GetLocalizationControlInputText(string fieldFullName)
        {
            return this.GetLocalizationRow(fieldFullName)["InputControlText"].ToString();
        }

        /// <summary>
        /// Stores InputControlText only for a name of the form Table.Field where both parts exist
        /// in Rc.Tables. Any other name is logged through AppendErrorLog and rejected with an
        /// ArgumentException that carries the name.
        /// </summary>
        public void SetLocalizationControlInputText(string fieldFullName, string languageCode, string inputControlText)
        {
            string[] fullName = fieldFullName.Split('.');
            // Split('.') on Orders.Total gives two parts and passes if both exist; Orders alone or
            // a.b.c gives a part count other than two and fails.
            if (fullName.Length == 2 && Rc.Tables.Exists(fullName[0]) && Rc.Tables[fullName[0]].Fields.Exists(fullName[1]))
            {
                // The probe only tests whether a row exists. A null scalar is taken to mean no row
                // and selects INSERT. Otherwise the UPDATE changes every row with that
                // FieldFullName, whatever its LanguageCode.
                string sql = "SELECT * FROM ___Localization WHERE FieldFullName = '" + EscapeSql(fieldFullName) + "'";
                if (Rc.ExecuteScalar(sql) == null)
                    sql = "INSERT INTO ___Localization (LanguageCode, FieldFullName, InputControlText) VALUES ('"
                        + EscapeSql(languageCode) + "','"
                        + EscapeSql(fieldFullName) + "','" + EscapeSql(inputControlText) + "')";
                else
                    sql = "UPDATE ___Localization SET InputControlText = '" + EscapeSql(inputControlText) + "' WHERE FieldFullName = '"
                        + EscapeSql(fieldFullName) + "'";
                Rc.ExecuteNonQuery(sql);
                // Clearing the cache makes the next getter call reload the table and see the value
                // just written.
                tableLocalization = null;
            }
            else
            {
                // The entry is logged before the throw, so it is recorded even when the caller
                // catches the exception.
                Rc.AppendErrorLog(ErrorType.Error, 0, Resources.err_Argumento, fieldFullName, "", -1, false);
                throw new ArgumentException(Resources.err_Argumento, fieldFullName);
            }
        }

        /// <summary>
        /// Same insert-or-update flow as SetLocalizationControlInputText but writes LabelText, and
        /// it also accepts a bare name whose table exists, so a table can carry a label of its own.
        /// </summary>
        public void SetLocalizationLabelText(string fieldFullName, string languageCode, string labelText)
        {
            string[] fullName = fieldFullName.Split('.');
            // Accepts Table.Field with both parts existing, or a single existing table name;
            // anything else goes to the error branch.
            if ((fullName.Length == 2 && Rc.Tables.Exists(fullName[0]) && Rc.Tables[fullName[0]].Fields.Exists(fullName[1]))
                || (fullName.Length == 1 && Rc.Tables.Exists(fullName[0])))
            {
                string sql = "SELECT * FROM ___Localization WHERE FieldFullName = '" + EscapeSql(fieldFullName) + "'";
                if (Rc.ExecuteScalar(sql) == null)
                    sql = "INSERT INTO ___Localization (LanguageCode, FieldFullName, LabelText) VALUES ('"
                        + EscapeSql(languageCode) + "','" + EscapeSql(fieldFullName) + "','" + EscapeSql(labelText) + "')";
                else
                    sql = "UPDATE ___Localization SET LabelText = '" + EscapeSql(labelText) + "' WHERE FieldFullName = '"
                        + EscapeSql(fieldFullName) + "'";
                Rc.ExecuteNonQuery(sql);
                tableLocalization = null;
            }
            else
            {
                Rc.AppendErrorLog(ErrorType.Error, 0, Resources.err_Argumento, fieldFullName, "", -1, false);
                throw new ArgumentException(Resources.err_Argumento, fieldFullName);
            }
        }

        /// <summary>
        /// Reads Table_Group_Title; like the other getters, it first creates the localization row
        /// when none exists.
        /// </summary>
        public string GetLocalizationTable_Group_Title(string fieldFullName)
        {
            return this.GetLocalizationRow(fieldFullName)["Table_Group_Title"].ToString();
        }

        public string GetLocalizationTable_Group_SubTitle(string fieldFullName)
        {
            return this.GetLocalizationRow(fieldFullName)["Table_Group_SubTitle"].ToString();
        }

        /// <summary>
        /// Insert-or-update of Table_Group_Title, with the same name check as
        /// SetLocalizationLabelText and the same cache reset afterwards.
        /// </summary>
        public void SetLocalizationTable_Group_Title(string fieldFullName, string languageCode, string table_Group_Title)
        {
            string[] fullName = fieldFullName.Split('.');
            if ((fullName.Length == 2 && Rc.Tables.Exists(fullName[0]) && Rc.Tables[fullName[0]].Fields.Exists(fullName[1]))
                || (fullName.Length == 1 && Rc.Tables.Exists(fullName[0])))
            {
                string sql = "SELECT * FROM ___Localization WHERE FieldFullName = '" + EscapeSql(fieldFullName) + "'";
                if (Rc.ExecuteScalar(sql) == null)
                    sql = "INSERT INTO ___Localization (LanguageCode, FieldFullName, Table_Group_Title) VALUES ('"
                        + EscapeSql(languageCode) + "','" + EscapeSql(fieldFullName) + "','" + EscapeSql(table_Group_Title) + "')";
                else
                    sql = "UPDATE ___Localization SET Table_Group_Title = '" + EscapeSql(table_Group_Title) + "' WHERE FieldFullName = '"
                        + EscapeSql(fieldFullName) + "'";
                Rc.ExecuteNonQuery(sql);
                tableLocalization = null;
            }
            else
            {
                Rc.AppendErrorLog(ErrorType.Error, 0, Resources.err_Argumento, fieldFullName, "", -1, false);
                throw new ArgumentException(Resources.err_Argumento, fieldFullName);
            }
        }

        /// <summary>
        /// Same flow as the title setter, writing Table_Group_SubTitle instead.
        /// </summary>
        public void SetLocalizationTable_Group_SubTitle(string fieldFullName, string languageCode, string table_Group_SubTitle)
        {
            string[] fullName = fieldFullName.Split('.');
            if ((fullName.Length == 2 && Rc.Tables.Exists(fullName[0]) && Rc.Tables[fullName[0]].Fields.Exists(fullName[1]))
                || (fullName.Length == 1 && Rc.Tables.Exists(fullName[0])))
            {
                string sql = "SELECT * FROM ___Localization WHERE FieldFullName = '" + EscapeSql(fieldFullName) + "'";
                if (Rc.ExecuteScalar(sql) == null)
                    sql = "INSERT INTO ___Localization (LanguageCode, FieldFullName, Table_Group_SubTitle) VALUES ('"
                        + EscapeSql(languageCode) + "','" + EscapeSql(fieldFullName) + "','" + EscapeSql(table_Group_SubTitle) + "')";
                else
                    sql = "UPDATE ___Localization SET Table_Group_SubTitle = '" + EscapeSql(table_Group_SubTitle) + "' WHERE FieldFullName = '"
                        + EscapeSql(fieldFullName) + "'";
                Rc.ExecuteNonQuery(sql);
                tableLocalization = null;
            }
            else
            {
                Rc.AppendErrorLog(ErrorType.Error, 0, Resources.err_Argumento, fieldFullName, "", -1, false);
                throw new ArgumentException(Resources.err_Argumento, fieldFullName);
            }
        }

        /// <summary>
        /// Anyone can read it; only code in this assembly can change it.
        /// </summary>
        public int Version
        {
            get { return version; }
            internal set { version = value; }
        }

        public bool AutomaticAccessCompactAndRepair
        {
            get { return automaticAccessCompactAndRepair; }
            set { automaticAccessCompactAndRepair = value; }
        }

        internal DateTime UltimaCompactacionAceessDB
        {
            get { return ultimaCompactacionAceessDB; }
            set { ultimaCompactacionAceessDB = value; }
        }

        /// <summary>
        /// When the field is null, it is first set to an empty list and then filled by
        /// CreatePackedStyles, which also saves. Because the field is already non-null, the Styles
        /// reads inside CreatePackedStyles get that new list rather than coming back to this
        /// branch.
        /// </summary>
        private List<RuntimeInsertConfig> Styles
        {
            get { if (styles == null) { styles = new List<RuntimeInsertConfig>(); CreatePackedStyles(true); } return styles; }
        }

        public RuntimeInsertConfig GlobalRuntimeInsertConfig
        {
            // When no global style is set, CreatePackedStyles(true) runs: it adds the three
            // built-in styles to the current list, makes Default global and saves.
            get { if (globalRuntimeInsertConfig == null) CreatePackedStyles(true); return globalRuntimeInsertConfig; }
            internal set { globalRuntimeInsertConfig = value; }
        }

        /// <summary>
        /// Returns the stored size, which is 680 by 420 for a new instance.
        /// </summary>
        public Size StandAloneFormSize
        {
            get { Size dev = new Size(); if (standAloneFormSize != null) dev = standAloneFormSize; return dev; }
            set { standAloneFormSize = value; }
        }

        /// <summary>
        /// Field initializers run before this body, so styles is already an empty list for
        /// CreatePackedStyles to fill. Passing false skips Save, since rc has not been assigned
        /// yet.
        /// </summary>
        public RuntimeConfig()
        {
            this.CreatePackedStyles(false);
        }

        /// <summary>
        /// Changes only the font style of the global style's text, combo and date-time controls,
        /// keeping each font's name and size. A System.Drawing Font cannot be changed after
        /// creation, so a new one is built for each control kind. Labels keep their font, and the
        /// change is saved at once.
        /// </summary>
        public void SetStyle_Global(FontStyle fontStyle)
        {
            Font font = new Font(GlobalRuntimeInsertConfig.GlobalInsertFieldObject.TextCtr.Font.Name
                , GlobalRuntimeInsertConfig.GlobalInsertFieldObject.TextCtr.Font.SizeInPoints, fontStyle);
            GlobalRuntimeInsertConfig.GlobalInsertFieldObject.TextCtr.Font = font;

            font = new Font(GlobalRuntimeInsertConfig.GlobalInsertFieldObject.Combo.Font.Name
                , GlobalRuntimeInsertConfig.GlobalInsertFieldObject.Combo.Font.SizeInPoints, fontStyle);
            GlobalRuntimeInsertConfig.GlobalInsertFieldObject.Combo.Font = font;

            font = new Font(GlobalRuntimeInsertConfig.GlobalInsertFieldObject.DateTime.Font.Name
                , GlobalRuntimeInsertConfig.GlobalInsertFieldObject.DateTime.Font.SizeInPoints, fontStyle);
            GlobalRuntimeInsertConfig.GlobalInsertFieldObject.DateTime.Font = font;

            // Insert configs that SetStyle_Global(RuntimeInsertConfig) pointed at the global
            // GlobalInsertFieldObject share that object, so they see these fonts too.
            this.Save();
        }

        /// <summary>
        /// Assigns one Font instance to all three control kinds, then saves.
        /// </summary>
        public void SetStyle_Global(Font font)
        {
            GlobalRuntimeInsertConfig.GlobalInsertFieldObject.TextCtr.Font = font;
            GlobalRuntimeInsertConfig.GlobalInsertFieldObject.Combo.Font = font;
            GlobalRuntimeInsertConfig.GlobalInsertFieldObject.DateTime.Font = font;
            this.Save();
        }

        /// <summary>
        /// Applies the first style whose StyleName equals styleName in an exact, case-sensitive
        /// comparison. An unknown name does nothing and saves nothing.
        /// </summary>
        public void SetStyle_Global(string styleName)
        {
            RuntimeInsertConfig ric = null;
            foreach (RuntimeInsertConfig r in Styles)
            {
                if (r.GlobalInsertFieldObject.StyleName == styleName)
                {
                    ric = r;
                    break;
                }
            }
            if (ric != null)
                this.SetStyle_Global(ric);
        }

        /// <summary>
        /// Makes ric the global style, copies its settings into every stored insert config and
        /// saves once. Simple settings are assigned directly; bars, dividers, margin, tab page and
        /// group bar pass through ObjectCopier.Clone instead.
        /// </summary>
        public void SetStyle_Global(RuntimeInsertConfig ric)
        {
            // Setting the property means later reads of GlobalRuntimeInsertConfig return ric
            // rather than rebuilding the styles.
            this.GlobalRuntimeInsertConfig = ric;
            foreach (RuntimeInsertConfig temp in insertConfigs)
            {
                temp.AfterSaveAction = ric.AfterSaveAction;
                temp.AfterUpdateAction = ric.AfterUpdateAction;
                temp.AllowConfig = ric.AllowConfig;
                temp.AsignDefalutValues = ric.AsignDefalutValues;
                temp.BottomBar = ObjectCopier.Clone(ric.BottomBar);
                temp.BottomBarType = ric.BottomBarType;
                temp.BottomDivider1 = ObjectCopier.Clone(ric.BottomDivider1);
                temp.BottomDivider2 = ObjectCopier.Clone(ric.BottomDivider2);
                temp.DataSectionsType = ric.DataSectionsType;
                temp.FieldFlags = ric.FieldFlags;
                temp.GlobalInsertFieldObject = ObjectCopier.Clone(ric.GlobalInsertFieldObject);
                temp.GroupBar = ObjectCopier.Clone(ric.GroupBar);
                temp.JumpFKsFields = ric.JumpFKsFields;
                temp.LastEnterSavesRecord = ric.LastEnterSavesRecord;
                temp.ResalteErroresMode = ric.ResalteErroresMode;
                temp.ShowNewFields = ric.ShowNewFields;
                temp.TabPage = ObjectCopier.Clone(ric.TabPage);
                temp.TopBar = ObjectCopier.Clone(ric.TopBar);
                temp.TopDivider1 = ObjectCopier.Clone(ric.TopDivider1);
                temp.TopDivider2 = ObjectCopier.Clone(ric.TopDivider2);
                temp.TopMargin = ObjectCopier.Clone(ric.TopMargin);
                temp.TopMarginShowMode = ric.TopMarginShowMode;
                temp.UseRankForFKs = ric.UseRankForFKs;

                //Estas debo asignarlas por referencia,
                //para que cuando cargue un estilo diferente
                //los demás "se den cuenta" y coloquen los controles
                //en la objeto GlobalInsertFieldObject al que todos hacen referencia
                temp.GlobalInsertFieldObject = ric.GlobalInsertFieldObject;

                //Ahora con los objetos de grilla

                temp.TablePresentation.AutoScroll = ric.GlobalTablePresentation.AutoScroll;
                temp.TablePresentation.BackColor = ric.GlobalTablePresentation.BackColor;
                temp.TablePresentation.CellBorderStyle = ric.GlobalTablePresentation.CellBorderStyle;
                temp.TablePresentation.ColumnCount = ric.GlobalTablePresentation.ColumnCount;
                // Grid settings come from ric.GlobalTablePresentation and go to the config's own
                // TablePresentation, with the gradient passed through ObjectCopier.Clone.
                temp.TablePresentation.Degrade = ObjectCopier.Clone(ric.GlobalTablePresentation.Degrade);

                // Every related table of the config gets the same four settings and a cloned
                // gradient, so the grids for child tables match the main grid.
                foreach (TablePresentation rel in temp.tablasRelacionadas)
                {
                    rel.AutoScroll = ric.GlobalTablePresentation.AutoScroll;
                    rel.BackColor = ric.GlobalTablePresentation.BackColor;
                    rel.CellBorderStyle = ric.GlobalTablePresentation.CellBorderStyle;
                    rel.ColumnCount = ric.GlobalTablePresentation.ColumnCount;
                    rel.Degrade = ObjectCopier.Clone(ric.GlobalTablePresentation.Degrade);
                }
            }
            // This single Save after the loop stores both the new global style and every updated
            // insert config.
            this.Save();
        }

        /// <summary>
        /// Returns the stored GlobalInsertFieldObject itself, so changes made by the caller alter
        /// the style in the list. Returns null when no style has that name.
        /// </summary>
        public InsertFieldObjects GetStyle(string styleName)
        {
            foreach (RuntimeInsertConfig r in Styles)
            {
                if (r.GlobalInsertFieldObject.StyleName == styleName)
                    return r.GlobalInsertFieldObject;
            }
            return null;
        }

        /// <summary>
        /// Replaces a style by StyleName: the first style with the same name is removed and ric is
        /// appended. A replaced style therefore moves to the end of the list and of GetStyleNames.
        /// Saves at once.
        /// </summary>
        public void SaveStyle(RuntimeInsertConfig ric)
        {
            RuntimeInsertConfig existe = null;
            foreach (RuntimeInsertConfig temp in Styles)
            {
                if (temp.GlobalInsertFieldObject.StyleName == ric.GlobalInsertFieldObject.StyleName)
                {
                    existe = temp;
                    break;
                }
            }
            if (existe != null)
                Styles.Remove(existe);
            Styles.Add(ric);
            Save();
        }

        /// <summary>
        /// Writes the serialized configuration as one line of text to fileName, first creating
        /// Rc.RC_DIR if it does not exist. rc and the localization cache are not part of the text,
        /// and any exception reaches the caller.
        /// </summary>
        internal void Export(string fileName)
        {
            try
            {
                if (!Directory.Exists(Rc.RC_DIR))
                    Directory.CreateDirectory(Rc.RC_DIR);
                StreamWriter sw = new StreamWriter(fileName);
                // StreamWriter opened on a path replaces any existing file, so each export writes
                // a fresh file.
                sw.WriteLine(Common.GetBinarySerializableString(this));
                sw.Flush();
                sw.Close();
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Reads the whole file back into a RuntimeConfig through Common.GetObject. The result has
        /// no rc, so the caller must assign Rc before anything that saves or queries. The cast
        /// throws InvalidCastException if the text holds another type.
        /// </summary>
        internal static RuntimeConfig Import(string fileName)
        {
            StreamReader sr = new StreamReader(fileName);
            RuntimeConfig dev = (RuntimeConfig)Common.GetObject(sr.ReadToEnd());
            sr.Close();
            return dev;
        }

        /// <summary>
        /// Names come out in list order, which is Default, Blue, Black for a new instance; reading
        /// Styles may first rebuild the list if it is null.
        /// </summary>
        public string[] GetStyleNames()
        {
            string[] styleNames = new string[Styles.Count];
            for (int x = 0; x < Styles.Count; x++)
                styleNames[x] = Styles[x].GlobalInsertFieldObject.StyleName;
            return styleNames;
        }

        /// <summary>
        /// Builds the three built-in styles in order: Default, which also becomes the global style,
        /// then Blue and Black. Each is a RuntimeInsertConfig created with -1, an empty string and
        /// the table name ___GlobalStyle. With save true the result is written through Save, which
        /// needs rc; the constructor passes false.
        /// </summary>
        internal void CreatePackedStyles(bool save)
        {
            RuntimeInsertConfig ric = new RuntimeInsertConfig(-1, "", "___GlobalStyle");
            InsertFieldObjects ifo;

            //Estilo "Default"
            ifo = new InsertFieldObjects();
            ifo.StyleName = "Default";
            ric.GlobalInsertFieldObject = ifo;

            // Default keeps the stock field controls and only sets a larger bold title, a bold
            // subtitle, the system control colour for the top bar, and one-pixel dividers in the
            // system dark control colour.
            ric.TopBar.Title.Font = new Font("Microsoft Sans Serif", 13, FontStyle.Bold);
            ric.TopBar.SubTitle.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Bold);
            ric.TopBar.BackColor = Color.FromKnownColor(KnownColor.Control);

            ric.TopDivider1.Height = 1;
            ric.TopDivider1.BackColor = Color.FromKnownColor(KnownColor.ControlDark);
            ric.BottomDivider1.Height = 1;
            ric.BottomDivider1.BackColor = Color.FromKnownColor(KnownColor.ControlDark);

            this.Styles.Add(ric);
            // Only Default is made global here; Blue and Black are stored for later selection by
            // name.
            this.GlobalRuntimeInsertConfig = ric;

            //Estilo "Blue"
            ric = new RuntimeInsertConfig(-1, "", "___GlobalStyle");
            ifo = new InsertFieldObjects();
            ifo.StyleName = "Blue";

            ifo.Label.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            ifo.Label.ForeColor = Color.FromArgb(33, 77, 140);
            ifo.Label.BackColor = Color.Transparent;
            ifo.TextCtr.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold);
            ifo.Combo.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold);
            ifo.Check.BackColor = Color.Transparent;
            ifo.Radio.BackColor = Color.Transparent;
            ric.GlobalInsertFieldObject = ifo;

            ric.GlobalTablePresentation.Degrade = new Degrade(Color.FromArgb(255, 255, 255),
                            Color.FromArgb(239, 243, 255), Degrade.DegradeTypes.Horizontal);

            // Blue and Black share one layout: a 60-pixel top bar with the title at (14, 10) and
            // the subtitle at (19, 30), 4-pixel dividers and a 23-pixel bottom bar. They differ
            // only in colours, fonts and gradients.
            ric.TopBar.Height = 60;
            ric.TopBar.Degrade = new Degrade(Color.FromArgb(71, 131, 193),
                            Color.FromArgb(56, 95, 170), Degrade.DegradeTypes.Vertical);
            ric.TopBar.Title.ForeColor = Color.White;
            ric.TopBar.Title.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            ric.TopBar.TitlePosition = new Point(14, 10);
            ric.TopBar.SubTitle.ForeColor = Color.White;
            ric.TopBar.SubTitle.Font = new Font("Tahoma", 8F);
            ric.TopBar.SubTitlePosition = new Point(19, 30);

            ric.TopDivider1.Height = 4;
            ric.TopDivider1.Degrade = new Degrade(Color.FromArgb(72, 112, 181),
                            Color.FromArgb(197, 208, 230), Degrade.DegradeTypes.Diagonal1);
            ric.BottomDivider1.Height = 4;
            ric.BottomDivider1.Degrade = new Degrade(Color.FromArgb(72, 112, 181),
                            Color.FromArgb(197, 208, 230), Degrade.DegradeTypes.Diagonal1);

            ric.BottomBar.Height = 23;

            this.Styles.Add(ric);

            //Estilo "Black"
            ric = new RuntimeInsertConfig(-1, "", "___GlobalStyle");
            ifo = new InsertFieldObjects();
            ifo.StyleName = "Black";

            ifo.Label.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            ifo.Label.ForeColor = Color.White;
            ifo.Label.BackColor = Color.Transparent;
            ifo.TextCtr.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold);
            ifo.TextCtr.ForeColor = Color.White;
            ifo.Combo.Font = new Font("Microsoft Sans Serif", 8F, FontStyle.Bold);
            ifo.Combo.ForeColor = Color.White;
            ifo.Check.BackColor = Color.Transparent;
            ifo.Check.ForeColor = Color.White;
            ifo.Radio.BackColor = Color.Transparent;
            ifo.Radio.ForeColor = Color.White;
            ric.GlobalInsertFieldObject = ifo;

            ric.GlobalTablePresentation.BackColor = Color.Black;

            ric.TopBar.Height = 60;
            ric.TopBar.BackColor = Color.Black;
            ric.TopBar.Title.ForeColor = Color.White;
            ric.TopBar.Title.Font = new Font("Tahoma", 8F, FontStyle.Bold);
            ric.TopBar.TitlePosition = new Point(14, 10);
            ric.TopBar.SubTitle.ForeColor = Color.White;
            ric.TopBar.SubTitle.Font = new Font("Tahoma", 8F);
            ric.TopBar.SubTitlePosition = new Point(19, 30);

            ric.TopDivider1.Height = 4;
            ric.TopDivider1.BackColor = Color.DarkGray;
            ric.BottomDivider1.Height = 4;
            ric.BottomDivider1.BackColor = Color.DarkGray;

            ric.BottomBar.Height = 23;

            ric.TabPage.BackColor = Color.Black;
            ric.GlobalTablePresentation.BackColor = Color.Black;

            // The field is non-null at this point, because the earlier Styles reads in this method
            // would have created it.
            this.styles.Add(ric);

            if (save)
                this.Save();
        }

        /// <summary>
        /// Serializes this whole object with Common.GetBinarySerializableString and writes it to
        /// the Config column through a command from rc. The UPDATE has no WHERE clause, so every
        /// row of ___Config receives the value. The parameter is built with the type that matches
        /// rc's provider, OleDb or SqlServer.
        /// </summary>
        public void Save()
        {
            DbCommand command = rc.CreateCommand();
            // The serialized text goes in as a parameter rather than being concatenated, so quotes
            // inside it need no escaping.
            command.CommandText = "UPDATE ___Config SET Config = @Param";
            DbParameter p = null;
            if (rc.ConnectionProvider == ConnectionProvider.OleDb)
                p = new OleDbParameter("@Param", Common.GetBinarySerializableString(this));
            else if (rc.ConnectionProvider == ConnectionProvider.SqlServer)
                p = new SqlParameter("@Param", Common.GetBinarySerializableString(this));
            command.Parameters.Add(p);
            command.ExecuteNonQuery();
        }

        //-----------------------------------------------------
        //	Conf de Busqueda
        //-----------------------------------------------------

        private void MaintainSearch(RuntimeSearchConfig sc)
        {
            // Brings a search config in line with the fields rc currently reports for its table,
            // using the config's own ToRight and LeftLevel values. Entries to remove and to add
            // are gathered in a side list first, because changing SearchFields while enumerating
            // it would throw. Fields are matched by FullName, and Save runs only when something
            // changed.
            List<Field> fields = rc.GetFields(sc.table, sc.ToRight, sc.LeftLevel);
            bool found = false, save = false;

            //Chequeo que todos los campos de la conf existan actualmente en la tabla
            List<SearchFieldConfig> sfcARemover = new List<SearchFieldConfig>();
            // Example: the table now has A, B and C and the config holds A and D. D is removed
            // here, B and C are added in the next pass, and one Save follows.
            foreach (SearchFieldConfig sfc in sc.SearchFields)
            {
                found = false;
                foreach (Field f in fields)
                {
                    if (sfc.FullName == f.FullName)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    sfcARemover.Add(sfc);
                    save = true;
                }
            }
            foreach (SearchFieldConfig sfc in sfcARemover)
                sc.SearchFields.Remove(sfc);

            //Chequeo que todos los campos de la tabla
            //existar en la conf
            sfcARemover.Clear();
            // The same side list is reused to gather new entries, which are appended in the order
            // GetFields returned them.
            foreach (Field f in fields)
            {
                found = false;
                foreach (SearchFieldConfig sfc in sc.SearchFields)
                {
                    if (sfc.FullName == f.FullName)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    // New fields start hidden in both the insert grid and the combo. They are
                    // shown only when ShowNewFields is set and the field is neither a primary key
                    // nor a foreign key.
                    SearchFieldConfig sfc = sc.GetFieldConfig(f, sc);
                    sfc.InsertGridVisible = false;
                    sfc.ComboVisible = false;
                    if (sc.ShowNewFields && !f.IsPrimaryKey && !f.IsForeignKey)
                    {
                        sfc.InsertGridVisible = true;
                        sfc.ComboVisible = true;
                    }
                    sfcARemover.Add(sfc);
                    save = true;
                }
            }
            foreach (SearchFieldConfig sfc in sfcARemover)
                sc.SearchFields.Add(sfc);

            if (save)
                Save();
        }

        /// <summary>
        /// Finds or creates a search config for the table. When the table has none, a config named
        /// Default is created whatever name was asked for. For an empty name or Default, the first
        /// config that passes the check below is brought up to date and returned, or a Default is
        /// created. For any other name, the exact match is returned or a config with that name is
        /// created. New configs are added to the list but not saved.
        /// </summary>
        internal RuntimeSearchConfig GetSearchConfig(int userID, string table, string configName)
        {
            //Busco si en la memoria interna existe una conf de esa tabla y ese usuario
            RuntimeSearchConfig src = null;
            List<RuntimeSearchConfig> rscs = this.GetSearchConfigs(table);

            if (rscs.Count == 0)
            {
                src = new RuntimeSearchConfig(rc, userID, table, "Default");
                searchConfigs.Add(src);
                // Each path sets RuntimeConfig on the returned config so it points back to this
                // instance.
                src.RuntimeConfig = this;
            }
            else if (configName == "" || configName == "Default")
            {
                //En primer lugar, busco si hay unavcon nombre == "Default"
                foreach (RuntimeSearchConfig rsc in rscs)
                {
                    if (configName == "" || rsc.ConfigName == "Default")
                    {
                        MaintainSearch(rsc);
                        rsc.RuntimeConfig = this;
                        src = rsc;
                        break;
                    }
                }
                //Si solo hay confs con nombre, creo la "Default"
                if (src == null)
                {
                    src = new RuntimeSearchConfig(rc, userID, table, "Default");
                    searchConfigs.Add(src);
                    src.RuntimeConfig = this;
                }
            }
            else
            {
                //Si se pidio una conf con nombre determinado, la busco y si no existe la creo
                foreach (RuntimeSearchConfig rsc in rscs)
                {
                    if (rsc.ConfigName == configName)
                    {
                        MaintainSearch(rsc);
                        rsc.RuntimeConfig = this;
                        src = rsc;
                        break;
                    }
                }
                if (src == null)
                {
                    src = new RuntimeSearchConfig(rc, userID, table, configName);
                    searchConfigs.Add(src);
                    src.RuntimeConfig = this;
                }
            }
            return src;
        }

        /// <summary>
        /// Returns the exact table and name match after bringing it up to date. Otherwise it
        /// creates a config owned by rc.UserID, kept in memory but not saved.
        /// </summary>
        public RuntimeSearchConfig GetSearchConfig(string table, string configName)
        {
            foreach (RuntimeSearchConfig rsc in searchConfigs)
            {
                if (rsc.table == table && rsc.ConfigName == configName)
                {
                    MaintainSearch(rsc);
                    rsc.RuntimeConfig = this;
                    return rsc;
                }
            }
            RuntimeSearchConfig src = new RuntimeSearchConfig(rc, rc.UserID, table, configName);
            searchConfigs.Add(src);
            src.RuntimeConfig = this;
            return src;
        }

        /// <summary>
        /// When the table has no search config, creates a Default for user -1. Otherwise it calls
        /// GetSearchConfig, which also creates a Default, for rc.UserID, when the table has only
        /// named configs.
        /// </summary>
        public RuntimeSearchConfig GetDefaultSearchConfig(string table)
        {
            if (this.GetSearchConfigs(table).Count == 0)
            {
                RuntimeSearchConfig src = new RuntimeSearchConfig(rc, -1, table, "Default");
                searchConfigs.Add(src);
                src.RuntimeConfig = this;
                return src;
            }
            else
                return GetSearchConfig(table, "Default");
        }

        /// <summary>
        /// Builds a new list on each call, so callers may change the list freely, but its items are
        /// the stored config objects.
        /// </summary>
        public List<RuntimeSearchConfig> GetSearchConfigs(string table)
        {
            List<RuntimeSearchConfig> dev = new List<RuntimeSearchConfig>();
            foreach (RuntimeSearchConfig rsc in searchConfigs)
            {
                if (rsc.table == table)
                    dev.Add(rsc);
            }
            return dev;
        }

        /// <summary>
        /// Removes every search config for the table, then saves. Looping over the filtered copy is
        /// what allows removing from searchConfigs inside the loop.
        /// </summary>
        public void DeleteAllSearchConfigs(string table)
        {
            List<RuntimeSearchConfig> rscs = this.GetSearchConfigs(table);
            foreach (RuntimeSearchConfig rsc in rscs)
                searchConfigs.Remove(rsc);
            this.Save();
        }

        /// <summary>
        /// Removes by reference and saves, even when the config was not in the list.
        /// </summary>
        public void DeleteSearchConfig(RuntimeSearchConfig sc)
        {
            searchConfigs.Remove(sc);
            this.Save();
        }

        //-----------------------------------------------------
        //	Conf de Grilla
        //-----------------------------------------------------

        internal RuntimeGridConfig GetGridConfig(int userID, string table, string configName)
        {
            //Busco si en la memoria interna existe una conf de esa tabla y ese usuario
            RuntimeGridConfig src = null;
            // Same find-or-create rules as the internal GetSearchConfig, except that an empty name
            // or Default returns only a config actually named Default.
            List<RuntimeGridConfig> rscs = this.GetGridConfigs(table);

            if (rscs.Count == 0)
            {
                src = new RuntimeGridConfig(rc, userID, table, "Default");
                gridConfigs.Add(src);
                src.RuntimeConfig = this;
            }
            else if (configName == "" || configName == "Default")
            {
                //En primer lugar, busco si hay unavcon nombre == "Default"
                foreach (RuntimeGridConfig rsc in rscs)
                {
                    if (rsc.ConfigName == "Default")
                    {
                        MaintainGrid(rsc);
                        rsc.RuntimeConfig = this;
                        src = rsc;
                        break;
                    }
                }
                //Si solo hay confs con nombre, creo la "Default"
                if (src == null)
                {
                    src = new RuntimeGridConfig(rc, userID, table, "Default");
                    gridConfigs.Add(src);
                    src.RuntimeConfig = this;
                }
            }
            else
            {
                //Si se pidio una conf con nombre determinado, la busco y si no existe la creo
                foreach (RuntimeGridConfig rsc in rscs)
                {
                    if (rsc.ConfigName == configName)
                    {
                        MaintainGrid(rsc);
                        rsc.RuntimeConfig = this;
                        src = rsc;
                        break;
                    }
                }
                if (src == null)
                {
                    src = new RuntimeGridConfig(rc, userID, table, configName);
                    gridConfigs.Add(src);
                    src.RuntimeConfig = this;
                }
            }
            return src;
        }
        internal void MaintainGrid(RuntimeGridConfig gc)
        {
        }

        /// <summary>
        /// Returns a new list holding the stored grid configs whose table matches.
        /// </summary>
        public List<RuntimeGridConfig> GetGridConfigs(string table)
        {
            List<RuntimeGridConfig> dev = new List<RuntimeGridConfig>();
            foreach (RuntimeGridConfig rsc in gridConfigs)
            {
                if (rsc.table == table)
                    dev.Add(rsc);
            }
            return dev;
        }

        /// <summary>
        /// Unlike the search and insert versions, a missing table and name pair is not created: the
        /// method throws an Exception that carries the config name.
        /// </summary>
        public RuntimeGridConfig GetGridConfig(string table, string configName)
        {
            foreach (RuntimeGridConfig rsc in gridConfigs)
            {
                if (rsc.table == table && rsc.ConfigName == configName)
                {
                    MaintainGrid(rsc);
                    rsc.RuntimeConfig = this;
                    return rsc;
                }
            }
            throw new Exception("No se encontro la conf:" + configName);
        }

        /// <summary>
        /// When the table has no grid config, creates a Default for user -1. If the table has only
        /// named configs, GetGridConfig finds no Default and throws.
        /// </summary>
        public RuntimeGridConfig GetDefaultGridConfig(string table)
        {
            if (this.GetGridConfigs(table).Count == 0)
            {
                RuntimeGridConfig src = new RuntimeGridConfig(rc, -1, table, "Default");
                gridConfigs.Add(src);
                src.RuntimeConfig = this;
                return src;
            }
            else
                return this.GetGridConfig(table, "Default");
        }

        /// <summary>
        /// Removes by reference, then saves.
        /// </summary>
        internal void DeleteGridConfig(RuntimeGridConfig gc)
        {
            gridConfigs.Remove(gc);
            this.Save();
        }

        //-----------------------------------------------------
        //	Conf de Insert
        //-----------------------------------------------------

        private void MaintainInsert(RuntimeInsertConfig ic)
        {
            // Brings an insert config in line with the table's fields, always asking for them with
            // true and 1 rather than with values from the config. Entries for fields that no
            // longer exist are removed, and missing fields are appended as new InsertFieldConfig
            // objects, matched by FullName. A second pass adds the related-table presentations the
            // config lacks; existing ones are never removed.
            List<Field> fields = rc.GetFields(ic.table, true, 1);
            bool found = false, save = false;

            //Chequeo que todos los campos de la conf existan actualmente en la tabla
            List<InsertFieldConfig> ifcARemover = new List<InsertFieldConfig>();
            foreach (InsertFieldConfig ifc in ic.InsertFields)
            {
                found = false;
                foreach (Field f in fields)
                {
                    if (ifc.FullName == f.FullName)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    ifcARemover.Add(ifc);
                    save = true;
                }
            }
            foreach (InsertFieldConfig ifc in ifcARemover)
                ic.InsertFields.Remove(ifc);

            //Chequeo que todos los campos de la tabla
            //existar en la conf
            ifcARemover.Clear();
            foreach (Field f in fields)
            {
                found = false;
                foreach (InsertFieldConfig ifc in ic.InsertFields)
                {
                    if (ifc.FullName == f.FullName)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    InsertFieldConfig ifc = new InsertFieldConfig(f);
                    ifcARemover.Add(ifc);
                    save = true;
                }
            }

            foreach (InsertFieldConfig ifc in ifcARemover)
                ic.InsertFields.Add(ifc);

            // The field pass and the related-table pass each save on their own, so one call can
            // save twice.
            if (save)
                Save();

            //Ahora chequeo las tablas para los GRIDS

            List<TablePresentation> tps = rc.GetTablesPresentation(ic.table, true, 1);
            found = false;
            save = false;
            // Related tables are matched on Table only, so a stored presentation keeps its
            // settings even if the fresh one differs.
            foreach (TablePresentation tp in tps)
            {
                found = false;
                foreach (TablePresentation ctp in ic.tablasRelacionadas)
                {
                    if (tp.Table == ctp.Table)
                    {
                        found = true;
                        break;
                    }
                }
                if (!found)
                {
                    ic.tablasRelacionadas.Add(tp);
                    save = true;
                }
            }
            if (save)
                Save();
        }

        /// <summary>
        /// Replaces the stored insert config with the same table and ConfigName, or adds ic when
        /// none matches, then saves. The loop does not break, so if there are duplicates only the
        /// last match is removed.
        /// </summary>
        internal void ImportInsertConfigs(RuntimeInsertConfig ic)
        {
            RuntimeInsertConfig riDel = null;
            foreach (RuntimeInsertConfig ri in insertConfigs)
            {
                if (ri.table == ic.table && ri.ConfigName == ic.ConfigName)
                    riDel = ri;
            }
            if (riDel != null)
                insertConfigs.Remove(riDel);
            insertConfigs.Add(ic);
            this.Save();
        }

        /// <summary>
        /// Same find-or-create rules as the internal GetGridConfig. Each config it creates first
        /// copies the global style through CloneRuntimeInsertConfig, and each config it finds is
        /// brought up to date by MaintainInsert.
        /// </summary>
        internal RuntimeInsertConfig GetInsertConfig(int userID, string table, string configName)
        {
            //Busco si en la memoria interna existe una conf de esa tabla y ese usuario
            RuntimeInsertConfig src = null;
            List<RuntimeInsertConfig> rscs = this.GetInsertConfigs(table);

            if (rscs.Count == 0)
            {
                src = new RuntimeInsertConfig(rc, userID, table, "Default");
                // Reading GlobalRuntimeInsertConfig here rebuilds the built-in styles and saves if
                // no global style is set.
                CloneRuntimeInsertConfig(this.GlobalRuntimeInsertConfig, src);
                insertConfigs.Add(src);
                src.RuntimeConfig = this;
            }
            else if (configName == "" || configName == "Default")
            {
                //En primer lugar, busco si hay unavcon nombre == "Default"
                foreach (RuntimeInsertConfig rsc in rscs)
                {
                    if (rsc.ConfigName == "Default")
                    {
                        MaintainInsert(rsc);
                        rsc.RuntimeConfig = this;
                        src = rsc;
                        break;
                    }
                }
                //Si solo hay confs con nombre, creo la "Default"
                if (src == null)
                {
                    src = new RuntimeInsertConfig(rc, userID, table, "Default");
                    CloneRuntimeInsertConfig(this.GlobalRuntimeInsertConfig, src);
                    insertConfigs.Add(src);
                    src.RuntimeConfig = this;
                }
            }
            else
            {
                //Si se pidio una conf con nombre determinado, la busco y si no existe la creo
                foreach (RuntimeInsertConfig rsc in rscs)
                {
                    if (rsc.ConfigName == configName)
                    {
                        MaintainInsert(rsc);
                        rsc.RuntimeConfig = this;
                        src = rsc;
                        break;
                    }
                }
                if (src == null)
                {
                    src = new RuntimeInsertConfig(rc, userID, table, configName);
                    CloneRuntimeInsertConfig(this.GlobalRuntimeInsertConfig, src);
                    insertConfigs.Add(src);
                    src.RuntimeConfig = this;
                }
            }
            return src;
        }

        /// <summary>
        /// Returns the exact table and name match after bringing it up to date. Otherwise it
        /// creates a config for rc.UserID, styled from the global style and kept in memory until
        /// the next Save.
        /// </summary>
        public RuntimeInsertConfig GetInsertConfig(string table, string configName)
        {
            foreach (RuntimeInsertConfig rsc in insertConfigs)
            {
                if (rsc.table == table && rsc.ConfigName == configName)
                {
                    MaintainInsert(rsc);
                    rsc.RuntimeConfig = this;
                    return rsc;
                }
            }
            RuntimeInsertConfig src = new RuntimeInsertConfig(rc, rc.UserID, table, configName);
            CloneRuntimeInsertConfig(this.GlobalRuntimeInsertConfig, src);
            insertConfigs.Add(src);
            src.RuntimeConfig = this;
            return src;
        }

        /// <summary>
        /// When the table has no insert config, creates a Default for user -1 from the global
        /// style; otherwise GetInsertConfig returns the Default or creates it.
        /// </summary>
        public RuntimeInsertConfig GetDefaultInsertConfig(string table)
        {
            if (this.GetInsertConfigs(table).Count == 0)
            {
                RuntimeInsertConfig src = new RuntimeInsertConfig(rc, -1, table, "Default");
                CloneRuntimeInsertConfig(this.GlobalRuntimeInsertConfig, src);
                insertConfigs.Add(src);
                src.RuntimeConfig = this;
                return src;
            }
            else
                return GetInsertConfig(table, "Default");
        }

        /// <summary>
        /// Copies the look and behaviour of src into tgt. Unlike SetStyle_Global, tgt gets
        /// ObjectCopier.Clone of src's GlobalInsertFieldObject rather than the same reference.
        /// </summary>
        private void CloneRuntimeInsertConfig(RuntimeInsertConfig src, RuntimeInsertConfig tgt)
        {
            tgt.AfterSaveAction = src.AfterSaveAction;
            tgt.AfterUpdateAction = src.AfterUpdateAction;
            tgt.AllowConfig = src.AllowConfig;
            tgt.AsignDefalutValues = src.AsignDefalutValues;
            tgt.BottomBar = ObjectCopier.Clone(src.BottomBar);
            tgt.BottomBarType = src.BottomBarType;
            tgt.BottomDivider1 = ObjectCopier.Clone(src.BottomDivider1);
            tgt.BottomDivider2 = ObjectCopier.Clone(src.BottomDivider2);
            tgt.DataSectionsType = src.DataSectionsType;
            tgt.FieldFlags = src.FieldFlags;
            tgt.GlobalInsertFieldObject = ObjectCopier.Clone(src.GlobalInsertFieldObject);
            tgt.GroupBar = ObjectCopier.Clone(src.GroupBar);
            tgt.JumpFKsFields = src.JumpFKsFields;
            tgt.LastEnterSavesRecord = src.LastEnterSavesRecord;
            tgt.ResalteErroresMode = src.ResalteErroresMode;
            tgt.ShowNewFields = src.ShowNewFields;
            tgt.TabPage = ObjectCopier.Clone(src.TabPage);
            tgt.TopBar = ObjectCopier.Clone(src.TopBar);
            tgt.TopDivider1 = ObjectCopier.Clone(src.TopDivider1);
            tgt.TopDivider2 = ObjectCopier.Clone(src.TopDivider2);
            tgt.TopMargin = ObjectCopier.Clone(src.TopMargin);
            tgt.TopMarginShowMode = src.TopMarginShowMode;
            tgt.UseRankForFKs = src.UseRankForFKs;

            // Grid settings come from src.GlobalTablePresentation and go to tgt.TablePresentation
            // and to each related table already on tgt.
            tgt.TablePresentation.AutoScroll = src.GlobalTablePresentation.AutoScroll;
            tgt.TablePresentation.BackColor = src.GlobalTablePresentation.BackColor;
            tgt.TablePresentation.CellBorderStyle = src.GlobalTablePresentation.CellBorderStyle;
            tgt.TablePresentation.ColumnCount = src.GlobalTablePresentation.ColumnCount;
            tgt.TablePresentation.Degrade = ObjectCopier.Clone(src.GlobalTablePresentation.Degrade);

            foreach (TablePresentation rel in tgt.tablasRelacionadas)
            {
                rel.AutoScroll = src.GlobalTablePresentation.AutoScroll;
                rel.BackColor = src.GlobalTablePresentation.BackColor;
                rel.CellBorderStyle = src.GlobalTablePresentation.CellBorderStyle;
                rel.ColumnCount = src.GlobalTablePresentation.ColumnCount;
                rel.Degrade = ObjectCopier.Clone(src.GlobalTablePresentation.Degrade);
            }
        }

        /// <summary>
        /// Returns a new list holding the stored insert configs whose table matches.
        /// </summary>
        public List<RuntimeInsertConfig> GetInsertConfigs(string table)
        {
            List<RuntimeInsertConfig> dev = new List<RuntimeInsertConfig>();
            foreach (RuntimeInsertConfig rsc in insertConfigs)
            {
                if (rsc.table == table)
                    dev.Add(rsc);
            }
            return dev;
        }

        /// <summary>
        /// Removes every insert config for the table, looping over the filtered copy so the removal
        /// from insertConfigs is allowed, then saves.
        /// </summary>
        public void DeleteAllInsertConfigs(string table)
        {
            List<RuntimeInsertConfig> rscs = this.GetInsertConfigs(table);
            foreach (RuntimeInsertConfig rsc in rscs)
                insertConfigs.Remove(rsc);
            this.Save();
        }

        /// <summary>
        /// Removes by reference and saves, even when the config was not in the list.
        /// </summary>
        public void DeleteInsertConfig(RuntimeInsertConfig ic)
        {
            insertConfigs.Remove(ic);
            this.Save();
        }

    }
}
