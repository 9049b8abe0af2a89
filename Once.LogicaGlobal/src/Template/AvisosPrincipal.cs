using System;
using System.Drawing;
using System.Windows.Forms;

namespace Once.LogicaGlobal.Template
{
    /// <summary>
    /// Panel de una notificación en la barra superior del formulario principal: imagen a la
    /// izquierda y texto. StartWaitDots agrega puntos animados al texto mientras se muestra.
    /// </summary>
    public class AvisosPrincipal : UserControl
    {
        public PictureBox pictureBox1;
        public Label label1;
        private Timer timerDots;
        private string textoBase;
        private int puntos;

        public AvisosPrincipal()
        {
            pictureBox1 = new PictureBox();
            label1 = new Label();
            SuspendLayout();

            pictureBox1.Dock = DockStyle.Left;
            pictureBox1.Size = new Size(50, 63);
            pictureBox1.SizeMode = PictureBoxSizeMode.CenterImage;
            pictureBox1.BackColor = Color.Transparent;
            pictureBox1.Name = "pictureBox1";

            label1.Dock = DockStyle.Fill;
            label1.Font = new Font("Arial", 9F, FontStyle.Bold);
            label1.ForeColor = Color.FromArgb(115, 72, 152);
            label1.TextAlign = ContentAlignment.MiddleLeft;
            label1.AutoEllipsis = true;
            label1.Name = "label1";

            Controls.Add(label1);
            Controls.Add(pictureBox1);
            BackColor = Color.Transparent;
            Dock = DockStyle.Fill;
            Margin = new Padding(0);
            Name = "AvisosPrincipal";
            Size = new Size(235, 63);
            ResumeLayout(false);
        }

        public AvisosPrincipal(TipoNotificacion tipoNotificacion)
            : this()
        {
            Name = "AvisosPrincipal_" + tipoNotificacion;
        }

        /// <summary>
        /// Anima "", ".", "..", "..." detrás del texto actual. El timer arranca cuando el panel
        /// tiene ventana (en el hilo de la interfaz) y se detiene al desecharlo.
        /// </summary>
        public void StartWaitDots()
        {
            textoBase = label1.Text;
            if (timerDots == null)
            {
                timerDots = new Timer();
                timerDots.Interval = 500;
                timerDots.Tick += timerDots_Tick;
            }
            if (IsHandleCreated)
                timerDots.Start();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            if (timerDots != null)
                timerDots.Start();
        }

        private void timerDots_Tick(object sender, EventArgs e)
        {
            puntos = (puntos + 1) % 4;
            label1.Text = textoBase + new string('.', puntos);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && timerDots != null)
                timerDots.Dispose();
            base.Dispose(disposing);
        }
    }
}
