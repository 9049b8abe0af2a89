/*
 * Shows a fixed dialog that checks for and installs an application update. The constructor that
 * takes a TipoAplicacion picks the titles, the version and download addresses, and the installer
 * name prefix for that product. VerifyUpdate must run first: it reads the remote version number
 * and stores it only when it is newer. UpdateDr then uses that number to build the installer name,
 * downloads the installer to the app-data folder, runs it silently against the startup folder, and
 * exits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;
using Once.Lib;
using static Once.LogicaGlobal.LogicaGlobal;
using Once.Config;

namespace Once.LogicaGlobal
{
    public class frmActualizacion : Form
    {
        /// <summary>
        /// Stays 0 until VerifyUpdate finds a newer version, so calling UpdateDr before
        /// VerifyUpdate asks for a file named with version 0.
        /// </summary>
        private int updateVersion = 0;
        private string downloadTxtPath;
        private string downloadTxtInfoPath;
        private string downloadFilePath;
        private string updateFile;

        /// <summary>
        /// Product types other than the two handled here leave the address fields null. The
        /// download in VerifyUpdate then throws, the exception is caught, and it returns false.
        /// </summary>
        private void SetText(TipoAplicacion tipoAplicacion)
        {
            switch (tipoAplicacion)
            {
                case TipoAplicacion.SelvoLix:
                    this.Text = Once.LogicaGlobal.Properties.Resources.frmAtualizacion_FormTitle_DoctorVet;
                    lblTitulo.Text = Once.LogicaGlobal.Properties.Resources.frmAtualizacion_FormTitle_DoctorVet;
                    lblInfo.Text = Once.LogicaGlobal.Properties.Resources.frmActualizacion_lblInfo_DoctorVet;
                    downloadTxtPath = "http://www.vendor.example/selvolix/download/ver.txt";
                    downloadTxtInfoPath = "http://www.vendor.example/selvolix/download/vertxt.txt";
                    updateFile = "actSelvoLix";
                    downloadFilePath = "https://www.vendor.example/selvolix/download/";
                    break;
                case TipoAplicacion.DoctorGes:
                    this.Text = Once.LogicaGlobal.Properties.Resources.frmAtualizacion_FormTitle_DoctorGes;
                    lblTitulo.Text = Once.LogicaGlobal.Properties.Resources.frmAtualizacion_FormTitle_DoctorGes;
                    lblInfo.Text = Once.LogicaGlobal.Properties.Resources.frmActualizacion_lblInfo_DoctorGes;
                    downloadTxtPath = "http://www.vendor.example/doctorges/download/ver.txt";
                    downloadTxtInfoPath = "http://www.vendor.example/doctorges/download/vertxt.txt";
                    updateFile = "actDoctorGes";
                    downloadFilePath = "https://www.vendor.example/doctorges/download/";
                    break;
                default:
                    break;

            }            
        }
        /// <summary>
        /// Returns true when the remote number beats either the configured version or the product
        /// version read as an integer. For example, a remote 57 against a configured 56 stores 57.
        /// Network failures and text that is not a number fall into the catch and count as no
        /// update.
        /// </summary>
        internal bool VerifyUpdate()
        {
            try
            {
                // The process-wide protocol is set to TLS 1.2 before the request is made.
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                WebClient wc = new WebClient();
                string verTmp = wc.DownloadString(downloadTxtPath);
                if (int.Parse(verTmp) > Config.Config.Cfg.Version || int.Parse(verTmp) > int.Parse(Application.ProductVersion))
                {
                    this.updateVersion = int.Parse(verTmp);
                    return true;
                }
                else return false;
            }
            catch (Exception)
            {
                return false;
            }
        }
        internal void UpdateDr()
        {
            try
            {
                // With prefix actSelvoLix and version 57, this yields actSelvoLix57.exe.
                string updateFileName = updateFile + this.updateVersion.ToString() + ".exe";
                txt.Text = "Descargando actualización " + updateFileName + ".\r\n\r\n";
                WebClient dl = new WebClient();
                txt.Text += "\r\n\r\nEspera un momento por favor.";
                txt.SelectionStart = txt.Text.Length;
                // Pumps pending messages so the text box repaints before the blocking download
                // freezes the UI thread.
                Application.DoEvents();
                dl.DownloadFile(downloadFilePath + updateFileName, Lg.Inicio.GetAppDataDir() + updateFileName);
                
                // The installer gets the silent switch and the startup path with a trailing
                // backslash, in quotes so that spaces survive.
                Once.Lib.Common.Execute(Lg.Inicio.GetAppDataDir() + updateFileName, "/verysilent /DIR=\"" + Application.StartupPath + "\\\"");

                Application.Exit();
            }
            catch (Exception ex)
            {
                // Failures in the download or launch only show the message, and the application
                // keeps running.
                DisplayMessages.Informacion(ex.Message);
            }
        }

        /// <summary>
        /// Parameterless constructor: it keeps the designer text and sets no download addresses.
        /// </summary>
        public frmActualizacion()
        {
            this.InitializeComponent();
        }

        public frmActualizacion(TipoAplicacion tipoAplicacion)
        {
            InitializeComponent();
            SetText(tipoAplicacion);
            
        }

        private IContainer components = null;
        private Panel panel1;
        private Label lblInfo;
        private Label lblTitulo;
        private TextBox txt;
        private PictureBox pictureBox1;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a white left panel holds the picture, and the title, info label and
        /// read-only log box sit to its right.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.pictureBox1 = new PictureBox();
            this.lblInfo = new Label();
            this.lblTitulo = new Label();
            this.txt = new TextBox();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.pictureBox1);
            this.panel1.Dock = DockStyle.Left;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(177, 445);
            this.panel1.TabIndex = 1;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = Once.LogicaGlobal.Properties.Resources.DrActualizacion;
            this.pictureBox1.Location = new Point(-1, 123);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(175, 322);
            this.pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // lblInfo
            // 
            this.lblInfo.BackColor = Color.Transparent;
            this.lblInfo.Location = new Point(199, 49);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(369, 55);
            this.lblInfo.TabIndex = 8;
            this.lblInfo.Text = "Siempre es una buena idea mantener SelvoLix actualizado. Por favor, aguarda un momento mientras se realiza la actualización.";
            // 
            // lblTitulo
            // 
            this.lblTitulo.BackColor = Color.Transparent;
            this.lblTitulo.Font = new Font("Microsoft Sans Serif", 14.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTitulo.ForeColor = Color.Blue;
            this.lblTitulo.Location = new Point(195, 17);
            this.lblTitulo.Name = "lblTitulo";
            this.lblTitulo.Size = new Size(373, 23);
            this.lblTitulo.TabIndex = 7;
            this.lblTitulo.Text = "Actualizador de";
            // 
            // txt
            // 
            this.txt.BackColor = SystemColors.Window;
            this.txt.Location = new Point(202, 84);
            this.txt.Multiline = true;
            this.txt.Name = "txt";
            this.txt.ReadOnly = true;
            this.txt.Size = new Size(366, 349);
            this.txt.TabIndex = 9;
            // 
            // frmActualizacion
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(591, 445);
            this.Controls.Add(this.txt);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblTitulo);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmActualizacion";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Actualizador de";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
