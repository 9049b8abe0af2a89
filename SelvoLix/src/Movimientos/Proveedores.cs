/*
 * A panel holding one grid-with-insert control: when the panel loads, it opens the "Proveedores"
 * source through the shared object Logica.Lg.rc. Before each add in the insert part, it calls
 * LogicaGlobal.Lg.Inicio.CheckSuscripcion and hands that boolean straight back to the control's
 * pre-add hook.
 */
using System;
using Once.Data.RuntimeControls;
using Once.LogicaGlobal;
using Once.LogicaGlobal.Template;
using Once.Lib;
using System.ComponentModel;

namespace SelvoLix.Movimientos
{
    public class Proveedores: AddPanel
    {
        private IContainer components;
        private RuntimeGridInsert runtimeGridInsert1;

        public Proveedores()
        {
            InitializeComponent();
            this.Load += new EventHandler(Proveedores_Load);
            // The handler is attached to the inner runtimeInsert1, not to the grid, so it only
            // sees the add button of the insert part.
            runtimeGridInsert1.runtimeInsert1.PreAddButtonClick += new PreAddButtonClickEventHandler(runtimeInsert1_PreAddButtonClick);
        }

        private bool runtimeInsert1_PreAddButtonClick(RuntimeInsert sender)
        {
            return LogicaGlobal.Lg.Inicio.CheckSuscripcion();
        }

        private void Proveedores_Load(object sender, EventArgs e)
        {
            // Load fires after the constructor has run InitializeComponent, so the grid exists by
            // the time it is opened.
            runtimeGridInsert1.Open(Logica.Lg.rc, "Proveedores");  
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.runtimeGridInsert1 = new Once.Data.RuntimeControls.RuntimeGridInsert();
            this.SuspendLayout();
            // 
            // runtimeGridInsert1
            // 
            this.runtimeGridInsert1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            // Under Mono a nested control that scales by its own font is moved but not sized when the
            // window scales, and its anchors then keep the design size: it scales with the module.
            this.runtimeGridInsert1.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.runtimeGridInsert1.BackColor = System.Drawing.Color.Transparent;
            this.runtimeGridInsert1.Location = new System.Drawing.Point(3, 3);
            this.runtimeGridInsert1.Name = "runtimeGridInsert1";
            this.runtimeGridInsert1.ShowContextualConfig = Once.Data.RuntimeControls.ContextMenuStripUser.OBS;
            this.runtimeGridInsert1.Size = new System.Drawing.Size(742, 404);
            this.runtimeGridInsert1.TabIndex = 0;
            this.runtimeGridInsert1.Table = SelvoLix.Properties.Resources.planificadasTemporalConsumo_chk;
            this.runtimeGridInsert1.UserID = 0;
            // 
            // Proveedores
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.runtimeGridInsert1);
            this.Name = "Proveedores";
            this.ResumeLayout(false);

        }
    }
}
