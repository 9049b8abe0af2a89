// Stand-in for Microsoft.Reporting.WinForms.ReportViewer (the report viewer control, not to be had here). It renders no
// report definition: when its LocalReport is refreshed it shows the parameters (name = value) and each data source's rows
// in a read-only grid, in plain WinForms controls.
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.Reporting.WinForms
{
    public class ReportViewer : UserControl
    {
        public ReportViewer()
        {
            LocalReport = new LocalReport(this);
        }

        public LocalReport LocalReport { get; private set; }

        /// <summary>
        /// Back to an empty viewer: a new LocalReport, nothing shown.
        /// </summary>
        public void Reset()
        {
            LocalReport = new LocalReport(this);
            Limpiar();
        }

        private void Limpiar()
        {
            while (Controls.Count > 0)
                Controls[0].Dispose();
        }

        internal void Mostrar(LocalReport reporte)
        {
            Limpiar();
            TableLayoutPanel tabla = new TableLayoutPanel();
            tabla.Dock = DockStyle.Fill;
            tabla.ColumnCount = 1;
            tabla.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));

            StringBuilder parametros = new StringBuilder();
            foreach (ReportParameter p in reporte.Parametros)
                parametros.AppendLine(p.Name + " = " + p.Value);
            if (parametros.Length > 0)
                Agregar(tabla, new Label { AutoSize = true, Text = parametros.ToString() }, new RowStyle(SizeType.AutoSize));

            foreach (ReportDataSource ds in reporte.DataSources)
            {
                Agregar(tabla, new Label { AutoSize = true, Text = ds.Name, Font = new Font(Font, FontStyle.Bold) }, new RowStyle(SizeType.AutoSize));
                DataGridView grd = new DataGridView();
                grd.Dock = DockStyle.Fill;
                grd.ReadOnly = true;
                grd.AllowUserToAddRows = false;
                grd.AllowUserToDeleteRows = false;
                grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                grd.DataSource = ds.Value;
                Agregar(tabla, grd, new RowStyle(SizeType.Percent, 100F / reporte.DataSources.Count));
            }
            Controls.Add(tabla);
        }

        private static void Agregar(TableLayoutPanel tabla, Control c, RowStyle estilo)
        {
            tabla.RowStyles.Add(estilo);
            tabla.Controls.Add(c, 0, tabla.RowCount++);
        }
    }
}
