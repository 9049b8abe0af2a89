namespace SelvoLix.Clinica
{
    partial class PlanificadasPlan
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
            this.btnSearch = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.cmbProducto = new System.Windows.Forms.ComboBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.cmbPlan = new System.Windows.Forms.ComboBox();
            this.txtDias = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtPlan = new System.Windows.Forms.TextBox();
            this.btnAddDays = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnGuardarPlan = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.btnAddProducto = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnSearch
            // 
            this.btnSearch.Image = global::SelvoLix.Properties.Resources.Search;
            this.btnSearch.Location = new System.Drawing.Point(501, 0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(36, 23);
            this.btnSearch.TabIndex = 2;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(28, 13);
            this.label1.TabIndex = 30;
            this.label1.Text = "Plan";
            // 
            // cmbProducto
            // 
            this.cmbProducto.FormattingEnabled = true;
            this.cmbProducto.Location = new System.Drawing.Point(303, 0);
            this.cmbProducto.Name = "cmbProducto";
            this.cmbProducto.Size = new System.Drawing.Size(197, 21);
            this.cmbProducto.TabIndex = 1;
            // 
            // btnSave
            // 
            this.btnSave.Image = global::SelvoLix.Properties.Resources.EnterHS;
            this.btnSave.Location = new System.Drawing.Point(691, 0);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(42, 65);
            this.btnSave.TabIndex = 6;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cmbPlan
            // 
            this.cmbPlan.FormattingEnabled = true;
            this.cmbPlan.Location = new System.Drawing.Point(40, 0);
            this.cmbPlan.Name = "cmbPlan";
            this.cmbPlan.Size = new System.Drawing.Size(202, 21);
            this.cmbPlan.TabIndex = 0;
            // 
            // txtDias
            // 
            this.txtDias.Location = new System.Drawing.Point(609, 1);
            this.txtDias.Name = "txtDias";
            this.txtDias.Size = new System.Drawing.Size(40, 20);
            this.txtDias.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(248, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(49, 13);
            this.label2.TabIndex = 33;
            this.label2.Text = "producto";
            // 
            // txtPlan
            // 
            this.txtPlan.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPlan.Location = new System.Drawing.Point(40, 24);
            this.txtPlan.Multiline = true;
            this.txtPlan.Name = "txtPlan";
            this.txtPlan.ReadOnly = true;
            this.txtPlan.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtPlan.Size = new System.Drawing.Size(609, 41);
            this.txtPlan.TabIndex = 34;
            this.txtPlan.TabStop = false;
            // 
            // btnAddDays
            // 
            this.btnAddDays.Image = global::SelvoLix.Properties.Resources.EnterHS;
            this.btnAddDays.Location = new System.Drawing.Point(649, 0);
            this.btnAddDays.Name = "btnAddDays";
            this.btnAddDays.Size = new System.Drawing.Size(36, 23);
            this.btnAddDays.TabIndex = 5;
            this.btnAddDays.UseVisualStyleBackColor = true;
            this.btnAddDays.Click += new System.EventHandler(this.btnAddDays_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Image = global::SelvoLix.Properties.Resources.Delete;
            this.btnEliminar.Location = new System.Drawing.Point(649, 45);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(36, 20);
            this.btnEliminar.TabIndex = 7;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnGuardarPlan
            // 
            this.btnGuardarPlan.Image = global::SelvoLix.Properties.Resources.Save;
            this.btnGuardarPlan.Location = new System.Drawing.Point(649, 24);
            this.btnGuardarPlan.Name = "btnGuardarPlan";
            this.btnGuardarPlan.Size = new System.Drawing.Size(36, 23);
            this.btnGuardarPlan.TabIndex = 8;
            this.btnGuardarPlan.UseVisualStyleBackColor = true;
            this.btnGuardarPlan.Click += new System.EventHandler(this.btnSavePlan_Click);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(0, 24);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(40, 13);
            this.label4.TabIndex = 38;
            this.label4.Text = "Detalle";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(579, 1);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(26, 13);
            this.label3.TabIndex = 39;
            this.label3.Text = "dias";
            // 
            // btnAddProducto
            // 
            this.btnAddProducto.Image = global::SelvoLix.Properties.Resources.EnterHS;
            this.btnAddProducto.Location = new System.Drawing.Point(537, 0);
            this.btnAddProducto.Name = "btnAddProducto";
            this.btnAddProducto.Size = new System.Drawing.Size(36, 23);
            this.btnAddProducto.TabIndex = 3;
            this.btnAddProducto.UseVisualStyleBackColor = true;
            this.btnAddProducto.Click += new System.EventHandler(this.btnAddProducto_Click);
            // 
            // PlanificadasPlan
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.btnAddProducto);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.btnGuardarPlan);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnAddDays);
            this.Controls.Add(this.txtPlan);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtDias);
            this.Controls.Add(this.cmbPlan);
            this.Controls.Add(this.btnSearch);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cmbProducto);
            this.Controls.Add(this.btnSave);
            this.DoubleBuffered = true;
            this.Name = "PlanificadasPlan";
            this.Size = new System.Drawing.Size(733, 65);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Button btnSearch;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.ComboBox cmbProducto;
        public System.Windows.Forms.Button btnSave;
        public System.Windows.Forms.ComboBox cmbPlan;
        private System.Windows.Forms.TextBox txtDias;
        public System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtPlan;
        public System.Windows.Forms.Button btnAddDays;
        public System.Windows.Forms.Button btnEliminar;
        public System.Windows.Forms.Button btnGuardarPlan;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Button btnAddProducto;
    }
}
