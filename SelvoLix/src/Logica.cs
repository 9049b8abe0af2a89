/*
 * Starts the application logic and holds the data access shared by the pet and client helpers. The
 * single Logica instance is created on first access to Lg, which runs Open: it opens the
 * RuntimeConnection, initializes the global logic, performs first-run setup and version checks,
 * asks a web service for the subscription state and posts notices on the day board.
 * Open_Inicio_Extendido later runs the once-a-day start tasks on a background thread and starts a
 * timer that repeats them when the date changes. PropietariosClass uses the shared rc connection
 * to manage boarding stays, the kennel grid, pet status notices and client lookups.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Management;
using Once.LogicaGlobal;
using Once.Data;
using Once.Data.RuntimeControls;
using System.Drawing;
using System.Data;
using Once.Lib;
using System.Net;
using System.IO;
using System.Data.OleDb;
using System.Web;
using System.Runtime.Serialization.Json;
using System.Net.Mail;
using System.Security.Cryptography;
using System.ComponentModel.Design;


namespace SelvoLix
{
    partial class Logica
    {
        /// <summary>
        /// Holds the only instance. Lg creates it on first access and never replaces it.
        /// </summary>
        private static Logica lg;
        /// <summary>
        /// Ticks every 3000 ms once DoFuncionesDeInicio enables it. Being a System.Timers.Timer,
        /// its Elapsed handler runs on a thread-pool thread, not on the UI thread.
        /// </summary>
        private System.Timers.Timer timerGeneral = new System.Timers.Timer(3000);

        /// <summary>
        /// Connection opened in Open. Every query in this file, including those in
        /// PropietariosClass, goes through Lg.rc.
        /// </summary>
        internal RuntimeConnection rc;
        
        /// <summary>
        /// The feature groups are created as field initializers, before Open runs, so Open can
        /// already call Lg.Hoy and Lg.Update.
        /// </summary>
        internal Logica.PropietariosClass Propietarios = new Logica.PropietariosClass();
        internal Logica.ClinicaClass Clinica = new Logica.ClinicaClass();
        internal Logica.FinanzasClass Finanzas = new Logica.FinanzasClass();
        public Logica.AgendaClass Agenda = new AgendaClass();
        internal Logica.HoyClass Hoy = new Logica.HoyClass();
        internal Logica.UpdateClass Update = new Logica.UpdateClass();
        internal Logica.ListadosClass Listados = new Logica.ListadosClass();

        internal frmPrincipal refFrmPrincipal;

        /// <summary>
        /// Open pidió terminar (Application.Exit): la base es de una versión más nueva, el reloj se atrasó y no se confirmó,
        /// o no hay conexión con la base. Main no abre entonces la ventana principal.
        /// </summary>
        internal bool inicioCancelado;

        internal object idSincroPropietariosClinica;

        public event LogicaGlobal.FuncionSinArgumentos_ReturnVoid CreacionTareasInicioIniciando;
        public event LogicaGlobal.FuncionSinArgumentos_ReturnVoid CreacionTareasInicioFinalizada;
        public event LogicaGlobal.FuncionSinArgumentos_ReturnVoid RealizacionTareasTermino;
        

        /// <summary>
        /// Private, so Lg is the only way to get an instance.
        /// </summary>
        private Logica()
        {

        }


        /// <summary>
        /// The instance is stored in lg before Open runs, so the calls to Lg made inside Open
        /// return this same object instead of recursing. If Open stops early through an exception
        /// or a cancelled start, the partly started instance is still kept and returned on later
        /// calls.
        /// </summary>
        internal static Logica Lg
        {
            get
            {
                if (lg == null)
                {
                    lg = new Logica();
                    lg.Open();
                    
                }

                return lg;
            }
        }

        /// <summary>
        /// When the last start recorded in config falls on an earlier day than today, the daily
        /// start tasks run again. The timer is disabled while they run, so further 3-second ticks
        /// cannot start them a second time, and it is re-enabled afterwards.
        /// </summary>
        void TimerGeneral_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (Once.Config.Config.Cfg.FechaHoraUltimoInicio.Date < DateTime.Now.Date)
            {
                timerGeneral.Enabled = false;
                Logica.Lg.Hoy.TareasDeInicio_UnaSolaVezDiaria();
            
                timerGeneral.Enabled = true;
            }

        }

        /// <summary>
        /// EstadoSuscripcion sets this from the server's end date. Open appends it to the 20-day
        /// warning text, so that warning only has a meaningful date after a successful lookup.
        /// </summary>
        private DateTime fechaHoraHastaSuscripcion;
        public DateTime FechaHoraHastaSuscripcion
        {
            get { return fechaHoraHastaSuscripcion; }
            set { fechaHoraHastaSuscripcion = value; }
        }


        internal void Iniciar()
        {

        }
        
        /// <summary>
        /// Runs the whole startup in this order: connection and global init, first-run setup on an
        /// empty database, versioning and update check, then two checks that can end the program,
        /// then the subscription state, then reporting the last connection. A database error
        /// cancels the start. Any other exception only shows its message.
        /// </summary>
        void Open()
        {

            try
            {
                string cadena = Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.GetCadenaDeConexion();

                rc = new RuntimeConnection(cadena, Once.LogicaGlobal.TipoAplicacion.SelvoLix.ToString());
               
                Once.LogicaGlobal.LogicaGlobal.Lg.InitLogicaGlobal(rc, Once.LogicaGlobal.TipoAplicacion.SelvoLix);
             
                // An empty table set means a new database. First-run setup builds it, then the day
                // board and visual settings are initialized before the version handling that every
                // start goes through.
                if (Lg.rc.Tables.Count == 0)
                {
                    Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.PrimerInicio(cadena, new Datos(), 760);
                    
                    Lg.Hoy.PrimerInicio();
                    Lg.Hoy.SetConfiguracionVisual();
                }

                Lg.Update.Versionado();
                Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.CheckActualizacion();
                
                // Each check that ends startup sets inicioCancelado before Application.Exit, so
                // Main can tell it apart from a normal start. DoEvents first processes pending
                // window messages, and return skips all subscription work.
                if (Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.CheckVersionEjecutableyBasesDiferentes())
                {
                    Application.DoEvents();
                    inicioCancelado = true;
                    Application.Exit();
                    return;
                }

                if (Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.CheckAtrasoRelojPC())
                {
                    Application.DoEvents();
                    inicioCancelado = true;
                    Application.Exit();
                    return;
                }

                // Reset first, so each branch below starts from "not expired" and only sets true
                // where it decides so.
                Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.SuscripcionVencida = false;

                // A blocking call that can take up to the 10-second request timeout, on whichever
                // thread first touches Lg.
                RespuestaEsSuscripcionVencida respuestaSuscripcionVencida = EstadoSuscripcion(Once.Config.Config.Cfg.IDSelvoLix);

                // Mapping of the outcome: Vencida, or NoExiste/EnPrueba with more than 50 clients
                // and pets combined, marks the subscription expired and posts the expiry notice
                // with the instance ID in its link. PorVencerEn20Dias posts a warning.
                // NoSePuedeConectar and NoVencida leave it not expired.
                if (respuestaSuscripcionVencida == RespuestaEsSuscripcionVencida.Vencida)
                {
                    Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.SuscripcionVencida = true;
                    Once.LogicaGlobal.LogicaGlobal.Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.SuscripcionVencida,
                            null, SelvoLix.Properties.Resources.Hoy_SuscripcionVencida, DateTime.Now, "http://www.vendor.example/selvolix/index.php?IDSelvoLix=" + Once.Config.Config.Cfg.IDSelvoLix + "#pricing",
                            SelvoLix.Properties.Resources.Hoy_DrDegrado, null, null, null, null), false);
                }
                else
                {
                    // Trial or unknown installations count as expired once the data passes the
                    // limit. For example, 40 clients plus 11 pets gives 51, which is more than 50.
                    // Exactly 50 does not.
                    if ((respuestaSuscripcionVencida == RespuestaEsSuscripcionVencida.NoExiste ||
                        (respuestaSuscripcionVencida == RespuestaEsSuscripcionVencida.EnPrueba)) &&
                        HayMasDe50Clientes_Mascotas())
                    {
                        Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.SuscripcionVencida = true;
                        Once.LogicaGlobal.LogicaGlobal.Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.SuscripcionVencida,
                            null, SelvoLix.Properties.Resources.Hoy_SuscripcionVencida, DateTime.Now, "http://www.vendor.example/selvolix/index.php?IDSelvoLix=" + Once.Config.Config.Cfg.IDSelvoLix + "#pricing",
                            SelvoLix.Properties.Resources.Hoy_DrDegrado, null, null, null, null), false);
                    }
                    else
                    {
                        // A failed lookup does not block use. The stored tolerance is then left
                        // untouched by the reset further down.
                        if (respuestaSuscripcionVencida == RespuestaEsSuscripcionVencida.NoSePuedeConectar)
                        {
                            Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.SuscripcionVencida = false;

                        }
                        else
                        {
                            if (respuestaSuscripcionVencida == RespuestaEsSuscripcionVencida.NoVencida)
                            {
                                Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.SuscripcionVencida = false;
                            }
                            else
                            {
                                if (respuestaSuscripcionVencida == RespuestaEsSuscripcionVencida.PorVencerEn20Dias)
                                {
                                    Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.SuscripcionVencida = false;
                                    // The text is the resource message followed by the end date
                                    // from EstadoSuscripcion, in short date format.
                                    Once.LogicaGlobal.LogicaGlobal.Lg.Hoy.InsertPizarraHoy(new LogicaGlobal.HoyClass.Datos_Pizarra(LogicaGlobal.HoyClass.TiposAvisosPizarra.SuscripcionPorVencerEn20Dias,
                                        null, SelvoLix.Properties.Resources.Hoy_SuscripcionPorVencerEn20Dias + Lg.FechaHoraHastaSuscripcion.ToShortDateString(), DateTime.Now, "http://www.vendor.example/selvolix/index.php?IDSelvoLix=" + Once.Config.Config.Cfg.IDSelvoLix + "#pricing",
                                            SelvoLix.Properties.Resources.Hoy_DrDegrado, null, null, null, null), false);
                                }
                            }
                        }
                    }

                    
                }

                // La suscripción local (fecha y accesos de la prueba o del plan activado) se revisa al iniciar: frmSuscripcion se
                // abre si venció, está por vencer o aún no se activó. Lo que la consulta en línea dio por vencido sigue vencido.
                bool vencidaEnLinea = Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.SuscripcionVencida;
                // CheckSuscripcionEnInicio may set or clear SuscripcionVencida. Restoring the
                // saved value means that an online Vencida followed by a local check that clears
                // the flag still ends as true. An online NoVencida leaves whatever the local check
                // decided.
                Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.CheckSuscripcionEnInicio();
                if (vencidaEnLinea)
                    Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.SuscripcionVencida = true;

                // Whenever the server answered (any result but NoSePuedeConectar), the stored
                // tolerance goes back to zero. Save is skipped when it is already zero.
                if (respuestaSuscripcionVencida != RespuestaEsSuscripcionVencida.NoSePuedeConectar && Once.Config.Config.Cfg.ToleranciaConexionAInternetParaDeterminarSuscripcion != 0)
                {
                    Once.Config.Config.Cfg.ToleranciaConexionAInternetParaDeterminarSuscripcion = 0;
                    Once.Config.Config.Cfg.Save();

                }

                // Reports the last connection to one of two endpoints, trial or paid, chosen by
                // the same NoExiste/EnPrueba test as above. The response task is not awaited, and
                // any exception is swallowed, so this step never stops startup.
                try
                {
                    if (respuestaSuscripcionVencida == RespuestaEsSuscripcionVencida.NoExiste ||
                        (respuestaSuscripcionVencida == RespuestaEsSuscripcionVencida.EnPrueba))
                    {
                        HttpWebRequest myWebRequest = (HttpWebRequest)WebRequest.Create("http://www.vendor.example/selvolix/putSelvoLixEnPruebaUltimaConexion.php?IDSelvoLix=" + Once.Config.Config.Cfg.IDSelvoLix);
                        myWebRequest.GetResponseAsync();
                    }
                    else
                    {
                        HttpWebRequest myWebRequest = (HttpWebRequest)WebRequest.Create("http://www.vendor.example/selvolix/putPagoSelvoLixUltimaConexion.php?IDSelvoLix=" + Once.Config.Config.Cfg.IDSelvoLix);
                        myWebRequest.GetResponseAsync();
                    }
                    
                }
                catch
                {
                }

            }

            catch (System.Data.Common.DbException)
            {
                // A database error anywhere in Open is shown as "no connection to the server": the
                // user is told, inicioCancelado is set and the application is asked to exit.
                DisplayMessages.Informacion(SelvoLix.Properties.Resources.Inicio_NoHayConexionAlServidor);
                inicioCancelado = true;
                Application.Exit();
            }
            catch (Exception error)
            {
                // Other errors only show their message. inicioCancelado stays false, so startup
                // goes on with whatever Open had completed.
                DisplayMessages.Informacion(error.Message);
            }
        }

        /// <summary>
        /// Asks the web service for this instance's subscription and classifies the answer. As a
        /// side effect it sets FechaHoraHastaSuscripcion when an end date is present. Any failure
        /// to reach the server, read the JSON or parse a date yields NoSePuedeConectar.
        /// </summary>
        RespuestaEsSuscripcionVencida EstadoSuscripcion(string idSelvoLix)
        {
            try
            {
                // This sets TLS 1.2 on ServicePointManager for the whole process, not just for
                // this request.
                ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;
                HttpWebRequest myWebRequest = (HttpWebRequest)WebRequest.Create("https://www.vendor.example/selvolix/getEstadoSuscripcion.php?IDSelvoLix=" + idSelvoLix);
                // 10000 ms, so a silent server delays startup by at most about 10 seconds here.
                myWebRequest.Timeout = 10000;
                // GetResponse throws a WebException for error status codes and timeouts. The outer
                // catch turns those into NoSePuedeConectar as well.
                using (HttpWebResponse response = (HttpWebResponse)myWebRequest.GetResponse())
                {
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        return RespuestaEsSuscripcionVencida.NoSePuedeConectar;
                    }
                    else
                    {
                        DataContractJsonSerializer ser = new DataContractJsonSerializer(typeof(RESTSelvoLixResponse.Response));
                        RESTSelvoLixResponse.Response obj = (RESTSelvoLixResponse.Response)ser.ReadObject(response.GetResponseStream());
                        // Decision order: a missing record gives NoExiste. With an end date, the
                        // result is Vencida or PorVencerEn20Dias or else NoVencida. Without one, a
                        // zero Monto gives EnPrueba and any other amount gives NoVencida.
                        if (obj.Existe)
                        {
                            if (Common.IsDate(obj.FechaFin))
                            {
                                // FechaFin arrives as yyyy-MM-dd while FechaHoy uses dd/MM/yyyy.
                                // Today's date comes from the server, so the local clock does not
                                // affect the result.
                                Lg.FechaHoraHastaSuscripcion = DateTime.ParseExact(obj.FechaFin, "yyyy-MM-dd", null);
                                DateTime fechaHoraHoy = System.DateTime.ParseExact(obj.FechaHoy, "dd/MM/yyyy", null);
                                // Expired only strictly after the end date; on the end day itself
                                // the subscription is still valid.
                                if(fechaHoraHoy.Date > Lg.FechaHoraHastaSuscripcion.Date)
                                {
                                    return RespuestaEsSuscripcionVencida.Vencida;
                                }
                                else
                                {
                                    // Esta por vencer en 20 dias
                                    if (obj.Monto == 60 && ((Lg.FechaHoraHastaSuscripcion - fechaHoraHoy.Date).Days + 1) <= 20)
                                    {
                                        // Applies only when Monto equals 60. The +1 counts the end
                                        // day: an end 19 days after today gives 19 + 1 = 20,
                                        // inside the window, while 20 days gives 21 and falls
                                        // through to NoVencida.
                                        return RespuestaEsSuscripcionVencida.PorVencerEn20Dias;
                                    }
                                }

                            }
                            else
                            {
                                // No tiene fecha de fin de suscripción => está en periodo de prueba
                                if (obj.Monto == 0)
                                {
                                    // With no end date and a nonzero Monto, control falls through
                                    // to NoVencida.
                                    return RespuestaEsSuscripcionVencida.EnPrueba;
                                }
                            }
                        }
                        else
                        {
                            return RespuestaEsSuscripcionVencida.NoExiste;
                        }
                        
                        // Reached for an existing subscription that is neither expired, nor close
                        // to ending at Monto 60, nor a zero-amount trial.
                        return RespuestaEsSuscripcionVencida.NoVencida;
                    }


                }
            }catch(Exception)
            {
                return RespuestaEsSuscripcionVencida.NoSePuedeConectar;
            }
        }

        /// <summary>
        /// Reads processorID from the first instance of WMI's Win32_Processor class. The break
        /// means machines with several processors still give a single ID. With no instances it
        /// returns an empty string.
        /// </summary>
        string GetSystemID()
        {
            string cpuInfo = string.Empty;
            ManagementClass mc = new ManagementClass("win32_processor");
            ManagementObjectCollection moc = mc.GetInstances();

            foreach (ManagementObject mo in moc)
            {
                cpuInfo = mo.Properties["processorID"].Value.ToString();
                break;
            }
            return cpuInfo;
        }

        void InsertCliente_Web(string nombre, string email, string idInstancia)
        {

        }


        /// <summary>
        /// The sum must exceed 50: 30 clients and 20 pets give false, while 30 and 21 give true.
        /// </summary>
        internal bool HayMasDe50Clientes_Mascotas()
        {
            if (Lg.rc.Tables["Clientes"].RowsCount + Lg.rc.Tables["Mascotas"].RowsCount > 50)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// BeginInvoke on the delegate queues DoFuncionesDeInicio on a thread-pool thread and
        /// returns at once. DoFuncionesDeInicioFin is the completion callback and does no work.
        /// </summary>
        internal void Open_Inicio_Extendido()
        {
            new LogicaGlobal.FuncionSinArgumentos_ReturnVoid(DoFuncionesDeInicio).BeginInvoke(new AsyncCallback(DoFuncionesDeInicioFin), null);
        }
        private void DoFuncionesDeInicio()
        {

            // Uses != rather than the timer's <, so at startup a recorded date later than today
            // also triggers the daily tasks.
            if (Once.Config.Config.Cfg.FechaHoraUltimoInicio.Date != DateTime.Now.Date)
            {
                Lg.Hoy.TareasDeInicio_UnaSolaVezDiaria();

            }
            
            // Alarms are initialized after the daily tasks, so they see whatever those tasks
            // produced.
            Once.LogicaGlobal.LogicaGlobal.Lg.Agenda.InicializarVectorAlarmas();
            
            // The timer starts only after the first daily check has finished, so its first tick
            // cannot overlap it.
            timerGeneral.Elapsed += new System.Timers.ElapsedEventHandler(TimerGeneral_Elapsed);
            timerGeneral.Enabled = true;
            
        }
        private void DoFuncionesDeInicioFin(object o)
        {
        }



        #region Propietarios

        /// <summary>
        /// Called after New: pre-fills the new client's communication checkboxes from the global
        /// defaults in config.
        /// </summary>
        internal void runtimePropietarios_PostAddButtonClick(RuntimeInsert sender)
        {
            ((CheckBox)sender.GetEntry("ClientesComunicacion.PlanificadasTarea")).Checked = Once.Config.Config.Cfg.ComunicacionGlobalClientes.PlanificadasTarea;
            ((CheckBox)sender.GetEntry("ClientesComunicacion.Email")).Checked = Once.Config.Config.Cfg.ComunicacionGlobalClientes.Email;

        }
        /// <summary>
        /// Runs before a client is saved. It looks for other clients sharing any of the typed
        /// phones and returns false as soon as the user answers No to one of them. Otherwise it
        /// stamps Clientes.FechaIngreso with the current time, on edits as well as additions, and
        /// returns true.
        /// </summary>
        internal bool runtimePropietarios_PreGuardarEvent(object sender,  RuntimeConnectionEventArgs e)
        {
            RuntimeInsert entryForm = (RuntimeInsert)sender;

            // Phones are comma-separated; each one is trimmed of its spaces.
            string[] telefonos = Array.ConvertAll(entryForm.GetEntry("Clientes.Telefonos").Text.Split(','), t => t.Trim(' '));

            string consulta = "";

            // While adding, SelectedID still holds the owner shown before New, so only an edit excludes it.
            object idCliente = entryForm.State == RuntimeInsertStates.Update ? entryForm.SelectedID : null;

            foreach ( string t in telefonos )
            {
                // Empty pieces, from an empty field or from consecutive commas, are skipped.
                if (t != "")
                {
                    if (idCliente != null)
                    {
                        // Uses a substring LIKE, so "123" also matches a client with "41234". When
                        // editing, the client itself is excluded by ID; when adding, all clients
                        // are checked.
                        consulta = "SELECT Nombre FROM Clientes WHERE Telefonos LIKE '%" + t.Replace("'", "''") + "%' AND ID <> " + idCliente.ToString();
                    }
                    else
                    {
                        consulta = "SELECT Nombre FROM Clientes WHERE Telefonos LIKE '%" + t.Replace("'", "''") + "%'";
                    }
                    // ExecuteScalar yields the first matching client's name. There is one question
                    // per duplicated phone, and the first No ends the check. Apostrophes in a
                    // phone are doubled so they stay inside the SQL literal.
                    object nombreClienteConTelefono = Lg.rc.ExecuteScalar(consulta);
                    if (nombreClienteConTelefono != null)
                    {
                        if (DisplayMessages.Pregunta(SelvoLix.Properties.Resources.Propietarios_YaExisteClientePorTelefono + " " + t + ": " + nombreClienteConTelefono.ToString() + ". " + SelvoLix.Properties.Resources.Propietarios_YaExisteClientePorTelefono2) == DialogResult.No)
                        {

                            return false;
                        }
                    }
                }
            }

        
            // Set only after every phone check has passed.
            entryForm.SetValue("Clientes.FechaIngreso", System.DateTime.Now);

            return true;

        }
        
        #endregion



        internal partial class PropietariosClass
        {
            /// <summary>
            /// Returns null without writing when IDTipo is not a row of MascotasHospedajeTipos.
            /// Otherwise every existing stay or reservation of the pet is deleted first, so the new
            /// row replaces them. The identity of the inserted row is returned.
            /// </summary>
            public object InsertMascotasHospedaje(int IDMascota, DateTime FechaInicio, DateTime FechaFin, TiposHospedaje IDTipo, int Canil)
            {
                if (Logica.Lg.rc.Tables["MascotasHospedajeTipos"].ExistsID((int)IDTipo) == false)
                {
                    return null;
                }

                string sqlValue1 = IDMascota.ToString();
                string sqlValue2 = Logica.Lg.rc.GetSQLString(FechaInicio, true);
                string sqlValue3 = Logica.Lg.rc.GetSQLString(FechaFin, true);
                string sqlValue4 = ((int)IDTipo).ToString();
                string sqlValue5 = Canil.ToString();

                DarAltaMascotaHospedada(IDMascota);

                Logica.Lg.rc.ExecuteNonQuery("INSERT INTO MascotasHospedaje (IDMascota, FechaInicio, FechaFin, IDTipo, Canil) VALUES (" + sqlValue1 + ", " + sqlValue2 + ", " + sqlValue3 + ", " + sqlValue4 + ", " + sqlValue5 + ")");

                return Logica.Lg.rc.Tables["MascotasHospedaje"].GetLastIdentity();
            }
            /// <summary>
            /// Rebuilds the kennel calendar: one row per kennel and 15 day columns starting at
            /// fechaInicial. Stays overlapping that range are loaded and their days colored by
            /// type. Rows and columns are recreated on each call, so earlier coloring never carries
            /// over.
            /// </summary>
            public void CargarGrillaHospedaje(DataGridView grd, DateTime fechaInicial)
            {
                // Hidden, with layout suspended, while columns and cells are rebuilt; it is made
                // visible again at the end.
                grd.Visible = false;

                grd.SuspendLayout();
                grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;

                DateTime fechaTemp = fechaInicial;

                grd.Rows.Clear();
                grd.Columns.Clear();

                grd.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.None;
                grd.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.None;
                grd.AllowUserToResizeColumns = false;
                grd.AllowUserToResizeRows = false;
                grd.BackgroundColor = System.Drawing.Color.White;
                grd.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Single;
                grd.GridColor = System.Drawing.Color.Gray;
                grd.RowHeadersVisible = false;
                grd.RowTemplate.Height = 33;
                grd.EditMode = DataGridViewEditMode.EditProgrammatically;
                grd.AllowUserToOrderColumns = false;


                // Column 0 holds the kennel number and column 1 its image, so date columns start
                // at index 2.
                DataGridViewTextBoxColumn col0 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                col0.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                col0.Width = 31;
                grd.Columns.Add(col0);

                DataGridViewImageColumn col1 = new DataGridViewImageColumn();
                col1.Width = 33;
                grd.Columns.Add(col1);




                // Each day column is grd.Width / 17 wide, e.g. 850 px gives 50 px. The seventeen
                // parts cover the 15 days plus the two fixed columns.
                for (int index = 1; index <= 15; index++)
                {
                    DataGridViewTextBoxColumn col2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
                    col2.HeaderText = fechaTemp.ToShortDateString();
                    col2.Width = grd.Width / 17;
                    fechaTemp = fechaTemp.AddDays(1);
                    grd.Columns.Add(col2);

                }


                // The kennel count comes from config. Row i shows kennel i + 1, each starting with
                // the "off" image.
                grd.RowCount = Once.Config.Config.Cfg.General.HospedajeCantidadCaniles;

                for (int i = 0; i < grd.RowCount; i++)
                {
                    grd[0, i].Value = i + 1;

                    grd[1, i].Value = SelvoLix.Properties.Resources.HospedajeCuchaApagada;


                }

              
                // The three UNION branches load the stays that start within the 15 days shown, end
                // on the first day or span it.
                DataTable hospedados = Logica.Lg.rc.ExecuteDataTable("SELECT * FROM MascotasHospedaje WHERE FechaInicio >= " + Logica.Lg.rc.GetSQLString(fechaInicial, true) + " AND FechaInicio <= " + Logica.Lg.rc.GetSQLString(fechaInicial.AddDays(14), true) +
                    " UNION SELECT * FROM MascotasHospedaje WHERE FechaFin >= " + Logica.Lg.rc.GetSQLString(fechaInicial, true) + " AND FechaFin <= " + Logica.Lg.rc.GetSQLString(fechaInicial, true) +
                    " UNION SELECT * FROM MascotasHospedaje WHERE FechaInicio < " + Logica.Lg.rc.GetSQLString(fechaInicial, true) + " AND FechaFin > " + Logica.Lg.rc.GetSQLString(fechaInicial, true) + " ORDER BY FechaInicio");

                // Reset, because the header loop above advanced fechaTemp past the range.
                fechaTemp = fechaInicial;

                // index 0 to 14 matches the 15 date columns. A day is colored when it lies between
                // a stay's start and end, both ends included.
                for (int index = 0; index <= 14; index++)
                {
                    if (index != 0)
                    {
                        fechaTemp = fechaTemp.AddDays(1);
                    }

                    foreach (DataRow m in hospedados.Rows)
                    {
                        DateTime fechaInicio = DateTime.Parse(m["FechaInicio"].ToString());
                        DateTime fechaFin = DateTime.Parse(m["FechaFin"].ToString());

                        if (fechaTemp >= fechaInicio && fechaTemp <= fechaFin)
                        {
                            // Canil is 1-based. For example, Canil 3 on the fifth day (index 4)
                            // colors cell [6, 2].
                            int col = index + 2;
                            int fila = int.Parse(m["Canil"].ToString()) - 1;

                            if (index == 0)
                            {
                                grd[1, fila].Value = SelvoLix.Properties.Resources.HospedajeCuchaApagada;
                            }

                            // A stay (Hospedaje) is painted solid blue and every other type light violet
                            // (192, 192, 255). The cast to int assumes the column comes back as
                            // Int32.
                            if ((int)m["IDTipo"] == (int)TiposHospedaje.Hospedaje)
                            {
                                grd[col, fila].Style.BackColor = System.Drawing.Color.Blue;
                            }
                            else
                            {
                                grd[col, fila].Style.BackColor = Color.FromArgb(192, 192, 255);

                            }

                        }

                    }

                }

                grd.Visible = true;
            }

            /// <summary>
            /// Any row of the pet with the Reserva type counts. A non-null scalar is taken as a
            /// match.
            /// </summary>
            internal bool EsMascotaConReservaHospedaje(int idMascota)
            {
                if (Logica.Lg.rc.ExecuteScalar("SELECT * FROM MascotasHospedaje WHERE IDMascota = " + idMascota.ToString() + " AND IDTipo = " + ((int)TiposHospedaje.Reserva).ToString()) != null)
                {
                    return true;
                }

                return false;

            }

            /// <summary>
            /// Same test as above, but for the Hospedaje type.
            /// </summary>
            internal bool EsMascotaHospedada(int idMascota)
            {
                if (Logica.Lg.rc.ExecuteScalar("SELECT * FROM MascotasHospedaje WHERE IDMascota = " + idMascota.ToString() + " AND IDTipo = " + ((int)TiposHospedaje.Hospedaje).ToString()) != null)
                {
                    return true;
                }

                return false;

            }

            /// <summary>
            /// Removes every row of the pet whatever its type, reservations included.
            /// InsertMascotasHospedaje relies on this to replace earlier stays.
            /// </summary>
            internal void DarAltaMascotaHospedada(int idMascota)
            {
                Logica.Lg.rc.ExecuteNonQuery("DELETE FROM MascotasHospedaje WHERE IDMascota = " + idMascota.ToString());
            }

            /// <summary>
            /// Returns the latest of three dates: the newest clinic record, the newest sale and the
            /// newest non-null supply date. DateTime.MinValue marks "none found", so a pet with no
            /// rows in any of the three gives null. For example, a clinic visit on day 10 and a
            /// sale on day 12 return the sale's date.
            /// </summary>
            internal object GetFechaUltimaVisitaMascota(int idMascota)
            {
                string sqlString = "SELECT TOP 1 * FROM MascotasClinica WHERE MascotasClinica.IDMascota = " + idMascota.ToString() + " ORDER BY MascotasClinica.Fecha DESC";
                DataTable dt = Lg.rc.ExecuteDataTable(sqlString);
                DateTime fecha = DateTime.MinValue;

                if (dt.Rows.Count > 0)
                {
                    // Dates go through ToString and DateTime.Parse, so both steps use the current
                    // culture.
                    fecha =DateTime.Parse( dt.Rows[0]["Fecha"].ToString());
                }

                sqlString = "SELECT TOP 1 * FROM Ventas WHERE Ventas.IDMascota = " + idMascota.ToString() + " ORDER BY Ventas.FechaHora DESC";
                dt = Lg.rc.ExecuteDataTable(sqlString);
                if (dt.Rows.Count > 0 && DateTime.Parse(dt.Rows[0]["FechaHora"].ToString()) > fecha)
                {
                    fecha = DateTime.Parse(dt.Rows[0]["FechaHora"].ToString());
                }
                

                sqlString = "SELECT TOP 1 * FROM Suministro WHERE Suministro.IDMascota = " + idMascota.ToString() + " AND Suministro.FechaSuministro IS NOT NULL ORDER BY Suministro.FechaSuministro DESC";
                dt = Lg.rc.ExecuteDataTable(sqlString);
                if (dt.Rows.Count > 0 && DateTime.Parse(dt.Rows[0]["FechaSuministro"].ToString()) > fecha)
                {
                    fecha = DateTime.Parse(dt.Rows[0]["FechaSuministro"].ToString());
                }



                if (fecha != DateTime.MinValue)
                {
                    return fecha;
                }

                return null;
            }



            /// <summary>
            /// Returns -1 when the pet ID is not found in Mascotas.
            /// </summary>
            internal int GetIDCliente(int idMascota)
            {
                object idCli = Lg.rc.Tables["Mascotas"].FindScalar(idMascota, "IDCliente");

                if (idCli == null)
                {
                    return -1;
                }

                return int.Parse(idCli.ToString());

            }

            /// <summary>
            /// Clears the grid and adds one row per notice, each as {kind, text, warning icon, next
            /// icon}. Undone agenda entries come first, then planned products, low food, last food,
            /// last visit, birthday and boarding. Only the agenda and planned-product rows carry
            /// icons.
            /// </summary>
            internal void FillGridAvisosEstadoMascota(DataGridView grd, int idMascota)
            {
                string aviso = "";
                EstadosMascotas estados = GetEstadosMascotas(idMascota);

                grd.Rows.Clear();

                foreach (Once.LogicaGlobal.LogicaGlobal.AgendaClass.TurnosTareasAgenda m in estados.TurnoTarea)
                {
                    aviso = Once.LogicaGlobal.LogicaGlobal.Lg.Propietarios.GetAvisoGrillaInfoTurnoTarea(m);
                    object[] row = new object[] { TiposAvisosMascotas.Turnos, aviso, SelvoLix.Properties.Resources.Warning, null };

                    grd.Rows.Add(row);
                }

                // Three non-Nada states map to suffixes: Pendientes, Vencidas, and any other state
                // takes the combined pending-and-overdue text.
                if (estados.ProductosPlanificados != Once.LogicaGlobal.LogicaGlobal.ClinicaClass.TiposEstadoSuministro.Nada)
                {
                    aviso = SelvoLix.Properties.Resources.Propietarios_SuministroPlanificado;

                    if (estados.ProductosPlanificados == Once.LogicaGlobal.LogicaGlobal.ClinicaClass.TiposEstadoSuministro.Pendientes)
                    {
                        aviso += SelvoLix.Properties.Resources.Propietarios_SuministroPlanificadoPendiente;
                    }
                    else
                    {
                        if (estados.ProductosPlanificados == Once.LogicaGlobal.LogicaGlobal.ClinicaClass.TiposEstadoSuministro.Vencidas)
                        {
                            aviso += SelvoLix.Properties.Resources.Propietarios_SuministroPlanificadoVencido;
                        }
                        else
                        {
                            aviso += SelvoLix.Properties.Resources.Propietarios_SuministroPlanificadoPendienteYVencido;
                        }
                    }

                    object[] row = new object[] { TiposAvisosMascotas.ProductosPlanificados, aviso, SelvoLix.Properties.Resources.Warning, SelvoLix.Properties.Resources.Next };


                    grd.Rows.Add(row);

                }

                // Low food means a level below 5. A null level adds no row.
                if (estados.NivelAlimento != null && int.Parse(estados.NivelAlimento.ToString()) < 5)
                {
                    aviso = "Nivel alimento bajo.";

                    object[] row = new object[] { TiposAvisosMascotas.NivelAlimento, aviso, null, null };


                    grd.Rows.Add(row);
                
                }

                if (estados.NombreUltimoAlimentoConsumido != null)
                {
                    aviso = "Alimento: " + estados.NombreUltimoAlimentoConsumido;

                    object[] row = new object[] { TiposAvisosMascotas.Alimento, aviso, null, null};


                    grd.Rows.Add(row);
                
                }



                if (estados.UltimaVisita != null)
                {
                    DateTime fecha = DateTime.Parse(estados.UltimaVisita.ToString());
                    aviso = "Última visita " + fecha.ToLongDateString() + ".";
                    object[] row = new object[] { TiposAvisosMascotas.UltimaVisita, aviso, null, null };


                    grd.Rows.Add(row);

                }

                if (estados.EsCumpleaños == true)
                {
                    aviso = "Hoy cumple años.";
                    object[] row = new object[] { TiposAvisosMascotas.Cumpleaños, aviso, null, null };

                    grd.Rows.Add(row);
                }

                if (estados.EstaHospedada == true)
                {
                    aviso = "Está hospedada.";
                    object[] row = new object[] { TiposAvisosMascotas.Hospedaje, aviso, null, null };

                    grd.Rows.Add(row);
                }




            }

            /// <summary>
            /// Builds the full state, which costs several queries, to answer a single yes/no. The
            /// answer is true when the food level is below 5, when any agenda entry is undone, or
            /// when planned products are in any state other than Nada. Birthday, last visit and
            /// boarding are not considered.
            /// </summary>
            internal bool EsMascotaWarning(int idMascota)
            {
                EstadosMascotas estados = GetEstadosMascotas(idMascota);

                if (((estados.NivelAlimento != null && int.Parse(estados.NivelAlimento.ToString()) < 5) ||
                    estados.TurnoTarea.Count > 0 || estados.ProductosPlanificados != Once.LogicaGlobal.LogicaGlobal.ClinicaClass.TiposEstadoSuministro.Nada))
                {
                    return true;
                }

                return false;

            }

            /// <summary>
            /// Gathers a pet's status from several sources: the birth date in Mascotas, the last
            /// activity date, the undone agenda entries, the boarding and food helpers, the
            /// planned-product state from the global clinic logic, and the last food from
            /// MascotasFlags.
            /// </summary>
            internal EstadosMascotas GetEstadosMascotas(int idMascota)
            {
                EstadosMascotas estados = new EstadosMascotas();

                object fechaNacimiento = Logica.Lg.rc.Tables["Mascotas"].FindScalar(idMascota, "Nacimiento");

                // The birthday is checked only when Nacimiento is not DBNull; otherwise
                // EsCumpleaños keeps its default.
                if (fechaNacimiento != DBNull.Value)
                {
                    estados.EsCumpleaños = Common.IsBirthDay(DateTime.Parse(fechaNacimiento.ToString()));

                }

                estados.UltimaVisita = GetFechaUltimaVisitaMascota(idMascota);
                estados.TurnoTarea = GetTurnosTareaMascotaNoRealizado(idMascota);
                estados.EstaHospedada = GetIsMascotaHospedada(idMascota);
                estados.NivelAlimento = GetNivelAlimento(idMascota);
                estados.ProductosPlanificados = Once.LogicaGlobal.LogicaGlobal.Lg.Clinica.GetEstadoProductosPlanificadosMascotas(idMascota);

                // MascotasFlags is looked up by pet ID. A missing row or an empty food ID leaves
                // both food fields at their defaults.
                DataRow mascotaFlags = Lg.rc.Tables["MascotasFlags"].Find(idMascota);
                if (mascotaFlags != null && mascotaFlags["IDUltimoAlimentoConsumido"] != DBNull.Value)
                {
                    estados.IDUltimoAlimentoConsumido = int.Parse(mascotaFlags["IDUltimoAlimentoConsumido"].ToString());
                    estados.NombreUltimoAlimentoConsumido = Lg.rc.Tables["Productos"].FindPk(estados.IDUltimoAlimentoConsumido).ToString();
                }

                return estados;
            }

            object GetNivelAlimento(int idMascota)
            {
                return null;
            }

            bool GetIsMascotaHospedada(int idMascota)
            {
                return false;
            }
            
            /// <summary>
            /// Lists undone agenda entries (Realizado = 0) for the pet, newest first, each
            /// converted by GetTurnoTareaFromAgendaRow.
            /// </summary>
            List<Once.LogicaGlobal.LogicaGlobal.AgendaClass.TurnosTareasAgenda> GetTurnosTareaMascotaNoRealizado(int idMascota)
            {
                List<Once.LogicaGlobal.LogicaGlobal.AgendaClass.TurnosTareasAgenda> retorno = new List<Once.LogicaGlobal.LogicaGlobal.AgendaClass.TurnosTareasAgenda>();

                DataTable dt = Lg.rc.ExecuteDataTable("SELECT * FROM Agenda WHERE IDMascota = " + idMascota.ToString() + " AND Realizado = 0 ORDER BY FechaHora DESC");

                foreach (DataRow agendaRow in dt.Rows)
                {
                    retorno.Add(GetTurnoTareaFromAgendaRow(agendaRow));
                }

                return retorno;
            }

            /// <summary>
            /// IDServicio is resolved to a name in Productos. Tipo and Descripcion stay at their
            /// defaults when their columns are DBNull.
            /// </summary>
            Once.LogicaGlobal.LogicaGlobal.AgendaClass.TurnosTareasAgenda GetTurnoTareaFromAgendaRow(DataRow agendaRow)
            {
                Once.LogicaGlobal.LogicaGlobal.AgendaClass.TurnosTareasAgenda retorno = new Once.LogicaGlobal.LogicaGlobal.AgendaClass.TurnosTareasAgenda();

                retorno.Fecha = DateTime.Parse(agendaRow["FechaHora"].ToString());
                retorno.NombreServicioProducto = Lg.rc.Tables["Productos"].FindScalar(agendaRow["IDServicio"], "Nombre").ToString();

                if (agendaRow["IDTipo"] != DBNull.Value)
                {
                    retorno.Tipo = Lg.rc.Tables["AgendaTipos"].FindScalar(agendaRow["IDTipo"], "Nombre").ToString();

                }

                if (agendaRow["Descripcion"] != DBNull.Value)
                {
                    retorno.Descripcion = agendaRow["Descripcion"].ToString();
                }


                return retorno;

            }



            /// <summary>
            /// Joins supply to pet to client and builds a Cliente from the first row, or returns
            /// null when the supply ID matches nothing. The qualified names Clientes.ID and
            /// Clientes.Nombre pick the client's columns where the joined tables share a column
            /// name. Email becomes an empty string when Emails is null.
            /// </summary>
            internal Once.LogicaGlobal.Cliente GetClienteByIDSuministro(int idSuministro)
            {
                string sql = "SELECT * FROM ((Suministro INNER JOIN Mascotas ON Suministro.IDMascota = Mascotas.ID) INNER JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) WHERE Suministro.ID = " + idSuministro.ToString();
                DataTable fila = Lg.rc.ExecuteDataTable(sql);

                if (fila.Rows.Count > 0)
                {
                    Once.LogicaGlobal.Cliente retorno = new Once.LogicaGlobal.Cliente();
                    retorno.Email = "";

                    if (fila.Rows[0]["Emails"] != DBNull.Value)
                    {
                        retorno.Email = fila.Rows[0]["Emails"].ToString();
                    }

                    retorno.Id = int.Parse(fila.Rows[0]["Clientes.ID"].ToString());
                    retorno.Nombre = fila.Rows[0]["Clientes.Nombre"].ToString();

                    return retorno;
                }

                return null;

            }

            /// <summary>
            /// Includes every pet linked to the client, whatever its state, and returns an empty
            /// list when there are none.
            /// </summary>
            internal List<int> GetIDMascotasByIDCliente(int idCliente)
            {
                List<int> retorno = new List<int>();

                string sql = "SELECT Mascotas.ID From Mascotas WHERE Mascotas.IDCliente = " + idCliente;
                DataTable tablaMascotas = Lg.rc.ExecuteDataTable(sql);

                foreach (DataRow mascota in tablaMascotas.Rows)
                {
                    retorno.Add(int.Parse(mascota["ID"].ToString()));

                }

                return retorno;
            }



            /// <summary>
            /// Marks one pet by ID with Deceso = -1. An unknown ID updates no row.
            /// </summary>
            internal void SetFlagDecesoMascotas(int idMascota)
            {
                string sql = "UPDATE Mascotas SET Deceso = -1 WHERE ID = " + idMascota;

                Lg.rc.ExecuteNonQuery(sql);
            }
        }


    }
}
