/*
 * Holds the program's shared state and helpers behind one lazily created instance reached through
 * Lg: the module objects, the database connection rc, the main form and the current user. A
 * one-second timer started by InitLogicaGlobal scans Lg.Agenda.vectorAlarmas and queues
 * NotificacionItem objects. A second one-second timer, created by SetFrmPrincipal, takes them off
 * the queue one at a time, adds each panel to the main form's top table, may play a sound or speak
 * it, and removes it when its time is up. Stored files are Recursos rows whose Ruta is a name
 * relative to Inicio.GetRecursosDir(), built as table-id-number.extension, and the file and photo
 * helpers build or read that form. UsuariosClass treats a user with no UsuariosPermisos rows as a
 * supervisor with full rights.
 */
using System;
using System.IO;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Media;
using System.Timers;
using System.Speech.Synthesis;
using System.Net.NetworkInformation;
using System.Drawing;

using Once.Data;
using Once.Lib;
using Once.Config;


namespace Once.LogicaGlobal
{
  public partial class LogicaGlobal
  {
    /// <summary>
    /// Module objects are created together with the single LogicaGlobal instance, so every caller
    /// going through Lg shares the same objects and their state.
    /// </summary>
    public UsuariosClass Usuarios = new UsuariosClass();
    public ClinicaClass Clinica = new ClinicaClass();
    public ClientesClass Propietarios = new ClientesClass();
    public FinanzasClass Finanzas = new FinanzasClass();
    public AgendaClass Agenda = new AgendaClass();
    public InicioClass Inicio = new InicioClass();
    public UpdateClass Update = new UpdateClass();
    public MensajeriaClass Mensajeria = new MensajeriaClass();
    public HoyClass Hoy = new HoyClass();
    public ListadosClass Listados = new ListadosClass();
    public ConfigFuncClass ConfigFunc = new ConfigFuncClass();
    
    /// <summary>
    /// Backing field for Lg; it stays null until the first read of Lg.
    /// </summary>
    private static LogicaGlobal lg;

    public RuntimeConnection rc;
    public bool aunRealizandoFuncionesDeInicio = false;

    public Form refFrmPrincipal = null;

    private SpeechSynthesizer reader = null;

    internal TipoAplicacion tipoAplicacion;
    internal string tipoAplicacionNombre = "";
    internal string tipoAplicacionWeb = "";


    /// <summary>
    /// The constructor is protected, so code outside this class and its subclasses has to go
    /// through Lg to get an instance.
    /// </summary>
    protected LogicaGlobal()
    { }

    public static LogicaGlobal Lg
    {
      get
      {
        // Lazy creation: the first access builds the instance, and every later access returns that
        // same object.
        if (lg == null)
        {
          lg = new LogicaGlobal();
        }
        return lg;
      }
    }

    /// <summary>
    /// Must run before anything uses rc, because every database helper below reads Lg.rc. It also
    /// starts the agenda timer, which can call InsertNotificacion, and that method needs the timer
    /// that SetFrmPrincipal creates.
    /// </summary>
    public void InitLogicaGlobal(RuntimeConnection rc, TipoAplicacion tipoAplicacion)
    {
      this.rc = rc;
      this.tipoAplicacion = tipoAplicacion;

      // Ticks every 1000 ms. The tick handler compares times against a window of plus or minus one
      // second, so every due moment falls inside at least one tick.
      timerGeneral = new System.Timers.Timer(1000);
      timerGeneral.Elapsed += new System.Timers.ElapsedEventHandler(timerGeneral_Elapsed);
      timerGeneral.Enabled = true;

      // For a TipoAplicacion with no case here, tipoAplicacionNombre and tipoAplicacionWeb keep
      // their empty initial values.
      switch (tipoAplicacion)
      {
        case TipoAplicacion.SelvoLix:
          tipoAplicacionNombre = "SelvoLix";
          tipoAplicacionWeb = "www.vendor.example/selvolix";
          break;
        case TipoAplicacion.DoctorGes:
          tipoAplicacionNombre = "Doctor Ges";
          tipoAplicacionWeb = "www.vendor.example/doctorges";
          break;
      }
    }

    private System.Timers.Timer timerGeneral;
    /// <summary>
    /// Runs on a System.Timers thread-pool thread, so it queues NotificacionItem objects and never
    /// touches controls itself. Each check has its own flag on the item, so one agenda item can
    /// give up to four notifications: on time, its alarm, 30 minutes before and 15 minutes before.
    /// </summary>
    private void timerGeneral_Elapsed(object sender, ElapsedEventArgs e)
    {
      if (Lg.Agenda.vectorAlarmas.Count > 0)
      {
        DateTime d1, d2;

        if (Config.Config.Cfg.Agenda.NotificarCitaTareaEnLaHora == true)
        {
          // Window around now: at 10:00:00 it spans 09:59:59 to 10:00:01. Two ticks in a row can
          // both see the same item, which is why AvisoEmitido is set before the notification is
          // queued.
          d1 = DateTime.Now.AddSeconds(-1);
          d2 = DateTime.Now.AddSeconds(1);

          //Turnos y tareas en la hora
          //****************************
          foreach (AgendaClass.TurnosTareasAgenda tta in Lg.Agenda.vectorAlarmas)
          {
            if (tta.Fecha >= d1 && tta.Fecha <= d2)
            {
              if (tta.AvisoEmitido == false)
              {
                tta.AvisoEmitido = true;
                InsertNotificacion(TipoNotificacion.EnLaHora, tta);
              }
            }

            // FechaHoraAlarma is an object that may hold DBNull. It is parsed from its string
            // form, so the conversion follows the current culture's date format.
            if (tta.FechaHoraAlarma != DBNull.Value && tta.AlarmaEmitida == false)
            {
              DateTime dtAlarma = DateTime.Parse(tta.FechaHoraAlarma.ToString());

              if (dtAlarma >= d1 && dtAlarma <= d2)
              {
                tta.AlarmaEmitida = true;
                InsertNotificacion(TipoNotificacion.Alarma, tta);
              }
            }
          }
        }

        if (Config.Config.Cfg.Agenda.NotificarCitaTareaEn30 == true)
        {
          // The target is now plus 30 minutes, widened by one second each way: at 10:00:00 an item
          // at 10:30:00 matches, and Alarma30Emitida keeps the next tick from queuing it again.
          d1 = DateTime.Now.AddMinutes(30);
          d2 = d1;

          d1 = d1.AddSeconds(-1);
          d2 = d2.AddSeconds(1);

          //Turnos y tareas en 30 minutos
          //*****************************
          foreach (AgendaClass.TurnosTareasAgenda tta in Lg.Agenda.vectorAlarmas)
          {
            if (tta.Fecha >= d1 && tta.Fecha <= d2)
            {
              if (tta.Alarma30Emitida == false)
              {
                tta.Alarma30Emitida = true;
                InsertNotificacion(TipoNotificacion.DentroDe30, tta);
              }
            }
          }
        }

        if (Config.Config.Cfg.Agenda.NotificarCitaTareaEn15 == true)
        {
          // Same scheme with a 15-minute offset, guarded by Alarma15Emitida.
          d1 = DateTime.Now.AddMinutes(15);
          d2 = d1;

          d1 = d1.AddSeconds(-1);
          d2 = d2.AddSeconds(1);

          //Turnos y tareas en 15 minutos
          //*****************************
          foreach (AgendaClass.TurnosTareasAgenda tta in Lg.Agenda.vectorAlarmas)
          {
            if (tta.Fecha >= d1 && tta.Fecha <= d2)
            {
              if (tta.Alarma15Emitida == false)
              {
                tta.Alarma15Emitida = true;
                InsertNotificacion(TipoNotificacion.DentroDe15, tta);
              }
            }
          }
        }
      }
    }

    /// <summary>
    /// Set by SetFrmPrincipal; notification panels go into column 1, row 0 of this table.
    /// </summary>
    TableLayoutPanel tblSuperiorFrmPrincipal;

    /// <summary>
    /// Null means no panel is shown, and the notification timer then takes the next queued item on
    /// its next tick.
    /// </summary>
    public NotificacionItem notificacionEnDisplay = null;

    private System.Timers.Timer timerNotificaciones;
    /// <summary>
    /// FIFO queue: notifications are shown in the order they were inserted, one at a time.
    /// </summary>
    public Queue<NotificacionItem> notificaciones = new Queue<NotificacionItem>();

    private void AddControlToTblSuperior(Control notif)
    {
      tblSuperiorFrmPrincipal.Controls.Add(notif, 1, 0);
    }

    private void RemoveControlFromTblSuperior(Control notif)
    {
      tblSuperiorFrmPrincipal.Controls.Remove(notif);
    }

    /// <summary>
    /// Must be called before InsertNotificacion, because it creates timerNotificaciones, which
    /// InsertNotificacion enables. The form needs a control named tblPanelSuperior somewhere in its
    /// tree; Find searches children recursively, and indexing [0] throws when none exists.
    /// </summary>
    public void SetFrmPrincipal(Form refFrmPrincipal)
    {
      this.refFrmPrincipal = refFrmPrincipal;

      tblSuperiorFrmPrincipal = (TableLayoutPanel)refFrmPrincipal.Controls.Find("tblPanelSuperior", true)[0];
      timerNotificaciones = new System.Timers.Timer(1000);
      timerNotificaciones.Elapsed += new System.Timers.ElapsedEventHandler(timerNotificaciones_Elapsed);
      // The timer starts stopped; inserting a notification turns it on, and the handler turns it
      // off once the queue is empty and nothing is shown.
      timerNotificaciones.Enabled = false;
    }

    public bool esPosibleMostrarPizarra = true;

    /// <summary>
    /// One-second state machine. If a panel is shown, it either counts one more second or removes
    /// the panel. If none is shown, it dequeues the next item or stops the timer. After a removal
    /// the next item appears one tick later.
    /// </summary>
    private void timerNotificaciones_Elapsed(object sender, ElapsedEventArgs e)
    {
      if (notificacionEnDisplay != null)
      {
        // With TiempoDeMuestra 6, the panel stays through six increments of TiempoTranscurrido
        // from its starting value and is removed on the following tick, unless FinalizarMuestra
        // ends it sooner.
        if (notificacionEnDisplay.FinalizarMuestra == true || notificacionEnDisplay.TiempoTranscurrido >= notificacionEnDisplay.TiempoDeMuestra)
        {
          //Quitar el control
          tblSuperiorFrmPrincipal.Invoke(new AddControlToTblSuperiorDelegate(this.RemoveControlFromTblSuperior), notificacionEnDisplay.ShowPanel);
          notificacionEnDisplay = null;
        }
        else
        {
          notificacionEnDisplay.TiempoTranscurrido += 1;
        }
      }
      else
      {
        if (Lg.notificaciones.Count > 0)
        {
          NotificacionItem notif = Lg.notificaciones.Dequeue();

          notificacionEnDisplay = notif;

          //Mostrar el control
          tblSuperiorFrmPrincipal.Invoke(new AddControlToTblSuperiorDelegate(this.AddControlToTblSuperior), notificacionEnDisplay.ShowPanel);

          // Sound and speech happen only once, when the item is first shown, not on every tick.
          if (notif.PlayWave == true)
          {
            SystemSounds.Exclamation.Play();
          }

          if (notif.Speak == true)
          {
            // Speech also depends on the agenda setting; the spoken text is the panel's label1
            // text.
            if (Config.Config.Cfg.Agenda.HabilitarSpeechNotificaciones == true)
              Lg.Speech(notificacionEnDisplay.ShowPanel.label1.Text);
          }
        }
        else
        {
          timerNotificaciones.Enabled = false;
        }
      }
    }

    /// <summary>
    /// Enqueues and wakes the display timer; if the timer is already running, the item just waits
    /// its turn in the queue.
    /// </summary>
    public void InsertNotificacion(TipoNotificacion tipo, AgendaClass.TurnosTareasAgenda auxItemAgenda)
    {
      NotificacionItem notif = new NotificacionItem(tipo, auxItemAgenda);

      notificaciones.Enqueue(notif);
      timerNotificaciones.Enabled = true;
    }

    /// <summary>
    /// Builds a free-standing notification with no agenda item; the default constructor leaves the
    /// type and other settings to NotificacionItem.
    /// </summary>
    public void InsertNotificacionSuministroSuministrado(string tablaEntidadSujeto, string valorEntidadSujeto, string productoSuministrado)
    {
      Bitmap fotoSujeto = null;

      // Looks only for resource number 1 as a .jpg, following the table-id-number naming used by
      // InsertRecursos, e.g. Mascotas-7-1.jpg for tablaEntidadSujeto Mascotas and value 7.
      string filename = Lg.Inicio.GetRecursosDir() + tablaEntidadSujeto + "-" + valorEntidadSujeto + "-1.jpg";

      if (System.IO.File.Exists(filename))
      {
        // The photo is scaled to 51×51 and cut to a circle; without the file, Imagen stays null.
        fotoSujeto = Common.CreateThumbnail(filename, 51, 51);
        fotoSujeto = (Bitmap)Common.CropImageToCircle2(fotoSujeto, 51);
      }

      NotificacionItem notif = new NotificacionItem();
      notif.Imagen = fotoSujeto;
      // Shown for six ticks of the display timer, roughly six seconds.
      notif.TiempoDeMuestra = 6;
      notif.Mensaje = "¡Suministro planificado suministrado! (" + productoSuministrado + ")";

      notificaciones.Enqueue(notif);
      timerNotificaciones.Enabled = true;
    }

    /// <summary>
    /// Only flags the shown item; the display timer removes it on its next tick.
    /// </summary>
    public void FinalizarMuestraNotificacion()
    {
      if (notificacionEnDisplay != null)
      {
        notificacionEnDisplay.FinalizarMuestra = true;
      }
    }

    /// <summary>
    /// Ends the shown item of this type and flags every queued one. A flagged queued item is still
    /// added to the form when dequeued, and is removed on the tick after that.
    /// </summary>
    public void FinalizarMuestraNotificacion(TipoNotificacion tipo)
    {
      if (notificacionEnDisplay != null && notificacionEnDisplay.TipoNotificacion == tipo)
      {
        notificacionEnDisplay.FinalizarMuestra = true;
      }
      // ToArray works on a snapshot, so the loop does not enumerate the live queue while the timer
      // thread dequeues from it.
      foreach (NotificacionItem notif in notificaciones.ToArray())
      {
        // The notices' timer dequeues on its own thread, which may leave an empty slot in the copy.
        if (notif != null && notif.TipoNotificacion == tipo)
          notif.FinalizarMuestra = true;
      }
    }

    /// <summary>
    /// Deletes one stored file and its row for the entity. The trailing dash in the prefix keeps id
    /// 1 from matching names of id 12, e.g. Clientes-1- matches Clientes-1-2.jpg but not
    /// Clientes-12-1.jpg.
    /// </summary>
    public void DeletePosibleFotoAlmacenada(string tablaEntidad, int idEntidad)
    {
      DataRow drRecurso = Lg.rc.Tables["Recursos"].Find("Ruta", tablaEntidad + "-" + idEntidad.ToString() + "-", WildcardTypes.STARTED_WITH, true);
      if (drRecurso != null)
      {
        Lg.DeleteRecursos(drRecurso["ID"]);
      }
    }

    /// <summary>
    /// Returns null when IDTipo is given but not in RecursosTipos, when the entity row does not
    /// exist, or on any exception. On success it returns the new Recursos ID and sets rutaOrigen to
    /// the full stored path, or to an empty string when rutaOrigen was not an existing file.
    /// </summary>
    public object InsertRecursos(string TablaEntidad, int IDEntidad, ref string rutaOrigen, object Descripcion, object IDTipo)
    {
      if (IDTipo != null && !Lg.rc.Tables["RecursosTipos"].ExistsID(IDTipo))
        return null;
      if (!Lg.rc.Tables[TablaEntidad].ExistsID(IDEntidad))
        return null;

      try
      {
        string auxvalTablaEntidad = "'" + TablaEntidad + "'";
        string auxvalIDEntidad = IDEntidad.ToString();
        // Numero starts at 1 and stays 1 when rutaOrigen is not a file.
        Int32 auxvalIDNumeroRec = 1;
        string auxvalRuta = "";

        string auxrutaResultado = "";

        if (File.Exists(rutaOrigen))
        {
          // Everything from the last dot on, e.g. ".PNG". With no dot, Substring(-1) throws and
          // the catch returns null.
          string extension = rutaOrigen.Substring(rutaOrigen.LastIndexOf('.'));
          if (extension.ToLower() == ".bmp")
            extension = ".jpg";

          string dir = Lg.Inicio.GetRecursosDir();

          // Picks the first free number: if Clientes-5-1.jpg and Clientes-5-2.jpg exist, the file
          // becomes Clientes-5-3.jpg and Numero is 3.
          while (File.Exists(dir + TablaEntidad + "-" + IDEntidad.ToString() + "-" + auxvalIDNumeroRec.ToString() + extension))
          {
            auxvalIDNumeroRec++;
          }

          auxrutaResultado = dir + TablaEntidad + "-" + IDEntidad.ToString() + "-" + auxvalIDNumeroRec.ToString() + extension;
          // .bmp inputs were renamed to .jpg above, so they are re-encoded here, as are .jpg
          // inputs. Other extensions, including .jpeg, are copied unchanged.
          if (extension.ToLower() == ".jpg")
          {
            Common.ConvertirAJpeg(new Bitmap(rutaOrigen), auxrutaResultado);
          }
          else
          {
            File.Copy(rutaOrigen, auxrutaResultado);
          }

          // Only the file name goes into Ruta; readers prepend GetRecursosDir() to find the file.
          auxvalRuta = TablaEntidad + "-" + IDEntidad.ToString() + "-" + auxvalIDNumeroRec.ToString() + extension;
        }
        else
        {
          // A path that is not an existing file is stored as given, with no copy made.
          auxvalRuta = rutaOrigen;
        }

        string auxvalDescripcion;
        // Empty or missing text becomes SQL NULL; otherwise single quotes are doubled so the text
        // stays inside its SQL literal.
        if (Descripcion == null || Descripcion.ToString() == "")
          auxvalDescripcion = "NULL";
        else
          auxvalDescripcion = "'" + Descripcion.ToString().Replace("'", "''") + "'";

        string auxvalIDTipo;
        if (IDTipo == null || IDTipo.ToString() == "")
          auxvalIDTipo = "NULL";
        else
          auxvalIDTipo = IDTipo.ToString();

        Lg.rc.ExecuteNonQuery("INSERT INTO Recursos (TablaEntidad, IDEntidad, Ruta, Descripcion, IDTipo, Numero) VALUES (" + auxvalTablaEntidad + ", " + auxvalIDEntidad + ", '" + (auxvalRuta ?? "").Replace("'", "''") + "', " + auxvalDescripcion + ", " + auxvalIDTipo + ", " + auxvalIDNumeroRec + ")");

        rutaOrigen = auxrutaResultado;

        // The new row's ID comes from the Recursos table's last identity right after the insert.
        return Lg.rc.Tables["Recursos"].GetLastIdentity();
      }
      catch
      {
        return null;
      }
    }

    /// <summary>
    /// Returns null only when the row does not exist; otherwise it returns pkValue whatever the
    /// update reports. An empty description clears the column to NULL.
    /// </summary>
    public object UpdateRecursos(object pkValue, object Descripcion)
    {
      if (!Lg.rc.Tables["Recursos"].ExistsID(pkValue))
        return null;

      string auxvalDescripcion;
      if (Descripcion == null || Descripcion.ToString() == "")
        auxvalDescripcion = "NULL";
      else
        auxvalDescripcion = "'" + Descripcion.ToString().Replace("'", "''") + "'";

      Lg.rc.ExecuteNonQuery("UPDATE Recursos SET Descripcion = " + auxvalDescripcion + " WHERE ID = " + pkValue.ToString());

      return pkValue;
    }

    public object DeleteRecursos(object pkValue)
    {
      DataRow auxvalDREntityFile;

      // Looked up by primary key; a missing row returns null before any file is touched.
      auxvalDREntityFile = Lg.rc.Tables["Recursos"].Find(pkValue);
      if (auxvalDREntityFile == null)
      {
        return null;
      }

      // The file is deleted before the row, and only if it exists, so a row whose file is already
      // gone can still be removed.
      if (File.Exists(Lg.Inicio.GetRecursosDir() + auxvalDREntityFile["Ruta"].ToString()))
      {
        File.Delete(Lg.Inicio.GetRecursosDir() + auxvalDREntityFile["Ruta"].ToString());
      }

      // Returns pkValue only when the DELETE removed at least one row.
      if (Lg.rc.ExecuteNonQuery("DELETE FROM Recursos WHERE Recursos.ID = " + pkValue.ToString()) > 0)
      {
        return pkValue;
      }
      else
      {
        return null;
      }
    }

    /// <summary>
    /// Always returns a circle of the given diameter: the stored table-id-number .jpg when the
    /// entity exists and the file is found, otherwise the default person image. Any exception while
    /// loading also falls back to the default.
    /// </summary>
    public Image GetUsrThumb(string TablaEntidad, int IDEntidad, int numeroRecurso, int diametro)
    {
      // Built first, so the default is ready for every fallback path, including the catch.
      Image imgDefaultUsr = Common.CropImageToCircle2(Common.CreateThumbnail(Once.LogicaGlobal.Properties.Resources.Persona, diametro, diametro), diametro);
      try
      {
        if (Lg.rc.Tables[TablaEntidad].ExistsID(IDEntidad))
        {
          string dir = Lg.Inicio.GetRecursosDir();
          string rutaFichero = dir + "\\" + TablaEntidad + "-" + IDEntidad.ToString() + "-" + numeroRecurso + ".jpg";
          if (System.IO.File.Exists(rutaFichero))
          {
            return Common.CropImageToCircle2(Common.CreateThumbnail(rutaFichero, diametro, diametro), diametro);
          }
        }
      }
      catch { }

      return imgDefaultUsr;
    }

    /// <summary>
    /// Removes Suministro rows for every pet of the client by running DeleteSuministroMascota once
    /// per Mascotas row.
    /// </summary>
    public void DeleteSuministroCliente(int idCliente)
    {
      DataTable dtMascotasDelCliente = Lg.rc.ExecuteDataTable("SELECT * FROM Mascotas WHERE IDCliente = " + idCliente.ToString());
      foreach (DataRow drMascotasDelCliente in dtMascotasDelCliente.Rows)
      {
        DeleteSuministroMascota(int.Parse(drMascotasDelCliente["ID"].ToString()));
      }
    }

    public void DeleteSuministroMascota(int idMascota)
    {
      Lg.rc.ExecuteNonQuery("DELETE FROM Suministro WHERE IDMascota = " + idMascota.ToString());
    }

    /// <summary>
    /// Shows the entity's stored file in the PictureBox, scaled to the control's size, and keeps
    /// its full path in Tag. Only the first Recursos row returned for the entity is tried. Returns
    /// false with an empty picture and Tag when there is no row or the file is gone.
    /// </summary>
    public bool LoadFoto(string TablaEntidad, int IDEntidad, PictureBox pic)
    {
      // The old image is disposed before it is replaced, releasing its resources.
      if (pic.Image != null)
      {
        pic.Image.Dispose();
        pic.Image = null;
      }
      pic.Tag = "";

      DataTable dtx;
      dtx = Lg.rc.ExecuteDataTable("SELECT * FROM Recursos WHERE TablaEntidad = '" + (TablaEntidad ?? "").Replace("'", "''") + "' AND IDEntidad = " + IDEntidad);

      string dir = Lg.Inicio.GetRecursosDir();

      if (dtx.Rows.Count > 0 && File.Exists(dir + dtx.Rows[0]["Ruta"].ToString()))
      {
        pic.Image = Common.CreateThumbnail(dir + dtx.Rows[0]["Ruta"].ToString(), pic.Width, pic.Height);
        pic.Tag = dir + dtx.Rows[0]["Ruta"].ToString();
        return true;
      }
      else
      {
        return false;
      }
    }

    /// <summary>
    /// Tag is cleared only when an image was present.
    /// </summary>
    public void LimpiarFoto(ref PictureBox pic)
    {
      if (pic.Image != null)
      {
        pic.Image.Dispose();
        pic.Image = null;
        pic.Tag = "";
      }
    }

    public event OnSpeakCompleted SpeakCompleted;

    #region Speech

    /// <summary>
    /// Returns the names of the installed voices, or an empty list if the synthesizer cannot be
    /// created or queried.
    /// </summary>
    public List<string> GetListaVocesTextToSpeech()
    {
      List<string> aux = new List<string>();

      try
      {
        SpeechSynthesizer ss = new SpeechSynthesizer();

        foreach (var voice in ss.GetInstalledVoices())
        {
          aux.Add(voice.VoiceInfo.Name);
        }
      }
      catch
      { }

      return aux;
    }

    /// <summary>
    /// Each call ends with a new synthesizer that speaks text asynchronously and reports completion
    /// through SpeakCompleted. Errors are shown to the user through DisplayMessages instead of
    /// being thrown.
    /// </summary>
    public void Speech(string text)
    {
      try
      {
        if (reader == null)
          reader = new SpeechSynthesizer();

        reader.Dispose();
        reader = new SpeechSynthesizer();

        reader.SpeakAsync(text);
        reader.SpeakCompleted += reader_SpeakCompleted;
      }
      catch (Exception ex)
      {
        DisplayMessages.Informacion(ex.Message);
      }
    }

    public void SpeechPause()
    {
      try
      {
        // Pausing is tried only while speaking; with no synthesizer yet, or when idle, it does
        // nothing.
        if (reader != null && reader.State == SynthesizerState.Speaking)
        {
          reader.Pause();
        }
      }
      catch (Exception ex)
      {
        DisplayMessages.Informacion(ex.Message);
      }
    }

    /// <summary>
    /// Returns the name of the first installed voice, or an empty string when there is none or the
    /// query fails.
    /// </summary>
    public string Speech_GetFirstVoiceName()
    {
      string resultado = "";

      try
      {
        SpeechSynthesizer ss = new SpeechSynthesizer();
        var vlist = ss.GetInstalledVoices();

        if (vlist.Count > 0)
        {
          resultado = vlist[0].VoiceInfo.Name;
        }
      }
      catch
      {
      }

      return resultado;
    }

    /// <summary>
    /// Passes the synthesizer's completion on to subscribers of SpeakCompleted, with this instance
    /// as the argument.
    /// </summary>
    private void reader_SpeakCompleted(object sender, SpeakCompletedEventArgs e)
    {
      if (SpeakCompleted != null)
      {
        SpeakCompleted(this);
      }
    }

    #endregion

    /// <summary>
    /// Sets a grid up as a compact read-only list: no headers, no adding, deleting or resizing,
    /// single full-row selection and wrapped text with rows sized to fit.
    /// </summary>
    public void NoEditableDataGridView(DataGridView grd)
    {
      grd.AllowUserToAddRows = false;
      grd.AllowUserToDeleteRows = false;
      grd.AllowUserToResizeRows = false;
      grd.AllowUserToResizeColumns = false;
      grd.ReadOnly = true;
      grd.RowHeadersVisible = false;
      grd.ColumnHeadersVisible = false;

      grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
      grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

      grd.Font = new Font("Microsoft Sans Serif", 7);
      grd.MultiSelect = false;
      // Selection colors are set equal to the normal colors, so a selected row looks the same as
      // the others.
      grd.DefaultCellStyle.SelectionBackColor = grd.DefaultCellStyle.BackColor;
      grd.DefaultCellStyle.SelectionForeColor = grd.DefaultCellStyle.ForeColor;

      grd.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
      grd.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
      grd.CellBorderStyle = DataGridViewCellBorderStyle.None;
    }

    /// <summary>
    /// Tracks the current user, ID 1 and Admin until SetUsuarioEnUso changes it, and reads and
    /// writes the per-module permissions in UsuariosPermisos.
    /// </summary>
    public class UsuariosClass
    {
      public int ID = 1;
      public string Nombre = "Admin";

      /// <summary>
      /// Permission rows for the current user, loaded on first use and reset to null whenever the
      /// current user changes.
      /// </summary>
      private DataTable tblPermisos;

      public class PermisosUsuarios
      {
        public Int32 codigoModulo;
        public Boolean ver;
        public Boolean nuevo;
        public Boolean modificar;
        public Boolean eliminar;
      }

      /// <summary>
      /// A module with no permission row for the user gets all four rights. For a user with no
      /// UsuariosPermisos rows at all, the LEFT JOIN gives one row with a null IDModulo, so every
      /// module has full rights, which is how supervisors work.
      /// </summary>
      public PermisosUsuarios GetPermisosUsuarios(int codigoModulo)
      {
        try
        {
          PermisosUsuarios particularResult = new PermisosUsuarios();

          if (tblPermisos == null)
          {
            string auxsqlGetPermisosUsr = "SELECT [Usuarios.ID], [UsuariosPermisos.IDModulo], [UsuariosPermisos.Ver], [UsuariosPermisos.Nuevo], [UsuariosPermisos.Modificar], [UsuariosPermisos.Eliminar] "
              + " FROM (Usuarios LEFT JOIN UsuariosPermisos ON "
              + "Usuarios.ID = UsuariosPermisos.IDUsuario)"
              + "  WHERE Usuarios.ID = " + ID;

            tblPermisos = Lg.rc.ExecuteDataTable(auxsqlGetPermisosUsr);
          }

          // The bracketed column names from the query make the DataTable columns literally named
          // UsuariosPermisos.IDModulo and so on, and the filter and indexers use those names.
          DataRow[] auxvalPermisosUsr = tblPermisos.Select("UsuariosPermisos.IDModulo = " + codigoModulo);

          if (auxvalPermisosUsr.Length == 0)
          {
            particularResult.codigoModulo = codigoModulo;
            particularResult.ver = true;
            particularResult.nuevo = true;
            particularResult.modificar = true;
            particularResult.eliminar = true;
            return particularResult;
          }

          particularResult.ver = (bool)auxvalPermisosUsr[0]["UsuariosPermisos.Ver"];
          particularResult.nuevo = (bool)auxvalPermisosUsr[0]["UsuariosPermisos.Nuevo"];
          particularResult.modificar = (bool)auxvalPermisosUsr[0]["UsuariosPermisos.Modificar"];
          particularResult.eliminar = (bool)auxvalPermisosUsr[0]["UsuariosPermisos.Eliminar"];
          return particularResult;
        }
        catch (Exception ex)
        {
          throw ex;
        }
      }

      public int GetNumeroUsuarios()
      {
        return Lg.rc.Tables["Usuarios"].RowsCount;
      }

      public bool ValidarUsuario(string nombre)
      {
        if (Lg.rc.Tables["Usuarios"].Exists("Nombre", nombre) == true)
        {
          return true;
        }
        else
        {
          return false;
        }
      }

      public bool ValidarUsuarioYContraseña(string nombreUsuario, string contraseña)
      {
        DataRow drUser = Lg.rc.Tables["Usuarios"].Find("Nombre", nombreUsuario);

        if (drUser != null)
        {
          // A NULL password matches only an empty input; otherwise the stored text must equal the
          // input exactly, so a stored abc accepts abc but not ABC.
          if (drUser["Contraseña"] == DBNull.Value && contraseña == "")
          {
            return true;
          }

          if (drUser["Contraseña"].ToString() == contraseña)
          {
            return true;
          }
        }

        return false;
      }

      public IDNombre GetUsuarioByNombre(string nombre)
      {
        DataRow drMatch = Lg.rc.Tables["Usuarios"].Find("Nombre", nombre);
        if (drMatch != null)
        {
          IDNombre drResult = new IDNombre();
          drResult.Id = int.Parse(drMatch["ID"].ToString());
          drResult.Nombre = drMatch["Nombre"].ToString();
          return drResult;
        }
        else
        {
          return null;
        }
      }

      /// <summary>
      /// Switching user clears the cached permissions, so the next GetPermisosUsuarios reloads them
      /// for the new ID. An unknown name throws and leaves the current user unchanged.
      /// </summary>
      public void SetUsuarioEnUso(string nombre)
      {
        IDNombre drMatch = GetUsuarioByNombre(nombre);

        if (drMatch != null)
        {
          this.ID = drMatch.Id;
          this.Nombre = drMatch.Nombre;
          tblPermisos = null;
        }
        else
        {
          throw new Exception("Usr err.");
        }
      }

      /// <summary>
      /// Makes the user returned by GetFirstUsuarioAdministrador current; it throws if no matching
      /// user row is found.
      /// </summary>
      public void SetUsuarioEnUso_UnicoUsuarioAdministrador()
      {
        IDNombre drMatch = GetUsuarioByID(GetFirstUsuarioAdministrador());

        if (drMatch != null)
        {
          this.ID = drMatch.Id;
          this.Nombre = drMatch.Nombre;
          tblPermisos = null;
        }
        else
        {
          throw new Exception("Usr err.");
        }
      }

      private IDNombre GetUsuarioByID(int id)
      {
        DataRow drMatch = Lg.rc.Tables["Usuarios"].Find("ID", id);
        if (drMatch != null)
        {
          IDNombre drResult = new IDNombre();
          drResult.Id = int.Parse(drMatch["ID"].ToString());
          drResult.Nombre = drMatch["Nombre"].ToString();
          return drResult;
        }
        else
        {
          return null;
        }
      }

      public int GetFirstUsuarioAdministrador()
      {
        // Any user row leads to a return in one branch or the other, so the exception below is
        // reached only when Usuarios has no rows.
        foreach (DataRow drUsuariosTabla in Lg.rc.ExecuteDataTable("SELECT * FROM Usuarios").Rows)
        {
          int idUsuario = int.Parse(drUsuariosTabla["ID"].ToString());

          DataTable aux = Lg.rc.ExecuteDataTable("SELECT * FROM UsuariosPermisos WHERE IDUsuario = " + idUsuario.ToString());

          if (aux.Rows.Count == 0)
          {
            return idUsuario; //En esta tabla no hay ningún valor para este usuario, por lo que es administrador
          }
          else
          {
            foreach (DataRow drPermisosUsuario in aux.Rows)
            {
              bool todosLosPermisos = bool.Parse(drPermisosUsuario["Ver"].ToString())
                && bool.Parse(drPermisosUsuario["Nuevo"].ToString())
                && bool.Parse(drPermisosUsuario["Modificar"].ToString())
                && bool.Parse(drPermisosUsuario["Eliminar"].ToString());
            }

            return idUsuario;
          }
        }

        throw new Exception("No hay usuario supervisor.");
      }

      public void InsertUsuario(string newUser)
      {
        Lg.rc.ExecuteNonQuery("INSERT INTO Usuarios (Nombre) VALUES ('" + (newUser ?? "").Replace("'", "''") + "')");
      }

      /// <summary>
      /// Returns null for an empty or already used name, or for an IDRegion or IDTipo not found in
      /// its table. Otherwise it inserts the user and returns the new ID.
      /// </summary>
      public object InsertUsuarios(string Nombre, object IDRegion, object Direccion, object Telefonos, object Emails, object Contraseña, object IDTipo, object Notas, object IDPeriodoLaboral)
      {
        if (Lg.rc.Tables["Usuarios"].Exists("Nombre", Nombre) == true)
          return null;
        if (Nombre == null || Nombre.ToString() == "")
          return null;

        if (IDRegion != null && !Lg.rc.Tables["ListaRegiones"].Exists("ID", IDRegion))
          return null;
        if (IDTipo != null && !Lg.rc.Tables["UsuariosTipos"].Exists("ID", IDTipo))
          return null;

        // Nombre was checked for null just above, so Replace is safe here; text fields are built
        // by rc.GetSQLString and the ID fields are written as they are.
        string auxvalNombre = "'" + Nombre.Replace("'", "''") + "'";

        string auxvalIDRegion;
        if (IDRegion == null || IDRegion.ToString() == "")
          auxvalIDRegion = "NULL";
        else
          auxvalIDRegion = IDRegion.ToString();

        string auxvalDireccion;
        if (Direccion == null || Direccion.ToString() == "")
          auxvalDireccion = "NULL";
        else
          auxvalDireccion = Lg.rc.GetSQLString(Direccion.ToString());

        string auxvalTelefonos;
        if (Telefonos == null || Telefonos.ToString() == "")
          auxvalTelefonos = "NULL";
        else
          auxvalTelefonos = Lg.rc.GetSQLString(Telefonos.ToString());

        string auxvalEmails;
        if (Emails == null || Emails.ToString() == "")
          auxvalEmails = "NULL";
        else
          auxvalEmails = Lg.rc.GetSQLString(Emails.ToString());

        string auxvalContraseña;
        if (Contraseña == null || Contraseña.ToString() == "")
          auxvalContraseña = "NULL";
        else
          auxvalContraseña = Lg.rc.GetSQLString(Contraseña.ToString());

        string auxvalIDTipo;
        if (IDTipo == null || IDTipo.ToString() == "")
          auxvalIDTipo = "NULL";
        else
          auxvalIDTipo = IDTipo.ToString();

        string auxvalNotas;
        if (Notas == null || Notas.ToString() == "")
          auxvalNotas = "NULL";
        else
          auxvalNotas = Lg.rc.GetSQLString(Notas.ToString());

        string auxvalIDPeriodoLaboral;
        if (IDPeriodoLaboral == null || IDPeriodoLaboral.ToString() == "")
          auxvalIDPeriodoLaboral = "NULL";
        else
          auxvalIDPeriodoLaboral = IDPeriodoLaboral.ToString();

        Lg.rc.ExecuteNonQuery("INSERT INTO " 
            + "Usuarios (" 
            + "Nombre, " 
            + "IDRegion, " 
            + "Direccion, " 
            + "Telefonos, " 
            + "Emails, " 
            + "Contraseña, " 
            + "IDTipo, " 
            + "Notas, " 
            + "IDPeriodoLaboral" 
            + ") VALUES (" + auxvalNombre + ", "+ auxvalIDRegion + ", " + auxvalDireccion + ", " + auxvalTelefonos + ", " + auxvalEmails + ", " + auxvalContraseña + ", " + auxvalIDTipo + ", " + auxvalNotas + ", " + auxvalIDPeriodoLaboral + ")");

        return Lg.rc.Tables["Usuarios"].GetLastIdentity();
      }
      
      /// <summary>
      /// A supervisor is a user with no UsuariosPermisos rows; this counts those users.
      /// </summary>
      public int GetNumeroUsuariosSupervisor()
      {
        string sqlSelectCountUsuariosSupervisor = "SELECT COUNT(Usuarios.ID) FROM Usuarios WHERE (SELECT COUNT(UsuariosPermisos.ID) FROM UsuariosPermisos WHERE UsuariosPermisos.IDUsuario = Usuarios.ID) = 0";
        return int.Parse(Lg.rc.ExecuteScalar(sqlSelectCountUsuariosSupervisor).ToString());
      }

      /// <summary>
      /// Matches the rule in GetNumeroUsuariosSupervisor: any permission row means the user is not
      /// a supervisor.
      /// </summary>
      public bool EsUsuarioSupervisor(int idUsuario)
      {
        string sqlSelectEsSupervisor = "SELECT COUNT(UsuariosPermisos.ID) FROM UsuariosPermisos WHERE UsuariosPermisos.IDUsuario = " + idUsuario;
        if (int.Parse(Lg.rc.ExecuteScalar(sqlSelectEsSupervisor).ToString()) > 0)
        {
          return false;
        }
        else
        {
          return true;
        }
      }

      /// <summary>
      /// Replaces all of the user's permission rows with two rows. Every other module then has no
      /// row, so GetPermisosUsuarios gives it full rights.
      /// </summary>
      public void SetUsuarioComun(int idUsuario, int codigoModuloConfiguracion, int codigoModuloCajaDiaria)
      {
        Lg.rc.ExecuteNonQuery("DELETE * FROM UsuariosPermisos WHERE IDUsuario = " + idUsuario);

        Lg.rc.ExecuteNonQuery("INSERT INTO UsuariosPermisos (IDUsuario, IDModulo, Ver) VALUES (" + idUsuario + ", " + codigoModuloConfiguracion + ", 0)");

        Lg.rc.ExecuteNonQuery("INSERT INTO UsuariosPermisos (IDUsuario, IDModulo, Ver, Nuevo, Modificar, Eliminar) VALUES (" + idUsuario + ", " + codigoModuloCajaDiaria + ", -1, -1, 0, 0)");
      }

      /// <summary>
      /// Removing all permission rows is what makes a user a supervisor under the rules above.
      /// </summary>
      public void SetUsuarioSupervisor(int idUsuario)
      {
        Lg.rc.ExecuteNonQuery("DELETE * FROM UsuariosPermisos WHERE IDUsuario = " + idUsuario);
      }
    }

    public partial class ClinicaClass
    {
      /// <summary>
      /// Classifies by substring anywhere after the first character, not only at the end: clip.mpg
      /// gives video and foto.jpg.bak gives imagen. Image extensions are tested first, and a path
      /// that does not exist is always file.
      /// </summary>
      public RecursosTypes GetTipoRecurso(string path)
      {
        if (System.IO.File.Exists(path))
        {
          if (path.IndexOf(".bmp", StringComparison.InvariantCultureIgnoreCase) > 0 || path.IndexOf(".jpg", StringComparison.InvariantCultureIgnoreCase) > 0 || path.IndexOf(".jpeg", StringComparison.InvariantCultureIgnoreCase) > 0 || path.IndexOf(".png", StringComparison.InvariantCultureIgnoreCase) > 0 || path.IndexOf(".gif", StringComparison.InvariantCultureIgnoreCase) > 0)
          {
            return RecursosTypes.imagen;
          }

          if (path.IndexOf(".mpeg", StringComparison.InvariantCultureIgnoreCase) > 0 || path.IndexOf(".mpg", StringComparison.InvariantCultureIgnoreCase) > 0 || path.IndexOf(".avi", StringComparison.InvariantCultureIgnoreCase) > 0 || path.IndexOf(".wmv", StringComparison.InvariantCultureIgnoreCase) > 0)
          {
            return RecursosTypes.video;
          }

          if (path.IndexOf(".mp3", StringComparison.InvariantCultureIgnoreCase) > 0 || path.IndexOf(".wav", StringComparison.InvariantCultureIgnoreCase) > 0 || path.IndexOf(".wma", StringComparison.InvariantCultureIgnoreCase) > 0)
          {
            return RecursosTypes.sonido;
          }
        }

        return RecursosTypes.file;
      }

      /// <summary>
      /// Returns null when the ID is unknown or nothing was deleted, and pkValue when the row was
      /// removed.
      /// </summary>
      public object DeleteSuministro(object pkValue)
      {
        if (!Lg.rc.Tables["Suministro"].ExistsID(pkValue))
          return null;

        if (Lg.rc.ExecuteNonQuery("DELETE FROM Suministro WHERE Suministro.ID = " + pkValue.ToString()) > 0)
        {
          return pkValue;
        }
        else
        {
          return null;
        }
      }

      /// <summary>
      /// Whole days the product's CantidadU lasts at consumoDia per day, truncated: 10 units at 3
      /// per day gives 3. A missing product or empty CantidadU gives 0. A consumoDia of 0 gives a
      /// non-finite quotient, whose conversion to int C# does not specify.
      /// </summary>
      public int GetDiasConsumo(int idProducto, float consumoDia)
      {
        DataRow p = Lg.rc.Tables["Productos"].Find(idProducto);
        if (p == null)
          return 0;
        if (p["CantidadU"].ToString() == "")
          return 0;

        return (int)(float.Parse(p["CantidadU"].ToString()) / consumoDia);
      }

      /// <summary>
      /// Null inputs are stored as empty strings, and quotes are doubled for the SQL literals.
      /// Returns the new SuministroPlan ID.
      /// </summary>
      public object InsertSuministroPlan(string Nombre, string Plan)
      {
        string auxvalNombre = "'" + (Nombre ?? "").Replace("'", "''") + "'";
        string auxvalPlan = "'" + (Plan ?? "").Replace("'", "''") + "'";

        Lg.rc.ExecuteNonQuery("INSERT INTO SuministroPlan (Nombre, PlanStr) VALUES (" + auxvalNombre + ", " + auxvalPlan + ")");

        return Lg.rc.Tables["SuministroPlan"].GetLastIdentity();
      }
    }
  }
}
