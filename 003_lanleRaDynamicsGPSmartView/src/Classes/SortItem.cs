namespace lanleRa.Dynamics.GP.SmartView.Classes
{
    /// <summary>
    /// A chosen column: Index points into DataAccess.ColumnSettings, SortOrder and FooterSummary
    /// hold the grid's sort order and summary type as numbers.
    /// </summary>
    public class SortItem
    {
        public int Index { get; set; }

        public int SortNumber { get; set; }

        public short SortOrder { get; set; }

        public short FooterSummary { get; set; }
    }
}
