/*
 * Builds a one-row entry strip for a temporary consumption and saves it when the button is
 * clicked. The constructor lays out labels and inputs in a non-wrapping flow panel, restricts what
 * the two text boxes accept and ties the day-count box to the daily checkbox. btnSave_Click checks
 * the product, inserts a supply record dated on the start date, then its temporary row keyed by
 * the new supply id, then a row in the parent's local table. The save casts Parent to
 * Planificadas, so the control must sit directly inside one.
 */
using System;
using System.Windows.Forms;
using SelvoLix.Properties;

namespace SelvoLix.Clinica
{
    /// <summary>
    /// Ingreso de un consumo temporal: "Consumo de [producto] [cantidad] por día durante [n] días,
    /// inicio [fecha]". Guarda el suministro como dado en la fecha de inicio y su fila de
    /// SuministroTemporal (ConsumoDia = cantidad, CadenciaDia = días; sin días si es diario).
    /// </summary>
    public class PlanificadasTemporalConsumo : UserControl
    {
        /// <summary>
        /// Public so the owner can fill it; its SelectedValue is parsed as the Int32 product id on
        /// save, and its Text is checked against the product descriptors.
        /// </summary>
        public ComboBox cmbProducto = new ComboBox();
        private TextBox txtConsumo = new TextBox();
        private TextBox txtDias = new TextBox();
        private CheckBox chkDiario = new CheckBox();
        private DateTimePicker dtpInicio = new DateTimePicker();
        private Button btnSave = new Button();

        public PlanificadasTemporalConsumo()
        {
            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.Dock = DockStyle.Fill;
            flow.WrapContents = false;
            cmbProducto.Width = 250;
            // The chained assignment gives both short numeric boxes the same width of 50.
            txtConsumo.Width = txtDias.Width = 50;
            dtpInicio.Format = DateTimePickerFormat.Short;
            dtpInicio.Width = 95;
            chkDiario.Text = Resources.planificadasTemporalConsumo_chk;
            chkDiario.AutoSize = true;
            btnSave.Image = Resources.EnterHS;
            btnSave.Size = new System.Drawing.Size(36, 23);
            foreach (Control c in new Control[] { NewLabel("Consumo de"), cmbProducto, txtConsumo, NewLabel("por día durante"), txtDias, NewLabel("días"), chkDiario, NewLabel("Inicio:"), dtpInicio, btnSave })
                flow.Controls.Add(c);
            Controls.Add(flow);
            BackColor = System.Drawing.Color.Transparent;
            Size = new System.Drawing.Size(900, 40);

            // The key filters limit typing only; on save both texts are passed on as they stand,
            // so an empty box still reaches the insert calls.
            txtConsumo.KeyPress += Once.Lib.Key.JustDecimal_KeyPress;
            txtDias.KeyPress += Once.Lib.Key.JustInteger_KeyPress;
            // Checking the daily box disables the day count, and btnSave_Click then sends null
            // instead of the days text.
            chkDiario.CheckedChanged += delegate { txtDias.Enabled = !chkDiario.Checked; };
            btnSave.Click += btnSave_Click;
        }

        /// <summary>
        /// Declared with new, so it hides Control.Focus only when called through this type, and
        /// moves focus to the product combo.
        /// </summary>
        public new void Focus()
        {
            cmbProducto.Focus();
        }

        private static Label NewLabel(string texto)
        {
            Label lbl = new Label();
            lbl.Text = texto;
            lbl.AutoSize = true;
            // The 7-pixel top margin lowers each label so its text sits level with the
            // neighbouring inputs in the flow panel.
            lbl.Margin = new Padding(3, 7, 0, 0);
            return lbl;
        }

        /// <summary>
        /// Order matters: the supply insert returns the id that the temporary row and the local
        /// grid row both need, so the three calls cannot be reordered.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Como en los otros modos, el texto debe ser el de un producto existente.
            if (cmbProducto.SelectedValue == null || !Logica.Lg.rc.Tables["Productos"].ExistsDescriptor(cmbProducto.Text))
            {
                // A product is rejected when nothing is selected or the typed text is not an
                // existing descriptor; the message is shown and focus returns to the combo without
                // saving anything.
                Once.Lib.DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.planificadasActualProxima_label1);
                cmbProducto.Focus();
                return;
            }
            // Throws InvalidCastException if the control has been placed in any other container.
            Planificadas planificadas = (Planificadas)Parent;
            int idProd = int.Parse(cmbProducto.SelectedValue.ToString());
            // Date drops the time part, so the same midnight value is stored as the start and as
            // both supply dates.
            DateTime inicio = dtpInicio.Value.Date;
            var lg = Once.LogicaGlobal.LogicaGlobal.Lg;

            // The start date is passed twice, once for each date parameter the call takes.
            object idSuministro = lg.Clinica.InsertMascotasSuministro(lg.Usuarios.ID, planificadas.GetTablaEntidad().Id, idProd, inicio, inicio);
            // The returned id is an object, so it is round-tripped through ToString and int.Parse;
            // the days argument is null in daily mode, otherwise the typed text.
            lg.Clinica.InsertMascotasSuministroTemporal(int.Parse(idSuministro.ToString()), chkDiario.Checked ? null : txtDias.Text, txtConsumo.Text, inicio);
            // The category name shown in the grid comes from the product's joined
            // ProductosCategorias row, looked up by the same idProd.
            planificadas.InsertTablaLocal(idSuministro, cmbProducto.Text, Logica.Lg.rc.Tables["Productos"].FindJoin(idProd)["ProductosCategorias.Nombre"].ToString(), inicio, inicio);

            // Returning focus to the combo and clearing the grid selection leaves the strip ready
            // for the next entry; regABM is only invoked when a handler is set.
            cmbProducto.Select();
            planificadas.grd.ClearSelection();
            if (planificadas.regABM != null)
                planificadas.regABM(this);
        }
    }
}
