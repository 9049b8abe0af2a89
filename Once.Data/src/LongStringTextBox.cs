using System.Windows.Forms;

namespace Once.Data
{
    /// <summary>
    /// Representa un campo que se entra como cadena de texto, con multiline.
    /// </summary>
    class LongStringTextBox : StringTextBox
    {       
        public LongStringTextBox(string fieldFullName, int maxLen, int height)
            : base(fieldFullName, maxLen, height)
        {
            // Multiline lets the later Height setting take effect. A single-line TextBox keeps its
            // font height.
            this.Multiline = true;
            ScrollBars = ScrollBars.Vertical;
            // The fixed height of 32 overrides the height argument passed to the base constructor.
            this.Height = 32;
            AcceptsReturn = true;
        }
    }
}
