/*
 * Keeps study records for the current pet, with files attached to each record shown as tiles in a
 * flow panel. Inicializar opens the insert control once, limits the grid to the pet, loads the
 * first selected record and attaches every handler, so the rest depends on it having run. Each
 * grid selection calls ReadForUpdate, which rebuilds the tiles from Recursos rows with
 * TablaEntidad MascotasEI and IDEntidad equal to the record. The add button stores the chosen
 * files through InsertRecursos and appends a tile for each one. Tile edits and deletions, plus
 * record inserts, updates and deletes, are all forwarded as regABM.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using SelvoLix.Properties;
using Once.LogicaGlobal;
using Once.LogicaGlobal.Template;
using Once.Lib;
using static Once.Lib.ComboList;
using Once.Data.RuntimeControls;

namespace SelvoLix.Clinica
{
    public partial class EstudiosI : AddPanel, IAddRecurso
    {
        //-/- EVENTOS -\-
        private void EliminaControlDeAddRecursoDelFlowPanel()
        {
            // The string indexer of ControlCollection returns null when no child has that name,
            // which is why the result is checked before removal.
            Control _foundControl = flowRecursos.Controls["AddRecurso"];

            if (_foundControl != null)
                flowRecursos.Controls.Remove(_foundControl);
        }

        /// <summary>
        /// Stores one file as a resource of the record selected in the grid, under the MascotasEI
        /// entity name returned by GetTablaEntidadI.
        /// </summary>
        private void SaveRecurso(string ruta)
        {
			// ruta is passed by ref, so the tile below shows whatever path InsertRecursos leaves
			// in it, not necessarily the picked file's path.
			object _idRecurso = LogicaGlobal.Lg.InsertRecursos("MascotasEI",
                                                           (int)GetIDMascotasClinica(),
                                                           ref ruta,
                                                           "",
                                                           null);

            // A null ID means nothing was stored, so no tile is added and no change is reported.
            if (_idRecurso != null)
                AddRecurso((int)_idRecurso, ruta);
        }

        private void AddRecurso(int idClinicaRecurso, string ruta)
        {
			ClinicaAddMuestraRecurso _rec =
                new ClinicaAddMuestraRecurso(idClinicaRecurso, ruta);

            // Tiles added here listen for deletion and for changes, as do tiles built in
            // ReadForUpdate.
            _rec.SetEnEditMode();
            // New tiles are wired the same way as the tiles built in ReadForUpdate, so deleting or
            // editing any tile reaches this panel's handlers.
            _rec.RecursoDeleted += new ClinicaAddMuestraRecurso.RecursoDeletedEventHandler(rec_RecursoDeleted);
			_rec.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(rec_regABM);

            flowRecursos.Controls.Add(_rec);
            // Because the panel has AutoScroll, scrolling brings the newest tile into view once
            // the tiles overflow.
            flowRecursos.ScrollControlIntoView(_rec);

            if (regABM != null)
                regABM(this);
        }

        /// <summary>
        /// Unlike the other forwards, this one passes the tile itself as sender, not this panel.
        /// </summary>
        private void rec_regABM(object sender)
        {
            if (regABM != null)
                regABM(sender);
        }
        //-\- ------ -/-

        /// <summary>
        /// Constructor de la clase
        /// </summary>
		public EstudiosI()
		{
			// The label text and the button image come from resources and are set after
			// InitializeComponent, since the controls must exist first.
			InitializeComponent();

			#region Muestra los textos traducidos desde los resources

			lblMultimedios.Text = Resources.ClinicaAdd_lblMultimedios;

			#endregion

            btnNuevoRecurso.Image = Resources.Add;
		}

        public override void Inicializar()
        {
            base.Inicializar();
            
            // This guard stops repeated calls from reopening the insert control and adding
            // duplicate handlers.
            if (!riEstudiosI.Opened)
            {
                // _fks[0] is reused below as the grid's PK filter, so both refer to MascotasEI.
                string[] _pks = { "" };
                string[] _fks = { "MascotasEI" };

                //-/- Abre el runtimeinsert -\-
                riEstudiosI.Open(Logica.Lg.rc, "MascotasClinica", _pks, _fks);

                riEstudiosI.AddForceOneToOneInput("MascotasEI");
                //-\- ----------------------- -/-

                //-/- Asigna el RuntimeGrid a utilizar para cuando se agregan registros -\-
                riEstudiosI.RuntimeGrid = rgrdEstudiosI;

                //-/- Create a pk filter for the runtimegrid -\-
                rgrdEstudiosI.SetPkFilter(_fks[0]);

                // The grid shows only records whose IDMascota matches the current pet's Id.
                rgrdEstudiosI.SetFkFilter("IDMascota", GetMascota().Id.ToString());

                rgrdEstudiosI.ShowSearchButton(false);
                //-/- -\-

                //-/- Agrega los eventos necesarios del runtimeinsert -\-
                riEstudiosI.RegistryDeleted += new RegistryDeletedEventHandler(runtimeInsert1_RegistryDeleted);
                riEstudiosI.PostAddButtonClick += new PostAddButtonClickEventHandler(runtimeInsert1_PostAddButtonClick);
                riEstudiosI.PreGuardarEvent += new PreSaveEventHandler(runtimeInsert1_PreGuardarEvent);
                riEstudiosI.RegistryInserted += new RegistryInsertedEventHandler(runtimeInsert1_RegistryInserted_ABM);
                // RegistryDeleted has two handlers: one removes the AddRecurso child from the flow
                // panel and the other raises regABM.
                riEstudiosI.RegistryDeleted += new RegistryDeletedEventHandler(runtimeInsert1_RegistryInserted_ABM);
                riEstudiosI.RegistryUpdated += new RegistryInsertedEventHandler(runtimeInsert1_RegistryInserted_ABM);
                //-\- ----------------------------------------- -/-

                if (rgrdEstudiosI.SelectedIDs.Count > 0)
                    this.ReadForUpdate(int.Parse(rgrdEstudiosI.SelectedIDs[0].ToString()));

                // The first record is loaded by the explicit call above, before this subscription
                // exists; later selections reload through the handler.
                rgrdEstudiosI.SelectedIDChanged += new SelectedIDChanged(runtimeGrid1_SelectedIDChanged);

                riEstudiosI.GetEntry("MascotasEI.IDEstudio_ProductosServicios").Validated += new EventHandler(EstudiosI_Validated);
            }
        }

        private void EstudiosI_Validated(object sender, EventArgs e)
        {
            string _estudio = riEstudiosI.GetEntry("MascotasEI.IDEstudio_ProductosServicios").Text;

            if (_estudio == "")
                return;

            // An unknown study only shows a notice here; the save check rejects it later.
            if (!Logica.Lg.rc.Tables["Productos"].ExistsDescriptor(_estudio))
                DisplayMessages.Informacion(FindForm(), Resources.ClinicaAdd_EI);
        }

		/// <summary>
		/// Replaces the tiles with those of one record. An unknown ID shows a message and leaves
		/// the current tiles in place.
		/// </summary>
		public void ReadForUpdate(int IDMascotasClinica)
		{
            //-/- Chequeamos que el IDMascotasClinica exista -\-
            if (!Logica.Lg.rc.Tables["MascotasClinica"].ExistsID(IDMascotasClinica))
            {
                DisplayMessages.Informacion(Resources.g_RegistroNoExiste);
                return;
            }
            //-\- Hasta aca -/-

            //-/- Limpiamos el flow panel para evitar que aparezcan residos del registro anterior -\-
            flowRecursos.Controls.Clear();
            // Clearing first means tiles of the previously shown record never stay beside this
            // record's tiles; a record without resources leaves the panel empty.
            flowRecursos.Refresh();
            //-\- Hasta aca -/-

			//-/- Obtiene los recursos y los muestra -\-
			DataTable _dtAux = Logica.Lg.rc.Tables["Recursos"]
				.Select("Recursos.TablaEntidad = 'MascotasEI' AND " +
						"Recursos.IDEntidad = " + IDMascotasClinica);

			// The filter embeds the ID; for example, record 15 selects rows with TablaEntidad
			// 'MascotasEI' and IDEntidad = 15.
			if (_dtAux.Rows.Count > 0)
			{
                EliminaControlDeAddRecursoDelFlowPanel();

				foreach (DataRow _dw in _dtAux.Rows)
				{
                    string _rutaAux = "";
                    // The stored Ruta is appended to GetRecursosDir(), so each tile receives the
                    // resources directory followed by the stored path.
                    _rutaAux = LogicaGlobal.Lg.Inicio.GetRecursosDir() + _dw["Ruta"].ToString();
                    ClinicaAddMuestraRecurso _rec 
                        = new ClinicaAddMuestraRecurso(int.Parse(_dw["ID"].ToString()), _rutaAux, _dw["Descripcion"].ToString());
                    _rec.SetEnEditMode();
                    _rec.RecursoDeleted += new ClinicaAddMuestraRecurso.RecursoDeletedEventHandler(rec_RecursoDeleted);
                    _rec.regABM += new LogicaGlobal.RegInsertedUpdatedOrDeletedEventHandler(rec_regABM);

                    // Loading neither scrolls nor raises regABM, because showing stored resources
                    // is not a change.
                    flowRecursos.Controls.Add(_rec);                    
				}
			}
            //-\- Hasta aca -/-
		}

        private void rec_RecursoDeleted(object sender, EventArgs e)
        {
            // The cast expects only tiles to raise this event; the tile is removed from the panel
            // and the change is then reported.
            flowRecursos.Controls.Remove((ClinicaAddMuestraRecurso)sender);

            if (regABM != null)
                regABM(this);
        }

        private void runtimeInsert1_RegistryDeleted(object sender, RegistryInfoEventArgs e)
        {
            EliminaControlDeAddRecursoDelFlowPanel();
        }

        private void runtimeInsert1_RegistryInserted_ABM(object sender, RegistryInfoEventArgs e)
        {
            if (regABM != null)
                regABM(this);
        }

        /// <summary>
        /// Runs after a new record is started: it selects the logged-in user, ticks the date and
        /// focuses the study combo.
        /// </summary>
        private void runtimeInsert1_PostAddButtonClick(RuntimeInsert sender)
        {
            //-/- Seleccionamos el usuario loguedo en la aplicacion -\-
            ComboBox cboIDUsuario = (ComboBox)sender.GetEntry("MascotasClinica.IDUsuario");

            int indexUsuario = ComboList.IndexByItemData(LogicaGlobal.Lg.Usuarios.ID,
                                                         cboIDUsuario);

            cboIDUsuario.SelectedIndex = indexUsuario;
            //-\- ------------------------------------------------- -/-

            //-/- Chequeamos el CheckBox de la fecha -\-
            ((DateTimePicker)sender.GetEntry("MascotasClinica.Fecha")).Checked = true;
            //-\- ----------------------------- -/-

            //-/- Inicializa el Focus -\-
            sender.GetEntry("MascotasEI.IDEstudio_ProductosServicios").Focus();
            //-\- ---------------------- -/-
        }

        /// <summary>
        /// Returning false cancels the save. The user combo is checked first, then the study; the
        /// first failure shows its message and focuses that field.
        /// </summary>
        private Boolean runtimeInsert1_PreGuardarEvent(object sender, RuntimeConnectionEventArgs e)
        {
            RuntimeInsert _rinsert = (RuntimeInsert)sender;

            //-/- Chequeamos que los campos combos esten ok -\-
            if (!Logica.Lg.rc.Tables["Usuarios"].ExistsDescriptor(_rinsert.GetEntry("Mascotasclinica.IDUsuario").Text))
            {
                DisplayMessages.Informacion(FindForm(), Resources.err_ValorCampo + Resources.ClinicaAdd_lblUsuario);
                _rinsert.GetEntry("Mascotasclinica.IDUsuario").Focus();
                return false;
            }

            if (!Logica.Lg.rc.Tables["Productos"].ExistsDescriptor(_rinsert.GetEntry("MascotasEI.IDEstudio_ProductosServicios").Text))
            {
                DisplayMessages.Informacion(FindForm(), Resources.ClinicaAdd_EI);
                _rinsert.GetEntry("MascotasEI.IDEstudio_ProductosServicios").Focus();
                return false;
            }
            //-\- -------------------------------------------- -/-

            e.Rc.Tables["MascotasClinica"]["IDMascota"].Value = GetMascota().Id;

            return true;
        }

        private void runtimeGrid1_SelectedIDChanged(object sender, SelectedIDChangedEventArgs e)
        {

            // The reload takes the first selected ID, parsed from its string form.
            this.ReadForUpdate(int.Parse(rgrdEstudiosI.SelectedIDs[0].ToString()));

        }

        private void btnNuevoRecurso_Click(object sender, EventArgs e)
        {
            //-/- Si el SelectedID del runtimeinsert esta en null, significa que no hay un registro en el RuntimeGrid, por lo tanto le indicamos al usuario que agrege uno -\-
            if (riEstudiosI.SelectedID == null)
            {
                DisplayMessages.Informacion(Resources.EstudiosI_AgregarRegistroParaInsertarRecursos);
                return;
            }
            //-\- ------------------------------------------------------------------------ -/-

            OpenFileDialog _ofd = new OpenFileDialog();

            // Several files can be picked; each one is saved and shown as a tile in the order
            // FileNames lists them.
            _ofd.Multiselect = true;

            if (_ofd.ShowDialog(FindForm()) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;

                // Suspending layout while tiles are added lets the panel lay itself out once,
                // after the loop.
                flowRecursos.SuspendLayout();

                foreach (string _ruta in _ofd.FileNames)
                    SaveRecurso(_ruta);

                flowRecursos.ResumeLayout();

                Cursor.Current = Cursors.Arrow;
            }
        }

        public FlowLayoutPanel GetFlowLayout()
        {
            return flowRecursos;
        }

        /// <summary />
        /// <returns>
        /// Devuelve el ID del registro actual del RuntimeGrid dentro del control
        /// </returns>
        public object GetIDMascotasClinica()
        {
            // The first selected grid ID is returned as an object; SaveRecurso casts it to int.
            return rgrdEstudiosI.SelectedIDs[0];
        }

        /// <summary />
        /// <returns>
        /// Devuelve el ID del ultimo MascotasClinica seleccionado
        /// </returns>
        public object SaveMascotasClinica()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public Button GetBtnAddRecurso()
        {
            throw new Exception("The method or operation is not implemented.");
        } 

        public AddPanel GetAddPanel()
        {
            return this;
        }

		public string GetTablaEntidadI()
		{
			// The same MascotasEI value is used as TablaEntidad when reading resources and when
			// saving them.
			return "MascotasEI";
		}
    }
}
