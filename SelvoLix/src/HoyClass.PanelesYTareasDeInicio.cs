/*
 * Builds the panels of the "today" board and runs the startup work that happens once a day.
 * SetPanelHoy fills one board panel from a board entry. Depending on the notice type, it wires a
 * click handler, stores a value in the label's Tag, sets a hand cursor and may show a green check;
 * the click handlers later read that Tag to open a report, a web link, the agenda or a
 * configuration tab. InsertTareasDoctorVet turns loosely typed values into SQL literals, inserts
 * one task row and returns its identity. PrimerInicio seeds catalog tables from prepacked tables
 * and sets default visual settings. TareasDeInicio_UnaSolaVezDiaria updates counters and start
 * timestamps, clears the board, creates tasks for the days since the last start, runs monthly
 * tasks when the month changes, settles the messaging permission, then performs today's tasks and
 * rebuilds the board, raising events before and after.
 */
using System.Data;
using System;
using System.Drawing;
using System.Windows.Forms;
using Once.Lib;
using Once.LogicaGlobal;
using Once.LogicaGlobal.Template;
using Once.Config;
using Once.Data;
using static Once.Config.Config;
using OnceLg = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix
{
    internal partial class Logica
    {
        internal partial class HoyClass
        {
            #region Clases, classes
            #endregion

            #region Variables, campos
            #endregion

            #region Propiedades, Properties
            #endregion

            /// <summary>
            /// Fills a board panel from one entry. The common text and picture are applied first;
            /// several cases then overwrite lblMensaje.Text with a sentence built from counts.
            /// picCheck gets the green check only when that case's completion test passes;
            /// otherwise its image is left untouched.
            /// </summary>
            void SetPanelHoy(Once.LogicaGlobal.Template.PanelHoy panel, Once.LogicaGlobal.LogicaGlobal.HoyClass.Datos_Pizarra dat)
            {
                // The panel keeps the entry it shows; the aviso text and description image are the
                // defaults for every notice type.
                panel.datosPizarra = dat;
                panel.lblMensaje.Text = dat.aviso;
                panel.pic.Image = dat.imagenDescripcion;

                // The notice type picks the behaviour; a type not listed below keeps only the text
                // and image set above.
                switch (dat.tipoAviso)
                {
                    // Banners and important messages use the large text-with-button layout and put
                    // the entry's web link in the label Tag, which buttonLink_Click reads when the
                    // label is clicked.
                    case OnceLg.HoyClass.TiposAvisosPizarra.Banner1:
                    case OnceLg.HoyClass.TiposAvisosPizarra.Banner2:
                    case OnceLg.HoyClass.TiposAvisosPizarra.MensajeImportante:
                        {
                            panel.TextoEnGrandeMasBoton();
                            panel.lblMensaje.Tag = dat.linkWeb;
                            panel.lblMensaje.Click += buttonLink_Click;
                            panel.lblMensaje.Cursor = Cursors.Hand;
                        }
                        break;
                    // Acts as a checklist item: clicking opens the email settings, and the check
                    // appears once an email user is stored (an empty string counts as not
                    // configured).
                    case OnceLg.HoyClass.TiposAvisosPizarra.EmailNoConfigurado:
                        {
                            panel.lblMensaje.Click += this.buttonConfigurarEmail_Click;
                            panel.lblMensaje.Cursor = Cursors.Hand;

                            if (Cfg.Email.EmailData.User != "")
                                panel.picCheck.Image = Properties.Resources.checkVerdePNG;
                        }
                        break;
                    // Clicking opens the establishment data settings; the check appears once
                    // RazonSocial is non-empty.
                    case OnceLg.HoyClass.TiposAvisosPizarra.DatosEstablecimientoNoConfigurados:
                        {
                            panel.lblMensaje.Click += this.buttonConfigurarRegistroInicial_Click;
                            panel.lblMensaje.Cursor = Cursors.Hand;
                            panel.lblMensaje.Cursor = Cursors.Hand;

                            if (Cfg.General.DatosVeterinaria.RazonSocial != "")
                                panel.picCheck.Image = Properties.Resources.checkVerdePNG;
                        }
                        break;
                    // Clicking opens the first-setup dialog; the check appears once the
                    // PrimeraConfiguracionRealizada flag is set.
                    case OnceLg.HoyClass.TiposAvisosPizarra.PrimeraConfiguracion:
                        {
                            panel.lblMensaje.Click += this.buttonConfigurarPrimeraConfiguracion_Click;
                            panel.lblMensaje.Cursor = Cursors.Hand;

                            if (Cfg.PrimeraConfiguracionRealizada)
                                panel.picCheck.Image = Properties.Resources.checkVerdePNG;
                        }
                        break;
                    case OnceLg.HoyClass.TiposAvisosPizarra.ResguardoMensual:
                        {
                            panel.lblMensaje.Click += this.buttonConfigurarResguardo_Click;
                            panel.lblMensaje.Cursor = Cursors.Hand;

                            // Only calendar dates are compared, with the time of day dropped on
                            // both sides. For example, last backup on day 1 and today day 31 gives
                            // 30 days and shows the check; day 32 gives 31 days and does not.
                            DateTime hora = DateTime.Now;
                            DateTime ahora = hora.Date;
                            TimeSpan diff = ahora - Cfg.UltimoResguardo.Date;
                            if (diff.TotalDays <= 30)
                                panel.picCheck.Image = Properties.Resources.checkVerdePNG;
                        }
                        break;
                    // Clicking shows the agenda module. The listing type is stored in Tag as with
                    // the other clickable entries.
                    case OnceLg.HoyClass.TiposAvisosPizarra.TurnosTareas:
                        {
                            panel.lblMensaje.Click += this.buttonAgenda_Click;
                            panel.lblMensaje.Tag = dat.tipoListado;
                            panel.lblMensaje.Cursor = Cursors.Hand;

                            // For this type auxDatos must hold a Datos_TurnosTareas, or the cast
                            // throws InvalidCastException. Its total arrives with the entry, while
                            // the done count is recomputed here for today only (from and to are
                            // both now).
                            OnceLg.ListadosClass.Datos_TurnosTareas dTT = (OnceLg.ListadosClass.Datos_TurnosTareas)dat.auxDatos;

                            dTT.realizadas = Lg.Listados.GetTareasAgendaSuministro_CountRealizadas(DateTime.Now, DateTime.Now);
                            // Joins three resource fragments around the counts, e.g. total 5 and
                            // done 3 yields "...5 ... 3."; the check is shown only when both
                            // numbers match, e.g. 5 and 5.
                            panel.lblMensaje.Text = Properties.Resources.Hoy_TurnosTareas1 + " " + dTT.total + " " + Properties.Resources.Hoy_TurnosTareas2 + " " + Properties.Resources.Hoy_TurnosTareas3 + dTT.realizadas + ".";
                            if (dTT.total == dTT.realizadas)
                                panel.picCheck.Image = Properties.Resources.checkVerdePNG;
                        }
                        break;

                    // Plain, birthday, anniversary, tip and news messages only switch to the
                    // large-text layout; they get no click handler and no check.
                    case OnceLg.HoyClass.TiposAvisosPizarra.Mensaje:
                    case OnceLg.HoyClass.TiposAvisosPizarra.MensajeEnGrande:
                    case OnceLg.HoyClass.TiposAvisosPizarra.MensajeEnGrande_CumpleañosDoctor:
                    case OnceLg.HoyClass.TiposAvisosPizarra.MensajeEnGrande_CumpleañosCliente:
                    case OnceLg.HoyClass.TiposAvisosPizarra.MensajeEnGrande_Aniversario:
                    case OnceLg.HoyClass.TiposAvisosPizarra.MensajeConsejo:
                    case OnceLg.HoyClass.TiposAvisosPizarra.MensajeNovedades:
                        {
                            panel.TextoEnGrande();
                        }
                        break;

                    // Clicking opens the reports module on the listing stored in Tag. The inner
                    // switch chooses the counts and the text for that listing.
                    case OnceLg.HoyClass.TiposAvisosPizarra.TipoListado:
                        {
                            panel.lblMensaje.Click += buttonListado_Click;
                            panel.lblMensaje.Tag = dat.tipoListado;
                            panel.lblMensaje.Cursor = Cursors.Hand;

                            OnceLg.ListadosClass.TiposListados tipoListado = (OnceLg.ListadosClass.TiposListados)dat.tipoListado;
                            switch (tipoListado)
                            {
                                // Both planned-supply listings share Datos_Suministro from
                                // auxDatos. The total comes with the entry, and the supplied count
                                // is recomputed for today with the count method of the matching
                                // listing.
                                case OnceLg.ListadosClass.TiposListados.SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias:
                                case OnceLg.ListadosClass.TiposListados.SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl:
                                    {
                                        OnceLg.ListadosClass.Datos_Suministro dS = (OnceLg.ListadosClass.Datos_Suministro)dat.auxDatos;
                                        if (tipoListado == OnceLg.ListadosClass.TiposListados.SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl)
                                        {
                                            dS.suministrados = Lg.Listados.GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_CountSuministradas(DateTime.Now, DateTime.Now);
                                            panel.lblMensaje.Text = Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado1 + " " + dS.total + " " + Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado2 + " " + Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado3 + dS.suministrados + ".";
                                        }
                                        else if (tipoListado == OnceLg.ListadosClass.TiposListados.SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias)
                                        {
                                            dS.suministrados = Lg.Listados.GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias_CountSuministradas(DateTime.Now, DateTime.Now);
                                            panel.lblMensaje.Text = Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado_SoloDomiciliarias1 + dS.total + " " + Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado_SoloDomiciliarias2 + " " + Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado3 + dS.suministrados + ".";
                                        }
                                        // All planned supplies for today given, e.g. total 4 and
                                        // supplied 4, marks the entry complete.
                                        if (dS.total == dS.suministrados)
                                            panel.picCheck.Image = Properties.Resources.checkVerdePNG;
                                    }
                                    break;

                                // These listings have no notion of completion, so the check
                                // control is hidden entirely instead of left empty.
                                case OnceLg.ListadosClass.TiposListados.CalendarioVacunacionDesparasitacion:
                                case OnceLg.ListadosClass.TiposListados.CalendarioVacunacionDesparasitacion_Vencidos:
                                case OnceLg.ListadosClass.TiposListados.NuevosClientes:
                                case OnceLg.ListadosClass.TiposListados.PresupuestoVencido:
                                    panel.picCheck.Visible = false;
                                    break;

                                // Unlike the other reminder listings, this one does not read
                                // auxDatos. It builds a new Datos_Recordatorios with both counts
                                // taken for today; pending is the difference, e.g. total 8 and
                                // sent 5 gives 3 not sent.
                                case OnceLg.ListadosClass.TiposListados.NuevosClientes_Recordatorios:
                                    OnceLg.ListadosClass.Datos_Recordatorios dNCR = new OnceLg.ListadosClass.Datos_Recordatorios();
                                    dNCR.total = OnceLg.Lg.Listados.GetNuevosClientes_Recordatorios_CountPorEnviar(DateTime.Now, DateTime.Now);
                                    dNCR.recordatoriosEnviados = OnceLg.Lg.Listados.GetRecordatorios_CountEnviados(tipoListado, DateTime.Now, DateTime.Now);
                                    dNCR.recordatoriosNoEnviados = dNCR.total - dNCR.recordatoriosEnviados;
                                    panel.lblMensaje.Text = Properties.Resources.Hoy_NuevosClientes + dNCR.total + Properties.Resources.Hoy_NuevosClientes2 + dNCR.recordatoriosEnviados + ".";
                                    if (dNCR.total == dNCR.recordatoriosEnviados)
                                        panel.picCheck.Image = Properties.Resources.checkVerdePNG;
                                    break;

                                // The remaining reminder listings take their total from auxDatos
                                // and recount only the reminders sent today. The debtors text
                                // shows the configured debt time instead of the sent count, and
                                // the ex-frequent text shows no numbers.
                                case OnceLg.ListadosClass.TiposListados.ExFrecuentes_Recordatorios:
                                case OnceLg.ListadosClass.TiposListados.DeudoresXTiempo_Recordatorios:
                                case OnceLg.ListadosClass.TiposListados.CumpleañosDia_Recordatorios:
                                case OnceLg.ListadosClass.TiposListados.SuministroPlanificadoNoSuministrado_Recordatorios:
                                    {
                                        OnceLg.ListadosClass.Datos_Recordatorios dR = (OnceLg.ListadosClass.Datos_Recordatorios)dat.auxDatos;
                                        dR.recordatoriosEnviados = OnceLg.Lg.Listados.GetRecordatorios_CountEnviados(tipoListado, DateTime.Now, DateTime.Now);
                                        if (tipoListado == OnceLg.ListadosClass.TiposListados.DeudoresXTiempo_Recordatorios)
                                            panel.lblMensaje.Text = Properties.Resources.Hoy_RecordatorioDeudores + dR.total + Properties.Resources.Hoy_RecordatorioDeudores2 + Cfg.Automatizacion.DeudaXTiempo + Properties.Resources.Hoy_RecordatorioDeudores3;
                                        else if (tipoListado == OnceLg.ListadosClass.TiposListados.ExFrecuentes_Recordatorios)
                                            panel.lblMensaje.Text = Properties.Resources.Hoy_ExFrecuentes;
                                        else if (tipoListado == OnceLg.ListadosClass.TiposListados.CumpleañosDia_Recordatorios)
                                            panel.lblMensaje.Text = Properties.Resources.Hoy_Cumpleaños_Recordatorios1 + dR.total + " " + Properties.Resources.Hoy_Cumpleaños_Recordatorios2 + Properties.Resources.Hoy_Cumpleaños_Recordatorios3 + dR.recordatoriosEnviados + ".";
                                        else if (tipoListado == OnceLg.ListadosClass.TiposListados.SuministroPlanificadoNoSuministrado_Recordatorios)
                                            panel.lblMensaje.Text = Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado_Recordatorios1 + dR.total + " " + Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado_Recordatorios2 + Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado_Recordatorios3 + dR.recordatoriosEnviados + ".";
                                        // The check appears once every reminder counted in the
                                        // total was sent, e.g. total 6 and sent 6.
                                        if (dR.total == dR.recordatoriosEnviados)
                                            panel.picCheck.Image = Properties.Resources.checkVerdePNG;
                                    }
                                    break;
                            }
                        }
                        break;
                }
            }

            /// <summary>
            /// The sender must be the label whose Tag SetPanelHoy filled with a listing type. The
            /// reports module is looked up by its button caption, brought to the front, and only
            /// then told which listing to show.
            /// </summary>
            void buttonListado_Click(object sender, EventArgs e)
            {
                OnceLg.ListadosClass.TiposListados tipoListado = (OnceLg.ListadosClass.TiposListados)((Label)sender).Tag;
                Listados.Reportes repMa = (Listados.Reportes)Lg.refFrmPrincipal.GetModulo(Properties.Resources.frmPrincipal_btnReportes);
                Lg.refFrmPrincipal.MuestraModulo(Properties.Resources.frmPrincipal_btnReportes);
                repMa.SetListado(tipoListado);
            }

            void buttonAgenda_Click(object sender, EventArgs e)
            {
                // Ignores the Tag and simply shows the agenda module by its button caption.
                Lg.refFrmPrincipal.MuestraModulo(Properties.Resources.frmPrincipal_btnAgenda);
            }

            void buttonLink_Click(object sender, EventArgs e)
            {
                // Passes the Tag text (the entry's linkWeb) to Common.Execute; a null Tag would
                // raise NullReferenceException on ToString.
                Common.Execute(((Label)sender).Tag.ToString());
            }

            void buttonConfigurarEmail_Click(object sender, EventArgs e)
            {
                // Opens the configuration through ShowConfig with the email tab name and the email
                // field name.
                Lg.refFrmPrincipal.ShowConfig("tabEmail", "txtEmail_Email");
            }

            void buttonConfigurarRegistroInicial_Click(object sender, EventArgs e)
            {
                // Opens the configuration on the establishment data tab, passing the
                // name-of-establishment field.
                Lg.refFrmPrincipal.ShowConfig("tabDatosVet", "txtDatosVetNombreVet");
            }

            void buttonConfigurarResguardo_Click(object sender, EventArgs e)
            {
                // Opens the backups tab; the empty second argument names no field.
                Lg.refFrmPrincipal.ShowConfig("tabResguardos", "");
            }

            void buttonConfigurarPrimeraConfiguracion_Click(object sender, EventArgs e)
            {
                // Shown modally, so the click handler blocks until the dialog closes.
                frmPrimeraConfiguracion frm = new frmPrimeraConfiguracion();
                frm.ShowDialog();
            }

            #region Metodos, methods
            /// <summary>
            /// Every parameter is object so callers can pass null. Null or empty-text values become
            /// the SQL literal NULL, texts and dates go through GetSQLString, type fields are
            /// unboxed to int, and the two IDs are written unquoted as their ToString text. Returns
            /// null without inserting when a messaging text ID is given but not found in
            /// MensajeriaTextos; otherwise returns the identity of the inserted row.
            /// </summary>
            internal object InsertTareasDoctorVet(
                object TablaEntidad,
                object IDEntidad,
                object ValorEntidad,
                object FechaHoraCreacion,
                object FechaHoraEjecucion,
                object TiposTareasDoctorVet,
                object TiposMediosTareasDoctorVet,
                object IDMensajeriaTextos,
                object Texto,
                object Asunto,
                object TipoNoEjecucion)
            {
                
                // A null ID skips this existence check and is stored as NULL further down.
                if (IDMensajeriaTextos != null && !Lg.rc.Tables["MensajeriaTextos"].Exists("ID", IDMensajeriaTextos))
                    return null;
                    
                string auxTablaEntidad;
                if (TablaEntidad == null || TablaEntidad.ToString() == "")
                    auxTablaEntidad = "NULL";
                else
                    auxTablaEntidad = Lg.rc.GetSQLString(TablaEntidad.ToString());

                string auxIDEntidad;
                if (IDEntidad == null || IDEntidad.ToString() == "")
                    auxIDEntidad = "NULL";
                else
                    auxIDEntidad = Lg.rc.GetSQLString(IDEntidad.ToString());

                string auxValorEntidad;
                if (ValorEntidad == null || ValorEntidad.ToString() == "")
                    auxValorEntidad = "NULL";
                else
                    auxValorEntidad = Lg.rc.GetSQLString(ValorEntidad.ToString());
                    
                // The value is turned to text and parsed back with DateTime.Parse under the
                // current culture before GetSQLString formats it; text that does not parse throws
                // FormatException.
                string auxFechaHoraCreacion;
                if (FechaHoraCreacion == null || FechaHoraCreacion.ToString() == "")
                    auxFechaHoraCreacion = "NULL";
                else
                    auxFechaHoraCreacion = Lg.rc.GetSQLString(DateTime.Parse(FechaHoraCreacion.ToString()), true);
                    
                string auxFechaHoraEjecucion;
                if (FechaHoraEjecucion == null || FechaHoraEjecucion.ToString() == "")
                    auxFechaHoraEjecucion = "NULL";
                else
                    auxFechaHoraEjecucion = Lg.rc.GetSQLString(DateTime.Parse(FechaHoraEjecucion.ToString()), true);
                
                // The unboxing cast works only for a boxed int or an int-based enum; any other
                // boxed type throws InvalidCastException.
                string auxTiposTareasDoctorVet;
                if (TiposTareasDoctorVet == null || TiposTareasDoctorVet.ToString() == "")
                    auxTiposTareasDoctorVet = "NULL";
                else
                    auxTiposTareasDoctorVet = ((int)TiposTareasDoctorVet).ToString();
                    
                string auxTiposMediosTareasDoctorVet;
                if (TiposMediosTareasDoctorVet == null || TiposMediosTareasDoctorVet.ToString() == "")
                    auxTiposMediosTareasDoctorVet = "NULL";
                else
                    auxTiposMediosTareasDoctorVet = ((int)TiposMediosTareasDoctorVet).ToString();

                // Written without quoting, so it must already be a numeric value.
                string auxIDMensajeriaTextos;
                if (IDMensajeriaTextos == null || IDMensajeriaTextos.ToString() == "")
                    auxIDMensajeriaTextos = "NULL";
                else
                    auxIDMensajeriaTextos = IDMensajeriaTextos.ToString();

                string auxTexto;
                if (Texto == null || Texto.ToString() == "")
                    auxTexto = "NULL";
                else
                    auxTexto = Lg.rc.GetSQLString(Texto.ToString());
                    
                string auxAsunto;
                if (Asunto == null || Asunto.ToString() == "")
                    auxAsunto = "NULL";
                else
                    auxAsunto = Lg.rc.GetSQLString(Asunto.ToString());

                // Inserted unquoted as its ToString text.
                string auxTipoNoEjecucion;
                if (TipoNoEjecucion == null || TipoNoEjecucion.ToString() == "")
                    auxTipoNoEjecucion = "NULL";
                else
                    auxTipoNoEjecucion = TipoNoEjecucion.ToString();

                // Eleven columns and eleven values in the same order; every value is already a SQL
                // literal or NULL.
                Lg.rc.ExecuteNonQuery("INSERT INTO TareasDoctorVet (TablaEntidad, IDEntidad, ValorEntidad, FechaHoraCreacion, FechaHoraEjecucion, TiposTareasDoctorVet, TiposMediosTareasDoctorVet, IDMensajeriaTextos, Texto, Asunto, TipoNoEjecucion) VALUES (" + auxTablaEntidad + ", " + auxIDEntidad + ", " + auxValorEntidad + ", " + auxFechaHoraCreacion + ", " + auxFechaHoraEjecucion + ", " + auxTiposTareasDoctorVet + ", " + auxTiposMediosTareasDoctorVet + ", " + auxIDMensajeriaTextos + ", " + auxTexto + ", " + auxAsunto + ", " + auxTipoNoEjecucion + ")");
                // Read right after the insert so the identity returned is that of the row just
                // added.
                return Lg.rc.Tables["TareasDoctorVet"].GetLastIdentity();
            }

            /// <summary>
            /// One-time seeding for a new database: copies names from the ES column of the
            /// prepacked tables into the working catalogs, links diagnoses to a new class, and
            /// stores and saves default visual settings.
            /// </summary>
            internal void PrimerInicio()
            {
                //Razas
                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasRazas (Nombre, IDEspecie) SELECT ES, IDEsp FROM ___prePackedRazas");

                //Pelajes & pelos
                Lg.rc.ExecuteNonQuery("INSERT INTO MascotasPelajesPelos (Nombre) SELECT ES FROM ___prePackedPelajesPelos");
                    
                // Diagnoses are inserted before the loop below so that every one of them gets
                // linked to the new class.
                Lg.rc.ExecuteNonQuery("INSERT INTO Diagnosticos (Nombre) SELECT ES FROM ___prePackedDiagnosticos1");

                // Crea categoria de enfermedades infecciosas y le asigna todas las enfermedades predefinidas
                Lg.rc.ExecuteNonQuery("INSERT INTO DiagnosticosClases (Nombre) VALUES (" + Lg.rc.GetSQLString(Properties.Resources.Clinica_EnfermedadesInfecciosas) + ")");
                // Taken right after the class insert, so this is the ID of the class just created.
                object IDDiagnosticosClasesEnfermedadesInfecciosas = Lg.rc.Tables["DiagnosticosClases"].GetLastIdentity();
                // SELECT picks every row in Diagnosticos at this point. Antecedents added to the
                // same table further down come after the loop and get no link to this class.
                foreach (DataRow r in Lg.rc.ExecuteDataTable("SELECT * FROM Diagnosticos").Rows)
                {
                    Lg.rc.ExecuteNonQuery("INSERT INTO X_Diagnosticos_DiagnosticosClases (IDDiagnostico, IDDiagnosticoClase) VALUES (" + r["ID"].ToString() + "," + IDDiagnosticosClasesEnfermedadesInfecciosas.ToString() + ")");
                }
                    
                // Sintomas y asigna diagnosticos
                Lg.rc.ExecuteNonQuery("INSERT INTO Sintomas (Nombre) SELECT ES FROM ___prePackedSintomas");
                // The pairs are copied as stored, so they point at whatever Sintomas and
                // Diagnosticos rows carry those IDs.
                Lg.rc.ExecuteNonQuery("INSERT INTO X_Sintomas_Diagnosticos (IDSintoma, IDDiagnostico) SELECT IDSintoma, IDDiagnostico FROM ___prePackedX_Sintomas_Diagnosticos");
                //Agrego antecendentes médicos (Antecendentes quirúrgicos y extraordinarios)
                Lg.rc.ExecuteNonQuery("INSERT INTO Diagnosticos (Nombre) SELECT ES FROM ___prePackedAntecedentesExOS");
                //Estudios complementarios de presunción diagnostica 
                Lg.rc.ExecuteNonQuery("INSERT INTO EstudiosCDetalle (IDProducto, IDEstudiosCItems) SELECT IDProducto, IDEstudiosCItems FROM ___prePackedEstudiosCDetalle");

                //Desenvolvimiento
                Cfg.Visual.TipoBotones1 = Once.Config.Visual.TipoBotones.ImagenL;
                // Both gradient colors are white, so the top bar renders as plain white whatever
                // the direction.
                Cfg.Visual.BarraSuperior = new Once.Lib.Degrade(Color.White, Color.White, Once.Lib.Degrade.DegradeTypes.BackwardDiagonal);
                Cfg.Visual.LblSeccionFore = Color.FromArgb(115, 72, 152);
                Cfg.Visual.LblSeccionFont = new Font("Arial Black", 11, FontStyle.Bold, GraphicsUnit.Point, 0);
                Cfg.Visual.PnlSeccionBorderStyle = BorderStyle.FixedSingle;
                Cfg.Visual.BtnFlatStyle = FlatStyle.Flat;

                // Persists the visual settings just assigned.
                Cfg.Save();

                // Sends a request carrying IDSelvoLix without awaiting it. The returned task is
                // dropped, so its response and later errors are ignored, and the catch swallows
                // only exceptions thrown while starting the request.
                try { (System.Net.WebRequest.Create("http://www.selrato.example/selvolix/putPagoSelvoLixEnPrueba.php?IDSelvoLix=" + Cfg.IDSelvoLix) as System.Net.HttpWebRequest).GetResponseAsync(); } catch (Exception) { }
            }

            /// <summary>
            /// Runs the daily startup sequence in a fixed order: counters and timestamps, task
            /// creation, monthly tasks, messaging permission, task execution, board. The two flags
            /// and three events let other code know when startup work is running.
            /// </summary>
            internal void TareasDeInicio_UnaSolaVezDiaria()
            {
                // While startup work runs, the board must not be shown; it is allowed again only
                // at the very end.
                OnceLg.Lg.aunRealizandoFuncionesDeInicio = true;
                OnceLg.Lg.esPosibleMostrarPizarra = false;

                // Each event is raised only if someone has subscribed.
                if (Logica.Lg.CreacionTareasInicioIniciando != null)
                    Logica.Lg.CreacionTareasInicioIniciando();

                //Aumento contador de usos
                Cfg.ContadorUso++;
                Cfg.AccesosSuscripcionUsados++;

                // The previous start must be copied before it is overwritten, because it sets
                // where task creation begins.
                Cfg.FechaHoraUltimoInicioAnterior = Cfg.FechaHoraUltimoInicio;
                Cfg.FechaHoraUltimoInicio = DateTime.Now;
                //Elijo la fecha desde la que takeo tareas
                DateTime desde = Cfg.FechaHoraUltimoInicioAnterior;
                // The gap is measured from today's midnight to the previous start including its
                // time. Last start 10 days ago gives desde = today minus 7, so tasks run from
                // today minus 6 to today. Last start 7 days ago at 09:00 gives 6.625 days, so
                // desde stays at that start.
                if ((DateTime.Now.Date - Cfg.FechaHoraUltimoInicioAnterior).TotalDays >= 7) //En caso de haber transcurrido más de 7 días. Ej: para las vacaciones, le meto este if asi se creen las tareas de estos días en que no estuvo abierta la aplicación (sin este if se irían creando de a poco, uno por día), ya que aparte, por ej, el calculo de vencimientos es x periodo, habrías meseses/días que quedarían sin calcular
                    desde = DateTime.Now.Date.AddDays(-7);
                // The board is emptied and saved before the new tasks are created.
                Cfg.pizarra.Clear();
                Cfg.Save();
                // Creation starts the day after desde, so the previous start's own day is not
                // created again.
                Lg.Hoy.CrearTareas(desde.Date.AddDays(1), DateTime.Now.Date);
                    
                //Hace tareas mensuales en caso de que haya cambiado el mes desde el último inicio
                if (Cfg.FechaHoraUltimoInicioMes.Month != DateTime.Now.Month)
                {
                    // The month marker is stored and saved before TareasMensuales runs.
                    Cfg.FechaHoraUltimoInicioMes = DateTime.Now.Date;
                    Cfg.Save();
                    TareasMensuales();
                }

                // Task creation is done; the flag is cleared before the permission prompt and task
                // execution.
                OnceLg.Lg.aunRealizandoFuncionesDeInicio = false;

                if (Logica.Lg.CreacionTareasInicioFinalizada != null)
                    Logica.Lg.CreacionTareasInicioFinalizada();

                //PrimeraConsultaTareas
                if (Cfg.Automatizacion.TipoAutomatizacionRecordatorios == Automatizacion.TiposAutomatizacionRecordatorios.Preguntar)
                {
                    // In ask mode, the dialog appears only when today has messaging tasks.
                    // Permission is reset to false first, so any answer other than the two yes
                    // options leaves it denied.
                    if (OnceLg.Lg.Mensajeria.HayTareasDeMensajeriaParaHoy())
                    {
                        this.permisoOtorgadoPorElUsuarioParaRealizarLasTareasDeMensajeriaDeHoy = false;
                        DoctorGesDiceForm frm = new DoctorGesDiceForm();
                        frm.SetTipo(TipoFrmDoctorVetDice.AutomatizacionRecordatorios);
                        frm.ShowDialog();
                        if (frm.OpcionElegida == (int)DoctorGesDiceForm.OpcionesElegidasRespuesta.Si)
                            this.permisoOtorgadoPorElUsuarioParaRealizarLasTareasDeMensajeriaDeHoy = true;
                        else if (frm.OpcionElegida == (int)DoctorGesDiceForm.OpcionesElegidasRespuesta.SiYNoLePreguntesMas)
                        {
                            this.permisoOtorgadoPorElUsuarioParaRealizarLasTareasDeMensajeriaDeHoy = true;
                            // Switching to SinPreguntar means later starts grant permission
                            // without showing the dialog.
                            Cfg.Automatizacion.TipoAutomatizacionRecordatorios = Automatizacion.TiposAutomatizacionRecordatorios.SinPreguntar;
                            Cfg.Save();
                        }
                    }
                }
                else if (Cfg.Automatizacion.TipoAutomatizacionRecordatorios == Automatizacion.TiposAutomatizacionRecordatorios.SinPreguntar)
                {
                    this.permisoOtorgadoPorElUsuarioParaRealizarLasTareasDeMensajeriaDeHoy = true;
                }
                else if (Cfg.Automatizacion.TipoAutomatizacionRecordatorios == Automatizacion.TiposAutomatizacionRecordatorios.NoEnviar)
                {
                    this.permisoOtorgadoPorElUsuarioParaRealizarLasTareasDeMensajeriaDeHoy = false;
                }

                // Saves any change made by the dialog, then runs today's tasks once the permission
                // field is settled.
                Cfg.Save();
                Lg.Hoy.RealizarTareas_Inicio(DateTime.Now.Date);
                // Rebuilds the board only after today's tasks have run.
                TareasDeInicio_UnaSolaVezDiaria_NoDinamico_Pizarra();

                // The board may be shown again before the completion event fires.
                OnceLg.Lg.esPosibleMostrarPizarra = true;
                if (Logica.Lg.RealizacionTareasTermino != null)
                    Logica.Lg.RealizacionTareasTermino();
            }
            #endregion
        }
    }
}
