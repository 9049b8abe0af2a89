/*
 * Shows a table's rows in a grid under a search box, keeps the selected row's primary key, and
 * raises events when a row is read or a search picks one. Open loads the grid config, builds a
 * SELECT from the configured visible fields plus any FK or one-to-one filter, binds the resulting
 * DataTable and wires the handlers. It needs Rc and Table set by base.Open first. Typing searches
 * the configured search fields. With an FK column set, a join result replaces the grid's source
 * until a timer ends that special mode. A partner RuntimeInsert's insert, update and delete events
 * patch tablaDatos in place, and UpdateData reloads only when the table's change counter has
 * moved.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing.Design;
using System.Windows.Forms;
using Once.Data;
using Once.Lib;

namespace Once.Data.RuntimeControls
{
    [ToolboxItem(true)]
    public partial class RuntimeGrid : RuntimeControl
    {
        #region RuntimeGrid-specific Members
        /// <summary>
        /// Raised by timer_Tick with the selected key as a string when the special search ends;
        /// with no handler, the grid reloads itself and reselects that key instead.
        /// </summary>
        public event BusquedaEspecialRealizada BusquedaEspecialRealizada;
        /// <summary>
        /// Raised by Read every time a selected row's key is read, even when the key is the same as
        /// before.
        /// </summary>
        public event SelectedIDChanged SelectedIDChanged;
        /// <summary>
        /// Se dispara cuando se selecciona un registro mediante el botón de búsqueda.
        /// </summary>
        public event BusquedaViaBotonRealizada BusquedaViaBotonRealizada;
        /// <summary>
        /// Key of the row last read by Read. It stays null until a row is read and goes back to
        /// null when a partner delete empties the grid; while it is null, UpdateData does nothing.
        /// </summary>
        object primaryKey = null;
        public object PrimaryKey
        {
            get
            {
                return primaryKey;
            }
        }
        /// <summary>
        /// Every query and every key or descriptor lookup in this class goes through this table
        /// object.
        /// </summary>
        private Table RuntimeTable
        {
            get
            {
                return Rc[Table];
            }
        }
        public DataGridView DataGridView
        {
            get
            {
                return grd;
            }
        }
        public DataGridViewSelectedRowCollection SelectedRows
        {
            get
            {
                return grd.SelectedRows;
            }
        }
        /// <summary>
        /// Builds a new list on each get from the PK cell of each selected row. This relies on the
        /// PK column being in the grid, which FillTablaDatos ensures.
        /// </summary>
        public List<object> SelectedIDs
        {
            get
            {
                List<object> ids = new List<object>();

                foreach (DataGridViewRow row in grd.SelectedRows)
                {
                    ids.Add(row.Cells[Rc.Tables[Table].GetPK().Name].Value);
                }

                return ids;
            }
        }
        #endregion
        #region Métodos y Eventos del nuevo CPD
        /// <summary>
        /// Change counter taken at Open or at the last unforced UpdateData; it is -1 until Open
        /// runs.
        /// </summary>
        private int tableLastChange = -1;
        /// <summary>
        /// Set while Refresh and grd_ColumnAdded change columns, so that grd_ColumnWidthChanged
        /// does not save widths the code set itself.
        /// </summary>
        bool brake = false;
        /// <summary>
        /// WHERE fragment of the form "column = value" set by SetFkFilter. It filters loads and
        /// also decides whether a partner insert or update belongs in this grid; empty means no
        /// filter.
        /// </summary>
        string filterByFks = "";
        /// <summary>
        /// When not empty, Search uses the join with the related table's descriptor instead of a
        /// plain key lookup.
        /// </summary>
        string fkColumnName = "";
        RuntimeGridConfig gc;
        internal RuntimeGridConfig Gc
        {
            get { return gc; }
            set { gc = value; }
        }
        /// <summary>
        /// Rows shown by the grid; the grid is bound to its DefaultView except while the special
        /// search mode shows another result.
        /// </summary>
        DataTable tablaDatos;
        RuntimeInsert partnerRuntimeInsert;
        /// <summary>
        /// Table joined one-to-one on both primary keys, set by SetPkFilter; empty means a plain
        /// select.
        /// </summary>
        string filterByOneToOneTableName = "";

        private void UpdateUI()
        {
        }

        public RuntimeGrid()
        {
            InitializeComponent();
        }

        private void Open()
        {
            // ConfigName must already be set here, because the config chosen decides the fields
            // and the order of every later load.
            gc = Rc.Config.GetGridConfig(UserID, Table, ConfigName);

            Common.DoubleBufferedDataGridView(grd, true);
            grd.MultiSelect = true;
            // Attached before FillGrid so the columns created by binding already get their saved
            // visibility and width.
            grd.ColumnAdded += new DataGridViewColumnEventHandler(grd_ColumnAdded);
            FillGrid();

            if (executeRefresh)
            {
                Refresh();
            }

            btnSearch.Click += new EventHandler(btnSearch_Click);
            txtSearch.KeyDown += new KeyEventHandler(txtSearch_KeyDown);
            txtSearch.KeyUp += new KeyEventHandler(txtSearch_KeyUp);

            txtSearch.KeyPress += new KeyPressEventHandler(Once.Lib.Key.PreventSQLReservedCharacters_KeyPress);
            // The search text cannot be longer than the descriptor field allows.
            txtSearch.MaxLength = RuntimeTable.GetDescriptor().MaxLen;

            grd.CellClick += new DataGridViewCellEventHandler(grd_CellClick);
            grd.KeyUp += new KeyEventHandler(grd_KeyUp);
            grd.ColumnHeaderMouseClick += new DataGridViewCellMouseEventHandler(grd_ColumnHeaderMouseClick);
            grd.ColumnWidthChanged += new DataGridViewColumnEventHandler(grd_ColumnWidthChanged);
            // The grid's settings form opens from the grid's menu, as the search form's opens from its button.
            if (gc.AllowConfig && ShowContextualConfig != ContextMenuStripUser.Nunca)
            {
                grd.ContextMenuStrip = new ContextMenuStrip();
                grd.ContextMenuStrip.Items.Add("ShowConfig", null, new EventHandler(mnuConfig_Click));
            }

            // Selecting and reading the first row sets primaryKey at start; an empty table leaves
            // it null.
            if (grd.Rows.Count > 0)
            {
                SelectInGrid(0, true, true);
            }
            // Baseline for UpdateData: changes counted up to this point will not trigger a reload.
            tableLastChange = Rc.Tables[Table].GetLastChangeInt();

            // Stays disabled until Search enters the special mode.
            timer = new Timer();
            timer.Enabled = false;
            timer.Tick += new EventHandler(timer_Tick);

            // Saved grid properties are applied last, once the columns exist.
            SerializableGridView.CopyGridProperties(gc.GridViewConfig, grd);
            Focus();
        }

        /// <summary>
        /// Reads the key from the first selected row; with no selection nothing happens and
        /// primaryKey keeps its previous value.
        /// </summary>
        private void Read()
        {
            if (grd.SelectedRows.Count > 0)
            {
                primaryKey = grd.SelectedRows[0].Cells[RuntimeTable.GetPK().Name].Value;

                if (SelectedIDChanged != null)
                {
                    SelectedIDChanged(this, new SelectedIDChangedEventArgs(primaryKey));
                }
            }
        }

        private void FillTablaDatos(string optionalFilter)
        {
            //Se arma la sentencia SELECT
            string strFields = "";
            foreach (FieldConfig fc in gc.fields)
            {
                if (fc.InsertGridVisible == true)
                {
                    strFields += fc.Name + ",";
                }
            }
            strFields = strFields.Remove(strFields.Length - 1);
            
            //Se incluye siempre el campo PK, necesario para el posicionamiento
            if (!("," + strFields + ",").Contains("," + RuntimeTable.GetPK().Name + ","))
            {
                strFields = strFields.Insert(0, RuntimeTable.GetPK().Name + ", ");
            }
            
            // The plain path leaves filter and order to Table.Select. The join path writes the SQL
            // itself, so only rows whose key also exists in the other table appear; an empty
            // filter leaves out WHERE.
            if (filterByOneToOneTableName == "")
            {
                tablaDatos = RuntimeTable.Select(strFields, optionalFilter, gc.OrderByField.FullName);
            }
            else
            {
                string comando = "SELECT " + strFields + " FROM ("
                    + Table + " INNER JOIN "
                    + filterByOneToOneTableName
                    + " ON " + RuntimeTable.GetPK().FullName
                    + " = " + Rc.Tables[filterByOneToOneTableName].GetPK().FullName
                    + ") ";
                if (optionalFilter != "")
                {
                    comando += " WHERE " + optionalFilter;
                }
                comando += " ORDER BY " + gc.OrderByField.FullName;
                tablaDatos = RuntimeTable.Rc.ExecuteDataTable(comando);
            }
        }

        /// <summary>
        /// Rebinding to a fresh DefaultView rebuilds the grid rows and drops the selection, so
        /// callers reselect by key afterwards.
        /// </summary>
        private void FillGrid()
        {
            Cursor.Current = Cursors.WaitCursor;
                SuspendLayout();
                FillTablaDatos(filterByFks);

                grd.DataSource = tablaDatos.DefaultView;
                ResumeLayout();

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Returns true only when something was shown. In plain mode it asks the table for the
        /// first key whose field starts with value, then selects that row if the grid holds it. In
        /// FK mode it binds the grid to a join of matching rows and their related descriptor,
        /// enters special mode and starts the timer.
        /// </summary>
        private bool Search(string field, object value)
        {
            if (fkColumnName == "")
            {
                object id = RuntimeTable.FindScalar(field, value, WildcardTypes.right, true, RuntimeTable.GetPK().Name);

                if (id != null)
                {
                    int index = Find(id);
                    if (index != -1)
                    {
                        SelectInGrid(index, true, true);
                        return true;
                    }
                }
            }
            else if (fkColumnName != "")
            {
                // The first relation of the FK column is taken as the related table.
                string fkTableDescriptorField = Rc[Table][fkColumnName].relaciones[0].Table.GetDescriptor().FullName;
                string fkTablePK = Rc[Table][fkColumnName].relaciones[0].Table.GetPK().FullName;
                string fkTableName = Rc[Table][fkColumnName].relaciones[0].Table.Name;
                string tableDescriptorField = Rc[Table].GetDescriptor().FullName;
                string tablePK = Rc[Table].GetPK().FullName;

                DataTable registros = Rc.ExecuteDataTable(
                    "SELECT " + tablePK + ", "
                    + tableDescriptorField + ", " + fkTableDescriptorField + " " +
                    "FROM (" + Table + " LEFT JOIN " + fkTableName + " " +
                    "ON " + Table + "." + fkColumnName + " = " + fkTablePK + ") " +
                    "WHERE " + tableDescriptorField + " LIKE '"
                    + value.ToString().Replace("'", "''")
                    + "%' ORDER BY " + tableDescriptorField + ", "
                    + fkTableDescriptorField);


                // With no match the grid keeps its current source and false lets txtSearch_KeyUp
                // try the next search field.
                if (registros.DefaultView.Count > 0)
                {
                    modoEspecialBusqueda = true;
                    grd.DataSource = registros.DefaultView; 
                    // Special mode ends after 20 s; txtSearch_KeyDown adds 5 s for each arrow
                    // step, so browsing keeps it open.
                    timer.Interval = 20000;
                    timer.Enabled = true;
                    return true;
                }
            }
            return false;
        }

        #region ThreadSafe
        private void RedrawThreadSafe()
        {
            grd.Refresh();
            grd.PerformLayout();
            grd.ResumeLayout(true);
        }

        /// <summary>
        /// With an FK filter, the table is asked whether the key passes it, and rows outside the
        /// filter are skipped. Only the columns tablaDatos has are copied from the table's row, and
        /// the view is re-sorted by the descriptor.
        /// </summary>
        private void InsertThreadSafe(string pkValue) 
        {
            if (filterByFks != "")
            {
                if (RuntimeTable.Select(RuntimeTable.GetPK().Name + " = " + pkValue.ToString() + " AND " + filterByFks).Rows.Count == 0)
                {
                    return;
                }
            }

            DataRow foundRow = RuntimeTable.Find(pkValue);
            
            DataRow newRow = tablaDatos.NewRow();
            
            foreach (DataColumn column in tablaDatos.Columns)
            {
                newRow[column] = foundRow[column.ColumnName];
            }

            tablaDatos.Rows.Add(newRow);
            tablaDatos.DefaultView.Sort = RuntimeTable.GetDescriptor().Name;
        }

        /// <summary>
        /// Uses the same filter check as InsertThreadSafe, but copies only the descriptor column
        /// into the existing row; other shown columns keep their old values.
        /// </summary>
        private void UpdateThreadSafe(string pkValue)
        {
            if (filterByFks != "")
            {
                if (RuntimeTable.Select(RuntimeTable.GetPK().Name + " = " + pkValue.ToString() + " AND " + filterByFks).Rows.Count == 0)
                {
                    return;
                }
            }

            DataRow foundRow = RuntimeTable.Find(pkValue);

            tablaDatos.Select(RuntimeTable.GetPK().Name + " = " + pkValue)[0][RuntimeTable.GetDescriptor().Name]
                = foundRow[RuntimeTable.GetDescriptor().Name];

            tablaDatos.DefaultView.Sort = RuntimeTable.GetDescriptor().Name;
        }

        private void DeleteThreadSafe(string pkValue, bool notifyActualRegistryRedDelete)
        {
            // The message appears only for the key this grid holds and only when notify is true,
            // as it is from RuntimeGrid_DataRecieved but not from the partner's delete.
            if (PrimaryKey.ToString() == pkValue && notifyActualRegistryRedDelete)
            {
                DisplayMessages.Informacion(Once.Properties.Resources.RuntimeGrid_EliminacionTerminal);
            }

            // tablaDatos gets its key column on the first delete so that Rows.Find can look rows
            // up by key.
            if (tablaDatos.PrimaryKey.Length == 0)
            {
                tablaDatos.PrimaryKey = new DataColumn[] { tablaDatos.Columns[Rc[Table].GetPK().Name] };
            }
            DataRow foundRow = tablaDatos.Rows.Find(pkValue);


            tablaDatos.Rows.Remove(foundRow);
        } 
        #endregion

        /// <summary>
        /// The partner is kept so that SetFkFilter can clear it when a filter leaves the grid
        /// empty.
        /// </summary>
        internal void SuscribePartnerEvents(RuntimeInsert runtimeInsert)
        {
            runtimeInsert.RegistryInserted += new RegistryInsertedEventHandler(runtimeInsert_RegistryInserted);
            runtimeInsert.RegistryUpdated += new RegistryInsertedEventHandler(runtimeInsert_RegistryUpdated);
            runtimeInsert.RegistryDeleted += new RegistryDeletedEventHandler(runtimeInsert_RegistryDeleted);
            partnerRuntimeInsert = runtimeInsert;
        }

        public void Open(string connectionString, string table)
        {
            RuntimeConnection rc = new RuntimeConnection(connectionString);
            Open(rc, table);
        }

        public override void Refresh()
        {
            // brake covers the column changes below so they are not saved as user widths.
            brake = true;
            grd.EditMode = DataGridViewEditMode.EditProgrammatically;
            grd.AutoSizeColumnsMode = gc.GridViewConfig.AutoSizeColumnsMode;

            // Hides columns for fields not marked visible; fields with no grid column are skipped.
            foreach (FieldConfig fc in gc.fields)
            {
                if (fc.InsertGridVisible == false)
                {
                    if (grd.Columns.Contains(fc.Name))
                    {
                        grd.Columns[fc.Name].Visible = false;
                    }
                }
            }

            TableLayout.RowCount = 2;
            TableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 25));
            TableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));

            
            brake = false;
        }
        #endregion

        #region Métodos y Eventos anteriores
        public override void Open(RuntimeConnection rc, string table)
        {
            // base.Open sets Rc and Table, which the private Open reads right away.
            base.Open(rc, table);
            Open();
        }
        public void Open(RuntimeConnection rc, string table, string configName)
        {
            // The reason is that the private Open passes ConfigName to GetGridConfig.
            ConfigName = configName; //esta línea debe ir antes de Open!!
            Open(rc, table);
        }

        /// <summary>
        /// Reapplies the current gc through Refresh; gc itself is not reloaded.
        /// </summary>
        public void ResetConfig()
        {
            Refresh();
        }

        /// <summary>
        /// Encuentra el índice (row index) de un ítem del grid
        /// </summary>
        public int Find(object pkValue)
        {
            // Scans linearly and compares string forms, so a key 5 matches a cell holding "5". It
            // returns the first match, or -1 when none matches.
            string pk = Rc.Tables[Table].GetPK().Name;

            for (int i = 0; i < grd.Rows.Count; i++)
            {
                if (grd.Rows[i].Cells[pk].Value.ToString() == pkValue.ToString())
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Selecciona un ítem del grid de acuerdo a la posición (row index)
        /// </summary>
        public void SelectInGrid(int index, bool read, bool setFirstDisplayedScrollingRowIndex)
        {
            // Only the first selected row is cleared.
            if (grd.SelectedRows.Count != 0)
            {
                grd.Rows[grd.SelectedRows[0].Index].Selected = false;
            }

            //Determina cuál es la primer columna visible para posicionar CurrentCell en ella
            int pos = 0;
            // CurrentCell is put in the first visible column.
            for (; pos <= grd.Columns.Count - 1; pos++)
            {
                if (grd.Columns[pos].Visible == true)
                {
                    break;
                }
            }

            grd.CurrentCell = grd[pos, index];

            grd.Rows[index].Selected = true;

            if (setFirstDisplayedScrollingRowIndex)
            {
                // Scrolls so the selected row is the first one shown.
                grd.FirstDisplayedScrollingRowIndex = grd.SelectedRows[0].Index;
            }

            if (read)
            {
                Read();
            }
        }

        /// <summary>
        /// Actualiza el contenido de la grilla verificando antes
        /// si hubo cambios en la última actualización.
        /// </summary>
        /// <param name="force">Indica si se ejecuta la actualización, independientemente
        /// de si hubo cambios</param>
        public void UpdateData(bool force)
        {
            // Nothing happens before a row has been read.
            if (PrimaryKey == null)
            {
                return;
            }

            // Example: stored 7 and the table reports 8, so 8 is stored and the grid reloads; a
            // second call that still sees 8 returns at once. A forced call leaves the counter
            // unchanged.
            if (force == false)
            {
                int latestChange = Rc.Tables[Table].GetLastChangeInt();
                if (tableLastChange == latestChange)
                {
                    return;
                }
                tableLastChange = latestChange;
            }

            // The key is saved before the reload and reselected without scrolling. If it is gone,
            // nothing is selected and primaryKey keeps the old value.
            object pk = this.PrimaryKey;
            FillGrid();
            int index = Find(pk);
            if (index != -1)
            {
                SelectInGrid(index, true, false);
            }
        }

        public void ShowSearchButton(bool value)
        {
            // Showing only refreshes the layout; it does not put back controls removed by an
            // earlier false call.
            if (value)
            {
                TableLayout.Refresh();
            }
            else
            {
                // Hiding moves the grid into the first row and lets it span both rows, so it fills
                // the space the search box used.
                TableLayout.Controls.Remove(txtSearch);
                TableLayout.Controls.Remove(btnSearch);
                TableLayout.Controls.Remove(grd);
                TableLayout.Controls.Add(grd, 0, 0);
                TableLayout.SetRowSpan(grd, 2);
            }
        }

        /// <summary>
        /// Later loads join on the PK with this table; an empty name goes back to the plain select.
        /// </summary>
        public void SetPkFilter(string tableName)
        {
            filterByOneToOneTableName = tableName;

            FillGrid();
        }

        public void SetFkFilter(string fkColumnName, string fkValue)
        {

            // A column that is not a foreign key leaves the filter unchanged, but the grid still
            // reloads. fkValue is inserted as is, so ("IdPais", "3") gives "IdPais = 3".
            if (Rc.Tables[Table][fkColumnName].IsForeignKey == true)
            {
                this.fkColumnName = fkColumnName;
                filterByFks = fkColumnName + " = " + fkValue;
            }
            FillGrid();
            if (grd.Rows.Count > 0)
            {
                SelectInGrid(0, true, true);
            }
            else
            {
                // An empty result clears the partner form, which SuscribePartnerEvents must have
                // set.
                partnerRuntimeInsert.Clear() ;
            }
        }

        public bool SetPkSelected(object pkValue)
        {
            // Returns false and leaves the selection alone when the key is not in the grid.
            int index = Find(pkValue);
            if (index != -1)
            {
                SelectInGrid(index, true, true);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Puts focus on the search box rather than on the control.
        /// </summary>
        public void Focus()
        {
            txtSearch.Focus();
        }
        #endregion

        /// <summary>
        /// A header click runs the cell-click path for the current cell, which re-reads its row
        /// wherever it now stands.
        /// </summary>
        void grd_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (grd.CurrentCell == null)
            {
                return;
            }
            grd_CellClick(grd, new DataGridViewCellEventArgs(grd.CurrentCell.ColumnIndex, grd.CurrentCell.RowIndex));
        }

        /// <summary>
        /// Up and Down move the selection from the search box. In normal mode a step is taken only
        /// when the box is empty or the next row's first search field starts with the text,
        /// case-insensitively. Example: with "ma" and rows Maria, Mario, Nora, Down from Mario
        /// stays put. Handled is set even when no step is taken.
        /// </summary>
        void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (Once.Lib.Key.IsDirectionKey(e.KeyCode))
            {
                if ((e.KeyCode == Keys.Down)
                    && (grd.Rows.Count > 0))
                {
                    if (grd.SelectedRows[0].Index != grd.Rows.Count - 1)
                    {
                        e.Handled = true;

                        // In special mode every step is allowed, and each one adds 5 s to the
                        // timer.
                        if (modoEspecialBusqueda)
                        {
                            timer.Interval += 5000;
                            SelectInGrid(grd.SelectedRows[0].Index + 1, true, false);
                        }
                        else if (txtSearch.Text.Length == 0
                            || grd.Rows[grd.SelectedRows[0].Index + 1].Cells[gc.SearchFields[0].Name]
                            .Value.ToString().ToLower().StartsWith(txtSearch.Text.ToLower()))
                        {
                            SelectInGrid(grd.SelectedRows[0].Index + 1, true, false);
                        }
                    }
                }

                if (e.KeyCode == Keys.Up
                    && (grd.Rows.Count > 0))
                {
                    if (grd.SelectedRows[0].Index != 0)
                    {
                        e.Handled = true;

                        if (modoEspecialBusqueda)
                        {
                            timer.Interval += 5000;
                            SelectInGrid(grd.SelectedRows[0].Index - 1, true, false);
                        }
                        else if (txtSearch.Text.Length == 0
                            || grd.Rows[grd.SelectedRows[0].Index - 1].Cells[gc.SearchFields[0].Name]
                            .Value.ToString().ToLower().StartsWith(txtSearch.Text.ToLower()))
                        {
                            SelectInGrid(grd.SelectedRows[0].Index - 1, true, false);
                        }
                    }
                }

            }
        }

        void txtSearch_KeyUp(object sender, KeyEventArgs e)
        {
            // Search fields are tried in config order, stopping at the first that shows a row;
            // arrow keys and empty text start no search.
            if (txtSearch.Text.Length > 0 && !Once.Lib.Key.IsDirectionKey(e.KeyCode))
            {
                foreach (FieldConfig searchField in gc.SearchFields)
                {
                    if (Search(searchField.Name, txtSearch.Text) == true)
                    {
                        break;
                    }
                }
            }
        }

        void mnuConfig_Click(object sender, EventArgs e)
        {
            // Opens the settings form as a modeless window centered on this grid's form.
            RuntimeGridConfigForm rgc = new RuntimeGridConfigForm(this);
            Common.CenterForm(FindForm(), rgc);
            rgc.Show();
        }

        void btnSearch_Click(object sender, EventArgs e)
        {
            // The search form is created at 663 by 410 and reports back through IDSelected.
            RuntimeForm rf = Rc.GetSearchForm(Table, 663, 410);

            Common.CenterForm(this.FindForm(), rf);

            rf.RuntimeSearch.IDSelected += new IDSelectedEventHandler(RuntimeSearch_IDSelected);
            rf.Show();

        }

        /// <summary>
        /// Selects the chosen row if the grid holds it; BusquedaViaBotonRealizada fires either way.
        /// </summary>
        void RuntimeSearch_IDSelected(object sender, IDSelectedEventArgs e)
        {
            int index = Find(e.ID);
            if (index != -1)
            {
                SelectInGrid(index, true, true);
            }

            if (BusquedaViaBotonRealizada != null)
            {
                BusquedaViaBotonRealizada(new SelectedIDChangedEventArgs(e.ID));
            }
        }

        /// <summary>
        /// True while the grid shows Search's join result instead of tablaDatos; a cell click then
        /// ends the mode at once.
        /// </summary>
        bool modoEspecialBusqueda = false;
        Timer timer;

        /// <summary>
        /// Invoke runs each step on the grid's UI thread and waits for it; statement types other
        /// than Insert and Delete only redraw.
        /// </summary>
        void RuntimeGrid_DataRecieved(object sender, DataRecievedEventArgs e)
        {
            switch (e.StatementType)
            {
                case StatementType.Insert:
                    grd.Invoke(new InsertThreadSafe(InsertThreadSafe), e.PkValue);
                    break;
                case StatementType.Delete:
                    grd.Invoke(new DeleteThreadSafe(DeleteThreadSafe), e.PkValue, true);
                    break;
            }
            grd.Invoke(new MethodInvoker(RedrawThreadSafe));
        }

        void grd_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            // A fill column's width follows the grid's at every layout (saving it each time would write the whole config).
            if (brake || e.Column.InheritedAutoSizeMode == DataGridViewAutoSizeColumnMode.Fill)
            {
                return;
            }

            // Each width change of a configured column writes the whole config right away.
            foreach (FieldConfig fc in gc.fields)
            {
                if (fc.Name == e.Column.Name)
                {
                    fc.GridWidth = e.Column.Width;
                    Rc.Config.Save();
                    return;
                }
            }
        }

        // Each column the grid makes from its data (Mono makes them again when the grid's window is created) is hidden
        // or takes the width saved by grd_ColumnWidthChanged.
        void grd_ColumnAdded(object sender, DataGridViewColumnEventArgs e)
        {
            // Columns with no matching field keep their defaults.
            foreach (FieldConfig fc in gc.fields)
            {
                if (fc.Name == e.Column.Name)
                {
                    brake = true;
                    if (fc.InsertGridVisible == false)
                    {
                        e.Column.Visible = false;
                    }
                    else if (fc.GridWidth > 0)
                    {
                        e.Column.Width = fc.GridWidth;
                    }
                    brake = false;
                    return;
                }
            }
        }

        /// <summary>
        /// The partner handlers run on the calling thread and patch tablaDatos directly, then
        /// select and read the affected row.
        /// </summary>
        void runtimeInsert_RegistryInserted(object sender, RegistryInfoEventArgs e)
        {
            InsertThreadSafe(e.ID.ToString());
            int index = Find(e.ID);
            if (index != -1)
            {
                SelectInGrid(index, true, true);
            }
        }

        void runtimeInsert_RegistryUpdated(object sender, RegistryInfoEventArgs e)
        {
            UpdateThreadSafe(e.ID.ToString());
            int index = Find(e.ID);
            if (index != -1)
            {
                SelectInGrid(index, true, true);
            }
        }

        void runtimeInsert_RegistryDeleted(object sender, RegistryInfoEventArgs e)
        {
            // False keeps the delete message from appearing for a delete this grid's partner made
            // itself.
            DeleteThreadSafe(e.ID.ToString(), false);
            if (DataGridView.Rows.Count > 0)
            {
                // When the delete left nothing selected, the last row is selected without reading,
                // and Read then raises SelectedIDChanged once.
                if (grd.SelectedRows.Count == 0)
                {
                    SelectInGrid(DataGridView.Rows.Count - 1, false, false);
                }
                Read();
            }
            else
            {
                primaryKey = null;
            }
        }

        void grd_KeyUp(object sender, KeyEventArgs e)
        {
            if (Once.Lib.Key.IsDirectionKey(e.KeyCode) && grd.CurrentCell != null)
            {
                grd_CellClick(grd, new DataGridViewCellEventArgs(grd.CurrentCell.ColumnIndex, grd.CurrentCell.RowIndex));
            }
        }

        void grd_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header cells have row index -1 and are ignored.
            if (e.RowIndex == -1)
            {
                return;
            }

            // In special mode a click ends the mode at once instead of waiting for the timer.
            if (modoEspecialBusqueda)
            {
                timer_Tick(timer, new EventArgs());
            }
            else
            {
                SelectInGrid(e.RowIndex, true, false);
            }
        }

        /// <summary>
        /// Stops the timer first so it fires once per special search. With a handler, the event is
        /// raised and the grid stays on the join result. Without one, tablaDatos is reloaded and
        /// the same key reselected. The mode is cleared in both cases.
        /// </summary>
        void timer_Tick(object sender, EventArgs e)
        {
            timer.Stop();
            if (grd.SelectedRows.Count != 0)
            {
                string pkValue = grd.SelectedRows[0].Cells[Rc.Tables[Table].GetPK().Name].Value.ToString();
                
                if (BusquedaEspecialRealizada != null)
                {
                    BusquedaEspecialRealizada(pkValue);
                }
                else
                {
                    FillGrid();
                    SelectInGrid(Find(pkValue), true, true);
                }
            }
            modoEspecialBusqueda = false;
        }
    }

    /// <summary>
    /// Carries a row key; BusquedaViaBotonRealizada also uses it for the key chosen in the search
    /// form.
    /// </summary>
    public class SelectedIDChangedEventArgs : EventArgs
    {
        object id;
        public object ID
        {
            get { return id; }
            set { id = value; }
        }
        public SelectedIDChangedEventArgs(object id)
        {
            this.id = id;
        }
    }
}
