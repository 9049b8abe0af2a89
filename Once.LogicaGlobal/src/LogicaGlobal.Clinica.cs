/*
 * Builds the read-only clinical views and keeps planned-supply records up to date for clients and
 * pets. Queries on Suministro sort undelivered supplies (no FechaSuministro) into pending and
 * overdue ones by their FechaTentativa. When a product is applied, the latest undelivered row for
 * that product is updated, and a new row is inserted if none exists. The WinForms builders combine
 * in-memory tables, localized labels and resource tiles into rich text boxes, flow panels and
 * one-column tables. Their text boxes pass mouse-wheel input to Rtf_MouseWheel, which scrolls an
 * ancestor named tableLayoutClinica. The grd_* handlers color, format and record the sort order of
 * a grid whose column names match Suministro fields.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using OnceTabla = Once.Logicas.TableDef.Once60TableDef;
using Once.Lib.Controls;
using System.Media;
using Once.Lib;
using Once.LogicaGlobal.Template;
using Once.LogicaGlobal.Properties;
using Once.Config;
using System.Drawing.Imaging;
using Once.Data;
using System.Linq;
using Microsoft.Win32;


namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        public partial class ClinicaClass
        {

            /// <summary>
            /// Obtiene el nº de suministros pendientes y vencidos de un cliente retornandolo.
            /// </summary>
            /// <param name="idCliente"></param>
            /// <returns></returns>
            public int GetEstadoProductosPlanificadosCantidadDeVencidasClientes(int idCliente)
            {
                // The query stays empty when the provider is neither OleDb nor SqlClient. Each
                // branch selects supplies for the client whose tentative date falls on a day
                // before today and that have no delivery date.
                string sql = "";
                // Both dialects compare days, not instants. Access drops the time with DATEVALUE
                // and DATE(). SQL Server uses DATEADD(dd, 0, DATEDIFF(dd, 0, x)), which counts
                // whole days from day 0 and adds them back. For example, a FechaTentativa of
                // yesterday at 18:00 compares as yesterday at midnight and counts as overdue,
                // while one of today at 08:00 does not.
                if (Lg.rc.ConnectionProvider == ConnectionProvider.OleDb)
                {
                    // ACCESS
                    sql = "SELECT * FROM Suministro WHERE Suministro.IDCliente = " + idCliente + " AND DATEVALUE(Suministro.FechaTentativa) < DATE()"
                        + " AND Suministro.FechaSuministro IS NULL";
                }
                else if (Lg.rc.ConnectionProvider == ConnectionProvider.SqlClient)
                {
                    // SQL SERVER
                    sql = "SELECT * FROM Suministro WHERE Suministro.IDCliente = " + idCliente + " AND DATEADD(dd, 0, DATEDIFF(dd, 0, Suministro.FechaTentativa)) < DATEADD(dd, 0, DATEDIFF(dd, 0, GETDATE()))"
                        + " AND Suministro.FechaSuministro IS NULL";
                }

                // Every matching row is loaded with SELECT * and only Rows.Count is read. The
                // result is the number of overdue undelivered supplies for the client, or 0 when
                // none match.
                return Lg.rc.ExecuteDataTable(sql).Rows.Count;
            }

            /// <summary>
            /// Obtiene el estado de una ficha de cliente, es decir, si tiene suministros pendientes y vencidos.
            /// </summary>
            /// <param name="idCliente"></param>
            /// <returns></returns>
            public TiposEstadoSuministro GetEstadoProductosPlanificadosClientes(int idCliente)
            {
                // Starts at Nada, so a client with no undelivered supplies gets this value back
                // unchanged.
                TiposEstadoSuministro estado = TiposEstadoSuministro.Nada;

                // Checks for pending supplies. TOP 1 is enough because only existence matters. The
                // current time is formatted by Lg.rc.GetSQLString and compared with >=, so
                // undelivered rows dated at or after it count as pending.
                string sql = "SELECT TOP 1 * FROM Suministro WHERE IDcliente = " + idCliente + " AND FechaSuministro IS NULL AND FechaTentativa >= " + Lg.rc.GetSQLString(DateTime.Now, true);
                if (Lg.rc.ExecuteDataTable(sql).Rows.Count > 0)
                {
                    estado = TiposEstadoSuministro.Pendientes;
                }

                // Checks for overdue supplies using the opposite < comparison against a fresh
                // DateTime.Now.
                sql = "SELECT TOP 1 * FROM Suministro WHERE IDCliente = " + idCliente + " AND FechaSuministro IS NULL AND FechaTentativa < " + Lg.rc.GetSQLString(DateTime.Now, true);
                if (Lg.rc.ExecuteDataTable(sql).Rows.Count > 0)
                {
                    // Combines the two checks. Pending plus overdue gives PendienteYVencidas, and
                    // overdue alone gives Vencidas. For example, one undelivered row due next week
                    // and one due last month give PendienteYVencidas, while only the one from last
                    // month gives Vencidas.
                    if (estado == TiposEstadoSuministro.Pendientes)
                    {
                        estado = TiposEstadoSuministro.PendienteYVencidas;
                    }
                    else
                    {
                        estado = TiposEstadoSuministro.Vencidas;
                    }
                }

                return estado;
            }

            /// <summary>
            /// Obtiene la ultima fila no suministrada de un producto en un cliente en concreto.
            /// </summary>
            /// <param name="idProducto"></param>
            /// <param name="tablaEntidad"></param>
            /// <param name="idEntidad"></param>
            /// <returns></returns>
            public object GetUltimaNoSuministradaClientes(int idProducto, string tablaEntidad, int idEntidad)
            {
                // Filters the in-memory Suministro table to rows for this client and product that
                // have no delivery date. The second argument names FechaTentativa, and the last
                // row of the result is taken below.
                DataTable t = Lg.rc.Tables[OnceTabla.Suministro.TableName].Select(OnceTabla.Suministro.IDCliente.ColumnName + " = " + idEntidad
                    + " AND " + OnceTabla.Suministro.IDProducto.ColumnName + " = " + idProducto + " AND " + OnceTabla.Suministro.FechaSuministro.ColumnName + " IS NULL",
                    OnceTabla.Suministro.FechaTentativa.ColumnName);
                // With no undelivered row for the pair, the result is null.
                // GestionarSuministroPlanificadoAplicadoClientes treats null as the case for
                // inserting a new supply.
                if (t.Rows.Count == 0)
                {
                    return null;
                }
                else
                {
                    // Returns the ID of the final row in the returned order. With rows ordered
                    // ascending by FechaTentativa, this is the undelivered supply with the latest
                    // tentative date.
                    return t.Rows[t.Rows.Count - 1][OnceTabla.Suministro.ID.ColumnName];
                }
            }


            /// <summary>
            /// Wraps stored RTF in a read-only RichTextBox docked to fill its parent, keeping the
            /// history ID in Tag.
            /// </summary>
            public Control GetClinicaExploracionClientes(int idClientesHistorial, string rtfCode)
            {
                RichTextBox r = new RichTextBox();
                r.Tag = idClientesHistorial;
                // Assigning text that is not valid RTF makes the Rtf setter throw
                // ArgumentException, which reaches the caller.
                r.Rtf = rtfCode;
                r.Dock = DockStyle.Fill;
                r.ReadOnly = true;

                return r;
            }


            /// <summary>
            /// Builds a scrollable, transparent flow panel holding one tile per resource attached
            /// to the given client history entry. Each tile has its delete button hidden.
            /// </summary>
            public Control GetClinicaExploracionRecursosClientes(int idClientesHistorial)
            {
                // Recursos
                AntiFlickFlowLayoutPanel flowPanelExploraciones = new AntiFlickFlowLayoutPanel();
                // Layout is suspended while the tiles are added and resumed once at the end, so
                // the panel arranges everything in one pass instead of after each Add.
                flowPanelExploraciones.SuspendLayout();
                flowPanelExploraciones.Name = "flowLayout";
                flowPanelExploraciones.Dock = DockStyle.Fill;
                flowPanelExploraciones.AutoScroll = true;
                flowPanelExploraciones.BackColor = Color.Transparent;

                // Matches resources whose TablaEntidad is the literal 'ClientesHistorial' and
                // whose IDEntidad equals the history ID, which is concatenated into the filter
                // expression.
                DataTable tRecursosClientes = Lg.rc.Tables[OnceTabla.Recursos.TableName].Select(OnceTabla.Recursos.TableName + "." + OnceTabla.Recursos.TablaEntidad.ColumnName + " = 'ClientesHistorial' AND " + OnceTabla.Recursos.TableName + "." + OnceTabla.Recursos.IDEntidad.ColumnName + " = " + idClientesHistorial + "");
                // An empty result still returns the panel, just with no children.
                if (tRecursosClientes.Rows.Count > 0)
                {
                    foreach (DataRow row in tRecursosClientes.Rows)
                    {
                        string ruta = "";
                        // Ruta is appended directly to the string from Lg.Inicio.GetRecursosDir()
                        // with no separator added, so any separator has to come from one of the
                        // two parts.
                        ruta = Lg.Inicio.GetRecursosDir() + row[OnceTabla.Recursos.Ruta.ColumnName].ToString();

                        // The resource ID is parsed from its string form; an empty ID cell (DBNull
                        // prints as an empty string) makes int.Parse throw FormatException.
                        ClinicaAddMuestraRecurso c = new ClinicaAddMuestraRecurso(int.Parse(row[OnceTabla.Recursos.ID.ColumnName].ToString()), ruta, row[OnceTabla.Recursos.Descripcion.ColumnName].ToString());
                        c.MostrarBotonEliminar(false);
                        // Client resource tiles use a fixed 100 by 130 size.
                        c.Size = new Size(100, 130);

                        flowPanelExploraciones.Controls.Add(c);
                    }
                }
                flowPanelExploraciones.ResumeLayout();

                return flowPanelExploraciones;
            }



            /// <summary>
            /// Records that a product was applied to a client. If an undelivered planned supply for
            /// that product exists, the latest one is updated with FechaHora; otherwise a new
            /// supply row is inserted. A null idCliente does nothing.
            /// </summary>
            public void GestionarSuministroPlanificadoAplicadoClientes(int idProducto_, DateTime FechaHora, int idUsuario, object idCliente)
            {
                object idSuministro = null;

                if (idCliente != null)
                {
                    // idCliente arrives as an object and is parsed from its ToString form, so a
                    // boxed int or a numeric string both work. Anything else throws
                    // FormatException.
                    idSuministro = GetUltimaNoSuministradaClientes(idProducto_, "Clientes", int.Parse(idCliente.ToString()));
                    if (idSuministro != null)
                    {
                        // FechaHora fills both date arguments of UpdateClientesSuministro, and
                        // likewise for InsertClientesSuministro below.
                        UpdateClientesSuministro(idSuministro, idUsuario, int.Parse(idCliente.ToString()), idProducto_, FechaHora, FechaHora);
                    }
                    else
                    {
                        InsertClientesSuministro(idUsuario, int.Parse(idCliente.ToString()), idProducto_, FechaHora, FechaHora);
                    }
                }
            }

            /// <summary>
            /// Returns a read-only, borderless white RichTextBox sized to fit all of its text. Its
            /// own scrollbars are off, so the enclosing clinic table handles the scrolling.
            /// </summary>
            public Control GetClinicaExploracionMascotas(int idMascotasClinica, string rtfCode)
            {
                RichTextBox r = new RichTextBox();
                r.Tag = idMascotasClinica;
                r.Rtf = rtfCode;
                r.Dock = DockStyle.Fill;
                r.ReadOnly = true;
                r.BorderStyle = BorderStyle.None;
                r.BackColor = Color.White;

                // fix scroll
                r.ScrollBars = RichTextBoxScrollBars.None;
                // With scrollbars disabled the box cannot scroll itself, so wheel input is handed
                // to Rtf_MouseWheel, which moves the enclosing tableLayoutClinica.
                r.MouseWheel += new MouseEventHandler(Rtf_MouseWheel);
                // offSet counts lines back from the end while searching for a line whose Y
                // position is not 0.
                int offSet = 1;
                // The box lays its text out once it has its window (Mono gives every position as 0 before).
                r.CreateControl();

                Point pos;

                // Get last line pos, fix offset if line is empty
                pos = default(Point);
                // Measures the position of the line index equal to Lines.Length, one past the last
                // text line, to find where the content ends.
                // Mono throws for the index -1 of a missing line, where .NET answers (0, 0).
                int primerCaracter = r.GetFirstCharIndexFromLine(r.Lines.Length);
                // A negative index (no such line) maps to Point.Empty. That has Y equal to 0, so
                // it falls into the search below.
                pos = primerCaracter < 0 ? Point.Empty : r.GetPositionFromCharIndex(primerCaracter);
                // A Y of 0 means the end position gave no usable height, for example when the text
                // ends with an empty line. In that case the loop steps back one line at a time.
                if(pos.Y == 0)
                {
                    while (offSet < r.Lines.Length && pos.Y == 0)
                    {
                        pos = r.GetPositionFromCharIndex(r.GetFirstCharIndexFromLine(r.Lines.Length - offSet));
                        offSet++;
                    }
                }
                // Height is the found Y plus 20 pixels. For example, a line at Y 180 gives a
                // 200-pixel box, while a Y that stays 0 gives 20 pixels.
                r.Height = pos.Y + 20;
                // end fix scroll

                return r;
            }

            /// <summary>
            /// Scrolls the nearest ancestor named tableLayoutClinica by the wheel delta, so wheel
            /// input over child boxes moves the whole clinic view. Any exception, such as a failed
            /// cast when that ancestor is not a TableLayoutPanel, is swallowed and the wheel event
            /// does nothing.
            /// </summary>
            private void Rtf_MouseWheel(object sender, MouseEventArgs e)
            {
                try
                {
                    Control r = (Control)sender;

                    Control currentParent = r.Parent;
                    // Walks up the Parent links until a name matches or there are no more parents;
                    // in that case currentParent ends as null.
                    while(currentParent != null) // Find tableLayoutClinica parent control
                    {
                        if(currentParent.Name == "tableLayoutClinica")
                        {
                            break;
                        }
                        currentParent = currentParent.Parent;
                    }
                    if(currentParent != null) // Null if not found
                    {
                        TableLayoutPanel parent = (TableLayoutPanel)currentParent;
                        // Rolling the wheel away from the user gives a positive Delta, which must
                        // move the view up, hence the sign flip. For example, Value 300 with Delta
                        // 120 gives 180.
                        int newVerticalScrollValue = parent.VerticalScroll.Value + (e.Delta * -1);
                        // Parent is the control with the main scrollbar control
                        if (newVerticalScrollValue < parent.VerticalScroll.Minimum)
                        {
                            // Out-of-range results are clamped to Minimum or Maximum, because
                            // assigning a value outside that range makes the
                            // ScrollProperties.Value setter throw ArgumentOutOfRangeException.
                            parent.VerticalScroll.Value = parent.VerticalScroll.Minimum;
                        }
                        else if (newVerticalScrollValue > parent.VerticalScroll.Maximum)
                        {
                            parent.VerticalScroll.Value = parent.VerticalScroll.Maximum;
                        }
                        else
                        {
                            parent.VerticalScroll.Value = newVerticalScrollValue;
                        }
                    }
                }
                catch
                {

                }
            }

            /// <summary>
            /// Sizes a RichTextBox to the content height reported by ContentsResized. The height
            /// has a floor of one font line and a ceiling of the space left below its Top in the
            /// form, less 10. The border size plus 1 is added, then 10 more pixels.
            /// </summary>
            private void Rtf_ContentsResized(object sender, ContentsResizedEventArgs e)
            {
                RichTextBox r = (RichTextBox)sender;

                var m = e.NewRectangle.Height;

                // For example, content 200 with a font height of 15 stays 200 here.
                m = Math.Max(m, r.Font.Height);
                // Continuing the example with a form client height of 600 and Top 100, the cap is
                // 600 - 10 - 100 = 490, so 200 stays. FindForm returns null for a box not on a
                // form, and this line then throws NullReferenceException.
                m = Math.Min(m, r.FindForm().ClientSize.Height - 10 - r.Top);
                // Height minus ClientSize.Height is the border thickness. With a border of 4, the
                // example becomes 200 + 4 + 1 = 205, and the final height is 215.
                m += r.Height - r.ClientSize.Height+1;
                r.Height = m+10;
            }


            /// <summary>
            /// Pet counterpart of GetClinicaExploracionRecursosClientes. Which resources are listed
            /// depends on Lg.tipoAplicacion, and tiles are shown in description mode with sizes set
            /// per application type. The panel grows with AutoSize instead of scrolling.
            /// </summary>
            public Control GetClinicaExploracionRecursosMascotas(int idMascotasClinica)
            {
                // Recursos
                AntiFlickFlowLayoutPanel flowPanelExploraciones = new AntiFlickFlowLayoutPanel();
                flowPanelExploraciones.SuspendLayout();
                flowPanelExploraciones.Name = "flowLayout";
                flowPanelExploraciones.Dock = DockStyle.Fill;
                flowPanelExploraciones.AutoSize = true;
                flowPanelExploraciones.BackColor = Color.Transparent;

                DataTable tRecursosMascotas = null;
                // SelvoLix matches resources tagged 'MascotasClinica'. DoctorGes matches resources
                // tagged 'ClientesHistorial', using the same ID as an entity ID.
                switch (Lg.tipoAplicacion)
                {
                    case TipoAplicacion.SelvoLix:
                        tRecursosMascotas = Lg.rc.Tables[OnceTabla.Recursos.TableName].Select(OnceTabla.Recursos.TableName + "." + OnceTabla.Recursos.TablaEntidad.ColumnName + " = 'MascotasClinica' AND " + OnceTabla.Recursos.TableName + "." + OnceTabla.Recursos.IDEntidad.ColumnName + " = " + idMascotasClinica + "");
                        break;
                    case TipoAplicacion.DoctorGes:
                        tRecursosMascotas = Lg.rc.Tables[OnceTabla.Recursos.TableName].Select(OnceTabla.Recursos.TableName + "." + OnceTabla.Recursos.TablaEntidad.ColumnName + " = 'ClientesHistorial' AND " + OnceTabla.Recursos.TableName + "." + OnceTabla.Recursos.IDEntidad.ColumnName + " = " + idMascotasClinica + "");
                        break;
                    default:
                        break;
                }

                if (tRecursosMascotas.Rows.Count > 0)
                {
                    foreach (DataRow row in tRecursosMascotas.Rows)
                    {
                        // DoEvents processes pending window messages before each tile is built.
                        // This keeps the UI responsive while many tiles load, but it also lets
                        // other handlers run partway through this loop.
                        Application.DoEvents();

                        string ruta = "";
                        ruta = Lg.Inicio.GetRecursosDir() + row[OnceTabla.Recursos.Ruta.ColumnName].ToString();

                        ClinicaAddMuestraRecurso c = new ClinicaAddMuestraRecurso(int.Parse(row[OnceTabla.Recursos.ID.ColumnName].ToString()), ruta, row[OnceTabla.Recursos.Descripcion.ColumnName].ToString());
                        c.MostrarBotonEliminar(false);
                        c.SetEnDescripcionMode();
                        // Tile size per application: 118 by 130 for SelvoLix and 92 by 110 for
                        // DoctorGes. Other types keep the control's default size.
                        switch (Lg.tipoAplicacion)
                        {
                            case TipoAplicacion.SelvoLix:
                                c.Size = new Size(118, 130);
                                break;
                            case TipoAplicacion.DoctorGes:
                                c.Size = new Size(92, 110);
                                break;
                            default:
                                break;
                        }
                        // Margin and Padding both leave 2 pixels on the right and bottom, spacing
                        // the tiles apart in the flow.
                        c.Margin = new Padding(0, 0, 2, 2);
                        c.Padding = new Padding(0, 0, 2, 2);

                        flowPanelExploraciones.Controls.Add(c);
                    }
                }
                flowPanelExploraciones.ResumeLayout();

                return flowPanelExploraciones;
            }

            /// <summary>
            /// Builds an auto-sized, one-column table with two parts. The first is a read-only text
            /// summary of a pet's complementary study (product, diagnosis, treatment, notes); the
            /// second is a read-only grid of its test results with item, minimum, maximum, value
            /// and unit.
            /// </summary>
            public Control GetClinicaECMascotas(int idMascotasClinica)
            {
                // Generico
                AntiFlickTableLayoutPanel table = new AntiFlickTableLayoutPanel();
                table.SuspendLayout();
                table.AutoSize = true;
                table.Dock = DockStyle.Fill;
                // Starts from zero columns and rows, with one 100% column style and one AutoSize
                // row style. The two controls added later are placed by the panel's growth rules.
                table.ColumnCount = 0;
                table.ColumnStyles.Clear();
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                table.RowCount = 0;
                table.RowStyles.Clear();
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                // Medicamentos e Intervenciones Terapeuticas
                DataRow rEC = Lg.rc.Tables[OnceTabla.MascotasEC.TableName].FindJoin(idMascotasClinica);
                TextBox t_aux = new TextBox();
                t_aux.ReadOnly = true;
                t_aux.Multiline = true;
                // Wheel input over the summary goes to Rtf_MouseWheel, so it scrolls the outer
                // clinic table.
                t_aux.MouseWheel += new MouseEventHandler(Rtf_MouseWheel);
                t_aux.Height = 100;
                t_aux.Dock = DockStyle.Fill;
                t_aux.Name = "txtContenido";
                table.Controls.Add(t_aux);

                // Exploracion Generales y Especificas
                string IDEstudio_ProductosServicios = Lg.rc.Config.GetLocalizationRow("MascotasEC." + OnceTabla.MascotasEC.IDEstudio_ProductosServicios.ColumnName)["LabelText"].ToString();
                // Labels are the LabelText of localization rows keyed as Table.Column. The
                // treatment label reuses the Diagnosticos.IDTratamiento entry.
                string IDDiagnostico = Lg.rc.Config.GetLocalizationRow("MascotasEC." + OnceTabla.MascotasEC.Diagnostico.ColumnName)["LabelText"].ToString();
                string Notas = Lg.rc.Config.GetLocalizationRow("MascotasEC." + OnceTabla.MascotasEC.Notas.ColumnName)["LabelText"].ToString();
                string IDTratamiento = Lg.rc.Config.GetLocalizationRow(OnceTabla.Diagnosticos.TableName + "." + OnceTabla.Diagnosticos.IDTratamiento.ColumnName)["LabelText"].ToString();
                // Writes four blocks, each a label and value followed by a blank line. Values come
                // from the row found by FindJoin under qualified keys such as Productos.Nombre.
                // DBNull values print as empty text.
                t_aux.Text = IDEstudio_ProductosServicios + ": " + rEC["Productos.Nombre"].ToString() + Environment.NewLine + Environment.NewLine
                    + IDDiagnostico + ": " + rEC["Diagnosticos.Nombre"].ToString() + Environment.NewLine + Environment.NewLine
                    + IDTratamiento + ": " + rEC["Tratamientos.Nombre"].ToString() + Environment.NewLine + Environment.NewLine
                    + Notas + ": " + (rEC[OnceTabla.MascotasEC.Notas.TableDotColumnName("MascotasEC")]).ToString() + Environment.NewLine + Environment.NewLine;

                // Pruebas Complementarias
                string strItem = Lg.rc.Config.GetLocalizationRow(OnceTabla.EstudiosCItems.TableName + "." + OnceTabla.EstudiosCItems.Item.ColumnName)["LabelText"].ToString();
                string strMinimo = Lg.rc.Config.GetLocalizationRow(OnceTabla.EstudiosCItems.TableName + "." + OnceTabla.EstudiosCItems.Minimo.ColumnName)["LabelText"].ToString();
                string strMaximo = Lg.rc.Config.GetLocalizationRow(OnceTabla.EstudiosCItems.TableName + "." + OnceTabla.EstudiosCItems.Maximo.ColumnName)["LabelText"].ToString();
                string strValor = Lg.rc.Config.GetLocalizationRow(OnceTabla.EstudiosCItems.TableName + "." + OnceTabla.EstudiosCItems.Valor.ColumnName)["LabelText"].ToString();
                string strIDUnidad = Lg.rc.Config.GetLocalizationRow(OnceTabla.EstudiosCItems.TableName + "." + OnceTabla.EstudiosCItems.IDUnidad.ColumnName)["LabelText"].ToString();

                // Joins each MascotasECDetalle row to its study item, and that item to its unit,
                // with LEFT JOINs. A detail row with a missing item or unit still appears, with
                // empty fields. The column order is item, minimum, maximum, value, unit, which
                // G_DataBindingComplete relies on by index.
                DataTable t_ECsI = Lg.rc.ExecuteDataTable("SELECT " + OnceTabla.EstudiosCItems.Item.TableDotColumnName("EstudiosCItems") + " AS [" + strItem + "], " + OnceTabla.EstudiosCItems.Minimo.TableDotColumnName("EstudiosCItems") + " AS [" + strMinimo + "], " + OnceTabla.EstudiosCItems.Maximo.TableDotColumnName("EstudiosCItems") + " AS [" + strMaximo + "], " + OnceTabla.MascotasECDetalle.Valor.TableDotColumnName("MascotasECDetalle") + " AS [" + strValor + "], " + OnceTabla.ProductosUnidades.Nombre.TableDotColumnName("ProductosUnidades") + " AS [" + strIDUnidad + "] FROM ((" + OnceTabla.MascotasECDetalle.TableName + " LEFT JOIN " + OnceTabla.EstudiosCItems.TableName + " ON " + OnceTabla.MascotasECDetalle.IDEstudiosCItem.TableDotColumnName("MascotasECDetalle") + " = " + OnceTabla.EstudiosCItems.ID.TableDotColumnName("EstudiosCItems") + ")" +
                        " LEFT JOIN " + OnceTabla.ProductosUnidades.TableName + " ON " + OnceTabla.ProductosUnidades.ID.TableDotColumnName("ProductosUnidades") + " = " + OnceTabla.EstudiosCItems.IDUnidad.TableDotColumnName("EstudiosCItems") + ")" +
                        " WHERE " + OnceTabla.MascotasECDetalle.IDMascotasEC.TableDotColumnName(OnceTabla.MascotasECDetalle.TableName) + " = " + idMascotasClinica);

                DataGridView g = new DataGridView();
                g.Dock = DockStyle.Fill;
                g.DataSource = t_ECsI;
                g.ReadOnly = true;
                g.AllowUserToAddRows = false;
                g.RowHeadersVisible = false;
                g.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                g.Name = "grdEstudiosComplementarios";
                g.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.G_DataBindingComplete);
                // Height is one row-template height per result row plus 30 pixels for the header.
                // For example, 5 rows at 22 pixels give 140, and no rows give 30.
                g.Height = (g.RowTemplate.Height * t_ECsI.Rows.Count) + 30;

                table.Controls.Add(g);

                table.ResumeLayout();

                return table;
            }

            /// <summary>
            /// Relies on the query's column order. Index 0 (item) fills the remaining width.
            /// Indexes 1 to 3 (minimum, maximum, value) fit the displayed cells and are
            /// right-aligned like numbers. Index 4 (unit) fits the displayed cells.
            /// </summary>
            private void G_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
            {
                DataGridView g = (DataGridView)sender;
                g.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                g.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                g.Columns[3].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;

                g.Columns[1].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                g.Columns[2].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                g.Columns[3].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                g.Columns[4].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCells;
                g.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            }

            /// <summary>
            /// Same layout as GetClinicaECMascotas but for MascotasEI records. The second control
            /// is a flow panel of resource tiles tagged 'MascotasEI' rather than a results grid.
            /// </summary>
            public Control GetClinicaEIMascotas(int idMascotasClinica)
            {
                // Generico
                AntiFlickTableLayoutPanel table = new AntiFlickTableLayoutPanel();
                table.SuspendLayout();
                table.AutoSize = true;
                table.Dock = DockStyle.Fill;
                table.ColumnCount = 0;
                table.ColumnStyles.Clear();
                table.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                table.RowCount = 0;
                table.RowStyles.Clear();
                table.RowStyles.Add(new RowStyle(SizeType.AutoSize));

                // Medicamentos e Intervenciones Terapeuticas
                DataRow rEI = Lg.rc.Tables[OnceTabla.MascotasEI.TableName].FindJoin(idMascotasClinica); ;
                TextBox t_aux = new TextBox();
                t_aux.ReadOnly = true;
                t_aux.Multiline = true;
                // Like the summary in GetClinicaECMascotas, wheel input is forwarded so the outer
                // clinic table scrolls.
                t_aux.MouseWheel += new MouseEventHandler(Rtf_MouseWheel);
                t_aux.Height = 100;
                t_aux.Dock = DockStyle.Fill;
                t_aux.Name = "txtContenido";

                table.Controls.Add(t_aux);

                // Exploracion Generales y Especificas
                string IDEstudio_ProductosServicios = Lg.rc.Config.GetLocalizationRow("MascotasEI." + OnceTabla.MascotasEI.IDEstudio_ProductosServicios.ColumnName)["LabelText"].ToString();
                string IDDiagnostico = Lg.rc.Config.GetLocalizationRow("MascotasEI." + OnceTabla.MascotasEI.IDDiagnostico.ColumnName)["LabelText"].ToString();
                string Notas = Lg.rc.Config.GetLocalizationRow("MascotasEI." + OnceTabla.MascotasEI.Notas.ColumnName)["LabelText"].ToString();
                string IDTratamiento = Lg.rc.Config.GetLocalizationRow(OnceTabla.Diagnosticos.TableName + "." + OnceTabla.Diagnosticos.IDTratamiento.ColumnName)["LabelText"].ToString();

                // The product value is concatenated without ToString. This gives the same text,
                // because string concatenation converts it, with DBNull becoming empty.
                t_aux.Text = IDEstudio_ProductosServicios + ": " + rEI["Productos.Nombre"] + Environment.NewLine + Environment.NewLine
                    + IDDiagnostico + ": " + rEI["Diagnosticos.Nombre"].ToString() + Environment.NewLine + Environment.NewLine
                    + IDTratamiento + ": " + rEI["Tratamientos.Nombre"].ToString() + Environment.NewLine + Environment.NewLine
                    + Notas + ": " + (rEI[OnceTabla.MascotasEI.Notas.TableDotColumnName("MascotasEI")]).ToString() + Environment.NewLine + Environment.NewLine;


                // Ficheros/Imagenes
                AntiFlickFlowLayoutPanel flowPanelECImagenes = new AntiFlickFlowLayoutPanel();
                flowPanelECImagenes.SuspendLayout();
                flowPanelECImagenes.Name = "flowLayout";
                flowPanelECImagenes.Dock = DockStyle.Fill;
                flowPanelECImagenes.AutoScroll = true;
                // AutoScroll and AutoSize are both set, so the panel takes the size of its tiles
                // inside the auto-sized table.
                flowPanelECImagenes.AutoSize = true;

                // Matches resources whose TablaEntidad is the literal 'MascotasEI' and whose
                // IDEntidad is the record ID.
                DataTable tRecursosCE = Lg.rc.Tables[OnceTabla.Recursos.TableName].Select(OnceTabla.Recursos.TableName + "." + OnceTabla.Recursos.TablaEntidad.ColumnName + " = 'MascotasEI' AND " + OnceTabla.Recursos.TableName + "." + OnceTabla.Recursos.IDEntidad.ColumnName + " = " + idMascotasClinica + "");
                if (tRecursosCE.Rows.Count > 0)
                {
                    foreach (DataRow row in tRecursosCE.Rows)
                    {
                        string ruta = "";
                        ruta = Lg.Inicio.GetRecursosDir() + row[OnceTabla.Recursos.Ruta.ColumnName].ToString();

                        // These tiles keep the control's default size, unlike the fixed sizes set
                        // in the other resource panels.
                        ClinicaAddMuestraRecurso c = new ClinicaAddMuestraRecurso(int.Parse(row[OnceTabla.Recursos.ID.ColumnName].ToString()), ruta, row[OnceTabla.Recursos.Descripcion.ColumnName].ToString());
                        c.MostrarBotonEliminar(false);
                        c.SetEnDescripcionMode();

                        flowPanelECImagenes.Controls.Add(c);
                    }
                }
                flowPanelECImagenes.ResumeLayout();

                table.Controls.Add(flowPanelECImagenes);
                table.ResumeLayout();

                return table;
            }



            /// <summary>
            /// Returns a 30-pixel, read-only text line made of the Clinica_SeSuministro resource
            /// text, a space and the product name. Wheel input is forwarded to the outer clinic
            /// table.
            /// </summary>
            public Control GetClinicaSuministroControl(string nombreProducto)
            {
                TextBox textBoxAuxiliar = new TextBox();
                textBoxAuxiliar.ReadOnly = true;
                textBoxAuxiliar.Multiline = true;
                textBoxAuxiliar.Height = 30;
                textBoxAuxiliar.Text = Resources.Clinica_SeSuministro + " " + nombreProducto;
                textBoxAuxiliar.Dock = DockStyle.Fill;
                textBoxAuxiliar.MouseWheel += new MouseEventHandler(Rtf_MouseWheel);

                return textBoxAuxiliar;
            }

            /// <summary>
            /// Pet counterpart of GestionarSuministroPlanificadoAplicadoClientes, looking up the
            /// supply by idMascota. It updates the latest undelivered supply of the product for
            /// that pet with FechaHora, or inserts one; a null idMascota does nothing.
            /// </summary>
            public void GestionarSuministroPlanificadoAplicadoMascotas(int idProducto_, DateTime FechaHora, int idUsuario, object idMascota, object idCliente)
            {
                object idSuministro = null;

                if (idMascota != null)
                {
                    // idMascota is parsed from its ToString form, so values that are not integers
                    // throw FormatException here.
                    idSuministro = GetUltimaNoSuministradaMascotas(idProducto_, "Mascotas", int.Parse(idMascota.ToString()));
                    if (idSuministro != null)
                    {
                        UpdateMascotasSuministro(idSuministro, idUsuario, int.Parse(idMascota.ToString()), idProducto_, FechaHora, FechaHora);
                    }
                    else
                    {
                        InsertMascotasSuministro(idUsuario, int.Parse(idMascota.ToString()), idProducto_, FechaHora, FechaHora);
                    }
                }
            }


            /// <summary>
            /// Simplemente retorna el suministro en temporal creado
            /// </summary>
            /// <param name="IDSuministro"></param>
            /// <param name="CadenciaDia"></param>
            /// <param name="ConsumoDia"></param>
            /// <param name="FechaInicio"></param>
            /// <returns></returns>
            public object InsertSuministroTemporal(int IDSuministro, object CadenciaDia, object ConsumoDia, object FechaInicio)
            {
                // Each optional value becomes SQL NULL when it is null or empty. Otherwise it
                // becomes a quoted literal with single quotes doubled, so O'Neil becomes
                // 'O''Neil'. Values are written in their ToString form, so a DateTime comes out in
                // the current culture's format.
                string sIDSuministro = IDSuministro.ToString();
                string sCadenciaDia;
                if (CadenciaDia == null || CadenciaDia.ToString() == "")
                {
                    sCadenciaDia = "NULL";
                }
                else
                {
                    sCadenciaDia = "'" + CadenciaDia.ToString().Replace("'", "''") + "'";
                }
                string sConsumoDia;
                if (ConsumoDia == null || ConsumoDia.ToString() == "")
                {
                    sConsumoDia = "NULL";
                }
                else
                {
                    sConsumoDia = "'" + ConsumoDia.ToString().Replace("'", "''") + "'";
                }
                string sFechaInicio;
                if (FechaInicio == null || FechaInicio.ToString() == "")
                {
                    sFechaInicio = "NULL";
                }
                else
                {
                    sFechaInicio = "'" + FechaInicio.ToString().Replace("'", "''") + "'";
                }

                // IDSuministro is written unquoted as an integer, and the three optional values as
                // prepared above.
                Lg.rc.ExecuteNonQuery("INSERT INTO " + OnceTabla.SuministroTemporal.TableName + " (" + OnceTabla.SuministroTemporal.IDSuministro.ColumnName + ", " + OnceTabla.SuministroTemporal.CadenciaDia.ColumnName + ", " + OnceTabla.SuministroTemporal.ConsumoDia.ColumnName + ", " + OnceTabla.SuministroTemporal.FechaInicio.ColumnName + ") VALUES (" + sIDSuministro + ", " + sCadenciaDia + ", " + sConsumoDia + ", " + sFechaInicio + ")");

                // Returns whatever GetLastIdentity reports for SuministroTemporal after the
                // insert.
                return Lg.rc.Tables[OnceTabla.SuministroTemporal.TableName].GetLastIdentity();
            }

            public object UpdateSuministroTemporal(object pkValue, int IDSuministro, object CadenciaDia, object ConsumoDia, object FechaInicio)
            {
                // Returns null without writing anything when no SuministroTemporal row with
                // pkValue exists.
                if (!Lg.rc.Tables[OnceTabla.SuministroTemporal.TableName].ExistsID(pkValue))
                {
                    return null;
                }

                // The values are prepared the same way as in InsertSuministroTemporal: NULL for
                // null or empty, otherwise quoted with single quotes doubled.
                string sIDSuministro = IDSuministro.ToString();
                string sCadenciaDia;
                if (CadenciaDia == null || CadenciaDia.ToString() == "")
                {
                    sCadenciaDia = "NULL";
                }
                else
                {
                    sCadenciaDia = "'" + CadenciaDia.ToString().Replace("'", "''") + "'";
                }
                string sConsumoDia;
                if (ConsumoDia == null || ConsumoDia.ToString() == "")
                {
                    sConsumoDia = "NULL";
                }
                else
                {
                    sConsumoDia = "'" + ConsumoDia.ToString().Replace("'", "''") + "'";
                }
                string sFechaInicio;
                if (FechaInicio == null || FechaInicio.ToString() == "")
                {
                    sFechaInicio = "NULL";
                }
                else
                {
                    sFechaInicio = "'" + FechaInicio.ToString().Replace("'", "''") + "'";
                }

                Lg.rc.ExecuteNonQuery("UPDATE " + OnceTabla.SuministroTemporal.TableName + " SET " + OnceTabla.SuministroTemporal.IDSuministro.ColumnName + " = " + sIDSuministro + ", " + OnceTabla.SuministroTemporal.CadenciaDia.ColumnName + " = " + sCadenciaDia + ", " + OnceTabla.SuministroTemporal.ConsumoDia.ColumnName + " = " + sConsumoDia + ", " + OnceTabla.SuministroTemporal.FechaInicio.ColumnName + " = " + sFechaInicio + " WHERE " + OnceTabla.SuministroTemporal.IDSuministro.ColumnName + " = " + pkValue.ToString());

                return pkValue;
            }


            /// <summary>
            /// Logs an access to a record as its entity table name, numeric ID and timestamp, and
            /// returns the new identity. A null or empty table name returns null without inserting.
            /// </summary>
            public object InsertAccesosAFicha(string TablaEntidad, int ValorEntidad, DateTime FechaHora)
            {
                if (TablaEntidad == null || TablaEntidad.ToString() == "")
                {
                    return null;
                }
                if (ValorEntidad.ToString() == "")
                {
                    return null;
                }
                if (FechaHora.ToString() == "")
                {
                    return null;
                }

                // The table name is quoted with single quotes doubled; the numeric ID is written
                // without quotes.
                string sTablaEntidad = "'" + TablaEntidad.Replace("'", "''") + "'";
                string sValorEntidad = ValorEntidad.ToString();
                // The timestamp goes through Lg.rc.GetSQLString with false, whereas the supply
                // queries above pass true.
                string sFechaHora = Lg.rc.GetSQLString(FechaHora, false);


                Lg.rc.ExecuteNonQuery("INSERT INTO " + OnceTabla.AccesosAFicha.TableName + " (" + OnceTabla.AccesosAFicha.TablaEntidad.ColumnName + ", " + OnceTabla.AccesosAFicha.ValorEntidad.ColumnName + ", " + OnceTabla.AccesosAFicha.FechaHora.ColumnName + ") VALUES (" + sTablaEntidad + ", " + sValorEntidad + ", " + sFechaHora + ")");

                return Lg.rc.Tables[OnceTabla.AccesosAFicha.TableName].GetLastIdentity();
            }

            /// <summary>
            /// Lists every undelivered supply for one owner, oldest FechaTentativa first, with
            /// product name, supply ID and both dates. The ID is a pet ID when Lg.tipoAplicacion is
            /// SelvoLix and a client ID otherwise.
            /// </summary>
            public DataTable GetSuministroPlanificadoVencidoYPendiente(int idMascota_Cliente)
            {
                // Iniciamos la tabla
                string sqlTablaPlanificadas = "";

                if (Lg.tipoAplicacion == TipoAplicacion.SelvoLix)
                {
                    // The WHERE clause filters on the joined Mascotas.ID. As a result, supply rows
                    // with no matching pet drop out even though the join is a LEFT JOIN.
                    sqlTablaPlanificadas = "SELECT [" + OnceTabla.Productos.Nombre.TableDotColumnName(OnceTabla.Productos.TableName) + "], [" + OnceTabla.Suministro.ID.TableDotColumnName(OnceTabla.Suministro.TableName) + "], [" + OnceTabla.Suministro.FechaTentativa.TableDotColumnName(OnceTabla.Suministro.TableName) + "], [" + OnceTabla.Suministro.FechaSuministro.TableDotColumnName(OnceTabla.Suministro.TableName) + "] "
                        + " FROM ((" + OnceTabla.Suministro.TableName + " LEFT JOIN " + OnceTabla.Productos.TableName + " ON " + OnceTabla.Suministro.IDProducto.TableDotColumnName(OnceTabla.Suministro.TableName) + " = " + OnceTabla.Productos.ID.TableDotColumnName(OnceTabla.Productos.TableName) + ") "
                        + "LEFT JOIN " + OnceTabla.Mascotas.TableName + " ON " + OnceTabla.Mascotas.ID.TableDotColumnName(OnceTabla.Mascotas.TableName) + " = " + OnceTabla.Suministro.IDMascota.TableDotColumnName(OnceTabla.Suministro.TableName) + ") "
                        + " WHERE " + OnceTabla.Mascotas.ID.TableDotColumnName(OnceTabla.Mascotas.TableName) + " = " + idMascota_Cliente + " AND " + OnceTabla.Suministro.FechaSuministro.TableDotColumnName(OnceTabla.Suministro.TableName) + " IS NULL "
                        + " ORDER BY " + OnceTabla.Suministro.FechaTentativa.TableDotColumnName(OnceTabla.Suministro.TableName);
                }
                else
                {
                    // Same shape, joined through Suministro.IDCliente to Clientes and filtered on
                    // Clientes.ID, with the same effect for missing clients.
                    sqlTablaPlanificadas = "SELECT [" + OnceTabla.Productos.Nombre.TableDotColumnName(OnceTabla.Productos.TableName) + "], [" + OnceTabla.Suministro.ID.TableDotColumnName(OnceTabla.Suministro.TableName) + "], [" + OnceTabla.Suministro.FechaTentativa.TableDotColumnName(OnceTabla.Suministro.TableName) + "], [" + OnceTabla.Suministro.FechaSuministro.TableDotColumnName(OnceTabla.Suministro.TableName) + "] "
                        + " FROM ((" + OnceTabla.Suministro.TableName + " LEFT JOIN " + OnceTabla.Productos.TableName + " ON " + OnceTabla.Suministro.IDProducto.TableDotColumnName(OnceTabla.Suministro.TableName) + " = " + OnceTabla.Productos.ID.TableDotColumnName(OnceTabla.Productos.TableName) + ") "
                        + "LEFT JOIN " + OnceTabla.Clientes.TableName + " ON " + OnceTabla.Clientes.ID.TableDotColumnName(OnceTabla.Clientes.TableName) + " = " + OnceTabla.Suministro.IDCliente.TableDotColumnName(OnceTabla.Suministro.TableName) + ") "
                        + " WHERE " + OnceTabla.Clientes.ID.TableDotColumnName(OnceTabla.Clientes.TableName) + " = " + idMascota_Cliente + " AND " + OnceTabla.Suministro.FechaSuministro.TableDotColumnName(OnceTabla.Suministro.TableName) + " IS NULL "
                        + " ORDER BY " + OnceTabla.Suministro.FechaTentativa.TableDotColumnName(OnceTabla.Suministro.TableName);
                }

                return Lg.rc.ExecuteDataTable(sqlTablaPlanificadas);
            }


            /// <summary>
            /// Stores the grid's current sort column name and direction in Config.Cfg.General. An
            /// unsorted grid (SortOrder None) leaves the stored values untouched.
            /// </summary>
            private void grd_Sorted(object sender, EventArgs e)
            {
                DataGridView grd = (DataGridView)sender;
                if (grd.SortOrder != SortOrder.None)
                {
                    Once.Config.Config.Cfg.General.PlanificadasOrdenColumna = grd.SortedColumn.Name;
                    if (grd.SortOrder == SortOrder.Ascending)
                    {
                        Once.Config.Config.Cfg.General.PlanificadasOrdenColumnaDireccion = System.ComponentModel.ListSortDirection.Ascending;
                    }
                    else
                    {
                        Once.Config.Config.Cfg.General.PlanificadasOrdenColumnaDireccion = System.ComponentModel.ListSortDirection.Descending;
                    }
                }
            }

            /// <summary>
            /// Colors each row before painting. Rows with a FechaSuministro are light green;
            /// undelivered rows due today or later are light yellow, and those past due are light
            /// red. Only dates are compared, so a supply due earlier today is still yellow.
            /// </summary>
            void grd_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;

                // Status
                if (grd.Rows[e.RowIndex].Cells[OnceTabla.Suministro.FechaSuministro.ColumnName].Value.ToString() != "")
                {
                    grd.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(128, 255, 128);
                }
                else
                {
                    // FechaTentativa is parsed from its string form using the current culture.
                    DateTime date = DateTime.Parse(grd.Rows[e.RowIndex].Cells[OnceTabla.Suministro.FechaTentativa.ColumnName].Value.ToString());
                    if (date.Date >= DateTime.Now.Date)
                    {
                        grd.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 255, 128);
                    }
                    else
                    {
                        grd.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.FromArgb(255, 128, 128);
                    }
                }
            }

            /// <summary>
            /// Sets tooltips and displayed values column by column. Each branch reads the row's
            /// FechaSuministro or FechaTentativa, so the grid needs columns with those names.
            /// </summary>
            void grd_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;

                // Poner tooltip a la columna de la fecha de suministro
                if (grd.Columns[e.ColumnIndex].Name.Equals(OnceTabla.Suministro.FechaSuministro.ColumnName))
                {
                    object objValue;
                    objValue = grd[OnceTabla.Suministro.FechaSuministro.ColumnName, e.RowIndex].Value;
                    if (objValue != null && objValue.ToString() != "")
                    {
                        DateTime date = DateTime.Parse(objValue.ToString());
                        grd[OnceTabla.Suministro.FechaSuministro.ColumnName.ToString(), e.RowIndex].ToolTipText = Resources.planificadas_FechaDeSuministro + date.ToString("D");
                    }
                    else
                    {
                        grd[OnceTabla.Suministro.FechaSuministro.ColumnName.ToString(), e.RowIndex].ToolTipText = "";
                    }
                }

                // The SiNo column shows the localized yes or no, depending on whether the same
                // row's FechaSuministro is set.
                if (grd.Columns[e.ColumnIndex].Name.Equals("SiNo"))
                {
                    object objValue;
                    objValue = grd[OnceTabla.Suministro.FechaSuministro.ColumnName, e.RowIndex].Value;
                    if (objValue != null && objValue.ToString() != "")
                    {
                        e.Value = Resources.g_Si;
                    }
                    else
                    {
                        e.Value = Resources.g_No;

                    }
                }

                if (grd.Columns[e.ColumnIndex].Name.Equals(OnceTabla.Suministro.FechaTentativa.ColumnName))
                {
                    // The tentative-date tooltip starts with the localized prefix and the long
                    // date form.
                    DateTime dateTentativa = DateTime.Parse(grd[OnceTabla.Suministro.FechaTentativa.ColumnName.ToString(), e.RowIndex].Value.ToString());
                    grd[OnceTabla.Suministro.FechaTentativa.ColumnName.ToString(), e.RowIndex].ToolTipText = Resources.planificadas_FechaTentativa + dateTentativa.ToString("D");

                    // TimeSpan.Days truncates toward zero, so a date 3 days and 5 hours ago gives
                    // -3, while one 10 hours ago gives 0 and adds no overdue note.
                    int diasDiferencia = (dateTentativa - DateTime.Now).Days;
                    if (diasDiferencia < 0)
                    {
                        // The note appends the localized text, the day count made positive and the
                        // localized word for days, so -3 is shown as 3.
                        grd[OnceTabla.Suministro.FechaTentativa.ColumnName.ToString(), e.RowIndex].ToolTipText +=
                            ". (" + Resources.planificadas_VencidaHace + diasDiferencia * -1 + Resources.planificadas_dias + ")";
                    }
                }

                // The Imagen column shows the filled check image for delivered rows and the empty
                // check image otherwise.
                if (grd.Columns[e.ColumnIndex].Name.Equals("Imagen"))
                {
                    if (grd[OnceTabla.Suministro.FechaSuministro.ColumnName, e.RowIndex].Value.ToString() != "")
                    {
                        e.Value = Resources.checkVerdePNG;
                    }
                    else
                    {
                        e.Value = Resources.checkVerdePNG16_16_Vacio;
                    }
                }
            }
        }
    }
}
