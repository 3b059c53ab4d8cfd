/*
 * Routes drill-back URIs raised by the shared DynamicsGPDrillBack service into the SmartList
 * Builder drill down procedures. Initialize subscribes once to the service's ProcessUri event, and
 * each received URI is then handled by serviceInstance_ProcessUri. That handler parses the query
 * string and acts only when its Prod value matches the checked product code. It asks the drill
 * down object how many parameters the named function takes and what each is called. It then reads
 * those names from the query and passes up to ten values to HandleDrillDown.
 */
namespace DrillDownBuilderWcfToGpAddin
{
    using System;
    using Microsoft.Dexterity.Bridge;
    using Microsoft.Dynamics.GP.ServiceIntegration.DrillBackService;

    /// <summary>
    /// Passes drill-back links received by the service on to the drill down builder.
    /// </summary>
    public class DrillbackWcfDrillDownBuilder : IDexterityAddIn
    {
        /// <summary>
        /// The service instance
        /// </summary>
        private DynamicsGPDrillBack serviceInstance;

        #region IDexterityAddIn Members

        /// <summary>
        /// Initializes the add-in
        /// </summary>
        void IDexterityAddIn.Initialize()
        {
            // The service is a shared singleton, so every URI it receives reaches the handler
            // below from here on.
            this.serviceInstance = DynamicsGPDrillBack.Instance;
            this.serviceInstance.ProcessUri += new EventHandler<UrlReceivedEventArgs>(serviceInstance_ProcessUri);
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Service instance processes the URL.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="Microsoft.Dynamics.GP.ServiceIntegration.DrillBackService.UrlReceivedEventArgs"/> instance containing the event data.</param>
        private void serviceInstance_ProcessUri(object sender, UrlReceivedEventArgs e)
        {
            System.Collections.Specialized.NameValueCollection paramsByName = System.Web.HttpUtility.ParseQueryString(e.UriValue.Query);

            // URIs with any other Prod value, or none, are ignored.
            if (paramsByName["Prod"] != null && paramsByName["Prod"] == "3830")
            {
                string func = paramsByName["Func"];
                // Each value starts as an empty string, so slots beyond the function's parameter
                // count are sent empty.
                short drillDownParameterCount = 0;
                string parameterName = "";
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

                // Func may be null when the query lacks it; it is passed on unchanged.
                Microsoft.Dexterity.Applications.SmartListBuilder.Forms.DrillDownObject.Procedures.GetCustomDrillDownParameterCount.Invoke(func, out drillDownParameterCount);

                // Only ten value slots exist. For example, a count of 12 becomes 10, and
                // parameters 11 and 12 are not sent.
                if(drillDownParameterCount > 10)
                    drillDownParameterCount = 10;

                // Positions are 1-based. A count of zero or less skips the loop, and all ten slots
                // stay empty.
                for (short parameterPosition = 1; parameterPosition <= drillDownParameterCount; parameterPosition++)
                {
                    // The parameter name returned for this position is used as the query key. If
                    // the URI lacks that key, the indexer returns null, so the slot holds null
                    // rather than an empty string.
                    Microsoft.Dexterity.Applications.SmartListBuilder.Forms.DrillDownObject.Procedures.GetCustomDrillDownParameterName.Invoke(func, parameterPosition, out parameterName);
                    switch(parameterPosition)
                    {
                        case 1:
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
                        // This branch is not reached, because the cap keeps positions between 1
                        // and 10.
                        default:
                            break;
                    }
                }

                // The values are passed in position order, so slot n holds the value for the
                // function's nth parameter.
                Microsoft.Dexterity.Applications.SmartListBuilder.Forms.DrillDownObject.Procedures.HandleDrillDown.Invoke(func, p1Value, p2Value, p3Value, p4Value, p5Value, p6Value, p7Value, p8Value, p9Value, p10Value);
            }
        }

        #endregion
    }
}
