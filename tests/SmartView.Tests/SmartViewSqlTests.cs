/*
 * Checks the SQL text SmartView builds for a list by calling its helpers and DataAccess directly,
 * with the host loaded through SmartViewHost.Start. Host steps such as --answer and --row set what
 * GetKeySql, GetFixedRestrictionSql, GetGroupByClause and the company functions return, and Data
 * builds the columns the SELECT is drawn from. Most tests compare a whole statement, or one
 * company's part of it, so the order of keys, columns, where, group by, having, union and top is
 * fixed. Host answers last for the whole process, so each test that gives answers uses a list id
 * of its own.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using lanleRa.Dynamics.GP.SmartView;
using lanleRa.Dynamics.GP.SmartView.Classes;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>
    /// 003: the SELECT of a list as SmartView builds it: TableSqlHelper's from clause by list and
    /// status, KeyHelper's key columns, and DataAccess.GetSqlScript joining keys, columns (quoted
    /// names, summaries), fixed restriction, filter, group by/having, companies and record limit.
    /// </summary>
    public class SmartViewSqlTests
    {
        /// <summary>
        /// The helper classes are found by name through reflection on the SmartView assembly;
        /// GetMethod with a name alone finds only public methods, and Invoke with a null target
        /// needs them to be static.
        /// </summary>
        private static object Helper(string name, string method, params object[] args) =>
            typeof(FormSmartView).Assembly.GetType("lanleRa.Dynamics.GP.SmartView.Helpers." + name).GetMethod(method).Invoke(null, args);

        /// <summary>A list's data as the window holds it: its columns (SmartConnect names: without spaces), those chosen in their order, the company and user.</summary>
        private static DataAccess Data(params string[] columns)
        {
            SmartViewHost.Start();
            var data = new DataAccess { ColumnSettings = new List<ColumnSettings>(), TrialBalanceOptions = new AgedTrialBalanceOptions(), CurrentCompanyId = "TWO", CurrentCompanyName = "Fabrikam, Inc.", UserId = "sa" };
            foreach (var column in columns.Select(c => c.Split('|')))
            {
                // Each column is given as "heading|sql|summary"; GetSummaryMethodSql turns the
                // summary code into SQL, and code 2 gives SUM, as the summary test's Balance
                // column shows.
                var summary = (string)Helper("SqlHelper", "GetSummaryMethodSql", short.Parse(column[2]));
                // Whatever AddColumnSetting returns is passed to AddSortItem, so every column is
                // also selected, in the order given; the heading without spaces is the name a
                // SmartConnect map matches.
                data.AddSortItem(data.AddColumnSetting(column[0], column[1], "", summary, 5, 1, 1, 3830, -1, 0, 0, column[0].Replace(" ", ""), true), -1, 0, 0, false);
            }
            return data;
        }

        [Theory]
        [InlineData(2, false, false, false, false, " from [TWO]..RM00101 RM00101 with (NOLOCK) inner join [TWO]..RM00103 RM00103 with (NOLOCK) on RM00101.CUSTNMBR = RM00103.CUSTNMBR ")]
        [InlineData(12, false, true, false, true, " from [TWO]..svGLTrx_WorkHist svGLTrx with (NOLOCK) inner join [TWO]..GL00100 GL00100 with (NOLOCK) on svGLTrx.ACTINDX = GL00100.ACTINDX left join [DYNAMICS]..MC40200 ")]
        [InlineData(9, false, false, false, false, "")]
        [InlineData(22, false, false, false, false, "")]
        [InlineData(1, true, false, false, false, "left join (select AAG00602.aaMstrID, AAG00800V.aaMasterID, AAG00601.aaNode from [TWO]..AAG00602 AAG00602 inner join [TWO]..AAG00601 AAG00601 ")]
        public void ABuiltInListsFromClauseNamesTheCompanyAndTheStatusViewChosen(short number, bool analyticalAccounting, bool work, bool open, bool history, string expected)
        {
            // The statuses are passed as work, open and history flags, followed by the company and
            // system database names.
            var sql = (string)Helper("TableSqlHelper", "GetDynamicsTableSql", number, analyticalAccounting, new[] { work, open, history }, "TWO", "DYNAMICS");

            Assert.Contains(expected, sql);
            // The from clause must contain no brace at all.
            Assert.DoesNotContain("{", sql);
            // Contains with an empty expected string passes for any text, so this line checks that
            // lists 9 and 22 get no from clause and the others get one.
            Assert.Equal(expected == "", sql == "");
        }

        [Fact]
        public void EachStatusListStartsWithAllItsStatusesTicked()
        {
            var data = Data();
            foreach (var list in new[] { ".13", ".22" })
            {
                var tree = new DevExpress.XtraTreeList.TreeList();
                data.LoadStatusTree(list, tree);

                // Each of the two status lists, .13 and .22, must start with exactly two nodes
                // ticked.
                Assert.Equal(2, tree.Nodes.Count(n => n.CheckState == System.Windows.Forms.CheckState.Checked));
            }
            Assert.True(data.HasStatus(".22"));
        }

        [Fact]
        public void AFavoritesColumnThatIsNoLongerInTheListIsLeftOut()
        {
            // Favorite 97003 of list SQLFAV names two fields by table and field number, while the
            // list built below has only one column, so at most one of them can still be matched.
            SmartViewHost.Step("--row", "SmartView.Tables.SvFavoriteColumns", "FavoriteNumber=97003", "ColumnNumber=1", "TableNumber=9", "FieldNumber=9");
            SmartViewHost.Step("--row", "SmartView.Tables.SvFavoriteColumns", "FavoriteNumber=97003", "ColumnNumber=2", "TableNumber=1", "FieldNumber=1");
            var data = Data("Customer Name|rtrim(T1.[CUSTNAME])|0");

            data.SelectFavoriteFields(new DevExpress.XtraTreeList.TreeList(), "SQLFAV", 97003);

            // The columns the favorite is shown and saved with: the one still there (SaveFavoriteColumns reads each one's settings).
            Assert.Equal(new[] { 0 }, Enumerable.Range(0, data.GetSortItemCount(false)).Select(i => data.GetSortItemColumnIndex(i, false)));
        }

        [Fact]
        public void AMultiCompanyListReadsEachCompanysNotesFromItsOwnDatabase()
        {
            SmartViewHost.OverTwoCompanies("SQLNOTES");
            var data = Data();
            var args = new object[] { "SQLNOTES", (short)1, (short)1, 0, "", "NOTEINDX", false, false, false, (short)0, 0, "", null, false, true, false, (short)0, (short)0, false };
            // GetFieldSql is private and takes its arguments by position; given NOTEINDX it
            // returns the note column's SQL, which the SELECT then repeats for each company.
            var note = (string)typeof(DataAccess).GetMethod("GetFieldSql", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(data, args);
            data.AddSortItem(data.AddColumnSetting("Note", note, "", "", 5, 1, 1, 3830, -1, 0, 0, "Note", true), -1, 0, 0, false);

            // The [<<COMPANY_ID>>] marker is filled in for each company and the companies' selects
            // are joined with union all, so the text before the first union all is TWO's and the
            // text after it is THREE's.
            var sql = data.GetSqlScript(" from [<<COMPANY_ID>>]..[RM00101] T1", "SQLNOTES", 0, "", out _);

            Assert.Contains("from [TWO]..SY03900 where NOTEINDX = T1.[NOTEINDX]", sql.Substring(0, sql.IndexOf(" union all ")));
            Assert.Contains("from [THREE]..SY03900 where NOTEINDX = T1.[NOTEINDX]", sql.Substring(sql.IndexOf(" union all ")));
        }

        [Fact]
        public void AListsSelectJoinsKeysQuotedColumnsRestrictionFilterAndLimit()
        {
            // The key answer ends with a comma and a space, so the key columns run straight into
            // the chosen columns.
            SmartViewHost.Step("--answer", "SmartView.Functions.GetKeySql", "SQLDETAIL", "T1.[CUSTNMBR], ");
            SmartViewHost.Step("--answer", "SmartView.Functions.GetFixedRestrictionSql", "SQLDETAIL", "T1.INACTIVE = 0 and T1.USERID = system_user");
            var data = Data("Customer's Name|rtrim(T1.[CUSTNAME])|0", "Balance|T1.[CUSTBLNC]|0");

            // Expected: system_user in the restriction becomes the quoted user 'sa', the
            // apostrophe in Customer's Name is doubled, <<COMPANY_DB>> becomes [TWO], and the
            // restriction and the filter each go in parentheses, joined by and.
            var sql = data.GetSqlScript(" from <<COMPANY_DB>>..[RM00101] T1", "SQLDETAIL", 100, "T1.[CUSTBLNC] > 0 or T1.[CUSTBLNC] < -5", out var fieldSelected);

            Assert.True(fieldSelected);
            Assert.Equal("select top 100 T1.[CUSTNMBR], rtrim(T1.[CUSTNAME]) as 'Customer''s Name', T1.[CUSTBLNC] as 'Balance' from [TWO]..[RM00101] T1"
                + " where (T1.INACTIVE = 0 and T1.USERID = 'sa') and (T1.[CUSTBLNC] > 0 or T1.[CUSTBLNC] < -5)", sql);
            // With no columns chosen, fieldSelected is false even though the key answer still
            // supplies a column.
            Data().GetSqlScript(" from [TWO]..[RM00101] T1", "SQLDETAIL", 0, "", out fieldSelected);
            Assert.False(fieldSelected);
        }

        [Fact]
        public void ASmartConnectMapsDataSelectsItsColumnsUnderTheirMapNamesForEachSelectedRow()
        {
            var data = Data("Customer Number|rtrim(T1.[CUSTNMBR])|0", "Customer Name|rtrim(T1.[CUSTNAME])|0", "Balance|T1.[CUSTBLNC]|0");

            // Map names are matched against the columns' space-free names, so Customer Name, which
            // is not in the map list, is left out; each selected row's key values come in the
            // order of the key fields.
            var sql = data.GetSmartConnectDataSql("SVGRID", null, new List<string> { "CustomerNumber", "Balance" }, new List<string> { "CUSTNMBR", "ADRSCODE" },
                new List<List<string>> { new List<string> { "AARONFIT0001  ", "MAIN" }, new List<string> { "BERT'S", "SHIP TO" } });

            // Key values lose their trailing spaces and have their apostrophes doubled; a row's
            // keys are joined by and, rows by or, and the map's columns by a comma with no space.
            Assert.Equal("select rtrim(T1.[CUSTNMBR]) as 'CustomerNumber',T1.[CUSTBLNC] as 'Balance' from [TWO]..[RM00101] T1"
                + " where (T1.CUSTNMBR = 'AARONFIT0001' and T1.ADRSCODE = 'MAIN') or (T1.CUSTNMBR = 'BERT''S' and T1.ADRSCODE = 'SHIP TO')", sql);
        }

        [Fact]
        public void ASummaryListOverCompaniesGroupsEachCompanyAndLimitsTheirUnion()
        {
            // Two companies, a group by answer and a summed Balance column (summary code 2) make
            // this a summary list over companies.
            SmartViewHost.OverTwoCompanies("SQLSUM");
            SmartViewHost.Step("--answer", "SmartView.Functions.GetGroupByClause", "SQLSUM", " group by T1.[CUSTCLASS]");
            var data = Data("Company|<<COMPANY_NAME>>|0", "Class|T1.[CUSTCLASS]|0", "Balance|T1.[CUSTBLNC]|2");

            // With a group by in place the filter becomes the having clause, and the record limit
            // wraps the whole union, so at most 10 rows come back in total rather than 10 per
            // company.
            var sql = data.GetSqlScript(" from [<<COMPANY_ID>>]..[RM00101] T1", "SQLSUM", 10, "SUM(T1.[CUSTBLNC]) > 0", out _);

            const string each = "select {0} as 'Company', T1.[CUSTCLASS] as 'Class', SUM(T1.[CUSTBLNC]) as 'Balance' from [{1}]..[RM00101] T1 group by T1.[CUSTCLASS] having SUM(T1.[CUSTBLNC]) > 0";
            // The company name column becomes the quoted name, with the apostrophe in Three's Co
            // doubled.
            Assert.Equal("select top 10 * from (" + string.Format(each, "'Fabrikam, Inc.'", "TWO") + " union all " + string.Format(each, "'Three''s Co'", "THREE") + ") X", sql);
        }

        [Fact]
        public void EachBuiltInListsKeyColumnsMatchItsKeyCount()
        {
            // A go-to's key is the first NumberOfKeys cells of a row: the columns GetKeySql puts first.
            var lists = new short[] { 0, 258, 309, 414, 346, 3180 }.SelectMany(p => Enumerable.Range(1, 40).Concat(new[] { 101, 102 }).Select(n => new SmartListResource(p, (short)n)))
                .Concat(Enumerable.Range(26005, 16).Select(n => new SmartListResource(949, (short)n)));
            // The lists checked are numbers 1 to 40, 101 and 102 of products 0, 258, 309, 414, 346
            // and 3180, plus numbers 26005 to 26020 of product 949.
            foreach (var list in lists)
            {
                // RemoveEmptyEntries stops a trailing comma and space from counting as an extra
                // key.
                var keys = ((string)Helper("KeyHelper", "GetKeySql", list.Id)).Split(new[] { ", " }, StringSplitOptions.RemoveEmptyEntries);
                // The list id is the failure message, naming the list whose key columns and key
                // count differ.
                Assert.True(keys.Length == (short)Helper("KeyHelper", "GetNumberOfKeys", list.Id), list.Id);
            }
        }
    }
}
