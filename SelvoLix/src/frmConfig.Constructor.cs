/*
 * Shows and edits the application's settings, backed by the shared Once.Config.Config.Cfg object.
 * The constructor copies each stored setting into its control and subscribes that control's change
 * handler only after the value is set, so the initial fill does not write anything back. Each
 * handler in the Eventos region copies one control's value into Cfg and calls Save right away. The
 * constructor also loads the users grid photo hook, the product category list from the database
 * and the text-to-speech voices. The brakeEvents flag is raised for the whole construction and
 * lowered as its last step.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace SelvoLix
{
    public partial class frmConfig : Form
    {
        #region Constructores

        /// <summary>
        /// Fills the form page by page: resources and keys, then automation, activation, clinic,
        /// finance, communication, general data, email, units, profile and miscellaneous settings.
        /// Within each block the stored values are assigned before the matching handlers are
        /// subscribed. Reversing that order would make loading run the handlers, which would write
        /// the same value back and call Save once per control.
        /// </summary>
        public frmConfig()
        {
            // brakeEvents stays true for the whole constructor and is set back to false only as
            // its final statement. Any code that reads it therefore sees the form as still loading
            // until every control holds its stored value.
            brakeEvents = true;

            // Must precede all control work below, because the designer-generated controls are
            // created here.
            InitializeComponent();
            UpdateUI();
            // Runs after InitializeComponent because it is handed the form, whose designer-created
            // controls must already exist.
            Once.Lib.Common.SetTextResources(this, Properties.Resources.ResourceManager, "frmConfig_");
            Once.Lib.Key.SetTabOrderI(this);
            Once.Lib.Key.SetEscToClose(this);
            Icon = Properties.Resources.repair;
            // Both events come from the insert control inside the users grid. RegistryReaded
            // drives the photo shown in picUsuario, through the handler defined below.
            runtimeGridInsertUsuarios.runtimeInsert1.PreAddButtonClick += new Once.Data.RuntimeControls.PreAddButtonClickEventHandler(runtimeUsuarios_PreAddButtonClick);
            runtimeGridInsertUsuarios.runtimeInsert1.RegistryReaded += new Once.Data.RuntimeControls.RegitryReadedEventHandler(RuntimeInsert1_RegistryReaded);

            // StretchImage scales every photo to the box's size without keeping its aspect ratio,
            // and that includes the Persona fallback image.
            picUsuario.SizeMode = PictureBoxSizeMode.StretchImage;

            //Automatizacion
            chkAutomatizacionEnviarRecordatorioPlanificadas.Checked = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosPlanificadas;

            // This checkbox is subscribed right after its value is set, while the Planificadas
            // checkbox above is subscribed further down. In both cases the assignment comes first,
            // so loading does not trigger a save.
            chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX.Checked = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDiferenciadoEventualVencimientoX;
            chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX.CheckedChanged += new EventHandler(chkAutomatizacionEnviarRecordatoriosDiferenciadoEventualVencimientoX_CheckedChanged);
            // Assigning a NumericUpDown Value outside its Minimum..Maximum throws
            // ArgumentOutOfRangeException. A stored number beyond the control's range would
            // therefore stop the form from opening. The handlers only write back values the
            // control itself accepted.
            numAutomatizacionEventualVencimiento.Value = Once.Config.Config.Cfg.Automatizacion.PlanificadasDiferenciadoEventualVencimientoX;
            numAutomatizacionEventualVencimiento.ValueChanged += new System.EventHandler(numAutomatizacionEventualVencimiento_ValueChanged);
            chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX.Checked = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosLuegoDeEventualVencimientoX;
            chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX.CheckedChanged += new EventHandler(chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX_CheckedChanged);
            chkAutomatizacionCumpleañosMascotas.Checked = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosMascotas;
            chkAutomatizacionCumpleañosMascotasDestacados.Checked = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosMascotasDestacadas;
            chkAutomatizacionCumpleañosClientes.Checked = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosClientes;
            chkAutomatizacionCumpleañosClienteDestacado.Checked = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosClientesDestacado;
            chkAutomatizacionCumpleañosProveedores.Checked = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosProveedores;
            chkAutomatizacionCumpleañosUsuarios.Checked = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosUsuarios;
            chkAgregarDeudaAVenta.Checked = Once.Config.Config.Cfg.Finanzas.AgregarDeudaAVenta;

            // The numeric controls in this block follow the same rule: the stored value must fall
            // inside the control's range, and the handler is attached only after the value is
            // assigned.
            numAutomatizacionRecordatorioDiasAntes.Value = Once.Config.Config.Cfg.Automatizacion.DiasAntesRecordatorios;
            numAutomatizacionRecordatorioDiasAntes.ValueChanged += new EventHandler(numRecordatorio_ValueChanged);
            // Checks exactly one of the three radio buttons to match the stored mode. If the value
            // equals none of SinPreguntar, Preguntar or NoEnviar, this code checks none of them.
            if (Once.Config.Config.Cfg.Automatizacion.TipoAutomatizacionRecordatorios == Once.Config.Automatizacion.TiposAutomatizacionRecordatorios.SinPreguntar)
            {
                optAutomatizacionRecordatorios_EnviarSinPreguntar.Checked = true;
            }
            else if (Once.Config.Config.Cfg.Automatizacion.TipoAutomatizacionRecordatorios == Once.Config.Automatizacion.TiposAutomatizacionRecordatorios.Preguntar)
            {
                optAutomatizacionRecordatorios_Preguntar.Checked = true;
            }
            else if (Once.Config.Config.Cfg.Automatizacion.TipoAutomatizacionRecordatorios == Once.Config.Automatizacion.TiposAutomatizacionRecordatorios.NoEnviar)
            {
                optAutomatizacionRecordatorios_NoEnviar.Checked = true;
            }

            // The age threshold and the MarcarDeceso flag are loaded together, and both handlers
            // are attached only once both values are in place.
            numMascotasMuchosAños.Value = Once.Config.Config.Cfg.Automatizacion.MascotasMuchosAños;
            chkMascotasMuchosAñosDesactivarRecordatorios.Checked = Once.Config.Config.Cfg.Automatizacion.MascotasMuchosAñosMarcarDeceso;

            numMascotasMuchosAños.ValueChanged += new System.EventHandler(numMascotasMuchosAños_ValueChanged);
            chkMascotasMuchosAñosDesactivarRecordatorios.CheckedChanged += new System.EventHandler(chkMascotasMuchosAñosDesactivarRecordatorios_CheckedChanged);
            // The ex-frequent, debt and welcome flags, plus the two debt day counts, each get
            // their handler directly after their own assignment.
            chkAutomatizacionEnviarMensajeAExFrecuentes.Checked = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosExFrecuentes;
            chkAutomatizacionEnviarMensajeAExFrecuentes.CheckedChanged += new EventHandler(chkAutomatizacionEnviarMensajeAExFrecuentes_CheckedChanged);
            chkAutomatizacionEnviarRecordatorioDeuda.Checked = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDeuda;
            chkAutomatizacionEnviarRecordatorioDeuda.CheckedChanged += new EventHandler(chkAutomatizacionEnviarRecordatorioDeuda_CheckedChanged);
            chkAutomatizacionEnviarMensajeBienvenida.Checked = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosNuevosClientes;
            chkAutomatizacionEnviarMensajeBienvenida.CheckedChanged += new EventHandler(chkAutomatizacionEnviarMensajeBienvenida_CheckedChanged);
            numAutomatizacionDiasDeuda.Value = Once.Config.Config.Cfg.Automatizacion.DeudaXTiempo;
            numAutomatizacionDiasDeuda.ValueChanged += new EventHandler(numAutomatizacionDiasDeuda_ValueChanged);
            chkAutomatizacionContinuarEnviandoRecordatoriosDeuda.Checked = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDeudaContinuarEnviando;
            chkAutomatizacionContinuarEnviandoRecordatoriosDeuda.CheckedChanged += new EventHandler(chkAutomatizacionContinuarEnviandoRecordatoriosDeuda_CheckedChanged);
            numAutomatizacionContinuarEnviadoRecDeudaCadaXDias.Value = Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDeudaContinuarEnviandoCadaXDias;
            numAutomatizacionContinuarEnviadoRecDeudaCadaXDias.ValueChanged += new EventHandler(numAutomatizacionContinuarEnviadoRecDeudaCadaXDias_ValueChanged);

            chkAutomatizacionEnviarRecordatorioPlanificadas.CheckedChanged += new EventHandler(chkAutomatizacionEnviarRecordatorioPlanificadas_CheckedChanged);
            chkAutomatizacionCumpleañosMascotas.CheckedChanged += new EventHandler(chkAtomatizacionCumpleañosMascotas_CheckedChanged);
            chkAutomatizacionCumpleañosMascotasDestacados.CheckedChanged += new EventHandler(chkAutomatizacionCumpleañosMascotasDestacados_CheckedChanged);
            chkAutomatizacionCumpleañosClientes.CheckedChanged += new EventHandler(chkAutomatizacionCumpleañosClientes_CheckedChanged);
            chkAutomatizacionCumpleañosClienteDestacado.CheckedChanged += new EventHandler(chkAutomatizacionCumpleañosClienteDestacado_CheckedChanged);
            chkAutomatizacionCumpleañosUsuarios.CheckedChanged += new EventHandler(chkAutomatizacionCumpleañosUsuarios_CheckedChanged);
            chkAutomatizacionCumpleañosProveedores.CheckedChanged += new EventHandler(chkAutomatizacionCumpleañosProveedores_CheckedChanged);
            // One handler serves all three radio buttons. When the user picks another option in
            // the same container, CheckedChanged fires on the button being unchecked and again on
            // the one being checked. The shared handler therefore runs twice per switch.
            optAutomatizacionRecordatorios_NoEnviar.CheckedChanged += new EventHandler(optAutomatizacionRecordatorios_CheckedChanged);
            optAutomatizacionRecordatorios_Preguntar.CheckedChanged += new EventHandler(optAutomatizacionRecordatorios_CheckedChanged);
            optAutomatizacionRecordatorios_EnviarSinPreguntar.CheckedChanged += new EventHandler(optAutomatizacionRecordatorios_CheckedChanged);

            //Activacion
            txtIDSelvoLix.Text = Once.Config.Config.Cfg.IDSelvoLix;
            // The subscription end value comes from Logica.Lg and is turned into text with its
            // default ToString, so the label follows that type's default format.
            lblActivacionFechaHasta.Text = "Fecha activación hasta: " + Logica.Lg.FechaHoraHastaSuscripcion.ToString();

            //Clinica
            chkAutomatizacionClinicaAgregarEdad.Checked = Once.Config.Config.Cfg.Clinica.NuevaSesionClinicaAgregarEdad;
            // The seven clinic flags are all assigned first, and their handlers are attached as a
            // group below.
            chkAutomatizacionClinicaAgregarFechaHora.Checked = Once.Config.Config.Cfg.Clinica.NuevaSesionClinicaAgregarFechaHora;
            chkAutomatizacionClinicaAgregarPeso.Checked = Once.Config.Config.Cfg.Clinica.NuevaSesionClinicaAgregarPeso;
            chkAutomatizacionClinicaAgregarUltimaVisita.Checked = Once.Config.Config.Cfg.Clinica.NuevaSesionClinicaAgregarUltimaVisita;
            chkAutomatizacionClinicaAgregarUsuario.Checked = Once.Config.Config.Cfg.Clinica.NuevaSesionClinicaAgregarUsuario;
            chkGuardarAutomaticamenteHistoriasClinicas.Checked = Once.Config.Config.Cfg.Clinica.GuardarAutomaticamenteHistoriasClinicas;
            chkCerrarClinicaAlGuardar.Checked = Once.Config.Config.Cfg.Clinica.CerrarClinicaAlGuardar;

            // Each clinic handler writes a single Cfg.Clinica flag and saves.
            chkAutomatizacionClinicaAgregarEdad.CheckedChanged += new EventHandler(chkAutomatizacionClinicaAgregarEdad_CheckedChanged);
            chkAutomatizacionClinicaAgregarFechaHora.CheckedChanged += new EventHandler(chkAutomatizacionClinicaAgregarFechaHora_CheckedChanged);
            chkAutomatizacionClinicaAgregarPeso.CheckedChanged += new EventHandler(chkAutomatizacionClinicaAgregarPeso_CheckedChanged);
            chkAutomatizacionClinicaAgregarUltimaVisita.CheckedChanged += new EventHandler(chkAutomatizacionClinicaAgregarUltimaVisita_CheckedChanged);
            chkAutomatizacionClinicaAgregarUsuario.CheckedChanged += new EventHandler(chkAutomatizacionClinicaAgregarUsuario_CheckedChanged);
            chkGuardarAutomaticamenteHistoriasClinicas.CheckedChanged += new EventHandler(chkGuardarAutomaticamenteHistoriasClinicas_CheckedChanged);
            chkCerrarClinicaAlGuardar.CheckedChanged += new EventHandler(ChkCerrarClinicaAlGuardar_CheckedChanged);

            //Finanzas
            chkFinanzasExigirPago.Checked = Once.Config.Config.Cfg.Finanzas.ExigirPagoEnVentasOCompras;
            // chkUsarMEdicinaPrepaga reads from Cfg.General, not Cfg.Finanzas, even though it is
            // loaded with the finance controls.
            chkFinanzasVentasConCantidadCero.Checked = Once.Config.Config.Cfg.Finanzas.FinanzasVenderConCantidadCero;
            chkUsarMEdicinaPrepaga.Checked = Once.Config.Config.Cfg.General.UsarMedicinaPrepaga;
            chkFinanzasMantenerClienteLuegoGuardar.Checked = Once.Config.Config.Cfg.Finanzas.MantenerClienteLuegoGuardar;

            // The finance handlers are attached only after all four finance-related values are
            // set.
            chkFinanzasExigirPago.CheckedChanged += new EventHandler(chkFinanzasExigirPago_CheckedChanged);
            chkFinanzasVentasConCantidadCero.CheckedChanged += new EventHandler(chkFinanzasVentasConCantidadCero_CheckedChanged);
            chkUsarMEdicinaPrepaga.CheckedChanged += new EventHandler(chkUsarMEdicinaPrepaga_CheckedChanged);
            chkFinanzasMantenerClienteLuegoGuardar.CheckedChanged += new EventHandler(ChkFinanzasNoSeleccionarClienteLuegoGuardar_CheckedChanged);

            // The communication checkboxes read from three separate sections:
            // ComunicacionGlobalClientes (email and scheduled task), ComunicacionGlobalProveedores
            // and ComunicacionGlobalUsuarios.
            chkComunicacionGlobalEmail.Checked = Once.Config.Config.Cfg.ComunicacionGlobalClientes.Email;
            chkComunicacionGlobalTarea.Checked = Once.Config.Config.Cfg.ComunicacionGlobalClientes.PlanificadasTarea;
            chkComunicacionGlobalProveedoresEmail.Checked = Once.Config.Config.Cfg.ComunicacionGlobalProveedores.Email;
            chkComunicacionGlobalUsuariosEmail.Checked = Once.Config.Config.Cfg.ComunicacionGlobalUsuarios.Email;

            // Subscribed after loading, so the four assignments above do not write back to the
            // configuration.
            chkComunicacionGlobalEmail.CheckedChanged += new EventHandler(chkComunicacionGlobalEmail_CheckedChanged);
            chkComunicacionGlobalTarea.CheckedChanged += new EventHandler(chkComunicacionGlobalTarea_CheckedChanged);
            chkComunicacionGlobalProveedoresEmail.CheckedChanged += new EventHandler(chkComunicacionGlobalProveedoresEmail_CheckedChanged);
            chkComunicacionGlobalUsuariosEmail.CheckedChanged += new EventHandler(chkComunicacionGlobalUsuariosEmail_CheckedChanged);

            //General
            txtDatosVetNombreVet.Text = Once.Config.Config.Cfg.General.DatosVeterinaria.RazonSocial;
            txtDatosVetDireccion.Text = Once.Config.Config.Cfg.General.DatosVeterinaria.Direccion;
            txtDatosVetTelefonos.Text = Once.Config.Config.Cfg.General.DatosVeterinaria.Telefonos;
            txtDatosVetPropietario.Text = Once.Config.Config.Cfg.General.DatosVeterinaria.Propietario;
            txtDatosVetEmails.Text = Once.Config.Config.Cfg.General.DatosVeterinaria.Emails;

            // Only two units are handled. With any other stored value neither optDatosVetKg nor
            // optDatosVetLbs is checked here.
            if (Once.Config.Config.Cfg.General.DatosVeterinaria.UnidadDeMedida == Once.Config.DatosVeterinaria.UnidadesMedida.KgCentigrado)
            {
                optDatosVetKg.Checked = true;
            }
            else if (Once.Config.Config.Cfg.General.DatosVeterinaria.UnidadDeMedida == Once.Config.DatosVeterinaria.UnidadesMedida.LbsFarenheit)
            {
                optDatosVetLbs.Checked = true;
            }

            // Each text box handler is attached after its text is filled, so loading the five
            // fields does not feed TextChanged into them.
            txtDatosVetNombreVet.TextChanged += new EventHandler(txtDatosVetNombreVet_TextChanged);
            txtDatosVetDireccion.TextChanged += new EventHandler(txtDatosVetDireccion_TextChanged);
            txtDatosVetTelefonos.TextChanged += new EventHandler(txtDatosVetTelefonos_TextChanged);
            txtDatosVetPropietario.TextChanged += new EventHandler(txtDatosVetPropietario_TextChanged);
            txtDatosVetEmails.TextChanged += new EventHandler(txtDatosVetEmail_TextChanged);
            // Only the Kg option gets a handler here. Its CheckedChanged fires both when it
            // becomes checked and when it becomes unchecked, so choosing Lbs reaches the handler
            // only if that choice unchecks Kg.
            optDatosVetKg.CheckedChanged += new EventHandler(optDatosVetKg_CheckedChanged);

            //txtEmail_Port
            txtEmail_Puerto.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustInteger_KeyPress);

            //Email
            txtEmail_Email.Text = Once.Config.Config.Cfg.Email.EmailData.User;
            // Masking is switched on before the stored password is assigned, so the box shows only
            // mask characters once the form appears.
            txtEmail_Contrasena.UseSystemPasswordChar = true;
            txtEmail_Contrasena.Text = Once.Config.Config.Cfg.Email.EmailData.Password;
            txtEmail_Host.Text = Once.Config.Config.Cfg.Email.EmailData.Host;
            // The port number is shown through ToString. The KeyPress handler attached earlier
            // sees only keyboard input, so it has no effect on this programmatic assignment.
            txtEmail_Puerto.Text = Once.Config.Config.Cfg.Email.EmailData.Port.ToString();

            //Unidades
            btnResguardosReleerUnidades.Image = Properties.Resources.RepeatHS;
            btnResguardosReleerUnidades.PerformClick();

            //Perfil
            txtPerfilBuenCompradorMinimo.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustInteger_KeyPress);
            txtPerfilBuenCompradorPorcentaje.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustInteger_KeyPress);
            txtPerfilBuenCompradorTotalVenta.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustInteger_KeyPress);
            txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustInteger_KeyPress);
            txtPerfilAlgunasVecesOlvidaCitasPorcentaje.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustInteger_KeyPress);
            txtPerfilDemoraDeudasMinimoRegistros.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustInteger_KeyPress);
            txtPerfilDemoraDeudasPorcentaje.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustInteger_KeyPress);
            txtPerfilFrecuenteMinimoRegistros.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustInteger_KeyPress);
            txtPerfilFrecuenteDias.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustInteger_KeyPress);
            txtPerfilDeudorDias.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustInteger_KeyPress);
            txtPerfilDeudorMinimoRegistros.KeyPress += new KeyPressEventHandler(Once.Lib.Key.JustInteger_KeyPress);

            // The numeric profile settings are shown as text. Their TextChanged handlers are
            // subscribed only after every field below has been set.
            txtPerfilBuenCompradorMinimo.Text = Once.Config.Config.Cfg.Perfil.BuenCompradorMinimoRegistros.ToString();
            txtPerfilBuenCompradorPorcentaje.Text = Once.Config.Config.Cfg.Perfil.BuenCompradorPorcentaje.ToString();
            txtPerfilBuenCompradorTotalVenta.Text = Once.Config.Config.Cfg.Perfil.BuenCompradorTotalVenta.ToString();
            chkPerfilMostrarInfo.Checked = Once.Config.Config.Cfg.Perfil.MostrarInfo;
            chkPerfilMostrarInfo.CheckedChanged += new EventHandler(chkPerfilMostrarInfo_CheckedChanged);
            // The category list is read directly from the ProductosCategorias table, sorted by
            // Nombre. Each item becomes a DataRowView whose ID column is the value and whose
            // Nombre column is the shown text.
            string sql = "SELECT ID, Nombre FROM ProductosCategorias ORDER BY Nombre";
            DataTable dt = Logica.Lg.rc.ExecuteDataTable(sql);
            lstPerfilBuenCompradorCategorias.DataSource = dt;
            lstPerfilBuenCompradorCategorias.DisplayMember = "Nombre";
            lstPerfilBuenCompradorCategorias.ValueMember = "ID";

            // Restores the saved checks by matching each stored category ID against the list rows,
            // reading each row's ID through its text and int.Parse. The inner loop stops at the
            // first match, and stored IDs with no matching row are skipped. Example: stored IDs
            // {3, 7} against rows with IDs 1, 3 and 5 check only index 1. The cost is the number
            // of stored IDs times the number of rows.
            foreach (int id in Once.Config.Config.Cfg.Perfil.CategoriasBuenCompradorSeleccionadas)
            {
                for (int indice = 0; indice < lstPerfilBuenCompradorCategorias.Items.Count; indice++)
                {
                    if (int.Parse(((DataRowView)lstPerfilBuenCompradorCategorias.Items[indice])["ID"].ToString()) == id)
                    {
                        lstPerfilBuenCompradorCategorias.SetItemChecked(indice, true);
                        break;
                    }
                }
            }

            txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros.Text = Once.Config.Config.Cfg.Perfil.AlgunasVecesOlvidaCitasMinimoRegistros.ToString();
            txtPerfilAlgunasVecesOlvidaCitasPorcentaje.Text = Once.Config.Config.Cfg.Perfil.AlgunasVecesOlvidaCitasPorcentaje.ToString();
            txtPerfilDemoraDeudasMinimoRegistros.Text = Once.Config.Config.Cfg.Perfil.DemoraDeudasMinimoRegistros.ToString();
            txtPerfilDemoraDeudasPorcentaje.Text = Once.Config.Config.Cfg.Perfil.DemoraDeudasPorcentaje.ToString();
            txtPerfilDeudorDias.Text = Once.Config.Config.Cfg.Perfil.DeudorDiasDeuda.ToString();
            txtPerfilDeudorMinimoRegistros.Text = Once.Config.Config.Cfg.Perfil.DeudorMinimoRegistros.ToString();
            txtPerfilFrecuenteMinimoRegistros.Text = Once.Config.Config.Cfg.Perfil.FrecuenteMinimoRegistros.ToString();
            txtPerfilFrecuenteDias.Text = Once.Config.Config.Cfg.Perfil.FrecuenteDias.ToString();

            // Subscribed only now, so the SetItemChecked calls above do not raise ItemCheck into
            // this handler and rewrite the stored selection.
            lstPerfilBuenCompradorCategorias.ItemCheck += new ItemCheckEventHandler(lstPerfilBuenCompradorCategorias_ItemCheck);
            txtPerfilBuenCompradorMinimo.TextChanged += new EventHandler(txtPerfilBuenCompradorMinimo_TextChanged);
            txtPerfilBuenCompradorPorcentaje.TextChanged += new EventHandler(txtPerfilBuenCompradorPorcentaje_TextChanged);
            txtPerfilBuenCompradorTotalVenta.TextChanged += new EventHandler(txtPerfilBuenCompradorTotalVenta_TextChanged);
            txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros.TextChanged += new EventHandler(txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros_TextChanged);
            txtPerfilAlgunasVecesOlvidaCitasPorcentaje.TextChanged += new EventHandler(txtPerfilAlgunasVecesOlvidaCitasPorcentaje_TextChanged);
            txtPerfilDemoraDeudasMinimoRegistros.TextChanged += new EventHandler(txtPerfilDemoraDeudasMinimoRegistros_TextChanged);
            txtPerfilDemoraDeudasPorcentaje.TextChanged += new EventHandler(txtPerfilDemoraDeudasPorcentaje_TextChanged);
            txtPerfilDeudorDias.TextChanged += new EventHandler(txtPerfilDeudorDias_TextChanged);
            txtPerfilDeudorMinimoRegistros.TextChanged += new EventHandler(txtPerfilDeudorMinimoRegistros_TextChanged);
            txtPerfilFrecuenteMinimoRegistros.TextChanged += new EventHandler(txtPerfilFrecuenteMinimoRegistros_TextChanged);
            txtPerfilFrecuenteDias.TextChanged += new EventHandler(txtPerfilFrecuenteDias_TextChanged);

            //varios
            btnPortableDrives.Image = Properties.Resources.RepeatHS;
            btnPortableDrives.PerformClick();

            // Binding a non-empty list makes the first voice the current selection. Attaching the
            // handler afterwards keeps that automatic choice from being written to TextToVoiceName
            // and saved.
            cmbMiscTextoAVoz.DataSource = Once.LogicaGlobal.LogicaGlobal.Lg.GetListaVocesTextToSpeech();
            cmbMiscTextoAVoz.SelectedIndexChanged += new EventHandler(cmbMiscTextoAVoz_SelectedIndexChanged);

            // The three notification moments are independent flags, so any combination can be
            // stored, including none.
            chkAgendaNotificarEn15.Checked = Once.Config.Config.Cfg.Agenda.NotificarCitaTareaEn15;
            chkAgendaNotificarEn30.Checked = Once.Config.Config.Cfg.Agenda.NotificarCitaTareaEn30;
            chkAgendaNotificarEnHora.Checked = Once.Config.Config.Cfg.Agenda.NotificarCitaTareaEnLaHora;
            chkAgendaSpeechNotificaciones.Checked = Once.Config.Config.Cfg.Agenda.HabilitarSpeechNotificaciones;
            chkAgendaNotificarEn15.CheckedChanged += new EventHandler(chkAgendaNotificarEn15_CheckedChanged);
            chkAgendaNotificarEn30.CheckedChanged += new EventHandler(chkAgendaNotificarEn30_CheckedChanged);
            chkAgendaNotificarEnHora.CheckedChanged += new EventHandler(chkAgendaNotificarEnHora_CheckedChanged);
            chkAgendaSpeechNotificaciones.CheckedChanged += new EventHandler(chkAgendaSpeechNotificaciones_CheckedChanged);

            //Permitir eventos
            brakeEvents = false;
        }
        /// <summary>
        /// Runs when the users grid reads a record and loads that user's photo into picUsuario,
        /// passing "Usuarios" and the record's ID to LoadFoto. When LoadFoto returns false, the
        /// Persona resource is shown instead. e.ID is converted through its text, so a non-integer
        /// ID makes int.Parse throw.
        /// </summary>
        void RuntimeInsert1_RegistryReaded(object sender, Once.Data.RuntimeControls.RegistryInfoEventArgs e)
        {
            if (!Once.LogicaGlobal.LogicaGlobal.Lg.LoadFoto("Usuarios", int.Parse(e.ID.ToString()), picUsuario))
            {
                picUsuario.Image = Properties.Resources.Persona;
            }
        }
        #endregion
        #region Eventos

        /// <summary>
        /// Every handler in this region copies one control value into the shared configuration and
        /// calls Save at once. Each click or spin is saved on its own, so several edits mean
        /// several saves.
        /// </summary>
        private void ChkCerrarClinicaAlGuardar_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Clinica.CerrarClinicaAlGuardar = chkCerrarClinicaAlGuardar.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// The decimal Value is cast to ushort, which drops any fraction (7.9 becomes 7) and throws
        /// OverflowException outside 0..65535. Whether a value can ever leave that span depends on
        /// the control's Minimum and Maximum.
        /// </summary>
        private void numAutomatizacionContinuarEnviadoRecDeudaCadaXDias_ValueChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDeudaContinuarEnviandoCadaXDias = (ushort)numAutomatizacionContinuarEnviadoRecDeudaCadaXDias.Value;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// Writes the flag that the constructor loaded into this checkbox, then saves.
        /// </summary>
        private void chkAutomatizacionContinuarEnviandoRecordatoriosDeuda_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDeudaContinuarEnviando = chkAutomatizacionContinuarEnviandoRecordatoriosDeuda.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// Same ushort cast as above: whole numbers pass through unchanged and any fraction is
        /// truncated before saving.
        /// </summary>
        private void numAutomatizacionDiasDeuda_ValueChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Automatizacion.DeudaXTiempo = (ushort)numAutomatizacionDiasDeuda.Value;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// The Bienvenida checkbox writes EnviarRecordatoriosNuevosClientes, the same key the
        /// constructor read for it.
        /// </summary>
        private void chkAutomatizacionEnviarMensajeBienvenida_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosNuevosClientes = chkAutomatizacionEnviarMensajeBienvenida.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// Copies the debt reminder flag and saves it right away.
        /// </summary>
        private void chkAutomatizacionEnviarRecordatorioDeuda_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDeuda = chkAutomatizacionEnviarRecordatorioDeuda.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// The ExFrecuentes checkbox maps to EnviarRecordatoriosExFrecuentes, both on load and
        /// here.
        /// </summary>
        private void chkAutomatizacionEnviarMensajeAExFrecuentes_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosExFrecuentes = chkAutomatizacionEnviarMensajeAExFrecuentes.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// Writes EnviarRecordatoriosLuegoDeEventualVencimientoX, the flag loaded next to the
        /// numeric field below.
        /// </summary>
        private void chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosLuegoDeEventualVencimientoX = chkAutomatizacionEnviarRecordatorioLuegoDeEventualVencimientoX.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// The ushort cast here works the same way as in the other numeric handlers: fractions are
        /// dropped and values beyond 65535 throw.
        /// </summary>
        private void numAutomatizacionEventualVencimiento_ValueChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Automatizacion.PlanificadasDiferenciadoEventualVencimientoX = (ushort)numAutomatizacionEventualVencimiento.Value;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// Stores whether agenda notifications are spoken.
        /// </summary>
        private void chkAgendaSpeechNotificaciones_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Agenda.HabilitarSpeechNotificaciones = chkAgendaSpeechNotificaciones.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// Each of the three agenda timing flags is written by its own handler, so toggling one
        /// never changes the others.
        /// </summary>
        private void chkAgendaNotificarEnHora_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Agenda.NotificarCitaTareaEnLaHora = chkAgendaNotificarEnHora.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// Writes NotificarCitaTareaEn30 and saves it.
        /// </summary>
        private void chkAgendaNotificarEn30_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Agenda.NotificarCitaTareaEn30 = chkAgendaNotificarEn30.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// Writes NotificarCitaTareaEn15 and saves it.
        /// </summary>
        private void chkAgendaNotificarEn15_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Agenda.NotificarCitaTareaEn15 = chkAgendaNotificarEn15.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// The checkbox named DesactivarRecordatorios writes MascotasMuchosAñosMarcarDeceso, the
        /// same key the constructor reads into it.
        /// </summary>
        private void chkMascotasMuchosAñosDesactivarRecordatorios_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Automatizacion.MascotasMuchosAñosMarcarDeceso = chkMascotasMuchosAñosDesactivarRecordatorios.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// The ushort cast truncates any fraction before the age threshold is saved.
        /// </summary>
        private void numMascotasMuchosAños_ValueChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Automatizacion.MascotasMuchosAños = (ushort)numMascotasMuchosAños.Value;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// No DisplayMember is set on the combo box, so Text is the selected item's string form,
        /// and that string is stored as the voice name.
        /// </summary>
        private void cmbMiscTextoAVoz_SelectedIndexChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Miscelaneos.TextToVoiceName = cmbMiscTextoAVoz.Text;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// Writes the automatic save flag for clinical histories and saves it.
        /// </summary>
        private void chkGuardarAutomaticamenteHistoriasClinicas_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Clinica.GuardarAutomaticamenteHistoriasClinicas = chkGuardarAutomaticamenteHistoriasClinicas.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// Like the other clinic handlers below, this writes a single NuevaSesionClinica flag and
        /// saves.
        /// </summary>
        private void chkAutomatizacionClinicaAgregarUsuario_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Clinica.NuevaSesionClinicaAgregarUsuario = chkAutomatizacionClinicaAgregarUsuario.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// Writes NuevaSesionClinicaAgregarUltimaVisita from its checkbox.
        /// </summary>
        private void chkAutomatizacionClinicaAgregarUltimaVisita_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Clinica.NuevaSesionClinicaAgregarUltimaVisita = chkAutomatizacionClinicaAgregarUltimaVisita.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// Writes NuevaSesionClinicaAgregarPeso from its checkbox.
        /// </summary>
        private void chkAutomatizacionClinicaAgregarPeso_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Clinica.NuevaSesionClinicaAgregarPeso = chkAutomatizacionClinicaAgregarPeso.Checked;
            Once.Config.Config.Cfg.Save();
        }

        /// <summary>
        /// Writes NuevaSesionClinicaAgregarFechaHora, the last of the clinic flags subscribed in
        /// the constructor.
        /// </summary>
        private void chkAutomatizacionClinicaAgregarFechaHora_CheckedChanged(object sender, EventArgs e)
        {
            Once.Config.Config.Cfg.Clinica.NuevaSesionClinicaAgregarFechaHora = chkAutomatizacionClinicaAgregarFechaHora.Checked;
            Once.Config.Config.Cfg.Save();
        }

        #endregion
    }
}
