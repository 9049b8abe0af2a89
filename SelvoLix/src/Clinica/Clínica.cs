using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Once.Lib;
using Once.LogicaGlobal;
using Once.LogicaGlobal.Template;
using Microsoft.Reporting.WinForms;
using SelvoLix.Properties;

namespace SelvoLix.Clinica
{
    /// <summary>
    /// Sección Clínica del formulario principal: la historia clínica de una mascota, la más nueva
    /// arriba (una entrada NuevoClinicaBase por exploración, estudio o suministro), con botones
    /// para abrir su clínica, leer en voz alta la entrada elegida e imprimir la historia. La
    /// mascota elegida se comparte con Propietarios por Logica.Lg.idSincroPropietariosClinica.
    /// </summary>
    public class Clínica : AddPanelPrincipal
    {
        private ComboBox cmbMascota = new ComboBox();
        private TableLayoutPanel tblHistoria = new TableLayoutPanel();
        private NuevoClinicaBase seleccionada;
        private bool brake;

        public Clínica()
        {
            Name = "Clínica";
            BackColor = Color.White;
            FlowLayoutPanel arriba = new FlowLayoutPanel();
            arriba.Dock = DockStyle.Top;
            arriba.Height = 34;
            Label lbl = new Label();
            lbl.Text = "Mascota";
            lbl.AutoSize = true;
            lbl.Margin = new Padding(6, 7, 0, 0);
            cmbMascota.Width = 350;
            cmbMascota.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cmbMascota.AutoCompleteSource = AutoCompleteSource.ListItems;
            cmbMascota.SelectedIndexChanged += cmbMascota_SelectedIndexChanged;
            arriba.Controls.AddRange(new Control[] { lbl, cmbMascota, NewButton("Abrir clínica", btnClinica_Click), NewButton("Leer", btnLeer_Click), NewButton("Imprimir", btnImprimir_Click) });

            tblHistoria.Dock = DockStyle.Fill;
            tblHistoria.AutoScroll = true;
            tblHistoria.ColumnCount = 1;
            tblHistoria.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            Controls.Add(tblHistoria);
            Controls.Add(arriba);
            // Escala con la fuente como los módulos del diseñador (Mono la mide mayor que 6 x 13), así llena el formulario igual que ellos.
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
        }

        public override void Inicializar()
        {
            base.Inicializar();
            UpdateUI();
        }

        /// <summary>
        /// Recarga las mascotas y vuelve a la compartida con Propietarios, o a la que estaba.
        /// </summary>
        public override void UpdateUI()
        {
            object id = Logica.Lg.idSincroPropietariosClinica ?? IDMascota;
            brake = true;
            cmbMascota.Items.Clear();
            DataTable dt = Logica.Lg.rc.ExecuteDataTable("SELECT Mascotas.ID AS ID, Mascotas.Nombre AS Mascota, Clientes.Nombre AS Cliente FROM Mascotas INNER JOIN Clientes ON Clientes.ID = Mascotas.IDCliente ORDER BY Mascotas.Nombre");
            foreach (DataRow dr in dt.Rows)
                cmbMascota.Items.Add(new ComboList.ComboBoxItem(dr["ID"], dr["Mascota"] + " (" + dr["Cliente"] + ")"));
            brake = false;
            cmbMascota.SelectedIndex = ComboList.IndexByItemData(id, cmbMascota);
            if (cmbMascota.SelectedIndex == -1)
                CargarHistoria();
        }

        private object IDMascota
        {
            get { return cmbMascota.SelectedItem == null ? null : ((ComboList.ComboBoxItem)cmbMascota.SelectedItem).ItemData; }
        }

        private void cmbMascota_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (brake)
                return;
            Logica.Lg.idSincroPropietariosClinica = IDMascota;
            CargarHistoria();
        }

        /// <summary>
        /// Una visita da hasta tres entradas (exploración, estudio complementario y por imágenes);
        /// los suministros dados dan una cada uno.
        /// </summary>
        private void CargarHistoria()
        {
            Cursor.Current = Cursors.WaitCursor;
            tblHistoria.SuspendLayout();
            foreach (Control c in tblHistoria.Controls)
                ((NuevoClinicaBase)c).DisposeImagesBeforeRemove();
            tblHistoria.Controls.Clear();
            tblHistoria.RowStyles.Clear();
            tblHistoria.RowCount = 0;
            seleccionada = null;
            if (IDMascota != null)
            {
                string idMascota = IDMascota.ToString();
                DataTable dt = Logica.Lg.rc.ExecuteDataTable("SELECT ('Clinica') AS TablaEntidad, MascotasClinica.ID AS IDEntidad, MascotasClinica.Fecha AS Fecha, MascotasClinica.IDUsuario AS IDUsuario FROM MascotasClinica WHERE MascotasClinica.IDMascota = " + idMascota +
                    " UNION SELECT ('Suministro') AS TablaEntidad, Suministro.ID AS IDEntidad, Suministro.FechaSuministro AS Fecha, Suministro.IDUsuario AS IDUsuario FROM Suministro WHERE Suministro.FechaSuministro IS NOT NULL AND Suministro.IDMascota = " + idMascota +
                    " ORDER BY Fecha DESC");
                foreach (DataRow dr in dt.Rows)
                {
                    int id = int.Parse(dr["IDEntidad"].ToString());
                    int idUsuario = int.Parse(dr["IDUsuario"].ToString());
                    DateTime fecha = DateTime.Parse(dr["Fecha"].ToString());
                    string usuario = Logica.Lg.rc.Tables["Usuarios"].FindPk(idUsuario).ToString();
                    if (dr["TablaEntidad"].ToString() == "Suministro")
                    {
                        object nombreProducto = Logica.Lg.rc.Tables["Productos"].FindPk(Logica.Lg.rc.Tables["Suministro"].FindScalar(id, "IDProducto"));
                        Agregar(new NuevoClinicaBase(id, fecha, null, null, usuario, "", ClinicaBaseTipos.Suministro, idUsuario, null, Imagen("Vacunacion57x41_1"), nombreProducto));
                        continue;
                    }
                    DataTable tbExploracion = Logica.Lg.rc.ExecuteDataTable("SELECT * FROM MascotasClinicaExploracion WHERE IDMascotasClinica = " + id);
                    if (tbExploracion.Rows.Count > 0)
                    {
                        DataRow ex = tbExploracion.Rows[0];
                        Agregar(new NuevoClinicaBase(id, fecha, ex["Temperatura"], ex["Peso"], usuario, ex["RtfCode"].ToString(), ClinicaBaseTipos.Exploracion, idUsuario, null, Imagen("Clinica57x41_1"), null));
                    }
                    if (Logica.Lg.rc.ExecuteDataTable("SELECT IDMascotasClinica FROM MascotasEC WHERE IDMascotasClinica = " + id).Rows.Count > 0)
                        Agregar(new NuevoClinicaBase(id, fecha, null, null, usuario, "", ClinicaBaseTipos.EstudiosC, idUsuario, null, Imagen("EstComp57x41_1"), null));
                    if (Logica.Lg.rc.ExecuteDataTable("SELECT IDMascotasClinica FROM MascotasEI WHERE IDMascotasClinica = " + id).Rows.Count > 0)
                        Agregar(new NuevoClinicaBase(id, fecha, null, null, usuario, "", ClinicaBaseTipos.EstudiosI, idUsuario, null, Imagen("EstImg57x41_1"), null));
                }
            }
            tblHistoria.ResumeLayout();
            Cursor.Current = Cursors.Default;
        }

        private void Agregar(NuevoClinicaBase entrada)
        {
            // La entrada que recibe el foco (p. ej. con un clic en su título) queda elegida.
            entrada.Enter += delegate
            {
                if (seleccionada != null)
                    seleccionada.SetNoSeleccionado();
                seleccionada = entrada;
                entrada.SetComoSeleccionado();
            };
            tblHistoria.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            tblHistoria.Controls.Add(entrada, 0, tblHistoria.RowCount++);
        }

        private static Image Imagen(string nombre)
        {
            return (Image)Resources.ResourceManager.GetObject(nombre);
        }

        private Button NewButton(string texto, EventHandler click)
        {
            Button btn = new Button();
            btn.Text = texto;
            btn.AutoSize = true;
            btn.Click += click;
            return btn;
        }

        private void btnClinica_Click(object sender, EventArgs e)
        {
            if (!LogicaGlobal.Lg.Inicio.CheckSuscripcion())
                return;
            if (IDMascota == null)
            {
                DisplayMessages.Informacion(Resources.g_SeleccionarMascota);
                return;
            }
            int idMascota = int.Parse(IDMascota.ToString());
            string nombreM = Logica.Lg.rc.Tables["Mascotas"].Find(idMascota)["Nombre"].ToString();
            FrmClinicaAdd nuevoForm = new FrmClinicaAdd(Resources.ClinicaAdd + " " + nombreM, Resources.ClinicaIco, new Mascota(idMascota, nombreM));
            ((ClinicaAdd)nuevoForm.Controls["ClinicaAdd"]).AddInformacionDeAcuerdoAConfiguracion();
            // Lo que se guarde en esa ventana se ve al volver aquí.
            nuevoForm.regABM += delegate { CargarHistoria(); };
            Common.CenterForm(FindForm(), nuevoForm);
            nuevoForm.Show();
        }

        private void btnLeer_Click(object sender, EventArgs e)
        {
            NuevoClinicaBase entrada = seleccionada ?? (tblHistoria.Controls.Count > 0 ? (NuevoClinicaBase)tblHistoria.GetControlFromPosition(0, 0) : null);
            if (entrada == null)
            {
                DisplayMessages.Informacion(Resources.g_SeleccionarRegistro);
                return;
            }
            LogicaGlobal.Lg.Speech(entrada.GetSpeech());
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            if (IDMascota == null)
            {
                DisplayMessages.Informacion(Resources.g_SeleccionarMascota);
                return;
            }
            Reportes.Reportes.ClinicaDataTable clinica = new Reportes.Reportes.ClinicaDataTable();
            Reportes.Reportes.Clinica2DataTable clinica2 = new Reportes.Reportes.Clinica2DataTable();
            Logica.Lg.Clinica.GetHistoriasClinicasSelvoLix_RPT(int.Parse(IDMascota.ToString()), ref clinica, ref clinica2);

            Reportes.frmReportes f = new Reportes.frmReportes();
            f.reportViewer1.Reset();
            f.reportViewer1.LocalReport.DataSources.Clear();
            f.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("Clinica", (DataTable)clinica));
            f.reportViewer1.LocalReport.DataSources.Add(new ReportDataSource("Clinica2", (DataTable)clinica2));
            f.reportViewer1.LocalReport.ReportPath = LogicaGlobal.Lg.Inicio.GetAppDataDir() + @"\rpt\HistoriasClinicas.rdlc";
            f.reportViewer1.LocalReport.Refresh();
            Common.CenterForm(FindForm(), f);
            f.Show(FindForm());
        }
    }
}
