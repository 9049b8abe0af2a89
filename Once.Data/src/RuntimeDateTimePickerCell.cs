/*
 * A grid text-box cell that holds string values and uses RuntimeDateTimePickerGridControl as its
 * editor. It also implements IEntradas, so the data panels can read and write it like a standalone
 * entry. When editing starts, the cell copies its Value into the editor's text. Its Field comes
 * from the column's Tag, and its containing panels are found by walking up the grid's Parent
 * chain.
 */
using System;
using System.Windows.Forms;
using System.Runtime;
using System.Data.SqlTypes;

namespace Once.Data
{
    class RuntimeDateTimePickerCell : DataGridViewTextBoxCell, IEntradas
    {
        public RuntimeDateTimePickerCell()
        {
        }

        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            // EditType tells the grid to create a RuntimeDateTimePickerGridControl, so this
            // as-cast is expected to find one.
            RuntimeDateTimePickerGridControl c = DataGridView.EditingControl as RuntimeDateTimePickerGridControl;
            // Value must be a string or null here, because any other type makes the cast throw
            // InvalidCastException.
            c.Text = (string)Value;
        }
        public override Type EditType
        {
            get { return typeof(RuntimeDateTimePickerGridControl); }
        }
        public override Type ValueType
        {
            get { return typeof(string); }
        }
        public override object DefaultNewRowValue
        {
            // New rows start as an empty string, which EsValorVacio counts as empty.
            get { return ""; }
        }

        public object GetValue()
        {
            return Value;
        }

        public Field GetCampo()
        {
            // The owning column's Tag must hold a Field, or the cast throws.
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
            // This climbs parents until it reaches a TableLayoutDataPanel. If no ancestor is one,
            // aux reaches null and the next Parent access throws.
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
        /// The label is stored on the owning grid, so every cell in that grid shares one label. The
        /// grid must be a RuntimeGridView.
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
