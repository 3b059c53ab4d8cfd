/*
 * Checks how the add-in turns a grid's active filter string or a stored favourite restriction into
 * a SQL where clause, by invoking its non-public FilterHelper through reflection. Four column
 * settings supply each display name's SQL script and field type. The grid theory parses the filter
 * on a GridView bound to an empty table with those display names. The favourite theory writes a
 * restriction row into the host's SvFavorites table, asks for that favourite's clause, and then
 * removes the row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Reflection;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using lanleRa.Dynamics.GP.SmartView;
using lanleRa.Dynamics.GP.SmartView.Classes;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>
    /// 003: the where clause FilterHelper builds from a grid's filter or a favourite's restriction:
    /// each shown column's name becomes its SQL, each filter function its SQL operator, by field type.
    /// </summary>
    public class FilterSqlTests
    {
        /// <summary>
        /// FilterHelper is not public, so it is looked up by full name in the assembly that holds
        /// FormSmartView, and its static methods are invoked with a null target.
        /// </summary>
        private static readonly Type FilterHelper = typeof(FormSmartView).Assembly.GetType("lanleRa.Dynamics.GP.SmartView.Helpers.FilterHelper");

        /// <summary>
        /// The expected clauses show the conversions by type: type 5 stays a quoted string, type 4
        /// loses the m suffix, and types 3 and 12 become quoted yyyyMMdd literals, so #2024-01-31#
        /// gives '20240131'.
        /// </summary>
        private static readonly List<ColumnSettings> Columns = new List<ColumnSettings>
        {
            new ColumnSettings { ColumnName = "Customer Name", SqlScript = "rtrim(T1.[CUSTNAME])", FieldType = 5 },
            new ColumnSettings { ColumnName = "Balance", SqlScript = "T1.[CUSTBLNC]", FieldType = 4, SummaryMethod = "SUM" },
            new ColumnSettings { ColumnName = "Last Payment", SqlScript = "T1.[LSTPYDTE]", FieldType = 3 },
            new ColumnSettings { ColumnName = "Modified", SqlScript = "T1.[DEX_ROW_TS]", FieldType = 12 }
        };

        /// <summary>
        /// Quotes already doubled in the filter stay doubled in the SQL, an Or pair is wrapped in
        /// parentheses, and Contains and StartsWith become like patterns, including the exact
        /// spacing the helper emits.
        /// </summary>
        [Theory]
        [InlineData("SVGRID", "[Customer Name] = 'Bert''s Bikes' Or [Customer Name] = 'Candor'", "(rtrim(T1.[CUSTNAME]) = 'Bert''s Bikes' Or rtrim(T1.[CUSTNAME]) = 'Candor')")]
        [InlineData("SVGRID", "Contains([Customer Name], 'O''Brien')", "rtrim(T1.[CUSTNAME]) like '%O''Brien%'")]
        [InlineData("SVGRID", "Not StartsWith([Customer Name], 'Al')", " rtrim(T1.[CUSTNAME]) not like  'Al%'")]
        [InlineData("SVGRID", "IsNullOrEmpty([Customer Name])", "ISNULL(rtrim(T1.[CUSTNAME]),'') = ''")]
        [InlineData("SVGRID", "[Balance] > 1234.5m And [Last Payment] >= #2024-01-31#", "T1.[CUSTBLNC] > 1234.5 And T1.[LSTPYDTE] >= '20240131'")]
        [InlineData("SVSUMMARY", "[Balance] > 100m", "SUM(T1.[CUSTBLNC]) > 100")]
        public void AGridFilterBecomesTheListsWhereClause(string smartlistId, string filter, string clause)
        {
            // Only the SVSUMMARY case expects Balance wrapped in its column's SUM; the other lists
            // compare the bare script.
            SmartViewHost.Step("--answer", "SmartView.Functions.GetGroupByClause", "SVSUMMARY", " group by T1.[CUSTCLASS]");
            // The filter string names columns by display name, so the bound table needs a column
            // for each one before the filter can be applied.
            var rows = new DataTable();
            Columns.ForEach(c => rows.Columns.Add(c.ColumnName));
            var view = new GridView();
            // The GridControl is never kept; it exists only so the view has a control and a data
            // source.
            new GridControl { MainView = view, DataSource = rows };
            view.ActiveFilterString = filter;

            Assert.Equal(clause, FilterHelper.GetMethod("GetFilterClause").Invoke(null, new object[] { view, smartlistId, Columns }));
        }

        /// <summary>{0} and {1} stand for the first and last days of last week (Sunday to Saturday).</summary>
        [Theory]
        [InlineData("[Customer Name] = 'Smith And Sons' And [Gone] = 1 And [Last Payment] < #2024-02-01#", "rtrim(T1.[CUSTNAME]) = 'Smith And Sons'  And T1.[LSTPYDTE] < '20240201'")]
        [InlineData("[Gone] = 1 And [Customer Name] = 'Candor'", "rtrim(T1.[CUSTNAME]) = 'Candor'")]
        [InlineData("[Last Payment] Between #2024-01-01# And #2024-01-31#", "T1.[LSTPYDTE] Between '20240101' And '20240131'")]
        [InlineData("[Balance] Between(1m, 5m) And [Last Payment] < #2024-02-01#", "SUM(T1.[CUSTBLNC]) between 1 and 5 And T1.[LSTPYDTE] < '20240201'")]
        [InlineData("IsNotNullOrEmpty([Customer Name])", "ISNULL(rtrim(T1.[CUSTNAME]),'') <> ''")]
        [InlineData("[Modified] >= #2024-01-31#", "T1.[DEX_ROW_TS] >= '20240131'")]
        [InlineData("IsOutlookIntervalLastWeek([Last Payment])", "T1.[LSTPYDTE] between {0} and {1}")]
        public void AFavouritesRestrictionKeepsQuotedAndsAndRangesDropsUnknownColumnsAndConvertsEachFieldType(string restriction, string clause)
        {
            // GetFavoriteFilterClause is handed only the number 97001, so the restriction has to
            // be in the host's table under that number first.
            SmartViewHost.Step("--row", "SmartView.Tables.SvFavorites", "FavoriteNumber=97001", "SmartListId=SVRULES", "RestrictionText=" + restriction);
            // Sunday is day 0, so this is the most recent Sunday, or today on a Sunday; on a
            // Wednesday it is today minus 3, and last week runs from that date minus 7 to minus 1.
            var sunday = DateTime.Today.AddDays(-(int)DateTime.Today.DayOfWeek);
            try
            {
                // Cases without {0} or {1} pass through Format unchanged. The [Gone] cases show an
                // unknown column and its And being dropped, leaving a double space when it sat in
                // the middle.
                Assert.Equal(string.Format(clause, $"'{sunday.AddDays(-7):yyyyMMdd}'", $"'{sunday.AddDays(-1):yyyyMMdd}'"),
                    FilterHelper.GetMethod("GetFavoriteFilterClause").Invoke(null, new object[] { 97001, Columns }));
            }
            finally
            {
                // Runs even when the assertion fails, so favourite 97001 never stays behind for
                // the next case.
                var favorites = Microsoft.Dexterity.Applications.SmartView.Tables.SvFavorites;
                favorites.FavoriteNumber.Value = 97001;
                favorites.Remove();
                favorites.Close();
            }
        }
    }
}
