namespace SelvoLix.Clinica
{
    partial class EstudiosC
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
            this.rgrdEstudiosC = new Once.Data.RuntimeControls.RuntimeGrid();
            this.riEstudiosC = new Once.Data.RuntimeControls.RuntimeInsert();
            this.SuspendLayout();
            // 
            // rgrdEstudiosC
            // 
            this.rgrdEstudiosC.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rgrdEstudiosC.Location = new System.Drawing.Point(3, 3);
            this.rgrdEstudiosC.Name = "rgrdEstudiosC";
            this.rgrdEstudiosC.ShowContextualConfig = default(Once.Data.RuntimeControls.ContextMenuStripUser);
            this.rgrdEstudiosC.Size = new System.Drawing.Size(235, 404);
            this.rgrdEstudiosC.TabIndex = 10;
            this.rgrdEstudiosC.Table = "";
            this.rgrdEstudiosC.UserID = 0;
            // 
            // riEstudiosC
            // 
            this.riEstudiosC.AddButton = null;
            this.riEstudiosC.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.riEstudiosC.DeleteButton = null;
            this.riEstudiosC.Location = new System.Drawing.Point(244, 3);
            this.riEstudiosC.Name = "riEstudiosC";
            this.riEstudiosC.RuntimeGrid = null;
            this.riEstudiosC.SaveButton = null;
            this.riEstudiosC.ShowContextualConfig = default(Once.Data.RuntimeControls.ContextMenuStripUser);
            this.riEstudiosC.Size = new System.Drawing.Size(501, 404);
            this.riEstudiosC.TabIndex = 11;
            this.riEstudiosC.Table = "";
            this.riEstudiosC.UpdateButton = null;
            this.riEstudiosC.UserID = 0;
            // 
            // EstudiosC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.riEstudiosC);
            this.Controls.Add(this.rgrdEstudiosC);
            this.Name = "EstudiosC";
            this.ResumeLayout(false);
        }

        private Once.Data.RuntimeControls.RuntimeGrid rgrdEstudiosC;
        private Once.Data.RuntimeControls.RuntimeInsert riEstudiosC;
    }
}
