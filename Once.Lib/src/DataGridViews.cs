using System;
using System.Windows.Forms;

namespace Once.Lib
{
    /// <summary>
    /// Rutinas de búsqueda y selección en DataGridView.
    /// </summary>
    public static class DataGridViews
    {
        /// <summary>
        /// Índice de la primera fila cuya celda de la columna tiene el valor dado (como texto); -1 si no hay.
        /// </summary>
        public static int Find(DataGridView grd, string columna, string valor)
        {
            foreach (DataGridViewRow row in grd.Rows)
            {
                object v = row.Cells[columna].Value;
                if (v != null && v.ToString() == valor)
                    return row.Index;
            }
            return -1;
        }

        /// <summary>
        /// Selecciona la fila y la hace actual; con primeraFilaVisible >= 0 restaura además el desplazamiento. Un índice fuera de rango no hace nada.
        /// </summary>
        public static void SelectRow(DataGridView grd, int fila, int primeraFilaVisible = -1)
        {
            if (fila < 0 || fila >= grd.Rows.Count) return;
            grd.ClearSelection();
            grd.Rows[fila].Selected = true;
            foreach (DataGridViewCell cell in grd.Rows[fila].Cells)
                if (cell.Visible)
                {
                    grd.CurrentCell = cell;
                    break;
                }
            if (primeraFilaVisible >= 0 && primeraFilaVisible < grd.Rows.Count)
                grd.FirstDisplayedScrollingRowIndex = primeraFilaVisible;
        }

        /// <summary>
        /// Sin valores en sus celdas; la fila de alta, que toma los valores de fila nueva de sus celdas, cuenta como vacía.
        /// </summary>
        public static bool IsEmptyRow(DataGridViewRow row)
        {
            if (row.IsNewRow)
                return true;
            foreach (DataGridViewCell cell in row.Cells)
                if (cell.Value != null && cell.Value != DBNull.Value && cell.Value.ToString() != "")
                    return false;
            return true;
        }

        /// <summary>
        /// Sin filas con datos (la fila de alta vacía no cuenta).
        /// </summary>
        public static bool EsGrillaVacia(DataGridView grd)
        {
            foreach (DataGridViewRow row in grd.Rows)
                if (!row.IsNewRow && !IsEmptyRow(row))
                    return false;
            return true;
        }
    }
}
