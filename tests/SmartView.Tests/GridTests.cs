using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using lanleRa.Dynamics.GP.SmartView.Dialogs;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>
    /// 003 job 7: the window on the list Grid Customers (SVGRID, host.steps), its grid holding the rows
    /// its query would bring (SmartViewWindowTest.Rows: a DataTable of the query's columns, the key then
    /// each field under its display name, as the grid's DataSource). Then the record limit's rules.
    /// </summary>
    public class GridTests : SmartViewWindowTest
    {
        private const string Fields = "rtrim(T1.[CUSTNMBR]) as 'Customer Number', rtrim(T1.[CUSTNAME]) as 'Customer Name', T1.[CUSTBLNC] as 'Balance'";

        public GridTests()
        {
            Choose("SVGRID");
            Rows(new[] { "CUSTNMBR", "Customer Number", "Customer Name", "Balance" },
                new object[] { "AARONFIT0001", "AARONFIT0001", "Aaron Fitz Electrical", 1234.5m },
                new object[] { "BERTSBIK0001", "BERTSBIK0001", "Bert's Bikes; Sons", 0m },
                new object[] { "CANDOR0001", "CANDOR0001", "Candor Corp", 250m });
        }

        private string Sql => Field<string>("_sqlScript");

        [Fact]
        public void CsvAndCustomDelimitedExportsWriteTheRows()
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;
            try
            {
                SaveAs(Path.Combine(folder, "Customers.csv"), Field<BarItem>("buttonExportCSV"));
                var custom = Field<RibbonPageGroup>("pagegroupExport").ItemLinks;
                SaveAs(Path.Combine(folder, "Customers.txt"), Enumerable.Range(0, custom.Count).Select(i => custom[i].Item).Single(b => b.Caption == "Semicolon delimited"));

                Assert.Equal(new[] { "Customer Number,Customer Name,Balance", "AARONFIT0001,Aaron Fitz Electrical,1234.5", "BERTSBIK0001,Bert's Bikes; Sons,0", "CANDOR0001,Candor Corp,250" }, File.ReadAllLines(Path.Combine(folder, "Customers.csv")));
                Assert.Equal(new[] { "Customer Number;Customer Name;Balance", "AARONFIT0001;Aaron Fitz Electrical;1234.5", "BERTSBIK0001;\"Bert's Bikes; Sons\";0", "CANDOR0001;Candor Corp;250" }, File.ReadAllLines(Path.Combine(folder, "Customers.txt")));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void CopySelectAllAndSelectNone()
        {
            Click("buttonSelectAll");
            Click("buttonCopy");
            var all = Window.gridView1.SelectedRowsCount;
            Click("buttonSelectNone");

            Assert.Equal(3, all);
            Assert.Equal("AARONFIT0001\tAaron Fitz Electrical\t$1,234.50\r\nBERTSBIK0001\tBert's Bikes; Sons\t$0.00\r\nCANDOR0001\tCandor Corp\t$250.00", Clipboard.GetText());
            Assert.Equal(0, Window.gridView1.SelectedRowsCount);
        }

        [Fact]
        public void GroupFilterAndClear()
        {
            Window.gridView1.Columns["Customer Name"].GroupIndex = 0;
            var grouped = Field<BarItem>("buttonClearGroups").Visibility;
            Click("buttonClearGroups");
            Answering("OK", () => Window.gridView1.ActiveFilterString = "[Customer Name] = 'Bert''s Bikes; Sons'");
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

            Assert.Equal(1000, shown);
            Assert.Equal(5, Window.MaxRecords);
            Assert.Equal("select top 5 T1.[CUSTNMBR], " + Fields + " from [TWO]..[RM00101] T1", Sql);
        }

        [Fact]
        public void NoLimitBringsBackAllAndAMultiCompanyListIsLimitedOnceAroundItsCompanies()
        {
            SmartViewHost.Step("--answer", "SmartView.Functions.IsMulticompany", "SVMULTI", "1");
            SmartViewHost.Step("--answer", "SmartView.Functions.FillSmartListCompanyList", "SVMULTI", "2");
            SmartViewHost.Step("--answer", "SmartView.Procedures.GetSmartListCompanyDetails", "1", "TWO", "Fabrikam, Inc.");
            SmartViewHost.Step("--answer", "SmartView.Procedures.GetSmartListCompanyDetails", "2", "THREE", "Three Inc.");

            var all = Window.DataObject.GetSqlScript(" from [TWO]..[RM00101] T1", "SVGRID", 0, string.Empty, out _);
            var limited = Window.DataObject.GetSqlScript(" from [<<COMPANY_ID>>]..[RM00101] T1", "SVMULTI", 5, string.Empty, out _);

            Assert.Equal("select T1.[CUSTNMBR], " + Fields + " from [TWO]..[RM00101] T1", all);
            Assert.Equal("select top 5 * from (select " + Fields + " from [TWO]..[RM00101] T1 union all select " + Fields + " from [THREE]..[RM00101] T1) X", limited);
        }

        /// <summary>Clicks an export; its save-file dialog is given the file name and saved.</summary>
        private static void SaveAs(string file, BarItem export)
        {
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.AcceptButton != null).ToList())
                    {
                        dialog.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                        ((Button)dialog.AcceptButton).PerformClick();
                    }
                };
                timer.Start();
                export.PerformClick();
            }
        }
    }
}
