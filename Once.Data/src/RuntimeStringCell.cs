/*
 * A grid text cell for string fields, edited with RuntimeStringGridControl. An optional maxLen
 * caps how much can be typed, and new rows take their default from the column's Field. Its
 * IEntradas members read and write Value directly, take the Field from the column Tag, and find
 * their panels by walking up the grid's parents.
 */
using System;
using System.Windows.Forms;
using Once.Data;

namespace Once.Data
{
    class RuntimeStringCell : DataGridViewTextBoxCell, IEntradas
    {
        public RuntimeStringCell()
		{
		}
		public RuntimeStringCell(int maxLen)
		{
			MaxInputLength = maxLen ;
		}
		public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
		{
			// Mono's text box cell puts its own text box in place of the grid's editing control (.NET leaves this one), so under Mono it is skipped.
			if (Type.GetType("Mono.Runtime") == null)
				base.InitializeEditingControl (rowIndex, initialFormattedValue, dataGridViewCellStyle);
			// Under Mono the base setup is skipped, so this step alone loads the editor. It uses
			// Value's text, or "" for null.
			RuntimeStringGridControl c = DataGridView.EditingControl as RuntimeStringGridControl;
            if (Value != null) c.Text = Value.ToString();
            else c.Text = "";
		}
		public override Type EditType
		{
			get	{ return typeof(RuntimeStringGridControl); }
		}

		public override Type ValueType
		{
			get { return typeof(string); }
		}

		public override object DefaultNewRowValue
		{
			get
			{
				// While the cell belongs to no grid there is no column Field, so "" is returned.
				// Once the cell is in a grid, the column Tag must hold a Field, whose
				// GetDefaultValue gives the new-row value.
				if (DataGridView != null) {
                    return GetCampo().GetDefaultValue();
				}
				return "";
			}
		}

        public object GetValue()
        {
            return Value;
        }

        /// <summary>
        /// The column's Tag must hold a Field, or the cast throws.
        /// </summary>
        public Field GetCampo()
        {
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

        public bool EsValorVacio()
        {
            // Only null or text that prints as "" counts as empty. Whitespace counts as a value.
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
