using System;
using System.Collections.Generic;
using Once.Lib.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace Once.Data
{
	/// <summary>
	/// Panel del runtime grid cuyo contenido es el runtime grid de una tabla.
	/// </summary>
	class RuntimeGridPanel : AntiFlickPanel
	{
        #region Miembros

		/// <summary>
		/// Referencia al boton del panel del borrar.
		/// </summary>
        internal Button btnEliminar;

        /// <summary>
        /// Referencia al runtime grid de la tabla que representa este panel.(runtime grid de una tabla)
        /// </summary>
        private RuntimeGridView dataGridView;
        /// <summary>
        /// Referencia al panel de la parte superior del runtime grid de runtime grid de una tabla.
        /// </summary>
        private AntiFlickPanel barraSuperior;
        /// <summary>
        /// Referencia al titulo del panel de la parte superior.
        /// </summary>
        private Label lblTitulo = new Label();
        /// <summary>
        /// Referencia al subtitulo del panel de la parte superior.
        /// </summary>
        private Label lblSubTitulo = new Label();
        /// <summary>
        /// Referencia al la adelanta linea de la inferior del panel de la parte superior.
        /// </summary>
        private AntiFlickTableLayoutPanel barraInferior;
        /// <summary>
        /// Referencia al panel que contiene el texto de ayuda del panel de la parte inferior del panel.
        /// </summary>
        private AntiFlickPanel barraTextoAyuda;
        /// <summary>
        /// Referencia al panel que contiene los botones del panel de la parte infeior del panel.
        /// </summary>
        private AntiFlickFlowLayoutPanel barraBotonera;
        /// <summary>
        /// Propiedad pública
        /// </summary>
        public RuntimeGridView DataGridView
        {
            // Setting this adds the grid to Controls again without removing the old one, so it
            // should be set only once.
            get { return dataGridView; }
            set
            {
                dataGridView = value;
                Controls.Add(dataGridView);
            }
        }
        /// <summary>
        /// Propiedad pública
        /// </summary>
        public AntiFlickPanel BarraSuperior
        {
            get { return barraSuperior; }
            set { barraSuperior = value; }
        }
        /// <summary>
        /// Propiedad pública
        /// </summary>
        public Label LblTitulo
        {
            get { return lblTitulo; }
            set { lblTitulo = value; }
        }
        /// <summary>
        /// Propiedad pública
        /// </summary>
        public Label LblSubTitulo
        {
            get { return lblSubTitulo; }
            set { lblSubTitulo = value; }
        }
        /// <summary>
        /// Propiedad pública
        /// </summary>
        public AntiFlickTableLayoutPanel BarraInferior
        {
            get { return barraInferior; }
        }
        /// <summary>
        /// Propiedad pública
        /// </summary>
        public AntiFlickPanel BarraTextoAyuda
        {
            get { return barraTextoAyuda; }
        }
        /// <summary>
        /// Propiedad pública
        /// </summary>
        public AntiFlickFlowLayoutPanel BarraBotonera
        {
            get { return barraBotonera; }
        }

        #endregion

        /// <summary>
        /// Metodo contructor.
        /// </summary>
        /// <param name="grd">Runnime grid de la tabla.</param>
        public RuntimeGridPanel(RuntimeGridView grd, String representingTable)
		{
			SuspendLayout();
			
			this.dataGridView = grd;
			dataGridView.Dock = DockStyle.Fill;
			this.Controls.Add(grd);
			
			this.barraSuperior = new AntiFlickPanel();
			BarraSuperior.Height = 22;
			barraSuperior.Dock = DockStyle.Top;
			barraSuperior.Controls.Add(lblTitulo);
			Controls.Add(barraSuperior);
			
			this.barraInferior = new AntiFlickTableLayoutPanel();
            barraInferior.Name = representingTable + "_BarraInferior";
			barraInferior.Height = 25;
			barraInferior.Dock = DockStyle.Bottom;
			// The bottom bar splits 70/30 between the help text and the buttons; the buttons flow
			// right to left so they line up on the right edge.
			barraInferior.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70));
			barraInferior.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30));
			barraInferior.ColumnCount = 2;
			barraTextoAyuda = new AntiFlickPanel();
			barraTextoAyuda.Dock = DockStyle.Fill;
			barraTextoAyuda.Margin = new Padding(0);
			barraBotonera = new AntiFlickFlowLayoutPanel();
			barraBotonera.Dock = DockStyle.Fill;
			barraBotonera.FlowDirection = FlowDirection.RightToLeft;
			barraBotonera.Margin = new Padding(0);
			barraInferior.Controls.Add(barraTextoAyuda);
			barraInferior.Controls.Add(barraBotonera);
			Controls.Add(barraInferior);

			this.ShowDeleteButton(representingTable);
			this.Dock = DockStyle.Fill;
			ResumeLayout();
		}

		/// <summary>
		/// Muestra el boton de borrar en la botonera del panel del runtime grid del campo.
		/// </summary>
        public void ShowDeleteButton(String representingTable)
		{
			btnEliminar = new Button();
            btnEliminar.Name = "_BotonEliminar";
			btnEliminar.Image = Once.Properties.Resources.Delete;
			btnEliminar.TabStop = false;
			btnEliminar.Size = new Size(36, 23);
			btnEliminar.Click += new EventHandler(btnEliminar_Click);
			btnEliminar.Margin = new Padding(0);
			barraBotonera.Controls.Add(btnEliminar);
		}

		/// <summary>
		/// Establece el titulo del panel del runtime grid asociado a este panel.
		/// </summary>
		/// <param name="text">El texto del titulo.</param>
		public void SetTitle(String text)
		{
			lblTitulo.Text = text;
		}

		/// <summary>
		/// Evento del boton del panel de borrar.
		/// Realiza la accion de borrar los registros seleccionado.
		/// </summary>
		private void btnEliminar_Click(Object sender, EventArgs e)
		{
            // Rows are removed while SelectedRows is being walked, which relies on that collection
            // being a copy taken when it was read.
            foreach (DataGridViewRow row in DataGridView.SelectedRows)
            {
                if (!row.IsNewRow)
                {
                    DataGridView.Rows.Remove(row);
                }
            }
            if (DataGridView.ColumnaTotal != "")
                DataGridView.CalcularTotal();
		}
	}
}
