using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>
    /// 003: SmartConnect map go-tos. The host's SmartConnect setup names the stand-in (stubs/SmartConnect,
    /// its maps from smartconnect.maps) on a free loopback port; a window opened then offers a list's
    /// maps as go-to buttons, and a click runs the map with the selected rows (the SQL that gathers
    /// the map's columns is checked in SmartViewSqlTests).
    /// </summary>
    public class SmartConnectTests : SmartViewWindowTest
    {
        private readonly Process server;
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"))).FullName;

        public SmartConnectTests()
        {
            server = HostProcess.StartServer("SmartConnect.exe", out int port, Path.Combine(HostProcess.Folder, "smartconnect.maps"), folder);
            SmartViewHost.Step("--row", "SmartView.Tables.SvSmartConnectSetup", "SetupKey=1", "Url=http://127.0.0.1:" + port);
            // The window reads the setup when it opens.
            Window.Close();
            Answering("OK", () => SmartViewHost.Step("--invoke", "SmartView.Procedures.OpenSmartView", "0"));
            Window = SmartViewHost.Windows.Single();
        }

        public override void Dispose()
        {
            var setup = Microsoft.Dexterity.Applications.SmartView.Tables.SvSmartConnectSetup;
            setup.SetupKey.Value = 1;
            setup.Remove();
            base.Dispose();
            server.Kill();
            Directory.Delete(folder, true);
        }

        private List<BarItem> SmartConnectButtons() => Field<RibbonPage>("pageActions").Groups.Where(g => g.Text == "SmartConnect")
            .SelectMany(g => Enumerable.Range(0, g.ItemLinks.Count).Select(i => g.ItemLinks[i].Item)).ToList();

        [Fact]
        public void AListsMapsAreGotoButtonsAndAClickRunsItsMapWithTheSelectedRows()
        {
            Choose(".2");
            var none = SmartConnectButtons();
            Choose("SVGRID");
            Rows(new[] { "CUSTNMBR", "Customer Number" }, new object[] { "AARONFIT0001", "AARONFIT0001" }, new object[] { "BERTSBIK0001", "BERTSBIK0001" });
            Click("buttonSelectAll");
            var buttons = SmartConnectButtons();

            // Each run's connection is freed: more runs than the two connections a host is allowed go through.
            for (var run = 0; run < 3; run++)
            {
                Answering("OK", () => buttons[1].PerformClick());
            }

            Assert.Empty(none);
            Assert.Equal(new[] { "Update customer names", "Send customer balances" }, buttons.Select(b => b.Caption));
            // SQL Server can't be had: the map's data query fails into its error path and an empty table is posted.
            Assert.StartsWith("run CUSTBAL: 0 rows, stored in ", server.StandardOutput.ReadLine());
            Assert.Equal(new[] { "CUSTBAL-1.xml", "CUSTBAL-2.xml", "CUSTBAL-3.xml" }, Directory.GetFiles(folder).Select(Path.GetFileName).OrderBy(f => f));
        }
    }
}
