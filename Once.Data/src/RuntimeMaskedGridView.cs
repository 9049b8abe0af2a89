/*
 * An editing control for masked grid cells, and the cell type that uses it.
 * RuntimeMaskedGridControl adds the IDataGridViewEditingControl contract to RuntimeMaskedTextBox.
 * The grid sets its row index and its grid reference, and reads Text back as the formatted value.
 * Each key release or calendar pick marks the editor as changed and flags the current cell dirty.
 * RuntimeMaskedCell creates this control through EditType, passes on the column's IncluirSumador
 * setting and loads Value as text. Through IEntradas, the cell treats the mask's untyped text as
 * empty.
 */
using System;
using System.Data.SqlTypes;
using System.Windows.Forms;
using Once.Data;

namespace Once.Data
{
	internal class RuntimeMaskedGridControl : RuntimeMaskedTextBox, IDataGridViewEditingControl
	{
		/// <summary>
		/// The grid sets this through EditingControlDataGridView. It is null until then, and both
		/// OnKeyUp and dtp_DateSelected use it.
		/// </summary>
		private DataGridView dataGridView;
		private bool valueChanged;
		private int rowIndex;
		
		public RuntimeMaskedGridControl() 
		{
		}
		/// <summary>
		/// Handles a MonthCalendar date pick, and the calendar's Tag must hold the target control.
		/// The start date is written as DateTime.ToString() text in the current culture. The editor
		/// is then marked changed, the cell dirty and the cell value set, and finally the control
		/// keyed "Calendario" is removed from the calendar's form.
		/// </summary>
		public override void  dtp_DateSelected(object sender, DateRangeEventArgs e)
		{
			RuntimeMaskedGridControl dtp = (RuntimeMaskedGridControl) ((MonthCalendar) sender).Tag;
			dtp.Text = e.Start.ToString();
			valueChanged = true;
			this.EditingControlDataGridView.NotifyCurrentCellDirty(true);
			// The text goes into the cell value straight away instead of waiting for a commit.
			this.EditingControlDataGridView.CurrentCell.Value = dtp.Text;
			((Control)sender).FindForm().Controls.RemoveByKey("Calendario");
        }
        #region IDataGridViewEditingControl Members

        public object EditingControlFormattedValue
        {
            get
            {
                return Text ;
            }
            set
            {
                // A value that is null or not a string leaves Text as it is.
                string editingControlFormattedValue = value as string;
                if (editingControlFormattedValue != null)
                {

                    Text = editingControlFormattedValue;
                }
            }
        }

        public object GetEditingControlFormattedValue(DataGridViewDataErrorContexts context)
        {
            return EditingControlFormattedValue;
        }

        public void ApplyCellStyleToEditingControl(DataGridViewCellStyle dataGridViewCellStyle)
        {
            //Nothing To Do Here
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

        public bool EditingControlWantsInputKey(Keys key, bool dataGridViewWantsInputKey)
        {
            // Masking off the modifier bits means Shift+Left still matches Left.
            Keys keyCode = key & Keys.KeyCode;
            // Navigation keys stay in the control so the caret moves inside the mask. Any other
            // key goes to the control only when the grid does not want it.
            if (keyCode == Keys.PageUp ||
                 keyCode == Keys.PageDown ||
                 keyCode == Keys.End ||
                 keyCode == Keys.Home ||
                 keyCode == Keys.Left ||
                 keyCode == Keys.Up ||
                 keyCode == Keys.Right ||
                 keyCode == Keys.Down) 
            {
                return true;
            }
            return !dataGridViewWantsInputKey;
        }

        public void PrepareEditingControlForEdit(bool selectAll)
        {
            //Nothing to do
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
            get
            {
                return base.Cursor;
            }
        }

        #endregion

        /// <summary>
        /// Every key release, arrows included, marks the value changed and the cell dirty before
        /// the base handler runs. The grid reference must already be set.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs eventargs)
        {
            valueChanged = true;
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
            base.OnKeyUp(eventargs);
        }
    }
	internal class RuntimeMaskedCell:DataGridViewTextBoxCell, IEntradas
	{
		public RuntimeMaskedCell()  
		{
		}

		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl (rowIndex, initialFormattedValue, dataGridViewCellStyle);
			RuntimeMaskedGridControl c = DataGridView.EditingControl as RuntimeMaskedGridControl;
			// The column is taken from the grid's CurrentCell index, not this cell's ColumnIndex,
			// and it must be a RuntimeMaskedColumn. A false setting leaves c.IncluirSumador as it
			// already was.
			if (((RuntimeMaskedColumn)DataGridView.Columns[this.DataGridView.CurrentCell.ColumnIndex]).IncluirSumador)
			{
				c.IncluirSumador = true;
			}
			// Value must be a string or null, or this cast throws.
			c.Text = (string)Value;
		}
		public override Type EditType
		{
			get { return typeof(RuntimeMaskedGridControl); }
		}
		public override Type ValueType
		{
			get { return typeof(string); }
		}
		public override object DefaultNewRowValue
		{
			get {return "";}
		}

        public object GetValue()
        {
            return Value;
        }

        public Field GetCampo()
        {
            // The column's Tag must hold a Field.
            return (Field)DataGridView.Columns[ColumnIndex].Tag;
        }

        public void SetValue(object valor)
        {
            Value = valor;
        }


        public Control GetControl()
        {
            return DataGridView;
        }

        public TableLayoutDataPanel GetTableLayoutDataPanel()
        {
            Control aux = DataGridView;
            // This climbs parents until it reaches a TableLayoutDataPanel, and throws on null if
            // there is none.
            while (!(aux is TableLayoutDataPanel))
            {
                aux = aux.Parent;
            }
            return (TableLayoutDataPanel)aux;
        }

        /// <summary>
        /// The mask with nothing typed reads "  /  /", so that text counts as empty along with
        /// null and the empty new-row string.
        /// </summary>
        public bool EsValorVacio()
        {
            if (Value == null || Value.ToString() == "  /  /" || Value.ToString() == "")
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The label is stored on the owning RuntimeGridView and shared by all of its cells.
        /// </summary>
        public void SetLabel(Label lbl)
        {
            ((RuntimeGridView)DataGridView).lbl = lbl;
        }

        public RuntimeEntryPanel GetRuntimeEntryPanel()
        {
            Control aux = DataGridView;
            while (!(aux is RuntimeEntryPanel))
            {
                aux = aux.Parent;
            }
            return (RuntimeEntryPanel)aux;
        }

        public void SetReadOnly(bool sino)
        {
            throw new Exception("The method or operation is not implemented.");
        }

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
            return DataGridView;
        }
    }
}
