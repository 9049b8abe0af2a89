/*
 * A grid text-box cell for whole numbers. Its ValueType is long, it is edited with
 * RuntimeIntegerGridControl, and the maxLen constructor right-aligns it and caps how many
 * characters can be typed. As an IEntradas, it reads and writes Value directly, takes its Field
 * from the column Tag, and finds its panels by walking up the grid's parents.
 */
using System;
using System.Windows.Forms;

namespace Once.Data
{
    class RuntimeIntegerCell : DataGridViewTextBoxCell, IEntradas
    {
        public RuntimeIntegerCell()
        {
        }
        /// <summary>
        /// The parameterless constructor keeps the default alignment and has no length limit.
        /// </summary>
        public RuntimeIntegerCell(int maxLen)
        {
            Style.Alignment = DataGridViewContentAlignment.MiddleRight;
            MaxInputLength = maxLen;
        }
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            RuntimeIntegerGridControl c = DataGridView.EditingControl as RuntimeIntegerGridControl;
            // A cell with no value starts editing with empty text.
            c.Text = Value == null ? "" : Value.ToString();
        }
        public override Type EditType
        {
            get { return typeof(RuntimeIntegerGridControl); }
        }

        public override Type ValueType
        {
            get { return typeof(long); }
        }

        /// <summary>
        /// New rows start as an empty string instead of a number, and EsValorVacio counts that as
        /// empty.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get { return ""; }
        }

        public object GetValue()
        {
            return Value;
        }

        public Field GetCampo()
        {
            // The column's Tag must be a Field, or the cast throws.
            return (Field)DataGridView.Columns[ColumnIndex].Tag;
        }

        /// <summary>
        /// valor is passed to Value unchanged, and this method does no parsing to long.
        /// </summary>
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
            // This climbs parents until it reaches a TableLayoutDataPanel. If none is found, aux
            // becomes null and the Parent access throws.
            while (!(aux is TableLayoutDataPanel))
            {
                aux = aux.Parent;
            }
            return (TableLayoutDataPanel)aux;
        }

        /// <summary>
        /// Only null or text that prints as "" counts as empty, so a value of 0 is not empty.
        /// </summary>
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
            // This climbs parents until it reaches a RuntimeEntryPanel, and throws on null if
            // there is none.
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
