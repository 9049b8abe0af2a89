/*
 * Event handlers for the user and general-settings tabs of the configuration form. Most handlers
 * copy one control's value into the shared Config.Cfg object and call Save right away, so each
 * edit is written as soon as it happens. Other handlers change the selected user's role, switch
 * the install between server and client and restart the app, copy the app to a removable drive,
 * fill in email server details from an address, add finance header and footer lines, and load or
 * open a user's photo. The role, photo and supervisor handlers all depend on a row being selected
 * in runtimeGridInsertUsuarios.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Once.Config;
using SelvoLix.Properties;

namespace SelvoLix {
    public partial class frmConfig : Form {
        // ===========================================================================================================
        // ---------
        // USUARIOS configuración
        // <editor-fold>

        // Perfil de un vendedor
        private void txtPerfilBuenCompradorTotalVenta_TextChanged(object sender, EventArgs e) {
            // The handler assumes it is wired to a TextBox. If IsNumeric rejects the text, Valor
            // stays 0, so bad input stores 0 and does not keep the previous value.
            TextBox txt = (TextBox)sender;
            int Valor = 0;

            // Actualizo configuración
            if (Once.Lib.Common.IsNumeric(txt.Text)) {
                Valor = int.Parse(txt.Text);
            }
            // Save runs on every TextChanged, so typing "150" saves 1, then 15, then 150.
            Config.Cfg.Perfil.BuenCompradorTotalVenta = Valor;
            Config.Cfg.Save();
        }
        /// <summary>
        /// This uses the same parse-or-zero rule as above. Nothing checks a range, so any integer
        /// that IsNumeric accepts is saved.
        /// </summary>
        private void txtPerfilAlgunasVecesOlvidaCitasMinimoRegistros_TextChanged(object sender, EventArgs e) {
            TextBox txt = (TextBox)sender;
            int Valor = 0;

            // Actualizo configuración
            if (Once.Lib.Common.IsNumeric(txt.Text)) {
                Valor = int.Parse(txt.Text);
            }
            // The minimum record count is stored separately from the percentage set in the next
            // handler. Neither value is checked against the other.
            Config.Cfg.Perfil.AlgunasVecesOlvidaCitasMinimoRegistros = Valor;
            Config.Cfg.Save();
        }
        /// <summary>
        /// A percentage is saved exactly as typed. No code keeps it within 0 to 100, so "250" is
        /// stored as 250.
        /// </summary>
        private void txtPerfilAlgunasVecesOlvidaCitasPorcentaje_TextChanged(object sender, EventArgs e) {
            TextBox txt = (TextBox)sender;
            int Valor = 0;

            // Actualizo configuración
            if (Once.Lib.Common.IsNumeric(txt.Text)) {
                Valor = int.Parse(txt.Text);
            }
            Config.Cfg.Perfil.AlgunasVecesOlvidaCitasPorcentaje = Valor;
            Config.Cfg.Save();
        }
        /// <summary>
        /// This follows the same parse-or-zero pattern, applied to the debt-delay record minimum.
        /// </summary>
        private void txtPerfilDemoraDeudasMinimoRegistros_TextChanged(object sender, EventArgs e) {
            TextBox txt = (TextBox)sender;
            int Valor = 0;

            // Actualizo configuración
            if (Once.Lib.Common.IsNumeric(txt.Text)) {
                Valor = int.Parse(txt.Text);
            }
            Config.Cfg.Perfil.DemoraDeudasMinimoRegistros = Valor;
            Config.Cfg.Save();
        }
        /// <summary>
        /// This works the same way as the record minimum above, applied to the debt-delay
        /// percentage.
        /// </summary>
        private void txtPerfilDemoraDeudasPorcentaje_TextChanged(object sender, EventArgs e) {
            TextBox txt = (TextBox)sender;
            int Valor = 0;

            // Actualizo configuración
            if (Once.Lib.Common.IsNumeric(txt.Text)) {
                Valor = int.Parse(txt.Text);
            }
            Config.Cfg.Perfil.DemoraDeudasPorcentaje = Valor;
            Config.Cfg.Save();
        }
        /// <summary>
        /// This follows the same pattern for the minimum record count of the frequent profile.
        /// </summary>
        private void txtPerfilFrecuenteMinimoRegistros_TextChanged(object sender, EventArgs e) {
            TextBox txt = (TextBox)sender;
            int Valor = 0;

            // Actualizo configuración
            if (Once.Lib.Common.IsNumeric(txt.Text)) {
                Valor = int.Parse(txt.Text);
            }
            Config.Cfg.Perfil.FrecuenteMinimoRegistros = Valor;
            Config.Cfg.Save();
        }
        /// <summary>
        /// This follows the same pattern for the day count of the frequent profile.
        /// </summary>
        private void txtPerfilFrecuenteDias_TextChanged(object sender, EventArgs e) {
            TextBox txt = (TextBox)sender;
            int Valor = 0;

            // Actualizo configuración
            if (Once.Lib.Common.IsNumeric(txt.Text)) {
                Valor = int.Parse(txt.Text);
            }
            Config.Cfg.Perfil.FrecuenteDias = Valor;
            Config.Cfg.Save();
        }
        /// <summary>
        /// This follows the same pattern for the minimum record count of the debtor profile.
        /// </summary>
        private void txtPerfilDeudorMinimoRegistros_TextChanged(object sender, EventArgs e) {
            TextBox txt = (TextBox)sender;
            int Valor = 0;

            // Actualizo configuración
            if (Once.Lib.Common.IsNumeric(txt.Text)) {
                Valor = int.Parse(txt.Text);
            }
            Config.Cfg.Perfil.DeudorMinimoRegistros = Valor;
            Config.Cfg.Save();
        }
        /// <summary>
        /// Pattern as above, but the value goes into DeudorDiasDeuda, a name that differs from the
        /// handler's.
        /// </summary>
        private void txtPerfilDeudorDias_TextChanged(object sender, EventArgs e) {
            TextBox txt = (TextBox)sender;
            int Valor = 0;

            // Actualizo configuración
            if (Once.Lib.Common.IsNumeric(txt.Text)) {
                Valor = int.Parse(txt.Text);
            }
            Config.Cfg.Perfil.DeudorDiasDeuda = Valor;
            Config.Cfg.Save();
        }
        private void chkPerfilMostrarInfo_CheckedChanged(object sender, EventArgs e) {
            // The value is read from the checkbox field, not from sender. Each toggle saves
            // immediately.
            Config.Cfg.Perfil.MostrarInfo = chkPerfilMostrarInfo.Checked;
            Config.Cfg.Save();
        }
        private void chkComunicacionGlobalProveedoresEmail_CheckedChanged(object sender, EventArgs e) {
            // Supplier-wide email communication and user-wide email communication are separate
            // flags, each with its own checkbox.
            Config.Cfg.ComunicacionGlobalProveedores.Email = chkComunicacionGlobalProveedoresEmail.Checked;
            Config.Cfg.Save();
        }
        private void chkComunicacionGlobalUsuariosEmail_CheckedChanged(object sender, EventArgs e) {
            Config.Cfg.ComunicacionGlobalUsuarios.Email = chkComunicacionGlobalUsuariosEmail.Checked;
            Config.Cfg.Save();
        }
        private void chkUsarMEdicinaPrepaga_CheckedChanged(object sender, EventArgs e) {
            // This flag belongs in the General section, not in Perfil.
            Config.Cfg.General.UsarMedicinaPrepaga = chkUsarMEdicinaPrepaga.Checked;
            Config.Cfg.Save();
        }
        private void btnSupervisor_Click(object sender, EventArgs e) {
            // The selected row's ID is turned into text and parsed as an int before it is marked
            // as supervisor. UpdateData(false) then refreshes the grid so the new role shows.
            Once.LogicaGlobal.LogicaGlobal.Lg.Usuarios.SetUsuarioSupervisor(int.Parse(runtimeGridInsertUsuarios.runtimeInsert1.SelectedID.ToString()));

            // Muestro el valor
            runtimeGridInsertUsuarios.runtimeGrid1.UpdateData(false);
        }
        private void btnComun_Click(object sender, EventArgs e) {
            // The ID is parsed once here and reused both for the guard and for the role change.
            int Tag = int.Parse(runtimeGridInsertUsuarios.runtimeInsert1.SelectedID.ToString());

            // This guard keeps the last supervisor from being demoted. With one supervisor who is
            // the selected user, a message is shown and the method returns. With two or more
            // supervisors, the change goes ahead.
            if (Once.LogicaGlobal.LogicaGlobal.Lg.Usuarios.GetNumeroUsuariosSupervisor() == 1) {
                if (Once.LogicaGlobal.LogicaGlobal.Lg.Usuarios.EsUsuarioSupervisor(Tag)) {
                    Once.Lib.DisplayMessages.Informacion(Resources.g_NoEsPosibleRealizarAccion);
                    return;
                }
            } 

                
            // The user ID is passed together with two fixed arguments. The grid is then refreshed
            // below.
            Once.LogicaGlobal.LogicaGlobal.Lg.Usuarios.SetUsuarioComun(Tag,14,15);

            // Muestro el valor
            runtimeGridInsertUsuarios.runtimeGrid1.UpdateData(false);
        }
        private void btnEstablecerComoServidor_Click(object sender, EventArgs e) {
            // Pregunto si está seguro de esta acción
            if (Once.Lib.DisplayMessages.Pregunta(Resources.g_AccionCritica) == DialogResult.Yes) {
                // The app becomes a server only if none is defined yet for this application type.
                // Otherwise the "already defined" message is shown and nothing changes.
                if (!Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.HayServerDefinido(Once.LogicaGlobal.TipoAplicacion.SelvoLix)) {
                    // Cambio el uso a Red y lo estabezco
                    Once.Config.Config.Cfg.UsoEnRed = true;
                    // Network use is saved before SetServidor and the restart, so the relaunched
                    // process starts in network mode.
                    Once.Config.Config.Cfg.Save();
                    Once.LogicaGlobal.LogicaGlobal.Lg.rc = null;
                    Logica.Lg.rc.Close();

                    // Registers this installation as the server for this application type. The
                    // success message is shown afterwards.
                    Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.SetServidor(Once.LogicaGlobal.TipoAplicacion.SelvoLix);

                    Once.Lib.DisplayMessages.Informacion(Resources.frmConfig_Red_ExitoServidor);
                    // DoEvents processes pending window messages first. Application.Restart then
                    // closes the app and launches it again so the new mode takes effect.
                    Application.DoEvents(); 
                    Application.Restart();
                } else {
                    Once.Lib.DisplayMessages.Informacion(Resources.frmConfig_Red_ServerYaDefinido);
                }
            }
        }
        private void btnEstablecerComoCliente_Click(object sender, EventArgs e) {
            // Pregunto si está seguro de esta acción
            if (Once.Lib.DisplayMessages.Pregunta(Resources.g_AccionCritica) == DialogResult.Yes) {
                // Cambio el uso a Red y lo estabezco
                Once.LogicaGlobal.LogicaGlobal.Lg.rc = null;
                Logica.Lg.rc.Close();
                // SetCliente returns whether it succeeded, and that result only picks which
                // message is shown. The restart below runs either way.
                if (Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.SetCliente(Once.LogicaGlobal.TipoAplicacion.SelvoLix)) {
                    Once.Lib.DisplayMessages.Informacion(Resources.frmConfig_Red_ExitoCliente);
                } else {
                    Once.Lib.DisplayMessages.Informacion(Resources.frmConfig_Red_NoExitoCliente);
                }

                Application.DoEvents(); 
                Application.Restart();
            }
        }

        // ---------------------------------------
        // PORTABLE
        // <editor-fold>

        private void btnHacerPortable_Click(object sender, EventArgs e) {
            // SelectedIndex is -1 when btnPortableDrives_Click has not run or found no removable
            // drive. In that case the user is told to pick a drive and nothing else happens.
            if (cmbPortableDrives.SelectedIndex == -1) {
                Once.Lib.DisplayMessages.Informacion(Resources.frmConfig_ResguardosUnidad); 
                return; 
            }

            if (Once.Lib.DisplayMessages.Pregunta(Resources.g_AccionCritica) == DialogResult.Yes) {
                // The cast holds because btnPortableDrives_Click only adds DriveInfo objects to
                // this combo.
                if (Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.HacerPortable((DriveInfo)cmbPortableDrives.SelectedItem, Once.LogicaGlobal.TipoAplicacion.SelvoLix)) {
                    Once.Lib.DisplayMessages.Informacion(Resources.frmConfig_PortableSi);
                } else {
                    Once.Lib.DisplayMessages.Informacion(Resources.frmConfig_PortableNo);
                }
            }
        }
        private void btnPortableDrives_Click(object sender, EventArgs e) {
            // Cargo las unidades portables
            cmbPortableDrives.Items.Clear();
            // Only drives reporting DriveType.Removable are listed. The list is cleared first, so
            // clicking again does not create duplicates.
            foreach (var d in DriveInfo.GetDrives()) {
                if (d.DriveType == DriveType.Removable) {
                    cmbPortableDrives.Items.Add(d);
                }
            }
            // The combo shows each drive's Name, such as "E:\", while the item itself stays the
            // DriveInfo.
            cmbPortableDrives.DisplayMember = "Name";

            // The first drive is preselected so the copy can start without another click. An empty
            // list leaves the index at -1, which the guard in btnHacerPortable_Click catches.
            if (cmbPortableDrives.Items.Count > 0) {
                cmbPortableDrives.SelectedIndex = 0;
            }
        }
        // these routine to Fired when TextBox Email_Email Leave (Lost Focus)
        private void txtEmail_Email_Leave(object sender, EventArgs e) {
            // Host and port are worked out from the address, shown in their boxes, and saved along
            // with the address as the user. Leaving this box again overwrites any host or port
            // typed in by hand.
            Once.Lib.Mail.Email_Server_Port es = Once.Lib.Mail.Email.GetServerPort(this.txtEmail_Email.Text);
            this.txtEmail_Host.Text = es.Server;
            this.txtEmail_Puerto.Text = es.Port.ToString();
            Once.Config.Config.Cfg.Email.EmailData.Host = es.Server;
            Once.Config.Config.Cfg.Email.EmailData.Port = es.Port;
            Once.Config.Config.Cfg.Email.EmailData.User = this.txtEmail_Email.Text;
            Once.Config.Config.Cfg.Save();

            // The label is set only for a Google address and is never cleared here. After a switch
            // to a different provider, it keeps the Gmail text.
            if (Once.Lib.Mail.Email.GetEmailProvider(this.txtEmail_Email.Text) == Once.Lib.Mail.EmailProvider.Google) {
                this.lblInfoGoogleMail.Text = Resources.frmConfig_DatosVet_EmailGmail;
            }
        }
        private void txtEmail_Contraseña_Leave(object sender, EventArgs e) {
            // The password is copied into EmailData and saved each time the box loses focus.
            Once.Config.Config.Cfg.Email.EmailData.Password = this.txtEmail_Contrasena.Text;
            Once.Config.Config.Cfg.Save();
        }
        private void txtEmail_Host_Leave(object sender, EventArgs e) {
            // A host typed here replaces the one derived in txtEmail_Email_Leave, until the email
            // box is left again.
            Once.Config.Config.Cfg.Email.EmailData.Host = this.txtEmail_Host.Text;
            Once.Config.Config.Cfg.Save();
        }
        private void txtEmail_Puerto_Leave(object sender, EventArgs e) {
            int Puerto;
            // TryParse guards the save. Text like "abc" saves nothing, and the box keeps the
            // invalid text while the stored port stays as it was.
            if (int.TryParse(this.txtEmail_Puerto.Text, out Puerto)) {
                Once.Config.Config.Cfg.Email.EmailData.Port = Puerto;
                Once.Config.Config.Cfg.Save();
            }
        }
        /// <summary>
        /// The same logic runs for any of the three options. CheckedChanged also fires on the
        /// button being unchecked, so one switch can save twice. If no option is checked, the
        /// stored type stays the same but Save still runs.
        /// </summary>
        private void optAutomatizacionRecordatorios_CheckedChanged(object sender, EventArgs e) {
            if (this.optAutomatizacionRecordatorios_EnviarSinPreguntar.Checked) {
                Once.Config.Config.Cfg.Automatizacion.TipoAutomatizacionRecordatorios = Once.Config.Automatizacion.TiposAutomatizacionRecordatorios.SinPreguntar;
            } else if (this.optAutomatizacionRecordatorios_Preguntar.Checked) {
                Once.Config.Config.Cfg.Automatizacion.TipoAutomatizacionRecordatorios = Once.Config.Automatizacion.TiposAutomatizacionRecordatorios.Preguntar;
            } else if (this.optAutomatizacionRecordatorios_NoEnviar.Checked) {
                Once.Config.Config.Cfg.Automatizacion.TipoAutomatizacionRecordatorios = Once.Config.Automatizacion.TiposAutomatizacionRecordatorios.NoEnviar;
            }

            Once.Config.Config.Cfg.Save();
        }
        // </editor-fold>

        // ---------------------------------------
        // Finanzas
        // <editor-fold>

        private void cmbFinanzasAdd_Click(object sender, EventArgs e) {
            // A header line is built from the text box and the association combo's text and added
            // to the header binding source. The configuration is then saved. Nothing stops an
            // empty text from being added.
            Once.LogicaGlobal.LogicaGlobal.Lg.ConfigFunc.finanzasParteSupComprobantesBS.Add(new FinanzasCfg.CabezaFacturaImpresionOBJ(this.txtFinanzasTexto.Text, this.cmbFinanzasValor_Asociacion.Text));
            Once.Config.Config.Cfg.Save();
        }
        private void cmdFinanzasAddPie_Click(object sender, EventArgs e) {
            // This is the footer version of the header handler above, using the footer text box,
            // footer combo and footer binding source.
            Once.LogicaGlobal.LogicaGlobal.Lg.ConfigFunc.finanzasParteInfComprobantesBS.Add(new FinanzasCfg.CabezaFacturaImpresionOBJ(this.txtFinanzasTextoPie.Text, this.cmbFinanzasValor_AsociacionPie.Text));
            Once.Config.Config.Cfg.Save();
        }
        // </editor-fold>

        // ---------------------------------------
        // DATOS IMPRESIÓN
        // <editor-fold>

        private void btnConfiguracionInicial_Click(object sender, EventArgs e) {
            // The first-time setup form opens as a modal dialog. Nothing on this form is reloaded
            // after it closes.
            Once.LogicaGlobal.Template.frmPrimeraConfiguracion frm = new Once.LogicaGlobal.Template.frmPrimeraConfiguracion();
            frm.ShowDialog();
        }
        // </editor-fold>

        // ---------------------------------------
        // </editor-fold>
        // ===========================================================================================================

        // ===========================================================================================================
        // ---------
        // Mis Recursos
        // <editor-fold>

        private void picUsuario_MouseUp(object sender, MouseEventArgs e) {
            // Without a selected user, both mouse buttons are ignored.
            if (runtimeGridInsertUsuarios.runtimeInsert1.SelectedID == null) {
                return;
            }

            switch (e.Button) {
                case MouseButtons.Left:
                    // Selecciono la images
                    OpenFileDialog dialogo1 = new OpenFileDialog();
                    // The filter is a single entry, so only BMP, JPG, GIF and PNG files are
                    // offered.
                    dialogo1.Filter = "Image files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";
                    dialogo1.Multiselect = false;
                    // When a file is chosen, the user's stored photo is deleted first, then the
                    // chosen file is inserted, then the picture is reloaded. This order keeps only
                    // one photo per user.
                    if (dialogo1.ShowDialog(this.FindForm()) == DialogResult.OK) {
                        // Elimino la que hay
                        Once.LogicaGlobal.LogicaGlobal.Lg.DeletePosibleFotoAlmacenada("Usuarios", int.Parse(runtimeGridInsertUsuarios.runtimeInsert1.SelectedID.ToString()));
                        // Grabo la nueva foto en la base
                        string NombreFichero = dialogo1.FileName;
                        // The file name is passed by ref, but the value it holds after the call is
                        // not used.
                        Once.LogicaGlobal.LogicaGlobal.Lg.InsertRecursos("Usuarios", int.Parse(runtimeGridInsertUsuarios.runtimeInsert1.SelectedID.ToString()), ref NombreFichero, null, null); 
                        
                        // Muestro la foto
                        Once.LogicaGlobal.LogicaGlobal.Lg.LoadFoto("Usuarios", int.Parse(runtimeGridInsertUsuarios.runtimeInsert1.SelectedID.ToString()), picUsuario);
                    }
                    break;

                case MouseButtons.Right:
                    // Arrancar la images
                    if (picUsuario.Image != null) {
                        // A right-click opens the file whose path is the text of the picture's
                        // Tag. This happens only when an image is shown and that file exists on
                        // disk.
                        if (File.Exists(picUsuario.Tag.ToString())) {
                            Once.Lib.Common.Execute(picUsuario.Tag.ToString());
                        }
                    }
                    break;
            }
        }
        // </editor-fold>
        // ===========================================================================================================

        protected override void Dispose(bool disposing) {
            // Disposes the designer's components container when disposing is true, then lets the
            // base Form release its own resources.
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
