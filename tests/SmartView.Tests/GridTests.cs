/*
 * Drives a SmartView window opened on SVGRID with three customer rows in its grid, and checks what
 * its ribbon buttons and menus produce: delimited text files, Excel workbooks in both formats, PDF
 * pages, clipboard text, grouping and filtering, and the record limit's effect on the generated
 * SQL. xUnit builds a fresh instance per test, so each one starts from the constructor's list and
 * rows and gets its own temporary folder. Dispose deletes that folder after the base class has
 * run. File exports go through SaveAs, which fills and accepts the modal save dialog from a timer
 * while the export click is blocked.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using lanleRa.Dynamics.GP.SmartView.Dialogs;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using PdfSharpCore.Pdf;
using PdfSharpCore.Pdf.Content;
using PdfSharpCore.Pdf.Content.Objects;
using PdfSharpCore.Pdf.IO;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>
    /// 003: the window on the list Grid Customers (SVGRID, host.steps), its grid holding the rows
    /// its query would bring (SmartViewWindowTest.Rows: a DataTable of the query's columns, the key then
    /// each field under its display name, as the grid's DataSource). Then the record limit's rules.
    /// </summary>
    public class GridTests : SmartViewWindowTest
    {
        /// <summary>
        /// This is the select list for the three display columns. Single-company queries put the
        /// key T1.[CUSTNMBR] before it; the multi-company union leaves the key out.
        /// </summary>
        private const string Fields = "rtrim(T1.[CUSTNMBR]) as 'Customer Number', rtrim(T1.[CUSTNAME]) as 'Customer Name', T1.[CUSTBLNC] as 'Balance'";

        public GridTests()
        {
            Choose("SVGRID");
            // The first column is the key, and the rest are fields under their display names. The
            // second name holds an apostrophe and a semicolon so the exports' quoting shows.
            Rows(new[] { "CUSTNMBR", "Customer Number", "Customer Name", "Balance" },
                new object[] { "AARONFIT0001", "AARONFIT0001", "Aaron Fitz Electrical", 1234.5m },
                new object[] { "BERTSBIK0001", "BERTSBIK0001", "Bert's Bikes; Sons", 0m },
                new object[] { "CANDOR0001", "CANDOR0001", "Candor Corp", 250m });
        }

        /// <summary>
        /// Reads the window's private query text at the moment of the call, so a test stores it in
        /// a variable when it needs an earlier value.
        /// </summary>
        private string Sql => Field<string>("_sqlScript");

        /// <summary>
        /// A GUID in "N" format gives each instance a folder name no other test shares.
        /// </summary>
        private string Folder { get; } = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        public override void Dispose()
        {
            // The base cleanup runs first, and only then is the folder deleted recursively with
            // every exported file.
            base.Dispose();
            Directory.Delete(Folder, true);
        }

        [Fact]
        public void CsvAndCustomDelimitedExportsWriteTheRows()
        {
            SaveAs(Path.Combine(Folder, "Customers.csv"), Field<BarItem>("buttonExportCSV"));
            var custom = Field<RibbonPageGroup>("pagegroupExport").ItemLinks;
            // The custom export is found by its caption among the export group's links; Single
            // throws unless exactly one link matches.
            SaveAs(Path.Combine(Folder, "Customers.txt"), Enumerable.Range(0, custom.Count).Select(i => custom[i].Item).Single(b => b.Caption == "Semicolon delimited"));

            // The comma file needs no quoting because no value holds a comma, while the semicolon
            // file quotes the one value that holds its delimiter. Both write Balance as raw
            // numbers, not currency text.
            Assert.Equal(new[] { "Customer Number,Customer Name,Balance", "AARONFIT0001,Aaron Fitz Electrical,1234.5", "BERTSBIK0001,Bert's Bikes; Sons,0", "CANDOR0001,Candor Corp,250" }, File.ReadAllLines(Path.Combine(Folder, "Customers.csv")));
            Assert.Equal(new[] { "Customer Number;Customer Name;Balance", "AARONFIT0001;Aaron Fitz Electrical;1234.5", "BERTSBIK0001;\"Bert's Bikes; Sons\";0", "CANDOR0001;Candor Corp;250" }, File.ReadAllLines(Path.Combine(Folder, "Customers.txt")));
        }

        [Theory]
        [InlineData(1, "Customers.xlsx", typeof(XSSFWorkbook))]
        [InlineData(2, "Customers.xls", typeof(HSSFWorkbook))]
        public void ExcelExportWritesTheCaptionsAndRowsInTheChosenFormat(int format, string file, Type workbookType)
        {
            // The global picks the workbook format: 1 gives xlsx and 2 gives xls, as the cases
            // show.
            SmartViewHost.Step("--set", "SmartView.Globals.SmartViewExcelExport=" + format);
            var path = Path.Combine(Folder, file);
            Answering("OK", () => SaveAs(path, Field<BarItem>("buttonExportExcel")));

            IWorkbook workbook;
            using (var stream = File.OpenRead(path))
            {
                // WorkbookFactory detects the format from the bytes, so the IsType check tests
                // what was written, not the file extension; the workbook stays usable after the
                // stream closes.
                workbook = WorkbookFactory.Create(stream);
            }
            var sheet = workbook.GetSheetAt(0);
            Assert.IsType(workbookType, workbook);
            // Row 0 holds the captions and rows 1 to 3 the data; a null row 4 proves nothing extra
            // was written, and Balance must be a numeric cell.
            Assert.Equal(new[] { "Customer Number", "Customer Name", "Balance" }, sheet.GetRow(0).Cells.Select(c => c.StringCellValue));
            Assert.Equal(new[] { "Bert's Bikes; Sons", "Candor Corp" }, new[] { 2, 3 }.Select(r => sheet.GetRow(r).GetCell(1).StringCellValue));
            Assert.Equal(new[] { 1234.5, 0, 250 }, new[] { 1, 2, 3 }.Select(r => sheet.GetRow(r).GetCell(2).NumericCellValue));
            Assert.Null(sheet.GetRow(4));
        }

        [Fact]
        public void ExcelExportWithoutAValidFormatSaysSoAndWritesNothing()
        {
            SmartViewHost.Step("--set", "SmartView.Globals.SmartViewExcelExport=0");
            var path = Path.Combine(Folder, "Customers.xls");
            Answering("OK", () => SaveAs(path, Field<BarItem>("buttonExportExcel")));

            // Format 0 is rejected with a message before any file is created.
            Assert.Equal("Excel format is not specified or is invalid", Messages.Last());
            Assert.False(File.Exists(path));
        }

        [Theory]
        [InlineData("buttonExportPDFPortrait", false)]
        [InlineData("buttonExportPDFLandscape", true)]
        public void PdfExportWritesTheTitleRowsAndFooterOnAPageTurnedAsAsked(string button, bool landscape)
        {
            var path = Path.Combine(Folder, "Customers.pdf");
            Answering("OK", () => SaveAs(path, Field<BarItem>(button)));

            var document = PdfReader.Open(path, PdfDocumentOpenMode.Import);
            var page = document.Pages[0];
            var texts = Texts(page);
            Assert.Equal(1, document.PageCount);
            // Landscape is judged purely by the page being wider than it is tall, in points.
            Assert.Equal(landscape, page.Width.Point > page.Height.Point);
            // The page text comes in drawing order: title, today's short date in the current
            // culture, the footer, the captions, then the first row with Balance
            // currency-formatted.
            Assert.Equal(new[] { "Grid Customers", DateTime.Today.ToString("d"), "Page 1 of 1", "Customer Number", "Customer Name", "Balance", "AARONFIT0001", "Aaron Fitz Electrical", "$1,234.50" }, texts.Take(9));
            // 15 texts are 3 header lines, 3 captions and 3 rows of 3 cells each.
            Assert.Equal(15, texts.Count);
        }

        // The page's texts, each glyph read back through its font's ToUnicode map.
        private static List<string> Texts(PdfPage page)
        {
            // Maps each glyph id to its Unicode character from every page font's ToUnicode entries
            // of the form <id><id><code>, keeping the first and third parts.
            var map = new Dictionary<int, char>();
            var fonts = page.Resources.Elements.GetDictionary("/Font");
            foreach (var font in fonts.Elements.Keys.Select(k => fonts.Elements.GetDictionary(k)))
            {
                foreach (Match entry in Regex.Matches(font.Elements.GetDictionary("/ToUnicode").Stream.ToString(), "<(\\w{4})><\\w{4}><(\\w{4})>"))
                {
                    map[Convert.ToInt32(entry.Groups[1].Value, 16)] = (char)Convert.ToInt32(entry.Groups[2].Value, 16);
                }
            }
            var content = ContentReader.ReadContent(page);
            // Only Tj operators are read; each two bytes of a string form one big-endian glyph id,
            // so bytes 0x00 and 0x2A look up id 42.
            return Enumerable.Range(0, content.Count).Select(i => content[i]).OfType<COperator>().Where(o => o.OpCode.Name == "Tj").Select(o => ((CString)o.Operands[0]).Value)
                .Select(glyphs => new string(Enumerable.Range(0, glyphs.Length / 2).Select(i => map[glyphs[2 * i] * 256 + glyphs[2 * i + 1]]).ToArray())).ToList();
        }

        [Fact]
        public void CopySelectAllAndSelectNone()
        {
            Click("buttonSelectAll");
            Click("buttonCopy");
            // The count is taken before Select None clears it.
            var all = Window.gridView1.SelectedRowsCount;
            Click("buttonSelectNone");

            Assert.Equal(3, all);
            // The copy carries the displayed text of the visible columns only. Values are
            // tab-separated, rows end in CRLF, and there is no header and no trailing line break.
            Assert.Equal("AARONFIT0001\tAaron Fitz Electrical\t$1,234.50\r\nBERTSBIK0001\tBert's Bikes; Sons\t$0.00\r\nCANDOR0001\tCandor Corp\t$250.00", Clipboard.GetText());
            Assert.Equal(0, Window.gridView1.SelectedRowsCount);
        }

        [Fact]
        public void CopyingAFieldValueCopiesTheCellUnderTheMenuAndAnEmptyCellNothing()
        {
            Rows(new[] { "CUSTNMBR", "Customer Number", "Customer Name" }, new object[] { "AARONFIT0001", "AARONFIT0001", "Aaron Fitz Electrical" }, new object[] { "NONAME0001", "NONAME0001", DBNull.Value });
            // Lets the replaced rows lay out in the inner DataGridView before cell rectangles are
            // read from it.
            Application.DoEvents();
            var table = Window.SmartViewGrid.Controls.OfType<DataGridView>().Single();
            var menu = Field<ContextMenuStrip>("contextMenuSmartView");
            Action<int> copy = row =>
            {
                // Opening the menu 2 pixels inside the last visible column's cell is what puts
                // that cell under the menu.
                var cell = table.GetCellDisplayRectangle(table.Columns.Cast<DataGridViewColumn>().Last(c => c.Visible).Index, row, false);
                menu.Show(table.PointToScreen(new System.Drawing.Point(cell.X + 2, cell.Y + 2)));
                Field<ToolStripMenuItem>("copyFieldValueToolStripMenuItem").PerformClick();
                menu.Close();
            };

            copy(0);
            Assert.Equal("Aaron Fitz Electrical", Clipboard.GetText());
            copy(1);
            // The second row's name is DBNull, so the copy leaves the clipboard holding the first
            // row's value.
            Assert.Equal("Aaron Fitz Electrical", Clipboard.GetText());
        }

        [Fact]
        public void GroupFilterAndClear()
        {
            Window.gridView1.Columns["Customer Name"].GroupIndex = 0;
            // Visibility is read while the grid is grouped, before the click clears the grouping
            // and hides the button again.
            var grouped = Field<BarItem>("buttonClearGroups").Visibility;
            Click("buttonClearGroups");
            Answering("OK", () => Window.gridView1.ActiveFilterString = "[Customer Name] = 'Bert''s Bikes; Sons'");
            // Captured before Clear Filters rebuilds the query without its where clause.
            var filtered = Sql;
            Click("buttonClearFilters");

            Assert.Equal(BarItemVisibility.Always, grouped);
            Assert.Equal(0, Window.gridView1.GroupCount);
            Assert.Equal(BarItemVisibility.Never, Field<BarItem>("buttonClearGroups").Visibility);
            // The filter goes into the list's query, which can't reach SQL Server here and says so.
            Assert.EndsWith(" from [TWO]..[RM00101] T1 where rtrim(T1.[CUSTNAME]) = 'Bert''s Bikes; Sons'", filtered);
            Assert.NotEmpty(Messages);
            Assert.EndsWith(" from [TWO]..[RM00101] T1", Sql);
            Assert.Equal(string.Empty, Window.gridView1.ActiveFilterString);
        }

        [Fact]
        public void TheRecordLimitDialogChangesTheLimit()
        {
            Field<ToolStripStatusLabel>("recordCount").PerformClick();
            var dialog = Application.OpenForms.OfType<MaxRecordsDialog>().Single();
            var limit = dialog.Controls.OfType<NumericUpDown>().Single();
            var shown = limit.Value;
            limit.Value = 5;
            Answering("OK", () => ((Button)dialog.AcceptButton).PerformClick());

            // The dialog opens showing the default limit of 1000; accepting 5 stores it on the
            // window and puts top 5 ahead of the key column.
            Assert.Equal(1000, shown);
            Assert.Equal(5, Window.MaxRecords);
            Assert.Equal("select top 5 T1.[CUSTNMBR], " + Fields + " from [TWO]..[RM00101] T1", Sql);
        }

        [Fact]
        public void NoLimitBringsBackAllAndAMultiCompanyListIsLimitedOnceAroundItsCompanies()
        {
            SmartViewHost.OverTwoCompanies("SVMULTI");

            // A limit of 0 leaves out the top clause altogether.
            var all = Window.DataObject.GetSqlScript(" from [TWO]..[RM00101] T1", "SVGRID", 0, string.Empty, out _);
            // Each company's copy of the from clause is joined with union all and then limited
            // once from outside, so top 5 counts rows across both companies rather than per
            // company.
            var limited = Window.DataObject.GetSqlScript(" from [<<COMPANY_ID>>]..[RM00101] T1", "SVMULTI", 5, string.Empty, out _);

            Assert.Equal("select T1.[CUSTNMBR], " + Fields + " from [TWO]..[RM00101] T1", all);
            Assert.Equal("select top 5 * from (select " + Fields + " from [TWO]..[RM00101] T1 union all select " + Fields + " from [THREE]..[RM00101] T1) X", limited);
        }

        /// <summary>Clicks an export; its save-file dialog is given the file name and saved.</summary>
        private static void SaveAs(string file, BarItem export)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                // A Windows Forms timer ticks on the UI thread even while the export's modal
                // dialog runs its own message loop, so it can fill the dialog's editable combo box
                // and accept it.
                timer.Tick += (s, e) =>
                {
                    // Message boxes are skipped so that Answering can deal with them; the list is
                    // copied because accepting a dialog changes OpenForms.
                    foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.AcceptButton != null && f.GetType().Name != "MessageBoxForm").ToList())
                    {
                        dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        ((Button)dialog.AcceptButton).PerformClick();
                    }
                };
                timer.Start();
                // The click returns after the dialog closes, and disposing the timer then stops
                // further ticks.
                export.PerformClick();
            }
        }
    }
}
