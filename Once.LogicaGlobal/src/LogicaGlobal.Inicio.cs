/*
 * Start-up checks: locating the shared database folder, first-run setup, subscription activation
 * and expiry, version and clock checks, and update checks. Most methods read and write the
 * Config.Cfg singleton and call Save, so its values carry state between runs. The network search
 * walks the WinNT provider's domains and their computers, probing each remote PC's public folder
 * for db.accdb, and otherwise asks the user for a path. Activation checks a number derived from a
 * stored random eight-digit pre-activation number.
 */
using System;
using System.Windows.Forms;
using Once.Data;
using System.DirectoryServices;
using Once.Lib;
using Once.Config;
using System.Net;
using Once.LogicaGlobal.Properties;

namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        public partial class InicioClass
        {
            /// <summary>
            /// Returns true only when a server folder was set, either found by the scan or typed by
            /// the user and checked for db.accdb.
            /// </summary>
            public bool SetCliente(TipoAplicacion tipoApp)
            {
                Cursor.Current = Cursors.WaitCursor;

                bool flagServidorNoEncontradoConNombreCarpetaSugerida = false;

                // The shared folder name depends on the application type and is appended to each
                // remote PC's public folder path.
                string carpetaCompartida = "\\SelvoLix_SharedDir\\";
                if (tipoApp == TipoAplicacion.DoctorGes)
                    carpetaCompartida = "\\DoctorVet_Ges_SharedDir\\";

                // El proveedor WinNT: que recorre las PCs de la red sólo existe en Windows: en otros sistemas se pide la ruta,
                // como cuando la carpeta no está en las PCs halladas.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    Cursor.Current = Cursors.Arrow;
                    return this.GetPathToServer();
                }

                // The root's children are domains or workgroups and their children are members;
                // the Schema entry and this machine are skipped.
                DirectoryEntry root = new DirectoryEntry("WinNT:");
                foreach (DirectoryEntry computers in root.Children)
                {
                    foreach (DirectoryEntry computer in computers.Children)
                    {
                        if (computer.Name != "Schema" && computer.Name != Environment.MachineName)
                        {
                            string path = Environment.GetEnvironmentVariable("PUBLIC") + "\\";

                            int pos = path.IndexOf("\\");
                            int length = path.Length - 1 - pos;
                            // Example: with PUBLIC set to C:\Users\Public, path is
                            // "C:\Users\Public\", pos is 2 and length is 16 - 1 - 2 = 13, giving
                            // "\Users\Public"; for a PC named PC1 the result is \\PC1\Users\Public
                            // plus the shared folder, so the drive letter is dropped and the share
                            // is reached through the remote PC's Users share.
                            path = "\\\\" + computer.Name + path.Substring(pos, length) + carpetaCompartida;

                            // A folder counts only if the database file exists in it; the first
                            // match is saved and ends the scan.
                            if (System.IO.File.Exists(path + "db.accdb"))
                            {
                                this.SetServerInfo(path);
                                Cursor.Current = Cursors.Arrow;
                                return true;
                            }
                        }
                    }
                }

                Cursor.Current = Cursors.Arrow;

                //muestra text box p/escribir el path.
                if (this.GetPathToServer())
                    flagServidorNoEncontradoConNombreCarpetaSugerida = true;

                //vuelve flagServidorNoEncontradoConNombreCarpetaSugerida, ya que si se encontró el server con ese nombre en alguna pc, pero luego
                //no se encontró en el textbox, genera problemas.
                return flagServidorNoEncontradoConNombreCarpetaSugerida;
            }

            /// <summary>
            /// Asks for a folder in an input box and accepts it only if db.accdb exists directly
            /// under it. The file name is appended with no separator, so the typed path must end
            /// with one. An empty answer or a missing file returns false and saves nothing.
            /// </summary>
            public bool GetPathToServer()
            {
                string resp = "";

                Once.Lib.Common.InputBox(Resources.GetPathToServerTitle, Resources.GetPathToServerPrompt, ref resp);

                if (resp != "" && System.IO.File.Exists(resp + "db.accdb"))
                {
                    this.SetServerInfo(resp);
                    return true;
                }
                else
                    return false;
            }

            /// <summary>
            /// Same scan as SetCliente, but it only reports whether another PC holds the database;
            /// nothing is saved and the user is never asked.
            /// </summary>
            public bool HayServerDefinido(TipoAplicacion tipoApp)
            {
                Cursor.Current = Cursors.WaitCursor;

                string carpetaCompartida = "\\SelvoLix_SharedDir\\";
                if (tipoApp == TipoAplicacion.DoctorGes)
                    carpetaCompartida = "\\DoctorVet_Ges_SharedDir\\";

                // Sin el proveedor WinNT: (sólo Windows) no hay PCs que recorrer: no se halla servidor.
                if (Environment.OSVersion.Platform != PlatformID.Win32NT)
                {
                    Cursor.Current = Cursors.Arrow;
                    return false;
                }

                DirectoryEntry root = new DirectoryEntry("WinNT:");
                foreach (DirectoryEntry computers in root.Children)
                {
                    foreach (DirectoryEntry computer in computers.Children)
                    {
                        if (computer.Name != "Schema" && computer.Name != Environment.MachineName)
                        {
                            string path = Environment.GetEnvironmentVariable("PUBLIC") + "\\";

                            int pos = path.IndexOf("\\");
                            int length = path.Length - 1 - pos;
                            path = "\\\\" + computer.Name + path.Substring(pos, length) + carpetaCompartida;

                            if (System.IO.File.Exists(path + "db.accdb"))
                            {
                                Cursor.Current = Cursors.Arrow;
                                return true;
                            }
                        }
                    }
                }

                Cursor.Current = Cursors.Arrow;
                return false;
            }

            public void PrimerInicio(string cadenaDeConexion, IDataSetInfo dbDataset, int startingVersion)
            {
                //Creamos las tablas físicas:
                dbDataset.Init();
                // Creates the physical tables from the dataset that Init has just prepared.
                LogicaGlobal.Lg.rc.CreateTables(dbDataset.GetDataSet());

                //Iniciamos la suscripción a "Mensual para probar":
                Once.Config.Config.Cfg.FechaHoraHastaSuscripcion = DateTime.Today.AddMonths(2);
                Once.Config.Config.Cfg.MaximoAccesosSuscripcion = 70;
                
                //asignamos versión al config.
                Once.Config.Config.Cfg.Version = startingVersion;

                Once.Config.Config.Cfg.Save();
            }

            /// <summary>
            /// Each Next(0, 10) gives a digit from 0 to 9, appended as text, so the result is
            /// always eight characters and may begin with zero.
            /// </summary>
            public string GenerarNumeroPreActivacion()
            {
                string resp = "";

                Random r = new Random(DateTime.Now.Millisecond);

                for (int i = 0; i < 8; i ++)
                {
                    resp += r.Next(0, 10).ToString();
                }

                return resp;
            }

            /// <summary>
            /// Rebuilds the expected activation number from the stored pre-activation number and
            /// the plan digit taken from the input's second character, then compares the two as
            /// strings. Non-numeric input, a stored number whose length is not 8, or a plan digit
            /// other than 9, 7, 5, 8 or 6 returns false.
            /// </summary>
            public bool EsNumeroDeActivacionCorrecto(string nActivacion)
            {
                if (!Common.IsNumeric(nActivacion))
                    return false;

                bool resp = false;

                string numPreActivacion = Once.Config.Config.Cfg.NumeroPreActivacion;
                string nActivacionCalculado = "";

                string numPlanElegido = nActivacion.Substring(1, 1);

                if ((numPreActivacion.Length == 8) && (numPlanElegido != ""))
                {
                    if ((numPlanElegido == "9") || (numPlanElegido == "7") || (numPlanElegido == "5") || (numPlanElegido == "8") || (numPlanElegido == "6"))
                    {
                        // Each piece comes from digits of the stored number; e.g. digits 3 and 4
                        // at positions 0 and 2 give (3 * 4) % 10 = 2 as the first character.
                        nActivacionCalculado = (((int.Parse(numPreActivacion.Substring(0, 1)) * int.Parse(numPreActivacion.Substring(2, 1))) % 10).ToString());

                        nActivacionCalculado +=  numPlanElegido;

                        // This sum can have one or two digits, as can the next piece, which shifts
                        // the positions that the later Substring calls read from the partial
                        // result.
                        nActivacionCalculado += (int.Parse(numPreActivacion.Substring(2, 1)) + int.Parse(numPreActivacion.Substring(3, 1)) + int.Parse(nActivacionCalculado.Substring(1, 1))).ToString();

                        nActivacionCalculado += ((int.Parse(numPreActivacion.Substring(3, 1)) * int.Parse(numPreActivacion.Substring(4, 1))) + 7).ToString();

                        nActivacionCalculado += ((int.Parse(numPreActivacion.Substring(4, 1)) * int.Parse(nActivacionCalculado.Substring(3, 1))) % 10).ToString();

                        // Integer division halves the product of the last two digits, rounding
                        // down, before 5 is added.
                        nActivacionCalculado += (int.Parse((int.Parse(numPreActivacion.Substring(6, 1)) * int.Parse(numPreActivacion.Substring(7, 1)) / 2).ToString()) + 5).ToString();

                        nActivacionCalculado += ((int.Parse(nActivacionCalculado.Substring(3, 1)) + int.Parse(nActivacionCalculado.Substring(4, 1)) + int.Parse(nActivacionCalculado.Substring(5, 1))) % 10).ToString();

                        nActivacionCalculado += (int.Parse(numPreActivacion.Substring(7, 1)) + 3).ToString();

                        if (nActivacionCalculado == nActivacion)
                            resp = true;
                    }
                }

                return resp;
            }

            /// <summary>
            /// Throws on a wrong number. Otherwise the plan digit sets the access limit and an end
            /// date counted from today, usage is reset, and a new pre-activation number replaces
            /// the stored one, which is kept as the previous. The next check is therefore made
            /// against the new number.
            /// </summary>
            public void Activar(string nActivacion)
            {
                if (!EsNumeroDeActivacionCorrecto(nActivacion))
                    throw new Exception("Incorrect activation number.");

                string numPlanElegido = nActivacion.Substring(1, 1);

                if (numPlanElegido == "9")            //plan de 6 meses
                {
                    Once.Config.Config.Cfg.MaximoAccesosSuscripcion = 190;
                    Once.Config.Config.Cfg.FechaHoraHastaSuscripcion = DateTime.Today.AddMonths(6);
                }
                else if (numPlanElegido == "7")       //plan de 12 meses
                {
                    Once.Config.Config.Cfg.MaximoAccesosSuscripcion = 375;
                    Once.Config.Config.Cfg.FechaHoraHastaSuscripcion = DateTime.Today.AddMonths(12);
                }
                else if (numPlanElegido == "5")       //plan de "24 meses o +185 dias"
                {
                    Once.Config.Config.Cfg.MaximoAccesosSuscripcion = 740;
                    Once.Config.Config.Cfg.FechaHoraHastaSuscripcion = DateTime.Today.AddMonths(24);
                }
                else if (numPlanElegido == "8")       //plan mes - igual al de prueba
                {
                    Once.Config.Config.Cfg.MaximoAccesosSuscripcion = 70;
                    Once.Config.Config.Cfg.FechaHoraHastaSuscripcion = DateTime.Today.AddMonths(2);
                }

                // The plan is stored so CheckAtrasoRelojPC can extend the end date by the same
                // plan length.
                Once.Config.Config.Cfg.PlanSuscripcionElegido = int.Parse(numPlanElegido);

                Once.Config.Config.Cfg.AccesosSuscripcionUsados = 0;
                Once.Config.Config.Cfg.PrimeraActivacionRealizada = true;

                Once.Config.Config.Cfg.NumeroPreActivacionAnterior = Once.Config.Config.Cfg.NumeroPreActivacion;
                Once.Config.Config.Cfg.NumeroPreActivacion = GenerarNumeroPreActivacion();

                // Clears the expired flag on this instance; CheckSuscripcion reads the flag
                // through LogicaGlobal.Lg.Inicio.
                this.SuscripcionVencida = false;

                Once.Config.Config.Cfg.Save();
            }

            public bool EsSuscripcionVencida()
            {
                //Retorna true si la suscripción está vencida,
                //se fija tanto en la cantidad de accesos como en la fecha de vencimiento.

                int diasDifFoH = (Once.Config.Config.Cfg.FechaHoraHastaSuscripcion - DateTime.Today).Days + 1;

                int accesosRestantes = Once.Config.Config.Cfg.MaximoAccesosSuscripcion - Once.Config.Config.Cfg.AccesosSuscripcionUsados;

                if ((diasDifFoH <= 0) || (accesosRestantes <= 0))
                    return true;

                return false;
            }

            public bool FaltanXDiasParaTerminarSuscripcion(int xDias)
            {
                //Retorna true si faltan xDias o menos para terminar la suscripción,
                //se fija tanto en la cantidad de accesos como en la fecha de vencimiento.

                int diasDifFoH = (Once.Config.Config.Cfg.FechaHoraHastaSuscripcion - DateTime.Today).Days + 1;

                int accesosRestantes = Once.Config.Config.Cfg.MaximoAccesosSuscripcion - Once.Config.Config.Cfg.AccesosSuscripcionUsados;

                if ((diasDifFoH <= xDias) || (accesosRestantes <= xDias))
                    return true;

                return false;
            }

            /// <summary>
            /// Only reads the cached flag; when it is set, the user is told the subscription has
            /// expired and false is returned so the caller stops.
            /// </summary>
            public bool CheckSuscripcion()
            {
                if (LogicaGlobal.Lg.Inicio.SuscripcionVencida)
                {
                    DisplayMessages.Informacion(Once.LogicaGlobal.Properties.Resources.Inicio_SuscripcionVencida1 + " " +
                            LogicaGlobal.Lg.tipoAplicacionWeb + " " + Once.LogicaGlobal.Properties.Resources.Inicio_SuscripcionVencida2);

                    return false;
                }
                return true;
            }

            public void CheckSuscripcionEnInicio()
            {
                // The expiry is worked out once here and cached for later CheckSuscripcion calls.
                LogicaGlobal.Lg.Inicio.SuscripcionVencida = LogicaGlobal.Lg.Inicio.EsSuscripcionVencida();

                // The subscription form opens when the subscription has expired, is within 20 days
                // or 20 accesses of its end, or no activation has been done yet.
                if (LogicaGlobal.Lg.Inicio.SuscripcionVencida || LogicaGlobal.Lg.Inicio.FaltanXDiasParaTerminarSuscripcion(20) || (!Once.Config.Config.Cfg.PrimeraActivacionRealizada))
                {
                    frmSuscripcion frmSuscripcionObj = new frmSuscripcion(LogicaGlobal.Lg.tipoAplicacion);
                    frmSuscripcionObj.ShowDialog();
                    // Una ventana mostrada con ShowDialog no se libera al cerrarse; bajo Mono su finalizador la quita de su dueño
                    // desde otro hilo y termina el programa.
                    frmSuscripcionObj.Dispose();
                }
            }

            public bool CheckVersionEjecutableyBasesDiferentes()
            {
                //Este check no debe pasarse por alto, ya que puede hacer que se
                //corrompan los datos o el programa no ande como debería. Pensar bien
                //si hacemos alguna modificacion a las tablas y la actualización no se
                //ve reflejada en la db.

                if (Once.Config.Config.Cfg.Version > int.Parse(Application.ProductVersion))
                {
                    DisplayMessages.Informacion(Once.LogicaGlobal.Properties.Resources.Inicio_VersionEXEyBaseDiferentes);

                    return true;
                }

                return false;
            }

            /// <summary>
            /// Detects a clock set back, meaning today is earlier than the last recorded start. A
            /// No to either question returns true. If both answers are Yes, the end date moves
            /// forward by one more period of the chosen plan, the event is counted, the three
            /// last-start times are set to now, the config is saved and false is returned.
            /// </summary>
            public bool CheckAtrasoRelojPC()
            {
                //Este check no es crítico, ya que si el usuario datea su reloj para atrás
                //y lo vuelve a corregir, no afectará el correcto funcionamiento del programa.

                if (DateTime.Now.Date < Once.Config.Config.Cfg.FechaHoraUltimoInicio.Date)
                {
                    if (DisplayMessages.Pregunta(Once.LogicaGlobal.Properties.Resources.Inicio_UltimoInicio1 + " " +
                                                            Once.Config.Config.Cfg.FechaHoraUltimoInicio.ToShortDateString() +
                                                            " " + Once.LogicaGlobal.Properties.Resources.Inicio_UltimoInicio2)
                        == DialogResult.No)
                        return true;

                    if (DisplayMessages.Pregunta(Once.LogicaGlobal.Properties.Resources.Inicio_UltimoInicio3) ==
                                                            DialogResult.No)
                        return true;

                    //Acomodamos la suscripción que se venció:
                    switch (Once.Config.Config.Cfg.PlanSuscripcionElegido)
                    {
                        case 9:     //plan de 6 meses
                            Once.Config.Config.Cfg.FechaHoraHastaSuscripcion = Once.Config.Config.Cfg.FechaHoraHastaSuscripcion.AddMonths(6);
                            break;

                        case 7:     //plan de 12 meses
                            Once.Config.Config.Cfg.FechaHoraHastaSuscripcion = Once.Config.Config.Cfg.FechaHoraHastaSuscripcion.AddMonths(12);
                            break;

                        case 5:     //plan de 24 meses o +185 dias
                            Once.Config.Config.Cfg.FechaHoraHastaSuscripcion = Once.Config.Config.Cfg.FechaHoraHastaSuscripcion.AddMonths(24);
                            break;

                        case 8:     //plan mes, igual al de prueba
                            Once.Config.Config.Cfg.FechaHoraHastaSuscripcion = Once.Config.Config.Cfg.FechaHoraHastaSuscripcion.AddMonths(2);
                            break;
                    }

                    Once.Config.Config.Cfg.AtrasosRelojRegistrados++;

                    Once.Config.Config.Cfg.FechaHoraUltimoInicioMes = DateTime.Now;
                    Once.Config.Config.Cfg.FechaHoraUltimoInicioAnterior = DateTime.Now;
                    Once.Config.Config.Cfg.FechaHoraUltimoInicio = DateTime.Now;

                    Once.Config.Config.Cfg.Save();
                }

                return false;
            }

            /// <summary>
            /// When VerifyUpdate finds an update, it shows the form for the current application
            /// type and pumps pending messages before and after so the form can paint, then runs
            /// UpdateDr. It always returns false.
            /// </summary>
            public bool CheckActualizacion()
            {
                frmActualizacion frmActualizacionObj = new frmActualizacion(LogicaGlobal.Lg.tipoAplicacion);
                
                if (frmActualizacionObj.VerifyUpdate())
                {
				    Application.DoEvents();
                    
					if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.DoctorGes)
					{
						frmActualizacionObj.Show();
					}
					else if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
					{
						frmActualizacionSelvoLix frmActualizacionSelvoLixObj = new frmActualizacionSelvoLix();
						frmActualizacionSelvoLixObj.Show();
					}

				    Application.DoEvents();

                    frmActualizacionObj.UpdateDr();
                }

                return false;
            }

            /// <summary>
            /// Downloads a version number as text and returns true if it is greater than either the
            /// config's version or the program's. Any failure, including no connection or text that
            /// is not a number, returns false.
            /// </summary>
            public bool HayActualizacionSelvoLixDisponible()
            {
                try
                {
                    WebClient wc = new WebClient();

                    string ver = wc.DownloadString("http://www.vendor.example/selvolix/download/ver.txt");

                    if (int.Parse(ver) > Once.Config.Config.Cfg.Version || int.Parse(ver) > int.Parse(Application.ProductVersion))
                        return true;
                    else
                        return false;
                }
                catch (Exception)
                {
                    return false;
                }
            }

        }
    }
}
