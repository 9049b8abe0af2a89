/*
 * Shows a day board in a one-column table panel, with a footer label giving the program version.
 * UpdateUI fills the label and has the shared logic rebuild the board for the current time.
 * Hoy_Load runs it once, then subscribes to the logic's task events. The start and end of task
 * creation insert and clear a notification, and the end of task execution reloads the board on the
 * table's thread before setting a flag.
 */
namespace SelvoLix.Hoy
{
    using System;
    using System.Windows.Forms;
    using Once;
    using Once.LogicaGlobal;
    using Once.LogicaGlobal.Template;
    using SelvoLix;
    using System.Drawing;

    public class Hoy : AddPanelPrincipal
    {
        private bool ejecucionDeTareasTermino;

        private System.ComponentModel.IContainer components;
        private Once.Lib.Controls.AntiFlickTableLayoutPanel tblHoy;
        private Panel pnlContPrincipal;
        private Panel pnlInfo;
        private Label lblInfo;

        public Hoy()
        {
            this.InitializeComponent();
            // This has to follow InitializeComponent, which sets the label to white and would
            // otherwise overwrite this color.
            this.lblInfo.ForeColor = Color.FromArgb(0x73, 0x48, 0x98);
            this.Load += new EventHandler(this.Hoy_Load);
        }

        private void Lg_CreacionTareasInicioIniciando()
        {
            Once.LogicaGlobal.LogicaGlobal.Lg.InsertNotificacion(TipoNotificacion.RealizandoTareasDia, null);

        }

        public override void UpdateUI()
        {
            base.UpdateUI();
            string pendienteTareas = "";

            this.lblInfo.Text = String.Format("+SelvoLix - (Versión {0}){1}", Once.Config.Config.Cfg.GetStringVersion(), pendienteTareas);

            // Layout is held back while the board rows are rebuilt.
            this.SuspendLayout();
            // The board is rebuilt for the moment of the call, so each refresh follows the clock.
            Logica.Lg.Hoy.CargarPizarra_NoDinamico(this.tblHoy, DateTime.Now);
            this.ResumeLayout();


        }

        private void Hoy_Load(object sender, EventArgs e)
        {
            this.UpdateUI();

            // The board is drawn once before these handlers are attached, so task events only ever
            // reload an already loaded board.
            Logica.Lg.CreacionTareasInicioIniciando += Lg_CreacionTareasInicioIniciando;
            Logica.Lg.CreacionTareasInicioFinalizada += Lg_CreacionTareasInicioFinalizada;
            Logica.Lg.RealizacionTareasTermino += Lg_RealizacionTareasTermino;
        }

        /// <summary>
        /// Repaints the whole table synchronously at each scroll step.
        /// </summary>
        private void tblHoy_Scroll(object sender, ScrollEventArgs e)
        {
            tblHoy.Refresh();

        }

        private void Lg_RealizacionTareasTermino()
        {
            // Invoke runs Cargar2 on the thread that owns tblHoy's handle and waits until the
            // board has been reloaded, so the controls, and their layout, are only touched from
            // that thread.
            this.tblHoy.Invoke(new Cargar(Cargar2), new object[] { this.tblHoy, DateTime.Now });
            // Set only after Invoke returns, that is, after the board has been reloaded.
            ejecucionDeTareasTermino = true;
        }

        /// <summary>
        /// Its signature matches Cargar2, so Invoke can pass the table and date through its object
        /// array.
        /// </summary>
        public delegate void Cargar(TableLayoutPanel t, DateTime date);
        private void Cargar2(TableLayoutPanel t, DateTime date)
        {
            this.SuspendLayout();
            Logica.Lg.Hoy.CargarPizarra_NoDinamico(t, date);
            this.ResumeLayout();
        }

        private void Lg_CreacionTareasInicioFinalizada()
        {
            // This clears the notice that Lg_CreacionTareasInicioIniciando inserted.
            Once.LogicaGlobal.LogicaGlobal.Lg.FinalizarMuestraNotificacion(TipoNotificacion.RealizandoTareasDia);
        }

        protected override void Dispose(bool disposing)
        {
            // InitializeComponent does not create components, so it may be null here.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The info panel docks to the bottom, and the main panel, anchored on all four sides,
        /// holds the table filling it with two initial 99-pixel rows.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlInfo = new Panel();
            this.lblInfo = new Label();
            this.pnlContPrincipal = new Panel();
            this.tblHoy = new Once.Lib.Controls.AntiFlickTableLayoutPanel();
            this.pnlInfo.SuspendLayout();
            this.pnlContPrincipal.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlInfo
            // 
            this.pnlInfo.BackColor = Color.Transparent;
            this.pnlInfo.BorderStyle = BorderStyle.FixedSingle;
            this.pnlInfo.Controls.Add(this.lblInfo);
            this.pnlInfo.Dock = DockStyle.Bottom;
            this.pnlInfo.Location = new Point(0, 574);
            this.pnlInfo.Margin = new Padding(3, 2, 3, 3);
            this.pnlInfo.Name = "pnlInfo";
            this.pnlInfo.Size = new Size(979, 53);
            this.pnlInfo.TabIndex = 2;
            // 
            // lblInfo
            // 
            this.lblInfo.Dock = DockStyle.Fill;
            this.lblInfo.Font = new Font("Arial Black", 12F, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblInfo.ForeColor = Color.White;
            this.lblInfo.Location = new Point(0, 0);
            this.lblInfo.Margin = new Padding(2, 0, 2, 0);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(977, 51);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // pnlContPrincipal
            // 
            this.pnlContPrincipal.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.pnlContPrincipal.BackColor = Color.Transparent;
            this.pnlContPrincipal.Controls.Add(this.tblHoy);
            this.pnlContPrincipal.Location = new Point(1, 4);
            this.pnlContPrincipal.Margin = new Padding(3, 2, 3, 2);
            this.pnlContPrincipal.Name = "pnlContPrincipal";
            this.pnlContPrincipal.Size = new Size(977, 566);
            this.pnlContPrincipal.TabIndex = 0;
            // 
            // tblHoy
            // 
            this.tblHoy.BackColor = Color.Transparent;
            this.tblHoy.ColumnCount = 1;
            this.tblHoy.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tblHoy.Dock = DockStyle.Fill;
            this.tblHoy.Location = new Point(0, 0);
            this.tblHoy.Name = "tblHoy";
            this.tblHoy.Padding = new Padding(3);
            this.tblHoy.RowCount = 2;
            this.tblHoy.RowStyles.Add(new RowStyle(SizeType.Absolute, 99F));
            this.tblHoy.RowStyles.Add(new RowStyle(SizeType.Absolute, 99F));
            this.tblHoy.Size = new Size(977, 566);
            this.tblHoy.TabIndex = 0;
            this.tblHoy.Scroll += new ScrollEventHandler(this.tblHoy_Scroll);
            // 
            // Hoy
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.White;
            this.Controls.Add(this.pnlInfo);
            this.Controls.Add(this.pnlContPrincipal);
            this.Name = "Hoy";
            this.pnlInfo.ResumeLayout(false);
            this.pnlContPrincipal.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
