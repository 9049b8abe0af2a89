/*
 * A day view: a large grid shows the agenda for the date picked on the calendar, and a side grid
 * lists that date's tasks, which the buttons delete, edit, mark done or add to. Inicializar sets
 * the calendar to today, loads both grids through UpdateUI and only then attaches the New and
 * date-change handlers. Every load, toggle and edit reads the calendar's SelectionStart as the
 * working date. The add/edit window reports saves through regABM, which reloads the whole screen.
 * Rows whose Tipo is "Suministro" are refused for deletion, editing and in-grid changes.
 */
using System;
using System.Windows.Forms;
using Once.Lib;
using SelvoLix.Properties;
using Once.LogicaGlobal;

namespace SelvoLix.Agenda
{
    using Once.LogicaGlobal.Template;
    using static Once.LogicaGlobal.LogicaGlobal;

    public partial class Agenda : AddPanelPrincipal
    {
        public Agenda()
        {
            InitializeComponent();
            // Agenda_Load runs before the control is first shown, after the designer layout
            // exists, and only repositions the calendar.
            Load +=Agenda_Load;
        }
        public override void Inicializar ()
        {
            base.Inicializar ();
            Common.DoubleBufferedDataGridView(grdAgenda,true);
            Common.DoubleBufferedDataGridView(grdTurnosTareas, true);
            // DateChanged is not attached yet, so setting today's date here triggers no reload;
            // UpdateUI below does the first load.
            dtpFecha.SelectionStart = DateTime.Now;
            btnEliminar.Image = Resources.Delete;
            btnModificar.Image = Resources.Update;
            btnNuevo.Image = Resources.Add;
            btnSiNo.Image = Resources.checkVerdePNG;
            
            btnImprimir.Image = Resources.PrintHS;
            
            UpdateUI();

            btnNuevo.Click += btnNuevo_Click;
            dtpFecha.DateChanged += dtpFecha_DateChanged;
        }
        public override void UpdateUI()
        {
            // Layout is suspended while both grids reload and resumed at the end, so the control
            // is laid out once.
            this.SuspendLayout();
            base.UpdateUI();

            // The buttons start disabled and are enabled only when the task grid's load returns
            // true; the agenda grid's load result is not used.
            EnablearBotones(false);
            Lg.Agenda.CargarGrillaAgenda(grdAgenda,dtpFecha.SelectionStart);
            if (Lg.Agenda.CargarGrillaTurnosTareas(grdTurnosTareas, dtpFecha.SelectionStart))
            {
                EnablearBotones(true);
            }

            this.ResumeLayout();
        }
        private void  EnablearBotones(bool sino)
        {
            btnEliminar.Enabled = sino;
            btnImprimir.Enabled = sino;
            btnModificar.Enabled = sino;
            btnSiNo.Enabled = sino;
        }

        private void Agenda_Load(object sender, EventArgs e)
        {
            // The calendar is centred in the width left of the agenda grid (its Left minus 4) and
            // the height above the task grid (its Top minus 1), using integer halves. Example:
            // Left 304 and a 200-wide calendar give 300/2 - 200/2 = 50; Top 162 and a 150-high
            // calendar give 161/2 - 150/2 = 80 - 75 = 5. When the calendar is not narrower than
            // that width it stays where the designer put it.
            int anchoDisponible = grdAgenda.Left - 4;
            int altoDisponible = grdTurnosTareas.Top - 1;

            if (dtpFecha.Width < anchoDisponible)
            {
                int anchoCenterDisponible = anchoDisponible / 2;
                int anchoCenterCalendario = dtpFecha.Width / 2;
                int posX = anchoCenterDisponible - anchoCenterCalendario;

                int altoCenterDisponible = altoDisponible / 2;
                int altoCenterCalendario = dtpFecha.Height / 2;
                int posY = altoCenterDisponible - altoCenterCalendario;

                dtpFecha.Location = new System.Drawing.Point(posX, posY);
            }
        }
        private void dtpFecha_DateChanged(object sender, DateRangeEventArgs e)
        {
            // A date change reloads both grids and enables the buttons only when tasks were
            // loaded.
            Lg.Agenda.CargarGrillaAgenda(grdAgenda, e.Start);
            EnablearBotones(Lg.Agenda.CargarGrillaTurnosTareas(grdTurnosTareas, e.Start));
        }
        private void agenda_Resize (object sender, EventArgs e)
        {
            // Only the agenda grid reloads on resize, and only while visible, so sizing before the
            // panel is shown causes no data load; the task grid keeps its rows.
            if (Visible)
            {
                Lg.Agenda.CargarGrillaAgenda(grdAgenda, dtpFecha.SelectionStart);    
            }
        }
        private void grdTurnosTareas_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Button.PerformClick raises Click only when the button can be selected, so
            // double-clicks toggle nothing while the buttons are disabled.
            btnSiNo.PerformClick();
        }

        private void btnEliminar_Click(object sender, EventArgs e)
        {
            // One confirmation covers all selected rows; with no selection nothing is asked.
            if (grdTurnosTareas.SelectedRows.Count > 0 && DisplayMessages.ConfirmarEliminacion())
            {
                foreach (DataGridViewRow fila in grdTurnosTareas.SelectedRows)
                {
                    // Each supply row shows its own message and is skipped; the others are deleted
                    // by the text of their ID cell.
                    if (fila.Cells["Tipo"].Value.ToString() == "Suministro")
                    {
                        DisplayMessages.Informacion (Resources.Agenda_NoEsPosibleModificarSuministros);
                        continue;
                    }
                    Lg.Agenda.DeleteAgenda(fila.Cells["ID"].Value.ToString());
                }
                // The screen is refreshed for whichever date is shown.
                UpdateUI();
            }
        }

        private void btnNuevo_Click(object sender, EventArgs e)
        {
            if (!Lg.Inicio.CheckSuscripcion())
                return;

            // The window opens non-modal, preset to the selected date; its regABM event refreshes
            // this panel after a save. AddNew runs after Show.
            FrmAgendaAdd frm = new FrmAgendaAdd(Resources.Agenda_Agenda, Resources.Icono_Agenda,dtpFecha.SelectionStart);
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.regABM += regABM;
            Common.CenterForm(FindForm(), frm);
            frm.Show();
            frm.AddNew();
        }
        
        private void btnModificar_Click(object sender, EventArgs e)
        {
            if (!Lg.Inicio.CheckSuscripcion())
                return;

            // Each selected non-supply row opens its own edit window loaded with that row's ID;
            // with no selection none opens.
            foreach (DataGridViewRow fila in grdTurnosTareas.SelectedRows)
            {
                if (fila.Cells["Tipo"].Value.ToString() == "Suministro")
                {
                    DisplayMessages.Informacion (Resources.Agenda_NoEsPosibleModificarSuministros);
                    continue;
                }

                FrmAgendaAdd frm = new FrmAgendaAdd(Resources.Agenda_Agenda, Resources.Icono_Agenda, dtpFecha.SelectionStart);
                frm.StartPosition = FormStartPosition.CenterParent;
                frm.regABM += regABM;
                Common.CenterForm(FindForm(), frm);
                frm.Show();
                frm.UpdateReg(fila.Cells["ID"].Value);
            }
        }

        private void regABM(object sender)
        {
            UpdateUI();
        }
        private void btnSiNo_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow fila in grdTurnosTareas.SelectedRows)
            {
                bool realizado = false;
                // Enum.Parse throws when the Tipo text matches no member name.
                AgendaClass.TipoTareaAgendaSuministro tipo = (AgendaClass.TipoTareaAgendaSuministro)Enum.Parse(typeof(AgendaClass.TipoTareaAgendaSuministro), fila.Cells["Tipo"].Value.ToString());
                if (tipo == AgendaClass.TipoTareaAgendaSuministro.Agenda)
                {
                    realizado = bool.Parse(fila.Cells["EstadoRealizadoAgenda"].Value.ToString());    
                }
                else if (tipo == AgendaClass.TipoTareaAgendaSuministro.Suministro)
                {
                    realizado = bool.Parse(fila.Cells["EstadoRealizadoSuministro"].Value.ToString());
                }
                // The state is read from the column that matches the row's type; any other type
                // leaves realizado false, so it is set to done. The stored value is flipped for
                // the calendar's date.
                Lg.Agenda.SetTareaRealizada(fila.Cells["ID"].Value.ToString(), !realizado, dtpFecha.SelectionStart,tipo);
            }
            if (grdTurnosTareas.SelectedRows.Count > 0)
            {
                // The first selected row's index and the first displayed row index are passed to
                // the reload; the button states are not recomputed here.
                Lg.Agenda.CargarGrillaTurnosTareas(grdTurnosTareas, dtpFecha.SelectionStart,grdTurnosTareas.SelectedRows[0].Index,grdTurnosTareas.FirstDisplayedScrollingRowIndex);    
            }
        }

        private void btnImprimir_Click(object sender, EventArgs e)
        {
            MessageBox.Show(grdAgenda[1,0].Value.ToString());
        }

        private void grdAgenda_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Only columns 1, 3 and 5 are handled; each holds an integer value and takes its time
            // from the column to its left.
            if (e.ColumnIndex == 1 || e.ColumnIndex == 3 || e.ColumnIndex == 5)
            {
                DataGridView grd = (DataGridView) sender;
                if (grd[e.ColumnIndex, e.RowIndex].Value == null) return;
                
                // The date text is SelectionStart's string up to its first space, joined to the
                // left cell's text: "<date> 00:00:00" with "09:30" becomes "<date> 09:30". This
                // needs the culture's format to put a space between date and time.
                DateTime fecha = DateTime.Parse(dtpFecha.SelectionStart.ToString().Substring(0, dtpFecha.SelectionStart.ToString().IndexOf(" ")) + " " +
                                    grd[e.ColumnIndex - 1, e.RowIndex].Value.ToString());

                // A cell with no Tag is a new entry and is saved for the current user; a Tag holds
                // the existing item.
                if (grd[e.ColumnIndex, e.RowIndex].Tag == null)
                {
                    Lg.Agenda.InsertOUpdateTurnoTarea(int.Parse(grd[e.ColumnIndex,e.RowIndex].Value.ToString()),Lg.Usuarios.ID.ToString(), fecha);
                    Lg.Agenda.CargarGrillaTurnosTareas(grdTurnosTareas,dtpFecha.SelectionStart);
                    return;
                }

                AgendaClass.TurnosTareasAgenda item = (AgendaClass.TurnosTareasAgenda) grd[e.ColumnIndex, e.RowIndex].Tag;
                // Existing supply items are refused; others are saved through the same
                // insert-or-update call, and then only the task grid reloads.
                if (item.TipoAgendaSuministro == AgendaClass.TipoTareaAgendaSuministro.Suministro)
                {
                    DisplayMessages.Informacion (Resources.Agenda_NoEsPosibleModificarSuministros);
                    return;
                }
                 
                Lg.Agenda.InsertOUpdateTurnoTarea(int.Parse(grd[e.ColumnIndex, e.RowIndex].Value.ToString()), Lg.Usuarios.ID.ToString(), fecha);
                Lg.Agenda.CargarGrillaTurnosTareas(grdTurnosTareas, dtpFecha.SelectionStart);
            }
        }
    }
}
