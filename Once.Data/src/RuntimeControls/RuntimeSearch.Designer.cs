namespace Once.Data.RuntimeControls
{
    partial class RuntimeSearch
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

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RuntimeSearch));
            this.tblContainer = new System.Windows.Forms.TableLayoutPanel();
            this.lblSearch4 = new System.Windows.Forms.Label();
            this.lblSearch2 = new System.Windows.Forms.Label();
            this.lblSearch1 = new System.Windows.Forms.Label();
            this.cmbSearch1 = new System.Windows.Forms.ComboBox();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.cmbSearch2 = new System.Windows.Forms.ComboBox();
            this.textBox2 = new System.Windows.Forms.TextBox();
            this.grd = new AntiFlickDataGridView();
            this.btnSearch = new System.Windows.Forms.Button();
            this.lblSearch3 = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.btnSel = new System.Windows.Forms.Button();
            this.btnPrint = new System.Windows.Forms.Button();
            this.btnEmail = new System.Windows.Forms.Button();
            this.btnPhone = new System.Windows.Forms.Button();
            this.btnConfig = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.tblContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tblContainer
            // 
            this.tblContainer.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tblContainer.ColumnCount = 5;
            this.tblContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tblContainer.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 42F));
            this.tblContainer.Controls.Add(this.lblSearch4, 3, 0);
            this.tblContainer.Controls.Add(this.lblSearch2, 1, 0);
            this.tblContainer.Controls.Add(this.lblSearch1, 0, 0);
            this.tblContainer.Controls.Add(this.cmbSearch1, 0, 1);
            this.tblContainer.Controls.Add(this.textBox1, 1, 1);
            this.tblContainer.Controls.Add(this.cmbSearch2, 2, 1);
            this.tblContainer.Controls.Add(this.textBox2, 3, 1);
            this.tblContainer.Controls.Add(this.grd, 0, 2);
            this.tblContainer.Controls.Add(this.btnSearch, 4, 1);
            this.tblContainer.Controls.Add(this.lblSearch3, 2, 0);
            this.tblContainer.Controls.Add(this.flowLayoutPanel1, 0, 3);
            this.tblContainer.Location = new System.Drawing.Point(0, 0);
            this.tblContainer.Name = "tblContainer";
            this.tblContainer.RowCount = 4;
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblContainer.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 27F));
            this.tblContainer.Size = new System.Drawing.Size(534, 330);
            this.tblContainer.TabIndex = 33;
            // 
            // lblSearch4
            // 
            this.lblSearch4.AutoSize = true;
            this.lblSearch4.BackColor = System.Drawing.Color.Transparent;
            this.lblSearch4.Location = new System.Drawing.Point(372, 5);
            this.lblSearch4.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblSearch4.Name = "lblSearch4";
            this.lblSearch4.Size = new System.Drawing.Size(31, 13);
            this.lblSearch4.TabIndex = 35;
            this.lblSearch4.Text = "Text:";
            // 
            // lblSearch2
            // 
            this.lblSearch2.AutoSize = true;
            this.lblSearch2.BackColor = System.Drawing.Color.Transparent;
            this.lblSearch2.Location = new System.Drawing.Point(126, 5);
            this.lblSearch2.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblSearch2.Name = "lblSearch2";
            this.lblSearch2.Size = new System.Drawing.Size(31, 13);
            this.lblSearch2.TabIndex = 30;
            this.lblSearch2.Text = "Text:";
            // 
            // lblSearch1
            // 
            this.lblSearch1.AutoSize = true;
            this.lblSearch1.BackColor = System.Drawing.Color.Transparent;
            this.lblSearch1.Location = new System.Drawing.Point(3, 5);
            this.lblSearch1.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblSearch1.Name = "lblSearch1";
            this.lblSearch1.Size = new System.Drawing.Size(58, 13);
            this.lblSearch1.TabIndex = 25;
            this.lblSearch1.Text = "Search by:";
            // 
            // cmbSearch1
            // 
            this.cmbSearch1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSearch1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearch1.FormattingEnabled = true;
            this.cmbSearch1.Location = new System.Drawing.Point(3, 23);
            this.cmbSearch1.Name = "cmbSearch1";
            this.cmbSearch1.Size = new System.Drawing.Size(117, 21);
            this.cmbSearch1.Sorted = true;
            this.cmbSearch1.TabIndex = 0;
            // 
            // textBox1
            // 
            this.textBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox1.Location = new System.Drawing.Point(126, 23);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(117, 20);
            this.textBox1.TabIndex = 1;
            // 
            // cmbSearch2
            // 
            this.cmbSearch2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbSearch2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbSearch2.FormattingEnabled = true;
            this.cmbSearch2.Location = new System.Drawing.Point(249, 23);
            this.cmbSearch2.Name = "cmbSearch2";
            this.cmbSearch2.Size = new System.Drawing.Size(117, 21);
            this.cmbSearch2.Sorted = true;
            this.cmbSearch2.TabIndex = 2;
            // 
            // textBox2
            // 
            this.textBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox2.Location = new System.Drawing.Point(372, 23);
            this.textBox2.Name = "textBox2";
            this.textBox2.Size = new System.Drawing.Size(117, 20);
            this.textBox2.TabIndex = 3;
            // 
            // grd
            // 
            this.grd.AllowUserToAddRows = false;
            this.grd.AllowUserToDeleteRows = false;
            this.grd.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grd.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.tblContainer.SetColumnSpan(this.grd, 5);
            this.grd.Location = new System.Drawing.Point(3, 48);
            this.grd.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.grd.Name = "grd";
            this.grd.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grd.Size = new System.Drawing.Size(528, 253);
            this.grd.TabIndex = 5;
            this.grd.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.grd_MouseDoubleClick);
            // 
            // btnSearch
            // 
            this.btnSearch.Image = Once.Properties.Resources.Zoom;
            this.btnSearch.Location = new System.Drawing.Point(495, 22);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(3, 2, 3, 1);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(36, 23);
            this.btnSearch.TabIndex = 4;
            this.btnSearch.UseVisualStyleBackColor = true;
            // 
            // lblSearch3
            // 
            this.lblSearch3.AutoSize = true;
            this.lblSearch3.BackColor = System.Drawing.Color.Transparent;
            this.lblSearch3.Location = new System.Drawing.Point(249, 5);
            this.lblSearch3.Margin = new System.Windows.Forms.Padding(3, 5, 3, 0);
            this.lblSearch3.Name = "lblSearch3";
            this.lblSearch3.Size = new System.Drawing.Size(100, 13);
            this.lblSearch3.TabIndex = 33;
            this.lblSearch3.Text = "And also search by:";
            // 
            // flowLayoutPanel1
            // 
            this.tblContainer.SetColumnSpan(this.flowLayoutPanel1, 5);
            this.flowLayoutPanel1.Controls.Add(this.btnSel);
            this.flowLayoutPanel1.Controls.Add(this.btnPrint);
            this.flowLayoutPanel1.Controls.Add(this.btnEmail);
            this.flowLayoutPanel1.Controls.Add(this.btnPhone);
            this.flowLayoutPanel1.Controls.Add(this.btnConfig);
            this.flowLayoutPanel1.Controls.Add(this.btnDel);
            this.flowLayoutPanel1.Controls.Add(this.btnUpdate);
            this.flowLayoutPanel1.Controls.Add(this.btnNew);
            this.flowLayoutPanel1.Controls.Add(this.button1);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 303);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(534, 27);
            this.flowLayoutPanel1.TabIndex = 36;
            // 
            // btnSel
            // 
            this.btnSel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSel.Image = Once.Properties.Resources.Next;
            this.btnSel.Location = new System.Drawing.Point(495, 2);
            this.btnSel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.btnSel.Name = "btnSel";
            this.btnSel.Size = new System.Drawing.Size(36, 23);
            this.btnSel.TabIndex = 12;
            this.btnSel.UseVisualStyleBackColor = true;
            this.btnSel.Click += new System.EventHandler(this.btnSel_Click);
            // 
            // btnPrint
            // 
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Image = Once.Properties.Resources.Impresora;
            this.btnPrint.Location = new System.Drawing.Point(453, 2);
            this.btnPrint.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(36, 23);
            this.btnPrint.TabIndex = 13;
            this.btnPrint.UseVisualStyleBackColor = true;
            this.btnPrint.Click += new System.EventHandler(this.btnPrint_Click);
            // 
            // btnEmail
            // 
            this.btnEmail.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEmail.Image = Once.Properties.Resources.Envelope2;
            this.btnEmail.Location = new System.Drawing.Point(411, 2);
            this.btnEmail.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.btnEmail.Name = "btnEmail";
            this.btnEmail.Size = new System.Drawing.Size(36, 23);
            this.btnEmail.TabIndex = 14;
            this.btnEmail.UseVisualStyleBackColor = true;
            // 
            // btnPhone
            // 
            this.btnPhone.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPhone.Image = Once.Properties.Resources.Dial;
            this.btnPhone.Location = new System.Drawing.Point(369, 2);
            this.btnPhone.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.btnPhone.Name = "btnPhone";
            this.btnPhone.Size = new System.Drawing.Size(36, 23);
            this.btnPhone.TabIndex = 15;
            this.btnPhone.UseVisualStyleBackColor = true;
            // 
            // btnConfig
            // 
            this.btnConfig.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnConfig.Image = ((System.Drawing.Image)(resources.GetObject("btnConfig.Image")));
            this.btnConfig.Location = new System.Drawing.Point(327, 2);
            this.btnConfig.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.btnConfig.Name = "btnConfig";
            this.btnConfig.Size = new System.Drawing.Size(36, 23);
            this.btnConfig.TabIndex = 19;
            this.btnConfig.UseVisualStyleBackColor = true;
            this.btnConfig.Click += new System.EventHandler(this.btnConfig_Click);
            // 
            // btnDel
            // 
            this.btnDel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDel.Image = Once.Properties.Resources.Delete;
            this.btnDel.Location = new System.Drawing.Point(285, 2);
            this.btnDel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.btnDel.Name = "btnDel";
            this.btnDel.Size = new System.Drawing.Size(36, 23);
            this.btnDel.TabIndex = 16;
            this.btnDel.UseVisualStyleBackColor = true;
            // 
            // btnUpdate
            // 
            this.btnUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUpdate.Image = Once.Properties.Resources.TextboxHS;
            this.btnUpdate.Location = new System.Drawing.Point(243, 2);
            this.btnUpdate.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(36, 23);
            this.btnUpdate.TabIndex = 17;
            this.btnUpdate.UseVisualStyleBackColor = true;
            // 
            // btnNew
            // 
            this.btnNew.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNew.Image = Once.Properties.Resources.AddNew;
            this.btnNew.Location = new System.Drawing.Point(201, 2);
            this.btnNew.Margin = new System.Windows.Forms.Padding(3, 2, 3, 3);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(36, 23);
            this.btnNew.TabIndex = 18;
            this.btnNew.UseVisualStyleBackColor = true;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(101, 3);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(94, 21);
            this.button1.TabIndex = 20;
            this.button1.Text = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // RuntimeSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tblContainer);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "RuntimeSearch";
            this.Size = new System.Drawing.Size(534, 330);
            this.tblContainer.ResumeLayout(false);
            this.tblContainer.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grd)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblContainer;
        private System.Windows.Forms.TextBox textBox1;
        private AntiFlickDataGridView grd;
        private System.Windows.Forms.ComboBox cmbSearch1;
        private System.Windows.Forms.ComboBox cmbSearch2;
        private System.Windows.Forms.TextBox textBox2;
        private System.Windows.Forms.Label lblSearch4;
        private System.Windows.Forms.Label lblSearch2;
        private System.Windows.Forms.Label lblSearch1;
        private System.Windows.Forms.Button btnSearch;
        private System.Windows.Forms.Label lblSearch3;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.Button btnPhone;
        private System.Windows.Forms.Button btnEmail;
        private System.Windows.Forms.Button btnPrint;
        private System.Windows.Forms.Button btnSel;
        private System.Windows.Forms.Button btnConfig;
        private System.Windows.Forms.Button button1;
    }
}
