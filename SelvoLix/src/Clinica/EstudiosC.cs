/*
 * Lets the user keep study records for the current pet, each with a list of detail lines.
 * Inicializar opens the insert control on MascotasClinica with its MascotasEC and
 * MascotasECDetalle parts, links it to the grid, limits the grid to the pet's rows and attaches
 * every handler, so it must run before any of the handlers can fire. When a study is picked, the
 * detail grid is refilled from that product's EstudiosCDetalle rows. Pressing Add pre-fills the
 * user and the date. The pre-save check validates both combos and stamps IDMascota. Inserts,
 * updates and deletes are all re-raised as this panel's regABM.
 */
using System;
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
    public partial class EstudiosC : AddPanel
    {
        public EstudiosC()
        {
            InitializeComponent();
        }

        public override void Inicializar()
        {
            base.Inicializar();

            // The Opened guard means the insert is opened and the handlers are attached only once;
            // without it, each later call would subscribe the same handlers again.
            if (!riEstudiosC.Opened)
            {
                string[] f1 = { "MascotasEC", "MascotasECDetalle" };
                string[] f2 = { "MascotasEC" };

                riEstudiosC.Open(Logica.Lg.rc, "MascotasClinica", f1, f2);
                riEstudiosC.AddForceOneToOneInput("MascotasEC");

                riEstudiosC.RuntimeGrid = rgrdEstudiosC;
                rgrdEstudiosC.SetPkFilter("MascotasEC");
                // The grid keeps only records whose IDMascota equals the current pet's Id passed
                // as text; for example, Id 42 gives the filter value "42".
                rgrdEstudiosC.SetFkFilter("IDMascota", GetMascota().Id.ToString());
                rgrdEstudiosC.ShowSearchButton(false);

                riEstudiosC.PostAddButtonClick += new PostAddButtonClickEventHandler(runtimeInsert1_PostAddButtonClick);
                riEstudiosC.PreGuardarEvent += new PreSaveEventHandler(runtimeInsert1_PreGuardarEvent);
                // Inserted, deleted and updated events all share one handler, so any change to a
                // record reaches the host as a single regABM notification.
                riEstudiosC.RegistryInserted += new RegistryInsertedEventHandler(runtimeInsert1_RegistryInserted_ABM);
                riEstudiosC.RegistryDeleted += new RegistryDeletedEventHandler(runtimeInsert1_RegistryInserted_ABM);
                riEstudiosC.RegistryUpdated += new RegistryInsertedEventHandler(runtimeInsert1_RegistryInserted_ABM);

                // Validated fires after focus leaves the study combo, so the detail lines are
                // rebuilt only once a choice is committed, not on every keystroke.
                riEstudiosC.GetEntry("MascotasEC.IDEstudio_ProductosServicios").Validated += new EventHandler(EstudiosC_Validated);
            }
        }

        private void EstudiosC_Validated(object sender, EventArgs e)
        {
            ComboBox _cboIDEstudio = (ComboBox)riEstudiosC.GetEntry("MascotasEC.IDEstudio_ProductosServicios");

            // Empty text means no study is chosen, so the existing detail rows are left as they
            // are.
            if (_cboIDEstudio.Text == "")
                return;

            // An unknown study only triggers a notice; execution goes on, so the detail grid below
            // may still be cleared.
            if (!Logica.Lg.rc.Tables["Productos"].ExistsDescriptor(_cboIDEstudio.Text))
                DisplayMessages.Informacion(FindForm(), Resources.ClinicaAdd_EC);

            DataGridView _dgv = riEstudiosC.GetDataGridView("MascotasECDetalle");

            // Existing detail rows are discarded only with the user's consent; answering No leaves
            // the grid untouched.
            if (!DataGridViews.EsGrillaVacia(_dgv))
                if (DisplayMessages.Pregunta(Resources.ClinicaAdd_EC_DeseaBorrarGrilla) == DialogResult.No)
                    return;

            _dgv.Rows.Clear();

            // Without a selected item there is no product ID to look up, so the grid stays empty
            // after the clear.
            if (_cboIDEstudio.SelectedItem != null)
            {
                string _idEstudio;
                _idEstudio = ((ComboBoxItem)_cboIDEstudio.SelectedItem).ItemData.ToString();

                // The product ID is concatenated into the filter; for example, ID 7 gives
                // "EstudiosCDetalle.IDProducto = 7", and each matching row adds one line.
                foreach (DataRow _dr in Logica.Lg.rc.Tables["EstudiosCDetalle"].SelectJoin("EstudiosCDetalle.IDProducto = " + _idEstudio).Rows)
                {
                    int _indexRow = _dgv.Rows.Add(_dr["EstudiosCItems.Item"].ToString());

					// The first cell's Tag keeps the item's ID alongside its text, so each line
					// carries its EstudiosCItems ID and not only the visible name.
					_dgv[0, _indexRow].Tag = new ComboBoxItem(_dr["EstudiosCItems.ID"].ToString(), 
						                                      _dr["EstudiosCItems.Item"].ToString());
                }
            }
        }

        /// <summary>
        /// Runs after a new blank record is started, so the defaults below apply to new records
        /// only.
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
            sender.GetEntry("MascotasEC.IDEstudio_ProductosServicios").Focus();
            //-\- ---------------------- -/-
        }

        /// <summary>
        /// Returning false cancels the save. The user combo is checked first; on the first failure
        /// the matching message is shown and focus moves to that field.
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

			if (!Logica.Lg.rc.Tables["Productos"].ExistsDescriptor(_rinsert.GetEntry("MascotasEC.IDEstudio_ProductosServicios").Text))
			{
				DisplayMessages.Informacion(FindForm(), Resources.ClinicaAdd_EC);
				_rinsert.GetEntry("MascotasEC.IDEstudio_ProductosServicios").Focus();
				return false;
			}
            //-\- -------------------------------------------- -/-

			// Definimos la variable de contexto IDMascota
			_rinsert.SetValue("MascotasClinica.IDMascota", GetMascota().Id);

            // At this point both combos matched a descriptor and IDMascota has been set from
            // GetMascota, so the record is saved against the pet open in the form.
            return true;
        }

        private void runtimeInsert1_RegistryInserted_ABM(object sender, RegistryInfoEventArgs e)
        {
            // This panel is passed as sender rather than the insert control; the null check skips
            // the call when nobody is subscribed.
            if (regABM != null)
                regABM(this);
        }
    }
}
