/*
 * Carries out pending messaging tasks and builds the day's board view. RealizarTarea loads one
 * not-yet-executed row of TareasDoctorVet and passes it to RealizarTareas. RealizarTareas walks
 * each row and weighs task type, medium, today's user permission flag and the Automatizacion
 * settings. It then either records a reason through SetTareaNoRealizada or hands the message to
 * EnviarEmailBase, directly or through the two Envia_ helpers. Those helpers find the recipient's
 * email and mark the task, and for clients the client flags too, when no address exists.
 * CargarPizarra_NoDinamico separately rebuilds a TableLayoutPanel with one PanelHoy per configured
 * board item, or a single loading placeholder.
 */
using Once.Config;
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Net.Mail;
using Microsoft.Win32;
using System.Management;
using System.Security.Cryptography;
using Once.LogicaGlobal;
using LogicaGlobal = Once.LogicaGlobal;

namespace SelvoLix
{
    partial class Logica
    {
        internal partial class HoyClass
        {


            /// <summary>
            /// Handles rows one at a time, and every early exit is a continue, so one row's outcome
            /// never stops the rest. A non-numeric TiposTareasDoctorVet, ID or ValorEntidad value
            /// makes int.Parse throw a FormatException, which ends the whole loop. The table must
            /// have the TiposTareasDoctorVet, ID, TiposMediosTareasDoctorVet, Texto, Asunto and
            /// ValorEntidad columns.
            /// </summary>
            void RealizarTareas(DataTable tareas)
            {
                foreach (DataRow row in tareas.Rows)
                {
                    TiposTareasDoctorVet tarea = (TiposTareasDoctorVet)int.Parse(row["TiposTareasDoctorVet"].ToString());
                    int idTareasDoctorVet = int.Parse(row["ID"].ToString());
                    // A task with no medium chosen yet is marked as waiting for the user, and none
                    // of the type or setting checks below run for it.
                    if (row["TiposMediosTareasDoctorVet"] == null || row["TiposMediosTareasDoctorVet"] == DBNull.Value)
                    {
                        LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.EsperandoUsuario);
                        continue;
                    }
                    TiposMediosTareasDoctorVet medio = (TiposMediosTareasDoctorVet)int.Parse(row["TiposMediosTareasDoctorVet"].ToString());
                    // DBNull.ToString() yields an empty string, so a null Texto later counts as
                    // missing text rather than failing here.
                    LogicaGlobal.LogicaGlobal.MensajeriaClass.Texto_Asunto texto_asunto = new LogicaGlobal.LogicaGlobal.MensajeriaClass.Texto_Asunto();
                    texto_asunto.texto = row["Texto"].ToString();
                    texto_asunto.asunto = row["Asunto"].ToString();
                    // Without the user's permission for today's messaging, every remaining task is
                    // marked NoEsLaIntencionDelUsuario before its type is even looked at.
                    if (!Lg.Hoy.permisoOtorgadoPorElUsuarioParaRealizarLasTareasDeMensajeriaDeHoy)
                    {
                        LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.NoEsLaIntencionDelUsuario);
                        continue;
                    }

                    // The appointment, manual and calendar types, and unknown types through
                    // default, leave the row untouched: nothing is sent and no reason is recorded.
                    // Only AgradecimientoNuevosClientes, AvisoDeuda and AvisoExFrecuente break out
                    // to the checks after the switch.
                    switch (tarea)
                    {
                        case TiposTareasDoctorVet.Citacion: continue;
                        case TiposTareasDoctorVet.CitacionBasadaEnProductoOServicio: continue;
                        case TiposTareasDoctorVet.AccionManual: continue;
                        case TiposTareasDoctorVet.TareaCalendarizada: continue;
                        // Product-category reminders are the only case that checks the medium
                        // itself and finds the client from a supply ID instead of a client ID.
                        case TiposTareasDoctorVet.Recordatorio_Categorias_Producto:
                        case TiposTareasDoctorVet.Recordatorio_Categorias_Producto_Diferenciado_VencimientoX:
                            if ((tarea == TiposTareasDoctorVet.Recordatorio_Categorias_Producto && !Config.Cfg.Automatizacion.EnviarRecordatoriosPlanificadas) ||
                                tarea == TiposTareasDoctorVet.Recordatorio_Categorias_Producto_Diferenciado_VencimientoX && !Config.Cfg.Automatizacion.EnviarRecordatoriosLuegoDeEventualVencimientoX)
                            {
                                LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.NoEsLaIntencionDelUsuario);
                                continue;
                            }
                            // This check does not look at the task type, so it applies to both
                            // reminder kinds, but it can only be reached for
                            // Recordatorio_Categorias_Producto: a _Diferenciado_VencimientoX task with
                            // EnviarRecordatoriosLuegoDeEventualVencimientoX off was already
                            // skipped above. With that setting off, a due-date reminder is dropped
                            // once GetVencimientosAnteriores for the entity reaches the
                            // PlanificadasDiferenciadoEventualVencimientoX threshold, e.g. a
                            // threshold of 2 with 2 earlier due dates skips it.
                            if (!Config.Cfg.Automatizacion.EnviarRecordatoriosLuegoDeEventualVencimientoX &&
                                Lg.Listados.GetVencimientosAnteriores(int.Parse(row["ValorEntidad"].ToString())) >= Config.Cfg.Automatizacion.PlanificadasDiferenciadoEventualVencimientoX)
                            {
                                LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.NoEstaHabilitadoEnConfiguracion_VencimientoX);
                                continue;
                            }
                            // A medium other than email is passed over without recording a reason,
                            // so the task stays pending.
                            if (medio != TiposMediosTareasDoctorVet.Email) continue;
                            if (texto_asunto.texto == "")
                            {
                                LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.FaltaTextoRedactado_Tarea_Medio);
                                continue;
                            }
                            // ValorEntidad is read as a supply ID here.
                            Cliente cl = Lg.Propietarios.GetClienteByIDSuministro(int.Parse(row["ValorEntidad"].ToString()));
                            if (cl.Email == "")
                            {
                                LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.FaltaDatosMedio);
                                // Marks both the task and the client, so the client record also
                                // shows the missing address for this medium.
                                LogicaGlobal.LogicaGlobal.Lg.Propietarios.UpdateClientesFlagsSetFaltaDatosMedio(cl.Id, medio, true);
                                continue;
                            }
                            // The task ID is passed as the last argument to EnviarEmailBase; it is
                            // parsed again from the same ID column, so it equals
                            // idTareasDoctorVet.
                            LogicaGlobal.LogicaGlobal.Lg.Mensajeria.EnviarEmailBase(texto_asunto.asunto, texto_asunto.texto, cl.Email, int.Parse(row["ID"].ToString()));
                            continue;

                        // Each pair of birthday types shares one handler but has its own enabling
                        // setting. The helper always sends email, whatever medium the row holds.
                        case TiposTareasDoctorVet.Recordatorio_Cumpleaños_Mascota:
                        case TiposTareasDoctorVet.Recordatorio_Cumpleaños_MascotaDestacada:

                            if ((tarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_Mascota && !Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosMascotas) ||
                                (tarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_MascotaDestacada && !Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosMascotasDestacadas))
                            {
                                LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.NoEsLaIntencionDelUsuario);
                                continue;
                            }
                            Envia_Recordatorio_Cumpleaños_Email(texto_asunto, idTareasDoctorVet, tarea, int.Parse(row["ValorEntidad"].ToString()));
                            continue;

                        case TiposTareasDoctorVet.Recordatorio_Cumpleaños_Cliente:
                        case TiposTareasDoctorVet.Recordatorio_Cumpleaños_ClienteDestacado:
                            if ((tarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_Cliente && !Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosClientes) ||
                                (tarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_ClienteDestacado && !Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosClientesDestacado))
                            {
                                LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.NoEsLaIntencionDelUsuario);
                                continue;
                            }
                            Envia_Recordatorio_Cumpleaños_Email(texto_asunto, idTareasDoctorVet, tarea, int.Parse(row["ValorEntidad"].ToString()));
                            continue;

                        case TiposTareasDoctorVet.Recordatorio_Cumpleaños_Usuario:
                            if (!Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosUsuarios)
                            {
                                LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.NoEsLaIntencionDelUsuario);
                                continue;
                            }
                            Envia_Recordatorio_Cumpleaños_Email(texto_asunto, idTareasDoctorVet, tarea, int.Parse(row["ValorEntidad"].ToString()));
                            continue;

                        case TiposTareasDoctorVet.Recordatorio_Cumpleaños_Proveedor:
                            if (!Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosProveedores)
                            {
                                LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.NoEsLaIntencionDelUsuario);
                                continue;
                            }
                            Envia_Recordatorio_Cumpleaños_Email(texto_asunto, idTareasDoctorVet, tarea, int.Parse(row["ValorEntidad"].ToString()));
                            continue;


                        // These three types do no work inside the switch; their setting checks and
                        // the send follow after it.
                        case TiposTareasDoctorVet.AgradecimientoNuevosClientes:

                            break;


                        case TiposTareasDoctorVet.AvisoDeuda:

                            break;

                        case TiposTareasDoctorVet.AvisoExFrecuente:
                            break;

                        default:
                            continue;
                    }
                    // Thanks to new clients is gated only by EnviarRecordatoriosNuevosClientes.
                    if (tarea == TiposTareasDoctorVet.AgradecimientoNuevosClientes && !Config.Cfg.Automatizacion.EnviarRecordatoriosNuevosClientes)
                    {
                        LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.NoEsLaIntencionDelUsuario);
                        continue;
                    }
                    // Suppose EnviarRecordatoriosDeuda is on and
                    // EnviarRecordatoriosDeudaContinuarEnviando is off. If GetAvisosDeuda returns
                    // 1 for the entity, the task is skipped. With ContinuarEnviando on, it is sent
                    // whatever the earlier notice count.
                    if (tarea == TiposTareasDoctorVet.AvisoDeuda)
                    {
                        if (!Config.Cfg.Automatizacion.EnviarRecordatoriosDeuda || (!Config.Cfg.Automatizacion.EnviarRecordatoriosDeudaContinuarEnviando
                           && LogicaGlobal.LogicaGlobal.Lg.Finanzas.GetAvisosDeuda(int.Parse(row["ValorEntidad"].ToString())) >= 1))
                        {
                            LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.NoEsLaIntencionDelUsuario);
                            continue;
                        }
                    }
                    else if(tarea == TiposTareasDoctorVet.AvisoExFrecuente)
                    {
                        if(!Config.Cfg.Automatizacion.EnviarRecordatoriosExFrecuentes)
                        {
                            LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.NoEsLaIntencionDelUsuario);
                            continue;
                        }
                    }
                    // For these three types ValorEntidad is used as a client ID.
                    Envia_Recordatorio_Email(texto_asunto, idTareasDoctorVet, int.Parse(row["ValorEntidad"].ToString()));
                }

            }

            /// <summary>
            /// The FechaHoraEjecucion IS NULL filter means an ID that has already run, or does not
            /// exist, gives an empty table, and RealizarTareas then does nothing.
            /// </summary>
            internal void RealizarTarea(int idTarea)
            {
                string sql = "SELECT * FROM TareasDoctorVet WHERE ID = " + idTarea + " AND TareasDoctorVet.FechaHoraEjecucion IS NULL";
                DataTable tareas = Lg.rc.ExecuteDataTable(sql);
                RealizarTareas(tareas);
            }

            /// <summary>
            /// Sends one birthday email. auxId means a pet, client, user or supplier ID, depending
            /// on tipoTarea. Empty text is checked first, so such a task is marked
            /// FaltaTextoRedactado_Tarea_Medio before permission or recipient matter.
            /// </summary>
            void Envia_Recordatorio_Cumpleaños_Email(LogicaGlobal.LogicaGlobal.MensajeriaClass.Texto_Asunto texto_asunto,
                    int idTareasDoctorVet, TiposTareasDoctorVet tipoTarea, int auxId)
            {
                if (texto_asunto.texto == "")
                {
                    LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.FaltaTextoRedactado_Tarea_Medio);
                    return;
                }
                // The same permission rule as in RealizarTareas applies, with the same reason
                // recorded.
                if (!Lg.Hoy.permisoOtorgadoPorElUsuarioParaRealizarLasTareasDeMensajeriaDeHoy)
                {
                    LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.NoEsLaIntencionDelUsuario);
                    return;
                }
                Cliente cl = new Cliente();
                object obj = null;
                // For pet birthdays the mail goes to the pet's owner client.
                if (tipoTarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_Mascota || tipoTarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_MascotaDestacada)
                {
                    cl = LogicaGlobal.LogicaGlobal.Lg.Propietarios.GetClienteByIDMascota_DoctorVet(auxId);
                }
                else if (tipoTarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_Cliente || tipoTarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_ClienteDestacado)
                {
                    cl = LogicaGlobal.LogicaGlobal.Lg.Propietarios.GetCliente(auxId);
                }
                else if (tipoTarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_Usuario)
                {
                    // Users and suppliers have no Cliente record. A blank Cliente carries the ID
                    // and the Emails column value, so the shared empty-address check below covers
                    // every type.
                    cl.Id = auxId;
                    cl.Email = "";
                    obj = Lg.rc.Tables["Usuarios"].FindScalar(auxId, "Emails");
                    if (obj != DBNull.Value)
                    {
                        cl.Email = obj.ToString();
                    }
                }
                else if (tipoTarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_Proveedor)
                {
                    cl.Id = auxId;
                    cl.Email = "";
                    obj = Lg.rc.Tables["Proveedores"].FindScalar(auxId, "Emails").ToString();
                    if (obj != DBNull.Value)
                    {
                        cl.Email = obj.ToString();
                    }
                }
                // Only pet and client types update client flags. For users and suppliers cl.Id is
                // not a client ID, so only the task is marked FaltaDatosMedio.
                if (cl.Email == "")
                {
                    LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.FaltaDatosMedio);
                    if ((tipoTarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_Mascota || tipoTarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_MascotaDestacada) ||
                        (tipoTarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_Cliente || tipoTarea == TiposTareasDoctorVet.Recordatorio_Cumpleaños_ClienteDestacado))
                    {
                        LogicaGlobal.LogicaGlobal.Lg.Propietarios.UpdateClientesFlagsSetFaltaDatosMedio(cl.Id, TiposMediosTareasDoctorVet.Email, true);
                    }
                    return;
                }
                LogicaGlobal.LogicaGlobal.Lg.Mensajeria.EnviarEmailBase(texto_asunto.asunto, texto_asunto.texto, cl.Email, idTareasDoctorVet);
            }
            /// <summary>
            /// Follows the same order as the birthday helper: text check, then permission check,
            /// then address check, then send. The recipient here is always the client found by
            /// idCliente.
            /// </summary>
            void Envia_Recordatorio_Email(LogicaGlobal.LogicaGlobal.MensajeriaClass.Texto_Asunto texto_asunto,
                    int idTareasDoctorVet, int idCliente)
            {
                if (texto_asunto.texto == "")
                {
                    LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.FaltaTextoRedactado_Tarea_Medio);
                    return;
                }
                if (!Lg.Hoy.permisoOtorgadoPorElUsuarioParaRealizarLasTareasDeMensajeriaDeHoy)
                {
                    LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.NoEsLaIntencionDelUsuario);
                    return;
                }
                // The empty-address case marks both the task and the client's flag for the email
                // medium.
                Cliente cl = LogicaGlobal.LogicaGlobal.Lg.Propietarios.GetCliente(idCliente);
                if (cl.Email == "")
                {
                    LogicaGlobal.LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(idTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.FaltaDatosMedio);
                    LogicaGlobal.LogicaGlobal.Lg.Propietarios.UpdateClientesFlagsSetFaltaDatosMedio(cl.Id, TiposMediosTareasDoctorVet.Email, true);
                    return;
                }
                LogicaGlobal.LogicaGlobal.Lg.Mensajeria.EnviarEmailBase(texto_asunto.asunto, texto_asunto.texto, cl.Email, idTareasDoctorVet);
            }

            /// <summary>
            /// Rebuilds the panel from scratch on each call. The dateTime argument is not read in
            /// this method.
            /// </summary>
            internal void CargarPizarra_NoDinamico(TableLayoutPanel tbl, DateTime dateTime)
            {
                // SuspendLayout is paired with ResumeLayout below, so the whole rebuild is laid
                // out in one pass rather than once per added control.
                tbl.SuspendLayout();
                tbl.Controls.Clear();
                // Resetting to zero rows and columns makes RowStyles.Add return indexes from 0.
                // Each panel then lands in its own row of column 0.
                tbl.RowCount = 0;
                tbl.ColumnCount = 0;
                tbl.ColumnStyles.Clear();
                tbl.RowStyles.Clear();
                tbl.Refresh();
                tbl.AutoScroll = true;
                // Autoscroll is on but the horizontal bar is hidden; the loop at the end re-lays
                // out while the bar still shows.
                tbl.HorizontalScroll.Visible = false;
                tbl.Padding = new Padding(0, 0, 1, 2);
                tbl.BackColor = Color.Transparent;
                int rowIndex;
                int index;
                Label lbl1;
                // While the board cannot be shown, a single placeholder panel with the loading
                // message and image takes the place of the configured items.
                if (!LogicaGlobal.LogicaGlobal.Lg.esPosibleMostrarPizarra)
                {
                    rowIndex = tbl.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                    LogicaGlobal.Template.PanelHoy panelHoy1 = new LogicaGlobal.Template.PanelHoy();
                    panelHoy1.lblMensaje.Text = "Cargando informe del día...";
                    panelHoy1.pic.Image = global::SelvoLix.Properties.Resources.Hoy_DrDegrado;
                    tbl.Controls.Add(panelHoy1, 0, rowIndex);
                    panelHoy1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                }
                else
                {
                    // Adds one auto-sized row per entry of Config.Cfg.pizarra, in list order. An
                    // empty list leaves only the trailing row added below.
                    foreach (LogicaGlobal.LogicaGlobal.HoyClass.Datos_Pizarra item in Config.Cfg.pizarra)
                    {

                        rowIndex = tbl.RowStyles.Add(new RowStyle(SizeType.AutoSize));
                        LogicaGlobal.Template.PanelHoy panelHoy = new LogicaGlobal.Template.PanelHoy();
                        SetPanelHoy(panelHoy, item);
                        tbl.Controls.Add(panelHoy, 0, rowIndex);
                        panelHoy.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

                    }

                }
                // A trailing row with a default RowStyle holds a zero-height, transparent label
                // after the last panel.
                index = tbl.RowStyles.Add(new RowStyle());
                lbl1 = new Label();
                lbl1.BackColor = Color.Transparent;
                lbl1.Height = 0;
                tbl.Controls.Add(lbl1, 0, index);
                tbl.ResumeLayout();
                tbl.PerformLayout();
                // Re-runs layout while the horizontal scrollbar is still visible, for at most 30
                // extra passes. Visible is tested before i++, so i only advances while the bar
                // shows, and i++ < 30 holds for i = 0 through 29.
                int i = 0;
                while (tbl.HorizontalScroll.Visible && i++ < 30)
                {
                    tbl.PerformLayout();
                }
            }

        }
    }
}
