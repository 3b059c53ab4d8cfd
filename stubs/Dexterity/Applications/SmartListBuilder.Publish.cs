// Plain stand-in for the Dynamics GP runtime: SmartList Builder's ErbPublishReport form, its
// PublishReport window and the fields and button that the Excel report add-in (002) reads.
using Microsoft.Dexterity.Applications.SmartListBuilderDictionary;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications
{
    public static partial class SmartListBuilder
    {
        public static partial class Forms
        {
            public static ErbPublishReportForm ErbPublishReport { get; } = new ErbPublishReportForm();
        }
    }
}

namespace Microsoft.Dexterity.Applications.SmartListBuilderDictionary
{
    public class ErbPublishReportForm : DexForm
    {
        public PublishReportWindow PublishReport { get; } = new PublishReportWindow();

        public class PublishReportWindow : DexWindow
        {
            public FieldReadOnly<bool> LocalCreateExcelReport { get; } = new FieldReadOnly<bool>();
            public FieldReadOnly<string> LocalSummaryFields { get; } = new FieldReadOnly<string>();
            public FieldReadOnly<string> LocalCompanies { get; } = new FieldReadOnly<string>();
            public FieldReadOnly<string> LocalFields { get; } = new FieldReadOnly<string>();
            public FieldReadOnly<string> LocalConnectionString { get; } = new FieldReadOnly<string>();
            public FieldReadOnly<string> TextField { get; } = new FieldReadOnly<string>();
            public FieldReadOnly<bool> ConsolidateReport { get; } = new FieldReadOnly<bool>();
            public FieldReadOnly<short> LocalPublishType { get; } = new FieldReadOnly<short>();
            public SingleSelectList<short> LocalPublishMethod { get; } = new SingleSelectList<short>();
            public FieldReadOnly<string> ExcelReportLocation { get; } = new FieldReadOnly<string>();
            public FieldReadOnly<string> ExcelReportFilename { get; } = new FieldReadOnly<string>();
            public FieldReadOnly<short> ExcelReportType { get; } = new FieldReadOnly<short>();
            public FieldReadOnly<string> LocalSubfolder { get; } = new FieldReadOnly<string>();
            public FieldReadOnly<string> DataConnectionFilename { get; } = new FieldReadOnly<string>();
            public FieldReadOnly<string> DataConnectionLocation { get; } = new FieldReadOnly<string>();
            public ButtonField LocalPublishButton { get; } = new ButtonField();
        }
    }
}
