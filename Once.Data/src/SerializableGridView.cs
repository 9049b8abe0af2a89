/*
 * Holds the display settings of a DataGridView in a serializable object, with defaults that match
 * a plain grid, and writes them onto a live grid through CopyGridProperties. SetDefaultRuntimeGrid
 * and SetDefaultRuntimeSearch are presets that first apply the same selection-oriented base
 * (SetDefaultNavegacion) and then differ only in column auto-sizing. The presets only change this
 * object, so they must run before CopyGridProperties for the grid to show them. Cell styles are
 * nested objects that are copied field by field onto the grid's own style objects.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Once.Data
{
    /// <summary>
    /// Configuración serializable de un DataGridView del runtime (RuntimeGrid, RuntimeSearch y grillas de detalle
    /// del RuntimeInsert). Los formularios de configuración la editan por enlace a datos.
    /// </summary>
    [Serializable()]
    public class SerializableGridView
    {
        /// <summary>
        /// A new instance has empty colors, a null font and NotSet alignment, so it overrides
        /// nothing on the grid.
        /// </summary>
        [Serializable()]
        public class CellStyle
        {
            public Color BackColor { get; set; }
            public Color ForeColor { get; set; }
            public Font Font { get; set; }
            public DataGridViewContentAlignment Alignment { get; set; } = DataGridViewContentAlignment.NotSet;
        }

        [Serializable()]
        public class RowTemplate
        {
            public int Height { get; set; } = 22;
        }

        public bool AllowUserToResizeRows { get; set; } = true;
        public bool ColumnHeadersVisible { get; set; } = true;
        public bool RowHeadersVisible { get; set; } = true;
        public DataGridViewAutoSizeColumnsMode AutoSizeColumnsMode { get; set; } = DataGridViewAutoSizeColumnsMode.None;
        public DataGridViewCellBorderStyle CellBorderStyle { get; set; } = DataGridViewCellBorderStyle.Single;
        public DataGridViewColumnHeadersHeightSizeMode ColumnHeadersHeightSizeMode { get; set; } = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
        public DataGridViewRowHeadersWidthSizeMode RowHeadersWidthSizeMode { get; set; } = DataGridViewRowHeadersWidthSizeMode.EnableResizing;
        public DataGridViewSelectionMode SelectionMode { get; set; } = DataGridViewSelectionMode.RowHeaderSelect;
        /// <summary>
        /// Unlike the cell-style fonts, a null Font here is skipped when copying, so the grid keeps
        /// its own font.
        /// </summary>
        public Font Font { get; set; } = Control.DefaultFont;
        public CellStyle SerializableRowsDefaultCellStyle { get; set; } = new CellStyle();
        public CellStyle SerializableAlternatingRowsDefaultCellStyle { get; set; } = new CellStyle();
        public RowTemplate SerializableRowTemplate { get; set; } = new RowTemplate();

        /// <summary>
        /// Grilla de navegación del RuntimeGrid: selección por fila y columnas que llenan el ancho.
        /// </summary>
        public void SetDefaultRuntimeGrid()
        {
            SetDefaultNavegacion();
            // The order with the helper does not matter, because SetDefaultNavegacion never
            // touches AutoSizeColumnsMode.
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
        }

        /// <summary>
        /// Grilla de resultados del RuntimeSearch: selección por fila; el ancho de cada columna lo da su configuración.
        /// </summary>
        public void SetDefaultRuntimeSearch()
        {
            SetDefaultNavegacion();
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
        }

        /// <summary>
        /// Changes only these five settings; ColumnHeadersVisible, CellBorderStyle, fonts and the
        /// rest keep whatever values they already had.
        /// </summary>
        private void SetDefaultNavegacion()
        {
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            RowHeadersVisible = false;
            AllowUserToResizeRows = false;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            // Modifies the existing alternating style in place, so its ForeColor, Font and
            // Alignment stay as they were; only every other row gets the WhiteSmoke background.
            SerializableAlternatingRowsDefaultCellStyle.BackColor = Color.WhiteSmoke;
        }

        /// <summary>
        /// Aplica la configuración a la grilla. Colores vacíos y fuentes nulas dejan el valor heredado.
        /// </summary>
        public static void CopyGridProperties(SerializableGridView gv, DataGridView grd)
        {
            grd.AllowUserToResizeRows = gv.AllowUserToResizeRows;
            grd.ColumnHeadersVisible = gv.ColumnHeadersVisible;
            grd.RowHeadersVisible = gv.RowHeadersVisible;
            grd.AutoSizeColumnsMode = gv.AutoSizeColumnsMode;
            grd.CellBorderStyle = gv.CellBorderStyle;
            grd.ColumnHeadersHeightSizeMode = gv.ColumnHeadersHeightSizeMode;
            grd.RowHeadersWidthSizeMode = gv.RowHeadersWidthSizeMode;
            grd.SelectionMode = gv.SelectionMode;
            if (gv.Font != null)
                grd.Font = gv.Font;
            // Writes into the grid's existing style objects instead of replacing them, so other
            // properties of those styles are untouched.
            CopyCellStyle(gv.SerializableRowsDefaultCellStyle, grd.RowsDefaultCellStyle);
            CopyCellStyle(gv.SerializableAlternatingRowsDefaultCellStyle, grd.AlternatingRowsDefaultCellStyle);
            grd.RowTemplate.Height = gv.SerializableRowTemplate.Height;
        }

        /// <summary>
        /// Copies all four values without checks; a null src throws here, and an empty color or
        /// null font is copied as is.
        /// </summary>
        private static void CopyCellStyle(CellStyle src, DataGridViewCellStyle tgt)
        {
            tgt.BackColor = src.BackColor;
            tgt.ForeColor = src.ForeColor;
            tgt.Font = src.Font;
            tgt.Alignment = src.Alignment;
        }
    }
}
