using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Once.Data;
using Once.Data.RuntimeControls;
using Xunit;

namespace SelvoLix.Tests
{
    /// <summary>
    /// The generic data forms of Once.Data (insert form, search form, grid and their settings forms) on a small table
    /// set of the tests' own, a new file for each test, in one program started as Main does (its message boxes are
    /// closed and reported by the Driver).
    /// </summary>
    public class RuntimeTests : IClassFixture<Programa>
    {
        readonly Driver driver;

        public RuntimeTests(Programa programa) { driver = programa.Host.Driver; }

        // Runs the check on the window thread: it hands back what it found wrong; the message boxes shown meanwhile
        // are returned.
        string[] Mensajes(Func<frmPrincipal, string[]> prueba)
        {
            int antes = driver.Errores.Length;
            Assert.Equal(new string[0], driver.EnVentana(prueba));
            return driver.Errores.Skip(antes).ToArray();
        }

        [Fact]
        public void AFormInsertsARecordWithItsComboAndOneToOnePageAndUpdatesIt() { Assert.Equal(new string[0], Mensajes(AltaYModificacion)); }

        [Fact]
        public void AnEmptyRequiredFieldAndABrokenCheckAreRefusedWithTheFormsMessage()
        {
            var texto = new System.Resources.ResourceManager("Once.Properties.Resources", typeof(RuntimeConnection).Assembly).GetString("RuntimeInsert_Required");
            Assert.Equal(new[] { "message box: " + texto + " Nombre", "message box: " + texto + " Peso" }, Mensajes(Rechazos));
        }

        [Fact]
        public void ASearchOnANameAndADateRangeFindsTheirRecordsAndHandsBackTheOnePicked() { Assert.Empty(Mensajes(Busqueda)); }

        [Fact]
        public void AFieldHiddenFromItsLabelsMenuLeavesTheRebuiltFormShowingTheRecordAndStaysHidden() { Assert.Equal(new string[0], Mensajes(MenuDeCampo)); }

        [Fact]
        public void ANewSupplierOffersItsRegionAndTaxTypeCombosAtTheirColumnsWidth() { Assert.Empty(Mensajes(CombosDeProveedor)); }

        [Fact]
        public void GridAndSearchSettingsSurviveAReloadOfTheConfig() { Assert.Empty(Mensajes(Configuraciones)); }

        [Fact]
        public void AGridShowingAForeignKeyColumnStillSelectsByItsKey() { Assert.Empty(Mensajes(ColumnaDeClaveAjena)); }

        #region In the program's domain
        static readonly string clave = ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;";

        static RuntimeConnection Abrir(string archivo)
        {
            return new RuntimeConnection(CommonDB.GetConnectionString(archivo) + clave, "SelvoLix");
        }

        // A new file with species and breeds as Datos declares tables: autonumber keys, a required name, a relation
        // (the breed's species combo), a check, a date, a one-to-one table of breed details, and seed rows.
        static RuntimeConnection Tablas(out string archivo)
        {
            archivo = Path.Combine(Programa.Carpeta(), "db.accdb");
            Directory.CreateDirectory(Path.GetDirectoryName(archivo));
            RuntimeConnection rc = Abrir(archivo);
            DataSet ds = new DataSet();
            DataTable especies = ds.Tables.Add("Especies"), razas = ds.Tables.Add("Razas"), detalle = ds.Tables.Add("RazasDetalle");
            foreach (DataTable t in new[] { especies, razas })
            {
                DataColumn id = t.Columns.Add("ID", typeof(int));
                id.AutoIncrement = true;
                t.PrimaryKey = new[] { id };
                t.Columns.Add("Nombre", typeof(string)).MaxLength = 50;
                t.Columns["Nombre"].AllowDBNull = false;
            }
            razas.Columns.Add("IDEspecie", typeof(int));
            razas.Columns.Add("Peso", typeof(double));
            razas.Columns.Add("Alta", typeof(DateTime));
            detalle.PrimaryKey = new[] { detalle.Columns.Add("IDRaza", typeof(int)) };
            detalle.Columns.Add("Origen", typeof(string)).MaxLength = 50;
            ds.Relations.Add("Especies_Razas", especies.Columns["ID"], razas.Columns["IDEspecie"]);
            ds.Relations.Add("Razas_RazasDetalle", razas.Columns["ID"], detalle.Columns["IDRaza"]);
            ds.ExtendedProperties["CHK_Razas_Peso"] = "Peso >= 0";
            ds.ExtendedProperties["DATOS"] = new Dictionary<string, List<List<string>>> {
                { "ADD_Especies", new List<List<string>> { new List<string> { "Canino" }, new List<string> { "Felino" } } } };
            rc.CreateTables(ds);
            return rc;
        }

        static void Cerrar(RuntimeConnection rc, string archivo)
        {
            rc.Close();
            Directory.Delete(Path.GetDirectoryName(archivo), true);
        }

        static T Control<T>(Control padre, string nombre) where T : Control { return (T)padre.Controls.Find(nombre, true)[0]; }

        static IEnumerable<Control> Todos(Control padre) { return padre.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Todos(c))); }

        static void Elegir(ComboBox combo, string texto) { combo.SelectedIndex = combo.FindStringExact(texto); }

        // Insert form on breeds: name, species from its combo, weight and, on the one-to-one page, the origin; saved, it
        // hands on the new key. The update form opens editing them and saves a new weight and origin.
        static string[] AltaYModificacion(frmPrincipal f)
        {
            var faltas = new List<string>();
            string archivo;
            RuntimeConnection rc = Tablas(out archivo);
            RuntimeForm alta = rc.GetInsertForm("Razas", TableInsertMode.AllowAllForms);
            object nuevo = null;
            alta.RegistryInserted += (s, e) => nuevo = e.ID;
            alta.Show();
            RuntimeInsert ri = alta.RuntimeInsert;
            ri.GetEntry("Razas.Nombre").Text = "Siames";
            Elegir((ComboBox)ri.GetEntry("Razas.IDEspecie"), "Felino");
            ri.GetEntry("Razas.Peso").Text = "4";
            ri.GetEntry("RazasDetalle.Origen").Text = "Tailandia";
            ri.SaveButton.PerformClick();
            alta.Close();
            DataRow fila = rc.ExecuteDataTable("SELECT * FROM Razas INNER JOIN RazasDetalle ON Razas.ID = RazasDetalle.IDRaza").Rows.Cast<DataRow>().FirstOrDefault();
            if (fila == null || (string)fila["Nombre"] != "Siames" || Convert.ToInt32(fila["IDEspecie"]) != 2 || Convert.ToDouble(fila["Peso"]) != 4
                || (string)fila["Origen"] != "Tailandia")
                faltas.Add("not inserted: " + (fila == null ? "no row" : string.Join(", ", fila.ItemArray)));
            else if (!Equals(Convert.ToInt32(nuevo), Convert.ToInt32(fila["ID"])))
                faltas.Add("inserted as " + nuevo);
            else
            {
                RuntimeForm cambio = rc.GetUpdateForm("Razas", fila["ID"], TableInsertMode.AllowAllForms);
                cambio.Show();
                ri = cambio.RuntimeInsert;
                if (ri.GetEntry("Razas.Nombre").Text != "Siames" || ri.GetEntry("Razas.IDEspecie").Text != "Felino" || ri.GetEntry("RazasDetalle.Origen").Text != "Tailandia")
                    faltas.Add("update form read " + ri.GetEntry("Razas.Nombre").Text + ", " + ri.GetEntry("Razas.IDEspecie").Text + ", " + ri.GetEntry("RazasDetalle.Origen").Text);
                if (ri.State != RuntimeInsertStates.Update)
                    faltas.Add("update form in " + ri.State);
                ri.GetEntry("Razas.Peso").Text = "5";
                ri.GetEntry("RazasDetalle.Origen").Text = "Siam";
                ri.SaveButton.PerformClick();
                cambio.Close();
                fila = rc.ExecuteDataTable("SELECT * FROM Razas INNER JOIN RazasDetalle ON Razas.ID = RazasDetalle.IDRaza").Rows.Cast<DataRow>().Single();
                if (Convert.ToDouble(fila["Peso"]) != 5 || (string)fila["Origen"] != "Siam" || Convert.ToInt32(rc.ExecuteScalar("SELECT COUNT(*) FROM Razas")) != 1)
                    faltas.Add("not updated: " + string.Join(", ", fila.ItemArray));
            }
            Cerrar(rc, archivo);
            return faltas.ToArray();
        }

        // Saving without a name, then with a weight below the check's zero: each time the form's message, nothing saved.
        static string[] Rechazos(frmPrincipal f)
        {
            string archivo;
            RuntimeConnection rc = Tablas(out archivo);
            RuntimeForm alta = rc.GetInsertForm("Razas");
            alta.Show();
            RuntimeInsert ri = alta.RuntimeInsert;
            ri.GetEntry("Razas.Peso").Text = "3";
            ri.SaveButton.PerformClick();
            ri.GetEntry("Razas.Nombre").Text = "Siames";
            ri.GetEntry("Razas.Peso").Text = "-1";
            ri.SaveButton.PerformClick();
            alta.Close();
            object filas = rc.ExecuteScalar("SELECT COUNT(*) FROM Razas");
            Cerrar(rc, archivo);
            return Convert.ToInt32(filas) == 0 ? new string[0] : new[] { filas + " saved" };
        }

        // Three breeds, all listed on start without their key; searched by a name part and by the date range of two of them: only the one with both; picked, its
        // key is handed back and the form closes.
        static string[] Busqueda(frmPrincipal f)
        {
            var faltas = new List<string>();
            string archivo;
            RuntimeConnection rc = Tablas(out archivo);
            rc.ExecuteNonQuery("INSERT INTO Razas (Nombre, IDEspecie, Alta) VALUES ('Siames', 2, #3/10/2024#)");
            rc.ExecuteNonQuery("INSERT INTO Razas (Nombre, IDEspecie, Alta) VALUES ('Persa', 2, #3/12/2024#)");
            rc.ExecuteNonQuery("INSERT INTO Razas (Nombre, IDEspecie, Alta) VALUES ('Siberiano', 2, #5/1/2024#)");
            RuntimeForm busqueda = rc.GetSearchForm("Razas", 680, 420);
            object elegido = null;
            busqueda.RuntimeSearch.IDSelected += (s, e) => elegido = e.ID;
            busqueda.Show();
            RuntimeSearch rs = busqueda.RuntimeSearch;
            if (rs.DataGridView.Rows.Count != 3 || rs.DataGridView.Columns["Razas.ID"].Visible)
                faltas.Add("on start " + rs.DataGridView.Rows.Count + " rows, the key " + (rs.DataGridView.Columns["Razas.ID"].Visible ? "shown" : "hidden"));
            rs.FindFieldInCombo1("Razas.Nombre");
            rs.SearchControl1.Text = "Si";
            rs.FindFieldInCombo2("Razas.Alta");
            DateTimePicker[] desdeHasta = Todos(rs.SearchControl2).OfType<DateTimePicker>().ToArray();
            if (desdeHasta.Length != 2)
                return new[] { "no date range for the second criterion: " + rs.SearchControl2.GetType().Name };
            desdeHasta[0].Value = new DateTime(2024, 3, 1);
            desdeHasta[1].Value = new DateTime(2024, 3, 31);
            Control<Button>(rs, "btnSearch").PerformClick();
            string[] halladas = rs.DataGridView.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Razas.Nombre"].Value).ToArray();
            if (!halladas.SequenceEqual(new[] { "Siames" }))
                faltas.Add("found " + string.Join(", ", halladas));
            else
            {
                rs.DataGridView.Rows[0].Selected = true;
                Control<Button>(rs, "btnSel").PerformClick();
                if (!Equals(Convert.ToInt32(elegido), 1) || busqueda.Visible)
                    faltas.Add("picked " + elegido + (busqueda.Visible ? ", form still open" : ""));
            }
            busqueda.Close();
            Cerrar(rc, archivo);
            return faltas.ToArray();
        }

        // The weight's label menu, Field > InsertVisible: the form is built again without the weight, with the breed
        // still shown and one set of tabs and bars, and saves a new breed; a new connection to the file builds it without the weight too.
        static string[] MenuDeCampo(frmPrincipal f)
        {
            var faltas = new List<string>();
            string archivo;
            RuntimeConnection rc = Tablas(out archivo);
            rc.ExecuteNonQuery("INSERT INTO Razas (Nombre, IDEspecie, Peso) VALUES ('Siames', 2, 4)");
            RuntimeForm cambio = rc.GetUpdateForm("Razas", 1, TableInsertMode.AllowAllForms);
            cambio.Show();
            RuntimeInsert ri = cambio.RuntimeInsert;
            ContextMenuStrip menu = Todos(ri).OfType<Label>().Single(l => l.Name == "Razas.Peso").ContextMenuStrip;
            menu.Show(ri, 0, 0);
            menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Field").DropDownItems.OfType<ToolStripMenuItem>()
                .Single(i => i.Text == "InsertVisible").PerformClick();
            if (ri.GetEntry("Razas.Peso") != null || ri.GetEntry("Razas.Nombre").Text != "Siames" || ri.Controls.Find("___TAB", false).Length != 1
                || ri.Controls.Find("___bottomBar", false).Length != 1)
                faltas.Add("rebuilt with " + string.Join(", ", ri.Controls.Cast<Control>().Select(c => c.Name)) + "; name " + ri.GetEntry("Razas.Nombre").Text);
            // Its buttons stand in its bar and add a breed.
            if (!new[] { ri.SaveButton, ri.AddButton, ri.UpdateButton, ri.DeleteButton }.All(b => b.Visible && b.Parent.ClientRectangle.Contains(b.Bounds)))
                faltas.Add("buttons out of sight");
            // The edit cancelled, then Nuevo.
            ri.UpdateButton.PerformClick();
            ri.AddButton.PerformClick();
            ri.GetEntry("Razas.Nombre").Text = "Persa";
            ri.SaveButton.PerformClick();
            if (Convert.ToInt32(rc.ExecuteScalar("SELECT COUNT(*) FROM Razas")) != 2)
                faltas.Add("no breed added after the rebuild");
            cambio.Close();
            rc.Close();
            rc = Abrir(archivo);
            cambio = rc.GetUpdateForm("Razas", 1, TableInsertMode.AllowAllForms);
            if (cambio.RuntimeInsert.GetEntry("Razas.Peso") != null)
                faltas.Add("shown again after a reload");
            cambio.Close();
            Cerrar(rc, archivo);
            return faltas.ToArray();
        }

        // Nuevo > Proveedor (a RuntimeGridInsert, built narrow and then widened with its window while the combos stand
        // hidden under their read-only boxes), then New: each combo as wide as the others' entries.
        static string[] CombosDeProveedor(frmPrincipal f)
        {
            var faltas = new List<string>();
            ((ToolStripMenuItem)typeof(frmPrincipal).GetField("proveedorToolStripMenuItem", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .GetValue(f)).PerformClick();
            Form frm = Application.OpenForms.OfType<Movimientos.frmMovimientos>().Last();
            Application.DoEvents();
            RuntimeInsert ri = Todos(frm).OfType<RuntimeGridInsert>().Single().runtimeInsert1;
            ri.AddButton.PerformClick();
            int ancho = ri.GetEntry("Proveedores.Telefonos").Width;
            foreach (string combo in new[] { "Proveedores.IDRegion", "Proveedores.IDTipoFiscal" })
                if (ri.GetEntry(combo).Width < ancho * 3 / 4)
                    faltas.Add(combo + " " + ri.GetEntry(combo).Width + " wide, the phones " + ancho);
            frm.Close();
            return faltas.ToArray();
        }

        // The grid's settings form (from the grid's menu) sets columns of fixed width, a column is widened, and the search
        // settings form leaves the grid empty on start; on a new connection to the same file the grid shows the name
        // at its width without the key, and the search keeps its setting.
        static string[] Configuraciones(frmPrincipal f)
        {
            var faltas = new List<string>();
            string archivo;
            RuntimeConnection rc = Tablas(out archivo);
            // A table with only a named configuration still gets its default one.
            RuntimeGridConfig porDefecto = rc.Config.GetGridConfig(rc.UserID, "Especies", "Default");
            rc.Config.GetGridConfig(rc.UserID, "Especies", "Propia");
            rc.Config.DeleteGridConfig(porDefecto);
            rc.Config.GetSearchConfig("Especies", "Propia");
            rc.Config.GetInsertConfig("Especies", "Propia");
            if (rc.Config.GetGridConfig(rc.UserID, "Especies", "Default") == null || rc.Config.GetSearchConfig(rc.UserID, "Especies", "Default") == null
                || rc.Config.GetInsertConfig(rc.UserID, "Especies", "Default") == null)
                faltas.Add("no default configuration beside a named one");
            rc.ExecuteNonQuery("INSERT INTO Razas (Nombre) VALUES ('Siames')");
            Form ventana = new Form();
            RuntimeGrid grilla = new RuntimeGrid();
            ventana.Controls.Add(grilla);
            grilla.Open(rc, "Razas");
            ventana.Show();
            grilla.DataGridView.ContextMenuStrip.Items[0].PerformClick();
            Form config = Application.OpenForms.OfType<RuntimeGridConfigForm>().Single();
            Control<TabControl>(config, "tabControl1").SelectedIndex = 1;
            ComboBox modo = Control<ComboBox>(config, "autoSizeColumnsModeComboBox");
            Elegir(modo, "None");
            modo.DataBindings[0].WriteValue();   // as on leaving it
            config.Close();
            grilla.DataGridView.Columns["Nombre"].Width = 150;
            ventana.Close();

            RuntimeForm busqueda = rc.GetSearchForm("Razas", 680, 420);
            busqueda.Show();
            typeof(RuntimeSearch).GetMethod("btnConfig_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(busqueda.RuntimeSearch, new object[] { null, EventArgs.Empty });
            config = Application.OpenForms.OfType<RuntimeSearchConfigForm>().Single();
            CheckBox llenar = Control<CheckBox>(config, "autoFillGridOnStartCheckBox");
            llenar.Checked = false;
            llenar.DataBindings[0].WriteValue();
            config.Close();
            busqueda.Close();
            rc.Close();

            rc = Abrir(archivo);
            ventana = new Form();
            grilla = new RuntimeGrid();
            ventana.Controls.Add(grilla);
            grilla.Open(rc, "Razas");
            ventana.Show();
            DataGridViewColumn[] visibles = grilla.DataGridView.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).ToArray();
            if (grilla.DataGridView.AutoSizeColumnsMode != DataGridViewAutoSizeColumnsMode.None || visibles.Length != 1 || visibles[0].Name != "Nombre" || visibles[0].Width != 150)
                faltas.Add("grid as " + grilla.DataGridView.AutoSizeColumnsMode + ": " + string.Join(", ", visibles.Select(c => c.Name + " " + c.Width)));
            ventana.Close();
            busqueda = rc.GetSearchForm("Razas", 680, 420);
            if (busqueda.RuntimeSearch.DataGridView.Columns.Contains("Razas.Nombre"))
                faltas.Add("search grid filled on start");
            busqueda.Close();
            Cerrar(rc, archivo);
            return faltas.ToArray();
        }

        // The breeds' grid set to show IDEspecie, its key hidden: opened again, it selects the breed by its key.
        static string[] ColumnaDeClaveAjena(frmPrincipal f)
        {
            string archivo;
            RuntimeConnection rc = Tablas(out archivo);
            rc.ExecuteNonQuery("INSERT INTO Razas (Nombre, IDEspecie) VALUES ('Siames', 2)");
            object clave = null;
            for (int vez = 0; vez < 2; vez++)
            {
                Form ventana = new Form();
                RuntimeGrid grilla = new RuntimeGrid();
                ventana.Controls.Add(grilla);
                grilla.Open(rc, "Razas");
                ventana.Show();
                grilla.Gc.fields.Single(c => c.Name == "IDEspecie").InsertGridVisible = true;
                rc.Config.Save();
                clave = grilla.PrimaryKey;
                ventana.Close();
            }
            Cerrar(rc, archivo);
            return Equals(Convert.ToInt32(clave), 1) ? new string[0] : new[] { "selected " + clave };
        }
        #endregion
    }
}
