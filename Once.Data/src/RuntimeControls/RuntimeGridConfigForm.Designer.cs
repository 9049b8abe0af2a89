namespace Once.Data.RuntimeControls
{
    partial class RuntimeGridConfigForm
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.Label allowUserToResizeRowsLabel;
            System.Windows.Forms.Label autoSizeColumnsModeLabel;
            System.Windows.Forms.Label cellBorderStyleLabel;
            System.Windows.Forms.Label columnHeadersHeightSizeModeLabel;
            System.Windows.Forms.Label columnHeadersVisibleLabel;
            System.Windows.Forms.Label fontLabel;
            System.Windows.Forms.Label rowHeadersVisibleLabel;
            System.Windows.Forms.Label rowHeadersWidthSizeModeLabel;
            System.Windows.Forms.Label selectionModeLabel;
            System.Windows.Forms.Label alignmentLabel;
            System.Windows.Forms.Label backColorLabel;
            System.Windows.Forms.Label fontLabel1;
            System.Windows.Forms.Label foreColorLabel;
            System.Windows.Forms.Label alignmentLabel1;
            System.Windows.Forms.Label backColorLabel1;
            System.Windows.Forms.Label fontLabel2;
            System.Windows.Forms.Label foreColorLabel1;
            System.Windows.Forms.Label heightLabel;
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.heightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.gridViewConfigBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.alignmentComboBox1 = new System.Windows.Forms.ComboBox();
            this.backColorColorPanel1 = new Once.Lib.Controls.ColorPanel();
            this.fontFontPanel2 = new Once.Lib.Controls.FontPanel();
            this.foreColorColorPanel1 = new Once.Lib.Controls.ColorPanel();
            this.alignmentComboBox = new System.Windows.Forms.ComboBox();
            this.backColorColorPanel = new Once.Lib.Controls.ColorPanel();
            this.fontFontPanel1 = new Once.Lib.Controls.FontPanel();
            this.foreColorColorPanel = new Once.Lib.Controls.ColorPanel();
            this.allowUserToResizeRowsCheckBox = new System.Windows.Forms.CheckBox();
            this.autoSizeColumnsModeComboBox = new System.Windows.Forms.ComboBox();
            this.cellBorderStyleComboBox = new System.Windows.Forms.ComboBox();
            this.columnHeadersHeightSizeModeComboBox = new System.Windows.Forms.ComboBox();
            this.columnHeadersVisibleCheckBox = new System.Windows.Forms.CheckBox();
            this.fontFontPanel = new Once.Lib.Controls.FontPanel();
            this.rowHeadersVisibleCheckBox = new System.Windows.Forms.CheckBox();
            this.rowHeadersWidthSizeModeComboBox = new System.Windows.Forms.ComboBox();
            this.selectionModeComboBox = new System.Windows.Forms.ComboBox();
            allowUserToResizeRowsLabel = new System.Windows.Forms.Label();
            autoSizeColumnsModeLabel = new System.Windows.Forms.Label();
            cellBorderStyleLabel = new System.Windows.Forms.Label();
            columnHeadersHeightSizeModeLabel = new System.Windows.Forms.Label();
            columnHeadersVisibleLabel = new System.Windows.Forms.Label();
            fontLabel = new System.Windows.Forms.Label();
            rowHeadersVisibleLabel = new System.Windows.Forms.Label();
            rowHeadersWidthSizeModeLabel = new System.Windows.Forms.Label();
            selectionModeLabel = new System.Windows.Forms.Label();
            alignmentLabel = new System.Windows.Forms.Label();
            backColorLabel = new System.Windows.Forms.Label();
            fontLabel1 = new System.Windows.Forms.Label();
            foreColorLabel = new System.Windows.Forms.Label();
            alignmentLabel1 = new System.Windows.Forms.Label();
            backColorLabel1 = new System.Windows.Forms.Label();
            fontLabel2 = new System.Windows.Forms.Label();
            foreColorLabel1 = new System.Windows.Forms.Label();
            heightLabel = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).BeginInit();
            // The grid settings' source is not initialised in a batch: Mono's BindingSource has no list until EndInit, and a
            // binding to a nested member (SerializableRowTemplate.Height) then fails.
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.SetChildIndex(this.tabPage2, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // tabPage1
            // 
            this.tabPage1.Size = new System.Drawing.Size(586, 296);
            this.tabPage1.Text = "General";
            // 
            // allowUserToResizeRowsLabel
            // 
            allowUserToResizeRowsLabel.AutoSize = true;
            allowUserToResizeRowsLabel.Location = new System.Drawing.Point(19, 18);
            allowUserToResizeRowsLabel.Name = "allowUserToResizeRowsLabel";
            allowUserToResizeRowsLabel.Size = new System.Drawing.Size(141, 13);
            allowUserToResizeRowsLabel.TabIndex = 0;
            allowUserToResizeRowsLabel.Text = "Allow User To Resize Rows:";
            // 
            // autoSizeColumnsModeLabel
            // 
            autoSizeColumnsModeLabel.AutoSize = true;
            autoSizeColumnsModeLabel.Location = new System.Drawing.Point(19, 46);
            autoSizeColumnsModeLabel.Name = "autoSizeColumnsModeLabel";
            autoSizeColumnsModeLabel.Size = new System.Drawing.Size(128, 13);
            autoSizeColumnsModeLabel.TabIndex = 2;
            autoSizeColumnsModeLabel.Text = "Auto Size Columns Mode:";
            // 
            // cellBorderStyleLabel
            // 
            cellBorderStyleLabel.AutoSize = true;
            cellBorderStyleLabel.Location = new System.Drawing.Point(19, 73);
            cellBorderStyleLabel.Name = "cellBorderStyleLabel";
            cellBorderStyleLabel.Size = new System.Drawing.Size(87, 13);
            cellBorderStyleLabel.TabIndex = 4;
            cellBorderStyleLabel.Text = "Cell Border Style:";
            // 
            // columnHeadersHeightSizeModeLabel
            // 
            columnHeadersHeightSizeModeLabel.AutoSize = true;
            columnHeadersHeightSizeModeLabel.Location = new System.Drawing.Point(19, 100);
            columnHeadersHeightSizeModeLabel.Name = "columnHeadersHeightSizeModeLabel";
            columnHeadersHeightSizeModeLabel.Size = new System.Drawing.Size(175, 13);
            columnHeadersHeightSizeModeLabel.TabIndex = 6;
            columnHeadersHeightSizeModeLabel.Text = "Column Headers Height Size Mode:";
            // 
            // columnHeadersVisibleLabel
            // 
            columnHeadersVisibleLabel.AutoSize = true;
            columnHeadersVisibleLabel.Location = new System.Drawing.Point(19, 129);
            columnHeadersVisibleLabel.Name = "columnHeadersVisibleLabel";
            columnHeadersVisibleLabel.Size = new System.Drawing.Size(121, 13);
            columnHeadersVisibleLabel.TabIndex = 8;
            columnHeadersVisibleLabel.Text = "Column Headers Visible:";
            // 
            // fontLabel
            // 
            fontLabel.AutoSize = true;
            fontLabel.Location = new System.Drawing.Point(19, 154);
            fontLabel.Name = "fontLabel";
            fontLabel.Size = new System.Drawing.Size(31, 13);
            fontLabel.TabIndex = 10;
            fontLabel.Text = "Font:";
            // 
            // rowHeadersVisibleLabel
            // 
            rowHeadersVisibleLabel.AutoSize = true;
            rowHeadersVisibleLabel.Location = new System.Drawing.Point(19, 187);
            rowHeadersVisibleLabel.Name = "rowHeadersVisibleLabel";
            rowHeadersVisibleLabel.Size = new System.Drawing.Size(108, 13);
            rowHeadersVisibleLabel.TabIndex = 12;
            rowHeadersVisibleLabel.Text = "Row Headers Visible:";
            // 
            // rowHeadersWidthSizeModeLabel
            // 
            rowHeadersWidthSizeModeLabel.AutoSize = true;
            rowHeadersWidthSizeModeLabel.Location = new System.Drawing.Point(19, 215);
            rowHeadersWidthSizeModeLabel.Name = "rowHeadersWidthSizeModeLabel";
            rowHeadersWidthSizeModeLabel.Size = new System.Drawing.Size(159, 13);
            rowHeadersWidthSizeModeLabel.TabIndex = 14;
            rowHeadersWidthSizeModeLabel.Text = "Row Headers Width Size Mode:";
            // 
            // selectionModeLabel
            // 
            selectionModeLabel.AutoSize = true;
            selectionModeLabel.Location = new System.Drawing.Point(19, 242);
            selectionModeLabel.Name = "selectionModeLabel";
            selectionModeLabel.Size = new System.Drawing.Size(84, 13);
            selectionModeLabel.TabIndex = 16;
            selectionModeLabel.Text = "Selection Mode:";
            // 
            // alignmentLabel
            // 
            alignmentLabel.AutoSize = true;
            alignmentLabel.Location = new System.Drawing.Point(19, 303);
            alignmentLabel.Name = "alignmentLabel";
            alignmentLabel.Size = new System.Drawing.Size(56, 13);
            alignmentLabel.TabIndex = 18;
            alignmentLabel.Text = "Alignment:";
            // 
            // backColorLabel
            // 
            backColorLabel.AutoSize = true;
            backColorLabel.Location = new System.Drawing.Point(19, 327);
            backColorLabel.Name = "backColorLabel";
            backColorLabel.Size = new System.Drawing.Size(62, 13);
            backColorLabel.TabIndex = 20;
            backColorLabel.Text = "Back Color:";
            // 
            // fontLabel1
            // 
            fontLabel1.AutoSize = true;
            fontLabel1.Location = new System.Drawing.Point(19, 355);
            fontLabel1.Name = "fontLabel1";
            fontLabel1.Size = new System.Drawing.Size(31, 13);
            fontLabel1.TabIndex = 22;
            fontLabel1.Text = "Font:";
            // 
            // foreColorLabel
            // 
            foreColorLabel.AutoSize = true;
            foreColorLabel.Location = new System.Drawing.Point(19, 383);
            foreColorLabel.Name = "foreColorLabel";
            foreColorLabel.Size = new System.Drawing.Size(58, 13);
            foreColorLabel.TabIndex = 24;
            foreColorLabel.Text = "Fore Color:";
            // 
            // alignmentLabel1
            // 
            alignmentLabel1.AutoSize = true;
            alignmentLabel1.Location = new System.Drawing.Point(19, 448);
            alignmentLabel1.Name = "alignmentLabel1";
            alignmentLabel1.Size = new System.Drawing.Size(56, 13);
            alignmentLabel1.TabIndex = 26;
            alignmentLabel1.Text = "Alignment:";
            // 
            // backColorLabel1
            // 
            backColorLabel1.AutoSize = true;
            backColorLabel1.Location = new System.Drawing.Point(19, 472);
            backColorLabel1.Name = "backColorLabel1";
            backColorLabel1.Size = new System.Drawing.Size(62, 13);
            backColorLabel1.TabIndex = 28;
            backColorLabel1.Text = "Back Color:";
            // 
            // fontLabel2
            // 
            fontLabel2.AutoSize = true;
            fontLabel2.Location = new System.Drawing.Point(19, 500);
            fontLabel2.Name = "fontLabel2";
            fontLabel2.Size = new System.Drawing.Size(31, 13);
            fontLabel2.TabIndex = 30;
            fontLabel2.Text = "Font:";
            // 
            // foreColorLabel1
            // 
            foreColorLabel1.AutoSize = true;
            foreColorLabel1.Location = new System.Drawing.Point(19, 528);
            foreColorLabel1.Name = "foreColorLabel1";
            foreColorLabel1.Size = new System.Drawing.Size(58, 13);
            foreColorLabel1.TabIndex = 32;
            foreColorLabel1.Text = "Fore Color:";
            // 
            // heightLabel
            // 
            heightLabel.AutoSize = true;
            heightLabel.Location = new System.Drawing.Point(19, 590);
            heightLabel.Name = "heightLabel";
            heightLabel.Size = new System.Drawing.Size(41, 13);
            heightLabel.TabIndex = 34;
            heightLabel.Text = "Height:";
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Controls.Add(heightLabel);
            this.tabPage2.Controls.Add(this.heightNumericUpDown);
            this.tabPage2.Controls.Add(alignmentLabel1);
            this.tabPage2.Controls.Add(this.alignmentComboBox1);
            this.tabPage2.Controls.Add(backColorLabel1);
            this.tabPage2.Controls.Add(this.backColorColorPanel1);
            this.tabPage2.Controls.Add(fontLabel2);
            this.tabPage2.Controls.Add(this.fontFontPanel2);
            this.tabPage2.Controls.Add(foreColorLabel1);
            this.tabPage2.Controls.Add(this.foreColorColorPanel1);
            this.tabPage2.Controls.Add(alignmentLabel);
            this.tabPage2.Controls.Add(this.alignmentComboBox);
            this.tabPage2.Controls.Add(backColorLabel);
            this.tabPage2.Controls.Add(this.backColorColorPanel);
            this.tabPage2.Controls.Add(fontLabel1);
            this.tabPage2.Controls.Add(this.fontFontPanel1);
            this.tabPage2.Controls.Add(foreColorLabel);
            this.tabPage2.Controls.Add(this.foreColorColorPanel);
            this.tabPage2.Controls.Add(allowUserToResizeRowsLabel);
            this.tabPage2.Controls.Add(this.allowUserToResizeRowsCheckBox);
            this.tabPage2.Controls.Add(autoSizeColumnsModeLabel);
            this.tabPage2.Controls.Add(this.autoSizeColumnsModeComboBox);
            this.tabPage2.Controls.Add(cellBorderStyleLabel);
            this.tabPage2.Controls.Add(this.cellBorderStyleComboBox);
            this.tabPage2.Controls.Add(columnHeadersHeightSizeModeLabel);
            this.tabPage2.Controls.Add(this.columnHeadersHeightSizeModeComboBox);
            this.tabPage2.Controls.Add(columnHeadersVisibleLabel);
            this.tabPage2.Controls.Add(this.columnHeadersVisibleCheckBox);
            this.tabPage2.Controls.Add(fontLabel);
            this.tabPage2.Controls.Add(this.fontFontPanel);
            this.tabPage2.Controls.Add(rowHeadersVisibleLabel);
            this.tabPage2.Controls.Add(this.rowHeadersVisibleCheckBox);
            this.tabPage2.Controls.Add(rowHeadersWidthSizeModeLabel);
            this.tabPage2.Controls.Add(this.rowHeadersWidthSizeModeComboBox);
            this.tabPage2.Controls.Add(selectionModeLabel);
            this.tabPage2.Controls.Add(this.selectionModeComboBox);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(586, 321);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Grid";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // gridViewConfigBindingSource
            // 
            this.gridViewConfigBindingSource.DataSource = typeof(Once.Data.SerializableGridView);
            // 
            // heightNumericUpDown
            // 
            this.heightNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.gridViewConfigBindingSource, "SerializableRowTemplate.Height", true));
            this.heightNumericUpDown.Location = new System.Drawing.Point(66, 590);
            this.heightNumericUpDown.Name = "heightNumericUpDown";
            this.heightNumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.heightNumericUpDown.TabIndex = 35;
            // 
            // alignmentComboBox1
            // 
            this.alignmentComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "SerializableRowsDefaultCellStyle.Alignment", true));
            this.alignmentComboBox1.FormattingEnabled = true;
            this.alignmentComboBox1.Location = new System.Drawing.Point(87, 445);
            this.alignmentComboBox1.Name = "alignmentComboBox1";
            this.alignmentComboBox1.Size = new System.Drawing.Size(180, 21);
            this.alignmentComboBox1.TabIndex = 27;
            // 
            // backColorColorPanel1
            // 
            this.backColorColorPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.backColorColorPanel1.Color = System.Drawing.Color.Empty;
            this.backColorColorPanel1.DataBindings.Add(new System.Windows.Forms.Binding("Color", this.gridViewConfigBindingSource, "SerializableRowsDefaultCellStyle.BackColor", true));
            this.backColorColorPanel1.Location = new System.Drawing.Point(87, 472);
            this.backColorColorPanel1.MinimumSize = new System.Drawing.Size(0, 22);
            this.backColorColorPanel1.Name = "backColorColorPanel1";
            this.backColorColorPanel1.Size = new System.Drawing.Size(180, 22);
            this.backColorColorPanel1.TabIndex = 29;
            // 
            // fontFontPanel2
            // 
            this.fontFontPanel2.DataBindings.Add(new System.Windows.Forms.Binding("FontSel", this.gridViewConfigBindingSource, "SerializableRowsDefaultCellStyle.Font", true));
            this.fontFontPanel2.FontColor = System.Drawing.Color.Empty;
            this.fontFontPanel2.FontSel = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.fontFontPanel2.Location = new System.Drawing.Point(87, 500);
            this.fontFontPanel2.Name = "fontFontPanel2";
            this.fontFontPanel2.ShowColor = false;
            this.fontFontPanel2.Size = new System.Drawing.Size(180, 22);
            this.fontFontPanel2.TabIndex = 31;
            // 
            // foreColorColorPanel1
            // 
            this.foreColorColorPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.foreColorColorPanel1.Color = System.Drawing.Color.Empty;
            this.foreColorColorPanel1.DataBindings.Add(new System.Windows.Forms.Binding("Color", this.gridViewConfigBindingSource, "SerializableRowsDefaultCellStyle.ForeColor", true));
            this.foreColorColorPanel1.Location = new System.Drawing.Point(87, 528);
            this.foreColorColorPanel1.MinimumSize = new System.Drawing.Size(0, 22);
            this.foreColorColorPanel1.Name = "foreColorColorPanel1";
            this.foreColorColorPanel1.Size = new System.Drawing.Size(180, 22);
            this.foreColorColorPanel1.TabIndex = 33;
            // 
            // alignmentComboBox
            // 
            this.alignmentComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "SerializableAlternatingRowsDefaultCellStyle.Alignment", true));
            this.alignmentComboBox.FormattingEnabled = true;
            this.alignmentComboBox.Location = new System.Drawing.Point(87, 300);
            this.alignmentComboBox.Name = "alignmentComboBox";
            this.alignmentComboBox.Size = new System.Drawing.Size(180, 21);
            this.alignmentComboBox.TabIndex = 19;
            // 
            // backColorColorPanel
            // 
            this.backColorColorPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.backColorColorPanel.Color = System.Drawing.Color.Empty;
            this.backColorColorPanel.DataBindings.Add(new System.Windows.Forms.Binding("Color", this.gridViewConfigBindingSource, "SerializableAlternatingRowsDefaultCellStyle.BackColor", true));
            this.backColorColorPanel.Location = new System.Drawing.Point(87, 327);
            this.backColorColorPanel.MinimumSize = new System.Drawing.Size(0, 22);
            this.backColorColorPanel.Name = "backColorColorPanel";
            this.backColorColorPanel.Size = new System.Drawing.Size(180, 22);
            this.backColorColorPanel.TabIndex = 21;
            // 
            // fontFontPanel1
            // 
            this.fontFontPanel1.DataBindings.Add(new System.Windows.Forms.Binding("FontSel", this.gridViewConfigBindingSource, "SerializableAlternatingRowsDefaultCellStyle.Font", true));
            this.fontFontPanel1.FontColor = System.Drawing.Color.Empty;
            this.fontFontPanel1.FontSel = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.fontFontPanel1.Location = new System.Drawing.Point(87, 355);
            this.fontFontPanel1.Name = "fontFontPanel1";
            this.fontFontPanel1.ShowColor = false;
            this.fontFontPanel1.Size = new System.Drawing.Size(180, 22);
            this.fontFontPanel1.TabIndex = 23;
            // 
            // foreColorColorPanel
            // 
            this.foreColorColorPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.foreColorColorPanel.Color = System.Drawing.Color.Empty;
            this.foreColorColorPanel.DataBindings.Add(new System.Windows.Forms.Binding("Color", this.gridViewConfigBindingSource, "SerializableAlternatingRowsDefaultCellStyle.ForeColor", true));
            this.foreColorColorPanel.Location = new System.Drawing.Point(87, 383);
            this.foreColorColorPanel.MinimumSize = new System.Drawing.Size(0, 22);
            this.foreColorColorPanel.Name = "foreColorColorPanel";
            this.foreColorColorPanel.Size = new System.Drawing.Size(180, 22);
            this.foreColorColorPanel.TabIndex = 25;
            // 
            // allowUserToResizeRowsCheckBox
            // 
            this.allowUserToResizeRowsCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.gridViewConfigBindingSource, "AllowUserToResizeRows", true));
            this.allowUserToResizeRowsCheckBox.Location = new System.Drawing.Point(200, 13);
            this.allowUserToResizeRowsCheckBox.Name = "allowUserToResizeRowsCheckBox";
            this.allowUserToResizeRowsCheckBox.Size = new System.Drawing.Size(180, 24);
            this.allowUserToResizeRowsCheckBox.TabIndex = 1;
            // 
            // autoSizeColumnsModeComboBox
            // 
            this.autoSizeColumnsModeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "AutoSizeColumnsMode", true));
            this.autoSizeColumnsModeComboBox.FormattingEnabled = true;
            this.autoSizeColumnsModeComboBox.Location = new System.Drawing.Point(200, 43);
            this.autoSizeColumnsModeComboBox.Name = "autoSizeColumnsModeComboBox";
            this.autoSizeColumnsModeComboBox.Size = new System.Drawing.Size(180, 21);
            this.autoSizeColumnsModeComboBox.TabIndex = 3;
            // 
            // cellBorderStyleComboBox
            // 
            this.cellBorderStyleComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "CellBorderStyle", true));
            this.cellBorderStyleComboBox.FormattingEnabled = true;
            this.cellBorderStyleComboBox.Location = new System.Drawing.Point(200, 70);
            this.cellBorderStyleComboBox.Name = "cellBorderStyleComboBox";
            this.cellBorderStyleComboBox.Size = new System.Drawing.Size(180, 21);
            this.cellBorderStyleComboBox.TabIndex = 5;
            // 
            // columnHeadersHeightSizeModeComboBox
            // 
            this.columnHeadersHeightSizeModeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "ColumnHeadersHeightSizeMode", true));
            this.columnHeadersHeightSizeModeComboBox.FormattingEnabled = true;
            this.columnHeadersHeightSizeModeComboBox.Location = new System.Drawing.Point(200, 97);
            this.columnHeadersHeightSizeModeComboBox.Name = "columnHeadersHeightSizeModeComboBox";
            this.columnHeadersHeightSizeModeComboBox.Size = new System.Drawing.Size(180, 21);
            this.columnHeadersHeightSizeModeComboBox.TabIndex = 7;
            // 
            // columnHeadersVisibleCheckBox
            // 
            this.columnHeadersVisibleCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.gridViewConfigBindingSource, "ColumnHeadersVisible", true));
            this.columnHeadersVisibleCheckBox.Location = new System.Drawing.Point(200, 124);
            this.columnHeadersVisibleCheckBox.Name = "columnHeadersVisibleCheckBox";
            this.columnHeadersVisibleCheckBox.Size = new System.Drawing.Size(180, 24);
            this.columnHeadersVisibleCheckBox.TabIndex = 9;
            // 
            // fontFontPanel
            // 
            this.fontFontPanel.DataBindings.Add(new System.Windows.Forms.Binding("FontSel", this.gridViewConfigBindingSource, "Font", true));
            this.fontFontPanel.FontColor = System.Drawing.Color.Empty;
            this.fontFontPanel.FontSel = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.fontFontPanel.Location = new System.Drawing.Point(200, 154);
            this.fontFontPanel.Name = "fontFontPanel";
            this.fontFontPanel.ShowColor = false;
            this.fontFontPanel.Size = new System.Drawing.Size(180, 22);
            this.fontFontPanel.TabIndex = 11;
            // 
            // rowHeadersVisibleCheckBox
            // 
            this.rowHeadersVisibleCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.gridViewConfigBindingSource, "RowHeadersVisible", true));
            this.rowHeadersVisibleCheckBox.Location = new System.Drawing.Point(200, 182);
            this.rowHeadersVisibleCheckBox.Name = "rowHeadersVisibleCheckBox";
            this.rowHeadersVisibleCheckBox.Size = new System.Drawing.Size(180, 24);
            this.rowHeadersVisibleCheckBox.TabIndex = 13;
            // 
            // rowHeadersWidthSizeModeComboBox
            // 
            this.rowHeadersWidthSizeModeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "RowHeadersWidthSizeMode", true));
            this.rowHeadersWidthSizeModeComboBox.FormattingEnabled = true;
            this.rowHeadersWidthSizeModeComboBox.Location = new System.Drawing.Point(200, 212);
            this.rowHeadersWidthSizeModeComboBox.Name = "rowHeadersWidthSizeModeComboBox";
            this.rowHeadersWidthSizeModeComboBox.Size = new System.Drawing.Size(180, 21);
            this.rowHeadersWidthSizeModeComboBox.TabIndex = 15;
            // 
            // selectionModeComboBox
            // 
            this.selectionModeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "SelectionMode", true));
            this.selectionModeComboBox.FormattingEnabled = true;
            this.selectionModeComboBox.Location = new System.Drawing.Point(200, 239);
            this.selectionModeComboBox.Name = "selectionModeComboBox";
            this.selectionModeComboBox.Size = new System.Drawing.Size(180, 21);
            this.selectionModeComboBox.TabIndex = 17;
            // 
            // RuntimeGridConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(594, 347);
            this.Name = "RuntimeGridConfig";
            this.Text = "RuntimeGridConfig";
            this.tabControl1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.NumericUpDown heightNumericUpDown;
        private System.Windows.Forms.BindingSource gridViewConfigBindingSource;
        private System.Windows.Forms.ComboBox alignmentComboBox1;
        private Once.Lib.Controls.ColorPanel backColorColorPanel1;
        private Once.Lib.Controls.FontPanel fontFontPanel2;
        private Once.Lib.Controls.ColorPanel foreColorColorPanel1;
        private System.Windows.Forms.ComboBox alignmentComboBox;
        private Once.Lib.Controls.ColorPanel backColorColorPanel;
        private Once.Lib.Controls.FontPanel fontFontPanel1;
        private Once.Lib.Controls.ColorPanel foreColorColorPanel;
        private System.Windows.Forms.CheckBox allowUserToResizeRowsCheckBox;
        private System.Windows.Forms.ComboBox autoSizeColumnsModeComboBox;
        private System.Windows.Forms.ComboBox cellBorderStyleComboBox;
        private System.Windows.Forms.ComboBox columnHeadersHeightSizeModeComboBox;
        private System.Windows.Forms.CheckBox columnHeadersVisibleCheckBox;
        private Once.Lib.Controls.FontPanel fontFontPanel;
        private System.Windows.Forms.CheckBox rowHeadersVisibleCheckBox;
        private System.Windows.Forms.ComboBox rowHeadersWidthSizeModeComboBox;
        private System.Windows.Forms.ComboBox selectionModeComboBox;
    }
}
