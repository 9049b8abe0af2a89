/*
 * Small top-most dialog that does not appear in the taskbar and only shows a resource image as its
 * background. Double buffering is turned on before the image is set. Refresh then forces an
 * immediate paint, before any message loop runs.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Once.LogicaGlobal.Properties;
using Once.Lib;
using Once.Config;

namespace Once.LogicaGlobal
{
    public  class frmActualizacionSelvoLix : Form
    {
        public frmActualizacionSelvoLix()
        {
            this.InitializeComponent();
            this.DoubleBuffered = true;
            this.BackgroundImage = Once.LogicaGlobal.Properties.Resources.SelvoLixLogoAct;
            this.Refresh();
        }

        private IContainer components = null;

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
            this.SuspendLayout();
            // 
            // frmActualizacionSelvoLix
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(299, 156);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmActualizacionSelvoLix";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.TopMost = true;
            this.ResumeLayout(false);
        }
    }
}
