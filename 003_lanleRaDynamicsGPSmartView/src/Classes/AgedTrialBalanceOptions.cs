using System;

namespace lanleRa.Dynamics.GP.SmartView.Classes
{
    /// <summary>
    /// The aged trial balance settings of the list on show, saved with a favorite.
    /// </summary>
    public class AgedTrialBalanceOptions
    {
        public DateTime AgingDate { get; set; }

        public bool DisplayDetails { get; set; }

        public bool ExcludeFullyPaid { get; set; }

        public bool ExcludeCredits { get; set; }
    }
}
