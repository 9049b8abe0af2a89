/*
 * Records sale lines and payments, adjusts stock and expiry lots, and cancels sales, purchases or
 * single payments. It also keeps a per-customer summary row in ClientesFlags that caches the
 * balance and the last payment time. Most methods build a SQL text by concatenation and run it
 * through Lg.rc. A balance is taken as payments minus sale totals, so a negative value means the
 * customer owes. Cancelling zeroes amounts and sets Cancelado to -1, and the balance and debt-list
 * queries count only rows with Cancelado = 0. Debt collection walks a customer's unpaid sales
 * oldest first, adds payments through InsertVentasPagos and then recomputes the customer's flag
 * with UpdateFlagClientesDeuda.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Data.Common;

namespace Once.LogicaGlobal
{
  public partial class LogicaGlobal
  {
    #region class

    public partial class FinanzasClass
    {

      #region InsertVentasDetalle

      /// <summary>
      /// Adds one line to a sale and returns the value from GetLastIdentity on VentasDetalle. It
      /// returns null, and writes nothing, when the sale or the product id is not found, so callers
      /// must check for null before using the result.
      /// </summary>
      public object InsertVentasDetalle
      (
        int IDVenta,
        int IDProducto ,
        decimal Precio,
        decimal Cantidad,
        string Unidad,
        decimal Impuesto,
        decimal DescuentoRecargo
      )
      {
        #region AssertExistRecord

        // Both existence checks run before any SQL is built, so a missing parent row leaves
        // VentasDetalle untouched.
        if (!Lg.rc.Tables["Ventas"].ExistsID(IDVenta)) { return null; }
        if (!Lg.rc.Tables["Productos"].ExistsID(IDProducto)) { return null; }

        #endregion

        string _IDVenta = IDVenta.ToString();
        string _IDProducto = IDProducto.ToString();
        string _Precio = Lg.rc.GetSQLString(Precio);
        string _Cantidad = Lg.rc.GetSQLString(Cantidad);
        // A null unit becomes an empty quoted string, and each apostrophe is doubled so the value
        // stays inside its SQL quotes; for example, O'x becomes 'O''x'.
        string _Unidad = "'" + (Unidad ?? "").Replace("'", "''") + "'";
        string _Impuesto = Lg.rc.GetSQLString(Impuesto);
        string _DescuentoRecargo = Lg.rc.GetSQLString(DescuentoRecargo);
        // SubTotal is derived here from quantity and price by GetSubTotal, not passed in, so the
        // stored subtotal always follows the stored Precio and Cantidad. Impuesto and
        // DescuentoRecargo are stored but take no part in it.
        string _SubTotal = Lg.rc.GetSQLString(this.GetSubTotal(Cantidad, Precio));

        string query = "INSERT INTO VentasDetalle (IDVenta, IDProducto, Precio, Cantidad, Unidad, Impuesto, DescuentoRecargo, SubTotal) VALUES "
                        + "(" + _IDVenta + ", " +
                        _IDProducto + ", " +
                        _Precio + ", " +
                        _Cantidad + ", " +
                        _Unidad + ", " +
                        _Impuesto + ", " +
                        _DescuentoRecargo + ", " +
                        _SubTotal + ")";

        Lg.rc.ExecuteNonQuery(query);
        // The id is read after the insert has run, so it depends on no other insert on this table
        // coming in between.
        return Lg.rc.Tables["VentasDetalle"].GetLastIdentity();
      }

      #endregion

      #region InsertVentasPagos

      /// <summary>
      /// Adds one payment to a sale and returns the value from GetLastIdentity on VentasPagos, or
      /// null when the sale or user id does not exist. Payment type, voucher type and voucher text
      /// are optional: null or an empty string is written as SQL NULL.
      /// </summary>
      public object InsertVentasPagos
      (
        int IDVenta,
        int IDUsuario,
        DateTime FechaHora,
        object IDTipoPago,
        decimal Pago,
        object IDTipoComprobante,
        object Comprobante
      )
      {
        #region AssertExistRecord

        if (!Lg.rc.Tables["Ventas"].ExistsID(IDVenta)) { return null; }
        if (!Lg.rc.Tables["Usuarios"].ExistsID(IDUsuario)) { return null; }

        #endregion

        string _IDVenta = IDVenta.ToString();
        string _IDUsuario = IDUsuario.ToString();
        string _FechaHora = Lg.rc.GetSQLString(FechaHora);
        string _Pago = Lg.rc.GetSQLString(Pago);
        string _IDTipoComprobante;
        // The voucher type id is written unquoted, so any non-empty value passed here must already
        // be numeric text.
        if (IDTipoComprobante == null || IDTipoComprobante.ToString() == "") { _IDTipoComprobante = "NULL"; }
        else { _IDTipoComprobante = IDTipoComprobante.ToString(); }
        string _Comprobante;
        // Unlike the two ids, the voucher text is quoted and its apostrophes are doubled, because
        // it is free text, for example a number built as a short name plus serie-number by the
        // collection methods.
        if (Comprobante == null || Comprobante.ToString() == "") { _Comprobante = "NULL"; }
        else { _Comprobante = "'" + Comprobante.ToString().Replace("'", "''") + "'"; }
        string _IDTipoPago;
        if (IDTipoPago == null || IDTipoPago.ToString() == "") { _IDTipoPago = "NULL"; }
        else { _IDTipoPago = IDTipoPago.ToString(); }

        // Cancelado is not set here, so a new payment takes whatever default the table gives that
        // column. The balance queries only count payments whose Cancelado is 0.
        string query = "INSERT INTO VentasPagos (IDVenta, IDUsuario, FechaHora, IDTipoPago, Pago, IDTipoComprobante, Comprobante) VALUES "
                            + "(" + _IDVenta + ", " +
                            _IDUsuario + ", " +
                            _FechaHora + ", " +
                            _IDTipoPago + ", " +
                            _Pago + ", " +
                            _IDTipoComprobante + ", " +
                            _Comprobante + ")";

        Lg.rc.ExecuteNonQuery(query);
        return Lg.rc.Tables["VentasPagos"].GetLastIdentity();
      }

      #endregion

      #region DescontarCantidadProducto

      /// <summary>
      /// Subtracts sold stock from Productos.Cantidad, converting units first when a product is
      /// sold in single units out of packs.
      /// </summary>
      public void DescontarCantidadProducto(int idProducto, string unidad, decimal cantidad)
      {
        #region Consolidar cantidad

        // Reads the product joined to its unit so the unit name in ProductosUnidades.Nombre is
        // available for the pack test below.
        DataRow rProductos = Lg.rc.Tables["Productos"].FindJoin(true, 0, Data.JoinTypes.Left, "Productos.ID", idProducto, Data.WildcardTypes.None, true);
        string productoUnidad = rProductos["ProductosUnidades.Nombre"].ToString();
        
        decimal _cantidad = cantidad;

        // Solo si la venta es por unidad y hay CantidadU

        if (productoUnidad.IndexOf("/") != -1 && unidad == "u")
        {
          // Only when the product's unit name contains "/" and the sale unit is exactly "u" is the
          // quantity multiplied by CantidadU. For example, 3 units with CantidadU 12 subtracts 36;
          // any other case subtracts the quantity unchanged.
          _cantidad = decimal.Parse(rProductos["Productos.CantidadU"].ToString()) * cantidad;
        }

        #endregion

        // The subtraction is done in SQL (Cantidad = Cantidad - x), so the new stock comes from
        // the current row value, not from the value read above.
        string query = "UPDATE Productos SET Cantidad = Cantidad - " +
                        Lg.rc.GetSQLString(_cantidad)
                        + " WHERE ID = " + idProducto.ToString();

        Lg.rc.ExecuteNonQuery(query);
      }
        
      #endregion

      #region DescontarProductosVencimientos

      /// <summary>
      /// Consumes stock from a product's expiry lots, earliest FechaVencimiento first. For example,
      /// with lots of 3 and 5 and a request of 4, the first lot is removed, 1 is left to take, and
      /// the second lot drops to 4.
      /// </summary>
      public void DescontarProductosVencimientos(int idProducto, decimal cantidad)
      {
        // Ordering by FechaVencimiento makes the lots that expire first be used first.
        string query = "SELECT * FROM ProductosVencimientos WHERE IDProducto = " + idProducto.ToString() +
                            " ORDER BY FechaVencimiento";
        DataTable tProductosVencimientos = Lg.rc.ExecuteDataTable(query);
        foreach (DataRow rProductosVencimientos in tProductosVencimientos.Rows)
        {
          decimal _Cantidad = decimal.Parse(rProductosVencimientos["Cantidad"].ToString());
          // When this lot covers what is still owed, the lot is reduced and the amount to take
          // becomes 0. From then on every later lot also takes this branch and is updated by zero.
          if (_Cantidad >= cantidad)
          {
            query = "UPDATE ProductosVencimientos SET Cantidad = Cantidad - " +
                        Lg.rc.GetSQLString(cantidad)
                        + " WHERE ID = " + rProductosVencimientos["ID"].ToString();
            Lg.rc.ExecuteNonQuery(query);
            cantidad = 0;
          }
          else
          {
            // When the lot holds less than is still owed, the lot is emptied: its row is updated
            // and then deleted.
            query = "UPDATE ProductosVencimientos SET Cantidad = Cantidad - " +
                        Lg.rc.GetSQLString(cantidad)
                        + " WHERE ID = " + rProductosVencimientos["ID"].ToString();
            Lg.rc.ExecuteNonQuery(query);
            int id = int.Parse(rProductosVencimientos["ID"].ToString());
            query = "DELETE FROM ProductosVencimientos WHERE ID = " + id.ToString();
            Lg.rc.ExecuteNonQuery(query);
            // What remains to take carries over to the next, later-expiring lot. If the lots run
            // out first, the rest is not taken from anywhere here.
            cantidad = cantidad - _Cantidad;
          }
        }


      }

      #endregion

      #region InsertProductosVencimientos

      /// <summary>
      /// Inserta en la tabla de ProductosVencimientos
      /// </summary>
      public object InsertProductosVencimientos
      (
      int IDProducto,
      decimal Cantidad,
      object FechaElaboracion,
      DateTime FechaVencimiento
      )
      {
        #region AssertExistRecord

        // Adds an expiry lot for an existing product and returns the value from GetLastIdentity on
        // ProductosVencimientos, or null when the product id is not found.
        if (!Lg.rc.Tables["Productos"].Exists("ID", IDProducto)) { return null; }

        if (IDProducto.ToString() == "") { return null; }
        if (Cantidad.ToString() == "") { return null; }
        if (FechaVencimiento.ToString() == "") { return null; }

        #endregion

        string _IDProducto = IDProducto.ToString();
        string _Cantidad = Lg.rc.GetSQLString(Cantidad);
        string _FechaElaboracion;
        // A null or empty production date is stored as NULL. Any other value is turned to text and
        // parsed with DateTime.Parse, which throws FormatException if the text is not a date.
        if (FechaElaboracion == null || FechaElaboracion.ToString() == "") { _FechaElaboracion = "NULL"; }
        else { _FechaElaboracion = Lg.rc.GetSQLString(DateTime.Parse(FechaElaboracion.ToString()),true); }
        // The expiry date is required, and it is formatted with the same GetSQLString overload as
        // the production date.
        string _FechaVencimiento = Lg.rc.GetSQLString(FechaVencimiento,true);
        
        string query = "INSERT INTO ProductosVencimientos (IDProducto, Cantidad, FechaElaboracion, FechaVencimiento) VALUES "
                            + "(" + _IDProducto + ", " +
                            _Cantidad + ", " +
                            _FechaElaboracion + ", " +
                            _FechaVencimiento + ")";
        
        Lg.rc.ExecuteNonQuery(query);

        return Lg.rc.Tables["ProductosVencimientos"].GetLastIdentity();
      }

      #endregion

      #region HayProductosEnGrillaVentasCompras

      /// <summary>
      /// Returns true as soon as one grid row is not a special debt or credit-balance row, as
      /// judged by EsCasoEspecialDeudaSaldoAFavor. An empty grid, or one holding only such rows,
      /// gives false.
      /// </summary>
      public bool HayProductosEnGrillaVentasCompras(DataGridView dataGridView)
      {
        foreach (DataGridViewRow row in dataGridView.Rows)
        {
          if (!EsCasoEspecialDeudaSaldoAFavor(row))
            return true;
        }
        return false;
      }

      #endregion

      #region GetPagosVenta

      public DataTable GetPagosVenta(int idVenta)
      {
        // The LEFT JOINs keep a payment even when its user, payment type or voucher type has no
        // matching row, in which case those name columns come back null. Cancelled payments are
        // included, and the Cancelado column tells them apart.
        string consulta = "SELECT VentasPagos.FechaHora, Usuarios.Nombre, ListaTiposPagos.Nombre, VentasPagos.Pago, ListaTiposComprobantes.Nombre, ListaTiposComprobantes.DenominacionCorta, " +
                           " VentasPagos.Comprobante, VentasPagos.Cancelado, VentasPagos.ID " +
                           " FROM (((VentasPagos LEFT JOIN Usuarios ON VentasPagos.IDUsuario = Usuarios.ID) " +
                           " LEFT JOIN ListaTiposPagos ON ListaTiposPagos.ID = VentasPagos.IDTipoPago) " +
                           " LEFT JOIN ListaTiposComprobantes ON ListaTiposComprobantes.ID = VentasPagos.IDTipoComprobante) " +
                           " WHERE VentasPagos.IDVenta = " + idVenta.ToString() +
                           " ORDER BY VentasPagos.FechaHora";

        return Lg.rc.ExecuteDataTable(consulta);
      }

      #endregion

      #region CancelarVenta

      /// <summary>
      /// Cancels a sale: stock is put back for every sold line, then the sale, its lines and its
      /// payments are zeroed and marked cancelled, all in one transaction. The customer's flag is
      /// then recomputed.
      /// </summary>
      public void CancelarVenta(int idVenta)
      {
        // The sold lines are read before the transaction begins, so this read is not part of it.
        DataTable tProductosVenta = Lg.Finanzas.GetProductosVenta(idVenta);
        DbTransaction dbTransaction = Lg.rc.Connection.BeginTransaction();
        
        #region Actualizar productos

        foreach (DataRow rProductosVenta in tProductosVenta.Rows)
        {
          decimal cantidad = decimal.Parse(rProductosVenta["Cantidad"].ToString());
          decimal _cantidad = cantidad;
          
          string unidad = rProductosVenta["UnidadReal"].ToString();
          // A line whose real unit contains "/" and starts with "u" (in any case) was sold in
          // single units out of packs. Its quantity is multiplied by CantidadU, for example 2
          // units with CantidadU 10 returns 20 to stock.
          if (unidad.IndexOf('/') != -1 && unidad.ToLower().Substring(0, 1) == "u")
          {
            decimal cantidadU = decimal.Parse(rProductosVenta["CantidadU"].ToString());
            _cantidad = cantidad * cantidadU;
          }

          // Stock is added back, the reverse of DescontarCantidadProducto. Expiry lots taken by
          // DescontarProductosVencimientos are not touched here.
          string consulta = "UPDATE Productos SET Productos.Cantidad = Productos.Cantidad + " + 
                            Lg.rc.GetSQLString(_cantidad) + 
                            " WHERE Productos.ID = " + rProductosVenta["IDProducto"].ToString();


          Lg.rc.ExecuteNonQuery(consulta, dbTransaction);
        }

        #endregion

        #region Actualizar venta

        // Prices, quantities, tax, discount and subtotals are set to zero, not deleted, so the
        // rows of a cancelled sale stay in place with no amounts.
        string consulta2 = "UPDATE VentasDetalle SET VentasDetalle.Precio = 0, VentasDetalle.Cantidad = 0, VentasDetalle.Impuesto = 0, VentasDetalle.DescuentoRecargo = 0, VentasDetalle.Subtotal = 0 WHERE VentasDetalle.IDVenta = " + idVenta.ToString();
        Lg.rc.ExecuteNonQuery(consulta2, dbTransaction);
        // Cancelado = -1 on payments and on the sale removes them from every query here that
        // filters on Cancelado = 0, such as GetDeudaAFavorCliente and GetDeudaLista.
        consulta2 = "UPDATE VentasPagos SET VentasPagos.Pago = 0, VentasPagos.Cancelado = -1 WHERE VentasPagos.IDVenta = " + idVenta.ToString();
        Lg.rc.ExecuteNonQuery(consulta2, dbTransaction);
        consulta2 = "UPDATE Ventas SET Ventas.Total = 0, Ventas.SubTotal = 0, Ventas.DescuentoRecargo = 0, Ventas.Cancelado = -1 WHERE Ventas.ID = " + idVenta.ToString();
        Lg.rc.ExecuteNonQuery(consulta2, dbTransaction);

        #endregion

        try
        {
          // Only the commit is inside the try. An exception from any of the updates above is not
          // caught here and leaves the transaction uncommitted.
          dbTransaction.Commit();
        }
        catch (Exception ex)
        {
          dbTransaction.Rollback();
          // A failed commit is rolled back and only reported to the user as a message; the caller
          // is not told that the cancellation did not happen.
          Once.Lib.DisplayMessages.Informacion(ex.Message);
        }
        finally 
        {
          // Se actualiza el flag del cliente
          object idCliente = GetIDClienteVenta(idVenta);
          // The finally block runs whether or not the commit worked. A sale with no customer
          // yields DBNull, and then no flag is updated.
          if (idCliente != System.DBNull.Value)
          {
            UpdateFlagClientesDeuda(idCliente);
          }
        }
      }

      #endregion

      #region CancelarCompra

      /// <summary>
      /// Cancels a purchase the same way CancelarVenta cancels a sale, with the opposite stock
      /// direction: purchased quantities are subtracted again. No customer flag is involved.
      /// </summary>
      public void CancelarCompra(int idCompra)
      {
        DataTable tProductosCompra = Lg.Finanzas.GetProductosCompra(idCompra);
        DbTransaction dbTransaction = Lg.rc.Connection.BeginTransaction();

        #region Actualizar productos

        foreach (DataRow rProductosCompra in tProductosCompra.Rows)
        {
          decimal cantidad = decimal.Parse(rProductosCompra["Cantidad"].ToString());
          decimal _cantidad = cantidad;

          string unidad = rProductosCompra["UnidadReal"].ToString();
          // Same pack rule as in CancelarVenta: a real unit containing "/" and starting with "u"
          // is multiplied by CantidadU before the subtraction.
          if (unidad.IndexOf('/') != -1 && unidad.ToLower().Substring(0, 1) == "u")
          {
            decimal cantidadU = decimal.Parse(rProductosCompra["CantidadU"].ToString());
            _cantidad = cantidad * cantidadU;
          }

          string consulta = "UPDATE Productos SET Productos.Cantidad = Productos.Cantidad - " +
                            Lg.rc.GetSQLString(_cantidad) +
                            " WHERE Productos.ID = " + rProductosCompra["IDProducto"].ToString();


          Lg.rc.ExecuteNonQuery(consulta, dbTransaction);
        }

        #endregion

        #region Actualizar compra

        string consulta2 = "UPDATE ComprasDetalle SET ComprasDetalle.Precio = 0, ComprasDetalle.Cantidad = 0, ComprasDetalle.Impuesto = 0, ComprasDetalle.DescuentoRecargo = 0, ComprasDetalle.Subtotal = 0 WHERE ComprasDetalle.IDCompra = " + idCompra.ToString();
        Lg.rc.ExecuteNonQuery(consulta2, dbTransaction);
        // The purchase's payments and the purchase are marked with Cancelado = -1 and have their
        // amounts zeroed inside the same transaction.
        consulta2 = "UPDATE ComprasPagos SET ComprasPagos.Pago = 0, ComprasPagos.Cancelado = -1 WHERE ComprasPagos.IDCompra = " + idCompra.ToString();
        Lg.rc.ExecuteNonQuery(consulta2, dbTransaction);
        consulta2 = "UPDATE Compras SET Compras.Total = 0, Compras.SubTotal = 0, Compras.DescuentoRecargo = 0, Compras.Cancelado = -1 WHERE Compras.ID = " + idCompra.ToString();
        Lg.rc.ExecuteNonQuery(consulta2, dbTransaction);

        #endregion

        try
        {
          dbTransaction.Commit();
        }
        catch (Exception ex)
        {
          dbTransaction.Rollback();
          Once.Lib.DisplayMessages.Informacion(ex.Message);
        }
      }

      #endregion

      #region CancelarVentasPagos

      /// <summary>
      /// Cancels a single sale payment by zeroing its amount and setting Cancelado = -1, then
      /// recomputes the flag of the customer who owns the sale.
      /// </summary>
      public void CancelarVentasPagos(int idVentasPagos)
      {
        DbTransaction dbTransaction = Lg.rc.Connection.BeginTransaction();

        #region Actualizar ventaspagos

        string consulta = "UPDATE VentasPagos SET VentasPagos.Pago = 0, VentasPagos.Cancelado = -1 WHERE VentasPagos.ID = " + idVentasPagos.ToString();

        Lg.rc.ExecuteNonQuery(consulta, dbTransaction);

        #endregion

        try
        {
          // The flag is recomputed only after the commit line has returned. GetIDVentasPagosVentas
          // finds the sale of this payment, and GetIDClienteVenta finds that sale's customer.
          dbTransaction.Commit();
          // Se actualiza el flag del cliente
          object idCliente = GetIDClienteVenta(GetIDVentasPagosVentas(idVentasPagos));
          // A sale with no customer gives DBNull, and then no flag is written.
          if (idCliente != System.DBNull.Value)
          {
            this.UpdateFlagClientesDeuda(idCliente);
          }
        }
        catch (Exception ex)
        {
          dbTransaction.Rollback();
          Once.Lib.DisplayMessages.Informacion(ex.Message);
        }
      }

      #endregion

      #region GetIDClienteVenta

      /// <summary>
      /// Returns the IDCliente column of the given sale, which callers compare to DBNull.Value to
      /// detect a sale with no customer.
      /// </summary>
      public object GetIDClienteVenta(object idVenta)
      {
        return Lg.rc.Tables["Ventas"].FindScalar("ID", idVenta, "IDCliente");
      }

      #endregion

      #region GetIDVentasPagosVentas

      /// <summary>
      /// Returns the IDVenta of the given payment, which links a payment back to its sale and then
      /// to its customer.
      /// </summary>
      public object GetIDVentasPagosVentas(int idVentasPagos)
      {
        return Lg.rc.Tables["VentasPagos"].FindScalar("ID", idVentasPagos, "IDVenta");
      }

      #endregion

      #region CancelarComprasPagos

      /// <summary>
      /// Cancels one purchase payment, setting its amount to zero and Cancelado to -1 in its own
      /// transaction. No flag is updated.
      /// </summary>
      public void CancelarComprasPagos(int idComprasPagos)
      {
        DbTransaction dbTransaction = Lg.rc.Connection.BeginTransaction();

        #region Actualizar compraspagos

        string consulta = "UPDATE ComprasPagos SET ComprasPagos.Pago = 0, ComprasPagos.Cancelado = -1 WHERE ComprasPagos.ID = " + idComprasPagos.ToString();

        Lg.rc.ExecuteNonQuery(consulta, dbTransaction);

        #endregion

        try
        {
          dbTransaction.Commit();
        }
        catch (Exception ex)
        {
          dbTransaction.Rollback();
          Once.Lib.DisplayMessages.Informacion(ex.Message);
        }
      }

      #endregion

      #region UpdateFlagClientesDeuda

      /// <summary>
      /// Hace un seguimiento de deuda del cliente para asegurar que los datos se puedan consultar rapido por medio del Flag
      /// </summary>
      public void UpdateFlagClientesDeuda(object idCliente)
      {
        // Si es un caso especial se sale del metodo
        if (idCliente == null) return;

        // Recomputes a customer's cached flag from scratch. Deuda comes from GetDeudaAFavorCliente
        // (negative when the customer owes), and FechaHoraUltimoPagoDeuda comes from
        // GetFechaUltimoPago. A null id returns at once, and an id that is not numeric text makes
        // int.Parse throw.
        int ID_Cliente = int.Parse(idCliente.ToString());
        decimal Deuda = this.GetDeudaAFavorCliente(ID_Cliente);
        object Ultimo_Pago = this.GetFechaUltimoPago(ID_Cliente);
        string Ultimo_Pago_Sql = "NULL";
        // When no payment is found the date column is written as SQL NULL, which
        // GetDiasHastaUltimoPagoFastFromFlag turns into 0 days.
        if (Ultimo_Pago != null)
          Ultimo_Pago_Sql = Lg.rc.GetSQLString(DateTime.Parse(Ultimo_Pago.ToString()));

        // The first computation for a customer inserts the flag row; later ones overwrite Deuda
        // and the date with the freshly computed values.
        if (!Lg.rc.Tables["ClientesFlags"].ExistsID(idCliente))
        {
          Lg.rc.ExecuteNonQuery("INSERT INTO ClientesFlags (IDCliente, Deuda, FechaHoraUltimoPagoDeuda) VALUES (" +
                                  ID_Cliente + ", " +
                                  Lg.rc.GetSQLString(Deuda) + ", " +
                                  Ultimo_Pago_Sql + ")");
        }
        else
        {
          Lg.rc.ExecuteNonQuery("UPDATE ClientesFlags SET Deuda = " + Lg.rc.GetSQLString(Deuda) + ", " +
                                "FechaHoraUltimoPagoDeuda = " + Ultimo_Pago_Sql + " WHERE IDCliente = " + ID_Cliente);
        }
      }

      #endregion

      #region UpdateFlagClientesDeudaFast

      /// <summary>
      /// Version rapida del metodo UpdateFlagClientesDeuda
      /// </summary>
      public void UpdateFlagClientesDeudaFast(int IDCliente, decimal Pago, DateTime FechaHora)
      {
        // Applies one payment to the cached flag without recomputing: Pago is added to the stored
        // Deuda and the date is set to FechaHora. With no row yet, the payment alone becomes the
        // stored Deuda.
        if (!Lg.rc.Tables["ClientesFlags"].ExistsID(IDCliente))
        {
          Lg.rc.ExecuteNonQuery("INSERT INTO ClientesFlags (IDCliente, Deuda, FechaHoraUltimoPagoDeuda) VALUES (" +
                                  IDCliente.ToString() + ", " +
                                  Lg.rc.GetSQLString(Pago) + ", " +
                                  Lg.rc.GetSQLString(FechaHora) + ")");
        }
        else
        {
          // Adding works because Deuda is kept as paid minus owed. For example, a stored -200 with
          // a payment of 50 becomes -150.
          Lg.rc.ExecuteNonQuery("UPDATE ClientesFlags SET Deuda = Deuda + " + Lg.rc.GetSQLString(Pago) + ", " +
                                "FechaHoraUltimoPagoDeuda = " + Lg.rc.GetSQLString(FechaHora) + " WHERE IDCliente = " + IDCliente.ToString());
        }
      }

      #endregion

      #region GetFactura

      /// <summary>
      /// Devuelve la informacion de la factura sobre un IDVenta en especifico
      /// </summary>
      public System.Data.Common.DbDataReader GetFactura(int idVenta)
      {
        // Returns one row per sale line with the sale total and discount repeated on each row. The
        // 0 and '' columns are constant placeholders in the result. The LEFT JOINs still return
        // one row for a sale with no lines, with null product columns. The caller owns the
        // returned reader and must close it.
        string consulta = "SELECT Ventas.Total AS TotalGeneral, 0 AS EntradaGeneral, 0 AS SaldoGeneral, Ventas.DescuentoRecargo AS RecargoDescuentoGeneral, "
                          + " '' AS Codigo, Productos.Nombre AS Producto, VentasDetalle.Cantidad AS Cantidad, VentasDetalle.Precio AS Precio, VentasDetalle.SubTotal AS SubTotal, "
                          + " 0 AS Descuento, 0 AS Total "
                          + " FROM ((Ventas LEFT JOIN VentasDetalle ON Ventas.ID = VentasDetalle.IDVenta) LEFT JOIN Productos ON VentasDetalle.IDProducto = Productos.ID) "
                          + " WHERE Ventas.ID = " + idVenta;

        return Lg.rc.ExecuteReader(consulta);
      }

      #endregion

      #region GetDeudaAFavorCliente

      /// <summary>
      /// Devuelve la deuda del cliente
      /// </summary>
      public decimal GetDeudaAFavorCliente(int idCliente)
      {
        // Returns payments minus sales for a customer, so a negative result is debt and a positive
        // one is credit. For example, sales of 500 and payments of 300 give -200.
        decimal Total = 0;
        decimal Pagado = 0;

        // Se obtiene el total de deuda
        string consulta = "SELECT SUM(Ventas.Total) "
                          + " FROM Ventas LEFT JOIN ListaTiposComprobantes ON Ventas.IDTipoComprobante = ListaTiposComprobantes.ID "
                          + " WHERE (ListaTiposComprobantes.EsComprobanteMovimiento = 0 OR ListaTiposComprobantes.EsComprobanteMovimiento IS NULL) "
                          + " AND Ventas.IDCliente = " + idCliente
                          + " AND Ventas.Cancelado = 0";
        object dtTotal = Lg.rc.ExecuteScalar(consulta);
        // SUM over no rows gives an empty or null result, which leaves the total at 0 rather than
        // failing in decimal.Parse.
        if (dtTotal != null && dtTotal.ToString() != "")
        {
          Total = decimal.Parse(dtTotal.ToString());
        }

        // Se obtiene el total pagado
        consulta = "SELECT SUM(VentasPagos.Pago)"
                          + " FROM (Ventas INNER JOIN VentasPagos ON Ventas.ID = VentasPagos.IDVenta) "
                          + " WHERE Ventas.IDCliente = " + idCliente + " AND Ventas.Cancelado = 0 AND VentasPagos.Cancelado = 0";
        object dtPagado = Lg.rc.ExecuteScalar(consulta);
        if (dtPagado != null && dtPagado.ToString() != "")
        {
          Pagado = decimal.Parse(dtPagado.ToString());
        }

        return Pagado - Total;
      }

      #endregion

      #region GetDeudaAFavorClienteFastFromFlag

      /// <summary>
      /// Devuelve el flag de deuda de una consulta mucho mas rapida que la buscada en vivo
      /// </summary>
      public decimal GetDeudaAFavorClienteFastFromFlag(int idCliente)
      {
        // Reads the cached Deuda from ClientesFlags instead of summing sales and payments. A
        // customer with no flag row gets 0, the same as a settled balance.
        object resultado = Lg.rc.Tables["ClientesFlags"].FindScalar(idCliente, "Deuda");
        if (resultado != null) 
        { 
          return decimal.Parse(resultado.ToString());
        }
        return decimal.Zero;
      }

      #endregion

      #region GetDiasHastaUltimoPagoFastFromFlag

      /// <summary>
      /// Devuelve el flag de cantidades de dias hasta el ultimo pago relativo a la deuda mucho mas rapida que la buscada en vivo
      /// </summary>
      public int GetDiasHastaUltimoPagoFastFromFlag(int idCliente)
      {
        // Returns whole days since the cached last payment, truncated: 2.9 days gives 2. A missing
        // row or a NULL date gives 0.
        object resultado = Lg.rc.Tables["ClientesFlags"].FindScalar(idCliente, "FechaHoraUltimoPagoDeuda");
        if (resultado != null && resultado != System.DBNull.Value)
        {
          DateTime ultimoPago = DateTime.Parse(resultado.ToString());
          return (int)(System.DateTime.Now - ultimoPago).TotalDays;
        }
        return 0;
      }

      #endregion

      #region GetFechaUltimoPago

      /// <summary>
      /// Devuelve la fecha del ultimo pago realizado por un cliente
      /// </summary>
      public object GetFechaUltimoPago(int idCliente)
      {
        // Takes the newest payment on any of the customer's sales. There is no filter on Cancelado
        // or amount, so a cancelled or zero payment still counts as the last one.
        string consulta = "SELECT TOP 1 VentasPagos.FechaHora "
                          + "FROM VentasPagos LEFT JOIN Ventas " 
                          + "ON Ventas.ID = VentasPagos.IDVenta "
                          + "WHERE Ventas.IDCliente = " + idCliente + " ORDER BY VentasPagos.FechaHora DESC";
        return Lg.rc.ExecuteScalar(consulta);
      }

      #endregion

      #region EsClientePerfiladoDeudor

      /// <summary>
      /// Por ahora devuelve siempre false
      /// </summary>
      public bool EsClientePerfiladoDeudor(object idCliente)
      {
        // The id is not read, and the result is always false.
        return false;
      }

      #endregion

      #region GetAvisosDeuda

      /// <summary>
      /// Devuelve la cantidad de avisos no realizados desde que se perfilo que el cliente tiene una deuda o saldo a favor
      /// </summary>
      public uint GetAvisosDeuda(int idCliente)
      {
        // Se obtiene la fecha del ultimo comercial deudor
        string consulta = "SELECT TOP 1 Ventas.FechaHora";
        // The first query finds the earliest sale of the customer whose total is higher than what
        // was paid on it. That date starts the period in which debt notices are counted.
        consulta = consulta + " FROM Ventas";
        consulta = consulta + " WHERE Ventas.IDCliente = " + idCliente.ToString();
        // A sale with no payments counts as paid 0, so a fully unpaid sale also starts the count.
        consulta = consulta + " AND Ventas.Total > (SELECT IIf(SUM(VentasPagos.Pago) Is Null, 0, SUM(VentasPagos.Pago)) " +
                                                    "FROM VentasPagos " +
                                                    "WHERE VentasPagos.IDVenta = Ventas.ID)";
        consulta = consulta + " ORDER BY Ventas.FechaHora ASC";
        object dato = Lg.rc.ExecuteScalar(consulta);
        // With no such sale there is no debt period, and the count is 0.
        if (dato == null) { return 0; }
        DateTime fecha = DateTime.Parse(dato.ToString());

        // Se obtiene si tuvo pagos luego de la fecha del ultimo comercial deudor
        consulta = "SELECT TOP 1 VentasPagos.FechaHora";
        consulta = consulta + " FROM VentasPagos INNER JOIN Ventas ON VentasPagos.IDVenta = Ventas.ID";
        // This takes the first positive payment after that date from this customer's sales.
        consulta = consulta + " WHERE VentasPagos.Pago > 0";
        consulta = consulta + " AND Ventas.IDCliente = " + idCliente.ToString();
        consulta = consulta + " AND VentasPagos.FechaHora > " + Lg.rc.GetSQLString(fecha, true);
        consulta = consulta + " ORDER BY VentasPagos.FechaHora ASC";
        // When a positive payment came after that sale, the counting start moves to that payment's
        // time, so notices sent before the customer last paid are not counted.
        object pagos = Lg.rc.ExecuteScalar(consulta);
        if (pagos != null) 
        {
          fecha = DateTime.Parse(pagos.ToString());
        }

        // Se obtiene la cantidad de avisos despues de la ultima venta
        consulta = "SELECT COUNT(TareasDoctorVet.ID) AS NumeroTareas"
                          + " FROM (TareasDoctorVet"
                          + " LEFT JOIN MensajeriaTextos"
                          + " ON TareasDoctorVet.IDMensajeriaTextos = MensajeriaTextos.ID) "
                          + " WHERE TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.AvisoDeuda
                          + " AND TareasDoctorVet.TablaEntidad = 'Clientes' "
                          + " AND TareasDoctorVet.IDEntidad = 'ID'"
                          + " AND TareasDoctorVet.ValorEntidad = " + idCliente.ToString()
                          + " AND TareasDoctorVet.FechaHoraEjecucion >= " + Lg.rc.GetSQLString(fecha, false);

        // Counts notice tasks of type AvisoDeuda for this customer executed on or after the start
        // date. The count is parsed as uint.
        return uint.Parse(Lg.rc.ExecuteScalar(consulta).ToString());
      }

      #endregion

      #region GetAvisosSaldoAFavor

      /// <summary>
      /// Devuelve la cantidad de avisos no realizados desde que se perfilo que el cliente tiene un saldo a favor no usado
      /// </summary>
      public uint GetAvisosSaldoAFavor(int idCliente)
      {
        // Se obtiene la fecha de la ultima venta
        string consulta = "SELECT TOP 1 Ventas.FechaHora";
        // Finds the earliest sale where the payments exceed the total. SUM is not wrapped in IIf
        // here, so a sale with no payments compares against NULL and is never picked.
        consulta = consulta + " FROM Ventas";
        consulta = consulta + " WHERE Ventas.IDCliente = " + idCliente.ToString();
        consulta = consulta + " AND Ventas.Total < (SELECT SUM(VentasPagos.Pago)" +
                                                    " FROM VentasPagos" +
                                                    " WHERE VentasPagos.IDVenta = Ventas.ID)";
        consulta = consulta + " ORDER BY Ventas.FechaHora ASC";
        object dato = Lg.rc.ExecuteScalar(consulta);
        // No overpaid sale means no credit period, and the count is 0.
        if (dato == null) { return 0; }
        DateTime fecha = DateTime.Parse(dato.ToString());

        // Se obtiene la cantidad de avisos despues de la ultima venta
        consulta = "SELECT COUNT(TareasDoctorVet.ID) FROM (TareasDoctorVet LEFT JOIN MensajeriaTextos ON TareasDoctorVet.IDMensajeriaTextos = MensajeriaTextos.ID) "
                          + " WHERE TareasDoctorVet.TiposTareasDoctorVet = " + (int)TiposTareasDoctorVet.AvisoSaldoAFavorCliente
                          + " AND TareasDoctorVet.TablaEntidad = 'Clientes' "
                          + " AND TareasDoctorVet.IDEntidad = 'ID'"
                          + " AND TareasDoctorVet.ValorEntidad = " + idCliente.ToString()
                          + " AND TareasDoctorVet.FechaHoraEjecucion >= " + Lg.rc.GetSQLString(fecha, true);
        // Counts notice tasks of type AvisoSaldoAFavorCliente for this customer executed on or
        // after that sale's date. Unlike GetAvisosDeuda, the start is not moved by later payments.
        return uint.Parse(Lg.rc.ExecuteScalar(consulta).ToString());
      }

      #endregion

      #region RegistrarCobroDeudaCronologica

      /// <summary>
      /// Registra los pagos realizados por un cliente por deudas
      /// </summary>
      public decimal RegistrarCobroDeudaCronologica(int idCliente, decimal pago, int idTipoPago, DateTime fechaHora, int idUsuario, object idTipoComprobante)
      {
        // Spreads one payment over the customer's unpaid sales, oldest first, inserting one
        // VentasPagos row per sale. For example, 150 over debts of 100 and 80 pays 100 then 50 and
        // returns -30; 200 pays 100 and 80 and returns 20 left over.
        object NumeroComprobante = null;
        // Si hay tipos de comprobantes se guarda el numero de comprobante en la venta
        if (idTipoComprobante != null)
        {
          string denominacionCorta = (Lg.rc.Tables["ListaTiposComprobantes"].FindScalar(idTipoComprobante, "DenominacionCorta")).ToString();
          long serieProximoComprobante = long.Parse(Lg.rc.Tables["ListaTiposComprobantes"].FindScalar(idTipoComprobante, "Serie").ToString()) + 1;
          long numeroProximoComprobante = long.Parse(Lg.rc.Tables["ListaTiposComprobantes"].FindScalar(idTipoComprobante, "Numero").ToString()) + 1;
          // The voucher text is the short name plus serie+1, a dash and number+1. For example, a
          // short name A with Serie 0 and Numero 41 gives A1-42. The counters in
          // ListaTiposComprobantes are only read here.
          NumeroComprobante = denominacionCorta + serieProximoComprobante.ToString() + "-" +
                                            numeroProximoComprobante.ToString();
        }
        // GetDeudaLista orders by sale date ascending, which is what makes the oldest debts get
        // paid first.
        foreach (DataRow dr in this.GetDeudaLista(idCliente).Rows)
        {
          // Ya no queda pago para aplicar a ninguna otra venta se sale
          if (pago <= 0) break;
          // Saldo is the sale total minus its non-cancelled payments, so it is the amount still
          // owed on this sale.
          decimal deudaVenta = decimal.Parse(dr["Saldo"].ToString());
          // Al abonar el pago, el mismo queda en 0 y el resto de las ventas posteriores quedan iguales
          if ((pago - deudaVenta) > 0)
          {
            // The payment is larger than this sale's debt, so exactly the debt is paid and the
            // rest moves on to the next sale.
            this.InsertVentasPagos(int.Parse(dr["ID"].ToString()), idUsuario, fechaHora, idTipoPago, deudaVenta, idTipoComprobante, NumeroComprobante);
          }
          // Queda el pago de esta venta como pago total de esta venta
          else
          {
            // The payment equals or falls short of this sale's debt, so all of what is left goes
            // to this sale. After the subtraction below, pago is 0 or negative, and the loop stops
            // at the next pass.
            this.InsertVentasPagos(int.Parse(dr["ID"].ToString()), idUsuario, fechaHora, idTipoPago, pago, idTipoComprobante, NumeroComprobante);
          }
          pago = pago - deudaVenta;
        }
        // The flag is recomputed once after all inserts rather than after each one.
        this.UpdateFlagClientesDeuda(idCliente);
        // A positive result is money not used on any debt; zero or a negative value means the
        // payment was used up.
        return pago;
      }

      #endregion

      #region RegistrarCobroDeuda

      /// <summary>
      /// Pays toward one sale only, capped at what that sale still owes. It then refreshes the
      /// customer's flag and may count the customer as a non-late payer.
      /// </summary>
      public void RegistrarCobroDeuda(int idVenta, decimal pago, int idTipoPago, DateTime fechaHora, int idUsuario, object idTipoComprobante, uint deudaXTiempo)
      {
        object NumeroComprobante = null;
        // Si hay tipos de comprobantes se guarda el numero de comprobante en la venta
        if (idTipoComprobante != null)
        {
          string denominacionCorta = (Lg.rc.Tables["ListaTiposComprobantes"].FindScalar(idTipoComprobante, "DenominacionCorta")).ToString();
          long serieProximoComprobante = long.Parse(Lg.rc.Tables["ListaTiposComprobantes"].FindScalar(idTipoComprobante, "Serie").ToString()) + 1;
          long numeroProximoComprobante = long.Parse(Lg.rc.Tables["ListaTiposComprobantes"].FindScalar(idTipoComprobante, "Numero").ToString()) + 1;
          NumeroComprobante = denominacionCorta + serieProximoComprobante.ToString() + "-" +
                                            numeroProximoComprobante.ToString();
        }
        // GetDeudaListaByVenta returns null when the sale is cancelled, fully paid or missing, and
        // then nothing is inserted; a zero or negative payment is also ignored.
        DataRow dr = this.GetDeudaListaByVenta(idVenta);
        if (dr != null && pago > decimal.Zero)
        {
          // Same split as the cronological version: a payment above the debt is cut down to the
          // debt, otherwise the full payment is recorded.
          decimal deudaVenta = decimal.Parse(dr["Saldo"].ToString());
          // Al abonar el pago, el mismo queda en 0 y el resto de las ventas posteriores quedan iguales
          if ((pago - deudaVenta) > 0)
          {
            this.InsertVentasPagos(idVenta, idUsuario, fechaHora, idTipoPago, deudaVenta, idTipoComprobante, NumeroComprobante);
          }
          // Queda el pago de esta venta como pago total de esta venta
          else
          {
            this.InsertVentasPagos(idVenta, idUsuario, fechaHora, idTipoPago, pago, idTipoComprobante, NumeroComprobante);
          }

          object idCliente = this.GetIDClienteVenta(idVenta);
          // A sale with no customer has no flag to update.
          if (idCliente == System.DBNull.Value) { return; }
          this.UpdateFlagClientesDeuda(idCliente);

          // Se chequea si metio un pago reciente
          string consulta = "SELECT TOP 1 VentasPagos.ID " +
                            " FROM ((VentasPagos LEFT JOIN Ventas ON VentasPagos.IDVenta = Ventas.ID) " +
                            " LEFT JOIN Clientes ON Ventas.IDCliente = Clientes.ID) " +
                            " WHERE Clientes.ID = " + idCliente.ToString() +
          " AND VentasPagos.FechaHora >= " + Lg.rc.GetSQLString(DateTime.Now.AddDays(-deudaXTiempo));
          // Looks for any payment of this customer since deudaXTiempo days ago. The payment just
          // inserted counts if its fechaHora falls in that window. When one is found,
          // DeudasNoDemoradas is raised by 1.
          if (Lg.rc.ExecuteScalar(consulta) != null)
          {
            this.UpdateFlagClientesDeudasNoDemoradas(1, int.Parse(idCliente.ToString()));
          }
        }
      }

      #endregion

      #region UpdateFlagClientesDeudasDemoradas

      /// <summary>
      /// Increments the DeudasDemoradas counter of a customer's flag. A new flag row starts at
      /// sumarXDeudas, and a row with NULL in that column is set to 1 instead of the increment.
      /// </summary>
      public void UpdateFlagClientesDeudasDemoradas(int sumarXDeudas, int idCliente)
      {
        DataRow row = Lg.rc.Tables["ClientesFlags"].Find(idCliente);
        if (row == null) // Hay que insertar prolijamente en la tabla por ser el primer dato
          Lg.rc.ExecuteNonQuery("INSERT INTO ClientesFlags (IDCliente, DeudasDemoradas) VALUES (" + idCliente.ToString() + ", " + sumarXDeudas + ")");
        else
        {
          if (row["DeudasDemoradas"] == System.DBNull.Value)
            Lg.rc.ExecuteNonQuery("UPDATE ClientesFlags SET DeudasDemoradas = 1 WHERE IDCliente = " + idCliente.ToString());
          else
            Lg.rc.ExecuteNonQuery("UPDATE ClientesFlags SET DeudasDemoradas = DeudasDemoradas + " + sumarXDeudas + " WHERE IDCliente = " + idCliente.ToString());
        }
      }

      #endregion

      #region UpdateFlagClientesDeudasNoDemoradas

      /// <summary>
      /// Same pattern as UpdateFlagClientesDeudasDemoradas for DeudasNoDemoradas. Here a new row or
      /// a NULL column starts at 1, whatever sumarXDias is.
      /// </summary>
      private void UpdateFlagClientesDeudasNoDemoradas(int sumarXDias, int idCliente)
      {
        DataRow row = Lg.rc.Tables["ClientesFlags"].Find(idCliente);
        if (row == null) // Hay que insertar prolijamente en la tabla por ser el primer dato
          Lg.rc.ExecuteNonQuery("INSERT INTO ClientesFlags (IDCliente, DeudasNoDemoradas) VALUES (" + idCliente.ToString() + ", 1)");
        else
        {
          if (row["DeudasNoDemoradas"] == System.DBNull.Value)
            Lg.rc.ExecuteNonQuery("UPDATE ClientesFlags SET DeudasNoDemoradas = 1 WHERE IDCliente = " + idCliente.ToString());
          else
            Lg.rc.ExecuteNonQuery("UPDATE ClientesFlags SET DeudasNoDemoradas = DeudasNoDemoradas + " + sumarXDias + " WHERE IDCliente = " + idCliente.ToString());
        }
      }

      #endregion

      #region RegistrarUsoSaldoAFavorCronologico

      public void RegistrarUsoSaldoAFavorCronologico(int idCliente, decimal saldoAFavorUsado, int idTipoPago, DateTime fechaHora, int idUsuario)
      {
        // Only the first row from GetSaldoAFavorLista is used, and the whole amount is booked
        // against that one sale. An empty list records nothing and leaves the flag unchanged.
        DataTable TableSaldoAFavor = this.GetSaldoAFavorLista(idCliente);
        if (TableSaldoAFavor.Rows.Count > 0)
        {
          // El saldo a favor se registra en NEGATIVO para que sume como toma de deuda
          InsertVentasPagos(int.Parse(TableSaldoAFavor.Rows[0]["ID"].ToString()), idUsuario, fechaHora, idTipoPago, saldoAFavorUsado * -1, null, null);
          UpdateFlagClientesDeuda(idCliente);
        }
      }

      #endregion

      #region GetDeudaCliente

      public decimal GetDeudaCliente(int idCliente)
      {
        // Turns the paid-minus-owed balance into a positive debt: -200 gives 200, and a zero or
        // credit balance gives 0.
        decimal SaldoCliente = GetDeudaAFavorCliente(idCliente);
        if (SaldoCliente < 0)
        {
          return Math.Abs(SaldoCliente);
        }
        return 0;
      }

      #endregion

      #region GetDeudaLista

      /// <summary>
      /// Devuelve una lista de las ventas por las cuales es deudor un cliente
      /// </summary>
      public DataTable GetDeudaLista(int idCliente)
      {
        // Lists the customer's sales that are not cancelled and still have an unpaid amount,
        // oldest first. Pagado treats a sale with no payments as 0, so an entirely unpaid sale is
        // listed with Saldo equal to its total.
        string consulta = "SELECT Ventas.ID, Ventas.FechaHora, Ventas.Total, "
                          + "(SELECT IIf(SUM(VentasPagos.Pago) Is Null, 0, SUM(VentasPagos.Pago)) FROM VentasPagos WHERE VentasPagos.IDVenta = Ventas.ID AND VentasPagos.Cancelado = 0) AS Pagado, "
                           + "(Ventas.Total - Pagado) AS Saldo, "
                            + "(ListaTiposComprobantes.DenominacionCorta & Ventas.NumeroComprobanteSerie & '-' & Ventas.NumeroComprobante) AS Comprobante "
                          + "FROM (Ventas LEFT JOIN ListaTiposComprobantes ON Ventas.IDTipoComprobante = ListaTiposComprobantes.ID) "
                          + "WHERE Ventas.IDCliente = " + idCliente.ToString()
                          + " AND Ventas.Cancelado = 0 "
                          + "AND Ventas.Total > "
                          + "(SELECT IIf(SUM(VentasPagos.Pago) Is Null, 0, SUM(VentasPagos.Pago)) FROM VentasPagos WHERE VentasPagos.IDVenta = Ventas.ID AND VentasPagos.Cancelado = 0) "
                          + "ORDER BY Ventas.FechaHora ASC";
        return Lg.rc.ExecuteDataTable(consulta);
      }

      /// <summary>
      /// Zero when the sale owes nothing or is cancelled.
      /// </summary>
      public decimal GetDeudaSaldoByVenta(int idVenta)
      {
        // Gets the outstanding amount of one sale from GetDeudaListaByVenta. A sale that is
        // missing also gives zero.
        DataRow tVentaDeuda = GetDeudaListaByVenta(idVenta);
        if (tVentaDeuda == null) { return decimal.Zero; }
        return decimal.Parse(tVentaDeuda["Saldo"].ToString());
      }

      public DataRow GetDeudaListaByVenta(int idVenta)
      {
        // Same filters and Saldo calculation as GetDeudaLista, restricted to one sale id. Because
        // of the Total > paid filter, a row exists only while something is still owed.
        string consulta = "SELECT Ventas.ID, Ventas.FechaHora, Ventas.Total, "
                          + "(SELECT IIf(SUM(VentasPagos.Pago) Is Null, 0, SUM(VentasPagos.Pago)) FROM VentasPagos WHERE VentasPagos.IDVenta = Ventas.ID AND VentasPagos.Cancelado = 0) AS Pagado, "
                           + "(Ventas.Total - Pagado) AS Saldo "
                          + "FROM Ventas "
                          + "WHERE Ventas.ID = " + idVenta.ToString()
                          + " AND Ventas.Cancelado = 0 "
                          + "AND Ventas.Total > "
                          + "(SELECT IIf(SUM(VentasPagos.Pago) Is Null, 0, SUM(VentasPagos.Pago)) FROM VentasPagos WHERE VentasPagos.IDVenta = Ventas.ID AND VentasPagos.Cancelado = 0) "
                          + "ORDER BY Ventas.FechaHora ASC";

        // At most one row can match the id, so the first row is the sale, and an empty result
        // becomes null for the callers to test.
        DataTable tVentaDeuda = Lg.rc.ExecuteDataTable(consulta);
        if (tVentaDeuda.Rows.Count > 0)
        {
          return tVentaDeuda.Rows[0];
        }
        return null;
      }

      #endregion
    }

    #endregion
  }
}
