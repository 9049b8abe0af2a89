/*
 * Records the products given to the pet shown by the parent Planificadas control and schedules the
 * next ones. The user checks products in lstActual for the date in dtpFecha, and may also check
 * products in lstProx with a day count or a date in txtProx. btnSave runs Save, which validates
 * the input, writes each supply through LogicaGlobal.Lg.Clinica and mirrors it into the parent's
 * local table. Each search button opens a Productos search form, and the product chosen there is
 * checked in that button's list. The control must sit directly in a Planificadas that also holds a
 * ComboBox named cmbCategorias, because Parent is cast for both.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Linq;

using Once.Data;
using Once.Lib;
using Once.LogicaGlobal.Template;
using Once.LogicaGlobal;
using Once.Data.RuntimeControls;
using SelvoLix.Properties;
using LogicaGlobal = Once.LogicaGlobal.LogicaGlobal;

namespace SelvoLix.Clinica
{
	public class PlanificadasActualProxima : UserControl
	{
		private System.ComponentModel.IContainer components;

		public Label label1;
		public CheckedListBox lstProx;
		public TextBox txtProx;
		public Label label2;
		public Label label3;
		public Label label4;
		public Button btnSave;
		public Button btnSearch;
		public Button btnSearch2;
		public CheckedListBox lstActual;
		private DateTimePicker dtpFecha;

		/// <summary>
		/// Casts Parent directly, so this throws if the control is placed in any other container.
		/// </summary>
		private Planificadas GetPlanificadasUC()
		{
			return (Planificadas) Parent;
		}

		private object Save() // retorna IDMascotasSuministro creado, null si no se creó nada.
		{
			// If no current product is checked, nothing is written and null is returned. txtProx
			// is only checked when at least one next product is checked.
			if (lstActual.CheckedItems.Count < 1)
			{
				DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.planificadasActualProxima_label1);
				lstActual.Focus();
				return null;
			}
			else if (lstProx.CheckedItems.Count >= 1)
			{
				if (!Common.IsNumeric(txtProx.Text) && !Common.IsDate(txtProx.Text))
				{
					DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.planificadasActualProxima_label4);
					txtProx.Focus();
					return null;
				}
				if (Common.IsNumeric(txtProx.Text))
				{
					try
					{
						// This is only a trial run and its values are discarded. It catches a date
						// or day count that fails to parse or to add before anything is stored, so
						// the same computation in the next-dose step does not throw after supplies
						// are already written.
						DateTime Fecha = DateTime.Parse(dtpFecha.Text), PlusDays = Fecha.AddDays(double.Parse(txtProx.Text));
					}
					catch
					{
						DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.planificadasActualProxima_label4);
						txtProx.Focus();
						return null;
					}
				}
			}
            
			object resultado = null;
			int idMascota = GetPlanificadasUC().GetTablaEntidad().Id;
			
			foreach (DataRowView row in lstActual.CheckedItems)
			{
                int idProducto = int.Parse(row["ID"].ToString());
                string nombreProducto = row["Nombre"].ToString();
                
				// A non-null result is a pending planned dose of this product, and this supply
				// replaces it.
				object idMascotasSuministro = LogicaGlobal.Lg.Clinica.GetUltimaNoSuministradaMascotas(idProducto, "Mascotas", idMascota);

				// If there is no pending dose but the pet's planned products are in any state
				// other than Nada, a dialog asks which overdue or pending planned supply this dose
				// replaces. Choosing "<Ninguno>" gives null, which leads to a normal insert.
				if (idMascotasSuministro == null && LogicaGlobal.Lg.Clinica.GetEstadoProductosPlanificadosMascotas(idMascota) != LogicaGlobal.ClinicaClass.TiposEstadoSuministro.Nada)
				{
					DataTable dtSPVyP = LogicaGlobal.Lg.Clinica.GetSuministroPlanificadoVencidoYPendiente(idMascota);
					DoctorGesDiceForm dgdFrm = new DoctorGesDiceForm();
					dgdFrm.AgregarLabel(Resources.planificadasActualProxima_DosisDeReemplazo + nombreProducto + Resources.planificadasActualProxima_DosisDeReemplazo1);
					dgdFrm.AgregarOpcion(new Opcion("<Ninguno>", null));
					foreach (DataRow dr in dtSPVyP.Rows)
					{
						// Each option's value is Suministro.ID, so the chosen value becomes the id
						// passed to UpdateMascotasSuministro.
						dgdFrm.AgregarOpcion(new Opcion(dr["Productos.Nombre"].ToString(), dr["Suministro.ID"]));
					}
					dgdFrm.ShowDialog();
					idMascotasSuministro = dgdFrm.ValueElegido;
				}					
				if (idMascotasSuministro == null) // Suministro normal
				{
					// A normal supply passes dtpFecha as both dates and adds a matching row to the
					// parent's local table.
					resultado = LogicaGlobal.Lg.Clinica.InsertMascotasSuministro(LogicaGlobal.Lg.Usuarios.ID, GetPlanificadasUC().GetTablaEntidad().Id, idProducto, DateTime.Parse(dtpFecha.Text), DateTime.Parse(dtpFecha.Text));
					
					GetPlanificadasUC().InsertTablaLocal(resultado, row["Nombre"].ToString(), Logica.Lg.rc.Tables["Productos"].FindJoin(idProducto)["ProductosCategorias.Nombre"].ToString(), DateTime.Parse(dtpFecha.Text), DateTime.Parse(dtpFecha.Text));
				}
				else // Dosis de reemplazo
				{
					// A replacement passes null for the first date and dtpFecha for the second. It
					// then marks the existing local row as replaced instead of adding a new one.
					resultado = LogicaGlobal.Lg.Clinica.UpdateMascotasSuministro(idMascotasSuministro, LogicaGlobal.Lg.Usuarios.ID, GetPlanificadasUC().GetTablaEntidad().Id, idProducto, null, DateTime.Parse(dtpFecha.Text));
					
					GetPlanificadasUC().UpdateTablaLocal_ReemplazoDeDosis(idMascotasSuministro, true, DateTime.Parse(dtpFecha.Text), nombreProducto, Logica.Lg.rc.Tables["Productos"].FindJoin(idProducto)["ProductosCategorias.Nombre"].ToString());

					string resu = resultado.ToString();
					// When the result holds a colon, the text after the colon becomes an extra
					// local row with no supplied date. For example, "12:34" adds "34".
					if (resu.Contains(":"))
					{
						String plus = resu.Substring(resu.IndexOf(':') + 1);
						GetPlanificadasUC().InsertTablaLocal(plus, row["Nombre"].ToString(), Logica.Lg.rc.Tables["Productos"].FindJoin(idProducto)["ProductosCategorias.Nombre"].ToString(), DateTime.Parse(dtpFecha.Text), null);
					}
				}

				// The check uses the text of resultado, which after a replacement may be in the
				// colon form handled above.
				if (LogicaGlobal.Lg.Finanzas.EsDosisQueEstabaPlanificadaYFueSuministrada(resultado.ToString()))
				{
					LogicaGlobal.Lg.InsertNotificacionSuministroSuministrado("Mascotas", GetPlanificadasUC().GetTablaEntidad().Id.ToString(), nombreProducto);
				}
			}

			LogicaGlobal.ClinicaClass.TiposEstadoSuministro tesActual = LogicaGlobal.Lg.Clinica.GetEstadoProductosPlanificadosMascotas(idMascota);
			
			// Every checked next product gets the same FechaProx. If txtProx parses as a date,
			// that date is used. Otherwise it is a day count added to dtpFecha, so 30 with 1 March
			// gives 31 March.
			if (lstProx.CheckedItems.Count >= 1)
			{
				DateTime FechaProx;
				if (Common.IsDate(txtProx.Text))
				{
					FechaProx = DateTime.Parse(txtProx.Text);
				}
				else
				{
					DateTime Fecha = DateTime.Parse(dtpFecha.Text), PlusDays = Fecha.AddDays(double.Parse(txtProx.Text));
					FechaProx = PlusDays;
				}
				foreach (DataRowView row in lstProx.CheckedItems)
				{
					// Next doses pass null as the last date, unlike current supplies, which pass
					// dtpFecha twice.
					resultado = LogicaGlobal.Lg.Clinica.InsertMascotasSuministro(LogicaGlobal.Lg.Usuarios.ID, GetPlanificadasUC().GetTablaEntidad().Id, int.Parse(row["ID"].ToString()), FechaProx, null);
					GetPlanificadasUC().InsertTablaLocal(resultado, row["Nombre"].ToString(), Logica.Lg.rc.Tables["Productos"].FindJoin(row["ID"])["ProductosCategorias.Nombre"].ToString(), FechaProx, null);
				}
			}

			// Returns the last result written: the last next-dose insert if there was one,
			// otherwise the last current-supply result.
			return resultado;
		}

		/// <summary>
		/// Resource texts are applied after InitializeComponent, so they replace the designer
		/// texts. CheckOnClick makes one click toggle an item's check. btnSearch2's Click is wired
		/// here, while btnSearch's is wired in InitializeComponent.
		/// </summary>
		public PlanificadasActualProxima()
		{
			InitializeComponent();
			Common.SetTextResources(this, Resources.ResourceManager, "planificadasActualProxima_");

			dtpFecha.KeyDown += Key.TabToEnter_KeyDown;
			lstProx.KeyDown += Key.TabToEnter_KeyDown;
			txtProx.KeyDown += txtProx_KeyDown;

			lstActual.CheckOnClick = true;
			lstProx.CheckOnClick = true;
			lstActual.KeyDown += lstActual_KeyDown;

			dtpFecha.GotFocus += mskFecha_GotFocus;
			btnSearch2.Click += btnSearch2_Click;
		}

		/// <summary>
		/// This hides the inherited Focus and does not override it. A call through a
		/// PlanificadasActualProxima reference moves focus to lstActual, while a call through
		/// Control runs the base method.
		/// </summary>
		public void Focus()
		{
			lstActual.Focus();
		}

		/// <summary>
		/// Opens the search form without blocking. When the parent's category combo is not set to
		/// g_Todos, the category filter is filled in and focus goes to the name field. Each click
		/// subscribes the handler on a new form.
		/// </summary>
		private void btnSearch_Click(object sender, EventArgs e)
		{
			RuntimeForm frmSearch = Logica.Lg.rc.GetSearchForm("Productos", 680, 420);
			Common.CenterForm(FindForm(), frmSearch);
			frmSearch.RuntimeSearch.IDSelected += RuntimeSearch_IDSelected;
			frmSearch.Show();

			ComboBox cmb = (ComboBox)Parent.Controls["cmbCategorias"];
			if (cmb.Text != Resources.g_Todos)
			{
				frmSearch.RuntimeSearch.FindFieldInCombo1("ProductosCategorias.Nombre");
				frmSearch.RuntimeSearch.SearchControl1.Text = cmb.Text;
				frmSearch.RuntimeSearch.FindFieldInCombo2("Productos.Nombre");
				frmSearch.RuntimeSearch.SearchControl2.Focus();
			}
			else
				frmSearch.RuntimeSearch.SearchControl1.Focus();
		}

		/// <summary>
		/// Checks the lstActual item whose display text equals the chosen descriptor, then moves on
		/// to the date.
		/// </summary>
		private void RuntimeSearch_IDSelected(object sender, IDSelectedEventArgs e)
		{
			// FindStringExact matches the first item equal to the descriptor and returns -1 when
			// none does.
			int j = lstActual.FindStringExact(e.Descriptor);
			if (j == -1)
			{
				DisplayMessages.Informacion(Resources.planificadas_BusquedaProducto);
				return;
			}
			lstActual.SelectedIndex = j;
			lstActual.SetItemChecked(j, true);
			dtpFecha.Focus();
		}

		/// <summary>
		/// The form is reset only when Save returns non-null, so input that fails validation is
		/// kept for correction.
		/// </summary>
		private void btnSave_Click(object sender, EventArgs e)
		{
			if (Save() != null)
			{
                txtProx.Text = "";
                lstProx.ClearSelected();
                lstActual.ClearSelected();
                // Mono's checked indices change as items are unchecked (.NET enumerates a copy), so copies are enumerated.
                foreach (int i in lstProx.CheckedIndices.Cast<int>().ToArray())
                {
                    lstProx.SetItemChecked(i, false);
                }
                foreach (int i in lstActual.CheckedIndices.Cast<int>().ToArray())
                {
                    lstActual.SetItemChecked(i, false);
                }
                // Clears the parent grid's selection and calls the parent's regABM callback, if
                // set, with this control.
                GetPlanificadasUC().grd.ClearSelection();
			    lstActual.Select();
			    if (GetPlanificadasUC().regABM != null)
			        GetPlanificadasUC().regABM.Invoke(this);
			}
		}

		private void txtProx_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				btnSave.PerformClick();
		}

		/// <summary>
		/// Works like btnSearch_Click, but the selection is routed to lstProx.
		/// </summary>
		private void btnSearch2_Click(object sender, EventArgs e)
		{
			RuntimeForm frmSearch = Logica.Lg.rc.GetSearchForm("Productos", 680, 420);
			Common.CenterForm(FindForm(), frmSearch);
			frmSearch.RuntimeSearch.IDSelected += RuntimeSearch_IDSelected2;
			frmSearch.Show();

			ComboBox cmb = (ComboBox)Parent.Controls["cmbCategorias"];
			if (cmb.Text != Resources.g_Todos)
			{
				frmSearch.RuntimeSearch.FindFieldInCombo1("ProductosCategorias.Nombre");
				frmSearch.RuntimeSearch.SearchControl1.Text = cmb.Text;
				frmSearch.RuntimeSearch.FindFieldInCombo2("Productos.Nombre");
				frmSearch.RuntimeSearch.SearchControl2.Focus();
			}
			else
				frmSearch.RuntimeSearch.SearchControl1.Focus();
		}

		/// <summary>
		/// Works like RuntimeSearch_IDSelected on lstProx, but leaves focus where it is.
		/// </summary>
		private void RuntimeSearch_IDSelected2(object sender, IDSelectedEventArgs e)
		{
			int j = lstProx.FindStringExact(e.Descriptor);
			if (j == -1)
			{
				DisplayMessages.Informacion(Resources.planificadas_BusquedaProducto);
				return;
			}
			lstProx.SelectedIndex = j;
			lstProx.SetItemChecked(j, true);
		}

        /// <summary>
        /// Puts today's date in the picker when its text does not read as a date.
        /// </summary>
        private void mskFecha_GotFocus(object sender, EventArgs e)
        {
            if (!Once.Lib.Common.IsDate(dtpFecha.Text))
            {
                dtpFecha.Value = DateTime.Now;
            }
        }

		/// <summary>
		/// Pressing Enter on the current list moves to the date, and pressing Enter in txtProx then
		/// saves.
		/// </summary>
		private void lstActual_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Return)
				dtpFecha.Focus();
		}

		/// <summary>
		/// Sets the tab order lstActual, dtpFecha, lstProx, txtProx, btnSave. The two search
		/// buttons are left out of tabbing.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.lstProx = new System.Windows.Forms.CheckedListBox();
			this.txtProx = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.btnSave = new System.Windows.Forms.Button();
			this.btnSearch = new System.Windows.Forms.Button();
			this.btnSearch2 = new System.Windows.Forms.Button();
			this.lstActual = new System.Windows.Forms.CheckedListBox();
			this.dtpFecha = new System.Windows.Forms.DateTimePicker();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(0, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(87, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Suministro actual";
			// 
			// lstProx
			// 
			this.lstProx.FormattingEnabled = true;
			this.lstProx.Location = new System.Drawing.Point(358, 16);
			this.lstProx.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
			this.lstProx.Name = "lstProx";
			this.lstProx.ScrollAlwaysVisible = true;
			this.lstProx.Size = new System.Drawing.Size(222, 49);
			this.lstProx.TabIndex = 3;
			// 
			// txtProx
			// 
			this.txtProx.Location = new System.Drawing.Point(623, 16);
			this.txtProx.MaxLength = 10;
			this.txtProx.Name = "txtProx";
			this.txtProx.Size = new System.Drawing.Size(72, 20);
			this.txtProx.TabIndex = 5;
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(262, 0);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(34, 13);
			this.label2.TabIndex = 5;
			this.label2.Text = "fecha";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(355, 0);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(43, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "próximo";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(623, 0);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(67, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "dias / fecha.";
			// 
			// btnSave
			// 
			this.btnSave.Image = global::SelvoLix.Properties.Resources.EnterHS;
			this.btnSave.Location = new System.Drawing.Point(695, 15);
			this.btnSave.Name = "btnSave";
			this.btnSave.Size = new System.Drawing.Size(36, 23);
			this.btnSave.TabIndex = 6;
			this.btnSave.UseVisualStyleBackColor = true;
			this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
			// 
			// btnSearch
			// 
			this.btnSearch.Image = global::SelvoLix.Properties.Resources.Search;
			this.btnSearch.Location = new System.Drawing.Point(223, 15);
			this.btnSearch.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnSearch.Name = "btnSearch";
			this.btnSearch.Size = new System.Drawing.Size(36, 23);
			this.btnSearch.TabIndex = 1;
			this.btnSearch.TabStop = false;
			this.btnSearch.UseVisualStyleBackColor = true;
			this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
			// 
			// btnSearch2
			// 
			this.btnSearch2.Image = global::SelvoLix.Properties.Resources.Search;
			this.btnSearch2.Location = new System.Drawing.Point(581, 15);
			this.btnSearch2.Margin = new System.Windows.Forms.Padding(0, 3, 3, 3);
			this.btnSearch2.Name = "btnSearch2";
			this.btnSearch2.Size = new System.Drawing.Size(36, 23);
			this.btnSearch2.TabIndex = 4;
			this.btnSearch2.TabStop = false;
			this.btnSearch2.UseVisualStyleBackColor = true;
			// 
			// lstActual
			// 
			this.lstActual.FormattingEnabled = true;
			this.lstActual.Location = new System.Drawing.Point(0, 16);
			this.lstActual.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
			this.lstActual.Name = "lstActual";
			this.lstActual.ScrollAlwaysVisible = true;
			this.lstActual.Size = new System.Drawing.Size(222, 49);
			this.lstActual.TabIndex = 0;
			// 
			// dtpFecha
			// 
			this.dtpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
			this.dtpFecha.Location = new System.Drawing.Point(265, 16);
			this.dtpFecha.Name = "dtpFecha";
			this.dtpFecha.Size = new System.Drawing.Size(87, 20);
			this.dtpFecha.TabIndex = 2;
			// 
			// PlanificadasActualProxima
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.dtpFecha);
			this.Controls.Add(this.lstActual);
			this.Controls.Add(this.btnSearch2);
			this.Controls.Add(this.btnSearch);
			this.Controls.Add(this.btnSave);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.txtProx);
			this.Controls.Add(this.lstProx);
			this.Controls.Add(this.label1);
			this.DoubleBuffered = true;
			this.Name = "PlanificadasActualProxima";
			this.Size = new System.Drawing.Size(733, 65);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
