/*
 * Shared codes and strings: numeric choices read from the publish window, a message fragment for
 * spotting a missing framework assembly, and the relationship types and content types that the
 * packager puts on each part of the workbook file.
 */
namespace lanleRa.Dynamics.GP.ExcelBuilder.Engine
{
    public class Constants
    {
        /// <summary>
        /// Publish destinations, matched against the window's publish type: 1 writes under each
        /// company's folder, 2 writes to one folder, 3 builds locally and then uploads.
        /// </summary>
        public const int PublishTypeReportList = 1;
        public const int PublishTypeFile = 2;
        public const int PublishTypeSharepoint = 3;
        /// <summary>
        /// Report layouts. The value decides which extra parts the packager adds: tables and query
        /// tables for a list, pivot tables and caches for a pivot table.
        /// </summary>
        public const int ExcelReportTypeList = 1;
        public const int ExcelReportTypePivotTable = 2;
        /// <summary>
        /// Kept in lower case because it is matched against the lowercased exception message.
        /// </summary>
        public const string DotNetMessage = "could not load file or assembly 'windowsbase";

        /// <summary>
        /// Relationship type URIs defined by the Office Open XML standard; each one tells a reader
        /// what a link from one part to another means.
        /// </summary>
        public const string RelOfficeDocument = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument";
        public const string RelWorksheet = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/worksheet";
        public const string RelConnections = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/connections";
        public const string RelCalcChain = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/calcChain";
        public const string RelTable = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/table";
        public const string RelQueryTable = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/queryTable";
        public const string RelPivotCacheDefinition = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotCacheDefinition";
        public const string RelPivotCacheRecords = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotCacheRecords";
        public const string RelPivotTable = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/pivotTable";
        public const string RelSharedStrings = "http://schemas.openxmlformats.org/officeDocument/2006/relationships/sharedStrings";


        /// <summary>
        /// Plain XML type, used only for the placeholder part that is created and then removed
        /// during packaging.
        /// </summary>
        public const string ContentTypeAppXml = "application/xml";

        /// <summary>
        /// Content types recorded for the spreadsheet parts, one for each kind of file the packager
        /// copies from the unpacked folder.
        /// </summary>
        public const string ContentTypeSheetMain = "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml";
        public const string ContentTypeWorksheet = "application/vnd.openxmlformats-officedocument.spreadsheetml.worksheet+xml";
        public const string ContentTypeConnections = "application/vnd.openxmlformats-officedocument.spreadsheetml.connections+xml";
        public const string ContentTypeCalcChain = "application/vnd.openxmlformats-officedocument.spreadsheetml.calcChain+xml";
        public const string ContentTypeTable = "application/vnd.openxmlformats-officedocument.spreadsheetml.table+xml";
        public const string ContentTypeQueryTable = "application/vnd.openxmlformats-officedocument.spreadsheetml.queryTable+xml";
        public const string ContentTypeSharedStrings = "application/vnd.openxmlformats-officedocument.spreadsheetml.sharedStrings+xml";
        public const string ContentTypePivotTable = "application/vnd.openxmlformats-officedocument.spreadsheetml.pivotTable+xml";
        public const string ContentTypePivotCacheDefinition = "application/vnd.openxmlformats-officedocument.spreadsheetml.pivotCacheDefinition+xml";
        public const string ContentTypePivotCacheRecords = "application/vnd.openxmlformats-officedocument.spreadsheetml.pivotCacheRecords+xml";
    }
}
