/*
 * Tests that drive the Agenda section and its appointment window in the running program through
 * their controls, and then check the database and the grids. Each test passes a check to Sin,
 * which runs it through driver.EnVentana. Sin asserts that the check returns no faults and that
 * exactly the expected message boxes appeared, in order. The checks seed rows with direct SQL on
 * Logica.Lg.rc (Insertar, Propietario, Turno), show the section through its button (Seccion), and
 * then find rows by type and ID (Fila). All tests share one program, so each check books today at
 * hours that no other check uses, so that rows looked up by time stay unique.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;
using Once.Data;
using Once.Data.RuntimeControls;
using Once.Lib;
using SelvoLix.Agenda;
using Xunit;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Tests
{
    /// <summary>
    /// The Agenda section and its appointment window (FrmAgendaAdd with AgendaAdd), driven through their own
    /// controls on one program started for the whole class. Each test books today at hours of its own and
    /// hands back what it found wrong.
    /// </summary>
    public class AgendaTests : IClassFixture<Programa>
    {
        /// <summary>
        /// Comes from the class fixture, so every test in the class shares it, along with its
        /// growing Errores list.
        /// </summary>
        readonly Driver driver;

        public AgendaTests(Programa programa) { driver = programa.Host.Driver; }

        // The check finds nothing wrong, and exactly the message boxes given come up meanwhile.
        void Sin(Func<frmPrincipal, string[]> prueba, params string[] mensajes)
        {
            // Errores keeps what earlier tests logged, so only the entries after this count belong
            // to this check.
            int antes = driver.Errores.Length;
            Assert.Equal(new string[0], driver.EnVentana(prueba));
            // The comparison is ordered, and each expected text must appear with the "message box:
            // " prefix the driver logs.
            Assert.Equal(mensajes.Select(m => "message box: " + m), driver.Errores.Skip(antes));
        }

        [Fact]
        public void AnAppointmentAddedThroughAgendaAddAppearsInTheDaysList() { Sin(Agregada); }

        [Fact]
        public void MarkingDonePersists() { Sin(Realizada); }

        [Fact]
        public void DeletingRemovesItButASupplyStays()
        {
            // There are two boxes, in this order: the delete confirmation, then the notice that
            // the selected supply row cannot be changed.
            Sin(Eliminada, "¿Desea eliminar el registro seleccionado?", Properties.Resources.Agenda_NoEsPosibleModificarSuministros);
        }

        [Fact]
        public void AnInlineEditBooksAFreeSlotOrChangesTheBookedService() { Sin(EnLinea); }

        [Fact]
        public void AnAppointmentWithoutItsTimeIsRefusedWithItsMessage()
        {
            // The expected text is the Once library's RuntimeInsert_Required resource with " Fecha
            // Hora" appended, read from the assembly that holds RuntimeConnection.
            Sin(SinFecha, new ResourceManager("Once.Properties.Resources", typeof(RuntimeConnection).Assembly).GetString("RuntimeInsert_Required") + " Fecha Hora");
        }

        [Fact]
        public void NewAndEditWaitForTheSubscription()
        {
            // The expected text is two resource strings around the value of LG's non-public field
            // tipoAplicacionWeb, which is read inside EnVentana like the checks.
            var mensajes = new ResourceManager("Once.LogicaGlobal.Properties.Resources", typeof(LG).Assembly);
            string vencida = mensajes.GetString("Inicio_SuscripcionVencida1") + " "
                + driver.EnVentana(f => typeof(LG).GetField("tipoAplicacionWeb", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(LG.Lg))
                + " " + mensajes.GetString("Inicio_SuscripcionVencida2");
            // The message is expected twice: once for the new button and once for the modify
            // button.
            Sin(Vencida, vencida, vencida);
        }

        #region In the program's domain
        /// <summary>
        /// The search is recursive and takes the first match, so a missing name throws
        /// IndexOutOfRangeException and a control of another type throws InvalidCastException.
        /// </summary>
        static T Control<T>(Control contenedor, string nombre) where T : Control { return (T)contenedor.Controls.Find(nombre, true)[0]; }

        static RuntimeConnection Rc { get { return Logica.Lg.rc; } }

        /// <summary>
        /// Clicking the button shows the section, and its Tag carries the key that GetModulo looks
        /// the module up by.
        /// </summary>
        static Agenda.Agenda Seccion(frmPrincipal f)
        {
            Button boton = Control<Button>(f, "btnAgenda");
            boton.PerformClick();
            return (Agenda.Agenda)f.GetModulo((string)boton.Tag);
        }

        /// <summary>
        /// The new row's ID is taken as the table's MAX(ID), which holds only while IDs grow and
        /// nothing else inserts in between.
        /// </summary>
        static int Insertar(string sql, string tabla)
        {
            Rc.ExecuteNonQuery(sql);
            return Convert.ToInt32(Rc.ExecuteScalar("SELECT MAX(ID) FROM " + tabla));
        }

        // An owner and a pet of that name; the owner's ID.
        static int Propietario(string nombre)
        {
            // The name goes into the SQL as a literal between single quotes, so it must not
            // contain one. The pet's name is derived from it, which is how Agregada recognises the
            // pet.
            int idCliente = Insertar("INSERT INTO Clientes (Nombre) VALUES ('" + nombre + "')", "Clientes");
            Insertar("INSERT INTO Mascotas (IDCliente, Nombre) VALUES (" + idCliente + ", 'Mascota de " + nombre + "')", "Mascotas");
            return idCliente;
        }

        // An appointment for the seed service at that hour of today, booked as the day grid books it.
        static int Turno(double horas)
        {
            LG.Lg.Agenda.InsertOUpdateTurnoTarea(1, "1", DateTime.Today.AddHours(horas));
            // The appointment is found again by its exact time, so each hour must be booked once
            // per run; with two rows at that time, ExecuteScalar returns only the first row it
            // reads.
            return Convert.ToInt32(Rc.ExecuteScalar("SELECT ID FROM Agenda WHERE FechaHora = " + Rc.GetSQLString(DateTime.Today.AddHours(horas), false)));
        }

        static DataGridViewRow Fila(Agenda.Agenda seccion, int id, string tipo = "Agenda")
        {
            // The list mixes appointment and supply rows whose IDs come from different tables, so
            // both Tipo and ID must match. The result is null when no such row is listed, which
            // Eliminada uses to detect removal.
            return Control<DataGridView>(seccion, "grdTurnosTareas").Rows.Cast<DataGridViewRow>()
                .FirstOrDefault(r => r.Cells["Tipo"].Value.ToString() == tipo && Convert.ToInt32(r.Cells["ID"].Value) == id);
        }

        // Only these rows of the section's list selected.
        static void Elegir(Agenda.Agenda seccion, params DataGridViewRow[] filas)
        {
            // Clearing first keeps earlier selections from joining this one and acting on rows of
            // other checks.
            Control<DataGridView>(seccion, "grdTurnosTareas").ClearSelection();
            foreach (DataGridViewRow fila in filas)
                fila.Selected = true;
        }

        static RuntimeInsert Editor(FrmAgendaAdd frm) { return Control<RuntimeInsert>(frm, "runtimeInsert1"); }

        // Nuevo > Tarea/Cita opens the appointment window; choosing the owner picks the pet; saved, the
        // appointment shows in the Agenda section's list and on its day grid at its time.
        static string[] Agregada(frmPrincipal f)
        {
            var faltas = new List<string>();
            // The owner is seeded by SQL so that the window's owner combo can offer it.
            int idCliente = Propietario("Ana Agenda");
            ((ToolStripMenuItem)typeof(frmPrincipal).GetField("tareaCita_ToolStripMenuItem", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
            // The window just opened is taken as the last FrmAgendaAdd in OpenForms.
            FrmAgendaAdd frm = Application.OpenForms.OfType<FrmAgendaAdd>().Last();
            RuntimeInsert ri = Editor(frm);
            ri.AddButton.PerformClick();
            ComboBox clientes = (ComboBox)ri.GetEntry("Agenda.IDCliente");
            if (!clientes.Enabled || ((TextBoxBase)ri.GetEntry("Agenda.Descripcion")).ReadOnly)
                faltas.Add("entries closed on a new appointment");
            // Selecting by the owner's ID is meant to fill the pet entry with that owner's pet,
            // which the next line checks.
            clientes.SelectedIndex = ComboList.IndexByItemData(idCliente.ToString(), clientes);
            if (((ComboBox)ri.GetEntry("Agenda.IDMascota")).Text != "Mascota de Ana Agenda")
                faltas.Add("pet of the owner");
            DateTimePicker fecha = (DateTimePicker)ri.GetEntry("Agenda.FechaHora");
            // The picker must be checked for the time to count; SinFecha unchecks it to get the
            // refusal.
            fecha.Checked = true;
            fecha.Value = DateTime.Today.AddHours(9.5);
            ri.GetEntry("Agenda.Descripcion").Text = "Control de Ana";
            ri.SaveButton.PerformClick();
            frm.Close();

            DataTable guardada = Rc.ExecuteDataTable("SELECT ID, IDMascota, IDServicio FROM Agenda WHERE Descripcion = 'Control de Ana'");
            // The saved row must point to the owner's only pet, which is found by IDCliente.
            if (guardada.Rows.Count != 1 || guardada.Rows[0]["IDMascota"].ToString() != Rc.ExecuteScalar("SELECT ID FROM Mascotas WHERE IDCliente = " + idCliente).ToString())
                return faltas.Concat(new[] { "saved appointment: " + guardada.Rows.Count }).ToArray();
            Agenda.Agenda seccion = Seccion(f);
            DataGridViewRow fila = Fila(seccion, Convert.ToInt32(guardada.Rows[0]["ID"]));
            // The list row must show the booked time in a visible FechaTentativa cell and keep the
            // Mascota cell hidden.
            if (fila == null || (DateTime)fila.Cells["FechaTentativa"].Value != DateTime.Today.AddHours(9.5) || !fila.Cells["FechaTentativa"].Visible || fila.Cells["Mascota"].Visible)
                faltas.Add("day's list");
            // From the rows these checks use, grdAgenda steps by 15 minutes from 8:00: row 2 is
            // 8:30, row 4 is 9:00, row 5 is 9:15, and row 6 is 9:30. Column 1 is the service,
            // expected here to read Consulta.
            if ((string)Control<DataGridView>(seccion, "grdAgenda")[1, 6].FormattedValue != "Consulta")
                faltas.Add("day grid at 9:30: " + Control<DataGridView>(seccion, "grdAgenda")[1, 6].FormattedValue);
            return faltas.ToArray();
        }

        // The done button marks the selected appointment done in the database, and the list shows it so.
        static string[] Realizada(frmPrincipal f)
        {
            int id = Turno(11);
            Agenda.Agenda seccion = Seccion(f);
            Elegir(seccion, Fila(seccion, id));
            // This is the done button. UpdateUI then refreshes the list before its row is read
            // again.
            Control<Button>(seccion, "btnSiNo").PerformClick();
            seccion.UpdateUI();
            var faltas = new List<string>();
            if (!Convert.ToBoolean(Rc.ExecuteScalar("SELECT Realizado FROM Agenda WHERE ID = " + id)))
                faltas.Add("not done in the database");
            if (Fila(seccion, id).Cells["EstadoRealizadoAgenda"].Value.ToString() != "True")
                faltas.Add("not done in the list");
            return faltas.ToArray();
        }

        // Deleting a selection, confirmed, removes the appointment; a planned supply of the same day stays, with its message.
        static string[] Eliminada(frmPrincipal f)
        {
            int id = Turno(13);
            int idCliente = Propietario("Beto Suministro");
            // This gives the new owner a ClientesComunicacion row, with PlanificadasTarea at -1,
            // next to the supply.
            Rc.ExecuteNonQuery("INSERT INTO ClientesComunicacion (IDCliente, PlanificadasTarea) VALUES (" + idCliente + ", -1)");
            // The supply is set for 13:30 today, beside the 13:00 appointment, so both show in the
            // day's list and can be selected together.
            int idSuministro = Insertar("INSERT INTO Suministro (IDUsuario, IDMascota, IDCliente, IDProducto, FechaTentativa) VALUES (1, " +
                Rc.ExecuteScalar("SELECT ID FROM Mascotas WHERE IDCliente = " + idCliente) + ", " + idCliente + ", 1, " + Rc.GetSQLString(DateTime.Today.AddHours(13.5), false) + ")", "Suministro");
            Agenda.Agenda seccion = Seccion(f);
            Elegir(seccion, Fila(seccion, id), Fila(seccion, idSuministro, "Suministro"));
            // This static flag makes the driver answer yes to the confirmation. The finally resets
            // it so later boxes are not answered yes.
            Driver.ResponderSi = true;
            try { Control<Button>(seccion, "btnEliminar").PerformClick(); }
            finally { Driver.ResponderSi = false; }
            var faltas = new List<string>();
            if (Convert.ToInt32(Rc.ExecuteScalar("SELECT COUNT(*) FROM Agenda WHERE ID = " + id)) != 0 || Fila(seccion, id) != null)
                faltas.Add("appointment still there");
            if (Convert.ToInt32(Rc.ExecuteScalar("SELECT COUNT(*) FROM Suministro WHERE ID = " + idSuministro)) != 1)
                faltas.Add("supply deleted");
            return faltas.ToArray();
        }

        // The day grid's service cell: choosing another service for a booked slot changes it, passing through
        // a free slot books nothing, choosing a service for a free slot books it.
        static string[] EnLinea(frmPrincipal f)
        {
            int idVacuna = Insertar("INSERT INTO Productos (Nombre, IDCategoria, IDUnidad) VALUES ('Vacuna en linea', 1, 16)", "Productos");
            int id = Turno(8.5);
            Agenda.Agenda seccion = Seccion(f);
            DataGridView grilla = Control<DataGridView>(seccion, "grdAgenda");
            // Entering the service cell of the booked 8:30 row must start an edit, because the
            // next line casts EditingControl to a ComboBox.
            grilla.CurrentCell = grilla[1, 2];
            ((ComboBox)grilla.EditingControl).SelectedValue = idVacuna;
            // The cursor passes through 9:00 without choosing anything and stops at 9:15, where
            // service 1 is chosen.
            grilla.CurrentCell = grilla[1, 4];
            grilla.CurrentCell = grilla[1, 5];
            ((ComboBox)grilla.EditingControl).SelectedValue = 1;
            // Moving to another cell ends the edit of the 9:15 cell, so its choice is handled
            // before the database is read.
            grilla.CurrentCell = grilla[0, 0];
            var faltas = new List<string>();
            if (Convert.ToInt32(Rc.ExecuteScalar("SELECT IDServicio FROM Agenda WHERE ID = " + id)) != idVacuna || (string)grilla[1, 2].FormattedValue != "Vacuna en linea")
                faltas.Add("booked slot's service");
            if (Convert.ToInt32(Rc.ExecuteScalar("SELECT COUNT(*) FROM Agenda WHERE FechaHora = " + Rc.GetSQLString(DateTime.Today.AddHours(9), false))) != 0)
                faltas.Add("a slot passed through was booked");
            if (Convert.ToInt32(Rc.ExecuteScalar("SELECT COUNT(*) FROM Agenda WHERE IDServicio = 1 AND FechaHora = " + Rc.GetSQLString(DateTime.Today.AddHours(9.25), false))) != 1)
                faltas.Add("free slot not booked");
            return faltas.ToArray();
        }

        // The section's new button opens the window on a new appointment; saved without its time it is refused.
        static string[] SinFecha(frmPrincipal f)
        {
            int antes = Convert.ToInt32(Rc.ExecuteScalar("SELECT COUNT(*) FROM Agenda"));
            Control<Button>(Seccion(f), "btnNuevo").PerformClick();
            FrmAgendaAdd frm = Application.OpenForms.OfType<FrmAgendaAdd>().Last();
            RuntimeInsert ri = Editor(frm);
            ((DateTimePicker)ri.GetEntry("Agenda.FechaHora")).Checked = false;
            ri.GetEntry("Agenda.Descripcion").Text = "Sin hora";
            ri.SaveButton.PerformClick();
            var faltas = new List<string>();
            // A refused save leaves the editor in Insert and the table's row count unchanged.
            if (ri.State != RuntimeInsertStates.Insert || Convert.ToInt32(Rc.ExecuteScalar("SELECT COUNT(*) FROM Agenda")) != antes)
                faltas.Add("saved without its time");
            // The window is closed only after the check, because State is read from its editor.
            frm.Close();
            return faltas.ToArray();
        }

        // With the subscription due, neither new nor edit opens the appointment window.
        static string[] Vencida(frmPrincipal f)
        {
            int id = Turno(14);
            Agenda.Agenda seccion = Seccion(f);
            // All open windows are counted, so any window that opens fails the check, not just
            // FrmAgendaAdd.
            int ventanas = Application.OpenForms.Count;
            // The finally clears the flag even if a click throws, so later tests run with the
            // subscription valid.
            LG.Lg.Inicio.SuscripcionVencida = true;
            try
            {
                Control<Button>(seccion, "btnNuevo").PerformClick();
                Elegir(seccion, Fila(seccion, id));
                Control<Button>(seccion, "btnModificar").PerformClick();
            }
            finally { LG.Lg.Inicio.SuscripcionVencida = false; }
            return Application.OpenForms.OfType<FrmAgendaAdd>().Any() || Application.OpenForms.Count != ventanas ? new[] { "window opened" } : new string[0];
        }
        #endregion
    }
}
