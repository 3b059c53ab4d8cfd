using System;
using System.Globalization;

namespace lanleRa.Dynamics.GP.SmartView.Classes
{
    /// <summary>
    /// An Extender list: its id is Constants.ExtenderPrefix, the Extender type
    /// (Constants.ExtenderForm or ExtenderDetailForm), the prefix again and the Extender
    /// resource id, e.g. ":2:CONTACTS".
    /// </summary>
    public class ExtenderResource
    {
        public ExtenderResource(string smartlistId)
        {
            var rest = smartlistId.Substring(Constants.ExtenderPrefix.Length);
            var separator = rest.IndexOf(Constants.ExtenderPrefix, StringComparison.Ordinal);
            Type = int.Parse(rest.Substring(0, separator), CultureInfo.InvariantCulture);
            Id = rest.Substring(separator + Constants.ExtenderPrefix.Length);
        }

        public int Type { get; private set; }

        public string Id { get; private set; }
    }
}
