/*
 * Shows the agenda entries for one date in a grid next to a RuntimeInsert form bound to the
 * "Agenda" table, so the user can add, edit, delete and tick off entries. Inicializar opens the
 * form once and wires its events, and UpdateUI reloads the grid for the stored date. Selecting a
 * row loads that record into the form unless a new one is being entered. Changing the date while
 * adding reloads the grid and highlights rows near the chosen time. Every insert, update, delete
 * or status change notifies regABM, and the client and pet combos keep each other in step through
 * the brake flag.
 */
namespace SelvoLix.Agenda
{
    using Once.Data;
    using Once.Data.RuntimeControls;
    using Once.Lib;
    using Once.LogicaGlobal;
    using Once.LogicaGlobal.Template;
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Globalization;
    using System.Windows.Forms;
    using SelvoLix.Properties;
    using static Once.LogicaGlobal.LogicaGlobal.AgendaClass;

    public class AgendaAdd : AddPanel
    {
        private DateTimePicker dtpFecha;
        /// <summary>
        /// Date used by UpdateUI and as the picker's starting value; the parameterless constructor
        /// leaves it at DateTime.MinValue.
        /// </summary>
        private DateTime fecha;
        /// <summary>
        /// This combo, cmbClientes and dtpFecha are fetched from runtimeInsert1 in Inicializar and
        /// stay null until then, so SetCliente and SetMascota need Inicializar to have run.
        /// </summary>
        private ComboBox cmbMascotas;
        private ComboBox cmbClientes;
        /// <summary>
        /// Re-entrancy guard: without it, a pet choice would set the client, and the client handler
        /// would then replace the pet with that client's first pet.
        /// </summary>
        private bool brake;
        private IContainer components;
        private RuntimeInsert runtimeInsert1;
        private Button btnEliminar;
        private Button btnSiNo;
        private DataGridView grdTurnosTareas;

        public AgendaAdd()
        {
            this.InitializeComponent();
        }

        public AgendaAdd(DateTime fecha)
        {
            this.InitializeComponent();
            this.fecha = fecha;
        }

        public override void UpdateUI()
        {
            // Buttons are disabled first and re-enabled only when the grid load reports success.
            this.EnablearBotones(false);
            if (LogicaGlobal.Lg.Agenda.CargarGrillaTurnosTareas(this.grdTurnosTareas, this.fecha))
                this.EnablearBotones(true);
        }

        private void EnablearBotones(bool sino)
        {
            this.btnEliminar.Enabled = sino;
            this.btnSiNo.Enabled = sino;

        }

        public override void Inicializar()
        {
            base.Inicializar();

            // Opened guards the setup so repeated Inicializar calls don't subscribe the handlers
            // twice; UpdateUI below still runs on every call.
            if (!this.runtimeInsert1.Opened)
            {
                #region "Acomodo los botones del SI/NO"

                this.btnSiNo.Image = SelvoLix.Properties.Resources.checkVerdePNG;
                this.btnEliminar.Image = SelvoLix.Properties.Resources.Delete;

                #endregion

                this.runtimeInsert1.Open(Logica.Lg.rc, "Agenda", TableInsertMode.Default);

                this.dtpFecha = (DateTimePicker)this.runtimeInsert1.GetEntry("Agenda.FechaHora");
                // The value is set before ValueChanged is subscribed, so this first assignment
                // does not trigger dtp_ValueChanged.
                this.dtpFecha.Value = this.fecha;

                this.runtimeInsert1.RegistryInserted += runtimeInsert1_RegistryInserted;
                this.runtimeInsert1.RegistryUpdated += runtimeInsert1_RegistryUpdated;
                this.runtimeInsert1.RegistryDeleted += runtimeInsert1_RegistryDeleted;
                this.runtimeInsert1.PostAddButtonClick += runtimeInsert1_PostAddButtonClick;
                this.grdTurnosTareas.SelectionChanged += new EventHandler(this.grdTurnosTareas_SelectionChanged);
                this.dtpFecha.ValueChanged += new EventHandler(this.dtp_ValueChanged);

                this.cmbClientes = (ComboBox)this.runtimeInsert1.GetEntry("Agenda.IDCliente");
                this.cmbClientes.SelectedIndexChanged += new EventHandler(this.cmbClientes_SelectedIndexChanged);

                this.cmbMascotas = (ComboBox)this.runtimeInsert1.GetEntry("Agenda.IDMascota");
                this.cmbMascotas.SelectedIndexChanged += new EventHandler(this.cmbMascotas_SelectedIndexChanged);
            }

            this.UpdateUI();
        }


        /// <summary>
        /// Resets every row to white, then paints yellow each row whose FechaTentativa lies within
        /// 15 minutes of hora, bounds included.
        /// </summary>
        public void MostrarProximos(DateTime hora)
        {

            this.grdTurnosTareas.SuspendLayout();

            foreach (var item in this.grdTurnosTareas.Rows)
            {
                ((DataGridViewRow)item).DefaultCellStyle.BackColor = Color.White;
            }

            foreach (DataGridViewRow dr in this.grdTurnosTareas.Rows)
            {
                DateTime fechaCelda = (DateTime)dr.Cells["FechaTentativa"].Value;
                // With hora at 10:00, a row at 09:50 gives a window of 09:35 to 10:05 and is
                // painted; a row at 10:20 gives 10:05 to 10:35 and is not.
                DateTime fechaChiquita = fechaCelda.Subtract(new TimeSpan(0, 15, 0));
                DateTime fechaGrande = fechaCelda.Add(new TimeSpan(0, 15, 0));
                if (hora >= fechaChiquita && hora <= fechaGrande)
                    dr.DefaultCellStyle.BackColor = Color.Yellow;
            }

            this.grdTurnosTareas.ResumeLayout();

        }


        public void SetCliente(string idCliente)
        {
            // Setting the index fires cmbClientes_SelectedIndexChanged, which selects the client's
            // first pet, so call SetMascota after this to keep a specific pet.
            this.cmbClientes.SelectedIndex = Once.Lib.ComboList.IndexByItemData(idCliente, this.cmbClientes);
        }

        public void SetMascota(string idMascota)
        {
            this.cmbMascotas.SelectedIndex = Once.Lib.ComboList.IndexByItemData(idMascota, this.cmbMascotas);
        }

        private void runtimeInsert1_RegistryInserted(object sender, RegistryInfoEventArgs e)
        {
            // mandar info al ABM
            if (regABM != null)
            {
                regABM(sender);
            }
            // recargar la grilla y posicionarse en el registro
            LogicaGlobal.Lg.Agenda.CargarGrillaTurnosTareas(this.grdTurnosTareas, this.dtpFecha.Value);
            this.EnablearBotones(true);
            foreach (DataGridViewRow dr in this.grdTurnosTareas.Rows)
            {
                // Selects the first row whose ID text matches the new record, keeping the current
                // scroll position.
                if (dr.Cells["ID"].Value.ToString() == e.ID.ToString())
                {
                    DataGridViews.SelectRow(this.grdTurnosTareas, dr.Index, this.grdTurnosTareas.FirstDisplayedScrollingRowIndex);
                    break;
                }
            }
        }

        /// <summary>
        /// Only notifies; the grid is not reloaded after an update.
        /// </summary>
        private void runtimeInsert1_RegistryUpdated(object sender, RegistryInfoEventArgs e)
        {
            // mandar info al ABM
            if (regABM != null)
            {
                regABM(sender);
            }
        }

        private void runtimeInsert1_RegistryDeleted(object sender, RegistryInfoEventArgs e)
        {
            this.UpdateUI();
            // mandar info al ABM
            if (regABM != null)
            {
                regABM(sender);
            }
        }

        private void runtimeInsert1_PostAddButtonClick(RuntimeInsert sender)
        {
            // Cambio el IDUsuario por defecto
            ComboBox cb = (ComboBox)sender.GetEntry("Agenda.IDUsuario");
            // A new entry defaults to the logged-in user and to the first service in the list.
            int indice = ComboList.IndexByItemData(LogicaGlobal.Lg.Usuarios.ID, cb);
            cb.SelectedIndex = indice;
            // Limpio la seleccion del servicio
            ((ComboBox)sender.GetEntry("Agenda.IDServicio")).SelectedIndex = 0;
        }

        private void dtp_ValueChanged(object sender, EventArgs e)
        {
            // Outside the Adding and Excecute states a date change does not reload the grid.
            if (runtimeInsert1.State == RuntimeInsertStates.Adding || runtimeInsert1.State == RuntimeInsertStates.Excecute)
            {
                this.EnablearBotones(LogicaGlobal.Lg.Agenda.CargarGrillaTurnosTareas(this.grdTurnosTareas, ((DateTimePicker)sender).Value));
                this.MostrarProximos(((DateTimePicker)sender).Value);
            }
        }

        private void grdTurnosTareas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            this.btnSiNo.PerformClick();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            // Needs a selection and a confirmation; Suministro rows are never deleted, and each
            // one shows a message instead.
            if (this.grdTurnosTareas.SelectedRows.Count > 0 && DisplayMessages.ConfirmarEliminacion())
            {
                foreach (DataGridViewRow dr in this.grdTurnosTareas.SelectedRows)
                {
                    if (dr.Cells["Tipo"].Value.ToString() == "Suministro")
                        DisplayMessages.Informacion(Resources.Agenda_NoEsPosibleModificarSuministros);
                    else
                        LogicaGlobal.Lg.Agenda.DeleteAgenda(dr.Cells["ID"].Value.ToString());
                        
                }
                this.UpdateUI();
                // mandar info al ABM
                if (regABM != null)
                {
                    regABM(sender);
                }
                // Called by hand so the form loads whatever row is selected after the reload; an
                // empty grid gets a blank form through New.
                this.grdTurnosTareas_SelectionChanged(this.grdTurnosTareas, new EventArgs());
                if (this.grdTurnosTareas.Rows.Count == 0)
                    this.runtimeInsert1.New();
            }
        }

        private void btnSiNo_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow dr in this.grdTurnosTareas.SelectedRows)
            {
                bool realizado = false;
                // Enum.Parse throws an ArgumentException if the Tipo text is not a member name.
                TipoTareaAgendaSuministro tt = (TipoTareaAgendaSuministro)Enum.Parse(typeof(TipoTareaAgendaSuministro), dr.Cells["Tipo"].Value.ToString());
                if (tt == TipoTareaAgendaSuministro.Agenda)
                    realizado = bool.Parse(dr.Cells["EstadoRealizadoAgenda"].Value.ToString());
                else if (tt == TipoTareaAgendaSuministro.Suministro)
                {
                    // si la fecha en planificadasTemporalConsumo es null, el estado es false, si no es true
                    if (dr.Cells["EstadoRealizadoSuministro"].Value == System.DBNull.Value)
                        realizado = false;
                    else
                        realizado = true;
                }
                // Passes the opposite of the current state, so an Agenda row reading "True" is set
                // to not done.
                LogicaGlobal.Lg.Agenda.SetTareaRealizada(dr.Cells["ID"].Value.ToString(), (!realizado), this.dtpFecha.Value, tt);
            }
            // The reload keeps the first selected row and the scroll position; the notification
            // below is sent even when nothing was selected.
            if (this.grdTurnosTareas.SelectedRows.Count > 0)
                LogicaGlobal.Lg.Agenda.CargarGrillaTurnosTareas(
                    this.grdTurnosTareas, this.dtpFecha.Value, 
                    this.grdTurnosTareas.SelectedRows[0].Index, 
                    this.grdTurnosTareas.FirstDisplayedScrollingRowIndex);
           
            // notifico que cambiaron los datos
            if (regABM != null)
            {
                regABM(sender);
            }
        }

        private void cmbMascotas_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (brake) return;

            if (this.cmbMascotas.SelectedItem != null)
            {
                // Looks up the pet's owner in the Mascotas table; a null result leaves the client
                // combo as it was.
                object IDCliente = Logica.Lg.rc.Tables["Mascotas"].FindScalar(
                    ((ComboList.ComboBoxItem)this.cmbMascotas.SelectedItem).ItemData, "IDCliente");
                if (IDCliente != null)
                {
                    brake = true;
                    int indice = ComboList.IndexByItemData(IDCliente.ToString(), this.cmbClientes);
                    this.cmbClientes.SelectedIndex = indice;
                    brake = false;
                }
            }
        }

        private void cmbClientes_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (brake) return;

            long idCliente;
            // A client whose ItemData is not a whole number is skipped, so no query runs.
            if (this.cmbClientes.SelectedItem != null &&
                long.TryParse(Convert.ToString(((ComboList.ComboBoxItem)this.cmbClientes.SelectedItem).ItemData), out idCliente))
            {
                // Only a parsed long reaches the SQL text, written with invariant culture:
                // ItemData "12" gives "WHERE Clientes.ID = 12".
                DataTable dtMascotas = Logica.Lg.rc.ExecuteDataTable("SELECT * FROM Mascotas " +
                    "INNER JOIN Clientes ON Clientes.ID = Mascotas.IDCliente " +
                    "WHERE Clientes.ID = " + idCliente.ToString(CultureInfo.InvariantCulture));
                // A client with no pets leaves the pet combo on its previous choice; with several
                // pets the first returned row wins.
                if (dtMascotas.Rows.Count > 0)
                {
                    brake = true;
                    int IndiceCB = ComboList.IndexByItemData(dtMascotas.Rows[0]["Mascotas.ID"].ToString(), this.cmbMascotas);
                    this.cmbMascotas.SelectedIndex = IndiceCB;
                    brake = false;
                }
            }
        }

        private void grdTurnosTareas_SelectionChanged(object sender, EventArgs e)
        {
            // While a record is being added or executed, row selection must not overwrite the form
            // the user is filling.
            if (this.runtimeInsert1.State != RuntimeInsertStates.Adding && 
                this.runtimeInsert1.State != RuntimeInsertStates.Excecute &&
                this.grdTurnosTareas.SelectedRows.Count > 0)
                    this.runtimeInsert1.LoadPk(this.grdTurnosTareas.SelectedRows[0].Cells["ID"].Value);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Generated Visual Designer Code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            this.runtimeInsert1 = new RuntimeInsert();
            this.btnEliminar = new Button();
            this.btnSiNo = new Button();
            this.grdTurnosTareas = new DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdTurnosTareas)).BeginInit();
            this.SuspendLayout();
            // 
            // runtimeInsert1
            // 
            this.runtimeInsert1.AddButton = null;
            this.runtimeInsert1.Anchor = ((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right;
            this.runtimeInsert1.BackColor = Color.Transparent;
            this.runtimeInsert1.DeleteButton = null;
            this.runtimeInsert1.Location = new Point(344, 3);
            this.runtimeInsert1.Name = "runtimeInsert1";
            this.runtimeInsert1.RuntimeGrid = null;
            this.runtimeInsert1.SaveButton = null;
            this.runtimeInsert1.ShowContextualConfig = default(ContextMenuStripUser);
            this.runtimeInsert1.Size = new Size(401, 404);
            this.runtimeInsert1.TabIndex = 11;
            this.runtimeInsert1.Table = SelvoLix.Properties.Resources.planificadasTemporalConsumo_chk;
            this.runtimeInsert1.UpdateButton = null;
            this.runtimeInsert1.UserID = 0;
            // 
            // btnEliminar
            // 
            this.btnEliminar.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Bottom);
            this.btnEliminar.Location = new Point(302, 382);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new Size(36, 23);
            this.btnEliminar.TabIndex = 15;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new EventHandler(this.btnEliminar_Click);
            // 
            // btnSiNo
            // 
            this.btnSiNo.Anchor = (AnchorStyles)(AnchorStyles.Left | AnchorStyles.Bottom);
            this.btnSiNo.Location = new Point(260, 382);
            this.btnSiNo.Name = "btnSiNo";
            this.btnSiNo.Size = new Size(36, 23);
            this.btnSiNo.TabIndex = 14;
            this.btnSiNo.UseVisualStyleBackColor = true;
            this.btnSiNo.Click += new EventHandler(this.btnSiNo_Click);
            // 
            // grdTurnosTareas
            // 
            this.grdTurnosTareas.AllowUserToAddRows = false;
            this.grdTurnosTareas.AllowUserToDeleteRows = false;
            this.grdTurnosTareas.Anchor = (AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left));
            this.grdTurnosTareas.BackgroundColor = Color.White;
            this.grdTurnosTareas.BorderStyle = BorderStyle.Fixed3D;
            this.grdTurnosTareas.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = SystemColors.Window;
            dataGridViewCellStyle1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            dataGridViewCellStyle1.ForeColor = SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.False;
            this.grdTurnosTareas.DefaultCellStyle = dataGridViewCellStyle1;
            this.grdTurnosTareas.Location = new Point(3, 3);
            this.grdTurnosTareas.Name = "grdTurnosTareas";
            this.grdTurnosTareas.ReadOnly = true;
            this.grdTurnosTareas.Size = new Size(335, 375);
            this.grdTurnosTareas.TabIndex = 16;
            this.grdTurnosTareas.CellDoubleClick += new DataGridViewCellEventHandler(this.grdTurnosTareas_CellDoubleClick);
            // 
            // AgendaAdd
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.Transparent;
            this.Controls.Add(this.grdTurnosTareas);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnSiNo);
            this.Controls.Add(this.runtimeInsert1);
            this.Name = "AgendaAdd";
            this.Size = new Size(748, 410);
            ((System.ComponentModel.ISupportInitialize)(this.grdTurnosTareas)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
