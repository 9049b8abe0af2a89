namespace SelvoLix {
  using System;
  using System.Data;
  using System.Windows.Forms;
  /// <summary>
  /// Clase de WinForms para la configuración general del software, incluyendo el envío de emails y mensajes (de recordatorios), los modos de aplicación (cliente o servidor), la cantidad de caniles y tiempos de hospedaje, y la lista de clientes del perfil de buen cliente, los resguardos de bases de datos.
  /// </summary>
  public partial class frmConfig : System.Windows.Forms.Form {
    private void chkAutomatizacionClinicaAgregarEdad_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Clinica.NuevaSesionClinicaAgregarEdad = chkAutomatizacionClinicaAgregarEdad.Checked;
      Once.Config.Config.Cfg.Save();
    }

    private void optDatosVetKg_CheckedChanged(object sender, EventArgs e) {
      if (optDatosVetKg.Checked) {
        Once.Config.Config.Cfg.General.DatosVeterinaria.UnidadDeMedida = Once.Config.DatosVeterinaria.UnidadesMedida.KgCentigrado;

      } else if (optDatosVetLbs.Checked) {
        Once.Config.Config.Cfg.General.DatosVeterinaria.UnidadDeMedida = Once.Config.DatosVeterinaria.UnidadesMedida.LbsFarenheit;
      }
      Once.Config.Config.Cfg.Save();
    }

    private void lstPerfilBuenCompradorCategorias_ItemCheck(object sender, ItemCheckEventArgs e) {
      if (brakeEvents)
        return;
      DataRowView item = (DataRowView)lstPerfilBuenCompradorCategorias.Items[e.Index];
      if (e.CurrentValue == CheckState.Checked)
        Once.Config.Config.Cfg.Perfil.CategoriasBuenCompradorSeleccionadas.Remove(int.Parse(item["ID"].ToString()));
      else
        Once.Config.Config.Cfg.Perfil.CategoriasBuenCompradorSeleccionadas.Add(int.Parse(item["ID"].ToString()));
      Once.Config.Config.Cfg.Save();
    }

    private bool runtimeUsuarios_PreAddButtonClick(Once.Data.RuntimeControls.RuntimeInsert sender) {
      if (Once.Lib.DisplayMessages.Pregunta(Properties.Resources.Usuarios_Nota) == DialogResult.Yes)
        return true;
      return false;
    }

    #region Específicos de cada plataforma
    private void UpdateUI() {

    }
    #endregion

    #region General & UI
    private void frmConfig_Paint(object sender, PaintEventArgs e) {
      Once.Lib.Degrade.SetDegrade(sender as Control, Once.Config.Config.Cfg.Visual.PanelMedio, e.Graphics);

    }

    private void cmbTema_SelectedIndexChanged(object sender, EventArgs e) {
      if (brakeEvents)
        return;
      brakeEvents = true;
      brakeEvents = false;
    }

    private void tabConfiguracion_Selecting(object sender, TabControlCancelEventArgs e) {
      if (e.TabPage.Name == "tabTablasAuxiliares") {
        if (cmbTablasAuxiliares.Items.Count == 0) {
          cmbTablasAuxiliares.BeginUpdate();
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("MascotasRazas", Properties.Resources.frmConfig_Razas));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("MascotasEspecies", Properties.Resources.frmConfig_Especies));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("MascotasPelajesPelos", Properties.Resources.frmConfig_PelajesPelos));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("MascotasSexos", Properties.Resources.frmConfig_Sexos));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("MascotasHabitats", Properties.Resources.frmConfig_Habitats));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("MascotasCaracteres", Properties.Resources.frmConfig_Caracteres));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("ListaRegiones", Properties.Resources.frmConfig_Regiones));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("ClientesMarketing", Properties.Resources.frmConfig_Marketing));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("ListaTiposIdentificacion", Properties.Resources.frmConfig_TiposIdentificacionRegional));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("ListaTiposFiscales", Properties.Resources.frmConfig_TiposFiscales));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("ListaEstadosCiviles", Properties.Resources.frmConfig_Estadosciviles));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("UsuariosTipos", Properties.Resources.frmConfig_UsuariosTipos));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("ProductosUnidades", Properties.Resources.frmConfig_ProductosUnidades));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("ProductosCategorias", Properties.Resources.frmConfig_ProductosCategorias));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("ClientesOSPlanes", Logica.Lg.rc.Config.GetLocalizationLabelText("ClientesOSPlanes")));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("Productos", "Estudios complementarios"));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("EstudiosCItems", Logica.Lg.rc.Config.GetLocalizationLabelText("EstudiosCItems")));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("Productos", "Estudios por imagen"));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("Diagnosticos", Logica.Lg.rc.Config.GetLocalizationLabelText("Diagnosticos")));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("Sintomas", Logica.Lg.rc.Config.GetLocalizationLabelText("Sintomas")));
          cmbTablasAuxiliares.Items.Add(new Once.Lib.ComboList.ComboBoxItem("Tratamientos", Logica.Lg.rc.Config.GetLocalizationLabelText("Tratamientos")));
          cmbTablasAuxiliares.EndUpdate();
          cmbTablasAuxiliares.SelectedIndex = 0;
        }
      } else if (e.TabPage.Name == "tabMensajeria") {
        Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.CargarMensajeriaTextos(ref cmbMensaje, ref cmbTiposTareas, ref cmbMedio, ref cmbCategoria);
        if (!mensajeriaInit) {
          mensajeriaInit = true;
          cmbMensaje.SelectedIndexChanged += new EventHandler(cmbMensaje_SelectedIndexChanged);
        }
        // La lista se vuelve a cargar (y queda sin elegir) cada vez que se muestra la pestaña: se elige el primer mensaje,
        // que el cuadro de texto muestra y edita.
        cmbMensaje.SelectedIndex = 0;
      } else if (e.TabPage.Name == "tabPerfil") {
        return;
      } else if (e.TabPage.Name == "tabResguardos") {
        CargarUnidadesUSB(cmbResguardoDrives);
      } else if (e.TabPage.Name == "tabRed") {
        lblExplicacionRed.Text = Properties.Resources.frmConfig_Red_Explicacion;
        if (Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.EstaMaquinaEsServidor(Once.LogicaGlobal.TipoAplicacion.SelvoLix)) {
          btnEstablecerComoServidor.Enabled = false;
          btnEstablecerComoCliente.Enabled = false;
          lblInfoRed.Text = Properties.Resources.frmConfig_Red_Servidor;
        } else if (Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.EstaMaquinaEsCliente()) {
          btnEstablecerComoServidor.Enabled = false;
          btnEstablecerComoCliente.Enabled = false;
          lblInfoRed.Text = Properties.Resources.frmConfig_Red_Cliente;
        } else {
          lblInfoRed.Text = Properties.Resources.frmConfig_Red_SinSeteo;
        }
      } else if (e.TabPage.Name == "tabUsuarios") {
        
        runtimeGridInsertUsuarios.Open(Logica.Lg.rc, "Usuarios", "UsuariosPermisos");
      } else if (e.TabPage.Name == "tabFinanzas") {
        Once.LogicaGlobal.LogicaGlobal.Lg.ConfigFunc.CargarParteSuperiorVentas(grdFinanzasParteSupVenta);
        Once.LogicaGlobal.LogicaGlobal.Lg.ConfigFunc.CargarParteInferiorVentas(grdFinanzasPie);
      }
    }

    private void cmbMensaje_SelectedIndexChanged(object sender, EventArgs e) {
      if (brakeEvents)
        return;

      Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.LeerMensaje(ref txtMensajeria, ref txtAsunto, ref cmbMensaje);
    }

    private void cmbTablasAuxiliares_SelectedIndexChanged(object sender, EventArgs e) {
      SuspendLayout();
      if (riTablasAuxiliares != null)
        tabTablasAuxiliares.Controls.Remove(riTablasAuxiliares);
      riTablasAuxiliares = new Once.Data.RuntimeControls.RuntimeGridInsert();
      riTablasAuxiliares.Location = new System.Drawing.Point(6, 33);
      riTablasAuxiliares.Size = new System.Drawing.Size(728, 420);
      riTablasAuxiliares.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
      riTablasAuxiliares.BackColor = System.Drawing.Color.Transparent;
      tabTablasAuxiliares.Controls.Add(riTablasAuxiliares);
      if (((Once.Lib.ComboList.ComboBoxItem)cmbTablasAuxiliares.SelectedItem).ItemData.ToString() != "Productos") {
        riTablasAuxiliares.Open(Logica.Lg.rc, ((Once.Lib.ComboList.ComboBoxItem)cmbTablasAuxiliares.SelectedItem).ItemData.ToString());
      } else if (((Once.Lib.ComboList.ComboBoxItem)cmbTablasAuxiliares.SelectedItem).StrValue == "Estudios complementarios") {
        if (!riTablasAuxiliares.runtimeInsert1.Opened) {
          riTablasAuxiliares.runtimeInsert1.PostAddButtonClick += new Once.Data.RuntimeControls.PostAddButtonClickEventHandler(RuntimeInsert1_PostAddButtonClick);
        }
        riTablasAuxiliares.Open(Logica.Lg.rc, ((Once.Lib.ComboList.ComboBoxItem)cmbTablasAuxiliares.SelectedItem).ItemData.ToString(), "EstudiosCDetalle");
      } else {
        if (!riTablasAuxiliares.runtimeInsert1.Opened) {
          riTablasAuxiliares.runtimeInsert1.PostAddButtonClick += new Once.Data.RuntimeControls.PostAddButtonClickEventHandler(RuntimeInsert1_PostAddButtonClick_EstudiosImagen);
        }
        riTablasAuxiliares.Open(Logica.Lg.rc, ((Once.Lib.ComboList.ComboBoxItem)cmbTablasAuxiliares.SelectedItem).ItemData.ToString());
      }
      ResumeLayout();
    }

    private void RuntimeInsert1_PostAddButtonClick(Once.Data.RuntimeControls.RuntimeInsert sender) {//Post en formulario de "Estudios complementarios" para poner el producto ok
      ComboBox cbo = (ComboBox)sender.GetEntry("Productos.IDCategoria");
      cbo.SelectedIndex = cbo.FindString("Servicios");
      cbo.Enabled = false;
      CheckBox chk = (CheckBox)sender.GetEntry("ProductosServicios.EsEstudioComplementario");
      chk.Checked = true;
      chk.Enabled = false;
    }

    private void RuntimeInsert1_PostAddButtonClick_EstudiosImagen(Once.Data.RuntimeControls.RuntimeInsert sender) {//Post en formulario de "Estudios por imagen" para poner el producto ok
      ComboBox cbo = (ComboBox)sender.GetEntry("Productos.IDCategoria");
      cbo.SelectedIndex = cbo.FindString("Servicios");
      cbo.Enabled = false;
      CheckBox chk = (CheckBox)sender.GetEntry("ProductosServicios.EsEstudioPorImagen");
      chk.Checked = true;
      chk.Enabled = false;
    }
    #endregion
    #region Hospedaje
    private void btnHospedajeGuardar_Click(object sender, EventArgs e) {
      if (Once.Lib.Common.IsNumeric(txtCaniles.Text) && int.Parse(txtCaniles.Text) > 0) {
        Once.Config.Config.Cfg.General.HospedajeCantidadCaniles = int.Parse(txtCaniles.Text);
      }
      if (dtpRacion1.Checked)
        Once.Config.Config.Cfg.General.HospedajePrimeraRacion = dtpRacion1.Value;
      else
        Once.Config.Config.Cfg.General.HospedajePrimeraRacion = DateTime.MinValue;

      if (dtpRacion2.Checked)
        Once.Config.Config.Cfg.General.HospedajeSegundaRacion = dtpRacion2.Value;
      else
        Once.Config.Config.Cfg.General.HospedajeSegundaRacion = DateTime.MinValue;

      if (dtpRacion3.Checked)
        Once.Config.Config.Cfg.General.HospedajeTerceraRacion = dtpRacion3.Value;
      else
        Once.Config.Config.Cfg.General.HospedajeTerceraRacion = DateTime.MinValue;

      if (dtpRacion4.Checked)
        Once.Config.Config.Cfg.General.HospedajeCuartaRacion = dtpRacion4.Value;
      else
        Once.Config.Config.Cfg.General.HospedajeCuartaRacion = DateTime.MinValue;

      Once.Config.Config.Cfg.Save();
    }
    #endregion

    #region Global
    #region Mensajeria
    private void txtMensajeria_KeyUp(object sender, KeyEventArgs e) {
      Once.LogicaGlobal.LogicaGlobal.MensajeriaClass.ObjMensajeria_Configuracion mensaje = (Once.LogicaGlobal.LogicaGlobal.MensajeriaClass.ObjMensajeria_Configuracion)cmbMensaje.SelectedItem;
      Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.UpdateMensajeriaTextos(mensaje.idMensajeriaTextos, (int)mensaje.tipoTarea, (int)mensaje.tipoMedio, mensaje.idAuxCategoria, txtMensajeria.Text, txtAsunto.Text);
    }
    #endregion
    #region Finanzas
    private void chkAgregarDeudaAVenta_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Finanzas.AgregarDeudaAVenta = chkAgregarDeudaAVenta.Checked;
      Once.Config.Config.Cfg.Save();
    }

    private void chkFinanzasExigirPago_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Finanzas.ExigirPagoEnVentasOCompras = chkFinanzasExigirPago.Checked;
      Once.Config.Config.Cfg.Save();
    }

    private void chkFinanzasVentasConCantidadCero_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Finanzas.FinanzasVenderConCantidadCero = chkFinanzasVentasConCantidadCero.Checked;
      Once.Config.Config.Cfg.Save();
    }

    private void ChkFinanzasNoSeleccionarClienteLuegoGuardar_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Finanzas.MantenerClienteLuegoGuardar = chkFinanzasMantenerClienteLuegoGuardar.Checked;
      Once.Config.Config.Cfg.Save();
    }
    #endregion
    #region Automatización
    private void numRecordatorio_ValueChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Automatizacion.DiasAntesRecordatorios = (ushort)numAutomatizacionRecordatorioDiasAntes.Value;
      Once.Config.Config.Cfg.Save();
    }

    private void chkComunicacionGlobalTarea_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.ComunicacionGlobalClientes.PlanificadasTarea = chkComunicacionGlobalTarea.Checked;
      Once.Config.Config.Cfg.Save();
    }

    private void chkComunicacionGlobalEmail_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.ComunicacionGlobalClientes.Email = chkComunicacionGlobalEmail.Checked;
      Once.Config.Config.Cfg.Save();
    }

    private void chkAutomatizacionEnviarRecordatorioPlanificadas_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosPlanificadas = chkAutomatizacionEnviarRecordatorioPlanificadas.Checked;
      Once.Config.Config.Cfg.Save();
    }

    private void chkAutomatizacionEnviarRecordatoriosDiferenciadoEventualVencimientoX_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDiferenciadoEventualVencimientoX = chkAutomatizacionEnviarRecordatorioDiferenciadoEventualVencimientoX.Checked;
      Once.Config.Config.Cfg.Save();
    }
    #endregion
    #region Datos veterinaria
    #region Email
    private void btnDatosVetModificarEmail_Click(object sender, EventArgs e) {
      Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.EmailWizardLaunch();
    }

    private void btnDatosVetTestEmail_Click(object sender, EventArgs e) {
      Cursor.Current = Cursors.WaitCursor;
      int resultado = 0;
      if (Once.Lib.Common.IsNumeric(txtEmail_Puerto.Text)) {
        Once.Lib.Mail.EmailData oEmailInfo = new Once.Lib.Mail.EmailData();
        oEmailInfo.Host = txtEmail_Host.Text;
        oEmailInfo.Port = int.Parse(txtEmail_Puerto.Text);
        oEmailInfo.User = txtEmail_Email.Text;
        oEmailInfo.Password = txtEmail_Contrasena.Text;
        resultado = Once.Lib.Mail.Email.SendEmail(oEmailInfo, "SelvoLix email Test", "SelvoLix email Test", oEmailInfo.User);
      }
      Cursor.Current = Cursors.Arrow;
      if (resultado == 1) {
        Once.Lib.DisplayMessages.Informacion("El mensaje fue enviado correctamente.");
      } else if (resultado == 2 && Once.Config.Config.Cfg.Email.ReglaFirewallAplicada == false) {
        Once.Lib.Mail.Email.AuthorizeProgram("SelvoLix", Application.ExecutablePath);
        Once.Config.Config.Cfg.Email.ReglaFirewallAplicada = true;
        Once.Config.Config.Cfg.Save();
        Once.Lib.DisplayMessages.AvisoCritico(Properties.Resources.err_Email_GeneralFailure);
      } else {
        Once.Lib.DisplayMessages.Informacion("Ocurrió un error. Por favor, completa los datos correctamente y verifica que el email sea accesible.");
      }
    }

    #endregion
    #region Parte superior izquierda
    private void txtDatosVetNombreVet_TextChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.General.DatosVeterinaria.RazonSocial = txtDatosVetNombreVet.Text;
      Once.Config.Config.Cfg.Save();
    }
    #endregion
    #region Parte central inferior
    private void txtDatosVetTelefonos_TextChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.General.DatosVeterinaria.Telefonos = txtDatosVetTelefonos.Text;
      Once.Config.Config.Cfg.Save();
    }
    private void txtDatosVetDireccion_TextChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.General.DatosVeterinaria.Direccion = txtDatosVetDireccion.Text;
      Once.Config.Config.Cfg.Save();
    }

    private void txtDatosVetPropietario_TextChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.General.DatosVeterinaria.Propietario = txtDatosVetPropietario.Text;
      Once.Config.Config.Cfg.Save();
    }

    private void txtDatosVetEmail_TextChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.General.DatosVeterinaria.Emails = txtDatosVetEmails.Text;
      Once.Config.Config.Cfg.Save();
    }
    #endregion
    #endregion
    #endregion
    #region Resguardos
    private void btnResguardosReleerUnidades_Click(object sender, EventArgs e) {
      CargarUnidadesUSB(cmbResguardoDrives);
    }

    private void CargarUnidadesUSB(ComboBox comboBox) {
      comboBox.Items.Clear();
      foreach (System.IO.DriveInfo d in System.IO.DriveInfo.GetDrives()) {
        comboBox.Items.Add(d);
      }
      comboBox.DisplayMember = "Name";
      if (comboBox.Items.Count > 0) {
        comboBox.SelectedIndex = 0;
        foreach (var item in comboBox.Items) {
          if (((System.IO.DriveInfo)item).DriveType == System.IO.DriveType.Removable) {
            comboBox.SelectedItem = item;
            return;
          }
        }
      }
    }

    private void btnResguardar_Click(object sender, EventArgs e) {
      if (cmbResguardoDrives.SelectedIndex == -1) {
        Once.Lib.DisplayMessages.Informacion(Properties.Resources.frmConfig_ResguardosUnidad);
        return;
      }
      Cursor.Current = Cursors.WaitCursor;
      if (Once.LogicaGlobal.LogicaGlobal.Lg.Update.MakeResguardo((System.IO.DriveInfo)cmbResguardoDrives.SelectedItem, Once.LogicaGlobal.TipoAplicacion.SelvoLix)) {
        Once.Config.Config.Cfg.UltimoResguardo = DateTime.Now.Date;
        Once.Config.Config.Cfg.Save();
        Once.Lib.DisplayMessages.Informacion(Properties.Resources.frmConfig_ResguardosExito);
      }
      Cursor.Current = Cursors.Arrow;
    }

    private delegate bool Actualizacion_NewThread(string rutaResAntiguo);

    private bool Actualizacion_NewThread_Func(String rutaResAntiguo) {
      return Logica.Lg.Update.ConvertirAlNuevoSelvoLix(rutaResAntiguo);
    }

    private void btnRestablecer_Click(object sender, EventArgs e) {
      if (cmbResguardoDrives.SelectedIndex == -1) {
        Once.Lib.DisplayMessages.Informacion(Properties.Resources.frmConfig_ResguardosUnidad);
        return;
      }
      if (Once.Lib.DisplayMessages.Pregunta(Properties.Resources.g_AccionCritica) == DialogResult.Yes) {
        String ru = System.IO.Path.Combine(((System.IO.DriveInfo)cmbResguardoDrives.SelectedItem).Name, "ResguardosDrVet") + System.IO.Path.DirectorySeparatorChar;
        if (System.IO.Directory.Exists(ru)) {
          if (Once.Lib.DisplayMessages.Pregunta(Properties.Resources.frmConfig_VersionesAntiguas) == DialogResult.Yes) {
            String[] rd = System.IO.Directory.GetDirectories(ru);
            if (rd.Length == 0) {
              Once.Lib.DisplayMessages.Informacion(Properties.Resources.frmConfig_ResguardosNoExiste);
              return;
            }
            String strFolder = rd[0].Replace(ru, "");
            foreach (String s in rd) {
              if (DateTime.Parse(s.Replace(ru, ""), new System.Globalization.CultureInfo("es-ES")) > DateTime.Parse(strFolder, new System.Globalization.CultureInfo("es-ES"))) {
                strFolder = s.Replace(ru, "");
              }
            }
            ru = ru + strFolder + "\\";
            this.Cursor = Cursors.WaitCursor;
            this.Enabled = false;
            Once.LogicaGlobal.LogicaGlobal.Lg.refFrmPrincipal.Enabled = false;
            lblResguardoInfoDrAct.Text = Properties.Resources.frmConfig_Resguardos_DrAct;
            lblResguardoInfoDrAct.Visible = true;
            Actualizacion_NewThread actualizacionThread = new Actualizacion_NewThread(Actualizacion_NewThread_Func);
            Boolean b = false;
            try {
              b = actualizacionThread(ru);
            } finally {
              this.Cursor = Cursors.Arrow;
              this.Enabled = true;
              Once.LogicaGlobal.LogicaGlobal.Lg.refFrmPrincipal.Enabled = true;
            }
            if (b) {
              Once.Lib.DisplayMessages.Informacion(Properties.Resources.frmConfig_ReestablecerExito);
              Application.Restart();
            } else {
              this.Enabled = Once.LogicaGlobal.LogicaGlobal.Lg.refFrmPrincipal.Enabled = true;
              lblResguardoInfoDrAct.Visible = false;
            }
          }
        } else {
          Cursor.Current = Cursors.WaitCursor;
          if (Once.LogicaGlobal.LogicaGlobal.Lg.Update.RestablecerResguardo((System.IO.DriveInfo)cmbResguardoDrives.SelectedItem, Once.LogicaGlobal.TipoAplicacion.SelvoLix)) {
            Once.Lib.DisplayMessages.Informacion(Properties.Resources.frmConfig_ReestablecerExito);
            Application.Restart();
          }
          Cursor.Current = Cursors.Arrow;
        }
      }
    }
    #endregion
    #region Automatización
    private void chkAtomatizacionCumpleañosMascotas_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosMascotas = chkAutomatizacionCumpleañosMascotas.Checked;
      Once.Config.Config.Cfg.Save();
    }

    private void chkAutomatizacionCumpleañosMascotasDestacados_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosMascotasDestacadas = chkAutomatizacionCumpleañosMascotasDestacados.Checked;
      Once.Config.Config.Cfg.Save();
    }

    private void chkAutomatizacionCumpleañosClientes_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosClientes = chkAutomatizacionCumpleañosClientes.Checked;
      Once.Config.Config.Cfg.Save();
    }

    private void chkAutomatizacionCumpleañosProveedores_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosProveedores = chkAutomatizacionCumpleañosProveedores.Checked;
      Once.Config.Config.Cfg.Save();
    }

    private void chkAutomatizacionCumpleañosUsuarios_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosUsuarios = chkAutomatizacionCumpleañosUsuarios.Checked;
      Once.Config.Config.Cfg.Save();
    }

    private void chkAutomatizacionCumpleañosClienteDestacado_CheckedChanged(object sender, EventArgs e) {
      Once.Config.Config.Cfg.Automatizacion.EnviarRecordatoriosCumpleañosClientesDestacado = chkAutomatizacionCumpleañosClienteDestacado.Checked;
      Once.Config.Config.Cfg.Save();
    }
    #endregion
    #region Configuración de Mensajería
    private void btnAddMensajeSuministro_Click(object sender, EventArgs e) {
      Once.LogicaGlobal.TiposTareasDoctorVet selectedTypeTask = (Once.LogicaGlobal.TiposTareasDoctorVet)((Once.Lib.ComboList.ComboBoxItem)cmbTiposTareas.SelectedItem).ItemData;
      Once.LogicaGlobal.TiposMediosTareasDoctorVet selectedTypeMedium = (Once.LogicaGlobal.TiposMediosTareasDoctorVet)((Once.Lib.ComboList.ComboBoxItem)cmbMedio.SelectedItem).ItemData;
      int idAux = (int)cmbCategoria.SelectedValue;
      //Si ya existe el elemento lo seleccionamos, si no lo creamos y lo seleccionamos
      if (Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.ExisteMensajeRedactado(selectedTypeTask, selectedTypeMedium, idAux)) {
        Once.Lib.DisplayMessages.Informacion(Properties.Resources.frmConfig_YaExisteMensaje);
        Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.FindInCmbMensaje_Conf(ref cmbMensaje, selectedTypeTask, selectedTypeMedium, idAux);
      } else {
        Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.InsertMensajeriaTextos((int)selectedTypeTask, (int)selectedTypeMedium, idAux, cmbCategoria.Text, "");
        Once.Lib.DisplayMessages.Informacion(Properties.Resources.frmConfig_MensajeCreado);
        brakeEvents = true;
        Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.CargarMensajeriaTextos(ref cmbMensaje, ref cmbTiposTareas, ref cmbMedio, ref cmbCategoria);
        brakeEvents = false;
        Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.FindInCmbMensaje_Conf(ref cmbMensaje, selectedTypeTask, selectedTypeMedium, idAux);
      }
    }
    #endregion

    #region Perfil
    private void txtPerfilBuenCompradorMinimo_TextChanged(object sender, EventArgs e) {
      TextBox txt = (TextBox)sender;
      int porc = 0;
      if (Once.Lib.Common.IsNumeric(txt.Text))
        porc = int.Parse(txt.Text);
      Once.Config.Config.Cfg.Perfil.BuenCompradorMinimoRegistros = porc;
      Once.Config.Config.Cfg.Save();
    }

    private void txtPerfilBuenCompradorPorcentaje_TextChanged(object sender, EventArgs e) {
      TextBox txt = (TextBox)sender;
      int porc = 0;
      if (Once.Lib.Common.IsNumeric(txt.Text))
        porc = int.Parse(txt.Text);
      Once.Config.Config.Cfg.Perfil.BuenCompradorPorcentaje = porc;
      Once.Config.Config.Cfg.Save();
    }
    #endregion
  }
}
