using System;
using Once.Config;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Movimientos
{
    /// <summary>
    /// Venta a un cliente o a consumidor final, registrada con RegistrarVenta. Con una mascota
    /// elegida (SelectMascota) la venta queda asociada a ella.
    /// </summary>
    public class Ventas : MovimientoBase
    {
        private object idMascota;

        public Ventas()
            : base("Cliente", "Clientes", "Consumidor final", true)
        {
        }

        public void SelectCliente(int idCliente)
        {
            idMascota = null;
            SelectEntidad(idCliente);
        }

        public void SelectMascota(int idMascota)
        {
            SelectEntidad(LG.Lg.rc.Tables["Mascotas"].FindScalar(idMascota, "IDCliente"));
            this.idMascota = idMascota;
        }

        /// <summary>
        /// Sin cliente: consumidor final.
        /// </summary>
        public void SelectNACliente()
        {
            idMascota = null;
            SelectEntidad(null);
        }

        protected override void AgregarProducto(int idProducto, string nombre, decimal cantidad)
        {
            LG.FinanzasClass.ProductoPrecioUnidad p = LG.Lg.Finanzas.GetUnidadProductoPrecioYCosto(idProducto, "", LG.FinanzasClass.PreciosProductos.Precio1);
            LG.Lg.Finanzas.InsertProductoAGrillaVentas(grd, idProducto, nombre, cantidad, p.unidad, p.precio, 0, 0, Config.Cfg.Finanzas.FinanzasVenderConCantidadCero);
        }

        protected override bool Registrar(decimal total, decimal pago)
        {
            return LG.Lg.Finanzas.RegistrarVenta(IDEntidad, LG.Lg.Usuarios.ID, DateTime.Now, total, 0, total, cmbComprobante.SelectedValue, null, false, grd,
                int.Parse(cmbTipoPago.SelectedValue.ToString()), pago, Config.Cfg.Finanzas.GuardarUltimoPrecioVenta, idMascota, Config.Cfg.Perfil) != null;
        }
    }
}
