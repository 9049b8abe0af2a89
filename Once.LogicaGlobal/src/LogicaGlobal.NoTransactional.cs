/*
 * Builds data for listings and formats the grids that show them. Each query method passes an SQL
 * string to Lg.rc.ExecuteDataTable and gets back a DataTable. Some methods then add their own
 * columns and fill them row by row, either from a second query per row or from a per-row
 * calculation. Results travel in small serializable holder classes that pair the table with
 * counters. The RowPrePaint and CellFormatting handlers read those same column names to colour
 * rows and to swap text values for images.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Xml;
using System.Net.Mail; 
using System.Windows.Forms;
using System.Speech.Synthesis;
using System.IO.Compression;
using Once;

using Microsoft.Win32;
using Once.LogicaGlobal; 
 
using Once.Data;
using Once.Lib;
using Once.Config;

using LogicaGlobal = Once.LogicaGlobal.LogicaGlobal; 

namespace Once.LogicaGlobal
{  
    public partial class LogicaGlobal
    {
        public partial class ListadosClass
        {
            /// <summary>
            /// Lists the kinds of listing. Each member gets an implicit integer by position
            /// starting at 0, so inserting a member in the middle renumbers every member after it.
            /// </summary>
            public enum TiposListados { SuministroPlanificado, CumpleañosDia, DeudoresXTiempo_Recordatorios, Hospedaje, SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl, TurnosTareas, SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias,
            SuministroPlanificadoNoSuministrado_Recordatorios, Ventas, Deudores, CumpleañosDia_Recordatorios, MascotasDeMuchaEdad_CheckDeceso, SuministroPlanificadoNoSuministrado_SegundoVencimiento_Recordatorios, SuministroPlanificado_Vencidas, SuministroPlanificado_Pendientes,
            SuministroPlanificado_Pendientes_Vencidas, SuministroPlanificado_Pendientes_ConAnterioresVencidas, NuevosClientes, ExFrecuentes_Recordatorios, AccesosAFicha, ProductosPorDebajoDelMinimoEstablecido, Productos_Cantidad, Ventas_Horas, Ventas_Categorias,
            CalendarioVacunacionDesparasitacion, CalendarioVacunacionDesparasitacion_Vencidos, PresupuestoVencido, NuevosClientes_Recordatorios };

            #region Cumpleaños
            /// <summary>
            /// Adds featured and non-featured birthday counters to the reminder holder's table,
            /// total and sent/not-sent counts.
            /// </summary>
            [Serializable] public class Datos_Cumpleaños : Datos_Recordatorios { public int destacados ; public int noDestacados; }
            /// <summary>
            /// Starts from the rows GetCumpleaños returns for the date. For each person it looks up
            /// the birthday task created that same day and copies the task's creation time,
            /// execution time, medium, non-execution reason and text onto the row. It then counts
            /// the rows whose task has an execution time.
            /// </summary>
            public Datos_Cumpleaños GetCumpleaños_Recordatorios(DateTime dateTime)
            {
                Datos_Cumpleaños datos = GetCumpleaños(dateTime);

                // These columns are created without a type, which DataColumn treats as string, so
                // the values copied into them below are kept as text.
                DataColumn colFechaHoraCreacionTarea = new DataColumn("FechaHoraCreacionTarea"); datos.tabla.Columns.Add(colFechaHoraCreacionTarea);
                DataColumn colFechaHoraEjecucionTarea = new DataColumn("FechaHoraEjecucionTarea"); datos.tabla.Columns.Add(colFechaHoraEjecucionTarea);
                DataColumn colTiposMediosTareasDoctorVet = new DataColumn("TiposMediosTareasDoctorVet"); datos.tabla.Columns.Add(colTiposMediosTareasDoctorVet);
                DataColumn colTipoNoEjecucion = new DataColumn("TipoNoEjecucion"); datos.tabla.Columns.Add(colTipoNoEjecucion);
                DataColumn colTexto = new DataColumn("Texto"); datos.tabla.Columns.Add(colTexto);

                foreach (DataRow rw in datos.tabla.Rows)
                {
                    // If Tipo matches none of the four kinds, this stays empty and is still passed
                    // on as the query.
                    string sqlTarea = "";

                    // Each subject type maps to its own table name and birthday task kinds. Pets
                    // and clients accept the plain or the featured reminder, staff and suppliers
                    // only their own one.
                    if (rw["Tipo"].ToString() == "Mascota")
                    {
                        // DATEVALUE drops the time part, so only the creation day is compared. For
                        // example, a pet row with Sujeto_ID 7 matches a Mascotas task for entity 7
                        // created on any time of dateTime's day.
                        sqlTarea = "SELECT * FROM TareasDoctorVet WHERE TablaEntidad = 'Mascotas' AND (TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_Mascota + " OR TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_MascotaDestacada
                        + ") AND ValorEntidad = " + rw["Sujeto_ID"].ToString() + " AND DATEVALUE(FechaHoraCreacion) = " + Lg.rc.GetSQLString(dateTime, true);
                    }
                    else if (rw["Tipo"].ToString() == "Cliente")
                    {
                        sqlTarea = "SELECT * FROM TareasDoctorVet WHERE TablaEntidad = 'Clientes' AND (TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_Cliente + " OR TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_ClienteDestacado 
                            + ") AND ValorEntidad = " + rw["Sujeto_ID"].ToString() + " AND DATEVALUE(FechaHoraCreacion) = " + Lg.rc.GetSQLString(dateTime, true);
                    }
                    else if (rw["Tipo"].ToString() == "Usuario")
                    {
                        sqlTarea = "SELECT * FROM TareasDoctorVet WHERE TablaEntidad = 'Usuarios' AND (TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_Usuario + ") AND ValorEntidad = " 
                            + rw["Sujeto_ID"].ToString() + " AND DATEVALUE(FechaHoraCreacion) = " + Lg.rc.GetSQLString(dateTime, true);
                    }
                    else if (rw["Tipo"].ToString() == "Proveedor")
                    {
                        sqlTarea = "SELECT * FROM TareasDoctorVet WHERE TablaEntidad = 'Proveedores' AND (TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_Proveedor + ") AND ValorEntidad = " 
                            + rw["Sujeto_ID"].ToString() + " AND DATEVALUE(FechaHoraCreacion) = " + Lg.rc.GetSQLString(dateTime, true);
                    }

                   

                    DataTable tblTarea = Lg.rc.ExecuteDataTable(sqlTarea);
                    // When no task exists, the five added columns stay DBNull, and the reminder
                    // painters below treat that as not yet sent.
                    if (tblTarea.Rows.Count > 0)
                    {
                        // Only the first matching task is used when several were created the same
                        // day.
                        rw["FechaHoraCreacionTarea"] = DateTime.Parse(tblTarea.Rows[0]["FechaHoraCreacion"].ToString());
                        rw["FechaHoraEjecucionTarea"] = tblTarea.Rows[0]["FechaHoraEjecucion"];
                        // Unboxing into the enum needs the column value to be boxed as the enum's
                        // underlying integer type; any other stored type throws
                        // InvalidCastException.
                        rw["TiposMediosTareasDoctorVet"] = ((TiposMediosTareasDoctorVet)tblTarea.Rows[0]["TiposMediosTareasDoctorVet"]).ToString();
                        // A null non-execution reason is skipped, because DBNull cannot be cast to
                        // the enum.
                        if (tblTarea.Rows[0]["TipoNoEjecucion"] != DBNull.Value) { rw["TipoNoEjecucion"] = ((TiposNoEjecucionTareaDoctorVet)tblTarea.Rows[0]["TipoNoEjecucion"]).ToString(); }
                        rw["Texto"] = tblTarea.Rows[0]["Texto"];
                    }
                }

                // Counts only the rows whose task has an execution time. The increments add to
                // whatever value GetCumpleaños already left in recordatoriosEnviados.
                foreach (DataRow rw in datos.tabla.Rows)
                {
                    if (rw["FechaHoraEjecucionTarea"] != DBNull.Value)
                    {
                        datos.recordatoriosEnviados++;
                    }
                }

                return datos;
            }
            #endregion Cumpleaños

            #region Suministro Planificado
            /// <summary>
            /// Extends the reminder holder with counters for supplied and unsupplied rows, for rows
            /// planned as task or as email, and for overdue rows.
            /// </summary>
            [Serializable] public class Datos_Suministro : Datos_Recordatorios { public int suministrados; public int noSuministrados; public int numeroPlanificadasTarea; public int numeroPlanificadasEmail; public int numeroVencidas; }
            /// <summary>
            /// Returns every supply row, whether supplied or not, of each client who has at least
            /// one unsupplied item dated before today and at least one unsupplied item dated today
            /// or later. A client with one item overdue since yesterday and one due next week is
            /// listed with all their rows; a client with only overdue items is not.
            /// </summary>
            public Datos_Suministro GetSuministroPlanificado_PendientesConAnterioresVencidas()
            {
                string sql = "";
                // The query uses Access-only functions such as IIF, DATE() and DATEVALUE, so the
                // string is filled only for that provider.
                if (Lg.rc.ConnectionProvider == ConnectionProvider.MicrosoftAccess)
                {
                    // Suministrado and Tarea are returned as the text 'True' or 'False', which the
                    // CellFormatting handlers convert with Boolean.Parse. The handlers also read
                    // cells named "Suministro.FechaSuministro" and "Suministro.FechaTentativa",
                    // matching the names selected here.
                    sql = "SELECT [Productos.ID], [Productos.Nombre], [Suministro.ID], [Clientes.Nombre], [Suministro.FechaTentativa], [Suministro.FechaSuministro], [ClientesComunicacion.PlanificadasTarea], "
                        + " [ClientesComunicacion.Email], [ProductosCategorias.ID], [ProductosCategorias.Nombre], [Clientes.ID], [Clientes.Direccion], [Clientes.Telefonos], [Clientes.Emails], "
                        + " (IIF(Suministro.FechaSuministro IS NULL, 'False', 'True')) As Suministrado, (IIF(ClientesComunicacion.PlanificadasTarea, 'True', 'False')) AS Tarea "
                        + " FROM ((((Suministro LEFT JOIN Productos ON Suministro.IDProducto = Productos.ID) "
                        + " LEFT JOIN Clientes ON Suministro.IDCliente = Clientes.ID) LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) "
                        + " LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) "
                        + " WHERE "
                        + " ((SELECT COUNT(ID) FROM Suministro WHERE Suministro.IDCliente = Clientes.ID AND Suministro.FechaSuministro IS NULL"
                        + " AND DATEVALUE(Suministro.FechaTentativa) < DATE()) >= 1)"
                        + " AND ((SELECT COUNT(ID) FROM Suministro WHERE Suministro.IDCliente = Clientes.ID AND Suministro.FechaSuministro IS NULL"
                        + " AND DATEVALUE(Suministro.FechaTentativa) >= DATE()) >= 1)"
                        + " ORDER BY Clientes.Nombre, Clientes.ID, Suministro.FechaTentativa";
                }

                Datos_Suministro datos = new Datos_Suministro();

                datos.tabla = Lg.rc.ExecuteDataTable(sql);
                // total is set to the raw row count before SetConteoSuministroPlanificado receives
                // the holder.
                datos.total = datos.tabla.Rows.Count;
                SetConteoSuministroPlanificado(datos);

                return datos;
            }
            #endregion Suministro Planificado

            /// <summary>
            /// Returns stocked products whose quantity is strictly below their minimum. A quantity
            /// of 3 with a minimum of 5 is listed; a quantity of 5 is not.
            /// </summary>
            public DataTable GetProductosPorDebajoDelMinimoEstablecido()
            {
                string sql = "SELECT Productos.Nombre AS Nombre, ProductosCategorias.Nombre AS Categoria, Productos.CodigoBarras As CodigoBarras, Productos.CantidadMinima, Productos.Cantidad, ProductosUnidades.Nombre AS u "
                    + " FROM ((Productos LEFT JOIN ProductosUnidades ON Productos.IDUnidad = ProductosUnidades.ID) LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) "
                    + " WHERE ProductosCategorias.EsCategoriaServicios = 0 AND Productos.Cantidad < Productos.CantidadMinima ORDER BY Productos.Nombre";

                return Lg.rc.ExecuteDataTable(sql);
            }

            /// <summary>
            /// Lists stocked products and adds a CantidadFinal text column, filled for each row by
            /// Lg.Finanzas.GetCantidadProducto from Cantidad, CantidadU and the unit name.
            /// </summary>
            public DataTable GetProductos_Cantidad()
            {

                string sql = "SELECT Productos.Nombre AS Nombre, ProductosCategorias.Nombre AS Categoria, Productos.CodigoBarras As CodigoBarras, Productos.CodigoProveedor, "
                            + " Productos.Cantidad, ProductosUnidades.Nombre AS Unidad, Productos.CantidadU "
                            + " FROM ((Productos LEFT JOIN ProductosUnidades ON Productos.IDUnidad = ProductosUnidades.ID) LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) "
                            + " WHERE ProductosCategorias.EsCategoriaServicios <> -1 ORDER BY Productos.Nombre";

                DataTable tbl = Lg.rc.ExecuteDataTable(sql);
                DataColumn colCantFinal = new DataColumn("CantidadFinal", typeof(string)); tbl.Columns.Add(colCantFinal);
 
                decimal cantidad, cantidadU;
                foreach(DataRow rw in tbl.Rows)
                {
                    // A NULL Cantidad or CantidadU gives an empty string here, and decimal.Parse
                    // throws FormatException on it.
                    cantidad = decimal.Parse(rw["Cantidad"].ToString());
                    cantidadU = decimal.Parse(rw["CantidadU"].ToString());

                    // DataRow lookups by name ignore case, so "unidad" finds the column aliased
                    // "Unidad".
                    rw["CantidadFinal"] = Lg.Finanzas.GetCantidadProducto(cantidad, cantidadU, rw["unidad"].ToString());
                }
                return tbl;
            }

            /// <summary>
            /// Expects a grid bound to the table from GetProductos_Cantidad. It hides the raw
            /// quantities, labels columns from localization rows, and shows the combined quantity
            /// in display position 4.
            /// </summary>
            public void SetGrillaListado_Productos_Cantidad(DataGridView grd)
            {
                grd.Columns["Cantidad"].Visible = false;
                grd.Columns["CantidadU"].Visible = false;

                grd.Columns["Nombre"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Nombre")["LabelText"].ToString();
                grd.Columns["Categoria"].HeaderText = Lg.rc.Config.GetLocalizationRow("ProductosCategorias.Nombre")["LabelText"].ToString();

                grd.Columns["CantidadFinal"].DisplayIndex = 4;
                grd.Columns["CantidadFinal"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Cantidad")["LabelText"].ToString();
                grd.Columns["CantidadFinal"].DefaultCellStyle.Format = "f2";
                grd.Columns["CantidadFinal"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["CantidadFinal"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
                
                grd.Columns["Unidad"].HeaderText = "u";
            }

            #region Formatting Sumnistro
            /// <summary>
            /// Colours each supply row: green when it has a supply date, yellow when pending and
            /// dated today or later, red when pending with a past date. For example, a pending row
            /// dated yesterday is painted red.
            /// </summary>
            void grd_Suministro_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;

                // DBNull.ToString() returns an empty string, so this test treats a null supply
                // date as not supplied.
                if (grd.Rows[e.RowIndex].Cells["Suministro.FechaSuministro"].Value.ToString() != "")
                {
                    grd.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(128, 255, 128);
                }
                else
                {
                    // This branch needs a tentative date that DateTime.Parse can read; a null one
                    // would give an empty string and throw.
                    DateTime fecha = DateTime.Parse(grd.Rows[e.RowIndex].Cells["Suministro.FechaTentativa"].Value.ToString());

                    if (fecha.Date >= DateTime.Now.Date)
                    { grd.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 128); }
                    else
                    { grd.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 128, 128); }
                }
            }

            /// <summary>
            /// Replaces the 'True'/'False' text of Suministrado and Tarea with yes/no images. In
            /// the Imagen column it shows a filled check when a supply date exists and an empty one
            /// otherwise.
            /// </summary>
            void grd_Suministro_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;
                if (grd.Columns[e.ColumnIndex].Name.Equals("Suministrado"))
                {
                    bool valorCell = Boolean.Parse(grd["Suministrado", e.RowIndex].Value.ToString());

                    if (valorCell) { e.Value = Once.LogicaGlobal.Properties.Resources.g_Si; } else { e.Value = Once.LogicaGlobal.Properties.Resources.g_No; }
                }

                if (grd.Columns[e.ColumnIndex].Name.Equals("Tarea"))
                {
                    bool valorCell = Boolean.Parse(grd["Tarea", e.RowIndex].Value.ToString());

                    if (valorCell) { e.Value = Once.LogicaGlobal.Properties.Resources.g_Si; } else { e.Value = Once.LogicaGlobal.Properties.Resources.g_No; }
                }

                if (grd.Columns[e.ColumnIndex].Name.Equals("Imagen"))
                {
                    if (grd["Suministro.FechaSuministro", e.RowIndex].Value != DBNull.Value)
                    {
                        e.Value = Once.LogicaGlobal.Properties.Resources.checkVerdePNG;
                    }
                    else
                    {
                        e.Value = Once.LogicaGlobal.Properties.Resources.checkVerdePNG16_16_Vacio;
                    }
                }
            }
            #endregion Formatting Sumnistro

            #region Formatting Suministro_Recordatorios
            /// <summary>
            /// For reminder listings the row colour depends only on whether the task ran: green
            /// when executed, yellow when not.
            /// </summary>
            void grd_Suministro_Recordatorios_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;

                if (grd.Rows[e.RowIndex].Cells["FechaHoraEjecucionTarea"].Value.ToString() != "")
                {
                    grd.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(128, 255, 128);
                }
                else
                {
                    grd.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 128);
                }
            }

            /// <summary>
            /// Same conversions as the supply handler, except that the Imagen check follows the
            /// task's execution time instead of the supply date.
            /// </summary>
            void grd_Suministro_Recordatorios_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;
                if (grd.Columns[e.ColumnIndex].Name.Equals("Suministrado"))
                {
                    bool valorCell = Boolean.Parse(grd["Suministrado", e.RowIndex].Value.ToString());

                    if (valorCell) { e.Value = Once.LogicaGlobal.Properties.Resources.g_Si; } else { e.Value = Once.LogicaGlobal.Properties.Resources.g_No; }
                }

                if (grd.Columns[e.ColumnIndex].Name.Equals("Tarea"))
                {
                    bool valorCell = Boolean.Parse(grd["Tarea", e.RowIndex].Value.ToString());

                    if (valorCell) { e.Value = Once.LogicaGlobal.Properties.Resources.g_Si; } else { e.Value = Once.LogicaGlobal.Properties.Resources.g_No; }
                }

                if (grd.Columns[e.ColumnIndex].Name.Equals("Imagen"))
                {
                    if (grd["FechaHoraEjecucionTarea", e.RowIndex].Value != DBNull.Value)
                        {
                        e.Value = Once.LogicaGlobal.Properties.Resources.checkVerdePNG;
                    }
                    else
                    {
                        e.Value = Once.LogicaGlobal.Properties.Resources.checkVerdePNG16_16_Vacio;
                    }
                }
            }
            #endregion Formatting Suministro_Recordatorios

            #region CajaDiaria
            /// <summary>
            /// Holds the cash listing; total is a decimal money sum, unlike the integer row counts
            /// of the other holders.
            /// </summary>
            [Serializable] public class Datos_Ventas { public DataTable tabla; public decimal total; }

            /// <summary>
            /// Cancelled movements get the configured cancelled colour with white text. Otherwise
            /// the colour depends on the movement type, and types not listed keep their existing
            /// style.
            /// </summary>
            void grdCajaDiaria_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
            {
                DataGridViewRow rw = ((DataGridView)sender).Rows[e.RowIndex];


                // Cancelado must read as "True" or "False"; a null cell gives an empty string and
                // Boolean.Parse throws.
                if (Boolean.Parse(rw.Cells["Cancelado"].Value.ToString()))
                {
                    rw.DefaultCellStyle.BackColor = Config.Config.Cfg.Finanzas.ColorCajaDiariaCancelado;
                    rw.DefaultCellStyle.ForeColor = Color.White;
                }
                else
                {
                    string tipo = rw.Cells["Tipo"].Value.ToString();

                    // Types are matched by comparing the cell text with the enum member names.
                    if (tipo == FinanzasClass.TiposMovimientos.Ventas.ToString())
                    {
                        // A null balance is treated as 0, so such a sale gets the cash colour. A
                        // balance of 150.00 gets the current-account colour instead.
                        decimal saldo = 0;
                        if (rw.Cells["Saldo"].Value != DBNull.Value) { saldo = decimal.Parse(rw.Cells["Saldo"].Value.ToString()); }
                        if (saldo == 0)
                        {
                            rw.DefaultCellStyle.BackColor = Config.Config.Cfg.Finanzas.ColorCajaDiariaContado;
                        }
                        else
                        {
                            rw.DefaultCellStyle.BackColor = Config.Config.Cfg.Finanzas.ColorCajaDiariaCuentaCorrienta;
                        }
                    }
                    else if (tipo == FinanzasClass.TiposMovimientos.VentasPagos.ToString())
                    {
                        rw.DefaultCellStyle.BackColor = Config.Config.Cfg.Finanzas.ColorCajaDiariaVentasPagos;
                    }
                    else if (tipo == FinanzasClass.TiposMovimientos.Compras.ToString())
                    {
                        rw.DefaultCellStyle.BackColor = Config.Config.Cfg.Finanzas.CajaDiariaCompras;
                    }
                    else if (tipo == FinanzasClass.TiposMovimientos.ComprasPagos.ToString())
                    {
                        rw.DefaultCellStyle.BackColor = Config.Config.Cfg.Finanzas.ColorCajaDiariaComprasPagos;
                    }
                }
            }

            /// <summary>
            /// Holds a debtors table with its row count.
            /// </summary>
            [Serializable]
            public class Datos_Deudores
            {
                public DataTable tabla;
                public int total;
            }
            #endregion CajaDiaria

            #region Cumpleaños Formatting
            /// <summary>
            /// Birthday reminders use the same rule as supply reminders: green once the task has an
            /// execution time, yellow otherwise.
            /// </summary>
            void grd_Cumpleaños_Recordatorios_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;

                if (grd.Rows[e.RowIndex].Cells["FechaHoraEjecucionTarea"].Value.ToString() != "")
                {
                    grd.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(128, 255, 128);
                }
                else
                {
                    grd.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 128);
                }
            }

            /// <summary>
            /// Only the Imagen column is replaced, with a filled check once the task ran and an
            /// empty one otherwise.
            /// </summary>
            void grd_Cumpleaños_Recordatorios_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;
 

                if (grd.Columns[e.ColumnIndex].Name.Equals("Imagen"))
                {
                    if (grd["FechaHoraEjecucionTarea", e.RowIndex].Value != DBNull.Value)
                    {
                        e.Value = Once.LogicaGlobal.Properties.Resources.checkVerdePNG;
                    }
                    else
                    {
                        e.Value = Once.LogicaGlobal.Properties.Resources.checkVerdePNG16_16_Vacio;
                    }
                }
            }
            #endregion Cumpleaños Formatting

            /// <summary>
            /// Holds a lodging table with counters for active and finished periods and for kept and
            /// deleted bookings.
            /// </summary>
            [Serializable]
            public class Datos_Hospedados
            {
                public DataTable tabla;
                public int total;
                public int periodoActivo;
                public int periodoFinalizado;
                public int reservas;
                public int reservasEliminadas;
            }

            /// <summary>
            /// Holds an appointments-and-tasks table with counts of done and not-done entries, of
            /// each kind, and overall.
            /// </summary>
            [Serializable]
            public class Datos_TurnosTareas
            {
                public DataTable tabla;
                public int realizadas;
                public int noRealizadas;
                public int turnos;
                public int tareas;
                public int total;
            }

            #region Recordatorios
            /// <summary>
            /// Base holder for reminder listings, extended by the birthday and supply holders.
            /// recordatoriosEnviados is incremented by the birthday method above.
            /// </summary>
            [Serializable] public class Datos_Recordatorios { public DataTable tabla; public int total; public int recordatoriosEnviados; public int recordatoriosNoEnviados; }
            #endregion Recordatorios
        }
    }
}
