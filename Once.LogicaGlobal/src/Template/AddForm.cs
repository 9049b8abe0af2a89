using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Once.Lib;

namespace Once.LogicaGlobal.Template
{
    /// <summary>
    /// Formulario que aloja módulos (AddPanel): una barra superior con un botón por módulo, el
    /// título del módulo visible y enlaces; debajo, el módulo elegido. Los módulos se buscan por su
    /// título (Modulo.lblSeccion). El primero que se agrega queda visible e inicializado.
    /// </summary>
    public class AddForm : Form
    {
        /// <summary>
        /// Códigos de los módulos de la clínica, los mismos que UsuariosPermisosModulos.
        /// </summary>
        public enum EnumModulo { _Clinica = 1, _Planificadas = 4, _EstudiosComplementarios = 5, _EstudiosPorImagenes = 6, _Hospedajes = 8 }

        public LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler regABM;

        private Mascota mascota;
        public Mascota Mascota { get { return mascota; } set { mascota = value; } }

        private readonly List<Modulo> modulos = new List<Modulo>();
        private Modulo moduloVisible;
        private TableLayoutPanel tblSuperior;
        private FlowLayoutPanel flowModulos;
        private FlowLayoutPanel flowLinks;
        private Label lblSeccion;
        private ToolTip toolTip;

        public AddForm()
        {
            toolTip = new ToolTip();
            tblSuperior = new TableLayoutPanel();
            flowModulos = new FlowLayoutPanel();
            flowLinks = new FlowLayoutPanel();
            lblSeccion = new Label();
            tblSuperior.SuspendLayout();
            SuspendLayout();

            flowModulos.Dock = DockStyle.Fill;
            flowModulos.Margin = new Padding(0);
            flowModulos.Name = "flowModulos";

            lblSeccion.Dock = DockStyle.Fill;
            lblSeccion.Font = new Font("Arial Black", 12F, FontStyle.Bold);
            lblSeccion.ForeColor = Color.FromArgb(115, 72, 152);
            lblSeccion.TextAlign = ContentAlignment.MiddleCenter;
            lblSeccion.Name = "lblSeccion";

            flowLinks.Dock = DockStyle.Fill;
            flowLinks.FlowDirection = FlowDirection.TopDown;
            flowLinks.Margin = new Padding(0);
            flowLinks.Name = "flowLinks";

            tblSuperior.ColumnCount = 3;
            tblSuperior.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            tblSuperior.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tblSuperior.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 150F));
            tblSuperior.RowCount = 1;
            tblSuperior.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tblSuperior.Controls.Add(flowModulos, 0, 0);
            tblSuperior.Controls.Add(lblSeccion, 1, 0);
            tblSuperior.Controls.Add(flowLinks, 2, 0);
            tblSuperior.BackColor = Color.White;
            tblSuperior.BorderStyle = BorderStyle.FixedSingle;
            tblSuperior.Dock = DockStyle.Top;
            tblSuperior.Height = 79;
            tblSuperior.Name = "tblSuperior";

            BackColor = Color.White;
            Controls.Add(tblSuperior);
            tblSuperior.ResumeLayout(false);
            ResumeLayout(false);
        }

        public AddForm(string titulo, Icon icono)
            : this()
        {
            Text = titulo;
            Icon = icono;
        }

        /// <summary>
        /// Agrega el módulo (su panel entra directo en Controls, con su propio Name) y su botón.
        /// </summary>
        public void AddModulo(Modulo modulo)
        {
            modulos.Add(modulo);

            Button btn = new Button();
            btn.Image = modulo.imagenOff;
            btn.Size = new Size(65, 49);
            btn.FlatStyle = FlatStyle.Flat;
            btn.FlatAppearance.BorderSize = 0;
            btn.Cursor = Cursors.Hand;
            btn.Tag = modulo.lblSeccion;
            toolTip.SetToolTip(btn, modulo.lblSeccion);
            btn.Click += delegate { MuestraModulo(modulo.lblSeccion); };
            flowModulos.Controls.Add(btn);

            modulo.modulo.Visible = false;
            modulo.modulo.Dock = DockStyle.Fill;
            Controls.Add(modulo.modulo);
            modulo.modulo.BringToFront();

            if (moduloVisible == null)
                MuestraModulo(modulo.lblSeccion);
        }

        /// <summary>
        /// El panel del módulo de ese título, o null.
        /// </summary>
        public AddPanel GetModulo(string lblSeccion)
        {
            foreach (Modulo m in modulos)
            {
                if (m.lblSeccion == lblSeccion)
                    return m.modulo;
            }
            return null;
        }

        /// <summary>
        /// Muestra el módulo de ese título: la primera vez lo inicializa, después lo actualiza. Un
        /// título desconocido no cambia nada.
        /// </summary>
        public void MuestraModulo(string lblSeccion)
        {
            Modulo elegido = modulos.Find(m => m.lblSeccion == lblSeccion);
            if (elegido == null)
                return;

            SuspendLayout();
            foreach (Modulo m in modulos)
            {
                if (m != elegido)
                    m.modulo.Visible = false;
            }
            foreach (Control c in flowModulos.Controls)
            {
                Modulo m = modulos.Find(x => x.lblSeccion == (string)c.Tag);
                ((Button)c).Image = m == elegido ? m.imagenOn : m.imagenOff;
            }
            this.lblSeccion.Text = elegido.lblSeccion;
            moduloVisible = elegido;
            elegido.modulo.Visible = true;
            if (!elegido.modulo.Inicializado)
            {
                Cursor = Cursors.WaitCursor;
                elegido.modulo.Inicializar();
                Cursor = Cursors.Default;
            }
            else
            {
                elegido.modulo.UpdateUI();
            }
            ResumeLayout();
        }

        /// <summary>
        /// Enlace que abre la dirección dada.
        /// </summary>
        public void AddLink(string texto, string url)
        {
            AddLink(texto, delegate { Common.Execute(url); });
        }

        public void AddLink(string texto, LinkLabelLinkClickedEventHandler click)
        {
            LinkLabel link = new LinkLabel();
            link.Text = texto;
            link.AutoSize = true;
            link.LinkClicked += click;
            flowLinks.Controls.Add(link);
        }

        /// <summary>
        /// Para suscribir a los módulos: reenvía su aviso con el formulario como origen.
        /// </summary>
        protected void AddForm_RegABM(object sender)
        {
            if (regABM != null)
                regABM(this);
        }
    }
}
