using System;
using System.Data;
using System.Windows.Forms;
using Once.Lib;

namespace SelvoLix.Listados
{
    /// <summary>
    /// Filtros propios de los listados de ventas: un solo panel (fechas desde/hasta, usuario y
    /// categoría) que Reportes aloja y que cada Set* ajusta al listado elegido. "&lt;TODOS&gt;" en
    /// los combos es el valor que GetVentas y GetVentas_Categorias toman como sin filtro.
    /// </summary>
    public class PanelesPersonalizados
    {
        public FlowLayoutPanel pnlListadosPersonalizadosVentas = new FlowLayoutPanel();
        public DateTimePicker dtpDesde = new DateTimePicker();
        public DateTimePicker dtpHasta = new DateTimePicker();
        public ComboBox cmbUsuario = new ComboBox();
        public ComboBox cmbCategoria = new ComboBox();
        private Label lblCategoria;

        public PanelesPersonalizados()
        {
            pnlListadosPersonalizadosVentas.BackColor = System.Drawing.Color.Transparent;
            pnlListadosPersonalizadosVentas.WrapContents = false;
            dtpDesde.Value = DateTime.Now.Date;
            dtpHasta.Value = DateTime.Now.Date.AddDays(1).AddMinutes(-1);
            cmbUsuario.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCategoria.DropDownStyle = ComboBoxStyle.DropDownList;

            AddControl(NewLabel("Desde"), dtpDesde);
            AddControl(NewLabel("Hasta"), dtpHasta);
            AddControl(NewLabel("Usuario"), cmbUsuario);
            lblCategoria = NewLabel("Categoría");
            AddControl(lblCategoria, cmbCategoria);
        }

        public void SetVentas()
        {
            SetPanel(DateTimePickerFormat.Short, false);
        }

        /// <summary>
        /// Las ventas por horas filtran con la hora de cada fecha, así que las fechas la muestran.
        /// </summary>
        public void SetVentasHoras()
        {
            SetPanel(DateTimePickerFormat.Custom, false);
        }

        public void SetVentas_Categorias()
        {
            SetPanel(DateTimePickerFormat.Short, true);
        }

        private void SetPanel(DateTimePickerFormat formato, bool conCategoria)
        {
            dtpDesde.Format = dtpHasta.Format = formato;
            dtpDesde.CustomFormat = dtpHasta.CustomFormat = Common.GetDateTimeShortCustomFormatForDateTimePicker();
            dtpDesde.Width = dtpHasta.Width = formato == DateTimePickerFormat.Custom ? 130 : 95;
            lblCategoria.Visible = cmbCategoria.Visible = conCategoria;

            // Los usuarios y categorías se leen cada vez, por si cambiaron desde la última.
            Llenar(cmbUsuario, "Usuarios");
            if (conCategoria)
                Llenar(cmbCategoria, "ProductosCategorias");
        }

        private static void Llenar(ComboBox cmb, string tabla)
        {
            string elegido = cmb.Text;
            cmb.Items.Clear();
            cmb.Items.Add("<TODOS>");
            foreach (DataRow dr in Logica.Lg.rc.Tables[tabla].Select("", "Nombre").Rows)
                cmb.Items.Add(dr["Nombre"].ToString());
            int i = cmb.Items.IndexOf(elegido);
            cmb.SelectedIndex = i == -1 ? 0 : i;
        }

        private static Label NewLabel(string texto)
        {
            Label lbl = new Label();
            lbl.Text = texto;
            lbl.AutoSize = true;
            lbl.Margin = new Padding(6, 7, 0, 0);
            return lbl;
        }

        private void AddControl(Label lbl, Control c)
        {
            pnlListadosPersonalizadosVentas.Controls.Add(lbl);
            pnlListadosPersonalizadosVentas.Controls.Add(c);
        }
    }
}
