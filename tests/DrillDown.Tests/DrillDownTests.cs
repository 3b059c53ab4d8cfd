using System.Linq;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>004: a drill-back link, delivered through the host runner, reaches HandleDrillDown.</summary>
    public class DrillDownTests
    {
        private const string Procedures = "SmartListBuilder.Forms.DrillDownObject.Procedures.";
        /// <summary>
        /// The escaped %26 must reach HandleDrillDown decoded as "INV&amp;001", and the Prod value
        /// decides whether the link is handled at all.
        /// </summary>
        private const string Link = "dgpp://DGPB/?Db=TWO&Srv=GP&Prod=3830&Act=OPEN&Func=CUSTOMER&CustomerNumber=AARON001&DocNumber=INV%26001";

        public static readonly object[][] Versions =
        {
            new object[] { "DrillDownBuilderWcfToGpAddin.dll" },
            new object[] { "lanleRa.Dynamics.GP.DrillDownBuilder.Engine.dll" }
        };

        private static string Deliver(string addIn, int count, string link, params string[] names)
        {
            // Builds one --answer for the count, then one per name with its 1-based index, then
            // the --drillback link last.
            var args = new[] { addIn, "--answer", Procedures + "GetCustomDrillDownParameterCount", "CUSTOMER", count.ToString() }
                .Concat(names.SelectMany((name, i) => new[] { "--answer", Procedures + "GetCustomDrillDownParameterName", "CUSTOMER", (i + 1).ToString(), name }))
                .Concat(new[] { "--drillback", link });
            return HostProcess.Run(args.ToArray());
        }

        private static string[] HandleDrillDownCalls(string output)
        {
            return output.Split('\n').Where(l => l.Contains("HandleDrillDown(")).ToArray();
        }

        [Theory, MemberData(nameof(Versions))]
        public void LinkOpensTheDrillDownWithItsValuesInParameterOrder(string addIn)
        {
            var calls = HandleDrillDownCalls(Deliver(addIn, 2, Link, "DocNumber", "CustomerNumber"));

            // Values follow the scripted name order (DocNumber, then CustomerNumber), not the
            // link's order; the eight unused slots of the ten stay empty.
            Assert.Equal(new[] { "host: invoke DrillDownObject.Procedures.HandleDrillDown(CUSTOMER, INV&001, AARON001, , , , , , , , )" }, calls);
        }

        [Theory, MemberData(nameof(Versions))]
        public void LinkForAnotherProductIsIgnored(string addIn)
        {
            string output = Deliver(addIn, 1, Link.Replace("Prod=3830", "Prod=0"), "CustomerNumber");

            Assert.DoesNotContain("invoke", output);
        }

        [Theory, MemberData(nameof(Versions))]
        public void MoreThanTenParametersAreCutAtTenAndAMissingNamePassesNull(string addIn)
        {
            // Twelve names, the third of which is not in the link.
            var names = Enumerable.Range(1, 12).Select(i => i == 3 ? "Missing" : "CustomerNumber").ToArray();

            string output = Deliver(addIn, 12, Link, names);

            // Only the first ten names are asked for.
            Assert.Equal(10, output.Split('\n').Count(l => l.Contains("GetCustomDrillDownParameterName(")));
            // "Missing" has no value in the link, so the third slot is <null>.
            Assert.Equal(new[] { "host: invoke DrillDownObject.Procedures.HandleDrillDown(CUSTOMER, AARON001, AARON001, <null>, AARON001, AARON001, AARON001, AARON001, AARON001, AARON001, AARON001)" }, HandleDrillDownCalls(output));
        }
    }
}
