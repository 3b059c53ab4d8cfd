// Plain stand-in for the Dynamics GP drill-back service: the one shared instance that raises
// ProcessUri for each dgpp:// link the host receives. The host runner hands it the link.
using System;

namespace Microsoft.Dynamics.GP.ServiceIntegration.DrillBackService
{
    public class UrlReceivedEventArgs : EventArgs
    {
        public UrlReceivedEventArgs(Uri uriValue)
        {
            UriValue = uriValue;
        }

        public Uri UriValue { get; }
    }

    public class DynamicsGPDrillBack
    {
        public static DynamicsGPDrillBack Instance { get; } = new DynamicsGPDrillBack();

        public event EventHandler<UrlReceivedEventArgs> ProcessUri;

        /// <summary>A link reaches the service: every subscribed add-in is told.</summary>
        public void Receive(Uri link)
        {
            ProcessUri?.Invoke(this, new UrlReceivedEventArgs(link));
        }
    }
}
