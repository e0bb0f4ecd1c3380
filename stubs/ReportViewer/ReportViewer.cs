// Stand-in for the Microsoft.ReportViewer.WebForms library: only the members this project calls.
namespace Microsoft.Reporting.WebForms
{
    public enum ProcessingMode
    {
        Local,
        Remote,
    }

    /// <summary>Holder of a <see cref="WebForms.LocalReport"/>; the project only creates it with new, never puts it on a page.</summary>
    public class ReportViewer
    {
        public ProcessingMode ProcessingMode { get; set; }
        public LocalReport LocalReport { get; } = new LocalReport();
    }

    public class ReportDataSource
    {
        public ReportDataSource(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; }
        public object Value { get; }
    }

    public class ReportParameter
    {
        public ReportParameter(string name, string value, bool visible)
        {
            Name = name;
            Value = value;
            Visible = visible;
        }

        public string Name { get; }
        public string Value { get; }
        public bool Visible { get; }
    }

    /// <summary>A rendering warning; this renderer never produces any.</summary>
    public sealed class Warning
    {
    }
}
