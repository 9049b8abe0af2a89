/*
 * A UserControl that shows one clinical record entry: a bold title row (date, optional temperature
 * and weight, user) above a content row that is filled in lazily. The constructors store the id,
 * type and optional RTF text, set the title, and hook the Paint and title Click handlers. On the
 * first paint with a positive id, an Exploracion entry loads its content and resources through
 * Lg.Clinica and places them either across the whole row or in two columns. The speech methods
 * build readable text from the title and that loaded content, forcing the load if nothing has
 * painted yet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Speech.Synthesis;
using static Once.LogicaGlobal.LogicaGlobal;

namespace Once.LogicaGlobal.Template
{
    public class ClinicaBase : UserControl
    {
        #region Propertys
        /// <summary>
        /// Set only by the parameterized constructors; the parameterless constructor leaves it at
        /// 0, and then the paint handler never loads content.
        /// </summary>
        private readonly int idMascotasClinica;
        public int IdMascotasClinica
        {
            get { return idMascotasClinica; }
        }
        /// <summary>
        /// Passed to Lg.Clinica.GetClinicaExploracionMascotas on the first load only, so changing
        /// it after the content has loaded does not alter what is shown.
        /// </summary>
        private string rtfCode = "";

        public string RtfCode
        {
            get { return rtfCode; }
            set { rtfCode = value; }
        }
        private List<string> files;

        public List<string> Files
        {
            get { return files; }
            set { files = value; }
        }
        /// <summary>
        /// Chooses what the paint handler loads and how the speech methods locate text; only
        /// Exploracion loads content in the paint handler.
        /// </summary>
        private ClinicaBaseTipos clinicaBaseTipo;

        public ClinicaBaseTipos ClinicaBaseTipo
        {
            get { return clinicaBaseTipo; }
            set { clinicaBaseTipo = value; }
        }

        /// <summary>
        /// Becomes true when loading starts, so the many later Paint events do not add the content
        /// controls again; speech also checks it before forcing a load.
        /// </summary>
        private bool yaPintado;

        #endregion

        /// <summary>
        /// Gives the title label a light grey fill and a single border; SetNoSeleccionado undoes
        /// both.
        /// </summary>
        public void SetComoSeleccionado()
        {
            this.lblTituloClinica.BackColor = Color.FromArgb(224, 224, 224);
            this.lblTituloClinica.BorderStyle = BorderStyle.FixedSingle;
        }
        public void SetNoSeleccionado()
        {
            this.lblTituloClinica.BackColor = Color.Transparent;
            this.lblTituloClinica.BorderStyle = BorderStyle.None;
        }
        #region constructors
        public ClinicaBase()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Every parameterized constructor makes the title span both columns and defers the content
        /// load to the first Paint, so building many entries stays cheap until they are drawn.
        /// </summary>
        public ClinicaBase(int idMascotasClinica, DateTime fecha, string usuario, ClinicaBaseTipos tipo)
        {
            InitializeComponent();
            this.idMascotasClinica = idMascotasClinica;
            SetTitulo(fecha, usuario);
            this.Dock = DockStyle.Fill;
            this.tableLayout.SetColumnSpan(this.lblTituloClinica, 2);
            this.lblTituloClinica.Click += new EventHandler(lblTituloClinica_Click);
            this.clinicaBaseTipo = tipo;
            this.Paint += new PaintEventHandler(ClinicaBase_Paint);
        }
        public ClinicaBase(int idMascotasClinica, DateTime fecha, string usuario, string rtfCode, ClinicaBaseTipos tipo)
        {
            InitializeComponent();
            this.idMascotasClinica = idMascotasClinica;
            SetTitulo(fecha, usuario);
            this.Dock = DockStyle.Fill;
            this.tableLayout.SetColumnSpan(this.lblTituloClinica, 2);
            this.lblTituloClinica.Click += new EventHandler(lblTituloClinica_Click);
            this.rtfCode = rtfCode;
            this.clinicaBaseTipo = tipo;
            this.Paint += new PaintEventHandler(ClinicaBase_Paint);
            this.DoubleBuffered = true;
        }
        /// <summary>
        /// Temperature and weight arrive as objects and may be null or empty text; SetTitulo
        /// formats them.
        /// </summary>
        public ClinicaBase(int idMascotasClinica, DateTime fecha, object temperatura, object peso, string usuario, ClinicaBaseTipos tipo)
        {
            InitializeComponent();
            this.idMascotasClinica = idMascotasClinica;
            SetTitulo(fecha, temperatura, peso, usuario);
            this.Dock = DockStyle.Fill;
            this.tableLayout.SetColumnSpan(this.lblTituloClinica, 2);
            this.lblTituloClinica.Click += new EventHandler(lblTituloClinica_Click);
            this.clinicaBaseTipo = tipo;
            this.Paint += new PaintEventHandler(ClinicaBase_Paint);
            this.DoubleBuffered = true;
        }
        public ClinicaBase(int idMascotasClinica, DateTime fecha, object temperatura, object peso, string usuario, string rtfCode, ClinicaBaseTipos tipo)
        {
            InitializeComponent();
            this.idMascotasClinica = idMascotasClinica;
            SetTitulo(fecha, temperatura, peso, usuario);
            this.Dock = DockStyle.Fill;
            this.tableLayout.SetColumnSpan(this.lblTituloClinica, 2);
            this.lblTituloClinica.Click += new EventHandler(lblTituloClinica_Click);
            this.rtfCode = rtfCode;
            this.clinicaBaseTipo = tipo;
            this.Paint += new PaintEventHandler(ClinicaBase_Paint);
            this.DoubleBuffered = true;
        }
        #endregion

        #region Paint Logica
        /// <summary>
        /// Loads the content on the first useful paint rather than at construction, so entries that
        /// are never displayed never query for their content.
        /// </summary>
        private void ClinicaBase_Paint(object sender, PaintEventArgs e)
        {
            if (!yaPintado)
            {
                if (this.idMascotasClinica > 0)
                {
                    // The flag is set before loading, so a Paint raised during the load returns at
                    // once; if the load throws, it is not retried.
                    yaPintado = true;
                    Cursor.Current = Cursors.WaitCursor;
                    switch (this.clinicaBaseTipo)
                    {
                        case ClinicaBaseTipos.Exploracion:
                            Control ctrlContenido = Lg.Clinica.GetClinicaExploracionMascotas(this.idMascotasClinica, this.rtfCode);
                            Control ctrlRecursos = Lg.Clinica.GetClinicaExploracionRecursosMascotas(this.idMascotasClinica);
                            // A resources control with no children means nothing is attached: the
                            // content then fills the whole row. Otherwise content goes left (about
                            // 68% width) and resources right (about 32%).
                            if (ctrlRecursos.Controls.Count == 0)
                            {
                                this.AddFilaCompleta(ctrlContenido);
                            }
                            else
                            {
                                this.AddColumnaIzquierda(ctrlContenido);
                                this.AddColumnaDerecha(ctrlRecursos);
                            }
                            break;
                        default:
                            break;
                    }
                    // Restores the arrow cursor that was set to the wait cursor before the load.
                    Cursor.Current = Cursors.Arrow;
                }
            }
        }
        #endregion
        public void SetTitulo(DateTime fecha, string usuario)
        {
            lblTituloClinica.Text = fecha.ToShortDateString() + " - " + usuario;
        }
        /// <summary>
        /// Each value goes through decimal.Parse on its text (a FormatException if it is not
        /// numeric) and is shown with "F", which gives two decimals. For example, 38.5 and 4 give
        /// "date - 38.50° - 4.00kg - user". An empty value leaves only the bare "°" or "kg".
        /// </summary>
        public void SetTitulo(DateTime fecha, object temperatura, object peso, string usuario)
        {
            string temp = "";
            if (temperatura != null && temperatura.ToString() != "")
            {
                temp = decimal.Parse(temperatura.ToString()).ToString("F");
            }
            string pe = "";
            if (peso != null && peso.ToString() != "")
            {
                pe = decimal.Parse(peso.ToString()).ToString("F");
            }
            lblTituloClinica.Text = fecha.ToShortDateString() + " - " + temp + "°" + " - " + pe + "kg" + " - " + usuario;
        }

        /// <summary>
        /// Cell (0,1) is the left column of the content row; SuspendLayout/ResumeLayout make the
        /// add cause a single layout pass.
        /// </summary>
        public void AddColumnaIzquierda(Control controlToAdd)
        {
            this.tableLayout.SuspendLayout();
            this.tableLayout.Controls.Add(controlToAdd, 0, 1);
            this.tableLayout.ResumeLayout();
        }
        /// <summary>
        /// Cell (1,1) is the right column; lblTituloClinica_Click later selects whatever sits here.
        /// </summary>
        public void AddColumnaDerecha(Control controlToAdd)
        {
            this.tableLayout.SuspendLayout();
            this.tableLayout.Controls.Add(controlToAdd, 1, 1);
            this.tableLayout.ResumeLayout();
        }
        /// <summary>
        /// Uses the same cell as the left column but spans both columns, so it should not be
        /// combined with AddColumnaDerecha.
        /// </summary>
        public void AddFilaCompleta(Control controlToAdd)
        {
            this.tableLayout.SuspendLayout();
            this.tableLayout.Controls.Add(controlToAdd, 0, 1);
            this.tableLayout.SetColumnSpan(controlToAdd, 2);
            this.tableLayout.ResumeLayout();
        }
        /// <summary>
        /// Call before removing the entry so each ClinicaAddMuestraRecurso found in the first
        /// nested "flowLayout" panel can release its image. Nothing happens if no such panel
        /// exists.
        /// </summary>
        public void DisposeImagesBeforeRemove()
        {
            Control[] cCollection = this.Controls.Find("flowLayout", true);
            if (cCollection.Length > 0)
            {
                if (cCollection[0] is FlowLayoutPanel)
                {
                    FlowLayoutPanel flowLayout = (FlowLayoutPanel)cCollection[0];
                    if (flowLayout.Controls.Count > 0)
                    {
                        foreach (Control r in flowLayout.Controls)
                        {
                            if (r is ClinicaAddMuestraRecurso)
                            {
                                ((ClinicaAddMuestraRecurso)r).DisposeImage();
                            }
                        }
                    }
                }
            }
        }

        #region Speech

        /// <summary>
        /// Returns the control whose Text is read aloud, or null for types it does not handle.
        /// </summary>
        private Control GetControl_TextDeContenido_ForSpeech()
        {
            //Primero buscar el control que contiene el texto que queremos
            Control cTextSpeech = null;
            cTextSpeech = this.tableLayout.GetControlFromPosition(0, 1);
            if (cTextSpeech == null && !yaPintado)
            {
                // Runs the paint handler directly with a Graphics from CreateGraphics, so an entry
                // never shown on screen still has its content loaded before it is read.
                this.ClinicaBase_Paint(this, new PaintEventArgs(this.CreateGraphics(), this.ClientRectangle));
            }
            // The cell is read again here because the forced load above may just have filled it.
            if (this.clinicaBaseTipo == ClinicaBaseTipos.Exploracion || this.clinicaBaseTipo == ClinicaBaseTipos.Suministro)
            {
                cTextSpeech = this.tableLayout.GetControlFromPosition(0, 1);
            }
            else if (this.clinicaBaseTipo == ClinicaBaseTipos.EstudiosC || this.clinicaBaseTipo == ClinicaBaseTipos.EstudiosI)
            {
                //Primero (0,1) controlToAdd, adentro del cControlToAdd siempre esta el texto contenido del usuario
                cTextSpeech = this.tableLayout.GetControlFromPosition(0, 1);
                // Estudios types wrap the user text in a nested control named "txtContenido";
                // indexing [0] throws if it is absent.
                cTextSpeech = cTextSpeech.Controls.Find("txtContenido", true)[0];
            }
            return cTextSpeech;
        }
        private String GetTituloForSpeech()
        {
            return this.lblTituloClinica.Text + "\r\n";
        }
        /// <summary>
        /// Finds the first nested control with this name anywhere below the entry; returns null
        /// when there is none, and the cast throws if it is not a DataGridView.
        /// </summary>
        private DataGridView GetGrdEstudiosComplementarios()
        {
            DataGridView grdEstudiosComplementarios = null;
            Control[] containers = this.Controls.Find("grdEstudiosComplementarios", true);
            if (containers.Length > 0)
            {
                grdEstudiosComplementarios = (DataGridView)containers[0];
            }
            return grdEstudiosComplementarios;
        }
        /// <summary>
        /// Starts from the content control's Text (empty if none), then appends a type-specific
        /// summary.
        /// </summary>
        private String GetContenidoForSpeech()
        {
            string contenido = "";
            Control container = this.GetControl_TextDeContenido_ForSpeech();
            if (container != null)
            {
                contenido = container.Text;
            }
            if (this.clinicaBaseTipo == ClinicaBaseTipos.Exploracion || this.clinicaBaseTipo == ClinicaBaseTipos.EstudiosI)
            {
                Control[] cCollection = this.tableLayout.Controls.Find("flowLayout", true);
                if (cCollection.Length > 0)
                {
                    // Only the number of attached resources is spoken, taken as the child count of
                    // the first "flowLayout" panel.
                    contenido = contenido + "\r\n" + " Recursos adjuntos: " + cCollection[0].Controls.Count;
                }
            }
            else if (this.clinicaBaseTipo == ClinicaBaseTipos.EstudiosC)
            {
                DataGridView grdEstudios = this.GetGrdEstudiosComplementarios();
                foreach (DataGridViewRow r in grdEstudios.Rows)
                {
                    // Each row adds column 0, " = ", then columns 3 and 4 joined without a
                    // separator; cells "A", "12", "mg" give "A = 12mg". A null cell value throws
                    // here.
                    contenido = contenido + "\r\n" + grdEstudios[0, r.Index].Value.ToString() + " = " + grdEstudios[3, r.Index].Value.ToString() + grdEstudios[4, r.Index].Value.ToString();
                }
            }
            return contenido;
        }
        /// <summary>
        /// Joins the title, which already ends with a line break, then ". ", then the content text.
        /// </summary>
        public String GetSpeech()
        {
            return this.GetTituloForSpeech() + ". " + this.GetContenidoForSpeech();
        }
        private void lblTituloClinica_Click(object sender, EventArgs e)
        {
            //al click del título se para el RtfControl de la derecha
            Control c = tableLayout.GetControlFromPosition(1, 1);
            // Cell (1,1) holds a control only after content with attachments
            // has loaded.
            if (c != null)
            {
                c.Select();
            }
        }
        #endregion

        #region Component Designer generated code

        private IContainer components;
        /// <summary>
        /// Protected so derived entries can place controls; two columns split about 68/32, a fixed
        /// 46-pixel title row and an auto-sized content row.
        /// </summary>
        protected Once.Lib.Controls.DegradeTableLayoutPanel tableLayout;
        protected Label lblTituloClinica;

        /// <summary>
        /// Releases the designer components container, then the base control's resources.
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
        /// Designer layout: the title label sits in cell (0,0), and the constructors then widen it
        /// to span both columns.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayout = new Once.Lib.Controls.DegradeTableLayoutPanel();
            this.lblTituloClinica = new Label();
            this.tableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayout
            // 
            this.tableLayout.AutoSize = true;
            this.tableLayout.BackColor = Color.Transparent;
            this.tableLayout.ColumnCount = 2;
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 68.44156F));
            this.tableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 31.55844F));
            this.tableLayout.Controls.Add(this.lblTituloClinica, 0, 0);
            this.tableLayout.Degrade = null;
            this.tableLayout.Dock = DockStyle.Fill;
            this.tableLayout.Location = new Point(0, 0);
            this.tableLayout.Name = "tableLayout";
            this.tableLayout.RowCount = 2;
            this.tableLayout.RowStyles.Add(new RowStyle(SizeType.Absolute, 46F));
            this.tableLayout.RowStyles.Add(new RowStyle());
            this.tableLayout.Size = new Size(600, 101);
            this.tableLayout.TabIndex = 0;
            // 
            // lblTituloClinica
            // 
            this.lblTituloClinica.AllowDrop = true;
            this.lblTituloClinica.BackColor = Color.Transparent;
            this.lblTituloClinica.Dock = DockStyle.Fill;
            this.lblTituloClinica.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblTituloClinica.Location = new Point(3, 3);
            this.lblTituloClinica.Margin = new Padding(3, 3, 3, 0);
            this.lblTituloClinica.Name = "lblTituloClinica";
            this.lblTituloClinica.Size = new Size(404, 43);
            this.lblTituloClinica.TabIndex = 8;
            this.lblTituloClinica.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // ClinicaBase
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.AutoSize = true;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.tableLayout);
            this.DoubleBuffered = true;
            this.Margin = new Padding(0);
            this.Name = "ClinicaBase";
            this.Size = new Size(600, 101);
            this.tableLayout.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
