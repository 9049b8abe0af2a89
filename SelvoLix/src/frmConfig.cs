/*
 * Declares, as fields only, the state of a partial Windows Forms form: two boolean flags that
 * start false, and references to a tabbed layout of labels, inputs, grids and buttons grouped by
 * tab page (users, auxiliary tables, lodging, messaging, automation, finance, agenda, clients,
 * backups, profile, network, portability, clinic, miscellaneous, activation, vet data, email).
 * Most fields are private, so only members of this class can reach them. The public buttons are
 * the exception: any code holding a form instance can reach them directly.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Once.Lib.Controls;
using Once.Lib;

namespace SelvoLix
{
    public partial class frmConfig : Form
    {
        /// <summary>
        /// Starts false. The initializer only restates the bool default, so a new form always
        /// begins with this flag cleared.
        /// </summary>
        private bool brakeEvents = false;
        /// <summary>
        /// Also starts false. The declarations give it no link to the messaging controls beyond the
        /// shared name stem.
        /// </summary>
        private bool mensajeriaInit = false;
        /// <summary>
        /// Written with its full namespace because Once.Data.RuntimeControls is not among the
        /// imported namespaces. The same holds for the users grid below.
        /// </summary>
        private Once.Data.RuntimeControls.RuntimeGridInsert riTablasAuxiliares;
        /// <summary>
        /// IContainer is the type that requires the System.ComponentModel import.
        /// </summary>
        private IContainer components;
        /// <summary>
        /// The single TabControl is the top-level grouping for the pages that follow. Each TabPage
        /// field marks the start of the controls declared for that page.
        /// </summary>
        private TabControl tabConfiguracion;
        private TabPage tabUsuarios;
        private Once.Data.RuntimeControls.RuntimeGridInsert runtimeGridInsertUsuarios;
        private LinkLabel linkLabel1;
        private TabPage tabTablasAuxiliares;
        private ComboBox cmbTablasAuxiliares;
        private TabPage tabHospedaje;
        private Label label5;
        /// <summary>
        /// The four pickers dtpRacion1 to dtpRacion4 are declared in descending order, interleaved
        /// with their labels. Declaration order here has no effect on layout or tab order.
        /// </summary>
        private DateTimePicker dtpRacion4;
        private Label label4;
        private DateTimePicker dtpRacion3;
        private Label label3;
        private DateTimePicker dtpRacion2;
        private Label label2;
        private TextBox txtCaniles;
        private DateTimePicker dtpRacion1;
        private Label label1;
        private Button btnHospedajeGuardar;
        private TabPage tabMensajeria;
        private Label label6;
        private ComboBox cmbMensaje;
        private TextBox txtMensajeria;
        private TabPage tabAutomatizacion;
        /// <summary>
        /// Public, unlike most controls here, so code outside the form can reach this button
        /// through any form instance.
        /// </summary>
        public Button btnAddMensajeSuministroPlanificado;
        private ComboBox cmbMedio;
        private ComboBox cmbCategoria;
        private CheckBox chkAgregarDeudaAVenta;
        private TabPage tabFinanzas;
        private CheckBox chkFinanzasExigirPago;
        private CheckBox chkFinanzasVentasConCantidadCero;
        private Label label9;
        private Label label8;
        private Panel panel2;
        /// <summary>
        /// The reminder and debt automation options are CheckBox toggles paired with NumericUpDown
        /// day counts. A NumericUpDown holds a decimal value kept within its Minimum and Maximum,
        /// so day counts entered here cannot fall outside that range.
        /// </summary>
        private CheckBox chkAutomatizacionEnviarRecordatorioPlanificadas;
        private CheckBox chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX;
        private Label label10;
        private NumericUpDown numAutomatizacionRecordatorioDiasAntes;
        private Label label13;
        private NumericUpDown numAutomatizacionDiasDeuda;
        private Label label12;
        private Label label11;
        private CheckBox chkAutomatizacionEnviarMensajeBienvenida;
        private Label label14;
        private CheckBox chkAutomatizacionEnviarRecordatorioDeuda;
        private CheckBox chkAutomatizacionCumpleañosMascotasDestacados;
        private CheckBox chkAutomatizacionCumpleañosMascotas;
        private CheckBox chkAutomatizacionEnviarMensajeAExFrecuentes;
        private Label label15;
        private Label label16;
        /// <summary>
        /// Three numbered radio buttons follow a label here, and the same triple pattern repeats
        /// with panels 3, 4, 5 and 1. Each triple has only numeric names, so nothing in the
        /// declarations tells them apart.
        /// </summary>
        private RadioButton radioButton3;
        private RadioButton radioButton2;
        private RadioButton radioButton1;
        private Label label17;
        private Label label18;
        private Panel panel3;
        private RadioButton radioButton4;
        private RadioButton radioButton5;
        private RadioButton radioButton6;
        private Label label20;
        private Panel panel5;
        private RadioButton radioButton10;
        private RadioButton radioButton11;
        private RadioButton radioButton12;
        private Label label19;
        private Panel panel4;
        private RadioButton radioButton7;
        private RadioButton radioButton8;
        private RadioButton radioButton9;
        private Label label7;
        private TabPage tabAgenda;
        private Label label21;
        private ComboBox comboBox1;
        private Label label22;
        private TabPage tabClientes;
        /// <summary>
        /// These checkboxes use numbered default names, mixed with named ones such as
        /// chkComunicacionGlobalEmail. Only the named ones identify the channel they belong to.
        /// </summary>
        private CheckBox checkBox16;
        private CheckBox checkBox14;
        private CheckBox checkBox15;
        private Label label24;
        private CheckBox checkBox10;
        private CheckBox chkComunicacionGlobalEmail;
        private Label label23;
        private Label label25;
        private CheckBox checkBox12;
        private CheckBox checkBox13;
        private Label label26;
        private CheckBox chkComunicacionGlobalTarea;
        private Label label38;
        private TextBox txtAsunto;
        private TabPage tabResguardos;
        private Label label39;
        private ComboBox cmbResguardoDrives;
        private Label label40;
        private Button btnRestablecer;
        private Button btnResguardar;
        /// <summary>
        /// Public, like the other reload-drives button btnPortableDrives, so external code can
        /// reach it.
        /// </summary>
        public Button btnResguardosReleerUnidades;
        private CheckBox chkAutomatizacionCumpleañosUsuarios;
        private Label label44;
        private CheckBox chkAutomatizacionCumpleañosProveedores;
        private Label label43;
        private Label label42;
        private Label label41;
        private CheckBox chkAutomatizacionCumpleañosClientes;
        private CheckBox chkAutomatizacionCumpleañosClienteDestacado;
        private GroupBox groupBox1;
        private ComboBox cmbTiposTareas;
        private Panel panel1;
        private RadioButton radioButton13;
        private RadioButton radioButton14;
        private RadioButton radioButton15;
        private TabPage tabPerfil;
        /// <summary>
        /// A CheckedListBox lets several categories be checked at once, unlike the single-choice
        /// combo boxes elsewhere on the form.
        /// </summary>
        private CheckedListBox lstPerfilBuenCompradorCategorias;
        private Label label49;
        /// <summary>
        /// The profile thresholds (minimums, percentages, day counts, totals) are plain TextBoxes,
        /// not NumericUpDowns. Their values are held as free text with no built-in range limit.
        /// </summary>
        private TextBox txtPerfilBuenCompradorTotalVenta;
        private Label label48;
        private TextBox txtPerfilBuenCompradorPorcentaje;
        private Label label47;
        private TextBox txtPerfilBuenCompradorMinimo;
        private Label label46;
        private Label label45;
        private CheckBox chkPerfilMostrarInfo;
        private Label label63;
        private TextBox txtPerfilDeudorDias;
        private Label label60;
        private TextBox txtPerfilDeudorMinimoRegistros;
        private Label label61;
        private Label label62;
        private TextBox txtPerfilAlgunasVecesOlvidaCitasPorcentaje;
        private Label label57;
        private TextBox txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros;
        private Label label58;
        private Label label59;
        private TextBox txtPerfilFrecuenteDias;
        private Label label54;
        private TextBox txtPerfilFrecuenteMinimoRegistros;
        private Label label55;
        private Label label56;
        private Label label53;
        private TextBox txtPerfilDemoraDeudasPorcentaje;
        private Label label50;
        private TextBox txtPerfilDemoraDeudasMinimoRegistros;
        private Label label51;
        private Label label52;
        private CheckBox checkBox20;
        private CheckBox checkBox21;
        private CheckBox checkBox22;
        private CheckBox checkBox23;
        private CheckBox chkComunicacionGlobalUsuariosEmail;
        private Label label67;
        private CheckBox checkBox9;
        private CheckBox checkBox11;
        private CheckBox checkBox17;
        private CheckBox checkBox18;
        private CheckBox chkComunicacionGlobalProveedoresEmail;
        private Label label66;
        private Label label65;
        private CheckBox chkUsarMEdicinaPrepaga;
        private Button btnSupervisor;
        private Button btnComun;
        private TabPage tabRed;
        private Button btnEstablecerComoServidor;
        private Button btnEstablecerComoCliente;
        private TabPage tabPortabilidad;
        public Button btnPortableDrives;
        private ComboBox cmbPortableDrives;
        private Button btnHacerPortable;
        private Label label64;
        private Label label37;
        private Panel panel6;
        /// <summary>
        /// These three radio buttons are the only ones here with descriptive names: ask first, send
        /// without asking, and do not send.
        /// </summary>
        private RadioButton optAutomatizacionRecordatorios_Preguntar;
        private RadioButton optAutomatizacionRecordatorios_EnviarSinPreguntar;
        private RadioButton optAutomatizacionRecordatorios_NoEnviar;
        private TabPage tabClinica;
        private CheckBox chkGuardarAutomaticamenteHistoriasClinicas;
        private CheckBox chkAutomatizacionClinicaAgregarUltimaVisita;
        private CheckBox chkAutomatizacionClinicaAgregarUsuario;
        private CheckBox chkAutomatizacionClinicaAgregarPeso;
        private CheckBox chkAutomatizacionClinicaAgregarEdad;
        private CheckBox chkAutomatizacionClinicaAgregarFechaHora;
        private Label label68;
        private TabPage tabMisc;
        private ComboBox cmbMiscTextoAVoz;
        private Label label70;
        /// <summary>
        /// Pairs a toggle with a NumericUpDown age in years, so the threshold is range-limited like
        /// the automation day counts.
        /// </summary>
        private CheckBox chkMascotasMuchosAñosDesactivarRecordatorios;
        private Label label71;
        private NumericUpDown numMascotasMuchosAños;
        private Label label72;
        private Label label73;
        private CheckBox chkAgendaSpeechNotificaciones;
        private CheckBox chkAgendaNotificarEnHora;
        private CheckBox chkAgendaNotificarEn30;
        private CheckBox chkAgendaNotificarEn15;
        /// <summary>
        /// Two labels give the network tab its information and explanation text, next to the
        /// buttons for setting server or client.
        /// </summary>
        private Label lblInfoRed;
        private Label lblExplicacionRed;
        private CheckBox chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX;
        /// <summary>
        /// Holds the day count for the after-expiry reminder option declared just above.
        /// </summary>
        private NumericUpDown numAutomatizacionEventualVencimiento;
        private Label label74;
        private NumericUpDown numAutomatizacionContinuarEnviadoRecDeudaCadaXDias;
        private Label label75;
        private CheckBox chkAutomatizacionContinuarEnviandoRecordatoriosDeuda;
        private Label label76;
        /// <summary>
        /// The activation tab shows the ID and the expiry date through lblIDSelvoLix,
        /// lblActivacionFechaHasta and the read-out field txtIDSelvoLix.
        /// </summary>
        private TabPage tabActivacion;
        private Label lblIDSelvoLix;
        private Label label77;
        private Label lblActivacionFechaHasta;
        private Label label80;
        private TextBox txtFinanzasTexto;
        private Label label79;
        private Label label78;
        /// <summary>
        /// The finance upper-section grid is declared with its text box, association combo box and
        /// add button. The pie group further down repeats the same grid, text, combo and button
        /// set.
        /// </summary>
        private DataGridView grdFinanzasParteSupVenta;
        /// <summary>
        /// Declared as a public Button despite the cmb prefix. Like cmdFinanzasAddPie, code outside
        /// the form can reach it.
        /// </summary>
        public Button cmbFinanzasAdd;
        private ComboBox cmbFinanzasValor_Asociacion;
        private Label label81;
        private ComboBox cmbFinanzasValor_AsociacionPie;
        private DataGridView grdFinanzasPie;
        public Button cmdFinanzasAddPie;
        private Label label82;
        private TextBox txtFinanzasTextoPie;
        private Label label83;
        private GroupBox groupBox4;
        private GroupBox groupBox3;
        private GroupBox groupBox2;
        private Label lblResguardoInfoDrAct;
        private TabPage tabDatosVet;
        /// <summary>
        /// The two unit options, pounds and kilograms, are radio buttons. Because they sit in the
        /// same container, only one of them can be selected at a time.
        /// </summary>
        private RadioButton optDatosVetLbs;
        private RadioButton optDatosVetKg;
        private Label label69;
        private Label label30;
        private TextBox txtDatosVetPropietario;
        private Label label31;
        private TextBox txtDatosVetDireccion;
        private Label label29;
        private TextBox txtDatosVetTelefonos;
        private Label label28;
        private Label label27;
        private TextBox txtDatosVetNombreVet;
        private TabPage tabEmail;
        private Button btnDatosVetTestEmail;
        private Label label36;
        private TextBox txtEmail_Host;
        private Label label35;
        /// <summary>
        /// The port is a TextBox, so it is held as text rather than as a bounded number.
        /// </summary>
        private TextBox txtEmail_Puerto;
        private Label label32;
        private TextBox txtEmail_Contrasena;
        private Label label33;
        private Label label34;
        private TextBox txtEmail_Email;
        private Label lblInfoGoogleMail;
        private Label label85;
        private TextBox txtDatosVetEmails;
        private Label label86;
        private CheckBox chkCerrarClinicaAlGuardar;
        private Button btnConfiguracionInicial;
        private Label label84;
        private CheckBox chkFinanzasMantenerClienteLuegoGuardar;
        private Label label88;
        private Label label91;
        private Label label90;
        private Label label89;
        /// <summary>
        /// Three ColorPanel fields are declared without a namespace, so their type resolves through
        /// the namespaces in scope for this file.
        /// </summary>
        private ColorPanel colorPanel3;
        private ColorPanel colorPanel2;
        private ColorPanel colorPanel1;
        private PictureBox picUsuario;
        private TextBox txtIDSelvoLix;
        private Label label87;
    }
}
