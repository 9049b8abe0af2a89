/*
 * Holds what a runtime insert form needs for one table: one InsertFieldConfig per field, the
 * related tables with the way each is presented, and the form-level bars, dividers and after-save
 * actions. The connection-based constructor clones the global insert defaults. InicializarCampos
 * then builds the field list, loads the related tables, gives each a clone of the global layout
 * and numbers the fields. InsertDisplayIndex values stay dense from 1 within each table:
 * ResetFieldDisplayIndex numbers them in list order, and SetFieldDisplayIndex moves one field and
 * renumbers its table through GetFieldsInOrder_InsertionSort. The SetVisivilidad methods set field
 * visibility and each related table's Mode.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Once.Lib;
using Once.Properties;

namespace Once.Data
{    
    [Serializable()]
    public class RuntimeInsertConfig : RuntimeObjectConfig
    {
        #region enum
        public enum BottomBarTypes
        {
            Buttons,
            AllButtons,
            NA,
            ButtonsHelp
        }
        /// <summary>
        /// TabPages is an alias of Tab, so both compare equal and a stored value can't tell which
        /// name was used.
        /// </summary>
        public enum DataSections
        {
            Tab,
            LongPanel,
            TabPages = Tab
        }

        /// <summary>
        /// ShowMessageBoxAndCancel is the same value as MessageBox.
        /// </summary>
        public enum ErrorHighLight
        {
            MessageBox,
            HighLight,
            ToolTip,
            ShowMessageBoxAndCancel = MessageBox
        }

        public enum FieldFlagsType
        {
            LabelRight,
            EntryRight,
            WithoutFlags,
            EntryLeft
        }

        /// <summary>
        /// NoAction and Nothing alias NA, and CallInsertIfSaveOk aliases DefaultValues; each alias
        /// is an equal value, not a distinct action.
        /// </summary>
        public enum AfterSaveActions
        {
            Close,
            Clear,
            Read,
            NA,
            DefaultValues,
            NoAction = NA,
            Nothing = NA,
            CallInsertIfSaveOk = DefaultValues
        }

        /// <summary>
        /// These are the Mode values written by the SetVisivilidad methods; PK_notVisible is their
        /// baseline for hidden tables.
        /// </summary>
        public enum TablePresentationType
        {
            PK_tabControl,
            PK_panelDown,
            PK_grid,
            PK_notVisible,
            PK_runtimeFilesPanel,
            NA
        }
        #endregion

        private DataSections dataSectionsType; 
        private InsertFieldObjects globalInsertFieldObject = new InsertFieldObjects(); 
        private SerializableTableLayout globalTablePresentation = new SerializableTableLayout();
        private List<InsertFieldConfig> insertFields = new List<InsertFieldConfig>(); 
        private bool showNewFields=true;   
        /// <summary>
        /// A save defaults to Read and an update to NA.
        /// </summary>
        private AfterSaveActions afterSaveAction = AfterSaveActions.Read;
        private AfterSaveActions afterUpdateAction = AfterSaveActions.NA;
        /// <summary>
        /// Public, and replaced wholesale by InicializarCampos. ResetFieldDisplayIndex needs it to
        /// contain the table of every insert field, once each.
        /// </summary>
        public List<TablePresentation> tablasRelacionadas = new List<TablePresentation>(); 
        private bool jumpFKsFields = true; 
        private Highlight resalte; 
        private bool asignDefaultValues;
        private FieldFlagsType fieldFlags = FieldFlagsType.EntryRight;
        private ErrorHighLight resalteErroresMode=ErrorHighLight.MessageBox;
        private SerializableTitle topBar = new SerializableTitle();
        private SerializablePanel topDivider1 = new SerializablePanel();
        /// <summary>
        /// Unlike the first dividers, the second top and bottom dividers start null, so readers
        /// must handle a missing divider.
        /// </summary>
        private SerializablePanel topDivider2;
        private SerializablePanel bottomDivider1 = new SerializablePanel();
        private SerializablePanel bottomDivider2;
        private BottomBarTypes bottomBarType = BottomBarTypes.AllButtons;
        private SerializablePanel bottomBar = new SerializablePanel();

        private SerializableTitle groupBar = new SerializableTitle();

        private SerializableTabPage tabPage = new SerializableTabPage();
        private bool lastEnterSavesRecord = true;

        private int topMargin = 5;
        private RuntimeTitle_Divider_ShowMode topMarginShowMode = RuntimeTitle_Divider_ShowMode.StandaloneForm;

        #region getset
        /// <summary>
        /// Indica el tipo de secciones que se usarán en el runtimeInsert
        /// </summary>
        public DataSections DataSectionsType
        {
            get { return dataSectionsType; }
            set { dataSectionsType = value; }
        }

        public InsertFieldObjects GlobalInsertFieldObject
        {
            get { return globalInsertFieldObject; }
            set { globalInsertFieldObject = value; }
        }
        public SerializableTableLayout GlobalTablePresentation
        {
            get
            {
                // Because of this lazy creation the getter never returns null, even when null was
                // set or deserialized.
                if (globalTablePresentation == null)
                {
                    globalTablePresentation = new SerializableTableLayout();
                }              
                return globalTablePresentation; 
            }
            set { globalTablePresentation = value; }
        }
        public List<InsertFieldConfig> InsertFields
        {
            // There is no setter: callers can change the list's contents but cannot replace the
            // list.
            get { return insertFields; }
        }

        public bool AsignDefalutValues
        {
            get { return asignDefaultValues; }
            set { asignDefaultValues = value; }
        }
        public bool ShowNewFields
        {
            get { return showNewFields; }
            set { showNewFields = value; }
        }    

        /// <summary>
        /// Después de guardar un registro, se realizará esta acción
        /// </summary>
        public AfterSaveActions AfterSaveAction
        {
            get { return afterSaveAction; }
            set { afterSaveAction = value; }
        }

        /// <summary>
        /// después de actualizar un registro, se realizará esta acción
        /// </summary>
        public AfterSaveActions AfterUpdateAction
        {
            get { return afterUpdateAction; }
            set { afterUpdateAction = value; }
        }

        

        public TablePresentation GetTablePresentationConfig(string tableName)
        {
            // Searches tablasRelacionadas by the Table property.
            return (TablePresentation)Common.SearchInList(tablasRelacionadas, "Table", tableName);
        }

        /// <summary>
        /// Cuando se guarda del campo 1 y se presiona enter, el cursor salta a los siguientes campos que son llaves foráneas
        /// pero que no estpan puestos en el diseño del formulario, para evitar que tenga que tocar tab
        /// </summary>
        public bool JumpFKsFields
        {
            get { return jumpFKsFields; }
            set { jumpFKsFields = value; }
        }

        internal FieldFlagsType FieldFlags
        {
            get { return fieldFlags; }
            set { fieldFlags = value; }
        }
        /// <summary>
        /// en caso de que se produzca un error al guardar, la forma en que se resaltarán los campos que generaron el error
        /// </summary>
         public ErrorHighLight ResalteErroresMode
        {
            get { return resalteErroresMode; }
            set { resalteErroresMode = value; }
        }


        public SerializableTitle TopBar
        {
            get { return topBar; }
            set { topBar = value; }
        }
        public SerializablePanel TopDivider1
        {
            get { return topDivider1; }
            set { topDivider1 = value; }
        }
        public SerializablePanel TopDivider2
        {
            get { return topDivider2; }
            set { topDivider2 = value; }
        }

        public SerializablePanel BottomDivider1
        {
            get { return bottomDivider1; }
            set { bottomDivider1 = value; }
        }
        public SerializablePanel BottomDivider2
        {
            get { return bottomDivider2; }
            set { bottomDivider2 = value; }
        }


        public BottomBarTypes BottomBarType
        {
            get { return bottomBarType; }
            set { bottomBarType = value; }
        }
        public SerializablePanel BottomBar
        {
            get { return bottomBar; }
            set { bottomBar = value; }
        }

        public SerializableTitle GroupBar
        {
            get { return groupBar; }
            set { groupBar = value; }
        }

        public SerializableTabPage TabPage
        {
            get { return tabPage; }
            set { tabPage = value; }
        }
         
        public bool LastEnterSavesRecord
        {
            get { return lastEnterSavesRecord; }
            set { lastEnterSavesRecord = value; }
        }

        public int TopMargin
        {
            get { return topMargin; }
            set { topMargin = value; }
        }
        public RuntimeTitle_Divider_ShowMode TopMarginShowMode
        {
            get { return topMarginShowMode; }
            set { topMarginShowMode = value; }
        }

        bool useRankForFKs = true;

        /// <summary>
        /// cuando se elija una opción de un combo de la calve una FK se usará el rank de la tabla para hacer el order by
        /// </summary>
        public bool UseRankForFKs
        {
            get { return useRankForFKs; }
            set { useRankForFKs = value; }
        }

        public SerializableTableLayout TablePresentation
        {
            get
            {
                // Returns the layout of the entry for this config's own table among the related
                // tables.
                return ((TablePresentation)Common.SearchInList(tablasRelacionadas, "Table", table)).TableLayout;

            }
        }
        #endregion
        /// <summary>
        /// Leaves the fields and related tables empty, unlike the connection-based overload.
        /// </summary>
        internal RuntimeInsertConfig(int userID, string table, string configName)    
            : base(userID, table, configName)
        {   
            
        }


        internal RuntimeInsertConfig(RuntimeConnection rc, int userID, string table, string configName)    
            : base(userID, table, configName)
        {
            // Both global defaults are cloned before InicializarCampos, which clones
            // GlobalTablePresentation into each related table. Reversing the order would copy the
            // initial empty layout instead.
            GlobalInsertFieldObject = ObjectCopier.Clone(rc.Config.GlobalRuntimeInsertConfig.GlobalInsertFieldObject);
            GlobalTablePresentation = ObjectCopier.Clone(rc.Config.GlobalRuntimeInsertConfig.GlobalTablePresentation);

            InicializarCampos(rc);
        }


        private void InicializarCampos(RuntimeConnection rc)
        {
            // Each field starts with the visibility, input mode and default value that
            // InsertFieldConfig derives, and with no InsertFieldObject.
            foreach (Field f in rc.GetFields(table, true, 1))
            {
                InsertFieldConfig ifc = new InsertFieldConfig(f);
                insertFields.Add(ifc);  
            }
            tablasRelacionadas = rc.GetTablesPresentation(table, true, 1);
            foreach (TablePresentation tp in tablasRelacionadas)
            {
                // Each related table gets its own clone of the global layout, and its grid columns
                // are set to fill the width.
                tp.TableLayout = ObjectCopier.Clone(GlobalTablePresentation);
                tp.GridView.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill; 
            }

            // Numbering runs after tablasRelacionadas is loaded because it keys its counters by
            // those tables.
            ResetFieldDisplayIndex();
        }

        /// <summary>
        /// Resetea los valores de insertDisplayIndex, según el orden en que se agruegan los campos
        /// No toma en cuenta los gridDisplayIndex
        /// </summary>
        public void ResetFieldDisplayIndex()
        {
            // One counter per related table, starting at 1; Add throws if two entries share a
            // table name.
            Dictionary<string, int> indexes=new Dictionary<string,int>();
            foreach(TablePresentation t in tablasRelacionadas)
            {
                indexes.Add(t.Table, 1);
            }
            foreach (InsertFieldConfig f in insertFields)
            {
                // The post-increment stores the current counter and then advances it, so three
                // Personas fields get 1, 2 and 3 in list order. A field whose table has no counter
                // makes the indexer throw KeyNotFoundException.
                f.InsertDisplayIndex = indexes[f.Table]++;
            }            
        }

        
        internal void CreateLocalIFOin(string fieldFullName)
        {
            // Acts only when the field holds the very GlobalInsertFieldObject instance (a
            // reference comparison); the field is then given ObjectCopier.Clone of that object
            // instead.
            InsertFieldConfig ifc = (InsertFieldConfig)Common.SearchInList(insertFields, "FullName", fieldFullName);
            if (ifc.InsertFieldObject == globalInsertFieldObject)
            {
                ifc.InsertFieldObject = ObjectCopier.Clone(globalInsertFieldObject);
            }
        }

        public InsertFieldConfig GetIFC(string fieldFullName)
        {
            // Throws with the resource message and the requested name when no field matches.
            InsertFieldConfig ifc = (InsertFieldConfig)Common.SearchInList(insertFields, "FullName", fieldFullName);
            if (ifc == null)
                throw new Exception(Resources.err_CampoNoExiste +" "+ fieldFullName);
            // Fields start without an InsertFieldObject, so the first request gives the field a
            // clone of the global settings. Later calls return that same object.
            if (ifc.InsertFieldObject == null)
            {
                ifc.InsertFieldObject = ObjectCopier.Clone(GlobalInsertFieldObject);
            }
            return ifc;
        }

        public void SetVisivilidadTablas(TableInsertMode tableInsertMode)
        {

            // Everything is hidden first, so the result depends only on tableInsertMode and not on
            // earlier calls.
            foreach (TablePresentation tp in this.tablasRelacionadas)
            {
                tp.Mode = TablePresentationType.PK_notVisible;
            }

            foreach (TablePresentation tp in this.tablasRelacionadas)
            {
                // Table_OneToOne shows Pk_Pk relations as a panel below, and Table_OneToOne_Left
                // shows Pk_Fk relations as a grid. Any other mode leaves every table hidden.
                switch (tableInsertMode)
                {
                    case TableInsertMode.Table_OneToOne:
                        if (tp.RelType == RelationshipTypes.Pk_Pk)
                        {
                            tp.Mode = TablePresentationType.PK_panelDown;
                        }
                        break;
                    case TableInsertMode.Table_OneToOne_Left:
                        if (tp.RelType == RelationshipTypes.Pk_Fk)
                        {
                            tp.Mode = TablePresentationType.PK_grid;
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Modo etiqueta izquierda. Pone las las relaciones a la izquierda, el resto como  PK_notVisible
        /// </summary>
        /// <param name="tablasParaPresentarAIzquierda"></param>
        public void SetVisivilidadTablas(params string[] tablasParaPresentarAIzquierda)
        {
            // Starts from the Table_OneToOne baseline, then turns each named table into a grid.
            // Names that match no related table are ignored.
            SetVisivilidadTablas(TableInsertMode.Table_OneToOne);
            foreach (string tableToCheck in tablasParaPresentarAIzquierda)
            {
                
                foreach (TablePresentation tp in this.tablasRelacionadas)
                {
                    if (tp.Table == tableToCheck)
                    {
                        tp.Mode = TablePresentationType.PK_grid;
                        // Stops at the first entry with that name.
                        break;
                    }
                    
                }
            }

        }

        /// <summary>
        /// Modo etiqueta arriba. Pone los 1 a 1 como tabcontrol, 1 a n como gridview
        /// </summary>
        /// <param name="tablasOneToOne"></param>
        public void SetVisivilidadTablasOneToOne(params string[] tablasOneToOne)
        {
            // Only Pk_Pk tables are reset; other tables keep whatever Mode they had.
            foreach (TablePresentation tp in this.tablasRelacionadas)
            {
                if (tp.RelType == RelationshipTypes.Pk_Pk)
                {
                    tp.Mode = TablePresentationType.PK_notVisible;

                }

            }
            foreach (string tableToCheck in tablasOneToOne)
            {
                foreach (TablePresentation tp in this.tablasRelacionadas)
                {
                    if (tp.Table == tableToCheck)
                    {
                        // A named table becomes a tab page even when its relation is not Pk_Pk.
                        tp.Mode = TablePresentationType.PK_tabControl;
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Makes the named fields visible or hidden and gives every other assignable field the
        /// opposite state. For example, visible true with {"Personas.Nombres"} shows Nombres and
        /// hides the other assignable fields. Non-assignable fields keep their setting unless
        /// named.
        /// </summary>
        public void SetVisivilidadCampos(string[] camposFullName, bool visible)
        {
            
            foreach (InsertFieldConfig ifc in this.InsertFields)
            {
                // Reads field metadata through RuntimeConfig, which is not serialized, so it must
                // be set on a deserialized config before this runs.
                Field f = this.RuntimeConfig.rc.GetField(ifc.FullName);
                if (f.IsAssignable)
                {
                    // This is the same test the InsertFieldConfig constructor uses to hide
                    // assignable autonumeric keys, so the first pass leaves those fields alone.
                    if ((f.IsPrimaryKey && f.IsAssignable && f.HasLeftAutonumericPK) == false)
                    {
                        ifc.InsertVisible = !visible;
                    }
                }
            }

            foreach (string campoFullName in camposFullName)
            {
                InsertFieldConfig ifc = (InsertFieldConfig)Common.SearchInList(this.InsertFields, "FullName", campoFullName);
                // Unknown names are skipped.
                if (ifc != null)            
                {
                    ifc.InsertVisible = visible;
                }                
            }
        }


        /// <summary>
        /// Moves field within its table and renumbers the table from 1. The field lands after every
        /// field whose index is at most index. With A1 B2 C3 D4, moving D to 2 gives realIndex 3,
        /// so D sits after B (A1 B2 D3 C4). Moving A to 3 gives realIndex 4, and renumbering yields
        /// B1 C2 A3 D4.
        /// </summary>
        public void SetFieldDisplayIndex(InsertFieldConfig field, int index)
        {
            List<InsertFieldConfig> fields = GetFieldsInOrder_InsertionSort(field.Table);
            // Starts at 1 and counts the fields at or before index, including the field itself if
            // its current index qualifies.
            int realIndex = 1;
            
            foreach (InsertFieldConfig ifc in fields)
            {
                if (ifc.InsertDisplayIndex <= index)
                {
                    realIndex += 1;
                }
            }
           
            //mover todos los que son mayores que index
            foreach (FieldConfig ifc in fields)
            {
                // Opens the slot at realIndex by pushing it and every later index up by one.
                if (ifc.InsertDisplayIndex >= realIndex)
                {
                    ifc.InsertDisplayIndex++;
                }
            }
            //colocar el campo actual en su lugar
            field.InsertDisplayIndex = realIndex;
            
            //Reordenar todos los DisplayIndex
            int cuantos = 1;
            // Re-sorts after the move and renumbers from 1, so the table's indexes stay dense with
            // no gaps.
            fields = GetFieldsInOrder_InsertionSort(field.Table);
            foreach (InsertFieldConfig ifc in fields)
            {
                ifc.InsertDisplayIndex = cuantos++;
            }
        }


        /// <summary>
        /// Regresa los campos ordenados por displayindex en una lista copia
        /// </summary>
        /// <returns></returns>
        internal List<InsertFieldConfig> GetFieldsInOrder_InsertionSort(string table)
        {
            // Returns a new list of the same InsertFieldConfig objects for one table, sorted by
            // InsertDisplayIndex. Changes to the items affect the config; changes to the list do
            // not.
            List<InsertFieldConfig> theFields = new List<InsertFieldConfig>();
            foreach (InsertFieldConfig ifc in insertFields)
            {
                if (ifc.Table == table)
                {
                    theFields.Add(ifc);
                }
            }
            // COPY FIELD INTO SORTABLE ARRAY
            InsertFieldConfig[] sortedFields = new InsertFieldConfig[theFields.Count];
            theFields.CopyTo(sortedFields);

            int i;
            // Insertion sort: each element moves only past larger indexes, so fields with equal
            // indexes keep their list order. An empty or single-field table skips the loop.
            for (int j = 1; j <= sortedFields.Length - 1; j++)
            {
                InsertFieldConfig index = sortedFields[j];
                i = j;
                while ((i > 0) && (sortedFields[i - 1].InsertDisplayIndex > index.InsertDisplayIndex))
                {
                    sortedFields[i] = sortedFields[i - 1];
                    i = i - 1;
                }
                sortedFields[i] = index;
            }

            return new List<InsertFieldConfig>(sortedFields);
        }
    }
}
