/*
 * A WinForms panel that records or edits one clinical session for a pet: temperature, weight,
 * attending user, date, rich-text notes and attached media. Input flows into SaveClinica, which
 * validates it and then either inserts a MascotasClinica row and its exploration row or updates
 * both. The IDMascotasClinica field is the shared state. While it is null the session is unsaved,
 * so adding a file or a voice note first calls SaveClinica to obtain an ID the resource can point
 * to. ReadForUpdate fills the panel from an existing session and its resources. Saves and resource
 * changes raise regABM so the host can refresh.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Once.Config;
using Once.Data;
using Once.Data.RuntimeControls;
using Once.Lib;
using Once.Lib.Controls;
using Once.LogicaGlobal;
using Once.LogicaGlobal.Template;
using SelvoLix.Properties;
using ClinicaAddMuestraRecurso = Once.LogicaGlobal.Template.ClinicaAddMuestraRecurso;

#endregion

namespace SelvoLix.Clinica
{
    /// <summary>
    ///     Control de captura de Datos para dar de alta un nuevo ingreso a la base de datos.
    ///     Crea un registro nuevo en la Tabla MascotasClinica.
    /// </summary>
    public class ClinicaAdd : AddPanel, IAddRecurso
    {
        /// <summary>
        /// ID of the session row. It is null until SaveClinica inserts a row or ReadForUpdate loads
        /// one. SaveClinica uses null versus non-null to choose between insert and update, so
        /// clearing it after a save would make the next save insert a second session.
        /// </summary>
        internal object IDMascotasClinica;
        IContainer components;
        Label lblMultimedios;
        DateTimePicker dtpFecha;
        Label lblFecha;
        ComboBox cmbUsuario;
        Label lblUsuario;
        TextBox txtPeso;
        Label lblPeso;
        TextBox txtTemp;
        Label lblTemperatura;
        LinkLabel lblNuevoUsuario;
        internal Once.Lib.Controls.DegradeFlowLayoutPanel flowRecursos;
        internal Button btnGuardarClinica;
        internal Button btnNuevoRecurso;
        /// <summary>
        /// Name of the control that last had focus, captured when the panel is hidden and used to
        /// restore focus when it reappears. An empty string means focus falls back to txtTemp.
        /// </summary>
        private String lastEnterControlName = "";
        internal Button btnAddVoiceRecord;
        Label label1;
        /// <summary>
        /// Runs with the 3000 ms interval set in the designer, so the "Registro guardado" label
        /// disappears about three seconds after a successful save.
        /// </summary>
        private Timer timer1;
        private TabControl tabControl1;
        private TabPage tabPage1;
        private RichTextBoxPanel rtfPanel;

        /// <summary>
        /// Builds the designer controls, then adds the runtime behaviour: decimal-only temperature
        /// and weight boxes, a user list with the logged-in user preselected, a character filter on
        /// the notes editor, keyboard navigation helpers and an extra save button on the editor
        /// toolbar.
        /// </summary>
        public ClinicaAdd()
        {
            InitializeComponent();

            //txtTemp
            txtTemp.MaxLength = 7;
            txtTemp.KeyPress += Key.JustDecimal_KeyPress;

            //txtPeso
            txtPeso.MaxLength = 7;
            txtPeso.KeyPress += Key.JustDecimal_KeyPress;

            //usuario
            Logica.Lg.rc.Tables["Usuarios"].FillCombo(cmbUsuario);
            cmbUsuario.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbUsuario.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbUsuario.SelectedValue = LogicaGlobal.Lg.Usuarios.ID;

            //Prevenimos caracteres reservados para SQL
            rtfPanel.RtfControl.KeyPress += Key.PreventSQLReservedCharacters_KeyPress;


            //Asignamos los textos en español
            Common.SetTextResources(this, Resources.ResourceManager, "ClinicaAdd_");


            // These helpers run only after every control has been created, since they work over
            // the panel's control tree.
            Key.SetTabOrderI(this);
            Key.SetLastEnter(this);
            Key.SetSelectAllOnEnter(this);

            // This toolbar button saves through SaveClinica, exactly like btnGuardarClinica.
            var btnRtfDisque = new ToolStripButton(Resources.Save);
            btnRtfDisque.Click += btnSaveRtf_Click;
            rtfPanel.TooStripMenu.Items.Add(btnRtfDisque);
            // With CausesValidation on, leaving the editor raises Validating, which can trigger an
            // automatic save in RtfControl_Validating.
            rtfPanel.RtfControl.CausesValidation = true;
            rtfPanel.RtfControl.Validating += RtfControl_Validating;
            Once.Lib.Key.SetTabToEnter(new Control[] {txtTemp, txtPeso, cmbUsuario});
            // Pressing Enter in the date picker moves the caret to the end of the notes instead of
            // staying on the date.
            dtpFecha.KeyDown += dtpFecha_KeyDown;

            btnGuardarClinica.Image = Resources.Save;
            btnNuevoRecurso.Image = Resources.Add;
            btnAddVoiceRecord.Image = Resources.SpeechMicHS;
            var toolTip1 = new ToolTip();
            toolTip1.SetToolTip(btnAddVoiceRecord, "Mantener presionado para grabar descripción de voz");
        }

        /// <summary>
        ///     Actualiza la Interface grafica de usuario creada en diseño. Este metodo debe en lo particular heredarse de acuerdo a
        ///     la necesidad de cada aplicación.
        /// </summary>
        public override void UpdateUI()
        {
        }

        /// <summary>
        /// Loads one session by ID, joining its exploration row and the user row. If nothing
        /// matches, it shows a message and returns without changing IDMascotasClinica, so a later
        /// save still inserts. Stored decimals are reformatted with "f", which gives the culture's
        /// default decimal digits; for example, 12.5 is shown as 12.50.
        /// </summary>
        public void ReadForUpdate(int IDMascotasClinica)
        {
            DataTable tabla =
                Logica.Lg.rc.ExecuteDataTable("SELECT * FROM ((MascotasClinica LEFT JOIN MascotasClinicaExploracion ON MascotasClinica.ID = MascotasClinicaExploracion.IDMascotasClinica) LEFT JOIN Usuarios ON MascotasClinica.IDUsuario = Usuarios.ID) WHERE MascotasClinica.ID = " +
                                              IDMascotasClinica);
            if (tabla == null || tabla.Rows.Count == 0)
            {
                DisplayMessages.Informacion(Resources.g_RegistroNoExiste);
                return;
            }
            DataRow registro = tabla.Rows[0];
            // Set only once the row is known to exist, which switches SaveClinica to update mode.
            this.IDMascotasClinica = IDMascotasClinica;
            object peso = registro["Peso"];
            // A DBNull column turns into an empty string here, so decimal.Parse is skipped and the
            // box stays empty.
            if (peso != null && peso.ToString() != "")
                peso = decimal.Parse(peso.ToString()).ToString("f");
            txtPeso.Text = peso.ToString();
            object temp = registro["Temperatura"];
            if (temp != null && temp.ToString() != "")
                temp = decimal.Parse(temp.ToString()).ToString("f");
            txtTemp.Text = temp.ToString();
            // The user is matched by exact display name. If no item matches, FindStringExact
            // returns -1, and setting SelectedIndex to -1 leaves nothing selected.
            var idx = cmbUsuario.FindStringExact(registro["Nombre"].ToString());
            cmbUsuario.SelectedIndex = idx;
            dtpFecha.Value = DateTime.Parse(registro["Fecha"].ToString());
            rtfPanel.RtfCode = registro["RtfCode"].ToString();

            //Display MascotasClinicaRecursos
            tabla =
                Logica.Lg.rc.Tables["Recursos"].Select("Recursos.TablaEntidad = 'MascotasClinica' AND Recursos.IDEntidad = " + IDMascotasClinica);
            // The placeholder control is removed only when the session has at least one resource
            // to show in its place.
            if (tabla.Rows.Count > 0)
            {
                EliminaControlDeAddRecursoDelFlowPanel();
                foreach (DataRow rec in tabla.Rows)
                {
                    String ruta = "";

                    // The stored Ruta is appended to the resources directory to form the path that
                    // is displayed.
                    ruta = LogicaGlobal.Lg.Inicio.GetRecursosDir() + rec["Ruta"];
                    var clinMru = new ClinicaAddMuestraRecurso(
                        int.Parse(rec["ID"].ToString()), ruta, rec["Descripcion"].ToString());

                    // Loaded items get the same edit mode and event hooks as items added in
                    // AddRecurso, so deleting or changing them also notifies the host.
                    clinMru.SetEnEditMode();
                    clinMru.RecursoDeleted += rec_RecursoDeleted;
                    clinMru.regABM += rec_regABM;
                    flowRecursos.Controls.Add(clinMru);
                }
            }
        }

        /// <summary>
        /// Saves automatically when focus leaves the editor, but only if the panel has text and the
        /// configuration enables it. Cancel is forced to false, so focus can leave even when
        /// SaveClinica rejects the input.
        /// </summary>
        void RtfControl_Validating(object sender, CancelEventArgs e)
        {
            if (rtfPanel.Text != "" && Config.Cfg.Clinica.GuardarAutomaticamenteHistoriasClinicas)
            {
                SaveClinica();
                e.Cancel = false;
            }
        }

        void clinicaAdd_VisibleChanged(object sender, EventArgs e)
        {
            if (((Control) sender).Visible == false)
            {
                // Reads the focus name tracked by the shared Key helper set up through
                // SetLastEnter in the constructor.
                lastEnterControlName = Once.Lib.Key.lastEnterControlName;
            }
            else
            {
                // Restores focus to the remembered control by name from this panel's Controls
                // collection, otherwise to the temperature field.
                if (lastEnterControlName != "")
                    Controls[lastEnterControlName].Focus();
                else
                    txtTemp.Focus();
            }
        }

        /// <summary>
        /// Hides the new-user link and reselects the logged-in user. FindString matches on a name
        /// prefix.
        /// </summary>
        void Option1()
        {
            lblNuevoUsuario.Visible = false;
            cmbUsuario.SelectedIndex = cmbUsuario.FindString(LogicaGlobal.Lg.Usuarios.Nombre);
            cmbUsuario.Focus();
        }

        /// <summary>
        /// Inserts the typed name as a new user, refills the list from the Usuarios table and
        /// selects the new entry by prefix.
        /// </summary>
        void Option2()
        {
            lblNuevoUsuario.Visible = false;
            string nombreUsuario = cmbUsuario.Text;
            LogicaGlobal.Lg.Usuarios.InsertUsuario(nombreUsuario);
            Logica.Lg.rc.Tables["Usuarios"].FillCombo(cmbUsuario);
            cmbUsuario.SelectedIndex = cmbUsuario.FindString(nombreUsuario);
            cmbUsuario.Focus();
        }

        /// <summary>
        /// Opens the runtime insert form for Usuarios, 663 by 410, with the typed name already
        /// filled in. When a record is inserted, insertForm_RegistryInserted refreshes the list.
        /// </summary>
        void Option3()
        {
            lblNuevoUsuario.Visible = false;
            RuntimeForm insertForm = Logica.Lg.rc.GetInsertForm("Usuarios", 663, 410, TableInsertMode.Normal);
            insertForm.RuntimeInsert.RegistryInserted += insertForm_RegistryInserted;
            insertForm.RuntimeInsert.GetEntry("Usuarios.Nombre").Text = cmbUsuario.Text;
            Common.CenterForm(FindForm(), insertForm);
            insertForm.Show();
        }

        #region Recurso Methods

        /// <summary>
        ///     Elimina el Control de AddRecurso que se muestra cuando no existen elementos en el FlowPanel donde se muestran los
        ///     recursos (Imagenes,Sonidos,Videos)
        /// </summary>
        void EliminaControlDeAddRecursoDelFlowPanel()
        {
            // Looks the control up by its Name. A null result means the placeholder is already
            // gone, and nothing is removed.
            Control buscado = flowRecursos.Controls["AddRecurso"];

            if (buscado != null)
                flowRecursos.Controls.Remove(buscado);
        }

        /// <summary>
        ///     Agrega un registro a la tabla Recursos que hace referencia a un Recurso multimedio (imagen, sonido o video).
        /// </summary>
        /// <param Nombre="ruta">Ruta absoluta del archivo a capturar que es una imagen, sonido o video. </param>
        void SaveRecurso(String ruta)
        {

            // Resources must point to a session, so an unsaved session is saved first. If
            // SaveClinica fails validation it returns null, the field stays null and the file is
            // not stored.
            if (IDMascotasClinica == null)
                IDMascotasClinica = SaveClinica();

            if (IDMascotasClinica != null)
            {
                // ruta is passed by ref, and the value after the call is the one AddRecurso
                // displays.
                object idRecurso = LogicaGlobal.Lg.InsertRecursos("MascotasClinica", int.Parse(IDMascotasClinica.ToString()), ref ruta, "", null);
                if (idRecurso != null) AddRecurso(int.Parse(idRecurso.ToString()), ruta);
            }
        }

        /// <summary>
        ///     Agrega un Control que muestra de manera amigable un Recurso multimedio e implementa todos los controles
        ///     necesarios para mostrar el mismo ademas de reproducirlo en caso de ser sonido o vidieo. Para darla de alta en la
        ///     tabla Recursos usar SaveRecurso
        /// </summary>
        /// <param Nombre="idClinicaRecurso">ID del registro en la tabla Recursos</param>
        /// <param Nombre="ruta">Ruta absoluta donde se almanena el archivo que es una imagen, sonido o video.</param>
        void AddRecurso(int idClinicaRecurso, String ruta)
        {
            var rec = new ClinicaAddMuestraRecurso(
                idClinicaRecurso, ruta);

            rec.SetEnEditMode();
            rec.RecursoDeleted += rec_RecursoDeleted;
            rec.regABM += rec_regABM;

            flowRecursos.Controls.Add(rec);
            // The panel scrolls automatically, so this brings the newest item into view.
            flowRecursos.ScrollControlIntoView(rec);
        }

        #endregion Recurso Methods

        /// <summary>
        /// Validates in a fixed order and stops at the first failure, focusing the faulty field and
        /// returning null. The order is: temperature numeric if given, weight numeric and not
        /// negative if given, user name existing, and notes present for a new session. For example,
        /// a weight of -3 fails the second check. On success it returns the session ID.
        /// </summary>
        internal object SaveClinica()
        {
            if (txtTemp.Text != "" && !Common.IsNumeric(txtTemp.Text))
            {
                DisplayMessages.Informacion(FindForm(), Resources.err_ValorCampo + Resources.ClinicaAdd_lblTemperatura);
                txtTemp.Focus();
                return null;
            }

            if (txtPeso.Text != "")
                if (!Common.IsNumeric(txtPeso.Text) || decimal.Parse(txtPeso.Text) < 0)
                {
                    DisplayMessages.Informacion(FindForm(), Resources.err_ValorCampo + Resources.ClinicaAdd_lblPeso);
                    txtPeso.Focus();
                    return null;
                }

            if (!Logica.Lg.rc.Tables["Usuarios"].ExistsDescriptor(cmbUsuario.Text))
            {
                DisplayMessages.Informacion(FindForm(), Resources.err_ValorCampo + Resources.ClinicaAdd_lblUsuario);
                cmbUsuario.Focus();
                return null;
            }

            // Only a new session requires notes. An existing session can be saved with an empty
            // editor.
            if (IDMascotasClinica == null && rtfPanel.RtfControl.Text == "")
            {
                DisplayMessages.Informacion(FindForm(), Resources.err_ValorCampo + Resources.ClinicaAdd_TextoRtf);
                rtfPanel.Focus();

                return null;
            }


            if (IDMascotasClinica == null)
            {
                // The exploration row is inserted only after the parent insert returns an ID,
                // because the exploration row needs that ID.
                IDMascotasClinica = LogicaGlobal.Lg.Clinica.InsertMascotasClinica(GetMascota().Id, int.Parse(cmbUsuario.SelectedValue.ToString()), dtpFecha.Value);
                if (IDMascotasClinica != null)
                    LogicaGlobal.Lg.Clinica.InsertMascotasClinicaExploracion(int.Parse(IDMascotasClinica.ToString()), txtTemp.Text, txtPeso.Text, rtfPanel.RtfCode,
                        rtfPanel.Text);
            }
            else
            {
                // The exploration row is updated only when the parent update returns a non-null
                // result.
                if (LogicaGlobal.Lg.Clinica.UpdateMascotasClinica(IDMascotasClinica, GetMascota().Id, int.Parse(cmbUsuario.SelectedValue.ToString()), dtpFecha.Value) !=
                    null)
                    LogicaGlobal.Lg.Clinica.UpdateMascotasClinicaExploracion(IDMascotasClinica, txtTemp.Text, txtPeso.Text, rtfPanel.RtfCode, rtfPanel.Text);
            }

            if (IDMascotasClinica == null)
            {
                DisplayMessages.Informacion(FindForm(), Resources.ClinicaAdd_NoSePuedeGuardarRegistro);
            }
            else
            {
                label1.Visible = true;
                timer1.Enabled = true;
                // Copies the weight to the pet's own record, so the "previous weight" line that
                // AddInformacionDeAcuerdoAConfiguracion writes for the next session shows this
                // value.
                if (Common.IsNumeric(txtPeso.Text))
                    LogicaGlobal.Lg.Clinica.UpdatePesoMascota(GetMascota().Id, decimal.Parse(txtPeso.Text));

                if (regABM != null)
                    regABM(this);

                // Closing happens last, after the host has been notified through regABM.
                if (Config.Cfg.Clinica.CerrarClinicaAlGuardar)
                    FindForm().Close();
            }

            return IDMascotasClinica;
        }


        /// <summary>
        /// Appends header lines to a new session's notes, each enabled by its own configuration
        /// flag: age, current date and time, previous weight, last visit and attending user. Each
        /// line ends in CRLF and is added to the existing text.
        /// </summary>
        internal void AddInformacionDeAcuerdoAConfiguracion()
        {
            DataRow mascota = Logica.Lg.rc.Tables["Mascotas"].Find(GetMascota().Id);
            if (Config.Cfg.Clinica.NuevaSesionClinicaAgregarEdad)
            {
                if (mascota["Nacimiento"] != DBNull.Value)
                    rtfPanel.Text += Resources.ClinicaAdd_Edad + LogicaGlobal.Lg.Clinica.GetEdad(mascota["Nacimiento"]) + ".\r\n";
                else
                    rtfPanel.Text += Resources.ClinicaAdd_EdadNoSePuedeCalcular + ".\r\n";
            }

            if (Config.Cfg.Clinica.NuevaSesionClinicaAgregarFechaHora)
                rtfPanel.Text += Resources.ClinicaAdd_FechaActual + DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToShortTimeString() + "\r\n";

            if (Config.Cfg.Clinica.NuevaSesionClinicaAgregarPeso && mascota["Peso"] != DBNull.Value)
            {
                // The suffix follows the configured unit system. A weight of 12.5 becomes
                // "12.50Kg." or "12.50Lbs.", and any other unit value adds no weight line.
                if (Once.Config.Config.Cfg.General.DatosVeterinaria.UnidadDeMedida == DatosVeterinaria.UnidadesMedida.KgCentigrado)
                    rtfPanel.Text += Resources.ClinicaAdd_PesoAnterior + decimal.Parse(mascota["Peso"].ToString()).ToString("f2") + "Kg.\r\n";
                else if (Once.Config.Config.Cfg.General.DatosVeterinaria.UnidadDeMedida == DatosVeterinaria.UnidadesMedida.LbsFarenheit)
                    rtfPanel.Text += Resources.ClinicaAdd_PesoAnterior + decimal.Parse(mascota["Peso"].ToString()).ToString("f2") + "Lbs.\r\n";
            }

            if (Config.Cfg.Clinica.NuevaSesionClinicaAgregarUltimaVisita)
            {
                var fecha = Logica.Lg.Propietarios.GetFechaUltimaVisitaMascota(GetMascota().Id);
                // A null date means the pet has no previous visit, so the line is left out.
                if (fecha != null)
                {
                    DateTime dateTime = DateTime.Parse(fecha.ToString());
                    rtfPanel.Text += Resources.ClinicaAdd_UltimaVisita + dateTime.ToLongDateString() + ".\r\n";
                }
            }
            if (Config.Cfg.Clinica.NuevaSesionClinicaAgregarUsuario)
                rtfPanel.Text += Resources.ClinicaAdd_AtendidoPor + LogicaGlobal.Lg.Usuarios.Nombre + ".\r\n";
        }

        /// <summary>
        /// Removes the deleted item's control from the panel and tells the host that resources
        /// changed.
        /// </summary>
        void rec_RecursoDeleted(object sender, EventArgs e)
        {
            flowRecursos.Controls.Remove((ClinicaAddMuestraRecurso) sender);

            if (regABM != null)
                regABM(this);
        }

        void lblNuevoUsuario_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }

        /// <summary>
        /// After a user is inserted from the runtime form, refills the list and reselects whatever
        /// name was typed, so the new user is picked.
        /// </summary>
        void insertForm_RegistryInserted(object sender, RegistryInfoEventArgs e)
        {
            string usuarioSeleccionado = cmbUsuario.Text;
            Logica.Lg.rc.Tables["Usuarios"].FillCombo(cmbUsuario);

            if (usuarioSeleccionado != "")
                cmbUsuario.SelectedIndex = cmbUsuario.FindString(usuarioSeleccionado);

            cmbUsuario.Focus();
        }

        void cmbUsuario_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblNuevoUsuario.Visible = false;
        }

        void cmbUsuario_KeyUp(object sender, KeyEventArgs e)
        {
            // The "new user" link is offered only when the typed name matches no list item and the
            // current user has the "nuevo" permission for the Usuarios module.
            if (cmbUsuario.SelectedIndex == -1 && cmbUsuario.Text != "" && LogicaGlobal.Lg.Usuarios.GetPermisosUsuarios((int)CodigoModulos.usuarios).nuevo)
                lblNuevoUsuario.Visible = true;
            else
                lblNuevoUsuario.Visible = false;
        }

        void btnSaveRtf_Click(object sender, EventArgs e)
        {
            SaveClinica();
        }

        void btnGuardarClinica_Click(object sender, EventArgs e)
        {
            SaveClinica();
        }

        void clinicaAdd_Load(object sender, EventArgs e)
        {
            UpdateUI();
        }

        /// <summary>
        /// Handles Return before the date picker processes it, moving the caret to the end of the
        /// notes and focusing them.
        /// </summary>
        void dtpFecha_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Return:
                    rtfPanel.RtfControl.SelectionStart = rtfPanel.RtfControl.Text.Length;
                    rtfPanel.RtfControl.Focus();
                    break;
            }
        }

        /// <summary>
        /// Does the same move as the PreviewKeyDown handler and also suppresses the key, so the
        /// Enter keystroke is not passed on after focus moves.
        /// </summary>
        void dtpFecha_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyData)
            {
                case Keys.Return:
                    rtfPanel.RtfControl.SelectionStart = rtfPanel.RtfControl.Text.Length;
                    rtfPanel.RtfControl.Focus();
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    break;
            }
        }

        #region Voice descriptor for images

        /// <summary>
        /// Calls the ANSI MCI command entry point of winmm. The return value is an MCI error code,
        /// which the calls below ignore.
        /// </summary>
        [DllImport("winmm.dll", EntryPoint = "mciSendStringA", ExactSpelling = true, CharSet = CharSet.Ansi, SetLastError = true)]
        static extern int mciSendString(
            string lpstrCommand, string lpstrReturnString, int uReturnLength, int hwndCallback);

        /// <summary>
        /// Press-and-hold recording: pressing the button opens a new waveaudio device under the
        /// alias recsound and starts recording. MCI failures are returned as codes, so the catch
        /// only handles managed exceptions.
        /// </summary>
        void btnAddVoiceRecord_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                mciSendString("open new Type waveaudio Alias recsound", "", 0, 0);
                mciSendString("record recsound", "", 0, 0);
            }
            catch (Exception ex)
            {
                DisplayMessages.Informacion(ex.Message);
            }
        }

        /// <summary>
        /// Releasing the button saves the recording to tempWav.wav in the app data directory,
        /// closes the device and stores the file through SaveRecurso. The file is deleted right
        /// after, so anything SaveRecurso needs from it must finish before it returns.
        /// </summary>
        void btnAddVoiceRecord_MouseUp(object sender, MouseEventArgs e)
        {
            try
            {
                // An old temp file is removed first so the save writes a fresh file.
                if (File.Exists(LogicaGlobal.Lg.Inicio.GetAppDataDir() + @"\tempWav.wav"))
                    File.Delete(LogicaGlobal.Lg.Inicio.GetAppDataDir() + @"\tempWav.wav");

                // The path is quoted because it may contain spaces.
                mciSendString("save recsound \"" + LogicaGlobal.Lg.Inicio.GetAppDataDir() + @"\tempWav.wav" + "\"", "",
                    0, 0);
                mciSendString("close recsound", "", 0, 0);
                SaveRecurso(LogicaGlobal.Lg.Inicio.GetAppDataDir() + @"\tempWav.wav");
                File.Delete(LogicaGlobal.Lg.Inicio.GetAppDataDir() + @"\tempWav.wav");
            }
            catch (Exception ex)
            {
                DisplayMessages.Informacion(ex.Message);
            }
        }

        #endregion

        /// <summary>
        /// Lets the user pick several files and stores each one through SaveRecurso. If the session
        /// is unsaved, the first file triggers SaveClinica, and while saving fails each file is
        /// skipped. Layout is suspended during the additions, and regABM is raised once after the
        /// loop.
        /// </summary>
        void btnNuevoRecurso_Click(object sender, EventArgs e)
        {
            var imagenes = new OpenFileDialog();
            imagenes.Multiselect = true;

            if (imagenes.ShowDialog(FindForm()) == DialogResult.OK)
            {
                Cursor.Current = Cursors.WaitCursor;
                flowRecursos.SuspendLayout();
                foreach (String pic in imagenes.FileNames)
                    SaveRecurso(pic);
                flowRecursos.ResumeLayout();
                Cursor.Current = Cursors.Arrow;
                if (regABM != null)
                    regABM(this);
            }
        }

        /// <summary>
        /// Passes a child item's change notification on to the host, keeping the child as sender.
        /// </summary>
        void rec_regABM(object sender)
        {
            if (regABM != null)
                regABM(sender);
        }

        void timer1_Tick(object sender, EventArgs e)
        {
            label1.Visible = false;
            timer1.Enabled = false;
        }

        #region IAddRecurso Members

        public FlowLayoutPanel GetFlowLayout()
        {
            return flowRecursos;
        }

        public object GetIDMascotasClinica()
        {
            return IDMascotasClinica;
        }

        public object SaveMascotasClinica()
        {
            return SaveClinica();
        }

        public Button GetBtnAddRecurso()
        {
            return btnGuardarClinica;
        }

        public AddPanel GetAddPanel()
        {
            return this;
        }

        public string GetTablaEntidadI()
        {
            // This is the same entity name used to filter resources in ReadForUpdate and to insert
            // them in SaveRecurso.
            return "MascotasClinica";
        }

        #endregion

        /// <summary>
        ///     Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns timer1, so disposing it also stops and releases the
            // timer.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        ///     Required method for Designer support - do not modify
        ///     the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblMultimedios = new System.Windows.Forms.Label();
            this.dtpFecha = new System.Windows.Forms.DateTimePicker();
            this.lblFecha = new System.Windows.Forms.Label();
            this.cmbUsuario = new System.Windows.Forms.ComboBox();
            this.lblUsuario = new System.Windows.Forms.Label();
            this.txtPeso = new System.Windows.Forms.TextBox();
            this.lblPeso = new System.Windows.Forms.Label();
            this.txtTemp = new System.Windows.Forms.TextBox();
            this.lblTemperatura = new System.Windows.Forms.Label();
            this.lblNuevoUsuario = new System.Windows.Forms.LinkLabel();
            this.flowRecursos = new Once.Lib.Controls.DegradeFlowLayoutPanel();
            this.btnNuevoRecurso = new System.Windows.Forms.Button();
            this.btnGuardarClinica = new System.Windows.Forms.Button();
            this.btnAddVoiceRecord = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.rtfPanel = new Once.Lib.Controls.RichTextBoxPanel();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblMultimedios
            // 
            this.lblMultimedios.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblMultimedios.BackColor = System.Drawing.Color.Transparent;
            this.lblMultimedios.Location = new System.Drawing.Point(569, 40);
            this.lblMultimedios.Name = "lblMultimedios";
            this.lblMultimedios.Size = new System.Drawing.Size(97, 32);
            this.lblMultimedios.TabIndex = 20;
            // 
            // dtpFecha
            // 
            this.dtpFecha.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtpFecha.Location = new System.Drawing.Point(623, 8);
            this.dtpFecha.Name = "dtpFecha";
            this.dtpFecha.Size = new System.Drawing.Size(120, 20);
            this.dtpFecha.TabIndex = 4;
            // 
            // lblFecha
            // 
            this.lblFecha.BackColor = System.Drawing.Color.Transparent;
            this.lblFecha.Location = new System.Drawing.Point(569, 8);
            this.lblFecha.Name = "lblFecha";
            this.lblFecha.Size = new System.Drawing.Size(48, 13);
            this.lblFecha.TabIndex = 17;
            this.lblFecha.Text = "Fecha:";
            this.lblFecha.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // cmbUsuario
            // 
            this.cmbUsuario.FormattingEnabled = true;
            this.cmbUsuario.Location = new System.Drawing.Point(371, 8);
            this.cmbUsuario.Name = "cmbUsuario";
            this.cmbUsuario.Size = new System.Drawing.Size(192, 21);
            this.cmbUsuario.TabIndex = 2;
            // 
            // lblUsuario
            // 
            this.lblUsuario.BackColor = System.Drawing.Color.Transparent;
            this.lblUsuario.Location = new System.Drawing.Point(315, 8);
            this.lblUsuario.Name = "lblUsuario";
            this.lblUsuario.Size = new System.Drawing.Size(56, 13);
            this.lblUsuario.TabIndex = 15;
            this.lblUsuario.Text = "Usuario:";
            this.lblUsuario.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtPeso
            // 
            this.txtPeso.Location = new System.Drawing.Point(229, 8);
            this.txtPeso.Name = "txtPeso";
            this.txtPeso.Size = new System.Drawing.Size(80, 20);
            this.txtPeso.TabIndex = 1;
            // 
            // lblPeso
            // 
            this.lblPeso.BackColor = System.Drawing.Color.Transparent;
            this.lblPeso.Location = new System.Drawing.Point(175, 8);
            this.lblPeso.Name = "lblPeso";
            this.lblPeso.Size = new System.Drawing.Size(48, 13);
            this.lblPeso.TabIndex = 13;
            this.lblPeso.Text = "Peso:";
            this.lblPeso.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtTemp
            // 
            this.txtTemp.Location = new System.Drawing.Point(83, 8);
            this.txtTemp.Name = "txtTemp";
            this.txtTemp.Size = new System.Drawing.Size(86, 20);
            this.txtTemp.TabIndex = 0;
            // 
            // lblTemperatura
            // 
            this.lblTemperatura.BackColor = System.Drawing.Color.Transparent;
            this.lblTemperatura.Location = new System.Drawing.Point(5, 8);
            this.lblTemperatura.Name = "lblTemperatura";
            this.lblTemperatura.Size = new System.Drawing.Size(72, 13);
            this.lblTemperatura.TabIndex = 11;
            this.lblTemperatura.Text = "Temperatura:";
            this.lblTemperatura.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblNuevoUsuario
            // 
            this.lblNuevoUsuario.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (0)));
            this.lblNuevoUsuario.Location = new System.Drawing.Point(350, 30);
            this.lblNuevoUsuario.Name = "lblNuevoUsuario";
            this.lblNuevoUsuario.Size = new System.Drawing.Size(208, 14);
            this.lblNuevoUsuario.TabIndex = 3;
            this.lblNuevoUsuario.TabStop = true;
            this.lblNuevoUsuario.Text = "usuario nuevo, clic para ingresar";
            this.lblNuevoUsuario.TextAlign = System.Drawing.ContentAlignment.TopRight;
            this.lblNuevoUsuario.Visible = false;
            this.lblNuevoUsuario.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblNuevoUsuario_LinkClicked);
            // 
            // flowRecursos
            // 
            this.flowRecursos.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowRecursos.AutoScroll = true;
            this.flowRecursos.BackColor = System.Drawing.Color.Transparent;
            this.flowRecursos.Degrade = null;
            this.flowRecursos.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowRecursos.Location = new System.Drawing.Point(569, 72);
            this.flowRecursos.Name = "flowRecursos";
            this.flowRecursos.Size = new System.Drawing.Size(176, 306);
            this.flowRecursos.TabIndex = 21;
            this.flowRecursos.WrapContents = false;
            // 
            // btnNuevoRecurso
            // 
            this.btnNuevoRecurso.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnNuevoRecurso.Location = new System.Drawing.Point(672, 43);
            this.btnNuevoRecurso.Margin = new System.Windows.Forms.Padding(3, 3, 1, 3);
            this.btnNuevoRecurso.Name = "btnNuevoRecurso";
            this.btnNuevoRecurso.Size = new System.Drawing.Size(36, 23);
            this.btnNuevoRecurso.TabIndex = 7;
            this.btnNuevoRecurso.UseVisualStyleBackColor = true;
            this.btnNuevoRecurso.Click += new System.EventHandler(this.btnNuevoRecurso_Click);
            // 
            // btnGuardarClinica
            // 
            this.btnGuardarClinica.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnGuardarClinica.Location = new System.Drawing.Point(709, 384);
            this.btnGuardarClinica.Name = "btnGuardarClinica";
            this.btnGuardarClinica.Size = new System.Drawing.Size(36, 23);
            this.btnGuardarClinica.TabIndex = 6;
            this.btnGuardarClinica.UseVisualStyleBackColor = true;
            this.btnGuardarClinica.Click += new System.EventHandler(this.btnGuardarClinica_Click);
            // 
            // btnAddVoiceRecord
            // 
            this.btnAddVoiceRecord.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnAddVoiceRecord.Location = new System.Drawing.Point(709, 43);
            this.btnAddVoiceRecord.Margin = new System.Windows.Forms.Padding(1, 3, 3, 3);
            this.btnAddVoiceRecord.Name = "btnAddVoiceRecord";
            this.btnAddVoiceRecord.Size = new System.Drawing.Size(36, 23);
            this.btnAddVoiceRecord.TabIndex = 22;
            this.btnAddVoiceRecord.UseVisualStyleBackColor = true;
            this.btnAddVoiceRecord.MouseDown += new System.Windows.Forms.MouseEventHandler(this.btnAddVoiceRecord_MouseDown);
            this.btnAddVoiceRecord.MouseUp += new System.Windows.Forms.MouseEventHandler(this.btnAddVoiceRecord_MouseUp);
            // 
            // label1
            // 
            this.label1.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(614, 389);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(94, 13);
            this.label1.TabIndex = 23;
            this.label1.Text = "Registro guardado";
            this.label1.Visible = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 3000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Location = new System.Drawing.Point(8, 35);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(555, 372);
            this.tabControl1.TabIndex = 24;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.rtfPanel);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Size = new System.Drawing.Size(547, 346);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Clínica";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // rtfPanel
            // 
            this.rtfPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.rtfPanel.Location = new System.Drawing.Point(0, 0);
            this.rtfPanel.Margin = new System.Windows.Forms.Padding(0);
            this.rtfPanel.Name = "rtfPanel";
            this.rtfPanel.RtfCode = "{\\rtf1\\ansi\\ansicpg1252\\deff0\\deflang11274{\\fonttbl{\\f0\\fnil\\fcharset0 Microsoft Sans Serif;}" +
    "}\r\n\\viewkind4\\uc1\\pard\\f0\\fs17\\par\r\n}\r\n";
            this.rtfPanel.ShowCopyCutPaste = false;
            this.rtfPanel.ShowOpenImport = true;
            this.rtfPanel.ShowPrinter = true;
            this.rtfPanel.Size = new System.Drawing.Size(547, 346);
            this.rtfPanel.TabIndex = 6;
            this.rtfPanel.TabStop = true;
            // 
            // ClinicaAdd
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.lblNuevoUsuario);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnAddVoiceRecord);
            this.Controls.Add(this.btnNuevoRecurso);
            this.Controls.Add(this.cmbUsuario);
            this.Controls.Add(this.btnGuardarClinica);
            this.Controls.Add(this.flowRecursos);
            this.Controls.Add(this.lblMultimedios);
            this.Controls.Add(this.dtpFecha);
            this.Controls.Add(this.lblFecha);
            this.Controls.Add(this.lblUsuario);
            this.Controls.Add(this.txtPeso);
            this.Controls.Add(this.lblPeso);
            this.Controls.Add(this.txtTemp);
            this.Controls.Add(this.lblTemperatura);
            this.Name = "ClinicaAdd";
            this.Load += new System.EventHandler(this.clinicaAdd_Load);
            this.VisibleChanged += new System.EventHandler(this.clinicaAdd_VisibleChanged);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
