using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Linq;
using System.Data;
using System.Text.RegularExpressions;

using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;


using lanleRa.Dynamics.GP.SmartView.Classes;

using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Applications.SmartViewDictionary;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    /// <summary>
    /// Static helpers that turn grid filter text, or the restriction text saved with a favourite,
    /// into SQL where-clause text. Bracketed display names become SQL scripts, and DevExpress
    /// filter functions become SQL operators.
    /// </summary>
    class FilterHelper
    {
        #region FilterString methods

        /// <summary>
        /// GetFilterString gets the filter that's assigned to the given favorite
        /// </summary>
        /// <param name="favoriteNumber">The favorite whose filter string will be returned</param>
        /// <returns>GetFilterString returns the string that's used for the RestrictionText table item</returns>
        public static string GetFilterString(int favoriteNumber)
        {
            try
            {
                string filterString = string.Empty;

                // Favourite number 0 means no favourite was chosen, so there is nothing to look
                // up.
                if (favoriteNumber == 0)
                {
                    return filterString;   //No filter was used, just return empty string
                }

                SvFavoritesTable tbl_SvFavorites = Microsoft.Dexterity.Applications.SmartView.Tables.SvFavorites;
                // The key must be set before Get, or the lookup by FavoriteNumber has no key to
                // search on.
                tbl_SvFavorites.Key = 1;   //This key is required for this table
                tbl_SvFavorites.FavoriteNumber.Value = favoriteNumber;

                // If the favourite row is missing or Get fails, the result stays empty, which
                // callers treat as "no filter".
                if (tbl_SvFavorites.Get() == TableError.NoError)
                {
                    filterString = tbl_SvFavorites.RestrictionText.Value;
                }
                // The table is closed whether or not the row was found, so the table buffer is not
                // left open.
                tbl_SvFavorites.Close();

                return filterString;
            }
            catch (System.Exception ex)
            {
                // Errors are shown to the user and swallowed. An empty string is returned, so the
                // caller runs without a restriction instead of failing.
                ErrorHelper.DisplayError(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// Takes the FilterString from the selected favorite, strips the text from the brackets and swaps the
        /// display names for their physical names for use with Crystal Reports
        /// </summary>
        /// <param name="favoriteNumber">The selected favorite's number</param>
        /// <param name="columnSettings">The list of column settings for the current SmartList</param>
        /// <returns>Returns a custom filter string with the new physical names</returns>
        public static string GetFavoriteFilterClause(int favoriteNumber, List<ColumnSettings> columnSettings)
        {
            //Get the current filter string for the selected favorite
            string clauseString = GetFilterString(favoriteNumber);

            // A blank or whitespace restriction is returned unchanged, so the caller gets an empty
            // or blank clause.
            if (!string.IsNullOrWhiteSpace(clauseString))
            {
                //1 - split clauses
                //note: clauseString can contain ' between [] and And/Or eg: After '[Name]' 
                //      so we just need to replace the ' with something else first, to use split
                string[] clauseStrings = SplitClauses(clauseString);

                //2 - replace back
                for (int j = 0; j < clauseStrings.Length; j++)
                {
                    //get displayName
                    int start = clauseStrings[j].IndexOf('[');
                    // This assumes every split clause holds a "[...]" name. The substring includes
                    // both brackets, so it can be compared with AddSqlBrackets(ColumnName).
                    int length = clauseStrings[j].IndexOf(']') + 1 - start;
                    string displayName = clauseStrings[j].Substring(start, length).Trim();

                    //Ok so for each part of the filter clause we need to replace the channel brackets with the required physical name 
                    int fieldType;
                    // The out fieldType selects the number, date or text rules used in
                    // ReplaceFilterPart.
                    string physicalName = GetPhysicalNameFromDisplayName(displayName, columnSettings, out fieldType).Trim();

                    // An empty physical name means the bracketed name matches no column setting.
                    // The clause is dropped from the text, so the SQL never refers to a name the
                    // database does not know.
                    if (string.IsNullOrWhiteSpace(physicalName))
                    {
                        //not a passed column, but a non-display record column
                        //just remove when its the first part, otherwise remove with it's AndOr value if provided
                        if (j == 0)
                        {
                            // The first clause has no leading And/Or, so it is removed together
                            // with the joining word that follows it, if any.
                            clauseString = clauseString.Replace(clauseStrings[j] + " And ", string.Empty);
                            clauseString = clauseString.Replace(clauseStrings[j] + " Or ", string.Empty);
                            clauseString = clauseString.Replace(clauseStrings[j], string.Empty);
                        }
                        else
                        {
                            // Later clauses are removed together with their joining word, so no
                            // dangling "And" or "Or" is left behind. Both forms are tried because
                            // which one joined this clause is not tracked.
                            clauseString = clauseString.Replace("And " + clauseStrings[j], string.Empty);
                            clauseString = clauseString.Replace("Or " + clauseStrings[j], string.Empty);
                        }
                    }
                    else
                    {
                        //Replace the "Contains([Display Name], 'abc') and startsWith([Display Name, 'abc')" clauses first...
                        clauseString = ReplaceFilterPart(clauseString, fieldType, clauseStrings[j], displayName, physicalName);

                        //While the next part of the string still contains [] then process the second, third, etc parts of the clause too
                        string restString = clauseStrings[j].Substring(clauseStrings[j].IndexOf(']') + 1).Trim();
                        // Handles clauses that name more than one column, such as a comparison
                        // between two fields. The test is "> 0" rather than ">= 0" because
                        // restString is trimmed after a "]", so a following name never starts at
                        // index 0 unless the text is malformed.
                        while ((restString.IndexOf('[') > 0) && (restString.IndexOf(']') > 0))
                        {
                            start = restString.IndexOf('[');
                            length = restString.IndexOf(']') + 1 - start;
                            displayName = restString.Substring(start, length).Trim();
                            physicalName = GetPhysicalNameFromDisplayName(displayName, columnSettings, out fieldType).Trim();

                            // The extra names get a plain text swap only. They go through no
                            // field-type conversion and get no blank check, and any unmatched name
                            // is replaced with an empty string.
                            clauseString = clauseString.Replace(displayName, physicalName);

                            restString = restString.Substring(restString.IndexOf(']') + 1).Trim();
                        }
                    }
                }
            }


            return clauseString;
        }

        /// <summary>
        /// Retrieves the column name for the specified display name from the column settings based on the user based column map identifier
        /// </summary>
        /// <param name="displayName">The display name of the column to get the name/script from</param>
        /// <param name="columnSettings">The current column settings to look in</param>
        /// <param name="fieldType">Outputs the field type from the column settings</param>
        /// <returns>Returns the script/table column name from the column settings that matches the provided display name</returns>
        private static string GetPhysicalNameFromDisplayName(string displayName, List<ColumnSettings> columnSettings, out int fieldType)
        {
            // fieldType stays 0 when nothing matches, and 0 falls to the text rules in
            // GetBlankValue.
            fieldType = 0;
            string physicalName = string.Empty;
            int numberOfColumns = columnSettings.Count();
            for (int i = 0; i < numberOfColumns; i++)
            {
                // Column names are bracketed the same way the filter text brackets them, so the
                // comparison is exact and case-sensitive.
                string columnName = SqlHelper.AddSqlBrackets(columnSettings[i].ColumnName);
                if (displayName == columnName)
                {
                    fieldType = columnSettings[i].FieldType;
                    physicalName = columnSettings[i].SqlScript;

                    string summaryMethod = columnSettings[i].SummaryMethod;
                    // In summary SmartLists the filter applies to the aggregate. With
                    // SummaryMethod "SUM" and script "x.AMT", the name becomes "SUM(x.AMT)".
                    if (!string.IsNullOrWhiteSpace(summaryMethod))
                    {
                        physicalName = string.Format("{0}({1})", summaryMethod, physicalName);
                    }

                    // Setting the loop index past the end stops at the first match, so with
                    // duplicate column names the earlier setting wins.
                    i = numberOfColumns; //exit
                }
            }

            return physicalName;
        }

        #endregion

        #region Clause manipulators

        /// <summary>
        /// Retrieves the custom filter string for the specifed grid, with display names replaced with physical names
        /// </summary>
        /// <param name="smartViewGrid">The grid to get the filter clause from</param>
        /// <param name="smartlistId">The selected SmartList id</param>
        /// <param name="columnSettings">The column settings to use</param>
        /// <returns>Returns a custom filter string with the new physical names</returns>
        public static string GetFilterClause(GridView smartViewGrid, string smartlistId, List<ColumnSettings> columnSettings)
        {
            // Any exception is shown and an empty clause is returned, so a bad filter falls back
            // to no restriction.
            try
            {
                //are there any columns
                if (smartViewGrid.Columns.Count == 0)
                {
                    return string.Empty;
                }

                //Is it a summary
                bool isSummarySmartList = SmartListHelper.IsSummarySmartList(smartlistId);

                //1 get active filter
                string nonColumnFilter = string.Empty;
                // The grid's own filter string is preferred. The non-column criteria are used only
                // when no column filter is set.
                string columnFilter = smartViewGrid.ActiveFilter.Count > 0 ? smartViewGrid.ActiveFilterString : string.Empty;
                if (smartViewGrid.ActiveFilter.NonColumnFilterCriteria != null)
                {
                    nonColumnFilter = smartViewGrid.ActiveFilter.NonColumnFilterCriteria.ToString();
                }
                if (string.IsNullOrWhiteSpace(columnFilter) && !string.IsNullOrWhiteSpace(nonColumnFilter))
                {
                    columnFilter = nonColumnFilter;
                }

                if (string.IsNullOrWhiteSpace(columnFilter))
                {
                    return string.Empty;
                }

                //Loop through the column filter and swap the display names for the physical names
                foreach (ColumnSettings column in columnSettings)
                {
                    string displayName = SqlHelper.AddSqlBrackets(column.ColumnName);
                    string physicalName = column.SqlScript;

                    //if its summary, wrap the physical name
                    if (isSummarySmartList)
                    {
                        // Unlike the favourite path, this wraps every column whenever the
                        // SmartList is a summary. The wrap is not limited to columns that have a
                        // SummaryMethod.
                        physicalName = string.Format("{0}({1})", column.SummaryMethod, physicalName);
                    }

                    if (columnFilter.Contains(displayName))
                    {
                        // Each column's own filter text is converted on its own. That text must
                        // match a substring of columnFilter exactly, or ReplaceFilterPart's final
                        // Replace finds nothing.
                        string columnFilterPart = smartViewGrid.Columns[column.ColumnName].FilterInfo.FilterString;
                        if (!string.IsNullOrWhiteSpace(columnFilterPart))
                        {
                            columnFilter = ReplaceFilterPart(columnFilter, column.FieldType, columnFilterPart, displayName, physicalName);
                        }
                    }

                    if (nonColumnFilter.Contains(displayName))
                    {
                        //get the non column filter parts
                        string[] nonColumnStrings = SplitClauses(nonColumnFilter);
                        ColumnSettings tempColumn = column;

                        // Each non-column clause that names this column is converted in turn, and
                        // every result feeds the next through Aggregate. tempColumn is a local
                        // copy for the lambda.
                        columnFilter = nonColumnStrings.Where(nonColumnPart => nonColumnPart.Contains(displayName))
                                                       .Aggregate(columnFilter, (current, nonColumnPart) => ReplaceFilterPart(current, tempColumn.FieldType, nonColumnPart, displayName, physicalName));
                    }
                }

                //swap any remaining display names for their physical names
                foreach (ColumnSettings column in columnSettings)
                {
                    string displayName = SqlHelper.AddSqlBrackets(column.ColumnName);
                    string physicalName = column.SqlScript;

                    // The leading space limits this pass to names still standing as operands, such
                    // as the right side of a column-to-column comparison. Names that the first
                    // pass already swapped are no longer present. This pass never adds a summary
                    // wrap.
                    if (columnFilter.Contains(" " + displayName))
                    {
                        columnFilter = columnFilter.Replace(" " + displayName, " " + physicalName);
                    }
                }

                return columnFilter;
            }
            catch (System.Exception ex)
            {
                ErrorHelper.DisplayError(ex);

                return string.Empty;
            }
        }

        /// <summary>
        /// Split Aggregate method
        /// </summary>
        /// <param name="clauseString">the restrictionText or fullDisplayFilterString to split</param>
        /// <returns>returns a split array</returns>
        private static string[] SplitClauses(string clauseString)
        {
            /**********************************************************************************
             * [STRING DATA], or any And Or | &&& ||| # string data cuts the string up
             **********************************************************************************/
            //SmartView data can contain And/Or within '' so mask them, split, then change back
            string maskedString = clauseString;

            // Quoted values may contain " And " or " Or ", which must not split a clause. Inside
            // quotes they are masked as " &&& " and " ||| " and unmasked after the split.
            if (maskedString.Contains("'"))
            {
                //remove all double quote lines (they dont need to be put back later)
                //since they are unimportant
                //e.g. ([CustomerName] = 'You''re A Star Wager Account')
                string scanString = clauseString.Replace("''", "");
                // Escaped quotes ('') are removed only from this scanning copy, so the pairing of
                // opening and closing quotes stays correct. maskedString keeps the original text.
                while (scanString.Contains("'"))
                {
                    int openingQuote = scanString.IndexOf("'", StringComparison.Ordinal);
                    int closingQuote = scanString.IndexOf("'", openingQuote + 1, StringComparison.Ordinal);

                    // An unmatched quote leaves closingQuote at -1. Clearing the copy ends the loop,
                    // and the text is split without masking.
                    if (openingQuote < closingQuote)
                    {
                        string quotedValue = scanString.Substring(openingQuote, (closingQuote - openingQuote) + 1);

                        if (quotedValue.Contains(" And "))
                        {
                            maskedString = maskedString.Replace(quotedValue, quotedValue.Replace(" And ", " &&& "));
                            quotedValue = quotedValue.Replace(" And ", " &&& ");
                        }
                        if (quotedValue.Contains(" Or "))
                        {
                            maskedString = maskedString.Replace(quotedValue, quotedValue.Replace(" Or ", " ||| "));
                        }

                        // The scan copy is cut past the closing quote, so the next iteration finds
                        // the next quoted value.
                        scanString = scanString.Remove(0, closingQuote + 1);
                    }
                    else
                    {
                        //there are odd numbers of ' in the string and errors occurred further down in this split method
                        //basically this means that the string is garbage so just clear it
                        scanString = string.Empty;
                    }
                }
            }

            // "Between(x, a And b)"-style text joins its bounds with " And ". That And is masked
            // so the range stays in one clause.
            if (maskedString.Contains("Between"))
            {
                string scanString = maskedString;
                while (scanString.Contains("Between"))
                {
                    int betweenStart = scanString.IndexOf("Between", StringComparison.Ordinal);
                    // The end of the substring is just past " And ", so the whole " And " is in
                    // range for the masking Replace. If no " And " follows, IndexOf gives -1,
                    // the sum is 4, and the guard below ends the loop.
                    int rangeEnd = scanString.IndexOf(" And ", betweenStart, StringComparison.Ordinal) + " And ".Length;

                    if (betweenStart < rangeEnd)
                    {
                        string range = scanString.Substring(betweenStart, rangeEnd - betweenStart);
                        // An And after the range's closing bracket, as in "Between(1, 5) And ...",
                        // joins the next clause and is left for the split.
                        if (!range.Contains(")"))
                        {
                            maskedString = maskedString.Replace(range, range.Replace(" And ", " &&& "));
                        }
                        scanString = scanString.Remove(0, rangeEnd);
                    }
                    else
                    {
                        scanString = string.Empty;
                    }
                }
            }

            string[] joiningWords = new[] { " And ", " Or " };
            // Empty entries are dropped, so leading or doubled joining words add no blank clauses.
            string[] clauses = maskedString.Split(joiningWords, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < clauses.Length; i++)
            {
                if (clauses[i].Contains(" &&& "))
                {
                    clauses[i] = clauses[i].Replace(" &&& ", " And ");
                }

                if (clauses[i].Contains(" ||| "))
                {
                    clauses[i] = clauses[i].Replace(" ||| ", " Or ");
                }
            }

            return clauses;
        }

        /// <summary>
        /// Replaces the display names with physical names for the custom filter string
        /// </summary>
        /// <param name="filterClause">the current full filter string  (also updated)</param>
        /// <param name="fieldType">The field type from the column settings</param>
        /// <param name="filterPart">the part of the filter that we're replacing </param>
        /// <param name="displayName">Column Display Name in the SmartList</param>
        /// <param name="physicalName">physical name for the database</param>
        /// <returns>Returns a custom filter string with the new physical names</returns>
        private static string ReplaceFilterPart(string filterClause, int fieldType, string filterPart, string displayName, string physicalName)
        {
            // The conversion works on a copy. The whole clause is changed only when the part
            // really changed, so an unchanged part never triggers a needless Replace.
            string modFilterPart = filterPart;

            //different field types occur during dates & numbers
            switch (fieldType)
            {
                case 1:
                case 2:
                case 4:
                case 14:
                case 15:
                case 17:
                    // DevExpress writes typed numeric literals with suffixes, such as "5s" for
                    // short or "12.5m" for decimal. SQL needs the bare digits, so "5s" becomes
                    // "5".
                    modFilterPart = Regex.Replace(modFilterPart, "(\\d+)s", "$1");   //strip the short suffix from numbers
                    modFilterPart = Regex.Replace(modFilterPart, "(\\d+)m", "$1");   //strip the decimal suffix from numbers
                    break;

                case 3:
                case 12:
                    //Date  
                    modFilterPart = modFilterPart.Replace("#", "'");
                    modFilterPart = modFilterPart.Replace("-", string.Empty);

                    modFilterPart = ReplaceOutlookDateParts(modFilterPart, displayName);
                    modFilterPart = ReplaceLocalDateParts(modFilterPart);
                    break;
            }

            //These can apply to multiple field types 
            modFilterPart = ReplaceEmptyFilterPart(modFilterPart, fieldType);
            modFilterPart = modFilterPart.Replace("IsNull", " = ''");
            modFilterPart = modFilterPart.Replace("IsNotNull", " <> ''");
            // Between runs after the IsNull replaces and before the general "?" swap. This lets
            // Between replace its own "?" bounds with the blank value for the field type.
            modFilterPart = ReplaceBetweenFilterPart(modFilterPart, fieldType);

            // A "like ?" means an empty pattern, so it always becomes the text blank whatever the
            // field type. It must run before the general "?" swap.
            modFilterPart = modFilterPart.Replace("like ?", "like ''");
            modFilterPart = modFilterPart.Replace("?", GetBlankValue(fieldType));

            modFilterPart = ReplaceLikeFilterPart(modFilterPart, "Contains");
            modFilterPart = ReplaceLikeFilterPart(modFilterPart, "StartsWith");
            modFilterPart = ReplaceLikeFilterPart(modFilterPart, "EndsWith");

            // Display names are swapped last. The date and empty-check replacements above match on
            // the bracketed display name.
            modFilterPart = modFilterPart.Replace(displayName, physicalName);

            // Replace acts on every occurrence, so identical part text elsewhere in the clause
            // changes as well.
            if (filterPart != modFilterPart)
            {
                filterClause = filterClause.Replace(filterPart, modFilterPart);
            }

            return filterClause;
        }

        #endregion

        #region SmartView Date data types
        /// <summary>
        /// Gets the equivalent value for the field type for when there is no data available to reduce the filter 
        /// </summary>
        /// <param name="filterPart">The filter part to perform the empty restrictions</param>
        /// <param name="fieldType">The type of the field from the column settings list</param>
        /// <returns>Returns the updated filter part with empty checks compensated for</returns>
        public static string ReplaceEmptyFilterPart(string filterPart, int fieldType)
        {
            string modFilterPart = filterPart;
            
            // IsNullOrEmpty([A]) becomes ISNULL([A],'') = ''. When the call is wrapped in an outer
            // bracket, "))" closes both, and the blank value for the field type is used, e.g.
            // ISNULL([A],0) = 0).
            if (modFilterPart.Contains("IsNullOrEmpty"))
            {
                modFilterPart = modFilterPart.Replace("IsNullOrEmpty(", "ISNULL(");
                if (modFilterPart.Contains("))"))
                {
                    modFilterPart = modFilterPart.Replace("))", "," + GetBlankValue(fieldType) + ") = " + GetBlankValue(fieldType) + ")");
                }
                else
                {
                    // This replaces every ")" in the part, so it assumes the empty check is the
                    // only bracketed text there.
                    modFilterPart = modFilterPart.Replace(")", ",'') = ''");
                }
            }

            if (modFilterPart.Contains("IsNotNullOrEmpty"))
            {
                modFilterPart = modFilterPart.Replace("IsNotNullOrEmpty(", "ISNULL(");
                if (modFilterPart.Contains("))"))
                {
                    modFilterPart = modFilterPart.Replace("))", "," + GetBlankValue(fieldType) + ") <> " + GetBlankValue(fieldType) + ")");
                }
                else
                {
                    modFilterPart = modFilterPart.Replace(")", ",'') <> ''");
                }
            }
            return modFilterPart;
        }

        /// <summary>
        /// Converts the Between clause into SQL compatible language
        /// </summary>
        /// <param name="filterPart">The filter part that will contain the SmartView "Between(" command</param>
        /// <param name="fieldType">The field type from the column settings for the passed SmartView column</param>
        /// <returns>Returns the passed filter part with the Between command replaced with an SQL compatible command</returns>
        private static string ReplaceBetweenFilterPart(string filterPart, int fieldType)
        {
            string modFilterPart = filterPart;
            if (modFilterPart.Contains("Between("))
            {
                // Between([A], 1, 5) becomes [A] between 1 and 5. Every ", " becomes " and ", so
                // the part must hold only the two bounds after the column.
                modFilterPart = modFilterPart.Replace("Between(", "between ");
                modFilterPart = modFilterPart.Replace(", ", " and ");
                if (modFilterPart.Contains("))"))
                {
                    // With an outer bracket, one ")" is kept to close it. Otherwise the function's
                    // own closing bracket is removed.
                    modFilterPart = modFilterPart.Replace("))", ")");
                }
                else
                {
                    modFilterPart = modFilterPart.Replace(")", string.Empty);
                }
                modFilterPart = modFilterPart.Replace("?", GetBlankValue(fieldType));
            }
            return modFilterPart;
        }

        /// <summary>
        /// Gets the SQL equivalent restriction clause for the SmartView column data type
        /// </summary>
        /// <param name="fieldType">The field type to check for the blank value for</param>
        /// <returns>Returns the SQL equivalent code to check for blank data for a specific SmartView/SQL data type</returns>
        private static string GetBlankValue(int fieldType)
        {
            // Gives the value that stands in for "no data" in each field type. Number types
            // compare to 0, date types to '19000101', and everything else to an empty string.
            switch (fieldType)
            {
                case 1: //Long Number
                case 2: //Short Number
                case 4: //Float number
                case 14: //Double Number
                case 15: //Quantity
                case 17: //Currency
                    return "0";

                case 3: //Date
                case 12: //DateTime
                    return "'19000101'";

                case 5: //Char: treat as carachter string...
                default: //Varchar
                    return "''";
            }
        }

        #endregion

        #region Replace Dates
        /// <summary>
        /// Converts the Contains/StartsWith/EndsWith SmartView filter into the equivalent SQL command
        /// </summary>
        /// <param name="filterPart">The filter part to perform the conversion on</param>
        /// <param name="likeType">The type of command that we're replacing, i.e. "Contains", "StartsWith" or "EndsWith"</param>
        /// <returns>Returns the SQL equivalent command for the specified filter command</returns>
        public static string ReplaceLikeFilterPart(string filterPart, string likeType)
        {
            // The counter caps the loop. When the function name is present but has no ", '" or
            // "')" after it, nothing changes and the loop would never end. The counter rises twice
            // on a successful pass, so the cap is about 250 conversions.
            short counter = 0;
            short counterTo = 500;

            //while the string still contains Contains, etc
            //just run it through again and continue until contains etc is missing.   
            string modFilterPart = filterPart;
            int locationContains = 0, locationOfFirstComma = 0, locationOfLastBracket = 0, locationOfNot = 0, locationOfLike2 = 0;

            while (locationContains != -1)
            {
                // Contains([A], 'x') becomes [A] like '%x%'. StartsWith gives like 'x%', and
                // EndsWith gives like '%x'.
                locationContains = modFilterPart.IndexOf(likeType + "(");
                if (counter++ > counterTo)
                {
                    locationContains = -1;
                }

                if (locationContains != -1)
                {
                    locationOfFirstComma = modFilterPart.IndexOf(", '", locationContains);
                    locationOfLastBracket = modFilterPart.IndexOf("')", locationContains);
                    locationOfNot = modFilterPart.IndexOf("Not " + likeType + "(");

                    if ((locationOfFirstComma != -1) && (locationOfLastBracket != -1))
                    {
                        if ((likeType == "Contains") || (likeType == "StartsWith"))
                        {
                            // The closing "')" is replaced first because it lies after the comma.
                            // Editing the later position first keeps locationOfFirstComma valid.
                            modFilterPart = ReplaceAt(modFilterPart, locationOfLastBracket, "')".Length, "%'");
                        }
                        else
                        {
                            modFilterPart = ReplaceAt(modFilterPart, locationOfLastBracket, "')".Length, "'");
                        }

                        if ((likeType == "Contains") || (likeType == "EndsWith"))
                        {
                            modFilterPart = ReplaceAt(modFilterPart, locationOfFirstComma, ", '".Length, " like '%");
                        }
                        else
                        {
                            // For StartsWith only the comma is replaced. The opening quote stays,
                            // giving " like 'x%'".
                            modFilterPart = ReplaceAt(modFilterPart, locationOfFirstComma, ",".Length, " like ");
                        }

                        //special replace for not wild cards, both comma and apostrophe changed above...
                        if (locationOfNot != -1)
                        {
                            // A preceding "Not Contains(" becomes "not like". "Not " is swapped
                            // for a single space, so the function name moves left by three
                            // characters, and its position is found again before the removal
                            // below.
                            if (locationOfNot < locationContains)
                            {
                                locationOfLike2 = modFilterPart.IndexOf("like", locationContains);
                                if (locationOfLike2 != -1)
                                {
                                    modFilterPart = ReplaceAt(modFilterPart, locationOfLike2, "like".Length, "not like");  //negate the like
                                    modFilterPart = ReplaceAt(modFilterPart, locationOfNot, "Not ".Length, " ");  //remove the not
                                    locationContains = modFilterPart.IndexOf(likeType + "(");
                                }
                            }
                        }

                        //finally remove the (                              
                        modFilterPart = ReplaceAt(modFilterPart, locationContains, (likeType + "(").Length, string.Empty);
                        locationContains = modFilterPart.IndexOf(likeType + "(");

                        if (counter++ > counterTo)
                        {
                            locationContains = -1;
                        }
                    }
                }
            }

            return modFilterPart;
        }

        /// <summary>
        /// Replaces a specified part of the string with a new piece of text
        /// </summary>
        /// <param name="str">The full string to perform the replacement on</param>
        /// <param name="index">The location within the passed string to perform the replacement</param>
        /// <param name="length">The length of the old text to remove and then replace</param>
        /// <param name="replace">The new text to add to replace the old text</param>
        /// <returns>Returns the passed string with the replaced text</returns>
        public static string ReplaceAt(string str, int index, int length, string replace)
        {
            // Math.Min clamps the removal at the end of the string. A length past the end then
            // trims to the end instead of throwing.
            return str.Remove(index, Math.Min(length, str.Length - index))
                    .Insert(index, replace);
        }

        /// <summary>
        /// Replaces the Outlook date data type to SQL dates
        /// </summary>
        /// <param name="filterPart">The filter part that will contain the Outlook date data type</param>
        /// <param name="displayName">The column name in the SQL query that will be compared against</param>
        /// <returns>Returns the passed filter part with the Outlook date data type replaced with SQL</returns>
        private static string ReplaceOutlookDateParts(string filterPart, string displayName)
        {
            string newFilterPart = filterPart;
            if (newFilterPart.Contains("IsOutlookInterval"))
            {
                // Each relative Outlook interval becomes a fixed range worked out from today's
                // date at call time. A saved favourite therefore always tracks the current date.
                newFilterPart = newFilterPart.Replace(string.Format("IsOutlookIntervalBeyondThisYear({0})", displayName),
                                                        string.Format("{0} >= {1}", displayName, GetSqlDateValue(Enums.DateValueType.StartOfNextYear)));
                newFilterPart = newFilterPart.Replace(string.Format("IsOutlookIntervalEarlierThisMonth({0})", displayName),
                                                        string.Format("{0} between {1} and {2}", displayName, GetSqlDateValue(Enums.DateValueType.StartOfMonth), GetSqlDateValue(Enums.DateValueType.Yesterday)));
                newFilterPart = newFilterPart.Replace(string.Format("IsOutlookIntervalEarlierThisWeek({0})", displayName),
                                                        string.Format("{0} between {1} and {2}", displayName, GetSqlDateValue(Enums.DateValueType.StartOfWeek), GetSqlDateValue(Enums.DateValueType.Yesterday)));
                newFilterPart = newFilterPart.Replace(string.Format("IsOutlookIntervalEarlierThisYear({0})", displayName),
                                                        string.Format("{0} between {1} and {2}", displayName, GetSqlDateValue(Enums.DateValueType.StartOfYear), GetSqlDateValue(Enums.DateValueType.EndOfLastMonth)));
                newFilterPart = newFilterPart.Replace(string.Format("IsOutlookIntervalLastWeek({0})", displayName),
                                                        string.Format("{0} between {1} and {2}", displayName, GetSqlDateValue(Enums.DateValueType.StartOfLastWeek), GetSqlDateValue(Enums.DateValueType.EndOfLastWeek)));
                newFilterPart = newFilterPart.Replace(string.Format("IsOutlookIntervalLaterThisMonth({0})", displayName),
                                                        string.Format("{0} between {1} and {2}", displayName, GetSqlDateValue(Enums.DateValueType.StartOfTwoWeeksAway), GetSqlDateValue(Enums.DateValueType.EndOfMonth)));
                newFilterPart = newFilterPart.Replace(string.Format("IsOutlookIntervalLaterThisWeek({0})", displayName),
                                                        string.Format("{0} between {1} and {2}", displayName, GetSqlDateValue(Enums.DateValueType.DayAfterTomorrow), GetSqlDateValue(Enums.DateValueType.EndOfWeek)));
                newFilterPart = newFilterPart.Replace(string.Format("IsOutlookIntervalLaterThisYear({0})", displayName),
                                                        string.Format("{0} between {1} and {2}", displayName, GetSqlDateValue(Enums.DateValueType.StartOfNextMonth), GetSqlDateValue(Enums.DateValueType.EndOfYear)));
                newFilterPart = newFilterPart.Replace(string.Format("IsOutlookIntervalNextWeek({0})", displayName),
                                                        string.Format("{0} between {1} and {2}", displayName, GetSqlDateValue(Enums.DateValueType.StartOfNextWeek), GetSqlDateValue(Enums.DateValueType.EndOfNextWeek)));
                newFilterPart = newFilterPart.Replace(string.Format("IsOutlookIntervalPriorThisYear({0})", displayName),
                                                        string.Format("{0} < {1}", displayName, GetSqlDateValue(Enums.DateValueType.StartOfYear)));
                newFilterPart = newFilterPart.Replace(string.Format("IsOutlookIntervalToday({0})", displayName),
                                                        string.Format("{0} = {1}", displayName, GetSqlDateValue(Enums.DateValueType.Today)));
                newFilterPart = newFilterPart.Replace(string.Format("IsOutlookIntervalTomorrow({0})", displayName),
                                                        string.Format("{0} = {1}", displayName, GetSqlDateValue(Enums.DateValueType.Tomorrow)));
                newFilterPart = newFilterPart.Replace(string.Format("IsOutlookIntervalYesterday({0})", displayName),
                                                        string.Format("{0} = {1}", displayName, GetSqlDateValue(Enums.DateValueType.Yesterday)));
            }
            return newFilterPart;
        }

        /// <summary>
        /// Replaces the date data type for date parts into the equivalent SQL command
        /// </summary>
        /// <param name="filterPart">The filter part that will contain the local date part to be replaced</param>
        /// <returns>Returns the passed filter part with date data type replaced with SQL equivalent code</returns>
        private static string ReplaceLocalDateParts(string filterPart)
        {
            string newFilterPart = filterPart;
            if (newFilterPart.Contains("LocalDateTime"))
            {
                newFilterPart = newFilterPart.Replace("LocalDateTimeDayAfterTomorrow()", GetSqlDateValue(Enums.DateValueType.DayAfterTomorrow));
                newFilterPart = newFilterPart.Replace("LocalDateTimeLastWeek()", GetSqlDateValue(Enums.DateValueType.StartOfLastWeek));
                newFilterPart = newFilterPart.Replace("LocalDateTimeNextMonth()", GetSqlDateValue(Enums.DateValueType.StartOfNextMonth));
                newFilterPart = newFilterPart.Replace("LocalDateTimeNextWeek()", GetSqlDateValue(Enums.DateValueType.StartOfNextWeek));
                newFilterPart = newFilterPart.Replace("LocalDateTimeNextYear()", GetSqlDateValue(Enums.DateValueType.StartOfNextYear));
                newFilterPart = newFilterPart.Replace("LocalDateTimeNow()", GetSqlDateValue(Enums.DateValueType.Today));
                newFilterPart = newFilterPart.Replace("LocalDateTimeThisMonth()", GetSqlDateValue(Enums.DateValueType.StartOfMonth));
                newFilterPart = newFilterPart.Replace("LocalDateTimeThisWeek()", GetSqlDateValue(Enums.DateValueType.StartOfWeek));
                newFilterPart = newFilterPart.Replace("LocalDateTimeThisYear()", GetSqlDateValue(Enums.DateValueType.StartOfYear));
                newFilterPart = newFilterPart.Replace("LocalDateTimeToday()", GetSqlDateValue(Enums.DateValueType.Today));
                newFilterPart = newFilterPart.Replace("LocalDateTimeTomorrow()", GetSqlDateValue(Enums.DateValueType.Tomorrow));
                newFilterPart = newFilterPart.Replace("LocalDateTimeTwoWeeksAway()", GetSqlDateValue(Enums.DateValueType.StartOfTwoWeeksAway));
                newFilterPart = newFilterPart.Replace("LocalDateTimeYesterday()", GetSqlDateValue(Enums.DateValueType.Yesterday));
            }
            return newFilterPart;
        }

        #endregion

        #region Utility date methods

        /// <summary>
        /// Formats the passed date for use within SQL strings
        /// </summary>
        /// <param name="dateValue">The date value that will be formatted for SQL</param>
        /// <returns>Returns the passed date formatted for SQL use</returns>
        private static string FormatSqlDate(DateTime dateValue)
        {
            // Each part is padded and formatted with the invariant culture, so the 'yyyyMMdd'
            // result does not depend on the user's regional settings. Year 5, month 3, day 7 gives
            // '00050307'.
            string year, month, day;

            year = dateValue.Year.ToString(CultureInfo.InvariantCulture).PadLeft(4, '0');
            month = dateValue.Month.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');
            day = dateValue.Day.ToString(CultureInfo.InvariantCulture).PadLeft(2, '0');

            return string.Format("'{0}{1}{2}'", year, month, day);
        }

        /// <summary>
        /// Gets the SQL date value 
        /// </summary>
        /// <param name="dateType">The type of date value to retrieve SQL equivalent for</param>
        /// <returns>Returns the SQL equivalent date string for the data type</returns>
        private static string GetSqlDateValue(Enums.DateValueType dateType)
        {
            // Weeks start on Sunday because DayOfWeek counts Sunday as 0. On a Wednesday (3),
            // StartOfWeek is today-3, StartOfNextWeek is today+4, and EndOfNextWeek is today+10, a
            // Saturday.
            switch (dateType)
            {
                case Enums.DateValueType.Today:
                    return FormatSqlDate(DateTime.Today);

                case Enums.DateValueType.Tomorrow:
                    return FormatSqlDate(DateTime.Today.AddDays(1));

                case Enums.DateValueType.Yesterday:
                    return FormatSqlDate(DateTime.Today.AddDays(-1));

                case Enums.DateValueType.StartOfWeek:
                    return FormatSqlDate(DateTime.Today.AddDays(-Convert.ToInt16(DateTime.Today.DayOfWeek)));

                case Enums.DateValueType.EndOfWeek:
                    return FormatSqlDate(DateTime.Today.AddDays(6 - Convert.ToInt16(DateTime.Today.DayOfWeek)));

                case Enums.DateValueType.StartOfMonth:
                    return FormatSqlDate(new DateTime(DateTime.Today.Year, DateTime.Today.Month, 1));

                case Enums.DateValueType.EndOfMonth:
                    return FormatSqlDate(new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.DaysInMonth(DateTime.Today.Year, DateTime.Today.Month)));

                case Enums.DateValueType.StartOfYear:
                    return FormatSqlDate(new DateTime(DateTime.Today.Year, 1, 1));

                case Enums.DateValueType.EndOfYear:
                    return FormatSqlDate(new DateTime(DateTime.Today.Year, 12, 31));

                case Enums.DateValueType.StartOfNextWeek:
                    return FormatSqlDate(DateTime.Today.AddDays(7 - Convert.ToInt16(DateTime.Today.DayOfWeek)));

                case Enums.DateValueType.EndOfNextWeek:
                    return FormatSqlDate(DateTime.Today.AddDays(13 - Convert.ToInt16(DateTime.Today.DayOfWeek)));

                case Enums.DateValueType.StartOfNextMonth:
                    // The year is taken from AddMonths(1), so in December the next month rolls
                    // over to January of the next year.
                    return FormatSqlDate(new DateTime(DateTime.Today.AddMonths(1).Year, DateTime.Today.AddMonths(1).Month, 1));

                case Enums.DateValueType.EndOfNextMonth:
                    return FormatSqlDate(new DateTime(DateTime.Today.AddMonths(1).Year, DateTime.Today.AddMonths(1).Month, DateTime.DaysInMonth(DateTime.Today.AddMonths(1).Year, DateTime.Today.AddMonths(1).Month)));

                case Enums.DateValueType.StartOfNextYear:
                    return FormatSqlDate(new DateTime(DateTime.Today.Year + 1, 1, 1));

                case Enums.DateValueType.EndOfNextYear:
                    return FormatSqlDate(new DateTime(DateTime.Today.Year + 1, 12, 31));

                case Enums.DateValueType.StartOfLastWeek:
                    return FormatSqlDate(DateTime.Today.AddDays(-7 - Convert.ToInt16(DateTime.Today.DayOfWeek)));

                case Enums.DateValueType.EndOfLastWeek:
                    return FormatSqlDate(DateTime.Today.AddDays(-1 - Convert.ToInt16(DateTime.Today.DayOfWeek)));

                case Enums.DateValueType.StartOfLastMonth:
                    return FormatSqlDate(new DateTime(DateTime.Today.AddMonths(-1).Year, DateTime.Today.AddMonths(-1).Month, 1));

                case Enums.DateValueType.EndOfLastMonth:
                    return FormatSqlDate(new DateTime(DateTime.Today.AddMonths(-1).Year, DateTime.Today.AddMonths(-1).Month, DateTime.DaysInMonth(DateTime.Today.AddMonths(-1).Year, DateTime.Today.AddMonths(-1).Month)));

                case Enums.DateValueType.StartOfLastYear:
                    return FormatSqlDate(new DateTime(DateTime.Today.Year - 1, 1, 1));

                case Enums.DateValueType.EndOfLastYear:
                    return FormatSqlDate(new DateTime(DateTime.Today.Year - 1, 12, 31));

                case Enums.DateValueType.StartOfTwoWeeksAway:
                    return FormatSqlDate(DateTime.Today.AddDays(14 - Convert.ToInt16(DateTime.Today.DayOfWeek)));

                case Enums.DateValueType.DayAfterTomorrow:
                    return FormatSqlDate(DateTime.Today.AddDays(2));

                // Any unhandled value falls back to today, never to an error.
                default:
                    return FormatSqlDate(DateTime.Today);
            }
        }

        #endregion
    }
}
