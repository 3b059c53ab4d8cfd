using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using GpHostRunner;
using lanleRa.Dynamics.GP.ExcelBuilder.Engine;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.SmartListBuilderDictionary;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>002: the publish window's Publish button, with "create Excel report" set, packages the prepared workbook folders.</summary>
    public class ExcelBuilderTests
    {
        private const string Window = "SmartListBuilder.Forms.ErbPublishReport.PublishReport.";
        private const string Engine = "lanleRa.Dynamics.GP.ExcelBuilder.Engine";
        private const string Older = "lanleRa.Dynamics.GP.ExcelBuilder";
        private const string Main = "xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"";
        private const string Rels = "http://schemas.openxmlformats.org/officeDocument/2006/relationships";

        private static readonly ErbPublishReportForm.PublishReportWindow PublishReport = SmartListBuilder.Forms.ErbPublishReport.PublishReport;

        public static readonly object[][] Versions = { new object[] { Engine }, new object[] { Older } };
        public static readonly object[][] VersionsWithAndWithoutCalcChain = Versions.SelectMany(v => new[] { new[] { v[0], true }, new[] { v[0], false } }).ToArray();
        public static readonly object[][] VersionsAndReportTypes = Versions.SelectMany(v => new[] { new[] { v[0], 1 }, new[] { v[0], 2 } }).ToArray();

        private static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "xlb-" + Guid.NewGuid().ToString("N").Substring(0, 8));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static void Write(string folder, string part, string xml)
        {
            string path = Path.Combine(folder, part);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, xml);
        }

        /// <summary>A prepared workbook folder with sheets S1..Sn, each with list parts (kind 1), pivot parts (kind 2) or both (3).</summary>
        private static void MakeWorkbook(string folder, int sheets, int kind, bool calcChain = false)
        {
            var numbers = Enumerable.Range(1, sheets).ToList();
            Write(folder, "xl/workbook.xml", "<workbook " + Main + " xmlns:r=\"" + Rels + "\"><sheets>"
                + string.Concat(numbers.Select(i => $"<sheet name=\"S{i}\" sheetId=\"{i}\" r:id=\"rId{i}\"/>")) + "</sheets><pivotCaches>"
                + ((kind & 2) == 0 ? "" : string.Concat(numbers.Select(i => $"<pivotCache cacheId=\"{i}\" r:id=\"rId{sheets + i}\"/>"))) + "</pivotCaches></workbook>");
            foreach (int i in numbers)
            {
                Write(folder, $"xl/worksheets/sheet{i}.xml", $"<worksheet {Main}/>");
                if ((kind & 1) != 0)
                {
                    Write(folder, $"xl/tables/table{i}.xml", $"<table {Main} id=\"{i}\"/>");
                    Write(folder, $"xl/queryTables/queryTable{i}.xml", $"<queryTable {Main}/>");
                }
                if ((kind & 2) != 0)
                {
                    Write(folder, $"xl/pivotTables/pivotTable{i}.xml", $"<pivotTableDefinition {Main} cacheId=\"{i}\"/>");
                    Write(folder, $"xl/pivotCache/pivotCacheDefinition{i}.xml", $"<pivotCacheDefinition {Main}/>");
                    Write(folder, $"xl/pivotCache/pivotCacheRecords{i}.xml", $"<pivotCacheRecords {Main}/>");
                }
            }
            Write(folder, "xl/sharedStrings.xml", $"<sst {Main}/>");
            Write(folder, "xl/connections.xml", $"<connections {Main}/>");
            if (calcChain) Write(folder, "xl/calcChain.xml", $"<calcChain {Main}/>");
        }

        private static string[] Files(string folder)
        {
            return Directory.GetFiles(folder, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(folder.Length + 1).Replace('\\', '/')).OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        /// <summary>A package's parts and relationships, as "part" and "part id target" lines ("/" for the package's own).</summary>
        private static string[] Contents(string xlsx)
        {
            using (var package = System.IO.Packaging.Package.Open(xlsx, FileMode.Open, FileAccess.Read))
            {
                var parts = package.GetParts().Where(p => !p.Uri.ToString().EndsWith(".rels")).ToList();
                return package.GetRelationships().Select(r => "/ " + r.Id + " " + PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), r.TargetUri))
                    .Concat(parts.Select(p => p.Uri.ToString()))
                    .Concat(parts.SelectMany(p => p.GetRelationships().Select(r => p.Uri + " " + r.Id + " " + PackUriHelper.ResolvePartUri(p.Uri, r.TargetUri))))
                    .OrderBy(l => l, StringComparer.Ordinal).ToArray();
            }
        }

        /// <summary>Each r:id that workbook.xml names leads to its part: sheet n to sheetn.xml, cache n to pivotCacheDefinitionn.xml.</summary>
        private static void AssertWorkbookIds(string xlsx)
        {
            using (var package = System.IO.Packaging.Package.Open(xlsx, FileMode.Open, FileAccess.Read))
            {
                var workbook = package.GetPart(new Uri("/xl/workbook.xml", UriKind.Relative));
                var xml = new XmlDocument();
                xml.Load(workbook.GetStream());
                Func<XmlElement, string> target = e => PackUriHelper.ResolvePartUri(workbook.Uri, workbook.GetRelationship(e.GetAttribute("id", Rels)).TargetUri).ToString();
                Assert.All(xml.GetElementsByTagName("sheet").Cast<XmlElement>(), e => Assert.Equal("/xl/worksheets/sheet" + e.GetAttribute("sheetId") + ".xml", target(e)));
                Assert.All(xml.GetElementsByTagName("pivotCache").Cast<XmlElement>(), e => Assert.Equal("/xl/pivotCache/pivotCacheDefinition" + e.GetAttribute("cacheId") + ".xml", target(e)));
            }
        }

        /// <summary>The host runner's steps for a publish of "Sales" for companies TWO and THREE, then the given ones.</summary>
        private static string[] Publish(string addIn, params string[] steps)
        {
            return new[] { addIn, "--set", Window + "LocalCreateExcelReport=1", "--set", Window + "ExcelReportFilename=Sales",
                "--set", Window + "LocalCompanies=TWO|Fabrikam\rTHREE|Three\r", "--set", Window + "LocalSummaryFields=Amount|SUM\r",
                "--set", Window + "LocalFields=Name\rAmount\r", "--set", Window + "LocalSubfolder=sub", "--set", Window + "DataConnectionFilename=Conn" }
                .Concat(steps).Concat(new[] { "--click", Window + "LocalPublishButton" }).ToArray();
        }

        /// <summary>The document library stand-in on a free loopback port, storing into folder.</summary>
        private static Process StartLibrary(string folder, out string url)
        {
            var server = HostProcess.StartServer("SharePointLibrary.exe", out int port, folder);
            url = "http://127.0.0.1:" + port;
            return server;
        }

        private static Type AddIn(string version)
        {
            return Type.GetType(version == Engine ? Engine + ".GpAddIn, " + Engine : Older + ".GPAddIn, " + Older, true);
        }

        /// <summary>Calls one of the add-in's own private methods (static in the Engine version, instance in the older one).</summary>
        private static object Call(string version, string name, params object[] args)
        {
            var method = AddIn(version).GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance);
            try
            {
                return method.Invoke(method.IsStatic ? null : Activator.CreateInstance(AddIn(version)), args);
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        private static object Get(object item, string name)
        {
            return item.GetType().GetProperty(name).GetValue(item);
        }

        /// <summary>Packages folder into folder.xlsx with the version's own packaging, and returns what the package holds.</summary>
        private static string[] Package(string version, string folder, int reportType)
        {
            if (version == Engine)
            {
                ExcelPackager.PackageFile(folder + ".xlsx", folder, reportType);
            }
            else
            {
                PublishReport.ExcelReportType.Value = (short)reportType;
                Call(version, "PackageFile", folder + ".xlsx", folder);
            }
            Assert.False(Directory.Exists(folder));
            return Contents(folder + ".xlsx");
        }

        [Theory, MemberData(nameof(Versions))]
        public void PublishToTheLibraryPackagesTheWorkbooksAndUploadsThemWithTheConnectionFiles(string version)
        {
            // ConsolidateReport set: one workbook for all companies in the Engine version, one per company in the older one.
            bool single = version == Engine;
            string work = NewFolder(), library = NewFolder(), output;
            foreach (string db in new[] { "TWO", "THREE" })
            {
                File.WriteAllText(Path.Combine(work, db + " Conn.odc"), "<odc/>");
                if (!single) MakeWorkbook(Path.Combine(work, db + " Sales"), 2, 2);
            }
            if (single) MakeWorkbook(Path.Combine(work, "Sales"), 2, 2);
            Process server = StartLibrary(library, out string url);
            // With no display an error box fails the run at once instead of waiting for a click.
            string display = Environment.GetEnvironmentVariable("DISPLAY");
            Environment.SetEnvironmentVariable("DISPLAY", null);
            try
            {
                output = HostProcess.Run(Publish(version + ".dll", "--set", Window + "LocalPublishType=3", "--set", Window + "ConsolidateReport=1",
                    "--set", Window + "ExcelReportType=2", "--set", Window + "ExcelReportLocation=" + url + "/Reports",
                    "--set", Window + "DataConnectionLocation=" + url + "/Connections", "--cd", work));
            }
            finally
            {
                Environment.SetEnvironmentVariable("DISPLAY", display);
                server.Kill();
                server.Dispose();
            }

            Assert.DoesNotContain("host runner:", output);
            string[] uploaded = single ? new[] { "Reports/Sales.xlsx", "Reports/THREE Conn.odc", "Reports/TWO Conn.odc" }
                : new[] { "Connections/THREE/sub/THREE_Conn.odc", "Connections/TWO/sub/TWO_Conn.odc", "Reports/THREE/sub/THREE_Sales.xlsx", "Reports/TWO/sub/TWO_Sales.xlsx" };
            Assert.Equal(uploaded, Files(library));
            // The source folders are gone; the Engine version keeps its local copies, the older one deletes them.
            Assert.Equal(single ? new[] { "Sales.xlsx", "THREE Conn.odc", "TWO Conn.odc" } : new string[0], Files(work));
            foreach (string xlsx in uploaded.Where(f => f.EndsWith(".xlsx"))) AssertWorkbookIds(Path.Combine(library, xlsx));
        }

        [Fact]
        public void MissingWorkbookFolderShowsItsMessageAndOtherCompaniesAreStillPackaged()
        {
            // Report list: TWO's folder is there, THREE's is not.
            string work = NewFolder(), folder = Environment.CurrentDirectory;
            MakeWorkbook(Path.Combine(work, "TWO", "sub", "Sales"), 1, 1);
            var shown = new List<string>();
            var timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                // Closes the message box; Mono's keeps its text in a private field.
                foreach (Form box in Application.OpenForms.Cast<Form>().ToArray())
                {
                    shown.AddRange(box.GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance).Select(f => f.GetValue(box)).OfType<string>());
                    box.Close();
                }
            };
            timer.Start();
            try
            {
                HostRunner.Run(Publish(Path.Combine(HostProcess.Folder, Engine + ".dll"), "--set", Window + "LocalPublishType=1",
                    "--set", Window + "ConsolidateReport=1", "--set", Window + "ExcelReportType=1", "--set", Window + "ExcelReportLocation=" + work));
            }
            finally
            {
                timer.Dispose();
                Environment.CurrentDirectory = folder;
            }

            Assert.Contains(shown, text => text.Contains("THREE") && text.Contains("workbook.xml"));
            Assert.Equal(new[] { "TWO/sub/Sales.xlsx" }, Files(work));
        }

        [Theory, MemberData(nameof(Versions))]
        public void CompaniesAndFieldsAreReadFromTheirListsAndAFieldTakesItsSummaryFunctionByName(string version)
        {
            PublishReport.LocalSummaryFields.Value = "Count|COUNT\r\rAmount|SUM\r";
            PublishReport.LocalCompanies.Value = "TWO|Fabrikam, Inc.\r\rTHREE|Three\r";
            PublishReport.LocalFields.Value = "Name\rAmount\rCount\ramount\r";
            PublishReport.LocalConnectionString.Value = "Database=[[COMPANY]];Server=GP";
            PublishReport.TextField.Value = "select * from [[COMPANY]].dbo.RM00101";

            Call(version, "GetSummaryColumns");
            Call(version, "GetCompanies");

            var companies = ((System.Collections.IEnumerable)AddIn(version).GetField("_gpCompanies", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Cast<object>().ToList();
            Assert.Equal(new[] { "TWO|Fabrikam, Inc.|Database=TWO;Server=GP|select * from dbo.RM00101", "THREE|Three|Database=THREE;Server=GP|select * from dbo.RM00101" },
                companies.Select(c => string.Join("|", Get(c, "DatabaseId"), Get(c, "CompanyName"), Get(c, "ConnectionString"), Get(c, "ExecuteString"))));
            Assert.All(companies, c => Assert.Equal(new[] { "Name False ", "Amount True SUM", "Count True COUNT", "amount False " },
                ((System.Collections.IEnumerable)Get(c, "Columns")).Cast<object>().Select(col => Get(col, "ColumnName") + " " + Get(col, "IsSummary") + " " + Get(col, "Function"))));
        }

        [Theory, MemberData(nameof(Versions))]
        public void RemoveTrailingTakesOffOneTrailingSeparator(string version)
        {
            Assert.Equal(new[] { @"C:\Out", "http://gp/lib", @"C:\Out\", "C:/Out" },
                new[] { @"C:\Out\", "http://gp/lib/", @"C:\Out\\", "C:/Out" }.Select(path => Call(version, "RemoveTrailing", path)));
        }

        [Theory, MemberData(nameof(VersionsWithAndWithoutCalcChain))]
        public void WorkbookIdsGoToTheSheetsByNumberThenSharedStringsCalcChainAndConnections(string version, bool calcChain)
        {
            // Eleven sheets: neither a directory listing nor name order gives sheet1..sheet11.
            string folder = Path.Combine(NewFolder(), "Sales");
            MakeWorkbook(folder, 11, 1, calcChain);

            var workbook = Package(version, folder, 1).Where(l => l.StartsWith("/xl/workbook.xml ")).Select(l => l.Substring(17));

            Assert.Equal(Enumerable.Range(1, 11).Select(i => $"rId{i} /xl/worksheets/sheet{i}.xml").Concat(new[] { "rId12 /xl/sharedStrings.xml" })
                .Concat(calcChain ? new[] { "rId13 /xl/calcChain.xml", "rId14 /xl/connections.xml" } : new[] { "rId13 /xl/connections.xml" })
                .OrderBy(l => l, StringComparer.Ordinal), workbook);
        }

        [Theory, MemberData(nameof(VersionsAndReportTypes))]
        public void ListPackagesTablesAndQueryTablesAndPivotPackagesPivotTablesAndCaches(string version, int reportType)
        {
            // The folder holds both kinds of part: only the report type's own are packaged, each tied to its own.
            string folder = Path.Combine(NewFolder(), "Sales");
            MakeWorkbook(folder, 1, 3);

            var common = new[] { "/ rId1 /xl/workbook.xml", "/xl/connections.xml", "/xl/sharedStrings.xml", "/xl/workbook.xml", "/xl/worksheets/sheet1.xml" };
            var own = reportType == 1
                ? new[] { "/xl/queryTables/queryTable1.xml", "/xl/tables/table1.xml", "/xl/tables/table1.xml rId1 /xl/queryTables/queryTable1.xml",
                    "/xl/workbook.xml rId1 /xl/worksheets/sheet1.xml", "/xl/workbook.xml rId2 /xl/sharedStrings.xml", "/xl/workbook.xml rId3 /xl/connections.xml",
                    "/xl/worksheets/sheet1.xml rId1 /xl/tables/table1.xml" }
                : new[] { "/xl/pivotCache/pivotCacheDefinition1.xml", "/xl/pivotCache/pivotCacheDefinition1.xml rId1 /xl/pivotCache/pivotCacheRecords1.xml",
                    "/xl/pivotCache/pivotCacheRecords1.xml", "/xl/pivotTables/pivotTable1.xml", "/xl/pivotTables/pivotTable1.xml rId1 /xl/pivotCache/pivotCacheDefinition1.xml",
                    "/xl/workbook.xml rId1 /xl/worksheets/sheet1.xml", "/xl/workbook.xml rId2 /xl/pivotCache/pivotCacheDefinition1.xml",
                    "/xl/workbook.xml rId3 /xl/sharedStrings.xml", "/xl/workbook.xml rId4 /xl/connections.xml", "/xl/worksheets/sheet1.xml rId1 /xl/pivotTables/pivotTable1.xml" };
            Assert.Equal(common.Concat(own).OrderBy(l => l, StringComparer.Ordinal), Package(version, folder, reportType));
        }
    }
}
