/*
 * Drives every movement module through one screen. The constructor picks one of two layouts from
 * conProductos. Inicializar and UpdateUI fill the combos. Choosing an entity refreshes its info
 * and, in cobros and pagos, the grid of debts. In ventas and compras, product rows are added
 * through the AgregarProducto hook, and each change to the grid or the percentage recomputes the
 * total proposed as pago. btnRegistrar_Click validates, asks the module to Registrar, then clears
 * the screen and calls Registrado. Subclasses supply the entity list and the registration, and may
 * override the other virtual hooks.
 */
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
    /// Base de los módulos de frmMovimientos: arriba el cliente o proveedor, debajo el producto con
    /// su cantidad, unidad y precio (solo ventas y compras), la grilla (productos agregados, o las
    /// ventas o compras que se deben) y abajo el descuento o recargo, el comprobante, el tipo de
    /// pago, el pago y el botón que registra. Cada módulo registra con su método de
    /// Once.LogicaGlobal en Registrar.
    /// </summary>
    public abstract class MovimientoBase : AddPanel
    {
        private System.ComponentModel.IContainer components = null;
        protected Label lblEntidad;
        protected ComboBox cmbEntidad;
        protected Label lblInfo;
        private Label lblProducto;
        protected ComboBox cmbProducto;
        private Label lblCantidad;
        protected TextBox txtCantidad;
        protected Label lblUnidad;
        protected Label lblPrecio;
        protected TextBox txtPrecio;
        private Button btnAgregar;
        protected DataGridView grd;
        private Label lblDescuentoRecargo;
        protected TextBox txtDescuentoRecargo;
        protected Label lblTotal;
        protected CheckBox chkElegido;
        private Label lblComprobante;
        protected ComboBox cmbComprobante;
        protected TextBox txtComprobante;
        private Label lblTipoPago;
        protected ComboBox cmbTipoPago;
        private Label lblPago;
        protected TextBox txtPago;
        private Button btnRegistrar;
        /// <summary>
        /// Text of the entity-less first item of cmbEntidad. When null, the combo holds only real
        /// entities.
        /// </summary>
        private readonly string primerItem;
        /// <summary>
        /// Fixed at construction. It decides the layout and which branch every handler takes.
        /// </summary>
        private readonly bool conProductos;
        /// <summary>
        /// True only inside CargarEntidades, so that the SelectedIndexChanged events raised by
        /// refilling the combo are ignored.
        /// </summary>
        private bool cargandoEntidades;

        /// <param name="primerItem">Ítem sin entidad al principio del combo (p. ej. consumidor final), o null.</param>
        /// <param name="conProductos">Ventas y compras cargan productos; los cobros y pagos muestran en la grilla lo que se debe.</param>
        protected MovimientoBase(string etiqueta, string primerItem, bool conProductos)
        {
            // Must run first: every line below touches controls created here.
            InitializeComponent();
            this.primerItem = primerItem;
            this.conProductos = conProductos;
            lblEntidad.Text = etiqueta;
            foreach (Control c in new Control[] { lblProducto, cmbProducto, lblCantidad, txtCantidad, lblUnidad, lblPrecio, txtPrecio, btnAgregar,
                lblDescuentoRecargo, txtDescuentoRecargo, lblTotal })
                c.Visible = conProductos;
            chkElegido.Visible = !conProductos;
            // Example with the designer values: grd.Top 62 and cmbProducto.Top 35 give a height of
            // 275 + 27 = 302 and a top of 35, so the bottom edge stays put.
            if (!conProductos)
            {
                // Sin la fila de productos la grilla sube a ocupar su lugar.
                grd.Height += grd.Top - cmbProducto.Top;
                grd.Top = cmbProducto.Top;
            }
        }

        #region Metodos Base
        /// <summary>
        /// Order matters: the price list is set before the product combo is filled, so
        /// cmbProducto_SelectedIndexChanged finds lblPrecio.Tag set. The entities load before the
        /// comprobante and payment combos.
        /// </summary>
        public override void Inicializar()
        {
            base.Inicializar();
            if (conProductos)
            {
                // Starts on the first price list. Compras later renames only the caption.
                LG.Lg.Finanzas.CambiarPrecio(lblPrecio, LG.FinanzasClass.PreciosProductos.Precio1);
                LG.Lg.rc.Tables["Productos"].FillCombo(cmbProducto);
                LG.Lg.Finanzas.SetFormatoGrillaVentasCompras(grd);
            }
            // This may raise the entity-change path, which in cobros and pagos loads debts and
            // proposes the pago.
            CargarEntidades();
            LG.Lg.rc.Tables["ListaTiposComprobantes"].FillCombo(cmbComprobante);
            cmbComprobante.SelectedValue = ComprobanteDefecto;
            LG.Lg.rc.Tables["ListaTiposPagos"].FillCombo(cmbTipoPago);
            cmbTipoPago.SelectedValue = Config.Cfg.Finanzas.TipoPagoDefecto;
            // Un valor por defecto que ya no existe deja el primero de la lista.
            foreach (ComboBox cmb in new[] { cmbComprobante, cmbTipoPago })
                if (cmb.SelectedIndex == -1 && cmb.Items.Count > 0)
                    cmb.SelectedIndex = 0;
            Key.SetTabToEnter(this);
            Key.SetEscToClose(this.FindForm());
        }

        /// <summary>
        /// Al volver al módulo se releen las listas: otro módulo pudo agregar productos, ventas o pagos.
        /// </summary>
        public override void UpdateUI()
        {
            // The comprobante and payment selections are left as the user set them. Only entities
            // and products reload.
            base.UpdateUI();
            CargarEntidades();
            if (conProductos)
            {
                // The chosen product is saved before the refill so it can be chosen again.
                object idProducto = cmbProducto.SelectedValue;
                LG.Lg.rc.Tables["Productos"].FillCombo(cmbProducto);
                // With no product chosen before, the combo keeps whatever the refill left.
                if (idProducto != null)
                    cmbProducto.SelectedValue = idProducto;
            }
        }
        #endregion

        #region Para los módulos
        /// <summary>
        /// Read once in Inicializar. Compras overrides it.
        /// </summary>
        protected virtual int ComprobanteDefecto { get { return Config.Cfg.Finanzas.IDTipoComprobanteDefecto; } }

        /// <summary>
        /// ID y Nombre de las entidades que se ofrecen en el combo.
        /// </summary>
        protected abstract DataTable GetEntidades();

        /// <summary>
        /// Texto junto a la entidad elegida (p. ej. su deuda).
        /// </summary>
        protected virtual string GetInfo(int idEntidad)
        {
            // An empty string leaves lblInfo blank.
            return "";
        }

        /// <summary>
        /// Se llama al cambiar la entidad elegida.
        /// </summary>
        protected virtual void EntidadCambiada()
        {
        }

        /// <summary>
        /// Precio que se propone para el producto en esa unidad (GetUnidadProductoPrecioYCosto).
        /// </summary>
        protected virtual decimal GetPrecio(LG.FinanzasClass.ProductoPrecioUnidad p)
        {
            // Compras returns p.costo instead.
            return p.precio;
        }

        /// <summary>
        /// Agrega la fila del producto a la grilla; false si no se agregó.
        /// </summary>
        protected virtual bool AgregarProducto(int idProducto, string nombre, decimal cantidad, string unidad, decimal precio)
        {
            // The default adds nothing and returns false, so the total is not recomputed.
            return false;
        }

        /// <summary>
        /// Lo que se debe de la entidad, que se muestra en la grilla de cobros y pagos.
        /// </summary>
        protected virtual DataTable GetDeudas(int idEntidad)
        {
            // A null result leaves the grid empty. A table must have columns ID, Total, Pagado and
            // Saldo, because CargarDeudas and ActualizarTotal read them by name.
            return null;
        }

        /// <summary>
        /// Controles propios del módulo antes de registrar (el mensaje lo muestra el módulo).
        /// </summary>
        protected virtual bool Validar(decimal total, decimal pago)
        {
            // Returning false cancels registration silently: the module shows its own message.
            return true;
        }

        /// <summary>
        /// Gets the descuentoRecargo as an amount, not a percentage. In cobros and pagos subTotal,
        /// descuentoRecargo and total are all 0 and only pago counts. Return true only if saved, so
        /// the screen is cleared.
        /// </summary>
        protected abstract bool Registrar(decimal subTotal, decimal descuentoRecargo, decimal total, decimal pago);

        /// <summary>
        /// Se llama después de registrar y limpiar la pantalla.
        /// </summary>
        protected virtual void Registrado()
        {
        }

        /// <summary>
        /// ID de la entidad elegida; null para el primer ítem o sin elección.
        /// </summary>
        protected object IDEntidad
        {
            // The first item's ItemData is null, so "first item" and "no selection" both read as
            // null. Callers parse the ID with int.Parse(ToString()).
            get { return cmbEntidad.SelectedItem == null ? null : ((ComboList.ComboBoxItem)cmbEntidad.SelectedItem).ItemData; }
        }

        /// <summary>
        /// Elige la entidad por su ID; null elige el primer ítem. Inicializa el módulo si aún no
        /// se mostró, porque se llama antes de que el formulario lo muestre.
        /// </summary>
        protected void SelectEntidad(object id)
        {
            // Lets callers choose an entity on a module that has not been shown yet, so the combo
            // is filled before the lookup.
            if (!Inicializado)
                Inicializar();
            // Example: id null with a primerItem gives 0; id null without one gives -1 (nothing
            // chosen). Otherwise the index is the one the lookup returns for that ID.
            cmbEntidad.SelectedIndex = id == null ? (primerItem == null ? -1 : 0) : ComboList.IndexByItemData(id, cmbEntidad);
        }

        /// <summary>
        /// Subtotal de los productos de la grilla, sin descuento ni recargo.
        /// </summary>
        protected decimal GetSubTotal()
        {
            // A percentage of 0 yields the plain sum of the rows.
            return LG.Lg.Finanzas.CalcularTotalGeneralGrillaVentasCompras(grd, 0, false);
        }

        /// <summary>
        /// Total de la grilla con el porcentaje de descuento (negativo) o recargo (positivo).
        /// </summary>
        protected decimal GetTotal()
        {
            decimal porcentaje;
            // A failed parse (empty box, or a lone "-" while typing) leaves porcentaje at 0, so
            // the total equals the subtotal.
            decimal.TryParse(txtDescuentoRecargo.Text, out porcentaje);
            return LG.Lg.Finanzas.CalcularTotalGeneralGrillaVentasCompras(grd, porcentaje, false);
        }
        #endregion

        /// <summary>
        /// Llena el combo de entidades y deja elegida la que estaba, si sigue en la lista (sin
        /// avisar un cambio), o la primera.
        /// </summary>
        private void CargarEntidades()
        {
            // Both are read before Items.Clear, which drops the current selection.
            bool habia = cmbEntidad.SelectedItem != null;
            object id = IDEntidad;
            cargandoEntidades = true;
            cmbEntidad.Items.Clear();
            if (primerItem != null)
                cmbEntidad.Items.Add(new ComboList.ComboBoxItem(null, primerItem));
            foreach (DataRow dr in GetEntidades().Rows)
                cmbEntidad.Items.Add(new ComboList.ComboBoxItem(dr["ID"], dr["Nombre"].ToString()));
            // Math.Max picks the found index, or else 0 when the list has items. Example: ID found
            // at 3 gives 3; a lookup of -1 gives 0; an empty list gives -1. With a primerItem, a
            // previous null ID lands on index 0, the first item.
            cmbEntidad.SelectedIndex = Math.Max(id == null ? -1 : ComboList.IndexByItemData(id, cmbEntidad), cmbEntidad.Items.Count > 0 ? 0 : -1);
            cargandoEntidades = false;
            // The same entity still chosen only refreshes its data, without EntidadCambiada.
            // Anything else runs the full change path by hand, because the events raised during
            // the refill were suppressed.
            if (habia && object.Equals(id, IDEntidad))
                RefrescarEntidad();
            else
                cmbEntidad_SelectedIndexChanged(cmbEntidad, EventArgs.Empty);
        }

        /// <summary>
        /// Info de la entidad y, en cobros y pagos, lo que debe.
        /// </summary>
        private void RefrescarEntidad()
        {
            // The first item or no selection clears the label instead of calling GetInfo.
            lblInfo.Text = IDEntidad == null ? "" : GetInfo(int.Parse(IDEntidad.ToString()));
            // Only cobros and pagos reload debts here. In ventas and compras the product grid is
            // left untouched.
            if (!conProductos)
            {
                CargarDeudas();
                ActualizarTotal();
            }
        }

        private void CargarDeudas()
        {
            // Rebinding also removes the old rows, which raises grd_RowsRemoved.
            grd.DataSource = IDEntidad == null ? null : GetDeudas(int.Parse(IDEntidad.ToString()));
            if (grd.DataSource == null)
                return;
            // The ID column stays bound but hidden, so a subclass can still read it from
            // grd.CurrentRow.
            grd.Columns["ID"].Visible = false;
            foreach (string columna in new[] { "Total", "Pagado", "Saldo" })
            {
                grd.Columns[columna].DefaultCellStyle.Format = "f2";
                grd.Columns[columna].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
            }
        }

        /// <summary>
        /// Propone en Pago el total: el de la grilla en ventas y compras (salvo que la
        /// configuración exija escribirlo), o la deuda de la entidad en cobros y pagos.
        /// </summary>
        private void ActualizarTotal()
        {
            // Example: products summing 200.00 with "-10" in the box show the total that
            // CalcularTotalGeneralGrillaVentasCompras returns for -10 and put the same text in
            // txtPago, unless ExigirPagoEnVentasOCompras leaves it empty so the user must type it.
            if (conProductos)
            {
                decimal total = GetTotal();
                lblTotal.Text = "Total: " + total.ToString("f2");
                txtPago.Text = Config.Cfg.Finanzas.ExigirPagoEnVentasOCompras ? "" : total.ToString("f2");
            }
            else
            {
                // Sums Saldo over every row, whatever row is selected. Example: saldos 50.00 and
                // 25.50 propose 75.50.
                decimal deuda = 0;
                if (grd.DataSource != null)
                    foreach (DataRow dr in ((DataTable)grd.DataSource).Rows)
                        deuda += decimal.Parse(dr["Saldo"].ToString());
                txtPago.Text = deuda.ToString("f2");
            }
        }

        #region Eventos
        private void cmbEntidad_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Ignores the events that CargarEntidades raises while refilling. CargarEntidades runs
            // the change path itself afterwards.
            if (cargandoEntidades)
                return;
            // EntidadCambiada runs first so the module can reset its own state before the info and
            // debts load for the new entity.
            EntidadCambiada();
            RefrescarEntidad();
        }

        /// <summary>
        /// El producto elegido toma su unidad principal y el precio de la lista que muestra lblPrecio.
        /// </summary>
        protected void cmbProducto_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips events raised while the combo is empty or before Inicializar has set the price
            // list in lblPrecio.Tag.
            if (cmbProducto.SelectedValue == null || lblPrecio.Tag == null)
                return;
            LG.FinanzasClass.ProductoPrecioUnidad p = LG.Lg.Finanzas.GetUnidadProductoPrecioYCosto(int.Parse(cmbProducto.SelectedValue.ToString()), "",
                (LG.FinanzasClass.PreciosProductos)lblPrecio.Tag);
            lblUnidad.Text = p.unidad;
            // The precio goes through GetPrecio, so each module decides between price and cost.
            txtPrecio.Text = GetPrecio(p).ToString("f2");
        }

        /// <summary>
        /// Un producto de unidad compuesta (p. ej. caja/u) pasa a la otra unidad, con su precio.
        /// </summary>
        private void lblUnidad_Click(object sender, EventArgs e)
        {
            if (cmbProducto.SelectedValue == null)
                return;
            // Passes the unit now shown so the call can answer with the other unit of the product.
            LG.FinanzasClass.ProductoPrecioUnidad p = LG.Lg.Finanzas.GetUnidadProductoPrecioYCosto(int.Parse(cmbProducto.SelectedValue.ToString()), lblUnidad.Text,
                (LG.FinanzasClass.PreciosProductos)lblPrecio.Tag);
            lblUnidad.Text = p.unidad;
            txtPrecio.Text = GetPrecio(p).ToString("f2");
        }

        private void btnAgregar_Click(object sender, EventArgs e)
        {
            decimal cantidad, precio;
            if (cmbProducto.SelectedValue == null)
            {
                DisplayMessages.Informacion(Properties.Resources.g_SeleccionarRegistro);
                cmbProducto.Focus();
                return;
            }
            // The quantity must parse and be above zero. The price only has to parse, so 0 is
            // accepted.
            if (!decimal.TryParse(txtCantidad.Text, out cantidad) || cantidad <= 0)
            {
                DisplayMessages.Informacion(Properties.Resources.err_ValorCampo + lblCantidad.Text);
                txtCantidad.Focus();
                return;
            }
            if (!decimal.TryParse(txtPrecio.Text, out precio))
            {
                DisplayMessages.Informacion(Properties.Resources.err_ValorCampo + lblPrecio.Text);
                txtPrecio.Focus();
                return;
            }
            // The combo's text becomes the row's name. The total is recomputed only when the
            // module reports the row was added.
            if (AgregarProducto(int.Parse(cmbProducto.SelectedValue.ToString()), cmbProducto.Text, cantidad, lblUnidad.Text, precio))
                ActualizarTotal();
        }

        private void txtDescuentoRecargo_TextChanged(object sender, EventArgs e)
        {
            // Runs on every keystroke, and also when registration empties the box.
            ActualizarTotal();
        }

        /// <summary>
        /// El botón de cada fila (SetFormatoGrillaVentasCompras) la quita: el total se recalcula.
        /// </summary>
        private void grd_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // In cobros and pagos rows are removed by rebinding in CargarDeudas. The guard keeps
            // the pago that RefrescarEntidad proposed.
            if (conProductos)
                ActualizarTotal();
        }

        private void btnRegistrar_Click(object sender, EventArgs e)
        {
            decimal pago;
            // The checks run from cheapest to most specific, and each stops at the first failure,
            // putting focus where the user must act.
            if (conProductos && !LG.Lg.Finanzas.HayProductosEnGrillaVentasCompras(grd))
            {
                DisplayMessages.Informacion(Once.LogicaGlobal.Properties.Resources.Finanzas_AgregarProductosAVenta);
                cmbProducto.Focus();
                return;
            }
            // A payment type is required for every module. Compras parses it without a null check.
            if (!decimal.TryParse(txtPago.Text, out pago) || cmbTipoPago.SelectedValue == null)
            {
                DisplayMessages.Informacion(Properties.Resources.err_ValorCampo + lblPago.Text);
                txtPago.Focus();
                return;
            }
            // En cobros y pagos hace falta a quién (y, si se pidió, qué venta o compra) y un pago.
            if (!conProductos && (IDEntidad == null || (chkElegido.Checked && grd.CurrentRow == null)))
            {
                DisplayMessages.Informacion(Properties.Resources.g_SeleccionarRegistro);
                return;
            }
            // Only cobros and pagos refuse a pago of 0. A venta or compra may go through with 0
            // and leave the whole total owed, subject to Validar.
            if (!conProductos && pago <= 0)
            {
                DisplayMessages.Informacion(Properties.Resources.err_ValorCampo + lblPago.Text);
                txtPago.Focus();
                return;
            }
            // Example: a subtotal of 200.00 and a total of 180.00 pass -20.00 as descuentoRecargo.
            decimal subTotal = conProductos ? GetSubTotal() : 0, total = conProductos ? GetTotal() : 0;
            if (!Validar(total, pago))
                return;
            Cursor.Current = Cursors.WaitCursor;
            bool registrado = Registrar(subTotal, total - subTotal, total, pago);
            Cursor.Current = Cursors.Default;
            // On failure everything typed stays, so the user can retry.
            if (!registrado)
                return;

            if (conProductos)
            {
                // Clearing the rows and the percentage both raise handlers that recompute the
                // total. ActualizarTotal below runs anyway for cobros and pagos.
                grd.Rows.Clear();
                txtDescuentoRecargo.Text = "";
            }
            // The comprobante and payment type combos keep their selection for the next movement.
            txtComprobante.Text = "";
            Registrado();
            // Reloads the entity's info, such as a debt changed by this movement, and in cobros
            // and pagos its remaining debts.
            RefrescarEntidad();
            ActualizarTotal();
            // Notifies the regABM subscriber, if one is attached, after the screen is already
            // reset.
            if (regABM != null)
                regABM(this);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Disposes the designer's component container, when one exists, before the base
                // disposes the controls.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Designer

        /// <summary>
        /// Creates and places the full layout of both variants. The constructor later hides or
        /// moves the controls that one variant does not use. The grid is read-only, single-row and
        /// full-row select, so rows change only through code. The event handlers above are wired
        /// here.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblEntidad = new System.Windows.Forms.Label();
            this.cmbEntidad = new System.Windows.Forms.ComboBox();
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblProducto = new System.Windows.Forms.Label();
            this.cmbProducto = new System.Windows.Forms.ComboBox();
            this.lblCantidad = new System.Windows.Forms.Label();
            this.txtCantidad = new System.Windows.Forms.TextBox();
            this.lblUnidad = new System.Windows.Forms.Label();
            this.lblPrecio = new System.Windows.Forms.Label();
            this.txtPrecio = new System.Windows.Forms.TextBox();
            this.btnAgregar = new System.Windows.Forms.Button();
            this.grd = new System.Windows.Forms.DataGridView();
            this.lblDescuentoRecargo = new System.Windows.Forms.Label();
            this.txtDescuentoRecargo = new System.Windows.Forms.TextBox();
            this.lblTotal = new System.Windows.Forms.Label();
            this.chkElegido = new System.Windows.Forms.CheckBox();
            this.lblComprobante = new System.Windows.Forms.Label();
            this.cmbComprobante = new System.Windows.Forms.ComboBox();
            this.txtComprobante = new System.Windows.Forms.TextBox();
            this.lblTipoPago = new System.Windows.Forms.Label();
            this.cmbTipoPago = new System.Windows.Forms.ComboBox();
            this.lblPago = new System.Windows.Forms.Label();
            this.txtPago = new System.Windows.Forms.TextBox();
            this.btnRegistrar = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            this.SuspendLayout();
            // 
            // lblEntidad
            // 
            this.lblEntidad.AutoSize = true;
            this.lblEntidad.Location = new System.Drawing.Point(3, 11);
            this.lblEntidad.Name = "lblEntidad";
            this.lblEntidad.TabIndex = 0;
            // 
            // cmbEntidad
            // 
            this.cmbEntidad.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.cmbEntidad.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.cmbEntidad.Location = new System.Drawing.Point(70, 8);
            this.cmbEntidad.Name = "cmbEntidad";
            this.cmbEntidad.Size = new System.Drawing.Size(300, 21);
            this.cmbEntidad.TabIndex = 1;
            this.cmbEntidad.SelectedIndexChanged += new System.EventHandler(this.cmbEntidad_SelectedIndexChanged);
            // 
            // lblInfo
            // 
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new System.Drawing.Point(380, 11);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.TabIndex = 2;
            // 
            // lblProducto
            // 
            this.lblProducto.AutoSize = true;
            this.lblProducto.Location = new System.Drawing.Point(3, 38);
            this.lblProducto.Name = "lblProducto";
            this.lblProducto.TabIndex = 3;
            this.lblProducto.Text = "Producto";
            // 
            // cmbProducto
            // 
            this.cmbProducto.Location = new System.Drawing.Point(70, 35);
            this.cmbProducto.Name = "cmbProducto";
            this.cmbProducto.Size = new System.Drawing.Size(250, 21);
            this.cmbProducto.TabIndex = 4;
            this.cmbProducto.SelectedIndexChanged += new System.EventHandler(this.cmbProducto_SelectedIndexChanged);
            // 
            // lblCantidad
            // 
            this.lblCantidad.AutoSize = true;
            this.lblCantidad.Location = new System.Drawing.Point(330, 38);
            this.lblCantidad.Name = "lblCantidad";
            this.lblCantidad.TabIndex = 5;
            this.lblCantidad.Text = "Cantidad";
            // 
            // txtCantidad
            // 
            this.txtCantidad.Location = new System.Drawing.Point(385, 35);
            this.txtCantidad.Name = "txtCantidad";
            this.txtCantidad.Size = new System.Drawing.Size(50, 20);
            this.txtCantidad.TabIndex = 6;
            this.txtCantidad.Text = "1";
            this.txtCantidad.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Key.JustDecimal_KeyPress);
            // 
            // lblUnidad
            // 
            this.lblUnidad.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblUnidad.Location = new System.Drawing.Point(438, 38);
            this.lblUnidad.Name = "lblUnidad";
            this.lblUnidad.Size = new System.Drawing.Size(40, 13);
            this.lblUnidad.TabIndex = 7;
            this.lblUnidad.Click += new System.EventHandler(this.lblUnidad_Click);
            // 
            // lblPrecio
            // 
            this.lblPrecio.AutoSize = true;
            this.lblPrecio.Location = new System.Drawing.Point(480, 38);
            this.lblPrecio.Name = "lblPrecio";
            this.lblPrecio.TabIndex = 8;
            this.lblPrecio.Text = "Precio";
            // 
            // txtPrecio
            // 
            this.txtPrecio.Location = new System.Drawing.Point(525, 35);
            this.txtPrecio.Name = "txtPrecio";
            this.txtPrecio.Size = new System.Drawing.Size(70, 20);
            this.txtPrecio.TabIndex = 9;
            this.txtPrecio.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Key.JustDecimal_KeyPress);
            // 
            // btnAgregar
            // 
            this.btnAgregar.Location = new System.Drawing.Point(605, 34);
            this.btnAgregar.Name = "btnAgregar";
            this.btnAgregar.Size = new System.Drawing.Size(75, 23);
            this.btnAgregar.TabIndex = 10;
            this.btnAgregar.Text = "Agregar";
            this.btnAgregar.Click += new System.EventHandler(this.btnAgregar_Click);
            // 
            // grd
            // 
            this.grd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grd.AllowUserToAddRows = false;
            this.grd.AllowUserToDeleteRows = false;
            this.grd.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grd.BackgroundColor = System.Drawing.Color.White;
            this.grd.Location = new System.Drawing.Point(3, 62);
            this.grd.MultiSelect = false;
            this.grd.Name = "grd";
            this.grd.ReadOnly = true;
            this.grd.RowHeadersVisible = false;
            this.grd.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grd.Size = new System.Drawing.Size(742, 275);
            this.grd.TabIndex = 11;
            this.grd.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.grd_RowsRemoved);
            // 
            // lblDescuentoRecargo
            // 
            this.lblDescuentoRecargo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblDescuentoRecargo.AutoSize = true;
            this.lblDescuentoRecargo.Location = new System.Drawing.Point(3, 348);
            this.lblDescuentoRecargo.Name = "lblDescuentoRecargo";
            this.lblDescuentoRecargo.TabIndex = 12;
            this.lblDescuentoRecargo.Text = "Descuento (-) / recargo (+) %";
            // 
            // txtDescuentoRecargo
            // 
            this.txtDescuentoRecargo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtDescuentoRecargo.Location = new System.Drawing.Point(160, 345);
            this.txtDescuentoRecargo.Name = "txtDescuentoRecargo";
            this.txtDescuentoRecargo.Size = new System.Drawing.Size(50, 20);
            this.txtDescuentoRecargo.TabIndex = 13;
            this.txtDescuentoRecargo.TextChanged += new System.EventHandler(this.txtDescuentoRecargo_TextChanged);
            this.txtDescuentoRecargo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Key.JustSignedDecimal_KeyPress);
            // 
            // lblTotal
            // 
            this.lblTotal.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTotal.AutoSize = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.lblTotal.Location = new System.Drawing.Point(230, 348);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.TabIndex = 14;
            this.lblTotal.Text = "Total: 0.00";
            // 
            // chkElegido
            // 
            this.chkElegido.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.chkElegido.AutoSize = true;
            this.chkElegido.Location = new System.Drawing.Point(3, 346);
            this.chkElegido.Name = "chkElegido";
            this.chkElegido.TabIndex = 15;
            // 
            // lblComprobante
            // 
            this.lblComprobante.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblComprobante.AutoSize = true;
            this.lblComprobante.Location = new System.Drawing.Point(3, 381);
            this.lblComprobante.Name = "lblComprobante";
            this.lblComprobante.TabIndex = 16;
            this.lblComprobante.Text = "Comprobante";
            // 
            // cmbComprobante
            // 
            this.cmbComprobante.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbComprobante.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbComprobante.Location = new System.Drawing.Point(75, 378);
            this.cmbComprobante.Name = "cmbComprobante";
            this.cmbComprobante.Size = new System.Drawing.Size(120, 21);
            this.cmbComprobante.TabIndex = 17;
            // 
            // txtComprobante
            // 
            this.txtComprobante.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtComprobante.Location = new System.Drawing.Point(200, 378);
            this.txtComprobante.Name = "txtComprobante";
            this.txtComprobante.Size = new System.Drawing.Size(90, 20);
            this.txtComprobante.TabIndex = 18;
            this.txtComprobante.Visible = false;
            // 
            // lblTipoPago
            // 
            this.lblTipoPago.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTipoPago.AutoSize = true;
            this.lblTipoPago.Location = new System.Drawing.Point(300, 381);
            this.lblTipoPago.Name = "lblTipoPago";
            this.lblTipoPago.TabIndex = 19;
            this.lblTipoPago.Text = "Tipo de pago";
            // 
            // cmbTipoPago
            // 
            this.cmbTipoPago.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmbTipoPago.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTipoPago.Location = new System.Drawing.Point(375, 378);
            this.cmbTipoPago.Name = "cmbTipoPago";
            this.cmbTipoPago.Size = new System.Drawing.Size(120, 21);
            this.cmbTipoPago.TabIndex = 20;
            // 
            // lblPago
            // 
            this.lblPago.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblPago.AutoSize = true;
            this.lblPago.Location = new System.Drawing.Point(505, 381);
            this.lblPago.Name = "lblPago";
            this.lblPago.TabIndex = 21;
            this.lblPago.Text = "Pago";
            // 
            // txtPago
            // 
            this.txtPago.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.txtPago.Location = new System.Drawing.Point(545, 378);
            this.txtPago.Name = "txtPago";
            this.txtPago.Size = new System.Drawing.Size(80, 20);
            this.txtPago.TabIndex = 22;
            this.txtPago.KeyPress += new System.Windows.Forms.KeyPressEventHandler(Key.JustDecimal_KeyPress);
            // 
            // btnRegistrar
            // 
            this.btnRegistrar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnRegistrar.Location = new System.Drawing.Point(640, 377);
            this.btnRegistrar.Name = "btnRegistrar";
            this.btnRegistrar.Size = new System.Drawing.Size(100, 23);
            this.btnRegistrar.TabIndex = 23;
            this.btnRegistrar.Text = "Registrar";
            this.btnRegistrar.Click += new System.EventHandler(this.btnRegistrar_Click);
            // 
            // MovimientoBase
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblEntidad);
            this.Controls.Add(this.cmbEntidad);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblProducto);
            this.Controls.Add(this.cmbProducto);
            this.Controls.Add(this.lblCantidad);
            this.Controls.Add(this.txtCantidad);
            this.Controls.Add(this.lblUnidad);
            this.Controls.Add(this.lblPrecio);
            this.Controls.Add(this.txtPrecio);
            this.Controls.Add(this.btnAgregar);
            this.Controls.Add(this.grd);
            this.Controls.Add(this.lblDescuentoRecargo);
            this.Controls.Add(this.txtDescuentoRecargo);
            this.Controls.Add(this.lblTotal);
            this.Controls.Add(this.chkElegido);
            this.Controls.Add(this.lblComprobante);
            this.Controls.Add(this.cmbComprobante);
            this.Controls.Add(this.txtComprobante);
            this.Controls.Add(this.lblTipoPago);
            this.Controls.Add(this.cmbTipoPago);
            this.Controls.Add(this.lblPago);
            this.Controls.Add(this.txtPago);
            this.Controls.Add(this.btnRegistrar);
            this.Name = "MovimientoBase";
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
