/*
 * Manages the planned supplies of one pet: a grid bound to a local DataTable, a category combo and
 * an entry-mode combo that swaps in one of four sub-panels whose product lists come from the
 * shared "Productos" table. UpdateUI runs on Load: it fills categories, restores the saved
 * category, builds the sub-panel and then loads the grid and table by reference. Marking or
 * deleting rows first calls the backend, then mirrors the result into the local table, so the grid
 * changes without a reload. The brakeEvent flag silences both combo handlers while code changes
 * their selection, and both handlers persist the user's choice to configuration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using Once.Lib;
using static Once.Lib.ComboList;
using SelvoLix.Properties;
using Once.LogicaGlobal;
using Logica = Once.LogicaGlobal.LogicaGlobal;
using Once.Config;
using Once.Data;
using System.Data;

namespace SelvoLix.Clinica
{
	public class Planificadas : Once.LogicaGlobal.Template.AddPanel
	{
		/// <summary>
		/// Sub-panel currently hosted; it stays null until the first SetModoIngreso, and each call
		/// removes it before adding its replacement.
		/// </summary>
		UserControl pnlActual = null;
		/// <summary>
		/// Decides which sub-panel type the category handler casts pnlActual to, so it must always
		/// be set together with pnlActual.
		/// </summary>
		PlanificadasModoIngreso modoActual;
		/// <summary>
		/// While true, both combo handlers return at once, so selections made by code neither save
		/// configuration nor rebuild panels.
		/// </summary>
		bool brakeEvent;
		/// <summary>
		/// Filled by reference in UpdateUI; the local methods below find rows by "ID" and assume
		/// the row exists, except DeleteTablaLocal.
		/// </summary>
		DataTable tablaDatos;

		#region Properties
		internal DataTable TablaDatos
		{
			get { return tablaDatos; }
			set { tablaDatos = value; }
		}
		#endregion

		#region Events

		private void PlanificadasAdd_Load(object sender, EventArgs e)
		{
			UpdateUI();
		}

		#endregion

		#region Metodos Locales

		#region CargarProductos
		private void CargarProductos(string idCategoria, ListControl cmb)
		{
			string filtroCategoria = "";
			if (idCategoria == "-1")
			{
				filtroCategoria = "";
			}
			else
			{
				filtroCategoria = "IDCategoria = " + idCategoria;
			}
			cmb.DisplayMember = "Nombre";
			cmb.ValueMember = "ID";

			DataTable dt = Logica.Lg.rc.Tables["Productos"].Select(filtroCategoria, "Nombre");
			// Clearing the source first drops the old binding before the new table is bound; the
			// display and value members are then set again for the new source.
			cmb.DataSource = null;
			cmb.DataSource = dt;
			cmb.DisplayMember = "Nombre";
			cmb.ValueMember = "ID";
			// Only a ComboBox gets autocomplete; other list controls, such as the two lists of the
			// ActualProxima panel, are bound without it.
			if (cmb is ComboBox)
			{
				((ComboBox)cmb).AutoCompleteSource = AutoCompleteSource.ListItems;
				((ComboBox)cmb).AutoCompleteMode = AutoCompleteMode.SuggestAppend;
			}
		}
		#endregion

		#region SetModoIngreso
		/// <summary>
		/// Reads cmbCategorias.SelectedItem as a ComboBoxItem, so a category must already be
		/// selected, which UpdateUI ensures before calling it. Layout is suspended and events are
		/// braked while the panel is swapped.
		/// </summary>
		private void SetModoIngreso(PlanificadasModoIngreso modosDeIngreso)
		{
			this.SuspendLayout();
			brakeEvent = true;
			modoActual = modosDeIngreso;
			if (pnlActual != null)
				this.Controls.Remove(pnlActual);

			switch (modosDeIngreso)
			{
				case PlanificadasModoIngreso.ActualProxima:
					PlanificadasActualProxima pnlActualProxima = new PlanificadasActualProxima();
					CargarProductos(((ComboBoxItem)cmbCategorias.SelectedItem).ItemData.ToString(), pnlActualProxima.lstActual);
					CargarProductos(((ComboBoxItem)cmbCategorias.SelectedItem).ItemData.ToString(), pnlActualProxima.lstProx);
					// Every sub-panel sits at (8, 32), just under the two combos placed at y = 8.
					pnlActualProxima.Location = new System.Drawing.Point(8, 32);
					pnlActual = pnlActualProxima;
					this.Controls.Add(pnlActualProxima);
					pnlActualProxima.Focus();
					break;

				case PlanificadasModoIngreso.ActualSiNo:
					PlanificadasActualSiNo pnlActualSiNo = new PlanificadasActualSiNo();
					CargarProductos(((ComboBoxItem)cmbCategorias.SelectedItem).ItemData.ToString(), pnlActualSiNo.cmbProducto);
					pnlActualSiNo.Location = new System.Drawing.Point(8, 32);
					pnlActual = pnlActualSiNo;
					this.Controls.Add(pnlActualSiNo);
					pnlActualSiNo.Focus();
					break;

				case PlanificadasModoIngreso.Plan:
					PlanificadasPlan pnlPlan = new PlanificadasPlan();
					CargarProductos(((ComboBoxItem)cmbCategorias.SelectedItem).ItemData.ToString(), pnlPlan.cmbProducto);
					pnlPlan.Location = new System.Drawing.Point(8, 32);
					pnlActual = pnlPlan;
					this.Controls.Add(pnlPlan);
					pnlPlan.Focus();
					break;

				case PlanificadasModoIngreso.TemporalConsumo:
					PlanificadasTemporalConsumo pnlTemporalConsumo = new PlanificadasTemporalConsumo();
					CargarProductos(((ComboBoxItem)cmbCategorias.SelectedItem).ItemData.ToString(), pnlTemporalConsumo.cmbProducto);
					pnlTemporalConsumo.Location = new System.Drawing.Point(8, 32);
					pnlActual = pnlTemporalConsumo;
					this.Controls.Add(pnlTemporalConsumo);
					pnlTemporalConsumo.Focus();
					break;
			}
			brakeEvent = false;
			this.ResumeLayout();
		}
		#endregion

		#region UpdateSetRealizadaByClic

		/// <summary>
		/// Toggles one supply. The backend call returns a value; the local row's FechaSuministro is
		/// set to now if it was empty, or cleared if it was set. If the returned text holds a
		/// colon, the part after the first one is the key of a new "Suministro" row, which is added
		/// locally with the same product and category names. For example, "x:42" gives the key
		/// "42".
		/// </summary>
		private void UpdateSetRealizadaByClic(object pkValue)
		{
			object modo = Logica.Lg.Clinica.UpdateMascotasSuministroSetRealizado(pkValue);
			// Read before UpdateTablaLocal changes the same row, so the test below sees the state
			// before the toggle.
			DataRow rowPorTablaLocalRealizada = TablaDatos.Select("ID = " + pkValue.ToString())[0];
			if (rowPorTablaLocalRealizada["FechaSuministro"] == DBNull.Value)
			{
				UpdateTablaLocal(pkValue, true, DateTime.Now);
			}
			else
			{
				UpdateTablaLocal(pkValue, false, null);
			}
			
			if (modo.ToString().IndexOf(':') != -1)
			{
				string valor = modo.ToString().Substring(modo.ToString().IndexOf(':') + 1);
                DataRow rowPorIDSuministro = Logica.Lg.rc.Tables["Suministro"].Find(valor);
                InsertTablaLocal(valor, rowPorTablaLocalRealizada["Productos.Nombre"].ToString(), rowPorTablaLocalRealizada["ProductosCategorias.Nombre"].ToString(), DateTime.Parse(rowPorIDSuministro["FechaTentativa"].ToString()), null);
			}
			// The notification is keyed by the pet's id and names the row's product.
			if (Logica.Lg.Finanzas.EsDosisQueEstabaPlanificadaYFueSuministrada(modo.ToString()))
			{
				Logica.Lg.InsertNotificacionSuministroSuministrado("Mascotas", ((IDNombre)GetMascota()).Id.ToString(), rowPorTablaLocalRealizada["Productos.Nombre"].ToString());
			}

            // Raised once per toggled row, because the mark button calls this method in a loop.
            if (regABM != null)
            {
                regABM(this);
            }
		}
		#endregion

		#region DeleteFUntion
		/// <summary>
		/// Deletes in the backend first, then drops the local row, so the grid stays in step with
		/// stored data.
		/// </summary>
		private void Delete(object pkValue)
		{
            Logica.Lg.Clinica.DeleteSuministro(pkValue);
            DeleteTablaLocal(pkValue);
		}
		#endregion

		#region InsertTablaLocal
		/// <summary>
		/// Treats null, DBNull and empty text as "not supplied" (DBNull); any other value is parsed
		/// from its text. Values are added by position, so the table's column order must match: id,
		/// product, category, tentative date, supply date.
		/// </summary>
		internal void InsertTablaLocal(object idSuministro, string producto, string categoria, DateTime fechaTentativa, object fechaSuministro)
		{
			if (fechaSuministro == null || fechaSuministro == DBNull.Value || fechaSuministro.ToString() == "")
			{
				fechaSuministro = DBNull.Value;
			}
			else
			{
				fechaSuministro = DateTime.Parse(fechaSuministro.ToString());
			}
			TablaDatos.Rows.Add(new object[] {
								idSuministro,
								producto,
								categoria,
								fechaTentativa,
								fechaSuministro,
			});
		}
		#endregion

		#region UpdateTablaLocal
		/// <summary>
		/// When suminstrada is true, fechaSuministro must be parseable text; indexing [0] throws if
		/// no row has this ID.
		/// </summary>
		internal void UpdateTablaLocal(object idSuministro, bool suminstrada, object fechaSuministro)
		{
			if (suminstrada)
			{
				TablaDatos.Select("ID = " + idSuministro.ToString())[0]["FechaSuministro"] = DateTime.Parse(fechaSuministro.ToString());
			}
			else
			{
				TablaDatos.Select("ID = " + idSuministro.ToString())[0]["FechaSuministro"] = DBNull.Value;
			}
		}
		#endregion

		#region DeleteTablaLocal
		/// <summary>
		/// Removes every matching row and does nothing when none match, unlike the other local
		/// methods, which index the first match.
		/// </summary>
		internal void DeleteTablaLocal(object idsuministro)
		{
			foreach (DataRow rowtest in TablaDatos.Select("ID = " + idsuministro.ToString()))
			{
				TablaDatos.Rows.Remove(rowtest);
			}
		}
		#endregion

		#region UpdateTablaLocal_ReemplazoDeDosis
        /// <summary>
        /// Same date handling as UpdateTablaLocal, and it also replaces the product and category
        /// names shown for the dose.
        /// </summary>
        internal void UpdateTablaLocal_ReemplazoDeDosis(object idSuministro, bool suminstrada, object fechaSuministro, string nuevoProducto, string nuevaCategoria)
		{
			DataRow rw = TablaDatos.Select("ID = " + idSuministro.ToString())[0];
			if (suminstrada)
				rw["FechaSuministro"] = DateTime.Parse(fechaSuministro.ToString());
			else
				rw["FechaSuministro"] = DBNull.Value;

			rw["Productos.Nombre"] = nuevoProducto;
			rw["ProductosCategorias.Nombre"] = nuevaCategoria;
		}
		#endregion

		#endregion

        /// <summary>
        /// The cmbModo handler is attached last, so selecting the saved mode here neither writes
        /// the configuration back nor calls SetModoIngreso before any category exists.
        /// </summary>
        public Planificadas()
        {
            InitializeComponent();
            this.grd.CellMouseDoubleClick += new DataGridViewCellMouseEventHandler(grd_CellMouseDoubleClick);
            this.cmbCategorias.SelectedIndexChanged += new EventHandler(cmbCategorias_SelectedIndexChanged);

            // Esto de aquí debe ser después de la instanciación por cuestioness de InitializeComponent()
            // Cargar modos
            cmbModo.Items.Clear();
            cmbModo.BeginUpdate();
            cmbModo.Items.Add(new ComboBoxItem(PlanificadasModoIngreso.ActualProxima, Properties.Resources.planificadas_ModoActualProxima));
            cmbModo.Items.Add(new ComboBoxItem(PlanificadasModoIngreso.ActualSiNo, Properties.Resources.planificadas_ModoActualSiNo));
            cmbModo.Items.Add(new ComboBoxItem(PlanificadasModoIngreso.Plan, Properties.Resources.planificadas_ModoPlan));
            cmbModo.Items.Add(new ComboBoxItem(PlanificadasModoIngreso.TemporalConsumo, Properties.Resources.planificadas_ModoTemporalConsumo));
            // Sorting orders items by their text, so positions no longer follow the enum; the
            // saved mode is therefore found by item data, not by index.
            cmbModo.Sorted = true;
            cmbModo.EndUpdate();

            modoActual = Config.Cfg.General.ModoDeIngresoPlanificadas;
            cmbModo.SelectedIndex = ComboList.IndexByItemData(modoActual, cmbModo);

            Common.DoubleBufferedDataGridView(grd, true);

            this.cmbModo.SelectedIndexChanged += new EventHandler(cmbModo_SelectedIndexChanged);
        }

        #region Overrides 
        /// <summary>
        /// Runs on Load. Categories are filled with brakeEvent set, because the category handler
        /// would otherwise cast pnlActual, which is still null on the first load.
        /// </summary>
        public override void UpdateUI()
        {
            Common.SetTextResources(this, Properties.Resources.ResourceManager, "planificadas_");
            Key.SetTabOrderI(this);
            brakeEvent = true;

            Logica.Lg.rc.Tables["ProductosCategorias"].FillCombo(cmbCategorias, ComboFillMode.KeyValue, "Nombre", "ID", AutoCompleteMode.SuggestAppend, true);
            cmbCategorias.Items.Add(new ComboBoxItem(-1, SelvoLix.Properties.Resources.g_Todos));
            int tmp = cmbCategorias.FindString(Config.Cfg.General.PlanificadasCategoriaSeleccionada);
            // The saved category is matched by text; if it is not found, the first item is used.
            if (tmp == -1) tmp = 0;
            cmbCategorias.SelectedIndex = tmp;

            brakeEvent = false;

            // Must follow the category selection above, since SetModoIngreso reads
            // cmbCategorias.SelectedItem.
            SetModoIngreso(modoActual);
            Logica.Lg.Clinica.CargarGrillaVacunacion(ref grd, ref tablaDatos, ((IDNombre)GetMascota()).Id);
        }
        #endregion

        #region InterfaceEvents

        /// <summary>
        /// Saves the category by its text, which UpdateUI matches on the next load. It then reloads
        /// only the current sub-panel's product lists; the cast fails if pnlActual does not match
        /// modoActual.
        /// </summary>
        private void cmbCategorias_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (brakeEvent)
                return;

            Config.Cfg.General.PlanificadasCategoriaSeleccionada = cmbCategorias.Text;
            switch (modoActual)
            {
                case PlanificadasModoIngreso.ActualProxima:
                    PlanificadasActualProxima control1 = (PlanificadasActualProxima)pnlActual;
                    CargarProductos(((ComboBoxItem)cmbCategorias.SelectedItem).ItemData.ToString(), control1.lstActual);
                    CargarProductos(((ComboBoxItem)cmbCategorias.SelectedItem).ItemData.ToString(), control1.lstProx);
                    break;
                case PlanificadasModoIngreso.ActualSiNo:
                    PlanificadasActualSiNo control3 = (PlanificadasActualSiNo)pnlActual;
                    CargarProductos(((ComboBoxItem)cmbCategorias.SelectedItem).ItemData.ToString(), control3.cmbProducto);
                    break;
                case PlanificadasModoIngreso.Plan:
                    PlanificadasPlan control4 = (PlanificadasPlan)pnlActual;
                    CargarProductos(((ComboBoxItem)cmbCategorias.SelectedItem).ItemData.ToString(), control4.cmbProducto);
                    break;
                case PlanificadasModoIngreso.TemporalConsumo:
                    PlanificadasTemporalConsumo control5 = (PlanificadasTemporalConsumo)pnlActual;
                    CargarProductos(((ComboBoxItem)cmbCategorias.SelectedItem).ItemData.ToString(), control5.cmbProducto);
                    break;
            }
        }

        /// <summary>
        /// Stores the chosen mode, rebuilds the sub-panel and saves configuration at once, so the
        /// next constructor call restores it.
        /// </summary>
        private void cmbModo_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (brakeEvent)
                return;
            Config.Cfg.General.ModoDeIngresoPlanificadas = (PlanificadasModoIngreso)((ComboBoxItem)cmbModo.SelectedItem).ItemData;
            SetModoIngreso(Config.Cfg.General.ModoDeIngresoPlanificadas);
            Config.Cfg.Save();
        }
        #endregion

        #region ButtonEvents

        private void btnMarcarSi_No_Click(object sender, EventArgs e)
        {
            if (grd.SelectedRows.Count == 0)
            {
                DisplayMessages.Informacion(Properties.Resources.g_SeleccionarRegistro);
            }
            else
            {
                // Nothing is marked unless the subscription check passes; each selected row is
                // then toggled separately.
                if (Logica.Lg.Inicio.CheckSuscripcion())
                {
                    foreach (DataGridViewRow fila in grd.SelectedRows)
                    {
                        UpdateSetRealizadaByClic(fila.Cells["ID"].Value);
                    }
                }
            }
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            if (grd.SelectedRows.Count == 0)
            {
                DisplayMessages.Informacion(Properties.Resources.g_SeleccionarRegistro);
            }
            else
            {
                // regABM is raised once after all selected rows are deleted, not once per row.
                if (DisplayMessages.ConfirmarEliminacion())
                {
                    foreach (DataGridViewRow fila in grd.SelectedRows)
                    {
                        Delete(fila.Cells["ID"].Value);
                    }
                    if (regABM != null)
                    {
                        regABM(this);
                    }
                }
            }
        }

        /// <summary>
        /// Acts on the selected rows, not on the cell under the mouse, by reusing the mark button's
        /// handler.
        /// </summary>
        private void grd_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            this.btnMarcarSi_No_Click(this.btnMarcarSi_No, new EventArgs());
        }
        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes only the designer container; child controls are disposed by the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two labels are hidden and share positions with the combos, and the print button is
        /// hidden. The grid is read-only, with no user-added or user-deleted rows, so changes go
        /// only through the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbCategorias = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cmbModo = new System.Windows.Forms.ComboBox();
            this.grd = new System.Windows.Forms.DataGridView();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            this.btnMarcarSi_No = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            this.SuspendLayout();
            // 
            // cmbCategorias
            // 
            this.cmbCategorias.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCategorias.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbCategorias.FormattingEnabled = true;
            this.cmbCategorias.Location = new System.Drawing.Point(8, 8);
            this.cmbCategorias.Name = "cmbCategorias";
            this.cmbCategorias.Size = new System.Drawing.Size(415, 21);
            this.cmbCategorias.TabIndex = 0;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 1;
            this.label1.Text = "Categoría:";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(431, 8);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(37, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Modo:";
            this.label2.Visible = false;
            // 
            // cmbModo
            // 
            this.cmbModo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbModo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbModo.FormattingEnabled = true;
            this.cmbModo.Location = new System.Drawing.Point(432, 8);
            this.cmbModo.Name = "cmbModo";
            this.cmbModo.Size = new System.Drawing.Size(309, 21);
            this.cmbModo.TabIndex = 4;
            // 
            // grd
            // 
            this.grd.AllowUserToAddRows = false;
            this.grd.AllowUserToDeleteRows = false;
            this.grd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grd.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.grd.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.grd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grd.Location = new System.Drawing.Point(8, 98);
            this.grd.Name = "grd";
            this.grd.ReadOnly = true;
            this.grd.Size = new System.Drawing.Size(733, 283);
            this.grd.TabIndex = 6;
            // 
            // btnEliminar
            // 
            this.btnEliminar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEliminar.Image = global::SelvoLix.Properties.Resources.Delete;
            this.btnEliminar.Location = new System.Drawing.Point(705, 384);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(36, 23);
            this.btnEliminar.TabIndex = 8;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimir.Image = global::SelvoLix.Properties.Resources.PrintHS;
            this.btnImprimir.Location = new System.Drawing.Point(625, 384);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(36, 23);
            this.btnImprimir.TabIndex = 9;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Visible = false;
            // 
            // btnMarcarSi_No
            // 
            this.btnMarcarSi_No.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnMarcarSi_No.Image = global::SelvoLix.Properties.Resources.checkVerdePNG;
            this.btnMarcarSi_No.Location = new System.Drawing.Point(665, 384);
            this.btnMarcarSi_No.Name = "btnMarcarSi_No";
            this.btnMarcarSi_No.Size = new System.Drawing.Size(36, 23);
            this.btnMarcarSi_No.TabIndex = 10;
            this.btnMarcarSi_No.UseVisualStyleBackColor = true;
            this.btnMarcarSi_No.Click += new System.EventHandler(this.btnMarcarSi_No_Click);
            // 
            // Planificadas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnMarcarSi_No);
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.grd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cmbModo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbCategorias);
            this.Name = "Planificadas";
            this.Load += new System.EventHandler(this.PlanificadasAdd_Load);
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cmbModo;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnImprimir;
        private System.Windows.Forms.Button btnMarcarSi_No;
        /// <summary>
        /// Internal, unlike the other controls, so code elsewhere in the assembly can reach the
        /// category combo and the grid.
        /// </summary>
        internal System.Windows.Forms.ComboBox cmbCategorias;
        internal System.Windows.Forms.DataGridView grd;
    }
}
