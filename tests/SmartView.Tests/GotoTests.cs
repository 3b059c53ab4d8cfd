using System.Linq;
using System.Reflection;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using lanleRa.Dynamics.GP.SmartView;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>
    /// 003: a list's go-to buttons hand the host the focused row's keys, and a go-to that opens
    /// another list chooses it with its filter. Then the key values each kind of go-to hands on.
    /// </summary>
    public class GotoTests : SmartViewWindowTest
    {
        private void Goto(string caption) => Answering("OK", () => Field<RibbonPage>("pageActions").Groups
            .SelectMany(g => Enumerable.Range(0, g.ItemLinks.Count).Select(i => g.ItemLinks[i].Item)).Single(b => b.Caption == caption).PerformClick());

        [Fact]
        public void AGotoHandsTheHostTheFocusedRowsKeyOrOpensTheListItNamesFiltered()
        {
            Choose(".2");
            Rows(new[] { "CUSTNMBR", "Customer Name" }, new object[] { "AARON001 ", "Aaron Fitz" }, new object[] { "ADAM0001  ", "Adam Park" });
            Window.gridView1.FocusedRowHandle = 1;

            Goto("Customer Inquiry");

            Assert.Equal(new[] { "AsiCustomerGoToButton(ADAM0001, 25602)" }, Invoked("AsiCustomerGoToButton"));

            Choose("SVGRID");
            Rows(new[] { "CUSTNMBR", "Customer Number" }, new object[] { "AARON001  ", "AARON001" });

            Goto("Customers");

            Assert.Equal(".2", Tree.FocusedNode.Tag);
            Assert.Equal("RM00101.CUSTNMBR = 'AARON001'", Field<string>("_filterClause"));
            Assert.EndsWith(" where RM00101.CUSTNMBR = 'AARON001'", Field<string>("_sqlScript"));
        }

        [Theory]
        // A core list's go-to value packs the product and the go-to number; the list splits the key
        // into its parts and types.
        [InlineData(".8", 48947624, "AARON001|3|SLS0001|2", "ReceivablesTransactionsGoToButton(AARON001, 3, SLS0001, 2, 25000)")]
        // A core list's go-to into another product hands that product's handler the key in its slots.
        [InlineData(".2", 8454146, "AARON001", "HandleProjectAccountingGoto(2, 2, AARON001, )")]
        // Another product's list carries the go-to's own number.
        [InlineData(".8454151", 3, "EQ01|2024-01", "HandleProjectAccountingGoto(7, 3, EQ01, 2024-01)")]
        // An aged trial balance list takes its go-tos from Customers (101) or Vendors (102).
        [InlineData(".102", 48948225, "ACETRAVE0001", "AsiVendorGoToButton(ACETRAVE0001, 25601)")]
        // An Extender list with a second prompt hands both key values.
        [InlineData(":2:CONTACTS", 1, "C100|MAIN", "HandleExtenderGoto(2, CONTACTS, C100, MAIN, 1)")]
        public void EachKindOfGotoHandsTheHostItsKeyValues(string smartlistId, int gotoValue, string key, string expected)
        {
            typeof(FormSmartView).Assembly.GetType("lanleRa.Dynamics.GP.SmartView.Helpers.GotoHelper")
                .GetMethod("HandleGoTo", BindingFlags.Public | BindingFlags.Static).Invoke(null, new object[] { smartlistId, gotoValue, key, '|' });

            Assert.Equal(expected, Seen.Last(l => l.StartsWith("invoke ") && !l.StartsWith("invoke Has")).Substring(7));
        }
    }
}
