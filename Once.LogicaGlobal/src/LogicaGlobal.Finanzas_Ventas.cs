/*
 * Builds the daily cash view and records sales, and also keeps the customer flags that those sales
 * affect. CargarGrillaCajaDiaria reads sales, purchases and payments for a date range, loads them
 * all into one grid, and totals payments by payment type into a second summary grid.
 * RegistrarVenta takes the comprobante number from ListaTiposComprobantes and inserts the sale
 * through InsertVentas. It then writes a detail row per product grid row and registers payments.
 * Last, it refreshes the ClientesFlags rows through EsBuenComprador and
 * UpdateFlagClientesBuenComprador. EsFrecuente and EsClienteDestacado read the same activity and
 * flags to classify customers. All SQL is built as strings, with values formatted by
 * Lg.rc.GetSQLString.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using Once.Lib;
using Once.Data;
using System.Windows.Forms;
using Once.LogicaGlobal.Properties;
using Once.Config;

namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        /// <summary>
        /// Clase dentro de Logica_Global para la gestion de Ventas
        /// </summary>
        public partial class FinanzasClass
        {
            /// <summary>
            /// Fills grd with every movement in the range and grdInfo with per-payment-type totals;
            /// grdInfo is rebuilt from scratch on each call. The two grids are computed
            /// differently. grd lists each sale, purchase and payment once. grdInfo sums every
            /// non-cancelled payment dated in the range, whatever the date of its sale or purchase.
            /// </summary>
            public void CargarGrillaCajaDiaria(DataGridView grd, DateTime desde, DateTime hasta, DataGridView grdInfo)
            {
                // Paired with ResumeLayout at the end of the method, so the grid is not laid out
                // again after each of the many property changes below.
                grd.SuspendLayout();
                // DataSource is detached before the rows and columns are cleared, so the columns
                // of the previous call do not stay bound.
                grd.DataSource = null;
                grd.Rows.Clear();
                grd.Columns.Clear();
                grd.ShowCellErrors = false;

                //datos ventas
                DataTable datosVentas = Lg.Listados.GetVentas(desde, hasta, "<TODOS>", false).tabla;

                // These are payments received in the range for sales dated outside it. Sales
                // inside the range already come from GetVentas, so the NOT BETWEEN on
                // Ventas.FechaHora keeps those payments from being listed twice. The aliases
                // (Total, Tipo, Entrada, Salida, Saldo) give these rows the same column names as
                // the other queries, so Load places them in shared columns.
                string sqlMovimientos = "SELECT VentasPagos.ID, VentasPagos.FechaHora, (ListaTiposComprobantes.DenominacionCorta & VentasPagos.Comprobante) AS Comprobante, " +
                    " Clientes.Nombre AS ClienteProveedor, [Usuarios.Nombre], VentasPagos.Pago AS Total, ('" + FinanzasClass.TiposMovimientos.VentasPagos + "') AS Tipo, " +
                    " VentasPagos.Cancelado AS Cancelado, VentasPagos.Pago AS Entrada, (0) AS Salida, (0) AS Saldo " +
                    " FROM ((((VentasPagos LEFT JOIN Ventas ON VentasPagos.IDVenta = Ventas.ID) LEFT JOIN Clientes ON Ventas.IDCliente = Clientes.ID) " +
                    " LEFT JOIN ListaTiposComprobantes ON VentasPagos.IDTipoComprobante = ListaTiposComprobantes.ID) LEFT JOIN Usuarios ON Usuarios.ID = VentasPagos.IDUsuario) " +
                    " WHERE VentasPagos.Cancelado = 0 AND DATEVALUE(VentasPagos.FechaHora) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) +
                    " AND DATEVALUE(Ventas.FechaHora) NOT BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) +
                    " ORDER BY VentasPagos.FechaHora";
                // DataTable.Load appends the reader's rows to the table already holding the sales,
                // so all three loads below end up in one table for the grid.
                datosVentas.Load(Lg.rc.ExecuteReader(sqlMovimientos));

                //datos compras
                sqlMovimientos = "SELECT Compras.ID, Compras.FechaHora, (ListaTiposComprobantes.DenominacionCorta & Compras.Comprobante) AS Comprobante, " +
                    " Proveedores.Nombre AS ClienteProveedor, [Usuarios.Nombre], Compras.Total, ('" + FinanzasClass.TiposMovimientos.Compras + "') AS Tipo, Compras.Cancelado AS Cancelado, " +
                    " (0) AS Entrada, (SELECT SUM(ComprasPagos.Pago) AS Pagado FROM ComprasPagos WHERE ComprasPagos.IDCompra = Compras.ID AND DATEVALUE(ComprasPagos.FechaHora) BETWEEN " + Lg.rc.GetSQLString(desde, true) +
                    " AND " + Lg.rc.GetSQLString(hasta, true) + " AND ComprasPagos.Cancelado = 0) AS Salida, (Compras.Total - Salida) AS Saldo " +
                    " FROM (((Compras LEFT JOIN Proveedores ON Compras.IDProveedor = Proveedores.ID) LEFT JOIN ListaTiposComprobantes ON Compras.IDTipoComprobante = ListaTiposComprobantes.ID) " +
                    " LEFT JOIN Usuarios ON Usuarios.ID = Compras.IDUsuario) " +
                    " WHERE DATEVALUE(Compras.FechaHora) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) +
                    " ORDER BY Compras.FechaHora";
                datosVentas.Load(Lg.rc.ExecuteReader(sqlMovimientos));

                //datos ComprasPagos
                sqlMovimientos = "SELECT ComprasPagos.ID, ComprasPagos.FechaHora, (ListaTiposComprobantes.DenominacionCorta & ComprasPagos.Comprobante) AS Comprobante, " +
                    " Proveedores.Nombre AS ClienteProveedor, [Usuarios.Nombre], ComprasPagos.Pago AS Total, ('" + FinanzasClass.TiposMovimientos.ComprasPagos + "') AS Tipo, " +
                    " ComprasPagos.Cancelado AS Cancelado, (0) AS Entrada, ComprasPagos.Pago AS Salida, (0) AS Saldo " +
                    " FROM ((((ComprasPagos LEFT JOIN Compras ON ComprasPagos.IDCompra = Compras.ID) LEFT JOIN Proveedores ON Compras.IDProveedor = Proveedores.ID) LEFT JOIN ListaTiposComprobantes ON Compras.IDTipoComprobante = ListaTiposComprobantes.ID) " +
                    " LEFT JOIN Usuarios ON Usuarios.ID = Compras.IDUsuario) " +
                    " WHERE ComprasPagos.Cancelado = 0 AND DATEVALUE(ComprasPagos.FechaHora) BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) +
                    " AND DATEVALUE(Compras.FechaHora) NOT BETWEEN " + Lg.rc.GetSQLString(desde, true) + " AND " + Lg.rc.GetSQLString(hasta, true) +
                    " ORDER BY ComprasPagos.FechaHora";
                datosVentas.Load(Lg.rc.ExecuteReader(sqlMovimientos));

                // Binding happens only after all three loads, so the grid sees the combined table
                // once.
                grd.DataSource = datosVentas;
                grd.AllowUserToAddRows = false;
                grd.AllowUserToDeleteRows = false;
                grd.AllowUserToResizeRows = false;
                grd.AllowUserToResizeColumns = true;
                grd.ReadOnly = true;
                grd.RowHeadersVisible = false;
                grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grd.Font = new Font("Microsoft Sans Serif", 7);
                grd.MultiSelect = false;
                grd.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
                // Column setup needs the bound columns to exist, so it runs after DataSource is
                // set.
                Lg.Listados.SetGrillaListadoVentas(grd);

                //Pagos
                DataTable dr = Lg.rc.Tables["ListaTiposPagos"].Select();

                //VentasPagos
                Dictionary<string, decimal> pagosEntradas = new Dictionary<string, decimal>();

                foreach (DataRow drr in dr.Rows)
                {
                    // The balance-in-favour type is left out of the cash totals. It moves customer
                    // credit, not money, so it is skipped here and again when payments are summed.
                    if (drr["Nombre"].ToString() != Resources.Datos_ListaTiposPago_AFavor)
                        pagosEntradas.Add(drr["Nombre"].ToString(), 0);
                }
                
                // Unlike the grid query, this takes every non-cancelled sale payment dated in the
                // range, whatever the sale date, so the cash totals reflect money actually
                // received.
                sqlMovimientos = "SELECT VentasPagos.Pago, ListaTiposPagos.Nombre FROM (VentasPagos LEFT JOIN ListaTiposPagos ON VentasPagos.IDTipoPago = ListaTiposPagos.ID) WHERE VentasPagos.Cancelado = 0 AND DATEVALUE(VentasPagos.FechaHora) BETWEEN " + Lg.rc.GetSQLString(desde, true) +
                    " AND " + Lg.rc.GetSQLString(hasta, true);

                var datos = Lg.rc.ExecuteDataTable(sqlMovimientos);
                decimal totalventasSaldos = 0;
                foreach (DataRow r in datos.Rows)
                {
                    if (r["Nombre"].ToString() != Resources.Datos_ListaTiposPago_AFavor)
                    {
                        // Adds the payment to its type's bucket and to the overall entry total.
                        // Example: payments of 100 and 250 in one type and 50 in another give
                        // buckets of 350 and 50, with totalventasSaldos at 400.
                        pagosEntradas[r["Nombre"].ToString()] += decimal.Parse(r["Pago"].ToString());
                        totalventasSaldos += decimal.Parse(r["Pago"].ToString());
                    }
                }

                //CompraPagos
                Dictionary<string, decimal> pagosSalidas = new Dictionary<string, decimal>();

                foreach (DataRow drr in dr.Rows)
                {
                    if (drr["Nombre"].ToString() != Resources.Datos_ListaTiposPago_AFavor)
                        pagosSalidas.Add(drr["Nombre"].ToString(), 0);
                }

                // Same grouping for purchase payments, giving the money paid out per payment type.
                sqlMovimientos = "SELECT ComprasPagos.Pago, ListaTiposPagos.Nombre FROM (ComprasPagos LEFT JOIN ListaTiposPagos ON ComprasPagos.IDTipoPago = ListaTiposPagos.ID) WHERE ComprasPagos.Cancelado = 0 AND DATEVALUE(ComprasPagos.FechaHora) BETWEEN " + Lg.rc.GetSQLString(desde, true) +
                    " AND " + Lg.rc.GetSQLString(hasta, true);

                var datosPagosSalidas = Lg.rc.ExecuteDataTable(sqlMovimientos);
                decimal totalComprasSaldos = 0;
                foreach (DataRow r in datosPagosSalidas.Rows)
                {
                    if (r["Nombre"].ToString() != Resources.Datos_ListaTiposPago_AFavor)
                    {
                        pagosSalidas[r["Nombre"].ToString()] += decimal.Parse(r["Pago"].ToString());
                        totalComprasSaldos += decimal.Parse(r["Pago"].ToString());
                    }
                }

                grdInfo.DataSource = null;
                grdInfo.Rows.Clear();
                grdInfo.Columns.Clear();
                grdInfo.ShowCellErrors = false;
                // The shared payments/products formatting is applied first, and the header and
                // row-header settings after it, so this grid shows no headers.
                SetFormatoGrillasPagos_Productos(grdInfo);
                grdInfo.RowHeadersVisible = false;
                grdInfo.ColumnHeadersVisible = false;

                grdInfo.Columns.Add("Concepto", "");
                grdInfo.Columns.Add("Flechita", "");
                grdInfo.Columns.Add("Valor", "");

                grdInfo.Columns["Flechita"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                grdInfo.Columns["Valor"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                // The two-decimal format is applied to every value row, including the totals.
                grdInfo.Columns["Valor"].DefaultCellStyle.Format = "f2";
                grdInfo.Columns["Valor"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;

                // Cash on hand is total money in minus total money out. Example: entries of 400
                // and exits of 150 give a first row of 250.
                decimal totalCaja = totalventasSaldos - totalComprasSaldos;

                // Row order in grdInfo is the cash balance, then each entry type marked "<-", the
                // entry total, each exit type marked "->", and the exit total.
                object[] caja = new object[] { "Caja (Entradas - Salidas)", System.Globalization.NumberFormatInfo.CurrentInfo.CurrencySymbol, totalCaja };
                grdInfo.Rows.Add(caja);

                foreach (string key in pagosEntradas.Keys)
                {
                    object[] dato = new object[] { key, System.Globalization.NumberFormatInfo.CurrentInfo.CurrencySymbol + "<-", pagosEntradas[key] };
                    grdInfo.Rows.Add(dato);
                }

                //++Entradas
                object[] ventaSaldos = new object[] { "Total entradas", System.Globalization.NumberFormatInfo.CurrentInfo.CurrencySymbol + "<-", totalventasSaldos };
                grdInfo.Rows.Add(ventaSaldos);

                foreach (string key in pagosSalidas.Keys)
                {
                    object[] dato = new object[] { key, System.Globalization.NumberFormatInfo.CurrentInfo.CurrencySymbol + "->", pagosSalidas[key] };
                    grdInfo.Rows.Add(dato);
                }

                //++Salidas
                object[] compraSaldos = new object[] { "Total salidas", System.Globalization.NumberFormatInfo.CurrentInfo.CurrencySymbol + "->", totalComprasSaldos };
                grdInfo.Rows.Add(compraSaldos);

                grd.ResumeLayout();
            }

            /// <summary>
            /// Handles clicks on the delete-button column of the sale grid. The balance-in-favour
            /// row cannot be removed, and removing any other row raises objetoRemovedFromGrilla so
            /// listeners can react.
            /// </summary>
            private void grdVentas_CellClick(object sender, DataGridViewCellEventArgs e)
            {
                var grd = (DataGridView)sender;

                // The Rows.Count check keeps the lookup below from running on an empty grid.
                if (grd.Columns[e.ColumnIndex].Name == "btn" && grd.Rows.Count > 0) //es del boton
                {
                    // This row stands for a balance in favour being used; the user is told it
                    // cannot be removed, and the grid is left unchanged.
                    if (int.Parse(grd["idProducto", e.RowIndex].Value.ToString()) == (int)CasosEspecialesGrillaVentas.SaldoAFavor)
                    {
                        DisplayMessages.Informacion(Resources.Finanzas_NoEsPosibleEliminarProductoSaldoAFavor);
                        return;
                    }

                    // The event fires only after the row is gone, so handlers see the grid without
                    // it.
                    grd.Rows.Remove(grd.Rows[e.RowIndex]);
                    //lanzo un registroFromGrilla removido
                    if (objetoRemovedFromGrilla != null)
                        objetoRemovedFromGrilla(grd, new EventArgs());
                }
            }

            /// <summary>
            /// Draws the delete icon in every data cell of the "btn" column. Header cells (RowIndex
            /// -1) and row-header cells (ColumnIndex -1) keep their default painting.
            /// </summary>
            private void grdVentas_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
            {
                var grd = (DataGridView)sender;

                if (e.ColumnIndex >= 0 && grd.Columns[e.ColumnIndex].Name == "btn" && e.RowIndex >= 0)
                {
                    // The default background and border are painted first, and the icon is drawn
                    // over them 3 pixels in from the top-left corner.
                    e.Paint(e.CellBounds, DataGridViewPaintParts.All);
                    DataGridViewCell C = grd.Rows[e.RowIndex].Cells["btn"];
                    Image foto = Resources.Delete;
                    e.Graphics.DrawImage(foto, e.CellBounds.Left + 3, e.CellBounds.Top + 3);
                    // Row height and column width are set to the image size plus 12 pixels so the
                    // icon fits with margin; this is applied again each time a cell is painted.
                    grd.Rows[e.RowIndex].Height = foto.Height + 12;
                    grd.Columns[e.ColumnIndex].Width = foto.Width + 12;
                    // Marks the cell as fully painted so the grid does not paint it again over the
                    // icon.
                    e.Handled = true;
                }
            }

            /// <summary>
            /// retorna nulo si no se ha registrado la venta.
            /// </summary>
            /// <param name="IDCliente">pasar nulo si el cliente es CONSUMIDOR FINAL</param>
            public object RegistrarVenta(object IDCliente, int IDUsuario, DateTime FechaHora, decimal SubTotal, decimal DescuentoRecargo, decimal Total, object IDTipoComprobante,
                object Facturado, object Cancelado, DataGridView grdProductos, int idTipoPago, decimal pago, bool guardarUltimoPrecioVenta, object optIDMascotaDoctorVet, Perfil optPerfilConf)
            {
                // saldoAFavor holds the credit used in this sale. It stays 0 unless a
                // balance-in-favour row is in the grid, and a nonzero value later adds a second
                // payment row.
                decimal saldoAFavor = 0;
                //coger numero de comprobante actual del tipo seleccionado
                DataRow dr = Lg.rc.Tables["ListaTiposComprobantes"].Find(IDTipoComprobante);

                //aqui vuelvo a comprobar lo del maximo numero aprovechando los datos que ya tengo de la consulta
                long maximoNumero = long.Parse(dr["MaximoNumero"].ToString());
                // The next comprobante number is the stored one plus one. The series is read
                // separately, because it is raised when numbering restarts.
                long nuevoNumero = long.Parse(dr["Numero"].ToString()) + 1; //sumo uno
                long nuevaSerie = long.Parse(Lg.rc.Tables["ListaTiposComprobantes"].FindScalar(IDTipoComprobante, "Serie").ToString());

                // A MaximoNumero of 0 means there is no configured limit, and int.MaxValue is the
                // cap instead. Example: with MaximoNumero 1000 and Numero 1000, nuevoNumero is
                // 1001 > 1000. The sale then gets number 1 and the series goes up by one.
                if ((maximoNumero == 0 && nuevoNumero > int.MaxValue) || (maximoNumero != 0 && nuevoNumero > maximoNumero))
                {
                    //se reinicia
                    ResetNumeroComprobanteAUno(IDTipoComprobante);

                    // The local values are reset so the sale row and the UPDATE below use number 1
                    // and the raised series.
                    nuevoNumero = 1;
                    IncrementarNumeroComprobante_Serie(int.Parse(IDTipoComprobante.ToString()));
                    nuevaSerie++;
                }

                //venta
                object IDventa;

                // Both calls differ only in the mascot argument. InsertVentas writes the IDMascota
                // column only when that argument is not null.
                if (optIDMascotaDoctorVet == null)
                    IDventa = Lg.Finanzas.InsertVentas(IDCliente, IDUsuario, FechaHora, SubTotal, 
                        DescuentoRecargo, Total, IDTipoComprobante, nuevoNumero, nuevaSerie, null, false, null);
                else
                    IDventa = Lg.Finanzas.InsertVentas(IDCliente, IDUsuario, FechaHora, SubTotal,
                        DescuentoRecargo, Total, IDTipoComprobante, nuevoNumero, nuevaSerie, null, false, optIDMascotaDoctorVet);

                // InsertVentas returns null when IDUsuario is not in the Usuarios table. In that
                // case no number, detail or payment is written, and the method returns null.
                if (IDventa != null)
                {
                    // Stores the number and series used by this sale as the current ones for the
                    // comprobante type, so the next sale continues from them.
                    int lastIDventa = int.Parse(IDventa.ToString());

                    //registrar numero de comprobante SERIE y REINICIAR EN 1 si es necesario
                    Lg.rc.ExecuteNonQuery("UPDATE ListaTiposComprobantes SET Serie = " + nuevaSerie + ", Numero = " + nuevoNumero +
                        " WHERE ID = " + IDTipoComprobante);

                    //registrarVentaDetalle
                    foreach (DataGridViewRow r in grdProductos.Rows)
                    {
                        // Each grid row has either a special-case id (debt collection or balance
                        // in favour) or a real product id, and the branch below picks the handling
                        // by that id.
                        int idproducto_ = int.Parse(r.Cells["idProducto"].Value.ToString());
                        // The grid price is used as is, so an edited price is what gets saved and,
                        // optionally, stored as the product's price.
                        decimal precio_ = decimal.Parse(r.Cells["precio"].Value.ToString());; //si es diferente de guardar es por haber modificado
                        
                        //accion si es USAR o COBRAR SALDO A FAVOR (nada que ver con la venta detalle y la creacion de lotes cuando la venta se realiza)
                        if (EsCasoEspecialDeudaSaldoAFavor(r))
                        {
                            //si es ingreso a favor
                            if (idproducto_ == (int)CasosEspecialesGrillaVentas.Deuda)
                            {
                                //ingreso a favor
                                pago = RegistrarCobroDeudaCronologica(int.Parse(IDCliente.ToString()), pago, idTipoPago, FechaHora, IDUsuario, null);
                            }
                            //si es usar saldo
                            else if (idproducto_ == (int)CasosEspecialesGrillaVentas.SaldoAFavor)
                            {
                                // The balance-in-favour row carries a negative price, so it is
                                // negated here. Example: a row price of -50 uses 50 of the
                                // customer's credit and later records a 50 payment of the
                                // in-favour type.
                                RegistrarUsoSaldoAFavorCronologico(int.Parse(IDCliente.ToString()), precio_ * -1, idTipoPago, FechaHora, IDUsuario);
                                saldoAFavor = (precio_ * -1);
                            }
                        }                            
                        else
                        {
                            // Only real product rows get a detail row, stock deduction, expiry-lot
                            // deduction and the optional price update; special-case rows skip all
                            // of them.
                            decimal cantidad_ = decimal.Parse(r.Cells["cantidad"].Value.ToString());
                            string unidad_ = r.Cells["unidad"].Value.ToString();
                            decimal descuento = 0, cantidadBonificacion = 0;

                            //guardar el ventadetalle
                            InsertVentasDetalle(lastIDventa, idproducto_, precio_, cantidad_, unidad_, descuento, cantidadBonificacion);

                            //descontar existencias producto
                            DescontarCantidadProducto(idproducto_, unidad_, cantidad_);

                            // ++ cantidad y sus vencimientos ++
                            DescontarProductosVencimientos(idproducto_, cantidad_);

                            //actualizar si es necesario el ultimo precio de venta
                            if (guardarUltimoPrecioVenta)
                                GuardarPrecioVenta(idproducto_, precio_, FinanzasClass.PreciosProductos.Precio1);

                            //si el producto es planificado, decrementar cantidad planificada
                            if (EsPlanificada(idproducto_) && optIDMascotaDoctorVet != null) //si esta lleno, significa que se está grabando la venta mientras se atiende una mascota
                                Lg.Clinica.GestionarSuministroPlanificadoAplicadoMascotas(idproducto_, FechaHora, IDUsuario, optIDMascotaDoctorVet, IDCliente);
                        }
                    }

                    //registrarVentasPagos
                    if (IDCliente != null)
                    {
                        //vuelto se registra como si fuera negativo
                        if (pago < 0)
                            InsertVentasPagos(lastIDventa, IDUsuario, FechaHora, idTipoPago, 0, IDTipoComprobante, null);
                        else
                            InsertVentasPagos(lastIDventa, IDUsuario, FechaHora, idTipoPago, pago, IDTipoComprobante, null);

                        //registrar movimiento SaldoAfavor si es que hubiera
                        if (saldoAFavor != 0)
                        {
                            // Looks up the id of the in-favour payment type by its name, so that
                            // credit use is stored as its own payment row, with no comprobante.
                            object idTipoPagoSaldosFavor = Lg.rc.Tables["ListaTiposPagos"].FindDescriptor(Resources.Datos_ListaTiposPago_AFavor);

                            InsertVentasPagos(lastIDventa, IDUsuario, FechaHora, idTipoPagoSaldosFavor, (saldoAFavor), null, null);
                        }

                        //actualizar flag DEUDAS SI O NO
                        UpdateFlagClientesDeuda(int.Parse(IDCliente.ToString()));
                    }
                    else //si no tiene IDCliente, siempre se registrará el pago completo
                        InsertVentasPagos(lastIDventa, IDUsuario, FechaHora, idTipoPago, pago, IDTipoComprobante, nuevaSerie.ToString() + "-" + nuevoNumero.ToString());


                    //actualizar flag BUEN COMPRADOR SI O NO y su valor perfilBuenComprador
                    if (IDCliente != null)
                    {
                        // Both outcomes are written, so a customer who no longer meets the profile
                        // has the flag turned off.
                        int idCli_ = int.Parse(IDCliente.ToString());

                        if (Lg.Finanzas.EsBuenComprador(idCli_, optPerfilConf))
                            UpdateFlagClientesBuenComprador(idCli_, true);
                        else //verificar si ya estaba como TRUE el flag y desactivarlo, porque ya no es buen comprador
                            UpdateFlagClientesBuenComprador(idCli_, false);
                    }

                    //actualizar (flag)FECHA ultimo consumo de alimento en mascota
                    if (optIDMascotaDoctorVet != null)
                    {
                        // Only sales made while attending a mascot update its last-food-consumed
                        // date.
                        int idMas_ = int.Parse(optIDMascotaDoctorVet.ToString());

                        Lg.Finanzas.UpdateFlagUltimoAlimentoConsumido(idMas_);
                    }

                    return IDventa;
                }
                else
                    return null;
            }

            /// <summary>
            /// Writes EsBuenComprador for a customer. It inserts a ClientesFlags row with only that
            /// column when none exists, and otherwise updates it.
            /// </summary>
            public void UpdateFlagClientesBuenComprador(int idCliente, bool value)
            {
                //si no existe lo inserto directo
                if (!Lg.rc.Tables["ClientesFlags"].ExistsID(idCliente))
                    Lg.rc.ExecuteNonQuery("INSERT INTO ClientesFlags (IDCliente, EsBuenComprador) VALUES (" + idCliente.ToString() + ", " + Lg.rc.GetSQLString(value) + ")");
                else //si existe actualizo
                    Lg.rc.ExecuteNonQuery("UPDATE ClientesFlags SET EsBuenComprador = " + Lg.rc.GetSQLString(value) + " WHERE IDCliente = " + idCliente.ToString());
            }

            /// <summary>
            /// Define la cantidad que es buen comprador en el ultimo año
            /// si las ventas sin cancelar son mayores que CATEGORIA
            /// si el cliente es mayor o igual a 90% (valor de aprueba) entonces es buen comprador
            /// </summary>
            /// <param name="idCliente"></param>
            /// <returns></returns>
            public bool EsBuenComprador(int idCliente, Perfil perfilComprador)
            {
                //ver si tiene registros de ventas en el ultimo año, sino el resto es al pedo
                var data = Lg.Listados.GetVentasByCliente(idCliente, true, true);
                // Each row returned for the customer is one sale. Below the profile's minimum
                // count the customer is never a good buyer.
                int registros = data.tabla.Rows.Count;

                if (registros < perfilComprador.BuenCompradorMinimoRegistros)
                    return false;

                int vueltas = 0;

                // A sale counts toward vueltas if its total exceeds a nonzero
                // BuenCompradorTotalVenta. A sale that does not, or any sale when that threshold
                // is 0, can still count when it contains a product from a selected category.
                foreach (DataRow venta in data.tabla.Rows)
                {
                    //comprobar si el total es mayor a lo seleccionado, si es así vuelta++
                    if (perfilComprador.BuenCompradorTotalVenta != 0 && decimal.Parse(venta["Total"].ToString()) > perfilComprador.BuenCompradorTotalVenta)
                        vueltas++;
                    //comprobar si los productos incluyen la categoria que interesa, en caso de que no se haya
                    //seleccionado el condicional de total mayor
                    else if (perfilComprador.CategoriasBuenCompradorSeleccionadas.Count > 0)
                    {
                        //coger el id de venta
                        int idventa = int.Parse(venta["Ventas.ID"].ToString());

                        //buscar detalle de venta
                        var datosVentasDetalle = Lg.Listados.GetVentasDetalle(idventa);

                        // The break stops after the first matching product, so a sale adds at most
                        // one to vueltas however many of its products match.
                        foreach (DataRow r in datosVentasDetalle.Rows)
                        {
                            //coger la categoria del producto y comparar con la seleccionada en perfilcomprador
                            if (perfilComprador.CategoriasBuenCompradorSeleccionadas.IndexOf(int.Parse(r["ProductosCategorias.ID"].ToString())) != -1)
                            {
                                vueltas++;
                                break;
                            }
                        }
                    }
                }


                // The percentage uses integer division, which rounds down. Example: 7 qualifying
                // sales out of 9 give 700 / 9 = 77, which fails a required 80 but passes 75.
                if ((vueltas * 100 / registros) >= perfilComprador.BuenCompradorPorcentaje)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Writes EsFrecuente. When a customer who was frequent becomes not frequent, it can
            /// also create a follow-up task for that customer.
            /// </summary>
            public void UpdateFlagClientesFrecuente(int idCliente, bool value)
            {
                // Find returns null when the customer has no flags row, and the row holds the
                // stored flag values.
                var rowToUpdate = Lg.rc.Tables["ClientesFlags"].Find(idCliente);
                if (rowToUpdate == null)
                    Lg.rc.ExecuteNonQuery("INSERT INTO ClientesFlags (IDCliente, EsFrecuente) VALUES (" + idCliente.ToString() + ", " + Lg.rc.GetSQLString(value) + ")");
                else
                {
                    //si tiene flag frecuente en true y la comprobacion que acaba de pasar es false, es decir no es frecuente porque dejo de serlo registrarSeguimiento
                    //("pasó de ser frecuente y dejó de serlo, posible seguimiento al cliente para que vuelva")
                    if (Config.Config.Cfg.Automatizacion.EnviarRecordatoriosExFrecuentes && bool.Parse(rowToUpdate["EsFrecuente"].ToString()) && !value)
                        Lg.Hoy.CrearTareaCliente(idCliente, TiposTareasDoctorVet.AvisoExFrecuente);

                    Lg.rc.ExecuteNonQuery("UPDATE ClientesFlags SET EsFrecuente = " + Lg.rc.GetSQLString(value) + " WHERE IDCliente = " + idCliente.ToString());
                }
            }

            /// <summary>
            /// si el consumo de mascotas se ha dado durante un periodo menor a 15 días, entonces, es cliente frecuente
            /// osea esto hace relacion al ultimo consumo de la mascota para luego en Finanzas.UpdateFlagClientesFrecuente(idCliene, true/false)
            /// setear el cliente como frecuente o como no frecuente
            /// </summary>
            /// <param name="idCliente"></param>
            /// <param name="minimoRegistros">minimo de registros</param>
            /// <param name="fecha"></param>
            /// <param name="vueltas"></param>
            /// <param name="frecuenciaEnDias">frecuencia en dias</param>
            /// <returns></returns>
            public bool EsFrecuente(int idCliente, DateTime fecha, ref int vueltas, int frecuenciaEnDias, int minimoRegistros)
            {
                // Checks activity in the window from fecha minus frecuenciaEnDias to fecha, then
                // recurses into the window just before it. Each step adds one to the caller's
                // vueltas through the ref parameter.
                bool frecuente = false;
                // BETWEEN includes both ends, so a record dated exactly on fechaNueva is found
                // both in this window and in the one examined by the recursive call.
                DateTime fechaNueva = fecha.AddDays(-frecuenciaEnDias);

                // Clinic visits of the customer's mascots are checked first. Product sales and
                // then supplies to mascots are queried only when the earlier source found nothing.
                string sql = "SELECT TOP 1 MascotasClinica.ID " +
                    " FROM ((Clientes LEFT JOIN Mascotas ON Clientes.ID = Mascotas.IDCliente) LEFT JOIN MascotasClinica ON Mascotas.ID = MascotasClinica.IDMascota) " +
                    " WHERE MascotasClinica.Fecha BETWEEN " + Lg.rc.GetSQLString(fechaNueva, true) + " AND " + Lg.rc.GetSQLString(fecha, true) +
                    " AND Clientes.ID = " + idCliente.ToString();

                object datos_Id = Lg.rc.ExecuteScalar(sql);

                if (datos_Id == null) //no ha consumido y EsFrecuente porque paso por esta comprobante pa ver si consumio en MASCOTAS CLINICA
                {
                    //------CLIENTE NORMAL-----Buscar si ha ido en las ventas de productos-----------------------
                    sql = "SELECT TOP 1 Ventas.ID FROM Ventas " +
                        " WHERE Ventas.FechaHora BETWEEN " + Lg.rc.GetSQLString(fechaNueva, true) + " AND " + Lg.rc.GetSQLString(fecha, true) +
                        " AND Ventas.IDCliente = " + idCliente.ToString();

                    datos_Id = Lg.rc.ExecuteScalar(sql);

                    if (datos_Id == null)
                    {
                        //-------DOCTOR GES-----------Buscar si ha ido en los suministros directamente--------------
                        sql = "SELECT TOP 1 Suministro.ID " +
                        " FROM ((Clientes LEFT JOIN Mascotas ON Clientes.ID = Mascotas.IDCliente) LEFT JOIN Suministro ON Mascotas.ID = Suministro.IDMascota) " +
                        " WHERE Suministro.FechaSuministro BETWEEN " + Lg.rc.GetSQLString(fechaNueva, true) + " AND " + Lg.rc.GetSQLString(fecha, true) +
                        " AND Clientes.ID = " + idCliente.ToString();

                        datos_Id = Lg.rc.ExecuteScalar(sql);

                        if (datos_Id == null) //ya no hay mas por comprobar, no consume y no es frecuente! :'(
                            frecuente = false;
                    }
                }

                // Any hit in the window either recurses into the previous window or, once vueltas
                // reaches minimoRegistros, returns true. A window with no activity ends the chain
                // as false. Example: with vueltas starting at 0 and minimoRegistros 2, three
                // consecutive windows must show activity.
                if (datos_Id != null)
                {
                    if (vueltas < minimoRegistros)
                    {
                        vueltas++;
                        frecuente = EsFrecuente(idCliente, fechaNueva, ref vueltas, frecuenciaEnDias, minimoRegistros);
                    }
                    else
                        frecuente = true;
                }

                return frecuente;
            }

            /// <summary>
            /// deprecated, no se usa especifico para doctor ges
            /// </summary>
            /// <param name="idCliente"></param>
            /// <param name="fecha"></param>
            /// <param name="vueltas"></param>
            /// <param name="frecuenciaEnDias"></param>
            /// <param name="minimoRegistros"></param>
            /// <returns></returns>
            public bool EsFrecuente_DoctorGes(int idCliente, DateTime fecha, ref int vueltas, int frecuenciaEnDias, int minimoRegistros)
            {
                // Same recursive windowed check as EsFrecuente. Here it looks only at sales and
                // then at supplies joined directly by IDCliente, with no mascot clinic step.
                bool frecuente = false;
                DateTime fechaNueva = fecha.AddDays(-frecuenciaEnDias);

                string sql = "SELECT TOP 1 Ventas.ID FROM Ventas " +
                    " WHERE Ventas.FechaHora BETWEEN " + Lg.rc.GetSQLString(fechaNueva, true) + " AND " + Lg.rc.GetSQLString(fecha, true) +
                    " AND Ventas.IDCliente = " + idCliente.ToString();


                // Only when no sale is found in the window is the supplies table queried.
                object datos_Id = Lg.rc.ExecuteScalar(sql);

                if (datos_Id == null)
                {
                    //------Buscar si ha ido en los suministros-----------------------
                    sql = "SELECT TOP 1 Suministro.ID " +
                    " FROM (Clientes LEFT JOIN Suministro ON Clientes.ID = Suministro.IDCliente) " +
                    " WHERE Suministro.FechaSuministro BETWEEN " + Lg.rc.GetSQLString(fechaNueva, true) + " AND " + Lg.rc.GetSQLString(fecha, true) +
                    " AND Clientes.ID = " + idCliente.ToString();

                    datos_Id = Lg.rc.ExecuteScalar(sql);

                    if (datos_Id == null) //ya no hay mas por comprobar, no consume y no es frecuente! :'(
                        frecuente = false;
                }

                // As in EsFrecuente, each window with activity either recurses into the previous
                // window or returns true once vueltas reaches minimoRegistros.
                if (datos_Id != null)
                {
                    if (vueltas < minimoRegistros)
                    {
                        vueltas++;
                        frecuente = EsFrecuente_DoctorGes(idCliente, fechaNueva, ref vueltas, frecuenciaEnDias, minimoRegistros);
                    }
                    else
                        frecuente = true;
                }

                return frecuente;
            }

            /// <summary>
            /// A customer is highlighted only when a flags row exists, the customer is a good buyer
            /// and frequent, and is not flagged for late debts. A missing row gives false.
            /// </summary>
            public bool EsClienteDestacado(int idCliente)
            {
                var dr = Lg.rc.Tables["ClientesFlags"].Find(idCliente);

                if (dr != null && bool.Parse(dr["EsBuenComprador"].ToString()) && bool.Parse(dr["EsFrecuente"].ToString()) && !bool.Parse(dr["EsDemoraDeudas"].ToString()))
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Registra la visita de este cliente para dejarlo precargado solo para el dia de hoy (fecha y cliente)
            /// </summary>
            /// <param name="IDCliente">Id del cliente que realizó la venta</param>
            /// <param name="FechaHora">Fecha de la visita</param>
            private void SetRegistroVisita(object IDCliente, DateTime FechaHora)
            {
                throw new Exception("The method or operation is not implemented.");
            }

            /// <summary>
            /// The enum member's name is used directly as the Productos column name. For example,
            /// PreciosProductos.Precio1 updates the Precio1 column.
            /// </summary>
            private void GuardarPrecioVenta(int idProducto_, decimal precio_, PreciosProductos preciosProductos)
            {
                string campo = preciosProductos.ToString(); //en esta caso y dentro de este proyecto el botonprecio tiene el mismo 
                                                    //nombre en bdd que en la propIedad ID del objeto
                Lg.rc.ExecuteNonQuery("UPDATE Productos SET " + campo + " = " + Lg.rc.GetSQLString(precio_) + " WHERE ID = " + idProducto_.ToString());
            }

            //************ Reemplazo a llamada directa a BdD visible publicamente *************
            public object InsertVentas(object IDCliente, int IDUsuario,
                DateTime FechaHora, decimal SubTotal, decimal DescuentoRecargo, decimal Total,
                object IDTipoComprobante, object NumeroComprobante, object NumeroComprobanteSerie, object Facturado, object Cancelado,
                object optIDMascotaDoctorVet)
            {
                // An unknown user stops the insert and returns null; RegistrarVenta relies on that
                // null to skip the rest of the sale.
                if (!Lg.rc.Tables["Usuarios"].ExistsID(IDUsuario))
                    return null;

                string IDCliente_;

                // Each optional argument that is null or converts to an empty string becomes the
                // SQL literal NULL. Otherwise its ToString text is placed in the statement.
                if (IDCliente == null || IDCliente.ToString() == "")
                    IDCliente_ = "NULL";
                else
                    IDCliente_ = IDCliente.ToString(); ;

                //cuando es mascotadoctorvet
                string IDMascota_;
                if (optIDMascotaDoctorVet == null || optIDMascotaDoctorVet.ToString() == "")
                    IDMascota_ = "NULL";
                else
                    IDMascota_ = optIDMascotaDoctorVet.ToString();
                //------------------------------------

                string IDUsuario_ = IDUsuario.ToString();
                string FechaHora_ = Lg.rc.GetSQLString(FechaHora);
                string SubTotal_ = Lg.rc.GetSQLString(SubTotal);
                string DescuentoRecargo_ = Lg.rc.GetSQLString(DescuentoRecargo);
                string Total_ = Lg.rc.GetSQLString(Total);

                string IDTipoComprobante_;
                if (IDTipoComprobante == null || IDTipoComprobante.ToString() == "")
                    IDTipoComprobante_ = "NULL";
                else
                    IDTipoComprobante_ = IDTipoComprobante.ToString();

                string NumeroComprobante_;
                if (NumeroComprobante == null || NumeroComprobante.ToString() == "")
                    NumeroComprobante_ = "NULL";
                else
                    NumeroComprobante_ = NumeroComprobante.ToString();


                string NumeroComprobanteSerie_;
                if (NumeroComprobanteSerie == null || NumeroComprobanteSerie.ToString() == "")
                    NumeroComprobanteSerie_ = "NULL";
                else
                    NumeroComprobanteSerie_ = NumeroComprobanteSerie.ToString();

                // Facturado and Cancelado go through bool.Parse before formatting, so a non-empty
                // value must read as "True" or "False".
                string Facturado_;
                if (Facturado == null || Facturado.ToString() == "")
                    Facturado_ = "NULL";
                else
                    Facturado_ = Lg.rc.GetSQLString(bool.Parse(Facturado.ToString()));

                string Cancelado_;
                if (Cancelado == null || Cancelado.ToString() == "")
                    Cancelado_ = "NULL";
                else
                    Cancelado_ = Lg.rc.GetSQLString(bool.Parse(Cancelado.ToString()));

                // The IDMascota column is written only when optIDMascotaDoctorVet is not null. If
                // it converts to an empty string, it is still written, as NULL.
                if (optIDMascotaDoctorVet == null)
                    Lg.rc.ExecuteNonQuery("INSERT INTO Ventas (IDCliente, IDUsuario, " +
                    "FechaHora, SubTotal, " +
                    "DescuentoRecargo, Total, IDTipoComprobante, " +
                    "NumeroComprobante, NumeroComprobanteSerie, " +
                    "Facturado, Cancelado) " +
                    "VALUES (" + IDCliente_ + ", " + IDUsuario_ + ", " + FechaHora_ + ", " + SubTotal_ + ", " +
                    DescuentoRecargo_ + ", " + Total_ + ", " + IDTipoComprobante_ + ", " +
                    NumeroComprobante_ + ", " + NumeroComprobanteSerie_ + ", " +
                    Facturado_ + ", " + Cancelado_ + ")");
                else
                    Lg.rc.ExecuteNonQuery("INSERT INTO Ventas (IDCliente, IDMascota, IDUsuario, " +
                    "FechaHora, SubTotal, " +
                    "DescuentoRecargo, Total, IDTipoComprobante, " +
                    "NumeroComprobante, NumeroComprobanteSerie, " +
                    "Facturado, Cancelado) " +
                    "VALUES (" + IDCliente_ + ", " + IDMascota_ + ", " + IDUsuario_ + ", " + FechaHora_ + ", " + SubTotal_ + ", " +
                    DescuentoRecargo_ + ", " + Total_ + ", " + IDTipoComprobante_ + ", " +
                    NumeroComprobante_ + ", " + NumeroComprobanteSerie_ + ", " +
                    Facturado_ + ", " + Cancelado_ + ")");


                // The id is taken from Ventas after the insert, and RegistrarVenta uses it as the
                // parent id for details and payments.
                return Lg.rc.Tables["Ventas"].GetLastIdentity();
            }
        }
    }
}
