/*
 * Grid editing for decimal values. RuntimeRealGridControl is a DoubleTextBox that implements
 * IDataGridViewEditingControl. It shows values in "F" format and commits the edit on each key
 * release, so the cell value follows the typing. RuntimeRealCell has a decimal ValueType,
 * right-aligns its editor and loads Value into it as fixed-point text. Its SetValue parses any
 * non-empty input to decimal. Its IEntradas members read the Field from the column Tag and find
 * their panels by walking up the parents.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace Once.Data
{
    class RuntimeRealGridControl : DoubleTextBox, IDataGridViewEditingControl
    {
        private DataGridView dataGridView;
        private bool valueChanged;
        private int rowIndex;

        public RuntimeRealGridControl()
		{
		}
        #region IDataGridViewEditingControl Members

        public object EditingControlFormattedValue
        {
            get
            {
                return Text;
            }
            set
            {
                string editingControlFormattedValue = value as string;
                // Null, non-string or empty values leave Text alone. Any other value is parsed in
                // the current culture and rewritten with "F", so "3.5" becomes "3.50" under en-US.
                // Text that is not a number throws FormatException.
                if (editingControlFormattedValue != null && editingControlFormattedValue != "")
                {
                    this.Text = decimal.Parse(editingControlFormattedValue).ToString("F");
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
            // Masking off the modifier bits lets keys pressed with Shift or Ctrl still match.
            Keys keyCode = key & Keys.KeyCode;
            // The navigation keys, the keypad decimal key and the comma key stay in the control.
            // Every other key returns false, whatever the grid wants.
            if (keyCode == Keys.PageUp ||
                keyCode == Keys.PageDown ||
                keyCode == Keys.End ||
                keyCode == Keys.Home ||
                keyCode == Keys.Left ||
                keyCode == Keys.Up ||
                keyCode == Keys.Right ||
                keyCode == Keys.Down ||
                keyCode == Keys.Decimal ||
                keyCode == Keys.Oemcomma)
            {
                return true;
            }
            return false;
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
        /// Marks the cell dirty and then commits at once, so the cell value is updated on every key
        /// release, arrows included, before the base handler runs.
        /// </summary>
        protected override void OnKeyUp(KeyEventArgs eventargs)
        {
            valueChanged = true;
            EditingControlDataGridView.NotifyCurrentCellDirty(true);
            if (EditingControlDataGridView.IsCurrentCellDirty)
            {
                // CommitEdit writes the editor's current text into the cell.
                EditingControlDataGridView.CommitEdit(DataGridViewDataErrorContexts.Commit);
            }
            base.OnKeyUp(eventargs);
        }
    }
    class RuntimeRealCell :  DataGridViewTextBoxCell, IEntradas
    {
		public RuntimeRealCell()
		{
		}
        /// <summary>
        /// Right alignment and an input length cap apply only through this constructor.
        /// </summary>
        public RuntimeRealCell(int maxLen)
        {
            Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            MaxInputLength = maxLen ;
        }
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle,TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
        }
        
		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			base.InitializeEditingControl (rowIndex, initialFormattedValue, dataGridViewCellStyle);
			RuntimeRealGridControl c = DataGridView.EditingControl as RuntimeRealGridControl;
			// Right-aligns the editor to match the cell style set in the maxLen constructor.
			c.TextAlign = HorizontalAlignment.Right;
			object valor = Value;
			// A null or empty value leaves the editor text as the base call set it. Any other
			// value is parsed and shown in "F" format, so 12 shows as "12.00" under en-US.
			if (valor != null && valor.ToString() != "")
			{
				c.Text = decimal.Parse(valor.ToString()).ToString("F");
			}
		}
		public override Type EditType
		{
			get { return typeof(RuntimeRealGridControl); }
		}
		public override Type ValueType
		{
			get { return typeof(decimal); }
		}
		/// <summary>
		/// New rows start as an empty string even though ValueType is decimal, and EsValorVacio
		/// counts that as empty.
		/// </summary>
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
            return (Field)DataGridView.Columns[ColumnIndex].Tag;
        }

        public void SetValue(object valor)
        {
            // Non-empty input is parsed in the current culture, so "7.25" is stored as 7.25m. Text
            // that is not a number throws FormatException. Null or "" is stored as given.
            if (valor != null && valor.ToString() != "")
            {
                Value = decimal.Parse(valor.ToString());
            }
            else
            {
                Value = valor;
            }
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

        public bool EsValorVacio()
        {
            if (Value == null || Value.ToString() == "")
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
