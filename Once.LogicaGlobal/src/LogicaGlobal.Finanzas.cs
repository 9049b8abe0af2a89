/*
 * Builds and formats the WinForms grids of this finance class: the product list with per-row stock
 * colouring, the product and payment lines of a Ventas or Compras record, and a client's
 * MedicinaPrepaga payments from ClientesOSPagos. It also supplies the helpers around them:
 * quantity text for simple and compound units, comprobante numbering, and printed Factura header
 * and footer text. Data comes from the shared Lg.rc connection as DataTables, is reshaped in
 * memory where needed and then bound. Columns are then looked up by the names the queries return,
 * so a query and its column setup must change together. Grid event handlers are attached once per
 * grid, guarded by grd.Tag or by DataSource being null, because each load method can run many
 * times on the same grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Once.Lib;
using Once.Config;

namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        public partial class FinanzasClass
        {
            #region Métodos y elementos que tienen que ver con el GRID de Productos

            /// <summary>
            /// Values are set explicitly starting at 1, so a stored 0 matches no member.
            /// </summary>
            public enum TiposPreciosProductos
            {
                Fijo = 1,
                CN_P = 2,
                CN_IV_P = 3,
            }
            /// <summary>
            /// Each member's value matches the digit in the Precio1 to Precio4 column names;
            /// CargarGrillaProductos passes one member per price column to GetPrecioProducto.
            /// </summary>
            public enum PreciosProductos
            {
                Precio1 = 1,
                Precio2 = 2,
                Precio3 = 3,
                Precio4 = 4,
            }

            /// <summary>
            /// Se ocupa de traer los productos de la db, parsear los valores y colocar la toda la configuración
            /// para que el grid se muestre correctamente.
            /// </summary>
            public void CargarGrillaProductos(DataGridView grd)
            {
                // Layout is suspended for the whole rebuild and resumed at the end, so clearing,
                // binding and the many column changes below cause one relayout instead of one per
                // change.
                grd.SuspendLayout();

                // Clearing the source, rows and columns first lets the method run repeatedly on
                // the same grid: the columns are regenerated from the new table, so no column
                // setting from an earlier load carries over.
                grd.DataSource = null;
                grd.Rows.Clear();
                grd.Columns.Clear();
                grd.ShowCellErrors = false;

                // The LEFT JOINs keep every product even without a matching category, unit or
                // ProductosServicios row; such products get DBNull in the joined fields.
                string str = "SELECT Productos.ID, [Productos.Nombre], [ProductosCategorias.Nombre], Productos.Costo, Productos.Cantidad, Productos.Precio1, Productos.Precio2, Productos.Precio3, Productos.Precio4, " +
                " Productos.CantidadU, Productos.CantidadMinima, ProductosServicios.IDProducto, [ProductosUnidades.Nombre], Productos.IDPrecio1Calcular, Productos.IDPrecio2Calcular, " +
                " Productos.IDPrecio3Calcular, Productos.IDPrecio4Calcular, Productos.Precio1Impuesto, Productos.Precio2Impuesto, Productos.Precio3Impuesto, Productos.Precio4Impuesto, " +
                " Productos.Precio1Porcentaje, Productos.Precio2Porcentaje, Productos.Precio3Porcentaje, Productos.Precio4Porcentaje, ProductosCategorias.EsCategoriaServicios " +
                " FROM (((Productos LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) " +
                " LEFT JOIN ProductosUnidades ON Productos.IDUnidad = ProductosUnidades.ID) " +
                " LEFT JOIN ProductosServicios ON Productos.ID = ProductosServicios.IDProducto) " +
                " ORDER BY Productos.Nombre";

                DataTable dt = Lg.rc.ExecuteDataTable(str);
                // Extra column for the formatted quantity, filled row by row below; a DataTable
                // column added by name only is string-typed.
                dt.Columns.Add("CantidadStr");

                //Acomodo de datos
                foreach (DataRow row in dt.Rows)
                {
                    //Se jode con la cantidad si el producto es de la categoría de servicios
                    object obj = row["EsCategoriaServicios"];
                    // The flag is read through its text with bool.Parse, so its ToString must be
                    // True or False; DBNull counts as not a service category.
                    if (obj != DBNull.Value && bool.Parse(obj.ToString()))
                    {
                        // This also leaves CantidadStr empty for the row and makes
                        // grdProductos_RowPrePaint skip the stock colouring, because it treats a
                        // DBNull Cantidad as white.
                        row["Cantidad"] = DBNull.Value;//Hago esto para que la seteada de la cantidad con el decimal funcione.
                    }
                    else
                    {
                        // Quantity text is built only for non-service rows, and Cantidad and
                        // CantidadU must then parse as decimals.
                        row["CantidadStr"] = GetCantidadProducto(decimal.Parse(row["Cantidad"].ToString()),
                                                        decimal.Parse(row["CantidadU"].ToString()),
                                                        row["ProductosUnidades.Nombre"].ToString());
                    }

                    // Each stored price is overwritten in the in-memory table with
                    // GetPrecioProducto's result for that row and price slot before binding, so
                    // the grid shows the returned values; nothing here writes the table back.
                    row["Precio1"] = GetPrecioProducto(row, PreciosProductos.Precio1);
                    row["Precio2"] = GetPrecioProducto(row, PreciosProductos.Precio2);
                    row["Precio3"] = GetPrecioProducto(row, PreciosProductos.Precio3);
                    row["Precio4"] = GetPrecioProducto(row, PreciosProductos.Precio4);
                }

                // Binding generates one grid column per DataTable column, named after it; every
                // grd.Columns lookup below depends on those names, including dotted ones such as
                // Productos.Nombre.
                grd.DataSource = dt;

                grd.AllowUserToAddRows = false;
                grd.AllowUserToDeleteRows = false;
                grd.AllowUserToResizeRows = false;
                grd.AllowUserToResizeColumns = true;
                grd.ReadOnly = true;
                grd.RowHeadersVisible = false;
                grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grd.Font = new System.Drawing.Font("Microsoft Sans Serif", 7);
                grd.MultiSelect = true;
                grd.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;

                // These columns stay bound but hidden; grdProductos_RowPrePaint still reads
                // Cantidad and CantidadMinima from their hidden cells.
                grd.Columns["ID"].Visible = false;
                grd.Columns["ProductosUnidades.Nombre"].Visible = false;
                grd.Columns["Cantidad"].Visible = false;
                grd.Columns["CantidadU"].Visible                    = false;
                grd.Columns["CantidadMinima"].Visible               = false;
                grd.Columns["IDProducto"].Visible                   = false;

                // Header texts come from localization rows keyed by table and column name; the
                // Productos.Cantidad label is reused for CantidadStr, which is the quantity the
                // user sees.
                grd.Columns["Productos.Nombre"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Nombre")["LabelText"].ToString();
                grd.Columns["Productos.Nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                grd.Columns["ProductosCategorias.Nombre"].HeaderText = Lg.rc.Config.GetLocalizationRow("ProductosCategorias.Nombre")["LabelText"].ToString();
                grd.Columns["ProductosCategorias.Nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                grd.Columns["Costo"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Costo")["LabelText"].ToString();
                grd.Columns["Costo"].DefaultCellStyle.Format = "f2";
                grd.Columns["Costo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Costo"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                // CantidadStr was added last to the table, so DisplayIndex moves it to the fifth
                // display position, counting hidden columns.
                grd.Columns["CantidadStr"].DisplayIndex = 4;
                grd.Columns["CantidadStr"].DefaultCellStyle.Format = "f2";
                grd.Columns["CantidadStr"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["CantidadStr"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Cantidad")["LabelText"].ToString();
                grd.Columns["CantidadStr"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                grd.Columns["Precio1"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Precio1")["LabelText"].ToString();
                grd.Columns["Precio1"].DefaultCellStyle.Format = "f2";
                grd.Columns["Precio1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Precio1"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                grd.Columns["Precio2"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Precio2")["LabelText"].ToString();
                grd.Columns["Precio2"].DefaultCellStyle.Format = "f2";
                grd.Columns["Precio2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Precio2"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                grd.Columns["Precio3"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Precio3")["LabelText"].ToString();
                grd.Columns["Precio3"].DefaultCellStyle.Format = "f2";
                grd.Columns["Precio3"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Precio3"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                grd.Columns["Precio4"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Precio4")["LabelText"].ToString();
                grd.Columns["Precio4"].DefaultCellStyle.Format = "f2";
                grd.Columns["Precio4"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Precio4"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

                // The per-price helper columns stay bound but hidden, so only the four price
                // columns are shown.
                grd.Columns["IDPrecio1Calcular"].Visible = false;
                grd.Columns["IDPrecio2Calcular"].Visible = false;
                grd.Columns["IDPrecio3Calcular"].Visible = false;
                grd.Columns["IDPrecio4Calcular"].Visible = false;
                grd.Columns["Precio1Porcentaje"].Visible = false;
                grd.Columns["Precio2Porcentaje"].Visible = false;
                grd.Columns["Precio3Porcentaje"].Visible = false;
                grd.Columns["Precio4Porcentaje"].Visible = false;
                grd.Columns["Precio1Impuesto"].Visible = false;
                grd.Columns["Precio2Impuesto"].Visible = false;
                grd.Columns["Precio3Impuesto"].Visible = false;
                grd.Columns["Precio4Impuesto"].Visible = false;

                // Tag serves as a one-time flag: the grid object persists across reloads, so
                // without this guard each call would add another RowPrePaint subscription and the
                // handler would run several times per row.
                if (grd.Tag == null)
                {
                    grd.RowPrePaint += new DataGridViewRowPrePaintEventHandler(grdProductos_RowPrePaint);
                    grd.Tag = true;
                }

                grd.ResumeLayout();

            }
            /// <summary>
            /// Any slash marks a compound unit, for example caja/kg; a null unit throws.
            /// </summary>
            public bool EsUnidadCompleja(string unidad)
            {
                if (unidad.IndexOf("/") != -1)
                { return true; }
                else
                { return false; }
            }

            /// <summary>
            /// Compound units show the quantity divided by cantidadU next to the total, and simple
            /// units show only the total. Example: (10, 2, "caja/kg") gives 5.00caja / 10.00kg and
            /// (3, 0, "kg") gives 3.00kg, with the decimal separator of the current culture.
            /// </summary>
            public string GetCantidadProducto(decimal cantidad, decimal cantidadU, string unidad)
            {
                // This default is kept only for a compound unit whose cantidadU is zero, where the
                // division is skipped: (10, 0, "caja/kg") returns 0caja/kg, without f2 formatting.
                string ret = "0" + unidad;

                if (EsUnidadCompleja(unidad))
                {
                    if (cantidadU != decimal.Zero)
                    {
                        decimal div = (cantidad / cantidadU);
                        ret = div.ToString("f2") + GetPrimeraUnidad(unidad) + " / " + cantidad.ToString("f2") + GetSegundaUnidad(unidad);
                    }
                }
                else
                {
                    ret = cantidad.ToString("f2") + unidad;
                }

                return ret;
            }

            /// <summary>
            /// Returns the text before the first slash; without a slash the whole unit comes back.
            /// </summary>
            public string GetPrimeraUnidad(string unidad)
            { return unidad.Split('/')[0]; }
            /// <summary>
            /// Exactly one slash returns the part after it. No slash returns the unit itself, and
            /// more than one slash also falls back to the part before the first slash.
            /// </summary>
            public string GetSegundaUnidad(string unidad)
            {
                var split = unidad.Split('/');
                if (split.Length == 2)
                {
                    return split[1];
                }
                else
                {
                    return split[0];//Si las unidades son simples, lo que devuelvo es una sola unidad.
                }
            }
            /// <summary>
            /// Colours each row from its stock just before it is painted: exactly zero is red, any
            /// other value at or below CantidadMinima is yellow, and the rest is white. Example:
            /// Cantidad 3 with CantidadMinima 5 gives yellow; 6 with 5 gives white.
            /// </summary>
            private void grdProductos_RowPrePaint(object sender, DataGridViewRowPrePaintEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;
                DataGridViewRow row = grd.Rows[e.RowIndex];

                // Every branch sets a colour, so a row painted red or yellow earlier is reset once
                // its stock changes; CantidadMinima is parsed only in this branch and must then
                // hold a number.
                if (row.Cells["Cantidad"].Value != DBNull.Value)
                {
                    decimal cantidad = decimal.Parse(row.Cells["Cantidad"].Value.ToString());
                    decimal cantidadMinima = decimal.Parse(row.Cells["CantidadMinima"].Value.ToString());

                    if (cantidad == decimal.Zero)
                    { row.DefaultCellStyle.BackColor = System.Drawing.Color.Red; }
                    else if (cantidad <= cantidadMinima)
                    { row.DefaultCellStyle.BackColor = System.Drawing.Color.Yellow; }
                    else
                    { row.DefaultCellStyle.BackColor = System.Drawing.Color.White; }
                }
                else
                {
                    row.DefaultCellStyle.BackColor = System.Drawing.Color.White;
                }
            }

            public struct ProductoPrecioUnidad
            {//Esta struct se usa para determinar el precio total del producto según su precio y la unidad que componga su precio.
                public string unidad;
                public decimal precio;
                public decimal costo;
            }
            #endregion

            /// <summary>
            /// Ventas y Compras
            /// </summary>
            public enum TiposMovimientos
            {
                /// <summary>
                /// Only Ventas and Compras are handled by the two grid loaders below; for
                /// VentasPagos or ComprasPagos neither branch runs and the table stays null.
                /// </summary>
                Ventas, VentasPagos, Compras, ComprasPagos
            }

            public delegate void ObjetoRemovedFromGrilla(object sender, EventArgs e);
            public event ObjetoRemovedFromGrilla objetoRemovedFromGrilla;

            /// <summary>
            /// Loads the product lines of one Ventas or Compras record by id through Lg.Finanzas
            /// and shows them with Precio and SubTotal formatted; the returned table must contain
            /// every column named below.
            /// </summary>
            public void CargarGrillaProductosVentasCompras(int id, FinanzasClass.TiposMovimientos tipo, DataGridView grd)
            {
                grd.DataSource = null;
                DataTable dt = null;
                if (tipo == FinanzasClass.TiposMovimientos.Ventas)
                {
                    dt = Lg.Finanzas.GetProductosVenta(id);
                }
                else if (tipo == FinanzasClass.TiposMovimientos.Compras)
                {
                    dt = Lg.Finanzas.GetProductosCompra(id);
                }
                grd.DataSource = dt;

                grd.Columns["IDProducto"].Visible = false;
                grd.Columns["Impuesto"].Visible = false;
                grd.Columns["DescuentoRecargo"].Visible = false;
                grd.Columns["Cantidad"].Visible = false;
                grd.Columns["Unidad"].Visible = false;
                grd.Columns["Precio"].DefaultCellStyle.Format = "f2";
                grd.Columns["Precio"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["SubTotal"].DefaultCellStyle.Format = "f2";
                grd.Columns["SubTotal"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["CantidadUnidad"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                // The combined CantidadUnidad text is moved to display position 2, while the raw
                // Cantidad and Unidad columns are hidden.
                grd.Columns["CantidadUnidad"].DisplayIndex = 2;
                grd.Columns["CantidadUnidad"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
                grd.Columns["SubTotal"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
                grd.Columns["Precio"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
            }
            /// <summary>
            /// Follows the same flow as the product loader, for the payments of the record: the
            /// comprobante type name and the Cancelado flag are hidden, and Comprobante and
            /// DenominacionCorta are moved to the front.
            /// </summary>
            public void CargarGrillaPagosVentasCompras(int id, FinanzasClass.TiposMovimientos tipo, DataGridView grd)
            {
                grd.DataSource = null;
                DataTable dt = null;
                if (tipo == FinanzasClass.TiposMovimientos.Ventas)
                {
                    dt = Lg.Finanzas.GetPagosVenta(id);
                }
                else if (tipo == FinanzasClass.TiposMovimientos.Compras)
                {
                    dt = Lg.Finanzas.GetPagosCompra(id);
                }
                grd.DataSource = dt;

                grd.Columns["ListaTiposComprobantes.Nombre"].Visible = false;
                grd.Columns["Cancelado"].Visible = false;
                grd.Columns["Pago"].DefaultCellStyle.Format = "f2";
                grd.Columns["Pago"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Pago"].AutoSizeMode = DataGridViewAutoSizeColumnMode.DisplayedCellsExceptHeader;
                grd.Columns["Comprobante"].DisplayIndex = 1;
                grd.Columns["DenominacionCorta"].DisplayIndex = 2;
            }
            public enum CasosEspecialesGrillaVentas
            {
                Deuda = -1,
                SaldoAFavor = -2,
            }

            /// <summary>
            /// Reads the ID cell of the given row; a null cell value throws, and text that is not
            /// an integer throws FormatException.
            /// </summary>
            public int GetIDVentaCompra(DataGridViewRow grdVentasSelectedRow)
            {
                return int.Parse(grdVentasSelectedRow.Cells["ID"].Value.ToString());
            }

            /// <summary>
            /// Applies a shared look for read-only, single-selection grids: rows grow to fit
            /// wrapped text, and rows alternate White and WhiteSmoke. Selection colours are copied
            /// from the grid's default cell colours, so a selected row gets no highlight colour of
            /// its own.
            /// </summary>
            public void SetFormatoGrillasPagos_Productos(DataGridView grd)
            {
                grd.SuspendLayout();

                grd.AllowUserToAddRows = false;
                grd.AllowUserToDeleteRows = false;
                grd.ReadOnly = true;
                grd.RowHeadersVisible = false;
                grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grd.Font = new System.Drawing.Font("Microsoft Sans Serif", 7);
                grd.MultiSelect = false;
                grd.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                grd.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                grd.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
                grd.DefaultCellStyle.SelectionBackColor = grd.DefaultCellStyle.BackColor;
                grd.DefaultCellStyle.SelectionForeColor = grd.DefaultCellStyle.ForeColor;
                grd.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                grd.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;

                grd.ResumeLayout();
            }

            /// <summary>
            /// Counts the VentasPagos rows of one Ventas record whose Cancelado is 0. idVenta may
            /// be any object whose text parses as a long, and a null or DBNull scalar yields 0.
            /// </summary>
            public int GetNumeroPagosNoCancelados(object idVenta)
            {
                object sc = Lg.rc.ExecuteScalar("SELECT COUNT(ID) FROM VentasPagos WHERE IDVenta = " + long.Parse(idVenta.ToString()) + " AND VentasPagos.Cancelado = 0");

                if (sc != null && sc != DBNull.Value)
                { return int.Parse(sc.ToString()); }
                else
                { return 0; }
            }

            /// <summary>
            /// Finds the product of the newest VentasDetalle line, ordered by Ventas.FechaHora, for
            /// the given Mascota whose category has EsCategoriaAlimentos = -1. Returns it as a
            /// boxed int, or null when ExecuteScalar returns null.
            /// </summary>
            internal object GetUltimoAlimentoConsumido(int idMascota)
            {
                string SQLast = "SELECT TOP 1 Productos.ID " +
                " FROM (((VentasDetalle LEFT JOIN Productos ON VentasDetalle.IDProducto = Productos.ID) LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) " +
                " LEFT JOIN Ventas ON VentasDetalle.IDVenta = Ventas.ID) " +
                " WHERE ProductosCategorias.EsCategoriaAlimentos = -1 AND Ventas.IDMascota = " + idMascota + " ORDER BY Ventas.FechaHora DESC";

                object sc = Lg.rc.ExecuteScalar(SQLast);
                if (sc != null)
                { return int.Parse(sc.ToString()); }
                else
                { return null; }
            }

            public void UpdateFlagUltimoAlimentoConsumido(int idMascota)
            {
                // A null result becomes the SQL literal NULL so it can be concatenated into either
                // statement below; otherwise the product ID's text goes in.
                object sc = GetUltimoAlimentoConsumido(idMascota);
                if (sc == null)
                { sc = "NULL"; }

                // Keeps one MascotasFlags row per Mascota: it inserts when ExistsID finds none,
                // and otherwise updates that row in place.
                if (!Lg.rc.Tables["MascotasFlags"].ExistsID(idMascota))
                {
                    Lg.rc.ExecuteNonQuery("INSERT INTO MascotasFlags (IDMascota, IDUltimoAlimentoConsumido) VALUES (" + idMascota + ", " + sc + ")");
                }
                else
                {
                    Lg.rc.ExecuteNonQuery("UPDATE MascotasFlags SET IDUltimoAlimentoConsumido = " + sc + " WHERE IDMascota = " + idMascota);
                }
            }

            /// <summary>
            /// Builds the top or bottom block of printed Factura text from the configured item
            /// lists. Each item adds its Texto, then the value for its Valor_Asociacion
            /// placeholder, then a CRLF. Example: Texto "Fecha: " with &lt;F1&gt; gives Fecha: plus
            /// today's short date and a line break.
            /// </summary>
            public string GetEncabezado_Pie_Factura(object idCliente, int idListaTiposComprobantes, bool parteSuperior_falseEsInferior)
            {
                string ret = "";

                List<Once.Config.FinanzasCfg.CabezaFacturaImpresionOBJ> lstComandas = Config.Config.Cfg.Finanzas.ParteSuperiorFactura;
                if (!parteSuperior_falseEsInferior)
                { 
                    lstComandas = Config.Config.Cfg.Finanzas.ParteInferiorFactura;
                }
                foreach (Once.Config.FinanzasCfg.CabezaFacturaImpresionOBJ item in lstComandas)
                {
                    ret += item.Texto;

                    // Client placeholders are resolved only when idCliente is given and exists in
                    // Clientes; otherwise the item still outputs its Texto and line break, just
                    // without a value.
                    if (item.Valor_Asociacion.StartsWith("<Clientes."))
                    {   //Reemplazo datos del cliente
                        if (idCliente == null || idCliente.ToString() == "" || !Lg.rc.Tables["Clientes"].ExistsID(idCliente))
                        {
                        }
                        else
                        {
                            switch (item.Valor_Asociacion)
                            {
                                case "<Clientes.Direccion>":
                                    ret += Lg.rc.Tables["Clientes"].FindScalar(idCliente, "Direccion").ToString();
                                    break;
                                case "<Clientes.Emails>":
                                    ret += Lg.rc.Tables["Clientes"].FindScalar(idCliente, "Emails").ToString();
                                    break;
                                case "<Clientes.IdentificacionRegional>":
                                    ret += Lg.rc.Tables["Clientes"].FindScalar(idCliente, "IdentificacionRegional").ToString();
                                    break;
                                case "<Clientes.Nombre>":
                                    ret += Lg.rc.Tables["Clientes"].FindScalar(idCliente, "Nombre").ToString();
                                    break;
                                case "<Clientes.TipoFiscal>":
                                    // Uses two lookups: IDTipoFiscal from ClientesAmpliado, then
                                    // the Nombre of that ID in ListaTiposFiscales.
                                    ret += Lg.rc.Tables["ListaTiposFiscales"].FindScalar(Lg.rc.Tables["ClientesAmpliado"].FindScalar(idCliente, "IDTipoFiscal"), "Nombre").ToString();
                                    break;
                                case "<Clientes.ValorFiscal>":
                                    ret += Lg.rc.Tables["ClientesAmpliado"].FindScalar(idCliente, "ValorFiscal").ToString();
                                    break;
                                // An unknown <Clientes. placeholder adds nothing, unlike the
                                // general switch below, which copies unknown values.
                                default:
                                    break;
                            }
                        }
                    }
                    else
                    {//Reemplazo datos de los campos generales
                        switch (item.Valor_Asociacion)
                        {
                            case "<F1>":
                                ret += DateTime.Now.ToShortDateString();
                                break;
                            case "<N>":
                                // Shows the current stored number formatted by
                                // GetNumeroComprobante_Str; nothing is incremented here.
                                ret += Lg.Finanzas.GetNumeroComprobante_Str(idListaTiposComprobantes);
                                break;
                            case "<V1>":
                                ret += Config.Config.Cfg.General.DatosVeterinaria.RazonSocial;
                                break;
                            case "<V2>":
                                ret += Config.Config.Cfg.General.DatosVeterinaria.Propietario;
                                break;
                            case "<V3>":
                                ret += Config.Config.Cfg.General.DatosVeterinaria.Direccion;
                                break;
                            case "<V4>":
                                ret += Config.Config.Cfg.General.DatosVeterinaria.Telefonos;
                                break;
                            case "<V5>":
                                ret += Config.Config.Cfg.General.DatosVeterinaria.Emails;
                                break;
                            default:
                                // Unknown general placeholders are copied literally, so plain text
                                // placed in Valor_Asociacion is printed as is.
                                ret += item.Valor_Asociacion;
                                break;
                        }
                    }
                    ret += "\r\n";
                }

                return ret;
            }

            /// <summary>
            /// Reads the stored Numero for a comprobante type; its text must parse as a long.
            /// </summary>
            public long GetNumeroComprobante(int idListaTiposComprobantes)
            {
                return long.Parse(Lg.rc.Tables["ListaTiposComprobantes"].FindScalar(idListaTiposComprobantes, "Numero").ToString());
            }

            public long GetNumeroComprobante_Serie(int idListaTiposComprobantes)
            {
                return long.Parse(Lg.rc.Tables["ListaTiposComprobantes"].FindScalar(idListaTiposComprobantes, "Serie").ToString());
            }

            /// <summary>
            /// The increment is done in SQL, relative to the stored value, and the new value is not
            /// returned; read it afterwards with GetNumeroComprobante.
            /// </summary>
            public void IncrementarNumeroComprobante(int idListaTiposComprobantes)
            {
                string sqlStr = "UPDATE ListaTiposComprobantes SET Numero = Numero + 1 WHERE ID = " + idListaTiposComprobantes;
                Lg.rc.ExecuteNonQuery(sqlStr);
            }
            public void IncrementarNumeroComprobante_Serie(int idListaTiposComprobantes)
            {
                string sqlStr = "UPDATE ListaTiposComprobantes SET Serie = Serie + 1 WHERE ID = " + idListaTiposComprobantes;
                Lg.rc.ExecuteNonQuery(sqlStr);
            }

            /// <summary>
            /// Formats the number as Serie-Numero with zero padding: 4 and 8 digits by default, or
            /// the stored DigitosPresentacion values when they are non-null and not negative.
            /// Example: Serie 3 and Numero 125 with the defaults give 0003-00000125; with 0 stored
            /// for both, 3-125. Longer values are not cut.
            /// </summary>
            public string GetNumeroComprobante_Str(int idListaTiposComprobantes)
            {
                long digitosSerie = 4, digitosNumero = 8;
                object scalar = Lg.rc.Tables["ListaTiposComprobantes"].FindScalar(idListaTiposComprobantes, "DigitosPresentacionSerie");
                if (scalar != DBNull.Value && long.Parse(scalar.ToString()) >= 0)
                { digitosSerie = long.Parse(scalar.ToString()); }

                scalar = Lg.rc.Tables["ListaTiposComprobantes"].FindScalar(idListaTiposComprobantes, "DigitosPresentacionNumero");
                if (scalar != DBNull.Value && long.Parse(scalar.ToString()) >= 0)
                { digitosNumero = long.Parse(scalar.ToString()); }

                long numComp = GetNumeroComprobante(idListaTiposComprobantes);
                return GetNumeroComprobante_Serie(idListaTiposComprobantes).ToString("D" + digitosSerie) + "-" + numComp.ToString("D" + digitosNumero);
            }

            /// <summary>
            /// Restarts only Numero at 1; Serie is left unchanged.
            /// </summary>
            private void ResetNumeroComprobanteAUno(object idListaTiposComprobantes)
            {
                string sqlStr = "UPDATE ListaTiposComprobantes SET Numero = 1 WHERE ID = " + long.Parse(idListaTiposComprobantes.ToString());
                Lg.rc.ExecuteNonQuery(sqlStr);
            }

            /// <summary>
            /// Uses the same settings as SetFormatoGrillasPagos_Productos and is applied by
            /// CargarGrillaPagosMedicinaPrepaga on the first load.
            /// </summary>
            public void SetFormatoGrillaMedicinaPrepaga(DataGridView grd)
            {
                //Configuración general de la grilla
                grd.SuspendLayout();

                grd.AllowUserToAddRows = false;
                grd.AllowUserToDeleteRows = false;
                grd.ReadOnly = true;
                grd.RowHeadersVisible = false;
                grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grd.Font = new System.Drawing.Font("Microsoft Sans Serif", 7);
                grd.MultiSelect = false;
                grd.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                grd.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                grd.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
                grd.DefaultCellStyle.SelectionBackColor = grd.DefaultCellStyle.BackColor;
                grd.DefaultCellStyle.SelectionForeColor = grd.DefaultCellStyle.ForeColor;
                grd.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
                grd.AlternatingRowsDefaultCellStyle.BackColor = System.Drawing.Color.WhiteSmoke;

                grd.ResumeLayout();
            }

            public void CargarGrillaPagosMedicinaPrepaga(DataGridView grd, int idCliente)
            {
                grd.SuspendLayout();

                // DataSource is null only before the first load, because every load ends by
                // binding a table, so the formatting and both handlers are attached once per grid.
                if (grd.DataSource == null) //Este evento solo se lanza una sola vez.
                {
                    SetFormatoGrillaMedicinaPrepaga(grd);
                    grd.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(Grd_DataBindingComplete);
                    grd.CellClick           += new DataGridViewCellEventHandler(Grd_CellClick);
                }

                // Fully resets the grid, so the columns are regenerated from the new query on
                // every load.
                grd.DataSource = null;
                grd.Rows.Clear();
                grd.Columns.Clear();
                grd.ShowCellErrors = false;

                // Selects all payments of the client, cancelled ones included, since Cancelado is
                // selected but not filtered, oldest first. The joins keep payments whose user,
                // payment type or comprobante type is missing.
                string SQL = "SELECT ClientesOSPagos.FechaHora, Usuarios.Nombre, ListaTiposPagos.Nombre, ClientesOSPagos.Pago, ListaTiposComprobantes.Nombre, ListaTiposComprobantes.DenominacionCorta, " +
                " ClientesOSPagos.Comprobante, ClientesOSPagos.Cancelado, ClientesOSPagos.ID " +
                " FROM (((ClientesOSPagos LEFT JOIN Usuarios ON ClientesOSPagos.IDUsuario = Usuarios.ID) " +
                "LEFT JOIN ListaTiposPagos ON ListaTiposPagos.ID = ClientesOSPagos.IDTipoPago) " +
                " LEFT JOIN ListaTiposComprobantes ON ListaTiposComprobantes.ID = ClientesOSPagos.IDTipoComprobante) " +
                " WHERE ClientesOSPagos.IDCliente = " + idCliente + " ORDER BY ClientesOSPagos.FechaHora";

                DataTable dt = Lg.rc.ExecuteDataTable(SQL);

                grd.DataSource = dt;
                
                grd.ResumeLayout();
            }

            private void Grd_CellClick(object sender, DataGridViewCellEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;
                // Reacts only to cells of the column named btn, which Grd_DataBindingComplete
                // adds.
                if (grd.Columns[e.ColumnIndex].Name == "btn")
                {
                    int sel = grd.Rows.Count;
                }
            }

            /// <summary>
            /// This runs after every binding and adds the button column when it is not already
            /// present. CargarGrillaPagosMedicinaPrepaga clears the columns before rebinding.
            /// </summary>
            private void Grd_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
            {
                DataGridView grd = (DataGridView)sender;
                // The Contains check keeps a single button column even when DataBindingComplete
                // fires more than once for one binding.
                if (grd.Columns.Contains("btn"))
                { return; }
                DataGridViewButtonColumn btn = new DataGridViewButtonColumn();
                btn.Name = "btn";
                
                // Added after the bound columns, so the button column appears last.
                grd.Columns.Add(btn);
            }
        }
    }
}
