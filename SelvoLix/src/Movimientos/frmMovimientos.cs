/*
 * A form that, when built with a title and icon, adds five modules (Ventas, CobroDeudas, Compras,
 * PagoAcreedores and Proveedores), each keyed by a resource string and given two images and a
 * number. Every module's regABM event is routed to one handler, which re-raises the form's own
 * regABM with the form as sender. The public methods find the Ventas or CobroDeudas panel by the
 * same resource key used at registration, cast it, and ask it to select a client, a pet or the NA
 * entry.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Once.LogicaGlobal;
using Once.LogicaGlobal.Template;
using Once.Lib;


namespace SelvoLix.Movimientos
{
    public class frmMovimientos : AddForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// This constructor only lays out the form and registers no modules.
        /// </summary>
        public frmMovimientos()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public frmMovimientos(string titulo, Icon icono)
            : base(titulo, icono)
        {
            InitializeComponent();
            // Agrego los módulos
            Modulo modulo = new Modulo(SelvoLix.Properties.Resources.Movimientos_Ventas, SelvoLix.Properties.Resources.Venta, SelvoLix.Properties.Resources.Venta0, new Ventas(), 9);
            // Subscribing to the inner panel's regABM lets an insert, update or delete in any
            // module surface as a single event on this form.
            modulo.modulo.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM_Event);
            this.AddModulo(modulo);

            // Modulo Cobro Deudas
            Modulo modCobroDeudas = new Modulo(SelvoLix.Properties.Resources.Movimientos_CobroDeudas, SelvoLix.Properties.Resources.CobroDeuda, SelvoLix.Properties.Resources.CobroDeuda0, new CobroDeudas(), 10);
            modCobroDeudas.modulo.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM_Event);
            this.AddModulo(modCobroDeudas);

            Modulo modCompras = new Modulo(SelvoLix.Properties.Resources.Movimientos_Compras, SelvoLix.Properties.Resources.Compra, SelvoLix.Properties.Resources.Compra0, new Compras(), 11);
            modCompras.modulo.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM_Event);
            this.AddModulo(modCompras);

            Modulo modPagoAcreedores = new Modulo(SelvoLix.Properties.Resources.Movimientos_PagoAcreedores, SelvoLix.Properties.Resources.PagoDeuda, SelvoLix.Properties.Resources.PagoDeuda0, new PagoAcreedores(), 12);
            modPagoAcreedores.modulo.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM_Event);
            this.AddModulo(modPagoAcreedores);

            // This is the Proveedores panel, which checks the subscription before each add; it is
            // wired to regABM like the other modules.
            Modulo modProveedores = new Modulo(SelvoLix.Properties.Resources.Movimientos_Proveedores, SelvoLix.Properties.Resources.Proveedor1, SelvoLix.Properties.Resources.Proveedor0, new Proveedores(), 13);
            modProveedores.modulo.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM_Event);
            this.AddModulo(modProveedores);
        }

        #region Métodos públicos
        /// <summary>
        /// The cast to Ventas holds only while the module registered under Movimientos_Ventas is
        /// the Ventas panel created in the constructor.
        /// </summary>
        public void SelectClienteEnVentas(int idCliente)
        {
            ((Ventas)this.GetModulo(SelvoLix.Properties.Resources.Movimientos_Ventas)).SelectCliente(idCliente);
        }

        public void SelectMascotaEnVentas(int idMascota)
        {
            ((Ventas)this.GetModulo(SelvoLix.Properties.Resources.Movimientos_Ventas)).SelectMascota(idMascota);
        }

        public void SelectNAVentas()
        {
            ((Ventas)this.GetModulo(SelvoLix.Properties.Resources.Movimientos_Ventas)).SelectNACliente();
        }

        /// <summary>
        /// Same pattern as the Ventas methods, but the key Movimientos_CobroDeudas must map to the
        /// CobroDeudas panel.
        /// </summary>
        public void SelectClienteEnDeudas(int idCliente)
        {
            ((CobroDeudas)this.GetModulo(SelvoLix.Properties.Resources.Movimientos_CobroDeudas)).SelectCliente(idCliente);
        }
        #endregion

        #region Eventos
        /// <summary>
        /// All five modules share this handler. It drops the module's sender and passes this form
        /// instead, so subscribers cannot tell which module changed.
        /// </summary>
        private void regABM_Event(object sender)
        {
            // With no subscriber, regABM is null and nothing is raised.
            if (regABM != null)
                regABM.Invoke(this);
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // frmMovimientos
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 489);
            this.Name = "frmMovimientos";
            this.Text = "Movimientos";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
