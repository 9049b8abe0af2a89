namespace SelvoLix.Finanzas
{
    partial class Finanzas
    {
        /// <summary>
        /// Variable del diseñador requerida.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Limpiar los recursos que se estén utilizando.
        /// </summary>
        /// <param name="disposing">true si los recursos administrados se deben eliminar; false en caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código generado por el Diseñador de componentes

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.grdCajaDiaria = new System.Windows.Forms.DataGridView();
            this.grdInfo = new System.Windows.Forms.DataGridView();
            this.grdPagos = new System.Windows.Forms.DataGridView();
            this.btnImprimirComprobanteVenta = new System.Windows.Forms.Button();
            this.btnCancelarVentaCompra = new System.Windows.Forms.Button();
            this.grdProductosVentaCompra = new System.Windows.Forms.DataGridView();
            this.btnCancelarPago = new System.Windows.Forms.Button();
            this.dtpHasta = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.dtpDesde = new System.Windows.Forms.DateTimePicker();
            this.btnImportarProductos = new System.Windows.Forms.Button();
            this.btnNuevoProducto = new System.Windows.Forms.Button();
            this.btnModificarProducto = new System.Windows.Forms.Button();
            this.btnEliminarProducto = new System.Windows.Forms.Button();
            this.btnBuscarProducto = new System.Windows.Forms.Button();
            this.txtBuscarProducto = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.grdProductos = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdCajaDiaria)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPagos)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdProductosVentaCompra)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdProductos)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(492, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(56, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Caja diaria";
            // 
            // grdCajaDiaria
            // 
            this.grdCajaDiaria.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdCajaDiaria.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdCajaDiaria.Location = new System.Drawing.Point(492, 31);
            this.grdCajaDiaria.Name = "grdCajaDiaria";
            this.grdCajaDiaria.Size = new System.Drawing.Size(478, 345);
            this.grdCajaDiaria.TabIndex = 16;
            this.grdCajaDiaria.SelectionChanged += new System.EventHandler(this.grdCajaDiaria_SelectionChanged);
            // 
            // grdInfo
            // 
            this.grdInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.grdInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdInfo.Location = new System.Drawing.Point(492, 382);
            this.grdInfo.Name = "grdInfo";
            this.grdInfo.Size = new System.Drawing.Size(399, 60);
            this.grdInfo.TabIndex = 17;
            // 
            // grdPagos
            // 
            this.grdPagos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.grdPagos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdPagos.Location = new System.Drawing.Point(492, 448);
            this.grdPagos.Name = "grdPagos";
            this.grdPagos.Size = new System.Drawing.Size(235, 145);
            this.grdPagos.TabIndex = 18;
            // 
            // btnImprimirComprobanteVenta
            // 
            this.btnImprimirComprobanteVenta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImprimirComprobanteVenta.Location = new System.Drawing.Point(897, 382);
            this.btnImprimirComprobanteVenta.Margin = new System.Windows.Forms.Padding(3, 3, 0, 3);
            this.btnImprimirComprobanteVenta.Name = "btnImprimirComprobanteVenta";
            this.btnImprimirComprobanteVenta.Size = new System.Drawing.Size(36, 23);
            this.btnImprimirComprobanteVenta.TabIndex = 20;
            this.btnImprimirComprobanteVenta.UseVisualStyleBackColor = true;
            this.btnImprimirComprobanteVenta.Click += new System.EventHandler(this.btnImprimirComprobanteVenta_Click);
            // 
            // btnCancelarVentaCompra
            // 
            this.btnCancelarVentaCompra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelarVentaCompra.Location = new System.Drawing.Point(934, 382);
            this.btnCancelarVentaCompra.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.btnCancelarVentaCompra.Name = "btnCancelarVentaCompra";
            this.btnCancelarVentaCompra.Size = new System.Drawing.Size(36, 23);
            this.btnCancelarVentaCompra.TabIndex = 19;
            this.btnCancelarVentaCompra.UseVisualStyleBackColor = true;
            this.btnCancelarVentaCompra.Click += new System.EventHandler(this.btnCancelarVentaCompra_Click);
            // 
            // grdProductosVentaCompra
            // 
            this.grdProductosVentaCompra.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.grdProductosVentaCompra.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdProductosVentaCompra.Location = new System.Drawing.Point(735, 448);
            this.grdProductosVentaCompra.Name = "grdProductosVentaCompra";
            this.grdProductosVentaCompra.Size = new System.Drawing.Size(235, 145);
            this.grdProductosVentaCompra.TabIndex = 21;
            // 
            // btnCancelarPago
            // 
            this.btnCancelarPago.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancelarPago.Location = new System.Drawing.Point(691, 599);
            this.btnCancelarPago.Name = "btnCancelarPago";
            this.btnCancelarPago.Size = new System.Drawing.Size(36, 23);
            this.btnCancelarPago.TabIndex = 22;
            this.btnCancelarPago.UseVisualStyleBackColor = true;
            this.btnCancelarPago.Click += new System.EventHandler(this.btnCancelarPago_Click);
            // 
            // dtpHasta
            // 
            this.dtpHasta.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpHasta.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpHasta.Location = new System.Drawing.Point(875, 5);
            this.dtpHasta.Name = "dtpHasta";
            this.dtpHasta.Size = new System.Drawing.Size(95, 20);
            this.dtpHasta.TabIndex = 23;
            this.dtpHasta.ValueChanged += new System.EventHandler(this.dtpCambioFecha_ValueChanged);
            // 
            // label3
            // 
            this.label3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label3.AutoSize = true;
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Location = new System.Drawing.Point(689, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(38, 13);
            this.label3.TabIndex = 24;
            this.label3.Text = "Desde";
            // 
            // label4
            // 
            this.label4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label4.AutoSize = true;
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.Location = new System.Drawing.Point(834, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 13);
            this.label4.TabIndex = 25;
            this.label4.Text = "Hasta";
            // 
            // dtpDesde
            // 
            this.dtpDesde.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.dtpDesde.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpDesde.Location = new System.Drawing.Point(733, 5);
            this.dtpDesde.Name = "dtpDesde";
            this.dtpDesde.Size = new System.Drawing.Size(95, 20);
            this.dtpDesde.TabIndex = 26;
            this.dtpDesde.ValueChanged += new System.EventHandler(this.dtpCambioFecha_ValueChanged);
            // 
            // btnImportarProductos
            // 
            this.btnImportarProductos.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnImportarProductos.Location = new System.Drawing.Point(337, 599);
            this.btnImportarProductos.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.btnImportarProductos.Name = "btnImportarProductos";
            this.btnImportarProductos.Size = new System.Drawing.Size(36, 23);
            this.btnImportarProductos.TabIndex = 34;
            this.btnImportarProductos.UseVisualStyleBackColor = true;
            this.btnImportarProductos.Visible = false;
            // 
            // btnNuevoProducto
            // 
            this.btnNuevoProducto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNuevoProducto.Location = new System.Drawing.Point(374, 599);
            this.btnNuevoProducto.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.btnNuevoProducto.Name = "btnNuevoProducto";
            this.btnNuevoProducto.Size = new System.Drawing.Size(36, 23);
            this.btnNuevoProducto.TabIndex = 33;
            this.btnNuevoProducto.UseVisualStyleBackColor = true;
            // 
            // btnModificarProducto
            // 
            this.btnModificarProducto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnModificarProducto.Location = new System.Drawing.Point(411, 599);
            this.btnModificarProducto.Margin = new System.Windows.Forms.Padding(1, 3, 0, 3);
            this.btnModificarProducto.Name = "btnModificarProducto";
            this.btnModificarProducto.Size = new System.Drawing.Size(36, 23);
            this.btnModificarProducto.TabIndex = 32;
            this.btnModificarProducto.UseVisualStyleBackColor = true;
            // 
            // btnEliminarProducto
            // 
            this.btnEliminarProducto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnEliminarProducto.Location = new System.Drawing.Point(448, 599);
            this.btnEliminarProducto.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.btnEliminarProducto.Name = "btnEliminarProducto";
            this.btnEliminarProducto.Size = new System.Drawing.Size(36, 23);
            this.btnEliminarProducto.TabIndex = 31;
            this.btnEliminarProducto.UseVisualStyleBackColor = true;
            // 
            // btnBuscarProducto
            // 
            this.btnBuscarProducto.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBuscarProducto.Location = new System.Drawing.Point(448, 4);
            this.btnBuscarProducto.Name = "btnBuscarProducto";
            this.btnBuscarProducto.Size = new System.Drawing.Size(36, 23);
            this.btnBuscarProducto.TabIndex = 30;
            this.btnBuscarProducto.UseVisualStyleBackColor = true;
            // 
            // txtBuscarProducto
            // 
            this.txtBuscarProducto.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtBuscarProducto.Location = new System.Drawing.Point(116, 5);
            this.txtBuscarProducto.Name = "txtBuscarProducto";
            this.txtBuscarProducto.Size = new System.Drawing.Size(331, 20);
            this.txtBuscarProducto.TabIndex = 29;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(3, 5);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(107, 13);
            this.label2.TabIndex = 28;
            this.label2.Text = "Productos y servicios";
            // 
            // grdProductos
            // 
            this.grdProductos.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grdProductos.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.grdProductos.Location = new System.Drawing.Point(6, 31);
            this.grdProductos.Name = "grdProductos";
            this.grdProductos.Size = new System.Drawing.Size(478, 562);
            this.grdProductos.TabIndex = 27;
            this.grdProductos.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdProductos_CellDoubleClick);
            // 
            // Finanzas
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnImportarProductos);
            this.Controls.Add(this.btnNuevoProducto);
            this.Controls.Add(this.btnModificarProducto);
            this.Controls.Add(this.btnEliminarProducto);
            this.Controls.Add(this.btnBuscarProducto);
            this.Controls.Add(this.txtBuscarProducto);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.grdProductos);
            this.Controls.Add(this.dtpDesde);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.dtpHasta);
            this.Controls.Add(this.btnCancelarPago);
            this.Controls.Add(this.grdProductosVentaCompra);
            this.Controls.Add(this.btnImprimirComprobanteVenta);
            this.Controls.Add(this.btnCancelarVentaCompra);
            this.Controls.Add(this.grdPagos);
            this.Controls.Add(this.grdInfo);
            this.Controls.Add(this.grdCajaDiaria);
            this.Controls.Add(this.label1);
            this.Name = "Finanzas";
            this.Resize += new System.EventHandler(this.Finanzas_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.grdCajaDiaria)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdPagos)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdProductosVentaCompra)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdProductos)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DataGridView grdCajaDiaria;
        private System.Windows.Forms.DataGridView grdInfo;
        private System.Windows.Forms.DataGridView grdPagos;
        internal System.Windows.Forms.Button btnImprimirComprobanteVenta;
        internal System.Windows.Forms.Button btnCancelarVentaCompra;
        private System.Windows.Forms.DataGridView grdProductosVentaCompra;
        internal System.Windows.Forms.Button btnCancelarPago;
        private System.Windows.Forms.DateTimePicker dtpHasta;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.DateTimePicker dtpDesde;
        internal System.Windows.Forms.Button btnImportarProductos;
        internal System.Windows.Forms.Button btnNuevoProducto;
        internal System.Windows.Forms.Button btnModificarProducto;
        internal System.Windows.Forms.Button btnEliminarProducto;
        internal System.Windows.Forms.Button btnBuscarProducto;
        private System.Windows.Forms.TextBox txtBuscarProducto;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView grdProductos;
    }
}
