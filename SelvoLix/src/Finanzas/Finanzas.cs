/*
 * Runs the finance panel. The left grid lists products, with search, insert, update and delete.
 * The right grid lists cash movements between the two date pickers. The constructor applies the
 * cajaDiaria module permissions by disabling buttons and pickers, then wires the product handlers.
 * UpdateUI reloads both main grids while keeping the selected row and scroll position, and it runs
 * on Load, after insert or update forms save, and after each cancellation. Selecting a movement
 * fills the products and payments detail grids. The cancel buttons dispatch on the movement's Tipo
 * text to the matching Lg.Finanzas cancel method.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using static Once.LogicaGlobal.LogicaGlobal;
using Once.LogicaGlobal;
using Microsoft.Reporting.WinForms;
using System.Data;
using Once.Data;
using Once.Data.RuntimeControls;
using LogicaGlobal = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Finanzas
{
    /// <summary>
    /// controlador del panel de finanzas
    /// </summary>
    public partial class Finanzas : Once.LogicaGlobal.Template.AddPanelPrincipal
    {
        /// <summary>
        /// constructor de la clase
        /// </summary>
        public Finanzas()
        {
            //Esta llamada es exigida por el Diseñador.
            InitializeComponent();

            //Agregue cualquier inicialización después de la llamada a InitializeComponent().
            LogicaGlobal.UsuariosClass.PermisosUsuarios permisos = LogicaGlobal.Lg.Usuarios.GetPermisosUsuarios((int)CodigoModulos.cajaDiaria);

            // Without delete permission, both cancelling a movement and deleting a product are
            // blocked, because the two buttons are disabled together.
            if (!permisos.eliminar)
            {
                this.btnCancelarVentaCompra.Enabled = false;
                this.btnEliminarProducto.Enabled = false;
            }
            // Without modify permission the date pickers are disabled as well, so the movement
            // range stays at whatever values the pickers start with.
            if (!permisos.modificar)
            {
                this.btnModificarProducto.Enabled = false;
                this.dtpDesde.Enabled = false;
                this.dtpHasta.Enabled = false;
            }
            if (!permisos.nuevo)
            {
                this.btnNuevoProducto.Enabled = false;
            }

            //aplico el renderizado a los grilla
            Once.Lib.Common.DoubleBufferedDataGridView(this.grdCajaDiaria, true);
            // All five grids get double buffering, including the detail grids, which reload on
            // every selection change.
            Once.Lib.Common.DoubleBufferedDataGridView(this.grdInfo, true);
            Once.Lib.Common.DoubleBufferedDataGridView(this.grdPagos, true);
            Once.Lib.Common.DoubleBufferedDataGridView(this.grdProductos, true);
            Once.Lib.Common.DoubleBufferedDataGridView(this.grdProductosVentaCompra, true);

            #region imagenes
            //genero las imagenes
            btnBuscarProducto.Image = Properties.Resources.Search;

            btnNuevoProducto.Image = Properties.Resources.Add;
            btnModificarProducto.Image = Properties.Resources.Update;
            btnEliminarProducto.Image = Properties.Resources.Delete;
            btnCancelarVentaCompra.Image = Properties.Resources.Delete;
            btnCancelarPago.Image = Properties.Resources.Delete;
            #endregion

            //aplico el formato de la grilla
            LogicaGlobal.Lg.Finanzas.SetFormatoGrillasPagos_Productos(this.grdProductosVentaCompra);
            // The products and payments detail grids share one format routine, so a column change
            // there affects both.
            LogicaGlobal.Lg.Finanzas.SetFormatoGrillasPagos_Productos(this.grdPagos);

            //aplico la seleccion sin el focus
            grdPagos.DefaultCellStyle.SelectionBackColor = Color.FromName("Highlight");
            grdPagos.DefaultCellStyle.SelectionForeColor = Color.FromName("HighlightText");

            #region eventos
            //eventos de la clase
            this.Load += new System.EventHandler(this.Finanzas_Load);

            // Only the product buttons and the search box are wired here. The grid, date picker,
            // cancel and print handlers are wired in InitializeComponent.
            btnNuevoProducto.Click += new EventHandler(this.btnNuevoProducto_Click);
            btnModificarProducto.Click += new EventHandler(this.btnModificarProducto_Click);
            btnEliminarProducto.Click += new EventHandler(this.btnEliminarProducto_Click);
            btnBuscarProducto.Click += new EventHandler(this.btnBuscarProducto_Click);
            txtBuscarProducto.TextChanged += new System.EventHandler(this.txtBuscarProducto_TextChanged);
            txtBuscarProducto.KeyDown += new KeyEventHandler(this.txtBuscarProducto_KeyDown);

            btnImprimirComprobanteVenta.Image = Properties.Resources.PrintHS;
            #endregion

        }

        /// <summary>
        /// actualiza el panel en la interfaz de usuario
        /// </summary>
        public override void UpdateUI()
        {
            // Reloads both main grids. For each grid it saves the selected row's ID and the first
            // displayed row before reloading, then looks the ID up again and restores both, so the
            // user keeps their place after a refresh.
            base.UpdateUI();

            // Paired with ResumeLayout at the end so that the two reloads lay out the panel once,
            // not after every grid change.
            this.SuspendLayout();

            #region grilla productos
            //guardo la seleccion
            object _SelectedID = null;
            int _SelectedFirstDisplayedScrollingRowIndex = 0;
            // Only the first selected row is remembered, so after a reload at most one row is
            // reselected even if several were selected.
            if (grdProductos.SelectedRows.Count > 0)
            {
                _SelectedID = grdProductos["ID", grdProductos.SelectedRows[0].Index].Value;
                _SelectedFirstDisplayedScrollingRowIndex = grdProductos.FirstDisplayedScrollingRowIndex;
            }

            // The product grid is rebuilt from the data layer, which is why the ID had to be
            // captured before this call.
            LogicaGlobal.Lg.Finanzas.CargarGrillaProductos(grdProductos);

            int i;
            //restauro la seleccion
            if (_SelectedID != null)
            {
                // The saved ID is matched as a string against the ID column, and the saved scroll
                // index is passed along so the same rows stay in view.
                i = Once.Lib.DataGridViews.Find(grdProductos, "ID", _SelectedID.ToString());
                Once.Lib.DataGridViews.SelectRow(grdProductos, i, _SelectedFirstDisplayedScrollingRowIndex);
            }
            #endregion

            #region grilla caja diaria
            //guardo la seleccion
            object _SelectedID2 = null;
            int _SelectedFirstDisplayedScrollingRowIndex2 = 0;
            if (grdCajaDiaria.SelectedRows.Count > 0)
            {
                _SelectedID2 = grdCajaDiaria["ID", grdCajaDiaria.SelectedRows[0].Index].Value;
                _SelectedFirstDisplayedScrollingRowIndex2 = grdCajaDiaria.FirstDisplayedScrollingRowIndex;
            }

            // Loads movements from dtpDesde through dtpHasta and fills grdInfo in the same call.
            // Unlike dtpCambioFecha_ValueChanged, this call does not check that Desde is not after
            // Hasta.
            LogicaGlobal.Lg.Finanzas.CargarGrillaCajaDiaria(grdCajaDiaria, dtpDesde.Value, dtpHasta.Value, grdInfo);

            //restauro la seleccion
            if (_SelectedID2 != null)
            {
                i = Once.Lib.DataGridViews.Find(grdCajaDiaria, "ID", _SelectedID2.ToString());
                Once.Lib.DataGridViews.SelectRow(grdCajaDiaria, i, _SelectedFirstDisplayedScrollingRowIndex2);
            }
            #endregion

            this.ResumeLayout();
        }

        private void Finanzas_Load(object sender, EventArgs e)
        {
            // The first UpdateUI runs here, so both grids are empty until the panel is loaded.
            UpdateUI();
        }

        private void btnNuevoProducto_Click(object sender, EventArgs e)
        {
            // When the subscription check fails, the method returns without opening the insert
            // form.
            if (!LogicaGlobal.Lg.Inicio.CheckSuscripcion())
            {
                return;
            }
            
            // The insert form for table Productos is shown modeless, so the panel stays usable.
            // Its RegistryInserted event refreshes the grids once a record is saved.
            RuntimeForm f = Logica.Lg.rc.GetInsertForm("Productos",  TableInsertMode.AllowAllForms);
            f.RegistryInserted += new RegistryInsertedEventHandler(this.f_RegistryABM);
            Once.Lib.Common.CenterForm(this.FindForm(), f);
            f.Show();
        }

        private void f_RegistryABM(object sender, RegistryInfoEventArgs e)
        {
            // Shared by the insert and update forms. Any saved record triggers a full UpdateUI of
            // both grids.
            UpdateUI();
        }

        internal void regABM(object sender)
        {
            // A hidden panel skips the reload, which avoids loading grids nobody is looking at.
            if (this.Visible)
            {
                UpdateUI();
            }
        }

        private void btnBuscarProducto_Click(object sender, EventArgs e)
        {
            // Opens a 680 by 420 search form over Productos. Picking a result calls
            // RuntimeSearch_IDSelected.
            RuntimeForm f = Logica.Lg.rc.GetSearchForm("Productos", 680, 420);
            f.RuntimeSearch.IDSelected += new IDSelectedEventHandler(this.RuntimeSearch_IDSelected);
            Once.Lib.Common.CenterForm(this.FindForm(), f);

            f.Show();
        }

        /// <summary>
        /// Matches by the Productos.Nombre column using the result's Descriptor, not by ID. When
        /// Find returns -1 the current selection is left unchanged.
        /// </summary>
        private void RuntimeSearch_IDSelected(object sender, IDSelectedEventArgs e)
        {
            #region busqueda
            // busco
            int i = Once.Lib.DataGridViews.Find(grdProductos, "Productos.Nombre", e.Descriptor);
            //lo selecciono
            if (i != -1)
            {
                Once.Lib.DataGridViews.SelectRow(grdProductos, i);
            }
            #endregion
        }

        private void txtBuscarProducto_TextChanged(object sender, System.EventArgs e)
        {
            // An empty box returns early and keeps the current selection.
            if (txtBuscarProducto.Text == "")
            {
                return;
            }

            // The lookup runs against the Productos table, not the grid. The returned ID is then
            // located in the grid, and if that row is not in the grid (index -1) nothing changes.
            object ID = Logica.Lg.rc.Tables["Productos"].FindScalar("Nombre", txtBuscarProducto.Text, WildcardTypes.EndsWith, true, "ID");
            if (ID != null)
            {
                int i = Once.Lib.DataGridViews.Find(grdProductos, "ID", ID.ToString());
                if (i != -1)
                {
                    Once.Lib.DataGridViews.SelectRow(grdProductos, i);
                }
            }
        }

        private void txtBuscarProducto_KeyDown(object sender, KeyEventArgs e)
        {
            // Down moves the selection one row unless it is already on the last row. Handled stops
            // the text box from acting on the key. With text typed, the move happens only if the
            // next row's name starts with that text, ignoring case. For example, with text "ca"
            // and rows Caja, Cable, Disco, Down goes from Caja to Cable and then stays on Cable.
            if (e.KeyCode == Keys.Down && grdProductos.Rows.Count > 0 && grdProductos.SelectedRows[0].Index != (grdProductos.Rows.Count - 1))
            {
                e.Handled = true;
                if (txtBuscarProducto.Text.Length == 0 || grdProductos.Rows[grdProductos.SelectedRows[0].Index + 1].Cells["Productos.Nombre"].Value.ToString().ToLower().StartsWith(txtBuscarProducto.Text.ToLower()))
                {
                    Once.Lib.DataGridViews.SelectRow(grdProductos, grdProductos.SelectedRows[0].Index + 1);
                }
            }
            else if (e.KeyCode == Keys.Up && grdProductos.Rows.Count > 0 && grdProductos.SelectedRows[0].Index != 0)
            {
                e.Handled = true;
                if (txtBuscarProducto.Text.Length == 0 || grdProductos.Rows[grdProductos.SelectedRows[0].Index - 1].Cells["Productos.Nombre"].Value.ToString().ToLower().StartsWith(txtBuscarProducto.Text.ToLower()))
                {
                    Once.Lib.DataGridViews.SelectRow(grdProductos, grdProductos.SelectedRows[0].Index - 1);
                }
            }
        }

        private void btnEliminarProducto_Click(object sender, EventArgs e)
        {
            // Needs at least one selected row and a confirmation. Each row is deleted in the
            // database first, and only the deletions that succeed are then removed from the grid.
            if (grdProductos.SelectedRows.Count > 0 && Once.Lib.DisplayMessages.ConfirmarEliminacion())
            {
                //lista de rows a eliminar de la grilla
                System.Collections.Generic.List<DataGridViewRow> l = new System.Collections.Generic.List<DataGridViewRow>();

                foreach (System.Windows.Forms.DataGridViewRow r in grdProductos.SelectedRows)
                {
                    // Delete returns false for a refused deletion. That row is left out of the
                    // removal list, so it stays visible.
                    if (Logica.Lg.rc.Tables["Productos"].Delete(r.Cells["ID"].Value.ToString(), DeleteTypes.PermitirEliminar))
                    {
                        l.Add(r);
                    }

                }
                //elimino el row de la grilla una vez eliminado OK de la bd
                // (por su fila de datos: en Mono, Rows.Remove de una grilla enlazada quita la última fila)
                foreach (DataGridViewRow r in l)
                {
                    ((DataRowView)r.DataBoundItem).Delete();
                }
            }
        }

        private void btnModificarProducto_Click(object sender, EventArgs e)
        {
            if (!LogicaGlobal.Lg.Inicio.CheckSuscripcion())
            {
                return;
            }
            // Opens one independent update form for each selected row. Every one of them refreshes
            // the panel when it saves.
            if (grdProductos.SelectedRows.Count > 0)
            {
                foreach (DataGridViewRow r in grdProductos.SelectedRows)
                {
                    RuntimeForm f = Logica.Lg.rc.GetUpdateForm("Productos", r.Cells["ID"].Value, TableInsertMode.AllowAllForms);
                    f.RegistryInserted += new RegistryInsertedEventHandler(this.f_RegistryABM);
                    Once.Lib.Common.CenterForm(this.FindForm(), f);
                    f.Show();
                }
            }
        }

        private void grdProductos_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Routes through the modify button so the subscription check and the update forms work
            // as they do for a click.
            btnModificarProducto.PerformClick();
        }

        private void dtpCambioFecha_ValueChanged(object sender, EventArgs e)
        {
            // Both pickers share this handler. A reversed range, with Desde after Hasta, leaves
            // the grid as it was. This path reloads the grid without restoring the selection.
            if (dtpDesde.Value <= dtpHasta.Value)
            {
                LogicaGlobal.Lg.Finanzas.CargarGrillaCajaDiaria(grdCajaDiaria, dtpDesde.Value, dtpHasta.Value, grdInfo);
            }
        }

        private void grdCajaDiaria_SelectionChanged(object sender, EventArgs e)
        {
            // Fires when the selection empties too, so the detail grids keep their last contents
            // in that case.
            if (grdCajaDiaria.SelectedRows.Count == 0)
            {
                return;
            }
            string tipo = grdCajaDiaria.SelectedRows[0].Cells["Tipo"].Value.ToString();

            // Tipo is compared to enum names as text. Sales and purchases load both detail grids
            // for the ID returned by GetIDVentaCompra. Payment rows clear both grids. Any other
            // Tipo leaves them unchanged.
            if (tipo == LogicaGlobal.FinanzasClass.TiposMovimientos.Ventas.ToString()) //ventas
            {
                int ID_VentaCompra = LogicaGlobal.Lg.Finanzas.GetIDVentaCompra(grdCajaDiaria.SelectedRows[0]);
                LogicaGlobal.Lg.Finanzas.CargarGrillaProductosVentasCompras(ID_VentaCompra, FinanzasClass.TiposMovimientos.Ventas, this.grdProductosVentaCompra);
                LogicaGlobal.Lg.Finanzas.CargarGrillaPagosVentasCompras(ID_VentaCompra, FinanzasClass.TiposMovimientos.Ventas, this.grdPagos);
            }
            else if (tipo == LogicaGlobal.FinanzasClass.TiposMovimientos.VentasPagos.ToString()) //ventas pagos
            {
                this.grdPagos.DataSource = null;
                this.grdProductosVentaCompra.DataSource = null;
            }
            else if (tipo == LogicaGlobal.FinanzasClass.TiposMovimientos.Compras.ToString()) //compras
            {
                int ID_VentaCompra = LogicaGlobal.Lg.Finanzas.GetIDVentaCompra(grdCajaDiaria.SelectedRows[0]);
                LogicaGlobal.Lg.Finanzas.CargarGrillaProductosVentasCompras(ID_VentaCompra, FinanzasClass.TiposMovimientos.Compras, this.grdProductosVentaCompra);
                LogicaGlobal.Lg.Finanzas.CargarGrillaPagosVentasCompras(ID_VentaCompra, FinanzasClass.TiposMovimientos.Compras, this.grdPagos);
            }
            else if (tipo == LogicaGlobal.FinanzasClass.TiposMovimientos.ComprasPagos.ToString()) //Compras pagos
            {
                this.grdPagos.DataSource = null;
                this.grdProductosVentaCompra.DataSource = null;
            }
        }

        private void btnCancelarVentaCompra_Click(object sender, EventArgs e)
        {
            // The checks run in order: a row must be selected, it must not already be cancelled,
            // and the user must confirm. Cancelado is read by parsing the cell's text as a bool.
            if (grdCajaDiaria.SelectedRows.Count == 0)
            {
                Once.Lib.DisplayMessages.Informacion(Properties.Resources.g_SeleccionarRegistro);
                return;
            }
            //si el movimiento ya fue cancelado
            if (bool.Parse(grdCajaDiaria.SelectedRows[0].Cells["Cancelado"].Value.ToString()))
            {
                Once.Lib.DisplayMessages.Informacion(Properties.Resources.Finanzas_MovimientoYaCancelado); return;
            }
            if (Once.Lib.DisplayMessages.ConfirmarEliminacion())
            {
                //guardo la seleccion
                int _SelectedFirstDisplayedScrollingRowIndex = grdCajaDiaria.FirstDisplayedScrollingRowIndex;

                string tipo = grdCajaDiaria.SelectedRows[0].Cells["Tipo"].Value.ToString();
                // The same row ID goes to whichever of the four cancel methods matches Tipo. An
                // unmatched Tipo cancels nothing but still reloads.
                int ID = int.Parse(grdCajaDiaria.SelectedRows[0].Cells["ID"].Value.ToString());

                if (tipo == LogicaGlobal.FinanzasClass.TiposMovimientos.Ventas.ToString()) //ventas
                {
                    LogicaGlobal.Lg.Finanzas.CancelarVenta(ID);
                }
                else if (tipo == LogicaGlobal.FinanzasClass.TiposMovimientos.Compras.ToString())  //compras
                {
                    LogicaGlobal.Lg.Finanzas.CancelarCompra(ID);
                }
                else if (tipo == LogicaGlobal.FinanzasClass.TiposMovimientos.VentasPagos.ToString()) //ventas pagos
                {
                    LogicaGlobal.Lg.Finanzas.CancelarVentasPagos(ID);
                }
                else if (tipo == LogicaGlobal.FinanzasClass.TiposMovimientos.ComprasPagos.ToString())  //compras pagos
                {
                    LogicaGlobal.Lg.Finanzas.CancelarComprasPagos(ID);
                }

                // The reload shows the updated Cancelado state. The row is then reselected using
                // the scroll index captured before the cancellation.
                UpdateUI();

                //restauro la seleccion
                int i = Once.Lib.DataGridViews.Find(grdCajaDiaria, "ID", ID.ToString());
                Once.Lib.DataGridViews.SelectRow(grdCajaDiaria, i, _SelectedFirstDisplayedScrollingRowIndex);
            }
        }

        private void btnCancelarPago_Click(object sender, EventArgs e)
        {
            if (grdPagos.SelectedRows.Count == 0)
            {
                Once.Lib.DisplayMessages.Informacion(Properties.Resources.g_SeleccionarRegistro);
                return;
            }
            //si el movimiento ya fue cancelado
            if (bool.Parse(grdPagos.SelectedRows[0].Cells["Cancelado"].Value.ToString()))
            {
                Once.Lib.DisplayMessages.Informacion(Properties.Resources.Finanzas_MovimientoYaCancelado); return;
            }
            if (Once.Lib.DisplayMessages.ConfirmarEliminacion())
            {
                //guardo la seleccion
                int _SelectedFirstDisplayedScrollingRowIndex = grdPagos.FirstDisplayedScrollingRowIndex;
                int ID = int.Parse(grdPagos.SelectedRows[0].Cells["ID"].Value.ToString());

                // Counts the payments not yet cancelled for the sale that the selected payment
                // belongs to. When the count is 1 the cancellation is refused, so the sale keeps
                // at least one active payment. For example, with two active payments the first
                // cancellation goes ahead and a second one is refused.
                int totPagos = LogicaGlobal.Lg.Finanzas.GetNumeroPagosNoCancelados(LogicaGlobal.Lg.Finanzas.GetIDVentasPagosVentas(ID));

                if (totPagos == 1)
                {
                    Once.Lib.DisplayMessages.Informacion(Properties.Resources.Finanzas_NoEsPosibleEliminarPago);
                }
                else
                {
                    LogicaGlobal.Lg.Finanzas.CancelarVentasPagos(ID);
                    UpdateUI();

                    //restauro la seleccion
                    int i = Once.Lib.DataGridViews.Find(grdPagos, "ID", ID.ToString());
                    Once.Lib.DataGridViews.SelectRow(grdPagos, i, _SelectedFirstDisplayedScrollingRowIndex);
                }
            }
        }

        private void Finanzas_Resize(object sender, EventArgs e)
        {
            // Repaints the anchored grids and the panel after a resize.
            this.grdCajaDiaria.Refresh();
            this.grdInfo.Refresh();
            this.Refresh();
        }

        private void btnImprimirComprobanteVenta_Click(object sender, EventArgs e)
        {
            // Opens one report window for each selected movement. The row's ID is looked up in the
            // Ventas table to read IDCliente and IDTipoComprobante, which choose the header and
            // footer.
            foreach (DataGridViewRow rw in grdCajaDiaria.SelectedRows)
            {
                object ID = rw.Cells["ID"].Value;
                DataRow rwVenta = Logica.Lg.rc.Tables["Ventas"].Find(ID);
                object IDCliente = rwVenta["IDCliente"];
                int IDTipoComprobante = int.Parse(rwVenta["IDTipoComprobante"].ToString());

                SelvoLix.Reportes.frmReportes f = new SelvoLix.Reportes.frmReportes();
                // Reset and Clear give each viewer no earlier data sources before the one below is
                // added.
                f.reportViewer1.Reset();
                f.reportViewer1.LocalReport.DataSources.Clear();
                //datosource
                SelvoLix.Reportes.Reportes.FacturaDataTable d = new SelvoLix.Reportes.Reportes.FacturaDataTable();
                d.Load(LogicaGlobal.Lg.Finanzas.GetFactura(int.Parse(ID.ToString())));
                // ReportViewer binds data by name, so the name FacturaRpt has to match the dataset
                // name defined in the rdlc file.
                ReportDataSource rds = new ReportDataSource("FacturaRpt", (DataTable)d);
                f.reportViewer1.LocalReport.DataSources.Add(rds);
                // The report definition is read from the rpt folder under the application data
                // directory.
                f.reportViewer1.LocalReport.ReportPath = LogicaGlobal.Lg.Inicio.GetAppDataDir() + @"\rpt\FacturasA4.rdlc";
                // The header and footer come from the same method, with true for the header and
                // false for the footer.
                f.reportViewer1.LocalReport.SetParameters(new ReportParameter("Encabezado", LogicaGlobal.Lg.Finanzas.GetEncabezado_Pie_Factura(IDCliente, IDTipoComprobante, true)));
                f.reportViewer1.LocalReport.SetParameters(new ReportParameter("Pie", LogicaGlobal.Lg.Finanzas.GetEncabezado_Pie_Factura(IDCliente, IDTipoComprobante, false)));
                f.reportViewer1.LocalReport.Refresh();
                Once.Lib.Common.CenterForm(this.FindForm(), f);
                // Shown modeless with the panel's form as owner, so several invoices can be open
                // at once.
                f.Show(FindForm());
            }
        }


    }

}
