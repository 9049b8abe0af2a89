/*
 * Builds the day's agenda views in Windows Forms grids, keeps a list of tasks not yet done for
 * alarms, and decides where the database and its resource folders live. AgendaClass reads the
 * day's task rows through one of two listing queries, chosen by application type, and turns each
 * row into a TurnosTareasAgenda with GetItem. It then either drops each task into a 32-row,
 * three-block quarter-hour timetable, or binds the rows to a read-only list whose image and text
 * cells are built in a CellFormatting handler. InicializarVectorAlarmas fills vectorAlarmas and
 * subscribes so that later data events reload it. InicioClass takes the data folder from
 * server.info when that file exists and builds the connection string from it. SetServidor moves
 * the database, rec and rpt into a public shared folder and only then writes server.info, so later
 * calls resolve to the shared path.
 */
using System;
using System.Collections.Generic;
using Once.Data;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using Once;

namespace Once.LogicaGlobal
{
    //
    // Agenda en forma del Object Class
    //
    public partial class LogicaGlobal
    {
        /// <summary>
        /// Groups the agenda grid builders, the task state updates and vectorAlarmas; the
        /// CellFormatting handler and the data-event handler are methods of the instance, so they
        /// work on that instance's state.
        /// </summary>
        public class AgendaClass
        {
            /// <summary>
            /// GetItem and the formatting handler turn the Tipo column into this enum with
            /// Enum.Parse, so the column must hold Agenda, Suministro or their numbers 0 and 1; any
            /// other number parses without error to an unnamed value.
            /// </summary>
            public enum TipoTareaAgendaSuministro
            {
                Agenda = 0,
                Suministro
            }

            /// <summary>
            /// Rebuilds grd as a fixed timetable of 32 rows in three time/product column pairs
            /// covering 08:00–15:45, 16:00–23:45 and 00:00–07:45 in 15-minute steps, then places
            /// every task of fecha in its slot through IngresarTareaEnGrillaAgenda. Rows and
            /// columns are cleared first, so the method can be called again for another date on the
            /// same grid.
            /// </summary>
            public void CargarGrillaAgenda(DataGridView grd, DateTime fecha)
            {
                // Paired with ResumeLayout at the end; if a parse in GetItem throws in between,
                // layout stays suspended.
                grd.SuspendLayout();

                // The binding is dropped before Rows.Clear, because a bound grid does not allow
                // its rows to be cleared in code.
                grd.DataSource = null;
                grd.Rows.Clear();
                grd.Columns.Clear();

                // Auto sizing is turned off so that the widths and row height computed below are
                // not recalculated by the grid.
                grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                grd.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
                grd.AllowUserToResizeColumns = false;
                grd.AllowUserToResizeRows = false;

                // One product table serves as DataSource for all three combo columns;
                // CeldaProducto reads it back through OwningColumn to map an ID to its Nombre, so
                // the table must have ID and Nombre columns.
                DataTable dtProductoAgenda = Lg.rc.ExecuteDataTable("SELECT * FROM Productos ORDER BY Nombre");

                // Columns are added as text/combo pairs, so indices 0, 2 and 4 hold times and 1, 3
                // and 5 hold products; the widths below and the column chosen in
                // IngresarTareaEnGrillaAgenda depend on that order.
                DataGridViewTextBoxColumn column1Txt = new DataGridViewTextBoxColumn();
                grd.Columns.Add(column1Txt);
                // DisplayStyle Nothing draws the cell as plain text with no drop-down button until
                // the cell is edited.
                DataGridViewComboBoxColumn column1CBox = new DataGridViewComboBoxColumn() { CellTemplate = new CeldaProducto() };
                column1CBox.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                column1CBox.DataSource = dtProductoAgenda;
                column1CBox.DisplayMember = "Nombre";
                column1CBox.ValueMember = "ID";
                grd.Columns.Add(column1CBox);

                DataGridViewTextBoxColumn column2Txt = new DataGridViewTextBoxColumn();
                grd.Columns.Add(column2Txt);
                DataGridViewComboBoxColumn column2CBox = new DataGridViewComboBoxColumn() { CellTemplate = new CeldaProducto() };
                column2CBox.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                column2CBox.DataSource = dtProductoAgenda;
                column2CBox.DisplayMember = "Nombre";
                column2CBox.ValueMember = "ID";
                grd.Columns.Add(column2CBox);

                DataGridViewTextBoxColumn column3Txt = new DataGridViewTextBoxColumn();
                grd.Columns.Add(column3Txt);
                DataGridViewComboBoxColumn column3CBox = new DataGridViewComboBoxColumn() { CellTemplate = new CeldaProducto() };
                column3CBox.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
                column3CBox.DataSource = dtProductoAgenda;
                column3CBox.DisplayMember = "Nombre";
                column3CBox.ValueMember = "ID";
                grd.Columns.Add(column3CBox);

                grd.ReadOnly = false;
                // With EditOnEnter the combo editing control opens as soon as a cell is entered,
                // which runs CeldaProducto.InitializeEditingControl.
                grd.EditMode = DataGridViewEditMode.EditOnEnter;
                grd.ColumnHeadersVisible = false;
                grd.RowHeadersVisible = false;

                Int32 anchoHora = 60;
                // Integer arithmetic: with a grid 800 px wide, (800 - 180) / 3 - 1 = 206 - 1 =
                // 205, so the six columns take 3 × 60 + 3 × 205 = 795 px.
                Int32 anchoTarea = (grd.Width - 3 * anchoHora) / 3 - 1;
                grd.Columns[0].Width = anchoHora;
                grd.Columns[2].Width = anchoHora;
                grd.Columns[4].Width = anchoHora;
                grd.Columns[1].Width = anchoTarea;
                grd.Columns[3].Width = anchoTarea;
                grd.Columns[5].Width = anchoTarea;

                // The height is split over the 32 rows the loop below creates; for example, a grid
                // 640 px high gives rows of 20 px.
                grd.RowTemplate.Height = grd.Height / 32;

                // Only the time of day matters here; auxFecha2 (16:00) ends the loop for the first
                // block, and the other blocks are derived by adding 8 and 16 hours.
                DateTime auxFecha1 = DateTime.Parse("8:00:00 AM");
                DateTime auxFecha2 = DateTime.Parse("4:00:00 PM");

                // The first row reads 08:00, 16:00 and 00:00; AddHours(16) crosses midnight, but
                // ToShortTimeString keeps only the time, formatted in the current culture.
                Object[] fila = { auxFecha1.ToShortTimeString(), null, auxFecha1.AddHours(8).ToShortTimeString(), null, auxFecha1.AddHours(16).ToShortTimeString(), null };
                grd.Rows.Add(fila);

                // The 08:00 row is already added; without this step the loop would add 08:00
                // again, giving 33 rows and putting every task computed by
                // IngresarTareaEnGrillaAgenda one row too high.
                auxFecha1 = auxFecha1.AddMinutes(15);  // dejar esta linea
                // Runs from 08:15 to 15:45, which is 31 rows; with the first row that makes 32,
                // matching the largest row index of 31 (7 × 4 + 3) that
                // IngresarTareaEnGrillaAgenda can produce.
                for (; auxFecha1 < auxFecha2; auxFecha1 = auxFecha1.AddMinutes(15))
                {
                    fila = new Object[] {auxFecha1.ToShortTimeString(),
                                        null,
                                        auxFecha1.AddHours(8).ToShortTimeString(),
                                        null,
                                        auxFecha1.AddHours(16).ToShortTimeString(),
                                        null};
                    grd.Rows.Add(fila);
                }

                DataTable dtTareasAgendaSuministro;
                // The same choice of query appears in the three loaders; either result must
                // provide the columns that GetItem reads.
                if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                {
                    // Passing fecha as both bounds limits the listing to that single day.
                    dtTareasAgendaSuministro = LogicaGlobal.Lg.Listados.GetTareasAgendaSuministro_DoctorVet(fecha, fecha).tabla;
                }
                else
                {
                    dtTareasAgendaSuministro = LogicaGlobal.Lg.Listados.GetTareasAgendaSuministro(fecha, fecha).tabla;
                }

                // If two tasks fall in the same quarter hour, the later row overwrites the earlier
                // one's value, Tag and color.
                foreach (DataRow tareasAgendaSuministroRow in dtTareasAgendaSuministro.Rows)
                {
                    TurnosTareasAgenda item = GetItem(tareasAgendaSuministroRow);
                    // AliceBlue marks filled slots; empty slots keep the default cell color.
                    IngresarTareaEnGrillaAgenda(item, grd, Color.AliceBlue);
                }

                grd.ResumeLayout();
            }

            /// <summary>
            /// Binds the day's tasks to a read-only list. Every generated data column is hidden
            /// except FechaTentativa. Two image columns are inserted and two text columns appended,
            /// and grillaTurnosTareas_CellFormatting computes their contents on each paint from the
            /// hidden columns, looked up by name. Returns true when the day has at least one task.
            /// </summary>
            public Boolean CargarGrillaTurnosTareas(DataGridView grd, DateTime fecha)
            {
                grd.SuspendLayout();

                grd.DataSource = null;
                grd.Rows.Clear();
                grd.Columns.Clear();

                // A fixed height leaves room for the two- and three-line texts that the formatting
                // handler builds with wrapping turned on.
                grd.RowTemplate.Height = 37;
                // Hides error icons in the cells, so those glyphs are not drawn in the list.
                grd.ShowCellErrors = false;

                DataTable dtTableToShow;
                if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                {
                    dtTableToShow = LogicaGlobal.Lg.Listados.GetTareasAgendaSuministro_DoctorVet(fecha, fecha).tabla;
                }
                else
                {
                    dtTableToShow = LogicaGlobal.Lg.Listados.GetTareasAgendaSuministro(fecha, fecha).tabla;
                }
                // Mono binds again when the grid's window is made, showing every column: it is made before binding.
                if (!grd.IsHandleCreated)
                    grd.Handle.ToString();
                // Binding generates one column per DataTable column; the hidden ones stay
                // reachable by name for the formatting handler.
                grd.DataSource = dtTableToShow;

                // With AllowUserToAddRows off there is no empty new-row line, so Rows.Count below
                // counts only tasks.
                grd.AllowUserToAddRows = false;
                grd.AllowUserToDeleteRows = false;
                grd.ReadOnly = true;
                grd.RowHeadersVisible = false;
                grd.ColumnHeadersVisible = false;
                grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                // A new 7-point font object is created on every call.
                grd.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F);

                // This must run before the custom columns are added, or they would be hidden as
                // well.
                foreach (var col in grd.Columns)
                {
                    ((DataGridViewColumn)(col)).Visible = false;
                }

                grd.Columns["FechaTentativa"].Visible = true;

                DataGridViewImageColumn imgDibujoCol = new DataGridViewImageColumn();
                imgDibujoCol.Name = "DibujoImagen";
                // A null NullValue makes an image cell draw nothing, instead of the missing-image
                // glyph, when the handler sets no value.
                imgDibujoCol.DefaultCellStyle.NullValue = null;
                // Indices 2 and 4 count the hidden bound columns too, so where the images appear
                // relative to FechaTentativa depends on that column's position in the query
                // result.
                grd.Columns.Insert(2, imgDibujoCol);

                DataGridViewImageColumn imgEstadoCol = new DataGridViewImageColumn();
                imgEstadoCol.Name = "EstadoImagen";
                imgEstadoCol.DefaultCellStyle.NullValue = null;
                grd.Columns.Insert(4, imgEstadoCol);

                // Servicio and Detalles are unbound; their text comes only from the formatting
                // handler.
                DataGridViewTextBoxColumn servicioCol = new DataGridViewTextBoxColumn();
                servicioCol.Name = "Servicio";
                grd.Columns.Add(servicioCol);

                DataGridViewTextBoxColumn detallesCol = new DataGridViewTextBoxColumn();
                detallesCol.Name = "Detalles";
                grd.Columns.Add(detallesCol);

                grd.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                grd.DefaultCellStyle.WrapMode = DataGridViewTriState.True;

                // FechaTentativa is shown as a time only, using the current culture's short time
                // pattern.
                grd.Columns["FechaTentativa"].DefaultCellStyle.Format = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortTimePattern;

                // Multiplying before dividing keeps precision: at 500 px each image and time
                // column gets 70 px and each text column gets 500 × 56 / 100 / 2 = 140, for 490 in
                // total. As set here, a grid narrower than 365 px gives DibujoImagen 50 px or
                // less, which makes the handler use the small icon.
                grd.Columns["DibujoImagen"].Width = grd.Width * 14 / 100;
                grd.Columns["EstadoImagen"].Width = grd.Width * 14 / 100;
                grd.Columns["FechaTentativa"].Width = grd.Width * 14 / 100;
                grd.Columns["Servicio"].Width = grd.Width * 56 / 100 / 2;
                grd.Columns["Detalles"].Width = grd.Width * 56 / 100 / 2;

                // Removing the handler before adding it keeps repeated calls from stacking
                // handlers; this works because both delegates point at the same method of the same
                // AgendaClass instance.
                grd.CellFormatting -= new DataGridViewCellFormattingEventHandler(grillaTurnosTareas_CellFormatting);
                grd.CellFormatting += new DataGridViewCellFormattingEventHandler(grillaTurnosTareas_CellFormatting);

                grd.ResumeLayout();

                if (grd.Rows.Count > 0)
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Reloads the list and then passes the selected row and the first visible row to
            /// Lib.DataGridViews.SelectRow; the other overload's true/false result is dropped.
            /// </summary>
            public void CargarGrillaTurnosTareas(DataGridView grd, DateTime fecha, Int32 mantenerFilaSeleccionada, Int32 primerFilaVisible)
            {
                CargarGrillaTurnosTareas(grd, fecha);
                Lib.DataGridViews.SelectRow(grd, mantenerFilaSeleccionada, primerFilaVisible);
            }

            /// <summary>
            /// Marks a task done or not done. Agenda rows store a Realizado flag; Suministro rows
            /// count as done when FechaSuministro holds a date, set to auxFecha, and as not done
            /// when it is NULL. For Agenda, auxFecha is not used.
            /// </summary>
            public void SetTareaRealizada(string ID, Boolean estado, DateTime auxFecha, TipoTareaAgendaSuministro tipo)
            {
                Int64 idTarea;
                // An ID that is not an integer ends the method silently; only the parsed number is
                // written into the SQL text.
                if (!Int64.TryParse(ID, out idTarea))
                    return;
                if (tipo == TipoTareaAgendaSuministro.Agenda)
                    LogicaGlobal.Lg.rc.ExecuteNonQuery("UPDATE Agenda SET Agenda.Realizado = " + LogicaGlobal.Lg.rc.GetSQLString(estado) + " WHERE ID = " + idTarea.ToString());
                else if (tipo == TipoTareaAgendaSuministro.Suministro)
                {
                    if (estado)
                        LogicaGlobal.Lg.rc.ExecuteNonQuery("UPDATE Suministro SET FechaSuministro = " + LogicaGlobal.Lg.rc.GetSQLString(auxFecha, false) + " WHERE Suministro.ID = " + idTarea.ToString());
                    else
                        LogicaGlobal.Lg.rc.ExecuteNonQuery("UPDATE Suministro SET FechaSuministro = NULL WHERE Suministro.ID = " + idTarea.ToString());
                }
            }
            //
            //  Elimina un turno de Agenda teniendo como parámetro el ID del turno
            //
            public void DeleteAgenda(string ID)
            {
                Int64 idAgenda;
                // Same guard as SetTareaRealizada: a non-numeric ID deletes nothing and raises no
                // error.
                if (!Int64.TryParse(ID, out idAgenda))
                    return;
                LogicaGlobal.Lg.rc.ExecuteNonQuery("DELETE FROM Agenda WHERE Agenda.ID = " + idAgenda.ToString());
            }

            /// <summary>
            /// Treats FechaHora as the key of a slot. If no Agenda row has exactly that date and
            /// time, one is inserted. Otherwise the update is limited to rows matching the first
            /// found row's IDServicio and IDUsuario, so if two rows share that time with different
            /// values, only the first one's match changes. idProducto is stored in the IDServicio
            /// column.
            /// </summary>
            public void InsertOUpdateTurnoTarea(Int32 idProducto, String iDUsuario, DateTime fechaHora)
            {
                Int64 idUsuario;
                // A user ID that is not an integer ends the method without writing anything.
                if (!Int64.TryParse(iDUsuario, out idUsuario))
                    return;
                DataTable dt = LogicaGlobal.Lg.rc.ExecuteDataTable("SELECT * FROM Agenda WHERE FechaHora = " + LogicaGlobal.Lg.rc.GetSQLString(fechaHora, false));
                if (dt.Rows.Count == 0)
                    LogicaGlobal.Lg.rc.ExecuteNonQuery("INSERT INTO Agenda (IDServicio, IDUsuario, FechaHora) VALUES (" + idProducto.ToString() + ", " + idUsuario.ToString() + ", " + LogicaGlobal.Lg.rc.GetSQLString(fechaHora, false) + ")");
                else
                    LogicaGlobal.Lg.rc.ExecuteNonQuery("UPDATE Agenda SET IDServicio = " + idProducto.ToString() + ", IDUsuario = " + idUsuario.ToString() + " WHERE FechaHora = " + LogicaGlobal.Lg.rc.GetSQLString(fechaHora, false) + " AND IDServicio = " + dt.Rows[0]["IDServicio"].ToString() + " AND IDUsuario = " + dt.Rows[0]["IDUsuario"].ToString());
            }

            public void GetHoraProductoSuministro(ref DateTime fecha)
            {
            }
            //
            // Agenda
            //
            public List<TurnosTareasAgenda> vectorAlarmas = new List<TurnosTareasAgenda>();

            /// <summary>
            /// Loads today's pending tasks and then reloads them on every DataRecieved event of the
            /// Agenda and Suministro entries; each call adds another pair of subscriptions, so
            /// calling it twice makes every event reload twice.
            /// </summary>
            public void InicializarVectorAlarmas()
            {
                CargarVectorAlarmas(DateTime.Now);

                Lg.rc.Tables["Agenda"].DataRecieved += new DataRecieved(AgendaClass_DataRecieved);
                Lg.rc.Tables["Suministro"].DataRecieved += new DataRecieved(AgendaClass_DataRecieved);
            }

            /// <summary>
            /// Clears the list and refills it with the day's tasks whose Realizada is false. Every
            /// reload creates new items, so any Aviso or Alarma flags that callers set on the old
            /// items start again at false.
            /// </summary>
            public void CargarVectorAlarmas(DateTime fecha)
            {
                vectorAlarmas.Clear();
                DataTable dtTareasAgendaSuministro;
                if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                {
                    dtTareasAgendaSuministro = LogicaGlobal.Lg.Listados.GetTareasAgendaSuministro_DoctorVet(fecha, fecha).tabla;
                }
                else
                {
                    dtTareasAgendaSuministro = LogicaGlobal.Lg.Listados.GetTareasAgendaSuministro(fecha, fecha).tabla;
                }

                foreach (DataRow tareasAgendaSuministroRow in dtTareasAgendaSuministro.Rows)
                {
                    TurnosTareasAgenda item = GetItem(tareasAgendaSuministroRow);
                    if (item.Realizada == false)
                        vectorAlarmas.Add(item);
                }
            }
            // TurnosTareasAgenda
            public class TurnosTareasAgenda
            {
                /// <summary>
                /// GetItem fills these fields; the four Emitido flags start false on every new
                /// item.
                /// </summary>
                DateTime fecha;
                string nombreServicioProducto;
                Int32 idProducto;
                /// <summary>
                /// GetItem never sets tipo, so Tipo stays empty; the parsed kind of task is held in
                /// tipoAgendaSuministro.
                /// </summary>
                string tipo = "";
                string descripcion;
                TipoTareaAgendaSuministro tipoAgendaSuministro;
                /// <summary>
                /// Kept as the raw row value, so it can be DBNull when the row has no alarm time.
                /// </summary>
                Object fechaHoraAlarma;
                Boolean realizada;
                Boolean avisoEmitido;
                Boolean alarmaEmitida;
                Boolean alarma15Emitida;
                Boolean alarma30Emitida;
                /// <summary>
                /// Set only for Agenda rows; for Suministro items it stays null.
                /// </summary>
                Object idAgenda;

                public DateTime Fecha
                {
                    get { return fecha; }
                    set { fecha = value; }
                }
                public string NombreServicioProducto
                {
                    get { return nombreServicioProducto; }
                    set { nombreServicioProducto = value; }
                }
                public Int32 IdProducto
                {
                    get { return idProducto; }
                    set { idProducto = value; }
                }
                public string Tipo
                {
                    get { return tipo; }
                    set { tipo = value; }
                }
                public string Descripcion
                {
                    get { return descripcion; }
                    set { descripcion = value; }
                }
                //
                //  Tareas de agenda && suministro
                //
                public TipoTareaAgendaSuministro TipoAgendaSuministro
                {
                    get { return tipoAgendaSuministro; }
                    set { tipoAgendaSuministro = value; }
                }
                public Object FechaHoraAlarma
                {
                    get { return fechaHoraAlarma; }
                    set { fechaHoraAlarma = value; }
                }
                public Boolean Realizada
                {
                    get { return realizada; }
                    set { realizada = value; }
                }
                public Boolean AvisoEmitido
                {
                    get { return avisoEmitido; }
                    set { avisoEmitido = value; }
                }
                public Boolean AlarmaEmitida
                {
                    get { return alarmaEmitida; }
                    set { alarmaEmitida = value; }
                }
                public Boolean Alarma15Emitida
                {
                    get { return alarma15Emitida; }
                    set { alarma15Emitida = value; }
                }
                public Boolean Alarma30Emitida
                {
                    get { return alarma30Emitida; }
                    set { alarma30Emitida = value; }
                }
                public Object IdAgenda
                {
                    get { return idAgenda; }
                    set { idAgenda = value; }
                }

                /// <summary>
                /// Lists and combos showing an item display the product or service name; this is
                /// null if the name was never set.
                /// </summary>
                public override string ToString()
                {
                    return this.nombreServicioProducto;
                }
            }
            // GetItem
            private TurnosTareasAgenda GetItem(DataRow tareasAgendaSuministroRow)
            {
                // Every field is read through ToString and then parsed: ProductoID must be integer
                // text, FechaTentativa a date in the current culture, and the matching
                // EstadoRealizado column "True" or "False". A DBNull becomes an empty string,
                // which makes these Parse calls throw.
                TurnosTareasAgenda item = new TurnosTareasAgenda();
                item.IdProducto = Int32.Parse(tareasAgendaSuministroRow["ProductoID"].ToString());
                item.Descripcion = tareasAgendaSuministroRow["Descripcion"].ToString();
                item.Fecha = DateTime.Parse(tareasAgendaSuministroRow["FechaTentativa"].ToString());
                item.NombreServicioProducto = tareasAgendaSuministroRow["Producto"].ToString();
                // A number such as "2" parses without error to an unnamed value; then neither
                // branch below runs, leaving Realizada false and IdAgenda null.
                item.TipoAgendaSuministro = (AgendaClass.TipoTareaAgendaSuministro)Enum.Parse(typeof(AgendaClass.TipoTareaAgendaSuministro), tareasAgendaSuministroRow["Tipo"].ToString());
                item.FechaHoraAlarma = tareasAgendaSuministroRow["FechaHoraAlarma"];

                if (item.TipoAgendaSuministro == AgendaClass.TipoTareaAgendaSuministro.Agenda)
                {
                    item.IdAgenda = tareasAgendaSuministroRow["ID"];
                    item.Realizada = Boolean.Parse(tareasAgendaSuministroRow["EstadoRealizadoAgenda"].ToString());
                }
                else
                    if (item.TipoAgendaSuministro == AgendaClass.TipoTareaAgendaSuministro.Suministro)
                    {
                        item.Realizada = Boolean.Parse(tareasAgendaSuministroRow["EstadoRealizadoSuministro"].ToString());
                    }

                return item;
            }

            /// <summary>
            /// Maps a task's time to a cell. The block comes from the hour divided by 8, and the
            /// row from the hour within the block plus whole quarter hours. For example, 17:40
            /// gives 17 / 8 = 2, so column 3, and row (17 % 8) × 4 + 40 / 15 = 4 + 2 = 6, the 17:30
            /// row. Minutes are rounded down to the quarter.
            /// </summary>
            private void IngresarTareaEnGrillaAgenda(TurnosTareasAgenda item, DataGridView grd, System.Drawing.Color colorProductoServicio)
            {
                Int32 rows, columns;
                DateTime fecha = item.Fecha;

                // 0 covers 00:00–07:59, 1 covers 08:00–15:59 and 2 covers 16:00–23:59; the final
                // else sends 0 to column 5, the block that the grid shows last.
                Int32 i = fecha.Hour / 8;
                if (i == 1)
                {
                    columns = 1;
                }
                else
                {
                    if (i == 2)
                    {
                        columns = 3;
                    }
                    else
                    {
                        columns = 5;
                    }
                }

                // Ranges from 0 to 7 × 4 + 3 = 31, so it always falls within the 32 rows built by
                // CargarGrillaAgenda.
                rows = (fecha.Hour % 8) * 4 + fecha.Minute / 15;
                // The cell stores the product ID; CeldaProducto.GetFormattedValue turns it into
                // the product name for display, and Tag keeps the whole item for later reads.
                grd[columns, rows].Value = item.IdProducto;

                grd[columns, rows].Tag = item;
                grd[columns, rows].Style.BackColor = colorProductoServicio;
            }

            /// <summary>
            /// Mono's combo cell shows the ID it holds, keeps the last choice when it opens on an empty slot and takes the
            /// chosen name for its value; .NET's looks each up in its list.
            /// </summary>
            private class CeldaProducto : DataGridViewComboBoxCell
            {
                /// <summary>
                /// Only an Int32 value is looked up: Select("ID = 7") on the column's DataTable
                /// finds the row, and its Nombre is shown. Null cells, values of other types and
                /// IDs not in the table fall back to the base formatting. The cast requires the
                /// column's DataSource to be a DataTable.
                /// </summary>
                protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter valueTypeConverter, System.ComponentModel.TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
                {
                    DataRow[] producto = value is Int32 ? ((DataTable)((DataGridViewComboBoxColumn)OwningColumn).DataSource).Select("ID = " + value) : new DataRow[0];
                    return producto.Length > 0 ? producto[0]["Nombre"] : base.GetFormattedValue(value, rowIndex, ref cellStyle, valueTypeConverter, formattedValueTypeConverter, context);
                }

                public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
                {
                    base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
                    // During editing the grid's EditingControl is the combo editing control, which
                    // derives from ComboBox, so the cast holds only while this cell is being
                    // edited.
                    ComboBox combo = (ComboBox)DataGridView.EditingControl;
                    // Twice: Mono's bound combo takes its first item on the first -1.
                    combo.SelectedIndex = combo.FindStringExact(initialFormattedValue as string);
                    combo.SelectedIndex = combo.FindStringExact(initialFormattedValue as string);
                }

                public override object ParseFormattedValue(object formattedValue, DataGridViewCellStyle cellStyle, System.ComponentModel.TypeConverter formattedValueTypeConverter, System.ComponentModel.TypeConverter valueTypeConverter)
                {
                    // The formatted text is ignored, and the combo's SelectedValue, the ID column
                    // through ValueMember, becomes the cell value. With no selection this is null.
                    // If the ID column is not Int32, GetFormattedValue will not map the stored
                    // value back to a name.
                    return ((ComboBox)DataGridView.EditingControl).SelectedValue;
                }
            }

            /// <summary>
            /// GetThumbnailImage requires an abort callback; returning false lets the thumbnail
            /// always be produced.
            /// </summary>
            private Boolean ThumbnailCallback()
            {
                return false;
            }

            /// <summary>
            /// Runs for every cell each time it is painted and chooses the work by column name. The
            /// hidden bound columns (RutaIcono, Tipo, EstadoRealizado..., Producto, Descripcion,
            /// Cliente, Telefonos and, for one application type, Mascota) must exist in the bound
            /// table, so images are loaded again on every repaint.
            /// </summary>
            private void grillaTurnosTareas_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
            {
                DataGridView currentGrid = (DataGridView)sender;
                if (currentGrid.Columns[e.ColumnIndex].Name == "DibujoImagen")
                {
                    string columnaRuta = "";
                    // The column is wider than 50 px only when the grid is at least 365 px wide,
                    // given the 14% share set in CargarGrillaTurnosTareas.
                    if (currentGrid.Columns["DibujoImagen"].Width > 50)
                    {
                        columnaRuta = "RutaIcono";
                    }
                    else
                    {
                        columnaRuta = "RutaIconoChico";
                    }

                    // A DBNull path becomes an empty string and leaves the cell blank, because
                    // NullValue is null.
                    String rutaImagen = currentGrid[columnaRuta, e.RowIndex].Value.ToString();
                    if (rutaImagen != "")
                    {
                        Bitmap img;
                        Boolean imgDeArchivo = false;
                        // For a path such as "Properties.Resources.icono", the text after the last
                        // dot, "icono", is used as the resource name.
                        if (rutaImagen.StartsWith("Properties."))
                        {
                            Int32 indexToGetResourceName = rutaImagen.LastIndexOf('.') + 1;
                            Int32 lenghtToGetResourceName = rutaImagen.Length - indexToGetResourceName;
                            rutaImagen = rutaImagen.Substring(indexToGetResourceName, lenghtToGetResourceName);
                            // If there is no resource by that name, GetObject returns null, img is
                            // null, and the cell is left blank.
                            Object obj = Once.LogicaGlobal.Properties.Resources.ResourceManager.GetObject(rutaImagen);
                            img = (Bitmap)obj;
                        }
                        else
                        {
                            // A file path is loaded from disk; Image.FromFile throws when the file
                            // does not exist.
                            img = (Bitmap)Image.FromFile(rutaImagen);
                            imgDeArchivo = true;
                        }
                        if (img != null)
                        {
                            // Each paint builds a new thumbnail one pixel smaller than the cell in
                            // each direction.
                            e.Value = img.GetThumbnailImage(currentGrid[e.ColumnIndex, e.RowIndex].Size.Width - 1, currentGrid[e.ColumnIndex, e.RowIndex].Size.Height - 1, ThumbnailCallback, IntPtr.Zero);
                            // Only images loaded from a file are disposed here, which also
                            // releases the lock that FromFile keeps on the file.
                            if (imgDeArchivo)
                            {
                                img.Dispose();
                            }
                        }
                    }
                }
                else
                {
                    if (currentGrid.Columns[e.ColumnIndex].Name == "EstadoImagen")
                    {
                        Boolean estado;
                        // Tipo is parsed the same way GetItem parses it; it decides which realized
                        // column holds the task's state.
                        if ((AgendaClass.TipoTareaAgendaSuministro)Enum.Parse(typeof(AgendaClass.TipoTareaAgendaSuministro), currentGrid["Tipo", e.RowIndex].Value.ToString()) == AgendaClass.TipoTareaAgendaSuministro.Agenda)
                        {
                            estado = Boolean.Parse(currentGrid["EstadoRealizadoAgenda", e.RowIndex].Value.ToString());
                        }
                        else
                        {
                            estado = Boolean.Parse(currentGrid["EstadoRealizadoSuministro", e.RowIndex].Value.ToString());
                        }
                        // Done tasks show the filled check icon and pending ones the empty 16×16
                        // icon.
                        if (estado)
                        {
                            e.Value = Once.LogicaGlobal.Properties.Resources.checkVerdePNG;
                        }
                        else
                        {
                            e.Value = Once.LogicaGlobal.Properties.Resources.checkVerdePNG16_16_Vacio;
                        }
                    }
                    else
                    {
                        if (currentGrid.Columns[e.ColumnIndex].Name == "Servicio")
                        {
                            // Two lines: the product or service name, then its description.
                            e.Value = currentGrid["Producto", e.RowIndex].Value.ToString() + Environment.NewLine + currentGrid["Descripcion", e.RowIndex].Value.ToString();
                        }
                        else
                        {
                            if (currentGrid.Columns[e.ColumnIndex].Name == "Detalles")
                            {
                                String detalles = "";
                                // One application type gets pet and owner lines, the other a
                                // client line; every variant ends with the phone line. Labels come
                                // from resource strings, and each line ends in a line break,
                                // including the last.
                                if (LogicaGlobal.Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                                {
                                    detalles += Once.LogicaGlobal.Properties.Resources.g_Mascota + ": ";
                                    detalles += currentGrid["Mascota", e.RowIndex].Value.ToString() + Environment.NewLine;
                                    detalles += Once.LogicaGlobal.Properties.Resources.g_Propietario + ": " + currentGrid["Cliente", e.RowIndex].Value.ToString() + Environment.NewLine;
                                }
                                else
                                {
                                    detalles += Once.LogicaGlobal.Properties.Resources.g_Cliente + ": " + currentGrid["Cliente", e.RowIndex].Value.ToString() + Environment.NewLine;
                                }
                                detalles += Once.LogicaGlobal.Properties.Resources.g_Telefonos + ": " + currentGrid["Telefonos", e.RowIndex].Value.ToString() + Environment.NewLine;
                                e.Value = detalles;
                            }
                        }
                    }
                }
            }

            /// <summary>
            /// Reloads the alarms for the current date, whatever date a grid is showing.
            /// </summary>
            private void AgendaClass_DataRecieved(object sender, DataRecievedEventArgs e)
            {
                CargarVectorAlarmas(DateTime.Now);
            }
        }

        public partial class InicioClass
        {
            //
            // Propiedades
            //
            private Boolean suscripcionVencida;
            public Boolean SuscripcionVencida
            {
                get { return suscripcionVencida; }
                set { suscripcionVencida = value; }
            }
            //
            // Funciones Públicas
            //
            public string GetCadenaDeConexion()
            {
                // Both branches end in the same folder, because GetAppDataDir returns the
                // server.info path itself when one is set. That path is used as a prefix, so it
                // must end with a separator, as the one written by SetServidor does.
                string cadena = "";
                string dbDir = GetRutaRed();
                if (dbDir == "")
                {
                    cadena = Once.Data.CommonDB.GetConnectionString(GetAppDataDir() + "db.accdb");
                }
                else
                {
                    cadena = Once.Data.CommonDB.GetConnectionString(dbDir + "db.accdb");
                }
                cadena = cadena + ";Jet OLEDB:Database Password=DB_PASSWORD_PLACEHOLDER;";
                return cadena;
            }

            /// <summary>
            /// Resolution order: the server.info folder when present; otherwise the per-user data
            /// folder with the version segment removed, if db.accdb is there; otherwise the startup
            /// folder, if it holds db.accdb; otherwise the per-user folder again, so a missing
            /// database points to the per-user location.
            /// </summary>
            public String GetAppDataDir()
            {
                String path = "";
                string dbDir = GetRutaRed();
                if (dbDir == "")
                {
                    //
                    // Forma Abreviada: Devuelve el Directorio de la aplicacion asociada al SO en versión resumida
                    // Solo se usa si la base de datos db.accdb existe
                    //
                    path = Application.LocalUserAppDataPath.Replace(Application.ProductVersion.ToString(), "");
                    if (!System.IO.File.Exists(path + "db.accdb"))
                    {
                        path = Application.StartupPath + @"\";
                    }
                    //
                    // Forma Completa: Devuelve el Directorio de la aplicacion asociada al SO 
                    // Solo se usa si la base de datos db.accdb existe
                    //
                    if (!System.IO.File.Exists(path + "db.accdb"))
                    {
                        // Reached only when neither folder holds db.accdb; the startup folder
                        // found above is discarded.
                        path = Application.LocalUserAppDataPath.Replace(Application.ProductVersion.ToString(), "");
                    }
                }
                else
                {
                    path = dbDir;
                }
                return path;
            }

            /// <summary>
            /// Returns the rec subfolder of the data folder, with a trailing backslash, creating it
            /// on first use; in network mode this is the shared rec folder.
            /// </summary>
            public String GetRecursosDir()
            {
                String recPath;
                String path;
                path = GetAppDataDir();
                recPath = path + "rec\\";
                if (!System.IO.Directory.Exists(recPath))
                {
                    System.IO.Directory.CreateDirectory(recPath);
                }
                return recPath;
            }

            /// <summary>
            /// Returns the text of server.info exactly as stored, or an empty string when there is
            /// no such file; the empty string is what GetAppDataDir and GetCadenaDeConexion treat
            /// as local use.
            /// </summary>
            public String GetRutaRed()
            {
                string dbDir = "";
                string dataDir = Application.LocalUserAppDataPath.Replace(Application.ProductVersion.ToString(), "");
                
                if (Lib.IO.IsExistingFile(dataDir + "server.info"))
                {
                    dbDir = System.IO.File.ReadAllText(dataDir + "server.info");
                }
                return dbDir;
            }

            /// <summary>
            /// True when the shared folder for the given application type exists under the folder
            /// named by the PUBLIC environment variable; this is the folder SetServidor creates.
            /// </summary>
            public Boolean EstaMaquinaEsServidor(TipoAplicacion tipoApp)
            {
                string dataDir = "DoctorVet_Ges_SharedDir\\";
                if (tipoApp == TipoAplicacion.SelvoLix)
                {
                    dataDir = "SelvoLix_SharedDir\\";
                }

                if (System.IO.Directory.Exists(Environment.GetEnvironmentVariable("PUBLIC") + "\\" + dataDir))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Only checks for server.info; SetServidor writes that file on the server machine as
            /// well, so this also returns true on a server.
            /// </summary>
            public Boolean EstaMaquinaEsCliente()
            {
                string dataDir = Application.LocalUserAppDataPath.Replace(Application.ProductVersion.ToString(), "");

                if (Lib.IO.IsExistingFile(dataDir + "server.info"))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Copies the data folder, the executable and its DLLs into a folder named after
            /// the application type on the drive. Nothing is copied and false is returned when the
            /// local user data folder has no database. Existing files on the drive are overwritten.
            /// </summary>
            public bool HacerPortable(System.IO.DriveInfo drive, TipoAplicacion tipoAlpicacion)
            {
                //
                //  Chequea existencia de DB en Datos de Usuario
                //
                if (System.IO.File.Exists(Application.LocalUserAppDataPath.Replace(Application.ProductVersion.ToString(), "") + "db.accdb"))
                {
                    //
                    //  Chequea la existencia de un directorio en el dispositivo extraible con el mismo nombre de aplicacion
                    //  y lo crea si es que no existe
                    //
                    string path = drive.Name + @"\" + tipoAlpicacion.ToString() + @"\";
                    if (!System.IO.Directory.Exists(path))
                    {
                        System.IO.Directory.CreateDirectory(path);
                    }

                    //
                    //  Directorios: Datos de Usuario y Recursos
                    //
                    Lib.IO.DirectoryCopy(GetAppDataDir(), path, true);

                    //
                    //  Copia Programa y .Dll
                    //

                    String appName = "";
                    // The executable's name depends on the application type; it must exist in the
                    // startup folder, or File.Copy throws after the data has already been copied.
                    if (tipoAlpicacion == TipoAplicacion.SelvoLix)
                    {
                        appName = "SelvoLix.exe";
                    }
                    else
                    {
                        appName = "DoctorGes.exe";
                    }
                    String startupDir = Application.StartupPath + @"\";
                    //
                    // Archivo .EXE
                    //
                    System.IO.File.Copy(startupDir + appName, path + appName, true);
                    //
                    // Data Dll
                    //
                    System.IO.File.Copy(startupDir + "Once.Data.dll", path + "Once.Data.dll", true);
                    //
                    // Lib Dll
                    //
                    System.IO.File.Copy(startupDir + "Once.Lib.dll", path + "Once.Lib.dll", true);
                    //
                    // LogicaGlobal Dll
                    //
                    System.IO.File.Copy(startupDir + "Once.LogicaGlobal.dll", path + "Once.LogicaGlobal.dll", true);
                    //
                    // Las demás Dll que acompañan al programa: fuera de Windows también las piezas que allí da el sistema (voz, informes)
                    //
                    foreach (String dll in System.IO.Directory.GetFiles(startupDir, "*.dll"))
                    {
                        // Every DLL in the startup folder is copied, which includes the three
                        // copied above; they are overwritten with the same files.
                        System.IO.File.Copy(dll, path + System.IO.Path.GetFileName(dll), true);
                    }
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Same test as EstaMaquinaEsCliente, using File.Exists directly instead of the library
            /// call.
            /// </summary>
            public Boolean UsoEnRed()
            {
                string dataDir = Application.LocalUserAppDataPath.Replace(Application.ProductVersion.ToString(), "");

                if (System.IO.File.Exists(dataDir + "server.info"))
                {
                    return true;
                }
                return false;
            }

            /// <summary>
            /// Turns this machine into the server. It creates the public shared folder, moves
            /// db.accdb, rec and rpt into it, grants Everyone access on Windows, and finally
            /// records the folder in server.info. If a step throws, the earlier steps stay done;
            /// for example, the database may already be moved while server.info is not yet written.
            /// </summary>
            public void SetServidor(TipoAplicacion tipoApp)
            {
                string nombreDir = "SelvoLix_SharedDir\\";
                if (tipoApp == TipoAplicacion.DoctorGes)
                {
                    nombreDir = "DoctorVet_Ges_SharedDir\\";
                }

                string dbSharedDir = Environment.GetEnvironmentVariable("PUBLIC") + "\\" + nombreDir;
                if (!System.IO.Directory.Exists(dbSharedDir))
                {
                    System.IO.Directory.CreateDirectory(dbSharedDir);
                }

                //
                // Se da privilegios de uso al directorio compartido a cualquier usuario de la PC
                //
                // Los permisos (ACL) sólo existen en Windows; en otros sistemas la carpeta compartida, la base y los recursos
                // quedan con los permisos del sistema de archivos.
                bool permisosWindows = Environment.OSVersion.Platform == PlatformID.Win32NT;
                System.Security.AccessControl.DirectorySecurity ds = null;
                System.Security.AccessControl.FileSecurity fs = null;
                // WorldSid is the well-known Everyone group; it is created even when no ACL will
                // be set.
                System.Security.Principal.SecurityIdentifier everyoneIdentity = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
                if (permisosWindows)
                {
                    ds = System.IO.Directory.GetAccessControl(dbSharedDir);
                    // These rights allow reading, writing, deleting and running files, but not
                    // changing permissions or taking ownership. With ContainerInherit and
                    // ObjectInherit and no propagation limits, the rule also applies to subfolders
                    // and files created later.
                    ds.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(everyoneIdentity, System.Security.AccessControl.FileSystemRights.ReadData |
                                                                                                System.Security.AccessControl.FileSystemRights.WriteData |
                                                                                                System.Security.AccessControl.FileSystemRights.AppendData |
                                                                                                System.Security.AccessControl.FileSystemRights.ReadExtendedAttributes |
                                                                                                System.Security.AccessControl.FileSystemRights.WriteExtendedAttributes |
                                                                                                System.Security.AccessControl.FileSystemRights.ExecuteFile |
                                                                                                System.Security.AccessControl.FileSystemRights.ReadAttributes |
                                                                                                System.Security.AccessControl.FileSystemRights.WriteAttributes |
                                                                                                System.Security.AccessControl.FileSystemRights.Delete |
                                                                                                System.Security.AccessControl.FileSystemRights.ReadPermissions |
                                                                                                System.Security.AccessControl.FileSystemRights.Synchronize,
                                                                                                System.Security.AccessControl.InheritanceFlags.ContainerInherit |
                                                                                                System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                                                                                                System.Security.AccessControl.PropagationFlags.None,
                                                                                                System.Security.AccessControl.AccessControlType.Allow));
                    // AddAccessRule changes only the in-memory descriptor; the rule takes effect
                    // when it is written back here.
                    System.IO.Directory.SetAccessControl(dbSharedDir, ds);
                }

                //
                // Se saca la base de datos del directorio: Datos de aplicacion/Usuario y se la lleva al directorio creado
                //
                String pathFrom = Lg.Inicio.GetAppDataDir();
                String pathTo = dbSharedDir + "\\db.accdb";
                // pathFrom is read before server.info exists, so it is still the local data
                // folder; if SetServerInfo ran earlier, the source would already be the shared
                // folder. File.Move throws if the source is missing or the target already exists.
                System.IO.File.Move(pathFrom + "\\db.accdb", pathTo);

                //
                // Se da privilegios de uso a la base de datos
                //
                if (permisosWindows)
                {
                    // The database file gets an explicit Modify rule so every user can open it for
                    // writing.
                    fs = System.IO.File.GetAccessControl(pathTo);
                    fs.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(everyoneIdentity, System.Security.AccessControl.FileSystemRights.Modify, System.Security.AccessControl.AccessControlType.Allow));
                    System.IO.File.SetAccessControl(pathTo, fs);
                }

                //
                // Recursos
                //
                if (System.IO.Directory.Exists(pathFrom + "\\rec"))
                {
                    // A Directory.Move within the same volume keeps the files; otherwise an empty
                    // rec is created, so the shared folder always has one.
                    System.IO.Directory.Move(pathFrom + "\\rec", dbSharedDir + "\\rec");
                }
                else
                {
                    System.IO.Directory.CreateDirectory(dbSharedDir + "\\rec");
                }

                //
                // Se da privilegios de uso al directorio rec
                //
                if (permisosWindows)
                {
                    // Moved files keep their own ACLs instead of inheriting the folder's new rule,
                    // which is why each file below also gets an explicit Modify rule.
                    ds = System.IO.Directory.GetAccessControl(dbSharedDir + "\\rec");
                    everyoneIdentity = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
                    ds.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(everyoneIdentity, System.Security.AccessControl.FileSystemRights.ReadData |
                                                                                                System.Security.AccessControl.FileSystemRights.WriteData |
                                                                                                System.Security.AccessControl.FileSystemRights.AppendData |
                                                                                                System.Security.AccessControl.FileSystemRights.ReadExtendedAttributes |
                                                                                                System.Security.AccessControl.FileSystemRights.WriteExtendedAttributes |
                                                                                                System.Security.AccessControl.FileSystemRights.ExecuteFile |
                                                                                                System.Security.AccessControl.FileSystemRights.ReadAttributes |
                                                                                                System.Security.AccessControl.FileSystemRights.WriteAttributes |
                                                                                                System.Security.AccessControl.FileSystemRights.Delete |
                                                                                                System.Security.AccessControl.FileSystemRights.ReadPermissions |
                                                                                                System.Security.AccessControl.FileSystemRights.Synchronize,
                                                                                                System.Security.AccessControl.InheritanceFlags.ContainerInherit |
                                                                                                System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                                                                                                System.Security.AccessControl.PropagationFlags.None,
                                                                                                System.Security.AccessControl.AccessControlType.Allow));
                    System.IO.Directory.SetAccessControl(dbSharedDir + "\\rec", ds);


                    // Only files directly inside rec are updated; files in its subfolders get no
                    // explicit rule.
                    String[] recursos = System.IO.Directory.GetFiles(dbSharedDir + "\\rec");
                    foreach (String recurso in recursos)
                    {
                        //
                        // Se da privilegios de uso al recurso
                        //
                        fs = System.IO.File.GetAccessControl(recurso);
                        fs.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(everyoneIdentity, System.Security.AccessControl.FileSystemRights.Modify, System.Security.AccessControl.AccessControlType.Allow));
                        System.IO.File.SetAccessControl(recurso, fs);
                    }
                }

                //
                // RPT's
                //
                if (System.IO.Directory.Exists(pathFrom + "\\rpt"))
                {
                    // Same handling as rec: move it if present, otherwise create it empty.
                    System.IO.Directory.Move(pathFrom + "\\rpt", dbSharedDir + "\\rpt");
                }
                else
                {
                    System.IO.Directory.CreateDirectory(dbSharedDir + "\\rpt");
                }

                //
                // Se da privilegios de uso al directorio rpt
                //
                if (permisosWindows)
                {
                    ds = System.IO.Directory.GetAccessControl(dbSharedDir + "\\rpt");
                    everyoneIdentity = new System.Security.Principal.SecurityIdentifier(System.Security.Principal.WellKnownSidType.WorldSid, null);
                    ds.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(everyoneIdentity, System.Security.AccessControl.FileSystemRights.ReadData |
                                                                                                System.Security.AccessControl.FileSystemRights.WriteData |
                                                                                                System.Security.AccessControl.FileSystemRights.AppendData |
                                                                                                System.Security.AccessControl.FileSystemRights.ReadExtendedAttributes |
                                                                                                System.Security.AccessControl.FileSystemRights.WriteExtendedAttributes |
                                                                                                System.Security.AccessControl.FileSystemRights.ExecuteFile |
                                                                                                System.Security.AccessControl.FileSystemRights.ReadAttributes |
                                                                                                System.Security.AccessControl.FileSystemRights.WriteAttributes |
                                                                                                System.Security.AccessControl.FileSystemRights.Delete |
                                                                                                System.Security.AccessControl.FileSystemRights.ReadPermissions |
                                                                                                System.Security.AccessControl.FileSystemRights.Synchronize,
                                                                                                System.Security.AccessControl.InheritanceFlags.ContainerInherit |
                                                                                                System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                                                                                                System.Security.AccessControl.PropagationFlags.None,
                                                                                                System.Security.AccessControl.AccessControlType.Allow));
                    System.IO.Directory.SetAccessControl(dbSharedDir + "\\rpt", ds);


                    // As with rec, only top-level files get the explicit Modify rule.
                    String[] rpts = System.IO.Directory.GetFiles(dbSharedDir + "\\rpt");
                    foreach (String rpt in rpts)
                    {
                        //
                        // Se da privilegios de uso al rpt
                        //
                        fs = System.IO.File.GetAccessControl(rpt);
                        fs.AddAccessRule(new System.Security.AccessControl.FileSystemAccessRule(everyoneIdentity, System.Security.AccessControl.FileSystemRights.Modify, System.Security.AccessControl.AccessControlType.Allow));
                        System.IO.File.SetAccessControl(rpt, fs);
                    }
                }

                //
                // Se pone la ruta de red en server.info en Datos de Aplicacion/Usuario
                //
                SetServerInfo(dbSharedDir);
            }

            /// <summary>
            /// Deleting and then appending leaves server.info holding exactly dbSharedDir, with its
            /// trailing backslash and no newline. GetRutaRed reads it back as-is, and
            /// GetCadenaDeConexion appends "db.accdb" to it.
            /// </summary>
            private void SetServerInfo(String dbSharedDir)
            {
                //
                // Recupera directorio del Datos de Aplicacion/Usuario
                //
                String dataDir = Application.LocalUserAppDataPath.Replace(Application.ProductVersion.ToString(), "");

                //
                // Borra server.info si está en Datos de Aplicacion/Usuario
                //
                if (System.IO.File.Exists(dataDir + "server.info"))
                {
                    System.IO.File.Delete(dataDir + "server.info");
                }

                //
                // Crea server.info con la ruta de red en Datos de Aplicacion/Usuario
                //
                System.IO.File.AppendAllText(dataDir + "server.info", dbSharedDir);
            }
        }
    }
}
