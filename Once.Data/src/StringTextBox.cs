using System.Drawing;
using System.Windows.Forms;


namespace Once.Data
{
    /// <summary>
    /// Campo entrada de datos genérico que entra una cadena de texto en una sola linea.
    /// </summary>
    class StringTextBox : RuntimeTextBox
    {
        public StringTextBox(string fieldFullName, int maxLen, int height)
            : base(fieldFullName)
        {
            // MaxLength keeps the full field capacity. Only the visible width is capped.
            this.MaxLength = maxLen;
            // Width is capped at 80 characters: a 200-character field is drawn 80 "j" widths wide.
            if (maxLen > 80) maxLen = 80;
            int caracteresVisibles = maxLen;
            Size size = TextRenderer.MeasureText("j", Control.DefaultFont);
            size = new Size(caracteresVisibles * size.Width, height);
            this.Width = size.Width;
        }
    }
}
