/*
 * Subscription dialog that offers three choices: keep using the program, go online to activate, or
 * type an activation number. The constructor fills the texts from Config.Config.Cfg. After the
 * first activation it shows the subscription end date. Otherwise it shows the remaining accesses
 * and marks Lg.Inicio.SuscripcionVencida when none are left. btnContinuar_Click acts on the
 * checked option. Enter on any option or on the number box triggers it, and focusing a text box
 * checks its option.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using Once.Config;
using static Once.LogicaGlobal.LogicaGlobal;
using Once.Lib;
using Once.LogicaGlobal.Properties;

namespace Once.LogicaGlobal
{
    public class frmSuscripcion : Form
    {
        /// <summary>
        /// Set only for the two handled application types. The online activation choice passes it
        /// to Lib.Common.Execute.
        /// </summary>
        private string activarPath;

        private TipoAplicacion tipoAplicacion;

        public frmSuscripcion()
        {
            InitializeComponent();
        }

        public frmSuscripcion(TipoAplicacion tipoAplicacion)
        {
            InitializeComponent();
            this.pictureBox1.Image = Once.LogicaGlobal.Properties.Resources.DoctorVetSombraCirculo;

            // KeyPreview lets the form receive key presses from any focused control, so the shared
            // Key.EscClose_KeyDown handler sees them.
            this.KeyPreview = true;
            this.KeyDown += Key.EscClose_KeyDown;
            // The first option starts checked, so pressing Continuar without changes just closes
            // the form.
            this.optProbar.Checked = true;

            // Besides the designer's 30-character limit, the activation box also gets the shared
            // Key.JustInteger_KeyPress handler.
            this.txtActivacion.KeyPress += Once.Lib.Key.JustInteger_KeyPress;

            this.txtPreActivacion.Text = Once.Config.Config.Cfg.NumeroPreActivacion;
            string appName = "";

            this.tipoAplicacion = tipoAplicacion;

            switch (this.tipoAplicacion)
            {
                case TipoAplicacion.SelvoLix:
                    appName = "SelvoLix";
                    this.activarPath = "http:\\\\www.vendor.example\\selvolix\\activar.php";
                    break;
                case TipoAplicacion.DoctorGes:
                    appName = "Doctor Ges";
                    this.activarPath = "http:\\\\www.vendor.example\\doctorges\\activar.php";
                    break;
                default:
                    break;
            }


            // After the first activation, the first option shows the continue text and the
            // subscription end date instead of an access count.
            if (Config.Config.Cfg.PrimeraActivacionRealizada)
			{
				this.optProbar.Text = Once.LogicaGlobal.Properties.Resources.g_Continuar;
				this.lblProbar.Text = Once.LogicaGlobal.Properties.Resources.Inicio_ElPeriodeDeUsoExpira + " " + 
					Config.Config.Cfg.FechaHoraHastaSuscripcion.ToShortDateString();
			}
			else
			{
                // The remaining count is clamped at zero. Example: a maximum of 30 with 32 used
                // shows 0 rather than -2.
                int accesosRestantes = Config.Config.Cfg.MaximoAccesosSuscripcion - Config.Config.Cfg.AccesosSuscripcionUsados;
                if (accesosRestantes < 0)
                    accesosRestantes = 0;
                this.optProbar.Text += " "+ appName;
                this.lblProbar.Text = Once.LogicaGlobal.Properties.Resources.Inicio_ProbarLbl1 + " " + appName + " " +
					Once.LogicaGlobal.Properties.Resources.Inicio_ProbarLbl2 + " " + accesosRestantes.ToString() + " " +
					Once.LogicaGlobal.Properties.Resources.Inicio_ProbarLblAccesos;

                // With no accesses left, only the shared Lg.Inicio flag is set. The first option
                // still closes this dialog.
                if (accesosRestantes <= 0)
                    Lg.Inicio.SuscripcionVencida = true;
			}

            // The += appends the application name to the designer texts. The description labels
            // are instead replaced entirely with resource texts.
            this.lblTitulo.Text += " " + appName;
			 
			this.lblInfo.Text = Once.LogicaGlobal.Properties.Resources.Inicio_LblInfo1 + " " + appName + " " +
				Once.LogicaGlobal.Properties.Resources.Inicio_LblInfo2;

            this.optActivar.Text += " " + appName;
			this.lblActivar.Text = Once.LogicaGlobal.Properties.Resources.Inicio_LblActivar1 + " " + appName + " " + 
                Once.LogicaGlobal.Properties.Resources.Inicio_LblActivar2;

            this.optTengoNumero.Text += " " + appName;
            this.lblTengoNumero.Text = Once.LogicaGlobal.Properties.Resources.Inicio_LblTengoNumero;
        }


        /// <summary>
        /// Focusing the read-only pre-activation box checks the online activation option, keeping
        /// the choice in line with where the user is.
        /// </summary>
        private void txtPreActivacion_Enter(object sender, EventArgs e)
        {
            this.optActivar.Checked = true;
        }

        /// <summary>
        /// Focusing the activation number box likewise checks the enter-number option.
        /// </summary>
        private void txtActivacion_Enter(object sender, EventArgs e)
        {
            this.optTengoNumero.Checked = true;
        }

        /// <summary>
        /// Acts on whichever option is checked. If none is, the click does nothing.
        /// </summary>
        private void btnContinuar_Click(object sender, EventArgs e)
        {
            if (this.optProbar.Checked)
                this.Close();
            else if (this.optActivar.Checked)
                Lib.Common.Execute(this.activarPath);
            else if (this.optTengoNumero.Checked)
            {
                // An invalid number only shows a message and leaves the form open for another try.
                if (!Lg.Inicio.EsNumeroDeActivacionCorrecto(this.txtActivacion.Text))
                    Lib.DisplayMessages.Informacion(Once.LogicaGlobal.Properties.Resources.Inicio_NumeroActivacionIncorrecto);
                else
                {
                    // Activation runs before the message, so the end date read from
                    // Config.Config.Cfg below is the one present after activating.
                    Lg.Inicio.Activar(this.txtActivacion.Text);

                    // The two application types differ only in which thank-you resource text is
                    // shown.
                    if (this.tipoAplicacion == TipoAplicacion.SelvoLix)
                        Lib.DisplayMessages.Informacion(Once.LogicaGlobal.Properties.Resources.Inicio_GraciasPorActivar_DoctorVet + " " +
                        Config.Config.Cfg.FechaHoraHastaSuscripcion.ToShortDateString());
                    else
                        Lib.DisplayMessages.Informacion(Once.LogicaGlobal.Properties.Resources.Inicio_GraciasPorActivar + " " +
                        Config.Config.Cfg.FechaHoraHastaSuscripcion.ToShortDateString());

                    this.Close();
                }
            }
        }

        /// <summary>
        /// Enter here, or on any of the three options below, clicks Continuar so the keyboard path
        /// does the same as the mouse.
        /// </summary>
        private void txtActivacion_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.btnContinuar.PerformClick();
        }

        private void optProbar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.btnContinuar.PerformClick();
        }

        private void optActivar_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.btnContinuar.PerformClick();
        }

        private void optTengoNumero_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                this.btnContinuar.PerformClick();
        }

        /// <summary>
        /// Empty, though InitializeComponent still wires it to FormClosed.
        /// </summary>
        private void frmSuscripcion_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private IContainer components = null;
        private Panel panel1;
        private Label lblTitulo;
        private RadioButton optProbar;
        private RadioButton optActivar;
        private RadioButton optTengoNumero;
        private Label lblProbar;
        private Label lblActivar;
        private Label label4;
        private TextBox txtPreActivacion;
        private Label lblTengoNumero;
        private TextBox txtActivacion;
        private Label label6;
        private Button btnContinuar;
        private PictureBox pictureBox1;
        private Label lblInfo;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSuscripcion));
            this.panel1 = new Panel();
            this.lblInfo = new Label();
            this.pictureBox1 = new PictureBox();
            this.lblTitulo = new Label();
            this.optProbar = new RadioButton();
            this.optActivar = new RadioButton();
            this.optTengoNumero = new RadioButton();
            this.lblProbar = new Label();
            this.lblActivar = new Label();
            this.label4 = new Label();
            this.txtPreActivacion = new TextBox();
            this.lblTengoNumero = new Label();
            this.txtActivacion = new TextBox();
            this.label6 = new Label();
            this.btnContinuar = new Button();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.lblInfo);
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(177, 445);
            this.panel1.TabIndex = 0;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = Color.Transparent;
            this.lblInfo.Location = new Point(21, 153);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(140, 223);
            this.lblInfo.TabIndex = 14;
            this.lblInfo.Text = resources.GetString("lblInfo.Text");
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Once.LogicaGlobal.Properties.Resources.DoctorVetSombraCirculo;
            this.pictureBox1.Location = new Point(21, 17);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(140, 120);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            this.pictureBox1.TabIndex = 13;
            this.pictureBox1.TabStop = false;
            // 
            // lblTitulo
            // 
            this.lblTitulo.BackColor = Color.Transparent;
            this.lblTitulo.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.Blue;
            this.lblTitulo.Location = new Point(195, 17);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(373, 42);
            this.lblTitulo.TabIndex = 1;
            this.lblTitulo.Text = "Bienvenido a";
            // 
            // optProbar
            // 
            this.optProbar.BackColor = Color.Transparent;
            this.optProbar.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.optProbar.Location = new Point(199, 62);
            this.optProbar.Name = "optProbar";
            this.optProbar.Size = new Size(369, 24);
            this.optProbar.TabIndex = 2;
            this.optProbar.TabStop = true;
            this.optProbar.Text = "Probar";
            this.optProbar.UseVisualStyleBackColor = false;
            this.optProbar.KeyDown += new KeyEventHandler(this.optProbar_KeyDown);
            // 
            // optActivar
            // 
            this.optActivar.BackColor = Color.Transparent;
            this.optActivar.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.optActivar.Location = new Point(199, 128);
            this.optActivar.Name = "optActivar";
            this.optActivar.Size = new Size(369, 24);
            this.optActivar.TabIndex = 3;
            this.optActivar.TabStop = true;
            this.optActivar.Text = "Activar";
            this.optActivar.UseVisualStyleBackColor = false;
            this.optActivar.KeyDown += new KeyEventHandler(this.optActivar_KeyDown);
            // 
            // optTengoNumero
            // 
            this.optTengoNumero.BackColor = Color.Transparent;
            this.optTengoNumero.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.optTengoNumero.Location = new Point(199, 264);
            this.optTengoNumero.Name = "optTengoNumero";
            this.optTengoNumero.Size = new Size(369, 51);
            this.optTengoNumero.TabIndex = 4;
            this.optTengoNumero.TabStop = true;
            this.optTengoNumero.Text = "Tengo un número de activación y deseo activar";
            this.optTengoNumero.UseVisualStyleBackColor = false;
            this.optTengoNumero.KeyDown += new KeyEventHandler(this.optTengoNumero_KeyDown);
            // 
            // lblProbar
            // 
            this.lblProbar.BackColor = Color.Transparent;
            this.lblProbar.Location = new Point(217, 93);
            this.lblProbar.Name = "lblProbar";
            this.lblProbar.Size = new Size(351, 32);
            this.lblProbar.TabIndex = 5;
            this.lblProbar.Text = "Prueba SelvoLix sin limitaciones. Quedan x accesos.";
            // 
            // lblActivar
            // 
            this.lblActivar.BackColor = Color.Transparent;
            this.lblActivar.Location = new Point(217, 159);
            this.lblActivar.Name = "lblActivar";
            this.lblActivar.Size = new Size(351, 55);
            this.lblActivar.TabIndex = 6;
            this.lblActivar.Text = "Selecciona esta opción si desea activar SelvoLix en linea y obtener un número de activación. Durante el proceso te solicitaremos tu número de pre-activación, que figura más abajo.";
            // 
            // label4
            // 
            this.label4.BackColor = Color.Transparent;
            this.label4.Location = new Point(293, 224);
            this.label4.Name = "label4";
            this.label4.Size = new Size(141, 21);
            this.label4.TabIndex = 7;
            this.label4.Text = "Número de pre-activación:";
            this.label4.TextAlign = ContentAlignment.TopRight;
            // 
            // txtPreActivacion
            // 
            this.txtPreActivacion.BackColor = SystemColors.Window;
            this.txtPreActivacion.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtPreActivacion.Location = new Point(440, 225);
            this.txtPreActivacion.Name = "txtPreActivacion";
            this.txtPreActivacion.ReadOnly = true;
            this.txtPreActivacion.Size = new Size(128, 20);
            this.txtPreActivacion.TabIndex = 8;
            this.txtPreActivacion.TextAlign = HorizontalAlignment.Right;
            this.txtPreActivacion.Enter += new EventHandler(this.txtPreActivacion_Enter);
            // 
            // lblTengoNumero
            // 
            this.lblTengoNumero.BackColor = Color.Transparent;
            this.lblTengoNumero.Location = new Point(217, 318);
            this.lblTengoNumero.Name = "lblTengoNumero";
            this.lblTengoNumero.Size = new Size(351, 31);
            this.lblTengoNumero.TabIndex = 9;
            this.lblTengoNumero.Text = "Ingresa el número que recibiste luego de realizar el proceso de activación";
            // 
            // txtActivacion
            // 
            this.txtActivacion.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.txtActivacion.Location = new Point(440, 362);
            this.txtActivacion.MaxLength = 30;
            this.txtActivacion.Name = "txtActivacion";
            this.txtActivacion.Size = new Size(128, 20);
            this.txtActivacion.TabIndex = 11;
            this.txtActivacion.TextAlign = HorizontalAlignment.Right;
            this.txtActivacion.Enter += new EventHandler(this.txtActivacion_Enter);
            this.txtActivacion.KeyDown += new KeyEventHandler(this.txtActivacion_KeyDown);
            // 
            // label6
            // 
            this.label6.BackColor = Color.Transparent;
            this.label6.Location = new Point(293, 361);
            this.label6.Name = "label6";
            this.label6.Size = new Size(141, 21);
            this.label6.TabIndex = 10;
            this.label6.Text = "Número de activación:";
            this.label6.TextAlign = ContentAlignment.TopRight;
            // 
            // btnContinuar
            // 
            this.btnContinuar.Location = new Point(493, 410);
            this.btnContinuar.Name = "btnContinuar";
            this.btnContinuar.Size = new Size(75, 23);
            this.btnContinuar.TabIndex = 12;
            this.btnContinuar.Text = "Continuar";
            this.btnContinuar.UseVisualStyleBackColor = true;
            this.btnContinuar.Click += new EventHandler(this.btnContinuar_Click);
            // 
            // frmSuscripcion
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(591, 445);
            this.Controls.Add(this.btnContinuar);
            this.Controls.Add(this.txtActivacion);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.lblTengoNumero);
            this.Controls.Add(this.txtPreActivacion);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.lblActivar);
            this.Controls.Add(this.lblProbar);
            this.Controls.Add(this.optTengoNumero);
            this.Controls.Add(this.optActivar);
            this.Controls.Add(this.optProbar);
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSuscripcion";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = SizeGripStyle.Hide;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.FormClosed += new FormClosedEventHandler(this.frmSuscripcion_FormClosed);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
