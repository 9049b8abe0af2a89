/*
 * Builds the lists of planned supplies and of debtors as DataTables wrapped in Datos_Suministro,
 * Datos_Deudores or Datos_Recordatorios. GetSuministroPlanificado is the single query for
 * supplies; the other supply methods call it directly or through
 * GetSuministroPlanificadoNoSuministrado, then drop rows on the client side and recount with
 * SetConteoSuministroPlanificado. GetDeudores queries client balances, and
 * GetDeudoresXTiempo_Recordatorios filters that same table further by payment age and message
 * timing. Several methods add columns to the returned table and fill them with one extra query per
 * row from TareasDoctorVet, VentasPagos or Mensajeria.
 */
using System;
using System.Collections.Generic;
using Once.Data;
using System.Data;
using System.Windows.Forms;

namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        public partial class ListadosClass
        {
            /// <summary>
            /// Picks one SQL text by provider and application type, runs it, then stores the table
            /// with its counts. Each branch keeps rows whose tentative date falls between desde and
            /// hasta, both inclusive and compared as dates only.
            /// </summary>
            public Datos_Suministro GetSuministroPlanificado(DateTime desde, DateTime hasta)
            {
                string sql = "";

                // In this branch, Clientes is reached through Suministro.IDCliente, with no
                // Mascotas join and no deceased filter.
                if (Lg.rc.ConnectionProvider == ConnectionProvider.OleDb && Lg.tipoAplicacion != TipoAplicacion.SelvoLix)
                {
                    sql =
@"SELECT [Productos.ID], [Productos.Nombre], [Suministro.ID], [Clientes.Nombre], [Suministro.FechaTentativa], [Suministro.FechaSuministro], [ClientesComunicacion.PlanificadasTarea], "
+" [ClientesComunicacion.Email], [ProductosCategorias.ID], [ProductosCategorias.Nombre], [Clientes.ID], [Clientes.Direccion], [Clientes.Telefonos], [Clientes.Emails], "
+" (IIF(Suministro.FechaSuministro IS NULL, 'False', 'True')) As Suministrado, (IIF(ClientesComunicacion.PlanificadasTarea, 'True', 'False')) AS Tarea "
+" FROM ((((Suministro LEFT JOIN Productos ON Suministro.IDProducto = Productos.ID) "
+" LEFT JOIN Clientes ON Suministro.IDCliente = Clientes.ID) LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) "
+" LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) "
+" WHERE DATEVALUE(Suministro.FechaTentativa) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true)
+"  ORDER BY ClientesComunicacion.PlanificadasTarea, Suministro.FechaTentativa, Clientes.Nombre";
                }
                else if(Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                {
                    // For SelvoLix, Clientes is reached through Mascotas, and rows of pets with
                    // Deceso set are excluded.
                    if (Lg.rc.ConnectionProvider == ConnectionProvider.OleDb)
                    {
                        sql =
@"SELECT [Productos.ID], [Productos.Nombre], [Suministro.ID], [Mascotas.Nombre], [Clientes.Nombre], [Suministro.FechaTentativa], [Suministro.FechaSuministro], [ClientesComunicacion.PlanificadasTarea], "
+" [ClientesComunicacion.Email], [ProductosCategorias.ID], [ProductosCategorias.Nombre], [Clientes.ID], [Mascotas.ID], [Clientes.Direccion], [Clientes.Telefonos], [Clientes.Emails], "
+" (IIF(Suministro.FechaSuministro IS NULL, 'False', 'True')) As Suministrado, (IIF(ClientesComunicacion.PlanificadasTarea, 'True', 'False')) AS Tarea "
+" FROM (((((Suministro LEFT JOIN Productos ON Suministro.IDProducto = Productos.ID) LEFT JOIN Mascotas ON Suministro.IDMascota = Mascotas.ID) "
+" LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) "
+" LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) "
+" WHERE DATEVALUE(Suministro.FechaTentativa) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) + " AND Mascotas.Deceso = 0 "
+" ORDER BY Mascotas.Nombre, Clientes.Nombre, Clientes.ID, Suministro.FechaTentativa";
                    }
                    else
                    {
                        // The quoted aliases give the columns the same "Table.Column" names as the
                        // OleDb queries, which is what every later
                        // dr["Suministro.FechaSuministro"] style lookup relies on.
                        // DATEADD/DATEDIFF truncates the tentative date to midnight, as DATEVALUE
                        // does on OleDb.
                        sql =
@"SELECT Productos.ID AS 'Productos.ID', Productos.Nombre AS 'Productos.Nombre', Suministro.ID AS 'Suministro.ID', Mascotas.Nombre AS 'Mascotas.Nombre', Clientes.Nombre AS 'Clientes.Nombre', "
+" Suministro.FechaTentativa AS 'Suministro.FechaTentativa', Suministro.FechaSuministro AS 'Suministro.FechaSuministro', ClientesComunicacion.PlanificadasTarea AS 'ClientesComunicacion.PlanificadasTarea', "
+" ClientesComunicacion.Email AS 'ClientesComunicacion.Email', ProductosCategorias.ID AS 'ProductosCategorias.ID', ProductosCategorias.Nombre AS 'ProductosCategorias.Nombre', "
+" Clientes.ID AS 'Clientes.ID', Mascotas.ID AS 'Mascotas.ID', Clientes.Direccion AS 'Clientes.Direccion', Clientes.Telefonos AS 'Clientes.Telefonos', Clientes.Emails AS 'Clientes.Emails', "
+" (CASE WHEN (Suministro.FechaSuministro IS NULL) THEN 'False' ELSE 'True' END) As Suministrado, (CASE WHEN (ClientesComunicacion.PlanificadasTarea = 1) THEN 'True' ELSE 'False' END) AS Tarea "
+" FROM (((((Suministro LEFT JOIN Productos ON Suministro.IDProducto = Productos.ID) LEFT JOIN Mascotas ON Suministro.IDMascota = Mascotas.ID) "
+" LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) "
+" LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) "
+" WHERE DATEADD(dd, 0, DATEDIFF(dd, 0, Suministro.FechaTentativa)) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) + " AND Mascotas.Deceso = 0 "
+" ORDER BY Mascotas.Nombre, Clientes.Nombre, Suministro.FechaTentativa";
                    }
                }

                // The total set here is reset and recomputed by SetConteoSuministroPlanificado on
                // the next lines.
                Datos_Suministro datos = new Datos_Suministro();
                datos.tabla = Lg.rc.ExecuteDataTable(sql);
                datos.total = datos.tabla.Rows.Count;
                SetConteoSuministroPlanificado(datos);

                return datos;
            }

            /// <summary>
            /// Keeps only rows whose FechaSuministro is DBNull, meaning not yet supplied, and
            /// recounts.
            /// </summary>
            public Datos_Suministro GetSuministroPlanificadoNoSuministrado(DateTime desde, DateTime hasta)
            {
                Datos_Suministro datos = GetSuministroPlanificado(desde, hasta);

                List<DataRow> selec = new List<DataRow>();

                // Rows are collected first and removed afterwards because removing from Rows
                // inside its own foreach throws InvalidOperationException.
                foreach (DataRow dr in datos.tabla.Rows)
                {
                    if (dr["Suministro.FechaSuministro"] != DBNull.Value)
                        selec.Add(dr);
                }

                foreach (DataRow dr in selec)
                {
                    datos.tabla.Rows.Remove(dr);
                }

                SetConteoSuministroPlanificado(datos);

                return datos;
            }

            /// <summary>
            /// No Suministrados Vencidos vencidos son los que su fecha de suministro tentativa es anterior al dia de hoy.
            /// </summary>
            /// <returns></returns>
            public Datos_Suministro GetSuministroPlanificado_Vencidas()
            {
                // Uses the full DateTime range, so every unsupplied row is considered regardless
                // of tentative date.
                Datos_Suministro datos = GetSuministroPlanificadoNoSuministrado(DateTime.MinValue, DateTime.MaxValue);

                List<DataRow> selec = new List<DataRow>();

                foreach (DataRow dr in datos.tabla.Rows)
                {
                    // Removes rows due today or later, leaving only past due ones: a row due
                    // yesterday stays, a row due today goes to the Pendientes list instead.
                    if(DateTime.Parse(dr["Suministro.FechaTentativa"].ToString()).Date >= DateTime.Now.Date)
                        selec.Add(dr);
                }

                foreach (DataRow dr in selec)
                {
                    datos.tabla.Rows.Remove(dr);
                }

                SetConteoSuministroPlanificado(datos);

                return datos;
            }

            /// <summary>
            /// No Suministrados Pendientes, pendientes son los que su fecha de suministro tentativa es este dia de hoy, o es posterior.
            /// </summary>
            /// <returns></returns>
            public Datos_Suministro GetSuministroPlanificado_Pendientes()
            {
                // Complement of GetSuministroPlanificado_Vencidas over the same unsupplied rows:
                // together the two lists cover every row once.
                Datos_Suministro datos = GetSuministroPlanificadoNoSuministrado(DateTime.MinValue, DateTime.MaxValue);

                List<DataRow> selec = new List<DataRow>();

                foreach (DataRow dr in datos.tabla.Rows)
                {
                    // Removes rows due before today, so a row due today or tomorrow stays.
                    if (DateTime.Parse(dr["Suministro.FechaTentativa"].ToString()).Date < DateTime.Now.Date)
                        selec.Add(dr);
                }

                foreach (DataRow dr in selec)
                {
                    datos.tabla.Rows.Remove(dr);
                }

                SetConteoSuministroPlanificado(datos);

                return datos;
            }

            /// <summary>
            /// Returns every unsupplied row, both past due and pending, with no date filter.
            /// </summary>
            public Datos_Suministro GetSuministroPlanificado_Vencidas_Pendientes()
            {
                return GetSuministroPlanificadoNoSuministrado(DateTime.MinValue, DateTime.MaxValue);
            }

            /// <summary>
            /// Adds the columns describing the related TareasDoctorVet task to each unsupplied row
            /// in the range, then counts rows whose task has an execution time as reminders sent.
            /// </summary>
            public Datos_Suministro GetSuministroPlanificadoNoSuministrado_Recordatorios(DateTime desde, DateTime hasta)
            {
                Datos_Suministro datos = GetSuministroPlanificadoNoSuministrado(desde, hasta);

                List<DataRow> selec = new List<DataRow>();

                foreach (DataRow dr in selec)
                {
                    datos.tabla.Rows.Remove(dr);
                }

                // The five added columns have no declared type, so they hold strings; they stay
                // DBNull for rows that have no matching task.
                DataColumn colFechaHoraCreacionTarea = new DataColumn("FechaHoraCreacionTarea");
                datos.tabla.Columns.Add(colFechaHoraCreacionTarea);
                DataColumn colFechaHoraEjecucionTarea = new DataColumn("FechaHoraEjecucionTarea");
                datos.tabla.Columns.Add(colFechaHoraEjecucionTarea);
                DataColumn colTiposMediosTareasDoctorVet = new DataColumn("TiposMediosTareasDoctorVet");
                datos.tabla.Columns.Add(colTiposMediosTareasDoctorVet);
                DataColumn colTipoNoEjecucion = new DataColumn("TipoNoEjecucion");
                datos.tabla.Columns.Add(colTipoNoEjecucion);
                DataColumn colTexto = new DataColumn("Texto");
                datos.tabla.Columns.Add(colTexto);

                foreach (DataRow dr in datos.tabla.Rows)
                {
                    // One query per row; only the first returned task row is copied into the
                    // supply row.
                    string sql = "SELECT * FROM TareasDoctorVet WHERE TablaEntidad = 'Suministro' AND ValorEntidad = " + dr["Suministro.ID"].ToString();
                    DataTable tablaAuxBuscarCampañas = Lg.rc.ExecuteDataTable(sql);
                    if (tablaAuxBuscarCampañas.Rows.Count > 0)
                    {
                        // The enum casts on the next lines require those task columns to hold
                        // values that unbox to the enum types; a DBNull TiposMediosTareasDoctorVet
                        // would fail the cast, while TipoNoEjecucion is checked first.
                        dr["FechaHoraCreacionTarea"] = DateTime.Parse(tablaAuxBuscarCampañas.Rows[0]["FechaHoraCreacion"].ToString());
                        dr["FechaHoraEjecucionTarea"] = tablaAuxBuscarCampañas.Rows[0]["FechaHoraEjecucion"];
                        dr["TiposMediosTareasDoctorVet"] = ((TiposMediosTareasDoctorVet)tablaAuxBuscarCampañas.Rows[0]["TiposMediosTareasDoctorVet"]).ToString();
                        if (tablaAuxBuscarCampañas.Rows[0]["TipoNoEjecucion"] != DBNull.Value)
                            dr["TipoNoEjecucion"] = ((TiposNoEjecucionTareaDoctorVet)tablaAuxBuscarCampañas.Rows[0]["TipoNoEjecucion"]).ToString();
                        dr["Texto"] = tablaAuxBuscarCampañas.Rows[0]["Texto"];
                    }
                }

                SetConteoSuministroPlanificado(datos);

                // Counting happens after SetConteoSuministroPlanificado because that method does
                // not touch recordatoriosEnviados; each row with a DBNull execution time counts as
                // not sent.
                foreach (DataRow dr in datos.tabla.Rows)
                {
                    if (dr["FechaHoraEjecucionTarea"] != DBNull.Value)
                        datos.recordatoriosEnviados++;
                }

                return datos;
            }

            /// <summary>
            /// Retorna el suministro planificado que presenta condiciones para suministrarse, por deberia haberse suministrado
            /// o por haberse suministrado y haberse salido del intervalo.
            /// </summary>
            /// <param name="desde"></param>
            /// <param name="hasta"></param>
            /// <returns></returns>
            public Datos_Suministro GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl(DateTime desde, DateTime hasta)
            {
                // Keeps unsupplied rows plus rows supplied within the same range. Example with
                // desde on day 1 and hasta on day 7: a row supplied on day 5 stays, one supplied
                // on day 9 is removed, one never supplied stays.
                Datos_Suministro datos = GetSuministroPlanificado(desde, hasta);

                List<DataRow> selec = new List<DataRow>();

                foreach (DataRow dr in datos.tabla.Rows)
                {
                    if (dr["Suministro.FechaSuministro"] != DBNull.Value)
                    {
                        // Only the date part is compared, so a supply at any hour of hasta's day
                        // still counts as inside.
                        if(DateTime.Parse(dr["Suministro.FechaSuministro"].ToString()).Date < desde.Date 
                            || DateTime.Parse(dr["Suministro.FechaSuministro"].ToString()).Date > hasta.Date)
                            selec.Add(dr);
                    }
                }

                foreach (DataRow dr in selec)
                {
                    datos.tabla.Rows.Remove(dr);
                }

                SetConteoSuministroPlanificado(datos);

                return datos;
            }
            /// <summary>
            /// Similar a GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl
            /// pero solo retorna los suministros planificados con Tarea = Verdadero.
            /// </summary>
            /// <param name="desde"></param>
            /// <param name="hasta"></param>
            /// <returns></returns>
            public Datos_Suministro GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias(DateTime desde, DateTime hasta)
            {
                // Same filter as above, but it first drops clients without PlanificadasTarea,
                // as well as a client with no ClientesComunicacion row, whose column is DBNull
                // because of the LEFT JOIN.
                Datos_Suministro datos = GetSuministroPlanificado(desde, hasta);

                List<DataRow> selec = new List<DataRow>();

                foreach (DataRow dr in datos.tabla.Rows)
                {
                    // bool.Parse of ToString accepts "True"/"False", which is how the boolean
                    // column renders.
                    if (dr["ClientesComunicacion.PlanificadasTarea"] == DBNull.Value || !bool.Parse(dr["ClientesComunicacion.PlanificadasTarea"].ToString()))
                    {
                        selec.Add(dr);
                        continue;
                    }

                    // From here the rule matches the previous method: supplied rows are removed
                    // only when supplied outside the range.
                    if (dr["Suministro.FechaSuministro"] != DBNull.Value)
                    {
                        if(DateTime.Parse(dr["Suministro.FechaSuministro"].ToString()).Date < desde.Date 
                            || DateTime.Parse(dr["Suministro.FechaSuministro"].ToString()).Date > hasta.Date)
                            selec.Add(dr);
                    }
                }

                foreach (DataRow dr in selec)
                {
                    datos.tabla.Rows.Remove(dr);
                }

                SetConteoSuministroPlanificado(datos);

                return datos;
            }            
            /// <summary>
            /// Retorna el suministro planificado con el campo de avise por Email, correo Electrónico del Cliente, recordatorio si corresponde o no, se envio o no.
            /// </summary>
            /// <returns></returns>
            public Datos_Suministro GetSuministroPlanificadoSituacionRecordatorio(DateTime desde, DateTime hasta)
            {
                // Starts from unsupplied rows in the range and adds one column per
                // TiposMediosTareasDoctorVet name, holding the execution time of that medium's
                // reminder task, if any.
                Datos_Suministro datos = GetSuministroPlanificadoNoSuministrado(desde, hasta);

                // The column names are the enum names, so each column maps back to its medium
                // through Enum.Parse in the query below.
                foreach (string s in Enum.GetNames(typeof(TiposMediosTareasDoctorVet)))
                {
                    datos.tabla.Columns.Add(s);
                }

                foreach (DataRow dr in datos.tabla.Rows)
                {
                    foreach (string s in Enum.GetNames(typeof(TiposMediosTareasDoctorVet)))
                    {
                        // This runs once per row and per enum name, so with 3 media and 40 rows it
                        // issues 120 scalar queries.
                        string sql = "SELECT TareasDoctorVet.FechaHoraEjecucion FROM TareasDoctorVet WHERE TiposTareasDoctorVet = " + ((int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto).ToString()
                            + " AND TiposMediosTareasDoctorVet = " + ((int)Enum.Parse(typeof(TiposMediosTareasDoctorVet), s))
                            + " AND TareasDoctorVet.TablaEntidad = 'Suministro"
                            + "'  AND TareasDoctorVet.IDEntidad = 'ID'"
                            + " AND TareasDoctorVet.ValorEntidad = '" + dr["Suministro.ID"].ToString() + "'";
                        object obj = Lg.rc.ExecuteScalar(sql);

                        // A DBNull execution time leaves the column DBNull, which marks that
                        // medium's reminder as not executed.
                        if(obj != DBNull.Value)
                            dr[s] = obj;
                    }
                }

                return datos;
            }

                        #region funciones generales interactua con DB


            /// <summary>
            /// Resets the counters that belong to supply lists, then recounts supplied and
            /// unsupplied rows. numeroPlanificadasEmail, numeroPlanificadasTarea and numeroVencidas
            /// are set to zero here and not recounted.
            /// </summary>
            private void SetConteoSuministroPlanificado(Datos_Suministro datos)
            {
                datos.noSuministrados = 0;
                datos.numeroPlanificadasEmail = 0;
                datos.numeroPlanificadasTarea = 0;
                datos.numeroVencidas = 0;
                datos.suministrados = 0;
                datos.total = 0;

                foreach (DataRow dr in datos.tabla.Rows)
                {
                    // A row counts as supplied when FechaSuministro has any value, so supplied
                    // plus not supplied equals the row count.
                    if (dr["Suministro.FechaSuministro"] == DBNull.Value)
                        datos.noSuministrados++;
                    else
                        datos.suministrados++;

                    // Assigned inside the loop, so for an empty table total keeps the zero set
                    // above, which equals the row count anyway.
                    datos.total = datos.tabla.Rows.Count;
                }
            }

            /// <summary>
            /// Lists clients whose sales total exceeds their payments, adding each client's last
            /// payment date and debt notices. Cancelled sales and payments are left out of both
            /// sums. Example: sales of 1500 and payments of 1000 give SaldoTotal 500 and the client
            /// is kept; payments of 1500 give 0 and the client is dropped.
            /// </summary>
            public Datos_Deudores GetDeudores()
            {
                Datos_Deudores datos = new Datos_Deudores();

                string sql = "";

                if (Lg.rc.ConnectionProvider == ConnectionProvider.OleDb)
                {
                    // IIF turns a missing payment sum into 0, and SaldoTotal is computed from the
                    // TotalVentas and TotalPagos aliases of the same SELECT.
                    sql = "SELECT DISTINCT [Clientes.ID], [Clientes.Nombre], [Clientes.Emails], (SELECT IIF(SUM(VentasPagos.Pago) IS NULL, 0, SUM(VentasPagos.Pago)) FROM (VentasPagos LEFT JOIN Ventas ON VentasPagos.IDVenta = Ventas.ID)" +
                        " WHERE VentasPagos.Cancelado = 0 AND Ventas.IDCliente = Clientes.ID) AS TotalPagos, (SELECT SUM(Ventas.Total) FROM Ventas WHERE Ventas.Cancelado = 0 AND Ventas.IDCliente = Clientes.ID) AS TotalVentas,"
                        + " (TotalVentas - TotalPagos) AS SaldoTotal "
                        + " FROM Clientes "
                        + " ORDER BY Clientes.Nombre";
                }
                else
                {
                    // SQL Server reads no alias of the same SELECT, so the sums come from a derived table.
                    sql = "SELECT *, (TotalVentas - TotalPagos) AS SaldoTotal FROM (SELECT DISTINCT Clientes.ID AS 'Clientes.ID', Clientes.Nombre AS 'Clientes.Nombre', Clientes.Emails AS 'Clientes.Emails', (SELECT ISNULL(SUM(VentasPagos.Pago), 0) FROM (VentasPagos LEFT JOIN Ventas ON VentasPagos.IDVenta = Ventas.ID)" +
                        " WHERE VentasPagos.Cancelado = 0 AND Ventas.IDCliente = Clientes.ID) AS TotalPagos, (SELECT SUM(Ventas.Total) FROM Ventas WHERE Ventas.Cancelado = 0 AND Ventas.IDCliente = Clientes.ID) AS TotalVentas"
                        + " FROM Clientes) AS Deudores "
                        + " WHERE (TotalVentas - TotalPagos) > 0 ORDER BY [Clientes.Nombre]";
                }

                // The OleDb query returns every client, whereas the SQL Server one already holds
                // only positive balances.
                datos.tabla = Lg.rc.ExecuteDataTable(sql);

                // On OleDb the balance filter runs on the client side. Rows with a DBNull balance
                // are dropped as well, which covers a client with no sales, where the
                // subtraction with a null sum gives null.
                if (Lg.rc.ConnectionProvider == ConnectionProvider.OleDb)
                {
                    List<DataRow> selec = new List<DataRow>();
                    foreach (DataRow dr in datos.tabla.Rows)
                    {
                        if (dr["SaldoTotal"] == DBNull.Value || decimal.Parse(dr["SaldoTotal"].ToString()) <= 0)
                        {
                            selec.Add(dr);
                        }
                    }
                    foreach (DataRow dr in selec)
                    {
                        datos.tabla.Rows.Remove(dr);
                    }
                }

                // Both added columns are untyped, so they store the parsed date and the notices as
                // strings.
                datos.tabla.Columns.Add("FechaUltimoPago");
                datos.tabla.Columns.Add("Avisos");

                foreach (DataRow dr in datos.tabla.Rows)
                {
                    // TOP 1 with a descending order picks the most recent payment of the client,
                    // whatever its Cancelado flag.
                    sql = "SELECT TOP 1 VentasPagos.FechaHora "
                        + " FROM (VentasPagos LEFT JOIN Ventas ON VentasPagos.IDVenta = Ventas.ID) "
                        + " WHERE Ventas.IDCliente = " + dr["Clientes.ID"].ToString()
                        + " ORDER BY VentasPagos.FechaHora DESC";

                    dr["FechaUltimoPago"] = DateTime.Parse(Lg.rc.ExecuteScalar(sql).ToString());

                    // Whatever Lg.Finanzas.GetAvisosDeuda returns for the client is stored in the
                    // Avisos column.
                    dr["Avisos"] = Lg.Finanzas.GetAvisosDeuda(int.Parse(dr["Clientes.ID"].ToString()));
                }

                datos.total = datos.tabla.Rows.Count;

                return datos;
            }

            /// <summary>
            /// Narrows the debtors to those eligible for a new debt reminder, then attaches their
            /// latest AvisoDeuda task.
            /// </summary>
            public Datos_Recordatorios GetDeudoresXTiempo_Recordatorios(uint xTiempo)
            {
                Datos_Recordatorios datos = new Datos_Recordatorios();

                Datos_Deudores deudores = GetDeudores();

                // The table is the same object as deudores.tabla, so the removals and added
                // columns below change it in place.
                datos.tabla = deudores.tabla;

                List<DataRow> selec = new List<DataRow>();

                foreach (DataRow dr in datos.tabla.Rows)
                {
                    // Keeps debtors whose last payment is at least DeudaXTiempo days old: with
                    // DeudaXTiempo 30, a payment 10 days ago removes the client, one 30 days ago
                    // keeps it.
                    TimeSpan ts = DateTime.Now.Date - DateTime.Parse(dr["FechaUltimoPago"].ToString()).Date;
                    if (ts.TotalDays < Config.Config.Cfg.Automatizacion.DeudaXTiempo)
                    {
                        selec.Add(dr);
                    }
                }

                foreach (DataRow dr in selec)
                {
                    datos.tabla.Rows.Remove(dr);
                }

                selec.Clear();

                foreach (DataRow dr in datos.tabla.Rows)
                {
                    // DateTime.MinValue is read as never messaged, and such clients stay.
                    DateTime fechaUltimoMensaje = Lg.Mensajeria.GetFechaUltimoMensaje(int.Parse(dr["Clientes.ID"].ToString()), TiposTareasDoctorVet.AvisoDeuda);
                    // A client messaged earlier today also stays; a client messaged on an earlier
                    // day is removed while fewer than
                    // EnviarRecordatoriosDeudaContinuarEnviandoCadaXDias days have passed. Example
                    // with 7: a message 3 days ago removes the client, one 7 days ago keeps it.
                    if (fechaUltimoMensaje != DateTime.MinValue && fechaUltimoMensaje.Date != DateTime.Now.Date)
                    {
                        TimeSpan ts = DateTime.Now.Date - fechaUltimoMensaje.Date;
                        if (ts.TotalDays < Config.Config.Cfg.Automatizacion.EnviarRecordatoriosDeudaContinuarEnviandoCadaXDias)
                        {
                            selec.Add(dr);
                        }
                    }

                }

                foreach (DataRow dr in selec)
                {
                    datos.tabla.Rows.Remove(dr);
                }

                // As in the supply reminders, these columns stay DBNull for clients with no
                // AvisoDeuda task.
                DataColumn colTipoTarea = new DataColumn("TipoTarea");
                datos.tabla.Columns.Add(colTipoTarea);
                DataColumn colFechaHoraCreacionTarea = new DataColumn("FechaHoraCreacionTarea");
                datos.tabla.Columns.Add(colFechaHoraCreacionTarea);
                DataColumn colFechaHoraEjecucionTarea = new DataColumn("FechaHoraEjecucionTarea");
                datos.tabla.Columns.Add(colFechaHoraEjecucionTarea);
                DataColumn colTiposMediosTareas = new DataColumn("TiposMediosTareas");
                datos.tabla.Columns.Add(colTiposMediosTareas);
                DataColumn colTipoNoEjecucion = new DataColumn("TipoNoEjecucion");
                datos.tabla.Columns.Add(colTipoNoEjecucion);
                DataColumn colTexto = new DataColumn("Texto");
                datos.tabla.Columns.Add(colTexto);

                foreach (DataRow dr in datos.tabla.Rows)
                {
                    // The descending order on FechaHoraCreacion makes the copied task the most
                    // recently created debt notice.
                    string sql = "SELECT TOP 1 * FROM TareasDoctorVet WHERE TablaEntidad = 'Clientes' AND ValorEntidad = " + dr["Clientes.ID"].ToString() + " AND TiposTareasDoctorVet = " + ((int)TiposTareasDoctorVet.AvisoDeuda).ToString()
                        + " ORDER BY FechaHoraCreacion DESC";
                    DataTable tablaAuxBuscarCampañas = Lg.rc.ExecuteDataTable(sql);
                    if (tablaAuxBuscarCampañas.Rows.Count > 0)
                    {
                        dr["TipoTarea"] = ((TiposTareasDoctorVet)tablaAuxBuscarCampañas.Rows[0]["TiposTareasDoctorVet"]).ToString();
                        dr["FechaHoraCreacionTarea"] = DateTime.Parse(tablaAuxBuscarCampañas.Rows[0]["FechaHoraCreacion"].ToString());
                        dr["FechaHoraEjecucionTarea"] = tablaAuxBuscarCampañas.Rows[0]["FechaHoraEjecucion"];
                        dr["TiposMediosTareas"] = ((TiposMediosTareasDoctorVet)tablaAuxBuscarCampañas.Rows[0]["TiposMediosTareasDoctorVet"]).ToString();
                        if (tablaAuxBuscarCampañas.Rows[0]["TipoNoEjecucion"] != DBNull.Value)
                            dr["TipoNoEjecucion"] = ((TiposNoEjecucionTareaDoctorVet)tablaAuxBuscarCampañas.Rows[0]["TipoNoEjecucion"]).ToString();
                        dr["Texto"] = tablaAuxBuscarCampañas.Rows[0]["Texto"];
                    }
                }

                datos.total = datos.tabla.Rows.Count;

                foreach (DataRow dr in datos.tabla.Rows)
                {
                    if (dr["FechaHoraEjecucionTarea"] != DBNull.Value)
                        datos.recordatoriosEnviados++;
                }

                // Clients whose latest task has no execution time, or who have no task at all,
                // make up recordatoriosNoEnviados.
                datos.recordatoriosNoEnviados = datos.total - datos.recordatoriosEnviados;

                return datos;
            }
            
            #endregion
        }
    }
}
