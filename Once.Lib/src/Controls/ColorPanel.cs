using System;
using System.Drawing;
using System.Windows.Forms;

namespace Once.Lib.Controls
{
    /// <summary>
    /// Aviso de que el usuario eligió un color en un ColorPanel (sender es el ColorPanel).
    /// </summary>
    public delegate void ColorIntChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Muestra un color y permite elegirlo con el diálogo de colores.
    /// </summary>
    public class ColorPanel : Panel
    {
        private readonly Label lblColor = new Label();
        private readonly Button btnColor = new Button();
        private Color color = Color.Empty;

        /// <summary>
        /// Cambio de Color por cualquier motivo (lo usa el enlace a datos).
        /// </summary>
        public event EventHandler ColorChanged;

        /// <summary>
        /// Cambio de Color hecho por el usuario en el diálogo.
        /// </summary>
        public event ColorIntChangedEventHandler ColorIntChanged;

        public ColorPanel()
        {
            Size = new Size(180, 22);
            btnColor.Text = "...";
            btnColor.Width = 30;
            btnColor.Dock = DockStyle.Right;
            btnColor.Click += Elegir;
            lblColor.Dock = DockStyle.Fill;
            lblColor.BorderStyle = BorderStyle.FixedSingle;
            lblColor.TextAlign = ContentAlignment.MiddleLeft;
            lblColor.Click += Elegir;
            Controls.Add(lblColor);
            Controls.Add(btnColor);
        }

        public Color Color
        {
            get { return color; }
            set
            {
                color = value;
                lblColor.BackColor = value.IsEmpty ? SystemColors.Window : Color.FromArgb(255, value);
                lblColor.ForeColor = value.GetBrightness() < 0.5f && !value.IsEmpty ? Color.White : Color.Black;
                lblColor.Text = value.IsEmpty ? "" : value.IsNamedColor ? value.Name : "#" + value.R.ToString("X2") + value.G.ToString("X2") + value.B.ToString("X2");
                if (ColorChanged != null) ColorChanged(this, EventArgs.Empty);
            }
        }

        private void Elegir(object sender, EventArgs e)
        {
            using (ColorDialog dlg = new ColorDialog { Color = color, FullOpen = true })
            {
                if (dlg.ShowDialog(FindForm()) != DialogResult.OK) return;
                Color = dlg.Color;
                if (ColorIntChanged != null) ColorIntChanged(this, EventArgs.Empty);
            }
        }
    }
}
