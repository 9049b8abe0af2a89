/*
 * Writes sale, sale-detail, payment, internal-use and agenda rows, and builds lists and counts of
 * planned supplies (Suministro) for reporting. Each insert method first checks that the IDs it
 * references exist in their tables through Lg.rc.Tables[...].Exists and returns null without
 * writing when one is missing. It then formats every value as SQL text, runs an INSERT through
 * Lg.rc.ExecuteNonQuery and returns GetLastIdentity of the same table. The listing methods either
 * run an Access-syntax query or filter the DataTable returned by a Lg.Listados method, and each
 * then calls SetConteoSuministroPlanificado so the counters in the returned Datos_Suministro match
 * the rows that remain. The count methods run single COUNT queries over a desde..hasta date range.
 */
namespace SelvoLix
{
    using Once.Data;
    using Once.LogicaGlobal;
    using System;
    using System.Collections.Generic;
    using System.Data;

    internal partial class Logica
    {
        internal partial class UpdateClass
        {
            /// <summary>
            /// Records internal use of a product by a user. Returns null, and writes nothing, when
            /// IDUsuario is not in Usuarios or IDProducto is not in Productos; otherwise returns
            /// the identity that GetLastIdentity reports for UsoInterno.
            /// </summary>
            internal object InsertUsoInterno(int IDUsuario, DateTime FechaHora, int IDProducto, decimal Cantidad, int IDUnidad)
            {
                // An existence failure returns null rather than throwing, so callers must treat
                // null as "nothing inserted".
                if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDUsuario))
                {
                    return null;
                }
                if (IDUsuario.ToString() == "")
                {
                    return null;
                }
                if (FechaHora.ToString() == "")
                {
                    return null;
                }
                if (!Lg.rc.Tables["Productos"].Exists("ID", IDProducto))
                {
                    return null;
                }
                if (IDProducto.ToString() == "")
                {
                    return null;
                }
                if (Cantidad.ToString() == "")
                {
                    return null;
                }
                if (IDUnidad.ToString() == "")
                {
                    return null;
                }
                string sIDUsuario = IDUsuario.ToString();
                // Dates for the sale tables are formatted with the flag true; InsertAgenda passes
                // false for its dates.
                string sFechaHora = Lg.rc.GetSQLString(FechaHora, true);
                string sIDProducto = IDProducto.ToString();
                string sCantidad = Lg.rc.GetSQLString(Cantidad);
                string sIDUnidad = IDUnidad.ToString();
                // Integer IDs go into the statement through ToString, while decimals and the date
                // go through GetSQLString, so the column order here must match the VALUES order
                // exactly.
                Lg.rc.ExecuteNonQuery("INSERT INTO UsoInterno (IDUsuario, FechaHora, IDProducto, Cantidad, IDUnidad) VALUES (" + sIDUsuario + ", " + sFechaHora + ", " + sIDProducto + ", " + sCantidad + ", " + sIDUnidad + ")");
                // Read straight after the insert so the identity belongs to the row just written.
                return Lg.rc.Tables["UsoInterno"].GetLastIdentity();
            }

            /// <summary>
            /// Inserts a sale header. Parameters typed object are optional: null or an empty string
            /// becomes SQL NULL. Required references (IDUsuario) and optional ones that are given
            /// (IDCliente, IDMascota, IDTipoComprobante) must exist, or the method returns null
            /// without writing.
            /// </summary>
            internal object InsertVentas(object IDCliente, object IDMascota, int IDUsuario, DateTime FechaHora, decimal SubTotal, decimal DescuentoRecargo, decimal Total, object IDTipoComprobante, object NumeroComprobante, object NumeroComprobanteSerie, object Facturado, object Cancelado)
            {
                string sIDCliente;
                // The check only runs for a non-null IDCliente, so an empty string still goes
                // through Exists here before it is turned into NULL further down.
                if ((IDCliente != null) && !Lg.rc.Tables["Clientes"].Exists("ID", IDCliente))
                {
                    return null;
                }
                if ((IDMascota != null) && !Lg.rc.Tables["Mascotas"].Exists("ID", IDMascota))
                {
                    return null;
                }
                if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDUsuario))
                {
                    return null;
                }
                if (IDUsuario.ToString() == "")
                {
                    return null;
                }
                if (FechaHora.ToString() == "")
                {
                    return null;
                }
                if (SubTotal.ToString() == "")
                {
                    return null;
                }
                if (DescuentoRecargo.ToString() == "")
                {
                    return null;
                }
                if (Total.ToString() == "")
                {
                    return null;
                }
                // IDTipoComprobante is checked against ListaTiposComprobantes only when it is
                // supplied.
                if ((IDTipoComprobante != null) && !Lg.rc.Tables["ListaTiposComprobantes"].Exists("ID", IDTipoComprobante))
                {
                    return null;
                }
                // A missing client is written as the SQL keyword NULL, not as a quoted string.
                if ((IDCliente == null) || (IDCliente.ToString() == ""))
                {
                    sIDCliente = "NULL";
                }
                else
                {
                    sIDCliente = IDCliente.ToString();
                }
                string sIDMascota = (IDMascota == null) || (IDMascota.ToString() == "") ? "NULL" : IDMascota.ToString();
                string sIDUsuario = IDUsuario.ToString();
                string sFechaHora = Lg.rc.GetSQLString(FechaHora, true);
                string sSubTotal = Lg.rc.GetSQLString(SubTotal);
                string sDescuentoRecargo = Lg.rc.GetSQLString(DescuentoRecargo);
                string sTotal = Lg.rc.GetSQLString(Total);
                string sIDTipoComprobante = (IDTipoComprobante == null) || (IDTipoComprobante.ToString() == "") ? "NULL" : IDTipoComprobante.ToString();
                // Both comprobante numbers are re-emitted through long.Parse, so the text must be
                // an integer: "00012" is written as 12, and "A-12" throws FormatException after
                // all existence checks have passed.
                string sNumeroComprobante = (NumeroComprobante == null) || (NumeroComprobante.ToString() == "") ? "NULL" : long.Parse(NumeroComprobante.ToString()).ToString();
                string sNumeroComprobanteSerie = (NumeroComprobanteSerie == null) || (NumeroComprobanteSerie.ToString() == "") ? "NULL" : long.Parse(NumeroComprobanteSerie.ToString()).ToString();
                // Facturado and Cancelado go through bool.Parse of their text, so "True" or
                // "false" are accepted while "1" or "Si" throw FormatException.
                string sFacturado = ((Facturado == null) || (Facturado.ToString() == "")) ? "NULL" : Lg.rc.GetSQLString(bool.Parse(Facturado.ToString()));
                string sCancelado = ((Cancelado == null) || (Cancelado.ToString() == "")) ? "NULL" : Lg.rc.GetSQLString(bool.Parse(Cancelado.ToString()));
                Lg.rc.ExecuteNonQuery("INSERT INTO Ventas (IDCliente, IDMascota, IDUsuario, FechaHora, SubTotal, DescuentoRecargo, Total, IDTipoComprobante, NumeroComprobante, NumeroComprobanteSerie, Facturado, Cancelado) VALUES (" + sIDCliente + ", " + sIDMascota + ", " + sIDUsuario + ", " + sFechaHora + ", " + sSubTotal + ", " + sDescuentoRecargo + ", " + sTotal + ", " + sIDTipoComprobante + ", " + sNumeroComprobante + ", " + sNumeroComprobanteSerie + ", " + sFacturado + ", " + sCancelado + ")");
                // The returned identity is what InsertVentasDetalle and InsertVentasPagos expect
                // as IDVenta.
                return Lg.rc.Tables["Ventas"].GetLastIdentity();
            }

            /// <summary>
            /// Inserts one line of a sale. The sale in Ventas and the product in Productos must
            /// already exist, and Unidad must be a non-empty string; any failure returns null with
            /// nothing written.
            /// </summary>
            internal object InsertVentasDetalle(int IDVenta, int IDProducto, decimal Precio, decimal Cantidad, string Unidad, decimal Impuesto, decimal DescuentoRecargo, decimal SubTotal)
            {
                if (!Lg.rc.Tables["Ventas"].Exists("ID", IDVenta))
                {
                    return null;
                }
                if (IDVenta.ToString() == "")
                {
                    return null;
                }
                if (!Lg.rc.Tables["Productos"].Exists("ID", IDProducto))
                {
                    return null;
                }
                if (IDProducto.ToString() == "")
                {
                    return null;
                }
                if (Precio.ToString() == "")
                {
                    return null;
                }
                if (Cantidad.ToString() == "")
                {
                    return null;
                }
                // Unidad is the only reference type here, so it is the only argument that can
                // actually be null.
                if ((Unidad == null) || (Unidad.ToString() == ""))
                {
                    return null;
                }
                if (Impuesto.ToString() == "")
                {
                    return null;
                }
                if (DescuentoRecargo.ToString() == "")
                {
                    return null;
                }
                if (SubTotal.ToString() == "")
                {
                    return null;
                }
                string sIDVenta = IDVenta.ToString();
                string sIDProducto = IDProducto.ToString();
                string sPrecio = Lg.rc.GetSQLString(Precio);
                string sCantidad = Lg.rc.GetSQLString(Cantidad);
                // Unidad is stored as text, so it is quoted through the string overload of
                // GetSQLString rather than emitted raw like the IDs.
                string sUnidad = Lg.rc.GetSQLString(Unidad.ToString());
                string sImpuesto = Lg.rc.GetSQLString(Impuesto);
                string sDescuentoRecargo = Lg.rc.GetSQLString(DescuentoRecargo);
                string sSubTotal = Lg.rc.GetSQLString(SubTotal);
                Lg.rc.ExecuteNonQuery("INSERT INTO VentasDetalle (IDVenta, IDProducto, Precio, Cantidad, Unidad, Impuesto, DescuentoRecargo, SubTotal) VALUES (" + sIDVenta + ", " + sIDProducto + ", " + sPrecio + ", " + sCantidad + ", " + sUnidad + ", " + sImpuesto + ", " + sDescuentoRecargo + ", " + sSubTotal + ")");
                // Returns the identity of the new VentasDetalle row.
                return Lg.rc.Tables["VentasDetalle"].GetLastIdentity();
            }

            /// <summary>
            /// Inserts a payment against an existing sale. IDVenta, IDUsuario and IDTipoPago must
            /// exist in Ventas, Usuarios and ListaTiposPagos; IDTipoComprobante, Comprobante and
            /// Cancelado are optional and become NULL when null or empty.
            /// </summary>
            internal object InsertVentasPagos(int IDVenta, int IDUsuario, DateTime FechaHora, int IDTipoPago, decimal Pago, object IDTipoComprobante, object Comprobante, object Cancelado)
            {
                if (!Lg.rc.Tables["Ventas"].Exists("ID", IDVenta))
                {
                    return null;
                }
                if (IDVenta.ToString() == "")
                {
                    return null;
                }
                if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDUsuario))
                {
                    return null;
                }
                if (IDUsuario.ToString() == "")
                {
                    return null;
                }
                if (FechaHora.ToString() == "")
                {
                    return null;
                }
                // The payment type is required and checked against ListaTiposPagos.
                if (!Lg.rc.Tables["ListaTiposPagos"].Exists("ID", IDTipoPago))
                {
                    return null;
                }
                if (IDTipoPago.ToString() == "")
                {
                    return null;
                }
                if (Pago.ToString() == "")
                {
                    return null;
                }
                // The voucher type is checked only when supplied, as in InsertVentas.
                if ((IDTipoComprobante != null) && !Lg.rc.Tables["ListaTiposComprobantes"].Exists("ID", IDTipoComprobante))
                {
                    return null;
                }
                string sIDVenta = IDVenta.ToString();
                string sIDUsuario = IDUsuario.ToString();
                string sFechaHora = Lg.rc.GetSQLString(FechaHora, true);
                string sIDTipoPago = IDTipoPago.ToString();
                string sPago = Lg.rc.GetSQLString(Pago);
                string sIDTipoComprobante = (IDTipoComprobante == null) || (IDTipoComprobante.ToString() == "") ? "NULL" : IDTipoComprobante.ToString();
                // Comprobante is free text and is quoted through GetSQLString; Cancelado must
                // parse with bool.Parse or a FormatException is thrown.
                string sComprobante = ((Comprobante == null) || (Comprobante.ToString() == "")) ? "NULL" : Lg.rc.GetSQLString(Comprobante.ToString());
                string sCancelado = ((Cancelado == null) || (Cancelado.ToString() == "")) ? "NULL" : Lg.rc.GetSQLString(bool.Parse(Cancelado.ToString()));
                Lg.rc.ExecuteNonQuery("INSERT INTO VentasPagos (IDVenta, IDUsuario, FechaHora, IDTipoPago, Pago, IDTipoComprobante, Comprobante, Cancelado) VALUES (" + sIDVenta + ", " + sIDUsuario + ", " + sFechaHora + ", " + sIDTipoPago + ", " + sPago + ", " + sIDTipoComprobante + ", " + sComprobante + ", " + sCancelado + ")");
                // Returns the identity of the new VentasPagos row.
                return Lg.rc.Tables["VentasPagos"].GetLastIdentity();
            }

            /// <summary>
            /// Inserts an agenda entry. IDUsuario must exist in Usuarios; IDTipo, IDServicio,
            /// IDMascota and IDCliente are checked only when non-null, against AgendaTipos,
            /// Productos, Mascotas and Clientes. Any failed check returns null.
            /// </summary>
            internal object InsertAgenda(object Descripcion, DateTime FechaHora, object Alarma, int IDUsuario, object IDTipo, object IDServicio, object IDMascota, object IDCliente, object Realizado, object CierrePerfil)
            {
                if (FechaHora.ToString() == "")
                {
                    return null;
                }
                if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDUsuario))
                {
                    return null;
                }
                if (IDUsuario.ToString() == "")
                {
                    return null;
                }
                if ((IDTipo != null) && !Lg.rc.Tables["AgendaTipos"].Exists("ID", IDTipo))
                {
                    return null;
                }
                // A service is looked up in Productos, so the same table holds services and
                // products.
                if ((IDServicio != null) && !Lg.rc.Tables["Productos"].Exists("ID", IDServicio))
                {
                    return null;
                }
                if ((IDMascota != null) && !Lg.rc.Tables["Mascotas"].Exists("ID", IDMascota))
                {
                    return null;
                }
                if ((IDCliente != null) && !Lg.rc.Tables["Clientes"].Exists("ID", IDCliente))
                {
                    return null;
                }
                string sDescripcion;
                // An empty description is written as NULL instead of an empty string.
                if ((Descripcion == null) || (Descripcion.ToString() == ""))
                {
                    sDescripcion = "NULL";
                }
                else
                {
                    sDescripcion = Lg.rc.GetSQLString(Descripcion.ToString());
                }
                // Agenda dates are formatted with the flag false, unlike the true used by the sale
                // inserts.
                string sFechaHora = Lg.rc.GetSQLString(FechaHora, false);
                // Alarma is parsed from its ToString text with DateTime.Parse, so a DateTime
                // passed in makes a round trip through text and must read back under the current
                // culture; other text that is not a date throws FormatException.
                string sAlarma = ((Alarma == null) || (Alarma.ToString() == "")) ? "NULL" : Lg.rc.GetSQLString(DateTime.Parse(Alarma.ToString()), false);
                string sIDUsuario = IDUsuario.ToString();
                string sIDTipo = (IDTipo == null) || (IDTipo.ToString() == "") ? "NULL" : IDTipo.ToString();
                string sIDServicio = (IDServicio == null) || (IDServicio.ToString() == "") ? "NULL" : IDServicio.ToString();
                string sIDMascota = (IDMascota == null) || (IDMascota.ToString() == "") ? "NULL" : IDMascota.ToString();
                string sIDCliente = (IDCliente == null) || (IDCliente.ToString() == "") ? "NULL" : IDCliente.ToString();
                // Realizado and CierrePerfil accept only text bool.Parse understands, such as
                // "True" or "false".
                string sRealizado = ((Realizado == null) || (Realizado.ToString() == "")) ? "NULL" : Lg.rc.GetSQLString(bool.Parse(Realizado.ToString()));
                string sCierrePerfil = ((CierrePerfil == null) || (CierrePerfil.ToString() == "")) ? "NULL" : Lg.rc.GetSQLString(bool.Parse(CierrePerfil.ToString()));
                Lg.rc.ExecuteNonQuery("INSERT INTO Agenda (Descripcion, FechaHora, Alarma, IDUsuario, IDTipo, IDServicio, IDMascota, IDCliente, Realizado, CierrePerfil) VALUES (" + sDescripcion + ", " + sFechaHora + ", " + sAlarma + ", " + sIDUsuario + ", " + sIDTipo + ", " + sIDServicio + ", " + sIDMascota + ", " + sIDCliente + ", " + sRealizado + ", " + sCierrePerfil + ")");
                // Returns the identity of the new Agenda row.
                return Lg.rc.Tables["Agenda"].GetLastIdentity();
            }
        }

        internal partial class ListadosClass
        {

            /// <summary>
            /// Lists supplies for living pets (Mascotas.Deceso = 0) that have at least one
            /// unsupplied supply dated before today and at least one unsupplied supply dated today
            /// or later. The two subqueries filter pets, not rows, so every Suministro row of such
            /// a pet is returned, including supplied ones. For example, a pet with an overdue
            /// unsupplied supply A, an unsupplied supply B due next week and a supply C delivered
            /// last month has all three rows listed.
            /// </summary>
            internal Once.LogicaGlobal.LogicaGlobal.ListadosClass.Datos_Suministro GetSuministroPlanificado_PendientesConAnterioresVencidas()
            {
                string query = "";
                // The SQL uses Access syntax: bracketed result names such as [Suministro.ID] that
                // later code reads as row["Suministro.ID"], IIF, DATEVALUE and DATE().
                if (Lg.rc.ConnectionProvider == ConnectionProvider.MSAccess)
                {
                    query = "SELECT [Productos.ID], [Productos.Nombre], [Suministro.ID], [Mascotas.Nombre], [Clientes.Nombre], [Suministro.FechaTentativa], [Suministro.FechaSuministro], [ClientesComunicacion.PlanificadasTarea], " +
                    " [ClientesComunicacion.Email], [ProductosCategorias.ID], [ProductosCategorias.Nombre], [Clientes.ID], [Mascotas.ID], [Clientes.Direccion], [Clientes.Telefonos], [Clientes.Emails], " +
                    " (IIF(Suministro.FechaSuministro IS NULL, 'False', 'True')) As Suministrado, (IIF(ClientesComunicacion.PlanificadasTarea, 'True', 'False')) AS Tarea " +
                    " FROM (((((Suministro LEFT JOIN Productos ON Suministro.IDProducto = Productos.ID)" +
                    " LEFT JOIN Mascotas ON Suministro.IDMascota = Mascotas.ID) " +
                    " LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) " +
                    " LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) " +
                    " LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) " +
                    " WHERE Mascotas.Deceso = 0 " +
                    " AND ((SELECT COUNT(ID) FROM Suministro WHERE Suministro.IDMascota = Mascotas.ID AND Suministro.FechaSuministro IS NULL AND DATEVALUE(Suministro.FechaTentativa) < DATE()) >= 1) " +
                    " AND ((SELECT COUNT(ID) FROM Suministro WHERE Suministro.IDMascota = Mascotas.ID AND Suministro.FechaSuministro IS NULL AND DATEVALUE(Suministro.FechaTentativa) >= DATE()) >= 1) " +
                    " ORDER BY Mascotas.Nombre, Clientes.Nombre, Clientes.ID, Suministro.FechaTentativa";
                }



                // total is set here but reset and recomputed by SetConteoSuministroPlanificado on
                // the next line but one.
                Once.LogicaGlobal.LogicaGlobal.ListadosClass.Datos_Suministro datos = new Once.LogicaGlobal.LogicaGlobal.ListadosClass.Datos_Suministro();
                datos.tabla = Lg.rc.ExecuteDataTable(query);
                datos.total = datos.tabla.Rows.Count;
                this.SetConteoSuministroPlanificado(datos);
                return datos;
            }

            /// <summary>
            /// Starts from the unsupplied planned supplies that Lg.Listados returns for
            /// desde..hasta. It drops rows whose client has no enabled messaging channel, adds
            /// reminder columns filled from TareasDoctorVet and counts how many reminders were
            /// executed.
            /// </summary>
            internal Once.LogicaGlobal.LogicaGlobal.ListadosClass.Datos_Suministro GetSuministroPlanificadoNoSuministrado_Recordatorios(DateTime desde, DateTime hasta)
            {
                Once.LogicaGlobal.LogicaGlobal.ListadosClass.Datos_Suministro datos = Once.LogicaGlobal.LogicaGlobal.Lg.Listados.GetSuministroPlanificadoNoSuministrado(desde, hasta);
                List<DataRow> datarowsBorrar = new List<DataRow>();
                DataColumn column;
                // Rows are only collected here and removed in a second loop, because removing from
                // Rows while a foreach runs over it throws InvalidOperationException.
                foreach (DataRow row in datos.tabla.Rows)
                {
                    if (Once.LogicaGlobal.LogicaGlobal.Lg.Mensajeria.GetMediosHabilitadosParaElCliente(row).Count == 0)
                    {
                        datarowsBorrar.Add(row);
                    }
                }
                foreach (DataRow row in datarowsBorrar)
                {
                    datos.tabla.Rows.Remove(row);
                }
                // The seven new columns are created without a type, so they are string columns;
                // dates and enum names stored in them are kept as text.
                column = new DataColumn("TipoTarea");
                datos.tabla.Columns.Add(column);
                column = new DataColumn("VencimientosAnteriores");
                datos.tabla.Columns.Add(column);
                column = new DataColumn("FechaHoraCreacionTarea");
                datos.tabla.Columns.Add(column);
                column = new DataColumn("FechaHoraEjecucionTarea");
                datos.tabla.Columns.Add(column);
                column = new DataColumn("TiposMediosTareasDoctorVet");
                datos.tabla.Columns.Add(column);
                column = new DataColumn("TipoNoEjecucion");
                datos.tabla.Columns.Add(column);
                column = new DataColumn("Texto");
                datos.tabla.Columns.Add(column);
                foreach (DataRow row in datos.tabla.Rows)
                {
                    // Counts the pet's other unsupplied supplies dated on or before this row's
                    // tentative date; see GetVencimientosAnteriores.
                    row["VencimientosAnteriores"] = GetVencimientosAnteriores(int.Parse(row["Mascotas.ID"].ToString()), DateTime.Parse(row["Suministro.FechaTentativa"].ToString()), int.Parse(row["Suministro.ID"].ToString()));
                    // Looks up one reminder task (plain or VencimientoX) recorded for this supply. The
                    // reminder columns stay DBNull when none is found.
                    string query = "SELECT TOP 1 * FROM TareasDoctorVet " +
                    " WHERE TablaEntidad = 'Suministro' AND ValorEntidad = " + row["Suministro.ID"].ToString() +
                    " AND (TiposTareasDoctorVet = " + ((int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto).ToString() + " OR TiposTareasDoctorVet = " + ((int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto_Diferenciado_VencimientoX).ToString() + ")";


                    // Only the first matching task is used; with no match all reminder columns
                    // stay DBNull.
                    DataTable res = Lg.rc.ExecuteDataTable(query);
                    if (res.Rows.Count > 0)
                    {
                        // Enum values stored as integers are written back as enum names so the
                        // list can show them directly.
                        row["TipoTarea"] = ((TiposTareasDoctorVet)res.Rows[0]["TiposTareasDoctorVet"]).ToString();
                        row["FechaHoraCreacionTarea"] = DateTime.Parse(res.Rows[0]["FechaHoraCreacion"].ToString());
                        row["FechaHoraEjecucionTarea"] = res.Rows[0]["FechaHoraEjecucion"];
                        row["TiposMediosTareasDoctorVet"] = ((TiposMediosTareasDoctorVet)res.Rows[0]["TiposMediosTareasDoctorVet"]).ToString();
                        // TipoNoEjecucion is converted only when present; otherwise it stays
                        // DBNull in the new column.
                        if (res.Rows[0]["TipoNoEjecucion"] != System.DBNull.Value)
                        {
                            row["TipoNoEjecucion"] = ((TiposNoEjecucionTareaDoctorVet)res.Rows[0]["TipoNoEjecucion"]).ToString();
                        }
                        row["Texto"] = res.Rows[0]["Texto"];
                    }
                }
                // Counters are recomputed after the filtering so they match the remaining rows.
                this.SetConteoSuministroPlanificado(datos);
                // recordatoriosEnviados is added onto whatever value datos already holds, since
                // SetConteoSuministroPlanificado does not reset it. A row counts once its task has
                // an execution time.
                foreach (DataRow row in datos.tabla.Rows)
                {
                    if (row["FechaHoraEjecucionTarea"] != System.DBNull.Value)
                    {
                        datos.recordatoriosEnviados++;
                    }
                }
                return datos;
            }

            /// <summary>
            /// Counts plain supply-reminder tasks executed on a day within desde..hasta, both ends
            /// included. VencimientoX reminders are not counted here.
            /// </summary>
            internal int GetSuministroPlanificadoNoSuministrado_Recordatorios_CountEnviados(DateTime desde, DateTime hasta)
            {
                string q = "";
                // DATEVALUE drops the time of FechaHoraEjecucion, so a task run at 23:59 on hasta
                // still falls inside the range.
                q = "SELECT COUNT(TareasDoctorVet.ID) FROM TareasDoctorVet " +
                    " WHERE TareasDoctorVet.TiposTareasDoctorVet = " + ((int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto).ToString() +
                    " AND TareasDoctorVet.FechaHoraEjecucion IS NOT NULL " +
                    " AND DATEVALUE(TareasDoctorVet.FechaHoraEjecucion) BETWEEN " + Logica.Lg.rc.GetSQLString(desde, true) + " AND " + Logica.Lg.rc.GetSQLString(hasta, true);

                Lg.rc.ExecuteScalar(q);
                // COUNT always yields one value, so its text is parsed straight into an int.
                return int.Parse(Lg.rc.ExecuteScalar(q).ToString());
            }

            /// <summary>
            /// Lists unsupplied supplies of living pets whose tentative date falls on a day within
            /// desde..hasta, keeping only pets whose unsupplied supplies dated up to hasta number
            /// exactly maximoVencidas. For example, with maximoVencidas = 2, a pet with unsupplied
            /// supplies on day 3 and day 10 of the range and one after hasta has both in-range rows
            /// listed, while the same pet with a third unsupplied supply before desde is left out.
            /// </summary>
            internal Once.LogicaGlobal.LogicaGlobal.ListadosClass.Datos_Suministro GetSuministroPlanificadoNoSuministrado_MaximoVencidas(DateTime desde, DateTime hasta, int maximoVencidas)
            {
                string query = "";
                if (Lg.rc.ConnectionProvider == ConnectionProvider.MSAccess)
                {
                    // Rows are ordered by the PlanificadasTarea flag first, so clients are grouped
                    // by that flag before date and names.
                    query = "SELECT [Productos.ID], [Productos.Nombre], [Suministro.ID], [Mascotas.Nombre], [Clientes.Nombre], [Suministro.FechaTentativa], [Suministro.FechaSuministro], [ClientesComunicacion.PlanificadasTarea], " +
                    " [ClientesComunicacion.Email], [ProductosCategorias.ID], [ProductosCategorias.Nombre], [Clientes.ID], [Mascotas.ID], [Clientes.Direccion], [Clientes.Telefonos], [Clientes.Emails], " +
                    " (IIF(Suministro.FechaSuministro IS NULL, 'False', 'True')) As Suministrado, (IIF(ClientesComunicacion.PlanificadasTarea, 'True', 'False')) AS Tarea " +
                    " FROM (((((Suministro LEFT JOIN Productos ON Suministro.IDProducto = Productos.ID)" +
                    " LEFT JOIN Mascotas ON Suministro.IDMascota = Mascotas.ID) " +
                    " LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) " +
                    " LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) " +
                    " LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) " +
                    " WHERE Mascotas.Deceso = 0 " +
                    " AND ((SELECT COUNT(ID) FROM Suministro WHERE Suministro.IDMascota = Mascotas.ID AND Suministro.FechaSuministro IS NULL AND DATEVALUE(Suministro.FechaTentativa) <= " + Lg.rc.GetSQLString(hasta, true) + ") = " + maximoVencidas + ") " +
                    " AND (DATEVALUE(Suministro.FechaTentativa) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) +
                    " AND Suministro.FechaSuministro IS NULL) " +
                    " ORDER BY ClientesComunicacion.PlanificadasTarea, Suministro.FechaTentativa, Mascotas.Nombre, Clientes.Nombre";
                }




                // The counters are rebuilt from the returned rows.
                Once.LogicaGlobal.LogicaGlobal.ListadosClass.Datos_Suministro datos = new Once.LogicaGlobal.LogicaGlobal.ListadosClass.Datos_Suministro();
                datos.tabla = Lg.rc.ExecuteDataTable(query);
                datos.total = datos.tabla.Rows.Count;
                this.SetConteoSuministroPlanificado(datos);
                return datos;
            }

            /// <summary>
            /// Takes the planned supplies Lg.Listados returns for desde..hasta and keeps unsupplied
            /// rows plus supplied rows whose supply date lies within the range. For example, with
            /// desde on the 1st and hasta on the 10th, a row supplied on the 12th is removed, while
            /// one supplied on the 10th at 18:00 is kept, because only .Date is compared.
            /// </summary>
            internal Once.LogicaGlobal.LogicaGlobal.ListadosClass.Datos_Suministro GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl(DateTime desde, DateTime hasta)
            {
                Once.LogicaGlobal.LogicaGlobal.ListadosClass.Datos_Suministro datos = Once.LogicaGlobal.LogicaGlobal.Lg.Listados.GetSuministroPlanificado(desde, hasta);
                List<DataRow> datarowsBorrar = new List<DataRow>();
                foreach (DataRow row in datos.tabla.Rows)
                {
                    // Rows with no FechaSuministro are never removed here.
                    if (row["Suministro.FechaSuministro"] != System.DBNull.Value)
                    {
                        if (!(DateTime.Parse(row["Suministro.FechaSuministro"].ToString()).Date < desde.Date || DateTime.Parse(row["Suministro.FechaSuministro"].ToString()).Date > hasta.Date))
                        {
                            continue;
                        }
                        datarowsBorrar.Add(row);
                    }
                }
                // Removal happens after the loop so the enumeration over Rows is not disturbed.
                foreach (DataRow row in datarowsBorrar)
                {
                    datos.tabla.Rows.Remove(row);
                }
                this.SetConteoSuministroPlanificado(datos);
                return datos;
            }

            /// <summary>
            /// Counts supplies of living pets whose tentative date and supply date both fall on
            /// days within desde..hasta.
            /// </summary>
            internal int GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_CountSuministradas(DateTime desde, DateTime hasta)
            {
                string q = "";
                // Although Mascotas is LEFT JOINed, the Deceso = 0 condition excludes supplies
                // with no matching pet, because a NULL Deceso does not equal 0.
                q = "SELECT COUNT(Suministro.ID) " +
                        " FROM (Suministro LEFT JOIN Mascotas ON Suministro.IDMascota = Mascotas.ID) " +
                        " WHERE Suministro.FechaSuministro IS NOT NULL " +
                        " AND DATEVALUE(Suministro.FechaTentativa) BETWEEN " + Logica.Lg.rc.GetSQLString(desde, true) + " AND " + Logica.Lg.rc.GetSQLString(hasta, true) +
                        " AND DATEVALUE(Suministro.FechaSuministro) BETWEEN " + Logica.Lg.rc.GetSQLString(desde, true) + " AND " + Logica.Lg.rc.GetSQLString(hasta, true) +
                        " AND Mascotas.Deceso = 0";

                return int.Parse(Lg.rc.ExecuteScalar(q).ToString());
            }

            /// <summary>
            /// Same filtering as
            /// GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl,
            /// and in addition keeps only clients whose ClientesComunicacion.PlanificadasTarea flag
            /// is set.
            /// </summary>
            internal Once.LogicaGlobal.LogicaGlobal.ListadosClass.Datos_Suministro GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias(DateTime desde, DateTime hasta)
            {
                Once.LogicaGlobal.LogicaGlobal.ListadosClass.Datos_Suministro datos = Once.LogicaGlobal.LogicaGlobal.Lg.Listados.GetSuministroPlanificado(desde, hasta);
                List<DataRow> datarowsBorrar = new List<DataRow>();
                foreach (DataRow row in datos.tabla.Rows)
                {
                    // The flag is read through bool.Parse, so its text must be "True" or "False",
                    // ignoring case; a client with no ClientesComunicacion row (DBNull from the
                    // LEFT JOIN) is not marked either.
                    if (row["ClientesComunicacion.PlanificadasTarea"] == System.DBNull.Value || !bool.Parse(row["ClientesComunicacion.PlanificadasTarea"].ToString()))
                    {
                        // Unflagged clients are removed whether or not their supply was delivered.
                        datarowsBorrar.Add(row);
                    }
                    else if (row["Suministro.FechaSuministro"] != System.DBNull.Value)
                    {
                        if (!(DateTime.Parse(row["Suministro.FechaSuministro"].ToString()).Date < desde.Date || DateTime.Parse(row["Suministro.FechaSuministro"].ToString()).Date > hasta.Date))
                        {
                            continue;
                        }
                        datarowsBorrar.Add(row);
                    }
                }
                foreach (DataRow row in datarowsBorrar)
                {
                    datos.tabla.Rows.Remove(row);
                }
                // Counters reflect only the flagged clients left in the table.
                this.SetConteoSuministroPlanificado(datos);
                return datos;
            }

            /// <summary>
            /// Same count as the method above, restricted to clients flagged with
            /// PlanificadasTarea.
            /// </summary>
            internal int GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias_CountSuministradas(DateTime desde, DateTime hasta)
            {
                string q = "";
                // Access stores a true Yes/No value as -1, hence the comparison with -1.
                q = "SELECT COUNT(Suministro.ID) " +
                        " FROM (((Suministro LEFT JOIN Mascotas ON Suministro.IDMascota = Mascotas.ID) " +
                        " LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) " +
                        " LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) " +
                        " WHERE Suministro.FechaSuministro IS NOT NULL " +
                        " AND DATEVALUE(Suministro.FechaTentativa) BETWEEN " + Logica.Lg.rc.GetSQLString(desde, true) + " AND " + Logica.Lg.rc.GetSQLString(hasta, true) +
                        " AND DATEVALUE(Suministro.FechaSuministro) BETWEEN " + Logica.Lg.rc.GetSQLString(desde, true) + " AND " + Logica.Lg.rc.GetSQLString(hasta, true) +
                        " AND Mascotas.Deceso = 0 " +
                        " AND ClientesComunicacion.PlanificadasTarea = -1";

                return int.Parse(Lg.rc.ExecuteScalar(q).ToString());
            }

            /// <summary>
            /// Adds the agenda entries marked as done on a day within desde..hasta to the count of
            /// flagged clients' supplies delivered in the same range. The two totals come from
            /// separate queries and are simply summed.
            /// </summary>
            public int GetTareasAgendaSuministro_CountRealizadas(DateTime desde, DateTime hasta)
            {
                string q = "";
                q = "SELECT COUNT(Agenda.ID) FROM Agenda " +
                    " WHERE Agenda.Realizado = -1 " +
                    " AND DATEVALUE(Agenda.FechaHora) BETWEEN " + Logica.Lg.rc.GetSQLString(desde, true) + " AND " + Logica.Lg.rc.GetSQLString(hasta, true);
                // Realizado = -1 selects entries whose Yes/No flag is true in Access.
                return int.Parse(Logica.Lg.rc.ExecuteScalar(q).ToString()) + GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias_CountSuministradas(desde, hasta);
            }


            /// <summary>
            /// Resets six counters and recounts supplied and unsupplied rows from whether
            /// Suministro.FechaSuministro is DBNull. numeroPlanificadasEmail,
            /// numeroPlanificadasTarea and numeroVencidas are left at 0 here.
            /// </summary>
            private void SetConteoSuministroPlanificado(Once.LogicaGlobal.LogicaGlobal.ListadosClass.Datos_Suministro datos)
            {
                datos.noSuministrados = 0;
                datos.numeroPlanificadasEmail = 0;
                datos.numeroPlanificadasTarea = 0;
                datos.numeroVencidas = 0;
                datos.suministrados = 0;
                datos.total = 0;
                foreach (DataRow row in datos.tabla.Rows)
                {
                    if (row["Suministro.FechaSuministro"] == System.DBNull.Value)
                    {
                        datos.noSuministrados++;

                    }
                    else
                    {
                        datos.suministrados++;
                    }

                    // total is assigned inside the loop, so for an empty table it stays at the 0
                    // set above, which still equals Rows.Count.
                    datos.total = datos.tabla.Rows.Count;
                }
            }

            /// <summary>
            /// Counts the unsupplied supplies of the same pet, other than idSuministro itself,
            /// whose FechaTentativa is on or before fechaTentativa. The comparison uses the full
            /// date and time, not DATEVALUE. For example, with this supply due on the 10th, another
            /// unsupplied one due on the 3rd and a supplied one due on the 1st, the result is 1.
            /// </summary>
            public int GetVencimientosAnteriores(int idMascota, DateTime fechaTentativa, int idSuministro)
            {
                string q = "SELECT COUNT(ID) FROM Suministro WHERE Suministro.IDMascota = " + idMascota + " AND Suministro.ID <> " + idSuministro +
                    " AND Suministro.FechaSuministro IS NULL AND Suministro.FechaTentativa <= " + Logica.Lg.rc.GetSQLString(fechaTentativa, false);
                object vencimientosAnteriores = Lg.rc.ExecuteScalar(q);
                // A null or empty scalar is treated as zero previous due dates.
                if (vencimientosAnteriores == null || vencimientosAnteriores.ToString() == "")
                {
                    return 0;
                }
                return int.Parse(vencimientosAnteriores.ToString());
            }


        }






    }

}
