using System;
using Once.Config;
using Once.Lib;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Movimientos
{
    /// <summary>
    /// Pago de lo que se debe a un proveedor: se aplica a sus compras impagas de la más vieja a la
    /// más nueva (RegistrarPagoDeudaCronologica).
    /// </summary>
    public class PagoAcreedores : MovimientoBase
    {
        public PagoAcreedores()
            : base("Proveedor", "Proveedores", null, false)
        {
        }

        protected override int ComprobanteDefecto { get { return Config.Cfg.Finanzas.IDTipoComprobanteDefectoCompra; } }

        protected override string GetInfo(int idProveedor)
        {
            return "Deuda: " + LG.Lg.Finanzas.GetDeudaProveedor(idProveedor).ToString("f2");
        }

        protected override bool Registrar(decimal total, decimal pago)
        {
            if (IDEntidad == null)
            {
                DisplayMessages.Informacion(Properties.Resources.g_SeleccionarRegistro);
                return false;
            }
            LG.Lg.Finanzas.RegistrarPagoDeudaCronologica(int.Parse(IDEntidad.ToString()), pago, int.Parse(cmbTipoPago.SelectedValue.ToString()), DateTime.Now, LG.Lg.Usuarios.ID, cmbComprobante.SelectedValue, null);
            return true;
        }
    }
}
