using System;
using Once.Config;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Movimientos
{
    /// <summary>
    /// Compra a un proveedor, al costo de cada producto, registrada con RegistrarCompra.
    /// </summary>
    public class Compras : MovimientoBase
    {
        public Compras()
            : base("Proveedor", "Proveedores", "Sin proveedor", true)
        {
        }

        protected override int ComprobanteDefecto { get { return Config.Cfg.Finanzas.IDTipoComprobanteDefectoCompra; } }

        protected override void AgregarProducto(int idProducto, string nombre, decimal cantidad)
        {
            LG.FinanzasClass.ProductoPrecioUnidad p = LG.Lg.Finanzas.GetUnidadProductoPrecioYCosto(idProducto, "", LG.FinanzasClass.PreciosProductos.Precio1);
            LG.Lg.Finanzas.InsertProductoAGrillaCompras(grd, idProducto, nombre, cantidad, p.unidad, p.costo, 0, 0);
        }

        protected override bool Registrar(decimal total, decimal pago)
        {
            return LG.Lg.Finanzas.RegistrarCompra(IDEntidad, LG.Lg.Usuarios.ID, DateTime.Now, total, 0, total, cmbComprobante.SelectedValue, null, false, grd,
                pago, int.Parse(cmbTipoPago.SelectedValue.ToString()), false);
        }
    }
}
