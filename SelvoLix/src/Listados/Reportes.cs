/*
 * Shows a report screen in Windows Forms: the user picks a report type from a combo box, runs it
 * into a read-only grid, and for one type prints it through a local RDLC report. Inicializar fills
 * the combo and selects index 0, which fires the selection handler; that handler swaps a shared
 * filter panel in or out for the three sales reports. The show button resets the grid, clears
 * leftover grid events, queries Lg.Listados for the chosen type, then binds the returned table or
 * shows the no-data state. Double-clicking a supply row marks it done and reruns the listing
 * through the same button, then restores the scroll position and selection. The grid, lblInfo and
 * the current filter panel are shared state that each run rebuilds.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;

using Once;
using Once.Config;
using Once.Lib;
using Once.LogicaGlobal;
using static Once.LogicaGlobal.LogicaGlobal;
using Once.LogicaGlobal.Template;

using SelvoLix.Reportes;

namespace SelvoLix.Listados
{
    /// <summary>
    /// Each report run starts from SetEstiloGrilla, so anything the previous report left behind is
    /// cleared before the next table is bound: the info label, the grid's row span, its columns and
    /// its data source.
    /// </summary>
    public class Reportes : AddPanelPrincipal
    {
        /// <summary>
        /// Filter panel currently placed in pnlListadosPersonalizados, kept so the next selection
        /// change can remove it. It is not set back to null when a non-sales report is chosen, so
        /// it can still point at a panel that has already been removed.
        /// </summary>
        private Panel panelPersonalizado;
        /// <summary>
        /// Created in code rather than in InitializeComponent. Only the two reminder reports that
        /// need an explanation add it to the second row of tableLayoutPanel1, and SetEstiloGrilla
        /// removes it again.
        /// </summary>
        private Label lblInfo = new Label();
        /// <summary>
        /// Holds the sales filter panel and its date, user and category controls, which the sales
        /// queries read when the listing is shown. One instance is reused for all three sales
        /// reports.
        /// </summary>
        private PanelesPersonalizados panelesPersonalizados = new PanelesPersonalizados();
        private IContainer components;
        private Label lblListadosRapidos;
        /// <summary>
        /// Items are ComboBoxItem objects whose ItemData holds a TiposListados value. The selection
        /// handler, the show button and the print button all cast that value back to pick their
        /// branch.
        /// </summary>
        private ComboBox cmbListados;
        private Button btnImprimir;
        private Panel pnlListadosPersonalizados;
        private DataGridView grd;
        private Button btnMuestraListado;
        private TableLayoutPanel tableLayoutPanel1;

        public Reportes()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Must run before the screen is used. Until it runs the combo is empty and has no
        /// selection handler, and every handler that casts SelectedItem assumes an item is
        /// selected.
        /// </summary>
        public override void Inicializar()
        {
            base.Inicializar();

            // Imagenes
            btnMuestraListado.Image = Properties.Resources.Listados_Ver;
            btnImprimir.Image = Properties.Resources.PrintHS;

            // Etiqueta informativa
            lblInfo.Dock = DockStyle.Fill;
            lblInfo.BackColor = Color.Transparent;

            Common.DoubleBufferedDataGridView(grd, true);

            // ValueMember and DisplayMember name the ComboBoxItem properties, so the list shows
            // the resource text while ItemData carries the report type.
            cmbListados.ValueMember = "ItemData";
            cmbListados.DisplayMember = "StrValue";

            // The order items are added in does not set their position: the designer sets Sorted
            // to true, so the list is alphabetical by display text. Index 0 is the first text in
            // that order, not the first item added.
            var item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl, SelvoLix.Properties.Resources.Listados_SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias, SelvoLix.Properties.Resources.Listados_SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.SuministroPlanificadoNoSuministrado_Recordatorios, SelvoLix.Properties.Resources.Listados_SuministroPlanificadoNoSuministrado_Recordatorios);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.Ventas, SelvoLix.Properties.Resources.Listados_Ventas);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.Deudores, SelvoLix.Properties.Resources.Listados_Deudores);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.CumpleañosDia, SelvoLix.Properties.Resources.Listados_Cumpleaños);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.CumpleañosDia_Recordatorios, SelvoLix.Properties.Resources.Listados_Cumpleaños_Recordatorios);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.MascotasDeMuchaEdad_CheckDeceso, SelvoLix.Properties.Resources.Listados_MascotasDeMuchaEdad_CheckDeceso);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.SuministroPlanificado_Vencidas, SelvoLix.Properties.Resources.Listados_SuministroPlanificado_Vencidas);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.SuministroPlanificado_Pendientes, SelvoLix.Properties.Resources.Listados_SuministroPlanificado_Pendientes);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.SuministroPlanificado_Pendientes_Vencidas, SelvoLix.Properties.Resources.Listados_SuministroPlanificado_Pendientes_Vencidas);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.SuministroPlanificado_Pendientes_ConAnterioresVencidas, SelvoLix.Properties.Resources.Listados_SuministroPlanificado_Pendientes_ConAnterioresVencidas);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.NuevosClientes, SelvoLix.Properties.Resources.Listados_NuevosClientes_Hoy);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.DeudoresXTiempo_Recordatorios, SelvoLix.Properties.Resources.Listados_DeudoresXTiempo_Recordatorios);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.ExFrecuentes_Recordatorios, SelvoLix.Properties.Resources.Listados_ExFrecuentes_Recordatorios);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.AccesosAFicha, SelvoLix.Properties.Resources.Listados_AccesosAFicha);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.ProductosPorDebajoDelMinimoEstablecido, SelvoLix.Properties.Resources.Listados_ProductosPorDebajoDelMinimoEstablecido);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.Productos_Cantidad, SelvoLix.Properties.Resources.Listados_Productos_Cantidades);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.Ventas_Horas, SelvoLix.Properties.Resources.Listados_VentasHoras);
            this.cmbListados.Items.Add(item);
            item = new ComboList.ComboBoxItem(ListadosClass.TiposListados.Ventas_Categorias, SelvoLix.Properties.Resources.Listados_VentasCategorias);
            this.cmbListados.Items.Add(item);

            // The handler is attached only after all items exist, so adding items does not trigger
            // it; the selection on the next line does.
            this.cmbListados.SelectedIndexChanged += new EventHandler(this.cmbListados_SelectedIndexChanged);

            // Going from no selection to index 0 raises SelectedIndexChanged, so the filter panel
            // that matches the first sorted item is placed before the user sees the screen.
            this.cmbListados.SelectedIndex = 0;
        }

        /// <summary>
        /// Lets other code open a given report. Selecting the item runs the selection handler,
        /// which swaps the filter panel, and PerformClick then runs the same code as pressing the
        /// show button.
        /// </summary>
        internal void SetListado(ListadosClass.TiposListados tipoListado)
        {
            this.cmbListados.SelectedIndex = ComboList.IndexByItemData(tipoListado, this.cmbListados);
            this.btnMuestraListado.PerformClick();
        }

        /// <summary>
        /// Swaps the filter panel under pnlListadosPersonalizados to match the chosen report. The
        /// previous panel is removed first; then only the three sales types add the shared sales
        /// panel back and set its mode, and any other type leaves the area empty.
        /// </summary>
        private void cmbListados_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListadosClass.TiposListados tipoListado = (ListadosClass.TiposListados)(((ComboList.ComboBoxItem)this.cmbListados.SelectedItem).ItemData);

            if (this.panelPersonalizado != null)
            {
                // Removing before the switch keeps a single filter panel in the container, even
                // when the user moves between two sales reports that add the same panel instance
                // again.
                this.pnlListadosPersonalizados.Controls.Remove(this.panelPersonalizado);
            }

            switch (tipoListado)
            {
                case ListadosClass.TiposListados.Ventas:
                    this.pnlListadosPersonalizados.Controls.Add(this.panelesPersonalizados.pnlListadosPersonalizadosVentas);

                    this.panelesPersonalizados.pnlListadosPersonalizadosVentas.Dock = DockStyle.Fill;

                    // SetVentas, SetVentasHoras and SetVentas_Categorias each set up the one
                    // shared panel for a mode. The sales queries later read their date, user and
                    // category values from panelesPersonalizados.
                    this.panelesPersonalizados.SetVentas();
                    this.panelPersonalizado = this.panelesPersonalizados.pnlListadosPersonalizadosVentas;
                    break;
                case ListadosClass.TiposListados.Ventas_Horas:
                    this.pnlListadosPersonalizados.Controls.Add(this.panelesPersonalizados.pnlListadosPersonalizadosVentas);

                    this.panelesPersonalizados.pnlListadosPersonalizadosVentas.Dock = DockStyle.Fill;

                    this.panelesPersonalizados.SetVentasHoras();
                    this.panelPersonalizado = this.panelesPersonalizados.pnlListadosPersonalizadosVentas;
                    break;
                case ListadosClass.TiposListados.Ventas_Categorias:
                    this.pnlListadosPersonalizados.Controls.Add(this.panelesPersonalizados.pnlListadosPersonalizadosVentas);

                    this.panelesPersonalizados.pnlListadosPersonalizadosVentas.Dock = DockStyle.Fill;

                    this.panelesPersonalizados.SetVentas_Categorias();
                    this.panelPersonalizado = this.panelesPersonalizados.pnlListadosPersonalizadosVentas;
                    break;
            }
        }

        /// <summary>
        /// Runs the selected report into grd. Each run resets the grid and disables printing, then
        /// queries the data for the chosen type. It binds the table and applies that report's
        /// column formatting, or calls SetNoHayDatos when the table has no rows. Layout stays
        /// suspended for the whole rebuild, so the grid and label changes are laid out once at the
        /// end.
        /// </summary>
        private void btnMuestraListadoRapido_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;

            this.SuspendLayout();

            // The label colour and the disabled print button mark a fresh run; only the
            // Productos_Cantidad case turns printing back on.
            this.lblListadosRapidos.ForeColor = Color.Blue;
            this.btnImprimir.Enabled = false;

            // Must come before binding. It removes the info label, gives the grid back its two-row
            // span, and clears the columns and data source left by the previous report.
            this.SetEstiloGrilla();

            // Limpio cualquier evento que haya quedado de la grilla
            Lg.Listados.LimpiarEventosGrilla(this.grd);

            // Reads the report type from the current item. The combo is a DropDownList given index
            // 0 in Inicializar, so an item is selected once Inicializar has run.
            ListadosClass.TiposListados tipoListado = (ListadosClass.TiposListados)(((ComboList.ComboBoxItem)this.cmbListados.SelectedItem).ItemData);

            switch (tipoListado)
            {
                case ListadosClass.TiposListados.SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl:
                case ListadosClass.TiposListados.SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias:
                case ListadosClass.TiposListados.SuministroPlanificado_Vencidas:
                case ListadosClass.TiposListados.SuministroPlanificado_Pendientes:
                case ListadosClass.TiposListados.SuministroPlanificado_Pendientes_Vencidas:
                case ListadosClass.TiposListados.SuministroPlanificado_Pendientes_ConAnterioresVencidas:

                    // Placeholder replaced by one of the branches below. The six case labels that
                    // lead here match the six branches one to one, so this empty instance is never
                    // the one read.
                    ListadosClass.Datos_Suministro datosSuministro = new ListadosClass.Datos_Suministro();
                    if (tipoListado == ListadosClass.TiposListados.SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl)
                    {
                        // The two interval reports use Lg.Hoy.GetDesde and GetHasta as bounds; the
                        // other four supply queries take no dates.
                        datosSuministro = Logica.Lg.Listados.GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl(Logica.Lg.Hoy.GetDesde(), Logica.Lg.Hoy.GetHasta());
                    }
                    else if (tipoListado == ListadosClass.TiposListados.SuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias)
                    {
                        datosSuministro = Logica.Lg.Listados.GetSuministroPlanificadoQueDeberiaSuministrarseOSeSuministroEnIntervalo_YNoFueraDeEl_SoloDomiciliarias(Logica.Lg.Hoy.GetDesde(), Logica.Lg.Hoy.GetHasta());
                    }
                    else if (tipoListado == ListadosClass.TiposListados.SuministroPlanificado_Pendientes)
                    {
                        datosSuministro = Lg.Listados.GetSuministroPlanificado_Pendientes();
                    }
                    else if (tipoListado == ListadosClass.TiposListados.SuministroPlanificado_Vencidas)
                    {
                        datosSuministro = Lg.Listados.GetSuministroPlanificado_Vencidas();
                    }
                    else if (tipoListado == ListadosClass.TiposListados.SuministroPlanificado_Pendientes_Vencidas)
                    {
                        datosSuministro = Lg.Listados.GetSuministroPlanificado_Vencidas_Pendientes();
                    }
                    else if (tipoListado == ListadosClass.TiposListados.SuministroPlanificado_Pendientes_ConAnterioresVencidas)
                    {
                        datosSuministro = Logica.Lg.Listados.GetSuministroPlanificado_PendientesConAnterioresVencidas();
                    }

                    if (datosSuministro.tabla.Rows.Count == 0)
                    {
                        Lg.Listados.SetNoHayDatos(this.grd);
                    }
                    else
                    {
                        this.grd.DataSource = datosSuministro.tabla;
                        Lg.Listados.SetGrillaListadoSuministro(this.grd);

                        // Attached again on each run that returns rows. Removing it between runs
                        // is left to the LimpiarEventosGrilla call at the top of this method.
                        this.grd.CellDoubleClick += new DataGridViewCellEventHandler(this.grd_Suministro_CellDoubleClick);
                    }

                    break;
                case ListadosClass.TiposListados.SuministroPlanificadoNoSuministrado_Recordatorios:
                    {
                        // Shifts the range from Lg.Hoy.GetDesde and GetHasta forward by
                        // DiasAntesRecordatorios days. With a setting of 3 and a range covering
                        // the 10th, the query covers the 13th, so reminders are listed that many
                        // days ahead of the supply.
                        ListadosClass.Datos_Recordatorios datosRecordatorios2 = Logica.Lg.Listados.GetSuministroPlanificadoNoSuministrado_Recordatorios(
                            Logica.Lg.Hoy.GetDesde().AddDays(Once.Config.Config.Cfg.Automatizacion.DiasAntesRecordatorios),
                            Logica.Lg.Hoy.GetHasta().AddDays(Once.Config.Config.Cfg.Automatizacion.DiasAntesRecordatorios));

                        if (datosRecordatorios2.tabla.Rows.Count == 0)
                        {
                            Lg.Listados.SetNoHayDatos(this.grd);
                        }
                        else
                        {
                            this.grd.DataSource = datosRecordatorios2.tabla;
                            Lg.Listados.SetGrillaListadoSuministroRecordatorios(this.grd);

                            this.lblInfo.Text = "Las filas en verde hacen referencia a recordatorios enviados. En amarillo para recordatorios no enviados.";
                            // The grid gives up the second table row so that lblInfo, added next,
                            // can sit in the 25-pixel row below it. SetEstiloGrilla undoes both on
                            // the next run.
                            this.tableLayoutPanel1.SetRowSpan(this.grd, 1);
                            this.tableLayoutPanel1.Controls.Add(this.lblInfo);
                        }
                    }
                    break;
                case ListadosClass.TiposListados.Ventas:
                case ListadosClass.TiposListados.Ventas_Horas:
                    // Ventas and Ventas_Horas share one query, and the last argument is true only
                    // for Ventas_Horas. The dates and user text are read from
                    // panelesPersonalizados at the moment of the click.
                    ListadosClass.Datos_Ventas datosVentas = Lg.Listados.GetVentas(this.panelesPersonalizados.dtpDesde.Value, this.panelesPersonalizados.dtpHasta.Value, this.panelesPersonalizados.cmbUsuario.Text, (tipoListado == ListadosClass.TiposListados.Ventas_Horas ? true : false));

                    if (datosVentas.tabla.Rows.Count == 0)
                    {
                        Lg.Listados.SetNoHayDatos(this.grd);
                    }
                    else
                    {
                        this.grd.DataSource = datosVentas.tabla;
                        Lg.Listados.SetGrillaListadoVentas(this.grd);
                    }
                    break;
                case ListadosClass.TiposListados.Ventas_Categorias:
                    // Also passes the category text. Unlike the other sales listing, no formatting
                    // call follows the binding, so the grid keeps the defaults set in
                    // SetEstiloGrilla.
                    ListadosClass.Datos_Ventas datosVentas_Categorias = Lg.Listados.GetVentas_Categorias(this.panelesPersonalizados.dtpDesde.Value, this.panelesPersonalizados.dtpHasta.Value, this.panelesPersonalizados.cmbUsuario.Text, this.panelesPersonalizados.cmbCategoria.Text);

                    if (datosVentas_Categorias.tabla.Rows.Count == 0)
                    {
                        Lg.Listados.SetNoHayDatos(this.grd);
                    }
                    else
                    {
                        this.grd.DataSource = datosVentas_Categorias.tabla;
                    }
                    break;
                case ListadosClass.TiposListados.Deudores:
                    ListadosClass.Datos_Deudores datosDeudores = Lg.Listados.GetDeudores();

                    if (datosDeudores.tabla.Rows.Count == 0)
                    {
                        Lg.Listados.SetNoHayDatos(this.grd);
                    }
                    else
                    {
                        this.grd.DataSource = datosDeudores.tabla;

                        Lg.Listados.SetGrillaListadoDeudores(this.grd);
                    }
                    break;
                case ListadosClass.TiposListados.DeudoresXTiempo_Recordatorios:
                    // Passes the Automatizacion.DeudaXTiempo setting straight to the query. This
                    // case and several below bind without a formatting call.
                    ListadosClass.Datos_Recordatorios datosRecordatorios = Lg.Listados.GetDeudoresXTiempo_Recordatorios(Once.Config.Config.Cfg.Automatizacion.DeudaXTiempo);

                    if (datosRecordatorios.tabla.Rows.Count == 0)
                    {
                        Lg.Listados.SetNoHayDatos(this.grd);
                    }
                    else
                    {
                        this.grd.DataSource = datosRecordatorios.tabla;
                    }
                    break;
                case ListadosClass.TiposListados.CumpleañosDia:
                    // Passes DateTime.Now.Date, which is today at midnight.
                    ListadosClass.Datos_Recordatorios datosRecordatorios1 = Lg.Listados.GetCumpleaños(DateTime.Now.Date);

                    if (datosRecordatorios1.tabla.Rows.Count == 0)
                    {
                        Lg.Listados.SetNoHayDatos(this.grd);
                    }
                    else
                    {
                        this.grd.DataSource = datosRecordatorios1.tabla;
                        Lg.Listados.SetGrillaListadoCumpleaños(this.grd);
                    }
                    break;
                case ListadosClass.TiposListados.CumpleañosDia_Recordatorios:
                    ListadosClass.Datos_Recordatorios datosCumpleaños_Recordatorios = Lg.Listados.GetCumpleaños_Recordatorios(DateTime.Now.Date);

                    if (datosCumpleaños_Recordatorios.tabla.Rows.Count == 0)
                    {
                        Lg.Listados.SetNoHayDatos(this.grd);
                    }
                    else
                    {
                        this.grd.DataSource = datosCumpleaños_Recordatorios.tabla;
                        Lg.Listados.SetGrillaListadoCumpleañosRecordatorios(this.grd);

                        this.lblInfo.Text = "Pueden figurar menos que la cantidad total de cumpleaños ya que algunos destinatarios podrían tener desmarcada la casilla 'Enviar emails automáticos'";
                        this.tableLayoutPanel1.SetRowSpan(this.grd, 1);
                        this.tableLayoutPanel1.Controls.Add(this.lblInfo);
                    }
                    break;
                case ListadosClass.TiposListados.MascotasDeMuchaEdad_CheckDeceso:
                    // This query returns a DataTable directly rather than a Datos_ wrapper, so the
                    // row check reads the table itself.
                    DataTable tablaMascotasDeMuchaEdad = Logica.Lg.Listados.GetMascotasDeMuchaEdad_CheckDeceso(Once.Config.Config.Cfg.Automatizacion.MascotasMuchosAños);

                    if (tablaMascotasDeMuchaEdad.Rows.Count == 0)
                    {
                        Lg.Listados.SetNoHayDatos(this.grd);
                    }
                    else
                    {
                        this.grd.DataSource = tablaMascotasDeMuchaEdad;
                        Logica.Lg.Listados.SetGrillaListadoMascotasDeMuchaEdad(this.grd);
                    }
                    break;
                case ListadosClass.TiposListados.NuevosClientes:
                    // Passes DateTime.Now for both bounds, time of day included.
                    ListadosClass.Datos_Recordatorios datosNuevosClientes_Hoy = Lg.Listados.GetClientesQueIngresaron_Recordatorios(DateTime.Now, DateTime.Now);

                    if (datosNuevosClientes_Hoy.tabla.Rows.Count == 0)
                    {
                        Lg.Listados.SetNoHayDatos(this.grd);
                    }
                    else
                    {
                        this.grd.DataSource = datosNuevosClientes_Hoy.tabla;
                    }
                    break;
                case ListadosClass.TiposListados.ExFrecuentes_Recordatorios:
                    ListadosClass.Datos_Recordatorios datosRecordatorios4 = Lg.Listados.GetExFrecuentes();

                    if (datosRecordatorios4.tabla.Rows.Count == 0)
                    {
                        Lg.Listados.SetNoHayDatos(this.grd);
                    }
                    else
                    {
                        this.grd.DataSource = datosRecordatorios4.tabla;
                    }
                    break;
                case ListadosClass.TiposListados.AccesosAFicha:
                    DataTable dtAccesosAFicha = Logica.Lg.Listados.GetAccesosAFicha();

                    if (dtAccesosAFicha.Rows.Count == 0)
                    {
                        Lg.Listados.SetNoHayDatos(this.grd);
                    }
                    else
                    {
                        this.grd.DataSource = dtAccesosAFicha;
                    }
                    break;
                case ListadosClass.TiposListados.ProductosPorDebajoDelMinimoEstablecido:
                    DataTable dtProductosPorDebajoDelMinimoEstablecido = Lg.Listados.GetProductosPorDebajoDelMinimoEstablecido();

                    if (dtProductosPorDebajoDelMinimoEstablecido.Rows.Count == 0)
                    {
                        Lg.Listados.SetNoHayDatos(this.grd);
                    }
                    else
                    {
                        this.grd.DataSource = dtProductosPorDebajoDelMinimoEstablecido;
                    }
                    break;
                case ListadosClass.TiposListados.Productos_Cantidad:
                    // Printing is enabled before the query runs, so it stays enabled even when
                    // SetNoHayDatos is shown because the table is empty.
                    this.btnImprimir.Enabled = true;

                    DataTable dtProductos_Cantidades = Lg.Listados.GetProductos_Cantidad();

                    if (dtProductos_Cantidades.Rows.Count == 0)
                    {
                        Lg.Listados.SetNoHayDatos(this.grd);
                    }
                    else
                    {
                        this.grd.DataSource = dtProductos_Cantidades;
                        Lg.Listados.SetGrillaListado_Productos_Cantidad(this.grd);
                    }
                    break;
            }
            // Ends the suspension started at the top, so the grid and any added lblInfo are laid
            // out in one pass.
            this.ResumeLayout();

            Cursor.Current = Cursors.Arrow;
        }

        /// <summary>
        /// Returns grd and tableLayoutPanel1 to a neutral state before each report. lblInfo is
        /// removed if it is a child, the grid spans both rows again, and the columns and data
        /// source are cleared so the next table builds its own columns. The settings below make the
        /// grid a read-only viewer with full-row selection that sizes its columns to their content.
        /// </summary>
        private void SetEstiloGrilla()
        {
            if (tableLayoutPanel1.Controls.IndexOf(lblInfo) != -1)
            {
                tableLayoutPanel1.Controls.Remove(lblInfo);
            }
            // Span 2 lets the grid cover the 25-pixel row as well when no info label is shown.
            tableLayoutPanel1.SetRowSpan(grd, 2);

            // Columns are cleared and the data source dropped together, so columns from the
            // previous table do not mix with the next table's columns.
            this.grd.Columns.Clear();
            this.grd.DataSource = null;
            this.grd.Refresh();

            this.grd.AllowUserToAddRows = false;
            this.grd.AllowUserToDeleteRows = false;
            this.grd.AllowUserToResizeRows = false;
            this.grd.AllowUserToResizeColumns = true;
            this.grd.ReadOnly = true;
            this.grd.RowHeadersVisible = false;
            this.grd.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.grd.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            this.grd.CellBorderStyle = DataGridViewCellBorderStyle.None;
            this.grd.Font = new Font("Microsoft Sans Serif", 7);
        }

        /// <summary>
        /// Cuando se da doble click, marco en BD el suministro como suministrado y regenero el listado
        /// </summary>
        private void grd_Suministro_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Chequeo que no haya hecho click en el encabezado
            if (e.RowIndex < 0) return;

            // This local grd hides the field but is the sender, which is the same grid this
            // handler is attached to.
            DataGridView grd = (DataGridView)sender;

            // Cells are read by column name, so every supply table must expose Suministro.ID,
            // Suministro.FechaSuministro, Mascotas.ID and Productos.Nombre.
            object idSuministro = grd["Suministro.ID", e.RowIndex].Value;

            Lg.Clinica.UpdateMascotasSuministroSetRealizado(idSuministro);

            // The date is read from the row as it was before the update. A notification is
            // therefore inserted only when the supply had no date yet; double-clicking a row that
            // already has a date updates it again without a second notification.
            if (grd["Suministro.FechaSuministro", e.RowIndex].Value == DBNull.Value)
            {
                Lg.InsertNotificacionSuministroSuministrado("Mascotas", grd["Mascotas.ID", e.RowIndex].Value.ToString(), grd["Productos.Nombre", e.RowIndex].Value.ToString());
            }

            // The scroll position and the selected row are saved before the rerun, because the
            // rerun clears and rebinds the grid. SelectedRows[0] needs at least one selected row.
            int indicePrimeraFila = grd.FirstDisplayedScrollingRowIndex;
            int indiceFilaSeleccionadaActual = grd.SelectedRows[0].Index;

            // Reruns the whole listing through the show button, which also clears the grid events
            // and attaches this handler again.
            this.btnMuestraListado.PerformClick();

            // Restores the position only if the saved row still exists. If row 5 was selected and
            // the rerun returns five rows (indices 0 to 4), nothing is restored.
            if (grd.Rows.Count > indiceFilaSeleccionadaActual)
            {
                grd.FirstDisplayedScrollingRowIndex = indicePrimeraFila;
                grd.Rows[indiceFilaSeleccionadaActual].Selected = true;
            }
        }

        /// <summary>
        /// Prints the current report, and only Productos_Cantidad has a print layout. The button is
        /// enabled only by a run of that report, so another selected type reaches no case and
        /// nothing happens.
        /// </summary>
        private void btnImprimir_Click(object sender, EventArgs e)
        {
            ListadosClass.TiposListados tipoListado = (ListadosClass.TiposListados)(((ComboList.ComboBoxItem)this.cmbListados.SelectedItem).ItemData);

            switch (tipoListado)
            {
                case ListadosClass.TiposListados.Productos_Cantidad:
                    frmReportes f = new frmReportes();

                    f.reportViewer1.Reset();
                    f.reportViewer1.LocalReport.DataSources.Clear();

                    SelvoLix.Reportes.Reportes.Productos_CantidadDataTable dt = new SelvoLix.Reportes.Reportes.Productos_CantidadDataTable();
                    // Queries the products again instead of reusing the grid's table, and loads
                    // the rows into the typed report table through a data reader.
                    dt.Load(Lg.Listados.GetProductos_Cantidad().CreateDataReader());

                    // The name Productos_Cantidad must match the dataset name that the report
                    // definition expects, or the viewer cannot bind the data.
                    ReportDataSource reportDataSource = new ReportDataSource("Productos_Cantidad", dt);

                    f.reportViewer1.LocalReport.DataSources.Add(reportDataSource);
                    // The .rdlc file is loaded from the rpt folder under the directory returned by
                    // GetAppDataDir.
                    f.reportViewer1.LocalReport.ReportPath = String.Format("{0}\\rpt\\Productos_Cantidad.rdlc", Lg.Inicio.GetAppDataDir());

                    f.reportViewer1.LocalReport.Refresh();

                    Common.CenterForm(this.FindForm(), f);
                    // Shown modeless, owned by the parent form, and centred over it first.
                    f.Show(this.FindForm());
                    break;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the combo is a sorted drop-down list and printing starts disabled.
        /// tableLayoutPanel1 has a 100 percent row for the grid and a fixed 25-pixel row that
        /// lblInfo uses when a report adds it.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblListadosRapidos = new Label();
            this.cmbListados = new ComboBox();
            this.btnMuestraListado = new Button();
            this.btnImprimir = new Button();
            this.pnlListadosPersonalizados = new Panel();
            this.grd = new DataGridView();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            ((ISupportInitialize)(this.grd)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblListadosRapidos
            // 
            this.lblListadosRapidos.AutoSize = true;
            this.lblListadosRapidos.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblListadosRapidos.Location = new Point(13, 9);
            this.lblListadosRapidos.Name = "lblListadosRapidos";
            this.lblListadosRapidos.Size = new Size(58, 13);
            this.lblListadosRapidos.TabIndex = 0;
            this.lblListadosRapidos.Text = "Reportes";
            // 
            // cmbListados
            // 
            this.cmbListados.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbListados.FlatStyle = FlatStyle.Popup;
            this.cmbListados.FormattingEnabled = true;
            this.cmbListados.Location = new Point(16, 25);
            this.cmbListados.Name = "cmbListados";
            this.cmbListados.Size = new Size(358, 21);
            this.cmbListados.Sorted = true;
            this.cmbListados.TabIndex = 2;
            // 
            // btnMuestraListado
            // 
            this.btnMuestraListado.Location = new Point(379, 23);
            this.btnMuestraListado.Margin = new Padding(1, 3, 0, 3);
            this.btnMuestraListado.Name = "btnMuestraListado";
            this.btnMuestraListado.Size = new Size(36, 23);
            this.btnMuestraListado.TabIndex = 9;
            this.btnMuestraListado.UseVisualStyleBackColor = true;
            this.btnMuestraListado.Click += new EventHandler(this.btnMuestraListadoRapido_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Enabled = false;
            this.btnImprimir.Location = new Point(416, 23);
            this.btnImprimir.Margin = new Padding(1, 3, 0, 3);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new Size(36, 23);
            this.btnImprimir.TabIndex = 8;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Click += new EventHandler(this.btnImprimir_Click);
            // 
            // pnlListadosPersonalizados
            // 
            this.pnlListadosPersonalizados.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
            this.pnlListadosPersonalizados.BackColor = Color.Transparent;
            this.pnlListadosPersonalizados.Location = new Point(455, 0);
            this.pnlListadosPersonalizados.Name = "pnlListadosPersonalizados";
            this.pnlListadosPersonalizados.Size = new Size(515, 46);
            this.pnlListadosPersonalizados.TabIndex = 11;
            // 
            // grd
            // 
            this.grd.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.grd.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grd.Location = new Point(3, 3);
            this.grd.Name = "grd";
            this.grd.Size = new Size(948, 541);
            this.grd.TabIndex = 14;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            this.tableLayoutPanel1.BackColor = Color.Transparent;
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.grd, 0, 0);
            this.tableLayoutPanel1.Location = new Point(16, 52);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 25F));
            this.tableLayoutPanel1.Size = new Size(954, 572);
            this.tableLayoutPanel1.TabIndex = 15;
            // 
            // Reportes
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.pnlListadosPersonalizados);
            this.Controls.Add(this.btnMuestraListado);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.cmbListados);
            this.Controls.Add(this.lblListadosRapidos);
            this.Name = "Reportes";
            ((ISupportInitialize)(this.grd)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
