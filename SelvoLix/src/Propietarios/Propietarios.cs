/*
 * Runs an owner-and-pet screen: owners (Clientes) and pets (Mascotas) each have a searchable
 * RuntimeGrid, a RuntimeInsert editor, a photo box and a small grid of status notices, plus
 * buttons that open agenda, clinic, boarding, vaccination and sales forms for the current
 * selection. The constructor only builds the controls. Inicializar must run before the screen is
 * used, because it opens both editors on their tables, attaches the grids, adds the extra columns
 * that the formatting handlers look up by name, and subscribes every record event. Choosing an
 * owner in runtimeGrid1 refilters runtimeGrid2 by IDCliente, so the pet side always follows the
 * owner side. Lg.idSincroPropietariosClinica is shared state: reading a pet sets it, reading an
 * owner clears it, and UpdateUI uses it to restore the pet selection after other forms report
 * changes through regABM.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Once.Config;
using Once.Data.RuntimeControls;
using Once.Lib;
using Once.LogicaGlobal;
using static SelvoLix.Logica;
using Once.LogicaGlobal.Template;

namespace SelvoLix.Propietarios
{
    /// <summary>
    /// Overrides Inicializar, which does all runtime wiring, and UpdateUI, which refreshes notices
    /// and restores the pet selection; every child form opened here calls back into UpdateUI
    /// through regABM.
    /// </summary>
    public class Propietarios : AddPanelPrincipal
    {
        #region Componentes de la clase
        /// <summary>
        /// Disposed in Dispose only when not null; the InitializeComponent shown here never assigns
        /// it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Owner list; Inicializar assigns it as runtimePropietarios.RuntimeGrid, and its
        /// SelectedIDChanged event drives the pet filter.
        /// </summary>
        private RuntimeGrid runtimeGrid1;
        /// <summary>
        /// Editor for the Clientes table; its SelectedID is the owner id that most handlers parse
        /// with int.Parse, so it must hold an integer-like value whenever it is not null.
        /// </summary>
        private RuntimeInsert runtimePropietarios;
        /// <summary>
        /// Editor for the Mascotas table; it is disabled while no owner is selected and enabled
        /// again once an owner is inserted.
        /// </summary>
        private RuntimeInsert runtimeMascotas;
        /// <summary>
        /// Notice rows for the selected owner; hidden column 0 holds a TiposAvisosClientes value
        /// that grdInfoClientes_CellClick casts back to choose an action.
        /// </summary>
        private DataGridView grdInfoClientes;
        private Button btnVender;
        private PictureBox picClientes;
        /// <summary>
        /// Notice rows for the selected pet; hidden column 0 holds a TiposAvisosMascotas value read
        /// in grdInfoMascotas_CellClick.
        /// </summary>
        private DataGridView grdInfoMascotas;
        private Button btnVacunacion;
        private Button btnImprimir;
        private Button btnHospedaje;
        private Button btnAgenda;
        private Label lblCantidadClientes;
        private Label lblCantidadMascotas;
        private PictureBox picMascotas;
        /// <summary>
        /// Pet list; filtered by IDCliente to the selected owner through SetFkFilter.
        /// </summary>
        private RuntimeGrid runtimeGrid2;
        private Button btnClinica;
        /// <summary>
        /// Rewrites both count labels from the tables' RowsCount; called at start and after every
        /// insert or delete so the labels keep up, e.g. 12 owners and 20 pets show as the
        /// g_Propietarios text followed by ": 12" and the g_Mascotas text followed by ": 20".
        /// </summary>
        private void SetCantidades()
        {
            int Clientes = Lg.rc.Tables["Clientes"].RowsCount;
            int Masctas = Lg.rc.Tables["Mascotas"].RowsCount;
            this.lblCantidadClientes.Text = Properties.Resources.g_Propietarios + ": " + Clientes;
            this.lblCantidadMascotas.Text = Properties.Resources.g_Mascotas + ": " + Masctas;
        }
        /// <summary>
        /// Returns null when no pet is selected, which is why callers check for null before parsing
        /// it.
        /// </summary>
        internal Object GetIDMascotaSeleccionado()
        {
            return this.runtimeMascotas.SelectedID;
        }
        /// <summary>
        /// Selects the owning client first, by asking Lg.Propietarios.GetIDCliente for the pet's
        /// owner, and then the pet itself, since runtimeGrid2 only lists pets of the owner it is
        /// filtered on. The argument's text must parse as an int or int.Parse throws.
        /// </summary>
        internal void SetIDMascotaSeleccionada(Object idMascotaSeleccionadaEnClinica)
        {
            RuntimeGrid gridClientes = this.runtimePropietarios.RuntimeGrid;
            RuntimeGrid gridMascotas = this.runtimeMascotas.RuntimeGrid;
            // The owner id comes from the pet id, so a caller only needs to pass the pet id kept
            // in Lg.idSincroPropietariosClinica.
            gridClientes.SetPkSelected(Lg.Propietarios.GetIDCliente(int.Parse(idMascotaSeleccionadaEnClinica.ToString())));
            gridMascotas.SetPkSelected(idMascotaSeleccionadaEnClinica);
        }
        #endregion

        #region Constructor

        /// <summary>
        /// Only builds controls and hooks Load and the pet notice click; the data binding and the
        /// rest of the events are attached later in Inicializar.
        /// </summary>
        public Propietarios()
        {
            InitializeComponent();

            this.Load += new EventHandler(Propietarios_Load);

            grdInfoMascotas.CellClick += new DataGridViewCellEventHandler(grdInfoMascotas_CellClick);
        }

        #endregion

        #region cambio de userid

        /// <summary>
        /// Calls the base first, then configures both notice grids, opens both editors on their
        /// tables, subscribes record and grid events, turns the action buttons into icon buttons
        /// and adds a warning image column to each list grid.
        /// </summary>
        public override void Inicializar()
        {
            base.Inicializar();

            // estilo propietarios
            Lg.NoEditableDataGridView(grdInfoClientes);
            grdInfoClientes.CellBorderStyle = DataGridViewCellBorderStyle.None;

            grdInfoClientes.CellClick += new DataGridViewCellEventHandler(grdInfoClientes_CellClick);

            // Each notice grid gets four columns in this order: a hidden text column at index 0
            // for the notice type, colInfo for the text and two 20-pixel image columns. colInfo
            // takes the grid width minus 40 so the two icons fit, e.g. a 429-pixel grid gives
            // colInfo 389 pixels.
            DataGridViewColumn column = new DataGridViewTextBoxColumn();
            column.Visible = false;
            grdInfoClientes.Columns.Add(column);
            DataGridViewColumn column1 = new DataGridViewTextBoxColumn();
            column1.Name = "colInfo";
            grdInfoClientes.Columns.Add(column1);
            DataGridViewColumn column2 = new DataGridViewImageColumn();
            column2.Name = "colImagen1";
            // A null NullValue makes an image cell with no picture show nothing instead of the
            // default missing-image glyph.
            column2.DefaultCellStyle.NullValue = null;
            column2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grdInfoClientes.Columns.Add(column2);
            DataGridViewColumn column3 = new DataGridViewImageColumn();
            column3.Name = "colImagen2";
            column3.DefaultCellStyle.NullValue = null;
            column3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grdInfoClientes.Columns.Add(column3);
            grdInfoClientes.Columns["colInfo"].Width = grdInfoClientes.Width - 40;
            grdInfoClientes.Columns["colImagen1"].Width = 20;
            grdInfoClientes.Columns["colImagen2"].Width = 20;

            Lg.NoEditableDataGridView(grdInfoMascotas);

            DataGridViewColumn column4 = new DataGridViewTextBoxColumn();
            column4.Visible = false;
            grdInfoMascotas.Columns.Add(column4);
            DataGridViewColumn column5 = new DataGridViewTextBoxColumn();
            column5.Name = "colInfo";
            grdInfoMascotas.Columns.Add(column5);
            DataGridViewColumn column6 = new DataGridViewImageColumn();
            column6.Name = "colImagen1";
            column6.DefaultCellStyle.NullValue = null;
            column6.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grdInfoMascotas.Columns.Add(column6);
            DataGridViewColumn column7 = new DataGridViewImageColumn();
            column7.Name = "colImagen2";
            column7.DefaultCellStyle.NullValue = null;
            column7.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            grdInfoMascotas.Columns.Add(column7);
            grdInfoMascotas.Columns["colInfo"].Width = grdInfoMascotas.Width - 40;
            grdInfoMascotas.Columns["colImagen1"].Width = 20;
            grdInfoMascotas.Columns["colImagen2"].Width = 20;

            // Binds the owner editor to the Clientes table and then links it to runtimeGrid1; the
            // handlers below react to reading, inserting, updating and deleting owner records.
            runtimePropietarios.Open(Lg.rc, "Clientes");
            runtimePropietarios.RegistryReaded += new RegitryReadedEventHandler(runtimeInsert1_RegistryReaded);
            runtimePropietarios.RuntimeGrid = this.runtimeGrid1;
            runtimePropietarios.PostAddButtonClick += Lg.runtimePropietarios_PostAddButtonClick;
            runtimePropietarios.RegistryInserted += new RegistryInsertedEventHandler(runtimeInsert1_RegistryInserted);
            runtimePropietarios.RegistryUpdated += new RegistryInsertedEventHandler(runtimePropietarios_RegistryUpdated);
            runtimePropietarios.RegistryDeleted += new RegistryDeletedEventHandler(runtimeInsert1_RegistryDeleted);
            // PreDelete runs runtimePropietarios_PreDelete, which removes the stored pet photos
            // before the owner is deleted.
            runtimePropietarios.PreDelete += new PreDeleteEventHandler(runtimePropietarios_PreDelete);

            runtimePropietarios.PreGuardarEvent += new PreSaveEventHandler(Lg.runtimePropietarios_PreGuardarEvent);

            // Binds the pet editor to the Mascotas table together with the extra table names
            // passed in the two arrays.
            runtimeMascotas.Open(Lg.rc, "Mascotas", new string[] { "MascotasAntecedentesFamiliares" }, new string[] { "MascotasAmpliado" });
            runtimeMascotas.RuntimeGrid = this.runtimeGrid2;
            runtimeMascotas.RegistryReaded += new RegitryReadedEventHandler(runtimeInsert2_RegistryReaded);
            // With no owner selected, the pet grid is filtered on IDCliente "-1" and the pet
            // editor is disabled, so no pet can be entered without an owner;
            // runtimeInsert1_RegistryInserted enables it again.
            if (runtimePropietarios.SelectedID == null)
            {
                this.runtimeGrid2.SetFkFilter("IDCliente", "-1");
                this.runtimeMascotas.Enabled = false;
            }
            else
            {
                this.runtimeGrid2.SetFkFilter("IDCliente", runtimePropietarios.SelectedID.ToString());
            }
            // PreGuardarEvent stamps each pet being saved with the selected owner and the current
            // time.
            runtimeMascotas.PreGuardarEvent += new PreSaveEventHandler(runtimeInsert2_PreGuardarEvent);
            runtimeMascotas.RegistryInserted += new RegistryInsertedEventHandler(runtimeInsert2_RegistryInserted);
            runtimeMascotas.RegistryDeleted += new RegistryDeletedEventHandler(runtimeInsert2_RegistryDeleted);

            // Owner selection drives the pet filter; a special search in the pet grid selects the
            // matching owner as well.
            runtimeGrid1.SelectedIDChanged += new SelectedIDChanged(runtimeGrid1_SelectedIDChanged);
            runtimeGrid2.BusquedaEspecialRealizada += new BusquedaEspecialRealizada(runtimeGrid2_BusquedaEspecialRealizada);

            // Both Add buttons hand the result of Lg.Inicio.CheckSuscripcion back to the editor
            // before adding a record.
            runtimePropietarios.PreAddButtonClick += new PreAddButtonClickEventHandler(runtimePropietarios_PreAddButtonClick);

            runtimeMascotas.PreAddButtonClick += new PreAddButtonClickEventHandler(runtimeMascotas_PreAddButtonClick);

            // Each action button loses its text and gets an image, and the text moves to a
            // tooltip; every button uses its own ToolTip instance.
            this.btnAgenda.Text = "";
            this.btnAgenda.Image = Properties.Resources.Agenda11;
            ToolTip btnOficioToolTip7 = new ToolTip();
            btnOficioToolTip7.SetToolTip(this.btnAgenda, Properties.Resources.Agenda_Agenda);
            this.btnHospedaje.Text = "";
            this.btnHospedaje.Image = Properties.Resources.Hospedaje1;
            ToolTip btnOficioToolTip6 = new ToolTip();
            btnOficioToolTip6.SetToolTip(this.btnHospedaje, Properties.Resources.propietarios_Hospedaje);
            this.btnClinica.Text = "";
            this.btnClinica.Image = Properties.Resources.Clinica41x40;
            ToolTip btnOficioToolTip5 = new ToolTip();
            btnOficioToolTip5.SetToolTip(this.btnClinica, Properties.Resources.frmClinicaAdd_btnClinica);
            this.btnVacunacion.Text = "";
            this.btnVacunacion.Image = Properties.Resources.vacunacion41x40;
            ToolTip btnOficioToolTip4 = new ToolTip();
            btnOficioToolTip4.SetToolTip(this.btnVacunacion, Properties.Resources.frmClinicaAdd_btnVacunas);
            this.btnVender.Text = "";
            this.btnVender.Image = Properties.Resources.Venta41x40;
            ToolTip btnOficioToolTip3 = new ToolTip();
            btnOficioToolTip3.SetToolTip(this.btnVender, Properties.Resources.Datos_UsuariosPermisosModulos_ventas);

            SetCantidades();
            // The pet photo's MouseUp is hooked here, while the owner photo's is hooked in
            // InitializeComponent.
            this.picMascotas.MouseUp += new MouseEventHandler(picMascotas_MouseUp);

            //Agregamos la columna de warning para propietarios
            DataGridView RG = this.runtimePropietarios.RuntimeGrid.DataGridView;
            // Adds colWarning to the owner list's own DataGridView; it has no data behind it, and
            // grd_CellFormatting fills it row by row while the grid paints.
            DataGridViewImageColumn ImgChkCol = new DataGridViewImageColumn();
            ImgChkCol.Name = "colWarning";
            ImgChkCol.HeaderText = "";
            ImgChkCol.DefaultCellStyle.NullValue = null;
            ImgChkCol.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            RG.Columns.Add(ImgChkCol);
            RG.Columns["colWarning"].Width = 20;
            RG.CellBorderStyle = DataGridViewCellBorderStyle.None;
            RG.CellFormatting += new DataGridViewCellFormattingEventHandler(grd_CellFormatting);

            //Agregamos la columna de warning para mascotas
            DataGridView RG2 = this.runtimeMascotas.RuntimeGrid.DataGridView;
            // Same warning column for the pet list, filled by grd2_CellFormatting.
            DataGridViewImageColumn ImgChkCol2 = new DataGridViewImageColumn();
            ImgChkCol2.Name = "colWarning";
            ImgChkCol2.HeaderText = "";
            ImgChkCol2.DefaultCellStyle.NullValue = null;
            ImgChkCol2.CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            RG2.Columns.Add(ImgChkCol2);
            RG2.Columns["colWarning"].Width = 20;
            RG2.CellBorderStyle = DataGridViewCellBorderStyle.None;
            RG2.CellFormatting += new DataGridViewCellFormattingEventHandler(grd2_CellFormatting);


            // Puts the owner search box ahead of the pet search box in the tab order.
            this.runtimeGrid1.txtSearch.TabIndex = 0;
            this.runtimeGrid2.txtSearch.TabIndex = 1;

            // Double-clicking a pet row acts like pressing the clinic button, so the same
            // subscription and selection checks apply.
            this.runtimeGrid2.DataGridView.CellDoubleClick += DataGridView_CellDoubleClick;

            runtimeGrid2.BusquedaViaBotonRealizada += new BusquedaViaBotonRealizada(runtimeGrid2_BusquedaViaBotonRealizada);
            runtimePropietarios.AddNew_Update_Canceled += RuntimePropietarios_AddNew_Update_Canceled;
        }

        /// <summary>
        /// When adding or editing an owner is cancelled, the current pet id is kept in the shared
        /// sync id so that UpdateUI can select that pet again. Reading an owner record clears that
        /// id, which is why it is set again here.
        /// </summary>
        private void RuntimePropietarios_AddNew_Update_Canceled(RuntimeInsert sender)
        {
            if (this.runtimeMascotas.SelectedID != null)
            {
                Lg.idSincroPropietariosClinica = this.runtimeMascotas.SelectedID;
            }
        }

        /// <summary>
        /// After an owner is updated with a non-empty Emails entry, clears the owner's
        /// missing-email flag for TiposMediosTareasDoctorVet.Email and refills the owner notices so
        /// that notice reflects the new data.
        /// </summary>
        private void runtimePropietarios_RegistryUpdated(object sender, RegistryInfoEventArgs e)
        {
            if (runtimePropietarios.GetEntry("Clientes.Emails").Text != "")
            {
                Lg.Propietarios.UpdateClientesFlagsSetFaltaDatosMedio(int.Parse(runtimePropietarios.SelectedID.ToString()), global::Once.LogicaGlobal.TiposMediosTareasDoctorVet.Email, false);
                Lg.Propietarios.FillGridAvisosEstadoCliente(this.grdInfoClientes, int.Parse(e.ID.ToString()));
            }
        }

        /// <summary>
        /// A pet found through the search button gets its owner's id from the Mascotas row; the
        /// owner is selected first so the pet grid is filtered to that owner, and then the pet is
        /// selected. Nothing is selected if the search returned no id or the pet row has no
        /// IDCliente.
        /// </summary>
        private void runtimeGrid2_BusquedaViaBotonRealizada(SelectedIDChangedEventArgs selectedId)
        {
            if (selectedId.ID != null)
            {
                object pkPropietario = Lg.rc.Tables["Mascotas"].FindScalar("ID", selectedId.ID, "IDCliente");
                if (pkPropietario != null)
                {
                    runtimeGrid1.SelectInGrid(runtimeGrid1.Find(pkPropietario), true, true);
                    runtimeGrid2.SelectInGrid(runtimeGrid2.Find(selectedId.ID), true, true);
                }
            }
        }

        private void runtimePropietarios_PostDelete(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing on an empty pet grid; otherwise it reuses btnClinica's click logic.
        /// </summary>
        private void DataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (runtimeGrid2.DataGridView.Rows.Count > 0)
            {
                this.btnClinica.PerformClick();
            }
        }

        private bool runtimeMascotas_PreAddButtonClick(RuntimeInsert sender)
        {
            return  Lg.Inicio.CheckSuscripcion();
        }

        private bool runtimePropietarios_PreAddButtonClick(RuntimeInsert sender)
        {
            return Lg.Inicio.CheckSuscripcion();
        }
        #endregion

        #region Actualizar lo visualmente mostrado
        /// <summary>
        /// In network mode (UsoEnRed) the owner grid reloads its data first, then both notice grids
        /// are refilled for the current selections, and last the pet selection is matched to the
        /// shared sync id. Any exception inside is caught and dropped, so UpdateUI never throws to
        /// its caller.
        /// </summary>
        public override void UpdateUI()
        {
            try
            {
                if (Config.Cfg.UsoEnRed)
                {
                    this.runtimeGrid1.UpdateData(false);
                }

                if (this.runtimePropietarios.SelectedID != null)
                {
                    Lg.Propietarios.FillGridAvisosEstadoCliente(this.grdInfoClientes, int.Parse(this.runtimePropietarios.SelectedID.ToString()));
                }
                if (this.runtimeMascotas.SelectedID != null)
                {
                    Lg.Propietarios.FillGridAvisosEstadoMascota(this.grdInfoMascotas, int.Parse(this.runtimeMascotas.SelectedID.ToString()));
                }

                // Reselects when a sync id exists and either no pet is selected or a different pet
                // is selected, comparing as text. E.g. sync id 7 with pet 5 selected gives "7" !=
                // "5", so pet 7 and its owner are selected; with 7 already selected nothing
                // happens.
                if ((Lg.idSincroPropietariosClinica != null && this.runtimeMascotas.SelectedID == null) || (this.runtimeMascotas.SelectedID != null && Lg.idSincroPropietariosClinica != null && Lg.idSincroPropietariosClinica.ToString() != this.runtimeMascotas.SelectedID.ToString()))
                {
                    SetIDMascotaSeleccionada(Lg.idSincroPropietariosClinica);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Starts with keyboard focus on the owner list.
        /// </summary>
        private void Propietarios_Load(object sender, EventArgs e)
        {
            this.runtimeGrid1.Focus();
        }

        #endregion

        #region Eventos de grids

        /// <summary>
        /// Reading an owner loads its photo and notices and clears the shared sync id, so a pet of
        /// the previously shown owner is not restored by UpdateUI.
        /// </summary>
        void runtimeInsert1_RegistryReaded(object sender, RegistryInfoEventArgs e)
        {
            Lg.LoadFoto("Clientes", int.Parse(e.ID.ToString()), this.picClientes);
            Lg.Propietarios.FillGridAvisosEstadoCliente(this.grdInfoClientes, int.Parse(e.ID.ToString()));
            Lg.idSincroPropietariosClinica = null;
        }

        /// <summary>
        /// Before an owner is deleted, deletes any stored photo of each of that owner's pets,
        /// queried by IDCliente; it returns true in every case, so the deletion goes ahead.
        /// </summary>
        private bool runtimePropietarios_PreDelete(object sender, RegistryInfoEventArgs e)
        {
            foreach (DataRow fila in Lg.rc.ExecuteDataTable("SELECT * FROM Mascotas WHERE IDCliente = " + int.Parse(e.ID.ToString()).ToString()).Rows)
            {
                Lg.DeletePosibleFotoAlmacenada("Mascotas", int.Parse(fila["ID"].ToString()));
            }
            return true;
        }
        /// <summary>
        /// After an owner is deleted, its photo is cleared and removed from storage. If no owners
        /// remain, the selection handler is run with ID 0 so the pet grid is refiltered, and the
        /// pet editor is cleared and disabled. The counts are then refreshed.
        /// </summary>
        void runtimeInsert1_RegistryDeleted(object sender, RegistryInfoEventArgs e)
        {
            Lg.LimpiarFoto(ref picClientes);
            Lg.DeletePosibleFotoAlmacenada("Clientes", int.Parse(e.ID.ToString()));
            if (Lg.rc.Tables["Clientes"].RowsCount == 0)
            {
                this.runtimeGrid1_SelectedIDChanged(this.runtimeGrid1, new SelectedIDChangedEventArgs(0));
                this.runtimeGrid2.Refresh();
                this.runtimeMascotas.Clear();
                this.runtimeMascotas.Enabled = false;
            }
            SetCantidades();
        }

        /// <summary>
        /// When EnviarRecordatoriosNuevosClientes is on, a new owner gets a thank-you task for now,
        /// every returned task id is marked done at once, and a new-clients notice goes to the Hoy
        /// board. While ContadorUso is below 30, an extra automation notice is added too.
        /// </summary>
        void runtimeInsert1_RegistryInserted(object sender, RegistryInfoEventArgs e)
        {
            if (Config.Cfg.Automatizacion.EnviarRecordatoriosNuevosClientes)
            {
                var vacunas = Lg.Hoy.CrearTareaCliente(int.Parse(e.ID.ToString()), DateTime.Now, TiposTareasDoctorVet.AgradecimientoNuevosClientes);
                foreach (object idTarea in vacunas)
                {
                    Lg.Hoy.RealizarTarea(int.Parse(idTarea.ToString()));
                }

                Lg.Hoy.InsertPizarraHoy(new Once.LogicaGlobal.LogicaGlobal.HoyClass.Datos_Pizarra(Once.LogicaGlobal.LogicaGlobal.HoyClass.TiposAvisosPizarra.TipoListado_NuevosClientes, Once.LogicaGlobal.LogicaGlobal.ListadosClass.TiposListados.NuevosClientes, "", DateTime.Now, null, Properties.Resources.Hoy_Recordatorios_Azul, null, null, null, null), true);
                if (Config.Cfg.ContadorUso < 30)
                {
                    Lg.Hoy.InsertPizarraHoy(new Once.LogicaGlobal.LogicaGlobal.HoyClass.Datos_Pizarra(Once.LogicaGlobal.LogicaGlobal.HoyClass.TiposAvisosPizarra.AvisoAutomatizacion, null, Properties.Resources.Hoy_AvisoAutomatizacion, System.DateTime.Now, null, Properties.Resources.Hoy_DrDegrado, null, null, null, null), true);
                }
            }
            // A new owner makes pet entry possible, so the pet editor is enabled and its Add
            // button focused for the next step.
            this.runtimeMascotas.Enabled = true;
            SetCantidades();
            this.runtimeMascotas.AddButton.Focus();
        }

        /// <summary>
        /// Reading a pet loads its photo and notices and records its id as the shared sync id used
        /// by UpdateUI and the clinic screens.
        /// </summary>
        void runtimeInsert2_RegistryReaded(object sender, RegistryInfoEventArgs e)
        {
            Lg.LoadFoto("Mascotas", int.Parse(e.ID.ToString()), this.picMascotas);

            Lg.Propietarios.FillGridAvisosEstadoMascota(this.grdInfoMascotas, int.Parse(e.ID.ToString()));
            Lg.idSincroPropietariosClinica = e.ID;
        }

        /// <summary>
        /// After a pet is deleted, clears its photo, removes the stored file and refreshes the
        /// counts.
        /// </summary>
        void runtimeInsert2_RegistryDeleted(object sender, RegistryInfoEventArgs e)
        {
            Lg.LimpiarFoto(ref this.picMascotas);
            Lg.DeletePosibleFotoAlmacenada("Mascotas", int.Parse(e.ID.ToString()));
            SetCantidades();
        }

        void runtimeInsert2_RegistryInserted(object sender, RegistryInfoEventArgs e)
        {
            SetCantidades();
        }

        /// <summary>
        /// Writes the selected owner's id and the current time into the pet record being saved and
        /// returns true, so the save goes ahead.
        /// </summary>
        bool runtimeInsert2_PreGuardarEvent(object sender, RuntimeConnectionEventArgs e)
        {
            RuntimeInsert runtime = (RuntimeInsert)sender;
            runtime.SetValue("Mascotas.IDCliente", runtimePropietarios.SelectedID);
            runtime.SetValue("Mascotas.FechaIngreso", DateTime.Now);
            return true;
        }

        /// <summary>
        /// After a special pet search, looks up the pet's IDCliente, selects that owner if found
        /// and then the pet. It moves colWarning back to the last display position at 20 pixels.
        /// </summary>
        void runtimeGrid2_BusquedaEspecialRealizada(string pkMascotaSelected)
        {
            object idfk = Lg.rc.Tables["Mascotas"].FindScalar(pkMascotaSelected, "IDCliente");
            if (idfk != null)
            {
                runtimeGrid1.SelectInGrid(runtimeGrid1.Find(idfk), true, true);
            }
            runtimeGrid2.SelectInGrid(runtimeGrid2.Find(pkMascotaSelected), true, true);
            runtimeGrid2.DataGridView.Columns["colWarning"].DisplayIndex = runtimeGrid2.DataGridView.Columns.Count - 1;
            runtimeGrid2.DataGridView.Columns["colWarning"].Width = 20;

        }

        /// <summary>
        /// Refilters pets by the new owner id, e.g. ID 15 gives filter "15". If the owner has no
        /// pets, the pet editor, photo and notice rows are cleared so nothing from the previous
        /// owner stays on screen.
        /// </summary>
        void runtimeGrid1_SelectedIDChanged(object sender, SelectedIDChangedEventArgs e)
        {
            runtimeGrid2.SetFkFilter("IDCliente", e.ID.ToString());
            if (runtimeGrid2.DataGridView.Rows.Count == 0)
            {
                runtimeMascotas.Clear();
                Lg.LimpiarFoto(ref picMascotas);
                grdInfoMascotas.Rows.Clear();
            }
        }


        /// <summary>
        /// Left click, with an owner selected, replaces the photo: the old stored photo is deleted,
        /// the chosen file is stored through InsertRecursos and the picture is reloaded. Right
        /// click opens the file whose path is kept in the picture's Tag, only if an image is shown
        /// and that file exists.
        /// </summary>
        private void picClientes_MouseUp(object sender, MouseEventArgs e)
        {
            if (runtimePropietarios.SelectedID == null)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                OpenFileDialog openFile = new OpenFileDialog();
                openFile.Filter = "Image files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";
                openFile.Multiselect = false;
                // The dialog is owned by the containing form, so it opens modal over it.
                if (openFile.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    Lg.DeletePosibleFotoAlmacenada("Clientes", int.Parse(runtimePropietarios.SelectedID.ToString()));
                    string ruta = openFile.FileName;
                    Lg.InsertRecursos("Clientes", int.Parse(runtimePropietarios.SelectedID.ToString()), ref ruta, null, null);
                    Lg.LoadFoto("Clientes", int.Parse(runtimePropietarios.SelectedID.ToString()), this.picClientes);
                }
            }
            else if (e.Button == MouseButtons.Right && picClientes.Image != null && System.IO.File.Exists(picClientes.Tag.ToString()))
            {
                Common.Execute(picClientes.Tag.ToString());
            }
        }

        /// <summary>
        /// Same photo handling as picClientes_MouseUp, applied to the selected pet and the Mascotas
        /// resources.
        /// </summary>
        private void picMascotas_MouseUp(object sender, MouseEventArgs e)
        {
            if (runtimeMascotas.SelectedID == null)
            {
                return;
            }
            if (e.Button == MouseButtons.Left)
            {
                OpenFileDialog openFile = new OpenFileDialog();
                openFile.Filter = "Image files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";
                openFile.Multiselect = false;
                if (openFile.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    Lg.DeletePosibleFotoAlmacenada("Mascotas", int.Parse(runtimeMascotas.SelectedID.ToString()));
                    string ruta = openFile.FileName;
                    Lg.InsertRecursos("Mascotas", int.Parse(runtimeMascotas.SelectedID.ToString()), ref ruta, null, null);
                    Lg.LoadFoto("Mascotas", int.Parse(runtimeMascotas.SelectedID.ToString()), this.picMascotas);
                }
            }
            else if (e.Button == MouseButtons.Right && picMascotas.Image != null && System.IO.File.Exists(picMascotas.Tag.ToString()))
            {
                Common.Execute(picMascotas.Tag.ToString());
            }
        }

        /// <summary>
        /// Needs a valid subscription. The new agenda entry is prefilled with the selected pet if
        /// there is one, otherwise with the selected owner, otherwise left empty; regABM refreshes
        /// this screen when the agenda reports changes.
        /// </summary>
        private void btnAgenda_Click(object sender, EventArgs e)
        {
            if (!Lg.Inicio.CheckSuscripcion())
            {
                return;
            }
            Agenda.FrmAgendaAdd nuevoForm = new Agenda.FrmAgendaAdd(Properties.Resources.Agenda_Agenda, Properties.Resources.Icono_Agenda, DateTime.Now);
            nuevoForm.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM);
            Common.CenterForm(this.FindForm(), nuevoForm);
            if (runtimeMascotas.SelectedID != null)
            {
                nuevoForm.AddNewSetMascota(runtimeMascotas.SelectedID.ToString());
            }
            else if (runtimePropietarios.SelectedID != null)
            {
                nuevoForm.AddNew(runtimePropietarios.SelectedID.ToString());
            }
            else
                nuevoForm.AddNew();
            nuevoForm.Show();
        }

        /// <summary>
        /// Needs a selected pet; its name is read from the Mascotas row to title the clinic form,
        /// which is shown and then switched to its Hospedaje module.
        /// </summary>
        private void btnHospedaje_Click(object sender, EventArgs e)
        {
            if (runtimeMascotas.SelectedID == null)
            {
                DisplayMessages.Informacion(Properties.Resources.g_SeleccionarMascota);
                return;
            }
            string nombreM = Lg.rc.Tables["Mascotas"].Find(runtimeMascotas.SelectedID)["Nombre"].ToString();
            Clinica.FrmClinicaAdd nuevoForm = new Clinica.FrmClinicaAdd(Properties.Resources.ClinicaAdd + " " + nombreM, Properties.Resources.ClinicaIco, new Mascota(int.Parse(runtimeMascotas.SelectedID.ToString()), nombreM));
            nuevoForm.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM);
            Common.CenterForm(this.FindForm(), nuevoForm);
            nuevoForm.Show();
            nuevoForm.MuestraModulo("Hospedaje");
        }

        /// <summary>
        /// Callback for child forms that insert, update or delete records; it just reruns UpdateUI.
        /// </summary>
        private void regABM(object sender)
        {
            this.UpdateUI();
        }

        /// <summary>
        /// Needs a valid subscription and a selected pet; opens the clinic form for that pet on its
        /// "Suministro planificado" module.
        /// </summary>
        private void btnVacunacion_Click(object sender, EventArgs e)
        {
            if (!Lg.Inicio.CheckSuscripcion())
            {
                return;
            }
            if (runtimeMascotas.SelectedID == null)
            {
                DisplayMessages.Informacion(Properties.Resources.g_SeleccionarMascota);
                return;
            }
            string nombreM = Lg.rc.Tables["Mascotas"].Find(runtimeMascotas.SelectedID)["Nombre"].ToString();
            Clinica.FrmClinicaAdd nuevoForm = new Clinica.FrmClinicaAdd(Properties.Resources.ClinicaAdd + " " + nombreM, Properties.Resources.ClinicaIco, new Mascota(int.Parse(runtimeMascotas.SelectedID.ToString()), nombreM));
            nuevoForm.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM);
            Common.CenterForm(this.FindForm(), nuevoForm);
            nuevoForm.Show();
            nuevoForm.MuestraModulo("Suministro planificado");
        }

        /// <summary>
        /// Only fills the colWarning cell of data rows: it reads the row's ID cell, skips rows with
        /// no ID, and shows WarningMascara2 when EsClienteWarning is true for that id. Other cells
        /// keep their values.
        /// </summary>
        private void grd_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridView RG = runtimePropietarios.RuntimeGrid.DataGridView;
            if (e.ColumnIndex == RG.Columns["colWarning"].Index)//es de la columna WARNING
            {
                if (RG["ID", e.RowIndex].Value == null)
                {
                    return;
                }
                int idkCliente = int.Parse(RG["ID", e.RowIndex].Value.ToString());
                if (Lg.Propietarios.EsClienteWarning(idkCliente))
                {
                    e.Value = SelvoLix.Properties.Resources.WarningMascara2;
                }
            }
        }

        /// <summary>
        /// Pet version of grd_CellFormatting, asking EsMascotaWarning for each row's ID.
        /// </summary>
        private void grd2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0)
            {
                return;
            }
            DataGridView RG = runtimeMascotas.RuntimeGrid.DataGridView;
            if (e.ColumnIndex == RG.Columns["colWarning"].Index)//es de la columna WARNING
            {
                if (RG["ID", e.RowIndex].Value == null)
                {
                    return;
                }
                int idkMascota = int.Parse(RG["ID", e.RowIndex].Value.ToString());
                if (Lg.Propietarios.EsMascotaWarning(idkMascota))
                {
                    e.Value = SelvoLix.Properties.Resources.WarningMascara2;
                }
            }
        }

        /// <summary>
        /// Opens the sales form and subscribes both this screen and the Finanzas module to its
        /// changes, so both refresh. After showing it, preselects the pet if one is selected, else
        /// the owner, else SelectNAVentas.
        /// </summary>
        private void btnVender_Click(object sender, EventArgs e)
        {
            Movimientos.frmMovimientos nuevoForm = new Movimientos.frmMovimientos("Ventas", Properties.Resources.MovimientosIco);
            nuevoForm.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM);
            Finanzas.Finanzas finanzasForm = (Finanzas.Finanzas)GetModulo("Finanzas");
            nuevoForm.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(finanzasForm.regABM);
            Common.CenterForm(this.FindForm(), nuevoForm);
            nuevoForm.Show();
            if (runtimeMascotas.SelectedID != null)
            {
                nuevoForm.SelectMascotaEnVentas(int.Parse(runtimeMascotas.SelectedID.ToString()));
            }
            else if (runtimePropietarios.SelectedID != null)
            {
                nuevoForm.SelectClienteEnVentas(int.Parse(runtimePropietarios.SelectedID.ToString()));
            }
            else
                nuevoForm.SelectNAVentas();
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            System.Windows.Forms.ComboBox ComboBoxTiposDeMascotas = (System.Windows.Forms.ComboBox)runtimePropietarios.GetEntry("Clientes.IDRegion");
            MessageBox.Show(ComboBoxTiposDeMascotas.AutoCompleteMode.ToString());
            MessageBox.Show(ComboBoxTiposDeMascotas.AutoCompleteSource.ToString());
        }

        /// <summary>
        /// Needs a valid subscription and a selected pet; before showing the clinic form, asks its
        /// ClinicaAdd control to add information according to the configuration.
        /// </summary>
        private void btnClinica_Click(object sender, EventArgs e)
        {
            if (!Lg.Inicio.CheckSuscripcion())
            {
                return;
            }
            if (runtimeMascotas.SelectedID == null)
            {
                DisplayMessages.Informacion(Properties.Resources.g_SeleccionarMascota);
                return;
            }
            string nombreM = Lg.rc.Tables["Mascotas"].Find(runtimeMascotas.SelectedID)["Nombre"].ToString();
            Clinica.FrmClinicaAdd nuevoForm = new Clinica.FrmClinicaAdd(Properties.Resources.ClinicaAdd + " " + nombreM, Properties.Resources.ClinicaIco, new Mascota(int.Parse(runtimeMascotas.SelectedID.ToString()), nombreM));
            ((Clinica.ClinicaAdd)nuevoForm.Controls["ClinicaAdd"]).AddInformacionDeAcuerdoAConfiguracion();
            Common.CenterForm(this.FindForm(), nuevoForm);
            nuevoForm.Show();
        }

        private void txtSearch_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Control == true && e.KeyCode == Keys.Tab)
            {
                e.Handled = true;
                this.runtimeGrid2.Focus();
            }
        }

        #endregion
        #region Grids informativos
        /// <summary>
        /// A click on a notice row casts hidden column 0 back to TiposAvisosClientes; only Deuda
        /// has an action, which opens the sales form on its debt-collection module with the owner
        /// preselected. Header clicks and the case with no owner selected are ignored.
        /// </summary>
        private void grdInfoClientes_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (runtimePropietarios.SelectedID == null || e.RowIndex < 0)
            {
                return;
            }
            LogicaGlobal.ClientesClass.TiposAvisosClientes tipo = (LogicaGlobal.ClientesClass.TiposAvisosClientes)grdInfoClientes[0, e.RowIndex].Value;
            int idCliente = int.Parse(runtimePropietarios.SelectedID.ToString());
            switch (tipo)
            {
                case LogicaGlobal.ClientesClass.TiposAvisosClientes.Deuda:
                    Movimientos.frmMovimientos movimientosForm = new Movimientos.frmMovimientos("Ventas", SelvoLix.Properties.Resources.MovimientosIco);
                    movimientosForm.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM);
                    Common.CenterForm(this.FindForm(), movimientosForm);
                    movimientosForm.Show();
                    movimientosForm.MuestraModulo(SelvoLix.Properties.Resources.Movimientos_CobroDeudas);
                    movimientosForm.SelectClienteEnDeudas(idCliente);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// A click on a pet notice casts hidden column 0 back to TiposAvisosMascotas; only
        /// ProductosPlanificados has an action, which opens the clinic form for the pet on its
        /// "Suministro planificado" module.
        /// </summary>
        private void grdInfoMascotas_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (runtimeMascotas.SelectedID == null || e.RowIndex < 0)
            {
                return;
            }
            Logica.PropietariosClass.TiposAvisosMascotas tipo = (Logica.PropietariosClass.TiposAvisosMascotas)grdInfoMascotas[0, e.RowIndex].Value;
            int idMascota = int.Parse(runtimeMascotas.SelectedID.ToString());
            switch (tipo)
            {
                case Logica.PropietariosClass.TiposAvisosMascotas.ProductosPlanificados:
                    string nombreM = Lg.rc.Tables["Mascotas"].Find(runtimeMascotas.SelectedID)["Nombre"].ToString();
                    Clinica.FrmClinicaAdd nuevoForm = new Clinica.FrmClinicaAdd(Properties.Resources.ClinicaAdd + " " + nombreM, Properties.Resources.ClinicaIco, new Mascota(int.Parse(runtimeMascotas.SelectedID.ToString()), nombreM));
                    nuevoForm.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(regABM);
                    Common.CenterForm(this.FindForm(), nuevoForm);
                    nuevoForm.Show();
                    nuevoForm.MuestraModulo("Suministro planificado");
                    break;
                default:
                    break;
            }
        }

        #endregion

        /// <summary>
        /// Releases the components container if it exists, then lets the base dispose the child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Lays out the controls and hooks the button clicks and the owner photo's MouseUp. Both
        /// editors and both grids start with an empty Table and no RuntimeGrid; Inicializar binds
        /// them to data later. btnImprimir starts hidden.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdInfoClientes = new System.Windows.Forms.DataGridView();
            this.btnVender = new System.Windows.Forms.Button();
            this.picClientes = new System.Windows.Forms.PictureBox();
            this.grdInfoMascotas = new System.Windows.Forms.DataGridView();
            this.btnVacunacion = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnHospedaje = new System.Windows.Forms.Button();
            this.btnAgenda = new System.Windows.Forms.Button();
            this.lblCantidadClientes = new System.Windows.Forms.Label();
            this.lblCantidadMascotas = new System.Windows.Forms.Label();
            this.runtimeMascotas = new Once.Data.RuntimeControls.RuntimeInsert();
            this.runtimePropietarios = new Once.Data.RuntimeControls.RuntimeInsert();
            this.runtimeGrid1 = new Once.Data.RuntimeControls.RuntimeGrid();
            this.picMascotas = new System.Windows.Forms.PictureBox();
            this.runtimeGrid2 = new Once.Data.RuntimeControls.RuntimeGrid();
            this.btnClinica = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdInfoClientes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClientes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInfoMascotas)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMascotas)).BeginInit();
            this.SuspendLayout();
            // 
            // grdInfoClientes
            // 
            this.grdInfoClientes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInfoClientes.BackgroundColor = System.Drawing.Color.White;
            this.grdInfoClientes.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdInfoClientes.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdInfoClientes.Location = new System.Drawing.Point(310, 247);
            this.grdInfoClientes.Name = "grdInfoClientes";
            this.grdInfoClientes.Size = new System.Drawing.Size(429, 51);
            this.grdInfoClientes.TabIndex = 8;
            this.grdInfoClientes.TabStop = false;
            // 
            // btnVender
            // 
            this.btnVender.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVender.Location = new System.Drawing.Point(916, 255);
            this.btnVender.Margin = new System.Windows.Forms.Padding(2);
            this.btnVender.Name = "btnVender";
            this.btnVender.Size = new System.Drawing.Size(51, 43);
            this.btnVender.TabIndex = 9;
            this.btnVender.Text = "Vender";
            this.btnVender.UseVisualStyleBackColor = true;
            this.btnVender.Click += new System.EventHandler(this.btnVender_Click);
            // 
            // picClientes
            // 
            this.picClientes.BackColor = System.Drawing.Color.Transparent;
            this.picClientes.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picClientes.Location = new System.Drawing.Point(244, 247);
            this.picClientes.Name = "picClientes";
            this.picClientes.Size = new System.Drawing.Size(63, 51);
            this.picClientes.TabIndex = 10;
            this.picClientes.TabStop = false;
            this.picClientes.MouseUp += new System.Windows.Forms.MouseEventHandler(this.picClientes_MouseUp);
            // 
            // grdInfoMascotas
            // 
            this.grdInfoMascotas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInfoMascotas.BackgroundColor = System.Drawing.Color.White;
            this.grdInfoMascotas.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdInfoMascotas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdInfoMascotas.Location = new System.Drawing.Point(310, 569);
            this.grdInfoMascotas.Name = "grdInfoMascotas";
            this.grdInfoMascotas.Size = new System.Drawing.Size(429, 51);
            this.grdInfoMascotas.TabIndex = 12;
            this.grdInfoMascotas.TabStop = false;
            // 
            // btnVacunacion
            // 
            this.btnVacunacion.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVacunacion.Location = new System.Drawing.Point(861, 578);
            this.btnVacunacion.Margin = new System.Windows.Forms.Padding(2);
            this.btnVacunacion.Name = "btnVacunacion";
            this.btnVacunacion.Size = new System.Drawing.Size(51, 43);
            this.btnVacunacion.TabIndex = 14;
            this.btnVacunacion.Text = "&Vac";
            this.btnVacunacion.UseVisualStyleBackColor = true;
            this.btnVacunacion.Click += new System.EventHandler(this.btnVacunacion_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimir.Location = new System.Drawing.Point(751, 578);
            this.btnImprimir.Margin = new System.Windows.Forms.Padding(2);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(51, 43);
            this.btnImprimir.TabIndex = 15;
            this.btnImprimir.Text = "Imprimir";
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Visible = false;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // btnHospedaje
            // 
            this.btnHospedaje.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHospedaje.Location = new System.Drawing.Point(916, 578);
            this.btnHospedaje.Margin = new System.Windows.Forms.Padding(2);
            this.btnHospedaje.Name = "btnHospedaje";
            this.btnHospedaje.Size = new System.Drawing.Size(51, 43);
            this.btnHospedaje.TabIndex = 17;
            this.btnHospedaje.Text = "Hospedaje";
            this.btnHospedaje.UseVisualStyleBackColor = true;
            this.btnHospedaje.Click += new System.EventHandler(this.btnHospedaje_Click);
            // 
            // btnAgenda
            // 
            this.btnAgenda.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAgenda.Location = new System.Drawing.Point(861, 255);
            this.btnAgenda.Margin = new System.Windows.Forms.Padding(2);
            this.btnAgenda.Name = "btnAgenda";
            this.btnAgenda.Size = new System.Drawing.Size(51, 43);
            this.btnAgenda.TabIndex = 16;
            this.btnAgenda.Text = "Agenda";
            this.btnAgenda.UseVisualStyleBackColor = true;
            this.btnAgenda.Click += new System.EventHandler(this.btnAgenda_Click);
            // 
            // lblCantidadClientes
            // 
            this.lblCantidadClientes.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCantidadClientes.AutoSize = true;
            this.lblCantidadClientes.BackColor = System.Drawing.Color.Transparent;
            this.lblCantidadClientes.Location = new System.Drawing.Point(3, 606);
            this.lblCantidadClientes.Name = "lblCantidadClientes";
            this.lblCantidadClientes.Size = new System.Drawing.Size(35, 13);
            this.lblCantidadClientes.TabIndex = 18;
            this.lblCantidadClientes.Text = "label1";
            // 
            // lblCantidadMascotas
            // 
            this.lblCantidadMascotas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblCantidadMascotas.AutoSize = true;
            this.lblCantidadMascotas.BackColor = System.Drawing.Color.Transparent;
            this.lblCantidadMascotas.Location = new System.Drawing.Point(124, 606);
            this.lblCantidadMascotas.Name = "lblCantidadMascotas";
            this.lblCantidadMascotas.Size = new System.Drawing.Size(35, 13);
            this.lblCantidadMascotas.TabIndex = 19;
            this.lblCantidadMascotas.Text = "label2";
            // 
            // runtimeMascotas
            // 
            this.runtimeMascotas.AddButton = null;
            this.runtimeMascotas.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.runtimeMascotas.BackColor = System.Drawing.Color.Transparent;
            this.runtimeMascotas.DeleteButton = null;
            this.runtimeMascotas.Location = new System.Drawing.Point(244, 305);
            this.runtimeMascotas.Name = "runtimeMascotas";
            this.runtimeMascotas.RuntimeGrid = null;
            this.runtimeMascotas.SaveButton = null;
            this.runtimeMascotas.ShowContextualConfig = Once.Data.RuntimeControls.ContextMenuStripUser.BlancoNegro;
            this.runtimeMascotas.Size = new System.Drawing.Size(728, 263);
            this.runtimeMascotas.TabIndex = 3;
            this.runtimeMascotas.Table = "";
            this.runtimeMascotas.UpdateButton = null;
            this.runtimeMascotas.UserID = 0;
            // 
            // runtimePropietarios
            // 
            this.runtimePropietarios.AddButton = null;
            this.runtimePropietarios.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.runtimePropietarios.BackColor = System.Drawing.Color.Transparent;
            this.runtimePropietarios.DeleteButton = null;
            this.runtimePropietarios.Location = new System.Drawing.Point(244, 9);
            this.runtimePropietarios.Name = "runtimePropietarios";
            this.runtimePropietarios.RuntimeGrid = null;
            this.runtimePropietarios.SaveButton = null;
            this.runtimePropietarios.ShowContextualConfig = Once.Data.RuntimeControls.ContextMenuStripUser.BlancoNegro;
            this.runtimePropietarios.Size = new System.Drawing.Size(728, 237);
            this.runtimePropietarios.TabIndex = 1;
            this.runtimePropietarios.Table = "";
            this.runtimePropietarios.UpdateButton = null;
            this.runtimePropietarios.UserID = 0;
            // 
            // runtimeGrid1
            // 
            this.runtimeGrid1.BackColor = System.Drawing.Color.Transparent;
            this.runtimeGrid1.Location = new System.Drawing.Point(3, 7);
            this.runtimeGrid1.Name = "runtimeGrid1";
            this.runtimeGrid1.ShowContextualConfig = Once.Data.RuntimeControls.ContextMenuStripUser.BlancoNegro;
            this.runtimeGrid1.Size = new System.Drawing.Size(235, 294);
            this.runtimeGrid1.TabIndex = 0;
            this.runtimeGrid1.Table = "";
            this.runtimeGrid1.UserID = 0;
            // 
            // picMascotas
            // 
            this.picMascotas.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.picMascotas.BackColor = System.Drawing.Color.Transparent;
            this.picMascotas.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picMascotas.Location = new System.Drawing.Point(244, 569);
            this.picMascotas.Name = "picMascotas";
            this.picMascotas.Size = new System.Drawing.Size(63, 51);
            this.picMascotas.TabIndex = 20;
            this.picMascotas.TabStop = false;
            // 
            // runtimeGrid2
            // 
            this.runtimeGrid2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.runtimeGrid2.BackColor = System.Drawing.Color.Transparent;
            this.runtimeGrid2.Location = new System.Drawing.Point(3, 303);
            this.runtimeGrid2.Name = "runtimeGrid2";
            this.runtimeGrid2.ShowContextualConfig = Once.Data.RuntimeControls.ContextMenuStripUser.BlancoNegro;
            this.runtimeGrid2.Size = new System.Drawing.Size(235, 294);
            this.runtimeGrid2.TabIndex = 21;
            this.runtimeGrid2.Table = "";
            this.runtimeGrid2.UserID = 0;
            // 
            // btnClinica
            // 
            this.btnClinica.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClinica.Location = new System.Drawing.Point(806, 578);
            this.btnClinica.Margin = new System.Windows.Forms.Padding(2);
            this.btnClinica.Name = "btnClinica";
            this.btnClinica.Size = new System.Drawing.Size(51, 43);
            this.btnClinica.TabIndex = 22;
            this.btnClinica.Text = "Clinica";
            this.btnClinica.UseVisualStyleBackColor = true;
            this.btnClinica.Click += new System.EventHandler(this.btnClinica_Click);
            // 
            // Propietarios
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnClinica);
            this.Controls.Add(this.runtimeGrid2);
            this.Controls.Add(this.picMascotas);
            this.Controls.Add(this.lblCantidadMascotas);
            this.Controls.Add(this.lblCantidadClientes);
            this.Controls.Add(this.btnHospedaje);
            this.Controls.Add(this.btnAgenda);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.btnVacunacion);
            this.Controls.Add(this.grdInfoMascotas);
            this.Controls.Add(this.picClientes);
            this.Controls.Add(this.btnVender);
            this.Controls.Add(this.grdInfoClientes);
            this.Controls.Add(this.runtimeMascotas);
            this.Controls.Add(this.runtimePropietarios);
            this.Controls.Add(this.runtimeGrid1);
            this.Name = "Propietarios";
            ((System.ComponentModel.ISupportInitialize)(this.grdInfoClientes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picClientes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInfoMascotas)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picMascotas)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }

}
