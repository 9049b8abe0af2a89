// Stand-in for Microsoft.Reporting.WinForms.LocalReport, ReportDataSource and ReportParameter (report viewer library, not
// to be had here): they hold what the report is given, and Refresh shows it in the owning ReportViewer.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;

namespace Microsoft.Reporting.WinForms
{
    public class LocalReport
    {
        private readonly ReportViewer visor;
        internal readonly List<ReportParameter> Parametros = new List<ReportParameter>();

        internal LocalReport(ReportViewer visor)
        {
            this.visor = visor;
            DataSources = new Collection<ReportDataSource>();
        }

        public Collection<ReportDataSource> DataSources { get; private set; }

        /// <summary>
        /// The report definition file; kept, not read.
        /// </summary>
        public string ReportPath { get; set; }

        /// <summary>
        /// Sets a parameter; one of the same name is replaced.
        /// </summary>
        public void SetParameters(ReportParameter parameter)
        {
            Parametros.RemoveAll(p => p.Name == parameter.Name);
            Parametros.Add(parameter);
        }

        public void Refresh()
        {
            visor.Mostrar(this);
        }
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, DataTable dataSourceValue)
        {
            Name = name;
            Value = dataSourceValue;
        }

        public string Name { get; set; }

        public object Value { get; set; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; set; }

        internal string Value { get; private set; }
    }
}
