/*
 * Drives the clinic window end to end through its real controls. Each xUnit fact runs a check on
 * the window thread through Probar, which also appends any message boxes the driver closed during
 * that check. Each check seeds its own client, pet and products with direct SQL and opens the
 * window from the Clínica section through Abrir. It then clicks buttons, sets fields and reads the
 * database back, adding a short text for every mismatch. Helpers that find controls walk the whole
 * control tree, so lookups depend on tree order and on control names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Once.Data.RuntimeControls;
using Once.Lib;
using Once.LogicaGlobal;
using SelvoLix.Clinica;
using Xunit;

namespace SelvoLix.Tests
{
    /// <summary>
    /// The clinic window opened as a user does, from the Clínica section on a new pet, and each of its
    /// modules used through its own controls. Each check hands back what it found wrong (message boxes
    /// the driver closed are listed in Driver.Errores).
    /// </summary>
    public class ClinicaTests : IClassFixture<Programa>
    {
        /// <summary>
        /// Taken from the shared Programa fixture, so every test in the class drives the same
        /// running application and database.
        /// </summary>
        readonly Driver driver;

        /// <summary>
        /// Rows left by earlier tests stay in the database; each check keys its queries on its own
        /// new pet or product IDs, so they do not collide.
        /// </summary>
        public ClinicaTests(Programa programa) { driver = programa.Host.Driver; }

        // Runs the check on the window thread and gives back its faults and the messages shown meanwhile.
        string[] Probar(Func<frmPrincipal, string[]> prueba)
        {
            // Counts the messages already recorded, so only those raised while this check runs are
            // reported.
            int vistos = driver.Errores.Length;
            // Errores is read only after EnVentana returns, so messages shown during the check are
            // included. ToArray fixes the result before another test can add more.
            return driver.EnVentana(prueba).Concat(driver.Errores.Skip(vistos)).ToArray();
        }

        /// <summary>
        /// Depth-first, parent before children, over every nested control. Callers that take First
        /// rely on this order to reach the intended combo box or button.
        /// </summary>
        static IEnumerable<Control> Todos(Control c)
        {
            foreach (Control h in c.Controls)
            {
                yield return h;
                foreach (Control n in Todos(h))
                    yield return n;
            }
        }

        /// <summary>
        /// Searches all descendants by name and takes the first match. It throws if no control has
        /// that name or if the match is not a T.
        /// </summary>
        static T Buscar<T>(Control c, string nombre) where T : Control { return (T)c.Controls.Find(nombre, true)[0]; }

        /// <summary>
        /// Returns the raw scalar. Callers convert it or compare it with null themselves.
        /// </summary>
        static object Escalar(string sql) { return Logica.Lg.rc.ExecuteScalar(sql); }

        // A client and a pet of 10 kg, as Clientes leaves them.
        static int NuevaMascota()
        {
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO Clientes (Nombre) VALUES ('Ana Perez')");
            // MAX(ID) is taken as the row just inserted. This holds only while nothing else
            // inserts into the table concurrently.
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO Mascotas (IDCliente, Nombre, Peso) VALUES (" + Escalar("SELECT MAX(ID) FROM Clientes") + ", 'Toby', 10)");
            return Convert.ToInt32(Escalar("SELECT MAX(ID) FROM Mascotas"));
        }

        /// <summary>
        /// With a non-null servicio, that text is used as a ProductosServicios column name and set
        /// to -1 for the product. With null, no service row is written, as for the vaccines below.
        /// </summary>
        static int NuevoProducto(string nombre, int categoria, string servicio)
        {
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO Productos (Nombre, IDCategoria, IDUnidad) VALUES ('" + nombre + "', " + categoria + ", 16)");
            int id = Convert.ToInt32(Escalar("SELECT MAX(ID) FROM Productos"));
            if (servicio != null)
                Logica.Lg.rc.ExecuteNonQuery("INSERT INTO ProductosServicios (IDProducto, " + servicio + ") VALUES (" + id + ", -1)");
            return id;
        }

        /// <summary>
        /// The button's Tag holds the module key, so the section object is looked up only after the
        /// click has shown it.
        /// </summary>
        static Clínica Seccion(frmPrincipal f)
        {
            Button boton = Buscar<Button>(f, "btnClinica");
            boton.PerformClick();
            return (Clínica)f.GetModulo((string)boton.Tag);
        }

        // The Clínica section on the pet, and its "Abrir clínica" button.
        static FrmClinicaAdd Abrir(frmPrincipal f, int idMascota)
        {
            Clínica seccion = Seccion(f);
            // The first combo box in tree order is taken as the pet selector. ComboList maps the
            // pet ID to its item index.
            ComboBox mascotas = Todos(seccion).OfType<ComboBox>().First();
            mascotas.SelectedIndex = ComboList.IndexByItemData(idMascota, mascotas);
            Todos(seccion).OfType<Button>().First(b => b.Text == "Abrir clínica").PerformClick();
            // The newest open FrmClinicaAdd is assumed to be the one the button just opened.
            return Application.OpenForms.OfType<FrmClinicaAdd>().Last();
        }

        [Fact]
        public void VisitSavesTemperatureWeightAndNoteAndShowsInTheHistory()
        {
            // Exactly one message is expected: the refusal of the visit without a note. Any other
            // message box or fault makes the arrays differ.
            Assert.Equal(new[] { "message box: Revise el valor ingresado en: Texto de la consulta" }, Probar(Visita));
        }

        static string[] Visita(frmPrincipal f)
        {
            var faltas = new List<string>();
            int idMascota = NuevaMascota();
            // Opened as the Clientes buttons do, the note starts empty: a visit without it is refused (the
            // message is the only one expected) and nothing is saved.
            using (FrmClinicaAdd form = new FrmClinicaAdd("Toby", null, new Mascota(idMascota, "Toby")))
            {
                form.Show();
                ((ClinicaAdd)form.GetModulo("Clínica")).btnGuardarClinica.PerformClick();
                if (Escalar("SELECT COUNT(*) FROM MascotasClinica WHERE IDMascota = " + idMascota).ToString() != "0")
                    faltas.Add("visit without a note saved");
            }
            using (FrmClinicaAdd form = Abrir(f, idMascota))
            {
                // This second window comes through the section rather than the constructor, so its
                // fields are filled the way a user reaches them.
                ClinicaAdd visita = (ClinicaAdd)form.GetModulo("Clínica");
                var nota = Buscar<Once.Lib.Controls.RichTextBoxPanel>(visita, "rtfPanel");
                // Values are formatted with the current culture, so the form parses them back as
                // 38.5 and 12.5 whatever the decimal separator is.
                Buscar<TextBox>(visita, "txtTemp").Text = 38.5m.ToString();
                Buscar<TextBox>(visita, "txtPeso").Text = 12.5m.ToString();
                nota.Text = "Control anual.\nVacunas al día.\nVuelve en un año.";
                visita.btnGuardarClinica.PerformClick();
                // The join requires the visit row and its exploration row together. The pet filter
                // keeps rows of other tests out.
                DataTable t = Logica.Lg.rc.ExecuteDataTable("SELECT * FROM MascotasClinica INNER JOIN MascotasClinicaExploracion ON MascotasClinica.ID = MascotasClinicaExploracion.IDMascotasClinica WHERE IDMascota = " + idMascota);
                // One row must hold both measurements, the start of the note and user 1. Any
                // failure is reported as the row count alone.
                if (t.Rows.Count != 1 || Convert.ToDecimal(t.Rows[0]["Temperatura"]) != 38.5m || Convert.ToDecimal(t.Rows[0]["Peso"]) != 12.5m
                    || !t.Rows[0]["Texto"].ToString().StartsWith("Control anual.") || Convert.ToInt32(t.Rows[0]["IDUsuario"]) != 1)
                    faltas.Add("visit rows " + t.Rows.Count);
                // Saving a visit must also overwrite the pet's stored weight of 10 with 12.5.
                if (Convert.ToDecimal(Escalar("SELECT Peso FROM Mascotas WHERE ID = " + idMascota)) != 12.5m)
                    faltas.Add("pet's weight not updated");
            }

            // The section lists the visit above a supply given the day before; a click on its title selects it; the printed history carries it.
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO Suministro (IDUsuario, IDMascota, IDProducto, FechaTentativa, FechaSuministro) VALUES (1, " + idMascota + ", 1, " +
                Logica.Lg.rc.GetSQLString(DateTime.Today.AddDays(-1), true) + ", " + Logica.Lg.rc.GetSQLString(DateTime.Today.AddDays(-1), true) + ")");
            Clínica seccion = Seccion(f);
            // The entry title is found by the weight as the section writes it. With "F", 12.5
            // becomes 12.50 with the culture's separator, followed by kg.
            Label titulo = Todos(seccion).OfType<Label>().FirstOrDefault(l => l.Text.Contains(12.5m.ToString("F") + "kg"));
            if (titulo == null)
                faltas.Add("visit not in the history");
            else
            {
                // Control.OnClick is protected, so it is invoked by reflection to raise the
                // label's Click handlers as a mouse click would.
                typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(titulo, new object[] { EventArgs.Empty });
                // A single-line border is what the check takes as the mark of the selected entry.
                if (titulo.BorderStyle != BorderStyle.FixedSingle)
                    faltas.Add("entry not selected by its title");
            }
            // The entry's box is as high as its three lines.
            RichTextBox entrada = Todos(seccion).OfType<RichTextBox>().FirstOrDefault(r => r.Text.Contains("Vuelve en un año."));
            // GetPositionFromCharIndex gives the top of the third line. Adding one font height
            // gives its bottom, which the box must reach.
            if (entrada == null || entrada.Height < entrada.GetPositionFromCharIndex(entrada.Text.IndexOf("Vuelve")).Y + entrada.Font.Height)
                faltas.Add("entry not showing its three lines");
            // The printed data must carry the visit's note text.
            if (!Impreso(seccion).Contains("Control anual."))
                faltas.Add("printed history");
            return faltas.ToArray();
        }

        // The entries of the section's printed history.
        static string Impreso(Clínica seccion)
        {
            // Clicking Imprimir opens a report form, and the newest one is taken. The using block
            // closes it once its data has been read.
            Todos(seccion).OfType<Button>().First(b => b.Text == "Imprimir").PerformClick();
            using (var reporte = Application.OpenForms.OfType<Reportes.frmReportes>().Last())
                return string.Join("\n", ((DataTable)reporte.reportViewer1.LocalReport.DataSources.Single(d => d.Name == "Clinica2").Value).Rows.Cast<DataRow>().Select(r => r["Texto"]));
        }

        [Fact]
        public void ComplementaryStudySavesTheDetailValuesOfItsItems()
        {
            // No faults and no message boxes are expected.
            Assert.Equal(new string[0], Probar(Estudio));
        }

        static string[] Estudio(frmPrincipal f)
        {
            // The lists below report fixed texts, except where a count or the saved values help
            // show what differed.
            var faltas = new List<string>();
            int idMascota = NuevaMascota();
            // A data form holding EstudiosCItems writes its fields' labels, with spaces ("I D Unidad").
            ((ToolStripMenuItem)typeof(frmPrincipal).GetField("productoServicioToolStripMenuItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(f)).PerformClick();
            // Only the opening of the data form matters here, so it is closed at once.
            Application.OpenForms.OfType<RuntimeForm>().Last().Close();
            // Only Hemograma carries the complementary-study flag. Radiografia is flagged as an
            // image study, so the combo must leave it out.
            int hemograma = NuevoProducto("Hemograma", 1, "EsEstudioComplementario");
            NuevoProducto("Radiografia", 1, "EsEstudioPorImagen");
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO EstudiosCItems (Item) VALUES ('Hematocrito')");
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO EstudiosCItems (Item) VALUES ('Leucocitos')");
            // The two items are taken to have consecutive IDs: Hematocrito is leucocitos − 1.
            int leucocitos = Convert.ToInt32(Escalar("SELECT MAX(ID) FROM EstudiosCItems"));
            foreach (int item in new[] { leucocitos - 1, leucocitos })
                Logica.Lg.rc.ExecuteNonQuery("INSERT INTO EstudiosCDetalle (IDProducto, IDEstudiosCItems) VALUES (" + hemograma + ", " + item + ")");

            using (FrmClinicaAdd form = Abrir(f, idMascota))
            {
                form.MuestraModulo("Estudios complementarios");
                RuntimeInsert estudio = Buscar<RuntimeInsert>(form, "riEstudiosC");
                // New starts a blank record, so the combo and the detail grid are empty before the
                // study is chosen.
                estudio.New();
                ComboBox combo = (ComboBox)estudio.GetEntry("MascotasEC.IDEstudio_ProductosServicios");
                // Only the services flagged as complementary studies are offered.
                if (combo.Items.Count != 1 || combo.FindStringExact("Hemograma") != 0)
                    faltas.Add("studies offered: " + combo.Items.Count);
                combo.SelectedIndex = combo.FindStringExact("Hemograma");
                // Leaving the study fills its items in the detail grid.
                estudio.GetEntry("MascotasEC.Notas").Focus();
                DataGridView detalle = estudio.GetDataGridView("MascotasECDetalle");
                // Without exactly two data rows the later cell indexes would be meaningless, so
                // the check stops here.
                if (detalle.Rows.Cast<DataGridViewRow>().Count(r => !r.IsNewRow) != 2)
                    return faltas.Concat(new[] { "detail rows " + detalle.Rows.Count }).ToArray();
                // As a user types them: leaving the item cell first.
                detalle.CurrentCell = detalle[1, 0];
                detalle[1, 0].Value = "45";
                detalle.CurrentCell = detalle[1, 1];
                detalle[1, 1].Value = "8000";
                detalle.EndEdit();
                // Save writes the clinic row, the study and its detail. All are read back by the
                // pet's clinic row ID.
                estudio.Save();
                object idClinica = Escalar("SELECT ID FROM MascotasClinica WHERE IDMascota = " + idMascota);
                if (idClinica == null || Escalar("SELECT IDEstudio_ProductosServicios FROM MascotasEC WHERE IDMascotasClinica = " + idClinica).ToString() != hemograma.ToString())
                    return faltas.Concat(new[] { "study not saved" }).ToArray();
                // The detail is keyed by the clinic row's ID. Ordering by item ID gives a stable
                // text: with items 7 and 8 it reads "7=45,8=8000".
                string valores = string.Join(",", Logica.Lg.rc.ExecuteDataTable("SELECT IDEstudiosCItem, Valor FROM MascotasECDetalle WHERE IDMascotasEC = " + idClinica + " ORDER BY IDEstudiosCItem")
                    .Rows.Cast<DataRow>().Select(r => r[0] + "=" + r[1]));
                if (valores != (leucocitos - 1) + "=45," + leucocitos + "=8000")
                    faltas.Add("detail values " + valores);
            }
            // The history shows the study under its product's name, and prints its values.
            Clínica seccion = Seccion(f);
            // The history lists the study in a text box, after a colon, under its product's name.
            if (!Todos(seccion).OfType<TextBox>().Any(t => t.Text.Contains(": Hemograma")))
                faltas.Add("study not in the history");
            // The printed history must show the item name, one or more spaces, then its value.
            if (!System.Text.RegularExpressions.Regex.IsMatch(Impreso(seccion), @"Hematocrito +45"))
                faltas.Add("study not printed");
            return faltas.ToArray();
        }

        [Fact]
        public void PlannedSupplyIsPlannedMarkedGivenAndDeleted()
        {
            // The only expected message is the delete confirmation. The later check shows whether
            // the row survived it.
            Assert.Equal(new[] { "message box: ¿Desea eliminar el registro seleccionado?" }, Probar(Planificado));
        }

        /// <summary>
        /// Compares only the date part of FechaTentativa, so tentativa must be a midnight date such
        /// as DateTime.Today plus days. Returns null when no dose matches.
        /// </summary>
        static DataRow Dosis(int idMascota, int idProducto, DateTime tentativa)
        {
            // Each call queries again, because DataRows are snapshots and do not follow later
            // updates.
            return Logica.Lg.rc.ExecuteDataTable("SELECT * FROM Suministro WHERE IDMascota = " + idMascota + " AND IDProducto = " + idProducto).Rows.Cast<DataRow>()
                .FirstOrDefault(r => Convert.ToDateTime(r["FechaTentativa"]).Date == tentativa);
        }

        static string[] Planificado(frmPrincipal f)
        {
            var faltas = new List<string>();
            int idMascota = NuevaMascota();
            // Both are plain products without a service row, created under category 3.
            int sextuple = NuevoProducto("Vacuna sextuple", 3, null), rabia = NuevoProducto("Vacuna antirrabica", 3, null);
            using (FrmClinicaAdd form = Abrir(f, idMascota))
            {
                form.MuestraModulo("Suministro planificado");
                Planificadas planificadas = (Planificadas)form.GetModulo("Suministro planificado");
                ComboBox modos = Buscar<ComboBox>(planificadas, "cmbModo");
                // Changing the mode swaps the entry control shown inside the module, so the
                // matching control is looked up only afterwards.
                modos.SelectedIndex = ComboList.IndexByItemData(PlanificadasModoIngreso.ActualSiNo, modos);
                PlanificadasActualSiNo ingreso = Todos(planificadas).OfType<PlanificadasActualSiNo>().Single();
                // A dose a week ago and one next month, neither given.
                foreach (var dosis in new[] { Tuple.Create(sextuple, DateTime.Today.AddDays(-7)), Tuple.Create(rabia, DateTime.Today.AddMonths(1)) })
                {
                    // Picks the combo text that matches the product ID of this tuple.
                    ingreso.cmbProducto.SelectedIndex = ingreso.cmbProducto.FindStringExact(dosis.Item1 == sextuple ? "Vacuna sextuple" : "Vacuna antirrabica");
                    Buscar<DateTimePicker>(ingreso, "dtpFecha").Value = dosis.Item2;
                    // No means the dose is saved as planned but not given, so FechaSuministro
                    // stays empty.
                    Buscar<RadioButton>(ingreso, "optNo").Checked = true;
                    ingreso.btnSave.PerformClick();
                }
                DataRow pasada = Dosis(idMascota, sextuple, DateTime.Today.AddDays(-7)), proxima = Dosis(idMascota, rabia, DateTime.Today.AddMonths(1));
                // Both doses must exist with no supply date before the later steps can be checked.
                if (pasada == null || proxima == null || pasada["FechaSuministro"] != DBNull.Value || proxima["FechaSuministro"] != DBNull.Value)
                    return faltas.Concat(new[] { "doses not planned" }).ToArray();

                // The earlier one is marked given.
                planificadas.grd.ClearSelection();
                // The grid row is matched to the planned dose by its ID cell. Selection is cleared
                // first so that only this row is marked.
                planificadas.grd.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ID"].Value.ToString() == pasada["ID"].ToString()).Selected = true;
                Buscar<Button>(planificadas, "btnMarcarSi_No").PerformClick();
                // Only the selected dose may get a supply date. The next month's dose must stay
                // pending.
                if (Dosis(idMascota, sextuple, DateTime.Today.AddDays(-7))["FechaSuministro"] == DBNull.Value || Dosis(idMascota, rabia, DateTime.Today.AddMonths(1))["FechaSuministro"] != DBNull.Value)
                    faltas.Add("earlier dose not marked given alone");

                // Given now in "current and next": the pending dose of that product is the one given, and
                // the next is planned 365 days on; the lists are cleared for the next entry.
                modos.SelectedIndex = ComboList.IndexByItemData(PlanificadasModoIngreso.ActualProxima, modos);
                PlanificadasActualProxima actualProxima = Todos(planificadas).OfType<PlanificadasActualProxima>().Single();
                actualProxima.lstActual.SetItemChecked(actualProxima.lstActual.FindStringExact("Vacuna antirrabica"), true);
                actualProxima.lstProx.SetItemChecked(actualProxima.lstProx.FindStringExact("Vacuna antirrabica"), true);
                actualProxima.txtProx.Text = "365";
                actualProxima.btnSave.PerformClick();
                // The pending rabies dose must now have a supply date, and a new dose must exist
                // 365 days from today.
                if (Dosis(idMascota, rabia, DateTime.Today.AddMonths(1))["FechaSuministro"] == DBNull.Value || Dosis(idMascota, rabia, DateTime.Today.AddDays(365)) == null)
                    faltas.Add("pending dose not given or next not planned");
                if (actualProxima.lstActual.CheckedItems.Count + actualProxima.lstProx.CheckedItems.Count != 0)
                    faltas.Add("lists not cleared");

                // The next one is deleted (after its confirmation, which the driver answers).
                planificadas.grd.ClearSelection();
                // Read fresh so its ID matches the row the previous save created.
                DataRow siguiente = Dosis(idMascota, rabia, DateTime.Today.AddDays(365));
                planificadas.grd.Rows.Cast<DataGridViewRow>().First(r => r.Cells["ID"].Value.ToString() == siguiente["ID"].ToString()).Selected = true;
                Buscar<Button>(planificadas, "btnEliminar").PerformClick();
                // The row must still exist and the grid must still hold three doses: the two
                // earlier ones and this next one.
                if (Dosis(idMascota, rabia, DateTime.Today.AddDays(365)) == null || planificadas.grd.Rows.Count != 3)
                    faltas.Add("deleted without the user's yes");
            }
            return faltas.ToArray();
        }

        [Fact]
        public void APeriodicDoseGivenInCurrentAndNextListsItsNextDose()
        {
            // No faults and no messages are expected.
            Assert.Equal(new string[0], Probar(Periodica));
        }

        static string[] Periodica(frmPrincipal f)
        {
            var faltas = new List<string>();
            int idMascota = NuevaMascota();
            int pipeta = NuevoProducto("Pipeta mensual", 3, null);
            // A dose due today, not yet given, which the module sees when it loads.
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO Suministro (IDUsuario, IDMascota, IDProducto, FechaTentativa) VALUES (1, " + idMascota + ", " + pipeta + ", " + Logica.Lg.rc.GetSQLString(DateTime.Today, true) + ")");
            int idDosis = Convert.ToInt32(Escalar("SELECT MAX(ID) FROM Suministro"));
            // Gives that dose a 30-day cadence, stored as text. When the dose is given without a
            // next-dose entry, the next one is expected 30 days from today.
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO SuministroTemporal (IDSuministro, CadenciaDia) VALUES (" + idDosis + ", '30')");
            using (FrmClinicaAdd form = Abrir(f, idMascota))
            {
                form.MuestraModulo("Suministro planificado");
                Planificadas planificadas = (Planificadas)form.GetModulo("Suministro planificado");
                ComboBox modos = Buscar<ComboBox>(planificadas, "cmbModo");
                modos.SelectedIndex = ComboList.IndexByItemData(PlanificadasModoIngreso.ActualProxima, modos);
                PlanificadasActualProxima actualProxima = Todos(planificadas).OfType<PlanificadasActualProxima>().Single();
                // Only the current list is checked, so any next dose must come from the stored
                // cadence, not from txtProx.
                actualProxima.lstActual.SetItemChecked(actualProxima.lstActual.FindStringExact("Pipeta mensual"), true);
                actualProxima.btnSave.PerformClick();
                DataRow siguiente = Dosis(idMascota, pipeta, DateTime.Today.AddDays(30));
                if (siguiente == null)
                    return faltas.Concat(new[] { "next dose not made" }).ToArray();
                // The new dose must appear in the module's grid, not only in the table.
                if (!planificadas.grd.Rows.Cast<DataGridViewRow>().Any(r => r.Cells["ID"].Value.ToString() == siguiente["ID"].ToString()))
                    faltas.Add("next dose not in the list");
            }
            return faltas.ToArray();
        }

        [Fact]
        public void APlanAppliesTheSequenceAsEdited()
        {
            Assert.Equal(new string[0], Probar(PlanEditado));
        }

        static string[] PlanEditado(frmPrincipal f)
        {
            var faltas = new List<string>();
            int idMascota = NuevaMascota();
            int moquillo = NuevoProducto("Vacuna moquillo", 3, null), tos = NuevoProducto("Vacuna tos", 3, null);
            // The plan is stored with the moquillo product in its PlanStr. Vacuna tos is added on
            // screen, so the saved plan must contain both.
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO SuministroPlan (Nombre, PlanStr) VALUES ('Plan cachorro', '>" + moquillo + "')");
            using (FrmClinicaAdd form = Abrir(f, idMascota))
            {
                form.MuestraModulo("Suministro planificado");
                Planificadas planificadas = (Planificadas)form.GetModulo("Suministro planificado");
                ComboBox modos = Buscar<ComboBox>(planificadas, "cmbModo");
                modos.SelectedIndex = ComboList.IndexByItemData(PlanificadasModoIngreso.Plan, modos);
                PlanificadasPlan plan = Todos(planificadas).OfType<PlanificadasPlan>().Single();
                plan.cmbPlan.SelectedIndex = plan.cmbPlan.FindStringExact("Plan cachorro");
                plan.cmbProducto.SelectedIndex = plan.cmbProducto.FindStringExact("Vacuna tos");
                plan.btnAddProducto.PerformClick();
                plan.btnSave.PerformClick();
                // Both products are expected to be planned for today.
                if (Dosis(idMascota, moquillo, DateTime.Today) == null)
                    faltas.Add("stored product not planned");
                if (Dosis(idMascota, tos, DateTime.Today) == null)
                    faltas.Add("added product not planned");
            }
            return faltas.ToArray();
        }

        [Fact]
        public void BoardingChecksInToAKennelAndDischarges()
        {
            // The only expected message is the refusal of kennel 16.
            Assert.Equal(new[] { "message box: Revise el valor ingresado en: Canil" }, Probar(Hospedaje));
        }

        static string[] Hospedaje(frmPrincipal f)
        {
            var faltas = new List<string>();
            int idMascota = NuevaMascota();
            using (FrmClinicaAdd form = Abrir(f, idMascota))
            {
                form.MuestraModulo("Hospedaje");
                Hospedaje hospedaje = (Hospedaje)form.GetModulo("Hospedaje");
                // A stay of 3 days, so the end date is the entry date plus 3.
                Buscar<TextBox>(hospedaje, "txtDiasFecha").Text = "3";
                // There are 15 kennels: the 16th is refused.
                Buscar<TextBox>(hospedaje, "txtCanil").Text = "16";
                Buscar<Button>(hospedaje, "btnHospedaje").PerformClick();
                // Kept as text so the same count can be run again after discharge.
                string filas = "SELECT COUNT(*) FROM MascotasHospedaje WHERE IDMascota = " + idMascota;
                if (Escalar(filas).ToString() != "0")
                    faltas.Add("kennel 16 taken");

                // A reservation from the day after tomorrow shows in the grid, its last day too.
                DataGridView caniles = Buscar<DataGridView>(hospedaje, "grd");
                DateTimePicker entrada = Buscar<DateTimePicker>(hospedaje, "dtpEntrada");
                // Reservation from two days ahead in kennel 4. In the grid, row is kennel − 1 and
                // column is the number of days from today plus 2.
                entrada.Value = DateTime.Today.AddDays(2);
                Buscar<TextBox>(hospedaje, "txtCanil").Text = "4";
                Buscar<Button>(hospedaje, "btnReserva").PerformClick();
                // Worked through: kennel 4 is row 3. Tomorrow (column 3) stays unmarked, and days
                // 2 to 5 (columns 4 to 7) take the reservation colour.
                if (caniles[3, 3].Style.BackColor == Color.FromArgb(192, 192, 255) || caniles[4, 3].Style.BackColor != Color.FromArgb(192, 192, 255)
                    || caniles[7, 3].Style.BackColor != Color.FromArgb(192, 192, 255))
                    faltas.Add("reservation not in the kennel grid");

                // Checked in from today, the stay takes the place of the reservation.
                entrada.Value = DateTime.Today;
                Buscar<TextBox>(hospedaje, "txtCanil").Text = "2";
                Buscar<Button>(hospedaje, "btnHospedaje").PerformClick();
                // SingleOrDefault throws if both the reservation and the stay rows remain, so a
                // single row also shows the replacement happened.
                DataRow estadia = Logica.Lg.rc.ExecuteDataTable("SELECT * FROM MascotasHospedaje WHERE IDMascota = " + idMascota).Rows.Cast<DataRow>().SingleOrDefault();
                // The stay must be in kennel 2, typed as Hospedaje, and end three days from today.
                if (estadia == null || Convert.ToInt32(estadia["Canil"]) != 2 || Convert.ToInt32(estadia["IDTipo"]) != (int)Logica.PropietariosClass.TiposHospedaje.Hospedaje
                    || Convert.ToDateTime(estadia["FechaFin"]) != DateTime.Today.AddDays(3))
                    return faltas.Concat(new[] { "not checked in" }).ToArray();
                // Fifteen kennel rows and 17 columns. Kennel 2 is row 1, blue from today (column
                // 2) to day 3 (column 5). Alta becomes enabled and check-in disabled.
                if (caniles.Rows.Count != 15 || caniles.Columns.Count != 17 || caniles[2, 1].Style.BackColor != Color.Blue || caniles[5, 1].Style.BackColor != Color.Blue
                    || !Buscar<Button>(hospedaje, "btnAlta").Enabled || Buscar<Button>(hospedaje, "btnHospedaje").Enabled)
                    faltas.Add("kennel grid or buttons after check-in");

                Buscar<Button>(hospedaje, "btnAlta").PerformClick();
                // Discharge must delete the row, clear the kennel's colour and enable check-in
                // again.
                if (Escalar(filas).ToString() != "0" || caniles[2, 1].Style.BackColor == Color.Blue || !Buscar<Button>(hospedaje, "btnHospedaje").Enabled)
                    faltas.Add("not discharged");
            }
            return faltas.ToArray();
        }
    }
}
