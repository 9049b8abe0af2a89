using System;
using System.Data;
using Once.Config;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Movimientos
{
    /// <summary>
    /// Pago de lo que se debe a un proveedor, entre los que se les debe: se aplica a sus compras
    /// impagas de la más vieja a la más nueva (RegistrarPagoDeudaCronologica), o solo a la compra
    /// elegida en la grilla (RegistrarPagoDeuda).
    /// </summary>
    public class PagoAcreedores : MovimientoBase
    {
        public PagoAcreedores()
            : base("Proveedor", null, false)
        {
            chkElegido.Text = "Pagar solo la compra elegida";
            txtComprobante.Visible = true;
        }

        protected override int ComprobanteDefecto { get { return Config.Cfg.Finanzas.IDTipoComprobanteDefectoCompra; } }

        protected override DataTable GetEntidades()
        {
            return LG.Lg.Finanzas.GetDeudaProveedoresAll();
        }

        protected override string GetInfo(int idProveedor)
        {
            return "Deuda: " + LG.Lg.Finanzas.GetDeudaProveedor(idProveedor).ToString("f2");
        }

        protected override DataTable GetDeudas(int idProveedor)
        {
            return LG.Lg.Finanzas.GetDeudaListaProveedor(idProveedor);
        }

        protected override bool Registrar(decimal subTotal, decimal descuentoRecargo, decimal total, decimal pago)
        {
            int idTipoPago = int.Parse(cmbTipoPago.SelectedValue.ToString());
            if (chkElegido.Checked)
                LG.Lg.Finanzas.RegistrarPagoDeuda(int.Parse(grd.CurrentRow.Cells["ID"].Value.ToString()), pago, idTipoPago, DateTime.Now, LG.Lg.Usuarios.ID,
                    cmbComprobante.SelectedValue, txtComprobante.Text);
            else
                LG.Lg.Finanzas.RegistrarPagoDeudaCronologica(int.Parse(IDEntidad.ToString()), pago, idTipoPago, DateTime.Now, LG.Lg.Usuarios.ID,
                    cmbComprobante.SelectedValue, txtComprobante.Text);
            return true;
        }
    }
}
