/*
 * Sets up the shared movement screen for buying from a supplier. The entity combo lists providers
 * after an item that has no provider, product prices come from cost, and the receipt-number box,
 * shown only here, feeds the registration.
 */
using System;
using System.Data;
using Once.Config;
using Once.Lib;
using LG = Once.LogicaGlobal.LogicaGlobal;
using Mensajes = Once.LogicaGlobal.Properties.Resources;

namespace SelvoLix.Movimientos
{
    /// <summary>
    /// Compra a un proveedor, al costo de cada producto, registrada con RegistrarCompra junto con
    /// el número del comprobante recibido.
    /// </summary>
    public class Compras : MovimientoBase
    {
        /// <summary>
        /// true turns on the product row. The "Sin proveedor" first item carries no ID, so
        /// IDEntidad is null while it is chosen.
        /// </summary>
        public Compras()
            : base("Proveedor", "Sin proveedor", true)
        {
            // The designer hides this box; its text reaches RegistrarCompra as the receipt number.
            txtComprobante.Visible = true;
        }

        /// <summary>
        /// Las compras van al costo, sin listas de precios.
        /// </summary>
        public override void Inicializar()
        {
            base.Inicializar();
            // This runs after base.Inicializar has called CambiarPrecio, so only the caption
            // changes. lblPrecio.Tag, which cmbProducto_SelectedIndexChanged reads, stays as the
            // base left it.
            lblPrecio.Text = "Costo";
        }

        protected override int ComprobanteDefecto { get { return Config.Cfg.Finanzas.IDTipoComprobanteDefectoCompra; } }

        protected override DataTable GetEntidades()
        {
            return LG.Lg.rc.Tables["Proveedores"].Select("", "Nombre");
        }

        protected override string GetInfo(int idProveedor)
        {
            return "Deuda: " + LG.Lg.Finanzas.GetDeudaProveedor(idProveedor).ToString("f2");
        }

        protected override decimal GetPrecio(LG.FinanzasClass.ProductoPrecioUnidad p)
        {
            return p.costo;
        }

        protected override bool AgregarProducto(int idProducto, string nombre, decimal cantidad, string unidad, decimal precio)
        {
            return LG.Lg.Finanzas.InsertProductoAGrillaCompras(grd, idProducto, nombre, cantidad, unidad, precio, 0, 0);
        }

        /// <summary>
        /// Example: with "Sin proveedor" chosen, a total of 100.00 with a pago of 60.00 is refused,
        /// and a pago of 100.00 passes. Once a provider is chosen, any pago passes.
        /// </summary>
        protected override bool Validar(decimal total, decimal pago)
        {
            // Sin proveedor no hay a quién deberle.
            if (IDEntidad == null && pago < total)
            {
                DisplayMessages.Informacion(Mensajes.Finanzas_NoEsPosibleComprarConDeudaSinProveedor);
                return false;
            }
            return true;
        }

        protected override bool Registrar(decimal subTotal, decimal descuentoRecargo, decimal total, decimal pago)
        {
            // The discount or surcharge arrives as an amount (total minus subtotal).
            // cmbTipoPago.SelectedValue is not null here, because btnRegistrar_Click checks it
            // first. On false the message shows and the base leaves the screen as it was.
            if (LG.Lg.Finanzas.RegistrarCompra(IDEntidad, LG.Lg.Usuarios.ID, DateTime.Now, subTotal, descuentoRecargo, total, cmbComprobante.SelectedValue, txtComprobante.Text, false, grd,
                pago, int.Parse(cmbTipoPago.SelectedValue.ToString()), Config.Cfg.Finanzas.GuardarUltimoCostoCompra))
                return true;
            DisplayMessages.Informacion(Mensajes.Finanzas_NoSePuedeGuardarVentaCompra);
            return false;
        }
    }
}
