/*
 * Keeps a date as masked text in day/month/year order and converts it only when asked. Value
 * parses the text with the invariant culture and the fixed format on every read, and writes it
 * back in that same format. F4 or Alt+Down opens a one-day month calendar in a drop-down, and the
 * chosen day goes back through Value.
 */
using System;
using System.Globalization;
using System.Windows.Forms;

namespace Once.Lib.Controls
{
    /// <summary>
    /// Fecha escrita con máscara (dd/mm/aaaa); Alt+Abajo o F4 abre un calendario para elegirla.
    /// Value es DateTime.MinValue mientras el texto no forme una fecha válida.
    /// </summary>
    public class MaskedDateTimePicker : MaskedTextBox
    {
        private const string Formato = "dd/MM/yyyy";

        public MaskedDateTimePicker()
        {
            Mask = "00/00/0000";
            ValidatingType = typeof(DateTime);
        }

        public DateTime Value
        {
            get
            {
                DateTime fecha;
                // A day that does not exist in its month, or text that does not fully match the
                // format, fails the exact parse and reads as DateTime.MinValue.
                return DateTime.TryParseExact(Text, Formato, CultureInfo.InvariantCulture, DateTimeStyles.None, out fecha) ? fecha : DateTime.MinValue;
            }
            // Writing DateTime.MinValue clears the text, so MinValue works as "no date" in both
            // directions.
            set { Text = value == DateTime.MinValue ? "" : value.ToString(Formato, CultureInfo.InvariantCulture); }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (!ReadOnly && (e.KeyCode == Keys.F4 || (e.Alt && e.KeyCode == Keys.Down)))
            {
                // Marking the key handled stops further handling of the keystroke once the
                // calendar is opened.
                e.Handled = true;
                MostrarCalendario();
            }
        }

        private void MostrarCalendario()
        {
            MonthCalendar calendario = new MonthCalendar { MaxSelectionCount = 1 };
            if (Value != DateTime.MinValue) calendario.SetDate(Value);
            ToolStripDropDown desplegable = new ToolStripDropDown { Padding = Padding.Empty };
            desplegable.Items.Add(new ToolStripControlHost(calendario) { Padding = Padding.Empty });
            calendario.DateSelected += (s, e) => { Value = e.Start; desplegable.Close(); };
            // The drop-down disposes of itself when closed, so each opening builds and frees its
            // own calendar.
            desplegable.Closed += (s, e) => desplegable.Dispose();
            desplegable.Show(this, 0, Height);
        }
    }
}
