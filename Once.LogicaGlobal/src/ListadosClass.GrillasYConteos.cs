/*
 * Formats DataGridView grids for listing screens and runs the SQL queries that feed those listings
 * and their counters. Each SetGrilla method expects a grid whose columns already exist. It hides
 * key columns, reorders and relabels the rest, puts an image column at position 0, drops the first
 * selected row and attaches paint and formatting handlers with +=. SetNoHayDatos swaps the content
 * for a single message column. LimpiarEventosGrilla uses reflection to detach event handlers, so
 * handlers from an earlier setup do not stack up. The query methods build SQL strings and run them
 * through LogicaGlobal.Lg.rc, reading tipoAplicacion from the same shared LogicaGlobal.Lg object.
 */
using Once.LogicaGlobal.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Imaging;
using System.Reflection;
using System.Windows.Forms;

namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        //////////////////
        // LISTADOS
        //////////////////
        public partial class ListadosClass
        {
            /// <summary>
            /// Sets up a grid already bound to the supply listing. Every column is looked up by
            /// name, so the bound data must provide each name used here, apart from the Mascotas
            /// columns, which are only touched when tipoAplicacion is SelvoLix.
            /// </summary>
            public void SetGrillaListadoSuministro(DataGridView grd)
            {
                //Quitamos campos que no usamos
                grd.Columns["Productos.ID"].Visible = false;
                // Hiding keeps the ID columns in the grid, so the row painting and formatting
                // handlers can still read their cell values.
                grd.Columns["Suministro.ID"].Visible = false;
                grd.Columns["ProductosCategorias.ID"].Visible = false;
                grd.Columns["Clientes.ID"].Visible = false;
                // The Mascotas columns are only looked up for this application type, so other
                // types can bind data that has no pet columns.
                if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                {
                    grd.Columns["Mascotas.ID"].Visible = false;
                }
                grd.Columns["ClientesComunicacion.Email"].Visible = false;
                grd.Columns["ClientesComunicacion.PlanificadasTarea"].Visible = false;
                
                //Ordenamos campos
                grd.Columns["ProductosCategorias.Nombre"].DisplayIndex = 2;
                // DisplayIndex changes only the on-screen order; column indexes and names stay the
                // same for code that reads cells.
                grd.Columns["Suministro.FechaTentativa"].DisplayIndex = 3;
                grd.Columns["Suministro.FechaSuministro"].DisplayIndex = 4;
                grd.Columns["Suministrado"].DisplayIndex = 5;
                grd.Columns["Tarea"].DisplayIndex = 6;
                
                //Cambiamos los títulos de los campos
                grd.Columns["Productos.Nombre"].HeaderText = Resources.planificadas_Producto;
                grd.Columns["ProductosCategorias.Nombre"].HeaderText = Resources.planificadas_Categoria; ;
                grd.Columns["Suministro.FechaTentativa"].HeaderText = Resources.planificadas_FechaTentativa;
                // "d" is the short date pattern of the current culture, so any time part stored
                // with the date is not shown.
                grd.Columns["Suministro.FechaTentativa"].DefaultCellStyle.Format = "d";
                grd.Columns["Suministro.FechaSuministro"].HeaderText = Resources.planificadas_FechaDeSuministro;
                grd.Columns["Suministro.FechaSuministro"].DefaultCellStyle.Format = "d";
                grd.Columns["Clientes.Nombre"].HeaderText = Resources.g_Propietario;
                if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                {
                    grd.Columns["Mascotas.Nombre"].HeaderText = Resources.g_Mascota;
                }
                // Address, phone and email headers come from the configured localization labels
                // rather than the resource file, so they follow the labels set in the
                // configuration.
                grd.Columns["Clientes.Direccion"].HeaderText = LogicaGlobal.Lg.rc.Config.GetLocalizationLabelText("Clientes.Direccion");
                grd.Columns["Clientes.Telefonos"].HeaderText = LogicaGlobal.Lg.rc.Config.GetLocalizationLabelText("Clientes.Telefonos");
                grd.Columns["Clientes.Emails"].HeaderText = LogicaGlobal.Lg.rc.Config.GetLocalizationLabelText("Clientes.Emails");
                grd.Columns["Suministrado"].HeaderText = Resources.planificadas_Suministrado;
                grd.Columns["Tarea"].HeaderText = Resources.Listados_EsTarea;

                //Configuración del campo de las imágenes
                DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
                imageColumn.Name = "Imagen";
                imageColumn.HeaderText = "";
                // The image column is inserted after the DisplayIndex values above have been set,
                // and it takes position 0 in the collection.
                grd.Columns.Insert(0, imageColumn);
                imageColumn.Width = 25;
                
                //Quitamos la selección automática
                if (grd.SelectedRows.Count > 0)
                {
                    // Only the first selected row is cleared. If the grid already had several rows
                    // selected, the others stay selected.
                    grd.Rows[grd.SelectedRows[0].Index].Selected = false;
                }

                //Para colorear las filas
                grd.RowPrePaint += new DataGridViewRowPrePaintEventHandler(grd_Suministro_RowPrePaint);
                // These handlers are attached with +=, so calling this method again on the same
                // grid adds them a second time unless LimpiarEventosGrilla is run first.
                grd.CellFormatting += new DataGridViewCellFormattingEventHandler(grd_Suministro_CellFormatting);                

            }

            /// <summary>
            /// Same setup as SetGrillaListadoSuministro for the reminder version of the supply
            /// listing, with one extra optional column and a different pair of handlers.
            /// </summary>
            public void SetGrillaListadoSuministroRecordatorios(DataGridView grd)
            {
                //Quitamos campos que no usamos
                grd.Columns["Productos.ID"].Visible = false;
                grd.Columns["Suministro.ID"].Visible = false;
                grd.Columns["ProductosCategorias.ID"].Visible = false;
                grd.Columns["Clientes.ID"].Visible = false;
                if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                {
                    grd.Columns["Mascotas.ID"].Visible = false;
                }
                grd.Columns["ClientesComunicacion.Email"].Visible = false;
                grd.Columns["ClientesComunicacion.PlanificadasTarea"].Visible = false;
                
                //Ordenamos campos
                grd.Columns["ProductosCategorias.Nombre"].DisplayIndex = 2;
                grd.Columns["Suministro.FechaTentativa"].DisplayIndex = 3;
                grd.Columns["Suministro.FechaSuministro"].DisplayIndex = 4;
                grd.Columns["Suministrado"].DisplayIndex = 5;
                grd.Columns["Tarea"].DisplayIndex = 6;
                
                //Cambiamos los títulos de los campos
                grd.Columns["Productos.Nombre"].HeaderText = Resources.planificadas_Producto;
                grd.Columns["ProductosCategorias.Nombre"].HeaderText = Resources.planificadas_Categoria; ;
                grd.Columns["Suministro.FechaTentativa"].HeaderText = Resources.planificadas_FechaTentativa;
                grd.Columns["Suministro.FechaTentativa"].DefaultCellStyle.Format = "d";
                grd.Columns["Suministro.FechaSuministro"].HeaderText = Resources.planificadas_FechaDeSuministro;
                grd.Columns["Suministro.FechaSuministro"].DefaultCellStyle.Format = "d";
                grd.Columns["Clientes.Nombre"].HeaderText = Resources.g_Propietario;
                if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                {
                    grd.Columns["Mascotas.Nombre"].HeaderText = Resources.g_Mascota;
                }
                grd.Columns["Clientes.Direccion"].HeaderText = LogicaGlobal.Lg.rc.Config.GetLocalizationLabelText("Clientes.Direccion");
                grd.Columns["Clientes.Telefonos"].HeaderText = LogicaGlobal.Lg.rc.Config.GetLocalizationLabelText("Clientes.Telefonos");
                grd.Columns["Clientes.Emails"].HeaderText = LogicaGlobal.Lg.rc.Config.GetLocalizationLabelText("Clientes.Emails");
                grd.Columns["Suministrado"].HeaderText = Resources.planificadas_Suministrado;
                grd.Columns["Tarea"].HeaderText = Resources.Listados_EsTarea;
                
                //Columnas adicionales
                try
                {
                    // The indexer finds nothing when the bound data has no column by this name,
                    // and setting HeaderText then throws. The empty catch lets the rest of the
                    // setup go on in that case.
                    grd.Columns["TiposMediosTareasDoctorVet"].HeaderText = "TiposMediosTareas";
                }
                catch { }

                //Configuración del campo de las imágenes
                DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
                imageColumn.Name = "Imagen";
                imageColumn.HeaderText = "";
                // The image column gets the same name, header and 25-pixel width as in the other
                // setups, so handlers can find it by name.
                grd.Columns.Insert(0, imageColumn);
                imageColumn.Width = 25;
                
                //Quitamos la selección automática
                if (grd.SelectedRows.Count > 0)
                {
                    grd.Rows[grd.SelectedRows[0].Index].Selected = false;
                }

                //Para colorear las filas
                grd.RowPrePaint += new DataGridViewRowPrePaintEventHandler(grd_Suministro_Recordatorios_RowPrePaint);
                // The handlers are added with += here as well, so repeated setup on the same grid
                // needs LimpiarEventosGrilla in between.
                grd.CellFormatting += new DataGridViewCellFormattingEventHandler(grd_Suministro_Recordatorios_CellFormatting);
            }

            /// <summary>
            /// Sets up the sales and cash listing grid. ID, Tipo and Cancelado stay in the data but
            /// are hidden, and Cliente takes any width left over.
            /// </summary>
            public void SetGrillaListadoVentas(DataGridView grd)
            {
                //Quitamos campos que no usamos
                grd.Columns["ID"].Visible = false;
                grd.Columns["Tipo"].Visible = false;
                grd.Columns["Cancelado"].Visible = false;
                
                //Ordenamos campos
                grd.Columns["Cliente"].DisplayIndex = 4;
                // Fill stretches Cliente over the width the other columns leave free. The money
                // columns below use AllCells, so each one is as wide as its widest value.
                grd.Columns["Cliente"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                
                //Cambiamos los títulos de los campos
                grd.Columns["FechaHora"].HeaderText = LogicaGlobal.Lg.rc.Config.GetLocalizationRow("Ventas.FechaHora")["LabelText"].ToString();
                grd.Columns["Total"].HeaderText = LogicaGlobal.Lg.rc.Config.GetLocalizationRow("Ventas.Total")["LabelText"].ToString();
                // "f2" is fixed-point with two decimals: 12.5 shows as "12.50" and 3 as "3.00",
                // with the decimal separator of the current culture.
                grd.Columns["Total"].DefaultCellStyle.Format = "f2";
                grd.Columns["Total"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Total"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                // The header is the current culture's currency symbol plus an arrow, for example
                // "$<-" for Entrada and "$->" for Salida.
                grd.Columns["Entrada"].HeaderText = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencySymbol + "<-";
                grd.Columns["Entrada"].DefaultCellStyle.Format = "f2";
                grd.Columns["Entrada"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Entrada"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                grd.Columns["Salida"].HeaderText = System.Globalization.NumberFormatInfo.CurrentInfo.CurrencySymbol + "->";
                grd.Columns["Salida"].DefaultCellStyle.Format = "f2";
                grd.Columns["Salida"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Salida"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                grd.Columns["Saldo"].HeaderText = Resources.finanzas_Saldo;
                grd.Columns["Saldo"].DefaultCellStyle.Format = "f2";
                grd.Columns["Saldo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Saldo"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                //Para colorear las filas
                grd.RowPrePaint += new DataGridViewRowPrePaintEventHandler(grdCajaDiaria_RowPrePaint);
            }

            public void SetGrillaListadoDeudores(DataGridView grd)
            {
            }

            public void SetGrillaListadoCumpleaños(DataGridView grd)
            {
                
            }


            /// <summary>
            /// Only the image column, the selection clearing and the birthday reminder handlers are
            /// set here. All the data columns keep their default headers and order.
            /// </summary>
            public void SetGrillaListadoCumpleañosRecordatorios(DataGridView grd)
            {
                //Configuración del campo de las imágenes
                DataGridViewImageColumn imageColumn = new DataGridViewImageColumn();
                imageColumn.Name = "Imagen";
                imageColumn.HeaderText = "";
                grd.Columns.Insert(0, imageColumn);
                imageColumn.Width = 25;
                
                //Quitamos la selección automática
                if (grd.SelectedRows.Count > 0)
                {
                    grd.Rows[grd.SelectedRows[0].Index].Selected = false;
                }

                //Para colorear las filas
                grd.RowPrePaint += new DataGridViewRowPrePaintEventHandler(grd_Cumpleaños_Recordatorios_RowPrePaint);
                // Added with +=, so a grid set up twice gets two calls to each handler per row
                // unless its events are cleared first.
                grd.CellFormatting += new DataGridViewCellFormattingEventHandler(grd_Cumpleaños_Recordatorios_CellFormatting);
            }

            /// <summary>
            /// Unbinds the grid and shows a single column whose header carries the "no data" text.
            /// </summary>
            public void SetNoHayDatos(DataGridView grd)
            {
                // Setting DataSource to null drops the bound rows, so the message column added
                // below is the only content left.
                grd.DataSource = null;

                DataGridViewTextBoxColumn textBoxColumn = new DataGridViewTextBoxColumn();
                textBoxColumn.Name = "NoHayDatos";
                textBoxColumn.HeaderText = Resources.Listados_NoHayDatos;
                // Fill stretches the single message column across the whole grid width.
                grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grd.Columns.Add(textBoxColumn);
            }

            /// <summary>
            /// Detaches the delegates of the grid's public events. It finds each event's private
            /// static key field by name through reflection, then removes that key's entry from the
            /// control's internal EventHandlerList.
            /// </summary>
            public void LimpiarEventosGrilla(DataGridView grd)
            {
                // this gets all the public events of the control
                EventInfo[] events = grd.GetType().GetEvents();

                // For an event named RowPrePaint, the first lookup tries the field
                // EVENT_DATAGRIDVIEWROWPREPAINT: a fixed prefix plus the upper-cased event name.
                foreach (EventInfo info in events)
                {
                    // gets the private backing field 
                    FieldInfo fieldInfo = grd.GetType().GetField("EVENT_DATAGRIDVIEW" + info.Name.ToUpper(),
                                                                BindingFlags.NonPublic | BindingFlags.Static);
                    
                    // Mono names the same keys <event>Event (RowPrePaintEvent).
                    fieldInfo = fieldInfo ?? grd.GetType().GetField(info.Name + "Event", BindingFlags.NonPublic | BindingFlags.Static);
                    // If the key field is not found under either name, that event's handlers are
                    // left attached.
                    if (fieldInfo != null)
                    { 
                        // The key field is static, so the value is the same key object for every
                        // grid instance.
                        object value = fieldInfo.GetValue(grd);
                        if (value != null)
                        {
                            // get the object that contains the delegates
                            PropertyInfo propInfo = grd.GetType().GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
                            // Events is the non-public list of delegates stored by key. Removing
                            // the list's current delegate for a key removes all the handlers
                            // combined in it, whoever added them.
                            EventHandlerList list = (EventHandlerList) propInfo.GetValue(grd, null);
                            // remove the delegate
                            list.RemoveHandler(value, list[value]);
                        }
                    }
                }
            }

            /// <summary>
            /// Returns the detail lines of one sale, joined to product name and category.
            /// </summary>
            public DataTable GetVentasDetalle(int idVenta)
            {
                // The LEFT JOINs keep a detail line whose product or category row is missing, with
                // nulls in those columns. Jet/Access SQL needs the nested parentheses when one
                // query has more than one join.
                string sql =
                    "SELECT [VentasDetalle.IDVenta], [VentasDetalle.IDProducto], [Productos.Nombre], [ProductosCategorias.ID], [ProductosCategorias.Nombre], " +
                    " [VentasDetalle.Precio], [VentasDetalle.Cantidad], [VentasDetalle.Unidad], [VentasDetalle.Impuesto], [VentasDetalle.DescuentoRecargo], [VentasDetalle.SubTotal] " +
                    " FROM ((VentasDetalle LEFT JOIN Productos ON VentasDetalle.IDProducto = Productos.ID) LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) " +
                    " WHERE VentasDetalle.IDVenta = " + idVenta.ToString();
                // The sale id is an int, so the number appears as plain digits in the WHERE
                // clause.
                return LogicaGlobal.Lg.rc.ExecuteDataTable(sql);
            }

            /// <summary>
            /// Counts a client's other supply rows that have not been supplied yet and whose
            /// planned date is on or before the given date. Example: client 7 has unsupplied rows
            /// dated 1 and 10 March; asking for row 30 dated 15 March returns 2.
            /// </summary>
            public int GetVencimientosAnteriores(int idCliente, DateTime fechaTentativa, int idSuministro)
            {
                // The Suministro.ID <> idSuministro condition leaves out the row being checked, so
                // its own pending state does not count.
                string sql = "SELECT COUNT(ID) FROM Suministro WHERE Suministro.IDCliente = " + idCliente + " AND Suministro.ID <> " + idSuministro + " AND Suministro.FechaSuministro IS NULL AND Suministro.FechaTentativa <= " + LogicaGlobal.Lg.rc.GetSQLString(fechaTentativa, false);
                object valor = LogicaGlobal.Lg.rc.ExecuteScalar(sql);
                // A null or empty scalar comes out as 0 rather than an exception.
                if (valor == null || valor.ToString() == "")
                {
                    return 0;
                }
                else
                {
                    return Int32.Parse(valor.ToString());
                }
            }

            /// <summary>
            /// Looks up a supply row by id and passes its client and planned date to the overload
            /// above. An unknown id gives 0.
            /// </summary>
            public int GetVencimientosAnteriores(int idSuministro)
            {
                string sql = "SELECT * FROM Suministro WHERE ID = " + idSuministro;
                DataTable dt = LogicaGlobal.Lg.rc.ExecuteDataTable(sql);
                // With no matching row there is nothing to compare against, so the count is 0
                // without a second query.
                if (dt.Rows.Count == 0)
                {
                    return 0;
                }
                else
                {
                    // Both values go through ToString and parse in the current culture. A null
                    // FechaTentativa becomes an empty string, and DateTime.Parse throws on it.
                    return GetVencimientosAnteriores(Int32.Parse(dt.Rows[0]["IDCliente"].ToString()), DateTime.Parse(dt.Rows[0]["FechaTentativa"].ToString()), idSuministro);
                }
            }

            /// <summary>
            /// Counts supplied rows whose planned date and actual supply date both fall within
            /// desde..hasta, only for clients whose ClientesComunicacion.PlanificadasTarea is true.
            /// </summary>
            public int GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias_CountSuministradas(DateTime desde, DateTime hasta)
            {
                string sql = "";  
                // DATEVALUE drops the time part, so hasta covers its whole day. Access stores true
                // as -1, so the last condition keeps only rows where the flag is set. A row
                // planned on 5 May and supplied on 8 May is not counted for 1–7 May.
                sql =
                     "SELECT COUNT(Suministro.ID) " +
                     " FROM ((Suministro " +
                     " LEFT JOIN Clientes ON Clientes.ID = Suministro.IDCliente) " +
                     " LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) " +
                     " WHERE Suministro.FechaSuministro IS NOT NULL " +
                     " AND DATEVALUE(Suministro.FechaTentativa) BETWEEN " + LogicaGlobal.Lg.rc.GetSQLString(desde, true) + " AND " + LogicaGlobal.Lg.rc.GetSQLString(hasta, true) +
                     " AND DATEVALUE(Suministro.FechaSuministro) BETWEEN " + LogicaGlobal.Lg.rc.GetSQLString(desde, true) + " AND " + LogicaGlobal.Lg.rc.GetSQLString(hasta, true) +
                     " AND ClientesComunicacion.PlanificadasTarea = -1";
                // COUNT always returns one row, so the scalar can be parsed straight away.
                return Int32.Parse(LogicaGlobal.Lg.rc.ExecuteScalar(sql).ToString());
            }


            /// <summary>
            /// Adds the Agenda entries marked done within the date range to the home-supply count
            /// above. For example, 4 done agenda entries plus 3 supplies give 7.
            /// </summary>
            public int GetTareasAgendaSuministro_CountRealizadas(DateTime desde, DateTime hasta)
            {
                string sql = "";
                sql =
                        "SELECT COUNT(Agenda.ID) FROM Agenda " +
                        " WHERE Agenda.Realizado = -1 " +
                        " AND DATEVALUE(Agenda.FechaHora) BETWEEN " + LogicaGlobal.Lg.rc.GetSQLString(desde, true) + " AND " + LogicaGlobal.Lg.rc.GetSQLString(hasta, true);
                // The second term runs its own query with the same desde and hasta, so both parts
                // cover the same days.
                return Int32.Parse(LogicaGlobal.Lg.rc.ExecuteScalar(sql).ToString()) + GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias_CountSuministradas(desde, hasta);
            }

            /// <summary>
            /// Same rule as the home-only count, without the ClientesComunicacion filter. The LEFT
            /// JOIN to Clientes removes no rows, so every supplied row in range counts.
            /// </summary>
            public int GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_CountSuministradas(DateTime desde, DateTime hasta)
            {
                string sql = "";
                // Both dates must fall within the range: a row planned inside it but supplied
                // after hasta is not counted.
                sql =
                     "SELECT COUNT(Suministro.ID) " +
                     " FROM (Suministro LEFT JOIN Clientes ON Suministro.IDCliente = Clientes.ID) " +
                     " WHERE Suministro.FechaSuministro IS NOT NULL " +
                     " AND DATEVALUE(Suministro.FechaTentativa) BETWEEN " + LogicaGlobal.Lg.rc.GetSQLString(desde, true) + " AND " + LogicaGlobal.Lg.rc.GetSQLString(hasta, true) +
                     " AND DATEVALUE(Suministro.FechaSuministro) BETWEEN " + LogicaGlobal.Lg.rc.GetSQLString(desde, true) + " AND " + LogicaGlobal.Lg.rc.GetSQLString(hasta, true) + " ";
                return Int32.Parse(LogicaGlobal.Lg.rc.ExecuteScalar(sql).ToString());
            }


            /// <summary>
            /// Counts thank-you tasks for new clients by creation date within the range, whether
            /// they have been executed or not.
            /// </summary>
            public int GetNuevosClientes_Recordatorios_CountPorEnviar(DateTime desde, DateTime hasta)
            {
                string sql = "";
                // The enum value is cast to int and written into the SQL as a number, so it must
                // match the stored value of TiposTareasDoctorVet.
                sql =
                    "SELECT COUNT(TareasDoctorVet.ID) FROM TareasDoctorVet " +
                    " WHERE TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.AgradecimientoNuevosClientes +
                    " AND DATEVALUE(TareasDoctorVet.FechaHoraCreacion) BETWEEN " + LogicaGlobal.Lg.rc.GetSQLString(desde, true) + " AND " + LogicaGlobal.Lg.rc.GetSQLString(hasta, true);
                return Int32.Parse(LogicaGlobal.Lg.rc.ExecuteScalar(sql).ToString());
            }

            /// <summary>
            /// Counts reminder tasks of the kind that goes with the chosen listing and that were
            /// executed within the date range. A task counts as sent when FechaHoraEjecucion is
            /// set.
            /// </summary>
            public int GetRecordatorios_CountEnviados(ListadosClass.TiposListados tipoListado, DateTime desde, DateTime hasta)
            {
                string sql = "";
                // Each case differs only in the task type it filters on. The execution-date
                // conditions are the same in all of them.
                switch (tipoListado)
                {
                    case ListadosClass.TiposListados.NuevosClientes:
                        sql =
                            "SELECT COUNT(TareasDoctorVet.ID) FROM TareasDoctorVet " +
                            " WHERE TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.AgradecimientoNuevosClientes +
                            " AND TareasDoctorVet.FechaHoraEjecucion IS NOT NULL " +
                            " AND DATEVALUE(TareasDoctorVet.FechaHoraEjecucion) BETWEEN " + LogicaGlobal.Lg.rc.GetSQLString(desde, true) + " AND " + LogicaGlobal.Lg.rc.GetSQLString(hasta, true);
                        break;
                    case ListadosClass.TiposListados.DeudoresXTiempo_Recordatorios:
                        sql =
                            "SELECT COUNT(TareasDoctorVet.ID) FROM TareasDoctorVet " +
                            " WHERE TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.AvisoDeuda +
                            " AND TareasDoctorVet.FechaHoraEjecucion IS NOT NULL " +
                            " AND DATEVALUE(TareasDoctorVet.FechaHoraEjecucion) BETWEEN " + LogicaGlobal.Lg.rc.GetSQLString(desde, true) + " AND " + LogicaGlobal.Lg.rc.GetSQLString(hasta, true);
                        break;
                    case ListadosClass.TiposListados.ExFrecuentes_Recordatorios:
                        sql =
                            "SELECT COUNT(TareasDoctorVet.ID) FROM TareasDoctorVet " +
                            " WHERE TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.AvisoExFrecuente +
                            " AND TareasDoctorVet.FechaHoraEjecucion IS NOT NULL " +
                            " AND DATEVALUE(TareasDoctorVet.FechaHoraEjecucion) BETWEEN " + LogicaGlobal.Lg.rc.GetSQLString(desde, true) + " AND " + LogicaGlobal.Lg.rc.GetSQLString(hasta, true);
                        break;
                    case ListadosClass.TiposListados.CumpleañosDia_Recordatorios:
                        // The birthday count covers every birthday task kind together: client,
                        // supplier, user and pet, plain and featured.
                        sql =
                           "SELECT COUNT(TareasDoctorVet.ID) FROM TareasDoctorVet " +
                           " WHERE (TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_Cliente +
                           " OR TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_Proveedor +
                           " OR TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_Mascota +
                           " OR TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_MascotaDestacada +
                           " OR TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_ClienteDestacado +
                           " OR TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.Recordatorio_Cumpleaños_Usuario +
                           " ) AND TareasDoctorVet.FechaHoraEjecucion IS NOT NULL " +
                            " AND DATEVALUE(TareasDoctorVet.FechaHoraEjecucion) BETWEEN " + LogicaGlobal.Lg.rc.GetSQLString(desde, true) + " AND " + LogicaGlobal.Lg.rc.GetSQLString(hasta, true);
                        // The OR chain is wrapped in parentheses so the execution-date conditions
                        // apply to every birthday type, not only to the last one.
                        break;
                    case ListadosClass.TiposListados.SuministroPlanificadoNoSuministrado_Recordatorios:
                        sql =
                           "SELECT COUNT(TareasDoctorVet.ID) FROM TareasDoctorVet " +
                           " WHERE TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.Recordatorio_Categorias_Producto +
                           " AND TareasDoctorVet.FechaHoraEjecucion IS NOT NULL " +
                            " AND DATEVALUE(TareasDoctorVet.FechaHoraEjecucion) BETWEEN " + LogicaGlobal.Lg.rc.GetSQLString(desde, true) + " AND " + LogicaGlobal.Lg.rc.GetSQLString(hasta, true);
                        break;
                }
                // COUNT returns a single value, which is parsed as the number of reminders sent.
                return Int32.Parse(LogicaGlobal.Lg.rc.ExecuteScalar(sql).ToString());
            }

            /// <summary>
            /// Lists everyone whose birthday is today. Each subject kind is labeled in the Tipo
            /// column, and clients and pets are then marked as featured or not.
            /// </summary>
            public Datos_Cumpleaños GetCumpleaños(DateTime dateTime)
            {
                string sql = "";
                // The SQL depends on the application type: the SelvoLix branch adds pets and reads
                // client birth dates from ClientesAmpliado, while the other branch reads them from
                // Clientes.
                if (LogicaGlobal.Lg.rc.ConnectionProvider == Once.Data.ConnectionProvider.OLEDB && LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                {
                    // Matching on MONTH and DAY against DATE() ignores the year, so a birth date
                    // of 14 June 1990 matches on every 14 June. Deceased pets (Deceso not 0) are
                    // left out. UNION needs the same column count in every part, so parts without
                    // a pet or client fill AuxMascota and AuxCliente with ''.
                    sql =
                        "SELECT ('Mascota') AS Tipo, (Mascotas.ID) AS Sujeto_ID, (Mascotas.Nombre & ' / ' & Clientes.Nombre) AS Sujeto_Nombre, DATEVALUE(Mascotas.Nacimiento) AS Sujeto_FechaNacimiento, " +
                        " (Clientes.Emails) AS Sujeto_Emails, (Clientes.Telefonos) AS Sujeto_Telefonos, (Mascotas.Nombre) AS AuxMascota, (Clientes.Nombre) AS AuxCliente " +
                        "  FROM ((Mascotas LEFT JOIN Clientes ON Mascotas.IDCliente = Clientes.ID) LEFT JOIN ClientesComunicacion ON Clientes.ID = ClientesComunicacion.IDCliente) " +
                        " WHERE MONTH(Mascotas.Nacimiento) = MONTH(DATE()) AND DAY(Mascotas.Nacimiento) = DAY(DATE()) AND Mascotas.Deceso = 0 " +
                        " UNION " +
                        "SELECT ('Cliente') AS Tipo, (Clientes.ID) AS Sujeto_ID, (Clientes.Nombre) AS Sujeto_Nombre, DATEVALUE(ClientesAmpliado.FechaNacimiento) AS Sujeto_FechaNacimiento, " +
                        " (Clientes.Emails) AS Sujeto_Emails, (Clientes.Telefonos) AS Sujeto_Telefonos, ('') AS AuxMascota, (Clientes.Nombre) AS AuxCliente " +
                        " FROM (Clientes LEFT JOIN ClientesAmpliado ON Clientes.ID = ClientesAmpliado.IDCliente) " +
                        "  WHERE MONTH(ClientesAmpliado.FechaNacimiento) = MONTH(DATE()) AND DAY(ClientesAmpliado.FechaNacimiento) = DAY(DATE()) " +
                        " UNION " +
                        "SELECT ('Proveedor') AS Tipo, (Proveedores.ID) AS Sujeto_ID, Proveedores.Nombre AS Sujeto_Nombre, DATEVALUE(Proveedores.FechaNacimiento) AS Sujeto_FechaNacimiento, " +
                        " (Proveedores.Emails) AS Sujeto_Emails, (Proveedores.Telefonos) AS Sujeto_Telefonos, ('') AS AuxMascota, ('') AS AuxCliente " +
                        " FROM Proveedores " +
                        " WHERE MONTH(Proveedores.FechaNacimiento) = MONTH(DATE()) AND DAY(Proveedores.FechaNacimiento) = DAY(DATE()) " +
                        " UNION " +
                        "SELECT ('Usuario') AS Tipo, (Usuarios.ID) AS Sujeto_ID, (Usuarios.Nombre) AS Sujeto_Nombre, DATEVALUE(Usuarios.FechaNacimiento) AS Sujeto_FechaNacimiento, " +
                        " (Usuarios.Emails) AS Sujeto_Emails, (Usuarios.Telefonos) AS Sujeto_Telefonos, ('') AS AuxMascota, ('') AS AuxCliente " +
                        " FROM Usuarios " +
                        " WHERE MONTH(Usuarios.FechaNacimiento) = MONTH(DATE()) AND DAY(Usuarios.FechaNacimiento) = DAY(DATE()) " +
                        " ORDER BY Tipo, Sujeto_Nombre ";
                }
                else if (LogicaGlobal.Lg.rc.ConnectionProvider == Once.Data.ConnectionProvider.OLEDB && LogicaGlobal.Lg.tipoAplicacion != TipoAplicacion.SelvoLix)
                {
                    // Same birthday matching without pets. Each part has seven columns, with
                    // AuxCliente as the last.
                    sql =
                        "SELECT ('Cliente') AS Tipo, (Clientes.ID) AS Sujeto_ID, (Clientes.Nombre) AS Sujeto_Nombre, (Clientes.FechaNacimiento) AS Sujeto_FechaNacimiento, " +
                        " (Clientes.Emails) AS Sujeto_Emails, (Clientes.Telefonos) AS Sujeto_Telefonos, (Clientes.Nombre) AS AuxCliente " +
                        " FROM Clientes " +
                        " WHERE MONTH(Clientes.FechaNacimiento) = MONTH(DATE()) AND DAY(Clientes.FechaNacimiento) = DAY(DATE()) " +
                        " UNION " +
                        "SELECT ('Proveedor') AS Tipo, (Proveedores.ID) AS Sujeto_ID, Proveedores.Nombre AS Sujeto_Nombre, (Proveedores.FechaNacimiento) AS Sujeto_FechaNacimiento, " +
                        " (Proveedores.Emails) AS Sujeto_Emails, (Proveedores.Telefonos) AS Sujeto_Telefonos, ('') AS AuxCliente " +
                        " FROM Proveedores " +
                        " WHERE MONTH(Proveedores.FechaNacimiento) = MONTH(DATE()) AND DAY(Proveedores.FechaNacimiento) = DAY(DATE()) " +
                        " UNION " +
                        "SELECT ('Usuario') AS Tipo, (Usuarios.ID) AS Sujeto_ID, (Usuarios.Nombre) AS Sujeto_Nombre, (Usuarios.FechaNacimiento) AS Sujeto_FechaNacimiento, " +
                        " (Usuarios.Emails) AS Sujeto_Emails, (Usuarios.Telefonos) AS Sujeto_Telefonos, ('') AS AuxCliente " +
                        " FROM Usuarios " +
                        " WHERE MONTH(Usuarios.FechaNacimiento) = MONTH(DATE()) AND DAY(Usuarios.FechaNacimiento) = DAY(DATE()) " +
                        " ORDER BY Tipo, Sujeto_Nombre ";
                }

                // total is the number of rows the query returned, counting one row per subject
                // after UNION has removed duplicate rows.
                Datos_Cumpleaños listadoDatos = new Datos_Cumpleaños();
                listadoDatos.tabla = LogicaGlobal.Lg.rc.ExecuteDataTable(sql);
                listadoDatos.total = listadoDatos.tabla.Rows.Count;

                // A DataColumn built with only a name holds strings, so the flag is stored as the
                // text "True" or "False".
                DataColumn dc = new DataColumn("EsDestacado");
                listadoDatos.tabla.Columns.Add(dc);

                // Only Mascota and Cliente rows get a value. Proveedor and Usuario rows keep a
                // null EsDestacado.
                foreach (DataRow dr in listadoDatos.tabla.Rows)
                {
                    if (dr["Tipo"].ToString() == "Mascota")
                    {
                        // For a pet, the featured check uses the owning client, found from the pet
                        // id. The (int) cast needs Sujeto_ID to come back as a boxed Int32.
                        if (LogicaGlobal.Lg.Finanzas.EsClienteDestacado(LogicaGlobal.Lg.Propietarios.GetClienteByIDMascota_DoctorVet((int)dr["Sujeto_ID"]).Id))
                            dr["EsDestacado"] = bool.TrueString;
                        else
                            dr["EsDestacado"] = bool.FalseString;
                    }
                    else if (dr["Tipo"].ToString() == "Cliente")
                    {
                        // For a client row, Sujeto_ID is already the client id and goes straight
                        // to the featured check.
                        if (LogicaGlobal.Lg.Finanzas.EsClienteDestacado((int)dr["Sujeto_ID"]))
                            dr["EsDestacado"] = bool.TrueString;
                        else
                            dr["EsDestacado"] = bool.FalseString;
                    }
                }
                // The returned table has the query columns plus EsDestacado, and total is the row
                // count taken before the loop.
                return listadoDatos;
            }

        }
    }
}
