/*
 * Records purchases from suppliers, tracks what is owed to suppliers, and lists clients who owe
 * money or have credit, all through SQL text run on Lg.rc. RegistrarCompra inserts the purchase
 * header with InsertCompras, then uses the new ID to add one detail row per grid row. For each row
 * it also calls DescontarCantidadProducto, optionally overwrites the product cost, and finally
 * records one payment with InsertComprasPagos. Debt is worked out in SQL as each purchase's Total
 * minus the sum of its non-cancelled payments. GetDeudaListaProveedor and GetDeudaListaByCompra
 * supply those balances to the two debt-payment methods, which split or cap a payment before
 * inserting it. The Insert methods check that referenced IDs exist, return null to reject the
 * input, and otherwise return GetLastIdentity for the table they wrote to.
 */
using Once.Data;
using Once.Lib;
using System;
using System.Data;
using System.Windows.Forms;

namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        public partial class FinanzasClass
        {
            /// <summary>
            /// Lists each client once, by ID and name, if at least one non-cancelled sale is still
            /// not fully paid. Example: a sale of 100 with payments of 30 and 20 counts, because 50
            /// &lt; 100. Clients are ordered by name.
            /// </summary>
            public DataTable GetDeudaClientesAll()
            {
                // IIF turns the NULL sum of a sale with no payments into 0, so a sale with no
                // payments still counts as owing its whole Total. Without it, the comparison with
                // NULL would drop those sales.
                string query_ = "SELECT DISTINCT Clientes.ID, Clientes.Nombre " +
                    " FROM (Ventas INNER JOIN Clientes ON Ventas.IDCliente = Clientes.ID) " +
                    "WHERE Ventas.Cancelado = 0 AND Ventas.Total > " +
                        "(SELECT IIF(SUM(VentasPagos.Pago) IS NULL, 0, SUM(VentasPagos.Pago)) FROM VentasPagos " +
                        "WHERE VentasPagos.IDVenta = Ventas.ID AND VentasPagos.Cancelado = 0) " +
                    "ORDER BY Clientes.Nombre";

                // The DISTINCT in the query keeps a client with several unpaid sales to a single
                // row.
                return Lg.rc.ExecuteDataTable(query_);
            }

            /// <summary>
            /// Returns a client's non-cancelled sales where the active payments exceed the total,
            /// oldest first, together with the excess as SaldoAFavor. Example: Total 100 and
            /// payments of 120 give Pagado 120 and SaldoAFavor 20.
            /// </summary>
            public DataTable GetSaldoAFavorLista(int idCliente)
            {
                // Unlike the debt queries, this subquery has no IIF. A sale without payments gets
                // a NULL sum, so "Total < NULL" is not true and the sale is left out. SaldoAFavor
                // reuses the Pagado alias, and Comprobante joins the short type name, the series,
                // a dash and the number.
                string query_ = "SELECT Ventas.ID, Ventas.FechaHora, Ventas.Total, " +
                        "(SELECT SUM(VentasPagos.Pago) FROM VentasPagos " +
                        "WHERE VentasPagos.IDVenta = Ventas.ID AND " +
                        "VentasPagos.Cancelado = 0) AS Pagado, " +
                        "(Pagado - Ventas.Total) AS SaldoAFavor, " +
                        "(ListaTiposComprobantes.DenominacionCorta & Ventas.NumeroComprobanteSerie & '-' & " +
                        "Ventas.NumeroComprobante) AS Comprobante " +
                        "FROM (Ventas LEFT JOIN ListaTiposComprobantes ON " +
                        "Ventas.IDTipoComprobante = ListaTiposComprobantes.ID) " +
                        "WHERE Ventas.IDCliente = " + idCliente.ToString() + " AND Ventas.Cancelado = 0 " +
                        "AND Ventas.Total < (SELECT SUM(VentasPagos.Pago) FROM VentasPagos " +
                        "WHERE VentasPagos.IDVenta = Ventas.ID AND " +
                        "VentasPagos.Cancelado = 0) ORDER BY Ventas.FechaHora ASC";
                // The client ID is placed into the SQL as plain integer text.
                return Lg.rc.ExecuteDataTable(query_);
            }

            /// <summary>
            /// Rebinds the grid to every product, joined to its category, unit and any
            /// ProductosServicios row, and sorts by name. Every column is hidden except name,
            /// quantity, unit and cost. The column keys used below must match the names the query
            /// result gives its columns, so renaming a joined table or column changes those keys.
            /// </summary>
            public void CargarGrillaProductos_Existencia_Costos(DataGridView grd)
            {
                // Layout is suspended while columns are rebuilt and resumed at the end, so the
                // grid is not redrawn for each change.
                grd.SuspendLayout();
                // The data source is cleared before Rows.Clear and Columns.Clear, because a grid
                // bound to a data source does not allow its rows to be cleared directly.
                grd.DataSource = null;
                grd.Rows.Clear();
                grd.Columns.Clear();
                grd.ShowCellErrors = false;

                string query_ = "SELECT * FROM (((Productos " +
                    "LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) " +
                    "LEFT JOIN ProductosUnidades ON Productos.IDUnidad = ProductosUnidades.ID) " +
                    "LEFT JOIN ProductosServicios ON Productos.ID = ProductosServicios.IDProducto) " +
                    "ORDER BY Productos.Nombre";

                DataTable dt = Lg.rc.ExecuteDataTable(query_);

                // Rows that match ProductosServicios have a non-null IDProducto. Their Cantidad is
                // blanked in the DataTable before binding, so those products show no quantity.
                foreach(DataRow row in dt.Rows)
                {
                    if(row["IDProducto"] != DBNull.Value)
                    {
                        row["Cantidad"] = DBNull.Value;
                    }
                }

                grd.DataSource = dt;

                // Every generated column starts hidden, and only the four columns set below are
                // made visible again.
                foreach (DataGridViewColumn col in grd.Columns)
                {
                    col.Visible = false;
                }

                grd.AllowUserToAddRows = false;
                grd.AllowUserToDeleteRows = false;
                grd.AllowUserToResizeRows = false;
                grd.ReadOnly = true;
                grd.RowHeadersVisible = false;
                grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grd.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.0F);
                grd.MultiSelect = false;
                grd.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;

                // Header texts come from the localization rows keyed by field name. A missing key
                // would fail here, while the grid is still suspended.
                grd.Columns["Productos.Nombre"].Visible = true;
                grd.Columns["Productos.Nombre"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Nombre")["LabelText"].ToString();

                grd.Columns["Cantidad"].Visible = true;
                grd.Columns["Cantidad"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Cantidad")["LabelText"].ToString();
                grd.Columns["Cantidad"].DefaultCellStyle.Format = "f2";
                grd.Columns["Cantidad"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                grd.Columns["ProductosUnidades.Nombre"].Visible = true;
                grd.Columns["ProductosUnidades.Nombre"].HeaderText = "";
                // DisplayIndex 4 places the unit column after the others. Its header is left blank
                // so it reads as part of the quantity.
                grd.Columns["ProductosUnidades.Nombre"].DisplayIndex = 4;
                grd.Columns["ProductosUnidades.Nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;

                grd.Columns["Costo"].Visible = true;
                grd.Columns["Costo"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Costo")["LabelText"].ToString();
                grd.Columns["Costo"].DefaultCellStyle.Format = "f2";
                grd.Columns["Costo"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                // Tag marks that the RowPrePaint handler is already attached. Repeated reloads
                // then do not subscribe it again, which would run it more than once per row. A
                // grid whose Tag is already non-null never gets the handler.
                if (grd.Tag == null)
                {
                    grd.RowPrePaint += grdProductos_RowPrePaint;
                    grd.Tag = true;
                }

                grd.ResumeLayout();
            }

            /// <summary>
            /// Adds 50 pixels to the name column each time it is called, so the growth builds up
            /// over repeated calls. It needs the column created by
            /// CargarGrillaProductos_Existencia_Costos to exist.
            /// </summary>
            public void UpdateColumnasGrillaProductos_Existencia_Costos(DataGridView grd)
            {
                grd.Columns["Productos.Nombre"].Width += 50;
            }

            /// <summary>
            /// Saves a whole purchase. The header comes first, because every detail and payment row
            /// needs its ID. Then each grid row is written, and then a single payment. It returns
            /// false only when the header insert is rejected.
            /// </summary>
            public bool RegistrarCompra(object idProveedor, int IDUsuario, DateTime FechaHora,
                decimal SubTotal, decimal DescuentoRecargo, decimal Total, object IDTipoComprobanteRecibido,
                 object comprobante, object Cancelado, DataGridView grdProductos, decimal pago, int idTipoPago,
                      bool guardarUltimoPrecioCompra)
            {
                // The header is always inserted with Cancelado false.
                object idCompra = Lg.Finanzas.InsertCompras(idProveedor, IDUsuario, FechaHora, SubTotal,
                       DescuentoRecargo, Total, IDTipoComprobanteRecibido,
                       comprobante, false);

                // A null ID means InsertCompras rejected the input, such as an unknown supplier,
                // user or voucher type. In that case nothing at all has been written.
                if (idCompra != null)
                {
                    // The identity comes back as an object and is converted to int through its
                    // text form.
                    int idCompra_ = int.Parse(idCompra.ToString());

                    //grabar todos los productos
                    foreach (DataGridViewRow row in grdProductos.Rows)
                    {
                        // Each row must hold values in the idProducto, precio, cantidad and unidad
                        // cells. They are read as text and parsed with the current culture, which
                        // matches the "f2" strings that InsertProductoAGrillaCompras writes.
                        int idProducto = int.Parse(row.Cells["idProducto"].Value.ToString());
                        decimal precio = decimal.Parse(row.Cells["precio"].Value.ToString());
                        decimal cantidad = decimal.Parse(row.Cells["cantidad"].Value.ToString());
                        string unidad = row.Cells["unidad"].Value.ToString();
                        // Tax and discount or surcharge are stored as 0 on every detail line of a
                        // purchase saved this way.
                        decimal impuesto = 0; decimal descuentorecargo = 0; 

                        // The result of InsertComprasDetalle is not checked, so a rejected line is
                        // skipped without stopping the loop. Before the row is parsed, the
                        // quantity is negated for the stock call below, so buying 5 passes -5.
                        InsertComprasDetalle(idCompra_, idProducto,
                                    precio, cantidad, unidad,
                                    impuesto, descuentorecargo);

                        //"descontar" el stock reservado
                        DescontarCantidadProducto(idProducto, unidad,cantidad * (-1));

                        // When enabled, each line's price overwrites the product's Costo. If the
                        // same product appears twice, for example at 10 and then 12, the later row
                        // wins and Costo ends as 12.
                        if(guardarUltimoPrecioCompra)
                        {
                            GuardarCostoCompra(idProducto, precio);
                        }
                    }

                    // Exactly one payment row is written for the amount given, whatever the Total.
                    // Example: Total 1000 with pago 400 leaves a balance of 600 in the debt
                    // queries. The payment reuses the purchase's voucher type and number.
                    InsertComprasPagos(idCompra_, IDUsuario, FechaHora, idTipoPago, pago, IDTipoComprobanteRecibido, comprobante, false);

                    // True only means the header row was inserted. The detail and payment results
                    // are not looked at.
                    return true;
                }
                else
                {
                    return false;
                }

            }

            /// <summary>
            /// Looks up the supplier's fiscal type name through a left join on Proveedores.ID. It
            /// returns an empty string when no row is found.
            /// </summary>
            public string GetTipoFicalProveedor(int idProveedor)
            {
                string result_ = "";

                //buscamos el proveedor
                DataRow rowProveedor = Lg.rc.Tables["Proveedores"].FindJoin(true, 0, Once.Data.JoinTypes.Left_Join, "Proveedores.ID", idProveedor, Once.Data.WildcardTypes.MatchStartOfString, true);

                if (rowProveedor != null)
                {
                    result_ = rowProveedor["ListaTiposFiscales.Nombre"].ToString();
                }

                return result_;
            }
            /// <summary>
            /// Adds one purchase line after checking that the purchase and product IDs exist and
            /// that a unit text is given. It returns null when a check fails, and otherwise the
            /// last identity of ComprasDetalle. The unit is stored as text, not as an ID.
            /// </summary>
            public object InsertComprasDetalle(
            int IDCompra,
            int IDProducto,
            decimal Precio,
            decimal Cantidad,
            string IDUnidad,
            decimal Impuesto,
            decimal DescuentoRecargo)
            {
                //Cancelar, si faltan datos
                if (!Lg.rc.Tables["Compras"].Exists("ID", IDCompra))
                {
                    return null;
                }


                if (IDCompra.ToString() == "")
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


                if ((IDUnidad == null) || IDUnidad.ToString() == "")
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



                // Integer IDs go into the SQL as plain text. Decimals and the unit string go
                // through GetSQLString so they come out as SQL literals.
                string SQLIDCompra = IDCompra.ToString();
                string SQLIDProducto = IDProducto.ToString();
                string SQLPrecio = Lg.rc.GetSQLString(Precio);
                string SQLCantidad = Lg.rc.GetSQLString(Cantidad);
                string SQLIDUnidad = Lg.rc.GetSQLString(IDUnidad.ToString());
                string SQLImpuesto = Lg.rc.GetSQLString(Impuesto);
                string SQLDescuentoRecargo = Lg.rc.GetSQLString(DescuentoRecargo);
                // SubTotal is not received as an argument. It is computed from
                // GetSubTotal(Cantidad, Precio), the same helper that fills the grid's subtotal
                // column.
                string SQLSubTotal = Lg.rc.GetSQLString(GetSubTotal(Cantidad, Precio));


                //Inserta el detalle en la base de datos
                Lg.rc.ExecuteNonQuery("INSERT INTO ComprasDetalle " +
                    "(IDCompra, IDProducto, Precio, Cantidad, Unidad, Impuesto, " +
                    "DescuentoRecargo, SubTotal) VALUES (" +
                    SQLIDCompra + ", " + SQLIDProducto + ", " + SQLPrecio + ", " +
                    SQLCantidad + ", " + SQLIDUnidad + ", " + SQLImpuesto + ", " +
                    SQLDescuentoRecargo + ", " + SQLSubTotal + ")");

                // Returns whatever GetLastIdentity reports for ComprasDetalle after the insert.
                return Lg.rc.Tables["ComprasDetalle"].GetLastIdentity();
            }

            /// <summary>
            /// Creates the purchase header. IDProveedor and IDTipoComprobante may be null, but when
            /// they are given they must exist. IDUsuario must exist. On any failed check it returns
            /// null before anything is written.
            /// </summary>
            public object InsertCompras
           (object IDProveedor,
            int IDUsuario,
            DateTime FechaHora,
            decimal SubTotal,
            decimal DescuentoRecargo,
            decimal Total,
            object IDTipoComprobante,
            object Comprobante,
            object Cancelado)
            {
                //Cancelar, si faltan datos
                if (!(IDProveedor == null) && !Lg.rc.Tables["Proveedores"].Exists("ID", IDProveedor))
                {
                    return null;
                }


                // The user check has no null escape, unlike the supplier and voucher type checks,
                // so every purchase must name an existing user.
                if (!Lg.rc.Tables["Usuarios"].Exists("ID", IDUsuario))
                {
                    return null;
                }

                if (IDUsuario.ToString() == "")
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


                // The voucher type is checked only when one is given. A null skips the lookup and
                // is stored as NULL.
                if (!(IDTipoComprobante == null) && !Lg.rc.Tables["ListaTiposComprobantes"].Exists("ID", IDTipoComprobante))
                {
                    return null;
                }


                string SQLIDProveedor;
                // A null supplier is written as SQL NULL, which creates a purchase with no
                // supplier. Purchases like that never show up in the supplier debt queries,
                // because those use an inner join or filter on IDProveedor.
                if ((IDProveedor == null) || IDProveedor.ToString() == "")
                {
                    SQLIDProveedor = "NULL";
                }
                else
                {
                    SQLIDProveedor = IDProveedor.ToString();
                }

                string SQLIDUsuario = IDUsuario.ToString();

                // Converting to text and parsing back with DateTime.Parse drops any fractional
                // seconds, because the default text format has none. The false argument is passed
                // on to GetSQLString as given.
                string SQLFechaHora = Lg.rc.GetSQLString(DateTime.Parse(FechaHora.ToString()), false);
                string SQLSubTotal = Lg.rc.GetSQLString(SubTotal);
                string SQLDescuentoRecargo = Lg.rc.GetSQLString(DescuentoRecargo);
                string SQLTotal = Lg.rc.GetSQLString(Total);

                string SQLIDTipoComprobante;
                if ((IDTipoComprobante == null) || IDTipoComprobante.ToString() == "")
                {
                    SQLIDTipoComprobante = "NULL";
                }
                else
                {
                    SQLIDTipoComprobante = IDTipoComprobante.ToString();
                }

                string SQLComprobante;
                if ((Comprobante == null) || Comprobante.ToString() == "")
                {
                    SQLComprobante = "NULL";
                }
                else
                {
                    SQLComprobante = Lg.rc.GetSQLString(Comprobante.ToString());
                }

                string SQLCancelado;
                // Cancelado is stored as NULL when it is missing. Otherwise it is read with
                // bool.Parse, so its text must be "True" or "False", in any letter case, or the
                // parse throws before the insert.
                if ((Cancelado == null) || Cancelado.ToString() == "")
                {
                    SQLCancelado = "NULL";
                }
                else
                {
                    SQLCancelado = Lg.rc.GetSQLString(bool.Parse(Cancelado.ToString()));
                }

                //Crea la compra en la base de datos
                Lg.rc.ExecuteNonQuery("INSERT INTO " +
                    "Compras (IDProveedor, IDUsuario, FechaHora, SubTotal, DescuentoRecargo, Total, IDTipoComprobante, Comprobante, Cancelado) " +
                    "VALUES (" + SQLIDProveedor + ", " + SQLIDUsuario + ", " + SQLFechaHora + ", " + SQLSubTotal + ", " + SQLDescuentoRecargo + ", " + SQLTotal + ", " + SQLIDTipoComprobante + ", " + SQLComprobante + ", " + SQLCancelado + ")");


                //devuelve el ID de la compra creada
                return Lg.rc.Tables["Compras"].GetLastIdentity();
            }

            /// <summary>
            /// Overwrites the product's stored Costo with the given price, with no check that the
            /// product exists. An unknown ID simply updates no row.
            /// </summary>
            void GuardarCostoCompra(int idProducto_, decimal costo_)
            {
                Lg.rc.ExecuteNonQuery("UPDATE Productos SET Costo = " + Lg.rc.GetSQLString(costo_) +
                    " WHERE ID = " + idProducto_.ToString());
            }

            /// <summary>
            /// Adds a display row whose values fill the grid's columns by position: ID, name,
            /// quantity, unit, price, two zeros, then subtotal. The grid must have its columns in
            /// that order.
            /// </summary>
            public bool InsertProductoAGrillaCompras(DataGridView grd,
                    int idProducto, //ID del producto
                    string nombreProducto,//nombre del producto
                    decimal cantidad, //cantidad
                    string unidad,//unidad que fue
                    decimal precio,//precio neto
                    decimal impuesto,// impuesto
                    decimal DescuentoRecargo
               )
            {
                // Quantity, price and subtotal are stored as "f2" text, so they are rounded to two
                // decimals. Example: cantidad 1.237 is shown and later saved as 1.24, and precio
                // 10 becomes "10.00". RegistrarCompra parses these strings back.
                grd.Rows.Add(new object[] { idProducto, nombreProducto,
                    cantidad.ToString("f2"), unidad, precio.ToString("f2"), 0,0,
                    GetSubTotal(cantidad,precio).ToString("f2") });

                // The method always returns true.
                return true;
            }

            /// <summary>
            /// Lists every payment of one purchase, including cancelled ones, and returns the
            /// Cancelado flag so the caller can tell them apart. Left joins keep a payment even
            /// when its user, payment type or voucher type is missing.
            /// </summary>
            public DataTable GetPagosCompra(int idCompra)
            {
                //Buscamos en la tabla PagosCompras los pagos que corresponden a esta compra
                string query = "SELECT ComprasPagos.FechaHora, Usuarios.Nombre, ListaTiposPagos.Nombre, " +
                    "ComprasPagos.Pago, ListaTiposComprobantes.Nombre, ListaTiposComprobantes.DenominacionCorta, " +
                    "ComprasPagos.Comprobante, ComprasPagos.Cancelado " +
                    "FROM (((ComprasPagos " +
                    "LEFT JOIN Usuarios ON ComprasPagos.IDUsuario = Usuarios.ID) " +
                    "LEFT JOIN ListaTiposPagos ON ListaTiposPagos.ID = ComprasPagos.IDTipoPago) " +
                    "LEFT JOIN ListaTiposComprobantes ON ListaTiposComprobantes.ID = ComprasPagos.IDTipoComprobante) " +
                    "WHERE ComprasPagos.IDCompra = " + idCompra.ToString() + " ORDER BY ComprasPagos.FechaHora";

                // Rows are ordered by payment date and time.
                return Lg.rc.ExecuteDataTable(query);
            }

            /// <summary>
            /// Lists a purchase's lines with the product's current name and unit. CantidadUnidad is
            /// the quantity followed directly by the stored unit text, with no separator.
            /// UnidadReal is the unit now set on the product, which can differ from the unit text
            /// saved on the line.
            /// </summary>
            public DataTable GetProductosCompra(int idCompra)
            {
                //Busca los productos que pertecen a esta compra
                string query = "SELECT ComprasDetalle.IDProducto, Productos.Nombre, ComprasDetalle.Cantidad, ComprasDetalle.Unidad, " +
                    "ComprasDetalle.Precio, ComprasDetalle.Impuesto, " +
                    "ComprasDetalle.DescuentoRecargo, ComprasDetalle.SubTotal, " +
                    "(ComprasDetalle.Cantidad & ComprasDetalle.Unidad) AS CantidadUnidad, " +
                    "(ProductosUnidades.Nombre) AS UnidadReal, " +
                    "Productos.CantidadU " +
                    "FROM ((ComprasDetalle " +
                    "LEFT JOIN Productos ON ComprasDetalle.IDProducto = Productos.ID) " +
                    "LEFT JOIN ProductosUnidades ON Productos.IDUnidad = ProductosUnidades.ID) " +
                    "WHERE ComprasDetalle.IDCompra = " + idCompra.ToString();

                // Left joins keep a line even if its product or unit row is missing, with NULL
                // name fields.
                return Lg.rc.ExecuteDataTable(query);

            }

            /// <summary>
            /// The supplier version of GetDeudaClientesAll. It lists each supplier once if a
            /// non-cancelled purchase has a Total above its non-cancelled payments, with IIF
            /// counting no payments as 0.
            /// </summary>
            public DataTable GetDeudaProveedoresAll()
            {
                // The inner join on Proveedores leaves out purchases that have no supplier.
                string query_ = "SELECT DISTINCT Proveedores.ID, Proveedores.Nombre " +
                    " FROM (Compras INNER JOIN Proveedores ON Compras.IDProveedor = Proveedores.ID) " +
                    "WHERE Compras.Cancelado = 0 AND Compras.Total > " +
                        "(SELECT IIF(SUM(ComprasPagos.Pago) IS NULL, 0, SUM(ComprasPagos.Pago)) FROM ComprasPagos " +
                        "WHERE ComprasPagos.IDCompra = Compras.ID AND ComprasPagos.Cancelado = 0) " +
                    "ORDER BY Proveedores.Nombre";

                return Lg.rc.ExecuteDataTable(query_);
            }

            /// <summary>
            /// Returns the supplier's net debt as the sum of non-cancelled purchase totals minus
            /// the sum of their non-cancelled payments. Example: purchases of 1000 and 500 with 300
            /// paid give 1200.
            /// </summary>
            public decimal GetDeudaProveedor(int idProveedor)
            {
                // Both totals start at 0, so a supplier with no purchases or no payments still
                // gets a defined result.
                decimal totalCompra = 0;
                decimal totalPagos = 0;

                string query_ = "SELECT SUM(Compras.Total) FROM Compras " +
                        "WHERE IDProveedor = " + idProveedor.ToString() + " " +
                        "AND Compras.Cancelado = 0";

                // SUM over no rows yields NULL. That comes back as a value whose text is empty,
                // which is why the text is tested before parsing.
                object result = Lg.rc.ExecuteScalar(query_);

                if (result != null)
                {
                    if (result.ToString() != "")
                        totalCompra = decimal.Parse(result.ToString());
                }

                // Only payments of non-cancelled purchases are summed, matching the first query,
                // so cancelling a purchase removes its total and its payments together.
                query_ = "SELECT SUM(ComprasPagos.Pago) FROM (Compras " +
                    "INNER JOIN ComprasPagos ON Compras.ID = ComprasPagos.IDCompra) " +
                    "WHERE Compras.IDProveedor = " + idProveedor.ToString() + " " +
                    "AND Compras.Cancelado = 0 AND ComprasPagos.Cancelado = 0";

                result = Lg.rc.ExecuteScalar(query_);

                if (result != null)
                {
                    if (result.ToString() != "")
                        totalPagos = decimal.Parse(result.ToString());
                }

                // The result is a net figure and can be negative. An overpaid purchase offsets the
                // debt of others here, while the list queries show only purchases that still owe.
                return totalCompra - totalPagos;
            }

            /// <summary>
            /// Lists a supplier's open purchases, oldest first, with Pagado, Saldo (Total minus
            /// Pagado) and a Comprobante made of the short type name followed by the number.
            /// Example: Total 800 with 300 paid gives Saldo 500. A purchase is open only if it is
            /// not cancelled and Total is above its non-cancelled payments.
            /// </summary>
            public DataTable GetDeudaListaProveedor(int idProveedor)
            {
                // The payment sum is written twice, once as the Pagado column and once in the
                // WHERE clause, because the select alias cannot be used as the filter.
                string query_ = "SELECT Compras.ID, Compras.FechaHora, Compras.Total, " +
                        "(SELECT IIF(SUM(ComprasPagos.Pago) IS NULL, 0, SUM(ComprasPagos.Pago)) FROM ComprasPagos " +
                        "WHERE ComprasPagos.IDCompra = Compras.ID AND " +
                        "ComprasPagos.Cancelado = 0) AS Pagado, " +
                        "(Compras.Total - Pagado) AS Saldo, (ListaTiposComprobantes.DenominacionCorta & Compras.Comprobante) AS Comprobante " +
                        "FROM (Compras LEFT JOIN ListaTiposComprobantes ON " +
                        "Compras.IDTipoComprobante = ListaTiposComprobantes.ID) " +
                        "WHERE Compras.IDProveedor = " + idProveedor.ToString() + " " +
                        "AND Compras.Cancelado = 0 AND Compras.Total > " +
                        "(SELECT IIF(SUM(ComprasPagos.Pago) IS NULL, 0, SUM(ComprasPagos.Pago)) FROM ComprasPagos " +
                        "WHERE ComprasPagos.IDCompra = Compras.ID AND ComprasPagos.Cancelado = 0) " +
                        "ORDER BY Compras.FechaHora ASC";

                // RegistrarPagoDeudaCronologica depends on the ascending date order to pay the
                // oldest purchases first.
                return Lg.rc.ExecuteDataTable(query_);
            }

            /// <summary>
            /// Uses the same joins and date order as GetPagosCompra but with fewer columns, and it
            /// also leaves cancelled payments in.
            /// </summary>
            public DataTable GetDeudaProveedorPagos(int idCompra)
            {
                string query_ = "SELECT ComprasPagos.FechaHora, Usuarios.Nombre, ListaTiposPagos.Nombre, " +
                    "ComprasPagos.Pago, ListaTiposComprobantes.Nombre, ComprasPagos.Comprobante " +
                    "FROM (((ComprasPagos " +
                    "LEFT JOIN Usuarios ON ComprasPagos.IDUsuario = Usuarios.ID) " +
                    "LEFT JOIN ListaTiposPagos ON ListaTiposPagos.ID = ComprasPagos.IDTipoPago) " +
                    "LEFT JOIN ListaTiposComprobantes ON ListaTiposComprobantes.ID = ComprasPagos.IDTipoComprobante) " +
                    "WHERE ComprasPagos.IDCompra = " + idCompra.ToString() + " ORDER BY ComprasPagos.FechaHora";

                return Lg.rc.ExecuteDataTable(query_);
            }

            /// <summary>
            /// Returns the open balance of one purchase, or 0 when GetDeudaListaByCompra finds no
            /// open row.
            /// </summary>
            public decimal GetDeudaSaldoByCompra(int idCompra)
            {
                DataRow row = GetDeudaListaByCompra(idCompra);

                // 0 covers a purchase that is cancelled, fully paid, overpaid or unknown.
                if (row == null)
                {
                    return 0;
                }

                // The Saldo text is parsed with the current culture.
                return decimal.Parse(row["Saldo"].ToString());
            }

            /// <summary>
            /// Returns the single open-balance row for one purchase, or null. It uses the same
            /// Pagado and Saldo formulas and filters as GetDeudaListaProveedor, but filters by
            /// purchase ID instead of supplier.
            /// </summary>
            public DataRow GetDeudaListaByCompra(int idCompra)
            {
                string query_ = "SELECT Compras.ID, Compras.FechaHora, Compras.Total, " +
                        "(SELECT IIF(SUM(ComprasPagos.Pago) IS NULL, 0, SUM(ComprasPagos.Pago)) FROM ComprasPagos " +
                        "WHERE ComprasPagos.IDCompra = Compras.ID AND " +
                        "ComprasPagos.Cancelado = 0) AS Pagado, " +
                        "(Compras.Total - Pagado) AS Saldo " +
                        "FROM Compras " +
                        "WHERE Compras.ID = " + idCompra.ToString() + " " +
                        "AND Compras.Cancelado = 0 AND Compras.Total > " +
                        "(SELECT IIF(SUM(ComprasPagos.Pago) IS NULL, 0, SUM(ComprasPagos.Pago)) FROM ComprasPagos " +
                        "WHERE ComprasPagos.IDCompra = Compras.ID AND ComprasPagos.Cancelado = 0) " +
                        "ORDER BY Compras.FechaHora ASC";
                // The ORDER BY has no effect on a single row. Only the first row is used.
                DataTable dt = Lg.rc.ExecuteDataTable(query_);

                if (dt.Rows.Count > 0)
                {
                    return dt.Rows[0];
                }

                return null;
            }

            /// <summary>
            /// Spreads one payment over a supplier's open purchases, oldest first. Each purchase
            /// gets at most its balance, and each part is written as its own ComprasPagos row
            /// sharing the date, type and voucher.
            /// </summary>
            public void RegistrarPagoDeudaCronologica(int idProveedor, decimal pago,
                int idTipoPago, DateTime fechaHora, int idUsuario,
                object idTipoComprobante, object comprobante)
            {
                string comprobante_ = null;

                // The voucher type's short name is looked up only when both a type and a number
                // are given.
                if (idTipoComprobante != null && comprobante != null)
                {
                    string denominacionTipoComprobante = Lg.rc.Tables["ListaTiposComprobantes"].FindScalar(idTipoComprobante, "DenominacionCorta").ToString();
                    comprobante_ = denominacionTipoComprobante + comprobante.ToString();
                }

                // Balances are read once, before any payment is inserted, so inserts made during
                // the loop do not change the rows being walked.
                DataTable dt = GetDeudaListaProveedor(idProveedor);

                foreach (DataRow compra in dt.Rows)
                {
                    //si no hay mas pago, terminamos
                    if (pago <= 0)
                    {
                        // Stops as soon as the payment is used up. A zero or negative pago records
                        // nothing.
                        return;
                    }

                    //si el pago supera lo que se debe, ponemos toda la deuda de esa factura al pago
                    decimal saldo = decimal.Parse(compra["Saldo"].ToString());

                    // Example: pago 700 over balances 500 and 400. The first purchase gets 500 and
                    // 200 remains. The second gets 200, because 200 - 400 is not positive. When
                    // pago equals the balance exactly, the else branch writes the same amount.
                    if (pago - saldo > 0)
                    {
                        InsertComprasPagos(int.Parse(compra["ID"].ToString()), idUsuario, fechaHora,
                            idTipoPago, saldo, idTipoComprobante, comprobante, false);
                    }
                    else
                    {
                        InsertComprasPagos(int.Parse(compra["ID"].ToString()), idUsuario, fechaHora,
                            idTipoPago, pago, idTipoComprobante, comprobante, false);
                    }

                    // The balance is subtracted even when only part of it was paid, so pago goes
                    // to zero or below and the next pass ends the loop.
                    pago -= saldo;
                }
            }

            /// <summary>
            /// Pays toward one purchase, capping the amount at its open balance. Example: balance
            /// 300 with pago 500 records 300, and the other 200 is not recorded anywhere. A pago of
            /// zero or less records nothing.
            /// </summary>
            public void RegistrarPagoDeuda(int idCompra, decimal pago,
                int idTipoPago, DateTime fechaHora, int idUsuario,
                object idTipoComprobante, object comprobante)
            {
                string comprobante_ = null;

                // comprobante_ is built only when both a type and a number are given.
                if (idTipoComprobante != null && comprobante != null)
                {
                    string denominacionTipoComprobante =
                        Lg.rc.Tables["ListaTiposComprobantes"].FindScalar(idTipoComprobante, "DenominacionCorta").ToString();
                    comprobante_ = denominacionTipoComprobante + comprobante.ToString();
                }

                // A null row means the purchase is cancelled or fully paid. In either case nothing
                // is recorded.
                DataRow compra = GetDeudaListaByCompra(idCompra);

                if (compra != null && pago > 0)
                {
                    //si el pago supera lo que se debe, ponemos toda la deuda de esa factura al pago
                    decimal saldo = decimal.Parse(compra["Saldo"].ToString());

                    // The comparison matches the one in RegistrarPagoDeudaCronologica. Paying more
                    // than the balance writes the balance, and anything else writes pago.
                    if (pago - saldo > 0)
                    {
                        InsertComprasPagos(idCompra, idUsuario, fechaHora,
                            idTipoPago, saldo, idTipoComprobante, comprobante, false);
                    }
                    else
                    {
                        InsertComprasPagos(idCompra, idUsuario, fechaHora,
                            idTipoPago, pago, idTipoComprobante, comprobante, false);
                    }
                }
            }

            /// <summary>
            /// Inserts one payment row after checking that the purchase and the payment type exist,
            /// and the voucher type too when one is given. It returns null when a check fails, or
            /// the last identity of ComprasPagos after the insert.
            /// </summary>
            public object InsertComprasPagos
           (int IDCompra,
            int IDUsuario,
            DateTime FechaHora,
            int IDTipoPago,
            decimal Pago,
            object IDTipoComprobante,
            object Comprobante,
            object Cancelado)
            {
                //Cancelar, si faltan datos
                if (!Lg.rc.Tables["Compras"].Exists("ID", IDCompra))
                {
                    return null;
                }


                if (IDCompra.ToString() == "")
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


                // The payment type has to exist, with no null escape.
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

                // The voucher type is optional: it is checked only when it is non-null, and it is
                // stored as NULL when it is null or empty.
                if (!(IDTipoComprobante == null) &&
                    !Lg.rc.Tables["ListaTiposComprobantes"].Exists("ID", IDTipoComprobante))
                {
                    return null;
                }


                string SQLIDCompra = IDCompra.ToString();
                string SQLIDUsuario = IDUsuario.ToString();
                // Unlike InsertCompras, the date is passed to GetSQLString directly, with no text
                // round trip.
                string SQLFechaHora = Lg.rc.GetSQLString(FechaHora, false);
                string SQLIDTipoPago = IDTipoPago.ToString();
                string SQLPago = Lg.rc.GetSQLString(Pago);

                string SQLIDTipoComprobante;
                if ((IDTipoComprobante == null) || IDTipoComprobante.ToString() == "")
                {
                    SQLIDTipoComprobante = "NULL";
                }
                else
                {
                    SQLIDTipoComprobante = IDTipoComprobante.ToString();
                }

                string SQLComprobante;
                if ((Comprobante == null) || Comprobante.ToString() == "")
                {
                    SQLComprobante = "NULL";
                }
                else
                {
                    SQLComprobante = Lg.rc.GetSQLString(Comprobante.ToString());
                }

                // Cancelado follows the same rule as in InsertCompras: it is NULL when missing,
                // and otherwise bool.Parse of its text.
                string SQLCancelado;
                if ((Cancelado == null) || Cancelado.ToString() == "")
                {
                    SQLCancelado = "NULL";
                }
                else
                {
                    SQLCancelado = Lg.rc.GetSQLString(bool.Parse(Cancelado.ToString()));
                }

                //Inserta el pago en la base de datos
                Lg.rc.ExecuteNonQuery("INSERT INTO " +
                    "ComprasPagos (IDCompra, IDUsuario, FechaHora, IDTipoPago, Pago, IDTipoComprobante, " +
                    "Comprobante, Cancelado) " +
                    "VALUES (" + SQLIDCompra + ", " + SQLIDUsuario + ", " + SQLFechaHora + ", " +
                    SQLIDTipoPago + ", " + SQLPago + ", " + SQLIDTipoComprobante + ", " + SQLComprobante + ", " +
                    SQLCancelado + ")");

                // Returns the value GetLastIdentity reports for ComprasPagos.
                return Lg.rc.Tables["ComprasPagos"].GetLastIdentity();
            }

            /// <summary>
            /// Creates a product from every field and returns the last identity of Productos, or
            /// null when a check fails. The name must be new and non-empty. The category, the unit
            /// and all four price-calculation IDs must exist in their tables.
            /// </summary>
            public object InsertProductos
           (
            string Nombre,
            int IDCategoria,
            decimal Cantidad,
            int IDUnidad,
            decimal CantidadU,
            decimal Costo,
            decimal Precio1,
            decimal Precio2,
            decimal Precio3,
            decimal Precio4,
            decimal Precio1Impuesto,
            decimal Precio2Impuesto,
            decimal Precio3Impuesto,
            decimal Precio4Impuesto,
            decimal CantidadMinima,
            object CodigoProveedor,
            object CodigoBarras,
            decimal Precio1Porcentaje,
            decimal Precio2Porcentaje,
            decimal Precio3Porcentaje,
            decimal Precio4Porcentaje,
            int IDPrecio1Calcular,
            int IDPrecio2Calcular,
            int IDPrecio3Calcular,
            int IDPrecio4Calcular,
            decimal PrecioUnidadCompleja,
            object Vence,
            object Notas)
            {
                //Cancelar, si faltan datos
                if (Lg.rc.Tables["Productos"].Exists("Nombre", Nombre))
                {
                    // The name is checked for duplicates before anything else, so inserting the
                    // same name twice returns null the second time.
                    return null;
                }

                if ((Nombre == null) || (Nombre.ToString() == ""))
                {
                    return null;
                }


                // Each of these lookups uses Exists on the ID column of its table. A missing row
                // stops the insert before any SQL is run.
                if (!Lg.rc.Tables["ProductosCategorias"].Exists("ID", IDCategoria))
                {
                    return null;
                }

                if (IDCategoria.ToString() == "")
                {
                    return null;
                }


                if (Cantidad.ToString() == "")
                {
                    return null;
                }


                if (!Lg.rc.Tables["ProductosUnidades"].Exists("ID", IDUnidad))
                {
                    return null;
                }

                if (IDUnidad.ToString() == "")
                {
                    return null;
                }


                if (CantidadU.ToString() == "")
                {
                    return null;
                }


                if (Costo.ToString() == "")
                {
                    return null;
                }


                if (Precio1.ToString() == "")
                {
                    return null;
                }


                if (Precio2.ToString() == "")
                {
                    return null;
                }


                if (Precio3.ToString() == "")
                {
                    return null;
                }


                if (Precio4.ToString() == "")
                {
                    return null;
                }


                if (Precio1Impuesto.ToString() == "")
                {
                    return null;
                }


                if (Precio2Impuesto.ToString() == "")
                {
                    return null;
                }


                if (Precio3Impuesto.ToString() == "")
                {
                    return null;
                }


                if (Precio4Impuesto.ToString() == "")
                {
                    return null;
                }


                if (CantidadMinima.ToString() == "")
                {
                    return null;
                }


                if (Precio1Porcentaje.ToString() == "")
                {
                    return null;
                }


                if (Precio2Porcentaje.ToString() == "")
                {
                    return null;
                }


                if (Precio3Porcentaje.ToString() == "")
                {
                    return null;
                }


                if (Precio4Porcentaje.ToString() == "")
                {
                    return null;
                }


                // All four price-calculation IDs are checked against the same
                // ProductosPreciosCalcular table.
                if (!Lg.rc.Tables["ProductosPreciosCalcular"].Exists("ID", IDPrecio1Calcular))
                {
                    return null;
                }

                if (IDPrecio1Calcular.ToString() == "")
                {
                    return null;
                }


                if (!Lg.rc.Tables["ProductosPreciosCalcular"].Exists("ID", IDPrecio2Calcular))
                {
                    return null;
                }

                if (IDPrecio2Calcular.ToString() == "")
                {
                    return null;
                }


                if (!Lg.rc.Tables["ProductosPreciosCalcular"].Exists("ID", IDPrecio3Calcular))
                {
                    return null;
                }

                if (IDPrecio3Calcular.ToString() == "")
                {
                    return null;
                }


                if (!Lg.rc.Tables["ProductosPreciosCalcular"].Exists("ID", IDPrecio4Calcular))
                {
                    return null;
                }

                if (IDPrecio4Calcular.ToString() == "")
                {
                    return null;
                }


                if (PrecioUnidadCompleja.ToString() == "")
                {
                    return null;
                }




                // Text and decimal fields become SQL literals through GetSQLString, while integer
                // IDs are written as plain text.
                string SQLNombre = Lg.rc.GetSQLString(Nombre);
                string SQLIDCategoria = IDCategoria.ToString();
                string SQLCantidad = Lg.rc.GetSQLString(Cantidad);
                string SQLIDUnidad = IDUnidad.ToString();
                string SQLCantidadU = Lg.rc.GetSQLString(CantidadU);
                string SQLCosto = Lg.rc.GetSQLString(Costo);
                string SQLPrecio1 = Lg.rc.GetSQLString(Precio1);
                string SQLPrecio2 = Lg.rc.GetSQLString(Precio2);
                string SQLPrecio3 = Lg.rc.GetSQLString(Precio3);
                string SQLPrecio4 = Lg.rc.GetSQLString(Precio4);
                string SQLPrecio1Impuesto = Lg.rc.GetSQLString(Precio1Impuesto);
                string SQLPrecio2Impuesto = Lg.rc.GetSQLString(Precio2Impuesto);
                string SQLPrecio3Impuesto = Lg.rc.GetSQLString(Precio3Impuesto);
                string SQLPrecio4Impuesto = Lg.rc.GetSQLString(Precio4Impuesto);
                string SQLCantidadMinima = Lg.rc.GetSQLString(CantidadMinima);

                // The optional text fields CodigoProveedor, CodigoBarras and Notas are stored as
                // NULL when they are null or empty, and otherwise as string literals.
                string SQLCodigoProveedor;
                if ((CodigoProveedor == null) || (CodigoProveedor.ToString() == ""))
                {
                    SQLCodigoProveedor = "NULL";
                }
                else
                {
                    SQLCodigoProveedor = Lg.rc.GetSQLString(CodigoProveedor.ToString());
                }
                string SQLCodigoBarras;
                if ((CodigoBarras == null) || (CodigoBarras.ToString() == ""))
                {
                    SQLCodigoBarras = "NULL";
                }
                else
                {
                    SQLCodigoBarras = Lg.rc.GetSQLString(CodigoBarras.ToString());
                }
                string SQLPrecio1Porcentaje = Lg.rc.GetSQLString(Precio1Porcentaje);
                string SQLPrecio2Porcentaje = Lg.rc.GetSQLString(Precio2Porcentaje);
                string SQLPrecio3Porcentaje = Lg.rc.GetSQLString(Precio3Porcentaje);
                string SQLPrecio4Porcentaje = Lg.rc.GetSQLString(Precio4Porcentaje);
                string SQLIDPrecio1Calcular = IDPrecio1Calcular.ToString();
                string SQLIDPrecio2Calcular = IDPrecio2Calcular.ToString();
                string SQLIDPrecio3Calcular = IDPrecio3Calcular.ToString();
                string SQLIDPrecio4Calcular = IDPrecio4Calcular.ToString();
                string SQLPrecioUnidadCompleja = Lg.rc.GetSQLString(PrecioUnidadCompleja);

                string SQLVence;
                // Vence is NULL when it is missing. Otherwise its text decides the stored flag.
                if ((Vence == null) || (Vence.ToString() == ""))
                {
                    SQLVence = "NULL";
                }
                else
                {
                    SQLVence = "0";
                    // Only the texts "1" and "-1" give true, and any other text gives false.
                    // Example: "1" is stored as true, while "yes" or "0" is stored as false.
                    if ((Vence.ToString() == "1") || (Vence.ToString() == "-1"))
                    {
                        SQLVence = Lg.rc.GetSQLString(bool.Parse("true"));
                    }
                    else
                    {
                        SQLVence = Lg.rc.GetSQLString(bool.Parse("false"));
                    }
                }

                string SQLNotas;
                if ((Notas == null) || (Notas.ToString() == ""))
                {
                    SQLNotas = "NULL";
                }
                else
                {
                    SQLNotas = Lg.rc.GetSQLString(Notas.ToString());
                }

                //Crea el articulo en la base de datos
                Lg.rc.ExecuteNonQuery("INSERT INTO " +
                    "Productos (Nombre, IDCategoria, Cantidad, IDUnidad, CantidadU, Costo, Precio1, " +
                    "Precio2, Precio3, Precio4, Precio1Impuesto, Precio2Impuesto, Precio3Impuesto, Precio4Impuesto, " +
                    "CantidadMinima, CodigoProveedor, CodigoBarras, Precio1Porcentaje, Precio2Porcentaje, " +
                    "Precio3Porcentaje, Precio4Porcentaje, IDPrecio1Calcular, IDPrecio2Calcular, IDPrecio3Calcular, " +
                    "IDPrecio4Calcular, PrecioUnidadCompleja, Vence, Notas) " +
                    "VALUES (" + SQLNombre + ", " + SQLIDCategoria + ", " + SQLCantidad + ", " + SQLIDUnidad + ", " + SQLCantidadU + ", " + SQLCosto + ", " + SQLPrecio1 + ", " +
                    SQLPrecio2 + ", " + SQLPrecio3 + ", " + SQLPrecio4 + ", " + SQLPrecio1Impuesto + ", " + SQLPrecio2Impuesto + ", " + SQLPrecio3Impuesto + ", " + SQLPrecio4Impuesto + ", " +
                    SQLCantidadMinima + ", " + SQLCodigoProveedor + ", " + SQLCodigoBarras + ", " + SQLPrecio1Porcentaje + ", " + SQLPrecio2Porcentaje + ", " +
                    SQLPrecio3Porcentaje + ", " + SQLPrecio4Porcentaje + ", " + SQLIDPrecio1Calcular + ", " + SQLIDPrecio2Calcular + ", " + SQLIDPrecio3Calcular + ", " +
                    SQLIDPrecio4Calcular + ", " + SQLPrecioUnidadCompleja + ", " + SQLVence + ", " + SQLNotas + ")");


                //devuleve el ID del articulo creado
                return Lg.rc.Tables["Productos"].GetLastIdentity();
            }
        }
    }
}
