/*
 * Provides a search panel over one table of a RuntimeConnection: two field pickers, each with an
 * input control that suits the field's type, filter the table through a left join and show the
 * rows in a grid, from which a row can be handed back through IDSelected. Open loads a
 * RuntimeSearchConfig for the user, table and config name, and Refresh applies its styles, buttons
 * and label menus, then rebuilds the pickers through FillCombos, which calls InsertInputControl.
 * Choosing a field swaps the input control in the table layout, and Search turns each chosen field
 * and its input into an SQL condition through GetCriterio and rebinds the grid. While the grid is
 * rebound, brakeEvents is raised so that column formatting and width saving don't react to the
 * rebinding. Label styles changed through the context menus are written to the config, saved and
 * applied again by Refresh.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using static Once.Lib.Log;
using Once.Lib;
using Once.Lib.Controls;
using Once.Lib.Mail;
using Once.Data;

#endregion

namespace Once.Data.RuntimeControls
{
    [ToolboxItem(true)]
    public partial class RuntimeSearch : RuntimeControl
    {
        #region "Properties"

        /// <summary>
        /// Display text of the selected row's descriptor column. It is kept in step with the grid
        /// by grd_SelectionChanged and set back to an empty string when no row is selected.
        /// </summary>
        private string descriptor = "";
        /// <summary>
        /// Search configuration in use, loaded in Open for the current user, table and config name.
        /// Nearly every method reads it, so Open must run before Refresh, Search or FillCombos.
        /// </summary>
        private RuntimeSearchConfig sc;
        /// <summary>
        /// True while Search or grd_DataBindingComplete is rebinding or formatting the grid.
        /// grd_DataBindingComplete and grd_ColumnWidthChanged return early while it is set, so
        /// formatting doesn't start itself again and the widths it sets are not saved as user
        /// choices.
        /// </summary>
        private bool brakeEvents;

        internal RuntimeSearchConfig Sc
        {
            get { return sc; }
            set { sc = value; }
        }


        /// <summary>
        /// Input controls that now sit in cells (1,1) and (3,1) of tblContainer. Open starts them
        /// on the designer text boxes, AddToContainer replaces them, and GetCriterio reads their
        /// Text or typed value.
        /// </summary>
        private Control searchControl1, searchControl2;
        /// <summary>
        /// Value of the primary key column in the selected row, or null when no row is selected;
        /// btnSel_Click does nothing while it is null.
        /// </summary>
        private object primaryKey;

        /// <summary>
        /// Exposes the current first input control; AddToContainer overwrites it whenever the first
        /// picker changes field.
        /// </summary>
        public Control SearchControl1
        {
            get { return searchControl1; }
            set { searchControl1 = value; }
        }

        public Control SearchControl2
        {
            get { return searchControl2; }
            set { searchControl2 = value; }
        }


        /// <summary>
        /// Exposes the first field picker. Setting its selection from outside raises
        /// cmb_SelectedIndexChanged, which swaps the input control and runs a search.
        /// </summary>
        public ComboBox SearchCombo1
        {
            get { return cmbSearch1; }
        }

        public ComboBox SearchCombo2
        {
            get { return cmbSearch2; }
        }

        public DataGridView DataGridView
        {
            get { return grd; }
        }

        public object PrimaryKey
        {
            get { return primaryKey; }
        }

        public string Descriptor
        {
            get { return descriptor; }
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Raised by btnSel_Click with the table name, the selected primary key and the descriptor
        /// text, and only when a row with a key is selected.
        /// </summary>
        public event IDSelectedEventHandler IDSelected;

        #endregion

        #region "Constructors"

        public RuntimeSearch()
        {
            // UpdateUI applies the localized texts, so it has to run after InitializeComponent has
            // created the controls it writes to.
            InitializeComponent();

            UpdateUI();
        }

        #endregion

        #region "Public Methods"

        /// <summary>
        /// ConfigName is set before the base Open runs, because the private Open reads it to pick
        /// which saved search configuration to load.
        /// </summary>
        public void Open(RuntimeConnection rc, string table, string configName)
        {
            ConfigName = configName;
            this.Open(rc, table);
        }

        /// <summary>
        /// The base class records the connection and table first; the private Open then reads Rc,
        /// Table and the user through it.
        /// </summary>
        public override void Open(RuntimeConnection rc, string table)
        {
            base.Open(rc, table);

            Open();
        }

        /// <summary>
        /// Applies the search configuration to the grid, labels, text boxes and pickers, hides the
        /// buttons the configuration turns off, and rebuilds both pickers. It runs again each time
        /// the configuration raises ConfigChanged and after every label style edit.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();

            this.SuspendLayout();

            // Grid properties come from the serialized grid settings kept in the configuration.
            SerializableGridView.CopyGridProperties(Sc.GridViewConfig, grd);

            Common.CopyPropertys(Sc.Labels, lblSearch1);
            Common.CopyPropertys(Sc.Labels, lblSearch2);
            Common.CopyPropertys(Sc.Labels, lblSearch3);
            Common.CopyPropertys(Sc.Labels, lblSearch4);
            Common.CopyPropertys(Sc.Texts, textBox1);
            Common.CopyPropertys(Sc.Texts, textBox2);
            Common.CopyPropertys(Sc.Combos, cmbSearch1);
            Common.CopyPropertys(Sc.Combos, cmbSearch2);


            // Buttons are taken out of the flow panel rather than hidden. Because the panel flows
            // right to left, the buttons that remain close up against the right edge.
            if (!sc.ShowSelect)
            {
                flowLayoutPanel1.Controls.Remove(btnSel);
            }
            if (!sc.ShowPrinter)
            {
                flowLayoutPanel1.Controls.Remove(btnPrint);
            }
            if (!sc.ShowEmail)
            {
                flowLayoutPanel1.Controls.Remove(btnEmail);
            }
            if (!sc.ShowPhone)
            {
                flowLayoutPanel1.Controls.Remove(btnPhone);
            }
            if (!sc.ShowAddUpdateDelete)
            {
                flowLayoutPanel1.Controls.Remove(btnDel);
                flowLayoutPanel1.Controls.Remove(btnUpdate);
                flowLayoutPanel1.Controls.Remove(btnNew);
            }
            if (!sc.ShowConfig)
            {
                flowLayoutPanel1.Controls.Remove(btnConfig);
            }

            // When every button has been removed, the grid spans the last two rows, so it takes
            // over the 27 pixel row the button bar used.
            if (flowLayoutPanel1.Controls.Count == 0)
            {
                tblContainer.Controls.Remove(flowLayoutPanel1);
                tblContainer.SetRowSpan(grd, 2);
            }

            // Cells can only be changed from code, so the grid is read-only for the user while
            // rows can still be selected.
            grd.EditMode = DataGridViewEditMode.EditProgrammatically;

            // Each label gets its own menu built by a fresh call, because a ToolStripItem can
            // belong to only one menu at a time and sharing one set would leave only the last
            // label with it.
            if (sc.AllowConfig)
            {
                lblSearch1.ContextMenuStrip = new ContextMenuStrip();
                lblSearch1.ContextMenuStrip.Items.AddRange(GetLabelGlobalContextMenuItems().ToArray());
                lblSearch2.ContextMenuStrip = new ContextMenuStrip();
                lblSearch2.ContextMenuStrip.Items.AddRange(GetLabelGlobalContextMenuItems().ToArray());
                lblSearch3.ContextMenuStrip = new ContextMenuStrip();
                lblSearch3.ContextMenuStrip.Items.AddRange(GetLabelGlobalContextMenuItems().ToArray());
                lblSearch4.ContextMenuStrip = new ContextMenuStrip();
                lblSearch4.ContextMenuStrip.Items.AddRange(GetLabelGlobalContextMenuItems().ToArray());
            }

            // Rebuilding the pickers also puts a new input control into the first slot, so any
            // text typed into a search box is taken into the new control only when the new one is
            // a text box.
            FillCombos();

            this.ResumeLayout();
        }

        /// <summary>
        /// Toma las referencias de los controles de busqueda,
        /// arma las sentencias SQL y busca en la tabla en cuestion.
        /// Luego muestra el resultado en la grilla.
        /// </summary>
        public void Search(bool all)
        {

            // The wait cursor is set back to the default only when the search ends without an
            // exception.
            Cursor.Current = Cursors.WaitCursor;
            
           
            try
            {
                var strFilter = "";

                string criterio1 = "";
                string criterio2 = "";

                // A picker whose Text is empty adds no condition. In the second picker that is the
                // blank item FillCombos adds, which switches the second condition off.
                if (cmbSearch1.Text != "")
                {
                    criterio1 = GetCriterio(cmbSearch1, searchControl1);
                }
                if (cmbSearch2.Text != "")
                {
                    criterio2 = GetCriterio(cmbSearch2, searchControl2);
                }

                // The second condition is only used together with the first; when both are
                // non-empty they are joined with AND, for example " A = 1" and " B = 2" give " A =
                // 1 AND  B = 2".
                if (criterio1 != "" && criterio2 != "")
                {
                    strFilter = criterio1 + " AND " + criterio2;
                }
                else
                {
                    strFilter = criterio1;
                }

                DataTable dat;

                // With all set, the typed filter is ignored and the whole table is joined and
                // loaded; Open uses this when AutoFillGridOnStart is on. Both calls sort or label
                // by the descriptor column's full name and pass the configured join direction,
                // level and hidden tables.
                if (all)
                {
                    dat = Rc.Tables[Table].SelectJoin(
                        sc.ToRight, sc.LeftLevel, JoinTypes.LEFT_JOIN,
                        "*", 
                        "", Rc.Tables[Table].GetDescriptor().FullName, sc.InvisivilizarTablas);
                }
                else
                {
                    dat = Rc.Tables[Table].SelectJoin(
                        sc.ToRight, sc.LeftLevel, JoinTypes.LEFT_JOIN, 
                        "*", 
                        strFilter, Rc.Tables[Table].GetDescriptor().FullName, sc.InvisivilizarTablas);
                }

                // Raised before the columns are cleared and the table is bound, so the binding and
                // width events this causes are skipped; FormatearColumnas is called directly
                // instead.
                brakeEvents = true;

                // Clearing the columns first drops any message column left by SetNotResults or
                // SetEmptyGrid before the new table builds its own.
                grd.Columns.Clear();
                grd.DataSource = dat;

                if (dat.Rows.Count > 0)
                {
                    FormatearColumnas();
                }
                else
                {
                    // An empty result shows a single message column instead of the table's
                    // columns.
                    SetNotResults();
                }

                brakeEvents = false;
            }
            catch (Exception e)
            {
                // The error is logged through the connection and then thrown again to the caller,
                // so a failed search still reaches whoever called Search.
                Rc.AppendErrorLog(ErrorType.Critical, e, false);
                throw;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Hides, orders, names and sizes the result's columns; again each time Mono binds the grid anew (when its window
        /// is made), which makes every column again.
        /// </summary>
        private void FormatearColumnas()
        {
            // Columns for fields marked not visible in the grid, and for password fields, are
            // hidden. A field's column is found by its FullName, the table-qualified name the
            // joined result uses for column names.
            foreach (SearchFieldConfig seaField in sc.SearchFields)
            {
                if (!seaField.SearchGridVisible || Rc[seaField.Table][seaField.Name].IsPassword)
                {
                    if (grd.Columns.Contains(seaField.FullName))
                    {
                        grd.Columns[seaField.FullName].Visible = false;
                    }
                }
            }


            #region "Seteo DisplayIndex"

            // Display order is set only for visible columns and only when the stored index is
            // below the column count. For example, with 6 columns an index of 7 is skipped and
            // that column keeps its place.
            foreach (FieldConfig fc in sc.SearchFields)
            {
                if (grd.Columns.Contains(fc.FullName) && grd.Columns[fc.FullName].Visible)
                {
                    if (fc.GridDisplayIndex < grd.Columns.Count)
                        grd.Columns[fc.FullName].DisplayIndex = fc.GridDisplayIndex;
                }
            }

            #endregion

            #region "Seteo HeaderText"

            // Each visible column is matched to its field configuration by name to set its width
            // and header; columns with no matching field keep what the binding gave them.
            foreach (DataGridViewColumn dgvc in grd.Columns)
            {
                if (dgvc.Visible)
                {
                    foreach (FieldConfig bGridFieldInfo in sc.SearchFields)
                    {
                        if (bGridFieldInfo.FullName == dgvc.Name)
                        {
                            // .NET lleva un ancho menor al mínimo; Mono lo rechaza.
                            dgvc.Width = Math.Max(bGridFieldInfo.GridWidth, dgvc.MinimumWidth);

                            // The header is the field's localized label. When a joined table's
                            // field has a label equal to its raw name, the table name is put in
                            // front, so a column Name from table Clientes shows as Clientes.Name
                            // and can be told apart from the main table's Name.
                            var headerText = Rc.Config.GetLocalizationRow(bGridFieldInfo.FullName)["LabelText"].ToString();
                            if (bGridFieldInfo.Table != Table && bGridFieldInfo.Name == headerText)
                            {
                                headerText = bGridFieldInfo.Table + "." + headerText;
                            }
                            dgvc.HeaderText = headerText;
                        }
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Reformats the columns when the grid is bound outside Search, which happens again when
        /// its window is made. It is skipped during Search, which formats itself, and when there
        /// are no rows.
        /// </summary>
        private void grd_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (!brakeEvents && grd.DataSource is DataTable && ((DataTable)grd.DataSource).Rows.Count > 0)
            {
                // The flag stays raised while formatting so that width changes made here are not
                // saved as user choices and don't start this handler again.
                brakeEvents = true;
                FormatearColumnas();
                brakeEvents = false;
            }
        }

        /// <summary>
        /// Arma un string con todos los emails de los registros seleccionados
        /// (Los toma del campo especificado).
        /// </summary>
        public void SendMailToSelection(string emailAddressTableDotFieldName)
        {
            // Does nothing when the grid has no column with the given table-qualified name.
            if (grd.Columns.Contains(emailAddressTableDotFieldName))
            {
                string emails = "";
                foreach (DataGridViewRow dr in grd.SelectedRows)
                {
                    emails += dr.Cells[emailAddressTableDotFieldName].Value.ToString() + ", ";
                }
            }
        }

        public string GetConnectionString(string pathToDatabaseFile)
        {
            return CommonDB.GetConnectionString(pathToDatabaseFile);
        }

        /// <summary>
        /// Selecting the matching item raises cmb_SelectedIndexChanged, so the input control is
        /// swapped and a search runs.
        /// </summary>
        public void FindFieldInCombo1(string fullName)
        {
            FindFieldInCombo(fullName, cmbSearch1);
        }

        public void FindFieldInCombo2(string fullName)
        {
            FindFieldInCombo(fullName, cmbSearch2);
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Double-clicking a row acts like the select button.
        /// </summary>
        private void grd_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            btnSel.PerformClick();
        }

        /// <summary>
        /// Hooked to every input control by AddToContainer. It searches on each key released when
        /// SearchOnKeyStroke is on, but ignores direction keys so moving through the grid from the
        /// text box doesn't search again.
        /// </summary>
        private void search_KeyUp(object sender, KeyEventArgs e)
        {
            if (sc.SearchOnKeyStroke && !Key.IsDirectionKey(e.KeyCode))
            {
                Search(false);
            }
        }

        private void cmb_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The blank item of the second picker has empty text, so choosing it changes nothing
            // here and leaves the last input control in place.
            if (((ComboBox)sender).Text != "")
            {
                InsertInputControl((ComboBox)sender, e);
                Search(false);
            }
        }

        /// <summary>
        /// Lets a string search box drive the grid: Down and Up move the single selected row and
        /// scroll the grid when that row leaves the view, and Enter picks the row.
        /// InsertInputControl hooks this handler to Char and String text boxes only.
        /// </summary>
        private void nextPrev_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                if (grd.Rows.Count > 0)
                {
                    // Nothing happens on the last row; the key then passes on to the box
                    // unhandled.
                    if (grd.SelectedRows[0].Index != grd.Rows.Count - 1)
                    {
                        // The previous row is taken as SelectedRows[0].Index - 1, so this line
                        // counts on SelectedRows[0] now being the row just selected, which leaves
                        // exactly one row selected.
                        grd.Rows[grd.SelectedRows[0].Index + 1].Selected = true;
                        grd.Rows[grd.SelectedRows[0].Index - 1].Selected = false;
                        // The new row is just below the rows fully shown, so the grid scrolls by
                        // one. For example, with row 10 shown first and 8 rows fully shown, moving
                        // to row 18 makes row 11 the first one shown.
                        if (grd.SelectedRows[0].Index
                            == grd.FirstDisplayedScrollingRowIndex + grd.DisplayedRowCount(false))
                        {
                            grd.FirstDisplayedScrollingRowIndex = grd.FirstDisplayedScrollingRowIndex + 1;
                        }
                        // Marking the key handled stops the text box from also acting on the
                        // arrow.
                        e.Handled = true;
                        return;
                    }
                }
            }

            if (e.KeyCode == Keys.Up)
            {
                if (grd.Rows.Count > 0)
                {
                    if (grd.SelectedRows[0].Index != 0)
                    {
                        grd.Rows[grd.SelectedRows[0].Index - 1].Selected = true;
                        grd.Rows[grd.SelectedRows[0].Index + 1].Selected = false;
                        // Moving above the first row shown scrolls the grid up by one row, the
                        // same as Down does at the bottom.
                        if (grd.SelectedRows[0].Index
                            < grd.FirstDisplayedScrollingRowIndex)
                        {
                            grd.FirstDisplayedScrollingRowIndex = grd.FirstDisplayedScrollingRowIndex - 1;
                        }
                        e.Handled = true;
                        return;
                    }
                }
            }

            // Enter falls through to the select button even when the arrow cases did not apply.
            if (e.KeyCode == Keys.Enter)
            {
                btnSel.PerformClick();
            }
        }

        private void btnSel_Click(object sender, EventArgs e)
        {
            // Nothing is done until a row with a primary key has been selected.
            if (primaryKey != null)
            {
                if (IDSelected != null)
                {
                    IDSelected(this, new IDSelectedEventArgs(Table, PrimaryKey, Descriptor));
                }
                // When the search is shown as a form of its own, picking a row also closes that
                // form.
                if (ContextPresentationType == ContextPresentationTypes.StandaloneForm)
                {
                    FindForm().Close();
                }
            }
        }

        private void grd_SelectionChanged(object sender, EventArgs e)
        {
            if (grd.SelectedRows.Count > 0)
            {
                // The key and descriptor are read by column name from the first selected row; both
                // names are the table-qualified names of the table's primary key and descriptor
                // fields.
                primaryKey = grd.SelectedRows[0].Cells[Rc.Tables[Table].GetPK().FullName].Value;
                descriptor = grd.SelectedRows[0].Cells[Rc.Tables[Table].GetDescriptor().FullName].Value.ToString();
            }
            else
            {
                primaryKey = null;
                descriptor = "";
            }
        }

        private void btnPrint_Click(object sender, EventArgs e)
        {
        }

        private void btnConfig_Click(object sender, EventArgs e)
        {
            // The configuration form gets this control so it can change the search configuration,
            // which then raises ConfigChanged and brings this control to Refresh again.
            RuntimeSearchConfigForm rsc = new RuntimeSearchConfigForm(this);
            Common.CenterForm(FindForm(), rsc);
            rsc.Show();
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            Search(false);
        }

        /// <summary>
        /// Saves a column width the user drags when RememberColsWidth is on. This handler is only
        /// hooked in RuntimeSearch_Load, so the widths set while the grid is first filled are never
        /// saved.
        /// </summary>
        private void grd_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (brakeEvents)
            {
                return;
            }

            if (sc.RememberColsWidth)
            {
                foreach (FieldConfig bGridFieldInfo in sc.SearchFields)
                {
                    if (bGridFieldInfo.FullName == e.Column.Name)
                    {
                        // The new width goes into the matching field configuration and the whole
                        // connection configuration is saved at once, so each width change writes
                        // the configuration.
                        bGridFieldInfo.GridWidth = e.Column.Width;
                        Rc.Config.Save();
                        break;
                    }
                }
            }
        }

        #endregion

        #region "Functions"

        private void UpdateUI()
        {
            // Texts of child controls are taken from the resources whose names start with
            // RuntimeSearch_, and Enter moves focus like Tab.
            Common.SetTextResources(this, Once.Properties.Resources.ResourceManager, "RuntimeSearch_");
            Key.SetTabToEnter(this);
        }

        #endregion

        /// <summary>
        /// Rellena la grilla con un registro indicando que 
        /// la busqueda no esta lo suficientemente refinada.
        /// </summary>
        private void SetNotResults()
        {
            //Otorgo un mensaje amigable indicando
            //que la busqueda no esta lo suficientemente refinada

            VolverALaPrimeraColumna();
            // The data source is dropped before the columns are cleared, because clearing would
            // not remove columns that come from a bound table.
            grd.DataSource = null;
            grd.Columns.Clear();
            // The grid keeps the single message column with no rows, so selection is empty and
            // PrimaryKey goes back to null.
            grd.Columns.Add("busquedaVacia", Once.Properties.Resources.RuntimeSearch_BusquedaVacia);
            // The message column fills the grid's width less 5 pixels.
            grd.Columns[0].Width = grd.Width - 5;
        }

        private void SetEmptyGrid()
        {
            VolverALaPrimeraColumna();
            grd.DataSource = null;
            grd.Columns.Clear();
            // Fill mode makes the single placeholder column stretch to the grid's width.
            grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            grd.Columns.Add("grillaVacia", Once.Properties.Resources.RuntimeSearch_GrillaVaciaHeader);
        }

        /// <summary>
        /// Mono keeps the grid's first shown column when its columns are taken away, and its painting then reads past
        /// the one column left: its horizontal scroll bar goes back to the start, which Mono reads again on a resize.
        /// </summary>
        private void VolverALaPrimeraColumna()
        {
            // Nothing happens when the grid has no horizontal scroll bar among its child controls.
            // SetNotResults and SetEmptyGrid call this before they clear the columns.
            foreach (HScrollBar barra in grd.Controls.OfType<HScrollBar>())
            {
                barra.Value = 0;
                // Growing and shrinking the width by one pixel changes nothing on screen but
                // counts as a resize, so the scroll value just set is read again.
                grd.Width++;
                grd.Width--;
            }
        }

        /// <summary>
        /// Inserta el control de ingreso de datos,
        /// acorde al campo seleccionado de busqueda.
        /// </summary>
        /// <remarks></remarks>
        private void InsertInputControl(ComboBox cmb, EventArgs e)
        {
            // The selected item carries the Field it stands for.
            Field fld = ((ComboSearchItems)cmb.SelectedItem).fld;
            // The last character of the picker's name picks the slot: cmbSearch1 gives "1" and any
            // other picker is treated as slot 2.
            string controlNumber = cmb.Name.Substring(cmb.Name.Length - 1, 1);

            Control controlToDelete;

            if (controlNumber == "1")
            {
                controlToDelete = searchControl1;
            }
            else
            {
                controlToDelete = searchControl2;
            }
            // Text of the old control is read before it is removed, so it can be carried into the
            // new text box.
            string valueToMap = controlToDelete.Text;
            tblContainer.Controls.Remove(controlToDelete);
            // Both value labels are set back to their default text, since a date field may have
            // changed one of them to the from-to caption.
            lblSearch2.Text = Once.Properties.Resources.RuntimeSearch_lblSearch2;
            lblSearch4.Text = Once.Properties.Resources.RuntimeSearch_lblSearch4;

            // A foreign key field gets a combo of the related table's descriptor values when the
            // configuration asks for it. GetCriterio then matches the typed text against that
            // descriptor field, not against the key column.
            if (fld.IsForeignKey && sc.ShowComboWithValuesForFK)
            {
                var cmbControl = new ComboBox();
                cmbControl.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                cmbControl.DropDownStyle = ComboBoxStyle.DropDownList;
                cmbControl.FormattingEnabled = true;
                cmbControl.Name = "cmbSearch" + controlNumber;

                //Relleno la combo con la Descripcion de la tabla de la clave foranea.foranea
                fld.GetRelatedFields()[0].Table.FillCombo(cmbControl,
                    fld.GetRelatedFields()[0].Table.GetDescriptor().Name,
                    fld.GetRelatedFields()[0].Field.Name
                    );
                cmbControl.Sorted = true;
                cmbControl.AutoCompleteSource = AutoCompleteSource.ListItems;
                cmbControl.AutoCompleteMode = AutoCompleteMode.SuggestAppend;

                // The list is filled with DropDownList and then switched to DropDown, so the user
                // may type freely and gets suggestions from the list items; MaxLength then follows
                // the descriptor field's length.
                cmbControl.DropDownStyle = ComboBoxStyle.DropDown;
                cmbControl.MaxLength = fld.GetRelatedFields()[0].Table.GetDescriptor().MaxLen;

                AddToContainer(controlNumber, cmbControl);
            }
            else
            {
                var textBoxControl = new TextBox();
                textBoxControl.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                textBoxControl.Name = "txtSearch" + controlNumber;
                textBoxControl.MaxLength = fld.MaxLen;
                // Only the text box keeps what was typed before; the combos and the date control
                // start fresh.
                textBoxControl.Text = valueToMap;
                textBoxControl.SelectionStart = textBoxControl.Text.Length;

                switch (fld.TypeNET)
                {
                    case TypeCode.Char:
                    case TypeCode.String:
                        // Only string boxes block the characters Key treats as reserved in SQL,
                        // and only they move through the grid with the arrow keys and take the
                        // configured text font.
                        textBoxControl.KeyPress += Key.PreventSQLReservedCharacters_KeyPress;
                        textBoxControl.KeyDown += nextPrev_KeyDown;
                        Common.CopyPropertys(Sc.Texts.Font, textBoxControl.Font);
                        AddToContainer(controlNumber, textBoxControl);
                        break;
                    case TypeCode.Boolean:
                        var cmbControl = new ComboBox();
                        cmbControl.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                        cmbControl.DropDownStyle = ComboBoxStyle.DropDownList;
                        cmbControl.Name = "cmbBoolean" + controlNumber;
                        // Sorted is on before the items are added, so index 1 is whichever of the
                        // two texts sorts second, not the item added second.
                        cmbControl.Sorted = true;

                        ComboBooleanObject bo;
                        bo = new ComboBooleanObject(Once.Properties.Resources.g_Si, true);
                        cmbControl.Items.Add(bo);
                        bo = new ComboBooleanObject(Once.Properties.Resources.g_No, false);
                        cmbControl.Items.Add(bo);
                        cmbControl.SelectedIndex = 1;
                        AddToContainer(controlNumber, cmbControl);
                        break;
                    case TypeCode.DateTime:
                        var dtfrm = new DateTimeFromTo();
                        dtfrm.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                        dtfrm.Margin = new Padding(3);
                        AddToContainer(controlNumber, dtfrm);

                        // A date field shows a from-to range, so the label above its slot takes
                        // the from-to caption.
                        if (controlNumber == "1")
                        {
                            lblSearch2.Text = Once.Properties.Resources.RuntimeSearch_DesdeHasta;
                        }
                        else
                        {
                            lblSearch4.Text = Once.Properties.Resources.RuntimeSearch_DesdeHasta;
                        }

                        break;
                    case TypeCode.SByte:
                    case TypeCode.Int16:
                    case TypeCode.Int32:
                    case TypeCode.Int64:
                        // Signed integer types allow a sign in the box; the unsigned types below
                        // allow digits only.
                        textBoxControl.KeyPress += Key.JustSignedInteger_KeyPress;
                        AddToContainer(controlNumber, textBoxControl);
                        break;
                    case TypeCode.Byte:
                    case TypeCode.UInt16:
                    case TypeCode.UInt32:
                    case TypeCode.UInt64:
                        textBoxControl.KeyPress += Key.JustInteger_KeyPress;
                        AddToContainer(controlNumber, textBoxControl);
                        break;
                    case TypeCode.Single:
                    case TypeCode.Double:
                    case TypeCode.Decimal:
                        textBoxControl.KeyPress += Key.JustSignedDecimal_KeyPress;
                        AddToContainer(controlNumber, textBoxControl);
                        break;
                    default:
                        // A field of another type gets no new input control; the error is logged
                        // as critical.
                        Rc.AppendErrorLog(ErrorType.Critical, -1L,
                                          Once.Properties.Resources.err_IndiceFueraDeRango +
                                          " Field: " + fld.FullName,
                                          this.ToString(), "", Rc.UserID, true);
                        break;
                }
            }
        }

        /// <summary>
        /// Pone el control de ingreso de datos segun el indicado
        /// en la estructura que representa al campo seleccionado de busqueda.
        /// </summary>
        /// <remarks></remarks>
        private void AddToContainer(string controlNumber, Control controlToAdd)
        {
            // Every new input control searches on key release through search_KeyUp.
            controlToAdd.KeyUp += search_KeyUp;
            // Slot 1 goes into column 1 and slot 2 into column 3 of the second row, the cells the
            // designer text boxes used, and the matching field is pointed at the new control.
            if (controlNumber == "1")
            {
                tblContainer.Controls.Add(controlToAdd, 1, 1);
                searchControl1 = controlToAdd;
            }
            else
            {
                tblContainer.Controls.Add(controlToAdd, 3, 1);
                searchControl2 = controlToAdd;
            }
            // Tab order is rebuilt because the new control was added last to the container, and
            // focus moves to it so the user can type at once.
            Once.Lib.Key.SetTabOrderI(this);
            controlToAdd.Focus();
        }

        /// <summary>
        /// Arma la condicion que sera incluida en la sentencia SQL
        /// una vez que el usuario clickea en el boton Search.
        /// </summary>
        /// <remarks></remarks>
        private string GetCriterio(ComboBox cmbSearch, Control controlInUse)
        {
            // For a foreign key the condition is built on the related table's descriptor field,
            // whose type then picks the case below, so a key to a table of names is searched as
            // text.
            Field fld = ((ComboSearchItems)cmbSearch.SelectedItem).fld;
            if (fld.IsForeignKey)
            {
                fld = fld.GetRelatedFields()[0].Table.GetDescriptor();
            }

            string strFilter = "";
            string strFiltro = "";

            switch (fld.TypeNET)
            {
                case TypeCode.Char:
                case TypeCode.String:
                    // The wildcard setting puts the provider's wildcard before the text, after it,
                    // or on both sides; with leftRight and a wildcard w, the text ab becomes wabw.
                    if (sc.WildCard == WildcardTypes.left || sc.WildCard == WildcardTypes.leftRight)
                    {
                        strFiltro = Rc.Mind.GetWildCardCharacter();
                    }
                    var quoteCharacter = Mind.SQLTypeCharacter(fld.TypeNET, Rc.ConnectionProvider).ToString();
                    var searchText = controlInUse.Text;
                    // Each quote character inside the text is doubled so it stays part of the
                    // value; if the quote were ', then O'Neil would become O''Neil.
                    if (!string.IsNullOrEmpty(quoteCharacter))
                    {
                        searchText = searchText.Replace(quoteCharacter, quoteCharacter + quoteCharacter);
                    }
                    strFiltro += searchText;
                    if (sc.WildCard == WildcardTypes.right || sc.WildCard == WildcardTypes.leftRight)
                    {
                        strFiltro += Rc.Mind.GetWildCardCharacter();
                    }

                    // The condition has the form " FullName operator quote value quote", starting
                    // with a space. The operator comes from Mind for the field's type, with true
                    // passed as its second argument.
                    strFilter = " " + fld.FullName + " "
                                + Mind.SQLTypeOperator(fld.TypeNET, true) + " "
                                + Mind.SQLTypeCharacter(fld.TypeNET, Rc.ConnectionProvider)
                                + strFiltro
                                + Mind.SQLTypeCharacter(fld.TypeNET, Rc.ConnectionProvider);
                    break;
                case TypeCode.Boolean:
                    // The boolean is read from the selected item of the Yes/No combo made in
                    // InsertInputControl and written in the form Access uses for SQL.
                    strFiltro = Access.GetSQLString(((ComboBooleanObject)((ComboBox)controlInUse).SelectedItem).booleanValue);

                    strFilter = " " + fld.FullName + " "
                                + Mind.SQLTypeOperator(fld.TypeNET, true) + " "
                                + Mind.SQLTypeCharacter(fld.TypeNET, Rc.ConnectionProvider)
                                + strFiltro
                                + Mind.SQLTypeCharacter(fld.TypeNET, Rc.ConnectionProvider);
                    break;
                case TypeCode.DateTime:
                    DateTime dtDesde = ((DateTimeFromTo)controlInUse).FromDate;
                    DateTime dtHasta = ((DateTimeFromTo)controlInUse).ToDate;

                    // The range includes both ends: the field is compared with the from date by
                    // the type's operator and must be at most the to date.
                    strFilter = " " + fld.FullName + " "
                                + Mind.SQLTypeOperator(fld.TypeNET, true) + " "
                                + Mind.ToSQLDate(dtDesde, Rc.ConnectionProvider)
                                + " AND " + fld.FullName + " <= "
                                + Mind.ToSQLDate(dtHasta, Rc.ConnectionProvider);
                    break;
                case TypeCode.SByte:
                case TypeCode.Byte:
                case TypeCode.Int16:
                case TypeCode.UInt16:
                case TypeCode.Int32:
                case TypeCode.UInt32:
                case TypeCode.Int64:
                case TypeCode.UInt64:
                    // Text that is not numeric gives an empty condition, so that side of the
                    // search adds no filter.
                    if (Common.IsNumeric(controlInUse.Text))
                    {
                        strFiltro = controlInUse.Text;

                        strFilter = " " + fld.FullName + " "
                                    + Mind.SQLTypeOperator(fld.TypeNET, true) + " "
                                    + Mind.SQLTypeCharacter(fld.TypeNET, Rc.ConnectionProvider)
                                    + strFiltro
                                    + Mind.SQLTypeCharacter(fld.TypeNET, Rc.ConnectionProvider);
                    }
                    break;
                case TypeCode.Single:
                case TypeCode.Double:
                case TypeCode.Decimal:
                    if (Common.IsNumeric(controlInUse.Text))
                    {
                        // The number is parsed as decimal and turned into SQL text; when that text
                        // comes back empty no condition is added.
                        strFiltro = Access.GetSQLString(decimal.Parse(controlInUse.Text));

                        if (strFiltro != "")
                        {
                            strFilter = " " + fld.FullName + " "
                                        + Mind.SQLTypeOperator(fld.TypeNET, true) + " "
                                        + Mind.SQLTypeCharacter(fld.TypeNET, Rc.ConnectionProvider)
                                        + strFiltro
                                        + Mind.SQLTypeCharacter(fld.TypeNET, Rc.ConnectionProvider);
                        }
                    }
                    break;
                default:
                    Rc.AppendErrorLog(ErrorType.Critical, -1L, "No se puede buscar por el campo especificado.",
                                      ToString(), "", Rc.UserID, true);
                    break;
            }

            return strFilter;
        }

        private void FindFieldInCombo(string fullName, ComboBox cmb)
        {
            // Every item is checked, so when two items share the full name the last one stays
            // selected. The blank item has no field and is skipped.
            foreach (ComboSearchItems fi in cmb.Items)
            {
                if (fi.fld != null && fi.fld.FullName == fullName)
                {
                    cmb.SelectedItem = fi;
                }
            }
        }

        /// <summary>
        /// Refills both pickers from the configured search fields, preselects the table's
        /// descriptor field in the first one, builds its input control and leaves the second picker
        /// on its blank item.
        /// </summary>
        internal void FillCombos()
        {
            // BeginUpdate holds repainting while the lists are cleared and refilled, until
            // EndUpdate below.
            cmbSearch1.BeginUpdate();
            cmbSearch2.BeginUpdate();
            cmbSearch1.Items.Clear();
            cmbSearch2.Items.Clear();

            #region "Me lleno de SearchFields"

            foreach (SearchFieldConfig fc in Sc.SearchFields)
            {
                if (fc.ComboVisible)
                {
                    // Password fields are never offered as search fields, matching
                    // FormatearColumnas, which hides their columns.
                    if (Rc.Tables[fc.Table].Fields[fc.Name].IsPassword)
                    {
                        continue;
                    }

                    var name = Rc.Config.GetLocalizationRow(fc.FullName)["LabelText"].ToString();
                    // A field from a joined table whose label equals its raw name gets the joined
                    // table's localized label in front, so both pickers can tell it from the main
                    // table's field of the same name.
                    if ((fc.Table != Table) && (fc.Name == name))
                    {
                        name = Rc.Config.GetLocalizationLabelText(fc.Table) + "." + name;
                    }

                    // The same item object goes into both pickers, so FindFieldInCombo1 and
                    // FindFieldInCombo2 find the same entries.
                    var o1 = new ComboSearchItems(Rc.Tables[fc.Table].Fields[fc.Name], name);
                    cmbSearch1.Items.Add(o1);
                    cmbSearch2.Items.Add(o1);
                }
            }

            // Only the second picker gets a blank item with no field. Since the picker is sorted
            // and an empty text sorts first, it lands at index 0, which is what SelectedIndex = 0
            // below selects.
            var o2 = new ComboSearchItems(null, "");
            cmbSearch2.Items.Add(o2);

            #endregion


            if (cmbSearch1.Items.Count > 0)
            {
                // The handler is taken off while the descriptor field is preselected, so choosing
                // it builds the input control once, through the direct call below, without a
                // search.
                cmbSearch1.SelectedIndexChanged -= cmb_SelectedIndexChanged;
                foreach (ComboSearchItems csi in cmbSearch1.Items)
                {
                    // The descriptor field is found by comparing Field references, then selected
                    // by its display text.
                    if (csi.fld == Rc.Tables[Table].GetDescriptor())
                    {
                        cmbSearch1.SelectedIndex = cmbSearch1.FindString(csi.text);
                        break;
                    }
                }

                // The first slot always gets an input control for the preselected field, even when
                // no item matched the descriptor.
                InsertInputControl(cmbSearch1, new EventArgs());
                cmbSearch2.SelectedIndex = 0;
                cmbSearch1.SelectedIndexChanged += cmb_SelectedIndexChanged;
            }

            cmbSearch1.EndUpdate();
            cmbSearch2.EndUpdate();
        }

        #region "Open"

        private void Open()
        {
            // Turns on double buffering for the grid to reduce flicker while it is refilled.
            Common.DoubleBufferedDataGridView(grd, true);

            #region "Me establezco los controles de busqueda"

            // The designer text boxes are the first search controls, so InsertInputControl has a
            // control to take out of each slot the first time.
            searchControl1 = textBox1;
            searchControl2 = textBox2;

            #endregion


            // The configuration is loaded per user, table and config name, and any later change to
            // it runs Refresh again.
            sc = Rc.Config.GetSearchConfig(UserID, Table, ConfigName);
            sc.ConfigChanged += Sc_ConfigChanged;

            //Me establezco el resto de configuraciones


            if (executeRefresh)
            {
                // Refresh runs only when executeRefresh is set; it fills the pickers that Search
                // reads.
                Refresh();
            }




            #region "Muestro lo datos"

            // With AutoFillGridOnStart the whole table is loaded at once; otherwise the grid shows
            // a placeholder column until the user searches.
            if (sc.AutoFillGridOnStart)
            {
                //Lleno primero la grilla
                Search(true);
            }
            else
            {
                SetEmptyGrid();
            }

            #endregion


            // These handlers are attached only after the first fill, so that fill raises none of
            // them.
            cmbSearch1.SelectedIndexChanged += cmb_SelectedIndexChanged;
            cmbSearch2.SelectedIndexChanged += cmb_SelectedIndexChanged;
            btnSearch.Click += btnSearch_Click;
            grd.SelectionChanged += grd_SelectionChanged;
            grd.DataBindingComplete += grd_DataBindingComplete;
            btnEmail.Click += btnEmail_Click;
            Load += RuntimeSearch_Load;
        }

        private void Sc_ConfigChanged(object sender, EventArgs e)
        {
            Refresh();
        }

        #endregion

        #region "beginings"

        /// <summary>
        /// Runs when the control is first shown. The column width handler is hooked only here,
        /// after the grid has been filled and formatted.
        /// </summary>
        private void RuntimeSearch_Load(object sender, EventArgs e) //Handles Me.Load
        {
            grd.ColumnWidthChanged += grd_ColumnWidthChanged;
            //Lo pongo al foco sobre el control de busqueda
            searchControl1.Select();
            searchControl1.Focus();

            // Esc closes the form only when the search is shown as a form of its own and the
            // configuration asks for it.
            if (ContextPresentationType == ContextPresentationTypes.StandaloneForm)
            {
                if (sc.EscToClose_StandAlone)
                {
                    Key.SetEscToClose(FindForm());
                }
            }
        }

        private void sc_ConfiguracionCambiada(object sender, EventArgs e)
        {
            Refresh();
        }

        #endregion

        #region "Email"

        private void btnEmail_Click(object sender, EventArgs e)
        {
            // Table-qualified name of the first column, found by scanning the selected rows in
            // order, whose value looks like an email address; the whole selection then uses that
            // one column.
            String emailPath = "";

            foreach (DataGridViewRow dr in grd.SelectedRows)
            {
                foreach (DataGridViewColumn dgvc in grd.Columns)
                {
                    if (dr.Cells[dgvc.Name].Value != null && Common.IsEmail(dr.Cells[dgvc.Name].Value.ToString()))
                    {
                        emailPath = dgvc.Name;
                        break;
                    }
                }
                // The search stops at the first row that holds such a value, so later rows don't
                // change the chosen column.
                if (emailPath != "")
                {
                    break;
                }
            }


            string emails = "";
            if (emailPath != "")
            {
                foreach (DataGridViewRow dr in grd.SelectedRows)
                {
                    // Each selected row adds its value from that column followed by ", "; values A
                    // and B give "A, B, ".
                    emails += dr.Cells[emailPath].Value.ToString() + ", ";
                }
            }

            if (emails != "")
            {
                //Le quito los ultimos 2 caracteres (", ") que sobran
                emails = emails.Substring(0, emails.Length - 2);

                // The last ", " is cut off before the list goes to the default mail program, so
                // the example above becomes "A, B".
                Email.SendEmailViaDefaultInstalledSoft("", emails);
            }
            else
            {
                DisplayMessages.Informacion(Once.Properties.Resources.RuntimeSearch_NoEmail);
            }
        }

        #endregion

        #region "Resize"

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
        }

        #endregion

        #region Labels global events

        /// <summary>
        /// Builds one Labels menu whose sub-items edit the shared label style in the configuration:
        /// colors, font, alignments, border, image, ellipsis and fixed size. Every call makes new
        /// items, each showing the current value and wired to a handler that saves and refreshes.
        /// </summary>
        public List<ToolStripItem> GetLabelGlobalContextMenuItems()
        {
            List<ToolStripItem> li = new List<ToolStripItem>();

            var tsDataGridViewContext = new ToolStripMenuItem("Labels");
            var tsiBackColor = new ToolStripMenuItem("BackColor");
            var bc = new ToolStripColorPanel();
            bc.Color = Sc.Labels.BackColor;

            bc.EditingControl.ColorIntChanged +=
                LabelGlobalBackColor_ColorIntChanged;
            tsiBackColor.DropDownItems.Add(bc);

            var tsiFont = new ToolStripMenuItem("Font");
            var fp = new ToolStripFontPanel();
            fp.EditingControl.Font = Sc.Labels.Font;
            fp.EditingControl.FontIntChanged +=
                LabelGlobalFont_FontIntChanged;
            tsiFont.DropDownItems.Add(fp);

            var tsiForeColor = new ToolStripMenuItem("ForeColor");
            var fc = new ToolStripColorPanel();
            fc.Color = Sc.Labels.ForeColor;
            fc.EditingControl.ColorIntChanged +=
                LabelGlobalForeColor_ColorIntChanged;
            tsiForeColor.DropDownItems.Add(fc);

            var tsiContentAlign = new ToolStripMenuItem("TextAlign");
            var tscContentAlign = new ToolStripComboBox();
            foreach (string contentAlignItem in Enum.GetNames(typeof(ContentAlignment)))
            {
                tscContentAlign.Items.Add(contentAlignItem);
            }
            // Each list is filled with the enum's names and the current value is selected by
            // finding its name, so the names have to match Enum.Parse in the handlers.
            tscContentAlign.SelectedIndex = tscContentAlign.FindString(Sc.Labels.TextAlign.ToString());
            tscContentAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            tscContentAlign.SelectedIndexChanged += LabelGlobalTextAlignComboBox_SelectedIndexChanged;
            tsiContentAlign.DropDownItems.Add(tscContentAlign);

            var tsiBorderStyle = new ToolStripMenuItem("BorderStyle");
            var tscBorderStyle = new ToolStripComboBox();
            foreach (string borderStyleItem in Enum.GetNames(typeof(BorderStyle)))
            {
                tscBorderStyle.Items.Add(borderStyleItem);
            }
            tscBorderStyle.SelectedIndex = tscBorderStyle.FindString(Sc.Labels.BorderStyle.ToString());
            tscBorderStyle.DropDownStyle = ComboBoxStyle.DropDownList;
            tscBorderStyle.SelectedIndexChanged += LabelGlobalBorderStyleComboBox_SelectedIndexChanged;
            tsiBorderStyle.DropDownItems.Add(tscBorderStyle);


            var tsiImage = new ToolStripMenuItem("Image");
            var tstpImage = new ToolStripTextBoxPath();
            // When an image is already set, the box shows the word IMAGE instead of a file path.
            if (Sc.Labels.Image != null)
            {
                tstpImage.Path = "IMAGE";
            }
            else
            {
                tstpImage.Path = "";
            }
            tstpImage.TextChanged += LabelGlobalImageTextBoxPath_TextChanged;
            tsiImage.DropDownItems.Add(tstpImage);

            var tsiImageAlign = new ToolStripMenuItem("ImageAlign");
            var tscImageAlign = new ToolStripComboBox();
            foreach (string contentAlignItem in Enum.GetNames(typeof(ContentAlignment)))
            {
                tscImageAlign.Items.Add(contentAlignItem);
            }
            tscImageAlign.SelectedIndex = tscImageAlign.FindString(Sc.Labels.ImageAlign.ToString());
            tscImageAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            tscImageAlign.SelectedIndexChanged += LabelGlobalImageAlignComboBox_SelectedIndexChanged;
            tsiImageAlign.DropDownItems.Add(tscImageAlign);


            var tsiAutoEllipsis = new ToolStripMenuItem("AutoEllipsis");
            var tscAutoEllipsis = new ToolStripComboBox();
            tscAutoEllipsis.Items.Add("True");
            tscAutoEllipsis.Items.Add("False");
            // The two texts match the bool values' ToString forms, so the current value is found
            // and Convert.ToBoolean can read the choice back.
            tscAutoEllipsis.SelectedIndex = tscAutoEllipsis.FindString(Sc.Labels.AutoEllipsis.ToString());
            tscAutoEllipsis.DropDownStyle = ComboBoxStyle.DropDownList;
            tscAutoEllipsis.SelectedIndexChanged += LabelGlobalAutoEllipsisComboBox_SelectedIndexChanged;
            tsiAutoEllipsis.DropDownItems.Add(tscAutoEllipsis);

            var tsiLabelAlign = new ToolStripMenuItem("LabelAlign");
            var tscLabelAlign = new ToolStripComboBox();
            foreach (string contentAlignItem in Enum.GetNames(typeof(ContentAlignment)))
            {
                tscLabelAlign.Items.Add(contentAlignItem);
            }
            tscLabelAlign.SelectedIndex = tscLabelAlign.FindString(Sc.Labels.LabelAlign.ToString());
            tscLabelAlign.DropDownStyle = ComboBoxStyle.DropDownList;
            tscLabelAlign.SelectedIndexChanged += LabelGlobalLabelAlignComboBox_SelectedIndexChanged;
            tsiLabelAlign.DropDownItems.Add(tscLabelAlign);


            var tsiFixedWidth = new ToolStripMenuItem("FixedWidth");
            // Only digits can be typed, and the handler applies only text that is numeric.
            var tstbFixedWidth = new ToolStripTextBox();
            tstbFixedWidth.Text = Sc.Labels.FixedWidth.ToString();
            tstbFixedWidth.TextChanged += LabelGlobalFixedWidthTextbox_TextChanged;
            tstbFixedWidth.KeyPress += Key.JustInteger_KeyPress;
            tsiFixedWidth.DropDownItems.Add(tstbFixedWidth);

            var tsiFixedHeight = new ToolStripMenuItem("FixedHeight");
            var tstbFixedHeight = new ToolStripTextBox();
            tstbFixedHeight.Text = Sc.Labels.FixedHeight.ToString();
            tstbFixedHeight.TextChanged += LabelGlobalFixedHeightTextbox_TextChanged;
            tstbFixedHeight.KeyPress += Key.JustInteger_KeyPress;
            tsiFixedHeight.DropDownItems.Add(tstbFixedHeight);

            #region "Me cargo todos los ContextMenuStrip de cada label"

            tsDataGridViewContext.DropDownItems.AddRange(new ToolStripItem[]
                {
                    tsiBackColor,
                    tsiFont,
                    tsiForeColor,
                    tsiContentAlign,
                    tsiBorderStyle,
                    tsiImage,
                    tsiImageAlign,
                    tsiAutoEllipsis,
                    tsiLabelAlign,
                    tsiFixedWidth,
                    tsiFixedHeight
                });

            #endregion

            li.AddRange(new ToolStripItem[] { tsDataGridViewContext });

            return li;
        }


        /// <summary>
        /// Each label style handler follows the same steps: write one property into Sc.Labels, save
        /// the runtime configuration, and Refresh so all four labels take the new style and their
        /// menus are built again.
        /// </summary>
        private void LabelGlobalBackColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel bColorPanel = (ColorPanel)sender;
            Sc.Labels.BackColor = bColorPanel.Color;
            Sc.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalFont_FontIntChanged(object sender, EventArgs e)
        {
            FontPanel bFontPanel = (FontPanel)sender;
            Sc.Labels.Font = bFontPanel.FontSel;
            Sc.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalForeColor_ColorIntChanged(object sender, EventArgs e)
        {
            ColorPanel bColorPanel = (ColorPanel)sender;
            Sc.Labels.ForeColor = bColorPanel.Color;
            Sc.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalTextAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox bToolStripComboBox = (ToolStripComboBox)sender;
            Sc.Labels.TextAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), bToolStripComboBox.Text);
            Sc.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalBorderStyleComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox bToolStripComboBox = (ToolStripComboBox)sender;
            Sc.Labels.BorderStyle = (BorderStyle)Enum.Parse(typeof(BorderStyle), bToolStripComboBox.Text);
            Sc.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalImageTextBoxPath_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBoxPath bToolStripTextBoxPath = (ToolStripTextBoxPath)sender;
            // A path that does not name an existing file is ignored, so typing a path one
            // character at a time changes nothing until it is complete.
            if (!System.IO.File.Exists(bToolStripTextBoxPath.Path))
            {
                return;
            }
            Sc.Labels.Image = Image.FromFile(bToolStripTextBoxPath.Path);
            Sc.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalImageAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox bToolStripComboBox = (ToolStripComboBox)sender;
            Sc.Labels.ImageAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), bToolStripComboBox.Text);
            Sc.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalAutoEllipsisComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox bToolStripComboBox = (ToolStripComboBox)sender;
            Sc.Labels.AutoEllipsis = Convert.ToBoolean(bToolStripComboBox.Text);
            Sc.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalLabelAlignComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ToolStripComboBox bToolStripComboBox = (ToolStripComboBox)sender;
            Sc.Labels.LabelAlign = (ContentAlignment)Enum.Parse(typeof(ContentAlignment), bToolStripComboBox.Text);
            Sc.RuntimeConfig.Save();
            Refresh();
        }

        private void LabelGlobalFixedWidthTextbox_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBox bToolStripTextBox = (ToolStripTextBox)sender;
            // Text that is not numeric, such as an empty box, leaves the width as it was.
            if (Common.IsNumeric(bToolStripTextBox.Text))
            {
                Sc.Labels.FixedWidth = int.Parse(bToolStripTextBox.Text);
                Sc.RuntimeConfig.Save();
                Refresh();
            }
        }

        private void LabelGlobalFixedHeightTextbox_TextChanged(object sender, EventArgs e)
        {
            ToolStripTextBox bToolStripTextBox = (ToolStripTextBox)sender;
            if (Common.IsNumeric(bToolStripTextBox.Text))
            {
                Sc.Labels.FixedHeight = int.Parse(bToolStripTextBox.Text);
                Sc.RuntimeConfig.Save();
                Refresh();
            }
        }


        #endregion

        /// <summary>
        /// Saves the whole connection configuration; the button is hidden in the designer.
        /// </summary>
        private void button1_Click(object sender, EventArgs e)
        {
            Rc.Config.Save();
        }
    }
}
