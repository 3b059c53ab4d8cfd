/*
 * Builds the "from" portion of a SQL select for a smartlist, and names the alias that filter
 * popups treat as the main table. Each Get...TableSql method starts with " from " and appends join
 * text that holds placeholders: {0} for the bracketed company database and, where used, {1} for a
 * status view or the system database. A single string.Format call at the end of each method fills
 * those placeholders. For the core Dynamics lists, GetStatusView picks a view variant from a flag
 * array, and HasGpStatus decides whether a missing variant empties the whole result. GetMainTable
 * dispatches on the smartlist type; for Dynamics ids it defers to GetDynamicsMainTable, whose
 * names match the base aliases that the from-clause builders write. The class holds no state, and
 * every method is static.
 */
namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    using Classes;
    using static Enums;
    using System;

    /// <summary>
    /// Builds the from section of the Dynamics table sql statement.
    /// </summary>
    internal class TableSqlHelper
    {
        /// <summary>
        /// Checks if the smartlist has a gp_status field.
        /// </summary>
        /// <param name="smartlistNumber"></param>
        /// <returns></returns>
        public static bool HasGpStatus(short smartlistNumber)
        {
            // The numbers accepted here are the same eleven that GetStatusView maps to views.
            // GetDynamicsTableSql relies on that pairing to tell a status list with no chosen view
            // from a list that never had one. A status case added to GetStatusView without its
            // number here would leave an empty view name inside the clause instead of blanking it.
            switch (smartlistNumber)
            {
                case 6:
                case 7:
                case 8:
                case 9:
                case 12:
                case 19:
                case 20:
                case 21:
                case 22:
                case 27:
                case 28:
                    return true;
                // Any number not listed falls to false, including zero, negatives and the add-on
                // numbers in the 26000 range. GetDynamicsTableSql therefore never clears its
                // result for those lists.
                default:
                    return false;
            }
        }

        #region Analytical Accounting Fields
        /// <summary>
        /// Gets the sql statement for the additional analytical accounting fields.
        /// </summary>
        /// <param name="fieldName"></param>
        /// <param name="linkType"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static string GetAnalyticalAccountingAdditionalFieldSql(string fieldName, Int16 linkType, string databaseName)
        {
            // Stays empty when fieldName matches neither case, and that empty string is returned
            // unchanged. The match is an ordinary case-sensitive string switch, so "aanode" finds
            // nothing.
            string select = string.Empty;

            switch (fieldName)
            {
                #region aaNode

                case "aaNode":
                    // Only this first fragment is formatted here, so the database name is placed
                    // into its from clause now. The joins that follow keep literal {0} tokens.
                    // When the caller passes this result as an argument to string.Format, braces
                    // inside the argument are not parsed, so those tokens survive until the final
                    // format of the whole clause in GetDynamicsTableSql.
                    select = string.Format("(select AAG00602.aaMstrID, AAG00800V.aaMasterID, AAG00601.aaNode from {0}..AAG00602 AAG00602 ", SqlHelper.AddSqlBrackets(databaseName));
                    // Joining on both node id and tree id stops a node from matching an assignment
                    // that has the same node id under a different tree.
                    select += "inner join {0}..AAG00601 AAG00601 on AAG00602.aaNodeID = AAG00601.aaNodeID and AAG00602.aaTreeID = AAG00601.aaTreeID ";
                    // AAG00600 is brought in only so that its aaLinkType can be compared in the
                    // next join and in the where clause.
                    select += "inner join {0}..AAG00600 AAG00600 on AAG00600.aaTreeID = AAG00601.aaTreeID ";
                    // Link type is matched on both sides, so only master rows whose link type
                    // equals the tree's are kept. The account list joins on aaMstrID. The
                    // customer, vendor, item and employee lists join on the aaMasterID column
                    // taken from AAG00800V.
                    select += "inner join {0}..AAG00800V AAG00800V on AAG00800V.aaMstrID = AAG00602.aaMstrID and AAG00600.aaLinkType = AAG00800V.aaLinkType ";
                    // The short is written as a plain number; for example, 3 gives "where
                    // AAG00600.aaLinkType = 3". The derived table is aliased AAG00601, so callers
                    // reach its aaMstrID, aaMasterID and aaNode columns through that single alias.
                    select += string.Format("where AAG00600.aaLinkType = {0}) AAG00601 ", linkType);
                    break;

                #endregion aaNode
                #region aaAccountClass

                case "aaAccountClass":
                    // This branch ignores linkType and formats nothing, so both of its database
                    // placeholders stay as {0} until the caller's final format. The derived table
                    // exposes ACTINDX and aaAccountClass under the alias AAG00201.
                    select = "(select AAG00200.ACTINDX, AAG00201.aaAccountClass from {0}..AAG00201 AAG00201 ";
                    // Class rows are tied to accounts through aaAcctClassID, which gives one class
                    // name per account index as far as AAG00200 holds one class per account.
                    select += "inner join {0}..AAG00200 AAG00200 on AAG00201.aaAcctClassID = AAG00200.aaAcctClassID) AAG00201 ";
                    break;

                #endregion aaAccountClass
            }

            // A matched case returns a parenthesised derived table with its alias and a trailing
            // space, ready to be placed after "left join" in the caller.
            return select;
        }

        #endregion Analytical Accounting Fields

        #region GP Status views

        /// <summary>
        /// Gets the view name to use for a GP table status.
        /// </summary>
        /// <param name="smartlistNumber"></param>
        /// <param name="status"></param>
        /// <returns></returns>
        public static string GetStatusView(short smartlistNumber, bool[] status)
        {
            // The flag array is read by position, and only for the eleven numbers below. Two-flag
            // lists read indexes 0 and 1; three-flag lists read 0, 1 and 2. The array must hold at
            // least that many entries, or indexing throws IndexOutOfRangeException; a null array
            // throws NullReferenceException. For any other number the array is never touched.
            switch (smartlistNumber)
            {
                case 6: //SOP Transactions
                    // With two flags the suffix follows the set flags: both true gives the
                    // combined view, only index 0 gives _Work, and only index 1 gives _Hist. For
                    // example, {false, true} returns "svSOPTrx_Hist".
                    if (status[0] && status[1])
                    {
                        return "svSOPTrx";

                    }
                    else if (status[0])
                    {
                        return "svSOPTrx_Work";
                    }
                    else if (status[1])
                    {
                        return "svSOPTrx_Hist";
                    }
                    // A break here means neither flag was set. Control leaves the switch and
                    // returns an empty string, which GetDynamicsTableSql turns into an empty
                    // clause.
                    break;
                case 7: //POP Transactions
                    // POP transactions follow the same two-flag pattern as SOP, using the svPOPTrx
                    // base name.
                    if (status[0] && status[1])
                    {
                        return "svPOPTrx";

                    }
                    else if (status[0])
                    {
                        return "svPOPTrx_Work";
                    }
                    else if (status[1])
                    {
                        return "svPOPTrx_Hist";
                    }
                    break;
                case 12: //GL Transactions
                    // Three-flag lists test all three flags first, then each pair, then each
                    // single flag, so the most specific match wins. Reordering would change
                    // results: testing index 0 alone before the pairs would return svGLTrx_Work
                    // for {true, true, false} instead of svGLTrx_WorkOpen.
                    if (status[0] && status[1] && status[2])
                    {
                        return "svGLTrx";
                    }
                    else if (status[0] && status[1])
                    {
                        return "svGLTrx_WorkOpen";
                    }
                    else if (status[0] && status[2])
                    {
                        // For {true, false, true}, the all-three check and the index 0 and 1 pair
                        // both fail, so this pair wins and the result is "svGLTrx_WorkHist".
                        return "svGLTrx_WorkHist";
                    }
                    else if (status[1] && status[2])
                    {
                        return "svGLTrx_OpenHist";
                    }
                    else if (status[0])
                    {
                        return "svGLTrx_Work";
                    }
                    else if (status[1])
                    {
                        return "svGLTrx_Open";
                    }
                    else if (status[2])
                    {
                        return "svGLTrx_Hist";
                    }
                    // No flag set among the three leaves the switch and yields an empty string.
                    break;
                // The cases are not in numeric order. Each number appears once, so their order
                // does not affect the result.
                case 22: //Bank Transactions
                    if (status[0] && status[1])
                    {
                        return "svBankTrx";

                    }
                    else if (status[0])
                    {
                        return "svBankTrx_Work";
                    }
                    else if (status[1])
                    {
                        return "svBankTrx_Hist";
                    }
                    break;
                // IV transactions use the two-flag pattern with the svIVTrx base name.
                case 19: //IV Transactions
                    if (status[0] && status[1])
                    {
                        return "svIVTrx";

                    }
                    else if (status[0])
                    {
                        return "svIVTrx_Work";
                    }
                    else if (status[1])
                    {
                        return "svIVTrx_Hist";
                    }
                    break;
                case 9: //Payable Transactions
                    // Payables follow the GL pattern: all three flags give svPMTrx, a pair gives
                    // the matching two-part suffix, one flag gives its own suffix, and none gives
                    // an empty string.
                    if (status[0] && status[1] && status[2])
                    {
                        return "svPMTrx";
                    }
                    else if (status[0] && status[1])
                    {
                        return "svPMTrx_WorkOpen";
                    }
                    else if (status[0] && status[2])
                    {
                        return "svPMTrx_WorkHist";
                    }
                    else if (status[1] && status[2])
                    {
                        return "svPMTrx_OpenHist";
                    }
                    else if (status[0])
                    {
                        return "svPMTrx_Work";
                    }
                    else if (status[1])
                    {
                        return "svPMTrx_Open";
                    }
                    else if (status[2])
                    {
                        return "svPMTrx_Hist";
                    }
                    break;
                // POP lines, receiving lines, receiving transactions and SOP lines all use the
                // two-flag pattern with _Work and _Hist suffixes.
                case 21: //POP Line
                    if (status[0] && status[1])
                    {
                        return "svPOPLine";

                    }
                    else if (status[0])
                    {
                        return "svPOPLine_Work";
                    }
                    else if (status[1])
                    {
                        return "svPOPLine_Hist";
                    }
                    break;
                case 8: //Receivable Transactions
                    // Receivables use the three-flag pattern. For {false, true, false}, every
                    // compound test fails and the index 1 check returns svRMTrx_Open.
                    if (status[0] && status[1] && status[2])
                    {
                        return "svRMTrx";
                    }
                    else if (status[0] && status[1])
                    {
                        return "svRMTrx_WorkOpen";
                    }
                    else if (status[0] && status[2])
                    {
                        return "svRMTrx_WorkHist";
                    }
                    else if (status[1] && status[2])
                    {
                        return "svRMTrx_OpenHist";
                    }
                    else if (status[0])
                    {
                        return "svRMTrx_Work";
                    }
                    else if (status[1])
                    {
                        return "svRMTrx_Open";
                    }
                    else if (status[2])
                    {
                        return "svRMTrx_Hist";
                    }
                    break;
                // Receiving lines produce svReceivingLine, svReceivingLine_Work or
                // svReceivingLine_Hist.
                case 28: //Receiving Lines
                    if (status[0] && status[1])
                    {
                        return "svReceivingLine";

                    }
                    else if (status[0])
                    {
                        return "svReceivingLine_Work";
                    }
                    else if (status[1])
                    {
                        return "svReceivingLine_Hist";
                    }
                    break;
                // Receiving transactions produce svReceivingTrx, svReceivingTrx_Work or
                // svReceivingTrx_Hist.
                case 27: //Receiving Transactions
                    if (status[0] && status[1])
                    {
                        return "svReceivingTrx";
                    }
                    else if (status[0])
                    {
                        return "svReceivingTrx_Work";
                    }
                    else if (status[1])
                    {
                        return "svReceivingTrx_Hist";
                    }
                    break;
                // SOP lines produce svSOPLine, svSOPLine_Work or svSOPLine_Hist. The header join
                // in GetDynamicsTableSql does not use this choice.
                case 20: //SOP Lines
                    if (status[0] && status[1])
                    {
                        return "svSOPLine";

                    }
                    else if (status[0])
                    {
                        return "svSOPLine_Work";
                    }
                    else if (status[1])
                    {
                        return "svSOPLine_Hist";
                    }
                    break;
            }

            // This is also the result for every number outside the eleven status lists. An empty
            // return therefore means "no view chosen" only when HasGpStatus is true for the same
            // number.
            return string.Empty;
        }

        #endregion GP Status views

        #region DynamicsTable

        /// <summary>
        /// Gets the Dynamics table sql for the from portion of the statement.
        /// </summary>
        /// <param name="smartlistNumber"></param>
        /// <param name="addAnalyticalAccountingFields"></param>
        /// <param name="status"></param>
        /// <param name="databaseName"></param>
        /// <param name="systemDatabase"></param>
        /// <returns></returns>
        public static string GetDynamicsTableSql(short smartlistNumber, bool addAnalyticalAccountingFields, bool[] status, string databaseName, string systemDatabase)
        {
            // Each fragment appended below ends in a space or is the last piece of its case, so
            // the pieces join into valid SQL. A number with no case leaves just " from " after
            // formatting.
            string tableSql = " from ";
            // This is evaluated for every number, so the flag array must be valid whenever
            // smartlistNumber is a status list. For other lists the view is empty and fills an
            // unused {1}.
            string statusView = GetStatusView(smartlistNumber, status);

            // In the case text, {0} becomes the bracketed company database and {1} the chosen
            // status view. Both are filled by one format call after the switch, so any other brace
            // in these fragments would make that call throw FormatException.
            switch (smartlistNumber)
            {
                #region 1 (General Ledger Account)

                case 1:
                    // NOLOCK on every table lets SQL Server read without taking shared locks,
                    // which means rows from uncommitted transactions can be returned.
                    tableSql += "{0}..GL00100 GL00100 with (NOLOCK) inner join {0}..GL00105 GL00105 with (NOLOCK) on GL00100.ACTINDX = GL00105.ACTINDX ";
                    if (addAnalyticalAccountingFields)
                    {
                        // The AA node subquery is inserted as a format argument, so its remaining
                        // {0} tokens survive this call and are resolved by the final format. The
                        // account list matches aaMstrID to ACTINDX. It is the only list that also
                        // adds the account class subquery.
                        tableSql += string.Format("left join {0} on AAG00601.aaMstrID = GL00100.ACTINDX ", GetAnalyticalAccountingAdditionalFieldSql("aaNode", 1, databaseName));
                        // The account class subquery has all of its database placeholders filled
                        // by the final format, since GetAnalyticalAccountingAdditionalFieldSql
                        // formats none of its text for this field.
                        tableSql += string.Format("left join {0} on AAG00201.ACTINDX = GL00100.ACTINDX ", GetAnalyticalAccountingAdditionalFieldSql("aaAccountClass", 1, databaseName));
                    }
                    break;

                #endregion

                #region 2 (Customer)
                case 2:
                    // The customer master is inner joined to RM00103 on CUSTNMBR, so only
                    // customers present in both tables are returned.
                    tableSql += "{0}..RM00101 RM00101 with (NOLOCK) ";
                    tableSql += "inner join {0}..RM00103 RM00103 with (NOLOCK) on RM00101.CUSTNMBR = RM00103.CUSTNMBR ";
                    if (addAnalyticalAccountingFields)
                    {
                        // The non-account lists join the node subquery on aaMasterID instead. In
                        // cases 1 to 5, the link type passed to the subquery equals the smartlist
                        // number, so 2 is used here.
                        tableSql += string.Format("left join {0} on AAG00601.aaMasterID = RM00101.CUSTNMBR", GetAnalyticalAccountingAdditionalFieldSql("aaNode", 2, databaseName));
                    }
                    break;

                #endregion

                #region 3 (Vendor)
                case 3:
                    tableSql += "{0}..PM00200 PM00200 with (NOLOCK) ";
                    // This is a left join, so vendors without a PM00201 row still appear with NULL
                    // columns from that table.
                    tableSql += "left join {0}..PM00201 PM00201 with (NOLOCK) on PM00200.VENDORID = PM00201.VENDORID ";
                    if (addAnalyticalAccountingFields)
                    {
                        // Vendors pass link type 3 and match aaMasterID to VENDORID.
                        tableSql += string.Format("left join {0} on AAG00601.aaMasterID = PM00200.VENDORID", GetAnalyticalAccountingAdditionalFieldSql("aaNode", 3, databaseName));
                    }
                    break;

                #endregion

                #region 4 (Item)
                case 4:
                    tableSql += "{0}..IV00101 IV00101 with (NOLOCK) ";
                    // Items are left joined to IV00115 on ITEMNMBR, so items without such a row
                    // are kept.
                    tableSql += "left join {0}..IV00115 IV00115 with (NOLOCK) on IV00101.ITEMNMBR = IV00115.ITEMNMBR ";
                    if (addAnalyticalAccountingFields)
                    {
                        // Items pass link type 4 and match aaMasterID to ITEMNMBR.
                        tableSql += string.Format("left join {0} on AAG00601.aaMasterID = IV00101.ITEMNMBR", GetAnalyticalAccountingAdditionalFieldSql("aaNode", 4, databaseName));
                    }
                    break;

                #endregion

                #region 5 (Employee)
                case 5:
                    tableSql += "{0}..UPR00100 UPR00100 with (NOLOCK) ";
                    tableSql += "left join {0}..UPR00300 UPR00300 with (NOLOCK) on UPR00100.EMPLOYID = UPR00300.EMPLOYID ";
                    // The address table is matched on both the employee id and the employee's
                    // ADRSCODE, so at most the address named on the employee record is joined.
                    tableSql += "left join {0}..UPR00102 UPR00102 with (NOLOCK) on UPR00100.EMPLOYID = UPR00102.EMPLOYID and UPR00100.ADRSCODE = UPR00102.ADRSCODE ";
                    if (addAnalyticalAccountingFields)
                    {
                        // Employees pass link type 5 and match aaMasterID to EMPLOYID.
                        tableSql += string.Format("left join {0} on AAG00601.aaMasterID = UPR00100.EMPLOYID", GetAnalyticalAccountingAdditionalFieldSql("aaNode", 5, databaseName));
                    }
                    break;

                #endregion

                #region 6 (SOP Transactions)
                case 6:
                    // The chosen view is always given the fixed alias svSOPTrx, so the join
                    // conditions below and any column references elsewhere work unchanged for
                    // svSOPTrx, svSOPTrx_Work or svSOPTrx_Hist. For example, flags {true, false}
                    // produce "<db>..svSOPTrx_Work svSOPTrx".
                    tableSql += "{0}..{1} svSOPTrx with (NOLOCK) ";
                    // Left joins keep every transaction row even when the customer is absent; the
                    // customer columns then come back as NULL.
                    tableSql += "left join {0}..RM00101 RM00101 with (NOLOCK) on svSOPTrx.CUSTNMBR = RM00101.CUSTNMBR ";
                    tableSql += "left join {0}..RM00103 RM00103 with (NOLOCK) on svSOPTrx.CUSTNMBR = RM00103.CUSTNMBR ";
                    // SOP documents are matched on number and type together, so two documents with
                    // the same number but different types do not mix.
                    tableSql += "left join {0}..SOP10106 SOP10106 with (NOLOCK) on svSOPTrx.SOPNUMBE = SOP10106.SOPNUMBE and svSOPTrx.SOPTYPE = SOP10106.SOPTYPE ";
                    tableSql += "left join {0}..SOP10100 SOP10100 with (NOLOCK) on svSOPTrx.SOPNUMBE = SOP10100.SOPNUMBE and svSOPTrx.SOPTYPE = SOP10100.SOPTYPE ";
                    break;

                #endregion

                #region 7 (POP Transactions)
                case 7:
                    // The POP view likewise takes the fixed alias svPOPTrx whichever variant was
                    // picked.
                    tableSql += "{0}..{1} svPOPTrx with (NOLOCK) ";
                    tableSql += "left join {0}..PM00200 PM00200 with (NOLOCK) on svPOPTrx.VENDORID = PM00200.VENDORID ";
                    tableSql += "left join {0}..PM00201 PM00201 with (NOLOCK) on svPOPTrx.VENDORID = PM00201.VENDORID ";
                    // The POP view carries a customer number as well as a vendor id, so both
                    // masters are joined, each on its own key.
                    tableSql += "left join {0}..RM00101 RM00101 with (NOLOCK) on svPOPTrx.CUSTNMBR = RM00101.CUSTNMBR ";
                    tableSql += "left join {0}..RM00103 RM00103 with (NOLOCK) on svPOPTrx.CUSTNMBR = RM00103.CUSTNMBR ";
                    // The PO header is matched on PONUMBER alone.
                    tableSql += "left join {0}..POP10100 POP10100 with (NOLOCK) on svPOPTrx.PONUMBER = POP10100.PONUMBER ";
                    break;

                #endregion

                #region 8 (Receivable Transactions)
                case 8:
                    // The receivables view is aliased svRMTrx whatever the combination of work,
                    // open and history flags.
                    tableSql += "{0}..{1} svRMTrx with (NOLOCK) ";
                    // Unlike the SOP and POP cases, the customer tables are inner joined here.
                    // Receivable rows whose customer number has no match in RM00101 and RM00103
                    // are dropped.
                    tableSql += "inner join {0}..RM00101 RM00101 with (NOLOCK) on svRMTrx.CUSTNMBR = RM00101.CUSTNMBR ";
                    tableSql += "inner join {0}..RM00103 RM00103 with (NOLOCK) on svRMTrx.CUSTNMBR = RM00103.CUSTNMBR ";
                    // Each of the four document tables is matched on the pair RMDTYPAL and
                    // DOCNUMBR. Because all four are left joins, a document missing from any of
                    // them still appears, with NULL columns from that table.
                    tableSql += "left join {0}..MC020102 MC020102 with (NOLOCK) on svRMTrx.RMDTYPAL = MC020102.RMDTYPAL and svRMTrx.DOCNUMBR = MC020102.DOCNUMBR ";
                    tableSql += "left join {0}..RM30101 RM30101 with (NOLOCK) on svRMTrx.RMDTYPAL = RM30101.RMDTYPAL and svRMTrx.DOCNUMBR = RM30101.DOCNUMBR ";
                    tableSql += "left join {0}..RM20101 RM20101 with (NOLOCK) on svRMTrx.RMDTYPAL = RM20101.RMDTYPAL and svRMTrx.DOCNUMBR = RM20101.DOCNUMBR ";
                    tableSql += "left join {0}..RM10301 RM10301 with (NOLOCK) on svRMTrx.RMDTYPAL = RM10301.RMDTYPAL and svRMTrx.DOCNUMBR = RM10301.DOCNUMBR ";
                    break;

                #endregion

                #region 9 (Payable Transactions)
                case 9:
                    // The payables view is aliased svPMTrx for every status combination.
                    tableSql += "{0}..{1} svPMTrx with (NOLOCK) ";
                    tableSql += "left join {0}..PM00200 PM00200 with (NOLOCK) on svPMTrx.VENDORID = PM00200.VENDORID ";
                    tableSql += "left join {0}..PM00201 PM00201 with (NOLOCK) on svPMTrx.VENDORID = PM00201.VENDORID ";
                    // The document tables are matched on the voucher number and document type
                    // pair. Left joins keep vouchers that are missing from any of them.
                    tableSql += "left join {0}..MC020103 MC020103 with (NOLOCK) on svPMTrx.VCHRNMBR = MC020103.VCHRNMBR and svPMTrx.DOCTYPE = MC020103.DOCTYPE ";
                    tableSql += "left join {0}..PM10000 PM10000 with (NOLOCK) on svPMTrx.VCHRNMBR = PM10000.VCHRNMBR and svPMTrx.DOCTYPE = PM10000.DOCTYPE ";
                    tableSql += "left join {0}..PM30200 PM30200 with (NOLOCK) on svPMTrx.VCHRNMBR = PM30200.VCHRNMBR and svPMTrx.DOCTYPE = PM30200.DOCTYPE ";
                    break;

                #endregion

                #region 10 (Employee Pay Codes)
                case 10:
                    // The pay code table drives the rows. The three employee tables are inner
                    // joined, so a pay code row appears only when the employee, its UPR00300 row
                    // and the address named by ADRSCODE all exist.
                    tableSql += "{0}..UPR10302 UPR10302 with (NOLOCK) ";
                    tableSql += "inner join {0}..UPR00100 UPR00100 with (NOLOCK) on UPR10302.EMPLOYID = UPR00100.EMPLOYID ";
                    tableSql += "inner join {0}..UPR00300 UPR00300 with (NOLOCK) on UPR00300.EMPLOYID = UPR00100.EMPLOYID ";
                    tableSql += "inner join {0}..UPR00102 UPR00102 with (NOLOCK) on UPR00100.EMPLOYID = UPR00102.EMPLOYID and UPR00100.ADRSCODE = UPR00102.ADRSCODE";
                    break;

                #endregion

                #region 11 (Item Vendor)
                case 11:
                    // The item and vendor list starts from IV00102 and requires a matching item
                    // master row through the inner join.
                    tableSql += "{0}..IV00102 IV00102 with (NOLOCK) ";
                    tableSql += "inner join {0}..IV00101 IV00101 with (NOLOCK) on IV00102.ITEMNMBR = IV00101.ITEMNMBR ";
                    // IV00103 is matched on the item and the primary vendor recorded in IV00102.
                    // PM00200 is then reached through IV00103.VENDORID, so the vendor columns are
                    // NULL whenever that IV00103 row is missing.
                    tableSql += "left join {0}..IV00103 IV00103 with (NOLOCK) on IV00102.ITEMNMBR = IV00103.ITEMNMBR and IV00102.PRIMVNDR = IV00103.VENDORID ";
                    tableSql += "left join {0}..PM00200 PM00200 with (NOLOCK) on IV00103.VENDORID = PM00200.VENDORID ";
                    // The unit of measure table is reached through the item master's UOMSCHDL.
                    tableSql += "left join {0}..IV40201 IV40201 with (NOLOCK) on IV40201.UOMSCHDL = IV00101.UOMSCHDL ";
                    break;

                #endregion

                #region 12 (GL Transactions)
                case 12:
                    // The GL transaction view is aliased svGLTrx for all seven possible flag
                    // combinations.
                    tableSql += "{0}..{1} svGLTrx with (NOLOCK) ";
                    // The inner join to the account master drops transactions whose ACTINDX has no
                    // account row.
                    tableSql += "inner join {0}..GL00100 GL00100 with (NOLOCK) on svGLTrx.ACTINDX = GL00100.ACTINDX ";
                    // MC40200 is read from the system database rather than the company one, so
                    // only this piece is formatted now, with the bracketed systemDatabase. The
                    // name is already in place before the final format, which then supplies the
                    // company database for the other {0} tokens.
                    tableSql += string.Format("left join {0}..MC40200 MC40200 with (NOLOCK) on svGLTrx.CURNCYID = MC40200.CURNCYID ", SqlHelper.AddSqlBrackets(systemDatabase));
                    break;

                #endregion

                #region 13 (GL Summary)
                case 13:
                    // The summary view has no status variants. Its name is written literally, and
                    // {1} is not used.
                    tableSql += "{0}..svGLSum svGLSum with (NOLOCK) ";
                    tableSql += "inner join {0}..GL00100 GL00100 with (NOLOCK) on svGLSum.ACTINDX = GL00100.ACTINDX";
                    break;

                #endregion

                #region 14 (Distribution Summary)
                case 14:
                    // Distribution rows require a match in DTA10100 on series, account index,
                    // sequence number, group id and reference. Every join here is inner, so only
                    // rows present in all three tables are returned.
                    tableSql += "{0}..DTA10200 DTA10200 with (NOLOCK) ";
                    tableSql += "inner join {0}..DTA10100 DTA10100 with (NOLOCK) on ";
                    tableSql += "DTA10200.DTASERIES = DTA10100.DTASERIES and ";
                    tableSql += "DTA10200.ACTINDX = DTA10100.ACTINDX and ";
                    tableSql += "DTA10200.SEQNUMBR = DTA10100.SEQNUMBR and ";
                    tableSql += "DTA10200.GROUPID = DTA10100.GROUPID ";
                    tableSql += "AND DTA10200.DTAREF = DTA10100.DTAREF ";
                    tableSql += "inner join {0}..GL00100 GL00100 with (NOLOCK) on DTA10200.ACTINDX = GL00100.ACTINDX ";
                    break;

                #endregion

                #region 15 (Customer Communication)
                case 15:
                    // Customer communication starts from the customer address table and requires a
                    // matching customer master row.
                    tableSql += "{0}..RM00102 RM00102 with (NOLOCK) ";
                    tableSql += "inner join {0}..RM00101 RM00101 with (NOLOCK) on RM00102.CUSTNMBR = RM00101.CUSTNMBR ";
                    // The Master_Type filter sits inside the derived table rather than in a where
                    // clause, so the left join still keeps customer addresses that have no
                    // communication row. The join then matches Master_ID to the customer and the
                    // address code.
                    tableSql += "left join (select * from {0}..SY01200 SY01200 with (NOLOCK) where Master_Type = 'CUS') SY01200 ";
                    tableSql += "on RM00102.CUSTNMBR = SY01200.Master_ID and RM00102.ADRSCODE = SY01200.ADRSCODE";
                    break;

                #endregion

                #region 16 (Vendor Communication)
                case 16:
                    tableSql += "{0}..PM00300 PM00300 with (NOLOCK) ";
                    tableSql += "inner join {0}..PM00200 PM00200 with (NOLOCK) on PM00300.VENDORID = PM00200.VENDORID ";
                    // The vendor version applies the same pattern: it filters to the 'VEN' master
                    // type inside the derived table, then matches on vendor id and address code.
                    tableSql += "left join (select * from {0}..SY01200 SY01200 with (NOLOCK) where Master_Type = 'VEN') SY01200 ";
                    tableSql += "on PM00300.VENDORID = SY01200.Master_ID and PM00300.ADRSCODE = SY01200.ADRSCODE";
                    break;

                #endregion

                #region 17 (Payment Terms)
                case 17:
                    // Payment terms read a single table with no joins.
                    tableSql += "{0}..SOP00200 SOP00200 with (NOLOCK) ";
                    break;

                #endregion

                #region 18 (Employee Detail)
                case 18:
                    // Employee detail starts from UPR30300 and inner joins the employee tables in
                    // the same way as the pay code list, so rows without a full employee record
                    // are dropped.
                    tableSql += "{0}..UPR30300 UPR30300 with (NOLOCK) ";
                    tableSql += "inner join {0}..UPR00100 UPR00100 with (NOLOCK) on UPR30300.EMPLOYID = UPR00100.EMPLOYID ";
                    tableSql += "inner join {0}..UPR00300 UPR00300 with (NOLOCK) on UPR00300.EMPLOYID = UPR00100.EMPLOYID ";
                    tableSql += "inner join {0}..UPR00102 UPR00102 with (NOLOCK) on UPR00100.EMPLOYID = UPR00102.EMPLOYID and UPR00100.ADRSCODE = UPR00102.ADRSCODE";
                    break;

                #endregion

                #region 19 (IV Transactions)
                case 19:
                    // The IV transaction view is aliased svIVTrx for any variant, and the item
                    // master is required through the inner join.
                    tableSql += "{0}..{1} svIVTrx with (NOLOCK) ";
                    tableSql += "inner join {0}..IV00101 IV00101 with (NOLOCK) on svIVTrx.ITEMNMBR = IV00101.ITEMNMBR ";
                    // History line rows are matched on document type, number and line sequence.
                    // The work line table is matched through its own columns, IVDOCTYP and
                    // IVDOCNBR, for the same values.
                    tableSql += "left join {0}..IV30300 IV30300 with (NOLOCK) on svIVTrx.IVDOCTYP = IV30300.DOCTYPE and svIVTrx.DOCNUMBR = IV30300.DOCNUMBR and svIVTrx.LNSEQNBR = IV30300.LNSEQNBR ";
                    tableSql += "left join {0}..IV10001 IV10001 with (NOLOCK) on svIVTrx.IVDOCTYP = IV10001.IVDOCTYP and svIVTrx.DOCNUMBR = IV10001.IVDOCNBR and svIVTrx.LNSEQNBR = IV10001.LNSEQNBR ";
                    // The two header tables are matched on document type and number only, so every
                    // line of a document joins to the same header row.
                    tableSql += "left join {0}..IV30200 IV30200 with (NOLOCK) on svIVTrx.IVDOCTYP = IV30200.IVDOCTYP and svIVTrx.DOCNUMBR = IV30200.DOCNUMBR  ";
                    tableSql += "left join {0}..IV10000 IV10000 with (NOLOCK) on svIVTrx.IVDOCTYP = IV10000.IVDOCTYP and svIVTrx.DOCNUMBR = IV10000.IVDOCNBR  ";
                    break;

                #endregion

                #region 20 (SOP Lines)
                case 20:
                    // Only the line view takes the status variant. The header is always the
                    // combined svSOPTrx view, matched on type, number and ASI_Document_Status, so
                    // each line joins to the header row with the same status.
                    tableSql += "{0}..{1} svSOPLine with (NOLOCK) ";
                    tableSql += "inner join {0}..svSOPTrx svSOPTrx with (NOLOCK) on svSOPLine.SOPTYPE = svSOPTrx.SOPTYPE and svSOPLine.SOPNUMBE = svSOPTrx.SOPNUMBE and svSOPLine.ASI_Document_Status = svSOPTrx.ASI_Document_Status ";
                    // Customer data comes through the header's CUSTNMBR with inner joins, so lines
                    // whose header customer is missing from either customer table are dropped.
                    tableSql += "inner join {0}..RM00101 RM00101 with (NOLOCK) on svSOPTrx.CUSTNMBR = RM00101.CUSTNMBR ";
                    tableSql += "inner join {0}..RM00103 RM00103 with (NOLOCK) on svSOPTrx.CUSTNMBR = RM00103.CUSTNMBR ";
                    tableSql += "left join {0}..IV00101 IV00101 with (NOLOCK) on svSOPLine.ITEMNMBR = IV00101.ITEMNMBR ";
                    // SOP10106 and SOP10100 are joined through the header alias, not the line
                    // alias.
                    tableSql += "left join {0}..SOP10106 SOP10106 with (NOLOCK) on svSOPTrx.SOPTYPE = SOP10106.SOPTYPE and svSOPTrx.SOPNUMBE = SOP10106.SOPNUMBE ";
                    tableSql += "left join {0}..SOP10100 SOP10100 with (NOLOCK) on svSOPTrx.SOPTYPE = SOP10100.SOPTYPE and svSOPTrx.SOPNUMBE = SOP10100.SOPNUMBE ";
                    // Line-level tables are matched on line item sequence and component sequence
                    // as well as type and number, so one line never picks up another line's row.
                    tableSql += "left join {0}..SOP30300 SOP30300 with (NOLOCK) on svSOPLine.SOPTYPE = SOP30300.SOPTYPE and svSOPLine.SOPNUMBE = SOP30300.SOPNUMBE and svSOPLine.LNITMSEQ = SOP30300.LNITMSEQ and svSOPLine.CMPNTSEQ = SOP30300.CMPNTSEQ ";
                    tableSql += "left join {0}..SOP10200 SOP10200 with (NOLOCK) on svSOPLine.SOPTYPE = SOP10200.SOPTYPE and svSOPLine.SOPNUMBE = SOP10200.SOPNUMBE and svSOPLine.LNITMSEQ = SOP10200.LNITMSEQ and svSOPLine.CMPNTSEQ = SOP10200.CMPNTSEQ ";
                    break;

                #endregion

                #region 21 (POP Lines)
                case 21:
                    // The POP line view is aliased svPOPLine whichever variant was chosen, and
                    // every join below is a left join.
                    tableSql += "{0}..{1} svPOPLine with (NOLOCK) ";
                    tableSql += "left join {0}..PM00200 PM00200 with (NOLOCK) on svPOPLine.VENDORID = PM00200.VENDORID ";
                    tableSql += "left join {0}..PM00201 PM00201 with (NOLOCK) on svPOPLine.VENDORID = PM00201.VENDORID ";
                    tableSql += "left join {0}..IV00101 IV00101 with (NOLOCK) on svPOPLine.ITEMNMBR = IV00101.ITEMNMBR ";
                    tableSql += "left join {0}..RM00101 RM00101 with (NOLOCK) on svPOPLine.CUSTNMBR = RM00101.CUSTNMBR ";
                    tableSql += "left join {0}..RM00103 RM00103 with (NOLOCK) on svPOPLine.CUSTNMBR = RM00103.CUSTNMBR ";
                    tableSql += "left join {0}..POP10100 POP10100 with (NOLOCK) on svPOPLine.PONUMBER = POP10100.PONUMBER ";
                    // Line-level POP tables are matched on PONUMBER and the line's ORD.
                    tableSql += "left join {0}..POP10110 POP10110 with (NOLOCK) on svPOPLine.PONUMBER = POP10110.PONUMBER and svPOPLine.ORD = POP10110.ORD ";
                    tableSql += "left join {0}..ASIV0002 ASIV0002 with (NOLOCK) on svPOPLine.PONUMBER = ASIV0002.PONUMBER and svPOPLine.ORD = ASIV0002.ORD ";
                    // Receipt quantities are summed per PO number and line inside a grouped
                    // derived table limited to Status = 1. The left join therefore adds at most
                    // one row per line instead of one per receipt row. The line's ORD is matched
                    // to POLNENUM.
                    tableSql += "left join (select PONUMBER, POLNENUM, SUM(QTYSHPPD) as QTYSHPPD, SUM(QTYINVCD) as QTYINVCD, SUM(QTYREJ) as QTYREJ, SUM(QTYRESERVED) as QTYRESERVED, ";
                    tableSql += "SUM(QTYINVRESERVE) as QTYINVRESERVE, SUM(QTYMATCH) as QTYMATCH, SUM(Total_Landed_Cost_Amount) as Total_Landed_Cost_Amount ";
                    tableSql += "from {0}..POP10500 where Status = 1 group by PONUMBER, POLNENUM) POP10500 on svPOPLine.PONUMBER = POP10500.PONUMBER and svPOPLine.ORD = POP10500.POLNENUM";
                    break;

                #endregion

                #region 22 (Bank Transactions)
                case 22:
                    // The bank transaction view is aliased svBankTrx, and both CM tables are
                    // matched on CMRECNUM.
                    tableSql += "{0}..{1} svBankTrx with (NOLOCK) ";
                    tableSql += "left join {0}..CM20300 CM20300 with (NOLOCK) on svBankTrx.CMRECNUM = CM20300.CMRECNUM ";
                    tableSql += "left join {0}..CM20200 CM20200 with (NOLOCK) on svBankTrx.CMRECNUM = CM20200.CMRECNUM ";
                    break;

                #endregion

                #region 23 (Vendor Item)
                case 23:
                    // Vendor items read IV00103 alone.
                    tableSql += "{0}..IV00103 IV00103 with (NOLOCK) ";
                    break;

                #endregion

                #region 24 (Sales Item)
                case 24:
                    // Sales items require a customer, an item and a second customer table through
                    // inner joins, so rows missing any of them are dropped.
                    tableSql += "{0}..SOP60300 SOP60300 with (NOLOCK) ";
                    tableSql += "inner join {0}..RM00101 RM00101 with (NOLOCK) on SOP60300.CUSTNMBR = RM00101.CUSTNMBR ";
                    tableSql += "inner join {0}..IV00101 IV00101 with (NOLOCK) on SOP60300.ITEMNMBR = IV00101.ITEMNMBR ";
                    tableSql += "inner join {0}..RM00103 RM00103 with (NOLOCK) on SOP60300.CUSTNMBR = RM00103.CUSTNMBR ";
                    // SOP00300 is matched on customer and item together.
                    tableSql += "left join {0}..SOP00300 SOP00300 with (NOLOCK) on SOP60300.CUSTNMBR = SOP00300.CUSTNMBR and SOP60300.ITEMNMBR = SOP00300.ITEMNMBR ";
                    break;

                #endregion

                #region 27 (Receipt)
                case 27:
                    // The receiving transaction view is aliased svReceivingTrx for any variant.
                    tableSql += "{0}..{1} svReceivingTrx with (NOLOCK) ";
                    tableSql += "left join {0}..PM00201 PM00201 with (NOLOCK) on svReceivingTrx.VENDORID = PM00201.VENDORID ";
                    // Both receipt tables are matched on POPRCTNM alone.
                    tableSql += "left join {0}..POP30300 POP30300 with (NOLOCK) on svReceivingTrx.POPRCTNM = POP30300.POPRCTNM ";
                    tableSql += "left join {0}..POP10306 POP10306 with (NOLOCK) on svReceivingTrx.POPRCTNM = POP10306.POPRCTNM ";
                    break;

                #endregion

                #region 28 (Receipt Line)
                case 28:
                    // Receiving lines read only the chosen view, still under the base alias.
                    tableSql += "{0}..{1} svReceivingLine with (NOLOCK) ";
                    break;

                #endregion

                #region 29 (Tax Details)
                case 29:
                    // Tax detail rows require a matching TX00201 row on TAXDTLID. The account is
                    // then left joined through that row's ACTINDX.
                    tableSql += "{0}..TX30000 TX30000 with (NOLOCK) ";
                    tableSql += "inner join {0}..TX00201 TX00201 with (NOLOCK) on TX30000.TAXDTLID = TX00201.TAXDTLID ";
                    tableSql += "left join {0}..GL00100 GL00100 with (NOLOCK) on TX00201.ACTINDX = GL00100.ACTINDX ";
                    // CustomerVendor_ID is compared against both the customer and the vendor
                    // master in separate left joins. Each master supplies columns only where the
                    // id matches it, and is NULL otherwise.
                    tableSql += "left join {0}..RM00101 RM00101 with (NOLOCK) on TX30000.CustomerVendor_ID = RM00101.CUSTNMBR ";
                    tableSql += "left join {0}..PM00200 PM00200 with (NOLOCK) on TX30000.CustomerVendor_ID = PM00200.VENDORID ";
                    break;

                #endregion

                #region 30 (Landed Cost)
                case 30:
                    // Landed cost reads IV41100 alone.
                    tableSql += "{0}..IV41100 IV41100 with (NOLOCK) ";
                    break;

                #endregion

                #region 31 (Landed Cost Items)
                case 31:
                    tableSql += "{0}..IV41102 IV41102 with (NOLOCK) ";
                    // IV41102 is joined to the group table and to the cost table by its own two
                    // ids. Both joins are inner, so rows missing either match are dropped.
                    tableSql += "inner join {0}..IV41101 IV41101 with (NOLOCK) on IV41102.Landed_Cost_Group_ID = IV41101.Landed_Cost_Group_ID ";
                    tableSql += "inner join {0}..IV41100 IV41100 with (NOLOCK) on IV41102.Landed_Cost_ID = IV41100.Landed_Cost_ID ";
                    break;

                #endregion

                #region 32 (Employee Pay Rates)
                case 32:
                    // UPR00901 is left joined, but the two employee tables are inner joined. Rate
                    // rows without a matching employee are dropped, while rows without a UPR00901
                    // match are kept.
                    tableSql += "{0}..UPR00900 UPR00900 with (NOLOCK) ";
                    tableSql += "left join {0}..UPR00901 UPR00901 with (NOLOCK) on UPR00900.EMPLOYID = UPR00901.EMPLOYID ";
                    tableSql += "inner join {0}..UPR00100 UPR00100 with (NOLOCK) on UPR00900.EMPLOYID = UPR00100.EMPLOYID ";
                    tableSql += "inner join {0}..UPR00300 UPR00300 with (NOLOCK) on UPR00900.EMPLOYID = UPR00300.EMPLOYID ";
                    break;

                #endregion

                #region 36 (GP_IV_UOM_Schedule_Setup)
                case 36:
                    // The unit of measure schedule setup reads IV10200 alone.
                    tableSql += "{0}..IV10200 IV10200 with (NOLOCK) ";
                    break;
                    #endregion
            }

            // This one call fills every {0} with the bracketed company database and every {1} with
            // the status view. Text added by earlier format calls is part of this format string,
            // which is how the AA subqueries' leftover {0} tokens get resolved. For example, list
            // 12 with flags {false, false, true} gives " from <db>..svGLTrx_Hist svGLTrx with
            // (NOLOCK) inner join <db>..GL00100 ...".
            tableSql = string.Format(tableSql, SqlHelper.AddSqlBrackets(databaseName), statusView);

            // A status list with no flag set has no view to read. The whole clause, including "
            // from ", becomes an empty string rather than a clause with a blank table name before
            // the alias.
            if (TableSqlHelper.HasGpStatus(smartlistNumber) && statusView == string.Empty)
            {
                tableSql = string.Empty;
            }

            return tableSql;
        }

        #endregion DynamicsTable

        #region Field Service Tables
        /// <summary>
        /// Gets the Field Service table sql for the from portion of the statement.
        /// </summary>
        /// <param name="smartlistNumber"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static string GetFieldServiceTableSql(short smartlistNumber, string databaseName)
        {
            // Only the {0} placeholder appears in these fragments. Numbers without a case return
            // just " from ".
            string tableSql = " from ";

            switch (smartlistNumber)
            {
                #region 26005 (Field Service Calls)
                // The field service numbers lie in the 26000 range, which still fits in a short
                // (maximum 32767).
                case 26005:
                    tableSql += "{0}..SVC00200 SVC00200 with (NOLOCK) ";
                    // Filtering equipment lines to EQPLINE = 1 inside the derived table keeps
                    // calls that have no such line. SVC00300 is then reached through that line's
                    // equipment id, so it is NULL when no line matched.
                    tableSql += "left join (select * from {0}..SVC00202 SVC00202 with (NOLOCK) where EQPLINE = 1) SVC00202 ";
                    tableSql += "on SVC00200.SRVRECTYPE = SVC00202.SRVRECTYPE and SVC00200.CALLNBR = SVC00202.CALLNBR ";
                    tableSql += "left join {0}..SVC00300 SVC00300 with (NOLOCK) on SVC00202.EQUIPID = SVC00300.EQUIPID ";
                    break;
                #endregion

                #region 26012 (Field Service History Calls)
                case 26012:
                    tableSql += "{0}..SVC30200 SVC30200 with (NOLOCK) ";
                    // The history call list repeats the same pattern against the history tables
                    // SVC30200 and SVC30202, still joining SVC00300 for equipment.
                    tableSql += "left join (select * from {0}..SVC30202 SVC30202 with (NOLOCK) where EQPLINE = 1) SVC30202 ";
                    tableSql += "on SVC30200.SRVRECTYPE = SVC30202.SRVRECTYPE and SVC30200.CALLNBR = SVC30202.CALLNBR ";
                    tableSql += "left join {0}..SVC00300 SVC00300 with (NOLOCK) on SVC30202.EQUIPID = SVC00300.EQUIPID";
                    break;
                #endregion

                #region 26006 (field Service Equipments)
                case 26006:
                    tableSql += "{0}..SVC00300 SVC00300 with (NOLOCK) ";
                    // Equipment rows keep their customer data optional through a left join on
                    // CUSTNMBR.
                    tableSql += "left join {0}..RM00101 RM00101 with (NOLOCK) on SVC00300.CUSTNMBR = RM00101.CUSTNMBR";
                    break;
                #endregion

                #region 26007 (Field Service Estimates)
                case 26007:
                    tableSql += "{0}..SVC00600 SVC00600 with (NOLOCK) ";
                    // Estimates and their history versions all add the customer master through a
                    // left join on CUSTNMBR.
                    tableSql += "left join {0}..RM00101 RM00101 with (NOLOCK) on SVC00600.CUSTNMBR = RM00101.CUSTNMBR";
                    break;
                #endregion

                #region 26008 (Field Service History Estimates)
                case 26008:
                    tableSql += "{0}..SVC00601 SVC00601 with (NOLOCK) ";
                    tableSql += "left join {0}..RM00101 RM00101 with (NOLOCK) on SVC00601.CUSTNMBR = RM00101.CUSTNMBR";
                    break;
                #endregion

                #region 26009 (Field Service Call Lines)
                case 26009:
                    // Call line tables, and the other line tables with no join below, are read on
                    // their own.
                    tableSql += "{0}..SVC05000 SVC05000 with (NOLOCK) ";
                    break;
                #endregion

                #region 26010 (Field Service Call Operation Lines)
                case 26010:
                    tableSql += "{0}..SVC05600 SVC05600 with (NOLOCK) ";
                    break;
                #endregion

                #region 26011 (Field Service Estimate Lines)
                case 26011:
                    tableSql += "{0}..SVC06100 SVC06100 with (NOLOCK) ";
                    // Estimate lines carry a customer number and join the customer master like the
                    // estimate headers.
                    tableSql += "left join {0}..RM00101 RM00101 with (NOLOCK) on SVC06100.CUSTNMBR = RM00101.CUSTNMBR";
                    break;
                #endregion

                #region 26013 (Field Service History Estimates)
                case 26013:
                    tableSql += "{0}..SVC30600 SVC30600 with (NOLOCK) ";
                    tableSql += "left join {0}..RM00101 RM00101 with (NOLOCK) on SVC30600.CUSTNMBR = RM00101.CUSTNMBR";
                    break;
                #endregion

                #region 26014 (Field Service History Estimate Lines)
                case 26014:
                    tableSql += "{0}..SVC30601 SVC30601 with (NOLOCK) ";
                    tableSql += "left join {0}..RM00101 RM00101 with (NOLOCK) on SVC30601.CUSTNMBR = RM00101.CUSTNMBR";
                    break;
                #endregion

                #region 26015 (Field Service History Call Lines)
                case 26015:
                    tableSql += "{0}..SVC05200 SVC05200 with (NOLOCK) ";
                    break;
                #endregion

                #region 26016 (Field Service History Call Component Lines)
                case 26016:
                    tableSql += "{0}..SVC35000 SVC35000 with (NOLOCK) ";
                    break;
                #endregion

                #region 26017 (Field Service History Call Operation Lines)
                case 26017:
                    tableSql += "{0}..SVC35200 SVC35200 with (NOLOCK) ";
                    break;
                #endregion

                #region 26018 (Field Service History Call Operation Component Lines)
                case 26018:
                    tableSql += "{0}..SVC35600 SVC35600 with (NOLOCK) ";
                    break;
                #endregion

                #region 26019 (Field Service History Estimate Lines)
                case 26019:
                    tableSql += "{0}..SVC05601 SVC05601 with (NOLOCK) ";
                    break;
                #endregion

                #region 26020 (Field Service History Estimate Component Lines)
                case 26020:
                    tableSql += "{0}..SVC35601 SVC35601 with (NOLOCK) ";
                    break;
                    #endregion
            }

            // Only the database name is substituted, because these fragments contain no {1}.
            tableSql = string.Format(tableSql, SqlHelper.AddSqlBrackets(databaseName));

            return tableSql;
        }
        #endregion

        #region Project Accounting Tables
        /// <summary>
        /// Gets the Project Accounting table sql for the from portion of the statement.
        /// </summary>
        /// <param name="smartlistNumber"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static string GetProjectAccountingTableSql(short smartlistNumber, string databaseName)
        {
            // Numbers here restart at 1 and overlap the core Dynamics numbers. For example, 1
            // means PA01101 in this method but GL00100 in GetDynamicsTableSql, so the number alone
            // does not identify the list.
            string tableSql = " from ";

            switch (smartlistNumber)
            {
                #region 1 (PA_Project_Setup)
                case 1:
                    tableSql += "{0}..PA01101 PA01101 with (NOLOCK) ";
                    break;
                #endregion

                #region 2 (PA_Project_Period_Setup)
                case 2:
                    tableSql += "{0}..PA01201 PA01201 with (NOLOCK) ";
                    break;
                #endregion

                #region 3 (PA_Project_Type_Setup)
                case 3:
                    tableSql += "{0}..PA01001 PA01001 with (NOLOCK) ";
                    // Project types pick up their cost category class through a left join on
                    // PACOSTCATCLASID.
                    tableSql += "left join {0}..PA41001 PA41001 with (NOLOCK) on PA01001.PACOSTCATCLASID = PA41001.PACOSTCATCLASID";
                    break;
                #endregion

                #region 4 (PA_Equipment_Type_Setup)
                case 4:
                    tableSql += "{0}..PA00701 PA00701 with (NOLOCK) ";
                    // Equipment types join their class table through PAEQUIPTCLSID.
                    tableSql += "left join {0}..PA40701 PA40701 with (NOLOCK) on PA00701.PAEQUIPTCLSID = PA40701.PAEQUIPTCLSID";
                    break;
                #endregion

                #region 5 (PA_Misc_Type_Setup)
                case 5:
                    tableSql += "{0}..PA00801 PA00801 with (NOLOCK) ";
                    // Miscellaneous types join their class table through PAMISCCID.
                    tableSql += "left join {0}..PA40801 PA40801 with (NOLOCK) on PA00801.PAMISCCID = PA40801.PAMISCCID";
                    break;
                #endregion

                #region 6 (PA_Cost_Category_Setup)
                case 6:
                    tableSql += "{0}..PA02000 PA02000 with (NOLOCK) ";
                    break;
                #endregion

                #region 7 (PA_Draft_Period_Summaries)
                case 7:
                    // The draft and posted detail lists from here on each read one table with no
                    // joins.
                    tableSql += "{0}..PA10500 PA10500 with (NOLOCK) ";
                    break;
                #endregion

                #region 8 (PA_Draft_Periodic_Detail)
                case 8:
                    tableSql += "{0}..PA10100 PA10100 with (NOLOCK) ";
                    break;
                #endregion

                #region 9 (PA_Draft_Revaluation_Detail)
                case 9:
                    tableSql += "{0}..PA10900 PA10900 with (NOLOCK) ";
                    break;
                #endregion

                #region 10 (PA_Draft_Gain/Loss_Detail)
                case 10:
                    tableSql += "{0}..PA10200 PA10200 with (NOLOCK) ";
                    break;
                #endregion

                #region 11 (PA_Draft_Detail_Amounts)
                case 11:
                    tableSql += "{0}..PA10000 PA10000 with (NOLOCK) ";
                    break;
                #endregion

                #region 12 (PA_Posted_Period_Summaries)
                case 12:
                    tableSql += "{0}..PA30300 PA30300 with (NOLOCK) ";
                    break;
                #endregion

                #region 13 (PA_Posted_Periodic_Detail)
                case 13:
                    tableSql += "{0}..PA30200 PA30200 with (NOLOCK) ";
                    break;
                #endregion

                #region 14 (PA_Posted_Gain/Loss_Detail)
                case 14:
                    tableSql += "{0}..PA30100 PA30100 with (NOLOCK) ";
                    break;
                #endregion

                #region 15 (PA_Posted_Revaluation_Detail)
                case 15:
                    tableSql += "{0}..PA30900 PA30900 with (NOLOCK) ";
                    break;
                #endregion

                #region 16 (PA_Posted_Detail_Amounts)
                case 16:
                    tableSql += "{0}..PA30500 PA30500 with (NOLOCK) ";
                    break;
                #endregion

                #region 17 (PA_Customer_Retention_Detail)
                case 17:
                    tableSql += "{0}..PA33100 PA33100 with (NOLOCK) ";
                    // The retention detail lists add the customer master through a left join on
                    // CUSTNMBR.
                    tableSql += "left join {0}..RM00101 RM00101 with (NOLOCK) on PA33100.CUSTNMBR = RM00101.CUSTNMBR";
                    break;
                #endregion

                #region 18 (PA_Invoice_Retention_Detail)
                case 18:
                    tableSql += "{0}..PA13100 PA13100 with (NOLOCK) ";
                    tableSql += "left join {0}..RM00101 RM00101 with (NOLOCK) on PA13100.CUSTNMBR = RM00101.CUSTNMBR";
                    break;
                #endregion

                #region 23 (PA_Invoice_Draft_Retention_Detail)
                case 23:
                    tableSql += "{0}..PA23100 PA23100 with (NOLOCK) ";
                    tableSql += "left join {0}..RM00101 RM00101 with (NOLOCK) on PA23100.CUSTNMBR = RM00101.CUSTNMBR";
                    break;
                #endregion
            }

            // Numbers with no case, such as 19 to 22, return just " from " after this format.
            tableSql = string.Format(tableSql, SqlHelper.AddSqlBrackets(databaseName));

            return tableSql;
        }
        #endregion

        #region Fixed Assets Tables
        /// <summary>
        /// Gets the Fixed Assets table sql for the from portion of the statement.
        /// </summary>
        /// <param name="smartlistNumber"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static string GetFixedAssetsTableSql(short smartlistNumber, string databaseName)
        {
            // The fixed assets numbers also start at 1 and are resolved only within this method.
            string tableSql = " from ";

            switch (smartlistNumber)
            {
                #region 1 (FA_Asset_Master)
                case 1:
                    tableSql += "{0}..FA00100 FA00100 with (NOLOCK) ";
                    // FA00400, FA00600, FA00500 and FA19900 each join on ASSETINDEX. FA41600 and
                    // FA41200 are reached through FA00500 and FA00600. Every join is a left join,
                    // so an asset missing any of these records still appears.
                    tableSql += "left join {0}..FA00400 FA00400 with (NOLOCK) on FA00100.ASSETINDEX = FA00400.ASSETINDEX ";
                    tableSql += "left join {0}..FA00600 FA00600 with (NOLOCK) on FA00100.ASSETINDEX = FA00600.ASSETINDEX ";
                    tableSql += "left join {0}..FA00500 FA00500 with (NOLOCK) on FA00100.ASSETINDEX = FA00500.ASSETINDEX ";
                    tableSql += "left join {0}..FA41600 FA41600 with (NOLOCK) on FA00500.LEASECOMPINDX = FA41600.LEASECOMPINDX ";
                    tableSql += "left join {0}..FA19900 FA19900 with (NOLOCK) on FA00100.ASSETINDEX = FA19900.ASSETINDEX ";
                    tableSql += "left join {0}..FA41200 FA41200 with (NOLOCK) on FA00600.INSCLASSINDX = FA41200.INSCLASSINDX ";
                    break;
                #endregion

                #region 2 (FA_Depreciation_Worksheet)
                case 2:
                    tableSql += "{0}..FA00200 FA00200 with (NOLOCK) ";
                    // Worksheet rows require both the asset and its book through inner joins on
                    // ASSETINDEX and BOOKINDX.
                    tableSql += "inner join {0}..FA00100 FA00100 with (NOLOCK) on FA00200.ASSETINDEX = FA00100.ASSETINDEX ";
                    tableSql += "inner join {0}..FA40200 FA40200 with (NOLOCK) on FA00200.BOOKINDX = FA40200.BOOKINDX";
                    break;
                #endregion

                #region 3 (FAController)
                case 3:
                    tableSql += "{0}..FA01400 FA01400 with (NOLOCK) ";
                    // Controller rows require a matching asset master row.
                    tableSql += "inner join {0}..FA00100 FA00100 with (NOLOCK) on FA01400.ASSETINDEX = FA00100.ASSETINDEX";
                    break;
                    #endregion
            }

            tableSql = string.Format(tableSql, SqlHelper.AddSqlBrackets(databaseName));

            return tableSql;
        }
        #endregion

        #region Collections Management Tables
        /// <summary>
        /// Gets the Collections Management table sql for the from portion of the statement.
        /// </summary>
        /// <param name="smartlistNumber"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static string GetCollectionsManagementTableSql(short smartlistNumber, string databaseName)
        {
            string tableSql = " from ";
            // Only smartlist 1 has a table. Any other number returns just " from ".
            if (smartlistNumber == 1)
            {
                tableSql += "{0}..CN00100 CN00100 with (NOLOCK) ";
            }

            tableSql = string.Format(tableSql, SqlHelper.AddSqlBrackets(databaseName));

            return tableSql;
        }
        #endregion

        #region Canadian Payroll Tables
        /// <summary>
        /// Gets the Canadian Payroll table sql for the from portion of the statement.
        /// </summary>
        /// <param name="smartlistNumber"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static string GetCanadianPayrollTableSql(short smartlistNumber, string databaseName)
        {
            string tableSql = " from ";

            // The cases are listed out of numeric order. Numbers 30 to 36 are the only ones
            // handled, and each maps to one CPY table with no joins.
            switch (smartlistNumber)
            {
                #region 35 (CPY_Employee_RL1_Pay_Codes_AMTS)
                case 35:
                    tableSql += "{0}..CPY10115 CPY10115 with (NOLOCK) ";
                    break;
                #endregion

                #region 33 (CPY_Employee_RL1_Setup)
                case 33:
                    tableSql += "{0}..CPY10110 CPY10110 with (NOLOCK) ";
                    break;
                #endregion

                #region 32 (CPY_Employee_Pension_Ceilings)
                case 32:
                    tableSql += "{0}..CPY10130 CPY10130 with (NOLOCK) ";
                    break;
                #endregion

                #region 34 (CPY_Employee_RL1_Pay_Codes)
                case 34:
                    tableSql += "{0}..CPY10120 CPY10120 with (NOLOCK) ";
                    break;
                #endregion

                #region 30 (CPY_EI_Rate)
                case 30:
                    tableSql += "{0}..CPY10100 CPY10100 with (NOLOCK) ";
                    break;
                #endregion

                #region 36 (CPY_Misc_Tax_Payments)
                case 36:
                    tableSql += "{0}..CPY10103 CPY10103 with (NOLOCK) ";
                    break;
                #endregion

                #region 31 (CPY_EI_Rate_Expanded_Setup)
                case 31:
                    tableSql += "{0}..CPY10160 CPY10160 with (NOLOCK) ";
                    break;
                    #endregion
            }

            tableSql = string.Format(tableSql, SqlHelper.AddSqlBrackets(databaseName));

            return tableSql;
        }
        #endregion

        #region Human Resources Tables

        /// <summary>
        /// Gets the Human Resources table sql for the from portion of the statement.
        /// </summary>
        /// <param name="smartlistNumber"></param>
        /// <param name="databaseName"></param>
        /// <param name="systemDatabase"></param>
        /// <returns></returns>
        public static string GetHumanResourcesTableSql(short smartlistNumber, string databaseName, string systemDatabase)
        {
            // Here {1} stands for the system database rather than a status view.
            string tableSql = " from ";

            switch (smartlistNumber)
            {
                #region 20 (HR_Candidate)
                case 20:
                    // Candidate tables use {1}, so they are read from the system database, while
                    // the employee tables below use {0}, the company database.
                    tableSql += "{1}..HR2APP12 HR2APP12 with (NOLOCK) ";
                    break;
                #endregion

                #region 23 (HR_Emergency_Contact)
                case 23:
                    tableSql += "{0}..UPR00112 UPR00112 with (NOLOCK) ";
                    tableSql += "inner join {0}..UPR00100 UPR00100 with (NOLOCK) on UPR00112.EMPLOYID = UPR00100.EMPLOYID ";
                    tableSql += "inner join {0}..UPR00102 UPR00102 with (NOLOCK) on UPR00100.EMPLOYID = UPR00102.EMPLOYID and UPR00100.ADRSCODE = UPR00102.ADRSCODE";
                    break;
                #endregion

                #region 24 (HR_Candidate_Education)
                case 24:
                    tableSql += "{1}..HR2APP04 HR2APP04 with (NOLOCK) ";
                    // Candidate education is tied to the candidate by APPLICANTNUMBER_I, with both
                    // tables in the system database.
                    tableSql += "inner join {1}..HR2APP12 HR2APP12 with (NOLOCK) on HR2APP04.APPLICANTNUMBER_I = HR2APP12.APPLICANTNUMBER_I";
                    break;
                #endregion

                #region 25 (HR_Benefit_Election)
                case 25:
                    tableSql += "{0}..BE010130 BE010130 with (NOLOCK) ";
                    // Benefit elections store the employee id in EMPID_I, which is matched to
                    // EMPLOYID. The address join then uses the employee's own ADRSCODE.
                    tableSql += "inner join {0}..UPR00100 UPR00100 with (NOLOCK) on BE010130.EMPID_I = UPR00100.EMPLOYID ";
                    tableSql += "inner join {0}..UPR00102 UPR00102 with (NOLOCK) on UPR00100.EMPLOYID = UPR00102.EMPLOYID and UPR00100.ADRSCODE = UPR00102.ADRSCODE";
                    break;
                #endregion

                #region 26 (HR_Flexible_Spending)
                case 26:
                    tableSql += "{0}..UPR00402 UPR00402 with (NOLOCK) ";
                    tableSql += "inner join {0}..UPR00100 UPR00100 with (NOLOCK) on UPR00402.EMPLOYID = UPR00100.EMPLOYID ";
                    // Flexible spending rows require the employee and the pay record, matched on
                    // EMPLOYID and PAYRCORD together. The HR and step table joins are optional.
                    tableSql += "inner join {0}..UPR00400 UPR00400 with (NOLOCK) on UPR00402.EMPLOYID = UPR00400.EMPLOYID and UPR00402.PAYRCORD = UPR00400.PAYRCORD ";
                    tableSql += "left join {0}..HR2UNI01 HR2UNI01 with (NOLOCK) on UPR00402.EMPLOYID = HR2UNI01.EMPID_I ";
                    tableSql += "left join {0}..HRPS0400 HRPS0400 with (NOLOCK) on UPR00402.PYSTPTBLID = HRPS0400.PYSTPTBLID";
                    break;
                    #endregion
            }

            // Both names are bracketed before substitution. In a fragment that uses only {0},
            // string.Format ignores the extra system database argument.
            tableSql = string.Format(tableSql, SqlHelper.AddSqlBrackets(databaseName), SqlHelper.AddSqlBrackets(systemDatabase));

            return tableSql;
        }
        #endregion

        #region Analytical Accounting Tables

        /// <summary>
        /// Gets the Analytical Accounting table sql for the from portion of the statement.
        /// </summary>
        /// <param name="smartListNumber"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static string GetAnalyticalAccountingTableSql(short smartListNumber, string databaseName)
        {
            string tableSql = " from ";

            // The analytical accounting numbers skip 5. Numbers 1 to 4 and 6 to 9 are handled, and
            // any other returns just " from ".
            switch (smartListNumber)
            {

                #region 1 (AA_Dimension)
                case 1:
                    tableSql += "{0}..AAG00400 AAG00400 with (NOLOCK) ";
                    break;
                #endregion

                #region 2 (AA_Dimension_Value)
                case 2:
                    tableSql += "{0}..AAG00401 AAG00401 with (NOLOCK) ";
                    // Dimension values require their dimension through an inner join. AAG00401V is
                    // matched on both the dimension id and the code id.
                    tableSql += "inner join {0}..AAG00400 AAG00400 with (NOLOCK) on AAG00401.aaTrxDimID = AAG00400.aaTrxDimID ";
                    tableSql += "left join {0}..AAG00401V AAG00401V with (NOLOCK) on AAG00401.aaTrxDimID = AAG00401V.aaTrxDimID and AAG00401.aaTrxDimCodeID = AAG00401V.aaTrxDimCodeID";
                    break;
                #endregion

                #region 3 (AA_Account_Class)
                case 3:
                    tableSql += "{0}..AAG00201 AAG00201 with (NOLOCK) ";
                    break;
                #endregion

                #region 4 (AA_Tree)
                case 4:
                    tableSql += "{0}..AAG00600 AAG00600 with (NOLOCK) ";
                    // The left join keeps trees whose aaDimID has no match in AAG00400.
                    tableSql += "left join {0}..AAG00400 AAG00400 with (NOLOCK) on AAG00600.aaDimID = AAG00400.aaTrxDimID";
                    break;
                #endregion

                #region 6 (AA_Account_Category)
                case 6:
                    tableSql += "{0}..AAG00300 AAG00300 with (NOLOCK) ";
                    break;
                #endregion

                #region 7 (AA_Account_Category_Detail)
                case 7:
                    tableSql += "{0}..AAG00310 AAG00310 with (NOLOCK) ";
                    break;
                #endregion

                #region 8 (AA_GL_Distribution)
                case 8:
                    tableSql += "{0}..AAG30003 AAG30003 with (NOLOCK) ";
                    // The assignment table AAG30003 is tied to AAG30002 by distribution, header
                    // and assignment ids. It is tied to AAG30001 by distribution and header ids,
                    // and to AAG30000 by header id. GL00100 comes in through the distribution's
                    // ACTINDX.
                    tableSql += "inner join {0}..AAG30002 AAG30002 with (NOLOCK) on AAG30003.aaGLDistID = AAG30002.aaGLDistID and AAG30003.aaGLHdrID = AAG30002.aaGLHdrID and AAG30003.aaGLAssignID = AAG30002.aaGLAssignID ";
                    tableSql += "inner join {0}..AAG30001 AAG30001 with (NOLOCK) on AAG30003.aaGLDistID = AAG30001.aaGLDistID and AAG30003.aaGLHdrID = AAG30001.aaGLHdrID ";
                    tableSql += "inner join {0}..AAG30000 AAG30000 with (NOLOCK) on AAG30003.aaGLHdrID = AAG30000.aaGLHdrID ";
                    tableSql += "inner join {0}..GL00100 GL00100 with (NOLOCK) on AAG30001.ACTINDX = GL00100.ACTINDX ";
                    // This left join keeps assignments whose dimension code has no AAG00401 row.
                    // List 9 repeats this clause except that its last join is inner, which drops
                    // those assignments.
                    tableSql += "left join {0}..AAG00401 AAG00401 with (NOLOCK) on AAG30003.aaTrxDimID = AAG00401.aaTrxDimID and AAG30003.aaTrxCodeID = AAG00401.aaTrxDimCodeID";
                    break;
                #endregion

                #region 9 (AA_Analytical_Accounting)
                case 9:
                    tableSql += "{0}..AAG30003 AAG30003 with (NOLOCK) ";
                    tableSql += "inner join {0}..AAG30002 AAG30002 with (NOLOCK) on AAG30003.aaGLDistID = AAG30002.aaGLDistID and AAG30003.aaGLHdrID = AAG30002.aaGLHdrID and AAG30003.aaGLAssignID = AAG30002.aaGLAssignID ";
                    tableSql += "inner join {0}..AAG30001 AAG30001 with (NOLOCK) on AAG30003.aaGLDistID = AAG30001.aaGLDistID and AAG30003.aaGLHdrID = AAG30001.aaGLHdrID ";
                    tableSql += "inner join {0}..AAG30000 AAG30000 with (NOLOCK) on AAG30003.aaGLHdrID = AAG30000.aaGLHdrID ";
                    tableSql += "inner join {0}..GL00100 GL00100 with (NOLOCK) on AAG30001.ACTINDX = GL00100.ACTINDX ";
                    // The inner join here is the only difference from list 8.
                    tableSql += "inner join {0}..AAG00401 AAG00401 with (NOLOCK) on AAG30003.aaTrxDimID = AAG00401.aaTrxDimID and AAG30003.aaTrxCodeID = AAG00401.aaTrxDimCodeID";
                    break;
                    #endregion
            }

            tableSql = string.Format(tableSql, SqlHelper.AddSqlBrackets(databaseName));

            return tableSql;
        }
        #endregion

        #region Manufacturing Tables
        /// <summary>
        /// Gets the Manufacturing table sql for the from portion of the statement.
        /// </summary>
        /// <param name="smartlistNumber"></param>
        /// <param name="databaseName"></param>
        /// <returns></returns>
        public static string GetManufacturingTableSql(short smartlistNumber, string databaseName)
        {
            string tableSql = " from ";

            // Manufacturing numbers 1 to 9 each map to one table. Only 5 and 7 add item joins.
            switch (smartlistNumber)
            {
                #region 1 (MA_Template_Item_Master)
                case 1:
                    tableSql += "{0}..IS010001 IS010001 with (NOLOCK) ";
                    break;
                #endregion

                #region 2 (MA_Order_Master)
                case 2:
                    tableSql += "{0}..MOP1000 MOP1000 with (NOLOCK) ";
                    break;
                #endregion

                #region 3 (MA_Template_Item_BOM)
                case 3:
                    tableSql += "{0}..EXPV1000 EXPV1000 with (NOLOCK) ";
                    break;
                #endregion

                #region 4 (MA_Template_Work_Center)
                case 4:
                    tableSql += "{0}..EXPV1001 EXPV1001 with (NOLOCK) ";
                    break;
                #endregion

                #region 5 (MA_Work_Order_Controls)
                case 5:
                    tableSql += "{0}..WO010032 WO010032 with (NOLOCK) ";
                    // Work order controls add the item master through a left join on ITEMNMBR.
                    tableSql += "left join {0}..IV00101 IV00101 with (NOLOCK) on WO010032.ITEMNMBR = IV00101.ITEMNMBR";
                    break;
                #endregion

                #region 6 (MA_Scheduled_Shipment_Items)
                case 6:
                    tableSql += "{0}..OSRC1300 OSRC1300 with (NOLOCK) ";
                    break;
                #endregion

                #region 7 (MA_Scheduled_Shipment_Kits)
                case 7:
                    tableSql += "{0}..OSRC1200 OSRC1200 with (NOLOCK) ";
                    tableSql += "left join {0}..IV00101 IV00101 with (NOLOCK) on OSRC1200.ITEMNMBR = IV00101.ITEMNMBR ";
                    // The unit of measure table is reached through the item master's UOMSCHDL, so
                    // it is NULL whenever the item join found nothing.
                    tableSql += "left join {0}..IV40201 IV40201 with (NOLOCK) on IV00101.UOMSCHDL = IV40201.UOMSCHDL";
                    break;
                #endregion

                #region 8 (MA_Order_Material)
                case 8:
                    tableSql += "{0}..EXPV1002 EXPV1002 with (NOLOCK) ";
                    break;
                #endregion

                #region 9 (MA_Order_Work_Center)
                case 9:
                    tableSql += "{0}..EXPV1003 EXPV1003 with (NOLOCK) ";
                    break;
                    #endregion
            }

            tableSql = string.Format(tableSql, SqlHelper.AddSqlBrackets(databaseName));

            return tableSql;
        }
        #endregion

        #region GetMainTable
        /// <summary>
        /// Gets the name of the main table to use in filter popups.
        /// </summary>
        /// <param name="smartlist"></param>
        /// <returns></returns>
        public static string GetDynamicsMainTable(SmartListResource smartlist)
        {
            // The outer switch picks the product dictionary and the inner switch the list number,
            // because the same number names different lists in different products. For example,
            // number 1 gives GL00100 for the core dictionary but PA01101 for project accounting. A
            // null smartlist throws NullReferenceException here.
            switch (smartlist.ProductId)
            {
                case Constants.DynamicsDict:
                    // Each name returned for the core dictionary is the base alias written by
                    // GetDynamicsTableSql for the same number. For status lists that is the alias
                    // given to the chosen view, so svSOPTrx serves every SOP variant.
                    switch (smartlist.Number)
                    {
                        case 1://General Ledger Account
                            return "GL00100";
                        case 2://Customer
                            return "RM00101";
                        case 3://Vendor
                            return "PM00200";
                        case 4://Item
                            return "IV00101";
                        case 5://Employee
                            return "UPR00100";
                        case 6://SOP Transactions
                            return "svSOPTrx";
                        case 7://POP Transactions
                            return "svPOPTrx";
                        case 8://Receivable Transactions
                            return "svRMTrx";
                        case 9://Payable Transactions
                            return "svPMTrx";
                        case 10://Employee Pay Codes
                            return "UPR10302";
                        case 11://Item Vendor
                            return "IV00102";
                        case 12://GL Transactions
                            return "svGLTrx";
                        case 13://GL Summary
                            return "svGLSum";
                        case 14://Distribution Summary
                            return "DTA10200";
                        case 15://Customer Communication
                            return "RM00102";
                        case 16://Vendor Communication
                            return "PM00300";
                        case 17://Payment Terms
                            return "SOP00200";
                        case 18://Employee Detail
                            return "UPR30300";
                        case 19://IV Transactions
                            return "svIVTrx";
                        case 20://SOP Lines
                            return "svSOPLine";
                        case 21://POP Lines
                            return "svPOPLine";
                        case 22://Bank Transactions
                            return "svBankTrx";
                        case 23://Vendor Item
                            return "IV00103";
                        case 24://Sales Item
                            return "SOP60300";
                        case 27://Receipt
                            return "svReceivingTrx";
                        case 28://Receipt Line
                            return "svReceivingLine";
                        case 29://Tax Details
                            return "TX30000";
                        case 30://Landed Cost
                            return "IV41100";
                        case 31://Landed Cost Items
                            return "IV41102";
						case 32://Employee Pay Rates
							return "UPR00900";
                        case 36://GP_IV_UOM_Schedule_Setup
                            return "IV10200";
					}
                    // A break, here or in any product block, means the number has no main table,
                    // and the method falls through to return an empty string.
                    break;
                case Constants.ProjectAccountingDict:
                    switch (smartlist.Number)
                    {
                        case 1://PA_Project_Setup
                            // The project accounting names match the first table written by
                            // GetProjectAccountingTableSql for each number.
                            return "PA01101";
                        case 2://PA_Project_Period_Setup
                            return "PA01201";
                        case 3://PA_Project_Type_Setup
                            return "PA01001";
                        case 4://PA_Equipment_Type_Setup
                            return "PA00701";
                        case 5://PA_Misc_Type_Setup
                            return "PA00801";
                        case 6://PA_Cost_Category_Setup
                            return "PA02000";
                        case 7://PA_Draft_Period_Summaries
                            return "PA10500";
                        case 8://PA_Draft_Periodic_Detail
                            return "PA10100";
                        case 9://PA_Draft_Revaluation_Detail
                            return "PA10900";
                        case 10://PA_Draft_Gain/Loss_Detail
                            return "PA10200";
                        case 11://PA_Draft_Detail_Amounts
                            return "PA10000";
                        case 12://PA_Posted_Period_Summaries
                            return "PA30300";
                        case 13://PA_Posted_Periodic_Detail
                            return "PA30200";
                        case 14://PA_Posted_Gain/Loss_Detail
                            return "PA30100";
                        case 15://PA_Posted_Revaluation_Detail
                            return "PA30900";
                        case 16://PA_Posted_Detail_Amounts
                            return "PA30500";
                        case 17://PA_Customer_Retention_Detail
                            return "PA33100";
                        case 18://PA_Invoice_Retention_Detail
                            return "PA13100";
                        case 23://PA_Invoice_Draft_Retention_Detail
                            return "PA23100";
                    }
                    break;
                case Constants.FixedAssetsDict:
                    switch (smartlist.Number)
                    {
                        case 1://FA_Asset_Master
                            // The fixed assets names match the first table in each
                            // GetFixedAssetsTableSql case.
                            return "FA00100";
                        case 2://FA_Depreciation_Worksheet
                            return "FA00200";
                        case 3://FAController
                            return "FA01400";
					}
					break;
                case Constants.HumanResourcesDict:
                    switch (smartlist.Number)
                    {
                        case 20://HR_Candidate
                            // The candidate table is returned by name only. Unlike the from
                            // clause, the name carries no system database prefix.
                            return "HR2APP12";
                        case 23://HR_Emergency_Contact
                            return "UPR00112";
                        case 24://HR_Candidate_Education
                            return "HR2APP04";
                        case 25://HR_Benefit_Election
                            return "BE010130";
                        // HR_Flexible_Spending has a from clause but no main table. This case
                        // breaks out, so the method returns an empty string.
                        case 26:
                            break;
                    }
                    break;
                case Constants.FieldServiceDict:
                    switch (smartlist.Number)
                    {
                        // The field service cases are not in numeric order. Each name matches the
                        // first table in the same-numbered GetFieldServiceTableSql case.
                        case 26005://FS_Call
                            return "SVC00200";
                        case 26012://FS_History_Call
                            return "SVC30200";
                        case 26006://FS_Equipment
                            return "SVC00300";
                        case 26009://FS_Call_Line_Item
                            return "SVC05000";
                        case 26010://FS_Call_Operation_Line_Item
                            return "SVC05600";
                        case 26011://FS_Estimate_Line_Item
                            return "SVC06100";
                        case 26016://FS_History_Call_Component_Line_It
                            return "SVC35000";
                        case 26018://FS_History_Call_Operation_Component_Line_It
                            return "SVC35600";
                        case 26007://FS_Estimate
                            return "SVC00600";
                        case 26013://FS_History_Estimate
                            return "SVC30600";
                        case 26015://FS_History_Call_Line_Item
                            return "SVC05200";
                        case 26017://FS_History_Call_Operation_Line_Item
                            return "SVC35200";
                        case 26019://FS_History_Estimate_Line_Item
                            return "SVC05601";
                        case 26020://FS_History_Estimate_Component_Line_Item
                            return "SVC35601";
                        case 26008://FS_History_Estimate
                            return "SVC00601";
                        case 26014://FS_History_Estimate_Line_Item
                            return "SVC30601";
                    }
                    break;
                case Constants.ManufacturingDict:
                    switch (smartlist.Number)
                    {
                        case 1://MA_Template_Item_Master
                            // The manufacturing names match the tables read by
                            // GetManufacturingTableSql.
                            return "IS010001";
                        case 2://MA_Order_Master
                            return "MOP1000";
                        case 3://MA_Template_Item_BOM
                            return "EXPV1000";
                        case 4://MA_Template_Work_Center
                            return "EXPV1001";
                        case 5://MA_Work_Order_Controls
                            return "WO010032";
                        case 6://MA_Scheduled_Shipment_Items
                            return "OSRC1300";
                        case 7://MA_Scheduled_Shipment_Kits
                            return "OSRC1200";
                        case 8://MA_Order_Material
                            return "EXPV1002";
                        case 9://MA_Order_Work_Center
                            return "EXPV1003";
                    }
                    break;
                case Constants.AnalyticalAccountingDict:
                    switch (smartlist.Number)
                    {
                        case 1://AA_Dimension
                            // The analytical accounting names match the first table of their from
                            // clause for lists 1 to 4.
                            return "AAG00400";
                        case 2://AA_Dimension_Value
                            return "AAG00401";
                        case 3://AA_Account_Class
                            return "AAG00201";
                        case 4://AA_Tree
                            return "AAG00600";
                        // Both AA distribution lists name AAG30000, the header table. Their from
                        // clauses start with AAG30003 and reach AAG30000 through aaGLHdrID.
                        case 8://AA_GL_Distribution
                            return "AAG30000";
                        case 9://AA_Analytical_Accounting
                            return "AAG30000";
                        case 6://AA_Account_Category
                            // Lists 6 and 7 return empty explicitly, the same result an unmatched
                            // number gets.
                            return string.Empty;
                        case 7://AA_Account_Category_Detail
                            return string.Empty;
                    }
                    break;
            }

            // Reached for an unknown product id, or for a number that the product's block does not
            // handle.
            return string.Empty;
        }

        /// <summary>
        /// Classifies the id with SmartListHelper and returns a main table for each type. A
        /// Dynamics id is wrapped in a SmartListResource and resolved by product and number.
        /// Extender lists always get "A1", SmartList Builder lists always get "T1", and any other
        /// type gets an empty string.
        /// </summary>
        public static string GetMainTable(string smartlistId)
        {
            var smartListType = SmartListHelper.GetSmartListType(smartlistId);
            switch (smartListType)
            {
                case SmartListType.Dynamics:
                    // A new SmartListResource is built from the same id for each call.
                    // GetDynamicsMainTable reads only its ProductId and Number.
                    return GetDynamicsMainTable(new SmartListResource(smartlistId));
                case SmartListType.Extender:
                    return "A1";
                case SmartListType.SmartListBuilder:
                    return "T1";
                default:
                    return string.Empty;
            }
        }
        #endregion
    }
}
