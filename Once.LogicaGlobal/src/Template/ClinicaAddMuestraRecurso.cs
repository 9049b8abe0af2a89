/*
 * Shows one stored attachment as a picture, lets the user open it, edit its description and delete
 * it. The id, path and description are taken from a row of the Recursos table, or passed in
 * directly. Only the constructors that take an id attach the click handlers and draw the picture
 * through ShowRecurso. The delete button asks for confirmation, calls Lg.DeleteRecursos and then
 * either raises RecursoDeleted or redraws the picture. In edit mode a textbox replaces the
 * description label, and losing focus saves the text with Lg.UpdateRecursos and raises regABM.
 * Also nests an event-args class, an interface and the delegate types.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Once.Data;
using Once.Lib;
using static Once.LogicaGlobal.LogicaGlobal;

namespace Once.LogicaGlobal.Template
{
    /// <summary>
    /// Tile for one attached file: a thumbnail or type icon, a description panel below it, and a
    /// delete button.
    /// </summary>
    public class ClinicaAddMuestraRecurso : UserControl
    {
        #region Propertys
        /// <summary>
        /// The key passed to Lg.UpdateRecursos and Lg.DeleteRecursos. The parameterless constructor
        /// leaves it at 0.
        /// </summary>
        private int idRecursos;
        public int IdRecursos
        {
            get { return idRecursos; }
            set { idRecursos = value; }
        }
        /// <summary>
        /// ShowRecurso and OpenRecFile read this value. Setting Path after construction does not
        /// redraw the picture, because ShowRecurso runs only in the constructors and after a failed
        /// delete.
        /// </summary>
        private string path;
        public string Path
        {
            get { return path; }
            set { path = value; }
        }
        /// <summary>
        /// Read only when the label or textbox is first created. The textbox's LostFocus handler
        /// writes it back.
        /// </summary>
        private string descripcion;
        public string Descripcion
        {
            get { return descripcion; }
            set { descripcion = value; }
        }
        private TextBox txtEdit;
        private Label lblDesc;
        #endregion

        /// <summary>
        /// Raised only when Lg.DeleteRecursos returns a non-null result.
        /// </summary>
        public event RecursoDeletedEventHandler RecursoDeleted;
        /// <summary>
        /// Raised with the tile as its only argument after each description save.
        /// </summary>
        public event RegInsertedUpdatedOrDeletedEventHandler regABM;

        /// <summary>
        /// Images get a thumbnail sized to picImage. Video, sound and other files get a fixed icon,
        /// with the path written to lblArchivo, which the designer starts hidden. Unknown types
        /// leave the current image as it is.
        /// </summary>
        private void ShowRecurso()
        {
            // Cleared first so that an image, or a type that matches no case, shows no path left
            // over from an earlier call.
            lblArchivo.Text = "";
            // The type comes only from the path, through Lg.Clinica.GetTipoRecurso.
            switch (Lg.Clinica.GetTipoRecurso(path))
            {
                case ClinicaClass.RecursosTypes.imagen:
                    // This thumbnail is the image that DisposeImage and the delete handler
                    // release.
                    picImage.Image = Once.Lib.Common.CreateThumbnail(path, picImage.Width, picImage.Height);
                    break;
                case ClinicaClass.RecursosTypes.video:
                    picImage.Image = Properties.Resources.ClinicaAddVideo;
                    lblArchivo.Text = path;
                    break;
                case ClinicaClass.RecursosTypes.sonido:
                    picImage.Image = Properties.Resources.ClinicaAddSound;
                    lblArchivo.Text = path;
                    break;
                case ClinicaClass.RecursosTypes.@file:
                    picImage.Image = Properties.Resources.ClinicaAddFile;
                    lblArchivo.Text = path;
                    break;
                default:
                    break;
            }
        }
        /// <summary>
        /// Used by both the double click and the right click. The path is handed on unchanged,
        /// including an empty one.
        /// </summary>
        private void OpenRecFile()
        {
            Once.Lib.Common.Execute(Path);
        }

        #region constructors
        /// <summary>
        /// Attaches no handlers and never calls ShowRecurso, so clicks and the delete button do
        /// nothing on this instance.
        /// </summary>
        public ClinicaAddMuestraRecurso()
        {
            InitializeComponent();
        }
        public ClinicaAddMuestraRecurso(int idRecursos)
        {
            InitializeComponent();
            this.IdRecursos = idRecursos;
            if (!this.DesignMode)
            {
                // Path and description come from the Recursos row with this id.
                DataRow rowRecurso = Lg.rc.Tables["Recursos"].FindJoin(idRecursos);
                // ToString turns a DBNull cell into an empty string, so a missing Ruta or
                // Descripcion gives "" rather than null.
                this.Path = rowRecurso["Ruta"].ToString();
                this.Descripcion = rowRecurso["Descripcion"].ToString();
            }
            this.picImage.MouseClick += new MouseEventHandler(picImage_MouseClick);
            this.picImage.MouseDoubleClick += new MouseEventHandler(picImage_MouseDoubleClick);
            this.btnDeleteRec.Click += new EventHandler(btnDeleteRec_Click);
            // Runs last, because it needs path to be set already.
            ShowRecurso();
        }
        /// <summary>
        /// Descripcion stays null here. SetEnDescripcionMode guards its length check against null
        /// and then shows an empty label.
        /// </summary>
        public ClinicaAddMuestraRecurso(int idRecursos, string fullPath)
        {
            InitializeComponent();
            this.IdRecursos = idRecursos;
            this.Path = fullPath;
            this.picImage.MouseClick += new MouseEventHandler(picImage_MouseClick);
            this.picImage.MouseDoubleClick += new MouseEventHandler(picImage_MouseDoubleClick);
            this.btnDeleteRec.Click += new EventHandler(btnDeleteRec_Click);
            ShowRecurso();
        }
        public ClinicaAddMuestraRecurso(int idRecursos, string fullPath, string descripcion)
        {
            InitializeComponent();
            this.IdRecursos = idRecursos;
            this.Path = fullPath;
            this.Descripcion = descripcion;
            this.picImage.MouseClick += new MouseEventHandler(picImage_MouseClick);
            this.picImage.MouseDoubleClick += new MouseEventHandler(picImage_MouseDoubleClick);
            this.btnDeleteRec.Click += new EventHandler(btnDeleteRec_Click);
            ShowRecurso();
        }
        #endregion

        /// <summary>
        /// Hiding the button removes the only way to delete from the tile.
        /// </summary>
        public void MostrarBotonEliminar(bool mostrar)
        {
            btnDeleteRec.Visible = mostrar;
        }
        /// <summary>
        /// Disposes both the image and the PictureBox, so the tile cannot show an image afterwards.
        /// A second call does nothing because Image is null by then.
        /// </summary>
        public void DisposeImage()
        {
            if (picImage.Image != null)
            {
                picImage.Image.Dispose();
                picImage.Image = null;
                picImage.Dispose();
            }
        }
        /// <summary>
        /// The textbox is created once and reused, so it keeps earlier edits and does not re-read
        /// descripcion on later calls.
        /// </summary>
        public void SetEnEditMode()
        {
            // On the first call lblDesc is still null, Contains returns false, and nothing is
            // removed.
            if (pnlInf.Controls.Contains(lblDesc))
            {
                pnlInf.Controls.Remove(lblDesc);
            }
            if (txtEdit == null)
            {
                txtEdit = new TextBox();
                txtEdit.Multiline = true;
                txtEdit.Margin = new Padding(0);
                // Takes the panel's size at the moment it is created, e.g. 153 by 40 with the
                // designer layout. It is not resized afterwards.
                txtEdit.Size = new Size(pnlInf.Width, pnlInf.Height);
                txtEdit.Text = descripcion;
                // Every loss of focus saves the text and notifies listeners, even when nothing
                // changed.
                txtEdit.LostFocus += new EventHandler(txtEdit_LostFocus);
            }
            pnlInf.Controls.Add(txtEdit);
            pnlInf.Refresh();
        }
        /// <summary>
        /// The label is created once. Its text and width are set only at creation, so later changes
        /// to descripcion do not reach it.
        /// </summary>
        public void SetEnDescripcionMode()
        {
            // On the first call txtEdit may still be null, in which case Contains returns false.
            if (pnlInf.Controls.Contains(txtEdit))
            {
                pnlInf.Controls.Remove(txtEdit);
            }
            if (lblDesc == null)
            {
                lblDesc = new Label();
                if (descripcion != null && descripcion.Length > 50)
                {
                    // Descriptions over 50 characters are made 20 px narrower, e.g. 153 becomes
                    // 133, leaving room for the scroll bar that the auto-scrolling pnlInf shows.
                    lblDesc.MaximumSize = new Size(pnlInf.Width - 20, 600);
                }
                else
                {
                    lblDesc.MaximumSize = new Size(pnlInf.Width, 600);
                }
                lblDesc.Text = descripcion;
                // With AutoSize, MaximumSize wraps the text at the set width and lets the label
                // grow to at most 600 px high. Anything taller is cut off, while shorter overflow
                // scrolls inside pnlInf.
                lblDesc.AutoSize = true;
                lblDesc.Dock = DockStyle.Fill;
            }
            pnlInf.Controls.Add(lblDesc);
            pnlInf.Refresh();
        }
        /// <summary>
        /// descripcion is changed before Lg.UpdateRecursos runs, so it holds the new text even if
        /// that call throws.
        /// </summary>
        private void txtEdit_LostFocus(object sender, EventArgs e)
        {
            descripcion = txtEdit.Text;
            Lg.UpdateRecursos(idRecursos, txtEdit.Text);
            if (regABM != null)
            {
                regABM(this);
            }
        }
        private void picImage_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            OpenRecFile();
        }
        /// <summary>
        /// A left click does nothing.
        /// </summary>
        private void picImage_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click opens the file, the same as a double click.
            if (e.Button == MouseButtons.Right)
            {
                OpenRecFile();
            }
        }
        /// <summary>
        /// The image is released before the delete call. A non-null result raises RecursoDeleted;
        /// otherwise the tile rebuilds its image from path.
        /// </summary>
        private void btnDeleteRec_Click(object sender, EventArgs e)
        {
            // If the user declines, the image and the record stay as they are.
            if (DisplayMessages.ConfirmarEliminacion())
            {
                if (picImage.Image != null)
                {
                    picImage.Image.Dispose();
                }
                // Nulled even when it was already null, so the PictureBox never keeps a disposed
                // image while the delete runs.
                picImage.Image = null;
                if (Lg.DeleteRecursos(IdRecursos) != null)
                {
                    if (RecursoDeleted != null)
                    {
                        RecursoDeleted(this, new EventArgs());
                    }
                }
                else
                {
                    // For a type that matches no case, ShowRecurso sets no image, so the tile
                    // stays blank after a failed delete.
                    ShowRecurso();
                }
            }
        }

        #region Component Designer generated code

        private IContainer components;
        private PictureBox picImage;
        private Button btnDeleteRec;
        private TextBox textBox1;
        private Once.Lib.Controls.AntiFlickFlowLayoutPanel pnlInf;
        private Label lblArchivo;

        /// <summary>
        /// Only the components container is released here. The child controls go through
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 153 by 176 tile. The picture fills the top 136 px and pnlInf is docked in the
        /// bottom 40 px. The button and path label sit at y 112 over the picture's lower edge and
        /// are added before picImage, so they are drawn in front of it.
        /// </summary>
        private void InitializeComponent()
        {
            this.picImage = new PictureBox();
            this.btnDeleteRec = new Button();
            this.lblArchivo = new Label();
            this.pnlInf = new Once.Lib.Controls.AntiFlickFlowLayoutPanel();
            ((ISupportInitialize)(this.picImage)).BeginInit();
            this.SuspendLayout();
            // 
            // picImage
            // 
            this.picImage.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.picImage.BackColor = Color.Transparent;
            this.picImage.Location = new Point(0, 0);
            this.picImage.Margin = new Padding(0);
            this.picImage.Name = "picImage";
            this.picImage.Size = new Size(153, 136);
            this.picImage.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picImage.TabIndex = 0;
            this.picImage.TabStop = false;
            // 
            // btnDeleteRec
            // 
            this.btnDeleteRec.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnDeleteRec.Image = Properties.Resources.Delete;
            this.btnDeleteRec.Location = new Point(120, 112);
            this.btnDeleteRec.Margin = new Padding(6, 3, 3, 3);
            this.btnDeleteRec.Name = "btnDeleteRec";
            this.btnDeleteRec.Size = new Size(32, 24);
            this.btnDeleteRec.TabIndex = 0;
            this.btnDeleteRec.UseVisualStyleBackColor = true;
            // 
            // lblArchivo
            // 
            this.lblArchivo.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
            this.lblArchivo.AutoEllipsis = true;
            this.lblArchivo.ForeColor = Color.White;
            this.lblArchivo.Location = new Point(3, 112);
            this.lblArchivo.Name = "lblArchivo";
            this.lblArchivo.Size = new Size(117, 23);
            this.lblArchivo.TabIndex = 0;
            this.lblArchivo.Visible = false;
            // 
            // pnlInf
            // 
            this.pnlInf.AutoScroll = true;
            this.pnlInf.Dock = DockStyle.Bottom;
            this.pnlInf.Location = new Point(0, 136);
            this.pnlInf.Name = "pnlInf";
            this.pnlInf.Size = new Size(153, 40);
            this.pnlInf.TabIndex = 1;
            // 
            // ClinicaAddMuestraRecurso
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.lblArchivo);
            this.Controls.Add(this.btnDeleteRec);
            this.Controls.Add(this.pnlInf);
            this.Controls.Add(this.picImage);
            this.Name = "ClinicaAddMuestraRecurso";
            this.Size = new Size(153, 176);
            ((ISupportInitialize)(this.picImage)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Carries the id, path and description of a newly added attachment.
        /// </summary>
        public class RecursoAddedEventArgs : EventArgs
        {
            private int idClinicaRecurso;
            public int IdClinicaRecurso
            {
                get { return idClinicaRecurso; }
                set { idClinicaRecurso = value; }
            }
            private string path;
            public string Path
            {
                get { return path; }
                set { path = value; }
            }
            private string descripcion;
            public string Descripcion
            {
                get { return descripcion; }
                set { descripcion = value; }
            }
            /// <summary>
            /// Stores the values as given, without checking them.
            /// </summary>
            public RecursoAddedEventArgs(int idClinicaRecurso, string path, string descripcion)
            {
                this.idClinicaRecurso = idClinicaRecurso;
                this.path = path;
                this.descripcion = descripcion;
            }
        }

        public interface IAddRecurso
        {
            FlowLayoutPanel GetFlowLayout();
            object GetIDMascotasClinica();
            object SaveMascotasClinica();
            Button GetBtnAddRecurso();
            AddPanel GetAddPanel();
            string GetTablaEntidadI();
        }

        public delegate void RecursoAddedEventHandler(object sender, RecursoAddedEventArgs r);
        /// <summary>
        /// The signature of RecursoDeleted, which is raised with an empty EventArgs.
        /// </summary>
        public delegate void RecursoDeletedEventHandler(object sender, EventArgs e);
    }
}
