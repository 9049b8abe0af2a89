using System;
using Once.Config;
using Once.Lib;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Movimientos
{
    /// <summary>
    /// Cobro de la deuda de un cliente: el pago se aplica a sus ventas impagas de la más vieja a
    /// la más nueva (RegistrarCobroDeudaCronologica).
    /// </summary>
    public class CobroDeudas : MovimientoBase
    {
        public CobroDeudas()
            : base("Cliente", "Clientes", null, false)
        {
        }

        public void SelectCliente(int idCliente)
        {
            SelectEntidad(idCliente);
        }

        protected override int ComprobanteDefecto { get { return Config.Cfg.Finanzas.IDTipoComprobanteDefectoCobroDeuda; } }

        protected override string GetInfo(int idCliente)
        {
            return "Deuda: " + LG.Lg.Finanzas.GetDeudaCliente(idCliente).ToString("f2");
        }

        protected override bool Registrar(decimal total, decimal pago)
        {
            if (IDEntidad == null)
            {
                DisplayMessages.Informacion(Properties.Resources.g_SeleccionarRegistro);
                return false;
            }
            LG.Lg.Finanzas.RegistrarCobroDeudaCronologica(int.Parse(IDEntidad.ToString()), pago, int.Parse(cmbTipoPago.SelectedValue.ToString()), DateTime.Now, LG.Lg.Usuarios.ID, cmbComprobante.SelectedValue);
            return true;
        }
    }
}
