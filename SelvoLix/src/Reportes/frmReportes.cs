using System.Drawing;
using System.Windows.Forms;

namespace SelvoLix.Reportes
{
    /// <summary>
    /// Ventana de un reporte: el visor ocupa toda la ventana; quien la abre carga reportViewer1.LocalReport.
    /// </summary>
    public class frmReportes : Form
    {
        public Microsoft.Reporting.WinForms.ReportViewer reportViewer1;

        public frmReportes()
        {
            this.reportViewer1 = new Microsoft.Reporting.WinForms.ReportViewer();
            this.reportViewer1.Dock = DockStyle.Fill;
            this.Controls.Add(this.reportViewer1);
            this.ClientSize = new Size(800, 600);
            this.Text = "Reporte";
        }
    }
}
