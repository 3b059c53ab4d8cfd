/*
 * Describes one report field by name, with an optional summary function and flag. Columns are
 * ordered by ordinal, case-sensitive comparison of their names, so a sorted list of columns can be
 * binary-searched by name.
 */
using System;

namespace lanleRa.Dynamics.GP.ExcelBuilder.Engine
{
    internal class Column : IComparable
    {
        private readonly string _columnName;

        public Column(string columnName)
        {
            _columnName = columnName;
        }

        public string ColumnName => _columnName;

        public string Reference { get; set; }

        public string Function { get; set; }

        public bool IsSummary { get; set; }

        /// <summary>
        /// Compare method based on the column name.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public int CompareTo(object obj)
        {
            // A null or non-Column argument throws instead of comparing. "Amount" sorts before
            // "amount" because uppercase letters have lower code points.
            if (obj is Column col)
            {
                return string.Compare(ColumnName, col.ColumnName, StringComparison.Ordinal);
            }

            throw new Exception("The object is not a column");
        }
    }
}
