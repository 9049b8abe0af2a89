/*
 * Sends task e-mails and manages the message templates they are built from. EnviarEmailBase picks
 * the SMTP or the MAPI method according to the configured type. SMTP sends run asynchronously: two
 * counters track how many were queued and how many finished, and the completion handler marks each
 * task done or failed and clears the batch when the last one ends. Templates are MensajeriaTextos
 * rows keyed by task type, medium and an optional category, with placeholders replaced before
 * sending.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Mail;
using Once.Lib;
using Once.Config;
using System.Data;

namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        public partial class MensajeriaClass
        {
            //PRIVATE ATTRIBUTES:------------------------------
            private int emailsPorEnviar;
            /// <summary>
            /// Counts the current batch together with emailsPorEnviar; the two differ while any
            /// send is pending and both return to zero when the batch ends.
            /// </summary>
            private int emailsEnviados;

            /// <summary>
            /// Lets the sending notification be inserted only once per batch; it is cleared
            /// together with the counters.
            /// </summary>
            private bool auxFlagParaEsperarCargaDelFrmPrincipal;

            public bool SeEstanEnviandoEmails()
            {
                if (this.emailsPorEnviar != this.emailsEnviados)
                    return true;
                else
                    return false;
            }

            public void EnviarEmailBase(string subject, string mensaje, string to, int auxIDTareasDoctorVet)
            {                
                if (Config.Config.Cfg.Email.TipoEmail == Config.Email.EmailType.SmtpNet)
                {
                    this.EnviarEmail(subject, mensaje, to, auxIDTareasDoctorVet);
                }
                else
                {
                    this.EnviarMAPIEmail(subject, mensaje, to, auxIDTareasDoctorVet);
                }
            }
            
            public void EnviarEmail(string subject, string mensaje, string to, int auxIDTareasDoctorVet)
            {
                try
                {
                    SmtpClient host = new SmtpClient();
                    host.Host = Config.Config.Cfg.Email.EmailData.Host;
                    host.Port = Config.Config.Cfg.Email.EmailData.Port;
                    // SSL is always enabled, and the From address is the configured login user.
                    host.EnableSsl = true;
                    host.Credentials = new NetworkCredential(Config.Config.Cfg.Email.EmailData.User, Config.Config.Cfg.Email.EmailData.Password);
                    
                    MailMessage m = new MailMessage();
                    m.From = new MailAddress(Config.Config.Cfg.Email.EmailData.User);
                    m.To.Add(to);
                    m.Subject = subject;
                    m.Body = mensaje;

                    // Counted before SendAsync, so the pending count is already raised when the
                    // completion handler runs.
                    this.emailsPorEnviar++;

                    host.SendCompleted += new SendCompletedEventHandler(host_SendCompleted);
                    // The task id travels as the user state so the completion handler knows which
                    // task to mark.
                    host.SendAsync(m, auxIDTareasDoctorVet);
                }
                catch (ArgumentException)
                {
                    // An argument error, such as an empty address, marks the task as e-mail not
                    // configured; SMTP and other errors mark it as unknown and warn the user.
                    LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(auxIDTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.EmailNoConfigurado);
                }
                catch (SmtpException ex)
                {
                    LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(auxIDTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.Desconocido);

                    DisplayMessages.AvisoCritico(ex.Message + "-Code: " + ex.StatusCode);
                }
                catch (Exception ex)
                {
                    LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(auxIDTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.Desconocido);

                    string msg = "";
               
                    if (ex.InnerException != null)
                        msg = "Type: " + ex.GetType().Name + " - Message: " + ex.Message + "\r\n" + 
                              "InnerType: " + ex.InnerException.GetType().Name + " - Message: " + ex.InnerException.Message;
                    else
                        msg = "Type: " + ex.GetType().Name + " - Message: " + ex.Message;

                    DisplayMessages.AvisoCritico(msg);
                }
            }

            private void host_SendCompleted(object sender, AsyncCompletedEventArgs e)
            {
                // When more than one mail is pending and the main form's top panel exists, a
                // sending notification is shown once per batch.
                if (emailsPorEnviar > 1 && LogicaGlobal.Lg.tblSuperiorFrmPrincipal != null && !this.auxFlagParaEsperarCargaDelFrmPrincipal)
                {
                    auxFlagParaEsperarCargaDelFrmPrincipal = true;
                    LogicaGlobal.Lg.InsertNotificacion(TipoNotificacion.EnviandoEmail, null);
                }

                // UserState is the boxed task id passed to SendAsync, parsed back through its
                // text.
                int auxIDTareasDoctorVet = int.Parse(e.UserState.ToString());

                // Any send error, whatever its cause, marks the task as a login or host error.
                if (e.Error == null)
                    LogicaGlobal.Lg.Hoy.SetTareaRealizada(auxIDTareasDoctorVet);
                else
                    LogicaGlobal.Lg.Hoy.SetTareaNoRealizada(auxIDTareasDoctorVet, TiposNoEjecucionTareaDoctorVet.ErrorDeLogin_Host);
             
                this.emailsEnviados++;

                // The batch ends when finished sends catch up with queued ones: with three queued,
                // the third completion resets both counters and ends the notification.
                if (this.emailsEnviados >= emailsPorEnviar)
                {
                    this.emailsPorEnviar = 0;
                    this.emailsEnviados = 0;
                    this.auxFlagParaEsperarCargaDelFrmPrincipal = false;

                    LogicaGlobal.Lg.FinalizarMuestraNotificacion();
                }
            }

            public void EnviarMAPIEmail(string subject, string mensaje, string to, int auxIDTareasDoctorVet)
            {
            }

            public void ComponerMensaje_DoctorVet(ref Texto_Asunto textoDelMensaje, DateTime fechaTentativa, 
                                                            string producto, string sujeto, string mascota)
            {
                string texto = "";

                // <P>, <M>, <U> and <F> become the person, pet, product and the date in the
                // current culture's short format. The body and the subject go through the same
                // steps, and the results are written back into the passed value.
                texto = textoDelMensaje.texto.Replace("<P>", sujeto)
                                             .Replace("<M>", mascota)
                                             .Replace("<U>", producto)
                                             .Replace("<F>", fechaTentativa.ToShortDateString());

                texto = this.ReplaceDatosVeterinariaEnMensaje(texto);

                textoDelMensaje.texto = texto;



                string asunto = "";

                asunto = textoDelMensaje.asunto.Replace("<P>", sujeto)
                                               .Replace("<M>", mascota)
                                               .Replace("<U>", producto)
                                               .Replace("<F>", fechaTentativa.ToShortDateString());

                asunto = this.ReplaceDatosVeterinariaEnMensaje(asunto);

                textoDelMensaje.asunto = asunto;
            }

            /// <summary>
            /// Replaces &lt;V1&gt; to &lt;V5&gt; with the practice's configured business name,
            /// owner, address, phones and e-mails.
            /// </summary>
            private string ReplaceDatosVeterinariaEnMensaje(string texto)
            {
                //Datos del configurador de Datos de la veterinaria:
                return texto.Replace("<V1>", Config.Config.Cfg.General.DatosVeterinaria.RazonSocial)
                            .Replace("<V2>", Config.Config.Cfg.General.DatosVeterinaria.Propietario)
                            .Replace("<V3>", Config.Config.Cfg.General.DatosVeterinaria.Direccion)
                            .Replace("<V4>", Config.Config.Cfg.General.DatosVeterinaria.Telefonos)
                            .Replace("<V5>", Config.Config.Cfg.General.DatosVeterinaria.Emails);
            }

            public void EmailWizardLaunch()
            {
                Template.EmailWizardForm frmNew = new Template.EmailWizardForm();
                frmNew.Show();
            }

            /// <summary>
            /// Builds the query by concatenating the enum numbers and the category's text; with no
            /// category the query does not filter on category, so any row of that type and medium
            /// can match. Only the first row is used, and no rows give a null id with empty text
            /// and subject.
            /// </summary>
            public Texto_Asunto GetMensajeriaTextos_Asunto(TiposTareasDoctorVet tipoTarea, TiposMediosTareasDoctorVet tipoMedio, object auxIDCategoria)
            {
                string sel_auxIDCategoria = "";

                if (auxIDCategoria != null)
                    sel_auxIDCategoria = " AND MensajeriaTextos.IDCategoriaAux = " + auxIDCategoria.ToString();

                string sql = "SELECT MensajeriaTextos.Texto, MensajeriaTextos.Asunto, MensajeriaTextos.ID FROM MensajeriaTextos " +
                                            " WHERE MensajeriaTextos.TiposTareasDoctorVet = " + (int)tipoTarea +
                                            " AND MensajeriaTextos.TiposMediosTareasDoctorVet = " + (int)tipoMedio +
                                            sel_auxIDCategoria;

                DataTable table = LogicaGlobal.Lg.rc.ExecuteDataTable(sql);

                Texto_Asunto reply = new Texto_Asunto();

                if (table.Rows.Count == 0)
                {
                    reply.idMensajeriaTextos = null;
                    reply.texto = "";
                    reply.asunto = "";
                }
                else
                {
                    reply.idMensajeriaTextos = int.Parse(table.Rows[0]["ID"].ToString());
                    reply.texto = table.Rows[0]["Texto"].ToString();
                    reply.asunto = table.Rows[0]["Asunto"].ToString();
                }

                return reply;
            }

            /// <summary>
            /// Same filter as GetMensajeriaTextos_Asunto, but returns only the id, or null when no
            /// row or an empty value comes back.
            /// </summary>
            public object GetIDMensajeriaTextos(TiposTareasDoctorVet tipoTarea, TiposMediosTareasDoctorVet tipoMedio, object auxIDCategoria)
            {
                string sel_auxIDCategoria = "";

                if (auxIDCategoria != null)
                    sel_auxIDCategoria = " AND MensajeriaTextos.IDCategoriaAux = " + auxIDCategoria.ToString();

                string sql = "SELECT MensajeriaTextos.ID FROM MensajeriaTextos " +
                                            " WHERE MensajeriaTextos.TiposTareasDoctorVet = " + (int)tipoTarea +
                                            " AND MensajeriaTextos.TiposMediosTareasDoctorVet = " + (int)tipoMedio +
                                            sel_auxIDCategoria;

                object replyID = LogicaGlobal.Lg.rc.ExecuteScalar(sql);

                if (replyID == null || replyID.ToString() == "")
                    return null;
                else
                    return replyID;
            }

            /// <summary>
            /// Inserts a template and returns the new id from GetLastIdentity. It returns null
            /// without inserting when a given category is not found in ProductosCategorias or the
            /// text is null or empty.
            /// </summary>
            public object InsertMensajeriaTextos(int TiposTareasDoctorVet, int TiposMediosTareasDoctorVet, object IDCategoriaAux, string Texto, string Asunto)
            {
                if (TiposTareasDoctorVet.ToString() == "")
                    return null; // Devolvemos null cuando debería haber valor y está vacío

                if (TiposMediosTareasDoctorVet.ToString() == "")
                    return null; // Devolvemos null cuando debería haber valor y está vacío               

                if (IDCategoriaAux != null && !LogicaGlobal.Lg.rc.Tables["ProductosCategorias"].Exists("ID", IDCategoriaAux))
                    return null; // Devolvemos null cuando el número ingresado es incorrecto, o falso, como no existente, etc.

                if (Texto == null || Texto.ToString() == "")
                    return null; // Devolvemos null cuando debería haber valor y está vacío


                string sTiposTareasDoctorVet = TiposTareasDoctorVet.ToString();

                string sTiposMediosTareasDoctorVet = TiposMediosTareasDoctorVet.ToString();

                string sIDCategoriaAux;
                // A null or empty category is written as SQL NULL, and so is a missing subject.
                if (IDCategoriaAux == null || IDCategoriaAux.ToString() == "")
                    sIDCategoriaAux = "NULL";
                else
                    sIDCategoriaAux = IDCategoriaAux.ToString();

                // Single quotes are doubled so the text stays one SQL string literal: it's becomes
                // 'it''s'.
                string sTexto = "'" + Texto.Replace("'", "''") + "'";

                string sAsunto;
                if (Asunto == null || Asunto.ToString() == "")
                    sAsunto = "NULL";
                else
                    sAsunto = "'" + Asunto.ToString().Replace("'", "''") + "'";             
                
                //Insertamos datos y luego devolvemos el id:
                LogicaGlobal.Lg.rc.ExecuteNonQuery("INSERT INTO MensajeriaTextos " +
                    "(TiposTareasDoctorVet, TiposMediosTareasDoctorVet, IDCategoriaAux, Texto, Asunto) " +
                    "VALUES (" + sTiposTareasDoctorVet + ", " + sTiposMediosTareasDoctorVet + ", " + sIDCategoriaAux + ", " + sTexto + ", " + sAsunto + ")");

                return LogicaGlobal.Lg.rc.Tables["MensajeriaTextos"].GetLastIdentity();
            }

            /// <summary>
            /// Returns null without changing anything when the row id is not found, or when the
            /// category is not DBNull and is not found. Otherwise it overwrites every column of
            /// that row and returns the same id.
            /// </summary>
            public object UpdateMensajeriaTextos(object pkValue, int TiposTareasDoctorVet, int TiposMediosTareasDoctorVet, object IDCategoriaAux, string Texto, string Asunto)
            {
                //Verificaciones de existencia de claves foráneas:
                if (!LogicaGlobal.Lg.rc.Tables["MensajeriaTextos"].ExistsID(pkValue))
                    return null; // Devolvemos null cuando el número ingresado es incorrecto, o falso, como no existente, etc.

                if (IDCategoriaAux != DBNull.Value && !LogicaGlobal.Lg.rc.Tables["ProductosCategorias"].ExistsID(IDCategoriaAux))
                    return null;

                //Definimos los tipos de datos de acuerdo al valor ingresado:
                string sTiposTareasDoctorVet = TiposTareasDoctorVet.ToString();

                string sTiposMediosTareasDoctorVet = TiposMediosTareasDoctorVet.ToString();

                string sIDCategoriaAux;
                if (IDCategoriaAux == null || IDCategoriaAux.ToString() == "")
                    sIDCategoriaAux = "NULL";
                else
                    sIDCategoriaAux = IDCategoriaAux.ToString();

                // A null text is stored as an empty string, while a missing subject is stored as
                // NULL.
                string sTexto = "'" + (Texto ?? "").Replace("'", "''") + "'";

                string sAsunto;
                if (Asunto == null || Asunto.ToString() == "")
                    sAsunto = "NULL";
                else
                    sAsunto = "'" + Asunto.ToString().Replace("'", "''") + "'";

                //Actualizamos datos y luego devolvemos el id:
                LogicaGlobal.Lg.rc.ExecuteNonQuery("UPDATE MensajeriaTextos SET TiposTareasDoctorVet = " + sTiposTareasDoctorVet +
                    ", TiposMediosTareasDoctorVet = " + sTiposMediosTareasDoctorVet + ", IDCategoriaAux = " + sIDCategoriaAux +
                        ", Texto = " + sTexto + ", Asunto = " + sAsunto + " WHERE ID = " + pkValue.ToString());

                return pkValue;
            }
        }
    }
}
