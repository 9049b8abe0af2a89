/*
 * A DataGridView for a related-data grid. It keeps the two Field values it links, the last
 * base-table ID and an optional column to total. Cells are looked up through the Field stored in
 * each column's Tag. CalcularTotal sums the total column and writes the rounded result into a
 * sibling text box named "__lblTotal" on the parent. SetReadOnly switches the editing flags and
 * the parent RuntimeGridPanel's delete button; in editable mode it also locks the columns named by
 * the combo columns' fkFields. Under Mono, a value-change override resyncs the editor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Once.Lib;

namespace Once.Data
{
	internal class RuntimeGridView : DataGridView
	{
        /// <summary>
        /// Shared label that each cell's SetLabel writes here.
        /// </summary>
        internal Label lbl;

        public Field RelatedField
        {
            get { return relatedField; }
           
        }
        public Field BaseField
        {
            get { return baseField; }
        }

        private readonly Field relatedField, baseField;
        /// <summary>
        /// Only stored and returned by this class.
        /// </summary>
        internal object UltimoIDTablaBase
        {
            get { return ultimoIDTablaBase; }
            set { ultimoIDTablaBase = value; }
        }

        private object ultimoIDTablaBase;
        /// <summary>
        /// Name of the column to sum in CalcularTotal. Null or empty turns totals off.
        /// </summary>
        private string columnaTotal;

        public string ColumnaTotal
        {
            get { return columnaTotal; }
            set { columnaTotal = value; }
        }
        public RuntimeGridView(Field cpoTablaDerivada, Field cpoTablaBase)
        {
            baseField = cpoTablaBase;
            relatedField = cpoTablaDerivada;
        }
        /// <summary>
        /// Finds the first column whose Tag is a Field with a matching Name, compared
        /// case-insensitively under the invariant culture. Columns without a Field Tag are skipped,
        /// and the result is null when nothing matches. rowIndex must be a valid row, or the Rows
        /// indexer throws.
        /// </summary>
        public DataGridViewCell GetEntrada( string nombreCampo, int rowIndex)
        {
            foreach (DataGridViewColumn col in Columns)
            {
                if (col.Tag is Field && ((Field)col.Tag).Name.Equals(nombreCampo, StringComparison.InvariantCultureIgnoreCase))
                {
                    return Rows[rowIndex].Cells[col.Index];
                }
            }
            return null;
        }
        public string CalcularTotal()
        {
            string resultado = "";
            if (ColumnaTotal != null && ColumnaTotal != "")
            {
                decimal suma = 0;
                object cellStr = new object();
                foreach (DataGridViewRow row in Rows)
                {
                    // The cell is looked up by column name, and a missing name throws. This runs
                    // over every row in Rows.
                    cellStr = row.Cells[ColumnaTotal].Value;
                    // A cell that is null, empty or rejected by Common.IsNumeric adds nothing to
                    // the sum.
                    if (cellStr != null && cellStr.ToString() != "" && Common.IsNumeric(cellStr.ToString()))
                    {
                        suma += decimal.Parse(cellStr.ToString());
                    }
                }
                // The sum passes through Mind.Redondeo as a string, and the result is parsed back
                // for display. For example, if it returns "1234.5", the box shows "1,234.50" under
                // an en-US culture. The parent must hold a TextBox keyed "__lblTotal", or the cast
                // fails.
                resultado = Mind.Redondeo(suma.ToString());
                ((TextBox)Parent.Controls["__lblTotal"]).Text = decimal.Parse(resultado).ToString("N2");
            }
            // Returns "" when no total column is set, and the total box is then left untouched.
            return resultado;
        }
        // Mono keeps the current cell's address when rows are added ahead of the row for new entries, so the cell in edit becomes an
        // added row's and leaving it would write the old text over the value it is given: the edit takes that value.
        protected override void OnCellValueChanged(DataGridViewCellEventArgs e)
        {
            base.OnCellValueChanged(e);
            // RefreshEdit reloads the editor from the cell. It runs only when the editor's text
            // differs from the new value, so a value that already matches the edit is left alone.
            if (Type.GetType("Mono.Runtime") != null && IsCurrentCellInEditMode && CurrentCellAddress == new System.Drawing.Point(e.ColumnIndex, e.RowIndex)
                && EditingControl.Text != Convert.ToString(CurrentCell.Value))
                RefreshEdit();
        }
        public RuntimeGridPanel GetRuntimeGridPanel()
        {
            // Parent must be a RuntimeGridPanel, or this cast throws.
            return (RuntimeGridPanel)Parent;
        }
        public void SetReadOnly(bool value)
        {
            if (value) //si era true, dejar el dgv en su estado normal
            {
                AllowUserToOrderColumns = true;
                AllowUserToAddRows = false;
                AllowUserToDeleteRows = false;
                ReadOnly = true;
                GetRuntimeGridPanel().btnEliminar.Visible = false;
            }
            else //si era false, dejarlo como estabas en desarrollo
            {
                AllowUserToOrderColumns = false;
                AllowUserToAddRows = true;
                AllowUserToDeleteRows = true;
                ReadOnly = false;
                GetRuntimeGridPanel().btnEliminar.Visible = true;
                // The foreign-key field names from every RuntimeComboBoxColumn are gathered first.
                // Any column with a matching Name is then marked read-only, so those columns stay
                // locked while the rest of the grid is editable.
                List<string> ComboYfkFields = new List<string>();
                foreach (DataGridViewColumn c in Columns)
                {
                    RuntimeComboBoxColumn combo = c as RuntimeComboBoxColumn;
                    if (combo != null)
                    {
                        foreach (string s in combo.fkFields)
                        {
                            ComboYfkFields.Add(s);
                        }
                    }
                }

                foreach (DataGridViewColumn c in Columns)
                {
                    if (ComboYfkFields.Contains(c.Name))
                    {
                        c.ReadOnly = true;
                    }
                }

            }
        }
	}

    /// <summary>
    /// A column built from the template cell it is given, with no behaviour of its own.
    /// </summary>
    class RuntimeDataGridViewColumn : DataGridViewColumn
    {
        public RuntimeDataGridViewColumn(DataGridViewCell cellTemplate) : base(cellTemplate)
        {
        }

    }
}
