using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dynamics.GP.ServiceIntegration.DrillBackService;
using System.Collections.Specialized;
using System.Web;

namespace lanleRa.Dynamics.GP.DrillDownBuilder.Engine
{
    /// <summary>
    /// Dexterity add-in that answers drill-back links for its own product code by opening the named
    /// drill-down with up to ten values taken from the link's query.
    /// </summary>
    public class DrillbackWcfDrillDownBuilder : IDexterityAddIn
    {
        DynamicsGPDrillBack _serviceInstance;

        void IDexterityAddIn.Initialize()
        {

            _serviceInstance = DynamicsGPDrillBack.Instance;
            // The handler stays subscribed for the add-in's lifetime.
            _serviceInstance.ProcessUri +=
               new System.EventHandler<UrlReceivedEventArgs>(serviceInstance_ProcessUri);
        }

        private void serviceInstance_ProcessUri(object sender, UrlReceivedEventArgs e)
        {
            NameValueCollection collection = HttpUtility.ParseQueryString(e.UriValue.Query);
            // Links for other products are ignored, which lets other handlers on the same shared
            // service claim them.
            if (collection["Prod"] != null && (collection["Prod"] == "3830"))
            {
                // "Func" names the drill-down and is passed on unchanged; it is null if the link
                // omits it.
                var defaultID = collection["Func"];

                short params_count;
                string d1 = "";
                string d2 = "";
                string d3 = "";
                string d4 = "";
                string d5 = "";
                string d6 = "";
                string d7 = "";
                string d8 = "";
                string d9 = "";
                string d10 = "";
                SmartListBuilder.Forms.DrillDownObject.Procedures.GetCustomDrillDownParameterCount.Invoke(defaultID, out params_count);
                // HandleDrillDown takes exactly ten value slots, so any parameters past the tenth
                // are dropped rather than passed.
                if (params_count> 10) params_count = 10;
                // Parameter positions are one-based, so position i fills slot di.
                for (short i = 1; i <= params_count; i++)
                {
                    string param_name;
                    SmartListBuilder.Forms.DrillDownObject.Procedures.GetCustomDrillDownParameterName.Invoke(defaultID, i, out param_name);
                    switch (i)
                    {
                        case 1:
                            // The indexer returns null when the link's query lacks this parameter
                            // name, so a slot can reach HandleDrillDown as null instead of empty.
                            // Slots past params_count stay "".
                            d1 = collection[param_name];
                            break;
                        case 2:
                            d2 = collection[param_name];
                            break;
                        case 3:
                            d3 = collection[param_name];
                            break;
                        case 4:
                            d4 = collection[param_name];
                            break;
                        case 5:
                            d5 = collection[param_name];
                            break;
                        case 6:
                            d6 = collection[param_name];
                            break;
                        case 7:
                            d7 = collection[param_name];
                            break;
                        case 8:
                            d8 = collection[param_name];
                            break;
                        case 9:
                            d9 = collection[param_name];
                            break;
                        case 10:
                            d10 = collection[param_name];
                            break;
                        default:
                            break;
                    }
                }
                SmartListBuilder.Forms.DrillDownObject.Procedures.HandleDrillDown.Invoke(defaultID, d1, d2, d3, d4, d5, d6, d7, d8, d9, d10);
            }
        }
    }
}
