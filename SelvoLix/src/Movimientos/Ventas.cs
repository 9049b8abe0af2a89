using System;
using System.Data;
using Once.Config;
using Once.Lib;
using LG = Once.LogicaGlobal.LogicaGlobal;
using Mensajes = Once.LogicaGlobal.Properties.Resources;

namespace SelvoLix.Movimientos
{
    /// <summary>
    /// Venta a un cliente o a consumidor final, registrada con RegistrarVenta. El precio sale de
    /// la lista de precios del cliente (lblPrecio: p1 a p4, un clic pasa a la siguiente). Con una
    /// mascota elegida (SelectMascota) la venta queda asociada a ella.
    /// </summary>
    public class Ventas : MovimientoBase
    {
        private object idMascota;

        public Ventas()
            : base("Cliente", "Consumidor final", true)
        {
            lblPrecio.Cursor = System.Windows.Forms.Cursors.Hand;
            lblPrecio.Click += new EventHandler(lblPrecio_Click);
        }

        public void SelectCliente(int idCliente)
        {
            SelectEntidad(idCliente);
        }

        /// <summary>
        /// Elige al dueño de la mascota; la venta se registra para los dos.
        /// </summary>
        public void SelectMascota(int idMascota)
        {
            SelectEntidad(LG.Lg.rc.Tables["Mascotas"].FindScalar(idMascota, "IDCliente"));
            this.idMascota = idMascota;
            lblInfo.Text = GetInfo(int.Parse(IDEntidad.ToString()));
        }

        /// <summary>
        /// Sin cliente: consumidor final.
        /// </summary>
        public void SelectNACliente()
        {
            SelectEntidad(null);
        }

        protected override DataTable GetEntidades()
        {
            return LG.Lg.rc.Tables["Clientes"].Select("", "Nombre");
        }

        protected override string GetInfo(int idCliente)
        {
            string info = "Deuda: " + LG.Lg.Finanzas.GetDeudaCliente(idCliente).ToString("f2");
            if (idMascota != null)
                info += "   Mascota: " + LG.Lg.rc.Tables["Mascotas"].FindScalar(idMascota, "Nombre");
            return info;
        }

        /// <summary>
        /// Otro cliente deja la mascota elegida y toma su lista de precios.
        /// </summary>
        protected override void EntidadCambiada()
        {
            idMascota = null;
            LG.Lg.Finanzas.CambiarPrecio(lblPrecio, IDEntidad == null ? LG.FinanzasClass.PreciosProductos.Precio1 : LG.Lg.Finanzas.GetListaPreciosCliente(int.Parse(IDEntidad.ToString())));
            cmbProducto_SelectedIndexChanged(cmbProducto, EventArgs.Empty);
        }

        private void lblPrecio_Click(object sender, EventArgs e)
        {
            if (cmbProducto.SelectedValue == null)
                return;
            LG.Lg.Finanzas.CambiarPrecioProximo(int.Parse(cmbProducto.SelectedValue.ToString()), lblPrecio, txtPrecio);
            lblUnidad.Text = LG.Lg.Finanzas.GetUnidadProducto(int.Parse(cmbProducto.SelectedValue.ToString()));
        }

        protected override bool AgregarProducto(int idProducto, string nombre, decimal cantidad, string unidad, decimal precio)
        {
            return LG.Lg.Finanzas.InsertProductoAGrillaVentas(grd, idProducto, nombre, cantidad, unidad, precio, 0, 0, Config.Cfg.Finanzas.FinanzasVenderConCantidadCero);
        }

        protected override bool Validar(decimal total, decimal pago)
        {
            string mensaje = null;
            // La existencia pudo bajar desde que se agregó cada fila (p. ej. por una venta en otra ventana).
            string sinExistencia = Config.Cfg.Finanzas.FinanzasVenderConCantidadCero ? "" : LG.Lg.Finanzas.StockSoportaCantidades(grd);
            if (total < 0)
                mensaje = Mensajes.Finanzas_NoEsPosibleVenderConTotalMenorCero;
            else if (sinExistencia != "")
                mensaje = sinExistencia + ": " + Mensajes.Finanzas_ProductoNoSoportaCantidad;
            // Sin cliente no hay a quién anotarle la deuda ni el saldo a favor.
            else if (IDEntidad == null && pago < total)
                mensaje = Mensajes.Finanzas_NoEsPosibleVenderConDeudaSinCliente;
            else if (IDEntidad == null && pago > total)
                mensaje = Mensajes.Finanzas_NoEsPosibleVenderConAFavorSinCliente;
            if (mensaje != null)
                DisplayMessages.Informacion(mensaje);
            return mensaje == null;
        }

        protected override bool Registrar(decimal subTotal, decimal descuentoRecargo, decimal total, decimal pago)
        {
            if (LG.Lg.Finanzas.RegistrarVenta(IDEntidad, LG.Lg.Usuarios.ID, DateTime.Now, subTotal, descuentoRecargo, total, cmbComprobante.SelectedValue, null, false, grd,
                int.Parse(cmbTipoPago.SelectedValue.ToString()), pago, Config.Cfg.Finanzas.GuardarUltimoPrecioVenta, idMascota, Config.Cfg.Perfil) != null)
                return true;
            DisplayMessages.Informacion(Mensajes.Finanzas_NoSePuedeGuardarVentaCompra);
            return false;
        }

        /// <summary>
        /// Según la configuración, la próxima venta sigue con el mismo cliente o vuelve a consumidor final.
        /// </summary>
        protected override void Registrado()
        {
            if (!Config.Cfg.Finanzas.MantenerClienteLuegoGuardar)
                SelectNACliente();
        }
    }
}
