// Stand-in for the Microsoft.ReportViewer.WebForms library: only the members this project calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace Microsoft.Reporting.WebForms
{
    /// <summary>
    /// Keeps the report path, definition, parameters and data sources; <see cref="Render"/> does not lay out the
    /// RDLC, it writes a plain PDF listing the parameters and the rows of every data source.
    /// </summary>
    public class LocalReport
    {
        private readonly List<ReportParameter> parameters = new List<ReportParameter>();

        public string ReportPath { get; set; }
        public bool EnableExternalImages { get; set; }
        public Collection<ReportDataSource> DataSources { get; } = new Collection<ReportDataSource>();

        /// <summary>The text of the definition given to <see cref="LoadReportDefinition"/>, kept as is.</summary>
        internal string ReportDefinition { get; private set; }

        /// <summary>Adds the parameters; a parameter set again by name replaces the earlier value.</summary>
        public void SetParameters(IEnumerable<ReportParameter> parameters)
        {
            foreach (ReportParameter parameter in parameters)
            {
                this.parameters.RemoveAll(p => p.Name == parameter.Name);
                this.parameters.Add(parameter);
            }
        }

        public void LoadReportDefinition(Stream report)
        {
            using (var reader = new StreamReader(report, Encoding.UTF8, true, 4096, leaveOpen: true)) ReportDefinition = reader.ReadToEnd();
        }

        /// <summary>
        /// The body is empty in this stub, so nothing is reprocessed; in ReportViewer, Refresh has
        /// the local report processed again with new data.
        /// </summary>
        public void Refresh()
        {
        }

        /// <summary>
        /// This stub accepts only PDF and ignores deviceInfo, while Microsoft's LocalReport also
        /// renders Excel, Word and Image and reads page settings from the deviceInfo XML. The
        /// output lists the parameters and data source rows, not the RDLC layout.
        /// </summary>
        public byte[] Render(string format, string deviceInfo, out string mimeType, out string encoding, out string fileNameExtension, out string[] streams, out Warning[] warnings)
        {
            if (!string.Equals(format, "PDF", StringComparison.OrdinalIgnoreCase)) throw new NotSupportedException("Only the PDF format is supported, not '" + format + "'.");
            mimeType = "application/pdf";
            encoding = null;
            fileNameExtension = "pdf";
            streams = new string[0];
            warnings = new Warning[0];
            return SimplePdf.Write(ReportLines());
        }

        private List<string> ReportLines()
        {
            string path = ReportPath ?? string.Empty;
            var lines = new List<string> { "Report: " + path.Substring(Math.Max(path.LastIndexOf('/'), path.LastIndexOf('\\')) + 1), string.Empty, "Parameters:" };
            lines.AddRange(parameters.Select(p => "  " + p.Name + " = " + p.Value));
            foreach (ReportDataSource source in DataSources)
            {
                List<object> rows = Rows(source.Value);
                lines.Add(string.Empty);
                lines.Add("Data source: " + source.Name + " (" + rows.Count + (rows.Count == 1 ? " row)" : " rows)"));
                lines.AddRange(rows.Select(row => "  " + FormatRow(row)));
            }
            return lines;
        }

        private static List<object> Rows(object value)
        {
            if (value == null) return new List<object>();
            if (value is IEnumerable items && !(value is string)) return items.Cast<object>().ToList();
            return new List<object> { value };
        }

        private static string FormatRow(object row)
        {
            if (row == null) return string.Empty;
            IEnumerable<PropertyInfo> properties = row.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.CanRead && p.GetIndexParameters().Length == 0);
            return string.Join("; ", properties.Select(p => p.Name + "=" + FormatValue(p.GetValue(row, null))));
        }

        private static string FormatValue(object value)
        {
            switch (value)
            {
                case null: return string.Empty;
                case DateTime date: return date.ToString(date.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
                case IFormattable formattable: return formattable.ToString(null, CultureInfo.InvariantCulture);
                default: return value.ToString();
            }
        }
    }
}
