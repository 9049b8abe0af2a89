using System;
using System.Drawing;
using System.Windows.Forms;
using Once.Lib;

namespace Once.Data
{
    /// <summary>
    /// Presentación de una tabla relacionada dentro del RuntimeInsert: cómo se muestra (Mode), su panel y su grilla.
    /// </summary>
    [Serializable()]
    public class TablePresentation
    {
        public string Table { get; set; }
        public RelationshipTypes RelType { get; set; }
        public RuntimeInsertConfig.TablePresentationType Mode { get; set; }
        public SerializableTableLayout TableLayout { get; set; } = new SerializableTableLayout();
        public SerializableGridView GridView { get; set; } = new SerializableGridView();
        /// <summary>
        /// Campo con la ruta de los archivos cuando la tabla se presenta como RuntimeFilesPanel.
        /// </summary>
        public string PathField { get; set; } = "";

        // Estilo del panel de la tabla (TableLayout)
        public bool AutoScroll { get { return TableLayout.AutoScroll; } set { TableLayout.AutoScroll = value; } }
        public Color BackColor { get { return TableLayout.BackColor; } set { TableLayout.BackColor = value; } }
        public TableLayoutPanelCellBorderStyle CellBorderStyle { get { return TableLayout.CellBorderStyle; } set { TableLayout.CellBorderStyle = value; } }
        public int ColumnCount { get { return TableLayout.ColumnCount; } set { TableLayout.ColumnCount = value; } }
        public Degrade Degrade { get { return TableLayout.Degrade; } set { TableLayout.Degrade = value; } }

        public TablePresentation(string table, RelationshipTypes relType)
        {
            Table = table;
            RelType = relType;
        }
    }
}
