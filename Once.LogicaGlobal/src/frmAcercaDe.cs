/*
 * About dialog that shows the application's name, its version from
 * Config.Config.Cfg.GetStringVersion, a short description and a web link. The constructor that
 * takes a TipoAplicacion sets these texts. It also stores the type so the link click can open the
 * matching page through Lib.Common.Execute.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Once.Config;
using Once.Lib;
using Once.LogicaGlobal.Properties;

namespace Once.LogicaGlobal
{
    public class frmAcercaDe : Form
    {
        public frmAcercaDe()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Kept so the link click handler can choose the page that matches the texts set in the
        /// constructor. The parameterless constructor leaves it at the enum's default value.
        /// </summary>
        private TipoAplicacion tipoAplicacion;

        public frmAcercaDe(TipoAplicacion tipoAplicacion)
        {
            this.InitializeComponent();
            this.tipoAplicacion = tipoAplicacion;
            // InitializeComponent must run first so the labels exist. Values other than the two
            // handled cases keep the designer texts.
            switch (tipoAplicacion)
            {
                case TipoAplicacion.SelvoLix:
                    this.Text = "Acerca de SelvoLix";
                    this.lblTitulo.Text = "SelvoLix " + Config.Config.Cfg.GetStringVersion();
                    this.lblCuerpo.Text = "La plataforma definitiva de servicios veterinarios.";
                    this.linkLabel1.Text = "SelvoLix en la Web";
                    break;
                case TipoAplicacion.DoctorGes:
                    this.Text = "Acerca de Doctor Ges";
                    this.lblTitulo.Text = "selrato Doctor Ges " + Config.Config.Cfg.GetStringVersion();
                    this.lblCuerpo.Text = "Gestión simple y práctica de negocios.";
                    this.linkLabel1.Text = "Doctor Ges en la Web";
                    break;
                default:
                    break;
            }
            
        }

        /// <summary>
        /// Opens the web page for the stored application type. Any other type makes the click do
        /// nothing.
        /// </summary>
        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            switch (tipoAplicacion)
            {
                case TipoAplicacion.SelvoLix:
                    Lib.Common.Execute("http://www.vendor.example/selvolix");
                    break;
                case TipoAplicacion.DoctorGes:
                    Lib.Common.Execute("http://www.vendor.example/doctorges");
                    break;
                default:
                    break;
            }
        }

        private IContainer components = null;
        private Label lblTitulo;
        private Label lblCuerpo;
        private LinkLabel linkLabel1;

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
            this.lblTitulo = new Label();
            this.lblCuerpo = new Label();
            this.linkLabel1 = new LinkLabel();
            this.SuspendLayout();
            // 
            // lblTitulo
            // 
            this.lblTitulo.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.Location = new Point(12, 9);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(295, 23);
            this.lblTitulo.TabIndex = 0;
            this.lblTitulo.Text = "label1";
            this.lblTitulo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblCuerpo
            // 
            this.lblCuerpo.Location = new Point(12, 32);
            this.lblCuerpo.Name = "lblCuerpo";
            this.lblCuerpo.Size = new Size(295, 89);
            this.lblCuerpo.TabIndex = 1;
            this.lblCuerpo.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // linkLabel1
            // 
            this.linkLabel1.BackColor = Color.Transparent;
            this.linkLabel1.Location = new Point(12, 130);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(295, 19);
            this.linkLabel1.TabIndex = 2;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "www.vendor.example/doctorvet";
            this.linkLabel1.TextAlign = ContentAlignment.MiddleCenter;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // frmAcercaDe
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(319, 152);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lblCuerpo);
            this.Controls.Add(this.lblTitulo);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAcercaDe";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Acerca de SelvoLix";
            this.ResumeLayout(false);
        }
    }
}
