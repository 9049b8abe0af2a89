namespace SelvoLix.Agenda
{
    partial class Agenda
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grdAgenda = new System.Windows.Forms.DataGridView();
            this.btnSiNo = new System.Windows.Forms.Button();
            this.dtpFecha = new System.Windows.Forms.MonthCalendar();
            this.grdTurnosTareas = new System.Windows.Forms.DataGridView();
            this.btnNuevo = new System.Windows.Forms.Button();
            this.btnModificar = new System.Windows.Forms.Button();
            this.btnEliminar = new System.Windows.Forms.Button();
            this.btnImprimir = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.grdAgenda)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTurnosTareas)).BeginInit();
            this.SuspendLayout();
            // 
            // grdAgenda
            // 
            this.grdAgenda.AllowUserToAddRows = false;
            this.grdAgenda.AllowUserToDeleteRows = false;
            this.grdAgenda.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdAgenda.BackgroundColor = System.Drawing.Color.White;
            this.grdAgenda.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdAgenda.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdAgenda.Location = new System.Drawing.Point(-2, 0);
            this.grdAgenda.Name = "grdAgenda";
            this.grdAgenda.ReadOnly = true;
            this.grdAgenda.Size = new System.Drawing.Size(728, 627);
            this.grdAgenda.TabIndex = 0;
            this.grdAgenda.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdAgenda_CellEndEdit);
            // 
            // btnSiNo
            // 
            this.btnSiNo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSiNo.Location = new System.Drawing.Point(832, 601);
            this.btnSiNo.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.btnSiNo.Name = "btnSiNo";
            this.btnSiNo.Size = new System.Drawing.Size(36, 23);
            this.btnSiNo.TabIndex = 1;
            this.btnSiNo.UseVisualStyleBackColor = true;
            this.btnSiNo.Click += new System.EventHandler(this.btnSiNo_Click);
            // 
            // dtpFecha
            // 
            this.dtpFecha.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpFecha.Location = new System.Drawing.Point(731, 0);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.TabIndex = 2;
            // 
            // grdTurnosTareas
            // 
            this.grdTurnosTareas.AllowUserToAddRows = false;
            this.grdTurnosTareas.AllowUserToDeleteRows = false;
            this.grdTurnosTareas.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdTurnosTareas.BackgroundColor = System.Drawing.Color.White;
            this.grdTurnosTareas.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.grdTurnosTareas.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdTurnosTareas.Location = new System.Drawing.Point(732, 162);
            this.grdTurnosTareas.Name = "grdTurnosTareas";
            this.grdTurnosTareas.ReadOnly = true;
            this.grdTurnosTareas.Size = new System.Drawing.Size(246, 437);
            this.grdTurnosTareas.TabIndex = 3;
            this.grdTurnosTareas.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdTurnosTareas_CellDoubleClick);
            // 
            // btnNuevo
            // 
            this.btnNuevo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNuevo.Location = new System.Drawing.Point(869, 601);
            this.btnNuevo.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.btnNuevo.Name = "btnNuevo";
            this.btnNuevo.Size = new System.Drawing.Size(36, 23);
            this.btnNuevo.TabIndex = 4;
            this.btnNuevo.UseVisualStyleBackColor = true;
            // 
            // btnModificar
            // 
            this.btnModificar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificar.Location = new System.Drawing.Point(906, 601);
            this.btnModificar.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.btnModificar.Name = "btnModificar";
            this.btnModificar.Size = new System.Drawing.Size(36, 23);
            this.btnModificar.TabIndex = 5;
            this.btnModificar.UseVisualStyleBackColor = true;
            this.btnModificar.Click += new System.EventHandler(this.btnModificar_Click);
            // 
            // btnEliminar
            // 
            this.btnEliminar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEliminar.Location = new System.Drawing.Point(943, 601);
            this.btnEliminar.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.btnEliminar.Name = "btnEliminar";
            this.btnEliminar.Size = new System.Drawing.Size(36, 23);
            this.btnEliminar.TabIndex = 6;
            this.btnEliminar.UseVisualStyleBackColor = true;
            this.btnEliminar.Click += new System.EventHandler(this.btnEliminar_Click);
            // 
            // btnImprimir
            // 
            this.btnImprimir.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimir.Location = new System.Drawing.Point(795, 601);
            this.btnImprimir.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.btnImprimir.Name = "btnImprimir";
            this.btnImprimir.Size = new System.Drawing.Size(36, 23);
            this.btnImprimir.TabIndex = 7;
            this.btnImprimir.UseVisualStyleBackColor = true;
            this.btnImprimir.Visible = false;
            this.btnImprimir.Click += new System.EventHandler(this.btnImprimir_Click);
            // 
            // Agenda
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnImprimir);
            this.Controls.Add(this.btnEliminar);
            this.Controls.Add(this.btnModificar);
            this.Controls.Add(this.btnNuevo);
            this.Controls.Add(this.grdTurnosTareas);
            this.Controls.Add(this.dtpFecha);
            this.Controls.Add(this.btnSiNo);
            this.Controls.Add(this.grdAgenda);
            this.Name = "Agenda";
            this.Resize += new System.EventHandler(this.agenda_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.grdAgenda)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdTurnosTareas)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView grdAgenda;
        private System.Windows.Forms.Button btnSiNo;
        private System.Windows.Forms.MonthCalendar dtpFecha;
        private System.Windows.Forms.DataGridView grdTurnosTareas;
        private System.Windows.Forms.Button btnNuevo;
        private System.Windows.Forms.Button btnModificar;
        private System.Windows.Forms.Button btnEliminar;
        private System.Windows.Forms.Button btnImprimir;

    }
}
