using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GpHostRunner;
using lanleRa.Dynamics.GP.LibraryImport;
using lanleRa.Dynamics.GP.LibraryImport.Classes;
using lanleRa.Dynamics.GP.LibraryImport.Library;
using lanleRa.Dynamics.GP.LibraryImport.Properties;
using Microsoft.Dexterity.Bridge;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>Starts the library service stand-in on a free loopback port and points the add-in at it.</summary>
    public sealed class LibraryServiceFixture : IDisposable
    {
        private readonly Process service;

        public LibraryServiceFixture()
        {
            service = HostProcess.StartServer("LibraryService.exe", out int port);
            Settings.Default.LibraryUrl = "http://127.0.0.1:" + port + "/";
        }

        public void Dispose()
        {
            service.Kill();
        }
    }

    /// <summary>001: the library browser takes the import window's place and imports what the user checks.</summary>
    public class LibraryImportTests : IClassFixture<LibraryServiceFixture>
    {
        private const string ImportCallPrefix = "invoke ImportBackground.Procedures.";

        private static List<string> Trace(Action action)
        {
            var lines = new List<string>();
            Action<string> add = line => { if (line.StartsWith(ImportCallPrefix)) lines.Add(line.Substring(ImportCallPrefix.Length)); };
            DexterityHost.Trace += add;
            try
            {
                action();
            }
            finally
            {
                DexterityHost.Trace -= add;
            }
            return lines;
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        [Fact]
        public void OpeningTheImportWindowShowsTheBrowserWhichImportsTheCheckedFilesRecordByRecord()
        {
            HostRunner.Run(typeof(GpAddin).Assembly.Location,
                "--row", "SmartListBuilder.Tables.PtProductList", "ProductId=0", "ProductName=Microsoft Dynamics GP",
                "--open", "SmartListBuilder.Forms.LbImport");
            var browser = Application.OpenForms.OfType<LibraryBrowser>().Single();
            var files = Find<ListView>(browser, "lvFiles");

            Find<ComboBox>(browser, "cboProduct").SelectedIndex = 0;
            Assert.Equal(new[] { "Customers", "Vendors" }, files.Items.Cast<ListViewItem>().Select(item => item.Text));
            foreach (ListViewItem item in files.Items) item.Checked = true;
            var calls = Trace(() => Find<Button>(browser, "btnImport").PerformClick());
            browser.Close();

            Assert.Equal(7, calls.Count);
            Assert.Equal("StartImport()", calls[0]);
            Assert.Equal("ImportText(<TABLE><NAME>ListDefinition</NAME><PRODUCT>3830</PRODUCT><SEPARATOR>|</SEPARATOR><RECORD>"
                + "<FIELD><NAME>ListId</NAME><VALUE>CUSTOMERS</VALUE></FIELD><FIELD><NAME>Notes</NAME><TEXTVAL>Customers with their</TEXTVAL>"
                + "<TEXTVAL>main address & phone</TEXTVAL></FIELD></RECORD></TABLE>)", calls[1]);
            Assert.Equal(new[] { "CUSTOMERS", "CUSTOMERS", "VENDORS", "VENDORS" },
                calls.Skip(2).Take(4).Select(call => call.Split(new[] { "<VALUE>", "</VALUE>" }, StringSplitOptions.None)[1]));
            Assert.Equal("EndImport()", calls[6]);
        }

        [Fact]
        public void TheProgressMessageIsWrittenOnTheProgressWindowsOwnThread()
        {
            Progress.ShowProgress("Importing...");
            var label = Progress.GetProgress().Controls.Find("lblMessage", true).Single();
            var threads = new List<int>();
            label.TextChanged += (sender, e) => threads.Add(System.Threading.Thread.CurrentThread.ManagedThreadId);

            Progress.SetMessage("Customers");
            Progress.CloseForm();

            Assert.NotEqual(System.Threading.Thread.CurrentThread.ManagedThreadId, Assert.Single(threads));
        }

        [Fact]
        public void AFailedReplyShowsItsMessageAndImportsNothing()
        {
            var browser = new LibraryBrowser();
            browser.Show();

            Find<ComboBox>(browser, "cboSeries").SelectedIndex = 4;
            string status = Find<Label>(browser, "lblStatus").Text;
            var calls = Trace(() => Find<Button>(browser, "btnImport").PerformClick());
            browser.Close();

            Assert.Equal("The library holds no files for this product and series.", status);
            Assert.Empty(calls);
        }

        [Fact]
        public void ImportXmlSendsEachRecordWithAllItsTextValuesSkipsEmptyTablesAndKeepsAmpersands()
        {
            string xml = string.Join("\r\n",
                "<TABLE>", "<NAME>Empty</NAME>", "<PRODUCT>0</PRODUCT>", "<SEPARATOR>|</SEPARATOR>", "</TABLE>",
                "<TABLE>", "<NAME>Notes</NAME>", "<PRODUCT>3830</PRODUCT>", "<SEPARATOR>,</SEPARATOR>",
                "<RECORD>", "<FIELD>", "<NAME>Id</NAME>", "<VALUE>R&D &lt;1&gt;</VALUE>", "</FIELD>",
                "<FIELD>", "<NAME>Text</NAME>", "<TEXTVAL>one</TEXTVAL>", "<TEXTVAL>two</TEXTVAL>", "<TEXTVAL>three</TEXTVAL>", "</FIELD>", "</RECORD>",
                "</TABLE>", "");

            var calls = Trace(() => ImportHelper.ImportXml(xml));

            Assert.Equal(new[] { "ImportText(<TABLE><NAME>Notes</NAME><PRODUCT>3830</PRODUCT><SEPARATOR>,</SEPARATOR><RECORD>"
                + "<FIELD><NAME>Id</NAME><VALUE>R&D &lt;1&gt;</VALUE></FIELD>"
                + "<FIELD><NAME>Text</NAME><TEXTVAL>one</TEXTVAL><TEXTVAL>two</TEXTVAL><TEXTVAL>three</TEXTVAL></FIELD></RECORD></TABLE>)" }, calls);
        }

        [Fact]
        public void GetRecordXmlWritesAValueWhereAFieldHasNoTextValues()
        {
            var table = new GpTable { NAME = "T", PRODUCT = 1, SEPARATOR = "|" };
            var record = new GpRecord
            {
                FIELDS = new List<GpField>
                {
                    new GpField { NAME = "A", VALUE = "x &amp; y", TextValues = new List<GpTextValue>() },
                    new GpField { NAME = "B", VALUE = "ignored", TextValues = new List<GpTextValue> { new GpTextValue { TEXTVAL = "t" } } }
                }
            };

            Assert.Equal("<TABLE><NAME>T</NAME><PRODUCT>1</PRODUCT><SEPARATOR>|</SEPARATOR><RECORD><FIELD><NAME>A</NAME><VALUE>x & y</VALUE></FIELD>"
                + "<FIELD><NAME>B</NAME><TEXTVAL>t</TEXTVAL></FIELD></RECORD></TABLE>", ImportHelper.GetRecordXml(table, record));
        }
    }
}
