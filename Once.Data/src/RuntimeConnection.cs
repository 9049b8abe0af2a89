/*
 * Creates the runtime's own tables on a database that lacks them, and moves the stored
 * configuration forward between runtime versions. Deploy acts only when the config table is
 * absent. It then creates that table, stores one serialized RuntimeConfig and creates the cache,
 * localization, email provider and rank tables without remapping. FillTablaLocalization adds
 * default label rows for each mapped table and its fields, skipping tables that already have field
 * rows. Versionado applies numbered upgrade steps in order, each guarded by the version the
 * previous one leaves, so a single call can take a config from 0 to 5.
 */
using System;
using System.Data.Common;
using System.Globalization;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using Once.Lib;
using Once.Data.RuntimeControls;

namespace Once.Data
{
    public partial class RuntimeConnection
    {
        /// <summary>
        /// Crea las tablas del runtime y/o realiza migraciones de datos entre versiones del runtime
        /// </summary>
        private void Deploy()
        {
            // The config table stands for the whole set. When it exists nothing below runs, so a
            // database holding it but lacking, say, the rank table is left as it is.
            if (!CommonDB.ExistsTable(Connection, ConfigDts._tableName))
            {
                //Seteo local
                CreateTables_DontRemap(new ConfigDts());

                // The configuration comes from rccfg.cfg under RC_DIR when that file exists, and
                // is a default RuntimeConfig otherwise. Either one is serialized with
                // Common.GetBinarySerializableString and written as a quoted literal into the
                // single row of the config table.
                RuntimeConfig rcfg;
                //Tomo la config en disco si es que existe
                if (System.IO.File.Exists(RC_DIR + "rccfg.cfg"))
                {
                    rcfg = RuntimeConfig.Import(RC_DIR + "rccfg.cfg");
                }
                else
                {
                    rcfg = new RuntimeConfig();
                }
                //Config insert
                ExecuteNonQuery("INSERT INTO " + ConfigDts._tableName + "(" + ConfigDts.Config + ") VALUES (" + "'" + Common.GetBinarySerializableString(rcfg) + "'" + ")");
                
                //Caché de sql
                CreateTables_DontRemap(new CacheDts());
                //Localization
                if (!CommonDB.ExistsTable(Connection, LocalizationDts._tableName))
                {
                    // Localization has its own existence check, so an existing table keeps its
                    // rows. Only a table created here is seeded, and passing false leaves the
                    // config unsaved.
                    CreateTables_DontRemap(new LocalizationDts());
                    FillTablaLocalization(false);
                }
                //Email Providers
                CreateTables_DontRemap(new EmailProviderDts());
                //Rank
                CreateTables_DontRemap(new RankDts());
            }
        }

        /// <summary>
        /// Revisa si no se han creado los registros de la tabla Localization y los crea
        /// </summary>
        /// <param name="saveConfig">Indica si después de la acción se guarda la configuración de la conexión</param>
        internal void FillTablaLocalization(bool saveConfig)
        {
            string label;
            // Each table is judged as a whole. If any row's full name matches the LIKE pattern of
            // the table name, a dot and anything, no rows are added for that table or its fields,
            // including fields mapped since.
            foreach (Table t in this.Tables)
            {
                //Fija Informacion de la tabla
                if (ExecuteScalar("SELECT " + LocalizationDts.LanguageCode + " FROM " + LocalizationDts._tableName + " WHERE " + LocalizationDts.FieldFullName + " LIKE '" + t.Name + ".%'") == null)
                {
                    // \B[A-Z] matches an uppercase letter that does not start a word, and the
                    // replacement puts a space before it. CustomerOrder gives Customer Order, and
                    // the first letter gets no space.
                    label = Regex.Replace(t.Name, "(\\B[A-Z])", " $1");
                    // The table row uses the bare table name as its full name, which has no dot
                    // and so never matches the LIKE check above. It carries the table name as
                    // group title and the shared subtitle resource.
                    ExecuteNonQuery("INSERT INTO " + LocalizationDts._tableName + " (" +
                                        LocalizationDts.LanguageCode + ", " +
                                        LocalizationDts.FieldFullName + ", " +
                                        LocalizationDts.LabelText + ", " +
                                        LocalizationDts.Table_Group_Title + ", " +
                                        LocalizationDts.Table_Group_SubTitle + ")" +
                                    " VALUES ('" +
                                        CultureInfo.CurrentCulture.TwoLetterISOLanguageName + "','" +
                                        t.Name + "','" +
                                        label + "','" +
                                        t.Name + "','" +
                                        Once.Properties.Resources.RuntimeConfig_TopBarSubTitleText + "')");
                    //Fija informacion de campos
                    foreach (Field f in t)
                    {
                        // Field labels are split the same way. Field rows store only language,
                        // full name and label, leaving the title columns unset.
                        label = Regex.Replace(f.Name, "(\\B[A-Z])", " $1");
                        ExecuteNonQuery("INSERT INTO " + LocalizationDts._tableName + " (" +
                                            LocalizationDts.LanguageCode + ", " +
                                            LocalizationDts.FieldFullName + ", " +
                                            LocalizationDts.LabelText + ")" +
                                        " VALUES ('" +
                                            CultureInfo.CurrentCulture.TwoLetterISOLanguageName + "','" +
                                            f.FullName + "','" +
                                            label + "')");
                    }
                }
            }
            // Saving is left to the caller; Deploy passes false.
            if (saveConfig) Config.Save();
        }

        /// <summary>
        /// Realiza actualizaciones para las versiones que lo necesiten. Cada vez que hay un cambio significativo en la estructura de las tablas de la cache (_cfg_...) o en la estructura de la config interna (en runtimeconfig.cs) debe realizarse una actualización de la configuración.
        /// </summary>
        private void Versionado()
        {
            // Each step tests the version the previous step leaves, so all steps chain within one
            // call. Each step saves at once, so if a later step throws, the earlier upgrades are
            // already stored.
            try
            {
                //Actualizar de versión 0 a 1
                if (Config.Version == 0)
                {
                    Config.Version = 1;
                    Config.Save();
                }

                //Actualizar de versión 1 a 2
                if (Config.Version == 1)
                {
                    // The step from 1 to 2 stamps today's date, without time, as the last Access
                    // compaction. It adds InputControlText as STRING(250) only when the column is
                    // not there yet.
                    Config.UltimaCompactacionAceessDB = DateTime.Now.Date;
                    //La columna InputControlText puede no existir aun cuando exista la tabla
                    if (!CommonDB.ExistsField(Connection, LocalizationDts._tableName, LocalizationDts.InputControlText))
                        ExecuteNonQuery("ALTER TABLE " + LocalizationDts._tableName + " ADD " + LocalizationDts.InputControlText + " STRING(250)");
                    Config.Version = 2;
                    Config.Save();
                }

                //Actualizar de versión 2 a 3
                if (Config.Version == 2)
                {
                    foreach (RuntimeInsertConfig config in Config.insertConfigs)
                    {
                        foreach (FieldConfig fcfg in config.InsertFields)
                        {
                            // Insert field configs get their default value refreshed from the
                            // mapped field. Configs whose table or field is no longer mapped keep
                            // the value they had.
                            if (this.Tables.Exists(fcfg.Table) && this.Tables[fcfg.Table].Fields.Exists(fcfg.Name))
                            {
                                fcfg.DefaultValue = this.Tables[fcfg.Table][fcfg.Name].GetDefaultValue();
                            }
                        }
                    }
                    Config.Version = 3;
                    Config.Save();
                }

                //Actualizar de versión 3 a 4
                if (Config.Version == 3)
                {
                    foreach (RuntimeSearchConfig config in Config.searchConfigs)
                    {
                        // Every saved search config gets EscToClose_StandAlone switched on,
                        // whatever it held before.
                        config.EscToClose_StandAlone = true;
                    }
                    Config.Version = 4;
                    Config.Save();
                }

                //Actualizar de version 4 a 5
                if (Config.Version == 4)
                {
                    // Here the version is saved as 5 before UpdateTable runs. If the table update
                    // throws, the stored version is already 5 and this step is not entered again.
                    Config.Version = 5;
                    Config.Save();
                    // UpdateTable brings the stored localization table in line with this
                    // DataTable's columns, then remaps.
                    UpdateTable(new LocalizationDts().___Localization);
                }

            }
            catch (Exception ex)
            {
                // A failure in any step is shown as a critical notice and not rethrown, and the
                // steps after it do not run in this call.
                DisplayMessages.AvisoCritico("Update version err: " + ex.Message);
            }
        }

    }
}
