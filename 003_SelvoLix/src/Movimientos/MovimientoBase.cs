using System;
using System.Data;
using System.Windows.Forms;
using Once.Config;
using Once.Lib;
using Once.LogicaGlobal.Template;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Movimientos
{
    /// <summary>
    /// Base de los módulos de frmMovimientos: arriba el cliente o proveedor, en el medio los
    /// productos (solo ventas y compras) y abajo comprobante, tipo de pago, pago y el botón que
    /// registra. Cada módulo registra con su método de Once.LogicaGlobal en Registrar.
    /// </summary>
    public abstract class MovimientoBase : AddPanel
    {
        protected ComboBox cmbEntidad = new ComboBox();
        protected Label lblInfo = new Label();
        protected ComboBox cmbProducto;
        protected TextBox txtCantidad;
        protected DataGridView grd;
        protected ComboBox cmbComprobante = new ComboBox();
        protected ComboBox cmbTipoPago = new ComboBox();
        protected TextBox txtPago = new TextBox();
        private readonly string tablaEntidad;
        private readonly string primerItem;

        /// <param name="primerItem">Ítem sin entidad al principio del combo (p. ej. consumidor final), o null.</param>
        protected MovimientoBase(string etiqueta, string tablaEntidad, string primerItem, bool conProductos)
        {
            this.tablaEntidad = tablaEntidad;
            this.primerItem = primerItem;
            SuspendLayout();
            BackColor = System.Drawing.Color.White;

            FlowLayoutPanel arriba = NewFlow(DockStyle.Top);
            cmbEntidad.Width = 300;
            cmbEntidad.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbEntidad.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbEntidad.SelectedIndexChanged += delegate { lblInfo.Text = IDEntidad == null ? "" : GetInfo(int.Parse(IDEntidad.ToString())); };
            lblInfo.AutoSize = true;
            Agregar(arriba, NewLabel(etiqueta), cmbEntidad, lblInfo);

            FlowLayoutPanel abajo = NewFlow(DockStyle.Bottom);
            Button btnRegistrar = new Button();
            btnRegistrar.Text = "Registrar";
            btnRegistrar.Click += btnRegistrar_Click;
            cmbComprobante.DropDownStyle = cmbTipoPago.DropDownStyle = ComboBoxStyle.DropDownList;
            txtPago.KeyPress += Key.JustDecimal_KeyPress;
            Agregar(abajo, NewLabel("Comprobante"), cmbComprobante, NewLabel("Tipo de pago"), cmbTipoPago, NewLabel("Pago"), txtPago, btnRegistrar);

            if (conProductos)
            {
                grd = new DataGridView();
                grd.Dock = DockStyle.Fill;
                grd.BackgroundColor = System.Drawing.Color.White;
                grd.RowsRemoved += delegate { txtPago.Text = GetTotal().ToString("f2"); };
                Controls.Add(grd);

                FlowLayoutPanel productos = NewFlow(DockStyle.Top);
                cmbProducto = new ComboBox();
                cmbProducto.Width = 300;
                txtCantidad = new TextBox();
                txtCantidad.Text = "1";
                txtCantidad.KeyPress += Key.JustDecimal_KeyPress;
                Button btnAgregar = new Button();
                btnAgregar.Text = "Agregar";
                btnAgregar.Click += btnAgregar_Click;
                Agregar(productos, NewLabel("Producto"), cmbProducto, NewLabel("Cantidad"), txtCantidad, btnAgregar);
                Controls.Add(productos);
            }
            Controls.Add(arriba);
            Controls.Add(abajo);
            ResumeLayout();
        }

        public override void Inicializar()
        {
            base.Inicializar();
            cmbEntidad.Items.Clear();
            if (primerItem != null)
                cmbEntidad.Items.Add(new ComboList.ComboBoxItem(null, primerItem));
            foreach (DataRow dr in LG.Lg.rc.Tables[tablaEntidad].Select("", "Nombre").Rows)
                cmbEntidad.Items.Add(new ComboList.ComboBoxItem(dr["ID"], dr["Nombre"].ToString()));
            if (cmbEntidad.Items.Count > 0)
                cmbEntidad.SelectedIndex = 0;

            LG.Lg.rc.Tables["ListaTiposComprobantes"].FillCombo(cmbComprobante);
            cmbComprobante.SelectedValue = ComprobanteDefecto;
            LG.Lg.rc.Tables["ListaTiposPagos"].FillCombo(cmbTipoPago);
            cmbTipoPago.SelectedValue = Config.Cfg.Finanzas.TipoPagoDefecto;
            // Un valor por defecto que ya no existe deja el primero de la lista.
            foreach (ComboBox cmb in new[] { cmbComprobante, cmbTipoPago })
                if (cmb.SelectedIndex == -1 && cmb.Items.Count > 0)
                    cmb.SelectedIndex = 0;
            if (grd != null)
            {
                LG.Lg.rc.Tables["Productos"].FillCombo(cmbProducto);
                LG.Lg.Finanzas.SetFormatoGrillaVentasCompras(grd);
            }
        }

        protected virtual int ComprobanteDefecto { get { return Config.Cfg.Finanzas.IDTipoComprobanteDefecto; } }

        /// <summary>
        /// ID de la entidad elegida; null para el primer ítem o sin elección.
        /// </summary>
        protected object IDEntidad
        {
            get { return cmbEntidad.SelectedItem == null ? null : ((ComboList.ComboBoxItem)cmbEntidad.SelectedItem).ItemData; }
        }

        /// <summary>
        /// Elige la entidad por su ID; null elige el primer ítem. Inicializa el módulo si aún no
        /// se mostró, porque se llama antes de que el formulario lo muestre.
        /// </summary>
        protected void SelectEntidad(object id)
        {
            if (!Inicializado)
                Inicializar();
            cmbEntidad.SelectedIndex = id == null ? (primerItem == null ? -1 : 0) : ComboList.IndexByItemData(id, cmbEntidad);
        }

        /// <summary>
        /// Texto junto a la entidad elegida (p. ej. su deuda).
        /// </summary>
        protected virtual string GetInfo(int idEntidad)
        {
            return "";
        }

        protected virtual void AgregarProducto(int idProducto, string nombre, decimal cantidad)
        {
        }

        protected abstract bool Registrar(decimal total, decimal pago);

        protected decimal GetTotal()
        {
            decimal total = 0;
            foreach (DataGridViewRow r in grd.Rows)
                total += decimal.Parse(r.Cells["subtotal"].Value.ToString());
            return total;
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            decimal cantidad;
            if (cmbProducto.SelectedValue == null || !decimal.TryParse(txtCantidad.Text, out cantidad) || cantidad <= 0)
            {
                DisplayMessages.Informacion(Properties.Resources.g_SeleccionarRegistro);
                return;
            }
            AgregarProducto(int.Parse(cmbProducto.SelectedValue.ToString()), cmbProducto.Text, cantidad);
            txtPago.Text = GetTotal().ToString("f2");
        }

        private void btnRegistrar_Click(object sender, EventArgs e)
        {
            decimal pago;
            if (!decimal.TryParse(txtPago.Text, out pago) || cmbTipoPago.SelectedValue == null || (grd != null && grd.Rows.Count == 0))
            {
                DisplayMessages.Informacion(Properties.Resources.g_SeleccionarRegistro);
                return;
            }
            Cursor.Current = Cursors.WaitCursor;
            bool registrado = Registrar(grd == null ? 0 : GetTotal(), pago);
            Cursor.Current = Cursors.Default;
            if (!registrado)
                return;

            if (grd != null)
                grd.Rows.Clear();
            txtPago.Text = "";
            lblInfo.Text = IDEntidad == null ? "" : GetInfo(int.Parse(IDEntidad.ToString()));
            if (regABM != null)
                regABM(this);
        }

        private static FlowLayoutPanel NewFlow(DockStyle dock)
        {
            FlowLayoutPanel flow = new FlowLayoutPanel();
            flow.Dock = dock;
            flow.Height = 34;
            flow.WrapContents = false;
            return flow;
        }

        private static Label NewLabel(string texto)
        {
            Label lbl = new Label();
            lbl.Text = texto;
            lbl.AutoSize = true;
            lbl.Margin = new Padding(6, 7, 0, 0);
            return lbl;
        }

        private static void Agregar(FlowLayoutPanel flow, params Control[] controles)
        {
            flow.Controls.AddRange(controles);
        }
    }
}
