/*
 * Hooks the host's publish window so that, after its publish button is clicked with the Excel
 * option on, the unpacked workbook folders are packaged into .xlsx files and, when chosen,
 * uploaded. The click handler runs three steps in a fixed order. Summary columns are parsed first,
 * because building each company's column list looks them up; then companies are parsed from the
 * window's text fields; then Generate picks file paths by publish type and consolidation and calls
 * ExcelPackager and SharePoint. The parsed results live in two static lists shared by these
 * methods and rebuilt on every click.
 */
using System;
using System.Collections.Generic;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.SmartListBuilderDictionary;
using Microsoft.Dexterity.Bridge;

namespace lanleRa.Dynamics.GP.ExcelBuilder.Engine
{
    public class GpAddIn : IDexterityAddIn
    {
        /// <summary>
        /// Taken once, when the type is first used, and shared by all handlers; every value read
        /// below comes from fields of this window.
        /// </summary>
        private static readonly ErbPublishReportForm FormPublish = SmartListBuilder.Forms.ErbPublishReport;
        private static readonly ErbPublishReportForm.PublishReportWindow WindowPublish = FormPublish.PublishReport;

        #region Private Variables

        private static List<GpCompany> _gpCompanies;
        private static List<Column> _summaryColumns;

        #endregion

        /// <summary>
        /// Runs automatically when the assembly is loaded into memory at the login screen for GP.
        ///
        /// The Initialize method can be use to do anything the addin needs to do when the GP environment first loads into memory.
        /// </summary>
        public void Initialize()
        {
            WindowPublish.LocalPublishButton.ClickAfterOriginal += LocalPublishButtonOnClickAfterOriginal;
        }

        private static void LocalPublishButtonOnClickAfterOriginal(object sender, EventArgs e)
        {
            // Nothing happens unless the Excel report option is checked.
            if (!WindowPublish.LocalCreateExcelReport.Value) return;

            try
            {
                GetSummaryColumns();
                GetCompanies();
                Generate();
            }
            catch (Exception ex)
            {
                // A failure whose message contains the missing-assembly text shows the framework
                // dialog. Any other error, including a malformed entry that throws while parsing,
                // appears in a message box.
                if (ex.Message.ToLower().Contains(Constants.DotNetMessage))
                {
                    using (FormMessage formMessage = new FormMessage())
                    {
                        formMessage.ShowDialog();
                    }
                }
                else
                {
                    System.Windows.Forms.MessageBox.Show(ex.Message);
                }
            }
        }

        private static void GetSummaryColumns()
        {
            // Entries are separated by carriage returns, and each holds a name and a function
            // split by '|'; "AMOUNT|SUM" gives a summary column AMOUNT with function SUM. Blank
            // entries are skipped, and an entry without '|' throws on parts[1].
            string[] summaryEntries = WindowPublish.LocalSummaryFields.Value.Split('\r');
            _summaryColumns = new List<Column>();
            foreach (var entry in summaryEntries)
            {
                if (entry != string.Empty)
                {
                    string[] parts = entry.Split('|');
                    string columnName = parts[0];
                    string function = parts[1];

                    Column column = new Column(columnName) {Function = function, IsSummary = true};
                    _summaryColumns.Add(column);
                }
            }
        }

        private static void GetCompanies()
        {
            // Each entry is "databaseId|companyName". For "ABC|Company A", the connection string
            // gets ABC in place of [[COMPANY]], and the query text has its "[[COMPANY]].dbo"
            // prefix reduced to "dbo".
            string[] companyEntries = WindowPublish.LocalCompanies.Value.Split('\r');
            _gpCompanies = new List<GpCompany>();
            foreach (var entry in companyEntries)
            {
                if (entry != string.Empty)
                {
                    string[] parts = entry.Split('|');
                    string databaseId = parts[0];
                    string companyName = parts[1];
                    string connectionString = GetConnectionString(databaseId);

                    // Each company gets its own column list, built from the same field text.
                    GpCompany gpCompany = new GpCompany(databaseId, companyName, connectionString, WindowPublish.TextField.Value.Replace("[[COMPANY]].dbo", "dbo"))
                    {
                        Columns = GetColumns()
                    };
                    _gpCompanies.Add(gpCompany);
                }
            }
        }

        private static void Generate()
        {
            #region Consolidated Report
            // Consolidated means one workbook for all companies. The report-list type is the
            // exception: it still packages one file per company folder, under the same file name.
            if (WindowPublish.ConsolidateReport.Value)
            {
                switch (WindowPublish.LocalPublishType.Value)
                {
                    case Constants.PublishTypeFile:
                    {
                        string folder = RemoveTrailing(WindowPublish.ExcelReportLocation.Value.Trim());
                        string excelReportLocation = folder + "\\" + WindowPublish.ExcelReportFilename.Value + ".xlsx";
                        // The unpacked folder is the target path without its extension:
                        // C:\Reports\Sales.xlsx is built from the folder C:\Reports\Sales, which
                        // must already hold the workbook parts.
                        ExcelPackager.PackageFile(excelReportLocation, excelReportLocation.Replace(".xlsx", string.Empty), WindowPublish.ExcelReportType.Value);
                        break;
                    }
                    case Constants.PublishTypeReportList:
                    {
                        foreach (var gpCompany in _gpCompanies)
                        {
                            // The path is location\databaseId\subfolder, for example
                            // Reports\ABC\Monthly\Sales.xlsx; one trailing separator is dropped
                            // before the file name is added.
                            string folder = RemoveTrailing(WindowPublish.ExcelReportLocation.Value + "\\" + gpCompany.DatabaseId + "\\" + WindowPublish.LocalSubfolder.Value);
                            string excelReportLocation = folder + "\\" + WindowPublish.ExcelReportFilename.Value + ".xlsx";
                            ExcelPackager.PackageFile(excelReportLocation, excelReportLocation.Replace(".xlsx", string.Empty), WindowPublish.ExcelReportType.Value);
                        }
                        break;
                    }
                    case Constants.PublishTypeSharepoint:
                    {
                        // The workbook is built in the process's current directory. It is then
                        // uploaded, together with one .odc file per company named "databaseId
                        // connectionName.odc", all to the same address.
                        string folder = RemoveTrailing(Environment.CurrentDirectory);
                        string excelReportLocation = folder + "\\" + WindowPublish.ExcelReportFilename.Value + ".xlsx";
                        ExcelPackager.PackageFile(excelReportLocation, excelReportLocation.Replace(".xlsx", string.Empty), WindowPublish.ExcelReportType.Value);

                        string sharepointUri = WindowPublish.ExcelReportLocation.Value;
                        string fileName = WindowPublish.ExcelReportFilename.Value + ".xlsx";
                        SharePoint.CopyFileToSharePoint(fileName, folder, sharepointUri);

                        foreach (var gpCompany in _gpCompanies)
                        {
                            string fileToMove = gpCompany.DatabaseId + " " + WindowPublish.DataConnectionFilename.Value + ".odc";
                            SharePoint.CopyFileToSharePoint(fileToMove, folder, sharepointUri);
                        }
                        break;
                    }
                }
            }
            #endregion
            else
            {
                
                // For each company, the file name is prefixed with the database id and a space, as
                // in "ABC Sales.xlsx", and the destination follows the same three publish types.
                foreach (var gpCompany in _gpCompanies)
                {
                    string excelReportLocation = string.Empty;
                    string folderName = string.Empty;

                    switch (WindowPublish.LocalPublishType.Value)
                    {
                        case Constants.PublishTypeFile:
                            folderName = RemoveTrailing(WindowPublish.ExcelReportLocation.Value.Trim());
                            excelReportLocation = folderName + "\\" + gpCompany.DatabaseId + " " + WindowPublish.ExcelReportFilename.Value + ".xlsx";
                            break;
                        case Constants.PublishTypeReportList:
                            folderName = RemoveTrailing(WindowPublish.ExcelReportLocation.Value + "\\" + gpCompany.DatabaseId + "\\" + WindowPublish.LocalSubfolder.Value);
                            excelReportLocation = folderName + "\\" + gpCompany.DatabaseId + " " + WindowPublish.ExcelReportFilename.Value + ".xlsx";
                            break;
                        case Constants.PublishTypeSharepoint:
                            folderName = RemoveTrailing(Environment.CurrentDirectory);
                            excelReportLocation = folderName + "\\" + gpCompany.DatabaseId + " " + WindowPublish.ExcelReportFilename.Value + ".xlsx";
                            break;
                    }

                    ExcelPackager.PackageFile(excelReportLocation, excelReportLocation.Replace(".xlsx", string.Empty), WindowPublish.ExcelReportType.Value);

                    // For uploads, each company gets its own address, location/databaseId, which
                    // receives both its .odc file and its workbook from the current directory.
                    if (WindowPublish.LocalPublishType.Value == Constants.PublishTypeSharepoint)
                    {
                        string sharepointUri = WindowPublish.ExcelReportLocation.Value + "/" + gpCompany.DatabaseId;
                        string odcFileToMove = gpCompany.DatabaseId + " " + WindowPublish.DataConnectionFilename.Value + ".odc";
                        string fileToMove = gpCompany.DatabaseId + " " + WindowPublish.ExcelReportFilename.Value + ".xlsx";
                        SharePoint.CopyFileToSharePoint(odcFileToMove, folderName, sharepointUri);
                        SharePoint.CopyFileToSharePoint(fileToMove, folderName, sharepointUri);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the connection string and replaces the [[COMPANY]] text with the company database
        /// </summary>
        /// <param name="databaseId"></param>
        /// <returns></returns>
        private static string GetConnectionString(string databaseId)
        {
            // With databaseId ABC, "Database=[[COMPANY]]" becomes "Database=ABC"; every occurrence
            // is replaced.
            return WindowPublish.LocalConnectionString.Value.Replace("[[COMPANY]]", databaseId);
        }

        /// <summary>
        /// Builds a company's column list from the carriage-return-separated field names, copying
        /// the summary flag and function from a matching summary column; a field AMOUNT picks up
        /// SUM when "AMOUNT|SUM" was listed. GetSummaryColumns must have run first.
        /// </summary>
        private static List<Column> GetColumns()
        {
            var returnColumns = new List<Column>();

            var fields = WindowPublish.LocalFields.Value.Split('\r');
            foreach (var field in fields)
            {
                if (field != string.Empty)
                {
                    Column column = new Column(field);

                    // BinarySearch needs the list sorted by the same ordinal name order that
                    // Column.CompareTo uses. A negative result means no summary entry has that
                    // name, and the column keeps its defaults.
                    _summaryColumns.Sort();
                    int found = _summaryColumns.BinarySearch(column);

                    if (found >= 0)
                    {
                        column.IsSummary = _summaryColumns[found].IsSummary;
                        column.Function = _summaryColumns[found].Function;
                    }

                    returnColumns.Add(column);
                }
            }
            return returnColumns;
        }

        private static string RemoveTrailing(string path)
        {
            // Strips at most one trailing slash or backslash: "C:\Reports\" becomes "C:\Reports",
            // so joining with "\" does not double the separator.
            if (path.EndsWith("\\") || path.EndsWith("/")) return path.Substring(0, path.Length - 1);

            return path;
        }
    }
}
