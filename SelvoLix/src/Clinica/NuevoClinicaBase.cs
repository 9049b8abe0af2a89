/*
 * Builds one clinical record entry as a four-column panel: row 0 holds a user picture, a title
 * spanning the two middle columns and a type picture, and row 1 holds a content control chosen by
 * the ClinicaBaseTipos value. The constructor fills the title, stores the RTF text, product name
 * and type, then SetControls asks LogicaGlobal.Lg.Clinica for the content and places it. GetSpeech
 * reads the title and the control in cell (0,1) and, by type, appends a count of attached
 * resources or the rows of the complementary studies grid. Selection is shown only through the
 * title's colour and border, and DisposeImagesBeforeRemove releases resource images before the
 * caller removes the controls.
 */
namespace SelvoLix.Clinica
{
    using Once.LogicaGlobal;
    using Once.LogicaGlobal.Template;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    internal class NuevoClinicaBase : TableLayoutPanel
    {
        private Label lblTituloClinica = new Label();
        private PictureBox picUsr = new PictureBox();
        private PictureBox picTipoClinica = new PictureBox();
        private List<string> files;
        private ClinicaBaseTipos clinicaBaseTipo;
        private readonly int idMascotasClinica;
        /// <summary>
        /// Passed to GetClinicaExploracionMascotas; the other types ignore it.
        /// </summary>
        private string rtfCode = "";

        /// <summary>
        /// Layout is suspended for the whole build so the table is laid out once at the end.
        /// </summary>
        public NuevoClinicaBase(int idMascotasClinica, DateTime fecha, object temperatura, object peso, string usuario, string rtfCode, ClinicaBaseTipos tipo, int idUsuario, System.Drawing.Image imgUsr, System.Drawing.Image imgTipo, object nombreProductoAux)
        {
            this.SuspendLayout();
            this.idMascotasClinica = idMascotasClinica;
            this.InitTable();
            this.InitTitulo(fecha, temperatura, peso, usuario, tipo, imgUsr, imgTipo);
            // A null nombreProductoAux leaves NombreProductoAux null, and SetControls passes that
            // on for the Suministro type.
            if (nombreProductoAux != null) this.NombreProductoAux = nombreProductoAux.ToString();
            this.lblTituloClinica.Click += new EventHandler(this.lblTituloClinica_Click);
            this.rtfCode = rtfCode;
            clinicaBaseTipo = tipo;
            // Must come after rtfCode, tipo and NombreProductoAux are stored, since SetControls
            // reads all three.
            this.SetControls(tipo);
            this.ResumeLayout();
        }

        public void AddColumnaIzquierda(Control controlToAdd)
        {
            this.SuspendLayout();
            // Cell (0,1) spanning two columns fills the left half of row 1, columns 0 and 1.
            this.Controls.Add(controlToAdd, 0, 1);
            this.SetColumnSpan(controlToAdd, 2);
            this.ResumeLayout();
        }

        public void AddColumnaDerecha(Control controlToAdd)
        {
            this.SuspendLayout();
            // Starts at column 2 and spans to column 3, filling the right half of row 1.
            this.Controls.Add(controlToAdd, 2, 1);
            this.SetColumnSpan(controlToAdd, 2);
            this.ResumeLayout();
        }

        public void AddFilaCompleta(Control controlToAdd)
        {
            this.SuspendLayout();
            this.Controls.Add(controlToAdd, 0, 1);
            // Spanning all four columns from (0,1) fills the whole content row.
            this.SetColumnSpan(controlToAdd, 4);
            this.ResumeLayout();
        }

        /// <summary>
        /// Hace un dispose a las imagenes de los recursos para luego hacer un dispose de todos los controles.
        /// </summary>
        public void DisposeImagesBeforeRemove()
        {
            // Searches all descendants but uses only the first control named "flowLayout", and
            // only if it is a FlowLayoutPanel.
            Control[] controlArray = this.Controls.Find("flowLayout", true);
            if (controlArray.Length != 0 && controlArray[0] is FlowLayoutPanel)
            {
                FlowLayoutPanel panel = (FlowLayoutPanel)controlArray[0];
                if (panel.Controls.Count > 0)
                {
                    // Only ClinicaAddMuestraRecurso children are touched; the controls stay in the
                    // panel.
                    foreach (Control control in panel.Controls)
                    {
                        if (control is ClinicaAddMuestraRecurso)
                        {
                            ((ClinicaAddMuestraRecurso)control).DisposeImage();
                        }
                    }
                }
            }
        }

        private Control GetControl_TextDeContenido_ForSpeech()
        {
            Control control = null;
            // Every type starts from the control in cell (0,1); types not named below return it as
            // is.
            control = this.GetControlFromPosition(0, 1);
            if ((this.clinicaBaseTipo == ClinicaBaseTipos.Exploracion) || (this.clinicaBaseTipo == ClinicaBaseTipos.Suministro))
            {
                control = this.GetControlFromPosition(0, 1);
            }
            else if ((this.clinicaBaseTipo == ClinicaBaseTipos.EstudiosC) || (this.clinicaBaseTipo == ClinicaBaseTipos.EstudiosI))
            {
                control = this.GetControlFromPosition(0, 1);
                // EstudiosC and EstudiosI content must hold a descendant named "txtContenido", or
                // the [0] index throws.
                control = control.Controls.Find("txtContenido", true)[0];
            }
            return control;
        }

        public string GetSpeech()
        {
            // The title already ends in CRLF, so the result reads "title\r\n. content".
            return (this.GetTituloForSpeech() + ". " + this.GetContenidoForSpeech());
        }

        private string GetContenidoForSpeech()
        {
            string text = "";
            Control control_TextDeContenido_ForSpeech = this.GetControl_TextDeContenido_ForSpeech();
            if (control_TextDeContenido_ForSpeech != null)
            {
                text = control_TextDeContenido_ForSpeech.Text;
            }
            // Exploracion and EstudiosI report only how many controls the resource panel holds,
            // e.g. "\r\n Recursos adjuntos: 3".
            if ((this.clinicaBaseTipo == ClinicaBaseTipos.Exploracion) || (this.clinicaBaseTipo == ClinicaBaseTipos.EstudiosI))
            {
                Control[] controlArray = this.Controls.Find("flowLayout", true);
                if (controlArray.Length != 0)
                {
                    text = text + "\r\n Recursos adjuntos: " + controlArray[0].Controls.Count;
                }
            }
            else if (this.clinicaBaseTipo == ClinicaBaseTipos.EstudiosC)
            {
                DataGridView grdEstudiosComplementarios = this.GetGrdEstudiosComplementarios();
                foreach (DataGridViewRow row in grdEstudiosComplementarios.Rows)
                {
                    // Each row appends columns 0, 3 and 4 with no space between the last two:
                    // values "A", "95" and "mg" give "\r\nA = 95mg".
                    text = (((text + "\r\n" + grdEstudiosComplementarios[0, row.Index].Value.ToString()) + " = " + grdEstudiosComplementarios[3, row.Index].Value.ToString()) + grdEstudiosComplementarios[4, row.Index].Value.ToString()) + "";
                }
            }
            return text;
        }

        /// <summary>
        /// Returns null when no control of that name exists.
        /// </summary>
        private DataGridView GetGrdEstudiosComplementarios()
        {
            DataGridView view = null;
            Control[] controlArray = this.Controls.Find("grdEstudiosComplementarios", true);
            if (controlArray.Length != 0)
            {
                view = (DataGridView)controlArray[0];
            }
            return view;
        }

        private string GetTituloForSpeech()
        {
            return (this.lblTituloClinica.Text + "\r\n");
        }

        public void SetComoSeleccionado()
        {
            // The selected look is a light grey background with a single border; SetNoSeleccionado
            // restores transparent with no border.
            this.lblTituloClinica.BackColor = Color.FromArgb(0xE0, 0xE0, 0xE0);
            this.lblTituloClinica.BorderStyle = BorderStyle.FixedSingle;
        }

        public void SetNoSeleccionado()
        {
            this.lblTituloClinica.BackColor = Color.Transparent;
            this.lblTituloClinica.BorderStyle = BorderStyle.None;
        }

        private void SetControls(ClinicaBaseTipos tipo)
        {
            switch (tipo)
            {
                case ClinicaBaseTipos.Exploracion:
                    {
                        // Both controls are built before the layout choice, since the choice
                        // depends on the resource control's child count.
                        Control clinicaExploracionMascotas = LogicaGlobal.Lg.Clinica.GetClinicaExploracionMascotas(this.idMascotasClinica, this.rtfCode);
                        Control controlDdatosDeRecursos = LogicaGlobal.Lg.Clinica.GetClinicaExploracionRecursosMascotas(this.idMascotasClinica);
                        // With attached resources the text and resources share row 1 half and
                        // half; without them the text takes the full row.
                        if (controlDdatosDeRecursos.Controls.Count > 0)
                        {
                            this.AddColumnaIzquierda(clinicaExploracionMascotas);
                            this.AddColumnaDerecha(controlDdatosDeRecursos);
                        }
                        else
                        {
                            this.AddFilaCompleta(clinicaExploracionMascotas);
                        }
                        break;
                    }
                case ClinicaBaseTipos.EstudiosC:
                    {
                        Control clinicaECMascotas = LogicaGlobal.Lg.Clinica.GetClinicaECMascotas(this.idMascotasClinica);
                        this.AddFilaCompleta(clinicaECMascotas);
                        break;
                    }
                case ClinicaBaseTipos.EstudiosI:
                    {
                        Control control = LogicaGlobal.Lg.Clinica.GetClinicaEIMascotas(this.idMascotasClinica);
                        this.AddFilaCompleta(control);
                        break;
                    }
                case ClinicaBaseTipos.Suministro:
                    {
                        // Suministro content is built from the product name rather than from
                        // idMascotasClinica.
                        Control control2 = LogicaGlobal.Lg.Clinica.GetClinicaSuministroControl(this.NombreProductoAux);
                        this.AddFilaCompleta(control2);
                        break;
                    }
            }
        }

        public System.Collections.Generic.List<string> Files
        {
            get
            {
                return this.files;
            }
            set
            {
                this.files = value;
            }
        }

        private string NombreProductoAux { get; set; }

        public ClinicaBaseTipos ClinicaBaseTipo
        {
            get
            {
                return this.clinicaBaseTipo;
            }
            set
            {
                this.clinicaBaseTipo = value;
            }
        }

        /// <summary>
        /// Read-only because the constructor is the only place the id is set.
        /// </summary>
        public int IdMascotasClinica
        {
            get
            {
                return this.idMascotasClinica;
            }
        }

        public string RtfCode
        {
            get
            {
                return this.rtfCode;
            }
            set
            {
                this.rtfCode = value;
            }
        }

        private void InitTitulo(DateTime fecha, object temperatura, object peso, string usuario, ClinicaBaseTipos tipo, System.Drawing.Image imgUsuario, System.Drawing.Image imgTipo)
        {
            this.picUsr.Image = imgUsuario;

            this.lblTituloClinica.Text = fecha.ToShortDateString() + " - " + usuario;
            // Null or empty temperature and weight are left out; otherwise they are parsed with
            // the current culture and shown with "F", so 38.5 appends " - 38.50°".
            if (temperatura != null && temperatura.ToString() != "")
                this.lblTituloClinica.Text += " - " + decimal.Parse(temperatura.ToString()).ToString("F") + "°";
            if (peso != null && peso.ToString() != "")
                this.lblTituloClinica.Text += " - " + decimal.Parse(peso.ToString()).ToString("F") + "kg";

            this.picTipoClinica.Image = imgTipo;
        }

        private void InitTable()
        {
            this.DoubleBuffered = true;
            this.AutoSize = true;
            // Columns are 45 px, 50 %, 50 %, 45 px, so the pictures keep a fixed width and the
            // middle halves share what remains.
            this.ColumnCount = 4;
            this.RowCount = 2;

            this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50));
            this.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 45));
            // Only row 0 gets a style, fixing the title row at 45 px, while row 1 is sized by the
            // table's defaults.
            this.RowStyles.Add(new RowStyle(SizeType.Absolute, 45));

            this.picUsr.Dock = DockStyle.Fill;
            this.lblTituloClinica.Margin = new System.Windows.Forms.Padding(3);
            this.lblTituloClinica.TextAlign = ContentAlignment.MiddleLeft;
            this.lblTituloClinica.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold);
            this.lblTituloClinica.Dock = DockStyle.Fill;
            this.picTipoClinica.Dock = DockStyle.Fill;

            this.Controls.Add(this.picUsr, 0, 0);
            this.Controls.Add(this.lblTituloClinica, 1, 0);
            // The title spans columns 1 and 2, between the two pictures in columns 0 and 3.
            this.SetColumnSpan(this.lblTituloClinica, 2);
            this.Controls.Add(this.picTipoClinica, 3, 0);
            this.Dock = DockStyle.Fill;

            this.picTipoClinica.SizeMode = PictureBoxSizeMode.CenterImage;
            this.picUsr.SizeMode = PictureBoxSizeMode.CenterImage;

        }

        private void lblTituloClinica_Click(object sender, EventArgs e)
        {
            // Clicking the title focuses the content, which every entry puts in cell (0,1).
            this.GetControlFromPosition(0, 1).Select();
        }
    }
}
