/*
 * A Windows Forms user control that pairs a RuntimeComboBox for a related-table field with a
 * search button. Nearly every IEntradas and IEntradaCombo member forwards to the inner combo, so
 * the wrapper reports the combo's field, value and text. Clicking the button opens a search form
 * for the derived field's table. When an ID is picked there, the combo selects the matching item
 * and focus moves on.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Once.Lib;
using Once.Data;
using Once.Data.RuntimeControls;
using System.Drawing;

namespace Once.Data
{
    /// <summary>
    /// Cuadro combinado de tablas relacionadas con botón de búsqueda
    /// </summary>
    internal class RuntimeSearchComboBox : UserControl, IEntradas, IEntradaCombo
    {
        protected System.Windows.Forms.Button btnSearch;
        private RuntimeComboBox cmb;
        private System.ComponentModel.IContainer components;

        internal RuntimeComboBox RuntimeComboBox
        {
            get { return cmb; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        /// <summary>
        /// Takes the field arguments because the combo needs them at construction. The 128-wide
        /// combo sits at x=0 and the button sits at x=129, anchored right, inside a 165x21 control,
        /// so widening the control stretches only the combo.
        /// </summary>
        private void InitializeComponent(string fieldFullName, Field baseField, Field relatedField)
        {
            this.cmb = new RuntimeComboBox(fieldFullName, baseField, relatedField);
            this.btnSearch = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cmbSearch
            // 
            this.cmb.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmb.Location = new System.Drawing.Point(0, 0);
            this.cmb.Margin = new System.Windows.Forms.Padding(0);
            this.cmb.Name = "cmbSearch";
            this.cmb.Size = new System.Drawing.Size(128, 20);
            this.cmb.TabIndex = 0;
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSearch.Image = global::Once.Properties.Resources.Zoom;
            this.btnSearch.Location = new System.Drawing.Point(129, -1);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(36, 23);
            this.btnSearch.TabIndex = 1;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.TabStop = false;
            // 
            // TextBoxPath
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.cmb);
            this.DoubleBuffered = true;
            this.MinimumSize = new Size(0, 21);
            this.Name = "TextBoxPath";
            this.Size = new System.Drawing.Size(165, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        public RuntimeSearchComboBox(string fieldFullName, Field baseField, Field relatedField)
        {
            InitializeComponent(fieldFullName, baseField, relatedField);

            // Name and Tag here are the hiding properties below, so they write to cmb and require
            // InitializeComponent to have created it first.
            Name = fieldFullName;
            Tag = baseField;

            // Agregar manejador de clicks del botón
            btnSearch.Click += new EventHandler(btnSearch_Click);
        }

        #region Properties

        /// <summary>
        /// Hides Control.Name and Control.Tag. Every assignment through them, including
        /// "TextBoxPath" in InitializeComponent, lands on the combo, and the constructor then
        /// replaces it with fieldFullName.
        /// </summary>
        public new string Name { get => cmb.Name; set => cmb.Name = value; }
        public new object Tag { get => cmb.Tag; set => cmb.Tag = value; }

        #endregion

        private void btnSearch_Click(object sender, EventArgs e)
        {
            var rt = GetCampo().RuntimeConnection;

            // Opens a 680x420 search form for the table of the derived field. A new handler is
            // attached to each form that is opened.
            Once.Data.RuntimeControls.RuntimeForm rf = rt.GetSearchForm(GetCpoTablaDerivada().Table.Name, 680, 420);
            Common.CenterForm(this.FindForm(), rf);
            rf.RuntimeSearch.IDSelected += new RuntimeControls.IDSelectedEventHandler(RuntimeSearch_IDSelected);
            rf.Show();
        }

        private void RuntimeSearch_IDSelected(object sender, IDSelectedEventArgs e)
        {
            // Finds the item whose item data equals the chosen ID. Sending Tab then moves focus
            // past this control.
            int i = ComboList.IndexByItemData(e.ID, cmb);
            cmb.SelectedIndex = i;
            SendKeys.Send("{TAB}");
        }

        #region IEntradas

        public object GetValue()
        {
            return cmb.GetValue();
        }

        public void SetValue(object valor)
        {
            cmb.SetValue(valor);
        }

        public Field GetCampo()
        {
            return cmb.GetCampo();
        }

        /// <summary>
        /// Returns the wrapper for layout, while GetInputControl returns the combo itself.
        /// </summary>
        public Control GetControl()
        {
            return this;
        }

        public TableLayoutDataPanel GetTableLayoutDataPanel()
        {
            return cmb.GetTableLayoutDataPanel();
        }

        public RuntimeInsert GetRuntimeInsert()
        {
            return cmb.GetRuntimeInsert();
        }

        public Label GetLabel()
        {
            return cmb.GetLabel();
        }

        public bool EsValorVacio()
        {
            return cmb.EsValorVacio();
        }

        /// <summary>
        /// Also disables the button so that a search cannot change a read-only value.
        /// </summary>
        public void SetReadOnly(bool sino)
        {
            cmb.SetReadOnly(sino);
            btnSearch.Enabled = !sino;
        }

        public RuntimeEntryPanel GetRuntimeEntryPanel()
        {
            return cmb.GetRuntimeEntryPanel();
        }

        public Control GetInputControl()
        {
            return cmb;
        }

        #endregion

        public Field GetCpoTablaDerivada()
        {
            return cmb.GetCpoTablaDerivada();
        }

        public Field GetCpoTablaBase()
        {
            return cmb.GetCpoTablaBase();
        }

        public string GetText()
        {
            return cmb.GetText();
        }

        public void SetText(string texto)
        {
            cmb.SetText(texto);
        }

        public List<Control> GetControlesDerivados()
        {
            return cmb.GetControlesDerivados();
        }

        public object GetItemData()
        {
            return cmb.GetItemData();
        }

        public void SetItemData(object valor)
        {
            cmb.SetItemData(valor);
        }

        public Table GetPuerto()
        {
            return cmb.GetPuerto();
        }

        public RuntimeComboBox GetRuntimeCombo()
        {
           return cmb;
        }
    }
}
