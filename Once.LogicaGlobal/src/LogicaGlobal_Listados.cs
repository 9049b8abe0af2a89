/*
 * Builds report tables for agenda, sales, new-client and reminder listings by assembling SQL text,
 * running it through Lg.rc.ExecuteDataTable and then walking the returned rows to compute summary
 * counters or totals. Most queries branch on Lg.rc.ConnectionProvider, emitting Access syntax
 * (DATEVALUE, IIF, &, bracketed dotted names) for OleDb and T-SQL otherwise; several methods only
 * build text in the OleDb branch. Row-level post-processing mutates the DataTable itself:
 * appending a totals row, removing rows, adding string columns filled with enum names, or dropping
 * the raw numeric columns. Column names chosen in SELECT aliases are the contract with that
 * post-processing, so the two must change together.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        public partial class ListadosClass
        {
            /// <summary>
            /// Returns every agenda appointment and every planned supply whose date falls in the
            /// inclusive day range, merged into one table, plus counters. Supply rows reach the
            /// client through the pet (Suministro → Mascotas → Clientes) and are kept only for pets
            /// not marked deceased and for clients whose ClientesComunicacion.PlanificadasTarea is
            /// -1 (Access true). Example: 3 agenda rows with 2 done and 4 supplies with 1 delivered
            /// give realizadas 3, noRealizadas 4, tareas 4, total 7.
            /// </summary>
            public Datos_TurnosTareas GetTareasAgendaSuministro_DoctorVet(DateTime desde, DateTime hasta)
            {
                Datos_TurnosTareas datos = new Datos_TurnosTareas();

                // Both branches build the same two-part UNION with identical column lists and
                // aliases; the second SELECT fills columns that only make sense for the first with
                // NULL, so the column count and order must stay aligned whenever one side is
                // edited.
                string sql = "";
                // Access strips the time with DATEVALUE so an appointment at 18:30 on the last day
                // still falls inside BETWEEN; the SQL Server branch gets the same effect with
                // DATEADD(dd, 0, DATEDIFF(dd, 0, x)), which rebuilds the date at midnight.
                if (Lg.rc.ConnectionProvider == Once.Data.ConnectionProvider.OleDb)
                {
                    // ACCESS
                    sql = "SELECT Agenda.ID AS ID, " +
                            "('" + AgendaClass.TipoTareaAgendaSuministro.Agenda.ToString() + "') AS Tipo, " +
                            "ProductosServicios.RutaIconoAgenda AS RutaIcono, " +
                            "ProductosServicios.RutaIconoAgendaChico AS RutaIconoChico, " +
                            "Agenda.Realizado AS EstadoRealizadoAgenda, " +
                            "(NULL) AS EstadoRealizadoSuministro, " +
                            "Agenda.FechaHora AS FechaTentativa, " +
                            "Productos.Nombre AS Producto, " +
                            "Agenda.Descripcion AS Descripcion, " +
                            "Clientes.Nombre AS Cliente, " +
                            "Mascotas.Nombre AS Mascota, " +
                            "Clientes.Telefonos AS Telefonos, " +
                            "(NULL) AS TiempoPromedio, " +
                            "Agenda.IDServicio AS ProductoID, " +
                            "Agenda.Alarma AS FechaHoraAlarma " +

                            " FROM (((((Agenda LEFT JOIN Usuarios ON Agenda.IDUsuario = Usuarios.ID) " +
                            "LEFT JOIN Productos ON Agenda.IDServicio = Productos.ID) " +
                            " LEFT JOIN ProductosServicios ON ProductosServicios.IDProducto = Productos.ID) " +
                            "LEFT JOIN Clientes ON Agenda.IDCliente = Clientes.ID) " +
                            "LEFT JOIN Mascotas ON Agenda.IDMascota = Mascotas.ID) " +

                            " WHERE DATEVALUE(Agenda.FechaHora) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) + " " +

                            "UNION " +

                            "SELECT Suministro.ID AS ID, " +
                            "('" + AgendaClass.TipoTareaAgendaSuministro.Suministro.ToString() + "') AS Tipo, " +
                            "ProductosServicios.RutaIconoAgenda AS RutaIcono, " +
                            "ProductosServicios.RutaIconoAgendaChico AS RutaIconoChico, " +
                            "(NULL) AS EstadoRealizadoAgenda, " +
                            "IIF(Suministro.FechaSuministro IS NULL, 'False', 'True') AS EstadoRealizadoSuministro, " +
                            "Suministro.FechaTentativa AS FechaTentativa, " +
                            "Productos.Nombre AS Producto, " +
                            "(NULL) AS Descripcion, " +
                            "Clientes.Nombre AS Cliente, " +
                            "Mascotas.Nombre AS Mascota, " +
                            "Clientes.Telefonos AS Telefonos, " +
                            "ProductosServicios.TiempoPromedio AS TiempoPromedio, " +
                            "Suministro.IDProducto AS ProductoID, " +
                            "(NULL) AS FechaHoraAlarma " +

                            " FROM ((((((Suministro LEFT JOIN Mascotas ON Suministro.IDMascota = Mascotas.ID) " +
                            "LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) " +
                            " LEFT JOIN Productos ON Suministro.IDProducto = Productos.ID) " +
                            "LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) " +
                            " LEFT JOIN ProductosServicios ON ProductosCategorias.IDServicioAsociadoAux = ProductosServicios.IDProducto) " +
                            "LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) " +

                            " WHERE ClientesComunicacion.PlanificadasTarea = -1 AND Mascotas.Deceso = 0 " +
                            "AND DATEVALUE(Suministro.FechaTentativa) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) +
                            " ORDER BY FechaTentativa";
                }
                else
                {
                    // SQL SERVER
                    sql = "SELECT Agenda.ID AS ID, " +
                            "('" + AgendaClass.TipoTareaAgendaSuministro.Agenda.ToString() + "') AS Tipo, " +
                            "ProductosServicios.RutaIconoAgenda AS RutaIcono, " +
                            "ProductosServicios.RutaIconoAgendaChico AS RutaIconoChico, " +
                            "Agenda.Realizado AS EstadoRealizadoAgenda, " +
                            "(NULL) AS EstadoRealizadoSuministro, " +
                            "Agenda.FechaHora AS FechaTentativa, " +
                            "Productos.Nombre AS Producto, " +
                            "Agenda.Descripcion AS Descripcion, " +
                            "Clientes.Nombre AS Cliente, " +
                            "Mascotas.Nombre AS Mascota, " +
                            "Clientes.Telefonos AS Telefonos, " +
                            "(NULL) AS TiempoPromedio, " +
                            "Agenda.IDServicio AS ProductoID, " +
                            "Agenda.Alarma AS FechaHoraAlarma " +

                            " FROM (((((Agenda LEFT JOIN Usuarios ON Agenda.IDUsuario = Usuarios.ID) " +
                            "LEFT JOIN Productos ON Agenda.IDServicio = Productos.ID) " +
                            " LEFT JOIN ProductosServicios ON ProductosServicios.IDProducto = Productos.ID) " +
                            "LEFT JOIN Clientes ON Agenda.IDCliente = Clientes.ID) " +
                            "LEFT JOIN Mascotas ON Agenda.IDMascota = Mascotas.ID) " +

                            " WHERE DATEADD(dd, 0, DATEDIFF(dd, 0, Agenda.FechaHora)) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) + " " +

                            "UNION " +

                            "SELECT Suministro.ID AS ID, " +
                            "('" + AgendaClass.TipoTareaAgendaSuministro.Suministro.ToString() + "') AS Tipo, " +
                            "ProductosServicios.RutaIconoAgenda AS RutaIcono, " +
                            "ProductosServicios.RutaIconoAgendaChico AS RutaIconoChico, " +
                            "(NULL) AS EstadoRealizadoAgenda, " +
                            "(CASE WHEN (Suministro.FechaSuministro IS NULL) THEN 'False' ELSE 'True' END) AS EstadoRealizadoSuministro, " +
                            "Suministro.FechaTentativa AS FechaTentativa, " +
                            "Productos.Nombre AS Producto, " +
                            "(NULL) AS Descripcion, " +
                            "Clientes.Nombre AS Cliente, " +
                            "Mascotas.Nombre AS Mascota, " +
                            "Clientes.Telefonos AS Telefonos, " +
                            "ProductosServicios.TiempoPromedio AS TiempoPromedio, " +
                            "Suministro.IDProducto AS ProductoID, " +
                            "(NULL) AS FechaHoraAlarma " +

                            " FROM ((((((Suministro LEFT JOIN Mascotas ON Suministro.IDMascota = Mascotas.ID) " +
                            "LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) " +
                            " LEFT JOIN Productos ON Suministro.IDProducto = Productos.ID) " +
                            "LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) " +
                            " LEFT JOIN ProductosServicios ON ProductosCategorias.IDServicioAsociadoAux = ProductosServicios.IDProducto) " +
                            "LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) " +

                            " WHERE ClientesComunicacion.PlanificadasTarea = -1 AND Mascotas.Deceso = 0 " +
                            "AND DATEADD(dd, 0, DATEDIFF(dd, 0, Suministro.FechaTentativa)) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) +
                            " ORDER BY FechaTentativa";
                }

                // The Tipo column carries the enum name written into each SELECT as a literal,
                // which is how the loop below tells agenda rows from supply rows after the UNION
                // has merged them.
                datos.tabla = Lg.rc.ExecuteDataTable(sql);
                foreach (DataRow Fila in datos.tabla.Rows)
                {
                    // Rows whose Tipo matches neither enum name are still counted in total but in
                    // none of the other counters.
                    if (Fila["Tipo"].ToString() == AgendaClass.TipoTareaAgendaSuministro.Agenda.ToString())
                    {
                        // Agenda.Realizado is a boolean column whose text form is "True" or
                        // "False", which bool.Parse accepts.
                        if (bool.Parse(Fila["EstadoRealizadoAgenda"].ToString()))
                            datos.realizadas++;
                        else
                            datos.noRealizadas++;
                    }
                    else if (Fila["Tipo"].ToString() == AgendaClass.TipoTareaAgendaSuministro.Suministro.ToString())
                    {
                        // Only supply rows increment tareas; agenda rows feed just realizadas and
                        // noRealizadas. The supply state is the literal 'True' or 'False' produced
                        // by IIF/CASE from whether FechaSuministro is set, so bool.Parse always
                        // receives one of those two strings here.
                        datos.tareas++;
                        if (bool.Parse(Fila["EstadoRealizadoSuministro"].ToString()))
                            datos.realizadas++;
                        else
                            datos.noRealizadas++;
                    }
                }
                // total is the row count after UNION, which drops fully identical rows, so it
                // equals the sum of realizadas and noRealizadas whenever every row matched one of
                // the two Tipo values.
                datos.total = datos.tabla.Rows.Count;

                return datos;
            }


            /// <summary>
            /// Same report as GetTareasAgendaSuministro_DoctorVet but without pets: the Mascota
            /// column is absent, supplies join Clientes directly through Suministro.IDCliente, and
            /// there is no deceased filter, so only the PlanificadasTarea flag and the date range
            /// limit supply rows.
            /// </summary>
            public Datos_TurnosTareas GetTareasAgendaSuministro(DateTime desde, DateTime hasta)
            {
                Datos_TurnosTareas datos = new Datos_TurnosTareas();

                string sql = "";
                // The agenda half uses four nested LEFT JOINs instead of five because Mascotas is
                // not joined; Access requires the parenthesis count to match the join count, so
                // adding a join means adding a parenthesis.
                if (Lg.rc.ConnectionProvider == Once.Data.ConnectionProvider.OleDb)
                {
                    // ACCESS
                    sql = "SELECT Agenda.ID AS ID, " +
                            "('" + AgendaClass.TipoTareaAgendaSuministro.Agenda.ToString() + "') AS Tipo, " +
                            "ProductosServicios.RutaIconoAgenda AS RutaIcono, " +
                            "ProductosServicios.RutaIconoAgendaChico AS RutaIconoChico, " +
                            "Agenda.Realizado AS EstadoRealizadoAgenda, " +
                            "(NULL) AS EstadoRealizadoSuministro, " +
                            "Agenda.FechaHora AS FechaTentativa, " +
                            "Productos.Nombre AS Producto, " +
                            "Agenda.Descripcion AS Descripcion, " +
                            "Clientes.Nombre AS Cliente, " +
                            "Clientes.Telefonos AS Telefonos, " +
                            "(NULL) AS TiempoPromedio, " +
                            "Agenda.IDServicio AS ProductoID, " +
                            "Agenda.Alarma AS FechaHoraAlarma " +

                            "FROM ((((Agenda LEFT JOIN Usuarios ON Agenda.IDUsuario = Usuarios.ID) " +
                            "LEFT JOIN Productos ON Agenda.IDServicio = Productos.ID) " +
                            " LEFT JOIN ProductosServicios ON ProductosServicios.IDProducto = Productos.ID) " +
                            "LEFT JOIN Clientes ON Agenda.IDCliente = Clientes.ID) " +

                            " WHERE DATEVALUE(Agenda.FechaHora) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) + " " +

                            "UNION " +

                            "SELECT Suministro.ID AS ID, " +
                            "('" + AgendaClass.TipoTareaAgendaSuministro.Suministro.ToString() + "') AS Tipo, " +
                            "ProductosServicios.RutaIconoAgenda AS RutaIcono, " +
                            "ProductosServicios.RutaIconoAgendaChico AS RutaIconoChico, " +
                            "(NULL) AS EstadoRealizadoAgenda, " +
                            "IIF(Suministro.FechaSuministro IS NULL, 'False', 'True') AS EstadoRealizadoSuministro, " +
                            "Suministro.FechaTentativa AS FechaTentativa, " +
                            "Productos.Nombre AS Producto, " +
                            "(NULL) AS Descripcion, " +
                            "Clientes.Nombre AS Cliente, " +
                            "Clientes.Telefonos AS Telefonos, " +
                            "ProductosServicios.TiempoPromedio AS TiempoPromedio, " +
                            "Suministro.IDProducto AS ProductoID, " +
                            "(NULL) AS FechaHoraAlarma " +

                            "FROM (((((Suministro LEFT JOIN Clientes ON Suministro.IDCliente = Clientes.ID) " +
                            " LEFT JOIN Productos ON Suministro.IDProducto = Productos.ID) " +
                            "LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) " +
                            " LEFT JOIN ProductosServicios ON ProductosCategorias.IDServicioAsociadoAux = ProductosServicios.IDProducto) " +
                            "LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) " +

                            " WHERE ClientesComunicacion.PlanificadasTarea = -1 " +
                            "AND DATEVALUE(Suministro.FechaTentativa) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) +
                            " ORDER BY FechaTentativa";
                }
                else
                {
                    // SQL SERVER
                    sql = "SELECT Agenda.ID AS ID, " +
                            "('" + AgendaClass.TipoTareaAgendaSuministro.Agenda.ToString() + "') AS Tipo, " +
                            "ProductosServicios.RutaIconoAgenda AS RutaIcono, " +
                            "ProductosServicios.RutaIconoAgendaChico AS RutaIconoChico, " +
                            "Agenda.Realizado AS EstadoRealizadoAgenda, " +
                            "(NULL) AS EstadoRealizadoSuministro, " +
                            "Agenda.FechaHora AS FechaTentativa, " +
                            "Productos.Nombre AS Producto, " +
                            "Agenda.Descripcion AS Descripcion, " +
                            "Clientes.Nombre AS Cliente, " +
                            "Clientes.Telefonos AS Telefonos, " +
                            "(NULL) AS TiempoPromedio, " +
                            "Agenda.IDServicio AS ProductoID, " +
                            "Agenda.Alarma AS FechaHoraAlarma " +

                            "FROM ((((Agenda LEFT JOIN Usuarios ON Agenda.IDUsuario = Usuarios.ID) " +
                            "LEFT JOIN Productos ON Agenda.IDServicio = Productos.ID) " +
                            " LEFT JOIN ProductosServicios ON ProductosServicios.IDProducto = Productos.ID) " +
                            "LEFT JOIN Clientes ON Agenda.IDCliente = Clientes.ID) " +

                            " WHERE DATEADD(dd, 0, DATEDIFF(dd, 0, Agenda.FechaHora)) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) + " " +

                            "UNION " +

                            "SELECT Suministro.ID AS ID, " +
                            "('" + AgendaClass.TipoTareaAgendaSuministro.Suministro.ToString() + "') AS Tipo, " +
                            "ProductosServicios.RutaIconoAgenda AS RutaIcono, " +
                            "ProductosServicios.RutaIconoAgendaChico AS RutaIconoChico, " +
                            "(NULL) AS EstadoRealizadoAgenda, " +
                            "(CASE WHEN (Suministro.FechaSuministro IS NULL) THEN 'False' ELSE 'True' END) AS EstadoRealizadoSuministro, " +
                            "Suministro.FechaTentativa AS FechaTentativa, " +
                            "Productos.Nombre AS Producto, " +
                            "(NULL) AS Descripcion, " +
                            "Clientes.Nombre AS Cliente, " +
                            "Clientes.Telefonos AS Telefonos, " +
                            "ProductosServicios.TiempoPromedio AS TiempoPromedio, " +
                            "Suministro.IDProducto AS ProductoID, " +
                            "(NULL) AS FechaHoraAlarma " +

                            "FROM (((((Suministro LEFT JOIN Clientes ON Suministro.IDCliente = Clientes.ID) " +
                            " LEFT JOIN Productos ON Suministro.IDProducto = Productos.ID) " +
                            "LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) " +
                            " LEFT JOIN ProductosServicios ON ProductosCategorias.IDServicioAsociadoAux = ProductosServicios.IDProducto) " +
                            "LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) " +

                            " WHERE ClientesComunicacion.PlanificadasTarea = -1 " +
                            "AND DATEADD(dd, 0, DATEDIFF(dd, 0, Suministro.FechaTentativa)) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) +
                            " ORDER BY FechaTentativa";
                }

                // Counting below is identical to the pet variant: agenda rows split by Realizado,
                // supply rows add to tareas and split by whether FechaSuministro was set.
                datos.tabla = Lg.rc.ExecuteDataTable(sql);
                foreach (DataRow Fila in datos.tabla.Rows)
                {
                    if (Fila["Tipo"].ToString() == AgendaClass.TipoTareaAgendaSuministro.Agenda.ToString())
                    {
                        if (bool.Parse(Fila["EstadoRealizadoAgenda"].ToString()))
                            datos.realizadas++;
                        else
                            datos.noRealizadas++;
                    }
                    else if (Fila["Tipo"].ToString() == AgendaClass.TipoTareaAgendaSuministro.Suministro.ToString())
                    {
                        // tareas counts supply rows only; for example 2 agenda rows and 5 supply
                        // rows give tareas 5 and total 7.
                        datos.tareas++;
                        if (bool.Parse(Fila["EstadoRealizadoSuministro"].ToString()))
                            datos.realizadas++;
                        else
                            datos.noRealizadas++;
                    }
                }
                datos.total = datos.tabla.Rows.Count;

                return datos;
            }



            public Datos_Ventas GetVentas(DateTime desde, DateTime hasta, string usuario, bool usarHora)
            {
                string sql = "";

                // The incoming parameter is overwritten with the SQL fragment to append, so after
                // this block usuario holds either an AND clause or an empty string, never the user
                // name itself. Doubling single quotes keeps a name such as O'Neil inside the
                // literal; LIKE wildcards typed by the caller are passed through.
                if (usuario != "<TODOS>")
                    usuario = " AND Usuarios.Nombre LIKE '" + (usuario ?? "").Replace("'", "''") + "'";
                else
                    usuario = "";

                // Comprobante concatenates with &, which in Access treats a NULL part as empty
                // text. Entrada is a correlated subquery summing non-cancelled payments of the
                // sale dated inside the same range, and Saldo reuses that alias, which Access
                // resolves within the same SELECT. A sale with no qualifying payments gets NULL
                // Entrada and therefore NULL Saldo.
                if (Lg.rc.ConnectionProvider == Once.Data.ConnectionProvider.OleDb)
                {
                    // ACCESS 
                    sql = "SELECT Ventas.ID, Ventas.FechaHora, " +
                        "(ListaTiposComprobantes.DenominacionCorta & Ventas.NumeroComprobanteSerie & '-' & Ventas.NumeroComprobante) AS Comprobante, " +
                        " Clientes.Nombre AS Cliente, [Usuarios.Nombre], " +
                        " Ventas.Total AS Total, " +
                        "('" + FinanzasClass.TiposMovimientos.Ventas.ToString() + "') AS Tipo, " +
                        " Ventas.Cancelado AS Cancelado, [Clientes.ID], " +
                        " (SELECT SUM(VentasPagos.Pago) AS Pagado FROM VentasPagos " +
                        "WHERE VentasPagos.IDVenta = Ventas.ID AND DATEVALUE(VentasPagos.FechaHora) " +
                        " BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) + " " +
                        "AND VentasPagos.Cancelado = 0) AS Entrada, (0) AS Salida, " +
                        " (Ventas.Total - Entrada) AS Saldo " +
                        " FROM (((Ventas LEFT JOIN Clientes ON Ventas.IDCliente = Clientes.ID) " +
                        "LEFT JOIN ListaTiposComprobantes ON Ventas.IDTipoComprobante = ListaTiposComprobantes.ID) " +
                        "LEFT JOIN Usuarios ON Usuarios.ID = Ventas.IDUsuario)";
                    // When usarHora is false the column is truncated to its date and both bounds
                    // are formatted with the flag set to true; when it is true the raw timestamp
                    // is compared against bounds formatted with false, so a sale after the hasta
                    // time on the last day is excluded.
                    if (!usarHora)
                        sql += " WHERE DATEVALUE(Ventas.FechaHora) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true);
                    else
                        sql += " WHERE Ventas.FechaHora BETWEEN " + Lg.rc.GetSQLString(desde, false) + " AND " + Lg.rc.GetSQLString(hasta, false);
                    sql += usuario;
                    sql += " ORDER BY Ventas.FechaHora";
                }

                // The returned table is the query result itself; the totals row is added to it
                // below, so callers see it as the last row.
                Datos_Ventas datos = new Datos_Ventas();
                datos.tabla = Lg.rc.ExecuteDataTable(sql);
                // Total is parsed for every row while Entrada and Saldo are summed only when not
                // DBNull. Example: a 100 sale with 40 paid and a 50 sale with no payments give
                // total 150, entrada 40 and saldo 60, since the second sale's NULL Saldo is
                // skipped.
                decimal total = 0, entrada = 0, saldo = 0;
                foreach (DataRow fila in datos.tabla.Rows)
                {
                    total += decimal.Parse(fila["Total"].ToString());
                    // decimal.Parse on ToString() relies on the current culture matching the
                    // format the value was rendered in, since both sides use the default culture.
                    if (fila["Entrada"] != DBNull.Value)
                        entrada += decimal.Parse(fila["Entrada"].ToString());
                    if (fila["Saldo"] != DBNull.Value)
                        saldo += decimal.Parse(fila["Saldo"].ToString());
                }
                // Values are positional and must follow the SELECT column order: ID, FechaHora,
                // Comprobante, Cliente, Usuarios.Nombre, Total, Tipo, Cancelado, Clientes.ID,
                // Entrada, Salida, Saldo. Adding or reordering a selected column requires changing
                // this call to match, or values land in the wrong columns.
                datos.tabla.Rows.Add(null, null, "", "", "", total, "", false, null, entrada, 0, saldo);

                return datos;
            }

            public Datos_Ventas GetVentas_Categorias(DateTime desde, DateTime hasta, string usuario, string categoria)
            {
                string sql = "";

                if (usuario != "<TODOS>")
                    usuario = " AND Usuarios.Nombre LIKE '" + (usuario ?? "").Replace("'", "''") + "'";
                else
                    usuario = "";

                // Like usuario, the categoria parameter is reused to hold its own SQL fragment, so
                // it must not be read as the category name after this point.
                if (categoria != "<TODOS>")
                    categoria = " AND ProductosCategorias.Nombre LIKE '" + (categoria ?? "").Replace("'", "''") + "'";
                else
                    categoria = "";

                if (Lg.rc.ConnectionProvider == Once.Data.ConnectionProvider.OleDb)
                {
                    // ACCESS 
                    sql = "SELECT Ventas.FechaHora, " +
                        "(ListaTiposComprobantes.DenominacionCorta & Ventas.NumeroComprobanteSerie & '-' & Ventas.NumeroComprobante) AS Comprobante, " +
                        " Clientes.Nombre AS Cliente, [Usuarios.Nombre], Productos.Nombre, ProductosCategorias.Nombre, VentasDetalle.SubTotal " +
                        " FROM ((((((Ventas LEFT JOIN Clientes ON Ventas.IDCliente = Clientes.ID) " +
                        "LEFT JOIN ListaTiposComprobantes ON Ventas.IDTipoComprobante = ListaTiposComprobantes.ID) " +
                        "LEFT JOIN Usuarios ON Usuarios.ID = Ventas.IDUsuario) " +
                        "LEFT JOIN VentasDetalle ON VentasDetalle.IDVenta = Ventas.ID) " +
                        "LEFT JOIN Productos ON Productos.ID = VentasDetalle.IDProducto) " +
                        "LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID)";
                    // Here Cancelado = 0 is always applied, unlike GetVentas, and the date is
                    // always compared by day.
                    sql += " WHERE Ventas.Cancelado = 0 AND DATEVALUE(Ventas.FechaHora) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true);
                    sql += usuario;
                    sql += categoria;
                    sql += " ORDER BY Ventas.FechaHora";
                }

                Datos_Ventas datos = new Datos_Ventas();
                datos.tabla = Lg.rc.ExecuteDataTable(sql);
                decimal total = 0;
                // Each detail line contributes its SubTotal once; a sale with three lines adds
                // three values. Example: lines of 20, 30 and 15 yield a totals row of 65.
                foreach (DataRow fila in datos.tabla.Rows)
                {
                    total += decimal.Parse(fila["SubTotal"].ToString());
                }
                // Seven positional values map to FechaHora, Comprobante, Cliente, Usuarios.Nombre,
                // Productos.Nombre, ProductosCategorias.Nombre and SubTotal; the sum goes in the
                // last column.
                datos.tabla.Rows.Add(null, "", "", "", "", "", total);

                return datos;
            }


            /// <summary>
            /// Returns every sale of one client with paid amount and balance, oldest first unless
            /// orderDesc is set; soloNoCanceladas adds a filter on Ventas.Cancelado. No totals row
            /// is appended, unlike the other sales listings.
            /// </summary>
            public Datos_Ventas GetVentasByCliente(int idCliente, bool orderDesc, bool soloNoCanceladas)
            {
                string sql = "";
                string orderBy = "";
                if (orderDesc)
                    orderBy = " DESC";
                // Both optional fragments start empty so the WHERE and ORDER BY text stays valid
                // when a flag is false; idCliente is an int, so concatenating it inserts only
                // digits.
                string cancelado = "";
                if (soloNoCanceladas)
                    cancelado = " AND Ventas.Cancelado = 0 ";

                // Here Entrada counts every non-cancelled payment regardless of date, so Saldo is
                // the outstanding balance for the whole sale rather than for a period.
                if (Lg.rc.ConnectionProvider == Once.Data.ConnectionProvider.OleDb)
                {
                    // ACCESS 
                    sql = "SELECT [Ventas.ID], [Ventas.FechaHora], " +
                        "(ListaTiposComprobantes.DenominacionCorta & Ventas.NumeroComprobanteSerie & '-' & Ventas.NumeroComprobante) AS Comprobante, " +
                        " [Clientes.Nombre], [Usuarios.Nombre], " +
                        "Ventas.Total AS Total," +
                        " Ventas.Cancelado AS Cancelado, [Clientes.ID], " +
                        " (SELECT SUM(VentasPagos.Pago) AS Pagado FROM VentasPagos WHERE VentasPagos.IDVenta = Ventas.ID AND VentasPagos.Cancelado = 0) AS Entrada, " +
                        "(Ventas.Total - Entrada) AS Saldo " +
                        " FROM (((Ventas LEFT JOIN Clientes ON Ventas.IDCliente = Clientes.ID) " +
                        " LEFT JOIN ListaTiposComprobantes ON Ventas.IDTipoComprobante = ListaTiposComprobantes.ID) " +
                        "LEFT JOIN Usuarios ON Usuarios.ID = Ventas.IDUsuario) " +
                        " WHERE Ventas.IDCliente = " + idCliente + cancelado;
                    sql += " ORDER BY Ventas.FechaHora" + orderBy;
                }
                else
                {
                    // Aliases like 'Ventas.ID' reproduce the dotted column names Access returns
                    // for bracketed fields, so callers can read the same column names from either
                    // provider. ISNULL around each CAST is needed because + with any NULL part
                    // yields NULL in SQL Server; the subquery is repeated in Saldo because T-SQL
                    // cannot reference the Entrada alias within the same SELECT.
                    sql = "SELECT Ventas.ID AS 'Ventas.ID', Ventas.FechaHora AS 'Ventas.FechaHora', (ISNULL(CAST(ListaTiposComprobantes.DenominacionCorta AS VARCHAR(50)), '') + ISNULL(CAST(Ventas.NumeroComprobanteSerie AS VARCHAR(50)), '') + '-' + ISNULL(CAST(Ventas.NumeroComprobante AS VARCHAR(50)), '')) AS Comprobante, " +
                        " Clientes.Nombre AS 'Clientes.Nombre', Usuarios.Nombre AS 'Usuarios.Nombre', Ventas.Total AS Total, Ventas.Cancelado AS Cancelado, Clientes.ID AS 'Clientes.ID', " +
                        " (SELECT SUM(VentasPagos.Pago) FROM VentasPagos WHERE VentasPagos.IDVenta = Ventas.ID AND VentasPagos.Cancelado = 0) AS Entrada, " +
                        " (Ventas.Total - (SELECT SUM(VentasPagos.Pago) FROM VentasPagos WHERE VentasPagos.IDVenta = Ventas.ID AND VentasPagos.Cancelado = 0)) AS Saldo " +
                        " FROM (((Ventas LEFT JOIN Clientes ON Ventas.IDCliente = Clientes.ID) " +
                        " LEFT JOIN ListaTiposComprobantes ON Ventas.IDTipoComprobante = ListaTiposComprobantes.ID) " +
                        " LEFT JOIN Usuarios ON Usuarios.ID = Ventas.IDUsuario) " +
                        " WHERE Ventas.IDCliente = " + idCliente + cancelado + " ORDER BY Ventas.FechaHora" + orderBy;
                }

                Datos_Ventas datos = new Datos_Ventas();
                datos.tabla = Lg.rc.ExecuteDataTable(sql);
                return datos;
            }


            /// <summary>
            /// Returns clients whose FechaIngreso falls in the inclusive day range, ordered by
            /// name, with the client and communication email columns. The LEFT JOIN keeps clients
            /// without a ClientesComunicacion row, leaving its email NULL, and a client with more
            /// than one such row appears once per row.
            /// </summary>
            public DataTable GetClientesQueIngresaron(DateTime desde, DateTime hasta)
            {
                string sql = "SELECT [Clientes.ID], [Clientes.Nombre], [Clientes.Emails], [Clientes.FechaIngreso], [ClientesComunicacion.Email] " +
                    " FROM Clientes LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente " +
                    " WHERE Clientes.FechaIngreso IS NOT NULL AND DATEVALUE(Clientes.FechaIngreso) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) +
                    " ORDER BY Clientes.Nombre";
                return Lg.rc.ExecuteDataTable(sql);
            }

            /// <summary>
            /// Starts from GetClientesQueIngresaron, drops clients with no enabled messaging
            /// channel, then attaches the stored welcome reminder task of each remaining client and
            /// counts how many of those reminders were executed.
            /// </summary>
            public Datos_Recordatorios GetClientesQueIngresaron_Recordatorios(DateTime desde, DateTime hasta)
            {
                Datos_Recordatorios datos = new Datos_Recordatorios();
                datos.tabla = GetClientesQueIngresaron(desde, hasta);

                // Clientes que no tienen ningún mensaje configurado quitarlos de la lista
                var bajas = new List<DataRow>();
                // Rows are collected first and removed in a second loop because removing from Rows
                // while enumerating it would invalidate the enumerator.
                foreach (DataRow fila in datos.tabla.Rows)
                {
                    if (Lg.Mensajeria.GetMediosHabilitadosParaElCliente(fila).Count == 0)
                        bajas.Add(fila);
                }
                // Removing rows from the DataTable here changes datos.tabla itself, so datos.total
                // computed later reflects only clients with at least one channel.
                foreach (DataRow baja in bajas)
                {
                    datos.tabla.Rows.Remove(baja);
                }

                // Agregar Columnas
                DataColumn columnaTipoTarea = new DataColumn("TipoTarea");
                // New columns created with only a name default to string, so every value assigned
                // below, including the parsed DateTime, is stored as text; rows start with DBNull
                // in each of them.
                datos.tabla.Columns.Add(columnaTipoTarea);
                DataColumn columnaFechaHoraCreacionTarea = new DataColumn("FechaHoraCreacionTarea");
                datos.tabla.Columns.Add(columnaFechaHoraCreacionTarea);
                DataColumn columnaFechaHoraEjecucionTarea = new DataColumn("FechaHoraEjecucionTarea");
                datos.tabla.Columns.Add(columnaFechaHoraEjecucionTarea);
                DataColumn columnaTiposMediosTareas = new DataColumn("TiposMediosTareas");
                datos.tabla.Columns.Add(columnaTiposMediosTareas);
                DataColumn columnaTipoNoEjecucion = new DataColumn("TipoNoEjecucion");
                datos.tabla.Columns.Add(columnaTipoNoEjecucion);
                DataColumn columnaTexto = new DataColumn("Texto");
                datos.tabla.Columns.Add(columnaTexto);

                // Runs one query per remaining client; a client with no matching task keeps DBNull
                // in all six added columns and is later counted as not sent.
                foreach (DataRow fila in datos.tabla.Rows)
                {
                    // Only reminders of type AgradecimientoNuevosClientes stored against the
                    // Clientes entity are looked up.
                    string sql_recordatorios = "SELECT * FROM TareasDoctorVet WHERE TablaEntidad = 'Clientes' AND ValorEntidad = " +
                        fila["Clientes.ID"].ToString() + " AND TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.AgradecimientoNuevosClientes;
                    // The client ID is inserted from the row's numeric Clientes.ID, so the query
                    // text carries only that number.
                    DataTable tabla = Lg.rc.ExecuteDataTable(sql_recordatorios);
                    // When several tasks match, only the first returned row is used, since no
                    // ORDER BY decides which one that is.
                    if (tabla.Rows.Count > 0)
                    {
                        fila["TipoTarea"] = ((TiposTareasDoctorVet)tabla.Rows[0]["TiposTareasDoctorVet"]).ToString();
                        // The creation time is parsed and then assigned to a string column, so it
                        // is stored back as text in the current culture's format.
                        fila["FechaHoraCreacionTarea"] = DateTime.Parse(tabla.Rows[0]["FechaHoraCreacion"].ToString());
                        fila["FechaHoraEjecucionTarea"] = tabla.Rows[0]["FechaHoraEjecucion"];
                        fila["TiposMediosTareas"] = ((TiposMediosTareasDoctorVet)tabla.Rows[0]["TiposMediosTareasDoctorVet"]).ToString();
                        if (tabla.Rows[0]["TipoNoEjecucion"] != DBNull.Value)
                            fila["TipoNoEjecucion"] = ((TiposNoEjecucionTareaDoctorVet)tabla.Rows[0]["TipoNoEjecucion"]).ToString();
                        fila["Texto"] = tabla.Rows[0]["Texto"];
                    }
                }

                // recordatoriosEnviados counts rows whose execution time is set;
                // recordatoriosNoEnviados is the remainder. Example: 5 new clients, 2 removed for
                // lacking channels, 1 of the other 3 executed gives total 3, enviados 1,
                // noEnviados 2.
                datos.total = datos.tabla.Rows.Count;
                foreach (DataRow fila in datos.tabla.Rows)
                {
                    if (fila["FechaHoraEjecucionTarea"] != DBNull.Value)
                        datos.recordatoriosEnviados++;
                }
                // Derived by subtraction rather than counted, so the two counters always add up to
                // total.
                datos.recordatoriosNoEnviados = datos.total - datos.recordatoriosEnviados;
                return datos;
            }

            /// <summary>
            /// Lists the AvisoExFrecuente tasks created today with their client data and counts how
            /// many were executed, turning stored enum numbers into readable names.
            /// </summary>
            public Datos_Recordatorios GetExFrecuentes()
            {
                Datos_Recordatorios datos = new Datos_Recordatorios();

                // DATE() is Access's current date and DATEVALUE truncates the creation timestamp,
                // so only tasks created on the day the query runs match. Tasks whose ValorEntidad
                // finds no client still appear, with NULL client columns, because of the LEFT
                // JOIN.
                string sql = "SELECT [Clientes.ID], [Clientes.Nombre], [Clientes.Direccion], [Clientes.Telefonos], [Clientes.Emails], " +
                    " [TareasDoctorVet.TiposTareasDoctorVet], TareasDoctorVet.FechaHoraCreacion AS FechaHoraCreacionTarea, TareasDoctorVet.FechaHoraEjecucion AS FechaHoraEjecucionTarea, " +
                    " [TareasDoctorVet.TiposMediosTareasDoctorVet], [TareasDoctorVet.TipoNoEjecucion], TareasDoctorVet.Texto AS Texto " +
                     " FROM (TareasDoctorVet LEFT JOIN Clientes ON TareasDoctorVet.ValorEntidad = Clientes.ID) " +
                     " WHERE TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.AvisoExFrecuente +
                     " AND DATEVALUE(TareasDoctorVet.FechaHoraCreacion) = DATE()";
                datos.tabla = Lg.rc.ExecuteDataTable(sql);

                DataColumn columnaTipoTarea = new DataColumn("TipoTarea");
                datos.tabla.Columns.Add(columnaTipoTarea);
                DataColumn columnaTiposMediosTareas = new DataColumn("TiposMediosTareas");
                datos.tabla.Columns.Add(columnaTiposMediosTareas);
                DataColumn columnaTipoNoEjecucion = new DataColumn("TipoNoEjecucion");
                datos.tabla.Columns.Add(columnaTipoNoEjecucion);

                // Each numeric enum column is copied as its enum name into the new string columns;
                // TipoNoEjecucion is converted only when present and otherwise stays DBNull.
                foreach (DataRow fila in datos.tabla.Rows)
                {
                    fila["TipoTarea"] = ((TiposTareasDoctorVet)fila["TareasDoctorVet.TiposTareasDoctorVet"]).ToString();
                    fila["TiposMediosTareas"] = ((TiposMediosTareasDoctorVet)fila["TareasDoctorVet.TiposMediosTareasDoctorVet"]).ToString();
                    if (fila["TareasDoctorVet.TipoNoEjecucion"] != DBNull.Value)
                        fila["TipoNoEjecucion"] = ((TiposNoEjecucionTareaDoctorVet)fila["TareasDoctorVet.TipoNoEjecucion"]).ToString();
                }
                // The raw numeric columns are dropped only after the loop has read them; moving
                // these removals earlier would make the indexers above fail for missing columns.
                datos.tabla.Columns.Remove("TareasDoctorVet.TipoNoEjecucion");
                datos.tabla.Columns.Remove("TareasDoctorVet.TiposTareasDoctorVet");
                datos.tabla.Columns.Remove("TareasDoctorVet.TiposMediosTareasDoctorVet");

                // Counting mirrors GetClientesQueIngresaron_Recordatorios: a set
                // FechaHoraEjecucionTarea marks a sent reminder and the rest are derived as not
                // sent.
                datos.total = datos.tabla.Rows.Count;
                foreach (DataRow fila in datos.tabla.Rows)
                {
                    if (fila["FechaHoraEjecucionTarea"] != DBNull.Value)
                        datos.recordatoriosEnviados++;
                }
                datos.recordatoriosNoEnviados = datos.total - datos.recordatoriosEnviados;
                return datos;
            }
        }
    }
}
