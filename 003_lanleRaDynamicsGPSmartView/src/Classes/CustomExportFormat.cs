using DevExpress.XtraPrinting;

namespace lanleRa.Dynamics.GP.SmartView.Classes
{
    /// <summary>
    /// A stored delimited-text export. With formatting the grid's display text is written,
    /// otherwise the raw values.
    /// </summary>
    public class CustomExportFormat
    {
        public string Delimiter { get; set; }

        public bool UseQuotes { get; set; }

        public bool UseFormatting { get; set; }

        public TextExportMode ExportMode
        {
            get { return UseFormatting ? TextExportMode.Text : TextExportMode.Value; }
        }
    }
}
