/*
 * Price, unit and total helpers for the sales and purchases screens, working on WinForms grids and
 * on product and client rows read through Lg.rc. Product prices come from GetPrecioProducto, which
 * reads a product row and computes one of four price lists as fixed, cost plus margin, or cost
 * plus tax plus margin. The sales/purchases grid is built by SetFormatoGrillaVentasCompras, filled
 * by the Insert methods with positional values in its column order, and read back by the totals
 * and check methods. Rows with a negative idProducto are debt or credit entries rather than
 * products, and most readers skip them. Grid Tag is used as a flag so event handlers are attached
 * only once per grid.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Once.Lib;
using System.Drawing;
using Once.LogicaGlobal.Properties;
using System.Data;
using Once.Data;


namespace Once.LogicaGlobal
{
    public partial class LogicaGlobal
    {
        #region "-----------FinanzasClass 2.0-------------"

        public partial class FinanzasClass
        {
                                  

            #region "--------------Métodos para cambiar precios en Ventas || Compras || Productos--------------"
            /// <summary>
            /// Moves to the next price list, using the list number stored in the label's Tag, and
            /// wraps from Precio4 back to Precio1.
            /// </summary>
            public void CambiarPrecioProximo(int idProducto, Label lblPrecio, TextBox txtPrecio)
            {               
                
                // The Tag must hold an integer string; a null Tag or non-numeric text makes this
                // line throw.
                PreciosProductos precio = (PreciosProductos)int.Parse(lblPrecio.Tag.ToString());
                if (precio == PreciosProductos.Precio4)
                {
                    CambiarPrecio(idProducto, lblPrecio, txtPrecio, PreciosProductos.Precio1);
                    return;
                }
                // Increments the enum's underlying integer, so for example Precio2 becomes the
                // member whose value is one higher.
                precio++;
                CambiarPrecio(idProducto, lblPrecio, txtPrecio, precio);
            }

            /// <summary>
            /// Same rotation as the overload above, but only the label is updated, with no product
            /// or text box involved.
            /// </summary>
            public void CambiarPrecioProximo(Label lblPrecio)
            {

                PreciosProductos precio = (PreciosProductos)int.Parse(lblPrecio.Tag.ToString());
                if (precio == PreciosProductos.Precio4)
                {
                    CambiarPrecio(lblPrecio, PreciosProductos.Precio1);
                    return;
                }
                precio++;
                CambiarPrecio(lblPrecio, precio);
            }

            /// <summary>
            /// Applies the price list assigned to the client instead of rotating, falling back to
            /// Precio1 through GetListaPreciosCliente.
            /// </summary>
            public void CambiarPrecioCliente( int idProducto, Label lblPrecio, TextBox txtPrecio, int idCliente)
            {
                PreciosProductos precio = GetListaPreciosCliente(idCliente);
                CambiarPrecio(idProducto, lblPrecio, txtPrecio, precio);
            }

            #endregion

            #region "--------------Métodos varios finanzas--------------"

            /// <summary>
            /// Reads the client's ListaPrecios value from the ClientesAmpliado table, looked up by
            /// the client id as a string.
            /// </summary>
            public PreciosProductos GetListaPreciosCliente(int idCliente)
            {
                object obj = Lg.rc.Tables["ClientesAmpliado"].FindScalar(idCliente.ToString(), "ListaPrecios");
                if (obj != null)
                {
                    // The stored value is parsed as an integer and cast straight to the enum, so
                    // it must match one of its underlying values.
                    return (PreciosProductos)int.Parse(obj.ToString());
                }
                // A client with no row found gets the first price list.
                return PreciosProductos.Precio1;
            }

            #region Métodos GetUnidadProducto
            /// <summary>
            /// Returns the alternative unit for products whose unit name holds two options
            /// separated by '/'; a single unit is returned unchanged.
            /// </summary>
            public string GetUnidadProducto(int idProducto, string optActual)
            {
                //res => puede ser ej: MT/MZ

                string unidadDelProducto;

                // Joins the product with its unit and takes the unit name; the product must exist
                // or indexing the result fails.
                unidadDelProducto = Lg.rc.Tables["Productos"].FindJoin(true, 0, JoinTypes.Left, "Productos.ID", idProducto, WildcardTypes.EndsWith, true)["ProductosUnidades.Nombre"].ToString();

                // With "MT/MZ", an optActual of "MT" returns "MZ", and any other optActual,
                // including "MZ" or an empty string, returns "MT". Only the first two parts of the
                // split are used.
                if (unidadDelProducto.IndexOf('/') != -1)
                {
                    string[] opciones = unidadDelProducto.Split('/');
                    if (optActual == opciones[0])//tu optActual es la izquierda -> retorno la derecha
                    {
                        unidadDelProducto = opciones[1];
                    }
                    else
                    {
                        unidadDelProducto = opciones[0];
                    }
                }

                return unidadDelProducto;
            }

            /// <summary>
            /// Returns the default unit, which is the left part of a compound unit: "MT/MZ" gives
            /// "MT", and "UN" gives "UN".
            /// </summary>
            public string GetUnidadProducto(int idProducto)
            {
                //ret: MT
                string unidadDelProducto;

                unidadDelProducto = Lg.rc.Tables["Productos"].FindJoin(true, 0, JoinTypes.Left, "Productos.ID", idProducto, WildcardTypes.EndsWith, true)["ProductosUnidades.Nombre"].ToString();

                if (unidadDelProducto.IndexOf('/') != -1)
                {
                    unidadDelProducto = unidadDelProducto.Split('/')[0];
                }

                return unidadDelProducto;
            }

            /// <summary>
            /// Builds the unit, price and cost to show when the user toggles the unit of a product
            /// line. The price comes either from the compound-unit field or from the chosen price
            /// list.
            /// </summary>
            public ProductoPrecioUnidad GetUnidadProductoPrecioYCosto(int idProducto, string optActual, PreciosProductos precioManejado)
            {
                //Si el producto tiene por Ej MT/MZ Siendo: optActual = MT => Precio = PrecioUnidadCompleja , Unidad = MT
                //Si el producto tiene por Ej MT/MZ Siendo: optActual = MZ => Precio = PrecioUnidad1 , Unidad = MZ
                //Si el producto tiene por Ej MT Siendo: optActual = MT => Precio = PrecioUnidad1 , Unidad = MT 

                ProductoPrecioUnidad retorno = new ProductoPrecioUnidad();

                // One joined product row supplies the unit name, PrecioUnidadCompleja and Costo.
                // The price-list branches run a separate query through GetPrecioProducto(int,
                // ...).
                DataRow r = Lg.rc.Tables["Productos"].FindJoin(true, 0, JoinTypes.Left, "Productos.ID", idProducto, WildcardTypes.EndsWith, true);

                string unidadDelProducto = r["ProductosUnidades.Nombre"].ToString();

                if (unidadDelProducto.IndexOf('/') != -1)
                {
                    string[] opciones = unidadDelProducto.Split('/');
                    // Traced with "MT/MZ": an optActual of "MT" yields the unit "MZ" priced from
                    // Productos.PrecioUnidadCompleja. Any other optActual yields "MT" priced from
                    // the price list precioManejado.
                    if (optActual == opciones[0])//tu optActual es la izquierda -> retorno la derecha
                    {
                        retorno.unidad = opciones[1];
                        retorno.precio = decimal.Parse(r["Productos.PrecioUnidadCompleja"].ToString());
                    }
                    else
                    {
                        retorno.unidad = opciones[0];
                        retorno.precio = GetPrecioProducto(idProducto, precioManejado);
                    }
                }
                else
                {
                    retorno.precio = GetPrecioProducto(idProducto, precioManejado);
                    retorno.unidad = unidadDelProducto;
                }
                // Cost is taken from the joined row in every branch, so a product with an empty
                // Costo makes decimal.Parse throw.
                retorno.costo = decimal.Parse(r["Productos.Costo"].ToString());
                return retorno;
            }

            #endregion


            /// <summary>
            /// Returns true as soon as one product row in the grid is a product for which
            /// EsConsulta is true. Debt and credit rows are skipped before their id is checked.
            /// </summary>
            public bool SeRegistroConsulta(DataGridView dataGridView)
            {
              

                foreach (DataGridViewRow fila in dataGridView.Rows)
                {
                    if (!EsCasoEspecialDeudaSaldoAFavor(fila))
                    {
                        if (EsConsulta(int.Parse(fila.Cells["idProducto"].Value.ToString())))
                            return true;
                    }
                }

                

                return false;
            }

            /// <summary>
            /// A negative idProducto marks the debt and credit rows added by
            /// InsertProductoAGrillaVentasDeudaSaldoAFavor. Ids of zero or above count as real
            /// products.
            /// </summary>
            private bool EsCasoEspecialDeudaSaldoAFavor(DataGridViewRow r)
            {
                if (int.Parse(r.Cells["idProducto"].Value.ToString()) < 0)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Same scan as SeRegistroConsulta, using EsPlanificada for each product row.
            /// </summary>
            public bool SeRegistroPlanificada(DataGridView dataGridView)
            {
               

                foreach (DataGridViewRow fila in dataGridView.Rows)
                {
                    if (!EsCasoEspecialDeudaSaldoAFavor(fila))
                    {
                        if (EsPlanificada(int.Parse(fila.Cells["idProducto"].Value.ToString())))
                            return true;
                    }
                }

                return false;
            }



            #region "Métodos referentes a grilla ventas / compras"
            /// <summary>
            /// Rebuilds the sales/purchases grid from scratch, clearing existing rows and columns.
            /// The column order set here is the positional order the Insert methods pass to
            /// Rows.Add.
            /// </summary>
            public void SetFormatoGrillaVentasCompras(DataGridView grd)
            {
                grd.SuspendLayout();

                grd.Columns.Clear();
                grd.Rows.Clear();

                // idProducto, impuesto and descuentoRecargo stay hidden but are still read by the
                // totals and debt methods through their column names.
                grd.Columns.Add("idProducto", "");
                grd.Columns["idProducto"].Visible = false;

                grd.Columns.Add("nombreProducto", Resources.planificadas_Producto);
                grd.Columns.Add("cantidad", Resources.finanzas_CantidadAbreviado);
                grd.Columns.Add("unidad", "");
                grd.Columns.Add("precio", Resources.finanzas_Precio);
                grd.Columns.Add("impuesto", "");
                grd.Columns["impuesto"].Visible = false;
                grd.Columns.Add("descuentoRecargo", "");
                grd.Columns["descuentoRecargo"].Visible = false;
                grd.Columns.Add("subtotal", Resources.finanzas_Subtotal);
                // Trailing button column; its clicks and painting are handled by
                // grdVentas_CellClick and grdVentas_CellPainting.
                DataGridViewButtonColumn btnColumn = new DataGridViewButtonColumn();
                btnColumn.Name = "btn";
                btnColumn.HeaderText = "";
                grd.Columns.Add(btnColumn);  

                grd.ShowCellErrors = false;
                grd.AllowUserToAddRows = false;
                grd.AllowUserToDeleteRows = false;
                grd.AllowUserToResizeRows = false;
                grd.ReadOnly = true;
                grd.RowHeadersVisible = false;
                grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                grd.Font = new Font("Microsoft Sans Serif", 7);
                grd.MultiSelect = false;
                grd.CellBorderStyle = DataGridViewCellBorderStyle.SingleHorizontal;
                grd.RowsDefaultCellStyle.BackColor = Color.White;
                grd.AlternatingRowsDefaultCellStyle.BackColor = Color.WhiteSmoke;
                // Selection colours are set to the normal colours, so the selected row does not
                // look highlighted.
                grd.DefaultCellStyle.SelectionBackColor = grd.DefaultCellStyle.BackColor;
                grd.DefaultCellStyle.SelectionForeColor = grd.DefaultCellStyle.ForeColor;
                grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;

                // The name column gets 34% of the grid width at this moment, for example 170
                // pixels on a 500-pixel grid.
                grd.Columns["nombreProducto"].Width = ((grd.Width) * 34) / 100;
                grd.Columns["unidad"].Width = 40;

                grd.Columns["cantidad"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["precio"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["subtotal"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;


                // Tag acts as an "already wired" flag so repeated formatting does not subscribe
                // the handlers twice. A grid whose Tag is already set, for example by
                // CargarGrillaProductos_Existencia_Precios, gets no handlers here.
                if (grd.Tag == null)
                {
                    grd.CellPainting += new DataGridViewCellPaintingEventHandler(grdVentas_CellPainting);
                    grd.CellClick += new DataGridViewCellEventHandler(grdVentas_CellClick);
                    grd.Tag = true;
                }     

                grd.ResumeLayout();
            }

            /// <summary>
            /// Adds a product line unless the product can't supply the quantity in that unit and
            /// zero-stock sales are disallowed. In that case the user is told and false is returned
            /// with no row added.
            /// </summary>
            public bool InsertProductoAGrillaVentas(DataGridView grd, int idProducto, string nombreProducto, decimal cantidad, string unidad, decimal precio, decimal impuesto, decimal descuentoRecargo, bool venderConCantidadCero)
            {
                if (!venderConCantidadCero)
                {
                    if (!Lg.Finanzas.ProductoSoportaCantidad(idProducto, cantidad, unidad))
                    {
                        DisplayMessages.Informacion(Resources.Finanzas_ProductoNoSoportaCantidad);
                        return false;
                    }
                }


                // Values go in column order, with numbers stored as "f2" strings. For example, 2.5
                // units at 10 gives a subtotal of "25.00". Later readers parse these strings back
                // with decimal.Parse, so both steps use the current culture. The impuesto and
                // descuentoRecargo cells are always 0 here.
                grd.Rows.Add(idProducto, nombreProducto, cantidad.ToString("f2"), unidad, precio.ToString("f2"), 0, 0, GetSubTotal(cantidad, precio).ToString("f2"));

                return true;
            }

            /// <summary>
            /// Adds a debt or credit line with quantity 1 and price equal to the amount, so its
            /// subtotal equals the amount. Any other id adds nothing, yet true is still returned.
            /// </summary>
            public bool InsertProductoAGrillaVentasDeudaSaldoAFavor(DataGridView grd, int idProducto, decimal monto)
            {
                if (idProducto == (int)CasosEspecialesGrillaVentas.Deuda) //deuda
                {
                    grd.Rows.Add((int)CasosEspecialesGrillaVentas.Deuda, Resources.Finanzas_Deuda, decimal.Parse("1").ToString("f2"), "", monto.ToString("f2"), 0,  0, GetSubTotal(1, monto).ToString("f2"));
                }
                else if (idProducto == (int)CasosEspecialesGrillaVentas.SaldoAFavor) //a favor
                {
                    grd.Rows.Add((int)CasosEspecialesGrillaVentas.SaldoAFavor, Resources.Finanzas_AFavor, decimal.Parse("1").ToString("f2"), "", monto.ToString("f2"), 0,  0, GetSubTotal(1, monto).ToString("f2"));
                }
                return true;
            }

            public void UpdateColumnasGrillaProductos_Existencia_Precios(DataGridView grd)
            {
                // Widens the name column by 50 pixels on each call, so repeated calls keep growing
                // it.
                grd.Columns["Productos.Nombre"].Width += 50;

               
            }

            /// <summary>
            /// Calcula totalGeneral = subtoGeneral + %desc/rec% x subtotalGeneral => 
            /// como totalGeneral es el pago -> retorna: pago
            /// </summary>
            public decimal CalcularTotalGeneralGrillaVentasCompras(DataGridView grd, decimal optRecDesc, bool incluirItemsEspecialesDeDeudaYSaldoAFavor)
            {
                // The first pass sums subtotals, including the debt and credit rows only when the
                // flag is set.
                decimal totalGeneral = decimal.Zero;

                
                    foreach (DataGridViewRow fila in grd.Rows)
                    {
                        if (incluirItemsEspecialesDeDeudaYSaldoAFavor)
                        {
                            totalGeneral += decimal.Parse(fila.Cells["subtotal"].Value.ToString());
                        }
                        else 
                        {
                            if (!EsCasoEspecialDeudaSaldoAFavor(fila))
                            {
                                totalGeneral += decimal.Parse(fila.Cells["subtotal"].Value.ToString());
                            }       
                        }
                        
                    }

               

                // The percentage is applied only to real product rows, whatever the flag says.
                // Example: products of 100 and 50, a debt row of 30, optRecDesc -10 and the flag
                // true give 180 + (150 × -10 / 100) = 165.
                if (optRecDesc != decimal.Zero)
                {
                    //ret pago
                    decimal subtotalGeneral = decimal.Zero;
                  
                        foreach (DataGridViewRow fila in grd.Rows)
                        {
                            if (!EsCasoEspecialDeudaSaldoAFavor(fila))
                            {
                                subtotalGeneral += decimal.Parse(fila.Cells["subtotal"].Value.ToString());
                            }
                        }

                  
                    totalGeneral += (subtotalGeneral * optRecDesc / 100);
                }
                return totalGeneral;
            }

            /// <summary>
            /// Loads every product with its category, unit and service data, replaces the stored
            /// price columns with computed prices, and binds the table to a read-only grid that
            /// shows only name, the four prices, quantity and unit.
            /// </summary>
            public void CargarGrillaProductos_Existencia_Precios(DataGridView grd)
            {
                grd.SuspendLayout();
                //Columnas: Nombre | Precio 1 | Precio 2 | Precio 3 | Precio 4 | Cantidad | Unidad 

                grd.DataSource = null;
                grd.Rows.Clear();
                grd.Columns.Clear();

                grd.ShowCellErrors = false;

                string consulta = "SELECT * FROM (((Productos LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) LEFT JOIN ProductosUnidades ON Productos.IDUnidad = ProductosUnidades.ID) LEFT JOIN ProductosServicios ON Productos.ID = ProductosServicios.IDProducto) ORDER BY Productos.Nombre";

                DataTable t = Lg.rc.ExecuteDataTable(consulta);

                // Each price column is overwritten with the value GetPrecioProducto computes from
                // the same row, so cost-based prices show their computed value rather than the
                // stored field.
                foreach (DataRow fila in t.Rows)
                {
                    fila["Precio1"] = GetPrecioProducto(fila, PreciosProductos.Precio1);
                    fila["Precio2"] = GetPrecioProducto(fila, PreciosProductos.Precio2);
                    fila["Precio3"] = GetPrecioProducto(fila, PreciosProductos.Precio3);
                    fila["Precio4"] = GetPrecioProducto(fila, PreciosProductos.Precio4);
                    // A row that found a ProductosServicios match has its Cantidad cleared so that
                    // no quantity shows for it.
                    if (fila["IDProducto"] != DBNull.Value)
                    {
                        fila["Cantidad"] = DBNull.Value;
                    }
                }

                // Binding generates the columns from the DataTable, so the named columns below
                // must exist in the query result or indexing them fails.
                grd.DataSource = t;

                // Every generated column is hidden first; the lines below make visible only the
                // ones wanted.
                foreach (DataGridViewColumn col in grd.Columns)
                {
                    col.Visible = false;
                }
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


                //Ahora dentro de este metodo se formatean Columnas:

                
                grd.Columns["Productos.Nombre"].Visible = true;
                // Header text comes from the configuration localization rows, keyed by field name.
                grd.Columns["Productos.Nombre"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Nombre")["LabelText"].ToString();              
                grd.Columns["Precio1"].Visible = true;
                grd.Columns["Precio1"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Precio1")["LabelText"].ToString();
                grd.Columns["Precio1"].DefaultCellStyle.Format = "f2";
                grd.Columns["Precio1"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Precio1"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                grd.Columns["Precio2"].Visible = true;
                grd.Columns["Precio2"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Precio2")["LabelText"].ToString();
                grd.Columns["Precio2"].DefaultCellStyle.Format = "f2";
                grd.Columns["Precio2"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Precio2"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                grd.Columns["Precio3"].Visible = true;
                grd.Columns["Precio3"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Precio3")["LabelText"].ToString();
                grd.Columns["Precio3"].DefaultCellStyle.Format = "f2";
                grd.Columns["Precio3"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Precio3"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                grd.Columns["Precio4"].Visible = true;
                grd.Columns["Precio4"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Precio4")["LabelText"].ToString();
                grd.Columns["Precio4"].DefaultCellStyle.Format = "f2";
                grd.Columns["Precio4"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Precio4"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
                grd.Columns["Cantidad"].Visible = true;
                grd.Columns["Cantidad"].HeaderText = Lg.rc.Config.GetLocalizationRow("Productos.Cantidad")["LabelText"].ToString();
                grd.Columns["Cantidad"].DefaultCellStyle.Format = "f2";
                grd.Columns["Cantidad"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                grd.Columns["Cantidad"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader; 
                grd.Columns["ProductosUnidades.Nombre"].Visible = true;
                grd.Columns["ProductosUnidades.Nombre"].HeaderText = "";
                // Moves the unit column to display position 4 among the grid's columns.
                grd.Columns["ProductosUnidades.Nombre"].DisplayIndex = 4;
                grd.Columns["ProductosUnidades.Nombre"].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCellsExceptHeader;
        

                // Same once-only Tag flag as in SetFormatoGrillaVentasCompras, here wiring the row
                // pre-paint handler.
                if (grd.Tag == null)
                {
                    grd.RowPrePaint += new DataGridViewRowPrePaintEventHandler(grdProductos_RowPrePaint);
                    grd.Tag = true;
                }

                grd.ResumeLayout();
            }

            #endregion

            #region "GetPrecio || GetSubTotal || GetTotal"


            /// <summary>
            /// Computes one price list for a product row. The list name picks the fields: for
            /// Precio2, the method reads IDPrecio2Calcular, Precio2, Precio2Porcentaje and
            /// Precio2Impuesto.
            /// </summary>
            public decimal GetPrecioProducto(DataRow filaTablaProductos, PreciosProductos precio)
            {
                
                //Asumo que filaTablaProductos es una fila con todas las columnas de la tabla productos + los campos de ventas asociados que son conocidos
                //Ejemplo: PreciosProductos.Precio2 -> va a buscar el campo IDPrecio2Calcular de la tabla productos
                //Ejemplo de valor del campo IDPrecio2Calcular =  Fijo | CN_P | CN_IV_P
                //Ejemplo de campo porcentaje: "Precio1Porcentaje"
                //Ejemplo de campo fijo: "Precio1"
                //Ejemplo de campo impuesto: "Precio1Impuesto"
                //Si "IDPrecio1Calcular" es null o "" => Se asume fijo

                decimal porcentaje;
                decimal impuesto;

                TiposPreciosProductos c;
                // A DBNull value converts to an empty string, so a database null also falls into
                // the fixed-price case.
                if (filaTablaProductos["ID" + precio.ToString() + "Calcular"] == null || filaTablaProductos["ID" + precio.ToString() + "Calcular"].ToString() == "")
                {
                    c = TiposPreciosProductos.Fijo;
                }
                else
                {
                    // The stored calculation type is an integer cast to TiposPreciosProductos.
                    c = (TiposPreciosProductos)int.Parse(filaTablaProductos["ID" + precio.ToString() + "Calcular"].ToString());
                }


                switch (c)
                {
                    case TiposPreciosProductos.Fijo:
                        return decimal.Parse(filaTablaProductos[precio.ToString()].ToString());
                    // Cost plus margin: a cost of 80 with a 25 percentage gives 80 + 20 = 100.
                    case TiposPreciosProductos.CN_P:
                        decimal costo = decimal.Parse(filaTablaProductos["Costo"].ToString());
                        porcentaje = decimal.Parse(filaTablaProductos[precio.ToString() + "Porcentaje"].ToString());
                        return (costo + (costo * porcentaje / 100));
                    // Tax is added first and the margin is applied to the taxed amount. For
                    // example, a cost of 80 with 21 tax gives 96.8, and a 25 margin then gives
                    // 121.
                    case TiposPreciosProductos.CN_IV_P:
                        decimal costo2 = decimal.Parse(filaTablaProductos["Costo"].ToString());
                        impuesto = decimal.Parse(filaTablaProductos[precio.ToString() + "Impuesto"].ToString());
                        porcentaje = decimal.Parse(filaTablaProductos[precio.ToString() + "Porcentaje"].ToString());
                        decimal precioDelProductoConImpuesto = costo2 + (costo2 * impuesto / 100);
                        return (precioDelProductoConImpuesto + (precioDelProductoConImpuesto * porcentaje / 100));
                }
                // A calculation type that matches none of the three cases yields zero.
                return decimal.Zero;
            }

            /// <summary>
            /// Runs the same joined query as the product grid, filtered by id. The id is an int, so
            /// it is concatenated as digits only.
            /// </summary>
            public decimal GetPrecioProducto(int idProducto, PreciosProductos precio)
            {
                string consulta = "SELECT * FROM (((Productos LEFT JOIN ProductosCategorias ON Productos.IDCategoria = ProductosCategorias.ID) LEFT JOIN ProductosUnidades ON Productos.IDUnidad = ProductosUnidades.ID) LEFT JOIN ProductosServicios ON Productos.ID = ProductosServicios.IDProducto) WHERE Productos.ID = " + idProducto.ToString() + " ORDER BY Productos.Nombre";
                DataTable tb = Lg.rc.ExecuteDataTable(consulta);

                // Only the first row is used; an id with no product leaves Rows empty, and
                // indexing it throws.
                return GetPrecioProducto(tb.Rows[0], precio);

                
            }

            /// <summary>
            /// Plain quantity × price, with no rounding; rounding to two decimals happens only when
            /// the Insert methods format the value as "f2".
            /// </summary>
            public decimal GetSubTotal(decimal cantidad, decimal precio)
            {
                return cantidad * precio;                
            }

            #endregion

            /// <summary>
            /// Extracts the numeric client id from a combo value in the form "id-name". For
            /// example, "12-Ana" returns the boxed int 12, and null returns null.
            /// </summary>
            public object GetIDCliente(object cmbClienteValueMember)
            {
                //1-NombreCliente o null
                if (cmbClienteValueMember == null)
                {
                    return null;
                }
                else
                {
                    // Text before the first '-' must be an integer, or int.Parse throws.
                    return int.Parse(cmbClienteValueMember.ToString().Split('-')[0]);
                }
            }


            /// <summary>
            /// True if the grid holds at least one row with a negative idProducto.
            /// </summary>
            public bool HayProductosCasoEspecialDeudaODeudaAFavorEnGrillaVentas(DataGridView dataGridView)
            {
                foreach (DataGridViewRow fila in dataGridView.Rows)
                {
                    if (EsCasoEspecialDeudaSaldoAFavor(fila))
                    {
                        return true;
                    }
                }
                return false;
            }



            /// <summary>
            /// Elimina las filas que contienen caso especial de deuda o a favor 
            /// </summary>
            /// <returns>retorna true si encontró filas con idProducto negativo</returns>
            public bool EliminarFilasConCasoEspecialDeudaODeudaAFavorEnGrillaVentas(DataGridView dataGridView)
            {
                // Matching rows are collected first and removed afterwards, because removing rows
                // while enumerating dataGridView.Rows would change the collection being iterated.
                List<DataGridViewRow> filasADelete = new List<DataGridViewRow>();
                foreach (DataGridViewRow fila in dataGridView.Rows)
                {
                    if (EsCasoEspecialDeudaSaldoAFavor(fila))
                    {
                        filasADelete.Add(fila);
                    }
                }
                foreach (DataGridViewRow fila in filasADelete)
                {
                    dataGridView.Rows.Remove(fila);
                }
                if (filasADelete.Count > 0)
                    return true;
                else
                    return false;
            }

            /// <summary>
            /// Returns the amount of the first debt row, or zero when there is none.
            /// </summary>
            public decimal GetDeudaEnGrillaVentas(DataGridView grd)
            {
                decimal deuda = decimal.Zero;

                foreach (DataGridViewRow fila in grd.Rows)
                {
                    if (int.Parse(fila.Cells["idProducto"].Value.ToString()) == (int)CasosEspecialesGrillaVentas.Deuda)
                    {
                        // Reads precio rather than subtotal; for rows added by
                        // InsertProductoAGrillaVentasDeudaSaldoAFavor the two are equal because
                        // the quantity is 1.
                        deuda = decimal.Parse(fila.Cells["precio"].Value.ToString());
                        break;
                    }
                }
                return deuda;
            }
            #endregion

        }        
        #endregion
    }
}
