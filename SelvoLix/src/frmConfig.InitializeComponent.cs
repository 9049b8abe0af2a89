namespace SelvoLix
{
    public partial class frmConfig : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConfig));
            this.tabConfiguracion = new System.Windows.Forms.TabControl();
            this.tabActivacion = new System.Windows.Forms.TabPage();
            this.txtIDSelvoLix = new System.Windows.Forms.TextBox();
            this.lblActivacionFechaHasta = new System.Windows.Forms.Label();
            this.lblIDSelvoLix = new System.Windows.Forms.Label();
            this.label77 = new System.Windows.Forms.Label();
            this.tabAgenda = new System.Windows.Forms.TabPage();
            this.chkAgendaSpeechNotificaciones = new System.Windows.Forms.CheckBox();
            this.chkAgendaNotificarEnHora = new System.Windows.Forms.CheckBox();
            this.chkAgendaNotificarEn30 = new System.Windows.Forms.CheckBox();
            this.chkAgendaNotificarEn15 = new System.Windows.Forms.CheckBox();
            this.label21 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.tabAutomatizacion = new System.Windows.Forms.TabPage();
            this.label76 = new System.Windows.Forms.Label();
            this.numAutomatizacionContinuarEnviadoRecDeudaCadaXDias = new System.Windows.Forms.NumericUpDown();
            this.label75 = new System.Windows.Forms.Label();
            this.chkAutomatizacionContinuarEnviandoRecordatoriosDeuda = new System.Windows.Forms.CheckBox();
            this.numAutomatizacionEventualVencimiento = new System.Windows.Forms.NumericUpDown();
            this.label74 = new System.Windows.Forms.Label();
            this.chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX = new System.Windows.Forms.CheckBox();
            this.chkMascotasMuchosAñosDesactivarRecordatorios = new System.Windows.Forms.CheckBox();
            this.label71 = new System.Windows.Forms.Label();
            this.numMascotasMuchosAños = new System.Windows.Forms.NumericUpDown();
            this.label72 = new System.Windows.Forms.Label();
            this.label73 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.optAutomatizacionRecordatorios_NoEnviar = new System.Windows.Forms.RadioButton();
            this.optAutomatizacionRecordatorios_Preguntar = new System.Windows.Forms.RadioButton();
            this.optAutomatizacionRecordatorios_EnviarSinPreguntar = new System.Windows.Forms.RadioButton();
            this.label37 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.radioButton13 = new System.Windows.Forms.RadioButton();
            this.radioButton14 = new System.Windows.Forms.RadioButton();
            this.radioButton15 = new System.Windows.Forms.RadioButton();
            this.chkAutomatizacionCumpleañosClienteDestacado = new System.Windows.Forms.CheckBox();
            this.chkAutomatizacionCumpleañosUsuarios = new System.Windows.Forms.CheckBox();
            this.label44 = new System.Windows.Forms.Label();
            this.chkAutomatizacionCumpleañosProveedores = new System.Windows.Forms.CheckBox();
            this.label43 = new System.Windows.Forms.Label();
            this.label42 = new System.Windows.Forms.Label();
            this.label41 = new System.Windows.Forms.Label();
            this.chkAutomatizacionCumpleañosClientes = new System.Windows.Forms.CheckBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.radioButton7 = new System.Windows.Forms.RadioButton();
            this.radioButton8 = new System.Windows.Forms.RadioButton();
            this.radioButton9 = new System.Windows.Forms.RadioButton();
            this.label7 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.radioButton10 = new System.Windows.Forms.RadioButton();
            this.radioButton11 = new System.Windows.Forms.RadioButton();
            this.radioButton12 = new System.Windows.Forms.RadioButton();
            this.label19 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.radioButton4 = new System.Windows.Forms.RadioButton();
            this.radioButton5 = new System.Windows.Forms.RadioButton();
            this.radioButton6 = new System.Windows.Forms.RadioButton();
            this.label18 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.chkAutomatizacionEnviarMensajeAExFrecuentes = new System.Windows.Forms.CheckBox();
            this.label15 = new System.Windows.Forms.Label();
            this.chkAutomatizacionCumpleañosMascotasDestacados = new System.Windows.Forms.CheckBox();
            this.chkAutomatizacionCumpleañosMascotas = new System.Windows.Forms.CheckBox();
            this.chkAutomatizacionEnviarMensajeBienvenida = new System.Windows.Forms.CheckBox();
            this.label14 = new System.Windows.Forms.Label();
            this.chkAutomatizacionEnviarRecordatorioDeuda = new System.Windows.Forms.CheckBox();
            this.label13 = new System.Windows.Forms.Label();
            this.numAutomatizacionDiasDeuda = new System.Windows.Forms.NumericUpDown();
            this.label12 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.numAutomatizacionRecordatorioDiasAntes = new System.Windows.Forms.NumericUpDown();
            this.chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX = new System.Windows.Forms.CheckBox();
            this.label10 = new System.Windows.Forms.Label();
            this.chkAutomatizacionEnviarRecordatorioPlanificadas = new System.Windows.Forms.CheckBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.radioButton3 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.chkAgregarDeudaAVenta = new System.Windows.Forms.CheckBox();
            this.tabClientes = new System.Windows.Forms.TabPage();
            this.checkBox20 = new System.Windows.Forms.CheckBox();
            this.checkBox21 = new System.Windows.Forms.CheckBox();
            this.checkBox22 = new System.Windows.Forms.CheckBox();
            this.checkBox23 = new System.Windows.Forms.CheckBox();
            this.chkComunicacionGlobalUsuariosEmail = new System.Windows.Forms.CheckBox();
            this.label67 = new System.Windows.Forms.Label();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.checkBox17 = new System.Windows.Forms.CheckBox();
            this.checkBox18 = new System.Windows.Forms.CheckBox();
            this.chkComunicacionGlobalProveedoresEmail = new System.Windows.Forms.CheckBox();
            this.label66 = new System.Windows.Forms.Label();
            this.label65 = new System.Windows.Forms.Label();
            this.chkComunicacionGlobalTarea = new System.Windows.Forms.CheckBox();
            this.checkBox16 = new System.Windows.Forms.CheckBox();
            this.checkBox14 = new System.Windows.Forms.CheckBox();
            this.checkBox15 = new System.Windows.Forms.CheckBox();
            this.label24 = new System.Windows.Forms.Label();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.chkComunicacionGlobalEmail = new System.Windows.Forms.CheckBox();
            this.label23 = new System.Windows.Forms.Label();
            this.tabClinica = new System.Windows.Forms.TabPage();
            this.label91 = new System.Windows.Forms.Label();
            this.label90 = new System.Windows.Forms.Label();
            this.label89 = new System.Windows.Forms.Label();
            this.colorPanel3 = new Once.Lib.Controls.ColorPanel();
            this.colorPanel2 = new Once.Lib.Controls.ColorPanel();
            this.colorPanel1 = new Once.Lib.Controls.ColorPanel();
            this.label88 = new System.Windows.Forms.Label();
            this.chkCerrarClinicaAlGuardar = new System.Windows.Forms.CheckBox();
            this.chkGuardarAutomaticamenteHistoriasClinicas = new System.Windows.Forms.CheckBox();
            this.chkAutomatizacionClinicaAgregarUltimaVisita = new System.Windows.Forms.CheckBox();
            this.chkAutomatizacionClinicaAgregarUsuario = new System.Windows.Forms.CheckBox();
            this.chkAutomatizacionClinicaAgregarPeso = new System.Windows.Forms.CheckBox();
            this.chkAutomatizacionClinicaAgregarEdad = new System.Windows.Forms.CheckBox();
            this.chkAutomatizacionClinicaAgregarFechaHora = new System.Windows.Forms.CheckBox();
            this.label68 = new System.Windows.Forms.Label();
            this.tabDatosVet = new System.Windows.Forms.TabPage();
            this.label85 = new System.Windows.Forms.Label();
            this.txtDatosVetEmails = new System.Windows.Forms.TextBox();
            this.optDatosVetLbs = new System.Windows.Forms.RadioButton();
            this.optDatosVetKg = new System.Windows.Forms.RadioButton();
            this.label69 = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.txtDatosVetPropietario = new System.Windows.Forms.TextBox();
            this.label31 = new System.Windows.Forms.Label();
            this.txtDatosVetDireccion = new System.Windows.Forms.TextBox();
            this.label29 = new System.Windows.Forms.Label();
            this.txtDatosVetTelefonos = new System.Windows.Forms.TextBox();
            this.label28 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.txtDatosVetNombreVet = new System.Windows.Forms.TextBox();
            this.tabEmail = new System.Windows.Forms.TabPage();
            this.label86 = new System.Windows.Forms.Label();
            this.btnDatosVetTestEmail = new System.Windows.Forms.Button();
            this.label36 = new System.Windows.Forms.Label();
            this.txtEmail_Host = new System.Windows.Forms.TextBox();
            this.label35 = new System.Windows.Forms.Label();
            this.txtEmail_Puerto = new System.Windows.Forms.TextBox();
            this.label32 = new System.Windows.Forms.Label();
            this.txtEmail_Contrasena = new System.Windows.Forms.TextBox();
            this.label33 = new System.Windows.Forms.Label();
            this.label34 = new System.Windows.Forms.Label();
            this.txtEmail_Email = new System.Windows.Forms.TextBox();
            this.lblInfoGoogleMail = new System.Windows.Forms.Label();
            this.tabFinanzas = new System.Windows.Forms.TabPage();
            this.chkFinanzasMantenerClienteLuegoGuardar = new System.Windows.Forms.CheckBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.label81 = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.label83 = new System.Windows.Forms.Label();
            this.cmbFinanzasValor_AsociacionPie = new System.Windows.Forms.ComboBox();
            this.txtFinanzasTextoPie = new System.Windows.Forms.TextBox();
            this.grdFinanzasPie = new System.Windows.Forms.DataGridView();
            this.label82 = new System.Windows.Forms.Label();
            this.cmdFinanzasAddPie = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.grdFinanzasParteSupVenta = new System.Windows.Forms.DataGridView();
            this.label79 = new System.Windows.Forms.Label();
            this.txtFinanzasTexto = new System.Windows.Forms.TextBox();
            this.label80 = new System.Windows.Forms.Label();
            this.cmbFinanzasAdd = new System.Windows.Forms.Button();
            this.cmbFinanzasValor_Asociacion = new System.Windows.Forms.ComboBox();
            this.label78 = new System.Windows.Forms.Label();
            this.chkUsarMEdicinaPrepaga = new System.Windows.Forms.CheckBox();
            this.chkFinanzasVentasConCantidadCero = new System.Windows.Forms.CheckBox();
            this.chkFinanzasExigirPago = new System.Windows.Forms.CheckBox();
            this.tabHospedaje = new System.Windows.Forms.TabPage();
            this.btnHospedajeGuardar = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpRacion4 = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpRacion3 = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpRacion2 = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.txtCaniles = new System.Windows.Forms.TextBox();
            this.dtpRacion1 = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.tabMensajeria = new System.Windows.Forms.TabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cmbTiposTareas = new System.Windows.Forms.ComboBox();
            this.btnAddMensajeSuministroPlanificado = new System.Windows.Forms.Button();
            this.cmbMedio = new System.Windows.Forms.ComboBox();
            this.cmbCategoria = new System.Windows.Forms.ComboBox();
            this.txtAsunto = new System.Windows.Forms.TextBox();
            this.label38 = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.txtMensajeria = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cmbMensaje = new System.Windows.Forms.ComboBox();
            this.tabMisc = new System.Windows.Forms.TabPage();
            this.btnConfiguracionInicial = new System.Windows.Forms.Button();
            this.label84 = new System.Windows.Forms.Label();
            this.cmbMiscTextoAVoz = new System.Windows.Forms.ComboBox();
            this.label70 = new System.Windows.Forms.Label();
            this.tabPerfil = new System.Windows.Forms.TabPage();
            this.chkPerfilMostrarInfo = new System.Windows.Forms.CheckBox();
            this.label63 = new System.Windows.Forms.Label();
            this.txtPerfilDeudorDias = new System.Windows.Forms.TextBox();
            this.label60 = new System.Windows.Forms.Label();
            this.txtPerfilDeudorMinimoRegistros = new System.Windows.Forms.TextBox();
            this.label61 = new System.Windows.Forms.Label();
            this.label62 = new System.Windows.Forms.Label();
            this.txtPerfilAlgunasVecesOlvidaCitasPorcentaje = new System.Windows.Forms.TextBox();
            this.label57 = new System.Windows.Forms.Label();
            this.txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros = new System.Windows.Forms.TextBox();
            this.label58 = new System.Windows.Forms.Label();
            this.label59 = new System.Windows.Forms.Label();
            this.txtPerfilFrecuenteDias = new System.Windows.Forms.TextBox();
            this.label54 = new System.Windows.Forms.Label();
            this.txtPerfilFrecuenteMinimoRegistros = new System.Windows.Forms.TextBox();
            this.label55 = new System.Windows.Forms.Label();
            this.label56 = new System.Windows.Forms.Label();
            this.label53 = new System.Windows.Forms.Label();
            this.txtPerfilDemoraDeudasPorcentaje = new System.Windows.Forms.TextBox();
            this.label50 = new System.Windows.Forms.Label();
            this.txtPerfilDemoraDeudasMinimoRegistros = new System.Windows.Forms.TextBox();
            this.label51 = new System.Windows.Forms.Label();
            this.label52 = new System.Windows.Forms.Label();
            this.lstPerfilBuenCompradorCategorias = new System.Windows.Forms.CheckedListBox();
            this.label49 = new System.Windows.Forms.Label();
            this.txtPerfilBuenCompradorTotalVenta = new System.Windows.Forms.TextBox();
            this.label48 = new System.Windows.Forms.Label();
            this.txtPerfilBuenCompradorPorcentaje = new System.Windows.Forms.TextBox();
            this.label47 = new System.Windows.Forms.Label();
            this.txtPerfilBuenCompradorMinimo = new System.Windows.Forms.TextBox();
            this.label46 = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.tabPortabilidad = new System.Windows.Forms.TabPage();
            this.label64 = new System.Windows.Forms.Label();
            this.btnPortableDrives = new System.Windows.Forms.Button();
            this.cmbPortableDrives = new System.Windows.Forms.ComboBox();
            this.btnHacerPortable = new System.Windows.Forms.Button();
            this.tabRed = new System.Windows.Forms.TabPage();
            this.lblExplicacionRed = new System.Windows.Forms.Label();
            this.lblInfoRed = new System.Windows.Forms.Label();
            this.btnEstablecerComoCliente = new System.Windows.Forms.Button();
            this.btnEstablecerComoServidor = new System.Windows.Forms.Button();
            this.tabResguardos = new System.Windows.Forms.TabPage();
            this.lblResguardoInfoDrAct = new System.Windows.Forms.Label();
            this.btnResguardosReleerUnidades = new System.Windows.Forms.Button();
            this.btnRestablecer = new System.Windows.Forms.Button();
            this.btnResguardar = new System.Windows.Forms.Button();
            this.cmbResguardoDrives = new System.Windows.Forms.ComboBox();
            this.label40 = new System.Windows.Forms.Label();
            this.label39 = new System.Windows.Forms.Label();
            this.tabTablasAuxiliares = new System.Windows.Forms.TabPage();
            this.cmbTablasAuxiliares = new System.Windows.Forms.ComboBox();
            this.tabUsuarios = new System.Windows.Forms.TabPage();
            this.picUsuario = new System.Windows.Forms.PictureBox();
            this.btnSupervisor = new System.Windows.Forms.Button();
            this.btnComun = new System.Windows.Forms.Button();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.runtimeGridInsertUsuarios = new Once.Data.RuntimeControls.RuntimeGridInsert();
            this.label25 = new System.Windows.Forms.Label();
            this.checkBox12 = new System.Windows.Forms.CheckBox();
            this.checkBox13 = new System.Windows.Forms.CheckBox();
            this.label26 = new System.Windows.Forms.Label();
            this.label87 = new System.Windows.Forms.Label();
            this.tabConfiguracion.SuspendLayout();
            this.tabActivacion.SuspendLayout();
            this.tabAgenda.SuspendLayout();
            this.tabAutomatizacion.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAutomatizacionContinuarEnviadoRecDeudaCadaXDias)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutomatizacionEventualVencimiento)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMascotasMuchosAños)).BeginInit();
            this.panel6.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel5.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAutomatizacionDiasDeuda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutomatizacionRecordatorioDiasAntes)).BeginInit();
            this.panel2.SuspendLayout();
            this.tabClientes.SuspendLayout();
            this.tabClinica.SuspendLayout();
            this.tabDatosVet.SuspendLayout();
            this.tabEmail.SuspendLayout();
            this.tabFinanzas.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFinanzasPie)).BeginInit();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFinanzasParteSupVenta)).BeginInit();
            this.tabHospedaje.SuspendLayout();
            this.tabMensajeria.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabMisc.SuspendLayout();
            this.tabPerfil.SuspendLayout();
            this.tabPortabilidad.SuspendLayout();
            this.tabRed.SuspendLayout();
            this.tabResguardos.SuspendLayout();
            this.tabTablasAuxiliares.SuspendLayout();
            this.tabUsuarios.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUsuario)).BeginInit();
            this.SuspendLayout();
            // 
            // tabConfiguracion
            // 
            this.tabConfiguracion.Controls.Add(this.tabActivacion);
            this.tabConfiguracion.Controls.Add(this.tabAgenda);
            this.tabConfiguracion.Controls.Add(this.tabAutomatizacion);
            this.tabConfiguracion.Controls.Add(this.tabClientes);
            this.tabConfiguracion.Controls.Add(this.tabClinica);
            this.tabConfiguracion.Controls.Add(this.tabDatosVet);
            this.tabConfiguracion.Controls.Add(this.tabEmail);
            this.tabConfiguracion.Controls.Add(this.tabFinanzas);
            this.tabConfiguracion.Controls.Add(this.tabHospedaje);
            this.tabConfiguracion.Controls.Add(this.tabMensajeria);
            this.tabConfiguracion.Controls.Add(this.tabMisc);
            this.tabConfiguracion.Controls.Add(this.tabPerfil);
            this.tabConfiguracion.Controls.Add(this.tabPortabilidad);
            this.tabConfiguracion.Controls.Add(this.tabRed);
            this.tabConfiguracion.Controls.Add(this.tabResguardos);
            this.tabConfiguracion.Controls.Add(this.tabTablasAuxiliares);
            this.tabConfiguracion.Controls.Add(this.tabUsuarios);
            this.tabConfiguracion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabConfiguracion.Location = new System.Drawing.Point(0, 0);
            this.tabConfiguracion.Name = "tabConfiguracion";
            this.tabConfiguracion.SelectedIndex = 0;
            this.tabConfiguracion.Size = new System.Drawing.Size(748, 489);
            this.tabConfiguracion.TabIndex = 0;
            this.tabConfiguracion.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabConfiguracion_Selecting);
            // 
            // tabActivacion
            // 
            this.tabActivacion.Controls.Add(this.txtIDSelvoLix);
            this.tabActivacion.Controls.Add(this.lblActivacionFechaHasta);
            this.tabActivacion.Controls.Add(this.lblIDSelvoLix);
            this.tabActivacion.Controls.Add(this.label77);
            this.tabActivacion.Location = new System.Drawing.Point(4, 22);
            this.tabActivacion.Name = "tabActivacion";
            this.tabActivacion.Padding = new System.Windows.Forms.Padding(3);
            this.tabActivacion.Size = new System.Drawing.Size(740, 463);
            this.tabActivacion.TabIndex = 15;
            this.tabActivacion.Text = "Activación";
            this.tabActivacion.UseVisualStyleBackColor = true;
            // 
            // txtIDSelvoLix
            // 
            this.txtIDSelvoLix.Location = new System.Drawing.Point(101, 39);
            this.txtIDSelvoLix.Name = "txtIDSelvoLix";
            this.txtIDSelvoLix.ReadOnly = true;
            this.txtIDSelvoLix.Size = new System.Drawing.Size(308, 20);
            this.txtIDSelvoLix.TabIndex = 14;
            this.txtIDSelvoLix.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblActivacionFechaHasta
            // 
            this.lblActivacionFechaHasta.AutoSize = true;
            this.lblActivacionFechaHasta.Location = new System.Drawing.Point(35, 65);
            this.lblActivacionFechaHasta.Margin = new System.Windows.Forms.Padding(3);
            this.lblActivacionFechaHasta.Name = "lblActivacionFechaHasta";
            this.lblActivacionFechaHasta.Size = new System.Drawing.Size(69, 13);
            this.lblActivacionFechaHasta.TabIndex = 13;
            this.lblActivacionFechaHasta.Text = "Fecha hasta:";
            // 
            // lblIDSelvoLix
            // 
            this.lblIDSelvoLix.AutoSize = true;
            this.lblIDSelvoLix.Location = new System.Drawing.Point(35, 46);
            this.lblIDSelvoLix.Margin = new System.Windows.Forms.Padding(3);
            this.lblIDSelvoLix.Name = "lblIDSelvoLix";
            this.lblIDSelvoLix.Size = new System.Drawing.Size(60, 13);
            this.lblIDSelvoLix.TabIndex = 12;
            this.lblIDSelvoLix.Text = "ID SelvoLix:";
            // 
            // label77
            // 
            this.label77.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label77.ForeColor = System.Drawing.Color.Blue;
            this.label77.Location = new System.Drawing.Point(20, 17);
            this.label77.Name = "label77";
            this.label77.Size = new System.Drawing.Size(340, 19);
            this.label77.TabIndex = 3;
            this.label77.Text = "Activación e información";
            // 
            // tabAgenda
            // 
            this.tabAgenda.Controls.Add(this.chkAgendaSpeechNotificaciones);
            this.tabAgenda.Controls.Add(this.chkAgendaNotificarEnHora);
            this.tabAgenda.Controls.Add(this.chkAgendaNotificarEn30);
            this.tabAgenda.Controls.Add(this.chkAgendaNotificarEn15);
            this.tabAgenda.Controls.Add(this.label21);
            this.tabAgenda.Controls.Add(this.comboBox1);
            this.tabAgenda.Location = new System.Drawing.Point(4, 22);
            this.tabAgenda.Name = "tabAgenda";
            this.tabAgenda.Padding = new System.Windows.Forms.Padding(3);
            this.tabAgenda.Size = new System.Drawing.Size(740, 463);
            this.tabAgenda.TabIndex = 6;
            this.tabAgenda.Text = "Agenda";
            this.tabAgenda.UseVisualStyleBackColor = true;
            // 
            // chkAgendaSpeechNotificaciones
            // 
            this.chkAgendaSpeechNotificaciones.AutoSize = true;
            this.chkAgendaSpeechNotificaciones.Location = new System.Drawing.Point(19, 84);
            this.chkAgendaSpeechNotificaciones.Name = "chkAgendaSpeechNotificaciones";
            this.chkAgendaSpeechNotificaciones.Size = new System.Drawing.Size(187, 17);
            this.chkAgendaSpeechNotificaciones.TabIndex = 5;
            this.chkAgendaSpeechNotificaciones.Text = "Habilitar Speech de notificaciones";
            this.chkAgendaSpeechNotificaciones.UseVisualStyleBackColor = true;
            // 
            // chkAgendaNotificarEnHora
            // 
            this.chkAgendaNotificarEnHora.AutoSize = true;
            this.chkAgendaNotificarEnHora.Location = new System.Drawing.Point(19, 61);
            this.chkAgendaNotificarEnHora.Name = "chkAgendaNotificarEnHora";
            this.chkAgendaNotificarEnHora.Size = new System.Drawing.Size(174, 17);
            this.chkAgendaNotificarEnHora.TabIndex = 4;
            this.chkAgendaNotificarEnHora.Text = "Notificar citas/tareas en la hora";
            this.chkAgendaNotificarEnHora.UseVisualStyleBackColor = true;
            // 
            // chkAgendaNotificarEn30
            // 
            this.chkAgendaNotificarEn30.AutoSize = true;
            this.chkAgendaNotificarEn30.Location = new System.Drawing.Point(19, 38);
            this.chkAgendaNotificarEn30.Name = "chkAgendaNotificarEn30";
            this.chkAgendaNotificarEn30.Size = new System.Drawing.Size(193, 17);
            this.chkAgendaNotificarEn30.TabIndex = 3;
            this.chkAgendaNotificarEn30.Text = "Notificar citas/tareas en 30 minutos";
            this.chkAgendaNotificarEn30.UseVisualStyleBackColor = true;
            // 
            // chkAgendaNotificarEn15
            // 
            this.chkAgendaNotificarEn15.AutoSize = true;
            this.chkAgendaNotificarEn15.Location = new System.Drawing.Point(19, 15);
            this.chkAgendaNotificarEn15.Name = "chkAgendaNotificarEn15";
            this.chkAgendaNotificarEn15.Size = new System.Drawing.Size(193, 17);
            this.chkAgendaNotificarEn15.TabIndex = 2;
            this.chkAgendaNotificarEn15.Text = "Notificar citas/tareas en 15 minutos";
            this.chkAgendaNotificarEn15.UseVisualStyleBackColor = true;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(431, 15);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(43, 13);
            this.label21.TabIndex = 1;
            this.label21.Text = "Usuario";
            this.label21.Visible = false;
            // 
            // comboBox1
            // 
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Location = new System.Drawing.Point(434, 31);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(285, 21);
            this.comboBox1.TabIndex = 0;
            this.comboBox1.Visible = false;
            // 
            // tabAutomatizacion
            // 
            this.tabAutomatizacion.AutoScroll = true;
            this.tabAutomatizacion.Controls.Add(this.label76);
            this.tabAutomatizacion.Controls.Add(this.numAutomatizacionContinuarEnviadoRecDeudaCadaXDias);
            this.tabAutomatizacion.Controls.Add(this.label75);
            this.tabAutomatizacion.Controls.Add(this.chkAutomatizacionContinuarEnviandoRecordatoriosDeuda);
            this.tabAutomatizacion.Controls.Add(this.numAutomatizacionEventualVencimiento);
            this.tabAutomatizacion.Controls.Add(this.label74);
            this.tabAutomatizacion.Controls.Add(this.chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX);
            this.tabAutomatizacion.Controls.Add(this.chkMascotasMuchosAñosDesactivarRecordatorios);
            this.tabAutomatizacion.Controls.Add(this.label71);
            this.tabAutomatizacion.Controls.Add(this.numMascotasMuchosAños);
            this.tabAutomatizacion.Controls.Add(this.label72);
            this.tabAutomatizacion.Controls.Add(this.label73);
            this.tabAutomatizacion.Controls.Add(this.panel6);
            this.tabAutomatizacion.Controls.Add(this.label37);
            this.tabAutomatizacion.Controls.Add(this.panel1);
            this.tabAutomatizacion.Controls.Add(this.chkAutomatizacionCumpleañosClienteDestacado);
            this.tabAutomatizacion.Controls.Add(this.chkAutomatizacionCumpleañosUsuarios);
            this.tabAutomatizacion.Controls.Add(this.label44);
            this.tabAutomatizacion.Controls.Add(this.chkAutomatizacionCumpleañosProveedores);
            this.tabAutomatizacion.Controls.Add(this.label43);
            this.tabAutomatizacion.Controls.Add(this.label42);
            this.tabAutomatizacion.Controls.Add(this.label41);
            this.tabAutomatizacion.Controls.Add(this.chkAutomatizacionCumpleañosClientes);
            this.tabAutomatizacion.Controls.Add(this.panel4);
            this.tabAutomatizacion.Controls.Add(this.label7);
            this.tabAutomatizacion.Controls.Add(this.label20);
            this.tabAutomatizacion.Controls.Add(this.panel5);
            this.tabAutomatizacion.Controls.Add(this.label19);
            this.tabAutomatizacion.Controls.Add(this.panel3);
            this.tabAutomatizacion.Controls.Add(this.label18);
            this.tabAutomatizacion.Controls.Add(this.label17);
            this.tabAutomatizacion.Controls.Add(this.label16);
            this.tabAutomatizacion.Controls.Add(this.chkAutomatizacionEnviarMensajeAExFrecuentes);
            this.tabAutomatizacion.Controls.Add(this.label15);
            this.tabAutomatizacion.Controls.Add(this.chkAutomatizacionCumpleañosMascotasDestacados);
            this.tabAutomatizacion.Controls.Add(this.chkAutomatizacionCumpleañosMascotas);
            this.tabAutomatizacion.Controls.Add(this.chkAutomatizacionEnviarMensajeBienvenida);
            this.tabAutomatizacion.Controls.Add(this.label14);
            this.tabAutomatizacion.Controls.Add(this.chkAutomatizacionEnviarRecordatorioDeuda);
            this.tabAutomatizacion.Controls.Add(this.label13);
            this.tabAutomatizacion.Controls.Add(this.numAutomatizacionDiasDeuda);
            this.tabAutomatizacion.Controls.Add(this.label12);
            this.tabAutomatizacion.Controls.Add(this.label11);
            this.tabAutomatizacion.Controls.Add(this.numAutomatizacionRecordatorioDiasAntes);
            this.tabAutomatizacion.Controls.Add(this.chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX);
            this.tabAutomatizacion.Controls.Add(this.label10);
            this.tabAutomatizacion.Controls.Add(this.chkAutomatizacionEnviarRecordatorioPlanificadas);
            this.tabAutomatizacion.Controls.Add(this.panel2);
            this.tabAutomatizacion.Controls.Add(this.label9);
            this.tabAutomatizacion.Controls.Add(this.label8);
            this.tabAutomatizacion.Controls.Add(this.chkAgregarDeudaAVenta);
            this.tabAutomatizacion.Location = new System.Drawing.Point(4, 22);
            this.tabAutomatizacion.Name = "tabAutomatizacion";
            this.tabAutomatizacion.Size = new System.Drawing.Size(740, 463);
            this.tabAutomatizacion.TabIndex = 4;
            this.tabAutomatizacion.Text = "Automatización";
            this.tabAutomatizacion.UseVisualStyleBackColor = true;
            // 
            // label76
            // 
            this.label76.Location = new System.Drawing.Point(386, 345);
            this.label76.Name = "label76";
            this.label76.Size = new System.Drawing.Size(280, 29);
            this.label76.TabIndex = 56;
            this.label76.Text = "(x es igual al valor de Perfil -> Frecuente -> Registra una visita dentro de x dí" +
                "as.)";
            // 
            // numAutomatizacionContinuarEnviadoRecDeudaCadaXDias
            // 
            this.numAutomatizacionContinuarEnviadoRecDeudaCadaXDias.Location = new System.Drawing.Point(98, 354);
            this.numAutomatizacionContinuarEnviadoRecDeudaCadaXDias.Name = "numAutomatizacionContinuarEnviadoRecDeudaCadaXDias";
            this.numAutomatizacionContinuarEnviadoRecDeudaCadaXDias.Size = new System.Drawing.Size(52, 20);
            this.numAutomatizacionContinuarEnviadoRecDeudaCadaXDias.TabIndex = 55;
            // 
            // label75
            // 
            this.label75.Location = new System.Drawing.Point(52, 356);
            this.label75.Name = "label75";
            this.label75.Size = new System.Drawing.Size(40, 13);
            this.label75.TabIndex = 54;
            this.label75.Text = "x vale:";
            // 
            // chkAutomatizacionContinuarEnviandoRecordatoriosDeuda
            // 
            this.chkAutomatizacionContinuarEnviandoRecordatoriosDeuda.Location = new System.Drawing.Point(30, 317);
            this.chkAutomatizacionContinuarEnviandoRecordatoriosDeuda.Name = "chkAutomatizacionContinuarEnviandoRecordatoriosDeuda";
            this.chkAutomatizacionContinuarEnviandoRecordatoriosDeuda.Size = new System.Drawing.Size(338, 36);
            this.chkAutomatizacionContinuarEnviandoRecordatoriosDeuda.TabIndex = 53;
            this.chkAutomatizacionContinuarEnviandoRecordatoriosDeuda.Text = "¿Continuar enviando recordatorios cada x días hasta que se realice un pago?";
            this.chkAutomatizacionContinuarEnviandoRecordatoriosDeuda.UseVisualStyleBackColor = true;
            // 
            // numAutomatizacionEventualVencimiento
            // 
            this.numAutomatizacionEventualVencimiento.Location = new System.Drawing.Point(98, 118);
            this.numAutomatizacionEventualVencimiento.Name = "numAutomatizacionEventualVencimiento";
            this.numAutomatizacionEventualVencimiento.Size = new System.Drawing.Size(52, 20);
            this.numAutomatizacionEventualVencimiento.TabIndex = 52;
            // 
            // label74
            // 
            this.label74.Location = new System.Drawing.Point(52, 120);
            this.label74.Name = "label74";
            this.label74.Size = new System.Drawing.Size(40, 13);
            this.label74.TabIndex = 51;
            this.label74.Text = "x vale:";
            // 
            // chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX
            // 
            this.chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX.Location = new System.Drawing.Point(30, 148);
            this.chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX.Name = "chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX";
            this.chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX.Size = new System.Drawing.Size(338, 40);
            this.chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX.TabIndex = 50;
            this.chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX.Text = "¿Continuar enviando recordatorios luego de un eventual vencimiento x?";
            this.chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX.UseVisualStyleBackColor = true;
            // 
            // chkMascotasMuchosAñosDesactivarRecordatorios
            // 
            this.chkMascotasMuchosAñosDesactivarRecordatorios.AutoSize = true;
            this.chkMascotasMuchosAñosDesactivarRecordatorios.Location = new System.Drawing.Point(30, 574);
            this.chkMascotasMuchosAñosDesactivarRecordatorios.Name = "chkMascotasMuchosAñosDesactivarRecordatorios";
            this.chkMascotasMuchosAñosDesactivarRecordatorios.Size = new System.Drawing.Size(201, 17);
            this.chkMascotasMuchosAñosDesactivarRecordatorios.TabIndex = 49;
            this.chkMascotasMuchosAñosDesactivarRecordatorios.Text = "Desactivar recordatorios automáticos";
            this.chkMascotasMuchosAñosDesactivarRecordatorios.UseVisualStyleBackColor = true;
            // 
            // label71
            // 
            this.label71.Location = new System.Drawing.Point(123, 550);
            this.label71.Name = "label71";
            this.label71.Size = new System.Drawing.Size(40, 13);
            this.label71.TabIndex = 48;
            this.label71.Text = "años.";
            // 
            // numMascotasMuchosAños
            // 
            this.numMascotasMuchosAños.Location = new System.Drawing.Point(65, 548);
            this.numMascotasMuchosAños.Name = "numMascotasMuchosAños";
            this.numMascotasMuchosAños.Size = new System.Drawing.Size(52, 20);
            this.numMascotasMuchosAños.TabIndex = 47;
            // 
            // label72
            // 
            this.label72.Location = new System.Drawing.Point(19, 550);
            this.label72.Name = "label72";
            this.label72.Size = new System.Drawing.Size(40, 13);
            this.label72.TabIndex = 46;
            this.label72.Text = "x vale:";
            // 
            // label73
            // 
            this.label73.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label73.ForeColor = System.Drawing.Color.Blue;
            this.label73.Location = new System.Drawing.Point(8, 496);
            this.label73.Name = "label73";
            this.label73.Size = new System.Drawing.Size(340, 49);
            this.label73.TabIndex = 45;
            this.label73.Text = "Cuando se encuentren mascotas de más de x años, con opciones de envío de recordat" +
                "orios automáticos activados y sin el campo \'Deceso\' marcado";
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.optAutomatizacionRecordatorios_NoEnviar);
            this.panel6.Controls.Add(this.optAutomatizacionRecordatorios_Preguntar);
            this.panel6.Controls.Add(this.optAutomatizacionRecordatorios_EnviarSinPreguntar);
            this.panel6.Location = new System.Drawing.Point(11, 411);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(337, 75);
            this.panel6.TabIndex = 44;
            // 
            // optAutomatizacionRecordatorios_NoEnviar
            // 
            this.optAutomatizacionRecordatorios_NoEnviar.AutoSize = true;
            this.optAutomatizacionRecordatorios_NoEnviar.Location = new System.Drawing.Point(19, 49);
            this.optAutomatizacionRecordatorios_NoEnviar.Name = "optAutomatizacionRecordatorios_NoEnviar";
            this.optAutomatizacionRecordatorios_NoEnviar.Size = new System.Drawing.Size(71, 17);
            this.optAutomatizacionRecordatorios_NoEnviar.TabIndex = 25;
            this.optAutomatizacionRecordatorios_NoEnviar.TabStop = true;
            this.optAutomatizacionRecordatorios_NoEnviar.Text = "No enviar";
            this.optAutomatizacionRecordatorios_NoEnviar.UseVisualStyleBackColor = true;
            // 
            // optAutomatizacionRecordatorios_Preguntar
            // 
            this.optAutomatizacionRecordatorios_Preguntar.AutoSize = true;
            this.optAutomatizacionRecordatorios_Preguntar.Location = new System.Drawing.Point(19, 26);
            this.optAutomatizacionRecordatorios_Preguntar.Name = "optAutomatizacionRecordatorios_Preguntar";
            this.optAutomatizacionRecordatorios_Preguntar.Size = new System.Drawing.Size(71, 17);
            this.optAutomatizacionRecordatorios_Preguntar.TabIndex = 24;
            this.optAutomatizacionRecordatorios_Preguntar.TabStop = true;
            this.optAutomatizacionRecordatorios_Preguntar.Text = "Preguntar";
            this.optAutomatizacionRecordatorios_Preguntar.UseVisualStyleBackColor = true;
            // 
            // optAutomatizacionRecordatorios_EnviarSinPreguntar
            // 
            this.optAutomatizacionRecordatorios_EnviarSinPreguntar.AutoSize = true;
            this.optAutomatizacionRecordatorios_EnviarSinPreguntar.Location = new System.Drawing.Point(19, 3);
            this.optAutomatizacionRecordatorios_EnviarSinPreguntar.Name = "optAutomatizacionRecordatorios_EnviarSinPreguntar";
            this.optAutomatizacionRecordatorios_EnviarSinPreguntar.Size = new System.Drawing.Size(119, 17);
            this.optAutomatizacionRecordatorios_EnviarSinPreguntar.TabIndex = 23;
            this.optAutomatizacionRecordatorios_EnviarSinPreguntar.TabStop = true;
            this.optAutomatizacionRecordatorios_EnviarSinPreguntar.Text = "Enviar sin preguntar";
            this.optAutomatizacionRecordatorios_EnviarSinPreguntar.UseVisualStyleBackColor = true;
            // 
            // label37
            // 
            this.label37.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label37.ForeColor = System.Drawing.Color.Blue;
            this.label37.Location = new System.Drawing.Point(8, 389);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(340, 19);
            this.label37.TabIndex = 41;
            this.label37.Text = "Cuando haya recordatorios para enviar";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.radioButton13);
            this.panel1.Controls.Add(this.radioButton14);
            this.panel1.Controls.Add(this.radioButton15);
            this.panel1.Location = new System.Drawing.Point(11, 748);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(337, 95);
            this.panel1.TabIndex = 40;
            this.panel1.Visible = false;
            // 
            // radioButton13
            // 
            this.radioButton13.AutoSize = true;
            this.radioButton13.Location = new System.Drawing.Point(19, 70);
            this.radioButton13.Name = "radioButton13";
            this.radioButton13.Size = new System.Drawing.Size(51, 17);
            this.radioButton13.TabIndex = 25;
            this.radioButton13.TabStop = true;
            this.radioButton13.Text = "Nada";
            this.radioButton13.UseVisualStyleBackColor = true;
            // 
            // radioButton14
            // 
            this.radioButton14.Location = new System.Drawing.Point(19, 26);
            this.radioButton14.Name = "radioButton14";
            this.radioButton14.Size = new System.Drawing.Size(302, 38);
            this.radioButton14.TabIndex = 24;
            this.radioButton14.TabStop = true;
            this.radioButton14.Text = "Enviar recordatorios únicamente a clientes perfilados como \'Algunas veces olvida " +
                "asistir a sus citas\'";
            this.radioButton14.UseVisualStyleBackColor = true;
            // 
            // radioButton15
            // 
            this.radioButton15.AutoSize = true;
            this.radioButton15.Location = new System.Drawing.Point(19, 3);
            this.radioButton15.Name = "radioButton15";
            this.radioButton15.Size = new System.Drawing.Size(119, 17);
            this.radioButton15.TabIndex = 23;
            this.radioButton15.TabStop = true;
            this.radioButton15.Text = "Enviar recordatorios";
            this.radioButton15.UseVisualStyleBackColor = true;
            // 
            // chkAutomatizacionCumpleañosClienteDestacado
            // 
            this.chkAutomatizacionCumpleañosClienteDestacado.Location = new System.Drawing.Point(389, 160);
            this.chkAutomatizacionCumpleañosClienteDestacado.Name = "chkAutomatizacionCumpleañosClienteDestacado";
            this.chkAutomatizacionCumpleañosClienteDestacado.Size = new System.Drawing.Size(327, 19);
            this.chkAutomatizacionCumpleañosClienteDestacado.TabIndex = 39;
            this.chkAutomatizacionCumpleañosClienteDestacado.Text = "Enviar recordatorio diferenciado para perfil \'Destacado\'";
            this.chkAutomatizacionCumpleañosClienteDestacado.UseVisualStyleBackColor = true;
            // 
            // chkAutomatizacionCumpleañosUsuarios
            // 
            this.chkAutomatizacionCumpleañosUsuarios.AutoSize = true;
            this.chkAutomatizacionCumpleañosUsuarios.Location = new System.Drawing.Point(550, 214);
            this.chkAutomatizacionCumpleañosUsuarios.Name = "chkAutomatizacionCumpleañosUsuarios";
            this.chkAutomatizacionCumpleañosUsuarios.Size = new System.Drawing.Size(120, 17);
            this.chkAutomatizacionCumpleañosUsuarios.TabIndex = 38;
            this.chkAutomatizacionCumpleañosUsuarios.Text = "Enviar recordatorios";
            this.chkAutomatizacionCumpleañosUsuarios.UseVisualStyleBackColor = true;
            // 
            // label44
            // 
            this.label44.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label44.Location = new System.Drawing.Point(547, 190);
            this.label44.Name = "label44";
            this.label44.Size = new System.Drawing.Size(127, 13);
            this.label44.TabIndex = 37;
            this.label44.Text = "De usuarios:";
            // 
            // chkAutomatizacionCumpleañosProveedores
            // 
            this.chkAutomatizacionCumpleañosProveedores.AutoSize = true;
            this.chkAutomatizacionCumpleañosProveedores.Location = new System.Drawing.Point(389, 214);
            this.chkAutomatizacionCumpleañosProveedores.Name = "chkAutomatizacionCumpleañosProveedores";
            this.chkAutomatizacionCumpleañosProveedores.Size = new System.Drawing.Size(120, 17);
            this.chkAutomatizacionCumpleañosProveedores.TabIndex = 36;
            this.chkAutomatizacionCumpleañosProveedores.Text = "Enviar recordatorios";
            this.chkAutomatizacionCumpleañosProveedores.UseVisualStyleBackColor = true;
            // 
            // label43
            // 
            this.label43.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label43.Location = new System.Drawing.Point(386, 190);
            this.label43.Name = "label43";
            this.label43.Size = new System.Drawing.Size(127, 13);
            this.label43.TabIndex = 35;
            this.label43.Text = "De proveedores:";
            // 
            // label42
            // 
            this.label42.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label42.Location = new System.Drawing.Point(386, 111);
            this.label42.Name = "label42";
            this.label42.Size = new System.Drawing.Size(95, 13);
            this.label42.TabIndex = 34;
            this.label42.Text = "De clientes:";
            // 
            // label41
            // 
            this.label41.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label41.Location = new System.Drawing.Point(386, 33);
            this.label41.Name = "label41";
            this.label41.Size = new System.Drawing.Size(142, 13);
            this.label41.TabIndex = 33;
            this.label41.Text = "De pacientes:";
            // 
            // chkAutomatizacionCumpleañosClientes
            // 
            this.chkAutomatizacionCumpleañosClientes.AutoSize = true;
            this.chkAutomatizacionCumpleañosClientes.Location = new System.Drawing.Point(389, 137);
            this.chkAutomatizacionCumpleañosClientes.Name = "chkAutomatizacionCumpleañosClientes";
            this.chkAutomatizacionCumpleañosClientes.Size = new System.Drawing.Size(120, 17);
            this.chkAutomatizacionCumpleañosClientes.TabIndex = 32;
            this.chkAutomatizacionCumpleañosClientes.Text = "Enviar recordatorios";
            this.chkAutomatizacionCumpleañosClientes.UseVisualStyleBackColor = true;
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.radioButton7);
            this.panel4.Controls.Add(this.radioButton8);
            this.panel4.Controls.Add(this.radioButton9);
            this.panel4.Location = new System.Drawing.Point(374, 803);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(337, 71);
            this.panel4.TabIndex = 31;
            this.panel4.Visible = false;
            // 
            // radioButton7
            // 
            this.radioButton7.AutoSize = true;
            this.radioButton7.Location = new System.Drawing.Point(19, 49);
            this.radioButton7.Name = "radioButton7";
            this.radioButton7.Size = new System.Drawing.Size(51, 17);
            this.radioButton7.TabIndex = 25;
            this.radioButton7.TabStop = true;
            this.radioButton7.Text = "Nada";
            this.radioButton7.UseVisualStyleBackColor = true;
            // 
            // radioButton8
            // 
            this.radioButton8.AutoSize = true;
            this.radioButton8.Location = new System.Drawing.Point(19, 26);
            this.radioButton8.Name = "radioButton8";
            this.radioButton8.Size = new System.Drawing.Size(124, 17);
            this.radioButton8.TabIndex = 24;
            this.radioButton8.TabStop = true;
            this.radioButton8.Text = "Imprimir directamente";
            this.radioButton8.UseVisualStyleBackColor = true;
            // 
            // radioButton9
            // 
            this.radioButton9.AutoSize = true;
            this.radioButton9.Location = new System.Drawing.Point(19, 3);
            this.radioButton9.Name = "radioButton9";
            this.radioButton9.Size = new System.Drawing.Size(175, 17);
            this.radioButton9.TabIndex = 23;
            this.radioButton9.TabStop = true;
            this.radioButton9.Text = "Preguntar para imprimir resumen";
            this.radioButton9.UseVisualStyleBackColor = true;
            // 
            // label7
            // 
            this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.Blue;
            this.label7.Location = new System.Drawing.Point(371, 782);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(340, 18);
            this.label7.TabIndex = 30;
            this.label7.Text = "Cuando se ingresen dosis planificadas desde \'Ficha\'";
            this.label7.Visible = false;
            // 
            // label20
            // 
            this.label20.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.ForeColor = System.Drawing.Color.Blue;
            this.label20.Location = new System.Drawing.Point(371, 886);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(340, 23);
            this.label20.TabIndex = 29;
            this.label20.Text = "En ventas";
            this.label20.Visible = false;
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.radioButton10);
            this.panel5.Controls.Add(this.radioButton11);
            this.panel5.Controls.Add(this.radioButton12);
            this.panel5.Location = new System.Drawing.Point(11, 880);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(337, 78);
            this.panel5.TabIndex = 28;
            this.panel5.Visible = false;
            // 
            // radioButton10
            // 
            this.radioButton10.AutoSize = true;
            this.radioButton10.Location = new System.Drawing.Point(19, 49);
            this.radioButton10.Name = "radioButton10";
            this.radioButton10.Size = new System.Drawing.Size(51, 17);
            this.radioButton10.TabIndex = 25;
            this.radioButton10.TabStop = true;
            this.radioButton10.Text = "Nada";
            this.radioButton10.UseVisualStyleBackColor = true;
            // 
            // radioButton11
            // 
            this.radioButton11.AutoSize = true;
            this.radioButton11.Location = new System.Drawing.Point(19, 26);
            this.radioButton11.Name = "radioButton11";
            this.radioButton11.Size = new System.Drawing.Size(192, 17);
            this.radioButton11.TabIndex = 24;
            this.radioButton11.TabStop = true;
            this.radioButton11.Text = "Abrir \'Nueva consulta\' directamente";
            this.radioButton11.UseVisualStyleBackColor = true;
            // 
            // radioButton12
            // 
            this.radioButton12.AutoSize = true;
            this.radioButton12.Location = new System.Drawing.Point(19, 3);
            this.radioButton12.Name = "radioButton12";
            this.radioButton12.Size = new System.Drawing.Size(230, 17);
            this.radioButton12.TabIndex = 23;
            this.radioButton12.TabStop = true;
            this.radioButton12.Text = "Preguntar para abrir venta \'Nueva consulta\'";
            this.radioButton12.UseVisualStyleBackColor = true;
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.ForeColor = System.Drawing.Color.Blue;
            this.label19.Location = new System.Drawing.Point(8, 858);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(340, 19);
            this.label19.TabIndex = 27;
            this.label19.Text = "Cuando se realicen ventas que incluyan consulta";
            this.label19.Visible = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.radioButton4);
            this.panel3.Controls.Add(this.radioButton5);
            this.panel3.Controls.Add(this.radioButton6);
            this.panel3.Location = new System.Drawing.Point(374, 698);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(337, 71);
            this.panel3.TabIndex = 25;
            this.panel3.Visible = false;
            // 
            // radioButton4
            // 
            this.radioButton4.AutoSize = true;
            this.radioButton4.Location = new System.Drawing.Point(19, 49);
            this.radioButton4.Name = "radioButton4";
            this.radioButton4.Size = new System.Drawing.Size(51, 17);
            this.radioButton4.TabIndex = 25;
            this.radioButton4.TabStop = true;
            this.radioButton4.Text = "Nada";
            this.radioButton4.UseVisualStyleBackColor = true;
            // 
            // radioButton5
            // 
            this.radioButton5.AutoSize = true;
            this.radioButton5.Location = new System.Drawing.Point(19, 26);
            this.radioButton5.Name = "radioButton5";
            this.radioButton5.Size = new System.Drawing.Size(124, 17);
            this.radioButton5.TabIndex = 24;
            this.radioButton5.TabStop = true;
            this.radioButton5.Text = "Imprimir directamente";
            this.radioButton5.UseVisualStyleBackColor = true;
            // 
            // radioButton6
            // 
            this.radioButton6.AutoSize = true;
            this.radioButton6.Location = new System.Drawing.Point(19, 3);
            this.radioButton6.Name = "radioButton6";
            this.radioButton6.Size = new System.Drawing.Size(175, 17);
            this.radioButton6.TabIndex = 23;
            this.radioButton6.TabStop = true;
            this.radioButton6.Text = "Preguntar para imprimir resumen";
            this.radioButton6.UseVisualStyleBackColor = true;
            // 
            // label18
            // 
            this.label18.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.ForeColor = System.Drawing.Color.Blue;
            this.label18.Location = new System.Drawing.Point(8, 725);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(340, 20);
            this.label18.TabIndex = 23;
            this.label18.Text = "Cuando haya una cita / turno";
            this.label18.Visible = false;
            // 
            // label17
            // 
            this.label17.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.ForeColor = System.Drawing.Color.Blue;
            this.label17.Location = new System.Drawing.Point(371, 663);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(340, 35);
            this.label17.TabIndex = 22;
            this.label17.Text = "Cuando se realicen ventas que incluyan productos planificados";
            this.label17.Visible = false;
            // 
            // label16
            // 
            this.label16.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = System.Drawing.Color.Blue;
            this.label16.Location = new System.Drawing.Point(371, 537);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(340, 35);
            this.label16.TabIndex = 21;
            this.label16.Text = "Cuando se realice una venta para un cliente perfilado como deudor";
            this.label16.Visible = false;
            // 
            // chkAutomatizacionEnviarMensajeAExFrecuentes
            // 
            this.chkAutomatizacionEnviarMensajeAExFrecuentes.AutoSize = true;
            this.chkAutomatizacionEnviarMensajeAExFrecuentes.Location = new System.Drawing.Point(389, 377);
            this.chkAutomatizacionEnviarMensajeAExFrecuentes.Name = "chkAutomatizacionEnviarMensajeAExFrecuentes";
            this.chkAutomatizacionEnviarMensajeAExFrecuentes.Size = new System.Drawing.Size(120, 17);
            this.chkAutomatizacionEnviarMensajeAExFrecuentes.TabIndex = 20;
            this.chkAutomatizacionEnviarMensajeAExFrecuentes.Text = "Enviar recordatorios";
            this.chkAutomatizacionEnviarMensajeAExFrecuentes.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.ForeColor = System.Drawing.Color.Blue;
            this.label15.Location = new System.Drawing.Point(371, 310);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(340, 35);
            this.label15.TabIndex = 19;
            this.label15.Text = "Cuando un cliente perfilado como frecuente no se presente por más de x días";
            // 
            // chkAutomatizacionCumpleañosMascotasDestacados
            // 
            this.chkAutomatizacionCumpleañosMascotasDestacados.Location = new System.Drawing.Point(389, 81);
            this.chkAutomatizacionCumpleañosMascotasDestacados.Name = "chkAutomatizacionCumpleañosMascotasDestacados";
            this.chkAutomatizacionCumpleañosMascotasDestacados.Size = new System.Drawing.Size(327, 17);
            this.chkAutomatizacionCumpleañosMascotasDestacados.TabIndex = 18;
            this.chkAutomatizacionCumpleañosMascotasDestacados.Text = "Enviar recordatorio diferenciado para perfil \'Destacado\'";
            this.chkAutomatizacionCumpleañosMascotasDestacados.UseVisualStyleBackColor = true;
            // 
            // chkAutomatizacionCumpleañosMascotas
            // 
            this.chkAutomatizacionCumpleañosMascotas.AutoSize = true;
            this.chkAutomatizacionCumpleañosMascotas.Location = new System.Drawing.Point(389, 58);
            this.chkAutomatizacionCumpleañosMascotas.Name = "chkAutomatizacionCumpleañosMascotas";
            this.chkAutomatizacionCumpleañosMascotas.Size = new System.Drawing.Size(120, 17);
            this.chkAutomatizacionCumpleañosMascotas.TabIndex = 17;
            this.chkAutomatizacionCumpleañosMascotas.Text = "Enviar recordatorios";
            this.chkAutomatizacionCumpleañosMascotas.UseVisualStyleBackColor = true;
            // 
            // chkAutomatizacionEnviarMensajeBienvenida
            // 
            this.chkAutomatizacionEnviarMensajeBienvenida.AutoSize = true;
            this.chkAutomatizacionEnviarMensajeBienvenida.Location = new System.Drawing.Point(389, 274);
            this.chkAutomatizacionEnviarMensajeBienvenida.Name = "chkAutomatizacionEnviarMensajeBienvenida";
            this.chkAutomatizacionEnviarMensajeBienvenida.Size = new System.Drawing.Size(153, 17);
            this.chkAutomatizacionEnviarMensajeBienvenida.TabIndex = 16;
            this.chkAutomatizacionEnviarMensajeBienvenida.Text = "Enviar email de bienvenida";
            this.chkAutomatizacionEnviarMensajeBienvenida.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = System.Drawing.Color.Blue;
            this.label14.Location = new System.Drawing.Point(371, 252);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(340, 19);
            this.label14.TabIndex = 15;
            this.label14.Text = "Cuando un nuevo cliente sea agregado";
            // 
            // chkAutomatizacionEnviarRecordatorioDeuda
            // 
            this.chkAutomatizacionEnviarRecordatorioDeuda.AutoSize = true;
            this.chkAutomatizacionEnviarRecordatorioDeuda.Location = new System.Drawing.Point(30, 294);
            this.chkAutomatizacionEnviarRecordatorioDeuda.Name = "chkAutomatizacionEnviarRecordatorioDeuda";
            this.chkAutomatizacionEnviarRecordatorioDeuda.Size = new System.Drawing.Size(120, 17);
            this.chkAutomatizacionEnviarRecordatorioDeuda.TabIndex = 14;
            this.chkAutomatizacionEnviarRecordatorioDeuda.Text = "Enviar recordatorios";
            this.chkAutomatizacionEnviarRecordatorioDeuda.UseVisualStyleBackColor = true;
            // 
            // label13
            // 
            this.label13.Location = new System.Drawing.Point(131, 270);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(40, 13);
            this.label13.TabIndex = 13;
            this.label13.Text = "días.";
            // 
            // numAutomatizacionDiasDeuda
            // 
            this.numAutomatizacionDiasDeuda.Location = new System.Drawing.Point(73, 268);
            this.numAutomatizacionDiasDeuda.Name = "numAutomatizacionDiasDeuda";
            this.numAutomatizacionDiasDeuda.Size = new System.Drawing.Size(52, 20);
            this.numAutomatizacionDiasDeuda.TabIndex = 12;
            // 
            // label12
            // 
            this.label12.Location = new System.Drawing.Point(27, 270);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(40, 13);
            this.label12.TabIndex = 11;
            this.label12.Text = "x vale:";
            // 
            // label11
            // 
            this.label11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.ForeColor = System.Drawing.Color.Blue;
            this.label11.Location = new System.Drawing.Point(8, 226);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(340, 35);
            this.label11.TabIndex = 10;
            this.label11.Text = "Cuando un cliente mantenga una deuda sin pagos por más de x días";
            // 
            // numAutomatizacionRecordatorioDiasAntes
            // 
            this.numAutomatizacionRecordatorioDiasAntes.Location = new System.Drawing.Point(303, 193);
            this.numAutomatizacionRecordatorioDiasAntes.Name = "numAutomatizacionRecordatorioDiasAntes";
            this.numAutomatizacionRecordatorioDiasAntes.Size = new System.Drawing.Size(45, 20);
            this.numAutomatizacionRecordatorioDiasAntes.TabIndex = 9;
            // 
            // chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX
            // 
            this.chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX.Location = new System.Drawing.Point(30, 72);
            this.chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX.Name = "chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX";
            this.chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX.Size = new System.Drawing.Size(338, 40);
            this.chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX.TabIndex = 8;
            this.chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX.Text = "¿Enviar recordatorios diferenciados ante un eventual vencimiento x de un mismo pa" +
                "ciente?";
            this.chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX.UseVisualStyleBackColor = true;
            // 
            // label10
            // 
            this.label10.Location = new System.Drawing.Point(19, 196);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(291, 20);
            this.label10.TabIndex = 7;
            this.label10.Text = "¿Cuántos días antes deberían enviarse los recordatorios?";
            // 
            // chkAutomatizacionEnviarRecordatorioPlanificadas
            // 
            this.chkAutomatizacionEnviarRecordatorioPlanificadas.AutoSize = true;
            this.chkAutomatizacionEnviarRecordatorioPlanificadas.Location = new System.Drawing.Point(30, 49);
            this.chkAutomatizacionEnviarRecordatorioPlanificadas.Name = "chkAutomatizacionEnviarRecordatorioPlanificadas";
            this.chkAutomatizacionEnviarRecordatorioPlanificadas.Size = new System.Drawing.Size(120, 17);
            this.chkAutomatizacionEnviarRecordatorioPlanificadas.TabIndex = 1;
            this.chkAutomatizacionEnviarRecordatorioPlanificadas.Text = "Enviar recordatorios";
            this.chkAutomatizacionEnviarRecordatorioPlanificadas.UseVisualStyleBackColor = true;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.radioButton3);
            this.panel2.Controls.Add(this.radioButton2);
            this.panel2.Controls.Add(this.radioButton1);
            this.panel2.Location = new System.Drawing.Point(374, 575);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(337, 71);
            this.panel2.TabIndex = 5;
            this.panel2.Visible = false;
            // 
            // radioButton3
            // 
            this.radioButton3.AutoSize = true;
            this.radioButton3.Location = new System.Drawing.Point(19, 49);
            this.radioButton3.Name = "radioButton3";
            this.radioButton3.Size = new System.Drawing.Size(51, 17);
            this.radioButton3.TabIndex = 25;
            this.radioButton3.TabStop = true;
            this.radioButton3.Text = "Nada";
            this.radioButton3.UseVisualStyleBackColor = true;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(19, 26);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(75, 17);
            this.radioButton2.TabIndex = 24;
            this.radioButton2.TabStop = true;
            this.radioButton2.Text = "No permitir";
            this.radioButton2.UseVisualStyleBackColor = true;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Location = new System.Drawing.Point(19, 3);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(71, 17);
            this.radioButton1.TabIndex = 23;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "Preguntar";
            this.radioButton1.UseVisualStyleBackColor = true;
            // 
            // label9
            // 
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.Blue;
            this.label9.Location = new System.Drawing.Point(371, 11);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(340, 19);
            this.label9.TabIndex = 3;
            this.label9.Text = "Cuando haya un cumpleaños";
            // 
            // label8
            // 
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Blue;
            this.label8.Location = new System.Drawing.Point(8, 11);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(340, 35);
            this.label8.TabIndex = 2;
            this.label8.Text = "Cuando deba suministrarse una vacuna, antiparasitario, anticonceptivo, etc. (sumi" +
                "nistro planificado)";
            // 
            // chkAgregarDeudaAVenta
            // 
            this.chkAgregarDeudaAVenta.AutoSize = true;
            this.chkAgregarDeudaAVenta.Location = new System.Drawing.Point(393, 912);
            this.chkAgregarDeudaAVenta.Name = "chkAgregarDeudaAVenta";
            this.chkAgregarDeudaAVenta.Size = new System.Drawing.Size(220, 17);
            this.chkAgregarDeudaAVenta.TabIndex = 1;
            this.chkAgregarDeudaAVenta.Text = "Agregar deuda a venta, si el cliente debe";
            this.chkAgregarDeudaAVenta.UseVisualStyleBackColor = true;
            this.chkAgregarDeudaAVenta.Visible = false;
            // 
            // tabClientes
            // 
            this.tabClientes.Controls.Add(this.checkBox20);
            this.tabClientes.Controls.Add(this.checkBox21);
            this.tabClientes.Controls.Add(this.checkBox22);
            this.tabClientes.Controls.Add(this.checkBox23);
            this.tabClientes.Controls.Add(this.chkComunicacionGlobalUsuariosEmail);
            this.tabClientes.Controls.Add(this.label67);
            this.tabClientes.Controls.Add(this.checkBox9);
            this.tabClientes.Controls.Add(this.checkBox11);
            this.tabClientes.Controls.Add(this.checkBox17);
            this.tabClientes.Controls.Add(this.checkBox18);
            this.tabClientes.Controls.Add(this.chkComunicacionGlobalProveedoresEmail);
            this.tabClientes.Controls.Add(this.label66);
            this.tabClientes.Controls.Add(this.label65);
            this.tabClientes.Controls.Add(this.chkComunicacionGlobalTarea);
            this.tabClientes.Controls.Add(this.checkBox16);
            this.tabClientes.Controls.Add(this.checkBox14);
            this.tabClientes.Controls.Add(this.checkBox15);
            this.tabClientes.Controls.Add(this.label24);
            this.tabClientes.Controls.Add(this.checkBox10);
            this.tabClientes.Controls.Add(this.chkComunicacionGlobalEmail);
            this.tabClientes.Controls.Add(this.label23);
            this.tabClientes.Location = new System.Drawing.Point(4, 22);
            this.tabClientes.Name = "tabClientes";
            this.tabClientes.Padding = new System.Windows.Forms.Padding(3);
            this.tabClientes.Size = new System.Drawing.Size(740, 463);
            this.tabClientes.TabIndex = 7;
            this.tabClientes.Text = "Comunicación global";
            this.tabClientes.UseVisualStyleBackColor = true;
            // 
            // checkBox20
            // 
            this.checkBox20.AutoSize = true;
            this.checkBox20.Location = new System.Drawing.Point(313, 230);
            this.checkBox20.Name = "checkBox20";
            this.checkBox20.Size = new System.Drawing.Size(77, 17);
            this.checkBox20.TabIndex = 62;
            this.checkBox20.Text = "Llamada ip";
            this.checkBox20.UseVisualStyleBackColor = true;
            this.checkBox20.Visible = false;
            // 
            // checkBox21
            // 
            this.checkBox21.AutoSize = true;
            this.checkBox21.Location = new System.Drawing.Point(225, 230);
            this.checkBox21.Name = "checkBox21";
            this.checkBox21.Size = new System.Drawing.Size(82, 17);
            this.checkBox21.TabIndex = 61;
            this.checkBox21.Text = "Llamada fijo";
            this.checkBox21.UseVisualStyleBackColor = true;
            this.checkBox21.Visible = false;
            // 
            // checkBox22
            // 
            this.checkBox22.AutoSize = true;
            this.checkBox22.Location = new System.Drawing.Point(143, 230);
            this.checkBox22.Name = "checkBox22";
            this.checkBox22.Size = new System.Drawing.Size(76, 17);
            this.checkBox22.TabIndex = 60;
            this.checkBox22.Text = "WhatsApp";
            this.checkBox22.UseVisualStyleBackColor = true;
            this.checkBox22.Visible = false;
            // 
            // checkBox23
            // 
            this.checkBox23.AutoSize = true;
            this.checkBox23.Location = new System.Drawing.Point(91, 230);
            this.checkBox23.Name = "checkBox23";
            this.checkBox23.Size = new System.Drawing.Size(46, 17);
            this.checkBox23.TabIndex = 59;
            this.checkBox23.Text = "Sms";
            this.checkBox23.UseVisualStyleBackColor = true;
            this.checkBox23.Visible = false;
            // 
            // chkComunicacionGlobalUsuariosEmail
            // 
            this.chkComunicacionGlobalUsuariosEmail.AutoSize = true;
            this.chkComunicacionGlobalUsuariosEmail.Location = new System.Drawing.Point(34, 230);
            this.chkComunicacionGlobalUsuariosEmail.Name = "chkComunicacionGlobalUsuariosEmail";
            this.chkComunicacionGlobalUsuariosEmail.Size = new System.Drawing.Size(51, 17);
            this.chkComunicacionGlobalUsuariosEmail.TabIndex = 58;
            this.chkComunicacionGlobalUsuariosEmail.Text = "Email";
            this.chkComunicacionGlobalUsuariosEmail.UseVisualStyleBackColor = true;
            // 
            // label67
            // 
            this.label67.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label67.ForeColor = System.Drawing.Color.Black;
            this.label67.Location = new System.Drawing.Point(31, 208);
            this.label67.Name = "label67";
            this.label67.Size = new System.Drawing.Size(340, 19);
            this.label67.TabIndex = 57;
            this.label67.Text = "Usuarios";
            // 
            // checkBox9
            // 
            this.checkBox9.AutoSize = true;
            this.checkBox9.Location = new System.Drawing.Point(313, 166);
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(77, 17);
            this.checkBox9.TabIndex = 56;
            this.checkBox9.Text = "Llamada ip";
            this.checkBox9.UseVisualStyleBackColor = true;
            this.checkBox9.Visible = false;
            // 
            // checkBox11
            // 
            this.checkBox11.AutoSize = true;
            this.checkBox11.Location = new System.Drawing.Point(225, 166);
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.Size = new System.Drawing.Size(82, 17);
            this.checkBox11.TabIndex = 55;
            this.checkBox11.Text = "Llamada fijo";
            this.checkBox11.UseVisualStyleBackColor = true;
            this.checkBox11.Visible = false;
            // 
            // checkBox17
            // 
            this.checkBox17.AutoSize = true;
            this.checkBox17.Location = new System.Drawing.Point(143, 166);
            this.checkBox17.Name = "checkBox17";
            this.checkBox17.Size = new System.Drawing.Size(76, 17);
            this.checkBox17.TabIndex = 54;
            this.checkBox17.Text = "WhatsApp";
            this.checkBox17.UseVisualStyleBackColor = true;
            this.checkBox17.Visible = false;
            // 
            // checkBox18
            // 
            this.checkBox18.AutoSize = true;
            this.checkBox18.Location = new System.Drawing.Point(91, 166);
            this.checkBox18.Name = "checkBox18";
            this.checkBox18.Size = new System.Drawing.Size(46, 17);
            this.checkBox18.TabIndex = 53;
            this.checkBox18.Text = "Sms";
            this.checkBox18.UseVisualStyleBackColor = true;
            this.checkBox18.Visible = false;
            // 
            // chkComunicacionGlobalProveedoresEmail
            // 
            this.chkComunicacionGlobalProveedoresEmail.AutoSize = true;
            this.chkComunicacionGlobalProveedoresEmail.Location = new System.Drawing.Point(34, 166);
            this.chkComunicacionGlobalProveedoresEmail.Name = "chkComunicacionGlobalProveedoresEmail";
            this.chkComunicacionGlobalProveedoresEmail.Size = new System.Drawing.Size(51, 17);
            this.chkComunicacionGlobalProveedoresEmail.TabIndex = 52;
            this.chkComunicacionGlobalProveedoresEmail.Text = "Email";
            this.chkComunicacionGlobalProveedoresEmail.UseVisualStyleBackColor = true;
            // 
            // label66
            // 
            this.label66.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label66.ForeColor = System.Drawing.Color.Black;
            this.label66.Location = new System.Drawing.Point(31, 144);
            this.label66.Name = "label66";
            this.label66.Size = new System.Drawing.Size(340, 19);
            this.label66.TabIndex = 51;
            this.label66.Text = "Proveedores";
            // 
            // label65
            // 
            this.label65.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label65.ForeColor = System.Drawing.Color.Black;
            this.label65.Location = new System.Drawing.Point(31, 65);
            this.label65.Name = "label65";
            this.label65.Size = new System.Drawing.Size(340, 19);
            this.label65.TabIndex = 50;
            this.label65.Text = "Clientes";
            // 
            // chkComunicacionGlobalTarea
            // 
            this.chkComunicacionGlobalTarea.AutoSize = true;
            this.chkComunicacionGlobalTarea.Location = new System.Drawing.Point(34, 110);
            this.chkComunicacionGlobalTarea.Name = "chkComunicacionGlobalTarea";
            this.chkComunicacionGlobalTarea.Size = new System.Drawing.Size(250, 17);
            this.chkComunicacionGlobalTarea.TabIndex = 43;
            this.chkComunicacionGlobalTarea.Text = "Gestionar planificadas como tareas domiciliarias";
            this.chkComunicacionGlobalTarea.UseVisualStyleBackColor = true;
            // 
            // checkBox16
            // 
            this.checkBox16.AutoSize = true;
            this.checkBox16.Location = new System.Drawing.Point(313, 87);
            this.checkBox16.Name = "checkBox16";
            this.checkBox16.Size = new System.Drawing.Size(77, 17);
            this.checkBox16.TabIndex = 42;
            this.checkBox16.Text = "Llamada ip";
            this.checkBox16.UseVisualStyleBackColor = true;
            this.checkBox16.Visible = false;
            // 
            // checkBox14
            // 
            this.checkBox14.AutoSize = true;
            this.checkBox14.Location = new System.Drawing.Point(225, 87);
            this.checkBox14.Name = "checkBox14";
            this.checkBox14.Size = new System.Drawing.Size(82, 17);
            this.checkBox14.TabIndex = 41;
            this.checkBox14.Text = "Llamada fijo";
            this.checkBox14.UseVisualStyleBackColor = true;
            this.checkBox14.Visible = false;
            // 
            // checkBox15
            // 
            this.checkBox15.AutoSize = true;
            this.checkBox15.Location = new System.Drawing.Point(143, 87);
            this.checkBox15.Name = "checkBox15";
            this.checkBox15.Size = new System.Drawing.Size(76, 17);
            this.checkBox15.TabIndex = 40;
            this.checkBox15.Text = "WhatsApp";
            this.checkBox15.UseVisualStyleBackColor = true;
            this.checkBox15.Visible = false;
            // 
            // label24
            // 
            this.label24.Location = new System.Drawing.Point(31, 35);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(650, 18);
            this.label24.TabIndex = 39;
            this.label24.Text = "Cada sujeto tendrá su propia configuración de comunicación pero, si no se estable" +
                "ce, se copiará de la configuración global";
            // 
            // checkBox10
            // 
            this.checkBox10.AutoSize = true;
            this.checkBox10.Location = new System.Drawing.Point(91, 87);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(46, 17);
            this.checkBox10.TabIndex = 38;
            this.checkBox10.Text = "Sms";
            this.checkBox10.UseVisualStyleBackColor = true;
            this.checkBox10.Visible = false;
            // 
            // chkComunicacionGlobalEmail
            // 
            this.chkComunicacionGlobalEmail.AutoSize = true;
            this.chkComunicacionGlobalEmail.Location = new System.Drawing.Point(34, 87);
            this.chkComunicacionGlobalEmail.Name = "chkComunicacionGlobalEmail";
            this.chkComunicacionGlobalEmail.Size = new System.Drawing.Size(51, 17);
            this.chkComunicacionGlobalEmail.TabIndex = 36;
            this.chkComunicacionGlobalEmail.Text = "Email";
            this.chkComunicacionGlobalEmail.UseVisualStyleBackColor = true;
            // 
            // label23
            // 
            this.label23.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.ForeColor = System.Drawing.Color.Blue;
            this.label23.Location = new System.Drawing.Point(20, 16);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(340, 19);
            this.label23.TabIndex = 37;
            this.label23.Text = "Comunicación global";
            // 
            // tabClinica
            // 
            this.tabClinica.AutoScroll = true;
            this.tabClinica.Controls.Add(this.label91);
            this.tabClinica.Controls.Add(this.label90);
            this.tabClinica.Controls.Add(this.label89);
            this.tabClinica.Controls.Add(this.colorPanel3);
            this.tabClinica.Controls.Add(this.colorPanel2);
            this.tabClinica.Controls.Add(this.colorPanel1);
            this.tabClinica.Controls.Add(this.label88);
            this.tabClinica.Controls.Add(this.chkCerrarClinicaAlGuardar);
            this.tabClinica.Controls.Add(this.chkGuardarAutomaticamenteHistoriasClinicas);
            this.tabClinica.Controls.Add(this.chkAutomatizacionClinicaAgregarUltimaVisita);
            this.tabClinica.Controls.Add(this.chkAutomatizacionClinicaAgregarUsuario);
            this.tabClinica.Controls.Add(this.chkAutomatizacionClinicaAgregarPeso);
            this.tabClinica.Controls.Add(this.chkAutomatizacionClinicaAgregarEdad);
            this.tabClinica.Controls.Add(this.chkAutomatizacionClinicaAgregarFechaHora);
            this.tabClinica.Controls.Add(this.label68);
            this.tabClinica.Location = new System.Drawing.Point(4, 22);
            this.tabClinica.Name = "tabClinica";
            this.tabClinica.Padding = new System.Windows.Forms.Padding(3);
            this.tabClinica.Size = new System.Drawing.Size(740, 463);
            this.tabClinica.TabIndex = 13;
            this.tabClinica.Text = "Clínica";
            this.tabClinica.UseVisualStyleBackColor = true;
            // 
            // label91
            // 
            this.label91.AutoSize = true;
            this.label91.Location = new System.Drawing.Point(16, 294);
            this.label91.Name = "label91";
            this.label91.Size = new System.Drawing.Size(156, 13);
            this.label91.TabIndex = 65;
            this.label91.Text = "Color dentro de intervalo normal";
            // 
            // label90
            // 
            this.label90.AutoSize = true;
            this.label90.Location = new System.Drawing.Point(16, 266);
            this.label90.Name = "label90";
            this.label90.Size = new System.Drawing.Size(151, 13);
            this.label90.TabIndex = 64;
            this.label90.Text = "Color por por arriba del máximo";
            // 
            // label89
            // 
            this.label89.AutoSize = true;
            this.label89.Location = new System.Drawing.Point(17, 238);
            this.label89.Name = "label89";
            this.label89.Size = new System.Drawing.Size(138, 13);
            this.label89.TabIndex = 63;
            this.label89.Text = "Color por debajo del mínimo";
            // 
            // colorPanel3
            // 
            this.colorPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPanel3.BackColor = System.Drawing.Color.Transparent;
            this.colorPanel3.Color = System.Drawing.Color.Empty;
            this.colorPanel3.Location = new System.Drawing.Point(193, 266);
            this.colorPanel3.MinimumSize = new System.Drawing.Size(0, 22);
            this.colorPanel3.Name = "colorPanel3";
            this.colorPanel3.Size = new System.Drawing.Size(180, 22);
            this.colorPanel3.TabIndex = 62;
            // 
            // colorPanel2
            // 
            this.colorPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPanel2.BackColor = System.Drawing.Color.Transparent;
            this.colorPanel2.Color = System.Drawing.Color.Empty;
            this.colorPanel2.Location = new System.Drawing.Point(193, 294);
            this.colorPanel2.MinimumSize = new System.Drawing.Size(0, 22);
            this.colorPanel2.Name = "colorPanel2";
            this.colorPanel2.Size = new System.Drawing.Size(180, 22);
            this.colorPanel2.TabIndex = 61;
            // 
            // colorPanel1
            // 
            this.colorPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.colorPanel1.BackColor = System.Drawing.Color.Transparent;
            this.colorPanel1.Color = System.Drawing.Color.Empty;
            this.colorPanel1.Location = new System.Drawing.Point(193, 238);
            this.colorPanel1.MinimumSize = new System.Drawing.Size(0, 22);
            this.colorPanel1.Name = "colorPanel1";
            this.colorPanel1.Size = new System.Drawing.Size(180, 22);
            this.colorPanel1.TabIndex = 60;
            // 
            // label88
            // 
            this.label88.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label88.ForeColor = System.Drawing.Color.Blue;
            this.label88.Location = new System.Drawing.Point(17, 216);
            this.label88.Name = "label88";
            this.label88.Size = new System.Drawing.Size(340, 19);
            this.label88.TabIndex = 59;
            this.label88.Text = "Estudios complementarios - Reglas";
            // 
            // chkCerrarClinicaAlGuardar
            // 
            this.chkCerrarClinicaAlGuardar.AutoSize = true;
            this.chkCerrarClinicaAlGuardar.Location = new System.Drawing.Point(19, 187);
            this.chkCerrarClinicaAlGuardar.Name = "chkCerrarClinicaAlGuardar";
            this.chkCerrarClinicaAlGuardar.Size = new System.Drawing.Size(398, 17);
            this.chkCerrarClinicaAlGuardar.TabIndex = 58;
            this.chkCerrarClinicaAlGuardar.Text = "Cerrar la ventana de nueva clínica cuando se presiona sobre \'Guardar clínica\'.";
            this.chkCerrarClinicaAlGuardar.UseVisualStyleBackColor = true;
            // 
            // chkGuardarAutomaticamenteHistoriasClinicas
            // 
            this.chkGuardarAutomaticamenteHistoriasClinicas.AutoSize = true;
            this.chkGuardarAutomaticamenteHistoriasClinicas.Location = new System.Drawing.Point(19, 164);
            this.chkGuardarAutomaticamenteHistoriasClinicas.Name = "chkGuardarAutomaticamenteHistoriasClinicas";
            this.chkGuardarAutomaticamenteHistoriasClinicas.Size = new System.Drawing.Size(245, 17);
            this.chkGuardarAutomaticamenteHistoriasClinicas.TabIndex = 57;
            this.chkGuardarAutomaticamenteHistoriasClinicas.Text = "Guardar automáticamente las historias clínicas";
            this.chkGuardarAutomaticamenteHistoriasClinicas.UseVisualStyleBackColor = true;
            // 
            // chkAutomatizacionClinicaAgregarUltimaVisita
            // 
            this.chkAutomatizacionClinicaAgregarUltimaVisita.AutoSize = true;
            this.chkAutomatizacionClinicaAgregarUltimaVisita.Location = new System.Drawing.Point(39, 128);
            this.chkAutomatizacionClinicaAgregarUltimaVisita.Name = "chkAutomatizacionClinicaAgregarUltimaVisita";
            this.chkAutomatizacionClinicaAgregarUltimaVisita.Size = new System.Drawing.Size(120, 17);
            this.chkAutomatizacionClinicaAgregarUltimaVisita.TabIndex = 56;
            this.chkAutomatizacionClinicaAgregarUltimaVisita.Text = "Agregar última visita";
            this.chkAutomatizacionClinicaAgregarUltimaVisita.UseVisualStyleBackColor = true;
            // 
            // chkAutomatizacionClinicaAgregarUsuario
            // 
            this.chkAutomatizacionClinicaAgregarUsuario.AutoSize = true;
            this.chkAutomatizacionClinicaAgregarUsuario.Location = new System.Drawing.Point(39, 105);
            this.chkAutomatizacionClinicaAgregarUsuario.Name = "chkAutomatizacionClinicaAgregarUsuario";
            this.chkAutomatizacionClinicaAgregarUsuario.Size = new System.Drawing.Size(100, 17);
            this.chkAutomatizacionClinicaAgregarUsuario.TabIndex = 55;
            this.chkAutomatizacionClinicaAgregarUsuario.Text = "Agregar usuario";
            this.chkAutomatizacionClinicaAgregarUsuario.UseVisualStyleBackColor = true;
            // 
            // chkAutomatizacionClinicaAgregarPeso
            // 
            this.chkAutomatizacionClinicaAgregarPeso.AutoSize = true;
            this.chkAutomatizacionClinicaAgregarPeso.Location = new System.Drawing.Point(39, 82);
            this.chkAutomatizacionClinicaAgregarPeso.Name = "chkAutomatizacionClinicaAgregarPeso";
            this.chkAutomatizacionClinicaAgregarPeso.Size = new System.Drawing.Size(150, 17);
            this.chkAutomatizacionClinicaAgregarPeso.TabIndex = 54;
            this.chkAutomatizacionClinicaAgregarPeso.Text = "Agregar peso del paciente";
            this.chkAutomatizacionClinicaAgregarPeso.UseVisualStyleBackColor = true;
            // 
            // chkAutomatizacionClinicaAgregarEdad
            // 
            this.chkAutomatizacionClinicaAgregarEdad.AutoSize = true;
            this.chkAutomatizacionClinicaAgregarEdad.Location = new System.Drawing.Point(39, 59);
            this.chkAutomatizacionClinicaAgregarEdad.Name = "chkAutomatizacionClinicaAgregarEdad";
            this.chkAutomatizacionClinicaAgregarEdad.Size = new System.Drawing.Size(151, 17);
            this.chkAutomatizacionClinicaAgregarEdad.TabIndex = 53;
            this.chkAutomatizacionClinicaAgregarEdad.Text = "Agregar edad del paciente";
            this.chkAutomatizacionClinicaAgregarEdad.UseVisualStyleBackColor = true;
            // 
            // chkAutomatizacionClinicaAgregarFechaHora
            // 
            this.chkAutomatizacionClinicaAgregarFechaHora.AutoSize = true;
            this.chkAutomatizacionClinicaAgregarFechaHora.Location = new System.Drawing.Point(39, 36);
            this.chkAutomatizacionClinicaAgregarFechaHora.Name = "chkAutomatizacionClinicaAgregarFechaHora";
            this.chkAutomatizacionClinicaAgregarFechaHora.Size = new System.Drawing.Size(128, 17);
            this.chkAutomatizacionClinicaAgregarFechaHora.TabIndex = 52;
            this.chkAutomatizacionClinicaAgregarFechaHora.Text = "Agregar Fecha y hora";
            this.chkAutomatizacionClinicaAgregarFechaHora.UseVisualStyleBackColor = true;
            // 
            // label68
            // 
            this.label68.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label68.ForeColor = System.Drawing.Color.Blue;
            this.label68.Location = new System.Drawing.Point(17, 14);
            this.label68.Name = "label68";
            this.label68.Size = new System.Drawing.Size(340, 19);
            this.label68.TabIndex = 51;
            this.label68.Text = "Cuando se ingrese una nueva sesión clínica";
            // 
            // tabDatosVet
            // 
            this.tabDatosVet.Controls.Add(this.label85);
            this.tabDatosVet.Controls.Add(this.txtDatosVetEmails);
            this.tabDatosVet.Controls.Add(this.optDatosVetLbs);
            this.tabDatosVet.Controls.Add(this.optDatosVetKg);
            this.tabDatosVet.Controls.Add(this.label69);
            this.tabDatosVet.Controls.Add(this.label30);
            this.tabDatosVet.Controls.Add(this.txtDatosVetPropietario);
            this.tabDatosVet.Controls.Add(this.label31);
            this.tabDatosVet.Controls.Add(this.txtDatosVetDireccion);
            this.tabDatosVet.Controls.Add(this.label29);
            this.tabDatosVet.Controls.Add(this.txtDatosVetTelefonos);
            this.tabDatosVet.Controls.Add(this.label28);
            this.tabDatosVet.Controls.Add(this.label27);
            this.tabDatosVet.Controls.Add(this.txtDatosVetNombreVet);
            this.tabDatosVet.Location = new System.Drawing.Point(4, 22);
            this.tabDatosVet.Name = "tabDatosVet";
            this.tabDatosVet.Padding = new System.Windows.Forms.Padding(3);
            this.tabDatosVet.Size = new System.Drawing.Size(740, 463);
            this.tabDatosVet.TabIndex = 8;
            this.tabDatosVet.Text = "Datos Vet.";
            this.tabDatosVet.UseVisualStyleBackColor = true;
            // 
            // label85
            // 
            this.label85.Location = new System.Drawing.Point(55, 122);
            this.label85.Name = "label85";
            this.label85.Size = new System.Drawing.Size(67, 13);
            this.label85.TabIndex = 30;
            this.label85.Text = "Emails";
            // 
            // txtDatosVetEmails
            // 
            this.txtDatosVetEmails.Location = new System.Drawing.Point(128, 119);
            this.txtDatosVetEmails.MaxLength = 90;
            this.txtDatosVetEmails.Name = "txtDatosVetEmails";
            this.txtDatosVetEmails.Size = new System.Drawing.Size(221, 20);
            this.txtDatosVetEmails.TabIndex = 4;
            // 
            // optDatosVetLbs
            // 
            this.optDatosVetLbs.AutoSize = true;
            this.optDatosVetLbs.Location = new System.Drawing.Point(167, 192);
            this.optDatosVetLbs.Name = "optDatosVetLbs";
            this.optDatosVetLbs.Size = new System.Drawing.Size(95, 17);
            this.optDatosVetLbs.TabIndex = 28;
            this.optDatosVetLbs.Text = "Lbs - Farenheit";
            this.optDatosVetLbs.UseVisualStyleBackColor = true;
            // 
            // optDatosVetKg
            // 
            this.optDatosVetKg.AutoSize = true;
            this.optDatosVetKg.Checked = true;
            this.optDatosVetKg.Location = new System.Drawing.Point(56, 192);
            this.optDatosVetKg.Name = "optDatosVetKg";
            this.optDatosVetKg.Size = new System.Drawing.Size(105, 17);
            this.optDatosVetKg.TabIndex = 27;
            this.optDatosVetKg.TabStop = true;
            this.optDatosVetKg.Text = "Kg - Centígrados";
            this.optDatosVetKg.UseVisualStyleBackColor = true;
            // 
            // label69
            // 
            this.label69.AutoSize = true;
            this.label69.Location = new System.Drawing.Point(38, 169);
            this.label69.Name = "label69";
            this.label69.Size = new System.Drawing.Size(107, 13);
            this.label69.TabIndex = 26;
            this.label69.Text = "Unidades de medida:";
            // 
            // label30
            // 
            this.label30.Location = new System.Drawing.Point(378, 96);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(67, 13);
            this.label30.TabIndex = 8;
            this.label30.Text = "Propietario";
            // 
            // txtDatosVetPropietario
            // 
            this.txtDatosVetPropietario.Location = new System.Drawing.Point(451, 93);
            this.txtDatosVetPropietario.MaxLength = 70;
            this.txtDatosVetPropietario.Name = "txtDatosVetPropietario";
            this.txtDatosVetPropietario.Size = new System.Drawing.Size(221, 20);
            this.txtDatosVetPropietario.TabIndex = 3;
            // 
            // label31
            // 
            this.label31.Location = new System.Drawing.Point(55, 96);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(67, 13);
            this.label31.TabIndex = 6;
            this.label31.Text = "Dirección";
            // 
            // txtDatosVetDireccion
            // 
            this.txtDatosVetDireccion.Location = new System.Drawing.Point(128, 93);
            this.txtDatosVetDireccion.MaxLength = 70;
            this.txtDatosVetDireccion.Name = "txtDatosVetDireccion";
            this.txtDatosVetDireccion.Size = new System.Drawing.Size(221, 20);
            this.txtDatosVetDireccion.TabIndex = 2;
            // 
            // label29
            // 
            this.label29.Location = new System.Drawing.Point(378, 70);
            this.label29.Name = "label29";
            this.label29.Size = new System.Drawing.Size(67, 13);
            this.label29.TabIndex = 4;
            this.label29.Text = "Teléfonos";
            // 
            // txtDatosVetTelefonos
            // 
            this.txtDatosVetTelefonos.Location = new System.Drawing.Point(451, 67);
            this.txtDatosVetTelefonos.MaxLength = 70;
            this.txtDatosVetTelefonos.Name = "txtDatosVetTelefonos";
            this.txtDatosVetTelefonos.Size = new System.Drawing.Size(221, 20);
            this.txtDatosVetTelefonos.TabIndex = 1;
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(38, 38);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(84, 13);
            this.label28.TabIndex = 2;
            this.label28.Text = "Establecimiento:";
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(55, 70);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(67, 17);
            this.label27.TabIndex = 1;
            this.label27.Text = "Nombre";
            // 
            // txtDatosVetNombreVet
            // 
            this.txtDatosVetNombreVet.Location = new System.Drawing.Point(128, 67);
            this.txtDatosVetNombreVet.MaxLength = 70;
            this.txtDatosVetNombreVet.Name = "txtDatosVetNombreVet";
            this.txtDatosVetNombreVet.Size = new System.Drawing.Size(221, 20);
            this.txtDatosVetNombreVet.TabIndex = 0;
            // 
            // tabEmail
            // 
            this.tabEmail.Controls.Add(this.label87);
            this.tabEmail.Controls.Add(this.label86);
            this.tabEmail.Controls.Add(this.btnDatosVetTestEmail);
            this.tabEmail.Controls.Add(this.label36);
            this.tabEmail.Controls.Add(this.txtEmail_Host);
            this.tabEmail.Controls.Add(this.label35);
            this.tabEmail.Controls.Add(this.txtEmail_Puerto);
            this.tabEmail.Controls.Add(this.label32);
            this.tabEmail.Controls.Add(this.txtEmail_Contrasena);
            this.tabEmail.Controls.Add(this.label33);
            this.tabEmail.Controls.Add(this.label34);
            this.tabEmail.Controls.Add(this.txtEmail_Email);
            this.tabEmail.Controls.Add(this.lblInfoGoogleMail);
            this.tabEmail.Location = new System.Drawing.Point(4, 22);
            this.tabEmail.Name = "tabEmail";
            this.tabEmail.Padding = new System.Windows.Forms.Padding(3);
            this.tabEmail.Size = new System.Drawing.Size(740, 463);
            this.tabEmail.TabIndex = 17;
            this.tabEmail.Text = "Email";
            this.tabEmail.UseVisualStyleBackColor = true;
            // 
            // label86
            // 
            this.label86.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label86.ForeColor = System.Drawing.Color.Blue;
            this.label86.Location = new System.Drawing.Point(15, 12);
            this.label86.Name = "label86";
            this.label86.Size = new System.Drawing.Size(340, 19);
            this.label86.TabIndex = 38;
            this.label86.Text = "Email";
            // 
            // btnDatosVetTestEmail
            // 
            this.btnDatosVetTestEmail.Location = new System.Drawing.Point(604, 190);
            this.btnDatosVetTestEmail.Name = "btnDatosVetTestEmail";
            this.btnDatosVetTestEmail.Size = new System.Drawing.Size(74, 20);
            this.btnDatosVetTestEmail.TabIndex = 35;
            this.btnDatosVetTestEmail.Text = "Test";
            this.btnDatosVetTestEmail.UseVisualStyleBackColor = true;
            this.btnDatosVetTestEmail.Click += new System.EventHandler(this.btnDatosVetTestEmail_Click);
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(61, 135);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(36, 13);
            this.label36.TabIndex = 34;
            this.label36.Text = "Host";
            // 
            // txtEmail_Host
            // 
            this.txtEmail_Host.Location = new System.Drawing.Point(134, 135);
            this.txtEmail_Host.MaxLength = 250;
            this.txtEmail_Host.Name = "txtEmail_Host";
            this.txtEmail_Host.Size = new System.Drawing.Size(221, 20);
            this.txtEmail_Host.TabIndex = 33;
            this.txtEmail_Host.Leave += new System.EventHandler(this.txtEmail_Host_Leave);
            // 
            // label35
            // 
            this.label35.Location = new System.Drawing.Point(384, 135);
            this.label35.Name = "label35";
            this.label35.Size = new System.Drawing.Size(67, 13);
            this.label35.TabIndex = 32;
            this.label35.Text = "Puerto";
            // 
            // txtEmail_Puerto
            // 
            this.txtEmail_Puerto.Location = new System.Drawing.Point(457, 135);
            this.txtEmail_Puerto.MaxLength = 20;
            this.txtEmail_Puerto.Name = "txtEmail_Puerto";
            this.txtEmail_Puerto.Size = new System.Drawing.Size(221, 20);
            this.txtEmail_Puerto.TabIndex = 31;
            this.txtEmail_Puerto.Leave += new System.EventHandler(this.txtEmail_Puerto_Leave);
            // 
            // label32
            // 
            this.label32.Location = new System.Drawing.Point(384, 109);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(67, 13);
            this.label32.TabIndex = 30;
            this.label32.Text = "Contraseña";
            // 
            // txtEmail_Contrasena
            // 
            this.txtEmail_Contrasena.Location = new System.Drawing.Point(457, 109);
            this.txtEmail_Contrasena.MaxLength = 100;
            this.txtEmail_Contrasena.Name = "txtEmail_Contrasena";
            this.txtEmail_Contrasena.PasswordChar = '*';
            this.txtEmail_Contrasena.Size = new System.Drawing.Size(221, 20);
            this.txtEmail_Contrasena.TabIndex = 29;
            this.txtEmail_Contrasena.Leave += new System.EventHandler(this.txtEmail_Contraseña_Leave);
            // 
            // label33
            // 
            this.label33.Location = new System.Drawing.Point(24, 40);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(692, 53);
            this.label33.TabIndex = 28;
            this.label33.Text = resources.GetString("label33.Text");
            // 
            // label34
            // 
            this.label34.Location = new System.Drawing.Point(61, 109);
            this.label34.Name = "label34";
            this.label34.Size = new System.Drawing.Size(67, 13);
            this.label34.TabIndex = 27;
            this.label34.Text = "Email";
            // 
            // txtEmail_Email
            // 
            this.txtEmail_Email.Location = new System.Drawing.Point(134, 109);
            this.txtEmail_Email.MaxLength = 100;
            this.txtEmail_Email.Name = "txtEmail_Email";
            this.txtEmail_Email.Size = new System.Drawing.Size(221, 20);
            this.txtEmail_Email.TabIndex = 26;
            this.txtEmail_Email.Leave += new System.EventHandler(this.txtEmail_Email_Leave);
            // 
            // lblInfoGoogleMail
            // 
            this.lblInfoGoogleMail.Location = new System.Drawing.Point(61, 374);
            this.lblInfoGoogleMail.Name = "lblInfoGoogleMail";
            this.lblInfoGoogleMail.Size = new System.Drawing.Size(617, 84);
            this.lblInfoGoogleMail.TabIndex = 36;
            this.lblInfoGoogleMail.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // tabFinanzas
            // 
            this.tabFinanzas.AutoScroll = true;
            this.tabFinanzas.Controls.Add(this.chkFinanzasMantenerClienteLuegoGuardar);
            this.tabFinanzas.Controls.Add(this.groupBox4);
            this.tabFinanzas.Controls.Add(this.groupBox3);
            this.tabFinanzas.Controls.Add(this.groupBox2);
            this.tabFinanzas.Controls.Add(this.label78);
            this.tabFinanzas.Controls.Add(this.chkUsarMEdicinaPrepaga);
            this.tabFinanzas.Controls.Add(this.chkFinanzasVentasConCantidadCero);
            this.tabFinanzas.Controls.Add(this.chkFinanzasExigirPago);
            this.tabFinanzas.Location = new System.Drawing.Point(4, 22);
            this.tabFinanzas.Name = "tabFinanzas";
            this.tabFinanzas.Padding = new System.Windows.Forms.Padding(3);
            this.tabFinanzas.Size = new System.Drawing.Size(740, 463);
            this.tabFinanzas.TabIndex = 5;
            this.tabFinanzas.Text = "Finanzas";
            this.tabFinanzas.UseVisualStyleBackColor = true;
            // 
            // chkFinanzasMantenerClienteLuegoGuardar
            // 
            this.chkFinanzasMantenerClienteLuegoGuardar.AutoSize = true;
            this.chkFinanzasMantenerClienteLuegoGuardar.Location = new System.Drawing.Point(242, 17);
            this.chkFinanzasMantenerClienteLuegoGuardar.Name = "chkFinanzasMantenerClienteLuegoGuardar";
            this.chkFinanzasMantenerClienteLuegoGuardar.Size = new System.Drawing.Size(239, 17);
            this.chkFinanzasMantenerClienteLuegoGuardar.TabIndex = 22;
            this.chkFinanzasMantenerClienteLuegoGuardar.Text = "Mantener cliente luego de guardar una venta";
            this.chkFinanzasMantenerClienteLuegoGuardar.UseVisualStyleBackColor = true;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.label81);
            this.groupBox4.Location = new System.Drawing.Point(17, 510);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(565, 74);
            this.groupBox4.TabIndex = 21;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "Datos posibles para encabezado o pie";
            // 
            // label81
            // 
            this.label81.Location = new System.Drawing.Point(16, 19);
            this.label81.Name = "label81";
            this.label81.Size = new System.Drawing.Size(538, 58);
            this.label81.TabIndex = 11;
            this.label81.Text = resources.GetString("label81.Text");
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.label83);
            this.groupBox3.Controls.Add(this.cmbFinanzasValor_AsociacionPie);
            this.groupBox3.Controls.Add(this.txtFinanzasTextoPie);
            this.groupBox3.Controls.Add(this.grdFinanzasPie);
            this.groupBox3.Controls.Add(this.label82);
            this.groupBox3.Controls.Add(this.cmdFinanzasAddPie);
            this.groupBox3.Location = new System.Drawing.Point(17, 312);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(564, 192);
            this.groupBox3.TabIndex = 20;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Pie";
            // 
            // label83
            // 
            this.label83.AutoSize = true;
            this.label83.Location = new System.Drawing.Point(16, 16);
            this.label83.Name = "label83";
            this.label83.Size = new System.Drawing.Size(34, 13);
            this.label83.TabIndex = 13;
            this.label83.Text = "Texto";
            // 
            // cmbFinanzasValor_AsociacionPie
            // 
            this.cmbFinanzasValor_AsociacionPie.FormattingEnabled = true;
            this.cmbFinanzasValor_AsociacionPie.Items.AddRange(new object[] {
            "<Clientes.Direccion>",
            "<Clientes.Emails>",
            "<Clientes.IdentificacionRegional>",
            "<Clientes.Nombre>",
            "<Clientes.TipoFiscal>",
            "<Clientes.ValorFiscal>",
            "<F1>",
            "<N>",
            "<V1>",
            "<V2>",
            "<V3>",
            "<V4>",
            "<V5>"});
            this.cmbFinanzasValor_AsociacionPie.Location = new System.Drawing.Point(270, 31);
            this.cmbFinanzasValor_AsociacionPie.Name = "cmbFinanzasValor_AsociacionPie";
            this.cmbFinanzasValor_AsociacionPie.Size = new System.Drawing.Size(245, 21);
            this.cmbFinanzasValor_AsociacionPie.Sorted = true;
            this.cmbFinanzasValor_AsociacionPie.TabIndex = 18;
            // 
            // txtFinanzasTextoPie
            // 
            this.txtFinanzasTextoPie.Location = new System.Drawing.Point(19, 32);
            this.txtFinanzasTextoPie.MaxLength = 60;
            this.txtFinanzasTextoPie.Name = "txtFinanzasTextoPie";
            this.txtFinanzasTextoPie.Size = new System.Drawing.Size(245, 20);
            this.txtFinanzasTextoPie.TabIndex = 14;
            // 
            // grdFinanzasPie
            // 
            this.grdFinanzasPie.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdFinanzasPie.Location = new System.Drawing.Point(19, 58);
            this.grdFinanzasPie.Name = "grdFinanzasPie";
            this.grdFinanzasPie.Size = new System.Drawing.Size(538, 122);
            this.grdFinanzasPie.TabIndex = 17;
            // 
            // label82
            // 
            this.label82.AutoSize = true;
            this.label82.Location = new System.Drawing.Point(267, 16);
            this.label82.Name = "label82";
            this.label82.Size = new System.Drawing.Size(94, 13);
            this.label82.TabIndex = 15;
            this.label82.Text = "Valor / Asociación";
            // 
            // cmdFinanzasAddPie
            // 
            this.cmdFinanzasAddPie.Image = global::SelvoLix.Properties.Resources.EnterHS;
            this.cmdFinanzasAddPie.Location = new System.Drawing.Point(521, 30);
            this.cmdFinanzasAddPie.Name = "cmdFinanzasAddPie";
            this.cmdFinanzasAddPie.Size = new System.Drawing.Size(36, 23);
            this.cmdFinanzasAddPie.TabIndex = 16;
            this.cmdFinanzasAddPie.UseVisualStyleBackColor = true;
            this.cmdFinanzasAddPie.Click += new System.EventHandler(this.cmdFinanzasAddPie_Click);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.grdFinanzasParteSupVenta);
            this.groupBox2.Controls.Add(this.label79);
            this.groupBox2.Controls.Add(this.txtFinanzasTexto);
            this.groupBox2.Controls.Add(this.label80);
            this.groupBox2.Controls.Add(this.cmbFinanzasAdd);
            this.groupBox2.Controls.Add(this.cmbFinanzasValor_Asociacion);
            this.groupBox2.Location = new System.Drawing.Point(17, 114);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(564, 192);
            this.groupBox2.TabIndex = 19;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Encabezado";
            // 
            // grdFinanzasParteSupVenta
            // 
            this.grdFinanzasParteSupVenta.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdFinanzasParteSupVenta.Location = new System.Drawing.Point(15, 59);
            this.grdFinanzasParteSupVenta.Name = "grdFinanzasParteSupVenta";
            this.grdFinanzasParteSupVenta.Size = new System.Drawing.Size(538, 122);
            this.grdFinanzasParteSupVenta.TabIndex = 10;
            // 
            // label79
            // 
            this.label79.AutoSize = true;
            this.label79.Location = new System.Drawing.Point(12, 17);
            this.label79.Name = "label79";
            this.label79.Size = new System.Drawing.Size(34, 13);
            this.label79.TabIndex = 5;
            this.label79.Text = "Texto";
            // 
            // txtFinanzasTexto
            // 
            this.txtFinanzasTexto.Location = new System.Drawing.Point(15, 33);
            this.txtFinanzasTexto.MaxLength = 60;
            this.txtFinanzasTexto.Name = "txtFinanzasTexto";
            this.txtFinanzasTexto.Size = new System.Drawing.Size(245, 20);
            this.txtFinanzasTexto.TabIndex = 6;
            // 
            // label80
            // 
            this.label80.AutoSize = true;
            this.label80.Location = new System.Drawing.Point(263, 17);
            this.label80.Name = "label80";
            this.label80.Size = new System.Drawing.Size(94, 13);
            this.label80.TabIndex = 7;
            this.label80.Text = "Valor / Asociación";
            // 
            // cmbFinanzasAdd
            // 
            this.cmbFinanzasAdd.Image = global::SelvoLix.Properties.Resources.EnterHS;
            this.cmbFinanzasAdd.Location = new System.Drawing.Point(517, 31);
            this.cmbFinanzasAdd.Name = "cmbFinanzasAdd";
            this.cmbFinanzasAdd.Size = new System.Drawing.Size(36, 23);
            this.cmbFinanzasAdd.TabIndex = 9;
            this.cmbFinanzasAdd.UseVisualStyleBackColor = true;
            this.cmbFinanzasAdd.Click += new System.EventHandler(this.cmbFinanzasAdd_Click);
            // 
            // cmbFinanzasValor_Asociacion
            // 
            this.cmbFinanzasValor_Asociacion.FormattingEnabled = true;
            this.cmbFinanzasValor_Asociacion.Items.AddRange(new object[] {
            "<Clientes.Direccion>",
            "<Clientes.Emails>",
            "<Clientes.IdentificacionRegional>",
            "<Clientes.Nombre>",
            "<Clientes.TipoFiscal>",
            "<Clientes.ValorFiscal>",
            "<F1>",
            "<N>",
            "<V1>",
            "<V2>",
            "<V3>",
            "<V4>",
            "<V5>"});
            this.cmbFinanzasValor_Asociacion.Location = new System.Drawing.Point(266, 32);
            this.cmbFinanzasValor_Asociacion.Name = "cmbFinanzasValor_Asociacion";
            this.cmbFinanzasValor_Asociacion.Size = new System.Drawing.Size(245, 21);
            this.cmbFinanzasValor_Asociacion.Sorted = true;
            this.cmbFinanzasValor_Asociacion.TabIndex = 12;
            // 
            // label78
            // 
            this.label78.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label78.ForeColor = System.Drawing.Color.Blue;
            this.label78.Location = new System.Drawing.Point(14, 92);
            this.label78.Name = "label78";
            this.label78.Size = new System.Drawing.Size(340, 19);
            this.label78.TabIndex = 4;
            this.label78.Text = "Encabezado y pie de comprobantes de venta";
            // 
            // chkUsarMEdicinaPrepaga
            // 
            this.chkUsarMEdicinaPrepaga.AutoSize = true;
            this.chkUsarMEdicinaPrepaga.Location = new System.Drawing.Point(17, 63);
            this.chkUsarMEdicinaPrepaga.Name = "chkUsarMEdicinaPrepaga";
            this.chkUsarMEdicinaPrepaga.Size = new System.Drawing.Size(135, 17);
            this.chkUsarMEdicinaPrepaga.TabIndex = 2;
            this.chkUsarMEdicinaPrepaga.Text = "Usar medicina prepaga";
            this.chkUsarMEdicinaPrepaga.UseVisualStyleBackColor = true;
            // 
            // chkFinanzasVentasConCantidadCero
            // 
            this.chkFinanzasVentasConCantidadCero.AutoSize = true;
            this.chkFinanzasVentasConCantidadCero.Location = new System.Drawing.Point(17, 40);
            this.chkFinanzasVentasConCantidadCero.Name = "chkFinanzasVentasConCantidadCero";
            this.chkFinanzasVentasConCantidadCero.Size = new System.Drawing.Size(181, 17);
            this.chkFinanzasVentasConCantidadCero.TabIndex = 1;
            this.chkFinanzasVentasConCantidadCero.Text = "Permitir ventas sin existencia real";
            this.chkFinanzasVentasConCantidadCero.UseVisualStyleBackColor = true;
            // 
            // chkFinanzasExigirPago
            // 
            this.chkFinanzasExigirPago.AutoSize = true;
            this.chkFinanzasExigirPago.Location = new System.Drawing.Point(17, 17);
            this.chkFinanzasExigirPago.Name = "chkFinanzasExigirPago";
            this.chkFinanzasExigirPago.Size = new System.Drawing.Size(219, 17);
            this.chkFinanzasExigirPago.TabIndex = 0;
            this.chkFinanzasExigirPago.Text = "Exigir campo \'Pago\' en ventas y compras";
            this.chkFinanzasExigirPago.UseVisualStyleBackColor = true;
            // 
            // tabHospedaje
            // 
            this.tabHospedaje.Controls.Add(this.btnHospedajeGuardar);
            this.tabHospedaje.Controls.Add(this.label5);
            this.tabHospedaje.Controls.Add(this.dtpRacion4);
            this.tabHospedaje.Controls.Add(this.label4);
            this.tabHospedaje.Controls.Add(this.dtpRacion3);
            this.tabHospedaje.Controls.Add(this.label3);
            this.tabHospedaje.Controls.Add(this.dtpRacion2);
            this.tabHospedaje.Controls.Add(this.label2);
            this.tabHospedaje.Controls.Add(this.txtCaniles);
            this.tabHospedaje.Controls.Add(this.dtpRacion1);
            this.tabHospedaje.Controls.Add(this.label1);
            this.tabHospedaje.Location = new System.Drawing.Point(4, 22);
            this.tabHospedaje.Name = "tabHospedaje";
            this.tabHospedaje.Padding = new System.Windows.Forms.Padding(3);
            this.tabHospedaje.Size = new System.Drawing.Size(740, 463);
            this.tabHospedaje.TabIndex = 2;
            this.tabHospedaje.Text = "Hospedaje";
            this.tabHospedaje.UseVisualStyleBackColor = true;
            // 
            // btnHospedajeGuardar
            // 
            this.btnHospedajeGuardar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHospedajeGuardar.Location = new System.Drawing.Point(193, 148);
            this.btnHospedajeGuardar.Margin = new System.Windows.Forms.Padding(1, 2, 3, 3);
            this.btnHospedajeGuardar.Name = "btnHospedajeGuardar";
            this.btnHospedajeGuardar.Size = new System.Drawing.Size(36, 23);
            this.btnHospedajeGuardar.TabIndex = 10;
            this.btnHospedajeGuardar.UseVisualStyleBackColor = true;
            this.btnHospedajeGuardar.Visible = false;
            this.btnHospedajeGuardar.Click += new System.EventHandler(this.btnHospedajeGuardar_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(28, 123);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(70, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Cuarta ración";
            // 
            // dtpRacion4
            // 
            this.dtpRacion4.Checked = false;
            this.dtpRacion4.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpRacion4.Location = new System.Drawing.Point(104, 123);
            this.dtpRacion4.Name = "dtpRacion4";
            this.dtpRacion4.ShowCheckBox = true;
            this.dtpRacion4.ShowUpDown = true;
            this.dtpRacion4.Size = new System.Drawing.Size(125, 20);
            this.dtpRacion4.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(22, 97);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(76, 13);
            this.label4.TabIndex = 7;
            this.label4.Text = "Tercera ración";
            // 
            // dtpRacion3
            // 
            this.dtpRacion3.Checked = false;
            this.dtpRacion3.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpRacion3.Location = new System.Drawing.Point(104, 97);
            this.dtpRacion3.Name = "dtpRacion3";
            this.dtpRacion3.ShowCheckBox = true;
            this.dtpRacion3.ShowUpDown = true;
            this.dtpRacion3.Size = new System.Drawing.Size(125, 20);
            this.dtpRacion3.TabIndex = 6;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 71);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(82, 13);
            this.label3.TabIndex = 5;
            this.label3.Text = "Segunda ración";
            // 
            // dtpRacion2
            // 
            this.dtpRacion2.Checked = false;
            this.dtpRacion2.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpRacion2.Location = new System.Drawing.Point(104, 71);
            this.dtpRacion2.Name = "dtpRacion2";
            this.dtpRacion2.ShowCheckBox = true;
            this.dtpRacion2.ShowUpDown = true;
            this.dtpRacion2.Size = new System.Drawing.Size(125, 20);
            this.dtpRacion2.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 45);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(74, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "Primera ración";
            // 
            // txtCaniles
            // 
            this.txtCaniles.Location = new System.Drawing.Point(104, 19);
            this.txtCaniles.Name = "txtCaniles";
            this.txtCaniles.Size = new System.Drawing.Size(57, 20);
            this.txtCaniles.TabIndex = 2;
            // 
            // dtpRacion1
            // 
            this.dtpRacion1.Checked = false;
            this.dtpRacion1.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            this.dtpRacion1.Location = new System.Drawing.Point(104, 45);
            this.dtpRacion1.Name = "dtpRacion1";
            this.dtpRacion1.ShowCheckBox = true;
            this.dtpRacion1.ShowUpDown = true;
            this.dtpRacion1.Size = new System.Drawing.Size(125, 20);
            this.dtpRacion1.TabIndex = 1;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(57, 19);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(41, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Caniles";
            // 
            // tabMensajeria
            // 
            this.tabMensajeria.Controls.Add(this.groupBox1);
            this.tabMensajeria.Controls.Add(this.txtAsunto);
            this.tabMensajeria.Controls.Add(this.label38);
            this.tabMensajeria.Controls.Add(this.label22);
            this.tabMensajeria.Controls.Add(this.txtMensajeria);
            this.tabMensajeria.Controls.Add(this.label6);
            this.tabMensajeria.Controls.Add(this.cmbMensaje);
            this.tabMensajeria.Location = new System.Drawing.Point(4, 22);
            this.tabMensajeria.Name = "tabMensajeria";
            this.tabMensajeria.Padding = new System.Windows.Forms.Padding(3);
            this.tabMensajeria.Size = new System.Drawing.Size(740, 463);
            this.tabMensajeria.TabIndex = 3;
            this.tabMensajeria.Text = "Mensajería";
            this.tabMensajeria.UseVisualStyleBackColor = true;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cmbTiposTareas);
            this.groupBox1.Controls.Add(this.btnAddMensajeSuministroPlanificado);
            this.groupBox1.Controls.Add(this.cmbMedio);
            this.groupBox1.Controls.Add(this.cmbCategoria);
            this.groupBox1.Location = new System.Drawing.Point(21, 408);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(703, 47);
            this.groupBox1.TabIndex = 9;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Nuevo mensaje para suministro planificado";
            // 
            // cmbTiposTareas
            // 
            this.cmbTiposTareas.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTiposTareas.FormattingEnabled = true;
            this.cmbTiposTareas.Location = new System.Drawing.Point(6, 16);
            this.cmbTiposTareas.Name = "cmbTiposTareas";
            this.cmbTiposTareas.Size = new System.Drawing.Size(383, 21);
            this.cmbTiposTareas.TabIndex = 15;
            // 
            // btnAddMensajeSuministroPlanificado
            // 
            this.btnAddMensajeSuministroPlanificado.Image = global::SelvoLix.Properties.Resources.Add;
            this.btnAddMensajeSuministroPlanificado.Location = new System.Drawing.Point(661, 14);
            this.btnAddMensajeSuministroPlanificado.Name = "btnAddMensajeSuministroPlanificado";
            this.btnAddMensajeSuministroPlanificado.Size = new System.Drawing.Size(36, 23);
            this.btnAddMensajeSuministroPlanificado.TabIndex = 14;
            this.btnAddMensajeSuministroPlanificado.UseVisualStyleBackColor = true;
            this.btnAddMensajeSuministroPlanificado.Click += new System.EventHandler(this.btnAddMensajeSuministro_Click);
            // 
            // cmbMedio
            // 
            this.cmbMedio.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMedio.FormattingEnabled = true;
            this.cmbMedio.Location = new System.Drawing.Point(395, 16);
            this.cmbMedio.Name = "cmbMedio";
            this.cmbMedio.Size = new System.Drawing.Size(70, 21);
            this.cmbMedio.TabIndex = 12;
            // 
            // cmbCategoria
            // 
            this.cmbCategoria.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategoria.FormattingEnabled = true;
            this.cmbCategoria.Location = new System.Drawing.Point(471, 16);
            this.cmbCategoria.Name = "cmbCategoria";
            this.cmbCategoria.Size = new System.Drawing.Size(184, 21);
            this.cmbCategoria.TabIndex = 11;
            // 
            // txtAsunto
            // 
            this.txtAsunto.Location = new System.Drawing.Point(524, 22);
            this.txtAsunto.MaxLength = 250;
            this.txtAsunto.Name = "txtAsunto";
            this.txtAsunto.Size = new System.Drawing.Size(200, 20);
            this.txtAsunto.TabIndex = 8;
            // 
            // label38
            // 
            this.label38.AutoSize = true;
            this.label38.Location = new System.Drawing.Point(521, 7);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(90, 13);
            this.label38.TabIndex = 7;
            this.label38.Text = "Asunto (si aplica):";
            // 
            // label22
            // 
            this.label22.Location = new System.Drawing.Point(21, 358);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(703, 49);
            this.label22.TabIndex = 6;
            this.label22.Text = resources.GetString("label22.Text");
            // 
            // txtMensajeria
            // 
            this.txtMensajeria.Location = new System.Drawing.Point(21, 49);
            this.txtMensajeria.Multiline = true;
            this.txtMensajeria.Name = "txtMensajeria";
            this.txtMensajeria.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtMensajeria.Size = new System.Drawing.Size(703, 306);
            this.txtMensajeria.TabIndex = 4;
            this.txtMensajeria.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtMensajeria_KeyUp);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(18, 6);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 13);
            this.label6.TabIndex = 3;
            this.label6.Text = "Mensaje";
            // 
            // cmbMensaje
            // 
            this.cmbMensaje.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMensaje.FormattingEnabled = true;
            this.cmbMensaje.Location = new System.Drawing.Point(21, 22);
            this.cmbMensaje.Name = "cmbMensaje";
            this.cmbMensaje.Size = new System.Drawing.Size(497, 21);
            this.cmbMensaje.TabIndex = 0;
            // 
            // tabMisc
            // 
            this.tabMisc.Controls.Add(this.btnConfiguracionInicial);
            this.tabMisc.Controls.Add(this.label84);
            this.tabMisc.Controls.Add(this.cmbMiscTextoAVoz);
            this.tabMisc.Controls.Add(this.label70);
            this.tabMisc.Location = new System.Drawing.Point(4, 22);
            this.tabMisc.Name = "tabMisc";
            this.tabMisc.Padding = new System.Windows.Forms.Padding(3);
            this.tabMisc.Size = new System.Drawing.Size(740, 463);
            this.tabMisc.TabIndex = 14;
            this.tabMisc.Text = "Misc";
            this.tabMisc.UseVisualStyleBackColor = true;
            // 
            // btnConfiguracionInicial
            // 
            this.btnConfiguracionInicial.Location = new System.Drawing.Point(373, 52);
            this.btnConfiguracionInicial.Name = "btnConfiguracionInicial";
            this.btnConfiguracionInicial.Size = new System.Drawing.Size(244, 26);
            this.btnConfiguracionInicial.TabIndex = 7;
            this.btnConfiguracionInicial.Text = "Configuración inicial";
            this.btnConfiguracionInicial.UseVisualStyleBackColor = true;
            this.btnConfiguracionInicial.Click += new System.EventHandler(this.btnConfiguracionInicial_Click);
            // 
            // label84
            // 
            this.label84.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label84.ForeColor = System.Drawing.Color.Blue;
            this.label84.Location = new System.Drawing.Point(359, 21);
            this.label84.Name = "label84";
            this.label84.Size = new System.Drawing.Size(340, 19);
            this.label84.TabIndex = 6;
            this.label84.Text = "Asistentes de configuración";
            // 
            // cmbMiscTextoAVoz
            // 
            this.cmbMiscTextoAVoz.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbMiscTextoAVoz.FormattingEnabled = true;
            this.cmbMiscTextoAVoz.Location = new System.Drawing.Point(88, 24);
            this.cmbMiscTextoAVoz.Name = "cmbMiscTextoAVoz";
            this.cmbMiscTextoAVoz.Size = new System.Drawing.Size(225, 21);
            this.cmbMiscTextoAVoz.TabIndex = 1;
            // 
            // label70
            // 
            this.label70.AutoSize = true;
            this.label70.Location = new System.Drawing.Point(19, 27);
            this.label70.Name = "label70";
            this.label70.Size = new System.Drawing.Size(63, 13);
            this.label70.TabIndex = 0;
            this.label70.Text = "Texto a voz";
            // 
            // tabPerfil
            // 
            this.tabPerfil.Controls.Add(this.chkPerfilMostrarInfo);
            this.tabPerfil.Controls.Add(this.label63);
            this.tabPerfil.Controls.Add(this.txtPerfilDeudorDias);
            this.tabPerfil.Controls.Add(this.label60);
            this.tabPerfil.Controls.Add(this.txtPerfilDeudorMinimoRegistros);
            this.tabPerfil.Controls.Add(this.label61);
            this.tabPerfil.Controls.Add(this.label62);
            this.tabPerfil.Controls.Add(this.txtPerfilAlgunasVecesOlvidaCitasPorcentaje);
            this.tabPerfil.Controls.Add(this.label57);
            this.tabPerfil.Controls.Add(this.txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros);
            this.tabPerfil.Controls.Add(this.label58);
            this.tabPerfil.Controls.Add(this.label59);
            this.tabPerfil.Controls.Add(this.txtPerfilFrecuenteDias);
            this.tabPerfil.Controls.Add(this.label54);
            this.tabPerfil.Controls.Add(this.txtPerfilFrecuenteMinimoRegistros);
            this.tabPerfil.Controls.Add(this.label55);
            this.tabPerfil.Controls.Add(this.label56);
            this.tabPerfil.Controls.Add(this.label53);
            this.tabPerfil.Controls.Add(this.txtPerfilDemoraDeudasPorcentaje);
            this.tabPerfil.Controls.Add(this.label50);
            this.tabPerfil.Controls.Add(this.txtPerfilDemoraDeudasMinimoRegistros);
            this.tabPerfil.Controls.Add(this.label51);
            this.tabPerfil.Controls.Add(this.label52);
            this.tabPerfil.Controls.Add(this.lstPerfilBuenCompradorCategorias);
            this.tabPerfil.Controls.Add(this.label49);
            this.tabPerfil.Controls.Add(this.txtPerfilBuenCompradorTotalVenta);
            this.tabPerfil.Controls.Add(this.label48);
            this.tabPerfil.Controls.Add(this.txtPerfilBuenCompradorPorcentaje);
            this.tabPerfil.Controls.Add(this.label47);
            this.tabPerfil.Controls.Add(this.txtPerfilBuenCompradorMinimo);
            this.tabPerfil.Controls.Add(this.label46);
            this.tabPerfil.Controls.Add(this.label45);
            this.tabPerfil.Location = new System.Drawing.Point(4, 22);
            this.tabPerfil.Name = "tabPerfil";
            this.tabPerfil.Padding = new System.Windows.Forms.Padding(3);
            this.tabPerfil.Size = new System.Drawing.Size(740, 463);
            this.tabPerfil.TabIndex = 10;
            this.tabPerfil.Text = "Perfil";
            this.tabPerfil.UseVisualStyleBackColor = true;
            // 
            // chkPerfilMostrarInfo
            // 
            this.chkPerfilMostrarInfo.AutoSize = true;
            this.chkPerfilMostrarInfo.Location = new System.Drawing.Point(47, 391);
            this.chkPerfilMostrarInfo.Name = "chkPerfilMostrarInfo";
            this.chkPerfilMostrarInfo.Size = new System.Drawing.Size(158, 17);
            this.chkPerfilMostrarInfo.TabIndex = 36;
            this.chkPerfilMostrarInfo.Text = "Mostrar información de perfil";
            this.chkPerfilMostrarInfo.UseVisualStyleBackColor = true;
            // 
            // label63
            // 
            this.label63.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label63.ForeColor = System.Drawing.Color.Blue;
            this.label63.Location = new System.Drawing.Point(44, 369);
            this.label63.Name = "label63";
            this.label63.Size = new System.Drawing.Size(464, 19);
            this.label63.TabIndex = 35;
            this.label63.Text = "Destacado: Buen comprador + Frecuente + No paga sus deudas con retraso";
            // 
            // txtPerfilDeudorDias
            // 
            this.txtPerfilDeudorDias.Location = new System.Drawing.Point(577, 316);
            this.txtPerfilDeudorDias.MaxLength = 3;
            this.txtPerfilDeudorDias.Name = "txtPerfilDeudorDias";
            this.txtPerfilDeudorDias.Size = new System.Drawing.Size(86, 20);
            this.txtPerfilDeudorDias.TabIndex = 34;
            // 
            // label60
            // 
            this.label60.AutoSize = true;
            this.label60.Location = new System.Drawing.Point(399, 319);
            this.label60.Name = "label60";
            this.label60.Size = new System.Drawing.Size(89, 13);
            this.label60.TabIndex = 33;
            this.label60.Text = "Demora (en días)";
            // 
            // txtPerfilDeudorMinimoRegistros
            // 
            this.txtPerfilDeudorMinimoRegistros.Location = new System.Drawing.Point(577, 290);
            this.txtPerfilDeudorMinimoRegistros.MaxLength = 2;
            this.txtPerfilDeudorMinimoRegistros.Name = "txtPerfilDeudorMinimoRegistros";
            this.txtPerfilDeudorMinimoRegistros.Size = new System.Drawing.Size(86, 20);
            this.txtPerfilDeudorMinimoRegistros.TabIndex = 32;
            // 
            // label61
            // 
            this.label61.AutoSize = true;
            this.label61.Location = new System.Drawing.Point(399, 293);
            this.label61.Name = "label61";
            this.label61.Size = new System.Drawing.Size(172, 13);
            this.label61.TabIndex = 31;
            this.label61.Text = "Registros mínimos para iniciar perfil";
            // 
            // label62
            // 
            this.label62.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label62.ForeColor = System.Drawing.Color.Blue;
            this.label62.Location = new System.Drawing.Point(390, 263);
            this.label62.Name = "label62";
            this.label62.Size = new System.Drawing.Size(340, 19);
            this.label62.TabIndex = 30;
            this.label62.Text = "Deudor";
            // 
            // txtPerfilAlgunasVecesOlvidaCitasPorcentaje
            // 
            this.txtPerfilAlgunasVecesOlvidaCitasPorcentaje.Location = new System.Drawing.Point(231, 316);
            this.txtPerfilAlgunasVecesOlvidaCitasPorcentaje.MaxLength = 3;
            this.txtPerfilAlgunasVecesOlvidaCitasPorcentaje.Name = "txtPerfilAlgunasVecesOlvidaCitasPorcentaje";
            this.txtPerfilAlgunasVecesOlvidaCitasPorcentaje.Size = new System.Drawing.Size(86, 20);
            this.txtPerfilAlgunasVecesOlvidaCitasPorcentaje.TabIndex = 29;
            // 
            // label57
            // 
            this.label57.AutoSize = true;
            this.label57.Location = new System.Drawing.Point(53, 319);
            this.label57.Name = "label57";
            this.label57.Size = new System.Drawing.Size(58, 13);
            this.label57.TabIndex = 28;
            this.label57.Text = "Porcentaje";
            // 
            // txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros
            // 
            this.txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros.Location = new System.Drawing.Point(231, 290);
            this.txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros.MaxLength = 2;
            this.txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros.Name = "txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros";
            this.txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros.Size = new System.Drawing.Size(86, 20);
            this.txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros.TabIndex = 27;
            // 
            // label58
            // 
            this.label58.AutoSize = true;
            this.label58.Location = new System.Drawing.Point(53, 293);
            this.label58.Name = "label58";
            this.label58.Size = new System.Drawing.Size(172, 13);
            this.label58.TabIndex = 26;
            this.label58.Text = "Registros mínimos para iniciar perfil";
            // 
            // label59
            // 
            this.label59.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label59.ForeColor = System.Drawing.Color.Blue;
            this.label59.Location = new System.Drawing.Point(44, 263);
            this.label59.Name = "label59";
            this.label59.Size = new System.Drawing.Size(340, 19);
            this.label59.TabIndex = 25;
            this.label59.Text = "Algunas veces olvida asistir a sus citas";
            // 
            // txtPerfilFrecuenteDias
            // 
            this.txtPerfilFrecuenteDias.Location = new System.Drawing.Point(577, 218);
            this.txtPerfilFrecuenteDias.MaxLength = 3;
            this.txtPerfilFrecuenteDias.Name = "txtPerfilFrecuenteDias";
            this.txtPerfilFrecuenteDias.Size = new System.Drawing.Size(86, 20);
            this.txtPerfilFrecuenteDias.TabIndex = 24;
            // 
            // label54
            // 
            this.label54.AutoSize = true;
            this.label54.Location = new System.Drawing.Point(399, 221);
            this.label54.Name = "label54";
            this.label54.Size = new System.Drawing.Size(180, 13);
            this.label54.TabIndex = 23;
            this.label54.Text = "Registra una visita dentro de x (días)";
            // 
            // txtPerfilFrecuenteMinimoRegistros
            // 
            this.txtPerfilFrecuenteMinimoRegistros.Location = new System.Drawing.Point(577, 192);
            this.txtPerfilFrecuenteMinimoRegistros.MaxLength = 2;
            this.txtPerfilFrecuenteMinimoRegistros.Name = "txtPerfilFrecuenteMinimoRegistros";
            this.txtPerfilFrecuenteMinimoRegistros.Size = new System.Drawing.Size(86, 20);
            this.txtPerfilFrecuenteMinimoRegistros.TabIndex = 22;
            // 
            // label55
            // 
            this.label55.AutoSize = true;
            this.label55.Location = new System.Drawing.Point(399, 195);
            this.label55.Name = "label55";
            this.label55.Size = new System.Drawing.Size(172, 13);
            this.label55.TabIndex = 21;
            this.label55.Text = "Registros mínimos para iniciar perfil";
            // 
            // label56
            // 
            this.label56.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label56.ForeColor = System.Drawing.Color.Blue;
            this.label56.Location = new System.Drawing.Point(390, 165);
            this.label56.Name = "label56";
            this.label56.Size = new System.Drawing.Size(340, 19);
            this.label56.TabIndex = 20;
            this.label56.Text = "Frecuente";
            // 
            // label53
            // 
            this.label53.Location = new System.Drawing.Point(399, 121);
            this.label53.Name = "label53";
            this.label53.Size = new System.Drawing.Size(264, 28);
            this.label53.TabIndex = 19;
            this.label53.Text = "(El retraso corresponde al valor establecido en Automatización -> Deudas, x días)";
            // 
            // txtPerfilDemoraDeudasPorcentaje
            // 
            this.txtPerfilDemoraDeudasPorcentaje.Location = new System.Drawing.Point(577, 92);
            this.txtPerfilDemoraDeudasPorcentaje.MaxLength = 3;
            this.txtPerfilDemoraDeudasPorcentaje.Name = "txtPerfilDemoraDeudasPorcentaje";
            this.txtPerfilDemoraDeudasPorcentaje.Size = new System.Drawing.Size(86, 20);
            this.txtPerfilDemoraDeudasPorcentaje.TabIndex = 18;
            // 
            // label50
            // 
            this.label50.AutoSize = true;
            this.label50.Location = new System.Drawing.Point(399, 95);
            this.label50.Name = "label50";
            this.label50.Size = new System.Drawing.Size(58, 13);
            this.label50.TabIndex = 17;
            this.label50.Text = "Porcentaje";
            // 
            // txtPerfilDemoraDeudasMinimoRegistros
            // 
            this.txtPerfilDemoraDeudasMinimoRegistros.Location = new System.Drawing.Point(577, 66);
            this.txtPerfilDemoraDeudasMinimoRegistros.MaxLength = 2;
            this.txtPerfilDemoraDeudasMinimoRegistros.Name = "txtPerfilDemoraDeudasMinimoRegistros";
            this.txtPerfilDemoraDeudasMinimoRegistros.Size = new System.Drawing.Size(86, 20);
            this.txtPerfilDemoraDeudasMinimoRegistros.TabIndex = 16;
            // 
            // label51
            // 
            this.label51.AutoSize = true;
            this.label51.Location = new System.Drawing.Point(399, 69);
            this.label51.Name = "label51";
            this.label51.Size = new System.Drawing.Size(172, 13);
            this.label51.TabIndex = 15;
            this.label51.Text = "Registros mínimos para iniciar perfil";
            // 
            // label52
            // 
            this.label52.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label52.ForeColor = System.Drawing.Color.Blue;
            this.label52.Location = new System.Drawing.Point(390, 39);
            this.label52.Name = "label52";
            this.label52.Size = new System.Drawing.Size(340, 19);
            this.label52.TabIndex = 14;
            this.label52.Text = "Algunas veces paga sus deudas con retraso";
            // 
            // lstPerfilBuenCompradorCategorias
            // 
            this.lstPerfilBuenCompradorCategorias.FormattingEnabled = true;
            this.lstPerfilBuenCompradorCategorias.Location = new System.Drawing.Point(56, 181);
            this.lstPerfilBuenCompradorCategorias.Name = "lstPerfilBuenCompradorCategorias";
            this.lstPerfilBuenCompradorCategorias.Size = new System.Drawing.Size(261, 64);
            this.lstPerfilBuenCompradorCategorias.TabIndex = 13;
            // 
            // label49
            // 
            this.label49.AutoSize = true;
            this.label49.Location = new System.Drawing.Point(53, 165);
            this.label49.Name = "label49";
            this.label49.Size = new System.Drawing.Size(59, 13);
            this.label49.TabIndex = 12;
            this.label49.Text = "Categorías";
            // 
            // txtPerfilBuenCompradorTotalVenta
            // 
            this.txtPerfilBuenCompradorTotalVenta.Location = new System.Drawing.Point(231, 129);
            this.txtPerfilBuenCompradorTotalVenta.MaxLength = 8;
            this.txtPerfilBuenCompradorTotalVenta.Name = "txtPerfilBuenCompradorTotalVenta";
            this.txtPerfilBuenCompradorTotalVenta.Size = new System.Drawing.Size(86, 20);
            this.txtPerfilBuenCompradorTotalVenta.TabIndex = 10;
            // 
            // label48
            // 
            this.label48.Location = new System.Drawing.Point(53, 121);
            this.label48.Name = "label48";
            this.label48.Size = new System.Drawing.Size(172, 28);
            this.label48.TabIndex = 9;
            this.label48.Text = "Por total de venta, mayor a (en cero no se tiene en cuenta)";
            // 
            // txtPerfilBuenCompradorPorcentaje
            // 
            this.txtPerfilBuenCompradorPorcentaje.Location = new System.Drawing.Point(231, 92);
            this.txtPerfilBuenCompradorPorcentaje.MaxLength = 3;
            this.txtPerfilBuenCompradorPorcentaje.Name = "txtPerfilBuenCompradorPorcentaje";
            this.txtPerfilBuenCompradorPorcentaje.Size = new System.Drawing.Size(86, 20);
            this.txtPerfilBuenCompradorPorcentaje.TabIndex = 8;
            // 
            // label47
            // 
            this.label47.AutoSize = true;
            this.label47.Location = new System.Drawing.Point(53, 95);
            this.label47.Name = "label47";
            this.label47.Size = new System.Drawing.Size(58, 13);
            this.label47.TabIndex = 7;
            this.label47.Text = "Porcentaje";
            // 
            // txtPerfilBuenCompradorMinimo
            // 
            this.txtPerfilBuenCompradorMinimo.Location = new System.Drawing.Point(231, 66);
            this.txtPerfilBuenCompradorMinimo.MaxLength = 2;
            this.txtPerfilBuenCompradorMinimo.Name = "txtPerfilBuenCompradorMinimo";
            this.txtPerfilBuenCompradorMinimo.Size = new System.Drawing.Size(86, 20);
            this.txtPerfilBuenCompradorMinimo.TabIndex = 6;
            // 
            // label46
            // 
            this.label46.AutoSize = true;
            this.label46.Location = new System.Drawing.Point(53, 69);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(172, 13);
            this.label46.TabIndex = 5;
            this.label46.Text = "Registros mínimos para iniciar perfil";
            // 
            // label45
            // 
            this.label45.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.ForeColor = System.Drawing.Color.Blue;
            this.label45.Location = new System.Drawing.Point(44, 39);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(340, 19);
            this.label45.TabIndex = 4;
            this.label45.Text = "Buen comprador";
            // 
            // tabPortabilidad
            // 
            this.tabPortabilidad.Controls.Add(this.label64);
            this.tabPortabilidad.Controls.Add(this.btnPortableDrives);
            this.tabPortabilidad.Controls.Add(this.cmbPortableDrives);
            this.tabPortabilidad.Controls.Add(this.btnHacerPortable);
            this.tabPortabilidad.Location = new System.Drawing.Point(4, 22);
            this.tabPortabilidad.Name = "tabPortabilidad";
            this.tabPortabilidad.Padding = new System.Windows.Forms.Padding(3);
            this.tabPortabilidad.Size = new System.Drawing.Size(740, 463);
            this.tabPortabilidad.TabIndex = 12;
            this.tabPortabilidad.Text = "Portabilidad";
            this.tabPortabilidad.UseVisualStyleBackColor = true;
            // 
            // label64
            // 
            this.label64.AutoSize = true;
            this.label64.Location = new System.Drawing.Point(155, 116);
            this.label64.Name = "label64";
            this.label64.Size = new System.Drawing.Size(253, 13);
            this.label64.TabIndex = 17;
            this.label64.Text = "Selecciona una unidad extraible para hacer portable";
            // 
            // btnPortableDrives
            // 
            this.btnPortableDrives.Location = new System.Drawing.Point(549, 116);
            this.btnPortableDrives.Name = "btnPortableDrives";
            this.btnPortableDrives.Size = new System.Drawing.Size(36, 23);
            this.btnPortableDrives.TabIndex = 16;
            this.btnPortableDrives.UseVisualStyleBackColor = true;
            this.btnPortableDrives.Click += new System.EventHandler(this.btnPortableDrives_Click);
            // 
            // cmbPortableDrives
            // 
            this.cmbPortableDrives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPortableDrives.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbPortableDrives.FormattingEnabled = true;
            this.cmbPortableDrives.Location = new System.Drawing.Point(409, 116);
            this.cmbPortableDrives.Name = "cmbPortableDrives";
            this.cmbPortableDrives.Size = new System.Drawing.Size(134, 21);
            this.cmbPortableDrives.TabIndex = 15;
            // 
            // btnHacerPortable
            // 
            this.btnHacerPortable.Location = new System.Drawing.Point(409, 145);
            this.btnHacerPortable.Name = "btnHacerPortable";
            this.btnHacerPortable.Size = new System.Drawing.Size(176, 35);
            this.btnHacerPortable.TabIndex = 1;
            this.btnHacerPortable.Text = "Hacer portable";
            this.btnHacerPortable.UseVisualStyleBackColor = true;
            this.btnHacerPortable.Click += new System.EventHandler(this.btnHacerPortable_Click);
            // 
            // tabRed
            // 
            this.tabRed.Controls.Add(this.lblExplicacionRed);
            this.tabRed.Controls.Add(this.lblInfoRed);
            this.tabRed.Controls.Add(this.btnEstablecerComoCliente);
            this.tabRed.Controls.Add(this.btnEstablecerComoServidor);
            this.tabRed.Location = new System.Drawing.Point(4, 22);
            this.tabRed.Name = "tabRed";
            this.tabRed.Padding = new System.Windows.Forms.Padding(3);
            this.tabRed.Size = new System.Drawing.Size(740, 463);
            this.tabRed.TabIndex = 11;
            this.tabRed.Text = "Red";
            this.tabRed.UseVisualStyleBackColor = true;
            // 
            // lblExplicacionRed
            // 
            this.lblExplicacionRed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblExplicacionRed.Location = new System.Drawing.Point(25, 26);
            this.lblExplicacionRed.Name = "lblExplicacionRed";
            this.lblExplicacionRed.Size = new System.Drawing.Size(690, 203);
            this.lblExplicacionRed.TabIndex = 3;
            this.lblExplicacionRed.Text = "Info";
            // 
            // lblInfoRed
            // 
            this.lblInfoRed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInfoRed.Location = new System.Drawing.Point(25, 373);
            this.lblInfoRed.Name = "lblInfoRed";
            this.lblInfoRed.Size = new System.Drawing.Size(263, 40);
            this.lblInfoRed.TabIndex = 2;
            this.lblInfoRed.Text = "Info";
            // 
            // btnEstablecerComoCliente
            // 
            this.btnEstablecerComoCliente.Location = new System.Drawing.Point(28, 298);
            this.btnEstablecerComoCliente.Name = "btnEstablecerComoCliente";
            this.btnEstablecerComoCliente.Size = new System.Drawing.Size(260, 60);
            this.btnEstablecerComoCliente.TabIndex = 1;
            this.btnEstablecerComoCliente.Text = "Establecer como cliente";
            this.btnEstablecerComoCliente.UseVisualStyleBackColor = true;
            this.btnEstablecerComoCliente.Click += new System.EventHandler(this.btnEstablecerComoCliente_Click);
            // 
            // btnEstablecerComoServidor
            // 
            this.btnEstablecerComoServidor.Location = new System.Drawing.Point(28, 232);
            this.btnEstablecerComoServidor.Name = "btnEstablecerComoServidor";
            this.btnEstablecerComoServidor.Size = new System.Drawing.Size(260, 60);
            this.btnEstablecerComoServidor.TabIndex = 0;
            this.btnEstablecerComoServidor.Text = "Establecer como servidor";
            this.btnEstablecerComoServidor.UseVisualStyleBackColor = true;
            this.btnEstablecerComoServidor.Click += new System.EventHandler(this.btnEstablecerComoServidor_Click);
            // 
            // tabResguardos
            // 
            this.tabResguardos.Controls.Add(this.lblResguardoInfoDrAct);
            this.tabResguardos.Controls.Add(this.btnResguardosReleerUnidades);
            this.tabResguardos.Controls.Add(this.btnRestablecer);
            this.tabResguardos.Controls.Add(this.btnResguardar);
            this.tabResguardos.Controls.Add(this.cmbResguardoDrives);
            this.tabResguardos.Controls.Add(this.label40);
            this.tabResguardos.Controls.Add(this.label39);
            this.tabResguardos.Location = new System.Drawing.Point(4, 22);
            this.tabResguardos.Name = "tabResguardos";
            this.tabResguardos.Padding = new System.Windows.Forms.Padding(3);
            this.tabResguardos.Size = new System.Drawing.Size(740, 463);
            this.tabResguardos.TabIndex = 9;
            this.tabResguardos.Text = "Resguardos";
            this.tabResguardos.UseVisualStyleBackColor = true;
            // 
            // lblResguardoInfoDrAct
            // 
            this.lblResguardoInfoDrAct.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblResguardoInfoDrAct.Location = new System.Drawing.Point(96, 245);
            this.lblResguardoInfoDrAct.Name = "lblResguardoInfoDrAct";
            this.lblResguardoInfoDrAct.Size = new System.Drawing.Size(548, 147);
            this.lblResguardoInfoDrAct.TabIndex = 15;
            this.lblResguardoInfoDrAct.Text = "Explicacion de tiempo de actualizacion";
            this.lblResguardoInfoDrAct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lblResguardoInfoDrAct.Visible = false;
            // 
            // btnResguardosReleerUnidades
            // 
            this.btnResguardosReleerUnidades.Location = new System.Drawing.Point(608, 163);
            this.btnResguardosReleerUnidades.Name = "btnResguardosReleerUnidades";
            this.btnResguardosReleerUnidades.Size = new System.Drawing.Size(36, 23);
            this.btnResguardosReleerUnidades.TabIndex = 14;
            this.btnResguardosReleerUnidades.UseVisualStyleBackColor = true;
            this.btnResguardosReleerUnidades.Click += new System.EventHandler(this.btnResguardosReleerUnidades_Click);
            // 
            // btnRestablecer
            // 
            this.btnRestablecer.Location = new System.Drawing.Point(373, 219);
            this.btnRestablecer.Name = "btnRestablecer";
            this.btnRestablecer.Size = new System.Drawing.Size(105, 23);
            this.btnRestablecer.TabIndex = 5;
            this.btnRestablecer.Text = "Restablecer";
            this.btnRestablecer.UseVisualStyleBackColor = true;
            this.btnRestablecer.Click += new System.EventHandler(this.btnRestablecer_Click);
            // 
            // btnResguardar
            // 
            this.btnResguardar.Location = new System.Drawing.Point(262, 219);
            this.btnResguardar.Name = "btnResguardar";
            this.btnResguardar.Size = new System.Drawing.Size(105, 23);
            this.btnResguardar.TabIndex = 4;
            this.btnResguardar.Text = "Resguardar";
            this.btnResguardar.UseVisualStyleBackColor = true;
            this.btnResguardar.Click += new System.EventHandler(this.btnResguardar_Click);
            // 
            // cmbResguardoDrives
            // 
            this.cmbResguardoDrives.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbResguardoDrives.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbResguardoDrives.FormattingEnabled = true;
            this.cmbResguardoDrives.Location = new System.Drawing.Point(468, 163);
            this.cmbResguardoDrives.Name = "cmbResguardoDrives";
            this.cmbResguardoDrives.Size = new System.Drawing.Size(134, 21);
            this.cmbResguardoDrives.TabIndex = 2;
            // 
            // label40
            // 
            this.label40.Location = new System.Drawing.Point(97, 163);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(365, 32);
            this.label40.TabIndex = 1;
            this.label40.Text = "Selecciona la unidad extraible en la se realizará el resguardo o desde la que se " +
                "leerá un resguardo anterior. Luego presiona el botón correspondiente";
            // 
            // label39
            // 
            this.label39.AutoSize = true;
            this.label39.Location = new System.Drawing.Point(124, 110);
            this.label39.Name = "label39";
            this.label39.Size = new System.Drawing.Size(478, 13);
            this.label39.TabIndex = 0;
            this.label39.Text = "Utiliza este apartado para resguardar los datos de SelvoLix. O para restablecer un " +
                "resguardo anterior.";
            // 
            // tabTablasAuxiliares
            // 
            this.tabTablasAuxiliares.Controls.Add(this.cmbTablasAuxiliares);
            this.tabTablasAuxiliares.Location = new System.Drawing.Point(4, 22);
            this.tabTablasAuxiliares.Name = "tabTablasAuxiliares";
            this.tabTablasAuxiliares.Padding = new System.Windows.Forms.Padding(3);
            this.tabTablasAuxiliares.Size = new System.Drawing.Size(740, 463);
            this.tabTablasAuxiliares.TabIndex = 1;
            this.tabTablasAuxiliares.Text = "Tablas Auxiliares";
            this.tabTablasAuxiliares.UseVisualStyleBackColor = true;
            // 
            // cmbTablasAuxiliares
            // 
            this.cmbTablasAuxiliares.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbTablasAuxiliares.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTablasAuxiliares.FormattingEnabled = true;
            this.cmbTablasAuxiliares.Location = new System.Drawing.Point(6, 6);
            this.cmbTablasAuxiliares.Name = "cmbTablasAuxiliares";
            this.cmbTablasAuxiliares.Size = new System.Drawing.Size(728, 21);
            this.cmbTablasAuxiliares.Sorted = true;
            this.cmbTablasAuxiliares.TabIndex = 0;
            this.cmbTablasAuxiliares.SelectedIndexChanged += new System.EventHandler(this.cmbTablasAuxiliares_SelectedIndexChanged);
            // 
            // tabUsuarios
            // 
            this.tabUsuarios.Controls.Add(this.picUsuario);
            this.tabUsuarios.Controls.Add(this.btnSupervisor);
            this.tabUsuarios.Controls.Add(this.btnComun);
            this.tabUsuarios.Controls.Add(this.linkLabel1);
            this.tabUsuarios.Controls.Add(this.runtimeGridInsertUsuarios);
            this.tabUsuarios.Location = new System.Drawing.Point(4, 22);
            this.tabUsuarios.Name = "tabUsuarios";
            this.tabUsuarios.Padding = new System.Windows.Forms.Padding(3);
            this.tabUsuarios.Size = new System.Drawing.Size(740, 463);
            this.tabUsuarios.TabIndex = 0;
            this.tabUsuarios.Text = "Usuarios";
            this.tabUsuarios.UseVisualStyleBackColor = true;
            // 
            // picUsuario
            // 
            this.picUsuario.BackColor = System.Drawing.Color.Transparent;
            this.picUsuario.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picUsuario.Location = new System.Drawing.Point(247, 406);
            this.picUsuario.Name = "picUsuario";
            this.picUsuario.Size = new System.Drawing.Size(63, 51);
            this.picUsuario.TabIndex = 11;
            this.picUsuario.TabStop = false;
            this.picUsuario.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picUsuario_MouseUp);
            // 
            // btnSupervisor
            // 
            this.btnSupervisor.Location = new System.Drawing.Point(348, 406);
            this.btnSupervisor.Name = "btnSupervisor";
            this.btnSupervisor.Size = new System.Drawing.Size(190, 54);
            this.btnSupervisor.TabIndex = 4;
            this.btnSupervisor.Text = "Establecer como usuario supervisor";
            this.btnSupervisor.UseVisualStyleBackColor = true;
            this.btnSupervisor.Click += new System.EventHandler(this.btnSupervisor_Click);
            // 
            // btnComun
            // 
            this.btnComun.Location = new System.Drawing.Point(544, 406);
            this.btnComun.Name = "btnComun";
            this.btnComun.Size = new System.Drawing.Size(190, 54);
            this.btnComun.TabIndex = 3;
            this.btnComun.Text = "Establecer como usuario común";
            this.btnComun.UseVisualStyleBackColor = true;
            this.btnComun.Click += new System.EventHandler(this.btnComun_Click);
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(6, 438);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(83, 13);
            this.linkLabel1.TabIndex = 2;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Huellas digitales";
            this.linkLabel1.Visible = false;
            // 
            // runtimeGridInsertUsuarios
            // 
            this.runtimeGridInsertUsuarios.BackColor = System.Drawing.Color.Transparent;
            this.runtimeGridInsertUsuarios.Location = new System.Drawing.Point(3, 3);
            this.runtimeGridInsertUsuarios.Name = "runtimeGridInsertUsuarios";
            this.runtimeGridInsertUsuarios.ShowContextualConfig = Once.Data.RuntimeControls.ContextMenuStripUser.Nunca;
            this.runtimeGridInsertUsuarios.Size = new System.Drawing.Size(734, 397);
            this.runtimeGridInsertUsuarios.TabIndex = 1;
            this.runtimeGridInsertUsuarios.Table = "";
            this.runtimeGridInsertUsuarios.UserID = 0;
            // 
            // label25
            // 
            this.label25.Location = new System.Drawing.Point(29, 39);
            this.label25.Name = "label25";
            this.label25.Size = new System.Drawing.Size(291, 43);
            this.label25.TabIndex = 39;
            this.label25.Text = "Cada cliente tendrá su propia configuración de comunicación pero, si no se estable" +
                "ce, se copiará de la configración global";
            // 
            // checkBox12
            // 
            this.checkBox12.AutoSize = true;
            this.checkBox12.Location = new System.Drawing.Point(32, 108);
            this.checkBox12.Name = "checkBox12";
            this.checkBox12.Size = new System.Drawing.Size(46, 17);
            this.checkBox12.TabIndex = 38;
            this.checkBox12.Text = "Sms";
            this.checkBox12.UseVisualStyleBackColor = true;
            // 
            // checkBox13
            // 
            this.checkBox13.AutoSize = true;
            this.checkBox13.Location = new System.Drawing.Point(32, 85);
            this.checkBox13.Name = "checkBox13";
            this.checkBox13.Size = new System.Drawing.Size(51, 17);
            this.checkBox13.TabIndex = 36;
            this.checkBox13.Text = "Email";
            this.checkBox13.UseVisualStyleBackColor = true;
            // 
            // label26
            // 
            this.label26.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label26.ForeColor = System.Drawing.Color.Blue;
            this.label26.Location = new System.Drawing.Point(18, 20);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(340, 19);
            this.label26.TabIndex = 37;
            this.label26.Text = "Comunicación global";
            // 
            // label87
            // 
            this.label87.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label87.Location = new System.Drawing.Point(460, 158);
            this.label87.Name = "label87";
            this.label87.Size = new System.Drawing.Size(218, 29);
            this.label87.TabIndex = 39;
            this.label87.Text = "Si la configuración por defecto no funciona, intenta con los puertos: 25, 587 o 4" +
                "65";
            // 
            // frmConfig
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(748, 489);
            this.Controls.Add(this.tabConfiguracion);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmConfig";
            this.Text = "Configuración";
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.frmConfig_Paint);
            this.tabConfiguracion.ResumeLayout(false);
            this.tabActivacion.ResumeLayout(false);
            this.tabActivacion.PerformLayout();
            this.tabAgenda.ResumeLayout(false);
            this.tabAgenda.PerformLayout();
            this.tabAutomatizacion.ResumeLayout(false);
            this.tabAutomatizacion.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAutomatizacionContinuarEnviadoRecDeudaCadaXDias)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutomatizacionEventualVencimiento)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numMascotasMuchosAños)).EndInit();
            this.panel6.ResumeLayout(false);
            this.panel6.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numAutomatizacionDiasDeuda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numAutomatizacionRecordatorioDiasAntes)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabClientes.ResumeLayout(false);
            this.tabClientes.PerformLayout();
            this.tabClinica.ResumeLayout(false);
            this.tabClinica.PerformLayout();
            this.tabDatosVet.ResumeLayout(false);
            this.tabDatosVet.PerformLayout();
            this.tabEmail.ResumeLayout(false);
            this.tabEmail.PerformLayout();
            this.tabFinanzas.ResumeLayout(false);
            this.tabFinanzas.PerformLayout();
            this.groupBox4.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFinanzasPie)).EndInit();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdFinanzasParteSupVenta)).EndInit();
            this.tabHospedaje.ResumeLayout(false);
            this.tabHospedaje.PerformLayout();
            this.tabMensajeria.ResumeLayout(false);
            this.tabMensajeria.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.tabMisc.ResumeLayout(false);
            this.tabMisc.PerformLayout();
            this.tabPerfil.ResumeLayout(false);
            this.tabPerfil.PerformLayout();
            this.tabPortabilidad.ResumeLayout(false);
            this.tabPortabilidad.PerformLayout();
            this.tabRed.ResumeLayout(false);
            this.tabResguardos.ResumeLayout(false);
            this.tabResguardos.PerformLayout();
            this.tabTablasAuxiliares.ResumeLayout(false);
            this.tabUsuarios.ResumeLayout(false);
            this.tabUsuarios.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picUsuario)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
