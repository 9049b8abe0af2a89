namespace Once.LogicaGlobal.Template
{
    partial class DoctorGesDiceForm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.flowOpciones = new System.Windows.Forms.FlowLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox1.Image = global::Once.LogicaGlobal.Properties.Resources.LogoDr_PNG_EncuadrePerfecto;
            this.pictureBox1.Location = new System.Drawing.Point(12, 10);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(61, 70);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 4;
            this.pictureBox1.TabStop = false;
            // 
            // flowOpciones
            // 
            this.flowOpciones.AutoScroll = true;
            this.flowOpciones.BackColor = System.Drawing.Color.Transparent;
            this.flowOpciones.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.flowOpciones.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowOpciones.Location = new System.Drawing.Point(79, 10);
            this.flowOpciones.Name = "flowOpciones";
            this.flowOpciones.Size = new System.Drawing.Size(350, 174);
            this.flowOpciones.TabIndex = 5;
            // 
            // DoctorGesDiceForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(436, 196);
            this.Controls.Add(this.flowOpciones);
            this.Controls.Add(this.pictureBox1);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DoctorGesDiceForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Por favor, selecciona una opción";
            this.TopMost = true;
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.Opciones_Paint);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OpcionesForm_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.FlowLayoutPanel flowOpciones;
    }
}
