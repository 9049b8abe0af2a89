/*
 * A single-row entry strip that records one product dose for the record held by its parent
 * Planificadas control. The product can come from the combo, from a search form or from a product
 * created on the spot. The date can be shifted by a typed number of days, and the dose is marked
 * as given or not. Save checks the fields, stores the dose through the global clinic logic, adds a
 * matching row to the parent's local table and may raise a notification. The click handler then
 * resets the strip and calls the parent's regABM callback, and Enter keys carry the user from
 * product to date, days, options and save.
 */
using System;
using System.Windows.Forms;
using SelvoLix.Properties;

namespace SelvoLix.Clinica
{
	public class PlanificadasActualSiNo : UserControl
    {
        /// <summary>
        /// Nothing in this class assigns it, so Dispose only disposes it if other code sets it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        public Button btnSave;
        public Label Label3;
        public Label label4;
        /// <summary>
        /// Checked in the designer, so a new dose counts as given unless "No" is picked.
        /// </summary>
        private RadioButton optSi;
        private RadioButton optNo;
        public Label label2;
        /// <summary>
        /// Takes only integers because of the KeyPress filter wired in the constructor; the count
        /// is applied by btnAddDays_Click.
        /// </summary>
        private TextBox txtDias;
        public Button btnAddDays;
        public Button btnSearch;
        public Label label1;
        public ComboBox cmbProducto;
        private LinkLabel lblNuevoProducto;
        private DateTimePicker dtpFecha;

        /// <summary>
        /// Only works while this strip sits directly inside a Planificadas control; any other
        /// parent throws on the cast.
        /// </summary>
        private Planificadas GetPlanificadasUC()
        {
            return (Planificadas)Parent;
        }

        private object Save()
        {
            // The text check also catches a product picked from the list and then edited by hand,
            // which would leave SelectedValue pointing at a different product than the one shown.
            // A null return tells btnSave_Click that nothing was stored.
            if (cmbProducto.SelectedValue == null || !Logica.Lg.rc.Tables["Productos"].ExistsDescriptor(cmbProducto.Text))
            {
                Once.Lib.DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.planificadasActualProxima_label1);
                cmbProducto.Focus();
                return null;
            }
            if (Once.Lib.Common.IsDate(dtpFecha.Text) == false)
            {
                Once.Lib.DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.planificadasActualProxima_label2);
                dtpFecha.Focus();
                return null;
            }

            // The combo's values are product ids, so SelectedValue parses straight to the product
            // key passed to the insert below.
            var idProd = int.Parse(cmbProducto.SelectedValue.ToString());

            // Stays null when "No" is checked, so the dose is stored as planned but not given.
            // When given, the given date equals the dose date.
            object fechaDom = null;
            if (optSi.Checked)
            {
                fechaDom = DateTime.Parse(dtpFecha.Text);
            }

            // The database insert must come first: its returned id keys the local grid row and the
            // notification check.
            var idmed = GetPlanificadasUC().GetTablaEntidad().Id;
            // Passes the current user, the parent's entity id, the product, the dose date and
            // either the given date or null; the returned id identifies the new dose.
            var idMascotaSuministro = Once.LogicaGlobal.LogicaGlobal.Lg.Clinica.InsertMascotasSuministro(Once.LogicaGlobal.LogicaGlobal.Lg.Usuarios.ID, idmed, idProd, DateTime.Parse(dtpFecha.Text), fechaDom);
            // The category column comes from joining the product to ProductosCategorias, so the
            // local row shows the same category as the database.
            GetPlanificadasUC().InsertTablaLocal(idMascotaSuministro, cmbProducto.Text, Logica.Lg.rc.Tables["Productos"].FindJoin(idProd)["ProductosCategorias.Nombre"].ToString(), DateTime.Parse(dtpFecha.Text), fechaDom);

            if (Once.LogicaGlobal.LogicaGlobal.Lg.Finanzas.EsDosisQueEstabaPlanificadaYFueSuministrada(idMascotaSuministro.ToString()))
            {
                Once.LogicaGlobal.LogicaGlobal.Lg.InsertNotificacionSuministroSuministrado("Mascotas", idmed.ToString(), cmbProducto.Text);
            }

            return idMascotaSuministro;
        }

        public PlanificadasActualSiNo()
		{

			//This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Resource strings with this prefix replace the designer texts.
			Once.Lib.Common.SetTextResources(this, Resources.ResourceManager, "planificadasActualSiNo_");

            btnAddDays.Image = Resources.CalculatorHS;

            txtDias.KeyPress += Once.Lib.Key.JustInteger_KeyPress;
            txtDias.KeyDown += txtDias_KeyDown;

            btnAddDays.Click += btnAddDays_Click;
            btnAddDays.KeyDown += Once.Lib.Key.tabToEnter;
            dtpFecha.KeyDown += Once.Lib.Key.tabToEnter;
            optNo.KeyDown += opt_KeyDown;
            optSi.KeyDown += opt_KeyDown;
		}

		/// <summary>
		/// Declared without override, so it hides Control.Focus; only calls made through this type
		/// send focus to the product box.
		/// </summary>
		public void Focus()
		{
			cmbProducto.Focus();
		}

		private void lblNuevoProducto_Click(object sender, EventArgs e)
		{
			// With no valid subscription the insert form never opens.
			if (Once.LogicaGlobal.LogicaGlobal.Lg.Inicio.CheckSuscripcion() == false)
			{
				return;
			}

			var frmInsert = Logica.Lg.rc.GetInsertForm("Productos", Once.Data.TableInsertMode.InsertForm);
			// The text typed in the combo, which matched no product, becomes the new product's
			// name.
			frmInsert.RuntimeInsert.GetEntry("Productos.Nombre").Text = cmbProducto.Text;
			// Prefills the category from the parent's filter unless it shows all categories.
			if (GetPlanificadasUC().cmbCategorias.Text != "Todos")
			{
				var cmbTemp = (ComboBox)frmInsert.RuntimeInsert.GetEntry("Productos.IDCategoria");
				cmbTemp.SelectedIndex = cmbTemp.FindString(GetPlanificadasUC().cmbCategorias.Text);
			}
			// NoAction lets RegistryInserted hand the new row back to this strip.
			frmInsert.RuntimeInsert.Config.AfterSaveAction = Once.Data.RuntimeInsertConfig.AfterSaveActions.NoAction;

			frmInsert.RegistryInserted += f_RegistryABM;

			Once.Lib.Common.CenterForm(FindForm(), frmInsert);
			// Shown modeless, so this method returns at once and f_RegistryABM runs later, when
			// the form saves.
			frmInsert.Show();
		}

		/// <summary>
		/// Adds the new product as an (id, descriptor) row to the combo's bound DataTable, so it
		/// can be picked without reloading the list. It is then looked up by its exact text, and a
		/// message appears if it cannot be found.
		/// </summary>
		private void f_RegistryABM(object sender, Once.Data.RuntimeControls.RegistryInfoEventArgs e)
		{
			((System.Data.DataTable)cmbProducto.DataSource).Rows.Add(e.ID, e.Descriptor);
			var indexObj = cmbProducto.FindStringExact(e.Descriptor);
			if (indexObj == -1)
			{
				Once.Lib.DisplayMessages.Informacion(Resources.planificadas_BusquedaProducto);
				return;
			}
			cmbProducto.SelectedIndex = indexObj;
			dtpFecha.Focus();
		}

		private void cmbProducto_KeyUp(object sender, KeyEventArgs e)
		{
			// The new-product link appears only when the typed text matches no item, is not empty
			// and the user may create products (Productos module permission).
			if (cmbProducto.SelectedIndex == -1 && cmbProducto.Text != "" && Once.LogicaGlobal.LogicaGlobal.Lg.Usuarios.GetPermisosUsuarios((int)CodigoModulos.productos).nuevo)
			{
				lblNuevoProducto.Visible = true;
			}
			else
			{
				lblNuevoProducto.Visible = false;
			}
		}

		private void cmbProducto_SelectedIndexChanged(object sender, EventArgs e)
		{
			lblNuevoProducto.Visible = false;
		}

		private void btnSearch_Click(object sender, EventArgs e)
		{
			// Opens a 680 by 420 product search, modeless; a chosen row comes back through
			// RuntimeSearch_IDSelected.
			var frmSearch = Logica.Lg.rc.GetSearchForm("Productos", 680, 420);
			Once.Lib.Common.CenterForm(FindForm(), frmSearch);
			frmSearch.RuntimeSearch.IDSelected += RuntimeSearch_IDSelected;
			frmSearch.Show();

			// Finds the parent's category combo by control name, so the parent must contain a
			// control called cmbCategorias.
			var cmbCat = (ComboBox)Parent.Controls["cmbCategorias"];
			if (cmbCat.Text != Resources.g_Todos)
			{
				// With a category filter active, the first search field holds the category name
				// and the second, which gets focus, searches product names.
				frmSearch.RuntimeSearch.FindFieldInCombo1("ProductosCategorias.Nombre");
				frmSearch.RuntimeSearch.SearchControl1.Text = cmbCat.Text;
				frmSearch.RuntimeSearch.FindFieldInCombo2("Productos.Nombre");
				frmSearch.RuntimeSearch.SearchControl2.Focus();
			}
			else
			{
				frmSearch.RuntimeSearch.SearchControl1.Focus();
			}
		}

		/// <summary>
		/// Matches the chosen row by its descriptor text, not its id. A product missing from the
		/// combo's list shows a message and leaves the selection unchanged.
		/// </summary>
		private void RuntimeSearch_IDSelected(object sender, Once.Data.RuntimeControls.IDSelectedEventArgs e)
		{
			var indexObj = cmbProducto.FindStringExact(e.Descriptor);
			if (indexObj == -1)
			{
				Once.Lib.DisplayMessages.Informacion(Resources.planificadas_BusquedaProducto);
				return;
			}
			cmbProducto.SelectedIndex = indexObj;
			dtpFecha.Focus();
		}

		private void btnSave_Click(object sender, EventArgs e)
		{
			// A null result means a check failed and nothing was stored, so the strip keeps its
			// values for correction.
			if (Save() != null)
			{
				// Sends focus back to the product box for the next entry and clears the grid
				// selection in the parent.
				cmbProducto.Select();
				GetPlanificadasUC().grd.ClearSelection();

				// Lets the host react after a dose has been stored.
				if (GetPlanificadasUC().regABM != null)
				{
					GetPlanificadasUC().regABM(this);
				}
			}
		}

        private void opt_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter on either option saves, so a whole entry can be made from the keyboard.
            if (e.KeyCode == Keys.Return)
            {
                btnSave.PerformClick();
            }
        }

        private void btnAddDays_Click(object sender, EventArgs e)
        {
            // Shifts the picker by the typed count, so 30 moves the date 30 days later.
            // Non-numeric text or an invalid date leaves it unchanged.
            if (Once.Lib.Common.IsNumeric(txtDias.Text) && Once.Lib.Common.IsDate(dtpFecha.Text))
            {
                var dias = int.Parse(txtDias.Text);
                var fechaDeDosis = DateTime.Parse(dtpFecha.Text);
                fechaDeDosis = fechaDeDosis.AddDays(dias);
                dtpFecha.Value = fechaDeDosis;
            }
        }

        private void txtDias_KeyDown(object sender, KeyEventArgs e)
        {
            // The day count is applied only when it is numeric, so an empty box just moves on.
            if (e.KeyCode == Keys.Return)
            {
                if (Once.Lib.Common.IsNumeric(txtDias.Text))
                {
                    btnAddDays.PerformClick();
                }
                // Focus moves on to "Sí" even when the day count was not applied.
                optSi.Focus();
            }
        }

        private void cmbProducto_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the product box skips the search button and goes straight to the date.
            if (e.KeyCode == Keys.Return)
            {
                dtpFecha.Focus();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout in tab order product, new-product link, search, date, days, add-days,
        /// Sí, No, save. The new-product link starts hidden until cmbProducto_KeyUp shows it.
        /// </summary>
        private void InitializeComponent()
        {
            btnSave = new Button();
            Label3 = new Label();
            label4 = new Label();
            optSi = new RadioButton();
            optNo = new RadioButton();
            label2 = new Label();
            txtDias = new TextBox();
            btnAddDays = new Button();
            btnSearch = new Button();
            label1 = new Label();
            cmbProducto = new ComboBox();
            lblNuevoProducto = new LinkLabel();
            dtpFecha = new DateTimePicker();
            SuspendLayout();
            //
            // btnSave
            //
            btnSave.Image = Resources.EnterHS;
            btnSave.Location = new System.Drawing.Point(694, 23);
            btnSave.Name = "btnSave";
            btnSave.Size = new System.Drawing.Size(36, 23);
            btnSave.TabIndex = 8;
            btnSave.UseVisualStyleBackColor = true;
            btnSave.Click += btnSave_Click;
            //
            // Label3
            //
            Label3.AutoSize = true;
            Label3.Location = new System.Drawing.Point(392, 8);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(34, 13);
            Label3.TabIndex = 13;
            Label3.Text = "fecha";
            //
            // label4
            //
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(603, 8);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(77, 13);
            label4.TabIndex = 15;
            label4.Text = "¿suministrado?";
            //
            // optSi
            //
            optSi.AutoSize = true;
            optSi.Checked = true;
            optSi.Location = new System.Drawing.Point(606, 24);
            optSi.Name = "optSi";
            optSi.Size = new System.Drawing.Size(36, 17);
            optSi.TabIndex = 6;
            optSi.TabStop = true;
            optSi.Text = "Sí";
            optSi.UseVisualStyleBackColor = true;
            //
            // optNo
            //
            optNo.AutoSize = true;
            optNo.Location = new System.Drawing.Point(646, 24);
            optNo.Name = "optNo";
            optNo.Size = new System.Drawing.Size(39, 17);
            optNo.TabIndex = 7;
            optNo.Text = "No";
            optNo.UseVisualStyleBackColor = true;
            //
            // label2
            //
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(482, 8);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(96, 13);
            label2.TabIndex = 18;
            label2.Text = "sumar dias a fecha";
            //
            // txtDias
            //
            txtDias.Location = new System.Drawing.Point(485, 24);
            txtDias.Name = "txtDias";
            txtDias.Size = new System.Drawing.Size(72, 20);
            txtDias.TabIndex = 4;
            //
            // btnAddDays
            //
            btnAddDays.Location = new System.Drawing.Point(557, 23);
            btnAddDays.Name = "btnAddDays";
            btnAddDays.Size = new System.Drawing.Size(36, 23);
            btnAddDays.TabIndex = 5;
            btnAddDays.UseVisualStyleBackColor = true;
            //
            // btnSearch
            //
            btnSearch.Image = Resources.Search;
            btnSearch.Location = new System.Drawing.Point(350, 23);
            btnSearch.Margin = new Padding(0, 3, 3, 3);
            btnSearch.Name = "btnSearch";
            btnSearch.Size = new System.Drawing.Size(36, 23);
            btnSearch.TabIndex = 2;
            btnSearch.UseVisualStyleBackColor = true;
            btnSearch.Click += btnSearch_Click;
            //
            // label1
            //
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(-3, 8);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(87, 13);
            label1.TabIndex = 25;
            label1.Text = "Suministro actual";
            //
            // cmbProducto
            //
            cmbProducto.FormattingEnabled = true;
            cmbProducto.Location = new System.Drawing.Point(0, 24);
            cmbProducto.Margin = new Padding(3, 3, 1, 3);
            cmbProducto.Name = "cmbProducto";
            cmbProducto.Size = new System.Drawing.Size(349, 21);
            cmbProducto.TabIndex = 0;
            cmbProducto.SelectedIndexChanged += cmbProducto_SelectedIndexChanged;
            cmbProducto.KeyDown += cmbProducto_KeyDown;
            cmbProducto.KeyUp += cmbProducto_KeyUp;
            //
            // lblNuevoProducto
            //
            lblNuevoProducto.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            lblNuevoProducto.Location = new System.Drawing.Point(165, 43);
            lblNuevoProducto.Name = "lblNuevoProducto";
            lblNuevoProducto.Size = new System.Drawing.Size(184, 14);
            lblNuevoProducto.TabIndex = 1;
            lblNuevoProducto.TabStop = true;
            lblNuevoProducto.Text = "producto nuevo, clic para ingresar";
            lblNuevoProducto.TextAlign = System.Drawing.ContentAlignment.TopRight;
            lblNuevoProducto.Visible = false;
            lblNuevoProducto.Click += lblNuevoProducto_Click;
            //
            // dtpFecha
            //
            dtpFecha.Format = DateTimePickerFormat.Short;
            dtpFecha.Location = new System.Drawing.Point(392, 24);
            dtpFecha.Name = "dtpFecha";
            dtpFecha.Size = new System.Drawing.Size(87, 20);
            dtpFecha.TabIndex = 3;
            //
            // PlanificadasActualSiNo
            //
            AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = System.Drawing.Color.Transparent;
            Controls.Add(dtpFecha);
            Controls.Add(btnSearch);
            Controls.Add(label1);
            Controls.Add(cmbProducto);
            Controls.Add(lblNuevoProducto);
            Controls.Add(btnAddDays);
            Controls.Add(txtDias);
            Controls.Add(label2);
            Controls.Add(optNo);
            Controls.Add(optSi);
            Controls.Add(label4);
            Controls.Add(btnSave);
            Controls.Add(Label3);
            DoubleBuffered = true;
            Name = "PlanificadasActualSiNo";
            Size = new System.Drawing.Size(733, 65);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
