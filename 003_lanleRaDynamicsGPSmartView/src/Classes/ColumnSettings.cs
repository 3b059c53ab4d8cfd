/*
 * Plain data describing one field of the current list: its names, numbers, type, format, sort,
 * script, table, product, summary method and default flag. It holds no logic.
 */
namespace lanleRa.Dynamics.GP.SmartView.Classes
{
    /// <summary>
    /// One field of the current list. Index is its position in DataAccess.ColumnSettings.
    /// </summary>
    public class ColumnSettings
    {
        /// <summary>
        /// Kept equal to the entry's position, so SortItem.Index values, which point into the same
        /// list, land on this entry.
        /// </summary>
        public int Index { get; set; }

        public string ColumnName { get; set; }

        public int ColumnNumber { get; set; }

        public int FieldNumber { get; set; }

        public short FieldType { get; set; }

        public string Format { get; set; }

        public short SortColumn { get; set; }

        public short SortOrder { get; set; }

        public string SqlScript { get; set; }

        public short TableNumber { get; set; }

        public string SummaryMethod { get; set; }

        public short ProductId { get; set; }

        public string SmartConnectColumnName { get; set; }

        public bool Default { get; set; }
    }
}
