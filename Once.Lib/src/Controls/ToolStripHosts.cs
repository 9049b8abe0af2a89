using System;
using System.Drawing;
using System.Windows.Forms;

namespace Once.Lib.Controls
{
    /// <summary>
    /// Un ColorPanel dentro de un menú o barra de herramientas.
    /// </summary>
    public class ToolStripColorPanel : ToolStripControlHost
    {
        public ToolStripColorPanel() : base(new ColorPanel()) { }

        public ColorPanel EditingControl
        {
            get { return (ColorPanel)Control; }
        }

        public Color Color
        {
            get { return EditingControl.Color; }
            set { EditingControl.Color = value; }
        }
    }

    /// <summary>
    /// Un FontPanel dentro de un menú o barra de herramientas.
    /// </summary>
    public class ToolStripFontPanel : ToolStripControlHost
    {
        public ToolStripFontPanel() : base(new FontPanel()) { }

        public FontPanel EditingControl
        {
            get { return (FontPanel)Control; }
        }
    }

    /// <summary>
    /// Un TextBoxPath dentro de un menú o barra de herramientas.
    /// </summary>
    public class ToolStripTextBoxPath : ToolStripControlHost
    {
        public ToolStripTextBoxPath() : base(new TextBoxPath { Width = 200 })
        {
            Control.TextChanged += (s, e) => { if (TextChanged != null) TextChanged(this, e); };
        }

        /// <summary>
        /// Cada cambio de la ruta (no todos los entornos reenvían el del control alojado).
        /// </summary>
        public new event EventHandler TextChanged;

        public string Path
        {
            get { return ((TextBoxPath)Control).Path; }
            set { ((TextBoxPath)Control).Path = value; }
        }
    }
}
