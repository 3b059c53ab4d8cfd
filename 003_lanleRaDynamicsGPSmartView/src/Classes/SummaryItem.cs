namespace lanleRa.Dynamics.GP.SmartView.Classes
{
    /// <summary>
    /// A column summary kept between refreshes; Method is the grid's summary type as a number.
    /// </summary>
    public class SummaryItem
    {
        public string Column { get; set; }

        public short Method { get; set; }

        public string DisplayFormat { get; set; }
    }
}
