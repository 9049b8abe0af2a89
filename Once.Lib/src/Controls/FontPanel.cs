using System;
using System.Drawing;
using System.Windows.Forms;

namespace Once.Lib.Controls
{
    /// <summary>
    /// Aviso de que el usuario eligió una fuente en un FontPanel (sender es el FontPanel).
    /// </summary>
    public delegate void FontIntChangedEventHandler(object sender, EventArgs e);

    /// <summary>
    /// Muestra una fuente y permite elegirla (y su color, con ShowColor) con el diálogo de fuentes.
    /// </summary>
    public class FontPanel : Panel
    {
        private readonly Label lblFont = new Label();
        private readonly Button btnFont = new Button();
        private Font fontSel;

        /// <summary>
        /// Cambio de FontSel por cualquier motivo (lo usa el enlace a datos).
        /// </summary>
        public event EventHandler FontSelChanged;

        /// <summary>
        /// Cambio de fuente hecho por el usuario en el diálogo.
        /// </summary>
        public event FontIntChangedEventHandler FontIntChanged;

        public FontPanel()
        {
            Size = new Size(180, 22);
            btnFont.Text = "...";
            btnFont.Width = 30;
            btnFont.Dock = DockStyle.Right;
            btnFont.Click += Elegir;
            lblFont.Dock = DockStyle.Fill;
            lblFont.BorderStyle = BorderStyle.FixedSingle;
            lblFont.TextAlign = ContentAlignment.MiddleLeft;
            lblFont.AutoEllipsis = true;
            lblFont.Click += Elegir;
            Controls.Add(lblFont);
            Controls.Add(btnFont);
            Mostrar();
        }

        /// <summary>
        /// La fuente elegida; null si no hay ninguna.
        /// </summary>
        public Font FontSel
        {
            get { return fontSel; }
            set
            {
                fontSel = value;
                Mostrar();
                if (FontSelChanged != null) FontSelChanged(this, EventArgs.Empty);
            }
        }

        public Color FontColor { get; set; }

        // Sin FontSel se muestra la fuente del propio control, que es la que abre el diálogo.
        private void Mostrar()
        {
            Font f = fontSel ?? Font;
            lblFont.Text = f.Name + ", " + f.SizeInPoints + "pt" + (f.Style != FontStyle.Regular ? ", " + f.Style : "");
        }

        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            lblFont.Font = DefaultFont;
            Mostrar();
        }

        public bool ShowColor { get; set; }

        private void Elegir(object sender, EventArgs e)
        {
            using (FontDialog dlg = new FontDialog { Font = fontSel ?? Font, ShowColor = ShowColor })
            {
                if (ShowColor && !FontColor.IsEmpty) dlg.Color = FontColor;
                if (dlg.ShowDialog(FindForm()) != DialogResult.OK) return;
                if (ShowColor) FontColor = dlg.Color;
                FontSel = dlg.Font;
                if (FontIntChanged != null) FontIntChanged(this, EventArgs.Empty);
            }
        }
    }
}
