using System;
using System.Windows.Forms;

namespace Once.Data
{
    // Columnas de las grillas de detalle del RuntimeInsert (GetGridColumn) y los controles con que se editan
    // sus celdas (RuntimeStringCell, RuntimeIntegerCell, RuntimeRealCell, RuntimeDateTimePickerCell, RuntimeMaskedCell).

    class RuntimeStringColumn : RuntimeDataGridViewColumn
    {
        public RuntimeStringColumn(int maxLen) : base(new RuntimeStringCell(maxLen)) { }
    }

    class RuntimeIntegerColumn : RuntimeDataGridViewColumn
    {
        public RuntimeIntegerColumn(int maxLen) : base(new RuntimeIntegerCell(maxLen)) { }
    }

    class RuntimeRealColumn : RuntimeDataGridViewColumn
    {
        public RuntimeRealColumn(int maxLen) : base(new RuntimeRealCell(maxLen)) { }
    }

    class RuntimeDateTimePickerColumn : RuntimeDataGridViewColumn
    {
        public RuntimeDateTimePickerColumn() : base(new RuntimeDateTimePickerCell()) { }
    }

    class RuntimeMaskedColumn : RuntimeDataGridViewColumn
    {
        /// <summary>
        /// Pasa al control de edición de la celda (RuntimeMaskedGridControl.IncluirSumador).
        /// </summary>
        public bool IncluirSumador { get; set; }

        public RuntimeMaskedColumn() : base(new RuntimeMaskedCell()) { }

        public override object Clone()
        {
            RuntimeMaskedColumn col = (RuntimeMaskedColumn)base.Clone();
            col.IncluirSumador = IncluirSumador;
            return col;
        }
    }

    /// <summary>
    /// Texto de una línea editado en la celda; cada tecla marca la celda como modificada.
    /// </summary>
    class RuntimeStringGridControl : StringTextBox, IDataGridViewEditingControl
    {
        public RuntimeStringGridControl() : base("", 0, 0)
        {
            // En la grilla el control no tiene Field en Tag; el formato de mayúsculas no se aplica aquí
            LostFocus -= RuntimeInsertCommonFunctions.General_LostFocus_Casing;
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public object EditingControlFormattedValue { get { return Text; } set { Text = value as string ?? ""; } }
        public Cursor EditingPanelCursor { get { return base.Cursor; } }
        public bool RepositionEditingControlOnValueChange { get { return false; } }
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) { return Text; }
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) { Font = dataGridViewCellStyle.Font; }
        public void PrepareEditingControlForEdit(bool selectAll) { if (selectAll) SelectAll(); }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            return RuntimeGridControls.WantsInputKey(key, dataGridViewWantsInputKey);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            RuntimeGridControls.MarcarModificado(this);
            base.OnKeyUp(e);
        }
    }

    /// <summary>
    /// Entero editado en la celda; cada tecla marca la celda como modificada.
    /// </summary>
    class RuntimeIntegerGridControl : IntegerTextBox, IDataGridViewEditingControl
    {
        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public object EditingControlFormattedValue { get { return Text; } set { Text = value as string ?? ""; } }
        public Cursor EditingPanelCursor { get { return base.Cursor; } }
        public bool RepositionEditingControlOnValueChange { get { return false; } }
        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context) { return Text; }
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) { Font = dataGridViewCellStyle.Font; }
        public void PrepareEditingControlForEdit(bool selectAll) { if (selectAll) SelectAll(); }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            return RuntimeGridControls.WantsInputKey(key, dataGridViewWantsInputKey);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            RuntimeGridControls.MarcarModificado(this);
            base.OnKeyUp(e);
        }
    }

    /// <summary>
    /// Fecha elegida con DateTimePicker en la celda; la celda guarda el texto de la fecha.
    /// </summary>
    class RuntimeDateTimePickerGridControl : RuntimeDateTimePicker, IDataGridViewEditingControl
    {
        public RuntimeDateTimePickerGridControl()
        {
            Format = DateTimePickerFormat.Short;
        }

        public DataGridView EditingControlDataGridView { get; set; }
        public int EditingControlRowIndex { get; set; }
        public bool EditingControlValueChanged { get; set; }
        public Cursor EditingPanelCursor { get { return base.Cursor; } }
        public bool RepositionEditingControlOnValueChange { get { return false; } }
        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle) { Font = dataGridViewCellStyle.Font; }
        public void PrepareEditingControlForEdit(bool selectAll) { }

        /// <summary>
        /// Un texto que no es fecha (celda vacía) deja la fecha actual.
        /// </summary>
        public object EditingControlFormattedValue
        {
            get { return Value.ToShortDateString(); }
            set
            {
                DateTime fecha;
                if (DateTime.TryParse(value as string, out fecha))
                    Value = fecha;
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            return RuntimeGridControls.WantsInputKey(key, dataGridViewWantsInputKey);
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            RuntimeGridControls.MarcarModificado(this);
            base.OnValueChanged(eventargs);
        }
    }

    static class RuntimeGridControls
    {
        /// <summary>
        /// Las teclas de desplazamiento quedan en el control; el resto, sólo si la grilla no las quiere.
        /// </summary>
        internal static bool WantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            switch (key & Keys.KeyCode)
            {
                case Keys.Left: case Keys.Right: case Keys.Up: case Keys.Down:
                case Keys.Home: case Keys.End: case Keys.PageUp: case Keys.PageDown:
                    return true;
                default:
                    return !dataGridViewWantsInputKey;
            }
        }

        internal static void MarcarModificado(IDataGridViewEditingControl ctl)
        {
            ctl.EditingControlValueChanged = true;
            if (ctl.EditingControlDataGridView != null)
                ctl.EditingControlDataGridView.NotifyCurrentCellDirty(true);
        }
    }
}
