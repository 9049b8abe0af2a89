using System.ComponentModel;
using System.Windows.Forms;

namespace Once.Data.RuntimeControls
{
    /// <summary>
    /// Grilla de navegación a la izquierda y RuntimeInsert a la derecha sobre la misma tabla: la grilla elige el registro que muestra el insert.
    /// </summary>
    [ToolboxItem(true)]
    public class RuntimeGridInsert : RuntimeControl
    {
        public RuntimeGrid runtimeGrid1;
        public RuntimeInsert runtimeInsert1;
        private SplitContainer splitContainer1;

        public RuntimeGridInsert()
        {
            splitContainer1 = new SplitContainer();
            runtimeGrid1 = new RuntimeGrid();
            runtimeInsert1 = new RuntimeInsert();
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel1;
            runtimeGrid1.Dock = DockStyle.Fill;
            runtimeInsert1.Dock = DockStyle.Fill;
            splitContainer1.Panel1.Controls.Add(runtimeGrid1);
            splitContainer1.Panel2.Controls.Add(runtimeInsert1);
            Controls.Add(splitContainer1);
            splitContainer1.SplitterDistance = 200;
        }

        public override void Open(RuntimeConnection rc, string table)
        {
            Open(rc, table, (string)null);
        }

        /// <summary>
        /// Abre la grilla y el insert; tablaIzquierda (relación uno a muchos) se presenta en el insert como grilla.
        /// Si el control ya fue abierto no hace nada.
        /// </summary>
        public void Open(RuntimeConnection rc, string table, string tablaIzquierda)
        {
            if (Opened)
                return;
            base.Open(rc, table);
            runtimeGrid1.UserID = runtimeInsert1.UserID = UserID;
            runtimeGrid1.ShowContextualConfig = runtimeInsert1.ShowContextualConfig = ShowContextualConfig;
            if (tablaIzquierda == null)
                runtimeInsert1.Open(rc, table);
            else
                runtimeInsert1.Open(rc, table, new string[] { tablaIzquierda });
            // El setter abre la grilla sobre la tabla del insert y enlaza sus eventos
            runtimeInsert1.RuntimeGrid = runtimeGrid1;
        }
    }
}
