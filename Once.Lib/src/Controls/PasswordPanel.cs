/*
 * Stacks two password-masked text boxes, the second two pixels below the first, in a
 * 150-pixel-wide panel just tall enough for both. The boxes stretch with the panel's width through
 * their anchors. The two properties read and write each box's text and never compare them.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Once.Lib.Controls
{
    /// <summary>
    /// Contraseña y su repetición, en dos cuadros de texto enmascarados, uno debajo del otro.
    /// </summary>
    public class PasswordPanel : Panel
    {
        protected TextBox txtPas = new TextBox();
        protected TextBox txtRev = new TextBox();

        public PasswordPanel()
        {
            txtPas.UseSystemPasswordChar = txtRev.UseSystemPasswordChar = true;
            txtPas.Anchor = txtRev.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
            txtPas.Location = new Point(0, 0);
            txtRev.Location = new Point(0, txtPas.Height + 2);
            Size = new Size(150, txtPas.Height * 2 + 2);
            txtPas.Width = txtRev.Width = Width;
            Controls.Add(txtPas);
            Controls.Add(txtRev);
        }

        public string Pass
        {
            get { return txtPas.Text; }
            set { txtPas.Text = value; }
        }

        public string PassRevision
        {
            get { return txtRev.Text; }
            set { txtRev.Text = value; }
        }
    }
}
