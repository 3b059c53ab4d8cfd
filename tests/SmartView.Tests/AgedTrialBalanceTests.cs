using System;
using System.Linq;
using lanleRa.SmartView.AgedTrialBalanceOptions;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>003: the aged trial balance options panel's date and exclusions change the SQL built for the list and its documents.</summary>
    public class AgedTrialBalanceTests : SmartViewWindowTest
    {
        private AgedTrialBalanceOptions Options => Field<AgedTrialBalanceOptions>("agedTrialBalanceOptions1");

        [Fact]
        public void TheAgingDateAndExclusionsChangeTheListsAndItsDocumentsSql()
        {
            Choose(".101");
            Assert.True(Options.DisplayExcludeUnpostedAppliedCredits);

            Answering("OK", () => Options.AgingDate = new DateTime(2027, 1, 31));

            Assert.Equal("GetAgedTrialBalanceSql(101, 01/31/2027 00:00:00, False, False, False)", Invoked("GetAgedTrialBalanceSql").Last());
            Assert.EndsWith(" from [TWO]..[SV_RM_ATB] T1 where T1.AGINGDATE = '20270131'", Field<string>("_sqlScript"));

            Answering("OK", () => Options.ShowDetails = true);

            Assert.Equal("GetAgedTrialBalanceSql(101, 01/31/2027 00:00:00, True, False, False)", Invoked("GetAgedTrialBalanceSql").Last());
            Assert.Equal("select CUSTNMBR  from [TWO]..[SV_RM_ATB_DOCS] D", Field<string>("_detailSqlScript"));

            Answering("OK", () => Options.ExcludeFullyPaid = true);

            Assert.Equal("select CUSTNMBR  from [TWO]..[SV_RM_ATB_DOCS] D where D.CURTRXAM <> 0", Field<string>("_detailSqlScript"));
            Assert.EndsWith(" where T1.AGINGDATE = '20270131'", Field<string>("_sqlScript"));

            Choose(".102");
            Answering("OK", () => Options.ShowDetails = true);

            Assert.False(Options.DisplayExcludeUnpostedAppliedCredits);
            Assert.Equal("GetAgedTrialBalanceSql(102, " + DateTime.Today.ToString("MM/dd/yyyy", System.Globalization.CultureInfo.InvariantCulture) + " 00:00:00, True, False, False)", Invoked("GetAgedTrialBalanceSql").Last());
            Assert.StartsWith("select VENDORID ", Field<string>("_detailSqlScript"));
        }
    }
}
