using System.Drawing;
using System.Windows.Forms;

namespace Once.LogicaGlobal.Template
{
    /// <summary>
    /// Renglón de la pizarra de Hoy: imagen del aviso, texto y, a la derecha, la marca de hecho
    /// (picCheck, vacía hasta que se le asigna imagen).
    /// </summary>
    public class PanelHoy : UserControl
    {
        public PictureBox pic;
        public Label lblMensaje;
        public PictureBox picCheck;
        public LogicaGlobal.HoyClass.Datos_Pizarra datosPizarra;

        public PanelHoy()
        {
            pic = new PictureBox();
            lblMensaje = new Label();
            picCheck = new PictureBox();
            SuspendLayout();

            pic.Dock = DockStyle.Left;
            pic.Size = new Size(100, 76);
            pic.SizeMode = PictureBoxSizeMode.Zoom;
            pic.BackColor = Color.Transparent;
            pic.Name = "pic";

            lblMensaje.Dock = DockStyle.Fill;
            lblMensaje.Font = new Font("Arial", 10F, FontStyle.Regular);
            lblMensaje.ForeColor = Color.FromArgb(64, 64, 64);
            lblMensaje.TextAlign = ContentAlignment.MiddleLeft;
            lblMensaje.Padding = new Padding(6, 0, 6, 0);
            lblMensaje.Name = "lblMensaje";

            picCheck.Dock = DockStyle.Right;
            picCheck.Size = new Size(40, 76);
            picCheck.SizeMode = PictureBoxSizeMode.CenterImage;
            picCheck.BackColor = Color.Transparent;
            picCheck.Name = "picCheck";

            Controls.Add(lblMensaje);
            Controls.Add(picCheck);
            Controls.Add(pic);
            BackColor = Color.White;
            BorderStyle = BorderStyle.FixedSingle;
            Margin = new Padding(3);
            Name = "PanelHoy";
            Size = new Size(960, 80);
            ResumeLayout(false);
        }

        /// <summary>
        /// Mensajes para destacar: texto grande y en negrita.
        /// </summary>
        public void TextoEnGrande()
        {
            lblMensaje.Font = new Font("Arial", 14F, FontStyle.Bold);
            lblMensaje.ForeColor = Color.FromArgb(115, 72, 152);
        }

        /// <summary>
        /// Como TextoEnGrande, con el texto presentado como botón (quien llama le pone el clic).
        /// </summary>
        public void TextoEnGrandeMasBoton()
        {
            TextoEnGrande();
            lblMensaje.TextAlign = ContentAlignment.MiddleCenter;
            lblMensaje.BackColor = Color.FromArgb(240, 236, 246);
            lblMensaje.BorderStyle = BorderStyle.FixedSingle;
        }
    }
}
