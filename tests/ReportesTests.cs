/*
 * Checks the Reportes listings against rows each check inserts itself. Every fact hands one static
 * check to the shared ProgramaFinanzas through Sin. Each check receives the main window, inserts
 * clients, pets, products, supplies or sales through the P helpers, and reads a listing through
 * LG.Lg or Logica.Lg. It then returns its failures as texts, and an empty array means every
 * listing matched. Rows are filtered by the names the check inserted, so rows that other tests
 * leave in the same data do not change the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Once.Lib;
using SelvoLix.Reportes;
using Xunit;
using LG = Once.LogicaGlobal.LogicaGlobal;
using P = SelvoLix.Tests.ProgramaFinanzas;

namespace SelvoLix.Tests
{
    /// <summary>
    /// The Reportes listings: the rules they rest on, each through the program's own Get* method on rows the
    /// test inserts, and the section itself.
    /// </summary>
    [Collection("Finanzas y reportes")]
    public class ReportesTests
    {
        /// <summary>
        /// Shared with the other classes of the "Finanzas y reportes" collection, so rows inserted
        /// here stay in its data after the test.
        /// </summary>
        readonly ProgramaFinanzas programa;

        public ReportesTests(ProgramaFinanzas programa) { this.programa = programa; }

        [Fact]
        public void PlannedSuppliesAreOverdueBeforeTodayAndPendingFromToday()
        {
            programa.Sin(Suministros);
        }

        [Fact]
        public void BirthdaysTodayListLivePetsAndClientsBornOnThisDay()
        {
            programa.Sin(Cumpleaños);
        }

        [Fact]
        public void DebtorsAreClientsWhoseActiveSalesExceedTheirPayments()
        {
            programa.Sin(Deudores);
        }

        [Fact]
        public void ProductsBelowTheirMinimumStockLeaveOutServicesAndTheMinimumItself()
        {
            programa.Sin(StockBajo);
        }

        [Fact]
        public void EachListingShowsFromTheScreenAndSuppliesAreMarkedAndStockPrinted()
        {
            programa.Sin(Pantalla);
        }

        /// <summary>
        /// Set to midnight of the day the class is first used. Every day offset in the checks is
        /// counted from it: -1 is yesterday and 1 is tomorrow.
        /// </summary>
        static readonly DateTime hoy = DateTime.Now.Date;

        static int Mascota(int cliente, string nombre, DateTime nacimiento, bool deceso = false)
        {
            // Deceso is written as -1 for a dead pet and 0 otherwise. The value Insertar returns
            // is what callers pass on as the pet's ID.
            return P.Insertar("Mascotas", "IDCliente, Nombre, Nacimiento, Deceso", cliente, nombre, nacimiento, deceso ? -1 : 0);
        }

        static void Suministro(int cliente, int mascota, int producto, int dias, int? dado = null)
        {
            // The planned date is 10:00 on today plus dias, and the given date is 11:00 on today
            // plus dado, or null when the supply was not given. For example, dias -1 with dado -1
            // is a supply due yesterday and given yesterday.
            P.Insertar("Suministro", "IDUsuario, IDCliente, IDMascota, IDProducto, FechaTentativa, FechaSuministro", 1, cliente, mascota, producto,
                hoy.AddDays(dias).AddHours(10), dado.HasValue ? (object)hoy.AddDays(dado.Value).AddHours(11) : null);
        }

        // The test's rows of a supply listing, as "pet or client, days from today", sorted.
        static string Filas(LG.ListadosClass.Datos_Suministro datos, string columna, params string[] nombres)
        {
            // Keeps the rows whose column holds one of the names and writes each one as the name
            // and its planned date's offset from hoy, for example "Michi -1". With an ordinal
            // sort, "Michi -1" comes before "Michi 0" because '-' sorts below '0'. With no
            // matching rows the result is "", which the home-visit check relies on.
            return string.Join(", ", datos.tabla.Rows.Cast<DataRow>().Where(r => nombres.Contains(r[columna] as string))
                .Select(r => r[columna] + " " + (DateTime.Parse(r["Suministro.FechaTentativa"].ToString()).Date - hoy).Days).OrderBy(s => s, StringComparer.Ordinal));
        }

        // Michi's supplies are due yesterday, today and tomorrow, and one of yesterday's was given; Toby's is
        // due tomorrow only.
        static string[] Suministros(frmPrincipal f)
        {
            var faltas = new List<string>();
            int producto = P.Producto("Vacuna séxtuple", 10, 400, 3);
            int rosa = P.Insertar("Clientes", "Nombre", "Rosa Diaz"), hugo = P.Insertar("Clientes", "Nombre", "Hugo Paz");
            // The birth dates fall 40 days off today's day of the year, so neither pet has a
            // birthday today.
            int michi = Mascota(rosa, "Michi", hoy.AddYears(-2).AddDays(-40)), toby = Mascota(hugo, "Toby", hoy.AddYears(-4).AddDays(-40));
            Suministro(rosa, michi, producto, -1);
            Suministro(rosa, michi, producto, 0);
            Suministro(rosa, michi, producto, 1);
            // Due yesterday and already given. The expected texts below leave it out of "overdue",
            // yet list it among Rosa's rows in "pending with earlier overdue".
            Suministro(rosa, michi, producto, -1, -1);
            Suministro(hugo, toby, producto, 1);

            LG.ListadosClass listados = LG.Lg.Listados;
            // Each value is the actual rows, then " = ", then the expected rows, which is split
            // apart below. Hugo has no overdue supply, so the last listing is expected to leave
            // him out.
            var esperado = new Dictionary<string, string> {
                { "overdue", Filas(listados.GetSuministroPlanificado_Vencidas(), "Mascotas.Nombre", "Michi", "Toby") + " = Michi -1" },
                { "pending", Filas(listados.GetSuministroPlanificado_Pendientes(), "Mascotas.Nombre", "Michi", "Toby") + " = Michi 0, Michi 1, Toby 1" },
                { "overdue and pending", Filas(listados.GetSuministroPlanificado_Vencidas_Pendientes(), "Mascotas.Nombre", "Michi", "Toby") + " = Michi -1, Michi 0, Michi 1, Toby 1" },
                { "pending with earlier overdue", Filas(listados.GetSuministroPlanificado_PendientesConAnterioresVencidas(), "Clientes.Nombre", "Rosa Diaz", "Hugo Paz")
                    + " = Rosa Diaz -1, Rosa Diaz -1, Rosa Diaz 0, Rosa Diaz 1" } };
            foreach (var e in esperado)
            {
                // partes[0] is what the listing gave and partes[1] is what was expected. On a
                // mismatch, only the actual rows are reported under the listing's key.
                string[] partes = e.Value.Split(new[] { " = " }, StringSplitOptions.None);
                if (partes[0] != partes[1])
                    faltas.Add(e.Key + ": " + partes[0]);
            }
            string deHoy = Filas(Logica.Lg.Listados.GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl(Logica.Lg.Hoy.GetDesde(), Logica.Lg.Hoy.GetHasta()),
                "Mascotas.Nombre", "Michi", "Toby");
            // Today's window must hold Michi's supply due today and none due tomorrow. " 1"
            // matches "Michi 1" and "Toby 1" but not "Michi -1", so yesterday's rows are neither
            // required nor refused.
            if (!deHoy.Contains("Michi 0") || deHoy.Contains(" 1"))
                faltas.Add("for today: " + deHoy);
            // Neither owner has communication settings, so neither is listed for home visits.
            foreach (var domiciliarias in new[] { listados.GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias(hoy.AddDays(-1), hoy.AddDays(1)),
                Logica.Lg.Listados.GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias(hoy.AddDays(-1), hoy.AddDays(1)) })
            {
                // Any of Michi's or Toby's rows listed here counts as a failure.
                string listadas = Filas(domiciliarias, "Mascotas.Nombre", "Michi", "Toby");
                if (listadas != "")
                    faltas.Add("home visits: " + listadas);
            }
            return faltas.ToArray();
        }

        // Nala was born on this day and is listed with her owner, whose own birthday (ClientesAmpliado) is
        // today too; Coco was born yesterday and Rex, born on this day, has died.
        static string[] Cumpleaños(frmPrincipal f)
        {
            int lucia = P.Insertar("Clientes", "Nombre", "Lucia Sosa");
            // The owner's birth date is 40 years before today, so her birthday is today.
            P.Insertar("ClientesAmpliado", "IDCliente, FechaNacimiento", lucia, hoy.AddYears(-40));
            Mascota(lucia, "Nala", hoy.AddYears(-2));
            Mascota(lucia, "Coco", hoy.AddYears(-2).AddDays(-1));
            Mascota(lucia, "Rex", hoy.AddYears(-5), true);
            // Sujeto_Nombre holds the client's name for a client row and "pet / owner" for a pet
            // row, so one Contains catches both. The expected text leaves out Coco, born
            // yesterday, and Rex, who has died.
            string filas = string.Join(", ", LG.Lg.Listados.GetCumpleaños(hoy).tabla.Rows.Cast<DataRow>()
                .Where(r => r["Sujeto_Nombre"].ToString().Contains("Lucia Sosa")).Select(r => r["Tipo"] + " " + r["Sujeto_Nombre"]).OrderBy(s => s));
            return filas == "Cliente Lucia Sosa, Mascota Nala / Lucia Sosa" ? new string[0] : new[] { "birthdays: " + filas };
        }

        // Of three clients who bought for 300, only the one who paid 100 is a debtor (of 200): the others paid
        // it all or had the sale cancelled.
        static string[] Deudores(frmPrincipal f)
        {
            int producto = P.Producto("Shampoo", 50, 300);
            int uno = P.Insertar("Clientes", "Nombre", "Deudor Uno"), pagador = P.Insertar("Clientes", "Nombre", "Pagador Total"), anulado = P.Insertar("Clientes", "Nombre", "Venta Anulada");
            P.Vender(uno, 100, producto, 1);
            P.Vender(pagador, 300, producto, 1);
            // CancelarVenta takes the value Vender returned. This client paid nothing, yet is
            // expected to stay off the debtor listing.
            LG.Lg.Finanzas.CancelarVenta(P.Vender(anulado, 0, producto, 1));
            string filas = string.Join(", ", LG.Lg.Listados.GetDeudores().tabla.Rows.Cast<DataRow>()
                .Where(r => new[] { "Deudor Uno", "Pagador Total", "Venta Anulada" }.Contains(r["Clientes.Nombre"]))
                .Select(r => r["Clientes.Nombre"] + " " + P.Importe(r["SaldoTotal"])));
            // For example, 300 bought minus 100 paid gives 200.00 for Deudor Uno. Pagador Total's
            // 300 minus 300 leaves no debt, so he is not listed.
            return filas == "Deudor Uno 200.00" ? new string[0] : new[] { "debtors: " + filas };
        }

        static string[] StockBajo(frmPrincipal f)
        {
            P.Producto("Balanceado bajo", 2, 10, 6, 5);
            P.Producto("Balanceado justo", 5, 10, 6, 5);
            P.Producto("Baño y corte", 0, 10, 1, 1);
            // By the test's name, the product held at exactly its minimum and the service must
            // both be missing. Only Balanceado bajo may be listed, with its 2.00.
            string filas = string.Join(", ", LG.Lg.Listados.GetProductosPorDebajoDelMinimoEstablecido().Rows.Cast<DataRow>()
                .Where(r => new[] { "Balanceado bajo", "Balanceado justo", "Baño y corte" }.Contains(r["Nombre"])).Select(r => r["Nombre"] + " " + P.Importe(r["Cantidad"])));
            return filas == "Balanceado bajo 2.00" ? new string[0] : new[] { "below minimum: " + filas };
        }

        // Every listing of the combo runs (SetListado, as Hoy's board calls it) and shows rows or the empty
        // message; a double-click on Kira's overdue supply marks it given and takes it off the listing; the
        // stock listing prints through the report window.
        static string[] Pantalla(frmPrincipal f)
        {
            var faltas = new List<string>();
            int elena = P.Insertar("Clientes", "Nombre", "Elena Ruiz");
            int producto = P.Producto("Antiparasitario Kira", 7, 90, 4);
            int suministro;
            Suministro(elena, Mascota(elena, "Kira", hoy.AddYears(-1).AddDays(-40)), producto, -2);
            // Suministro returns nothing, so the new supply's ID is read back as the highest one.
            // This relies on it being the last row inserted.
            suministro = Convert.ToInt32(P.Rc.ExecuteScalar("SELECT MAX(ID) FROM Suministro"));

            Listados.Reportes reportes = P.Modulo<Listados.Reportes>(f, "btnReportes");
            ComboBox cmb = P.Control<ComboBox>(reportes, "cmbListados");
            DataGridView grd = P.Control<DataGridView>(reportes, "grd");
            // The items are copied to an array first, so the loop does not walk the combo's own
            // collection while SetListado runs.
            foreach (ComboList.ComboBoxItem item in cmb.Items.Cast<ComboList.ComboBoxItem>().ToArray())
            {
                reportes.SetListado((LG.ListadosClass.TiposListados)item.ItemData);
                bool vacio = grd.Columns.Contains("NoHayDatos");
                // An empty listing is a grid with the single NoHayDatos column. Any other listing
                // must be bound and hold at least one row.
                if (vacio ? grd.Columns.Count != 1 : grd.DataSource == null || grd.Rows.Count == 0)
                    faltas.Add("listing " + item.StrValue);
            }
            // The test inserts no data for this listing, so it must show the empty message.
            reportes.SetListado(LG.ListadosClass.TiposListados.ExFrecuentes_Recordatorios);
            if (!grd.Columns.Contains("NoHayDatos"))
                faltas.Add("no empty message");

            reportes.SetListado(LG.ListadosClass.TiposListados.SuministroPlanificado_Vencidas);
            DataGridViewRow kira = grd.Rows.Cast<DataGridViewRow>().FirstOrDefault(r => P.Es(r.Cells["Suministro.ID"].Value, suministro));
            if (kira == null)
                return new[] { "overdue supply not listed" };
            kira.Selected = true;
            // OnCellDoubleClick is protected, so it is called through reflection to raise
            // CellDoubleClick on Kira's selected row, as a user's double-click would.
            typeof(DataGridView).GetMethod("OnCellDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grd, new object[] { new DataGridViewCellEventArgs(1, kira.Index) });
            if (P.Rc.Tables["Suministro"].FindScalar(suministro, "FechaSuministro") == DBNull.Value)
                faltas.Add("supply not marked given");
            // The grid may be refilled with the empty message. Without a Suministro.ID column, the
            // given supply is gone from the listing.
            if (grd.Columns.Contains("Suministro.ID") && grd.Rows.Cast<DataGridViewRow>().Any(r => P.Es(r.Cells["Suministro.ID"].Value, suministro)))
                faltas.Add("given supply still overdue");

            reportes.SetListado(LG.ListadosClass.TiposListados.Productos_Cantidad);
            P.Control<Button>(reportes, "btnImprimir").PerformClick();
            // Printing opens a report window, and the last one open is the window just shown.
            frmReportes reporte = Application.OpenForms.OfType<frmReportes>().Last();
            var origen = reporte.reportViewer1.LocalReport.DataSources.Single();
            DataRow fila = ((DataTable)origen.Value).Rows.Cast<DataRow>().FirstOrDefault(r => (string)r["Nombre"] == "Antiparasitario Kira");
            // 7 is the quantity Antiparasitario Kira was created with. The report shows it
            // formatted as "7.00u".
            if (origen.Name != "Productos_Cantidad" || fila == null || (string)fila["CantidadFinal"] != "7.00u")
                faltas.Add("stock report");
            // Closed here so the report window does not stay open after this check.
            reporte.Close();
            return faltas.ToArray();
        }
    }
}
