/*
 * Shows a fixed bitmap inside a bordered, scrollable panel and lets the user paint on it with the
 * left mouse button, choosing the pen color from a toolbar button. Strokes go straight into the
 * bitmap and onto the screen, and the first stroke marks the panel as changed, which EsValorVacio
 * reports. GuardarImagen writes the current picture as a GIF below the application path. The
 * IEntradas members let the insert form treat the panel as an input whose value is the panel
 * itself.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Once.Lib;

namespace Once.Data
{
    class PanelImagenFija : Panel, IEntradas
    {
        #region private
        private ToolStrip barra = new ToolStrip();
        private ToolStripButton toolColor = new ToolStripButton();
        private PictureBox dibujo = new PictureBox();
        private Panel contDibujo = new Panel();
        private Label lbl;
        /// <summary>
        /// Pen color for new strokes; it starts red and changes only through the color dialog.
        /// </summary>
        private Color color = Color.Red;
        private Bitmap imagenFija;
        /// <summary>
        /// Stays false until the first stroke, and nothing here sets it back.
        /// </summary>
        private bool dibujoCambiado;
        #endregion

        #region Constructor
        /// <summary>
        /// imagenFija must not be null, because its width and height size the picture box; the
        /// panel height is fixed at 290 and the width comes from pxAnchoMax.
        /// </summary>
        public PanelImagenFija(int pxAnchoMax, string nombre, Bitmap imagenFija)
        {
            Name = nombre;
            Size = new Size(pxAnchoMax, 290);   // altura para controlar el dibujo
            TabStop = true;

            #region barra
            barra.SuspendLayout();
            barra.Items.AddRange(new ToolStripItem[] { toolColor });
            barra.Dock = DockStyle.Top;
            barra.Name = "toolStrip";
            barra.TabStop = false;

            toolColor.DisplayStyle = ToolStripItemDisplayStyle.Image;
            toolColor.Image = Once.Properties.Resources.Color;
            toolColor.Name = "toolColor";
            toolColor.Size = new Size(23, 22);
            toolColor.Text = "&Color";
            toolColor.Click += new EventHandler(Botones_Click);

            barra.ResumeLayout();
            #endregion
            
            this.imagenFija = imagenFija;
            // The picture box shows the same Bitmap object kept in imagenFija, so later strokes
            // also change that stored bitmap.
            dibujo.Image = imagenFija;
            dibujo.Size = new Size(imagenFija.Width, imagenFija.Height);
            dibujo.Name = "dibujo";
            dibujo.MouseMove += new MouseEventHandler(dibujo_MouseMove);
            
            contDibujo.Dock = DockStyle.Fill;
            contDibujo.AutoScroll = true;
            contDibujo.TabStop = true;
            contDibujo.Controls.Add(dibujo);

            // The fill panel is added before the toolbar so the toolbar is docked first and takes
            // the top strip, leaving the rest to the drawing area.
            Controls.Add(contDibujo);
            Controls.Add(barra);

            BorderStyle = BorderStyle.FixedSingle;
        }
        #endregion

        #region Eventos
        private void dibujo_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                dibujoCambiado = true;

                PictureBox pb = ((PictureBox)sender);
                
                // Each move with the button held paints a 4 by 4 dot at the cursor twice: into the
                // bitmap so it is kept, and on the control's surface so it shows at once without a
                // repaint. The cast requires the current image to be a Bitmap.
                Graphics g = Graphics.FromImage((Bitmap)pb.Image);
                Pen p = new Pen(color, 4F);
                g.FillEllipse(p.Brush, e.X, e.Y, 4, 4);

                Graphics pbGraphic = pb.CreateGraphics();

                pbGraphic.FillEllipse(p.Brush, e.X, e.Y, 4, 4);
                
                p.Dispose();
                g.Dispose();
                pbGraphic.Dispose();
            }
        }
        #endregion

        #region Botones_Click
        private void Botones_Click(object sender, EventArgs e)
        {
            if (((ToolStripButton)sender).Name == "toolColor")
            {
                ColorDialog cd = new ColorDialog();
                cd.Color = color;
                // Cancelling the dialog leaves its Color at the value set just before, so the pen
                // color stays unchanged.
                cd.ShowDialog();
                color = cd.Color;
            }
        }
        #endregion

        public void GuardarImagen(string directorio, string nombreArchivo)
        {
            try
            {
                // nombreArchivo is appended directly to this path, so directorio needs its own
                // trailing separator.
                string directorioCompleto = IO.AppPath() + directorio;    // ej: c:\mio\mio\imagenes\

                if (!Directory.Exists(directorioCompleto)) Directory.CreateDirectory(directorioCompleto);

                Common.ConvertirAGif((Bitmap)dibujo.Image, directorioCompleto + nombreArchivo);           
            }
            catch (Exception ex)
            {
                // Failures are logged rather than thrown, with -1 as the user id; GetCampo
                // requires Tag to hold the Field.
                GetCampo().Table.Rc.AppendErrorLog(Log.ErrorType.SystemInformation, 0, ex.Message, ex.Source, ex.StackTrace, -1, true);
            }            
        }
        
        #region IEntradas Miembros
        object IEntradas.GetValue()
        {
            return this; // nueva forma, en vez de sobrecarga de metodos en RuntimeInsert, para reconocer el PanelImagenFija.
        }
        void IEntradas.SetValue(object valor)
        {
            try
            {
                // Null brings back the stored fixed bitmap; a value that is not an Image fails the
                // cast and is ignored, keeping the current picture.
                if (valor != null) dibujo.Image = (Image)valor;
                else dibujo.Image = imagenFija;
            }
            catch
            {
                // si falla... muestro a secas la imagen
            }
        }
        public Field GetCampo()
        {
            return (Field)this.Tag;
        }
        Control IEntradas.GetControl()
        {
            return this;
        }
        TableLayoutDataPanel IEntradas.GetTableLayoutDataPanel()
        {
            // Walks up the parent chain, so the panel must sit inside a TableLayoutDataPanel;
            // otherwise the walk reaches null and throws.
            Control c = this.Parent;
            while (!(c is TableLayoutDataPanel)) c = c.Parent;
            return (TableLayoutDataPanel)c;
        }
        public Control GetInputControl()
        {
            return this;
        }
        public bool EsValorVacio()
        {
            return !dibujoCambiado;
        }
        public void SetLabel(Label lbl)
        {
            this.lbl = lbl;
        }
        public RuntimeEntryPanel GetRuntimeEntryPanel()
        {
            // Same parent walk, here requiring a RuntimeEntryPanel ancestor.
            Control c = this.Parent;
            while (!(c is RuntimeEntryPanel)) c = c.Parent;
            return (RuntimeEntryPanel)c;
        }
        public void SetReadOnly(bool sino)
        {

            throw new Exception("The method or operation is not implemented.");
        }
        public Once.Data.RuntimeControls.RuntimeInsert GetRuntimeInsert()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        public Label GetLabel()
        {
            throw new Exception("The method or operation is not implemented.");
        }
        #endregion
    }
}
