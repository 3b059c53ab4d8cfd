/*
 * Hands Dynamics GP drill-back links to SmartListBuilder's custom drill-down procedures.
 * Initialize subscribes to the drill-back service's URI event. Each link whose Prod query value is
 * "3830" is parsed. Its Func value is used to ask SmartListBuilder how many parameters to read and
 * what each one is named. Those names are looked up in the link's query, and the Func value plus
 * ten value slots go to HandleDrillDown.
 */
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dynamics.GP.ServiceIntegration.DrillBackService;
using System.Collections.Specialized;
using System.Web;

namespace lanleRa.Dynamics.GP.DrillDownBuilder.Engine
{
    public class DrillbackWcfDrillDownBuilder : IDexterityAddIn
    {
        /// <summary>
        /// Set once in Initialize to the service's shared instance and kept so the event
        /// subscription has a reference.
        /// </summary>
        DynamicsGPDrillBack _serviceInstance;

        void IDexterityAddIn.Initialize()
        {

            _serviceInstance = DynamicsGPDrillBack.Instance;
            // Once subscribed, every URI the drill-back service raises reaches
            // serviceInstance_ProcessUri, which filters them itself.
            _serviceInstance.ProcessUri +=
               new System.EventHandler<UrlReceivedEventArgs>(serviceInstance_ProcessUri);
        }

        private void serviceInstance_ProcessUri(object sender, UrlReceivedEventArgs e)
        {
            // HttpUtility.ParseQueryString URL-decodes the query and matches keys
            // case-insensitively; a key repeated in the link comes back from the indexer as its
            // values joined by commas.
            NameValueCollection paramsByName = HttpUtility.ParseQueryString(e.UriValue.Query);
            // Links for any other Prod value, or with no Prod at all, are ignored without any call
            // into SmartListBuilder.
            if (paramsByName["Prod"] != null && (paramsByName["Prod"] == "3830"))
            {
                // If the link has no Func key this is null, and it is still passed to the count,
                // name and handle procedures.
                var func = paramsByName["Func"];

                short drillDownParameterCount;
                string p1Value = "";
                string p2Value = "";
                string p3Value = "";
                string p4Value = "";
                string p5Value = "";
                string p6Value = "";
                string p7Value = "";
                string p8Value = "";
                string p9Value = "";
                string p10Value = "";
                SmartListBuilder.Forms.DrillDownObject.Procedures.GetCustomDrillDownParameterCount.Invoke(func, out drillDownParameterCount);
                // HandleDrillDown has exactly ten value slots, so a count of 12 becomes 10 and
                // parameters 11 and 12 are never read. A count of zero or less skips the loop,
                // leaving all ten slots "".
                if (drillDownParameterCount> 10) drillDownParameterCount = 10;
                // Parameter positions are one-based, so position i fills p<i>Value.
                for (short i = 1; i <= drillDownParameterCount; i++)
                {
                    string parameterName;
                    SmartListBuilder.Forms.DrillDownObject.Procedures.GetCustomDrillDownParameterName.Invoke(func, i, out parameterName);
                    switch (i)
                    {
                        case 1:
                            // The indexer returns null when the link's query lacks this parameter
                            // name, so a slot can reach HandleDrillDown as null instead of empty.
                            // Slots past drillDownParameterCount stay "".
                            p1Value = paramsByName[parameterName];
                            break;
                        case 2:
                            p2Value = paramsByName[parameterName];
                            break;
                        case 3:
                            p3Value = paramsByName[parameterName];
                            break;
                        case 4:
                            p4Value = paramsByName[parameterName];
                            break;
                        case 5:
                            p5Value = paramsByName[parameterName];
                            break;
                        case 6:
                            p6Value = paramsByName[parameterName];
                            break;
                        case 7:
                            p7Value = paramsByName[parameterName];
                            break;
                        case 8:
                            p8Value = paramsByName[parameterName];
                            break;
                        case 9:
                            p9Value = paramsByName[parameterName];
                            break;
                        case 10:
                            p10Value = paramsByName[parameterName];
                            break;
                        // Unreachable while i stays within 1 to 10.
                        default:
                            break;
                    }
                }
                // Runs once per matching link, even when no parameters were read.
                SmartListBuilder.Forms.DrillDownObject.Procedures.HandleDrillDown.Invoke(func, p1Value, p2Value, p3Value, p4Value, p5Value, p6Value, p7Value, p8Value, p9Value, p10Value);
            }
        }
    }
}
