using System;
using System.Data;
using Once.Config;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Movimientos
{
    /// <summary>
    /// Cobro de la deuda de un cliente, entre los que deben: el pago se aplica a sus ventas impagas
    /// de la más vieja a la más nueva (RegistrarCobroDeudaCronologica), o solo a la venta elegida
    /// en la grilla (RegistrarCobroDeuda).
    /// </summary>
    public class CobroDeudas : MovimientoBase
    {
        public CobroDeudas()
            : base("Cliente", null, false)
        {
            chkElegido.Text = "Cobrar solo la venta elegida";
        }

        public void SelectCliente(int idCliente)
        {
            SelectEntidad(idCliente);
        }

        protected override int ComprobanteDefecto { get { return Config.Cfg.Finanzas.IDTipoComprobanteDefectoCobroDeuda; } }

        protected override DataTable GetEntidades()
        {
            return LG.Lg.Finanzas.GetDeudaClientesAll();
        }

        protected override string GetInfo(int idCliente)
        {
            return "Deuda: " + LG.Lg.Finanzas.GetDeudaCliente(idCliente).ToString("f2");
        }

        protected override DataTable GetDeudas(int idCliente)
        {
            return LG.Lg.Finanzas.GetDeudaLista(idCliente);
        }

        protected override bool Registrar(decimal subTotal, decimal descuentoRecargo, decimal total, decimal pago)
        {
            int idTipoPago = int.Parse(cmbTipoPago.SelectedValue.ToString());
            if (chkElegido.Checked)
                LG.Lg.Finanzas.RegistrarCobroDeuda(int.Parse(grd.CurrentRow.Cells["ID"].Value.ToString()), pago, idTipoPago, DateTime.Now, LG.Lg.Usuarios.ID,
                    cmbComprobante.SelectedValue, Config.Cfg.Automatizacion.DeudaXTiempo);
            else
                LG.Lg.Finanzas.RegistrarCobroDeudaCronologica(int.Parse(IDEntidad.ToString()), pago, idTipoPago, DateTime.Now, LG.Lg.Usuarios.ID, cmbComprobante.SelectedValue);
            // El cobro lleva el número siguiente del comprobante; el próximo cobro lleva otro.
            if (cmbComprobante.SelectedValue != null)
                LG.Lg.Finanzas.IncrementarNumeroComprobante(int.Parse(cmbComprobante.SelectedValue.ToString()));
            return true;
        }
    }
}
