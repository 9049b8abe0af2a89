/*
 * Drives the movement window the way a user would: it opens it through the main window's menu
 * fields, fills each module's named controls and clicks its buttons. It then checks the results
 * through SQL on the program's own connection and Finanzas' debt queries. Each scenario is a
 * static method that runs through the shared driver's EnVentana and returns a list of what it
 * found wrong. Sin joins that list with any errors the driver recorded while the scenario ran and
 * expects both to be empty. The helpers build on each other: Producto and Insertar create rows,
 * Abrir opens the window, and Agregar, Elegir and Registrar fill a module and submit it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Once.Data.RuntimeControls;
using SelvoLix.Movimientos;
using Xunit;
using LG = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Tests
{
    /// <summary>
    /// The movement window (frmMovimientos) as the main window's Nuevo menu and the Clientes buttons open it,
    /// driven through its modules' own controls, on one program started for the whole class. Each test makes
    /// its own client, supplier and products, and hands back what it found wrong.
    /// </summary>
    public class MovimientosTests : IClassFixture<Programa>
    {
        /// <summary>
        /// Taken from the class fixture, so every test in the class shares one running program and
        /// one error log.
        /// </summary>
        readonly Driver driver;

        public MovimientosTests(Programa programa) { driver = programa.Host.Driver; }

        /// <summary>
        /// Only errors added after the count taken here are blamed on this test, because the log is
        /// shared. Putting the scenario's findings and those new errors into one array means a
        /// failure shows all of them in the assertion message.
        /// </summary>
        void Sin(Func<frmPrincipal, string[]> prueba)
        {
            int antes = driver.Errores.Length;
            Assert.Equal(new string[0], driver.EnVentana(prueba).Concat(driver.Errores.Skip(antes)).ToArray());
        }

        [Fact]
        public void EachNuevoMenuEntryOpensItsModule() { Sin(MenuAbreModulos); }

        [Fact]
        public void ASaleWithPartPaidLowersStockAndLeavesTheClientOwingTheRest() { Sin(VentaConPagoParcial); }

        [Fact]
        public void CollectingTheDebtClearsIt() { Sin(CobroDeDeuda); }

        [Fact]
        public void APurchaseRaisesStockAndPayingTheSupplierClearsItsDebt() { Sin(CompraYPago); }

        [Fact]
        public void AnAddedSupplierIsOfferedForPurchases() { Sin(ProveedorNuevo); }

        [Fact]
        public void ASaleOrPurchaseWhosePaymentWasCancelledIsStillOwedAndPaid() { Sin(DeudaConPagoAnulado); }

        /// <summary>
        /// This test does not use Sin, because two message boxes are expected here. It instead
        /// asserts that the errors added during the run are exactly those two texts, in that order.
        /// </summary>
        [Fact]
        public void ASaleThatTheRulesForbidIsRefusedWithItsMessage()
        {
            int antes = driver.Errores.Length;
            Assert.Equal(new string[0], driver.EnVentana(VentasRechazadas));
            // The expected texts are read from the business-logic assembly's own resources. This
            // way the comparison follows whatever wording that assembly holds.
            var mensajes = new System.Resources.ResourceManager("Once.LogicaGlobal.Properties.Resources", typeof(LG).Assembly);
            Assert.Equal(new[] { "Finanzas_ProductoNoSoportaCantidad", "Finanzas_NoEsPosibleVenderConDeudaSinCliente" }.Select(m => "message box: " + mensajes.GetString(m)),
                driver.Errores.Skip(antes));
        }

        #region In the program's domain
        /// <summary>
        /// The search covers nested containers and takes the first match. A missing name throws
        /// instead of returning null, which fails the test at that step.
        /// </summary>
        static T Control<T>(Control modulo, string nombre) where T : Control { return (T)modulo.Controls.Find(nombre, true)[0]; }

        static decimal Valor(string sql) { return Convert.ToDecimal(Logica.Lg.rc.ExecuteScalar(sql)); }

        /// <summary>
        /// The new row's ID is read as the table's last identity right after the insert. This
        /// relies on nothing else inserting into that table between the two calls.
        /// </summary>
        static int Insertar(string tabla, string sql)
        {
            Logica.Lg.rc.ExecuteNonQuery(sql);
            return Convert.ToInt32(Logica.Lg.rc.Tables[tabla].GetLastIdentity());
        }

        // A product of the accessories category, sold by the unit: the price of the second list, 20 more on the first.
        static int Producto(string nombre, decimal cantidad, decimal costo, decimal precio)
        {
            // With precio 100, for example, the row gets Precio1 120 and Precio2 100, so a client
            // on price list 2 pays 100.
            return Insertar("Productos", "INSERT INTO Productos (Nombre, IDCategoria, IDUnidad, Cantidad, Costo, Precio1, Precio2, IDPrecio1Calcular) VALUES ('" + nombre
                + "', 2, 16, " + cantidad + ", " + costo + ", " + (precio + 20) + ", " + precio + ", 1)");
        }

        // Opens the window through the main window's menu entry, as a user does.
        static frmMovimientos Abrir(frmPrincipal f, string entrada)
        {
            ((ToolStripMenuItem)typeof(frmPrincipal).GetField(entrada, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).PerformClick();
            // OpenForms keeps the order in which forms were opened, so the last match is the
            // window the click just opened.
            return Application.OpenForms.OfType<frmMovimientos>().Last();
        }

        /// <summary>
        /// The product must be selected before the quantity is typed and the add button clicked, as
        /// the module reads both when the button is pressed.
        /// </summary>
        static void Agregar(MovimientoBase modulo, int idProducto, string cantidad)
        {
            Control<ComboBox>(modulo, "cmbProducto").SelectedValue = idProducto;
            Control<TextBox>(modulo, "txtCantidad").Text = cantidad;
            Control<Button>(modulo, "btnAgregar").PerformClick();
        }

        /// <summary>
        /// The typed amount replaces whatever the module pre-filled, so callers that want the full
        /// shown debt pass the box's own text back.
        /// </summary>
        static void Registrar(MovimientoBase modulo, string pago)
        {
            Control<TextBox>(modulo, "txtPago").Text = pago;
            Control<Button>(modulo, "btnRegistrar").PerformClick();
        }

        /// <summary>
        /// The entity combo is positioned by the ID stored with each item, not by its visible text.
        /// </summary>
        static void Elegir(MovimientoBase modulo, int id)
        {
            ComboBox cmb = Control<ComboBox>(modulo, "cmbEntidad");
            cmb.SelectedIndex = Once.Lib.ComboList.IndexByItemData(id, cmb);
        }

        // Two collars at 100 and one bag of food at 50 (the client's second price list) for the pet's owner,
        // 100 paid: as the Clientes section's Vender button opens it on the selected pet.
        static int Vender(frmPrincipal f, string cliente, out int idVenta)
        {
            // Price list 2 in ClientesAmpliado makes the sale use Precio2. Each product created
            // below is therefore charged its precio argument rather than the price 20 higher.
            int idCliente = Insertar("Clientes", "INSERT INTO Clientes (Nombre) VALUES ('" + cliente + "')");
            Logica.Lg.rc.ExecuteNonQuery("INSERT INTO ClientesAmpliado (IDCliente, ListaPrecios) VALUES (" + idCliente + ", 2)");
            int idMascota = Insertar("Mascotas", "INSERT INTO Mascotas (IDCliente, Nombre) VALUES (" + idCliente + ", 'Luna')");
            // Stocks of 10 and 5 let the sale be checked later as 10 - 2 = 8 and 5 - 1 = 4.
            int collar = Producto("Collar " + cliente, 10, 60, 100), alimento = Producto("Alimento " + cliente, 5, 30, 50);
            frmMovimientos frm = Abrir(f, "venta_ToolStripMenuItem");
            // Selecting the pet before the items are added ties the sale to the pet's owner.
            // Without that, a part payment would leave a debt with no client, which
            // VentasRechazadas shows is refused.
            frm.SelectMascotaEnVentas(idMascota);
            Ventas ventas = (Ventas)frm.GetModulo(Properties.Resources.Movimientos_Ventas);
            Agregar(ventas, collar, "2");
            Agregar(ventas, alimento, "1");
            Registrar(ventas, "100");
            frm.Close();
            // The sale is found afterwards as the highest ID for this client and pet, because
            // registering it through the window does not return the ID.
            idVenta = Convert.ToInt32(Valor("SELECT MAX(ID) FROM Ventas WHERE IDCliente = " + idCliente + " AND IDMascota = " + idMascota));
            return idCliente;
        }

        // Ten units at their cost of 30 from a new supplier, 100 paid.
        static int Comprar(frmPrincipal f, string proveedor, out int idProducto)
        {
            int idProveedor = Insertar("Proveedores", "INSERT INTO Proveedores (Nombre) VALUES ('" + proveedor + "')");
            // The stock of 5 plus the 10 bought should give 15. The cost of 30 makes the purchase
            // total 10 × 30 = 300, of which 100 is paid, leaving the supplier owed 200.
            idProducto = Producto("Pipeta " + proveedor, 5, 30, 45);
            frmMovimientos frm = Abrir(f, "compra_ToolStripMenuItem");
            Compras compras = (Compras)frm.GetModulo(Properties.Resources.Movimientos_Compras);
            // The supplier must be chosen before registering, since the purchase and its remaining
            // debt are recorded against the selected entity.
            Elegir(compras, idProveedor);
            Agregar(compras, idProducto, "10");
            Control<TextBox>(compras, "txtComprobante").Text = "0001-77";
            Registrar(compras, "100");
            frm.Close();
            return idProveedor;
        }

        /// <summary>
        /// Each menu entry must leave exactly one module visible, and it must be the expected one.
        /// A finding lists every module that was visible, or none.
        /// </summary>
        static string[] MenuAbreModulos(frmPrincipal f)
        {
            var faltas = new List<string>();
            foreach (string[] entrada in new[] { new[] { "venta_ToolStripMenuItem", "Ventas" }, new[] { "compra_ToolStripMenuItem", "Compras" },
                new[] { "cobroDeuda_ToolStripMenuItem", "Cobro deudas" }, new[] { "pagoDeuda_ToolStripMenuItem", "Pago acreedores" },
                new[] { "proveedorToolStripMenuItem", "Proveedores" } })
            {
                frmMovimientos frm = Abrir(f, entrada[0]);
                var visibles = new[] { "Ventas", "Cobro deudas", "Compras", "Pago acreedores", "Proveedores" }.Where(m => frm.GetModulo(m).Visible).ToArray();
                if (visibles.Length != 1 || visibles[0] != entrada[1])
                    faltas.Add(entrada[0] + " shows " + string.Join(", ", visibles));
                frm.Close();
            }
            return faltas.ToArray();
        }

        static string[] VentaConPagoParcial(frmPrincipal f)
        {
            int idVenta;
            int idCliente = Vender(f, "Ana Parcial", out idVenta);
            var faltas = new List<string>();
            // Stock is looked up by the names Vender builds, which are unique to this scenario's
            // client.
            if (Valor("SELECT Cantidad FROM Productos WHERE Nombre = 'Collar Ana Parcial'") != 8 || Valor("SELECT Cantidad FROM Productos WHERE Nombre = 'Alimento Ana Parcial'") != 4)
                faltas.Add("stock");
            // Expected: total 2 × 100 + 1 × 50 = 250, two detail lines (one per product, not per
            // unit), and the 100 paid recorded as payments.
            if (Valor("SELECT Total FROM Ventas WHERE ID = " + idVenta) != 250 || Valor("SELECT COUNT(*) FROM VentasDetalle WHERE IDVenta = " + idVenta) != 2
                || Valor("SELECT SUM(Pago) FROM VentasPagos WHERE IDVenta = " + idVenta) != 100)
                faltas.Add("sale");
            // The 250 - 100 = 150 owed must show both in the computed debt and in the stored
            // client flag. The flag holds it as a negative balance, -150.
            if (LG.Lg.Finanzas.GetDeudaCliente(idCliente) != 150 || Valor("SELECT Deuda FROM ClientesFlags WHERE IDCliente = " + idCliente) != -150)
                faltas.Add("debt and flag");
            return faltas.ToArray();
        }

        static string[] CobroDeDeuda(frmPrincipal f)
        {
            int idVenta;
            int idCliente = Vender(f, "Beto Deudor", out idVenta);
            // As the Clientes section's debt notice opens it.
            frmMovimientos frm = Abrir(f, "cobroDeuda_ToolStripMenuItem");
            // Selecting the client is expected to pre-fill the payment box with the whole debt of
            // 150. It should also list that one sale in the grid.
            frm.SelectClienteEnDeudas(idCliente);
            CobroDeudas cobro = (CobroDeudas)frm.GetModulo(Properties.Resources.Movimientos_CobroDeudas);
            var faltas = new List<string>();
            // The comparison is with "f2" in the current culture, the same formatting the box is
            // expected to use, so 150 appears as 150.00 or 150,00.
            if (Control<TextBox>(cobro, "txtPago").Text != 150.ToString("f2") || Control<DataGridView>(cobro, "grd").Rows.Count != 1)
                faltas.Add("debt shown " + Control<TextBox>(cobro, "txtPago").Text);
            // Paying exactly the shown amount must bring the debt and the flag to 0 and empty the
            // grid. Collected sales no longer appear there.
            Registrar(cobro, Control<TextBox>(cobro, "txtPago").Text);
            if (LG.Lg.Finanzas.GetDeudaCliente(idCliente) != 0 || Valor("SELECT Deuda FROM ClientesFlags WHERE IDCliente = " + idCliente) != 0
                || Control<DataGridView>(cobro, "grd").Rows.Count != 0)
                faltas.Add("debt left");
            frm.Close();
            return faltas.ToArray();
        }

        static string[] CompraYPago(frmPrincipal f)
        {
            int idProducto;
            int idProveedor = Comprar(f, "Droguería Paga", out idProducto);
            var faltas = new List<string>();
            if (Valor("SELECT Cantidad FROM Productos WHERE ID = " + idProducto) != 15 || Valor("SELECT COUNT(*) FROM Compras WHERE Comprobante = '0001-77' AND IDProveedor = " + idProveedor) != 1)
                faltas.Add("purchase");
            // A purchase of 300 with 100 paid must leave the supplier owed 200.
            if (LG.Lg.Finanzas.GetDeudaProveedor(idProveedor) != 200)
                faltas.Add("supplier's debt " + LG.Lg.Finanzas.GetDeudaProveedor(idProveedor));

            frmMovimientos frm = Abrir(f, "pagoDeuda_ToolStripMenuItem");
            PagoAcreedores pago = (PagoAcreedores)frm.GetModulo(Properties.Resources.Movimientos_PagoAcreedores);
            Elegir(pago, idProveedor);
            // The payment box is re-submitted with its own pre-filled text, which should be the
            // full 200 owed.
            Registrar(pago, Control<TextBox>(pago, "txtPago").Text);
            if (LG.Lg.Finanzas.GetDeudaProveedor(idProveedor) != 0)
                faltas.Add("debt left " + LG.Lg.Finanzas.GetDeudaProveedor(idProveedor));
            frm.Close();
            return faltas.ToArray();
        }

        // The only payment of a sale (100 of 250) and of a purchase (100 of 300) is cancelled, as Finanzas'
        // cancel button does for a payment listed in the day's cash: the whole total is owed again, listed and
        // collected or paid.
        static string[] DeudaConPagoAnulado(frmPrincipal f)
        {
            var faltas = new List<string>();
            int idVenta, idProducto;
            int idCliente = Vender(f, "Carla Anulada", out idVenta);
            // Cancels the sale's single payment, found as the highest payment ID for that sale.
            // The whole 250 is then owed again.
            LG.Lg.Finanzas.CancelarVentasPagos(Convert.ToInt32(Valor("SELECT MAX(ID) FROM VentasPagos WHERE IDVenta = " + idVenta)));
            frmMovimientos frm = Abrir(f, "cobroDeuda_ToolStripMenuItem");
            frm.SelectClienteEnDeudas(idCliente);
            CobroDeudas cobro = (CobroDeudas)frm.GetModulo(Properties.Resources.Movimientos_CobroDeudas);
            if (Control<DataGridView>(cobro, "grd").Rows.Count != 1 || Control<TextBox>(cobro, "txtPago").Text != 250.ToString("f2"))
                faltas.Add("sale's debt shown " + Control<TextBox>(cobro, "txtPago").Text);
            // One non-cancelled payment of exactly 250 must then exist for the sale, so the
            // collection is recorded as a new payment rather than by reviving the cancelled one.
            Registrar(cobro, 250.ToString("f2"));
            if (Valor("SELECT COUNT(*) FROM VentasPagos WHERE Cancelado = 0 AND Pago = 250 AND IDVenta = " + idVenta) != 1 || LG.Lg.Finanzas.GetDeudaCliente(idCliente) != 0)
                faltas.Add("collection not recorded");
            frm.Close();

            int idProveedor = Comprar(f, "Droguería Anulada", out idProducto);
            int idCompra = Convert.ToInt32(Valor("SELECT MAX(ID) FROM Compras WHERE IDProveedor = " + idProveedor));
            // With the 100 payment cancelled, the whole purchase total of 10 × 30 = 300 is owed
            // again.
            LG.Lg.Finanzas.CancelarComprasPagos(Convert.ToInt32(Valor("SELECT MAX(ID) FROM ComprasPagos WHERE IDCompra = " + idCompra)));
            frm = Abrir(f, "pagoDeuda_ToolStripMenuItem");
            PagoAcreedores pago = (PagoAcreedores)frm.GetModulo(Properties.Resources.Movimientos_PagoAcreedores);
            Elegir(pago, idProveedor);
            if (Control<DataGridView>(pago, "grd").Rows.Count != 1 || Control<TextBox>(pago, "txtPago").Text != 300.ToString("f2"))
                faltas.Add("purchase's debt shown " + Control<TextBox>(pago, "txtPago").Text);
            // The purchase's row is ticked before paying, as a user marks which listed debt the
            // payment is for.
            Control<CheckBox>(pago, "chkElegido").Checked = true;
            Registrar(pago, 300.ToString("f2"));
            if (LG.Lg.Finanzas.GetDeudaProveedor(idProveedor) != 0)
                faltas.Add("payment not recorded, debt " + LG.Lg.Finanzas.GetDeudaProveedor(idProveedor));
            frm.Close();
            return faltas.ToArray();
        }

        static string[] ProveedorNuevo(frmPrincipal f)
        {
            frmMovimientos frm = Abrir(f, "proveedorToolStripMenuItem");
            Control proveedores = frm.GetModulo(Properties.Resources.Movimientos_Proveedores);
            // Processes pending window messages, so what the module queued while it was being
            // shown runs before its first child control is read.
            Application.DoEvents();
            // The module's first child is expected to be the suppliers' insert grid. Its insert
            // panel's add, entry and save controls are used as a user would use them.
            RuntimeInsert insert = ((RuntimeGridInsert)proveedores.Controls[0]).runtimeInsert1;
            insert.AddButton.PerformClick();
            insert.GetEntry("Proveedores.Nombre").Text = "Veterinaria Mayorista";
            insert.SaveButton.PerformClick();
            // Switching to the Compras module and then reading its supplier combo checks that the
            // combo reflects a supplier saved in another module of the same window.
            frm.MuestraModulo(Properties.Resources.Movimientos_Compras);
            ComboBox cmb = Control<ComboBox>(frm.GetModulo(Properties.Resources.Movimientos_Compras), "cmbEntidad");
            string[] faltas = cmb.Items.Cast<object>().Any(i => i.ToString() == "Veterinaria Mayorista") ? new string[0] : new[] { "supplier not offered" };
            frm.Close();
            return faltas;
        }

        // More than the stock is not added; a sale to no client that leaves a debt is not registered.
        static string[] VentasRechazadas(frmPrincipal f)
        {
            // The stock of 3 makes the next attempt to add 4 exceed it.
            int collar = Producto("Collar sin cliente", 3, 60, 100);
            frmMovimientos frm = Abrir(f, "venta_ToolStripMenuItem");
            Ventas ventas = (Ventas)frm.GetModulo(Properties.Resources.Movimientos_Ventas);
            decimal ventasAntes = Valor("SELECT COUNT(*) FROM Ventas");
            // The quantity 4 is over the stock of 3, so no line may be added; this gives the first
            // expected message box.
            Agregar(ventas, collar, "4");
            var faltas = new List<string>();
            if (Control<DataGridView>(ventas, "grd").Rows.Count != 0)
                faltas.Add("more than the stock added");
            // One unit at the 100 price is allowed. Registering it with 50 paid and no client
            // would leave a debt of 50 with no one to owe it, so the sale must be refused with the
            // second message box. The line must also stay in the grid.
            Agregar(ventas, collar, "1");
            Registrar(ventas, "50");
            if (Valor("SELECT COUNT(*) FROM Ventas") != ventasAntes || Control<DataGridView>(ventas, "grd").Rows.Count != 1)
                faltas.Add("sale with debt and no client registered");
            frm.Close();
            return faltas.ToArray();
        }
        #endregion
    }
}
