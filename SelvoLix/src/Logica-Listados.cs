/*
 * Builds report queries over pets, their owners, lodging stays, sales and the day's activity, runs
 * each one through the shared connection at Logica.Lg.rc, and returns the resulting DataTable,
 * sometimes wrapped in a small result class that pairs the table with counters. The methods keep
 * no state of their own and can be called in any order. Where a query branches, it picks Access
 * syntax for the OleDb provider and SQL Server syntax otherwise. Both branches alias their columns
 * to the same "Table.Column" names, so callers can read either result the same way.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Once.Data;

namespace SelvoLix
{
    internal partial class Logica
    {
        internal partial class ListadosClass
        {
            /// <summary>
            /// Result of a debtors-over-time listing: the rows plus counts of total, regularized
            /// and non-regularized entries.
            /// </summary>
            internal class Datos_DeudoresXTiempo
            {
                internal DataTable tabla;
                internal int total, regularizados, noRegularizados;
            }

            /// <summary>
            /// Result of a debtors listing: the rows and a total count.
            /// </summary>
            internal class Datos_Deudores
            {
                internal DataTable tabla;
                internal int total;
            }

            /// <summary>
            /// Result of a lodging listing. GetHospedados fills only tabla; the counters keep their
            /// default of zero unless a caller sets them.
            /// </summary>
            internal class Datos_Hospedados
            {
                internal DataTable tabla;
                internal int total, periodoActivo, periodoFinalizado, reservas, reservasEliminadas;
            }

            /// <summary>
            /// Result of a sales listing: the rows and a decimal total.
            /// </summary>
            internal class Datos_Ventas
            {
                internal DataTable tabla;
                internal decimal total;
            }

            public enum TiposListados
            {
                SuministroPlanificado,
                CumpleañosDia,
                DeudoresXTiempo_Recordatorios,
                Hospedaje,
                SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl,
                TurnosTareas,
                SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias,
                SuministroPlanificadoNoSuministrado_Recordatorios,
                Ventas,
                Deudores,
                CumpleañosDia_Recordatorios,
                MascotasDeMuchaEdad_CheckDeceso,
                SuministroPlanificadoNoSuministrado_SegundoVencimiento_Recordatorios,
                SuministroPlanificado_Vencidas,
                SuministroPlanificado_Pendientes,
                SuministroPlanificado_Pendientes_Vencidas,
                SuministroPlanificado_Pendientes_ConAnterioresVencidas,
                NuevosClientes,
                ExFrecuentes_Recordatorios,
                AccesosAFicha,
            }

            /// <summary>
            /// Obtiene la cantidad de vencimientos anteriores por no haber cumplido los plazos
            /// </summary>
            public int GetVencimientosAnteriores(int idSuministro)
            {
                // Loads the supply row only to learn its pet and tentative date, which the
                // three-argument overload needs. An unknown ID gives an empty table and returns 0.
                // A null IDMascota or FechaTentativa turns into an empty string, which makes the
                // parse throw.
                string sql = "SELECT * FROM Suministro WHERE ID = " + idSuministro;
                var tabla = Logica.Lg.rc.ExecuteDataTable(sql);
                if (tabla.Rows.Count == 0)
                    return 0;
                return this.GetVencimientosAnteriores(int.Parse(tabla.Rows[0]["IDMascota"].ToString()),
                    DateTime.Parse(tabla.Rows[0]["FechaTentativa"].ToString()), idSuministro);
            }

            /// <summary>
            /// Lists lodging stays that have not yet ended, ordered by pet name, with owner, stay
            /// type and kennel.
            /// </summary>
            internal Datos_Hospedados GetHospedados()
            {
                Datos_Hospedados c = new Datos_Hospedados();
                string sql = "";

                if (Logica.Lg.rc.ConnectionProvider == ConnectionProvider.OleDb)
                {
                    // DATEVALUE drops the time part, so the comparison is by day only: a stay
                    // whose FechaFin falls earlier today still appears until midnight. LEFT JOINs
                    // keep a stay even when its pet, client or type row is missing, with nulls in
                    // those columns. A client with several ClientesComunicacion rows produces one
                    // output row per communication row.
                    sql = "SELECT [Mascotas.ID], [Mascotas.Nombre], [Clientes.ID],[Clientes.Nombre], [ClientesComunicacion.PlanificadasTarea], [MascotasHospedaje.FechaInicio], [MascotasHospedaje.FechaFin], [MascotasHospedaje.IDTipo], [MascotasHospedajeTipos.Nombre], [MascotasHospedaje.Canil] " +
                " FROM ((((MascotasHospedaje LEFT JOIN Mascotas ON MascotasHospedaje.IDMascota = Mascotas.ID) LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) " +
                " LEFT JOIN MascotasHospedajeTipos ON MascotasHospedaje.IDTipo = MascotasHospedajeTipos.ID) LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) " +
                " WHERE DATEVALUE(MascotasHospedaje.FechaFin) >= DATEVALUE(DATE()) ORDER BY Mascotas.Nombre";
                }
                else
                {
                    // The same query for SQL Server. Quoted aliases reproduce the bracketed column
                    // names of the Access branch, and the provider's date-value helper wraps both
                    // sides of the date filter.
                    sql = "SELECT Mascotas.ID AS 'Mascotas.ID', Mascotas.Nombre AS 'Mascotas.Nombre', Clientes.ID AS 'Clientes.ID', Clientes.Nombre AS 'Clientes.Nombre', ClientesComunicacion.PlanificadasTarea AS 'ClientesComunicacion.PlanificadasTarea', " +
                " MascotasHospedaje.FechaInicio AS 'MascotasHospedaje.FechaInicio', MascotasHospedaje.FechaFin AS 'MascotasHospedaje.FechaFin', " +
                " MascotasHospedaje.IDTipo AS 'MascotasHospedaje.IDTipo', MascotasHospedajeTipos.Nombre AS 'MascotasHospedajeTipos.Nombre', MascotasHospedaje.Canil AS 'MascotasHospedaje.Canil' " +
                " FROM ((((MascotasHospedaje LEFT JOIN Mascotas ON MascotasHospedaje.IDMascota = Mascotas.ID) LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) " +
                " LEFT JOIN MascotasHospedajeTipos ON MascotasHospedaje.IDTipo = MascotasHospedajeTipos.ID) LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) " +
                " WHERE " + Logica.Lg.rc.GetSQLServer2005DateValue("MascotasHospedaje.FechaFin") + " >= " + Logica.Lg.rc.GetSQLServer2005DateValue("GETDATE()") + " ORDER BY Mascotas.Nombre";
                }

                c.tabla = Logica.Lg.rc.ExecuteDataTable(sql);

                return c;
            }

            internal Datos_Hospedados GetHospedadosQueTerminanPeriodoEnXtiempo(uint xTiempo)
            {
                return this.GetHospedados();
            }

            /// <summary>
            /// Lists one client's sales by date, ascending or descending, optionally leaving out
            /// cancelled sales. Each row carries the paid amount and the outstanding balance.
            /// </summary>
            internal Datos_Ventas GetVentasByCliente(int idCliente, bool orderDesc, bool soloNoCanceladas)
            {
                string sqlOrder = "";
                string order = "";

                if (orderDesc)
                    order = " DESC";
                else
                    order = "";

                string cancelado = "";
                // This text is inserted right after the client condition, so it must start with
                // AND.
                if (soloNoCanceladas)
                    cancelado = " AND Ventas.Cancelado = 0 ";
                else
                    cancelado = "";

                if (Logica.Lg.rc.ConnectionProvider == ConnectionProvider.OleDb)
                {
                    // Access syntax for the OleDb provider; the other providers use the SQL Server
                    // query below, which produces the same column names.
                    sqlOrder = "SELECT [Ventas.ID], [Ventas.FechaHora], (ListaTiposComprobantes.DenominacionCorta & Ventas.NumeroComprobanteSerie & '-' & Ventas.NumeroComprobante) AS Comprobante, " +
                    " [Clientes.Nombre], [Mascotas.Nombre], [Usuarios.Nombre], Ventas.Total AS Total, Ventas.Cancelado AS Cancelado, [Clientes.ID], " +
                    " (SELECT SUM(VentasPagos.Pago) AS Pagado FROM VentasPagos WHERE VentasPagos.IDVenta = Ventas.ID AND VentasPagos.Cancelado = 0) AS Entrada, (Ventas.Total - Entrada) AS Saldo " +
                    " FROM ((((Ventas LEFT JOIN Clientes ON Ventas.IDCliente = Clientes.ID) LEFT JOIN Mascotas ON Ventas.IDMascota = Mascotas.ID) " +
                    " LEFT JOIN ListaTiposComprobantes ON Ventas.IDTipoComprobante = ListaTiposComprobantes.ID) LEFT JOIN Usuarios ON Usuarios.ID = Ventas.IDUsuario) " +
                    " WHERE Ventas.IDCliente = " + idCliente + cancelado + " ORDER BY Ventas.FechaHora" + order;
                }
                else
                {
                    // Access can reuse the Entrada alias in the same SELECT, but SQL Server
                    // cannot, so the payment subquery is repeated for Saldo. Example: total 100,
                    // live payments of 30 and 20, and one cancelled payment of 50 give Entrada 50
                    // and Saldo 50. With no live payments, SUM is NULL, so both Entrada and Saldo
                    // are NULL. ISNULL keeps one missing part from nulling the whole Comprobante
                    // text, as + would otherwise do.
                    sqlOrder = "SELECT Ventas.ID AS 'Ventas.ID', Ventas.FechaHora AS 'Ventas.FechaHora', (ISNULL(CAST(ListaTiposComprobantes.DenominacionCorta AS VARCHAR(50)), '') + ISNULL(CAST(Ventas.NumeroComprobanteSerie AS VARCHAR(50)), '') + '-' + ISNULL(CAST(Ventas.NumeroComprobante AS VARCHAR(50)), '')) AS Comprobante, " +
                    " Clientes.Nombre AS 'Clientes.Nombre', Mascotas.Nombre AS 'Mascotas.Nombre', Usuarios.Nombre AS 'Usuarios.Nombre', Ventas.Total AS Total, Ventas.Cancelado AS Cancelado, Clientes.ID AS 'Clientes.ID', " +
                    " (SELECT SUM(VentasPagos.Pago) FROM VentasPagos WHERE VentasPagos.IDVenta = Ventas.ID AND VentasPagos.Cancelado = 0) AS Entrada, " +
                    " (Ventas.Total - (SELECT SUM(VentasPagos.Pago) FROM VentasPagos WHERE VentasPagos.IDVenta = Ventas.ID AND VentasPagos.Cancelado = 0)) AS Saldo " +
                    " FROM ((((Ventas LEFT JOIN Clientes ON Ventas.IDCliente = Clientes.ID) LEFT JOIN Mascotas ON Ventas.IDMascota = Mascotas.ID) " +
                    " LEFT JOIN ListaTiposComprobantes ON Ventas.IDTipoComprobante = ListaTiposComprobantes.ID) LEFT JOIN Usuarios ON Usuarios.ID = Ventas.IDUsuario) " +
                    " WHERE Ventas.IDCliente = " + idCliente + cancelado + " ORDER BY Ventas.FechaHora" + order;
                }
                Datos_Ventas v = new Datos_Ventas();
                v.tabla = Logica.Lg.rc.ExecuteDataTable(sqlOrder);

                return v;
            }

            internal DataTable GetMascotasDeMuchaEdad_CheckDeceso(int edadMayorOIagualA)
            {
                // Age in completed years: DATEDIFF yyyy counts calendar-year boundaries, and
                // RedondeoAños is a boolean that Access evaluates to -1 while this year's birthday
                // is still ahead and to 0 after it. Example: a pet born in October, checked in
                // March fourteen calendar years later, gives 14 + (-1) = 13. The WHERE tests Años,
                // the raw boundary count, not Edad_Años. Pets already marked deceased and pets
                // with no birth date are excluded.
                string sql = "SELECT * FROM ( " +
                    "SELECT Mascotas.ID, Mascotas.Nombre, Mascotas.Nacimiento, Mascotas.Deceso, " +
                    " DATEDIFF ('yyyy', Mascotas.Nacimiento, DATE()) AS Años, (DATE() < DATESERIAL(YEAR(DATE()), MONTH(Mascotas.Nacimiento), DAY(Mascotas.Nacimiento))) AS RedondeoAños, " +
                    "(Años + RedondeoAños) AS Edad_Años, Clientes.Nombre, Clientes.Telefonos, Clientes.Emails FROM Mascotas LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID WHERE Mascotas.Deceso = 0 AND Mascotas.Nacimiento IS NOT NULL " +
                    ") SubConsulta " +
                    " WHERE Años > " + edadMayorOIagualA + " ORDER BY Edad_Años";
                DataTable tabla = Logica.Lg.rc.ExecuteDataTable(sql);

                // The helper columns are dropped so callers see only Edad_Años. Remove throws if
                // an alias is renamed in the query above.
                tabla.Columns.Remove("Años");
                tabla.Columns.Remove("RedondeoAños");

                return tabla;
            }

            /// <summary>
            /// Merges today's file views, clinic entries and sales into one timeline labelled by
            /// Tipo. The ORDER BY sorts the whole union. Plain UNION drops rows that match in every
            /// column, such as two sales for the same pet at the same timestamp.
            /// </summary>
            public DataTable GetAccesosAFicha()
            {
                string sql = "SELECT [Mascotas.Nombre] AS Mascota, [Clientes.Nombre] AS Propietario, [AccesosAFicha.FechaHora] AS FechaHora, 'Visualización de ficha' AS Tipo " +
                    " FROM ((AccesosAFicha LEFT JOIN Mascotas ON AccesosAFicha.ValorEntidad = Mascotas.ID) LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) " +
                    " WHERE DATEVALUE(AccesosAFicha.FechaHora) = DATE() UNION " +
                    " SELECT [Mascotas.Nombre] AS Mascota, [Clientes.Nombre] AS Propietario, [MascotasClinica.Fecha] AS FechaHora, 'Entrada en clínica' AS Tipo " +
                    " FROM ((MascotasClinica LEFT JOIN Mascotas ON Mascotasclinica.IDMascota = Mascotas.ID) LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) " +
                    " WHERE DATEVALUE(MascotasClinica.Fecha) = DATE() UNION " +
                    " SELECT [Mascotas.Nombre] AS Mascota, [Clientes.Nombre] AS Propietario, [Ventas.FechaHora] AS FechaHora, 'Venta' AS Tipo " +
                    " FROM ((Ventas LEFT JOIN Mascotas ON Ventas.IDMascota = Mascotas.ID) LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) " +
                    " WHERE DATEVALUE(Ventas.FechaHora) = DATE() ORDER BY FechaHora";
                return Logica.Lg.rc.ExecuteDataTable(sql);
            }

            /// <summary>
            /// Clears the grid's highlight by deselecting the first selected row. Any other
            /// selected rows stay selected.
            /// </summary>
            internal void SetGrillaListadoMascotasDeMuchaEdad(DataGridView grd)
            {
                if (grd.SelectedRows.Count > 0)
                    grd.Rows[grd.SelectedRows[0].Index].Selected = false;
            }
        }

        internal enum RespuestaEsSuscripcionVencida
        {
            Vencida, NoVencida, NoSePuedeConectar, NoExiste, PorVencerEn20Dias, EnPrueba
        }
    }
}
