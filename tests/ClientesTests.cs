/*
 * Tests that drive the Clientes section through its real buttons, insert forms and grids, then
 * check the database with SQL. Each fact hands a static check to Probar, which runs it through the
 * driver and separates out the message boxes recorded during that run. Checks reach private
 * controls by reflection (Campo), add records with Agregar, and read values back with Valor. They
 * collect faults in a list instead of throwing, so a fact asserts an empty array first and then
 * the messages it expects. All facts share one Programa fixture, and its database keeps every
 * earlier check's rows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Once.Data.RuntimeControls;
using Once.LogicaGlobal.Template;
using Xunit;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Tests
{
    /// <summary>
    /// The Clientes section (module Propietarios) of one program started as Main does, on a data folder of
    /// its own: owners and pets through the module's own insert forms, grids and buttons. Each check runs on
    /// the window thread with names of its own and hands back what it found wrong.
    /// </summary>
    public class ClientesTests : IClassFixture<Programa>
    {
        /// <summary>
        /// Taken from the shared fixture, so its Errores list keeps growing across every fact of
        /// the class.
        /// </summary>
        readonly Driver driver;

        public ClientesTests(Programa programa) { driver = programa.Host.Driver; }

        // The faults found, and the message boxes shown meanwhile (the driver closes them).
        string[] Probar(Func<frmPrincipal, string[]> prueba, out string[] mensajes)
        {
            // Errores is cumulative for the whole fixture, so the count taken here marks where
            // this check's entries begin; Skip(antes) keeps only those.
            int antes = driver.Errores.Length;
            // Messages are read only after the check returns, so every box raised during it is
            // counted.
            string[] faltas = driver.EnVentana(prueba);
            mensajes = driver.Errores.Skip(antes).ToArray();
            return faltas;
        }

        [Fact]
        public void OwnersAndPetsAreAddedEditedAndFound()
        {
            string[] mensajes;
            // Comparing with an empty array rather than asserting true makes a failure print each
            // fault the check found.
            Assert.Equal(new string[0], Probar(AltaYBusqueda, out mensajes));
            Assert.Empty(mensajes);
        }

        [Fact]
        public void AnOwnerWithoutItsNameIsRefused()
        {
            string[] mensajes;
            Assert.Equal(new string[0], Probar(SinNombre, out mensajes));
            // Exactly one entry is allowed: the required-field message from SinNombre's refused
            // save, and no other box.
            Assert.Equal(new[] { "message box: Falta completar el campo obligatorio: Nombre" }, mensajes);
        }

        [Fact]
        public void NothingIsAddedOnceTheSubscriptionHasExpired()
        {
            string[] mensajes;
            Assert.Equal(new string[0], Probar(Vencida, out mensajes));
            // Vencida makes three attempts (the owners' New, the pets' New and the agenda button),
            // and each must bring the expiry message; the next line allows no other entry.
            Assert.Equal(3, mensajes.Count(m => m.StartsWith("message box: Su suscripción venció.")));
            Assert.Equal(3, mensajes.Length);
        }

        [Fact]
        public void APhoneOfAnotherOwnerIsWarnedOf()
        {
            string[] mensajes;
            Assert.Equal(new string[0], Probar(TelefonoRepetido, out mensajes));
            // Not when Carla herself is saved again; once for the new owner with her phone.
            Assert.Equal(new[] { "message box: Ya existe un cliente con el teléfono 555-0303: Carla Gomez. ¿Desea guardarlo de todos modos?" }, mensajes);
        }

        [Fact]
        public void DeletingAnOwnerRemovesItsPetsAndTheirPhotos()
        {
            string[] mensajes;
            Assert.Equal(new string[0], Probar(Baja, out mensajes));
            Assert.Empty(mensajes);
        }

        [Fact]
        public void ADeleteThatARelationRefusesLeavesTheOwnerAndItsPet()
        {
            string[] mensajes;
            Assert.Equal(new string[0], Probar(BajaRechazada, out mensajes));
            Assert.Single(mensajes);
            // The refused delete surfaces as a single entry that carries the database's constraint
            // error text.
            Assert.Contains("constraint", mensajes[0]);
        }

        [Fact]
        public void APetsSearchOnABirthDateRangeListsThePet()
        {
            string[] mensajes;
            Assert.Equal(new string[0], Probar(BusquedaPorNacimiento, out mensajes));
            Assert.Empty(mensajes);
        }

        [Fact]
        public void TheButtonsOpenTheirWindowsOnTheSelectedOwnerAndPet()
        {
            string[] mensajes;
            Assert.Equal(new string[0], Probar(Botones, out mensajes));
            Assert.Empty(mensajes);
        }

        #region En la ventana del programa

        /// <summary>
        /// GetField returns null for an unknown name, so a misspelt field fails here with a
        /// NullReferenceException; a field of another type fails the cast.
        /// </summary>
        static T Campo<T>(object o, string nombre)
        {
            return (T)o.GetType().GetField(nombre, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        // The section as its button shows it.
        static Propietarios.Propietarios Seccion(frmPrincipal f)
        {
            ((Button)f.Controls.Find("btnClientes", true)[0]).PerformClick();
            // Runs after the click, so the module returned is the one the button has just shown.
            return (Propietarios.Propietarios)f.GetModulo("Propietarios");
        }

        /// <summary>
        /// Private field of the section holding the owners' (Clientes) insert form.
        /// </summary>
        static RuntimeInsert Propietarios(Propietarios.Propietarios p) { return Campo<RuntimeInsert>(p, "runtimePropietarios"); }

        /// <summary>
        /// Private field holding the pets' (Mascotas) insert form, which follows the selected
        /// owner.
        /// </summary>
        static RuntimeInsert Mascotas(Propietarios.Propietarios p) { return Campo<RuntimeInsert>(p, "runtimeMascotas"); }

        // New, the fields typed in, Save: the record's id, or null when it was not saved.
        static object Agregar(RuntimeInsert ri, params string[] camposYValores)
        {
            // Fields and values alternate, so ("Clientes.Nombre", "Ana Perez",
            // "Clientes.Telefonos", "555-0101") fills two entries; an odd count throws on the
            // missing value.
            ri.AddButton.PerformClick();
            for (int i = 0; i < camposYValores.Length; i += 2)
                ri.GetEntry(camposYValores[i]).Text = camposYValores[i + 1];
            ri.SaveButton.PerformClick();
            // A save the form refuses leaves it out of Read state (SinNombre expects Insert),
            // which gives null; otherwise SelectedID is the new record's id.
            return ri.State == RuntimeInsertStates.Read ? ri.SelectedID : null;
        }

        /// <summary>
        /// Scalar query on the program's own connection; callers compare the result through
        /// ToString or against DBNull.
        /// </summary>
        static object Valor(string sql) { return Logica.Lg.rc.ExecuteScalar(sql); }

        static string[] AltaYBusqueda(frmPrincipal f)
        {
            var faltas = new List<string>();
            Propietarios.Propietarios p = Seccion(f);
            object ana = Agregar(Propietarios(p), "Clientes.Nombre", "Ana Perez", "Clientes.Telefonos", "555-0101");
            // The welcome task is looked for only when the owner was saved; COUNT goes through
            // ToString so "0" matches whatever numeric type the provider returns.
            if (ana == null || Valor("SELECT FechaIngreso FROM Clientes WHERE ID = " + ana) is DBNull)
                faltas.Add("owner not saved with its entry date");
            else if (Valor("SELECT COUNT(*) FROM TareasDoctorVet WHERE TablaEntidad = 'Clientes' AND ValorEntidad = " + ana).ToString() == "0")
                faltas.Add("no welcome task for the new owner");
            // Added while Ana is the selected owner, so the pet's IDCliente must equal her id.
            object firulais = Agregar(Mascotas(p), "Mascotas.Nombre", "Firulais", "Mascotas.Peso", "12");
            if (firulais == null || !Igual(Valor("SELECT IDCliente FROM Mascotas WHERE ID = " + firulais), ana))
                faltas.Add("pet not saved for the owner");

            // Edits the pet just saved; 13.5 is exact in binary, so the strict double comparison
            // below is sound.
            Mascotas(p).UpdateButton.PerformClick();
            Mascotas(p).GetEntry("Mascotas.Peso").Text = "13.5";
            Mascotas(p).SaveButton.PerformClick();
            if (Convert.ToDouble(Valor("SELECT Peso FROM Mascotas WHERE ID = " + firulais)) != 13.5)
                faltas.Add("pet's weight not edited");

            object bruno = Agregar(Propietarios(p), "Clientes.Nombre", "Bruno Diaz", "Clientes.Telefonos", "555-0102");
            // Bruno has no pets, so once he is selected the pets' form must show no record.
            if (bruno == null || Mascotas(p).SelectedID != null)
                faltas.Add("second owner not shown without pets");
            // The expected text is the resource caption, ": ", and the count of every Clientes
            // row, including those left by other facts in the fixture.
            if (Campo<Label>(p, "lblCantidadClientes").Text != Properties.Resources.g_Propietarios + ": " + Valor("SELECT COUNT(*) FROM Clientes"))
                faltas.Add("owner count " + Campo<Label>(p, "lblCantidadClientes").Text);

            // Typed in the owners' search box: Ana and her pet are shown.
            TextBox buscar = Campo<RuntimeGrid>(p, "runtimeGrid1").txtSearch;
            buscar.Text = "Ana P";
            // OnKeyUp is protected, so it is invoked through reflection to raise KeyUp as typing
            // would; setting Text alone does not raise it.
            typeof(Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(buscar, new object[] { new KeyEventArgs(Keys.P) });
            if (!Igual(Propietarios(p).SelectedID, ana) || Propietarios(p).GetEntry("Clientes.Nombre").Text != "Ana Perez")
                faltas.Add("owner not found by name");
            if (!Igual(Mascotas(p).SelectedID, firulais) || Mascotas(p).GetEntry("Mascotas.Nombre").Text != "Firulais")
                faltas.Add("the found owner's pet not shown");

            // A letter that cannot go out for want of an address flags the address, and leaves the e-mail's flag.
            object faltaEmail = Valor("SELECT FaltaEmail FROM ClientesFlags WHERE IDCliente = " + bruno);
            LG.Lg.Propietarios.UpdateClientesFlagsSetFaltaDatosMedio(Convert.ToInt32(bruno), Once.LogicaGlobal.TiposMediosTareasDoctorVet.Carta, true);
            // Equals on the boxed values also treats a DBNull read twice as unchanged.
            if (!Convert.ToBoolean(Valor("SELECT FaltaDireccion FROM ClientesFlags WHERE IDCliente = " + bruno)) || !Equals(Valor("SELECT FaltaEmail FROM ClientesFlags WHERE IDCliente = " + bruno), faltaEmail))
                faltas.Add("missing address not flagged");
            return faltas.ToArray();
        }

        static string[] SinNombre(frmPrincipal f)
        {
            var faltas = new List<string>();
            RuntimeInsert ri = Propietarios(Seccion(f));
            // Phone only: the save must be refused, returning null and keeping the form in Insert.
            if (Agregar(ri, "Clientes.Telefonos", "555-0202") != null || ri.State != RuntimeInsertStates.Insert)
                faltas.Add("saved without a name");
            if (Valor("SELECT COUNT(*) FROM Clientes WHERE Telefonos = '555-0202'").ToString() != "0")
                faltas.Add("owner without a name in the database");
            // Runs after the checks, before the fault list is returned.
            ri.AddButton.PerformClick();
            return faltas.ToArray();
        }

        // An owner with a pet, then the subscription ended: adding an owner or a pet and a new appointment are refused.
        static string[] Vencida(frmPrincipal f)
        {
            var faltas = new List<string>();
            Propietarios.Propietarios p = Seccion(f);
            Agregar(Propietarios(p), "Clientes.Nombre", "Gustavo Rey");
            Agregar(Mascotas(p), "Mascotas.Nombre", "Rocco");
            // The expiry is read from this shared flag; the finally block clears it, so later
            // checks on the same program are unaffected even if something here throws.
            LG.Lg.Inicio.SuscripcionVencida = true;
            try
            {
                foreach (RuntimeInsert ri in new[] { Propietarios(p), Mascotas(p) })
                {
                    ri.AddButton.PerformClick();
                    // Under an expired subscription, New must leave the form in Read, the state it
                    // is in after a save.
                    if (ri.State != RuntimeInsertStates.Read)
                        faltas.Add(ri.Table + " opened for a new record");
                }
                // Abierta gives back only a FrmAgendaAdd newly opened by this click, so null means
                // the agenda was refused.
                if (Abierta<Agenda.FrmAgendaAdd>(Campo<Button>(p, "btnAgenda")) != null)
                    faltas.Add("agenda opened");
            }
            finally
            {
                LG.Lg.Inicio.SuscripcionVencida = false;
            }
            return faltas.ToArray();
        }

        static string[] TelefonoRepetido(frmPrincipal f)
        {
            var faltas = new List<string>();
            RuntimeInsert ri = Propietarios(Seccion(f));
            // Saved first, then saved again unchanged through Update: her own phone must raise no
            // warning.
            object carla = Agregar(ri, "Clientes.Nombre", "Carla Gomez", "Clientes.Telefonos", "555-0303");
            ri.UpdateButton.PerformClick();
            ri.SaveButton.PerformClick();
            if (ri.State != RuntimeInsertStates.Read || !Igual(ri.SelectedID, carla))
                faltas.Add("owner not saved again with its own phone");
            // A phone list that contains Carla's number triggers the one expected warning; the box
            // is closed by the driver, and the result is not checked here.
            Agregar(ri, "Clientes.Nombre", "Dario Ruiz", "Clientes.Telefonos", "555-0909, 555-0303");
            return faltas.ToArray();
        }

        static string[] Baja(frmPrincipal f)
        {
            var faltas = new List<string>();
            Propietarios.Propietarios p = Seccion(f);
            // Guid "N" gives 32 hex digits without hyphens, so each run writes a photo file under
            // a new name.
            string foto = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            new System.Drawing.Bitmap(8, 8).Save(foto, System.Drawing.Imaging.ImageFormat.Png);
            object elena = Agregar(Propietarios(p), "Clientes.Nombre", "Elena Sosa", "Clientes.Telefonos", "555-0404");
            object michi = Agregar(Mascotas(p), "Mascotas.Nombre", "Michi");
            // As a click on each photo box stores the chosen file.
            string ruta = foto;
            // ruta is passed by ref and the call may change it, so the next line points it back at
            // the source file before the pet's photo.
            Logica.Lg.InsertRecursos("Clientes", int.Parse(elena.ToString()), ref ruta, null, null);
            ruta = foto;
            Logica.Lg.InsertRecursos("Mascotas", int.Parse(michi.ToString()), ref ruta, null, null);
            // Recursos stores paths relative to the resources folder, so each path is prefixed
            // with GetRecursosDir to test the files on disk.
            string[] archivos = Logica.Lg.rc.ExecuteDataTable("SELECT Ruta FROM Recursos WHERE (TablaEntidad = 'Clientes' AND IDEntidad = " + elena +
                ") OR (TablaEntidad = 'Mascotas' AND IDEntidad = " + michi + ")").Rows.Cast<System.Data.DataRow>().Select(r => LG.Lg.Inicio.GetRecursosDir() + r[0]).ToArray();
            if (archivos.Length != 2 || !archivos.All(File.Exists))
                faltas.Add("photos not stored");
            // The temporary source is removed so that only the stored copies remain to be checked
            // after the delete.
            File.Delete(foto);

            // Deletes the selected owner, Elena, together with her pet.
            Propietarios(p).Delete();
            // Each string holds a table and its key column, giving for example "SELECT COUNT(*)
            // FROM Mascotas WHERE IDCliente = " followed by her id.
            foreach (string tabla in new[] { "Clientes WHERE ID", "ClientesFlags WHERE IDCliente", "ClientesComunicacion WHERE IDCliente", "Mascotas WHERE IDCliente" })
                if (Valor("SELECT COUNT(*) FROM " + tabla + " = " + elena).ToString() != "0")
                    faltas.Add("left in " + tabla);
            // Both the files on disk and the Recursos rows of either id must be gone.
            if (archivos.Any(File.Exists) || Valor("SELECT COUNT(*) FROM Recursos WHERE IDEntidad IN (" + elena + ", " + michi + ")").ToString() != "0")
                faltas.Add("photos left");
            return faltas.ToArray();
        }

        // An owner whose pet has an appointment: the relation from Agenda refuses the delete.
        static string[] BajaRechazada(frmPrincipal f)
        {
            var faltas = new List<string>();
            Propietarios.Propietarios p = Seccion(f);
            object hugo = Agregar(Propietarios(p), "Clientes.Nombre", "Hugo Paz");
            object luna = Agregar(Mascotas(p), "Mascotas.Nombre", "Luna");
            // Written directly to the table; the appointment is three days ahead, for Hugo and
            // Luna.
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO Agenda (IDServicio, IDUsuario, IDCliente, IDMascota, FechaHora) VALUES (1, 1, " + hugo + ", " + luna + ", " +
                Logica.Lg.rc.GetSQLString(DateTime.Today.AddDays(3), false) + ")");
            // Refused by the relation; both rows must remain and stay selected in their forms.
            Propietarios(p).Delete();
            if (Valor("SELECT COUNT(*) FROM Clientes WHERE ID = " + hugo).ToString() != "1" || Valor("SELECT COUNT(*) FROM Mascotas WHERE ID = " + luna).ToString() != "1")
                faltas.Add("owner or pet deleted");
            if (!Igual(Propietarios(p).SelectedID, hugo) || !Igual(Mascotas(p).SelectedID, luna))
                faltas.Add("owner and pet not listed");
            return faltas.ToArray();
        }

        // The pets' grid search button, the birth date picked as the criterion, a range typed and searched; each step painted.
        static string[] BusquedaPorNacimiento(frmPrincipal f)
        {
            Propietarios.Propietarios p = Seccion(f);
            Agregar(Propietarios(p), "Clientes.Nombre", "Irene Vega");
            object kira = Agregar(Mascotas(p), "Mascotas.Nombre", "Kira");
            // The birth date is set by SQL, on 2 April 2019, inside the range searched below.
            Logica.Lg.rc.ExecuteNonQuery("UPDATE Mascotas SET Nacimiento = " + Logica.Lg.rc.GetSQLString(new DateTime(2019, 4, 2), false) + " WHERE ID = " + kira);
            // btnSearch is a private field of runtimeGrid2, the pets' grid.
            Campo<Button>(Campo<RuntimeGrid>(p, "runtimeGrid2"), "btnSearch").PerformClick();
            // The search window is taken as the last RuntimeForm open after the click.
            RuntimeForm busqueda = Application.OpenForms.OfType<RuntimeForm>().Last();
            RuntimeSearch rs = busqueda.RuntimeSearch;
            // DoEvents processes pending window messages so that each step is painted before the
            // next one.
            Application.DoEvents();
            rs.FindFieldInCombo1("Mascotas.Nacimiento");
            Application.DoEvents();
            // The range from 1 January to 31 December 2019 contains the date set above.
            Campo<DateTimePicker>(rs.SearchControl1, "dtpDesde").Value = new DateTime(2019, 1, 1);
            Campo<DateTimePicker>(rs.SearchControl1, "dtpHasta").Value = new DateTime(2019, 12, 31);
            Campo<Button>(rs, "btnSearch").PerformClick();
            Application.DoEvents();
            // Names are read only if the results grid has the column; otherwise the list is empty
            // and the check reports it.
            string[] halladas = rs.DataGridView.Columns.Contains("Mascotas.Nombre")
                ? rs.DataGridView.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Mascotas.Nombre"].Value.ToString()).ToArray() : new string[0];
            // Visibility is read before Close, because the search must leave the window open.
            bool abierta = busqueda.Visible;
            busqueda.Close();
            // Results ["Kira"] with the window open pass; anything else reports, for example,
            // "found Kira, Rex" or "found , form closed".
            return halladas.SequenceEqual(new[] { "Kira" }) && abierta ? new string[0] : new[] { "found " + string.Join(", ", halladas) + (abierta ? "" : ", form closed") };
        }

        /// <summary>
        /// Compares as strings so that boxed ids of different numeric types match, 7 and 7L both
        /// giving "7"; a null on either side counts as unequal, even two nulls.
        /// </summary>
        static bool Igual(object a, object b) { return a != null && b != null && a.ToString() == b.ToString(); }

        // The window the button opened (the main window closes it with the program).
        static T Abierta<T>(Button boton) where T : Form
        {
            // Windows of type T already open are counted and skipped, so the result is the newest
            // one the click added, or null.
            int antes = Application.OpenForms.OfType<T>().Count();
            boton.PerformClick();
            return Application.OpenForms.OfType<T>().Skip(antes).LastOrDefault();
        }

        static string[] Botones(frmPrincipal f)
        {
            var faltas = new List<string>();
            Propietarios.Propietarios p = Seccion(f);
            object fabian = Agregar(Propietarios(p), "Clientes.Nombre", "Fabian Luna", "Clientes.Telefonos", "555-0505");
            object toby = Agregar(Mascotas(p), "Mascotas.Nombre", "Toby");

            // The agenda form must open with the selected pet and owner already filled in.
            var agenda = Abierta<Agenda.FrmAgendaAdd>(Campo<Button>(p, "btnAgenda"));
            // With no agenda the null-conditional makes cita null, and the check below tests
            // agenda first.
            RuntimeInsert cita = (RuntimeInsert)agenda?.Controls.Find("runtimeInsert1", true)[0];
            if (agenda == null || cita.GetEntry("Agenda.IDMascota").Text != "Toby" || cita.GetEntry("Agenda.IDCliente").Text != "Fabian Luna")
                faltas.Add("agenda not on the pet and owner");
            // Each pair is a button and the module that must be visible on the clinic window it
            // opens; null for btnClinica checks only the pet and the title.
            foreach (string[] b in new[] { new[] { "btnHospedaje", "Hospedaje" }, new[] { "btnVacunacion", "Suministro planificado" }, new[] { "btnClinica", null } })
            {
                var ficha = Abierta<Clinica.FrmClinicaAdd>(Campo<Button>(p, b[0]));
                // The window's title must end with the pet's name, and its Mascota must be Toby.
                if (ficha == null || !Igual(ficha.Mascota.Id, toby) || !ficha.Text.EndsWith("Toby") || (b[1] != null && ficha.GetModulo(b[1])?.Visible != true))
                    faltas.Add(b[0] + " not on the pet's " + (b[1] ?? "clinic"));
            }

            var venta = Abierta<Movimientos.frmMovimientos>(Campo<Button>(p, "btnVender"));
            if (venta == null || !Igual(Entidad(venta, Properties.Resources.Movimientos_Ventas), fabian))
                faltas.Add("sale not for the owner");

            // The notices: a debt opens its collection, planned products the pet's planned supply.
            // A sale of 100 with nothing paid, as a sale registers it.
            string ahora = Logica.Lg.rc.GetSQLString(DateTime.Now, true);
            // Total of 100 for Fabian, followed by a payment of 0 on the newest sale, taken as
            // MAX(ID).
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO Ventas (IDCliente, IDUsuario, FechaHora, SubTotal, DescuentoRecargo, Total) VALUES (" + fabian + ", 1, " + ahora + ", 100, 0, 100)");
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO VentasPagos (IDVenta, IDUsuario, FechaHora, IDTipoPago, Pago) VALUES (" + Valor("SELECT MAX(ID) FROM Ventas") + ", 1, " + ahora + ", 1, 0)");
            // The debt is written directly as -100, the sign ClientesFlags uses for money owed.
            Logica.Lg.rc.ExecuteNonQuery("UPDATE ClientesFlags SET Deuda = -100 WHERE IDCliente = " + fabian);
            // A product planned for Toby seven days ahead, which is what raises the pets'
            // planned-products notice.
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO Suministro (IDUsuario, IDMascota, IDProducto, FechaTentativa) VALUES (1, " + toby + ", 1, " +
                Logica.Lg.rc.GetSQLString(DateTime.Today.AddDays(7), true) + ")");
            // Rebuilds the notice grids so they include the rows just written.
            p.UpdateUI();
            DataGridView avisos = Campo<DataGridView>(p, "grdInfoClientes");
            Movimientos.frmMovimientos cobro = Aviso<Movimientos.frmMovimientos>(p, avisos, LG.ClientesClass.TiposAvisosClientes.Deuda);
            if (cobro == null || cobro.GetModulo(Properties.Resources.Movimientos_CobroDeudas)?.Visible != true || !Igual(Entidad(cobro, Properties.Resources.Movimientos_CobroDeudas), fabian))
                faltas.Add("debt notice not opening its collection");
            Clinica.FrmClinicaAdd planificado = Aviso<Clinica.FrmClinicaAdd>(p, Campo<DataGridView>(p, "grdInfoMascotas"), Logica.PropietariosClass.TiposAvisosMascotas.ProductosPlanificados);
            if (planificado == null || !Igual(planificado.Mascota.Id, toby) || planificado.GetModulo("Suministro planificado")?.Visible != true)
                faltas.Add("planned products notice not opening the pet's planned supply");
            return faltas.ToArray();
        }

        /// <summary>
        /// IDEntidad is a non-public property of the panel, read through reflection; a missing
        /// module throws here.
        /// </summary>
        static object Entidad(AddForm form, string modulo)
        {
            AddPanel panel = form.GetModulo(modulo);
            return panel.GetType().GetProperty("IDEntidad", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(panel);
        }

        // A click on the notice of that type, and the window it opened (null when none did).
        static T Aviso<T>(Propietarios.Propietarios p, DataGridView avisos, object tipo) where T : Form
        {
            int antes = Application.OpenForms.OfType<T>().Count();
            // Matches the first cell against the notice type with Equals on boxed values, so the
            // cell must hold that same enum type.
            DataGridViewRow fila = avisos.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => Equals(r.Cells[0].Value, tipo));
            if (fila == null)
                return null;
            // OnCellClick is protected; it is invoked on column 1 of the matching row as a user's
            // click would be.
            typeof(DataGridView).GetMethod("OnCellClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(avisos, new object[] { new DataGridViewCellEventArgs(1, fila.Index) });
            return Application.OpenForms.OfType<T>().Skip(antes).LastOrDefault();
        }

        #endregion
    }
}
