/*
 * A shared program fixture with helpers, and the Finanzas tests that use it. ProgramaFinanzas.Sin
 * runs a check through the host driver and asserts both the faults it returns and the number of
 * messages raised. The static helpers insert rows with literal SQL, record sales through the same
 * LogicaGlobal calls the sale grid uses, and reach controls by name or by private field. The
 * "Finanzas y reportes" collection shares one fixture instance among its classes and does not run
 * their facts in parallel, so each check creates products and clients of its own. The checks
 * return their faults and close the windows they open.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Once.Config;
using Once.Data;
using Once.Data.RuntimeControls;
using SelvoLix.Reportes;
using Xunit;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Tests
{
    /// <summary>
    /// One program started as Main does, on an empty data folder, for the Finanzas and Reportes tests: each
    /// test inserts rows of its own (names of its own) and checks only those.
    /// </summary>
    public sealed class ProgramaFinanzas : Programa
    {
        /// <summary>
        /// Runs a check on the window thread: what it returns is what it found wrong, and no message box or
        /// error may come up meanwhile unless the check expects that many.
        /// </summary>
        public void Sin(Func<frmPrincipal, string[]> chequeo, int mensajesEsperados = 0)
        {
            // Errores is cumulative for the program, so only entries after this index belong to
            // the check.
            int antes = Host.Driver.Errores.Length;
            Assert.Equal(new string[0], Host.Driver.EnVentana(chequeo));
            string[] nuevos = Host.Driver.Errores.Skip(antes).ToArray();
            // With none expected, the list must be empty; otherwise there must be exactly that
            // many entries, each a message box. Sin(ProductoSinNombre, 1) passes with one "message
            // box: …" entry.
            Assert.True(nuevos.Length == mensajesEsperados && nuevos.All(e => e.StartsWith("message box:") || mensajesEsperados == 0),
                string.Join("\n", nuevos));
        }

        // Helpers that run in the program's domain.

        internal static RuntimeConnection Rc { get { return Logica.Lg.rc; } }

        internal static int Insertar(string tabla, string columnas, params object[] valores)
        {
            // Insertar("Clientes", "Nombre", "Marta Lopez") runs INSERT INTO Clientes (Nombre)
            // VALUES ('Marta Lopez'), then returns the highest key as the new row's id.
            Rc.ExecuteNonQuery("INSERT INTO " + tabla + " (" + columnas + ") VALUES (" + string.Join(", ", valores.Select(Valor)) + ")");
            // ClientesAmpliado is keyed by IDCliente, every other table by ID.
            return Convert.ToInt32(Rc.ExecuteScalar("SELECT MAX(" + (tabla == "ClientesAmpliado" ? "IDCliente" : "ID") + ") FROM " + tabla));
        }

        static string Valor(object v)
        {
            // Strings are put inside single quotes exactly as given.
            if (v is string) return "'" + v + "'";
            if (v is DateTime) return Rc.GetSQLString((DateTime)v);
            // Invariant culture keeps the decimal point, so 12.5 is written as 12.5 in any locale;
            // null becomes NULL.
            return v == null ? "NULL" : Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A product with a fixed first price, in category 2 (Accesorios) and unit 16 (u) unless given.
        /// </summary>
        internal static int Producto(string nombre, decimal cantidad, decimal precio, int categoria = 2, decimal minima = 0)
        {
            // Stock, minimum and first price come from the arguments; unit 16 and
            // IDPrecio1Calcular 1 are fixed, with cost and CantidadU set to 0.
            return Insertar("Productos", "Nombre, IDCategoria, IDUnidad, Cantidad, CantidadMinima, CantidadU, Costo, IDPrecio1Calcular, Precio1",
                nombre, categoria, 16, cantidad, minima, 0, 0, 1, precio);
        }

        /// <summary>
        /// A sale recorded as the sale screen records it: each product at its first price and unit, one
        /// payment in cash.
        /// </summary>
        internal static int Vender(int idCliente, decimal pago, params int[] productoYCantidad)
        {
            // A grid formatted as the sales grid holds the lines, so total and stock are computed
            // as for a real sale.
            DataGridView grd = new DataGridView();
            LG.Lg.Finanzas.SetFormatoGrillaVentasCompras(grd);
            // Arguments come in pairs of product and quantity: (producto, 2) adds one line of
            // quantity 2.
            for (int i = 0; i < productoYCantidad.Length; i += 2)
            {
                int id = productoYCantidad[i];
                LG.FinanzasClass.ProductoPrecioUnidad p = LG.Lg.Finanzas.GetUnidadProductoPrecioYCosto(id, "", LG.FinanzasClass.PreciosProductos.Precio1);
                LG.Lg.Finanzas.InsertProductoAGrillaVentas(grd, id, (string)Rc.Tables["Productos"].FindScalar(id, "Nombre"), productoYCantidad[i + 1], p.unidad, p.precio, 0, 0, true);
            }
            // The grid's total is passed as both subtotal and total; pago is what the client pays
            // now, so a sale of 600 paid 200 leaves 400 owed.
            decimal total = LG.Lg.Finanzas.CalcularTotalGeneralGrillaVentasCompras(grd, 0, true);
            return Convert.ToInt32(LG.Lg.Finanzas.RegistrarVenta(idCliente, 1, DateTime.Now, total, 0, total, 4, null, false, grd, 1, pago, false, null, Config.Cfg.Perfil));
        }

        internal static T Modulo<T>(frmPrincipal f, string boton) where T : Control
        {
            // The button's Tag holds the name of the module it shows.
            Button b = (Button)f.Controls.Find(boton, true)[0];
            b.PerformClick();
            return (T)(Control)f.GetModulo((string)b.Tag);
        }

        internal static T Control<T>(Control padre, string nombre) where T : Control
        {
            // Searches all nested controls; a missing name throws with the name and the parent in
            // the message.
            return (T)(padre.Controls.Find(nombre, true).FirstOrDefault() ?? throw new ArgumentException(nombre + " not in " + padre));
        }

        internal static T Campo<T>(object o, string nombre)
        {
            return (T)o.GetType().GetField(nombre, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Null and DBNull both read as 0.
        /// </summary>
        internal static decimal Numero(object v) { return v == null || v == DBNull.Value ? 0 : Convert.ToDecimal(v); }

        /// <summary>
        /// Two decimals in invariant culture: 3 gives "3.00" and 610 gives "610.00".
        /// </summary>
        internal static string Importe(object v) { return Numero(v).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture); }

        /// <summary>
        /// Compares as decimal, so int, long or decimal ids in a cell all match.
        /// </summary>
        internal static bool Es(object v, int id) { return Numero(v) == id; }

        internal static string Textos(Control c)
        {
            // Depth-first through every nested control; each Label's text is followed by a
            // newline.
            return string.Concat(c.Controls.Cast<Control>().Select(h => (h is Label ? h.Text + "\n" : "") + Textos(h)));
        }
    }

    [CollectionDefinition("Finanzas y reportes")]
    public class ColeccionFinanzas : ICollectionFixture<ProgramaFinanzas> { }

    /// <summary>
    /// The Finanzas section and the context menu's Nuevo > Producto/Servicio.
    /// </summary>
    [Collection("Finanzas y reportes")]
    public class FinanzasTests
    {
        readonly ProgramaFinanzas programa;

        public FinanzasTests(ProgramaFinanzas programa) { this.programa = programa; }

        [Fact]
        public void AServiceAddedFromTheMenuIsRefusedWithoutNameThenSavedFoundAndRepriced()
        {
            // The refused save must raise exactly one message; the save that follows may raise
            // none.
            programa.Sin(ProductoSinNombre, 1);
            programa.Sin(ProductoNuevoEncontradoYModificado);
        }

        [Fact]
        public void CancellingASaleRestoresTheStockAndCancelsItsPayments()
        {
            programa.Sin(CancelarVenta);
        }

        [Fact]
        public void TheInvoiceOfASaleHoldsItsLinesAndTotals()
        {
            programa.Sin(Factura);
        }

        static RuntimeInsert FormularioProducto(frmPrincipal f)
        {
            PictureBox menu = ProgramaFinanzas.Control<PictureBox>(f, "pic3Puntos");
            // Looks only one level into the context menu's submenus; Single throws unless exactly
            // one item has that name.
            menu.ContextMenuStrip.Items.OfType<ToolStripMenuItem>().SelectMany(i => i.DropDownItems.Cast<ToolStripItem>())
                .Single(i => i.Name == "productoServicioToolStripMenuItem").PerformClick();
            // The form just opened is taken as the last RuntimeForm.
            return Application.OpenForms.OfType<RuntimeForm>().Last().RuntimeInsert;
        }

        // Nuevo > Producto/Servicio opens the products' insert form; saving it with the name empty shows a
        // message and adds nothing.
        static string[] ProductoSinNombre(frmPrincipal f)
        {
            var faltas = new List<string>();
            RuntimeInsert ri = FormularioProducto(f);
            // The count before saving, which must be unchanged after the refused save.
            object antes = ProgramaFinanzas.Rc.ExecuteScalar("SELECT COUNT(*) FROM Productos");
            if (ri.State != RuntimeInsertStates.Insert || ri.GetEntry("Productos.Nombre").Text != "")
                faltas.Add("form in " + ri.State);
            ri.SaveButton.PerformClick();
            if (!Equals(ProgramaFinanzas.Rc.ExecuteScalar("SELECT COUNT(*) FROM Productos"), antes))
                faltas.Add("saved without a name");
            // Closed so that the next check finds its own form as the last one opened.
            ri.FindForm().Close();
            return faltas.ToArray();
        }

        // A service saved from the menu's form is listed in Finanzas and found by the search box and by the
        // search form; Modificar opens it, and its new price is saved and shown.
        static string[] ProductoNuevoEncontradoYModificado(frmPrincipal f)
        {
            var faltas = new List<string>();
            RuntimeInsert ri = FormularioProducto(f);
            ri.GetEntry("Productos.Nombre").Text = "Vacunación felina";
            ComboBox categoria = (ComboBox)ri.GetEntry("Productos.IDCategoria"), calculo = (ComboBox)ri.GetEntry("Productos.IDPrecio1Calcular");
            // Both combos are set by exact text, so a renamed entry leaves the selection at -1.
            categoria.SelectedIndex = categoria.FindStringExact("Servicios");
            calculo.SelectedIndex = calculo.FindStringExact("Fijo");
            ri.GetEntry("Productos.Precio1").Text = "900";
            ri.SaveButton.PerformClick();
            ri.FindForm().Close();
            DataRow fila = ProgramaFinanzas.Rc.ExecuteDataTable("SELECT * FROM Productos WHERE Nombre = 'Vacunación felina'").Rows.Cast<DataRow>().FirstOrDefault();
            // A service is expected to be stored with category id 1 and a price of 900.
            if (fila == null || !ProgramaFinanzas.Es(fila["IDCategoria"], 1) || ProgramaFinanzas.Numero(fila["Precio1"]) != 900)
                return new[] { "service not saved" };

            Finanzas.Finanzas finanzas = ProgramaFinanzas.Modulo<Finanzas.Finanzas>(f, "btnFinanzas");
            DataGridView grd = ProgramaFinanzas.Control<DataGridView>(finanzas, "grdProductos");
            // Selection is cleared so that any selection afterwards comes from the search box
            // alone; the lowercase text also tests that case is ignored.
            grd.ClearSelection();
            ProgramaFinanzas.Control<TextBox>(finanzas, "txtBuscarProducto").Text = "vacunación felina";
            DataGridViewRow elegida = grd.SelectedRows.Cast<DataGridViewRow>().FirstOrDefault();
            // A service has no stock, so its Cantidad cell must be DBNull.
            if (elegida == null || (string)elegida.Cells["Productos.Nombre"].Value != "Vacunación felina" || elegida.Cells["Cantidad"].Value != DBNull.Value)
                return new[] { "service not found by the search box" };
            grd.ClearSelection();
            ProgramaFinanzas.Control<Button>(finanzas, "btnBuscarProducto").PerformClick();
            RuntimeForm busqueda = Application.OpenForms.OfType<RuntimeForm>().Last();
            // Partial text typed into the search form; the select button must then pick the same
            // row and hide the form.
            busqueda.RuntimeSearch.SearchControl1.Text = "Vacunación";
            ProgramaFinanzas.Campo<Button>(busqueda.RuntimeSearch, "btnSearch").PerformClick();
            ProgramaFinanzas.Campo<Button>(busqueda.RuntimeSearch, "btnSel").PerformClick();
            if (grd.SelectedRows.Count != 1 || grd.SelectedRows[0] != elegida || busqueda.Visible)
                return new[] { "service not found by the search form" };

            ProgramaFinanzas.Control<Button>(finanzas, "btnModificarProducto").PerformClick();
            // The update form opens as the newest RuntimeForm, on the selected service.
            ri = Application.OpenForms.OfType<RuntimeForm>().Last().RuntimeInsert;
            if (ri.GetEntry("Productos.Nombre").Text != "Vacunación felina")
                faltas.Add("update form on " + ri.GetEntry("Productos.Nombre").Text);
            ri.GetEntry("Productos.Precio1").Text = "950";
            ri.SaveButton.PerformClick();
            ri.FindForm().Close();
            if (ProgramaFinanzas.Numero(ProgramaFinanzas.Rc.ExecuteScalar("SELECT Precio1 FROM Productos WHERE ID = " + fila["ID"])) != 950)
                faltas.Add("new price not saved");
            // The grid is checked after the form closes, so the row must show the new price of
            // 950.
            DataGridViewRow nueva = grd.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => ProgramaFinanzas.Es(r.Cells["ID"].Value, Convert.ToInt32(fila["ID"])));
            if (nueva == null || ProgramaFinanzas.Numero(nueva.Cells["Precio1"].Value) != 950)
                faltas.Add("products grid not refreshed");
            return faltas.ToArray();
        }

        // A sale of 2 x 300 paid 200 shows in the day's cash and leaves a debt of 400; cancelling it puts the
        // stock back, zeroes and cancels the sale and its payment, and clears the client's debt (kept as paid less
        // bought).
        static string[] CancelarVenta(frmPrincipal f)
        {
            var faltas = new List<string>();
            int producto = ProgramaFinanzas.Producto("Collar antipulgas", 10, 300);
            int cliente = ProgramaFinanzas.Insertar("Clientes", "Nombre", "Marta Lopez");
            int venta = ProgramaFinanzas.Vender(cliente, 200, producto, 2);
            RuntimeConnection rc = ProgramaFinanzas.Rc;
            // Stock 10 less 2 leaves 8; Deuda is paid less bought, 200 − 600 = −400.
            if (ProgramaFinanzas.Numero(rc.Tables["Productos"].FindScalar(producto, "Cantidad")) != 8 || ProgramaFinanzas.Numero(rc.Tables["ClientesFlags"].FindScalar(cliente, "Deuda")) != -400)
                faltas.Add("sale not recorded");

            Finanzas.Finanzas finanzas = ProgramaFinanzas.Modulo<Finanzas.Finanzas>(f, "btnFinanzas");
            DataGridViewRow caja = ProgramaFinanzas.Control<DataGridView>(finanzas, "grdCajaDiaria").Rows.Cast<DataGridViewRow>()
                .FirstOrDefault(r => ProgramaFinanzas.Es(r.Cells["ID"].Value, venta));
            // The day's cash row for the sale: Total 600, Entrada 200 paid, Saldo 400 still owed.
            if (caja == null || ProgramaFinanzas.Numero(caja.Cells["Total"].Value) != 600 || ProgramaFinanzas.Numero(caja.Cells["Entrada"].Value) != 200
                || ProgramaFinanzas.Numero(caja.Cells["Saldo"].Value) != 400)
                faltas.Add("sale not in the day's cash");
            // The sales' totals row (no ID) sums their payments and balances in its own columns.
            DataGridViewRow[] filas = caja.DataGridView.Rows.Cast<DataGridViewRow>().ToArray();
            // Single throws unless exactly one row has a DBNull ID.
            DataGridViewRow totales = filas.Single(r => r.Cells["ID"].Value == DBNull.Value);
            foreach (string columna in new[] { "Total", "Entrada", "Saldo" })
                if (ProgramaFinanzas.Numero(totales.Cells[columna].Value) != filas.Where(r => (string)r.Cells["Tipo"].Value == "Ventas").Sum(r => ProgramaFinanzas.Numero(r.Cells[columna].Value)))
                    faltas.Add("sales total of " + columna);

            // Cancelling must bring the stock back to 10, set the sale's total to 0, zero and
            // cancel each of its payments, and set the debt to 0.
            LG.Lg.Finanzas.CancelarVenta(venta);
            if (ProgramaFinanzas.Numero(rc.Tables["Productos"].FindScalar(producto, "Cantidad")) != 10)
                faltas.Add("stock not restored");
            DataRow v = rc.Tables["Ventas"].Find(venta);
            if (!Convert.ToBoolean(v["Cancelado"]) || ProgramaFinanzas.Numero(v["Total"]) != 0)
                faltas.Add("sale not cancelled");
            foreach (DataRow pago in rc.ExecuteDataTable("SELECT * FROM VentasPagos WHERE IDVenta = " + venta).Rows)
                if (!Convert.ToBoolean(pago["Cancelado"]) || ProgramaFinanzas.Numero(pago["Pago"]) != 0)
                    faltas.Add("payment " + pago["ID"] + " not cancelled");
            if (ProgramaFinanzas.Numero(rc.Tables["ClientesFlags"].FindScalar(cliente, "Deuda")) != 0)
                faltas.Add("debt left after cancelling");

            // A cancelled payment that keeps its amount, as an imported quote's does, leaves the day's cash as it was.
            DataGridView info = ProgramaFinanzas.Control<DataGridView>(finanzas, "grdInfo");
            finanzas.UpdateUI();
            // Row 0 of grdInfo is read as the day's cash before and after the extra payment.
            decimal enCaja = ProgramaFinanzas.Numero(info.Rows[0].Cells["Valor"].Value);
            // A payment of 500 stored with Cancelado -1 on the same sale; the cash total must not
            // change.
            ProgramaFinanzas.Insertar("VentasPagos", "IDVenta, IDUsuario, FechaHora, IDTipoPago, Pago, Cancelado", venta, 1, DateTime.Now, 1, 500, -1);
            finanzas.UpdateUI();
            if (ProgramaFinanzas.Numero(info.Rows[0].Cells["Valor"].Value) != enCaja)
                faltas.Add("cancelled payment in the day's cash");
            return faltas.ToArray();
        }

        // Printing a sale selected in the day's cash opens the report window with its two lines, the sale's
        // total and the client in the header.
        static string[] Factura(frmPrincipal f)
        {
            var faltas = new List<string>();
            // One Pipeta at 250 plus three Correas at 120 makes 610, paid in full.
            int pipeta = ProgramaFinanzas.Producto("Pipeta gatos", 20, 250), correa = ProgramaFinanzas.Producto("Correa", 20, 120);
            int cliente = ProgramaFinanzas.Insertar("Clientes", "Nombre", "Pedro Diaz");
            int venta = ProgramaFinanzas.Vender(cliente, 610, pipeta, 1, correa, 3);

            Finanzas.Finanzas finanzas = ProgramaFinanzas.Modulo<Finanzas.Finanzas>(f, "btnFinanzas");
            DataGridView caja = ProgramaFinanzas.Control<DataGridView>(finanzas, "grdCajaDiaria");
            caja.ClearSelection();
            // Exactly this sale's row is selected, so the print button prints this sale.
            caja.Rows.Cast<DataGridViewRow>().First(r => ProgramaFinanzas.Es(r.Cells["ID"].Value, venta)).Selected = true;
            ProgramaFinanzas.Control<Button>(finanzas, "btnImprimirComprobanteVenta").PerformClick();
            frmReportes reporte = Application.OpenForms.OfType<frmReportes>().Last();
            // Single throws unless the report has exactly one data source.
            var origen = reporte.reportViewer1.LocalReport.DataSources.Single();
            DataTable lineas = (DataTable)origen.Value;
            // Each line becomes a string such as "Correa 3.00 120.00 360.00 / 610.00", sorted so
            // that the order of the lines does not matter.
            var vistas = lineas.Rows.Cast<DataRow>().Select(r => r["Producto"] + " " + ProgramaFinanzas.Importe(r["Cantidad"]) + " " + ProgramaFinanzas.Importe(r["Precio"])
                + " " + ProgramaFinanzas.Importe(r["SubTotal"]) + " / " + ProgramaFinanzas.Importe(r["TotalGeneral"])).OrderBy(s => s);
            if (origen.Name != "FacturaRpt" || string.Join("; ", vistas) != "Correa 3.00 120.00 360.00 / 610.00; Pipeta gatos 1.00 250.00 250.00 / 610.00")
                faltas.Add("invoice lines: " + string.Join("; ", vistas));
            // The client's name is searched for in the report window's label texts.
            if (!ProgramaFinanzas.Textos(reporte.reportViewer1).Contains("Pedro Diaz"))
                faltas.Add("client not in the header");
            reporte.Close();
            return faltas.ToArray();
        }
    }
}
