/*
 * Runs the main window: a top bar of section buttons, a label naming the current section, and a
 * three-dot picture that opens a menu for creating records, configuration and the about window.
 * The constructor hides buttons the user may not see, wires click and hover handlers, and stacks
 * six hidden section modules under the bar. UpdateUI then loads the button images into botones. A
 * section click runs seccion_Click, which shows the module whose Name equals the button's Tag, and
 * then btnSel_Click, which records btnSeleccionado. The hover handlers read btnSeleccionado to
 * keep the selected button highlighted. frmPrincipal_Load selects btnHoy and registers the form
 * with the global logic objects, and MuestraModulo and ShowConfig let other code change section or
 * open configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Once.Config;
using Once.Data;
using Once.Data.RuntimeControls;
using Once.Lib;
using Once.LogicaGlobal;
using Once.LogicaGlobal.Template;

using SelvoLix.Hoy;
using SelvoLix.Propietarios;
using SelvoLix.Clinica;
using SelvoLix.Agenda;
using SelvoLix.Finanzas;
using SelvoLix.Listados;
using SelvoLix.Movimientos;

using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix {
    public class frmPrincipal : Form, ICanGetModulo {

        /// <summary>
        /// Keyed by button Name. Every Button in flowButtons gets an entry, btnEnciclopedia
        /// included. Any image swap for a name missing here throws KeyNotFoundException.
        /// </summary>
        private Dictionary<string, Bitmap[]> botones = new Dictionary<string, Bitmap[]>();
        /// <summary>
        /// Modules in the order the constructor adds them. seccion_Click and GetModulo scan this
        /// list from the start.
        /// </summary>
        private List<AddPanelPrincipal> modulos = new List<AddPanelPrincipal>();
        /// <summary>
        /// btnSel_Click is the only place this is assigned, so it holds the last section button
        /// clicked. It is null until frmPrincipal_Load clicks btnHoy.
        /// </summary>
        private Button btnSeleccionado;
        /// <summary>
        /// Created on first use by configuracion_ToolStripMenuItem1_Click and read afterwards by
        /// ShowConfig.
        /// </summary>
        private frmConfig frmConfigRef;

        private IContainer components = null;
        private ContextMenuStrip menu;
        private ToolStripMenuItem nuevo_ToolStripMenuItem;
        private ToolStripMenuItem venta_ToolStripMenuItem;
        private ToolStripMenuItem compra_ToolStripMenuItem;
        private ToolStripMenuItem cobroDeuda_ToolStripMenuItem;
        private ToolStripMenuItem pagoDeuda_ToolStripMenuItem;
        private ToolStripMenuItem configuracion_ToolStripMenuItem1;
        private ToolStripMenuItem acercaDe_ToolStripMenuItem1;
        private ToolStripMenuItem tareaCita_ToolStripMenuItem;
        private ToolStripMenuItem productoServicioToolStripMenuItem;
        private ToolStripMenuItem proveedorToolStripMenuItem;
        private Once.Lib.Controls.DegradeTableLayoutPanel tblPanelSuperior;
        private Label lblSeccion;
        private Once.Lib.Controls.DegradeFlowLayoutPanel flowButtons;
        private Button btnHoy;
        private Button btnClientes;
        internal Button btnClinica;
        private Button btnAgenda;
        private Button btnFinanzas;
        private Button btnReportes;
        private Button btnEnciclopedia;
        private PictureBox pic3Puntos;

        /// <summary>
        /// The order of steps matters: InitializeComponent creates the controls, then permissions,
        /// handlers and modules are applied to them, and UpdateUI fills botones before any handler
        /// reads it.
        /// </summary>
        public frmPrincipal() {
            InitializeComponent();

            // A missing permission only hides the button. The module is still created and added
            // below.
            if (!LG.Lg.Usuarios.GetPermisosUsuarios(LG.AccessType.CONFIGURACION).ver) {
                this.configuracion_ToolStripMenuItem1.Visible = false;
            }
            if (!LG.Lg.Usuarios.GetPermisosUsuarios(LG.AccessType.PACIENTES).ver) {
                this.btnClinica.Visible = false;
            }
            if (!LG.Lg.Usuarios.GetPermisosUsuarios(LG.AccessType.FINANZAS).ver) {
                this.btnFinanzas.Visible = false;
            }
            if (!LG.Lg.Usuarios.GetPermisosUsuarios(LG.AccessType.AGENDA).ver) {
                this.btnAgenda.Visible = false;
            }
            if (!LG.Lg.Usuarios.GetPermisosUsuarios(LG.AccessType.REPORTES).ver) {
                this.btnReportes.Visible = false;
            }

            // Evento para el buton pulsado.
            this.btnHoy.Click += new EventHandler(seccion_Click);
            // seccion_Click is attached before btnSel_Click, so a click switches the section first
            // and then records the selected button.
            this.btnClientes.Click += new EventHandler(seccion_Click);
            this.btnClinica.Click += new EventHandler(seccion_Click);
            this.btnAgenda.Click += new EventHandler(seccion_Click);
            this.btnFinanzas.Click += new EventHandler(seccion_Click);
            this.btnReportes.Click += new EventHandler(seccion_Click);

            // Evento para evitar que se reinicie
            this.btnHoy.Click += new EventHandler(btnSel_Click);
            this.btnClientes.Click += new EventHandler(btnSel_Click);
            this.btnClinica.Click += new EventHandler(btnSel_Click);
            this.btnAgenda.Click += new EventHandler(btnSel_Click);
            this.btnFinanzas.Click += new EventHandler(btnSel_Click);
            this.btnReportes.Click += new EventHandler(btnSel_Click);

            // Evento para los efectos con mouse
            this.btnHoy.MouseEnter += new EventHandler(btn_MouseEnter);
            this.btnClientes.MouseEnter += new EventHandler(btn_MouseEnter);
            this.btnClinica.MouseEnter += new EventHandler(btn_MouseEnter);
            this.btnAgenda.MouseEnter += new EventHandler(btn_MouseEnter);
            this.btnFinanzas.MouseEnter += new EventHandler(btn_MouseEnter);
            this.btnReportes.MouseEnter += new EventHandler(btn_MouseEnter);
            // btnEnciclopedia gets hover images but no section handlers, so it is never the
            // selected button.
            this.btnEnciclopedia.MouseEnter += new EventHandler(btn_MouseEnter);

            // Eventos para restablecer images
            this.btnHoy.MouseLeave += new EventHandler(btn_MouseLeave);
            this.btnClientes.MouseLeave += new EventHandler(btn_MouseLeave);
            this.btnClinica.MouseLeave += new EventHandler(btn_MouseLeave);
            this.btnAgenda.MouseLeave += new EventHandler(btn_MouseLeave);
            this.btnFinanzas.MouseLeave += new EventHandler(btn_MouseLeave);
            this.btnReportes.MouseLeave += new EventHandler(btn_MouseLeave);
            this.btnEnciclopedia.MouseLeave += new EventHandler(btn_MouseLeave);

            // Colocar manitas en los botones
            foreach (Control c in this.flowButtons.Controls) {
                if (c is Button) {
                    ((Button)c).Cursor = Cursors.Hand;
                }
            }

            // Añadir los controles
            Hoy.Hoy hoy = new Hoy.Hoy();
            // Position in this list does not decide which module a button shows. That match is
            // made by Name in seccion_Click.
            modulos.Add(hoy);

            Propietarios.Propietarios propietarios = new Propietarios.Propietarios();
            modulos.Add(propietarios);

            Clínica clínica = new Clinica.Clínica();
            modulos.Add(clínica);

            Agenda.Agenda agenda = new Agenda.Agenda();
            modulos.Add(agenda);

            Finanzas.Finanzas finanzas = new Finanzas.Finanzas();
            modulos.Add(finanzas);

            Listados.Reportes reportes = new Listados.Reportes();
            modulos.Add(reportes);

            // Every module starts hidden under the top bar. The four-side anchor makes each module
            // resize with the form.
            foreach (UserControl u in modulos) {
                u.Visible = false;
                // A Y of 67 puts the module two pixels above the bottom of the 69-pixel top bar.
                // Size is not set here, so each module keeps its own size and the anchors then
                // keep its distances to the form edges.
                u.Location = new Point(0, 67);
                u.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.Controls.Add(u);
            }

            // This must run before frmPrincipal_Load, which reads botones["btnHoy"].
            this.UpdateUI();

            // This module is initialized up front. The others are initialized the first time their
            // section is selected in seccion_Click.
            propietarios.Inicializar();

            this.pic3Puntos.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Matches on Name and returns null when no module has that name.
        /// </summary>
        public AddPanelPrincipal GetModulo(string nombre) {
            // If two modules share a Name, the first one added is returned.
            foreach (AddPanelPrincipal a in modulos) {
                if (a.Name == nombre) {
                    return a;
                }
            }
            return null;
        }

        /// <summary>
        /// Selects a section as if the user had clicked its button, so the same seccion_Click and
        /// btnSel_Click path runs.
        /// </summary>
        internal void MuestraModulo(string nombre) {
            // nombre is the part after "btn", so "Clinica" finds btnClinica. If no button matches,
            // nothing changes.
            Control[] ctrl = this.flowButtons.Controls.Find("btn" + nombre, true);
            if (ctrl.Length > 0) {
                // The new button is highlighted before the click. After the click has updated
                // btnSeleccionado, the others are turned off.
                btn_MouseEnter(ctrl[0], new EventArgs());
                ((Button)ctrl[0]).PerformClick();
                // The hover highlight set above is turned off on every button except the one now
                // recorded in btnSeleccionado.
                this.AsignarImagenesApagadas();
            }
        }

        /// <summary>
        /// Sets the form icon, colors, and each button's images, Tag and text from the current
        /// culture's resources and the TipoBotones1 setting. The Tag text is what seccion_Click
        /// shows in lblSeccion and compares with module names.
        /// </summary>
        private void UpdateUI() {
            // The culture is set before any resource is read, so images and texts below come from
            // the current culture.
            SelvoLix.Properties.Resources.Culture = System.Globalization.CultureInfo.CurrentCulture;

            this.Icon = SelvoLix.Properties.Resources.SelvoLixIco;
            Key.SetTabOrderI(this);

            // Replaces the white label color set in InitializeComponent.
            this.lblSeccion.ForeColor = Color.FromArgb(115, 72, 152);

            // Cargar los botones
            this.tblPanelSuperior.BackColor = Color.White;
            this.tblPanelSuperior.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;

            // Dictionary.Add throws on a duplicate key, so the map is cleared before every rebuild
            // when UpdateUI runs again.
            botones.Clear();
            // ResourceManager.GetObject returns null for a key it cannot find, so a missing image
            // leaves a null in the array and the button shows no image.
            foreach (Control c in this.flowButtons.Controls) {
                Button btn = c as Button;
                if (btn != null) {
                    // Resource keys are built from the button name without its "btn" prefix, the
                    // numeric value of TipoBotones1, and "0" for the normal image or "1" for the
                    // highlighted one. For example, btnHoy with a value of 2 reads "Hoy20" and
                    // "Hoy21". Index 0 is always the normal image and index 1 the highlighted one.
                    botones.Add(btn.Name, new Bitmap[] { (Bitmap)SelvoLix.Properties.Resources.ResourceManager.GetObject(btn.Name.Substring(3) + (int)Config.Cfg.Visual.TipoBotones1 + "0"), (Bitmap)SelvoLix.Properties.Resources.ResourceManager.GetObject(btn.Name.Substring(3) + (int)Config.Cfg.Visual.TipoBotones1 + "1") });
                }
            }

            // Controls[s] finds the button by Name, which matches because the keys were taken from
            // btn.Name. If GetString finds no string, the Tag is null and the Tag.ToString call in
            // seccion_Click throws when that button is clicked.
            foreach (string s in botones.Keys) {
                ((Button)this.flowButtons.Controls[s]).Tag = SelvoLix.Properties.Resources.ResourceManager.GetString("frmPrincipal_" + s);
            }
            // Any other TipoBotones value leaves the button text as it is.
            if (Config.Cfg.Visual.TipoBotones1 == Once.Config.Visual.TipoBotones.Icono) {
                foreach (string s in botones.Keys) {
                    ((Button)this.flowButtons.Controls[s]).Text = "";
                }
            } else if (Config.Cfg.Visual.TipoBotones1 == Once.Config.Visual.TipoBotones.IconoMasLetras) {
                // In icon-and-text mode the visible text is the same resource string that is
                // stored in Tag.
                foreach (string s in botones.Keys) {
                    ((Button)this.flowButtons.Controls[s]).Text = SelvoLix.Properties.Resources.ResourceManager.GetString("frmPrincipal_" + s);
                }
            }
            // Buttons keep the images from the previous run until here. The only button left
            // without a fresh image is btnSeleccionado, which is handled next.
            this.AsignarImagenesApagadas();

            // Reapplies the highlighted image that AsignarImagenesApagadas never sets, so the
            // current section stays marked after a refresh.
            if (this.btnSeleccionado != null) {
                this.btnSeleccionado.Image = botones[this.btnSeleccionado.Name][1];
            }

            this.tblPanelSuperior.Refresh();
        }
        /// <summary>
        /// Called when the mouse leaves a button, after MuestraModulo's click, and from UpdateUI.
        /// Callers set btnSeleccionado's image separately.
        /// </summary>
        private void AsignarImagenesApagadas() {
            foreach (string s in botones.Keys) {
                // Buttons are compared by reference. Before the first selection, btnSeleccionado
                // is null and every button gets its normal image.
                if (this.flowButtons.Controls[s] != btnSeleccionado) {
                    ((Button)this.flowButtons.Controls[s]).Image = botones[s][0];
                }
            }
        }
        /// <summary>
        /// Wired to Activated in InitializeComponent, so it runs each time the window gets focus.
        /// ToLongDateString follows the current culture.
        /// </summary>
        private void form1_Activated(object sender, EventArgs e) {
            // The long date is capitalised on its first letter and ends with a period. The title
            // is rebuilt on every activation, so it follows the current day.
            string textoTitulo = DateTime.Now.Date.ToLongDateString().Substring(0, 1).ToUpper() + DateTime.Now.Date.ToLongDateString().Substring(1) + ".";
            textoTitulo = "SelvoLix - " + textoTitulo;

            this.Text = textoTitulo;
        }
        /// <summary>
        /// Makes the flow panel rearrange the section buttons for the new width.
        /// </summary>
        private void frmPrincipal_Resize(object sender, EventArgs e) {
            this.flowButtons.PerformLayout();
        }

        /// <summary>
        /// Shows the module for the clicked section button and puts the button's Tag in the header.
        /// Each button wired here needs a non-null Tag, which UpdateUI sets.
        /// </summary>
        private void seccion_Click(object sender, EventArgs e) {
            // FindForm returns this form. Layout is suspended so that hiding and showing modules
            // is laid out once, at ResumeLayout.
            Form f = this.FindForm();
            f.SuspendLayout();
            this.lblSeccion.Text = ((Button)sender).Tag.ToString();

            foreach (AddPanelPrincipal addPanel in modulos) {
                // Every module is hidden first, so only one is visible after the loop.
                addPanel.Visible = false;
                // The module shown is the one whose Name equals the button's Tag, which is the
                // localized "frmPrincipal_" + button name text. Renaming a module or changing that
                // resource string breaks the match. If nothing matches, every module stays hidden.
                if (addPanel.Name == (((Button)sender).Tag.ToString())) {
                    addPanel.SuspendLayout();
                    // The first selection initializes the module under a wait cursor. Later
                    // selections only refresh it.
                    if (!addPanel.Inicializado) {
                        // The cursor is set back to Arrow rather than to whatever it was before.
                        // If Inicializar throws, the wait cursor stays.
                        this.Cursor = Cursors.WaitCursor;
                        addPanel.Inicializar();
                        this.Cursor = Cursors.Arrow;
                    } else {
                        addPanel.UpdateUI();
                    }
                    addPanel.ResumeLayout();
                    addPanel.Visible = true;
                }
            }
            f.ResumeLayout();
        }
        /// <summary>
        /// Runs after seccion_Click for the same click, so the section has already switched when
        /// the selection is recorded.
        /// </summary>
        private void btnSel_Click(object sender, EventArgs e) {
            this.btnSeleccionado = (Button)sender;
        }
        /// <summary>
        /// Only swaps the image. Whether it stays is decided by btn_MouseLeave, which restores
        /// every button and then the selected one.
        /// </summary>
        private void btn_MouseEnter(object sender, EventArgs e) {
            Button btn = (Button)sender;
            btn.Image = botones[btn.Name][1];
        }
        private void btn_MouseLeave(object sender, EventArgs e) {
            this.AsignarImagenesApagadas();

            // btnSeleccionado must already be set. frmPrincipal_Load does this by clicking btnHoy
            // before the user can hover.
            this.btnSeleccionado.Image = botones[this.btnSeleccionado.Name][1];
        }
        private void frmPrincipal_Load(object sender, EventArgs e) {
            // The highlight is set directly because PerformClick does not raise MouseEnter.
            this.btnHoy.Image = botones["btnHoy"][1];
            // This click runs the normal section path for btnHoy, so Hoy is initialized here. In
            // the constructor only propietarios was initialized.
            this.btnHoy.PerformClick();

            // Both global logic objects get a reference to this form before the extended startup
            // call that follows.
            SelvoLix.Logica.Lg.refFrmPrincipal = this;
            LG.Lg.SetFrmPrincipal(this);
            SelvoLix.Logica.Lg.Open_Inicio_Extendido();

            // The startup notification is only queued while startup functions are still running.
            if (LG.Lg.aunRealizandoFuncionesDeInicio) {
                LG.Lg.InsertNotificacion(TipoNotificacion.RealizandoTareasDia, null);
            }
        }
        /// <summary>
        /// Hands a fixed address to Common.Execute. This button has no module, so clicking it
        /// leaves the current section and btnSeleccionado unchanged.
        /// </summary>
        private void btnEnciclopedia_Click(object sender, EventArgs e) {
            Common.Execute("http://www.vetencyclopedia.example/enciclopedia-veterinaria/");
        }
        private void frmPrincipal_FormClosed(object sender, FormClosedEventArgs e) {
            // Closing the main window ends the whole application, including any other open forms.
            Application.Exit();
        }
        /// <summary>
        /// Each click creates and shows a new about window without blocking this one.
        /// </summary>
        private void acercaDeToolStripMenuItem_Click(object sender, EventArgs e) {
            frmAcercaDe f = new frmAcercaDe(TipoAplicacion.SelvoLix);
            f.Show();
        }
        /// <summary>
        /// Unlike the other movement entries, this one selects its section through SelectNAVentas
        /// rather than MuestraModulo with a name.
        /// </summary>
        private void venta_ToolStripMenuItem_Click(object sender, EventArgs e) {
            frmMovimientos frmM = new frmMovimientos("Ventas", SelvoLix.Properties.Resources.MovimientosIco);
            Common.CenterForm(this.FindForm(), frmM);
            frmM.Show();
            frmM.SelectNAVentas();
        }
        private void compra_ToolStripMenuItem_Click(object sender, EventArgs e) {
            // Each menu action opens a new frmMovimientos window rather than reusing one, and then
            // selects the requested section by name.
            frmMovimientos frmM = new frmMovimientos("Ventas", SelvoLix.Properties.Resources.MovimientosIco);
            Common.CenterForm(this.FindForm(), frmM);
            frmM.Show();
            frmM.MuestraModulo("Compras");
        }
        private void pagoDeuda_ToolStripMenuItem_Click(object sender, EventArgs e) {
            frmMovimientos frmM = new frmMovimientos("Ventas", SelvoLix.Properties.Resources.MovimientosIco);
            Common.CenterForm(this.FindForm(), frmM);
            frmM.Show();
            frmM.MuestraModulo("Pago acreedores");
        }
        private void cobroDeuda_ToolStripMenuItem_Click(object sender, EventArgs e) {
            frmMovimientos frmM = new frmMovimientos("Ventas", SelvoLix.Properties.Resources.MovimientosIco);
            Common.CenterForm(this.FindForm(), frmM);
            frmM.Show();
            frmM.MuestraModulo("Cobro deudas");
        }
        /// <summary>
        /// Cursor.Current is the application-wide cursor, unlike this.Cursor, which seccion_Click
        /// sets on the form.
        /// </summary>
        private void configuracion_ToolStripMenuItem1_Click(object sender, EventArgs e) {
            Cursor.Current = Cursors.WaitCursor;

            // A single frmConfig is reused and recreated only when it is missing or has been
            // closed (disposed).
            if (this.frmConfigRef == null) {
                this.frmConfigRef = new frmConfig();
            }
            // A form that has been closed after Show is disposed, and calling Show on it would
            // throw ObjectDisposedException, so a new one is created instead.
            if (this.frmConfigRef.IsDisposed) {
                this.frmConfigRef = new frmConfig();
            }
            Common.CenterForm(this, this.frmConfigRef);
            this.frmConfigRef.BringToFront();
            this.frmConfigRef.Show();

            Cursor.Current = Cursors.Arrow;
        }
        /// <summary>
        /// Opens or reuses the configuration window through the menu handler, selects the tab page
        /// whose Name key is tabName, and then focuses the control whose Name is controlFocus on
        /// that page. An unknown controlFocus leaves focus where the tab change put it.
        /// </summary>
        public void ShowConfig(string tabName, string controlFocus) {
            this.configuracion_ToolStripMenuItem1_Click(this.configuracion_ToolStripMenuItem1, new EventArgs());

            // frmConfig must contain a TabControl named "tabConfiguracion", or indexing [0]
            // throws. An unknown tabName only opens the window.
            if (((TabControl)frmConfigRef.Controls.Find("tabConfiguracion", true)[0]).TabPages.ContainsKey(tabName)) {
                TabPage tbp = ((TabControl)frmConfigRef.Controls.Find("tabConfiguracion", true)[0]).TabPages[tabName];
                ((TabControl)frmConfigRef.Controls.Find("tabConfiguracion", true)[0]).SelectedTab = tbp;

                // ContainsKey only searches the tab page's direct children, so a nested control is
                // not focused.
                if (tbp.Controls.ContainsKey(controlFocus)) {
                    Control c = tbp.Controls[controlFocus];
                    c.Select();
                    c.Focus();
                }
            }
        }

        /// <summary>
        /// Opens a new agenda window, passing the current date and time, and shows its Agenda
        /// section. Each click creates another window.
        /// </summary>
        private void tareaCita_ToolStripMenuItem_Click(object sender, EventArgs e) {
            FrmAgendaAdd fAgenda = new FrmAgendaAdd("Agenda", SelvoLix.Properties.Resources.MovimientosIco, DateTime.Now);
            Common.CenterForm(this.FindForm(), fAgenda);
            fAgenda.Show();
            fAgenda.MuestraModulo("Agenda");
        }

        private void button1_Click_2(object sender, EventArgs e) {
        }

        private void productoServicioToolStripMenuItem_Click(object sender, EventArgs e) {
            // Only product and service creation is gated by the subscription check.
            if (!LG.Lg.Inicio.CheckSuscripcion()) {
                return;
            }
            // Asks GetInsertForm for the insert form of "Productos" in maximized mode, then
            // centers it on this form and shows it without blocking this one.
            RuntimeForm rf = SelvoLix.Logica.Lg.rc.GetInsertForm("Productos", TableInsertMode.MAXIMIZED);
            Common.CenterForm(this.FindForm(), rf);
            rf.Show();
        }

        /// <summary>
        /// Same steps as the other movement entries, showing the Proveedores section.
        /// </summary>
        private void proveedorToolStripMenuItem_Click(object sender, EventArgs e) {
            frmMovimientos frmM = new frmMovimientos("Ventas", SelvoLix.Properties.Resources.MovimientosIco);
            Common.CenterForm(this.FindForm(), frmM);
            frmM.Show();
            frmM.MuestraModulo("Proveedores");
        }

        private void pic3Puntos_Click_1(object sender, EventArgs e) {
            PictureBox p = (PictureBox)sender;
            // The menu opens at the picture's bottom-left corner. For example, a height of 69
            // gives (0, 69) in client coordinates, which is then converted to screen coordinates.
            Point f = new Point(0, p.Height);

            f = p.PointToScreen(f);
            // The picture's ContextMenuStrip is the designer's menu, so a left click here opens
            // the same menu that a right click opens on its own.
            this.pic3Puntos.ContextMenuStrip.Show(f);
        }

        #region Código generado por el diseñador de Windows Forms

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben desechar; false en caso contrario.</param>
        protected override void Dispose(bool disposing) {
            // The context menu was created with components as its container, so disposing
            // components also disposes the menu.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Método necesario para admitir el Diseñador. No se puede modificar
        /// el contenido de este método con el editor de código.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.menu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.nuevo_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.venta_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compra_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cobroDeuda_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pagoDeuda_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tareaCita_ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.productoServicioToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.proveedorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.configuracion_ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.acercaDe_ToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tblPanelSuperior = new Once.Lib.Controls.DegradeTableLayoutPanel();
            this.lblSeccion = new System.Windows.Forms.Label();
            this.flowButtons = new Once.Lib.Controls.DegradeFlowLayoutPanel();
            this.btnHoy = new System.Windows.Forms.Button();
            this.btnClientes = new System.Windows.Forms.Button();
            this.btnClinica = new System.Windows.Forms.Button();
            this.btnAgenda = new System.Windows.Forms.Button();
            this.btnFinanzas = new System.Windows.Forms.Button();
            this.btnReportes = new System.Windows.Forms.Button();
            this.btnEnciclopedia = new System.Windows.Forms.Button();
            this.pic3Puntos = new System.Windows.Forms.PictureBox();
            this.menu.SuspendLayout();
            this.tblPanelSuperior.SuspendLayout();
            this.flowButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic3Puntos)).BeginInit();
            this.SuspendLayout();
            // 
            // menu
            // 
            this.menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nuevo_ToolStripMenuItem,
            this.configuracion_ToolStripMenuItem1,
            this.acercaDe_ToolStripMenuItem1});
            this.menu.Name = "contextMenuStrip1";
            this.menu.Size = new System.Drawing.Size(151, 70);
            // 
            // nuevo_ToolStripMenuItem
            // 
            this.nuevo_ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.venta_ToolStripMenuItem,
            this.compra_ToolStripMenuItem,
            this.cobroDeuda_ToolStripMenuItem,
            this.pagoDeuda_ToolStripMenuItem,
            this.tareaCita_ToolStripMenuItem,
            this.productoServicioToolStripMenuItem,
            this.proveedorToolStripMenuItem});
            this.nuevo_ToolStripMenuItem.Name = "nuevo_ToolStripMenuItem";
            this.nuevo_ToolStripMenuItem.Size = new System.Drawing.Size(150, 22);
            this.nuevo_ToolStripMenuItem.Text = "Nuevo";
            // 
            // venta_ToolStripMenuItem
            // 
            this.venta_ToolStripMenuItem.Name = "venta_ToolStripMenuItem";
            this.venta_ToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.venta_ToolStripMenuItem.Text = "Venta";
            this.venta_ToolStripMenuItem.Click += new System.EventHandler(this.venta_ToolStripMenuItem_Click);
            // 
            // compra_ToolStripMenuItem
            // 
            this.compra_ToolStripMenuItem.Name = "compra_ToolStripMenuItem";
            this.compra_ToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.compra_ToolStripMenuItem.Text = "Compra";
            this.compra_ToolStripMenuItem.Click += new System.EventHandler(this.compra_ToolStripMenuItem_Click);
            // 
            // cobroDeuda_ToolStripMenuItem
            // 
            this.cobroDeuda_ToolStripMenuItem.Name = "cobroDeuda_ToolStripMenuItem";
            this.cobroDeuda_ToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.cobroDeuda_ToolStripMenuItem.Text = "Cobro deuda";
            this.cobroDeuda_ToolStripMenuItem.Click += new System.EventHandler(this.cobroDeuda_ToolStripMenuItem_Click);
            // 
            // pagoDeuda_ToolStripMenuItem
            // 
            this.pagoDeuda_ToolStripMenuItem.Name = "pagoDeuda_ToolStripMenuItem";
            this.pagoDeuda_ToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.pagoDeuda_ToolStripMenuItem.Text = "Pago deuda";
            this.pagoDeuda_ToolStripMenuItem.Click += new System.EventHandler(this.pagoDeuda_ToolStripMenuItem_Click);
            // 
            // tareaCita_ToolStripMenuItem
            // 
            this.tareaCita_ToolStripMenuItem.Name = "tareaCita_ToolStripMenuItem";
            this.tareaCita_ToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.tareaCita_ToolStripMenuItem.Text = "Tarea/Cita";
            this.tareaCita_ToolStripMenuItem.Click += new System.EventHandler(this.tareaCita_ToolStripMenuItem_Click);
            // 
            // productoServicioToolStripMenuItem
            // 
            this.productoServicioToolStripMenuItem.Name = "productoServicioToolStripMenuItem";
            this.productoServicioToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.productoServicioToolStripMenuItem.Text = "Producto/Servicio";
            this.productoServicioToolStripMenuItem.Click += new System.EventHandler(this.productoServicioToolStripMenuItem_Click);
            // 
            // proveedorToolStripMenuItem
            // 
            this.proveedorToolStripMenuItem.Name = "proveedorToolStripMenuItem";
            this.proveedorToolStripMenuItem.Size = new System.Drawing.Size(169, 22);
            this.proveedorToolStripMenuItem.Text = "Proveedor";
            this.proveedorToolStripMenuItem.Click += new System.EventHandler(this.proveedorToolStripMenuItem_Click);
            // 
            // configuracion_ToolStripMenuItem1
            // 
            this.configuracion_ToolStripMenuItem1.Name = "configuracion_ToolStripMenuItem1";
            this.configuracion_ToolStripMenuItem1.Size = new System.Drawing.Size(150, 22);
            this.configuracion_ToolStripMenuItem1.Text = "Configuración";
            this.configuracion_ToolStripMenuItem1.Click += new System.EventHandler(this.configuracion_ToolStripMenuItem1_Click);
            // 
            // acercaDe_ToolStripMenuItem1
            // 
            this.acercaDe_ToolStripMenuItem1.Name = "acercaDe_ToolStripMenuItem1";
            this.acercaDe_ToolStripMenuItem1.Size = new System.Drawing.Size(150, 22);
            this.acercaDe_ToolStripMenuItem1.Text = "Acerca de";
            this.acercaDe_ToolStripMenuItem1.Click += new System.EventHandler(this.acercaDeToolStripMenuItem_Click);
            // 
            // tblPanelSuperior
            // 
            this.tblPanelSuperior.ColumnCount = 4;
            this.tblPanelSuperior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPanelSuperior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 235F));
            this.tblPanelSuperior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 135F));
            this.tblPanelSuperior.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tblPanelSuperior.Controls.Add(this.lblSeccion, 2, 0);
            this.tblPanelSuperior.Controls.Add(this.flowButtons, 0, 0);
            this.tblPanelSuperior.Controls.Add(this.pic3Puntos, 3, 0);
            this.tblPanelSuperior.Degrade = null;
            this.tblPanelSuperior.Dock = System.Windows.Forms.DockStyle.Top;
            this.tblPanelSuperior.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
            this.tblPanelSuperior.Location = new System.Drawing.Point(0, 0);
            this.tblPanelSuperior.Margin = new System.Windows.Forms.Padding(0);
            this.tblPanelSuperior.Name = "tblPanelSuperior";
            this.tblPanelSuperior.RowCount = 1;
            this.tblPanelSuperior.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblPanelSuperior.Size = new System.Drawing.Size(979, 69);
            this.tblPanelSuperior.TabIndex = 36;
            // 
            // lblSeccion
            // 
            this.lblSeccion.AutoSize = true;
            this.lblSeccion.BackColor = System.Drawing.Color.Transparent;
            this.lblSeccion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblSeccion.Font = new System.Drawing.Font("Arial Black", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSeccion.ForeColor = System.Drawing.Color.White;
            this.lblSeccion.Location = new System.Drawing.Point(828, 3);
            this.lblSeccion.Margin = new System.Windows.Forms.Padding(3);
            this.lblSeccion.Name = "lblSeccion";
            this.lblSeccion.Size = new System.Drawing.Size(129, 63);
            this.lblSeccion.TabIndex = 35;
            this.lblSeccion.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // flowButtons
            // 
            this.flowButtons.AutoScroll = true;
            this.flowButtons.BackColor = System.Drawing.Color.Transparent;
            this.flowButtons.CausesValidation = false;
            this.flowButtons.Controls.Add(this.btnHoy);
            this.flowButtons.Controls.Add(this.btnClientes);
            this.flowButtons.Controls.Add(this.btnClinica);
            this.flowButtons.Controls.Add(this.btnAgenda);
            this.flowButtons.Controls.Add(this.btnFinanzas);
            this.flowButtons.Controls.Add(this.btnReportes);
            this.flowButtons.Controls.Add(this.btnEnciclopedia);
            this.flowButtons.Degrade = null;
            this.flowButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowButtons.Location = new System.Drawing.Point(0, 0);
            this.flowButtons.Margin = new System.Windows.Forms.Padding(0);
            this.flowButtons.MinimumSize = new System.Drawing.Size(106, 0);
            this.flowButtons.Name = "flowButtons";
            this.flowButtons.Size = new System.Drawing.Size(590, 69);
            this.flowButtons.TabIndex = 33;
            // 
            // btnHoy
            // 
            this.btnHoy.BackColor = System.Drawing.Color.White;
            this.btnHoy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnHoy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnHoy.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.btnHoy.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnHoy.Location = new System.Drawing.Point(6, 4);
            this.btnHoy.Margin = new System.Windows.Forms.Padding(6, 4, 3, 3);
            this.btnHoy.Name = "btnHoy";
            this.btnHoy.Size = new System.Drawing.Size(75, 59);
            this.btnHoy.TabIndex = 0;
            this.btnHoy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnHoy.UseVisualStyleBackColor = false;
            // 
            // btnClientes
            // 
            this.btnClientes.BackColor = System.Drawing.Color.White;
            this.btnClientes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClientes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClientes.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.btnClientes.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClientes.Location = new System.Drawing.Point(87, 4);
            this.btnClientes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.btnClientes.Name = "btnClientes";
            this.btnClientes.Size = new System.Drawing.Size(75, 59);
            this.btnClientes.TabIndex = 2;
            this.btnClientes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClientes.UseVisualStyleBackColor = false;
            // 
            // btnClinica
            // 
            this.btnClinica.BackColor = System.Drawing.Color.White;
            this.btnClinica.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnClinica.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClinica.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.btnClinica.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnClinica.Location = new System.Drawing.Point(168, 4);
            this.btnClinica.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.btnClinica.Name = "btnClinica";
            this.btnClinica.Size = new System.Drawing.Size(75, 59);
            this.btnClinica.TabIndex = 1;
            this.btnClinica.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnClinica.UseVisualStyleBackColor = false;
            // 
            // btnAgenda
            // 
            this.btnAgenda.BackColor = System.Drawing.Color.White;
            this.btnAgenda.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnAgenda.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnAgenda.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.btnAgenda.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnAgenda.Location = new System.Drawing.Point(249, 4);
            this.btnAgenda.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.btnAgenda.Name = "btnAgenda";
            this.btnAgenda.Size = new System.Drawing.Size(75, 59);
            this.btnAgenda.TabIndex = 4;
            this.btnAgenda.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnAgenda.UseVisualStyleBackColor = false;
            // 
            // btnFinanzas
            // 
            this.btnFinanzas.BackColor = System.Drawing.Color.White;
            this.btnFinanzas.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnFinanzas.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFinanzas.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.btnFinanzas.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnFinanzas.Location = new System.Drawing.Point(330, 4);
            this.btnFinanzas.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.btnFinanzas.Name = "btnFinanzas";
            this.btnFinanzas.Size = new System.Drawing.Size(75, 59);
            this.btnFinanzas.TabIndex = 5;
            this.btnFinanzas.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnFinanzas.UseVisualStyleBackColor = false;
            // 
            // btnReportes
            // 
            this.btnReportes.BackColor = System.Drawing.Color.White;
            this.btnReportes.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnReportes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReportes.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.btnReportes.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnReportes.Location = new System.Drawing.Point(411, 4);
            this.btnReportes.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.btnReportes.Name = "btnReportes";
            this.btnReportes.Size = new System.Drawing.Size(75, 59);
            this.btnReportes.TabIndex = 6;
            this.btnReportes.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnReportes.UseVisualStyleBackColor = false;
            // 
            // btnEnciclopedia
            // 
            this.btnEnciclopedia.BackColor = System.Drawing.Color.White;
            this.btnEnciclopedia.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnEnciclopedia.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnEnciclopedia.Font = new System.Drawing.Font("Tahoma", 6.75F);
            this.btnEnciclopedia.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.btnEnciclopedia.Location = new System.Drawing.Point(492, 4);
            this.btnEnciclopedia.Margin = new System.Windows.Forms.Padding(3, 4, 3, 3);
            this.btnEnciclopedia.Name = "btnEnciclopedia";
            this.btnEnciclopedia.Size = new System.Drawing.Size(75, 59);
            this.btnEnciclopedia.TabIndex = 3;
            this.btnEnciclopedia.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnEnciclopedia.UseVisualStyleBackColor = false;
            this.btnEnciclopedia.Click += new System.EventHandler(this.btnEnciclopedia_Click);
            // 
            // pic3Puntos
            // 
            this.pic3Puntos.BackColor = System.Drawing.Color.Transparent;
            this.pic3Puntos.ContextMenuStrip = this.menu;
            this.pic3Puntos.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pic3Puntos.Image = SelvoLix.Properties.Resources._3puntos_9_Violeta;
            this.pic3Puntos.Location = new System.Drawing.Point(960, 0);
            this.pic3Puntos.Margin = new System.Windows.Forms.Padding(0);
            this.pic3Puntos.Name = "pic3Puntos";
            this.pic3Puntos.Size = new System.Drawing.Size(19, 69);
            this.pic3Puntos.TabIndex = 38;
            this.pic3Puntos.TabStop = false;
            this.pic3Puntos.Click += new System.EventHandler(this.pic3Puntos_Click_1);
            // 
            // frmPrincipal
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(979, 694);
            this.Controls.Add(this.tblPanelSuperior);
            this.DoubleBuffered = true;
            this.Location = new System.Drawing.Point(50, 50);
            this.MinimumSize = new System.Drawing.Size(290, 400);
            this.Name = "frmPrincipal";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Activated += new System.EventHandler(this.form1_Activated);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmPrincipal_FormClosed);
            this.Load += new System.EventHandler(this.frmPrincipal_Load);
            this.Resize += new System.EventHandler(this.frmPrincipal_Resize);
            this.menu.ResumeLayout(false);
            this.tblPanelSuperior.ResumeLayout(false);
            this.tblPanelSuperior.PerformLayout();
            this.flowButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic3Puntos)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
