using System;
using System.Drawing;
using System.Windows.Forms;

namespace Once.Lib.Controls
{
    /// <summary>
    /// Cuadro de texto para una ruta de archivo, con un botón que la elige en el diálogo de apertura.
    /// Text es la ruta; las teclas y los cambios del cuadro de texto se avisan también en este control.
    /// </summary>
    public class TextBoxPath : Panel
    {
        private readonly TextBox txtPath = new TextBox();
        protected Button btnSearch = new Button();

        public TextBoxPath()
        {
            Size = new Size(165, 22);
            MinimumSize = new Size(0, 21);
            btnSearch.Text = "...";
            btnSearch.Width = 30;
            btnSearch.Dock = DockStyle.Right;
            btnSearch.TabStop = false;
            btnSearch.Click += btnSearch_Click;
            txtPath.Dock = DockStyle.Fill;
            txtPath.TextChanged += (s, e) => OnTextChanged(e);
            txtPath.KeyDown += (s, e) => OnKeyDown(e);
            txtPath.KeyPress += (s, e) => OnKeyPress(e);
            txtPath.KeyUp += (s, e) => OnKeyUp(e);
            Controls.Add(txtPath);
            Controls.Add(btnSearch);
        }

        public TextBox TextBox
        {
            get { return txtPath; }
        }

        public string Path
        {
            get { return txtPath.Text; }
            set { txtPath.Text = value; }
        }

        public override string Text
        {
            get { return txtPath.Text; }
            set { txtPath.Text = value; }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                if (System.IO.File.Exists(Path)) dlg.FileName = Path;
                if (dlg.ShowDialog(FindForm()) == DialogResult.OK)
                    Path = dlg.FileName;
            }
        }
    }
}
