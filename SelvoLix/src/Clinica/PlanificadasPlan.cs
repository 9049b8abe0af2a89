/*
 * Lets the user build a supply plan as a string of tokens, store it, and apply it to the parent
 * Planificadas control's entity. A plan lives in planString as '>' plus a product ID or '+' plus a
 * day count, for example ">12+3>7". The add buttons append tokens, MuestraPlan shows them in
 * txtPlan, and btnSavePlan_Click stores the string in the SuministroPlan table under the combo's
 * name. Choosing a plan in cmbPlan loads its stored string. btnSave_Click runs Save, which walks
 * the tokens from the current time, inserting one supply per product token and moving the date
 * forward on each day token.
 */
using System;
using System.Windows.Forms;
using static SelvoLix.Logica;
using Once.Data.RuntimeControls;
using Once.Lib;
using Once.LogicaGlobal;
using SelvoLix.Properties;

namespace SelvoLix.Clinica
{
    public partial class PlanificadasPlan : UserControl
    {
        /// <summary>
        /// Current plan token string, shared by every handler. It is loaded from the selected row's
        /// PlanStr, extended by the add buttons and cleared by cmbPlan_KeyUp.
        /// </summary>
        private String planString = "";

        public PlanificadasPlan()
        {
            InitializeComponent();
            Common.SetTextResources(this, SelvoLix.Properties.Resources.ResourceManager, "planificadasPlan_");

            this.txtDias.KeyPress += new KeyPressEventHandler(Key.JustInteger_KeyPress);

            Lg.rc.Tables["SuministroPlan"].FillCombo(this.cmbPlan);
            
            // The handler is hooked only after FillCombo, so selection changes made while filling
            // do not reach it. The explicit call below then loads the first selected plan once.
            this.cmbPlan.SelectedIndexChanged += new EventHandler(this.cmbPlan_SelectedIndexChanged);
            this.cmbPlan.KeyUp += new KeyEventHandler(cmbPlan_KeyUp);

            this.cmbPlan_SelectedIndexChanged(this.cmbPlan, new EventArgs());
            
            
            this.cmbProducto.KeyDown += new KeyEventHandler(this.cmbProducto_KeyDown);
            this.txtDias.KeyDown += new KeyEventHandler(this.txtDias_KeyDown);
            this.cmbPlan.KeyDown += new KeyEventHandler(Once.Lib.Key.TabToEnter_KeyDown);
        }

        
        /// <summary>
        /// Hides the base Control.Focus, which has the same signature and is not overridden. Only
        /// calls through a PlanificadasPlan reference land here, and they focus the plan combo.
        /// </summary>
        public void Focus()
        {
            this.cmbPlan.Focus();
        }

        //EVENTOS
        private void cmbProducto_KeyDown(object sender, KeyEventArgs e)
        {
            // Focus moves to txtDias before the click, so a valid product leaves the user on the
            // days box. If validation fails, btnAddProducto_Click moves focus back to cmbProducto.
            if (e.KeyCode == Keys.Return)
            {
                this.txtDias.Focus();
                this.btnAddProducto.PerformClick();
            }
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            RuntimeForm frm = Lg.rc.GetSearchForm("Productos", 680, 420);
            Once.Lib.Common.CenterForm(this.FindForm(), frm);
            frm.RuntimeSearch.IDSelected += new IDSelectedEventHandler(RuntimeSearch_IDSelected);
            frm.Show();
            // Reads the sibling combo cmbCategorias from the parent. When a specific category is
            // chosen, the search opens filtered by that category name, with the cursor on the
            // product-name field.
            ComboBox cmb = (ComboBox)this.Parent.Controls["cmbCategorias"];
            if (cmb.Text != Resources.g_Todos)
            {
                frm.RuntimeSearch.FindFieldInCombo1("ProductosCategorias.Nombre");
                frm.RuntimeSearch.SearchControl1.Text = cmb.Text;
                frm.RuntimeSearch.FindFieldInCombo2("Productos.Nombre");
                frm.RuntimeSearch.SearchControl2.Focus();
            }
            else
            {
                frm.RuntimeSearch.SearchControl1.Focus();
            }
        }

        private void RuntimeSearch_IDSelected(object sender, IDSelectedEventArgs e)
        {
            // FindStringExact matches the whole name. It gives -1 when the chosen product is not
            // in this combo's list.
            int cmbIndex = this.cmbProducto.FindStringExact(e.Descriptor);
            if (cmbIndex == -1)
            {
                DisplayMessages.Informacion(Resources.planificadas_BusquedaProducto);
            }
            else
            {
                this.cmbProducto.SelectedIndex = cmbIndex;
                this.txtDias.Focus();
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {//Agregar
            // Save returns null when validation fails, so the grid and the parent's regABM
            // callback are touched only after items were inserted.
            if (this.Save() != null)
            {
                this.GetPlanificadasUC().grd.ClearSelection();
                this.cmbPlan.Focus();
                if (this.GetPlanificadasUC().regABM != null)
                {
                    this.GetPlanificadasUC().regABM(this);
                }
            }
        }

        private void txtDias_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                this.cmbProducto.Focus();
                this.btnAddDays.PerformClick();
            }
        }

        private void cmbPlan_KeyUp(object sender, KeyEventArgs e)
        {//Al borrar los caracteres existentes en el string intro
            // SelectedValue is null when the typed text matches no item, for example after erasing
            // the name. The plan is then cleared, so a new name starts with no steps.
            if (this.cmbPlan.SelectedValue == null)
            {
                this.planString = "";
                this.txtPlan.Text = "";
            }
        }

        private void btnAddProducto_Click(object sender, EventArgs e)
        {
            // Requires both a selection and a row in the Productos table, so a product removed
            // from the table cannot be added.
            if (this.cmbProducto.SelectedValue == null || Lg.rc.Tables["Productos"].ExistsID(this.cmbProducto.SelectedValue) == false)
            {
                DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.planificadasPlan_label2);
                this.cmbProducto.Focus();
            }
            else
            {
                // Appends a product token. For example, ">12+3" plus product 7 becomes ">12+3>7".
                this.planString += ">" + this.cmbProducto.SelectedValue.ToString();
                this.MuestraPlan();
                // Puts the caret near the end of the shown text so ScrollToCaret brings the newest
                // item into view.
                this.txtPlan.SelectionStart = this.txtPlan.Text.Length - 1;
                this.txtPlan.ScrollToCaret();
            }
        }

        private void btnAddDays_Click(object sender, EventArgs e)
        {
            if (Once.Lib.Common.IsNumeric(this.txtDias.Text) == false)
            {
                DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.planificadasPlan_label3);
                this.txtDias.Focus();
            }
            else
            {
                // Appends a day token. With 5 in txtDias, ">12" becomes ">12+5"; the integer-only
                // KeyPress filter and the IsNumeric check keep it parsable for SaveItemPlan.
                this.planString += "+" + this.txtDias.Text;
                this.MuestraPlan();
                this.txtPlan.SelectionStart = this.txtPlan.Text.Length - 1;
                this.txtPlan.ScrollToCaret();
            }
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            if (this.cmbPlan.SelectedValue != null && DisplayMessages.ConfirmarEliminacion())
            {
                Lg.Clinica.DeleteSuministroPlan(this.cmbPlan.SelectedValue, false);
                Lg.rc.Tables["SuministroPlan"].FillCombo(cmbPlan);
            }
        }

        private void btnSavePlan_Click(object sender, EventArgs e)
        {
            if (this.cmbPlan.Text == "" || this.planString == "")
            {
                DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.planificadasPlan_label1);
                this.cmbPlan.Focus();
            }
            else
            {
                // A null SelectedValue with non-empty text is a newly typed name, so it is
                // inserted. Otherwise the selected row is updated with the current text and
                // string.
                if (this.cmbPlan.SelectedValue == null)
                {
                    Lg.Clinica.InsertSuministroPlan(this.cmbPlan.Text, this.planString);
                    String t = this.cmbPlan.Text;
                    // Refilling replaces the items, so the typed name is kept in t first.
                    // FindString then reselects the first item whose text begins with t.
                    Lg.rc.Tables["SuministroPlan"].FillCombo(this.cmbPlan);
                    this.cmbPlan.SelectedIndex = this.cmbPlan.FindString(t);
                }
                else
                {
                    Lg.Clinica.UpdateSuministroPlan(this.cmbPlan.SelectedValue, this.cmbPlan.Text, this.planString);
                }
            }
        }

        private void cmbPlan_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With no selection, planString is left unchanged, so steps built while typing a new
            // name are kept.
            if (this.cmbPlan.SelectedValue != null)
            {
                this.planString = Lg.rc.Tables["SuministroPlan"].Find(this.cmbPlan.SelectedValue)["PlanStr"].ToString();
                this.MuestraPlan();
            }
        }

        //ACCIONES
        private Planificadas GetPlanificadasUC()
        {
            // The cast requires the control's direct parent to be a Planificadas and throws
            // otherwise.
            return ((Planificadas)this.Parent);
        }

        private Object Save()
        {//Retorna NULL si no puede guardar
            // Only a stored plan can be applied. The steps used, though, are the in-memory
            // planString, which may hold edits not yet saved to the plan.
            if (this.cmbPlan.SelectedValue == null || Lg.rc.Tables["SuministroPlan"].ExistsID(this.cmbPlan.SelectedValue) == false || this.planString == "")
            {
                DisplayMessages.Informacion(Resources.err_ValorCampo + Resources.planificadasPlan_label1);
                this.cmbPlan.Focus();
                return null;
            }

            //Proceso el String
            String p = this.planString;
            String acum = "";
            String car = "";
            DateTime fecha = DateTime.Now;
            // Splits at each '>' or '+' only once the current token holds its sign and at least
            // one character; the last token is flushed after the loop. Trace for ">12+3>7" from
            // time T: product 12 at T, fecha becomes T+3, product 7 at T+3.
            for (int i = 0; i < p.Length; i++)
            {
                car = p.Substring(i,1);
                if ((car == ">" || car == "+") && acum.Length > 1)
                {
                    this.SaveItemPlan(acum, ref fecha);
                    acum = car;
                }
                else
                {
                    acum += car;
                }
            }
            if (acum.Length > 1)
            {
                this.SaveItemPlan(acum, ref fecha);
            }
            // Any non-null value signals success to btnSave_Click.
            return true;
        }

        /// <summary>
        /// fecha is passed by ref so each day token shifts the date for every later product token
        /// in the same Save run.
        /// </summary>
        private void SaveItemPlan(String acumulador, ref DateTime fecha)
        {
            String signo = acumulador.Substring(0, 1);
            String param = acumulador.Substring(1);
            Object ID = null;

            if (signo == ">")
            {//Agrega producto
                // Inserts a supply for the current user and the parent entity's Id on date fecha.
                // A null ID is reported with the deleted-product message.
                ID = Lg.Clinica.InsertMascotasSuministro(Lg.Usuarios.ID, this.GetPlanificadasUC().GetTablaEntidad().Id, int.Parse(param), fecha, null);
                if (ID == null)
                {
                    DisplayMessages.Informacion(Resources.planificadasPlan_productoEliminado);
                }
                else
                {
                    // Mirrors the new record in the parent's local table, using the product's text
                    // from FindPk and its category name through the ProductosCategorias join.
                    this.GetPlanificadasUC().InsertTablaLocal(ID , Lg.rc.Tables["Productos"].FindPk(param).ToString(), Lg.rc.Tables["Productos"].FindJoin(param)["ProductosCategorias.Nombre"].ToString(), fecha, null);
                }
            }
            else
            {//Agrega dias
                fecha = fecha.AddDays(int.Parse(param));
            }
        }

        /// <summary>
        /// Uses the same splitting as Save, but only to build text. Each token adds one item ending
        /// in " | "; for example, "&gt;12+3" shows product 12's text, then "3" and the days label.
        /// </summary>
        private void MuestraPlan()
        {
            this.txtPlan.Text = "";
            String car = "";
            String acum = "";
            for (int i = 0; i < this.planString.Length; i++)
            {
                car = this.planString.Substring(i, 1);
                if ((car == ">" || car == "+") && acum.Length > 1)
                {
                    this.txtPlan.Text += this.InsertPlanItem(acum);
                    acum = car;
                }
                else
                {
                    acum += car;
                }
            }
            this.txtPlan.Text += this.InsertPlanItem(acum);
        }

        private String InsertPlanItem(String acum)
        {
            if (acum.StartsWith(">"))
            {//Producto
                // FindPk returns null when the ID is no longer in Productos, so an outdated plan
                // still shows, with a short deleted marker.
                Object o = Lg.rc.Tables["Productos"].FindPk(acum.Substring(1));
                if (o == null)
                {
                    return Resources.planificadasPlan_productoEliminadoCorto + " | ";
                }
                else
                {
                    return o.ToString() + " | ";
                }
            }
            else
            {//Dias
                return acum.Substring(1) + " " + Resources.planificadasPlan_label3 + " | ";
            }
        }

    }
}
