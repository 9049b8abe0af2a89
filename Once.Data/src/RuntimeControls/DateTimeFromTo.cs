/*
 * Shows two short-format date pickers side by side, each taking half the width of a table that
 * fills the control. The getters return only the date part, so any time of day a picker holds is
 * dropped before the range is used.
 */
using System;
using System.Windows.Forms;

namespace Once.Data.RuntimeControls
{
    /// <summary>
    /// Par de fechas desde / hasta para las búsquedas por campos de fecha del RuntimeSearch.
    /// </summary>
    public class DateTimeFromTo : UserControl
    {
        private DateTimePicker dtpDesde = new DateTimePicker();
        private DateTimePicker dtpHasta = new DateTimePicker();

        public DateTime FromDate
        {
            get { return dtpDesde.Value.Date; }
        }

        public DateTime ToDate
        {
            get { return dtpHasta.Value.Date; }
        }

        public DateTimeFromTo()
        {
            TableLayoutPanel tbl = new TableLayoutPanel();
            tbl.ColumnCount = 2;
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tbl.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
            tbl.Dock = DockStyle.Fill;
            tbl.Margin = new Padding(0);
            dtpDesde.Format = dtpHasta.Format = DateTimePickerFormat.Short;
            dtpDesde.Dock = dtpHasta.Dock = DockStyle.Fill;
            tbl.Controls.Add(dtpDesde, 0, 0);
            tbl.Controls.Add(dtpHasta, 1, 0);
            Controls.Add(tbl);
            // Both pickers share one row, so the control is one picker tall plus a 6-pixel margin.
            Height = dtpDesde.Height + 6;
        }
    }
}
