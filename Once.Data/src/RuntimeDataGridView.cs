/*
 * Adapts the runtime entry controls to DataGridView cells. There are three column, cell and
 * editing-control sets: a combo box, a check box and a path text box. Each cell names its editing
 * control through EditType and also implements IEntradas, so form code can read and write it like
 * a standalone field. When editing starts, the grid calls the cell's InitializeEditingControl,
 * which loads the control from the cell's Value and its column's settings; key releases or
 * selection changes then set the control's changed flag and call NotifyCurrentCellDirty. For the
 * combo, the chosen ComboBoxItem reaches the cell through CurrentCell.Tag, and GetItemData later
 * turns it into a key, falling back to a lookup by the typed text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

using Once.Lib;
using static Once.Lib.ComboList;

namespace Once.Data {
    /// <summary>
    /// Combo editing control. It expects its grid and row to be assigned by
    /// RuntimeComboBoxCell.InitializeEditingControl before any key or selection event arrives,
    /// because every handler below dereferences dataGridView.
    /// </summary>
    internal class RuntimeComboBoxGridControl : RuntimeComboBox,  IDataGridViewEditingControl {
        DataGridView dataGridView;
        /// <summary>
        /// Exposed through EditingControlValueChanged; key releases and selection changes set it,
        /// and the grid can clear it through that property's setter.
        /// </summary>
        private bool valueChanged = false;
        /// <summary>
        /// Row being edited; the selection handler passes it on as the row whose derived values are
        /// to be loaded.
        /// </summary>
        int rowIndex;

        /// <summary>
        /// The handler added here runs from inside base.OnSelectedIndexChanged, so it runs after
        /// the override below has already stored the new item in the cell's Tag.
        /// </summary>
        public RuntimeComboBoxGridControl(): base() {
            this.SelectedIndexChanged += new EventHandler(RuntimeComboBoxGridControl_SelectedIndexChanged);
        }

        public object EditingControlFormattedValue {
            get {
                return this.Text;
            }
            set {
                // Non-string values, including null, are ignored and leave the current text
                // unchanged.
                String newValue = value as String;
                if (newValue != null) {
                    this.Text = newValue;

                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) {
            return EditingControlFormattedValue;
        }

        /// <summary>
        /// Left empty, so the cell style's font and colors are not copied onto the combo.
        /// </summary>
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) {
            
        }

        public int EditingControlRowIndex {
            get {
                return rowIndex;
            }
            set {
                rowIndex = value;
                
            }
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey) {
            // Masking with KeyCode drops modifier bits, so Shift+Down is still treated as Down.
            Keys keyPressed = key & Keys.KeyCode;
            // PageUp through Down covers PageUp, PageDown, End, Home and the four arrows; the
            // combo keeps these for moving through its list rather than letting the grid move to
            // another cell.
            if (keyPressed >= Keys.PageUp && keyPressed <= Keys.Down )
                return true;

            // Any other key goes to the combo only when the grid itself does not want it.
            return !dataGridViewWantsInputKey;
        }

        public void PrepareEditingControlForEdit(bool selectAll) {
            
        }

        /// <summary>
        /// False tells the grid it need not move or resize the control when the value changes.
        /// </summary>
        public bool RepositionEditingControlOnValueChange {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView {
            get {
                return dataGridView;
            }
            set {
                dataGridView = value;
            }
        }

        public bool EditingControlValueChanged {
            get {
                return valueChanged;
            }
            set {
                valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor {
            get { return this.Cursor; }
        }

        protected override void OnKeyUp(KeyEventArgs eventargs) {
            // The selection is read through the grid's current editing control and the result is
            // stored on the grid's current cell, so both must exist when a key is released.
            ComboBoxItem item = ( (RuntimeComboBox)(object)dataGridView.EditingControl).SelectedItem as ComboBoxItem;
            if (item == null) {
                // When no list item is selected, the typed text is wrapped in a new item whose
                // data is -1. GetItemData parses that data as Int64.
                item = new ComboBoxItem(-1, dataGridView.EditingControl.Text);
            }
            // This Tag is what RuntimeComboBoxCell.GetItemData reads once editing is over; text
            // typed without a list match produces an item with data -1.
            dataGridView.CurrentCell.Tag = item;
            
            valueChanged = true;

            // Marking the cell dirty makes the grid treat the combo's text as a pending edit to
            // commit.
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnKeyUp(eventargs);
        }

        protected override void OnSelectedIndexChanged(EventArgs e) {
            // Same steps as OnKeyUp. Because the Tag is stored before the base call, the cell
            // already holds the new item by the time SelectedIndexChanged subscribers run.
            ComboBoxItem item = ((RuntimeComboBox)(object)dataGridView.EditingControl).SelectedItem as ComboBoxItem;
            if (item == null) {
                item = new ComboBoxItem(-1, dataGridView.EditingControl.Text);
            }
            dataGridView.CurrentCell.Tag = item;


            this.valueChanged = true;

            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnSelectedIndexChanged(e);
        }

        private void RuntimeComboBoxGridControl_SelectedIndexChanged(object sender, EventArgs e) {
            // A cleared selection, such as text that matches no list entry, does not start a
            // derived load.
            if (((RuntimeComboBox)sender).SelectedItem == null)
                return;
            // The cast assumes that the current cell's column is a RuntimeComboBoxColumn.
            RuntimeComboBoxColumn column = (RuntimeComboBoxColumn)(object)dataGridView.Columns[dataGridView.CurrentCell.ColumnIndex];
            // Columns with an empty fkFields list stop here. Otherwise, the grid, the column,
            // rowIndex and the selected item's ItemData are passed to
            // GetPuerto().Mind.CargarFkDerivadosEnGrilla.
            if (column.fkFields.Count <= 0)
                return;
            //	 loadFkDerived.
            GetPuerto().Mind.CargarFkDerivadosEnGrilla((RuntimeGridView)(object)dataGridView, column, rowIndex, ((ComboBoxItem)this.SelectedItem).ItemData);
        }
    }

    /* ================================================================= */

    internal class RuntimeComboBoxColumn : RuntimeDataGridViewColumn {
        /// <summary>
        /// Table that fills the combo list: InitializeEditingControl passes its descriptor and PK
        /// column names to FillCombo.
        /// </summary>
        private readonly Table puerto;
        /// <summary>
        /// Supplies the combo's RelatedField and MaxLength, and the table that GetItemData searches
        /// when an item has no key of its own.
        /// </summary>
        private readonly Field cpoTablaDerivada;
        /// <summary>
        /// Becomes the combo's BaseField and is the field RuntimeComboBoxCell.GetCampo reports.
        /// </summary>
        private readonly Field cpoTablaBase;
        /// <summary>
        /// Only null is supported: InitializeEditingControl throws for any other value.
        /// </summary>
        private string campo;
        private string valor;

        public Table Puerto
        {
            get
            {
                return puerto;
            }
        }
        public Field CpoTablaDerivada
        {
            get
            {
                return cpoTablaDerivada;
            }
        }
        public Field CpoTablaBase
        {
            get
            {
                return cpoTablaBase;
            }
        }
        public string Campo
        {
            get
            {
                return campo;
            }
            set
            {
                campo = value;
            }
        }
        public string Valor
        {
            get
            {
                return valor;
            }
            set
            {
                valor = value;
            }
        }

        /// <summary>
        /// A non-empty list makes a selection change in this column call the derived load in the
        /// editing control's handler.
        /// </summary>
        internal List<string> fkFields = new List<string>();

        public RuntimeComboBoxColumn(): base(new RuntimeComboBoxCell()) {

        }

        public RuntimeComboBoxColumn(Table pto, Field cpoTablaDerivada, Field cpoTablaBase): base(new RuntimeComboBoxCell()) {
            this.puerto = pto;
            this.cpoTablaBase = cpoTablaBase;
            this.cpoTablaDerivada = cpoTablaDerivada;
        }
        /* OVERRIDE */
        public override DataGridViewCell CellTemplate {
            get {
                return base.CellTemplate;
            }
            // A null template passes. Any other template has its type tested with
            // IsAssignableFrom(typeof(RuntimeComboBoxCell)), and a failing type throws
            // InvalidCastException before the base setter runs.
            set {
                //??? the edtype must be a comboBox
                if (value != null && !value.GetType().IsAssignableFrom(typeof(RuntimeComboBoxCell))) {
                    throw new InvalidCastException("Must be a ComboCell");
                }
                base.CellTemplate = value;
            }
        }
    }

    /* ================================================================= */

    internal class RuntimeComboBoxCell : DataGridViewTextBoxCell, IEntradas, IEntradaCombo {
        public RuntimeComboBoxCell(): base() {
            
        }
        /// <summary>
        /// Prepares the shared combo for this cell: it binds the grid and row, rebuilds the list
        /// from the column's table, applies length and autocomplete limits, and then shows the
        /// cell's text. The grid and row are assigned before any step that can raise
        /// SelectedIndexChanged (clearing items, setting Text), because those events reach handlers
        /// that read dataGridView and rowIndex.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
            // Mono's text box cell puts its own text box in place of the grid's editing control (.NET leaves the combo), so under Mono it is skipped.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            // The cast relies on EditType, which makes the grid create a
            // RuntimeComboBoxGridControl.
            RuntimeComboBoxGridControl comboBox = (RuntimeComboBoxGridControl)(object)DataGridView.EditingControl;
            // Mono hands the control its grid and row only after this method; its text raises SelectedIndexChanged below.
            comboBox.EditingControlDataGridView = DataGridView;
            comboBox.EditingControlRowIndex = rowIndex;
            // The grid can reuse one editing control across cells, so the old list is dropped
            // before this column's list is loaded.
            comboBox.Items.Clear();

            // All settings come from the owning column, so every cell in a column shares the same
            // list source and fields.
            Table puerto = ((RuntimeComboBoxColumn)DataGridView.Columns[ColumnIndex]).Puerto;
            comboBox.BaseField = ((RuntimeComboBoxColumn)DataGridView.Columns[ColumnIndex]).CpoTablaBase;
            comboBox.RelatedField = ((RuntimeComboBoxColumn)DataGridView.Columns[ColumnIndex]).CpoTablaDerivada;

            RuntimeComboBoxColumn cbTemp = (RuntimeComboBoxColumn)DataGridView.Columns[ColumnIndex];
            // Only a null Campo is handled; any other value throws before the list is filled.
            if (cbTemp.Campo == null) {
                puerto.FillCombo(comboBox, ComboFillMode.Objects, puerto.GetDescriptor().Name, puerto.GetPK().Name, AutoCompleteMode.SuggestAppend, true);
            } else {
                throw new Exception("No implementado");
            }
            
            //aca no se tiene como saber mas profundidad
            comboBox.MaxLength = ((RuntimeComboBoxColumn)DataGridView.Columns[ColumnIndex]).CpoTablaDerivada.Table.GetDescriptor().MaxLen;

            // Autocomplete from list items is turned on only when the derived table's descriptor
            // is unique; otherwise these two settings are not changed here.
            if (comboBox.RelatedField.Table.GetDescriptor().IsUnique) {
                comboBox.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                comboBox.AutoCompleteSource = AutoCompleteSource.ListItems;
            }

            // The cast requires Value to be a string or null; any other type throws
            // InvalidCastException. Setting Text can select a matching item and so raise
            // SelectedIndexChanged.
            comboBox.Text = (string)Value;
        }

        public override Type EditType {
            get {
                return typeof(RuntimeComboBoxGridControl); //El type del control que se esta usando en la celda
            }
        }

        /// <summary>
        /// The grid stores only the text as the cell value; the item and its key travel separately
        /// in the cell's Tag.
        /// </summary>
        public override Type ValueType {
            get {
                return typeof(string); //returns the value types of the cells, that is a string
            }
        }
        /// <summary>
        /// New rows start as "", so GetText and EsValorVacio see an empty string rather than null.
        /// </summary>
        public override object DefaultNewRowValue {
            get {
                return "";
            }
        }

        public object GetValue() {
            return this.Value;
        }

        /// <summary>
        /// Null is normalized to "", matching DefaultNewRowValue; any other value is stored without
        /// conversion.
        /// </summary>
        public void SetValue(object valor) {
            if (valor == null) {
                Value = "";
                return;
            }
            Value = valor;
        }

        /// <summary>
        /// Reports the base field, not the derived field that supplies the list.
        /// </summary>
        public Field GetCampo() {
            return GetCpoTablaBase();
        }

        public Control GetControl() {
            return this.DataGridView;
        }



        /// <summary>
        /// Walks up the Parent chain from the grid. The grid must sit somewhere inside a
        /// TableLayoutDataPanel; otherwise the walk reaches null and throws NullReferenceException.
        /// </summary>
        public TableLayoutDataPanel GetTableLayoutDataPanel()
        {
            Control tmp = this.DataGridView;
            while(!(tmp is TableLayoutDataPanel))
            {
                tmp = tmp.Parent;
            }
            return (TableLayoutDataPanel)tmp;
        }

        /// <summary>
        /// Only null or "" count as empty; a value of " " returns false.
        /// </summary>
        public bool EsValorVacio()
        {
            if (Value == null || Value.ToString() == "")
                return true;
            else return false;
        }

        /// <summary>
        /// A null argument is ignored and the current value is kept.
        /// </summary>
        public void SetText(string texto) {
            if (texto != null) {
                this.Value = texto.ToString();
            }
        }

        public Field GetCpoTablaDerivada() {

            return ((RuntimeComboBoxColumn)DataGridView.Columns[ColumnIndex]).CpoTablaDerivada;
        }
        
        public Field GetCpoTablaBase() {
            
            return ((RuntimeComboBoxColumn)DataGridView.Columns[ColumnIndex]).CpoTablaBase;
        }

        public string GetText() {
            if (Value != null) {
                return Value.ToString();
            }
            else return "";
        }

        public List<Control> GetControlesDerivados() {
            return new List<Control>();
        }

        /// <summary>
        /// Resolves the key of the chosen row. An item whose data is not -1 returns that data
        /// unchanged; an item with data -1 is resolved by searching the derived table for the cell
        /// text.
        /// </summary>
        public object GetItemData() {
            
            // The Tag is the ComboBoxItem set by the editing control. With neither item nor text the
            // cell was never edited, and then null is returned.
            ComboBoxItem item = this.Tag as ComboBoxItem;
            // Mono copies an edited new row into a real row without its cells' Tag: with text but no item, the key is
            // looked up by the text, as for an item data of -1.
            if (item == null && this.GetText() != "")
                item = new ComboBoxItem(-1, this.GetText());
            if (item != null) {
                // Int64.Parse requires the item data to print as a whole number. For example, data
                // 42 returns the original 42 object, while -1 falls through to the lookup.
                if (Int64.Parse(item.ItemData.ToString()) != -1) {
                    return item.ItemData;
                } else {
                    // The lookup passes the derived table's descriptor column name, the cell's
                    // current text and its PK column name to FindScalar. For example, typed text
                    // "X" that matches no list entry becomes FindScalar(descriptorName, "X",
                    // pkName).
                    string related = this.GetCpoTablaDerivada().Table.GetDescriptor().Name;
                    return this.GetCpoTablaDerivada().Table.FindScalar(related, this.GetText(), this.GetCpoTablaDerivada().Table.GetPK().Name);
                }
            }
            else
                return null;
        }

        public void SetItemData(object valor)
        {
            throw new Exception("No implementado");
        }

        /// <summary>
        /// Returns the derived field's table, not the column's Puerto property.
        /// </summary>
        public Table GetPuerto() {
            return this.GetCpoTablaDerivada().Table;
        }

        public RuntimeComboBox GetRuntimeCombo() {
            return null;
        }

        /// <summary>
        /// The label is stored on the grid, so all cells of one grid share it.
        /// </summary>
        public void SetLabel(Label lbl) {
            ((RuntimeGridView)DataGridView).lbl = lbl;
        }

        /// <summary>
        /// Same Parent walk as GetTableLayoutDataPanel, ending at a RuntimeEntryPanel; it throws
        /// NullReferenceException if there is none.
        /// </summary>
        public RuntimeEntryPanel GetRuntimeEntryPanel() {
            Control tmp = this.DataGridView;
            while (!(tmp is RuntimeEntryPanel)) {
                tmp = tmp.Parent;
            }
            return (RuntimeEntryPanel)tmp;
        }

        public void SetReadOnly(bool sino)
        {
        }

        /************************************/

        public Once.Data.RuntimeControls.RuntimeInsert GetRuntimeInsert()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Label GetLabel()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Control GetInputControl()
        {
            return this.DataGridView;
        }
    }

    /// <summary>
    /// Check-box editing control; like the combo control, it must have its grid set before a key
    /// release, since OnKeyUp calls the grid.
    /// </summary>
    internal class RuntimeCheckBoxGridControl : RuntimeCheckBox, IDataGridViewEditingControl {
        DataGridView dataGridView;
        private bool valueChanged = false;
        int rowIndex;

        public RuntimeCheckBoxGridControl() {
        }

        public object EditingControlFormattedValue {
            get {
                return this.Checked;
            }
            set {
                // Unboxing requires a bool: null throws NullReferenceException and any other type
                // throws InvalidCastException.
                this.Checked = (bool)value;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) {
            
        }

        public int EditingControlRowIndex {
            get {
                return rowIndex;
            }
            set {
                rowIndex = value;
            }
        }

        /// <summary>
        /// Only the navigation keys PageUp through Down are claimed; every other key is left to the
        /// grid, whatever dataGridViewWantsInputKey says.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey) {
            Keys keyPressed = key & Keys.KeyCode;
            if (keyPressed >= Keys.PageUp && keyPressed <= Keys.Down)
                return true;

            return false;
        }

        public void PrepareEditingControlForEdit(bool selectAll) {

        }

        public bool RepositionEditingControlOnValueChange {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView {
            get {
                return dataGridView;
            }
            set {
                dataGridView = value;
            }
        }

        public bool EditingControlValueChanged {
            get {
                return valueChanged;
            }
            set {
                valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor {
            get { return this.Cursor; }
        }

        /// <summary>
        /// Any key release, navigation keys included, marks the value changed and the cell dirty.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs eventargs) {

            this.valueChanged = true;

            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnKeyUp(eventargs);
        }
    }

    /* ================================================================= */

    internal class RuntimeCheckBoxColumn : RuntimeDataGridViewColumn {

        public RuntimeCheckBoxColumn()
            : base(new RuntimeCheckBoxCell()) {

        }

        public RuntimeCheckBoxColumn(int maxLen)
            : base(new RuntimeCheckBoxCell()) {
        }
        /* OVERRIDE */
        public override DataGridViewCell CellTemplate {
            get {
                return base.CellTemplate;
            }
            set {
                // A null template passes; any other template must pass the IsAssignableFrom test
                // against RuntimeCheckBoxCell, or InvalidCastException is thrown.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(RuntimeCheckBoxCell))) {
                    throw new InvalidCastException("Must be a Entero cell");
                }
                base.CellTemplate = value;
            }
        }
    }

    /* ================================================================= */

    internal class RuntimeCheckBoxCell : DataGridViewCheckBoxCell, IEntradas {
        public RuntimeCheckBoxCell() {
            
        }
        /// <summary>
        /// The base call runs first; then the check state is loaded from Value.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle) {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            RuntimeCheckBoxGridControl checkBox = (RuntimeCheckBoxGridControl)(object)DataGridView.EditingControl;

            // Convert.ToBoolean turns null into false and any nonzero number into true, and it
            // parses "True"/"False" strings; other text throws FormatException.
            checkBox.Checked =  Convert.ToBoolean(Value);
        }

        public override Type EditType {
            get {
                return typeof(RuntimeCheckBoxGridControl); //El type del control que se esta usando en la celda
            }
        }

        public override Type ValueType {
            get {
                return typeof(bool); //returns the value types of the cells, that is a bool
            }
        }
        /// <summary>
        /// New rows start unchecked, in line with the bool ValueType.
        /// </summary>
        public override object DefaultNewRowValue {
            get {
                return false;
            }
        }

        public object GetValue() {
            return this.Value;
        }

        /// <summary>
        /// The column's Tag must hold a Field, set by whatever builds the grid; the cast throws
        /// otherwise.
        /// </summary>
        public Field GetCampo() {
            return (Field)DataGridView.Columns[ColumnIndex].Tag;
        }

        /// <summary>
        /// Stored without conversion; InitializeEditingControl converts it to bool when editing
        /// starts.
        /// </summary>
        public void SetValue(object valor) {
            this.Value = valor;
        }

        public Control GetControl() {
            return this.DataGridView;
        }

        public TableLayoutDataPanel GetTableLayoutDataPanel() {
            Control tmp = this.DataGridView;
            while (!(tmp is TableLayoutDataPanel)) {
                tmp = tmp.Parent;
            }
            return (TableLayoutDataPanel)tmp;
        }

        /// <summary>
        /// A check box always has a value, so it never counts as empty.
        /// </summary>
        public bool EsValorVacio() {
            return false;
        }

        public void SetLabel(Label lbl) {
            ((RuntimeGridView)DataGridView).lbl = lbl;
        }


        public RuntimeEntryPanel GetRuntimeEntryPanel() {
            Control tmp = this.DataGridView;
            while (!(tmp is RuntimeEntryPanel)) {
                tmp = tmp.Parent;
            }
            return (RuntimeEntryPanel)tmp;
        }

        public void SetReadOnly(bool sino) {
        }

        /************************************/

        public Once.Data.RuntimeControls.RuntimeInsert GetRuntimeInsert()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Label GetLabel()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Control GetInputControl()
        {
            return this.DataGridView;
        }
    }

    /* ================================================================= */
    internal class TextBoxObjectGrilla : RuntimeTextPath, IDataGridViewEditingControl
    {

        DataGridView dataGridView;
        private bool valueChanged = false;
        int rowIndex;

        public TextBoxObjectGrilla(string nombre)
            : base(nombre)
        {
            AsignarEventos();
        }
        private void AsignarEventos()
        {
            this.GotFocus += new EventHandler(TextBoxObjectGrilla_GotFocus);

        }
        private void text_KeyUp(object sender, KeyEventArgs e)
        {

            this.valueChanged = true;
            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            this.EditingControlDataGridView.CurrentCell.Value = ((TextBoxBase)sender).Text;
        }
        private void TextBoxObjectGrilla_GotFocus(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// The grid reads and writes Path rather than Text, so the cell value is the path.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get
            {
                return this.Path;
            }
            set
            {
                // Non-string values, including null, are ignored.
                String newValue = value as String;
                if (newValue != null)
                {
                    this.Path = newValue;

                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
        }

        public int EditingControlRowIndex
        {
            get
            {
                return rowIndex;
            }
            set
            {
                rowIndex = value;
            }
        }

        /// <summary>
        /// Only PageUp through Down are claimed; all other keys are left to the grid.
        /// </summary>
        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            Keys keyPressed = key & Keys.KeyCode;
            if (keyPressed >= Keys.PageUp && keyPressed <= Keys.Down)
                return true;

            return false;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
        }

        public bool RepositionEditingControlOnValueChange
        {
            get { return false; }
        }

        public DataGridView EditingControlDataGridView
        {
            get
            {
                return dataGridView;
            }
            set
            {
                dataGridView = value;
            }
        }

        public bool EditingControlValueChanged
        {
            get
            {
                return valueChanged;
            }
            set
            {
                valueChanged = value;
            }
        }

        public Cursor EditingPanelCursor
        {
            get { return this.Cursor; }
        }

        /// <summary>
        /// Any key release marks the edit changed and the cell dirty.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs eventargs)
        {

            this.valueChanged = true;

            this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnKeyUp(eventargs);
        }
    }

    /* ================================================================= */

    internal class TextBoxObjectColumn : RuntimeDataGridViewColumn
    {

        public TextBoxObjectColumn()
            : base(new TextBoxObjectCell())
        {

        }

        /// <summary>
        /// The length goes to the template cell, which the grid copies for each new cell, so every
        /// cell in the column gets the same MaxInputLength.
        /// </summary>
        public TextBoxObjectColumn(int maxLen)
            : base(new TextBoxObjectCell(maxLen))
        {
            /*do nothing*/
        }
        /* OVERRIDE */
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }
            set
            {
                // A null template passes; other templates must pass the IsAssignableFrom test
                // against TextBoxObjectCell, or InvalidCastException is thrown.
                if (value != null && !value.GetType().IsAssignableFrom(typeof(TextBoxObjectCell)))
                {
                    throw new InvalidCastException("Must be a Real cell");
                }
                base.CellTemplate = value;
            }
        }
    }

    /* ================================================================= */

    internal class TextBoxObjectCell : DataGridViewTextBoxCell, IEntradas
    {
        public TextBoxObjectCell()
            : base()
        {
            //do nothing
        }
        public TextBoxObjectCell(int maxLen)
        {
            // MaxInputLength limits how many characters can be typed into the cell.
            MaxInputLength = maxLen;
        }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);

            TextBoxObjectGrilla txt = (TextBoxObjectGrilla)(object)DataGridView.EditingControl;
            
            // Value must be a string or null for the cast. A value written through SetValue
            // already carries the IO.AppPath() prefix.
            txt.Path = (string)Value;
        }

        public override Type EditType
        {
            get
            {
                return typeof(TextBoxObjectGrilla); //El type del control que se esta usando en la celda
            }
        }

        public override Type ValueType
        {
            get
            {
                return typeof(string); //returns the value types of the cells, that is a string
            }
        }
        public override object DefaultNewRowValue
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Always returns a string: "" stands in for null.
        /// </summary>
        public object GetValue()
        {
            if (Value != null)
            {
                return Value.ToString();
            }
            else
                return "";
        }

        public Field GetCampo()
        {
            // The column's Tag must hold a Field; the cast throws otherwise.
            return (Field)DataGridView.Columns[ColumnIndex].Tag;
        }

        public void SetValue(object valor)
        {
            #region  Aca pongo el path inicial

            // A non-empty value is stored with IO.AppPath() in front; for example, "docs/a.pdf"
            // becomes IO.AppPath() + "docs/a.pdf". Null and "" are stored unchanged.
            if (valor != null && valor.ToString() != "")
            {
                Value = IO.AppPath () + valor.ToString();
            }
            else
            {
                Value = valor;
            }
            #endregion

        }

        public Control GetControl()
        {
            return this.DataGridView;
        }

        public TableLayoutDataPanel GetTableLayoutDataPanel()
        {
            Control tmp = this.DataGridView;
            while (!(tmp is TableLayoutDataPanel))
            {
                tmp = tmp.Parent;
            }
            return (TableLayoutDataPanel)tmp;
        }

        public bool EsValorVacio()
        {
            // Only null or "" count as empty.
            if (Value == null || Value.ToString() == "")
                return true;
            else return false;
        }

        public void SetLabel(Label lbl) {
            ((RuntimeGridView)DataGridView).lbl = lbl;
        }

        public RuntimeEntryPanel GetRuntimeEntryPanel() {
            Control tmp = this.DataGridView;
            while (!(tmp is RuntimeEntryPanel)) {
                tmp = tmp.Parent;
            }
            return (RuntimeEntryPanel)tmp;
        }

        public void SetReadOnly(bool sino) {
            throw new Exception("The method or operation is not implemented.");
        }

        /************************************/

        public Once.Data.RuntimeControls.RuntimeInsert GetRuntimeInsert()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Label GetLabel()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Control GetInputControl() {
            return this.DataGridView;
        }
    }
}
