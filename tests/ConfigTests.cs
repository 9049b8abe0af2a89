/*
 * Runs xUnit checks against the live program by driving its settings window the way a user would:
 * controls are found by name, their protected event methods are raised by reflection, and grid
 * cells are clicked at their centres. Each check then reads the stored result back from the
 * database or from the settings row in ConfigNew. All ConfigTests checks run on the window thread
 * through host.Driver.EnVentana and share one running program and database through the Programa
 * fixture. Probar also compares the message boxes a check raised with the ones it expects.
 * InicioTests and RedTests start fresh hosts one after another on their own data folders, so the
 * order of their using blocks is what they test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Once.Config;
using Once.Data.RuntimeControls;
using Once.Lib;
using Once.Lib.Mail;
using Xunit;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Tests
{
    /// <summary>
    /// Helpers that run on the program's window thread.
    /// </summary>
    static class Ventana
    {
        /// <summary>
        /// After ShowConfig, Single throws unless exactly one frmConfig is open, so a check that
        /// closes the window must get a new one through this method before using controls again.
        /// </summary>
        public static frmConfig Configuracion(frmPrincipal f, string pestaña)
        {
            f.ShowConfig(pestaña, "");
            return Application.OpenForms.OfType<frmConfig>().Single();
        }

        /// <summary>
        /// Find searches the whole control tree below padre and the first match is taken; an
        /// unknown name throws IndexOutOfRangeException and a control of another type throws
        /// InvalidCastException, either of which fails the check.
        /// </summary>
        public static T Buscar<T>(Control padre, string nombre) where T : Control
        {
            return (T)padre.Controls.Find(nombre, true)[0];
        }

        // Raises a control's event as the user's action would (Leave, KeyUp ...).
        public static void Evento(Control control, string metodo, EventArgs e)
        {
            // Methods such as OnLeave are protected on Control, hence the NonPublic lookup on
            // typeof(Control); Invoke still dispatches virtually, so an override in the concrete
            // control and its handlers run.
            typeof(Control).GetMethod(metodo, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { e });
        }

        // The settings as a new start reads them from table ConfigNew.
        public static Config Leida()
        {
            // Cfg holds the serialized settings and Common.GetObject rebuilds them, so a
            // comparison with this object shows what was stored, independent of the in-memory
            // Config.Cfg.
            return (Config)Common.GetObject(Logica.Lg.rc.ExecuteScalar("SELECT Cfg FROM ConfigNew").ToString());
        }

        public static string Recurso(string nombre)
        {
            // Expected texts come from the resources of the assembly holding LogicaGlobal, so they
            // match the program's own wording.
            return new ResourceManager("Once.LogicaGlobal.Properties.Resources", typeof(LG).Assembly).GetString(nombre);
        }

        // A click with the left button in the middle of a grid's cell.
        public static void Clic(DataGridView grilla, int columna, int fila)
        {
            // cutOverflow false returns the whole cell rectangle; a cell at X=100 with Width=80 is
            // clicked at x=140.
            var r = grilla.GetCellDisplayRectangle(columna, fila, false);
            var e = new MouseEventArgs(MouseButtons.Left, 1, r.X + r.Width / 2, r.Y + r.Height / 2, 0);
            // Down, up, then click: the order a real click raises them, so anything the grid does
            // on mouse down, such as making the cell current, happens before the click handlers.
            Evento(grilla, "OnMouseDown", e);
            Evento(grilla, "OnMouseUp", e);
            Evento(grilla, "OnMouseClick", e);
        }

        // A grid row as Mono leaves it once the user has picked a module in the new row and left the grid.
        public static void AgregarPermiso(RuntimeInsert insert, string modulo)
        {
            DataGridView permisos = insert.GetDataGridView("UsuariosPermisos");
            // The new row's module cell must be current for BeginEdit to create its editing
            // control.
            permisos.CurrentCell = permisos.Rows[permisos.NewRowIndex].Cells["UsuariosPermisosModulos.ID"];
            permisos.BeginEdit(false);
            permisos.EditingControl.Text = modulo;
            // Marking the cell dirty makes EndEdit commit the editing control's value into the row
            // instead of leaving the new row untouched.
            permisos.NotifyCurrentCellDirty(true);
            permisos.EndEdit();
        }
    }

    /// <summary>
    /// xUnit builds a new ConfigTests for every Fact but passes the same Programa, so all checks
    /// share one running program and database; rows added by one check, such as users or breeds,
    /// remain for the others.
    /// </summary>
    public class ConfigTests : IClassFixture<Programa>
    {
        readonly ProgramHost host;

        public ConfigTests(Programa fixture)
        {
            host = fixture.Host;
        }

        // What the check found wrong, then the message boxes shown while it ran.
        string[] Probar(Func<frmPrincipal, string[]> prueba, params string[] mensajes)
        {
            // Driver.Errores keeps growing across checks, so the count taken first marks where
            // this check's messages begin.
            int antes = host.Driver.Errores.Length;
            string[] faltas = host.Driver.EnVentana(prueba);
            string[] vistos = host.Driver.Errores.Skip(antes).ToArray();
            // The boxes shown must equal the expected ones exactly, in number and order;
            // Activacion, for example, expects the same text twice, once per attempt. Any extra,
            // missing or reordered box adds every box this check raised to the result, so
            // Assert.Empty fails and lists them.
            return faltas.Concat(vistos.SequenceEqual(mensajes.Select(m => "message box: " + m)) ? new string[0] : vistos).ToArray();
        }

        [Fact]
        public void APreferenceSurvivesASaveAndReloadOfConfig()
        {
            Assert.Empty(Probar(Preferencia));
        }

        static string[] Preferencia(frmPrincipal f)
        {
            CheckBox aviso = Ventana.Buscar<CheckBox>(Ventana.Configuracion(f, "tabAgenda"), "chkAgendaNotificarEn30");
            // Flipping whatever is shown keeps the check valid whatever a previous run left
            // stored.
            bool valor = !aviso.Checked;
            aviso.Checked = valor;
            // No save button is pressed, so this passes only if changing Checked alone made the
            // window write the settings.
            return Ventana.Leida().Agenda.NotificarCitaTareaEn30 == valor ? new string[0] : new[] { "the agenda notice was not saved" };
        }

        [Fact]
        public void ServerAndPortForAKnownAndAnUnknownDomain()
        {
            // Expected mapping: a known domain gets its provider's server, and any other domain
            // gets "smtp." plus the domain; both use port 587.
            Email_Server_Port gmail = Once.Lib.Mail.Email.GetServerPort("clinica@gmail.com");
            Email_Server_Port propio = Once.Lib.Mail.Email.GetServerPort("turnos@veterinaria-sur.example");
            // Joining server and port checks both in one assertion and shows both when it fails.
            Assert.Equal("smtp.gmail.com:587", gmail.Server + ":" + gmail.Port);
            Assert.Equal("smtp.veterinaria-sur.example:587", propio.Server + ":" + propio.Port);
        }

        [Fact]
        public void LeavingTheAddressFillsTheServerAndAFailedTestMailGoesThroughTheFirewallNotice()
        {
            // The failed test send must show exactly one message box, the general failure text
            // from this project's resources.
            Assert.Empty(Probar(Correo, Properties.Resources.err_Email_GeneralFailure));
        }

        static string[] Correo(frmPrincipal f)
        {
            var faltas = new List<string>();
            frmConfig cfg = Ventana.Configuracion(f, "tabEmail");
            TextBox direccion = Ventana.Buscar<TextBox>(cfg, "txtEmail_Email");
            direccion.Text = "clinica@gmail.com";
            // Leaving the address box is the action that is expected to fill in the server and
            // port.
            Ventana.Evento(direccion, "OnLeave", EventArgs.Empty);
            // Closing and reopening shows the values were stored, not only typed into the boxes.
            cfg.Close();
            cfg = Ventana.Configuracion(f, "tabEmail");
            direccion = Ventana.Buscar<TextBox>(cfg, "txtEmail_Email");
            TextBox servidor = Ventana.Buscar<TextBox>(cfg, "txtEmail_Host"), puerto = Ventana.Buscar<TextBox>(cfg, "txtEmail_Puerto");
            if (direccion.Text != "clinica@gmail.com" || servidor.Text != "smtp.gmail.com" || puerto.Text != "587")
                faltas.Add("account shown again as " + direccion.Text + " " + servidor.Text + ":" + puerto.Text);

            // A port of this machine where nothing listens: the send fails as a blocked program's does.
            var libre = new TcpListener(IPAddress.Loopback, 0);
            // Port 0 lets the system pick a free port; reading it after Start and then calling
            // Stop leaves a port on which nothing listens when the mail is sent.
            libre.Start();
            servidor.Text = "127.0.0.1";
            puerto.Text = ((IPEndPoint)libre.LocalEndpoint).Port.ToString();
            libre.Stop();
            // PerformClick runs the send on this thread, and its failure box is the one Probar
            // expects.
            Ventana.Buscar<Button>(cfg, "btnDatosVetTestEmail").PerformClick();
            // The firewall flag is read from the stored settings, so the failed send must have
            // saved it.
            if (!Ventana.Leida().Email.ReglaFirewallAplicada)
                faltas.Add("no firewall rule recorded");
            return faltas.ToArray();
        }

        [Fact]
        public void AMessageTemplateIsEditedAndANewOneCreated()
        {
            Assert.Empty(Probar(Mensajeria, Properties.Resources.frmConfig_MensajeCreado));
        }

        static string[] Mensajeria(frmPrincipal f)
        {
            var faltas = new List<string>();
            frmConfig cfg = Ventana.Configuracion(f, "tabMensajeria");
            // The tab shown a second time reloads its list and still edits the message shown.
            Ventana.Buscar<TabControl>(cfg, "tabConfiguracion").SelectedTab = Ventana.Buscar<TabPage>(cfg, "tabAgenda");
            // Switching away and back makes the tab load its list again; the edit below goes to
            // whichever item is selected after that.
            Ventana.Buscar<TabControl>(cfg, "tabConfiguracion").SelectedTab = Ventana.Buscar<TabPage>(cfg, "tabMensajeria");
            ComboBox mensajes = Ventana.Buscar<ComboBox>(cfg, "cmbMensaje");
            TextBox texto = Ventana.Buscar<TextBox>(cfg, "txtMensajeria");
            // The selected item's idMensajeriaTextos points to the row the edited text must reach.
            var elegido = (LG.MensajeriaClass.ObjMensajeria_Configuracion)mensajes.SelectedItem;
            texto.Text = "Hola <P>: <M> lo espera. <V1>";
            // The text is set directly, then KeyUp is raised as the typing event the window is
            // expected to save on.
            Ventana.Evento(texto, "OnKeyUp", new KeyEventArgs(Keys.A));
            // The stored text must equal the box's text exactly, with no separate save step.
            if ((string)Logica.Lg.rc.ExecuteScalar("SELECT Texto FROM MensajeriaTextos WHERE ID = " + elegido.idMensajeriaTextos) != texto.Text)
                faltas.Add("the edited text was not saved");

            // A planned-supply reminder for a category that has none yet.
            ComboBox categoria = Ventana.Buscar<ComboBox>(cfg, "cmbCategoria");
            // FindStringExact picks the category by its shown text.
            categoria.SelectedIndex = categoria.FindStringExact("Accesorios");
            // Counting items first lets the check require exactly one new entry.
            int antes = mensajes.Items.Count;
            Ventana.Buscar<Button>(cfg, "btnAddMensajeSuministroPlanificado").PerformClick();
            var nuevo = (LG.MensajeriaClass.ObjMensajeria_Configuracion)mensajes.SelectedItem;
            // Three conditions: the list grew by one, the newly selected item belongs to the
            // chosen category, and the table holds exactly one template for it, which also catches
            // a button that inserts twice.
            if (mensajes.Items.Count != antes + 1 || nuevo.idAuxCategoria.ToString() != categoria.SelectedValue.ToString()
                || Convert.ToInt32(Logica.Lg.rc.ExecuteScalar("SELECT COUNT(*) FROM MensajeriaTextos WHERE IDCategoriaAux = " + categoria.SelectedValue)) != 1)
                faltas.Add("no new template for Accesorios");
            return faltas.ToArray();
        }

        [Fact]
        public void ABreedIsAddedInTheAuxiliaryTables()
        {
            Assert.Empty(Probar(Razas));
        }

        static string[] Razas(frmPrincipal f)
        {
            frmConfig cfg = Ventana.Configuracion(f, "tabTablasAuxiliares");
            ComboBox tablas = Ventana.Buscar<ComboBox>(cfg, "cmbTablasAuxiliares");
            // Choosing the table in the combo loads that table into the grid insert panel on the
            // tab.
            tablas.SelectedIndex = tablas.FindStringExact("Razas");
            // The grid insert control sits directly on the tab page; Single throws if there is
            // none or more than one, and runtimeInsert1 is its editing panel.
            RuntimeInsert insert = Ventana.Buscar<TabPage>(cfg, "tabTablasAuxiliares").Controls.OfType<RuntimeGridInsert>().Single().runtimeInsert1;
            // New switches the panel to adding before its entries are filled in.
            insert.New();
            insert.GetEntry("MascotasRazas.Nombre").Text = "Galgo";
            ComboBox especie = (ComboBox)insert.GetEntry("MascotasRazas.IDEspecie");
            // The species is picked by its shown name, but what must be stored is its key.
            especie.SelectedIndex = especie.FindStringExact("Canino");
            insert.Save();
            // ExecuteScalar gives null when no breed was saved, which is tested before ToString.
            object idEspecie = Logica.Lg.rc.ExecuteScalar("SELECT IDEspecie FROM MascotasRazas WHERE Nombre = 'Galgo'");
            // Comparing the ToString forms avoids depending on both scalars coming back as the
            // same boxed numeric type.
            return idEspecie != null && idEspecie.ToString() == Logica.Lg.rc.ExecuteScalar("SELECT ID FROM MascotasEspecies WHERE Nombre = 'Canino'").ToString()
                ? new string[0] : new[] { "breed not saved" };
        }

        [Fact]
        public void AUserIsSavedWithThePermissionsOfItsGrid()
        {
            Assert.Empty(Probar(Usuario));
        }

        static string[] Usuario(frmPrincipal f)
        {
            frmConfig cfg = Ventana.Configuracion(f, "tabUsuarios");
            RuntimeInsert insert = Ventana.Buscar<TabPage>(cfg, "tabUsuarios").Controls.OfType<RuntimeGridInsert>().Single().runtimeInsert1;
            insert.New();
            insert.GetEntry("Usuarios.Nombre").Text = "Ana";
            // Picks Finanzas in the permissions grid's new row before the first save.
            Ventana.AgregarPermiso(insert, "Finanzas");
            // The first save stores the user together with its permission row.
            insert.Save();
            // Edited as a user does: a click on the module cell, then on the Ver cell and its box, then on Guardar.
            insert.Edit();
            DataGridView grilla = insert.GetDataGridView("UsuariosPermisos");
            // The module cell is clicked first, as a user moving through the row would, before the
            // Ver cell.
            Ventana.Clic(grilla, grilla.Columns["UsuariosPermisosModulos.ID"].Index, 0);
            Ventana.Clic(grilla, grilla.Columns["UsuariosPermisos.Ver"].Index, 0);
            // The second click opens the Ver cell's editor; raising OnClick on it stands for the
            // click on its box that changes the value.
            Ventana.Evento(grilla.EditingControl, "OnClick", EventArgs.Empty);
            // Focusing the button first makes the grid lose focus and end its edit, as a real
            // click on Guardar does.
            insert.SaveButton.Focus();
            insert.SaveButton.PerformClick();
            DataTable permisos = Logica.Lg.rc.ExecuteDataTable("SELECT UsuariosPermisos.IDModulo, UsuariosPermisos.Ver FROM UsuariosPermisos INNER JOIN Usuarios ON UsuariosPermisos.IDUsuario = Usuarios.ID WHERE Usuarios.Nombre = 'Ana'");
            // Reloading the record from the database makes the grid show stored values rather than
            // the ones just edited.
            insert.LoadPk(insert.SelectedID);
            // Passes only with one permission row for Ana whose module key is FINANZAS and whose
            // Ver is true, the panel back in Read state, the window still open, and Ver shown
            // ticked after the reload.
            return permisos.Rows.Count == 1 && Convert.ToInt32(permisos.Rows[0][0]) == LG.AccessType.FINANZAS && Convert.ToBoolean(permisos.Rows[0][1])
                && insert.State == RuntimeInsertStates.Read && cfg.Visible && Convert.ToBoolean(grilla.Rows[0].Cells["UsuariosPermisos.Ver"].Value)
                ? new string[0] : new[] { permisos.Rows.Count + " permission rows for the new user, or Ver not stored and shown" };
        }

        [Fact]
        public void AModuleTypedInThePermissionsGridIsSavedWithItsKey()
        {
            Assert.Empty(Probar(ModuloTecleado));
        }

        // The module's name typed in the new row's module cell, no list item picked, then saved.
        static string[] ModuloTecleado(frmPrincipal f)
        {
            frmConfig cfg = Ventana.Configuracion(f, "tabUsuarios");
            RuntimeInsert insert = Ventana.Buscar<TabPage>(cfg, "tabUsuarios").Controls.OfType<RuntimeGridInsert>().Single().runtimeInsert1;
            insert.New();
            insert.GetEntry("Usuarios.Nombre").Text = "Bea";
            DataGridView permisos = insert.GetDataGridView("UsuariosPermisos");
            permisos.CurrentCell = permisos.Rows[permisos.NewRowIndex].Cells["UsuariosPermisosModulos.ID"];
            permisos.BeginEdit(false);
            // The editing control of the module cell is a ComboBox, so the module is typed into it
            // rather than picked from its list.
            ComboBox modulo = (ComboBox)permisos.EditingControl;
            // Typed keys land in Mono's inner text box; the combo's Text setter would pick the item instead.
            ((TextBox)typeof(ComboBox).GetField("textbox_ctrl", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(modulo)).Text = "Finanzas";
            // KeyUp follows the last typed key, the point at which the combo can react to the
            // typed text.
            Ventana.Evento(modulo, "OnKeyUp", new KeyEventArgs(Keys.S));
            // EndEdit commits whatever the combo ends with; the check requires the typed name to
            // be resolved to the module's key.
            permisos.EndEdit();
            insert.Save();
            DataTable filas = Logica.Lg.rc.ExecuteDataTable("SELECT UsuariosPermisos.IDModulo FROM UsuariosPermisos INNER JOIN Usuarios ON UsuariosPermisos.IDUsuario = Usuarios.ID WHERE Usuarios.Nombre = 'Bea'");
            // Exactly one permission row for Bea with the FINANZAS key.
            return filas.Rows.Count == 1 && Convert.ToInt32(filas.Rows[0][0]) == LG.AccessType.FINANZAS
                ? new string[0] : new[] { filas.Rows.Count + " permission rows for the typed module" };
        }

        [Fact]
        public void TheUsersEmailSettingShowsWhatWasSaved()
        {
            Assert.Empty(Probar(ComunicacionUsuarios));
        }

        // The users' box set apart from the suppliers', then the window opened again.
        static string[] ComunicacionUsuarios(frmPrincipal f)
        {
            frmConfig cfg = Ventana.Configuracion(f, "tabClientes");
            CheckBox usuarios = Ventana.Buscar<CheckBox>(cfg, "chkComunicacionGlobalUsuariosEmail");
            bool valor = !usuarios.Checked;
            // Flipping the users' box makes the value to check independent of earlier runs.
            usuarios.Checked = valor;
            // The suppliers' box is given the opposite value, so if the users' box were shown from
            // the suppliers' setting it would reopen as !valor and fail.
            Ventana.Buscar<CheckBox>(cfg, "chkComunicacionGlobalProveedoresEmail").Checked = !valor;
            cfg.Close();
            cfg = Ventana.Configuracion(f, "tabClientes");
            return Ventana.Buscar<CheckBox>(cfg, "chkComunicacionGlobalUsuariosEmail").Checked == valor ? new string[0] : new[] { "users' e-mail setting shown as the suppliers'" };
        }

        [Fact]
        public void AWrongAndAnEmptyActivationNumberAreRefusedAndLeaveTheSubscriptionAsItWas()
        {
            // One refusal message is expected for each of the two attempts.
            string incorrecto = Ventana.Recurso("Inicio_NumeroActivacionIncorrecto");
            Assert.Empty(Probar(Activacion, incorrecto, incorrecto));
        }

        static string Suscripcion(Config c)
        {
            // All subscription fields are joined into one string so a single comparison covers
            // every one of them.
            return string.Join(" ", c.FechaHoraHastaSuscripcion, c.MaximoAccesosSuscripcion, c.AccesosSuscripcionUsados, c.PlanSuscripcionElegido,
                c.PrimeraActivacionRealizada, c.NumeroPreActivacion, c.NumeroPreActivacionAnterior);
        }

        static string[] Activacion(frmPrincipal f)
        {
            // The in-memory state, including whether the subscription counts as expired, taken
            // before any attempt.
            string antes = Suscripcion(Config.Cfg) + " " + LG.Lg.Inicio.SuscripcionVencida;
            // The plan digit is one of the plans, but no check digits can give "000000".
            foreach (string numero in new[] { "19000000", "" })
                using (var suscripcion = new Once.LogicaGlobal.frmSuscripcion(Once.LogicaGlobal.TipoAplicacion.SelvoLix))
                {
                    suscripcion.Show();
                    Ventana.Buscar<TextBox>(suscripcion, "txtActivacion").Text = numero;
                    // Choosing the option for having a number makes Continuar act on the typed
                    // number.
                    Ventana.Buscar<RadioButton>(suscripcion, "optTengoNumero").Checked = true;
                    Ventana.Buscar<Button>(suscripcion, "btnContinuar").PerformClick();
                }
            var faltas = new List<string>();
            // Memory must be unchanged and the stored settings must match memory, so neither an
            // in-memory nor a saved change slips through.
            if (Suscripcion(Config.Cfg) + " " + LG.Lg.Inicio.SuscripcionVencida != antes || Suscripcion(Ventana.Leida()) != Suscripcion(Config.Cfg))
                faltas.Add("subscription changed: " + antes + " / " + Suscripcion(Config.Cfg));
            return faltas.ToArray();
        }
    }

    /// <summary>
    /// Starts in turn on one data folder: what a start does with what the previous one left.
    /// </summary>
    public class InicioTests : IDisposable
    {
        /// <summary>
        /// xUnit makes one instance per Fact, so every test gets its own data folder and Dispose
        /// removes it.
        /// </summary>
        readonly string datos = Programa.Carpeta();

        public void Dispose() { if (Directory.Exists(datos)) Directory.Delete(datos, true); }

        [Fact]
        public void AStartHidesASectionWithoutPermissionAsksAboutAClockSetBackAndRefusesANewerDatabase()
        {
            using (var host = new ProgramHost(datos))
            {
                // Esperar tells whether the start reached the main window; the program's errors
                // are shown when it did not.
                Assert.True(host.Driver.Esperar(), string.Join("\n", host.Driver.Errores));
                // The first start saves the changes the second start is expected to react to.
                host.Driver.EnVentana<bool>(QuitarFinanzasYAtrasarReloj);
            }
            using (var host = new ProgramHost(datos))
            {
                Assert.True(host.Driver.Esperar(), string.Join("\n", host.Driver.Errores));
                // The second start must show every section but Finanzas; Secciones leaves out
                // btnEnciclopedia and sorts the names.
                Assert.Equal(new[] { "btnAgenda", "btnClientes", "btnClinica", "btnHoy", "btnReportes" }, host.Driver.EnVentana<string[]>(Secciones));
                string[] preguntas = host.Driver.Errores;
                // Only the two clock questions may be raised at this start, identified by the
                // first and third of these resource texts.
                Assert.True(preguntas.Length == 2 && preguntas[0].Contains(Ventana.Recurso("Inicio_UltimoInicio1")) && preguntas[1].Contains(Ventana.Recurso("Inicio_UltimoInicio3")),
                    string.Join("\n", preguntas));
                // Reports one recorded clock set-back, and also stores a newer version for the
                // third start to refuse.
                Assert.Equal(1, host.Driver.EnVentana<int>(AtrasosYVersionNueva));
            }
            using (var host = new ProgramHost(datos))
            {
                // The third start must not reach the main window.
                Assert.False(host.Driver.Esperar());
                // The version mismatch box must be the only message, and the main window must
                // never have opened.
                Assert.Equal(new[] { "message box: " + Ventana.Recurso("Inicio_VersionEXEyBaseDiferentes") }, host.Driver.Errores);
                Assert.DoesNotContain("frmPrincipal", host.Driver.Ventanas());
            }
        }

        // The user in use (Admin, there is no login) loses the Finanzas section in the users tab, and the clock
        // reads as two days before the last use.
        static bool QuitarFinanzasYAtrasarReloj(frmPrincipal f)
        {
            frmConfig cfg = Ventana.Configuracion(f, "tabUsuarios");
            RuntimeInsert insert = Ventana.Buscar<TabPage>(cfg, "tabUsuarios").Controls.OfType<RuntimeGridInsert>().Single().runtimeInsert1;
            // Loads the user in use by its ID, so the permission change applies to the one the
            // next start runs as.
            insert.LoadPk(LG.Lg.Usuarios.ID);
            insert.Edit();
            Ventana.AgregarPermiso(insert, "Finanzas");
            insert.Save();
            // A last start stored two days ahead makes the next start see the clock as set back.
            Config.Cfg.FechaHoraUltimoInicio = DateTime.Now.AddDays(2);
            Config.Cfg.Save();
            return true;
        }

        static string[] Secciones(frmPrincipal f)
        {
            // Only visible buttons count, sorted by name so their layout order does not matter.
            return f.Controls.Find("flowButtons", true)[0].Controls.OfType<Button>().Where(b => b.Visible && b.Name != "btnEnciclopedia")
                .Select(b => b.Name).OrderBy(n => n).ToArray();
        }

        static int AtrasosYVersionNueva(frmPrincipal f)
        {
            // ProductVersion must parse as a plain integer; storing one more than this build makes
            // the database look newer than the program.
            Config.Cfg.Version = int.Parse(Application.ProductVersion) + 1;
            Config.Cfg.Save();
            return Ventana.Leida().AtrasosRelojRegistrados;
        }
    }

    /// <summary>
    /// Network mode: the shared folder is made under the PUBLIC folder, here a folder of the test.
    /// </summary>
    public class RedTests : IDisposable
    {
        readonly string raiz = Programa.Carpeta();

        /// <summary>
        /// PUBLIC is set before any host starts, so every host of this test builds its shared
        /// folder under raiz; Dispose clears it again.
        /// </summary>
        public RedTests() { Environment.SetEnvironmentVariable("PUBLIC", Path.Combine(raiz, "publico")); }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PUBLIC", null);
            Directory.Delete(raiz, true);
        }

        ProgramHost Iniciar(string carpeta)
        {
            // Starting with the same folder name again reuses that folder's data, which the
            // restarts below rely on.
            var host = new ProgramHost(Path.Combine(raiz, carpeta));
            Assert.True(host.Driver.Esperar(), string.Join("\n", host.Driver.Errores));
            return host;
        }

        [Fact]
        public void AServerThenAClientReadTheSameDatabase()
        {
            string huella;
            using (ProgramHost host = Iniciar("servidor"))
                huella = host.Driver.EnVentana<string>(HacerServidor);
            // The database must have moved into the shared folder.
            Assert.True(File.Exists(Path.Combine(raiz, "publico", "SelvoLix_SharedDir", "db.accdb")));
            // It must no longer be in the server's own data folder.
            Assert.False(File.Exists(Path.Combine(raiz, "servidor", "SelvoLix", "SelvoLix", "db.accdb")));
            using (ProgramHost host = Iniciar("servidor"))
                Assert.Equal(huella, host.Driver.EnVentana<string>(Huella));
            using (ProgramHost host = Iniciar("cliente"))
                Assert.True(host.Driver.EnVentana<bool>(HacerCliente));
            using (ProgramHost host = Iniciar("cliente"))
                Assert.Equal(huella, host.Driver.EnVentana<string>(Huella));
        }

        static string Huella(frmPrincipal f)
        {
            // The program ID followed by client names in order, e.g. the ID then " Marta Servidor"
            // among the others.
            return Config.Cfg.IDSelvoLix + string.Concat(Logica.Lg.rc.ExecuteDataTable("SELECT Nombre FROM Clientes ORDER BY Nombre").Rows.Cast<DataRow>().Select(r => " " + r[0]));
        }

        // The steps of "Establecer como servidor" up to its restart.
        static string HacerServidor(frmPrincipal f)
        {
            // A row added before the switch shows that the data, not only an empty file, reached
            // the shared database.
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO Clientes (Nombre) VALUES ('Marta Servidor')");
            string huella = Huella(f);
            Config.Cfg.UsoEnRed = true;
            Config.Cfg.Save();
            // The global connection reference is cleared and the data connection closed before
            // SetServidor runs; HacerCliente keeps the same order.
            LG.Lg.rc = null;
            Logica.Lg.rc.Close();
            LG.Lg.Inicio.SetServidor(Once.LogicaGlobal.TipoAplicacion.SelvoLix);
            return huella;
        }

        // The steps of "Establecer como cliente" up to its restart, answering the path prompt with the shared folder.
        static bool HacerCliente(frmPrincipal f)
        {
            // The trailing slash is part of the path typed into the prompt.
            string titulo = Ventana.Recurso("GetPathToServerTitle"), carpeta = Environment.GetEnvironmentVariable("PUBLIC") + "/SelvoLix_SharedDir/";
            // A Forms Timer ticks on this window thread, so it can only fire while SetCliente
            // keeps the message loop running with its prompt; every 200 ms it looks for the prompt
            // by its title.
            using (var espera = new Timer { Interval = 200 })
            {
                espera.Tick += delegate
                {
                    Form pregunta = Application.OpenForms.Cast<Form>().FirstOrDefault(v => v.Text == titulo);
                    if (pregunta == null)
                        return;
                    // Stopping first keeps a later tick from answering the prompt a second time.
                    espera.Stop();
                    pregunta.Controls.OfType<TextBox>().Single().Text = carpeta;
                    ((Button)pregunta.AcceptButton).PerformClick();
                };
                espera.Start();
                LG.Lg.rc = null;
                Logica.Lg.rc.Close();
                // The test asserts this result is true.
                return LG.Lg.Inicio.SetCliente(Once.LogicaGlobal.TipoAplicacion.SelvoLix);
            }
        }
    }
}
