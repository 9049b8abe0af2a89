namespace Once.Data.RuntimeControls
{
    partial class RuntimeSearchConfigForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.CheckBox allowCreateIfDoesntExistsCheckBox;
        private System.Windows.Forms.BindingSource searchConfigBindingSource;
        private System.Windows.Forms.CheckBox autoFillGridOnStartCheckBox;
        private Lib.Controls.FontPanel comboFontFontPanel;
        private Lib.Controls.ColorPanel comboFontColorColorPanel;
        private System.Windows.Forms.NumericUpDown leftLevelNumericUpDown;
        private System.Windows.Forms.CheckBox rememberColsWidthCheckBox;
        private System.Windows.Forms.CheckBox searchOnKeyStrokeCheckBox;
        private System.Windows.Forms.CheckBox showAddUpdateDeleteCheckBox;
        private System.Windows.Forms.CheckBox showComboWithValuesForFKCheckBox;
        private System.Windows.Forms.CheckBox showEmailCheckBox;
        private System.Windows.Forms.CheckBox showForeignKeysCheckBox;
        private System.Windows.Forms.CheckBox showNewFieldsCheckBox;
        private System.Windows.Forms.CheckBox showPhoneCheckBox;
        private System.Windows.Forms.CheckBox showPrimaryKeysCheckBox;
        private System.Windows.Forms.CheckBox showPrinterCheckBox;
        private System.Windows.Forms.CheckBox showSelectCheckBox;
        private Lib.Controls.FontPanel textboxFontFontPanel;
        private Lib.Controls.ColorPanel textboxFontColorColorPanel;
        private System.Windows.Forms.CheckBox toRightCheckBox;
        private System.Windows.Forms.ComboBox wildCardComboBox;
        private System.Windows.Forms.NumericUpDown heightNumericUpDown;
        private System.Windows.Forms.BindingSource gridViewConfigBindingSource;
        private System.Windows.Forms.ComboBox alignmentComboBox1;
        private Lib.Controls.ColorPanel backColorColorPanel1;
        private Lib.Controls.FontPanel fontFontPanel2;
        private Lib.Controls.ColorPanel foreColorColorPanel1;
        private System.Windows.Forms.ComboBox alignmentComboBox;
        private Lib.Controls.ColorPanel backColorColorPanel;
        private Lib.Controls.FontPanel fontFontPanel1;
        private Lib.Controls.ColorPanel foreColorColorPanel;
        private System.Windows.Forms.CheckBox allowUserToResizeRowsCheckBox;
        private System.Windows.Forms.ComboBox autoSizeColumnsModeComboBox;
        private System.Windows.Forms.ComboBox cellBorderStyleComboBox;
        private System.Windows.Forms.ComboBox columnHeadersHeightSizeModeComboBox;
        private System.Windows.Forms.CheckBox columnHeadersVisibleCheckBox;
        private Lib.Controls.FontPanel fontFontPanel;
        private System.Windows.Forms.CheckBox rowHeadersVisibleCheckBox;
        private System.Windows.Forms.ComboBox rowHeadersWidthSizeModeComboBox;
        private System.Windows.Forms.ComboBox selectionModeComboBox;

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
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.searchConfigBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.allowCreateIfDoesntExistsCheckBox = new System.Windows.Forms.CheckBox();
            this.autoFillGridOnStartCheckBox = new System.Windows.Forms.CheckBox();
            this.comboFontFontPanel = new Once.Lib.Controls.FontPanel();
            this.comboFontColorColorPanel = new Once.Lib.Controls.ColorPanel();
            this.leftLevelNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.rememberColsWidthCheckBox = new System.Windows.Forms.CheckBox();
            this.searchOnKeyStrokeCheckBox = new System.Windows.Forms.CheckBox();
            this.showAddUpdateDeleteCheckBox = new System.Windows.Forms.CheckBox();
            this.showComboWithValuesForFKCheckBox = new System.Windows.Forms.CheckBox();
            this.showEmailCheckBox = new System.Windows.Forms.CheckBox();
            this.showForeignKeysCheckBox = new System.Windows.Forms.CheckBox();
            this.showNewFieldsCheckBox = new System.Windows.Forms.CheckBox();
            this.showPhoneCheckBox = new System.Windows.Forms.CheckBox();
            this.showPrimaryKeysCheckBox = new System.Windows.Forms.CheckBox();
            this.showPrinterCheckBox = new System.Windows.Forms.CheckBox();
            this.showSelectCheckBox = new System.Windows.Forms.CheckBox();
            this.textboxFontFontPanel = new Once.Lib.Controls.FontPanel();
            this.textboxFontColorColorPanel = new Once.Lib.Controls.ColorPanel();
            this.toRightCheckBox = new System.Windows.Forms.CheckBox();
            this.wildCardComboBox = new System.Windows.Forms.ComboBox();
            this.gridViewConfigBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.allowUserToResizeRowsCheckBox = new System.Windows.Forms.CheckBox();
            this.autoSizeColumnsModeComboBox = new System.Windows.Forms.ComboBox();
            this.cellBorderStyleComboBox = new System.Windows.Forms.ComboBox();
            this.columnHeadersHeightSizeModeComboBox = new System.Windows.Forms.ComboBox();
            this.columnHeadersVisibleCheckBox = new System.Windows.Forms.CheckBox();
            this.fontFontPanel = new Once.Lib.Controls.FontPanel();
            this.rowHeadersVisibleCheckBox = new System.Windows.Forms.CheckBox();
            this.rowHeadersWidthSizeModeComboBox = new System.Windows.Forms.ComboBox();
            this.selectionModeComboBox = new System.Windows.Forms.ComboBox();
            this.alignmentComboBox = new System.Windows.Forms.ComboBox();
            this.backColorColorPanel = new Once.Lib.Controls.ColorPanel();
            this.fontFontPanel1 = new Once.Lib.Controls.FontPanel();
            this.foreColorColorPanel = new Once.Lib.Controls.ColorPanel();
            this.alignmentComboBox1 = new System.Windows.Forms.ComboBox();
            this.backColorColorPanel1 = new Once.Lib.Controls.ColorPanel();
            this.fontFontPanel2 = new Once.Lib.Controls.FontPanel();
            this.foreColorColorPanel1 = new Once.Lib.Controls.ColorPanel();
            this.heightNumericUpDown = new System.Windows.Forms.NumericUpDown();
            System.Windows.Forms.Label lb1 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb2 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb3 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb4 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb5 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb6 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb7 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb8 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb9 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb10 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb11 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb12 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb13 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb14 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb15 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb16 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb17 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb18 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb19 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb20 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb21 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb22 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb23 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb24 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb25 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb26 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb27 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb28 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb29 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb30 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb31 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb32 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb33 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb34 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb35 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb36 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb37 = new System.Windows.Forms.Label();
            System.Windows.Forms.Label lb38 = new System.Windows.Forms.Label();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchConfigBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftLevelNumericUpDown)).BeginInit();
            // The grid settings' source is not initialised in a batch: Mono's BindingSource has no list until EndInit, and a
            // binding to a nested member (SerializableRowTemplate.Height) then fails.
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.SetChildIndex(this.tabPage3, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPage2, 0);
            this.tabControl1.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(lb1);
            this.tabPage1.Controls.Add(this.allowCreateIfDoesntExistsCheckBox);
            this.tabPage1.Controls.Add(lb2);
            this.tabPage1.Controls.Add(this.autoFillGridOnStartCheckBox);
            this.tabPage1.Controls.Add(lb3);
            this.tabPage1.Controls.Add(this.comboFontFontPanel);
            this.tabPage1.Controls.Add(lb4);
            this.tabPage1.Controls.Add(this.comboFontColorColorPanel);
            this.tabPage1.Controls.Add(lb5);
            this.tabPage1.Controls.Add(this.leftLevelNumericUpDown);
            this.tabPage1.Controls.Add(lb6);
            this.tabPage1.Controls.Add(this.rememberColsWidthCheckBox);
            this.tabPage1.Controls.Add(lb7);
            this.tabPage1.Controls.Add(this.searchOnKeyStrokeCheckBox);
            this.tabPage1.Controls.Add(lb8);
            this.tabPage1.Controls.Add(this.showAddUpdateDeleteCheckBox);
            this.tabPage1.Controls.Add(lb9);
            this.tabPage1.Controls.Add(this.showComboWithValuesForFKCheckBox);
            this.tabPage1.Controls.Add(lb10);
            this.tabPage1.Controls.Add(this.showEmailCheckBox);
            this.tabPage1.Controls.Add(lb11);
            this.tabPage1.Controls.Add(this.showForeignKeysCheckBox);
            this.tabPage1.Controls.Add(lb12);
            this.tabPage1.Controls.Add(this.showNewFieldsCheckBox);
            this.tabPage1.Controls.Add(lb13);
            this.tabPage1.Controls.Add(this.showPhoneCheckBox);
            this.tabPage1.Controls.Add(lb14);
            this.tabPage1.Controls.Add(this.showPrimaryKeysCheckBox);
            this.tabPage1.Controls.Add(lb15);
            this.tabPage1.Controls.Add(this.showPrinterCheckBox);
            this.tabPage1.Controls.Add(lb16);
            this.tabPage1.Controls.Add(this.showSelectCheckBox);
            this.tabPage1.Controls.Add(lb17);
            this.tabPage1.Controls.Add(this.textboxFontFontPanel);
            this.tabPage1.Controls.Add(lb18);
            this.tabPage1.Controls.Add(this.textboxFontColorColorPanel);
            this.tabPage1.Controls.Add(lb19);
            this.tabPage1.Controls.Add(this.toRightCheckBox);
            this.tabPage1.Controls.Add(lb20);
            this.tabPage1.Controls.Add(this.wildCardComboBox);
            this.tabPage1.Text = "General";
            // 
            // tabPage2
            // 
            this.tabPage2.AutoScroll = true;
            this.tabPage2.Controls.Add(lb38);
            this.tabPage2.Controls.Add(this.heightNumericUpDown);
            this.tabPage2.Controls.Add(lb34);
            this.tabPage2.Controls.Add(this.alignmentComboBox1);
            this.tabPage2.Controls.Add(lb35);
            this.tabPage2.Controls.Add(this.backColorColorPanel1);
            this.tabPage2.Controls.Add(lb36);
            this.tabPage2.Controls.Add(this.fontFontPanel2);
            this.tabPage2.Controls.Add(lb37);
            this.tabPage2.Controls.Add(this.foreColorColorPanel1);
            this.tabPage2.Controls.Add(lb30);
            this.tabPage2.Controls.Add(this.alignmentComboBox);
            this.tabPage2.Controls.Add(lb31);
            this.tabPage2.Controls.Add(this.backColorColorPanel);
            this.tabPage2.Controls.Add(lb32);
            this.tabPage2.Controls.Add(this.fontFontPanel1);
            this.tabPage2.Controls.Add(lb33);
            this.tabPage2.Controls.Add(this.foreColorColorPanel);
            this.tabPage2.Controls.Add(lb21);
            this.tabPage2.Controls.Add(this.allowUserToResizeRowsCheckBox);
            this.tabPage2.Controls.Add(lb22);
            this.tabPage2.Controls.Add(this.autoSizeColumnsModeComboBox);
            this.tabPage2.Controls.Add(lb23);
            this.tabPage2.Controls.Add(this.cellBorderStyleComboBox);
            this.tabPage2.Controls.Add(lb24);
            this.tabPage2.Controls.Add(this.columnHeadersHeightSizeModeComboBox);
            this.tabPage2.Controls.Add(lb25);
            this.tabPage2.Controls.Add(this.columnHeadersVisibleCheckBox);
            this.tabPage2.Controls.Add(lb26);
            this.tabPage2.Controls.Add(this.fontFontPanel);
            this.tabPage2.Controls.Add(lb27);
            this.tabPage2.Controls.Add(this.rowHeadersVisibleCheckBox);
            this.tabPage2.Controls.Add(lb28);
            this.tabPage2.Controls.Add(this.rowHeadersWidthSizeModeComboBox);
            this.tabPage2.Controls.Add(lb29);
            this.tabPage2.Controls.Add(this.selectionModeComboBox);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(586, 321);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Grid";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(586, 321);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Fields";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // searchConfigBindingSource
            // 
            this.searchConfigBindingSource.DataSource = typeof(Once.Data.RuntimeSearchConfig);
            // 
            // lb1
            // 
            lb1.AutoSize = true;
            lb1.Location = new System.Drawing.Point(25, 20);
            lb1.Name = "allowCreateIfDoesntExistsLabel";
            lb1.Size = new System.Drawing.Size(145, 13);
            lb1.TabIndex = 0;
            lb1.Text = "Allow Create If Doesnt Exists:";
            // 
            // allowCreateIfDoesntExistsCheckBox
            // 
            this.allowCreateIfDoesntExistsCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "AllowCreateIfDoesntExists", true));
            this.allowCreateIfDoesntExistsCheckBox.Location = new System.Drawing.Point(198, 15);
            this.allowCreateIfDoesntExistsCheckBox.Name = "allowCreateIfDoesntExistsCheckBox";
            this.allowCreateIfDoesntExistsCheckBox.Size = new System.Drawing.Size(180, 24);
            this.allowCreateIfDoesntExistsCheckBox.TabIndex = 1;
            // 
            // lb2
            // 
            lb2.AutoSize = true;
            lb2.Location = new System.Drawing.Point(25, 50);
            lb2.Name = "autoFillGridOnStartLabel";
            lb2.Size = new System.Drawing.Size(111, 13);
            lb2.TabIndex = 2;
            lb2.Text = "Auto Fill Grid On Start:";
            // 
            // autoFillGridOnStartCheckBox
            // 
            this.autoFillGridOnStartCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "AutoFillGridOnStart", true));
            this.autoFillGridOnStartCheckBox.Location = new System.Drawing.Point(198, 45);
            this.autoFillGridOnStartCheckBox.Name = "autoFillGridOnStartCheckBox";
            this.autoFillGridOnStartCheckBox.Size = new System.Drawing.Size(180, 24);
            this.autoFillGridOnStartCheckBox.TabIndex = 3;
            // 
            // lb3
            // 
            lb3.AutoSize = true;
            lb3.Location = new System.Drawing.Point(25, 75);
            lb3.Name = "comboFontLabel";
            lb3.Size = new System.Drawing.Size(67, 13);
            lb3.TabIndex = 4;
            lb3.Text = "Combo Font:";
            // 
            // comboFontFontPanel
            // 
            this.comboFontFontPanel.DataBindings.Add(new System.Windows.Forms.Binding("FontSel", this.searchConfigBindingSource, "ComboFont", true));
            this.comboFontFontPanel.FontColor = System.Drawing.Color.Empty;
            this.comboFontFontPanel.FontSel = null;
            this.comboFontFontPanel.Location = new System.Drawing.Point(198, 75);
            this.comboFontFontPanel.Name = "comboFontFontPanel";
            this.comboFontFontPanel.ShowColor = false;
            this.comboFontFontPanel.Size = new System.Drawing.Size(180, 22);
            this.comboFontFontPanel.TabIndex = 5;
            // 
            // lb4
            // 
            lb4.AutoSize = true;
            lb4.Location = new System.Drawing.Point(25, 103);
            lb4.Name = "comboFontColorLabel";
            lb4.Size = new System.Drawing.Size(94, 13);
            lb4.TabIndex = 6;
            lb4.Text = "Combo Font Color:";
            // 
            // comboFontColorColorPanel
            // 
            this.comboFontColorColorPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.comboFontColorColorPanel.Color = System.Drawing.Color.Empty;
            this.comboFontColorColorPanel.DataBindings.Add(new System.Windows.Forms.Binding("Color", this.searchConfigBindingSource, "ComboFontColor", true));
            this.comboFontColorColorPanel.Location = new System.Drawing.Point(198, 103);
            this.comboFontColorColorPanel.MinimumSize = new System.Drawing.Size(0, 22);
            this.comboFontColorColorPanel.Name = "comboFontColorColorPanel";
            this.comboFontColorColorPanel.Size = new System.Drawing.Size(180, 22);
            this.comboFontColorColorPanel.TabIndex = 7;
            // 
            // lb5
            // 
            lb5.AutoSize = true;
            lb5.Location = new System.Drawing.Point(25, 131);
            lb5.Name = "leftLevelLabel";
            lb5.Size = new System.Drawing.Size(57, 13);
            lb5.TabIndex = 8;
            lb5.Text = "Left Level:";
            // 
            // leftLevelNumericUpDown
            // 
            this.leftLevelNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.searchConfigBindingSource, "LeftLevel", true));
            this.leftLevelNumericUpDown.Location = new System.Drawing.Point(198, 131);
            this.leftLevelNumericUpDown.Name = "leftLevelNumericUpDown";
            this.leftLevelNumericUpDown.Size = new System.Drawing.Size(180, 20);
            this.leftLevelNumericUpDown.TabIndex = 9;
            // 
            // lb6
            // 
            lb6.AutoSize = true;
            lb6.Location = new System.Drawing.Point(25, 162);
            lb6.Name = "rememberColsWidthLabel";
            lb6.Size = new System.Drawing.Size(115, 13);
            lb6.TabIndex = 10;
            lb6.Text = "Remember Cols Width:";
            // 
            // rememberColsWidthCheckBox
            // 
            this.rememberColsWidthCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "RememberColsWidth", true));
            this.rememberColsWidthCheckBox.Location = new System.Drawing.Point(198, 157);
            this.rememberColsWidthCheckBox.Name = "rememberColsWidthCheckBox";
            this.rememberColsWidthCheckBox.Size = new System.Drawing.Size(180, 24);
            this.rememberColsWidthCheckBox.TabIndex = 11;
            // 
            // lb7
            // 
            lb7.AutoSize = true;
            lb7.Location = new System.Drawing.Point(25, 192);
            lb7.Name = "searchOnKeyStrokeLabel";
            lb7.Size = new System.Drawing.Size(116, 13);
            lb7.TabIndex = 12;
            lb7.Text = "Search On Key Stroke:";
            // 
            // searchOnKeyStrokeCheckBox
            // 
            this.searchOnKeyStrokeCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "SearchOnKeyStroke", true));
            this.searchOnKeyStrokeCheckBox.Location = new System.Drawing.Point(198, 187);
            this.searchOnKeyStrokeCheckBox.Name = "searchOnKeyStrokeCheckBox";
            this.searchOnKeyStrokeCheckBox.Size = new System.Drawing.Size(180, 24);
            this.searchOnKeyStrokeCheckBox.TabIndex = 13;
            // 
            // lb8
            // 
            lb8.AutoSize = true;
            lb8.Location = new System.Drawing.Point(25, 222);
            lb8.Name = "showAddUpdateDeleteLabel";
            lb8.Size = new System.Drawing.Size(131, 13);
            lb8.TabIndex = 14;
            lb8.Text = "Show Add Update Delete:";
            // 
            // showAddUpdateDeleteCheckBox
            // 
            this.showAddUpdateDeleteCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "ShowAddUpdateDelete", true));
            this.showAddUpdateDeleteCheckBox.Location = new System.Drawing.Point(198, 217);
            this.showAddUpdateDeleteCheckBox.Name = "showAddUpdateDeleteCheckBox";
            this.showAddUpdateDeleteCheckBox.Size = new System.Drawing.Size(180, 24);
            this.showAddUpdateDeleteCheckBox.TabIndex = 15;
            // 
            // lb9
            // 
            lb9.AutoSize = true;
            lb9.Location = new System.Drawing.Point(25, 252);
            lb9.Name = "showComboWithValuesForFKLabel";
            lb9.Size = new System.Drawing.Size(167, 13);
            lb9.TabIndex = 16;
            lb9.Text = "Show Combo With Values For FK:";
            // 
            // showComboWithValuesForFKCheckBox
            // 
            this.showComboWithValuesForFKCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "ShowComboWithValuesForFK", true));
            this.showComboWithValuesForFKCheckBox.Location = new System.Drawing.Point(198, 247);
            this.showComboWithValuesForFKCheckBox.Name = "showComboWithValuesForFKCheckBox";
            this.showComboWithValuesForFKCheckBox.Size = new System.Drawing.Size(180, 24);
            this.showComboWithValuesForFKCheckBox.TabIndex = 17;
            // 
            // lb10
            // 
            lb10.AutoSize = true;
            lb10.Location = new System.Drawing.Point(25, 282);
            lb10.Name = "showEmailLabel";
            lb10.Size = new System.Drawing.Size(65, 13);
            lb10.TabIndex = 18;
            lb10.Text = "Show Email:";
            // 
            // showEmailCheckBox
            // 
            this.showEmailCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "ShowEmail", true));
            this.showEmailCheckBox.Location = new System.Drawing.Point(198, 277);
            this.showEmailCheckBox.Name = "showEmailCheckBox";
            this.showEmailCheckBox.Size = new System.Drawing.Size(180, 24);
            this.showEmailCheckBox.TabIndex = 19;
            // 
            // lb11
            // 
            lb11.AutoSize = true;
            lb11.Location = new System.Drawing.Point(25, 312);
            lb11.Name = "showForeignKeysLabel";
            lb11.Size = new System.Drawing.Size(101, 13);
            lb11.TabIndex = 20;
            lb11.Text = "Show Foreign Keys:";
            // 
            // showForeignKeysCheckBox
            // 
            this.showForeignKeysCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "ShowForeignKeys", true));
            this.showForeignKeysCheckBox.Location = new System.Drawing.Point(198, 307);
            this.showForeignKeysCheckBox.Name = "showForeignKeysCheckBox";
            this.showForeignKeysCheckBox.Size = new System.Drawing.Size(180, 24);
            this.showForeignKeysCheckBox.TabIndex = 21;
            // 
            // lb12
            // 
            lb12.AutoSize = true;
            lb12.Location = new System.Drawing.Point(25, 342);
            lb12.Name = "showNewFieldsLabel";
            lb12.Size = new System.Drawing.Size(92, 13);
            lb12.TabIndex = 22;
            lb12.Text = "Show New Fields:";
            // 
            // showNewFieldsCheckBox
            // 
            this.showNewFieldsCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "ShowNewFields", true));
            this.showNewFieldsCheckBox.Location = new System.Drawing.Point(198, 337);
            this.showNewFieldsCheckBox.Name = "showNewFieldsCheckBox";
            this.showNewFieldsCheckBox.Size = new System.Drawing.Size(180, 24);
            this.showNewFieldsCheckBox.TabIndex = 23;
            // 
            // lb13
            // 
            lb13.AutoSize = true;
            lb13.Location = new System.Drawing.Point(25, 372);
            lb13.Name = "showPhoneLabel";
            lb13.Size = new System.Drawing.Size(71, 13);
            lb13.TabIndex = 24;
            lb13.Text = "Show Phone:";
            // 
            // showPhoneCheckBox
            // 
            this.showPhoneCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "ShowPhone", true));
            this.showPhoneCheckBox.Location = new System.Drawing.Point(198, 367);
            this.showPhoneCheckBox.Name = "showPhoneCheckBox";
            this.showPhoneCheckBox.Size = new System.Drawing.Size(180, 24);
            this.showPhoneCheckBox.TabIndex = 25;
            // 
            // lb14
            // 
            lb14.AutoSize = true;
            lb14.Location = new System.Drawing.Point(25, 402);
            lb14.Name = "showPrimaryKeysLabel";
            lb14.Size = new System.Drawing.Size(100, 13);
            lb14.TabIndex = 26;
            lb14.Text = "Show Primary Keys:";
            // 
            // showPrimaryKeysCheckBox
            // 
            this.showPrimaryKeysCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "ShowPrimaryKeys", true));
            this.showPrimaryKeysCheckBox.Location = new System.Drawing.Point(198, 397);
            this.showPrimaryKeysCheckBox.Name = "showPrimaryKeysCheckBox";
            this.showPrimaryKeysCheckBox.Size = new System.Drawing.Size(180, 24);
            this.showPrimaryKeysCheckBox.TabIndex = 27;
            // 
            // lb15
            // 
            lb15.AutoSize = true;
            lb15.Location = new System.Drawing.Point(25, 432);
            lb15.Name = "showPrinterLabel";
            lb15.Size = new System.Drawing.Size(70, 13);
            lb15.TabIndex = 28;
            lb15.Text = "Show Printer:";
            // 
            // showPrinterCheckBox
            // 
            this.showPrinterCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "ShowPrinter", true));
            this.showPrinterCheckBox.Location = new System.Drawing.Point(198, 427);
            this.showPrinterCheckBox.Name = "showPrinterCheckBox";
            this.showPrinterCheckBox.Size = new System.Drawing.Size(180, 24);
            this.showPrinterCheckBox.TabIndex = 29;
            // 
            // lb16
            // 
            lb16.AutoSize = true;
            lb16.Location = new System.Drawing.Point(25, 462);
            lb16.Name = "showSelectLabel";
            lb16.Size = new System.Drawing.Size(70, 13);
            lb16.TabIndex = 30;
            lb16.Text = "Show Select:";
            // 
            // showSelectCheckBox
            // 
            this.showSelectCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "ShowSelect", true));
            this.showSelectCheckBox.Location = new System.Drawing.Point(198, 457);
            this.showSelectCheckBox.Name = "showSelectCheckBox";
            this.showSelectCheckBox.Size = new System.Drawing.Size(180, 24);
            this.showSelectCheckBox.TabIndex = 31;
            // 
            // lb17
            // 
            lb17.AutoSize = true;
            lb17.Location = new System.Drawing.Point(25, 487);
            lb17.Name = "textboxFontLabel";
            lb17.Size = new System.Drawing.Size(72, 13);
            lb17.TabIndex = 32;
            lb17.Text = "Textbox Font:";
            // 
            // textboxFontFontPanel
            // 
            this.textboxFontFontPanel.DataBindings.Add(new System.Windows.Forms.Binding("FontSel", this.searchConfigBindingSource, "TextboxFont", true));
            this.textboxFontFontPanel.FontColor = System.Drawing.Color.Empty;
            this.textboxFontFontPanel.FontSel = null;
            this.textboxFontFontPanel.Location = new System.Drawing.Point(198, 487);
            this.textboxFontFontPanel.Name = "textboxFontFontPanel";
            this.textboxFontFontPanel.ShowColor = false;
            this.textboxFontFontPanel.Size = new System.Drawing.Size(180, 22);
            this.textboxFontFontPanel.TabIndex = 33;
            // 
            // lb18
            // 
            lb18.AutoSize = true;
            lb18.Location = new System.Drawing.Point(25, 515);
            lb18.Name = "textboxFontColorLabel";
            lb18.Size = new System.Drawing.Size(99, 13);
            lb18.TabIndex = 34;
            lb18.Text = "Textbox Font Color:";
            // 
            // textboxFontColorColorPanel
            // 
            this.textboxFontColorColorPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.textboxFontColorColorPanel.Color = System.Drawing.Color.Empty;
            this.textboxFontColorColorPanel.DataBindings.Add(new System.Windows.Forms.Binding("Color", this.searchConfigBindingSource, "TextboxFontColor", true));
            this.textboxFontColorColorPanel.Location = new System.Drawing.Point(198, 515);
            this.textboxFontColorColorPanel.MinimumSize = new System.Drawing.Size(0, 22);
            this.textboxFontColorColorPanel.Name = "textboxFontColorColorPanel";
            this.textboxFontColorColorPanel.Size = new System.Drawing.Size(180, 22);
            this.textboxFontColorColorPanel.TabIndex = 35;
            // 
            // lb19
            // 
            lb19.AutoSize = true;
            lb19.Location = new System.Drawing.Point(25, 548);
            lb19.Name = "toRightLabel";
            lb19.Size = new System.Drawing.Size(51, 13);
            lb19.TabIndex = 36;
            lb19.Text = "To Right:";
            // 
            // toRightCheckBox
            // 
            this.toRightCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.searchConfigBindingSource, "ToRight", true));
            this.toRightCheckBox.Location = new System.Drawing.Point(198, 543);
            this.toRightCheckBox.Name = "toRightCheckBox";
            this.toRightCheckBox.Size = new System.Drawing.Size(180, 24);
            this.toRightCheckBox.TabIndex = 37;
            // 
            // lb20
            // 
            lb20.AutoSize = true;
            lb20.Location = new System.Drawing.Point(25, 576);
            lb20.Name = "wildCardLabel";
            lb20.Size = new System.Drawing.Size(56, 13);
            lb20.TabIndex = 38;
            lb20.Text = "Wild Card:";
            // 
            // wildCardComboBox
            // 
            this.wildCardComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.searchConfigBindingSource, "WildCard", true));
            this.wildCardComboBox.FormattingEnabled = true;
            this.wildCardComboBox.Location = new System.Drawing.Point(198, 573);
            this.wildCardComboBox.Name = "wildCardComboBox";
            this.wildCardComboBox.Size = new System.Drawing.Size(180, 21);
            this.wildCardComboBox.TabIndex = 39;
            // 
            // gridViewConfigBindingSource
            // 
            this.gridViewConfigBindingSource.DataSource = typeof(Once.Data.SerializableGridView);
            // 
            // lb21
            // 
            lb21.AutoSize = true;
            lb21.Location = new System.Drawing.Point(8, 15);
            lb21.Name = "allowUserToResizeRowsLabel";
            lb21.Size = new System.Drawing.Size(141, 13);
            lb21.TabIndex = 0;
            lb21.Text = "Allow User To Resize Rows:";
            // 
            // allowUserToResizeRowsCheckBox
            // 
            this.allowUserToResizeRowsCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.gridViewConfigBindingSource, "AllowUserToResizeRows", true));
            this.allowUserToResizeRowsCheckBox.Location = new System.Drawing.Point(189, 10);
            this.allowUserToResizeRowsCheckBox.Name = "allowUserToResizeRowsCheckBox";
            this.allowUserToResizeRowsCheckBox.Size = new System.Drawing.Size(180, 24);
            this.allowUserToResizeRowsCheckBox.TabIndex = 1;
            // 
            // lb22
            // 
            lb22.AutoSize = true;
            lb22.Location = new System.Drawing.Point(8, 43);
            lb22.Name = "autoSizeColumnsModeLabel";
            lb22.Size = new System.Drawing.Size(128, 13);
            lb22.TabIndex = 2;
            lb22.Text = "Auto Size Columns Mode:";
            // 
            // autoSizeColumnsModeComboBox
            // 
            this.autoSizeColumnsModeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "AutoSizeColumnsMode", true));
            this.autoSizeColumnsModeComboBox.FormattingEnabled = true;
            this.autoSizeColumnsModeComboBox.Location = new System.Drawing.Point(189, 40);
            this.autoSizeColumnsModeComboBox.Name = "autoSizeColumnsModeComboBox";
            this.autoSizeColumnsModeComboBox.Size = new System.Drawing.Size(180, 21);
            this.autoSizeColumnsModeComboBox.TabIndex = 3;
            // 
            // lb23
            // 
            lb23.AutoSize = true;
            lb23.Location = new System.Drawing.Point(8, 70);
            lb23.Name = "cellBorderStyleLabel";
            lb23.Size = new System.Drawing.Size(87, 13);
            lb23.TabIndex = 4;
            lb23.Text = "Cell Border Style:";
            // 
            // cellBorderStyleComboBox
            // 
            this.cellBorderStyleComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "CellBorderStyle", true));
            this.cellBorderStyleComboBox.FormattingEnabled = true;
            this.cellBorderStyleComboBox.Location = new System.Drawing.Point(189, 67);
            this.cellBorderStyleComboBox.Name = "cellBorderStyleComboBox";
            this.cellBorderStyleComboBox.Size = new System.Drawing.Size(180, 21);
            this.cellBorderStyleComboBox.TabIndex = 5;
            // 
            // lb24
            // 
            lb24.AutoSize = true;
            lb24.Location = new System.Drawing.Point(8, 97);
            lb24.Name = "columnHeadersHeightSizeModeLabel";
            lb24.Size = new System.Drawing.Size(175, 13);
            lb24.TabIndex = 6;
            lb24.Text = "Column Headers Height Size Mode:";
            // 
            // columnHeadersHeightSizeModeComboBox
            // 
            this.columnHeadersHeightSizeModeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "ColumnHeadersHeightSizeMode", true));
            this.columnHeadersHeightSizeModeComboBox.FormattingEnabled = true;
            this.columnHeadersHeightSizeModeComboBox.Location = new System.Drawing.Point(189, 94);
            this.columnHeadersHeightSizeModeComboBox.Name = "columnHeadersHeightSizeModeComboBox";
            this.columnHeadersHeightSizeModeComboBox.Size = new System.Drawing.Size(180, 21);
            this.columnHeadersHeightSizeModeComboBox.TabIndex = 7;
            // 
            // lb25
            // 
            lb25.AutoSize = true;
            lb25.Location = new System.Drawing.Point(8, 126);
            lb25.Name = "columnHeadersVisibleLabel";
            lb25.Size = new System.Drawing.Size(121, 13);
            lb25.TabIndex = 8;
            lb25.Text = "Column Headers Visible:";
            // 
            // columnHeadersVisibleCheckBox
            // 
            this.columnHeadersVisibleCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.gridViewConfigBindingSource, "ColumnHeadersVisible", true));
            this.columnHeadersVisibleCheckBox.Location = new System.Drawing.Point(189, 121);
            this.columnHeadersVisibleCheckBox.Name = "columnHeadersVisibleCheckBox";
            this.columnHeadersVisibleCheckBox.Size = new System.Drawing.Size(180, 24);
            this.columnHeadersVisibleCheckBox.TabIndex = 9;
            // 
            // lb26
            // 
            lb26.AutoSize = true;
            lb26.Location = new System.Drawing.Point(8, 151);
            lb26.Name = "fontLabel";
            lb26.Size = new System.Drawing.Size(31, 13);
            lb26.TabIndex = 10;
            lb26.Text = "Font:";
            // 
            // fontFontPanel
            // 
            this.fontFontPanel.DataBindings.Add(new System.Windows.Forms.Binding("FontSel", this.gridViewConfigBindingSource, "Font", true));
            this.fontFontPanel.FontColor = System.Drawing.Color.Empty;
            this.fontFontPanel.FontSel = null;
            this.fontFontPanel.Location = new System.Drawing.Point(189, 151);
            this.fontFontPanel.Name = "fontFontPanel";
            this.fontFontPanel.ShowColor = false;
            this.fontFontPanel.Size = new System.Drawing.Size(180, 22);
            this.fontFontPanel.TabIndex = 11;
            // 
            // lb27
            // 
            lb27.AutoSize = true;
            lb27.Location = new System.Drawing.Point(8, 184);
            lb27.Name = "rowHeadersVisibleLabel";
            lb27.Size = new System.Drawing.Size(108, 13);
            lb27.TabIndex = 12;
            lb27.Text = "Row Headers Visible:";
            // 
            // rowHeadersVisibleCheckBox
            // 
            this.rowHeadersVisibleCheckBox.DataBindings.Add(new System.Windows.Forms.Binding("CheckState", this.gridViewConfigBindingSource, "RowHeadersVisible", true));
            this.rowHeadersVisibleCheckBox.Location = new System.Drawing.Point(189, 179);
            this.rowHeadersVisibleCheckBox.Name = "rowHeadersVisibleCheckBox";
            this.rowHeadersVisibleCheckBox.Size = new System.Drawing.Size(180, 24);
            this.rowHeadersVisibleCheckBox.TabIndex = 13;
            // 
            // lb28
            // 
            lb28.AutoSize = true;
            lb28.Location = new System.Drawing.Point(8, 212);
            lb28.Name = "rowHeadersWidthSizeModeLabel";
            lb28.Size = new System.Drawing.Size(159, 13);
            lb28.TabIndex = 14;
            lb28.Text = "Row Headers Width Size Mode:";
            // 
            // rowHeadersWidthSizeModeComboBox
            // 
            this.rowHeadersWidthSizeModeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "RowHeadersWidthSizeMode", true));
            this.rowHeadersWidthSizeModeComboBox.FormattingEnabled = true;
            this.rowHeadersWidthSizeModeComboBox.Location = new System.Drawing.Point(189, 209);
            this.rowHeadersWidthSizeModeComboBox.Name = "rowHeadersWidthSizeModeComboBox";
            this.rowHeadersWidthSizeModeComboBox.Size = new System.Drawing.Size(180, 21);
            this.rowHeadersWidthSizeModeComboBox.TabIndex = 15;
            // 
            // lb29
            // 
            lb29.AutoSize = true;
            lb29.Location = new System.Drawing.Point(8, 239);
            lb29.Name = "selectionModeLabel";
            lb29.Size = new System.Drawing.Size(84, 13);
            lb29.TabIndex = 16;
            lb29.Text = "Selection Mode:";
            // 
            // selectionModeComboBox
            // 
            this.selectionModeComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "SelectionMode", true));
            this.selectionModeComboBox.FormattingEnabled = true;
            this.selectionModeComboBox.Location = new System.Drawing.Point(189, 236);
            this.selectionModeComboBox.Name = "selectionModeComboBox";
            this.selectionModeComboBox.Size = new System.Drawing.Size(180, 21);
            this.selectionModeComboBox.TabIndex = 17;
            // 
            // lb30
            // 
            lb30.AutoSize = true;
            lb30.Location = new System.Drawing.Point(8, 300);
            lb30.Name = "alignmentLabel";
            lb30.Size = new System.Drawing.Size(56, 13);
            lb30.TabIndex = 18;
            lb30.Text = "Alignment:";
            // 
            // alignmentComboBox
            // 
            this.alignmentComboBox.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "SerializableAlternatingRowsDefaultCellStyle.Alignment", true));
            this.alignmentComboBox.FormattingEnabled = true;
            this.alignmentComboBox.Location = new System.Drawing.Point(76, 297);
            this.alignmentComboBox.Name = "alignmentComboBox";
            this.alignmentComboBox.Size = new System.Drawing.Size(180, 21);
            this.alignmentComboBox.TabIndex = 19;
            // 
            // lb31
            // 
            lb31.AutoSize = true;
            lb31.Location = new System.Drawing.Point(8, 324);
            lb31.Name = "backColorLabel";
            lb31.Size = new System.Drawing.Size(62, 13);
            lb31.TabIndex = 20;
            lb31.Text = "Back Color:";
            // 
            // backColorColorPanel
            // 
            this.backColorColorPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.backColorColorPanel.Color = System.Drawing.Color.Empty;
            this.backColorColorPanel.DataBindings.Add(new System.Windows.Forms.Binding("Color", this.gridViewConfigBindingSource, "SerializableAlternatingRowsDefaultCellStyle.BackColor", true));
            this.backColorColorPanel.Location = new System.Drawing.Point(76, 324);
            this.backColorColorPanel.MinimumSize = new System.Drawing.Size(0, 22);
            this.backColorColorPanel.Name = "backColorColorPanel";
            this.backColorColorPanel.Size = new System.Drawing.Size(180, 22);
            this.backColorColorPanel.TabIndex = 21;
            // 
            // lb32
            // 
            lb32.AutoSize = true;
            lb32.Location = new System.Drawing.Point(8, 352);
            lb32.Name = "fontLabel1";
            lb32.Size = new System.Drawing.Size(31, 13);
            lb32.TabIndex = 22;
            lb32.Text = "Font:";
            // 
            // fontFontPanel1
            // 
            this.fontFontPanel1.DataBindings.Add(new System.Windows.Forms.Binding("FontSel", this.gridViewConfigBindingSource, "SerializableAlternatingRowsDefaultCellStyle.Font", true));
            this.fontFontPanel1.FontColor = System.Drawing.Color.Empty;
            this.fontFontPanel1.FontSel = null;
            this.fontFontPanel1.Location = new System.Drawing.Point(76, 352);
            this.fontFontPanel1.Name = "fontFontPanel1";
            this.fontFontPanel1.ShowColor = false;
            this.fontFontPanel1.Size = new System.Drawing.Size(180, 22);
            this.fontFontPanel1.TabIndex = 23;
            // 
            // lb33
            // 
            lb33.AutoSize = true;
            lb33.Location = new System.Drawing.Point(8, 380);
            lb33.Name = "foreColorLabel";
            lb33.Size = new System.Drawing.Size(58, 13);
            lb33.TabIndex = 24;
            lb33.Text = "Fore Color:";
            // 
            // foreColorColorPanel
            // 
            this.foreColorColorPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.foreColorColorPanel.Color = System.Drawing.Color.Empty;
            this.foreColorColorPanel.DataBindings.Add(new System.Windows.Forms.Binding("Color", this.gridViewConfigBindingSource, "SerializableAlternatingRowsDefaultCellStyle.ForeColor", true));
            this.foreColorColorPanel.Location = new System.Drawing.Point(76, 380);
            this.foreColorColorPanel.MinimumSize = new System.Drawing.Size(0, 22);
            this.foreColorColorPanel.Name = "foreColorColorPanel";
            this.foreColorColorPanel.Size = new System.Drawing.Size(180, 22);
            this.foreColorColorPanel.TabIndex = 25;
            // 
            // lb34
            // 
            lb34.AutoSize = true;
            lb34.Location = new System.Drawing.Point(8, 445);
            lb34.Name = "alignmentLabel1";
            lb34.Size = new System.Drawing.Size(56, 13);
            lb34.TabIndex = 26;
            lb34.Text = "Alignment:";
            // 
            // alignmentComboBox1
            // 
            this.alignmentComboBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.gridViewConfigBindingSource, "SerializableRowsDefaultCellStyle.Alignment", true));
            this.alignmentComboBox1.FormattingEnabled = true;
            this.alignmentComboBox1.Location = new System.Drawing.Point(76, 442);
            this.alignmentComboBox1.Name = "alignmentComboBox1";
            this.alignmentComboBox1.Size = new System.Drawing.Size(180, 21);
            this.alignmentComboBox1.TabIndex = 27;
            // 
            // lb35
            // 
            lb35.AutoSize = true;
            lb35.Location = new System.Drawing.Point(8, 469);
            lb35.Name = "backColorLabel1";
            lb35.Size = new System.Drawing.Size(62, 13);
            lb35.TabIndex = 28;
            lb35.Text = "Back Color:";
            // 
            // backColorColorPanel1
            // 
            this.backColorColorPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.backColorColorPanel1.Color = System.Drawing.Color.Empty;
            this.backColorColorPanel1.DataBindings.Add(new System.Windows.Forms.Binding("Color", this.gridViewConfigBindingSource, "SerializableRowsDefaultCellStyle.BackColor", true));
            this.backColorColorPanel1.Location = new System.Drawing.Point(76, 469);
            this.backColorColorPanel1.MinimumSize = new System.Drawing.Size(0, 22);
            this.backColorColorPanel1.Name = "backColorColorPanel1";
            this.backColorColorPanel1.Size = new System.Drawing.Size(180, 22);
            this.backColorColorPanel1.TabIndex = 29;
            // 
            // lb36
            // 
            lb36.AutoSize = true;
            lb36.Location = new System.Drawing.Point(8, 497);
            lb36.Name = "fontLabel2";
            lb36.Size = new System.Drawing.Size(31, 13);
            lb36.TabIndex = 30;
            lb36.Text = "Font:";
            // 
            // fontFontPanel2
            // 
            this.fontFontPanel2.DataBindings.Add(new System.Windows.Forms.Binding("FontSel", this.gridViewConfigBindingSource, "SerializableRowsDefaultCellStyle.Font", true));
            this.fontFontPanel2.FontColor = System.Drawing.Color.Empty;
            this.fontFontPanel2.FontSel = null;
            this.fontFontPanel2.Location = new System.Drawing.Point(76, 497);
            this.fontFontPanel2.Name = "fontFontPanel2";
            this.fontFontPanel2.ShowColor = false;
            this.fontFontPanel2.Size = new System.Drawing.Size(180, 22);
            this.fontFontPanel2.TabIndex = 31;
            // 
            // lb37
            // 
            lb37.AutoSize = true;
            lb37.Location = new System.Drawing.Point(8, 525);
            lb37.Name = "foreColorLabel1";
            lb37.Size = new System.Drawing.Size(58, 13);
            lb37.TabIndex = 32;
            lb37.Text = "Fore Color:";
            // 
            // foreColorColorPanel1
            // 
            this.foreColorColorPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.foreColorColorPanel1.Color = System.Drawing.Color.Empty;
            this.foreColorColorPanel1.DataBindings.Add(new System.Windows.Forms.Binding("Color", this.gridViewConfigBindingSource, "SerializableRowsDefaultCellStyle.ForeColor", true));
            this.foreColorColorPanel1.Location = new System.Drawing.Point(76, 525);
            this.foreColorColorPanel1.MinimumSize = new System.Drawing.Size(0, 22);
            this.foreColorColorPanel1.Name = "foreColorColorPanel1";
            this.foreColorColorPanel1.Size = new System.Drawing.Size(180, 22);
            this.foreColorColorPanel1.TabIndex = 33;
            // 
            // lb38
            // 
            lb38.AutoSize = true;
            lb38.Location = new System.Drawing.Point(8, 587);
            lb38.Name = "heightLabel";
            lb38.Size = new System.Drawing.Size(41, 13);
            lb38.TabIndex = 34;
            lb38.Text = "Height:";
            // 
            // heightNumericUpDown
            // 
            this.heightNumericUpDown.DataBindings.Add(new System.Windows.Forms.Binding("Value", this.gridViewConfigBindingSource, "SerializableRowTemplate.Height", true));
            this.heightNumericUpDown.Location = new System.Drawing.Point(55, 587);
            this.heightNumericUpDown.Name = "heightNumericUpDown";
            this.heightNumericUpDown.Size = new System.Drawing.Size(120, 20);
            this.heightNumericUpDown.TabIndex = 35;
            // 
            // RuntimeSearchConfigForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(594, 347);
            this.Name = "RuntimeSearchConfig";
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.searchConfigBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftLevelNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.heightNumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
