namespace SelvoLix.Clinica
{
    partial class EstudiosI
    {
        private System.ComponentModel.IContainer components = null;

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
            this.rgrdEstudiosI = new Once.Data.RuntimeControls.RuntimeGrid();
            this.riEstudiosI = new Once.Data.RuntimeControls.RuntimeInsert();
            this.flowRecursos = new System.Windows.Forms.FlowLayoutPanel();
            this.btnNuevoRecurso = new System.Windows.Forms.Button();
            this.lblMultimedios = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // rgrdEstudiosI
            // 
            this.rgrdEstudiosI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rgrdEstudiosI.Location = new System.Drawing.Point(3, 3);
            this.rgrdEstudiosI.Name = "rgrdEstudiosI";
            this.rgrdEstudiosI.ShowContextualConfig = default(Once.Data.RuntimeControls.ContextMenuStripUser);
            this.rgrdEstudiosI.Size = new System.Drawing.Size(235, 402);
            this.rgrdEstudiosI.TabIndex = 0;
            this.rgrdEstudiosI.Table = global::SelvoLix.Properties.Resources.g_Propietarios;
            this.rgrdEstudiosI.UserID = 0;
            // 
            // riEstudiosI
            // 
            this.riEstudiosI.AddButton = null;
            this.riEstudiosI.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.riEstudiosI.DeleteButton = null;
            this.riEstudiosI.Location = new System.Drawing.Point(241, 3);
            this.riEstudiosI.Name = "riEstudiosI";
            this.riEstudiosI.RuntimeGrid = null;
            this.riEstudiosI.SaveButton = null;
            this.riEstudiosI.ShowContextualConfig = default(Once.Data.RuntimeControls.ContextMenuStripUser);
            this.riEstudiosI.Size = new System.Drawing.Size(504, 193);
            this.riEstudiosI.TabIndex = 1;
            this.riEstudiosI.Table = global::SelvoLix.Properties.Resources.g_Propietarios;
            this.riEstudiosI.UpdateButton = null;
            this.riEstudiosI.UserID = 0;
            // 
            // flowRecursos
            // 
            this.flowRecursos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowRecursos.AutoScroll = true;
            this.flowRecursos.Location = new System.Drawing.Point(241, 225);
            this.flowRecursos.Name = "flowRecursos";
            this.flowRecursos.Size = new System.Drawing.Size(504, 180);
            this.flowRecursos.TabIndex = 2;
            // 
            // btnNuevoRecurso
            // 
            this.btnNuevoRecurso.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNuevoRecurso.Location = new System.Drawing.Point(395, 199);
            this.btnNuevoRecurso.Name = "btnNuevoRecurso";
            this.btnNuevoRecurso.Size = new System.Drawing.Size(36, 23);
            this.btnNuevoRecurso.TabIndex = 21;
            this.btnNuevoRecurso.UseVisualStyleBackColor = true;
            this.btnNuevoRecurso.Click += new System.EventHandler(this.btnNuevoRecurso_Click);
            // 
            // lblMultimedios
            // 
            this.lblMultimedios.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMultimedios.BackColor = System.Drawing.Color.Transparent;
            this.lblMultimedios.Location = new System.Drawing.Point(238, 199);
            this.lblMultimedios.Name = "lblMultimedios";
            this.lblMultimedios.Size = new System.Drawing.Size(151, 23);
            this.lblMultimedios.TabIndex = 22;
            this.lblMultimedios.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EstudiosI
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnNuevoRecurso);
            this.Controls.Add(this.lblMultimedios);
            this.Controls.Add(this.flowRecursos);
            this.Controls.Add(this.riEstudiosI);
            this.Controls.Add(this.rgrdEstudiosI);
            this.Name = "EstudiosI";
            this.ResumeLayout(false);
        }

        private Once.Data.RuntimeControls.RuntimeGrid rgrdEstudiosI;
        private Once.Data.RuntimeControls.RuntimeInsert riEstudiosI;
        private System.Windows.Forms.FlowLayoutPanel flowRecursos;
        internal System.Windows.Forms.Button btnNuevoRecurso;
        private System.Windows.Forms.Label lblMultimedios;
    }
}
