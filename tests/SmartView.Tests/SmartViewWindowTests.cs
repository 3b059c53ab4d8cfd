/*
 * Drives a SmartView window as a user would, through the SmartViewWindowTest base (Window, Choose,
 * Click, Rows, Answering, Messages, Field), and checks the window's state, its fields, private
 * ones such as _tableSql included, and what the host was asked to do. Host calls are recorded in
 * SmartViewHost.Seen, which collects every test's lines for the whole process, so the assertions
 * read only the part after a known line or filter out what they need. Steps that raise a dialog
 * run inside Answering with OK.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraTreeList;
using lanleRa.Dynamics.GP.SmartView;
using lanleRa.Dynamics.GP.SmartView.Dialogs;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>
    /// 003: SmartView opened from the host (the licence refuses) and through the
    /// OpenSmartView hook, its lists and favourites chosen, and the host procedures and forms its
    /// Builder, Maintenance and About items reach. The host's side is host.steps.
    /// </summary>
    public class SmartViewWindowTests : SmartViewWindowTest
    {
        /// <summary>
        /// Only visible nodes are counted, so nodes the window has hidden are left out of the text.
        /// </summary>
        private static string Texts(TreeList tree) => string.Join(", ", tree.Nodes.Where(n => n.Visible).Select(n => n.GetDisplayText(0)));

        private static string Captions(RibbonPage page) => string.Join(", ", page.Groups.Select(Captions));

        private static string Captions(RibbonPageGroup group) => string.Join(", ", Enumerable.Range(0, group.ItemLinks.Count).Select(i => group.ItemLinks[i].Item.Caption));

        /// <summary>
        /// Produces "folder: list (favourite), ..." with folders separated by semicolons, so a
        /// pattern can stay within one folder by using [^;]*.
        /// </summary>
        private string Outline() => string.Join("; ", Tree.Nodes.Select(folder => folder.GetDisplayText(0) + ": "
            + string.Join(", ", folder.Nodes.Select(list => list.GetDisplayText(0) + string.Concat(list.Nodes.Select(f => " (" + f.GetDisplayText(0) + ")"))))));

        /// <summary>
        /// Menu items run inside Answering with OK, like the other steps that raise a dialog.
        /// </summary>
        private void Menu(string item) => Answering("OK", () => Field<ToolStripMenuItem>(item).PerformClick());

        [Fact]
        public void OpeningSmartViewIsRefusedByTheLicenceAndClosesTheHostsForm()
        {
            var windows = SmartViewHost.Windows.Count;

            SmartViewHost.Step("--open", "SmartView.Forms.SmartView");

            Assert.Equal(windows, SmartViewHost.Windows.Count);
            // Seen is read from the last "open form SmartView" on, so lines from earlier tests are
            // ignored; the licence check answers False, and the form is closed again without any
            // SmartView window opening.
            Assert.Equal(new[] { "open form SmartView", "invoke RegKeyObject.Functions.IsProductRegistered(True)", "  -> False", "close form SmartView" }, Seen.Skip(Seen.LastIndexOf("open form SmartView")));
        }

        [Fact]
        public void TheWindowShowsTheHostsUserCompanyExportsListsAndTheFavouritesTheyMaySee()
        {
            var data = Window.DataObject;
            Assert.Equal("sa TWO 2 2026-12-13 5 | $", string.Join(" ", data.UserId, data.CurrentCompanyId, data.CurrentCompanyNumber, data.UserDate.ToString("yyyy-MM-dd"), data.CommandTimeout, data.KeySeparator, data.NumberDisplayFormats.CurrencySymbol));
            Assert.Equal("sa Fabrikam, Inc.", Field<ToolStripMenuItem>("userIDToolStripMenuItem").Text + " " + Field<ToolStripMenuItem>("companyNameToolStripMenuItem").Text);
            Assert.Contains("Semicolon delimited", Captions(Field<RibbonPageGroup>("pagegroupExport")));

            var outline = Outline();
            // Customers must carry its favourite and be followed by another list, and Vendor
            // Balances with its favourite must be the last list in Purchasing.
            Assert.Matches(@"Sales: [^;]*\bCustomers \(Customers on hold\),", outline);
            Assert.Matches(@"Purchasing: [^;]*Vendor Balances \(Owed most\)(;|$)", outline);
            Assert.Contains("Fixed Assets: Assets", outline);
        }

        [Fact]
        public void AListOrFavouriteBringsItsStatusesKeysGoTosFieldsAndSelect()
        {
            // The .9 list starts from the svPMTrx view; toggling its third status node, History,
            // switches the from clause to the WorkOpen view.
            Choose(".9");
            Assert.Equal(4, Window.NumberOfKeys);
            Assert.Equal("Unposted, Posted, History", Texts(Window.treeStatus));
            Assert.Contains("[TWO]..svPMTrx svPMTrx", Field<string>("_tableSql"));
            Answering("OK", () => Window.treeStatus.PerformCheck(Window.treeStatus.Nodes[2]));
            Assert.Contains("[TWO]..svPMTrx_WorkOpen svPMTrx", Field<string>("_tableSql"));

            Choose(".2");
            Assert.Equal("Customer Maintenance, Customer Inquiry", Captions(Field<RibbonPage>("pageActions")));

            Choose("11", 2);
            Assert.Equal("Vendor ID", Texts(Field<TreeList>("FieldTreeList")));
            const string select = "select {0}T1.[VENDORID], T2.[CURRBLNC] as 'Current Balance', rtrim(T1.[VENDNAME]) as 'Vendor Name'"
                + " from [TWO]..[PM00200] T1 left join [TWO]..[PM00201] T2 on T2.VENDORID = T1.VENDORID";
            // _sqlScript holds the SELECT the grid runs, with top 25 and a where clause; the
            // Display SQL dialog below shows the same SELECT without either of them.
            Assert.Equal(string.Format(select, "top 25 ") + " where T2.[CURRBLNC] > 1000", Field<string>("_sqlScript"));

            // SQL Server can't be had: checking the SELECT fails and says why.
            Assert.Contains("Snix_Connect", Assert.Single(Messages));

            Menu("displaySQLToolStripMenuItem");
            Assert.Equal(string.Format(select, ""), Application.OpenForms.OfType<DisplaySqlDialog>().Single().textBox1.Text);
        }

        [Fact]
        public void AListChosenInOneOfTwoWindowsGetsItsDefaultGoToInThatWindow()
        {
            Answering("OK", () => SmartViewHost.Step("--invoke", "SmartView.Procedures.OpenSmartView", "0"));
            // The second window is whichever open window is not the first.
            var second = SmartViewHost.Windows.Except(new[] { Window }).Single();
            // The user goes back to the first window (Xvfb has no window manager to raise its activation).
            typeof(Form).GetMethod("OnActivated", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(Window, new object[] { EventArgs.Empty });

            Choose(".2");

            // The list is chosen in the first window, which was just activated, so only that
            // window gets a default go-to; the second window stays at 0.
            Assert.NotEqual(0, Window.DefaultGotoNumber);
            Assert.Equal(0, second.DefaultGotoNumber);
        }

        [Fact]
        public void TheFilterEditorWithNoColumnsButTheKeysToFilterSaysSo()
        {
            Menu("filterEditorToolStripMenuItem");
            Choose("SVGRID");
            Rows(new[] { "CUSTNMBR" }, new object[] { "AARONFIT0001" });
            Click("buttonEditFilter");

            // Only messages that start with "There" are compared, and the message is expected
            // exactly twice.
            Assert.Equal(new[] { "There are no columns to filter.", "There are no columns to filter." }, Messages.Where(m => m.StartsWith("There")));
        }

        [Fact]
        public void BuilderMaintenanceAndAboutReachTheHost()
        {
            Click("buttonNewSmartListBuilder");
            Choose("SVGRID");
            Click("buttonModifySmartListBuilder");
            Choose(".2");
            Click("buttonModifySmartListBuilder");
            // With no list chosen the builder opens with no argument; with a list chosen it gets
            // the list id, whether the list is custom or built-in.
            Assert.Equal(new[] { "OpenSmartListBuilder()", "OpenSmartListBuilder(SVGRID)", "OpenSmartListBuilder(.2)" }, Invoked("OpenSmartListBuilder"));

            Menu("createupdateViewsToolStripMenuItem");
            Menu("updateFieldCacheToolStripMenuItem");
            Menu("updateMissingPhysicalNamesToolStripMenuItem");
            // The three menu items reach the multicompany install form and then the three install
            // procedures, in that order.
            Assert.Equal(new[] { "open form SvMulticompanyInstall", "invoke SvInstall.Procedures.AddFields()", "invoke SvInstall.Procedures.AddListItems()", "invoke SvInstall.Procedures.CheckForMissingSmartListBuilderPhysicalNames()" },
                Seen.Where(l => l.Contains("SvMulticompanyInstall") || l.Contains("SvInstall.")));

            Menu("aboutSmartViewToolStripMenuItem");
            Assert.Equal("Dictionary version: 14.00.0085", Application.OpenForms.OfType<AboutDialog>().Single().txtDictVersion.Text);
        }
    }
}
