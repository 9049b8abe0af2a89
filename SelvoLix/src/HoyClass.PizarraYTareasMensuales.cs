/*
 * Fills the day's notice board once per day through Lg.Hoy.InsertPizarraHoy, and runs a separate
 * monthly maintenance pass. The daily method always posts a greeting with today's long date. It
 * then posts one notice per condition that holds, from configuration flags and counters in Cfg and
 * from listing queries on Lg.Listados, and attaches each query's result object to its notice. It
 * ends by posting a fallback notice if the board count is one, and then saves Cfg. The monthly
 * method recomputes every client's frequent flag, flags or lists very old pets, and posts a notice
 * for pending planned supplies, all inside one try block.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;

using Once.LogicaGlobal;
using Once.Config;
using static Once.Config.Config;
using Once.Lib;

namespace SelvoLix
{
    internal partial class Logica
    {
        #region HoyClass
        internal partial class HoyClass
        {
            /// <summary>
            /// Runs the checks top to bottom, and their order is the order in which notices are
            /// inserted. Each block is independent except the debtors pair and the final
            /// empty-board check, which depends on everything inserted before it. Nothing here
            /// catches exceptions, so a failing query stops the rest of the checks and also skips
            /// the Cfg.Save at the end.
            /// </summary>
            internal void TareasDeInicio_UnaSolaVezDiaria_NoDinamico_Pizarra()
            {

                #region saludos matutinos
                string saludo;
                // Computes the long date string twice and rebuilds it with its first character
                // upper-cased and a period added. For example, a culture whose weekday names are
                // lowercase gets a capitalized weekday at the start of the greeting.
                saludo = DateTime.Now.Date.ToLongDateString().Substring(0, 1).ToUpper() + DateTime.Now.Date.ToLongDateString().Substring(1) + ".";
                saludo = "Resumen del día. " + saludo;
                Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.DiaDeLaFecha, null,
                    saludo, DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_DrDegrado,null,null,null,null));
                #endregion

                #region NotificacionSieteDiasSinUso
                // Today's midnight minus the stored previous start, which may carry a time of day.
                // A previous start at 18:00 seven calendar days back gives 6.25 days, so no notice
                // is posted. The same start at 00:00 gives exactly 7 and posts it.
                if ((DateTime.Now.Date - Cfg.FechaHoraUltimoInicioAnterior).TotalDays >= 7)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.NotificacionSieteDiasSinUso, null,
                    SelvoLix.Properties.Resources.Pizarra_NotificacionSieteDiasSinUso, DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_DrDegrado, null, null, null, null));
                }
                #endregion

                #region WEB app SelvoLix
                // Shown while the usage counter is 15 or less, and it is the only notice here that
                // passes a link argument.
                if (Cfg.ContadorUso <= 15)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.AyudaPrimerUsuario, null,
                        SelvoLix.Properties.Resources.Hoy_AyudaPrimerUsuario, DateTime.Now,  "www.fabricante.example/selvolix", SelvoLix.Properties.Resources.Hoy_DrDegrado, null, null, null, null));
                }
                #endregion

                #region Resguardar
                // Both sides are truncated to dates, so this compares whole calendar days. A last
                // backup 30 days ago shows nothing, and one 31 days ago posts the monthly backup
                // reminder with the USB image.
                if ((DateTime.Now.Date - Cfg.UltimoResguardo.Date).TotalDays > 30d)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.ResguardoMensual, null,
                        SelvoLix.Properties.Resources.Hoy_ResguardoMensual,DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_USB, null, null, null, null));
                }
                #endregion

                #region PrimeraConfiguracion
                // Shown until first configuration is flagged as done. The email and business-data
                // checks below require that flag to be set, so they never appear together with
                // this notice.
                if(!Cfg.PrimeraConfiguracionRealizada)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.PrimeraConfiguracion,null,
                        SelvoLix.Properties.Resources.Hoy_PrimeraConfiguracion,DateTime.Now,null,SelvoLix.Properties.Resources.Hoy_DrDegrado,null,null,null,null));
                }
                #endregion

                #region Email no configurado
                // After first configuration, an empty stored email user triggers the
                // email-not-configured notice. A null user would not equal "" and so would post
                // nothing.
                if (Cfg.PrimeraConfiguracionRealizada && Cfg.Email.EmailData.User == "")
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.EmailNoConfigurado, null,
                        SelvoLix.Properties.Resources.Hoy_EmailNoConfigurado,DateTime.Now, null, SelvoLix.Properties.Resources.Email_NoConfigurado_93x70_2, null, null, null, null));
                }
                #endregion

                #region Empresa no configurado
                // The same pattern as the email check, applied to the business name in the general
                // settings.
                if (Cfg.PrimeraConfiguracionRealizada && Cfg.General.DatosVeterinaria.RazonSocial == "")
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.DatosEstablecimientoNoConfigurados, null,
                        SelvoLix.Properties.Resources.Hoy_RegistroInicial, DateTime.Now, null, SelvoLix.Properties.Resources.RegistroInicial_93x70, null, null, null, null));
                }
                #endregion

                #region SuministroPlanificadoNoSuministrado
                // Queries planned supplies for the interval from GetDesde() to GetHasta(). The
                // text is built from resource fragments: total, then the wording, then how many
                // were already supplied, then a period. The Datos_Suministro object travels with
                // the notice as its last argument.
                LogicaGlobal.ListadosClass.Datos_Suministro datosSuministro = Lg.Listados.GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl(GetDesde(), GetHasta());
                if (datosSuministro.total > 0)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado, LogicaGlobal.ListadosClass.TiposListados.SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl,
                        SelvoLix.Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado1 + " " + datosSuministro.total + " " +
                        SelvoLix.Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado2 + " " + SelvoLix.Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado3 +
                        datosSuministro.suministrados.ToString() + ".",
                        DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_Suministro, null, null, null, datosSuministro));
                }
                #endregion
              
                #region SuministroPlanificadoNoSuministrado_SoloDomiciliarias
                // Same interval and message shape as above, restricted to the home-delivery
                // variant, with its own resource fragments and image.
                LogicaGlobal.ListadosClass.Datos_Suministro datosSuministroDomiciliarias = Lg.Listados.GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias(GetDesde(), GetHasta());
                if (datosSuministroDomiciliarias.total > 0)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado, LogicaGlobal.ListadosClass.TiposListados.SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias,
                        SelvoLix.Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado_SoloDomiciliarias1 + datosSuministroDomiciliarias.total + " " +
                        SelvoLix.Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado_SoloDomiciliarias2 + " " + SelvoLix.Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado3 +
                        datosSuministroDomiciliarias.suministrados.ToString() + ".",
                        DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_Domiciliarias, null, null, null, datosSuministroDomiciliarias));
                }
                #endregion

                #region TurnosYTareas
                // Agenda tasks for the same interval, reported as the total plus how many were
                // completed.
                LogicaGlobal.ListadosClass.Datos_TurnosTareas datosTT = LogicaGlobal.Lg.Listados.GetTareasAgendaSuministro_DoctorVet(GetDesde(), GetHasta());
                if (datosTT.total > 0)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.TurnosTareas, null,
                        SelvoLix.Properties.Resources.Hoy_TurnosTareas1 + " " + datosTT.total.ToString() + " " +
                        SelvoLix.Properties.Resources.Hoy_TurnosTareas2 + " " + SelvoLix.Properties.Resources.Hoy_TurnosTareas3 + datosTT.realizadas + ".",
                        DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_Agenda, null, null, null, datosTT));
                }
                #endregion

                #region SuministroPlanificadoNoSuministrado_Recordatorios
                // Shifts both interval bounds forward by the configured reminder lead days. With a
                // lead of 3, reminders are counted for planned supplies falling three days after
                // the current interval, so they go out ahead of time.
                LogicaGlobal.ListadosClass.Datos_Recordatorios datosRecordatorios = Lg.Listados.
                    GetSuministroPlanificadoNoSuministrado_Recordatorios(GetDesde().AddDays(Cfg.Automatizacion.DiasAntesRecordatorios), GetHasta().AddDays(Cfg.Automatizacion.DiasAntesRecordatorios));
                if (datosRecordatorios.total > 0)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado, LogicaGlobal.ListadosClass.TiposListados.SuministroPlanificadoNoSuministrado_Recordatorios,
                        SelvoLix.Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado_Recordatorios1 + datosRecordatorios.total.ToString() + " " +
                        SelvoLix.Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado_Recordatorios2 + SelvoLix.Properties.Resources.Hoy_SuministroPlanificadoNoSuministrado_Recordatorios3 +
                        datosRecordatorios.recordatoriosEnviados.ToString() + ".",
                        DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_Recordatorios_Azul, null, null, null, datosRecordatorios));
                }
                #endregion

                #region DeudoresXTiempo_Recordatorios
                // The configured debt period is passed to the query and also shown in the reminder
                // text below.
                LogicaGlobal.ListadosClass.Datos_Recordatorios datosDeudoresXTiempo = LogicaGlobal.Lg.Listados.GetDeudoresXTiempo_Recordatorios(
                    Cfg.Automatizacion.DeudaXTiempo);
                if (datosDeudoresXTiempo.total > 0)
                {
                    #region Deudores
                    // The general debtors listing is fetched only when time-based debtors exist.
                    // Its notice is inserted first, so it sits just before the reminder notice.
                    LogicaGlobal.ListadosClass.Datos_Deudores datosDeudores = LogicaGlobal.Lg.Listados.GetDeudores();
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado, LogicaGlobal.ListadosClass.TiposListados.Deudores,
                        SelvoLix.Properties.Resources.Hoy_Deudores + datosDeudores.total + SelvoLix.Properties.Resources.Hoy_Deudores2,
                        DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_DrBuscandoDeudoresJPG, null, null, null, datosDeudores));
                    #endregion

                    // Message: reminder prefix, count of debtors over the period, the configured
                    // period value, then the closing fragment.
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado, LogicaGlobal.ListadosClass.TiposListados.DeudoresXTiempo_Recordatorios,
                        SelvoLix.Properties.Resources.Hoy_RecordatorioDeudores + datosDeudoresXTiempo.total + 
                        SelvoLix.Properties.Resources.Hoy_RecordatorioDeudores2  + Cfg.Automatizacion.DeudaXTiempo + SelvoLix.Properties.Resources.Hoy_RecordatorioDeudores3,
                        DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_Recordatorios_Azul, null, null, null, datosDeudoresXTiempo));
                }
                #endregion

                #region Hospedados
                // Gated on the active-period count rather than a total. This notice carries no
                // image and no data object.
                ListadosClass.Datos_Hospedados datosHospedados = Lg.Listados.GetHospedados();
                if (datosHospedados.periodoActivo > 0)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado, LogicaGlobal.ListadosClass.TiposListados.Hospedaje,
                        SelvoLix.Properties.Resources.Hoy_MascotasHospedadas,
                        DateTime.Now, null, null, null, null, null, null));
                }
                #endregion

                #region Cumpleaños
                // Birthdays for today's date. The total drives one aggregate notice, and no data
                // object is attached.
                LogicaGlobal.ListadosClass.Datos_Recordatorios datosCumpleaños = LogicaGlobal.Lg.Listados.GetCumpleaños(DateTime.Now.Date);
                if (datosCumpleaños.total > 0)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado, LogicaGlobal.ListadosClass.TiposListados.CumpleañosDia,
                        SelvoLix.Properties.Resources.Hoy_Cumpleaños1 + datosCumpleaños.total + SelvoLix.Properties.Resources.Hoy_Cumpleaños2,
                        DateTime.Now, null, SelvoLix.Properties.Resources.Cumple1, null, null, null, null));
                }
                #endregion

                #region Cumpleaños Recordatorios
                // Birthday reminders for today, reported as the total plus how many reminders were
                // sent.
                LogicaGlobal.ListadosClass.Datos_Recordatorios datosCumpleaños_Recordatorios = LogicaGlobal.Lg.Listados.GetCumpleaños_Recordatorios(DateTime.Now.Date);
                if (datosCumpleaños_Recordatorios.total > 0)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado, LogicaGlobal.ListadosClass.TiposListados.CumpleañosDia_Recordatorios,
                        SelvoLix.Properties.Resources.Hoy_Cumpleaños_Recordatorios1 + datosCumpleaños_Recordatorios.total.ToString() + " " +
                        SelvoLix.Properties.Resources.Hoy_Cumpleaños_Recordatorios2 + SelvoLix.Properties.Resources.Hoy_Cumpleaños_Recordatorios3 +
                        datosCumpleaños_Recordatorios.recordatoriosEnviados.ToString() + ".",
                        DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_Recordatorios_Azul, null, null, null, datosCumpleaños_Recordatorios));
                }
                #endregion

                #region Cumpleaños Usuarios
                // Runs the birthday query a second time and walks its table. Each row whose Tipo
                // column is exactly "Usuario" gets its own personal notice with the name from
                // Sujeto_Nombre. Other rows are skipped here.
                foreach (System.Data.DataRow row in LogicaGlobal.Lg.Listados.GetCumpleaños(DateTime.Now.Date).tabla.Rows)
                {
                    if (row["Tipo"].ToString() == "Usuario")
                    {
                        Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.CumpleañosUsuario, null,
                            SelvoLix.Properties.Resources.Hoy_Cumpleaños_Usuario1 + row["Sujeto_Nombre"].ToString() + SelvoLix.Properties.Resources.Hoy_Cumpleaños_Usuario2,
                            DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_DrDegrado, null, null, null, null));
                    }
                }
                #endregion
 
                #region NuevosClientes
                // The same current moment, including the time of day, is passed as both range
                // bounds.
                LogicaGlobal.ListadosClass.Datos_Recordatorios datosNuevosClientes = LogicaGlobal.Lg.Listados.GetClientesQueIngresaron_Recordatorios(DateTime.Now, DateTime.Now);
                if (datosNuevosClientes.total > 0)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado, LogicaGlobal.ListadosClass.TiposListados.NuevosClientes,
                        SelvoLix.Properties.Resources.Hoy_NuevosClientes + datosNuevosClientes.total + SelvoLix.Properties.Resources.Hoy_NuevosClientes2,
                        DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_Recordatorios_Azul, null, null, null, datosNuevosClientes));
                }
                #endregion

                #region ExFrecuentes
                // Former frequent clients found by the query, with the query result attached to
                // the notice.
                LogicaGlobal.ListadosClass.Datos_Recordatorios datosExFrecuentes = LogicaGlobal.Lg.Listados.GetExFrecuentes();
                if (datosExFrecuentes.total > 0)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado, LogicaGlobal.ListadosClass.TiposListados.ExFrecuentes_Recordatorios,
                        SelvoLix.Properties.Resources.Hoy_ExFrecuentes,
                        DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_Recordatorios_Azul, null, null, null, datosExFrecuentes));
                }
                #endregion

                #region Stock minimo
                // Only the row count of the below-minimum products table is used, and the table
                // itself is discarded.
                if (LogicaGlobal.Lg.Listados.GetProductosPorDebajoDelMinimoEstablecido().Rows.Count > 0)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado, LogicaGlobal.ListadosClass.TiposListados.ProductosPorDebajoDelMinimoEstablecido,
                        SelvoLix.Properties.Resources.Hoy_ProductosPorDebajoMinimo,
                        DateTime.Now, null, SelvoLix.Properties.Resources.RegistroInicial_93x70, null, null, null, null));
                }
                #endregion

                #region SinAvisosParaHoy
                // Checked after every other insert in this method. A board count of exactly one
                // posts the no-notices-for-today message.
                if (Cfg.pizarra.Count == 1)
                {
                    Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.SinInformesParaHoy, null,
                        SelvoLix.Properties.Resources.Hoy_SinAvisosParaHoy, DateTime.Now, null, 
                        SelvoLix.Properties.Resources.Hoy_DrDegrado,null,null,null,null));
                }
                #endregion

                // Persists Cfg once, after all notices of the day have been inserted.
                Cfg.Save();
            }
            /// <summary>
            /// Monthly pass that runs three steps in order: client frequency, old pets, then
            /// pending planned supplies. One catch covers all of them, so an exception shows a
            /// critical message and skips every later step. For example, a bad client ID stops the
            /// old-pet and planned-supply checks as well.
            /// </summary>
            internal void TareasMensuales()
            {
                try
                {
                    #region FrecuenciaClientes
                    TareaMensualFrecuenciaClientes();
                    #endregion

                    #region MascotasDeMuchaEdad
                    // The old-pet check runs only when at least one of the three reminder options
                    // is enabled.
                    if (Cfg.Automatizacion.EnviarRecordatoriosCumpleañosMascotas ||
                        Cfg.Automatizacion.EnviarRecordatoriosCumpleañosMascotasDestacadas ||
                        Cfg.Automatizacion.EnviarRecordatoriosPlanificadas) // Si esta seleccionado un filtro de recordatorios
                    {

                        // The query receives the literal 14. The message texts below show
                        // Cfg.Automatizacion.MascotasMuchosAños instead.
                        DataTable tablaMascotasDeMuchaEdad = Lg.Listados.GetMascotasDeMuchaEdad_CheckDeceso(14);

                        if (tablaMascotasDeMuchaEdad.Rows.Count > 0)
                        {
                            // Exactly one of two outcomes is chosen: mark every returned pet as
                            // deceased and post a summary, or post a listing for manual review.
                            if (Cfg.Automatizacion.MascotasMuchosAñosMarcarDeceso)
                            {
                                foreach (System.Data.DataRow row in tablaMascotasDeMuchaEdad.Rows)
                                {
                                    // The unboxing cast requires the ID column to hold an int. Any
                                    // other stored type throws InvalidCastException, which goes to
                                    // the outer catch, and pets already flagged stay flagged.
                                    Lg.Propietarios.SetFlagDecesoMascotas((int)(row["ID"]));
                                }

                                // Both monthly old-pet notices pass an extra true argument to
                                // InsertPizarraHoy, which none of the daily inserts do.
                                Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.XMascotasFueronMarcadasConDeceso, null,
                                SelvoLix.Properties.Resources.Hoy_MascotasDeMuchaEdadPasaronADeceso + Cfg.Automatizacion.MascotasMuchosAños + SelvoLix.Properties.Resources.Hoy_MascotasDeMuchaEdadPasaronADeceso1,
                                DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_DrDegrado, null, null, null, null), true);
                            }
                            else
                            {
                                Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado, LogicaGlobal.ListadosClass.TiposListados.MascotasDeMuchaEdad_CheckDeceso,
                                SelvoLix.Properties.Resources.Hoy_MascotasDeMuchaEdad1 + Cfg.Automatizacion.MascotasMuchosAños + SelvoLix.Properties.Resources.Hoy_MascotasDeMuchaEdad2,
                                DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_DrDegrado, null, null, null, null), true);
                            }
                        }
                    }
                    #endregion

                    #region SuministroPlanificado_PendientesConAnterioresVencidas_
                    // Pending planned supplies that have overdue earlier items, posted as a
                    // listing with the query result attached.
                    LogicaGlobal.ListadosClass.Datos_Suministro datosPlan = Lg.Listados.GetSuministroPlanificado_PendientesConAnterioresVencidas();
                    if (datosPlan.total > 0)
                    {
                        Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra
                            (LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado, LogicaGlobal.ListadosClass.TiposListados.SuministroPlanificado_Pendientes_ConAnterioresVencidas,
                            SelvoLix.Properties.Resources.Hoy_SuministroPlanificado_Pendientes_ConAnterioresVencidas,
                            DateTime.Now, null, SelvoLix.Properties.Resources.Hoy_SuministroQuebrado, null, null, null, datosPlan));
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    // Only the exception message is shown, and the monthly pass ends here.
                    DisplayMessages.AvisoCritico(ex.Message);
                }
            }

            /// <summary>
            /// For each row of the Clientes table, recomputes whether the client is frequent as of
            /// now. It uses the configured window in days and the minimum number of records, and
            /// writes the result back through UpdateFlagClientesFrecuente. Clients are updated one
            /// at a time, so an exception partway leaves earlier clients updated and later ones
            /// untouched.
            /// </summary>
            private void TareaMensualFrecuenciaClientes()
            {
                foreach (DataRow row in Lg.rc.Tables["Clientes"].Select().Rows)
                {
                    // Parses the ID through its string form. A DBNull ID yields an empty string
                    // and throws FormatException, which is caught in TareasMensuales.
                    int id = int.Parse(row["ID"].ToString());
                    // EsFrecuente counts the windows in its ref parameter, which must start at 0.
                    int realizadas = 0;
                    // The frequency test is evaluated first and its boolean result is what gets
                    // stored. The count left in realizadas is not used afterwards.
                    Lg.Finanzas.UpdateFlagClientesFrecuente(id, Lg.Finanzas.EsFrecuente(id, DateTime.Now, ref realizadas, Cfg.Perfil.FrecuenteDias, Cfg.Perfil.FrecuenteMinimoRegistros));
                }
            }
        }
        #endregion
    }
}
