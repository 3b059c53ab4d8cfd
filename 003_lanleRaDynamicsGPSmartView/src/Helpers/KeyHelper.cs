using System;
using System.Linq;
using DevExpress.XtraGrid.Views.Grid;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.SmartViewDictionary;
using lanleRa.Dynamics.GP.SmartView.Classes;

namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    /// <summary>
    /// Static helpers that decide which leading grid columns identify a record in a list, and turn
    /// the focused row into key text.
    /// </summary>
    internal class KeyHelper
    {
        /// <summary>
        /// Joins the first numberOfKeys cells of the focused row, trimmed, with keySeparator
        /// between them. With 3 keys and separator '|', cells "A ", "B", " C" give "A|B|C". Returns
        /// empty text when nothing is selected, and on any error after showing it.
        /// </summary>
        public static string GetKey(GridView gridView, int numberOfKeys, char keySeparator)
        {
            try
            {
                var key = string.Empty;

                //checking selected rows again in case this gets called from another place
                if (gridView.SelectedRowsCount > 0)
                {
                    // The key comes from the focused row, not from each selected row, so a
                    // multi-row selection still yields one key.
                    var focusedRow = gridView.GetDataRow(gridView.FocusedRowHandle);
                    // The key columns must come first in the row's ItemArray and in the same order
                    // as GetKeySql lists them, or the key is built from the wrong cells.
                    for (var i = 0; i < numberOfKeys; i++)
                    {
                        if (i != 0)
                            key = key + keySeparator;
                        // Throws if numberOfKeys is greater than the column count; the catch below
                        // turns that into an empty key.
                        key = key + focusedRow.ItemArray[i].ToString().Trim();
                    }
                }

                return key;
            }

            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Uses only the first character of the returned string; an empty result throws here, as
        /// nothing catches it.
        /// </summary>
        public static char GetKeySeparator()
        {
            return Microsoft.Dexterity.Applications.SmartView.Functions.GetKeySeparator.Invoke()[0];
        }
        
        /// <summary>
        /// Returns how many leading columns make up the key for this list, or 0 when it is unknown
        /// or an error occurs. The count must match the column count given by GetKeySql for the
        /// same list.
        /// </summary>
        public static short GetNumberOfKeys(string smartlistId)
        {
            try
            {
                string smartlistPhysicalName;

                switch (SmartListHelper.GetSmartListType(smartlistId, out smartlistPhysicalName))
                {
                    case Enums.SmartListType.Dynamics:
                        // Built-in lists use the fixed tables below, keyed by product and list
                        // number.
                        return GetNumberOfDynamicKeys(new SmartListResource(smartlistId));

                    case Enums.SmartListType.Extender:

                        var extenderResource = new ExtenderResource(smartlistId);

                        // Extender lists have one key field, or two when a second prompt is set;
                        // this matches the one or two field names GetKeySql returns.
                        return (short)(Microsoft.Dexterity.Applications.SmartView.Functions.HasExtenderSecondPrompt.Invoke(extenderResource.Id) ? 2 : 1);

                    case Enums.SmartListType.SmartListBuilder:
                        return Microsoft.Dexterity.Applications.SmartView.Functions.GetNumberOfKeys.Invoke(smartlistPhysicalName);

                    // A zero count makes GetKey return empty text.
                    default: //should never get here
                        return 0;
                }
            }

            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
                return 0;
            }
        }
        /// <summary>
        /// Key counts for built-in lists. Each count must equal the number of comma-separated
        /// columns GetDynamicKeySql returns for the same product and number. For example, system
        /// list 12 returns 6 here and six columns there.
        /// </summary>
        private static short GetNumberOfDynamicKeys(SmartListResource smartlist)
        {
            switch (smartlist.ProductId)
            {
                case Constants.DynamicsDict: //System
                    switch (smartlist.Number)
                    {
                        case 1: //General Ledger - Chart of Accounts
                        case 2: //Customer Maintenance
                        case 3: //Vendor Maintenance
                        case 4: //Item Maintenance
                        case 5: //Employee Maintenance
                        case 17: //Sales Quote Maintenance
                        case 22: //Payment Entry
                        case 27: //Receiving Transaction Entry
                        case 30: //Landed Cost
                        case 31: //Landed Cost Groups
                        case 32: //Payroll Employee Maintenance
                        case Constants.GpAgedTrialBalanceReceivables: //User-defined AgedTrialBalance for Receivables Management
                        case Constants.GpAgedTrialBalancePayables: //User-defined AgedTrialBalance for Payables Management
                            return 1;

                        case 10: //Payroll Transaction Entry
                        case 13: //Summary Financial Transactions
                        case 15: //Customer Address Maintenance
                        case 16: //Vendor Address Maintenance
                        case 23: //Item Vendor Maintenance
                        case 24: //Customer Item Maintenance
                        case 28: //Receiving Line Entry
                        case 36: //Bin Quantities
                            return 2;

                        case 7: //Shipping Documents
                        case 11: //Inventory Transaction Entry
                        case 18: //Checkbooks and Disbursements
                        case 19: //Inventory Transactions
                        case 21: //Shipping Lines
                            return 3;

                        case 6: //Sales Transaction Entry
                        case 8: //Receivables Transaction Entry
                        case 9: //Payables Transaction Entry
                        case 20: //Sales Quote Lines
                            return 4;
                        
                        case 12: //Financial Transactions Entry
                        case 14: //Sorted Financial Transactions
                        case 29: //Sales Tax
                            return 6;

                        // These lists have no key, so no record key is built for them.
                        case 25: //Sales Drilldown
                        case 26: //Purchases Drilldown
                        case 33: //Inventory Transaction Location
                        case 34: //Item Quantity
                        case 35: //Series Post
                            return 0;

                        default:
                            return 0;
                    }

                case Constants.ProjectAccountingDict: //Project Accounting 
                    switch (smartlist.Number)
                    {
                        case 1: //Employee
                        case 2: //Project
                        case 3: //Cost Category
                        case 4: //Equipment
                        case 5: //Miscellaneous Log
                        case 6: //Billing Cycle
                        case 9: //Inventory Item
                        case 15: //Budget Profit Cost Entry
                            return 1;

                        case 7: //Equipment Transaction
                        case 8: //Equipment Log
                        case 10: //Miscellaneous Log Transaction
                        case 11: //Time Sheet
                        case 12: //Receivables Transaction
                        case 13: //Timecard Transaction
                        case 14: //PA Time Sheet
                        case 16: //PA Project Transaction Entry
                        case 17: //PA Billing Transaction Entry
                        case 18: //PA Billing Line Entry
                        case 23: //PA Billing Distribution Entry
                            return 2;

                        default:
                            return 0;
                    }

                case Constants.FixedAssetsDict: //Fixed Assets
                    switch (smartlist.Number)
                    {
                        case 1: //Asset Maintenance
                        case 3: //Depreciation Terms
                            return 1;

                        case 2: //Asset Book Maintenance
                            return 2;

                        default:
                            return 0;
                    }

                case Constants.HumanResourcesDict: //Human Resources
                    switch (smartlist.Number)
                    {
                        case 20: //Application
                            return 1;

                        case 23: //Skill Maintenance
                        case 24: //Applicant Skill Maintenance
                        case 25: //Benefits by Employee
                            return 2;

                        case 26:
                            return 0;
                        default:
                            return 0;
                    }

                case Constants.FieldServiceDict: //Field Service
                    switch (smartlist.Number)
                    {
                        case 26006: //Equipment Transaction Entry
                        case 26009: //Return Distribution
                        case 26010: //Bill of RTV Distribution
                        case 26016: //Return Entry
                        case 26018: //Service RMA Number Maintenance
                            return 1;

                        case 26005: //Call Maintenance
                        case 26007: //Contract Transaction Entry
                        case 26011: //Call/WO Item Mnt
                        case 26012: //Work Order
                        case 26013: //Contract Transaction Entry
                        case 26015: //Return Line
                        case 26017: //Return Line
                        case 26019: //RMA Transaction
                        case 26020: //Return Line
                            return 2;

                        case 26008: //Installation
                        case 26014: //Installation
                            return 3;

                        default:
                            return 0;
                    }

                // Alternates and BOM need three columns; the other work order lists are keyed by
                // one column.
                case Constants.ManufacturingDict: //Manufacturing work orders
                    switch (smartlist.Number)
                    {
                        //Work Order SmartLists
                        case 1: //Work order lists
                        case 4: //Components
                        case 5: //Production transactions
                        case 6: //Production Receipt
                        case 7: //Material Usage
                        case 8: //Variances
                        case 9: //Yield Variances
                            return 1;
                        case 2: //Alternates
                        case 3: //BOM
                            return 3;

                        default:
                            return 0;
                    }

                // Lists 6 and 7 have no key, and so do numbers not listed here; both return 0
                // through the fall-through below.
                case Constants.AnalyticalAccountingDict: //Analytical Accounting
                    switch (smartlist.Number)
                    {
                        case 1: //Transacion Dimension
                        case 4: //Chart of Accounts - Dimension Classification
                            return 1;

                        case 2: //Chart of Accounts - Dimension Values
                            return 2;

                        case 3: //Chart of Accounts - Dimension Codes
                            return 1;
                        
                        case 8: //Analytical Journal Entries
                        case 9: //Analytical Journal Entries by Uncategorized Trx
                            return 1;

                        case 6: //Analytical accounts distribution
                        case 7: //Analytical Accounts Allocation Lines -- not at the moment
                            return 0;
                    }

                    return 0;

                default: //not Microsoft Dynamics GP
                    return 0;
            }
        }

        /// <summary>
        /// Returns the key columns for a built-in list as a column list that ends with ", ", ready
        /// to sit at the front of a select list so that the keys become the first row cells that
        /// GetKey reads. Returns empty text for lists with no key.
        /// </summary>
        public static string GetDynamicKeySql(SmartListResource smartlist)
        {
            switch (smartlist.ProductId)
            {
                case Constants.DynamicsDict: //System
                    switch (smartlist.Number)
                    {
                        case 1: //General Ledger - Chart of Accounts
                            return "GL00100.ACTINDX, ";
                        case 2: //Customer Maintenance
                            return "RM00101.CUSTNMBR, ";
                        case 3: //Vendor Maintenance
                            return "PM00200.VENDORID, ";
                        case 4: //Item Maintenance
                            return "IV00101.ITEMNMBR, ";
                        case 5: //Employee Maintenance
                            return "UPR00100.EMPLOYID, ";
                        case 6: //Sales Transaction Entry
                            return "svSOPTrx.SOPNUMBE, svSOPTrx.SOPTYPE, svSOPTrx.DOCID, svSOPTrx.CUSTNMBR, ";
                        case 7: //Shipping Documents
                            return "svPOPTrx.PONUMBER, svPOPTrx.POTYPE, svPOPTrx.VENDORID, ";
                        case 8: //Receivables Transaction Entry
                            return "svRMTrx.DOCNUMBR, svRMTrx.RMDTYPAL, svRMTrx.CUSTNMBR, svRMTrx.ASI_Document_Status, ";
                        case 9: //Payables Transaction Entry
                            return "svPMTrx.VCHRNMBR, svPMTrx.DOCTYPE, svPMTrx.VENDORID, svPMTrx.ASI_Document_Status, ";
                        case 10: //Payroll Transaction Entry
                            return "UPR10302.EMPLOYID, UPR10302.COMPTRNM, ";
                        case 11: //Inventory Transaction Entry
                            return "IV00102.ITEMNMBR, IV00102.RCRDTYPE, IV00102.LOCNCODE, ";
                        case 12: //Financial Transactions Entry
                            return "svGLTrx.ACTINDX, svGLTrx.JRNENTRY, svGLTrx.ASI_Document_Status, svGLTrx.BCHSOURC, svGLTrx.ORGNATYP, svGLTrx.OPENYEAR, ";
                        case 13: //Summary Financial Transactions
                            return "svGLSum.ACTINDX, svGLSum.YEAR1, ";
                        case 14: //Sorted Financial Transactions
                            return "DTA10200.DTASERIES, DTA10200.DTAREF, DTA10200.SEQNUMBR, DTA10200.GROUPID, DTA10200.CODEID, DTA10200.ACTINDX, ";
                        case 15: //Customer Address Maintenance
                            return "RM00102.CUSTNMBR, RM00102.ADRSCODE, ";
                        case 16: //Vendor Address Maintenance
                            return "PM00300.VENDORID, PM00300.ADRSCODE, ";
                        case 17: //Sales Quote Maintenance
                            return "SOP00200.PROSPID, ";
                        case 18: //Checkbooks and Disbursements
                            return "UPR30300.EMPLOYID, UPR30300.AUCTRLCD, UPR30300.CHEKNMBR, "; 
                        case 19: //Inventory Transactions
                            return "svIVTrx.IVDOCTYP, svIVTrx.DOCNUMBR, svIVTrx.ITEMNMBR, ";
                        case 20: //Sales Quote Lines
                            return "svSOPLine.SOPTYPE, svSOPLine.SOPNUMBE, svSOPLine.CMPNTSEQ, svSOPLine.LNITMSEQ, ";
                        case 21: //Shipping Lines
                            return "svPOPLine.PONUMBER, svPOPLine.ORD, svPOPLine.ITEMNMBR, ";
                        case 22: //Payment Entry
                            return "svBankTrx.CMRECNUM, ";
                        case 23: //Item Vendor Maintenance
                            return "IV00103.ITEMNMBR, IV00103.VENDORID, ";
                        case 24: //Customer Item Maintenance
                            return "SOP60300.ITEMNMBR, SOP60300.CUSTNMBR, ";
                        case 27: //Receiving Transaction Entry
                            return "svReceivingTrx.POPRCTNM, ";
                        case 28: //Receiving Line Entry
                            return "svReceivingLine.POPRCTNM, svReceivingLine.RCPTLNNM, ";
                        case 29: //Sales Tax
                            // The SERIES alias keeps this key column's name distinct in the result
                            // set.
                            return "TX30000.TAXDTLID, TX30000.DOCNUMBR, TX30000.CustomerVendor_ID, TX30000.DOCTYPE, TX30000.SERIES as Series1, TX30000.CURRNIDX, ";
                        case 30: //Landed Cost
                            return "IV41100.Landed_Cost_ID, ";
                        case 31: //Landed Cost Groups
                            return "IV41102.Landed_Cost_Group_ID, ";
                        case 32: //Payroll Employee Maintenance
                            return "UPR00900.EMPLOYID, ";
                            case 36: //Bin Quantities
                            return "IV10200.ITEMNMBR, IV10200.TRXLOCTN, ";
                 
                            case Constants.GpAgedTrialBalanceReceivables: //User-defined AgedTrialBalance for Receivables Management
                            return "RM00101.CUSTNMBR, ";
                        case Constants.GpAgedTrialBalancePayables: //User-defined AgedTrialBalance for Payables Management
                            return "PM00200.VENDORID, ";
                        default:
                            return string.Empty;
                    }

                case Constants.ProjectAccountingDict: //Project Accounting 
                    switch (smartlist.Number)
                    {
                        case 1: //Employee
                            return "PA01101.PACONTNUMBER, ";
                        case 2: //Project
                            return "PA01201.PAPROJNUMBER, ";
                        case 3: //Cost Category
                            return "PA01001.PACOSTCATID, ";
                        case 4: //Equipment
                            return "PA00701.PAEQUIPTID, ";
                        case 5: //Miscellaneous Log
                            return "PA00801.PSMISCID, ";
                        case 6: //Billing Cycle
                            return "PA02000.PABILLCYCLEID, ";

                        case 7: //Equipment Transaction
                            return "PA10500.PAertrxtype, PA10500.PAerdocnumber, ";
                        case 8: //Equipment Log
                            return "PA10100.PAEQLTRX, PA10100.PAEQLOGNO, ";
                        case 9: //Inventory Item
                            return "PA10900.PAIV_Document_No, ";
                        case 10: //Miscellaneous Log Transaction
                            return "PA10200.PSMISCLTRXTYPE, PA10200.PAMISCLDOCNO, ";
                        case 11: //Time Sheet
                            return "PA10000.PATSTYP, PA10000.PATSNO, ";

                        case 12: //Receivables Transaction
                            return "PA30300.PSMISCLTRXTYPE, PA30300.PAMISCLDOCNO, ";
                        case 13: //Timecard Transaction
                            return "PA30200.PAEQLTRX, PA30200.PAEQLOGNO, ";
                        case 14: //PA Time Sheet
                            return "PA30100.PATSTYP, PA30100.PATSNO, ";
                        case 15: //Budget Profit Cost Entry
                            return "PA30900.PAIV_Document_No, ";
                        case 16: //PA Project Transaction Entry
                            return "PA30500.PAertrxtype, PA30500.PAerdocnumber, ";
                        case 17: //PA Billing Transaction Entry
                            return "PA33100.PABILLTRXT, PA33100.PADocnumber20, ";
                        case 18: //PA Billing Line Entry
                            return "PA13100.PABILLTRXT, PA13100.PADocnumber20, ";
                        case 23: //PA Billing Distribution Entry
                            return "PA23100.PABILLTRXT, PA23100.PADocnumber20, ";
                        default:
                            return string.Empty;
                    }

                case Constants.FixedAssetsDict: //Fixed Assets
                    switch (smartlist.Number)
                    {
                        case 1: //Asset Maintenance
                            return "FA00100.ASSETINDEX, ";
                        case 2: //Asset Book Maintenance
                            return "FA00200.ASSETINDEX, FA00200.BOOKINDX, ";
                        case 3: //Depreciation Terms
                            return "FA01400.ASSETINDEX, ";
                        default:
                            return string.Empty;
                    }

                case Constants.HumanResourcesDict: //Human Resources
                    switch (smartlist.Number)
                    {
                        case 20: //Application
                            return "HR2APP12.APPLICANTNUMBER_I, ";
                        case 23: //Skill Maintenance
                            return "UPR00112.EMPLOYID, UPR00112.SEQNUMBR, ";
                        case 24: //Applicant Skill Maintenance
                            return "HR2APP04.APPLICANTNUMBER_I, HR2APP04.ISEQUENCENUMBER_I, ";
                        case 25: //Benefits by Employee
                            // The BENEFIT column is aliased so that the key column has its own
                            // result name.
                            return "BE010130.EMPID_I, BE010130.BENEFIT as BENEFITKEY, ";

                        case 26:
                            return string.Empty;

                        default:
                            return string.Empty;
                    }

                case Constants.FieldServiceDict: //Field Service
                    switch (smartlist.Number)
                    {
                        case 26005: //Call Maintenance
                            return "SVC00200.SRVRECTYPE, SVC00200.CALLNBR, ";
                        case 26012: //Work Order
                            return "SVC30200.SRVRECTYPE, SVC30200.CALLNBR, ";
                        case 26006: //Equipment Transaction Entry
                            return "SVC00300.EQUIPID, ";
                        case 26009: //Return Distribution
                            return "SVC05000.RETDOCID, ";
                        case 26010: //Bill of RTV Distribution
                            return "SVC05600.RTV_Number, ";
                        case 26011: //Call/WO Item Mnt
                            return "SVC06100.WORECTYPE, SVC06100.WORKORDNUM, ";
                        case 26016: //Return Entry
                            return "SVC35000.RETDOCID, ";
                        case 26018: //Service RMA Number Maintenance
                            return "SVC35600.RTV_Number, ";

                        case 26007: //Contract Transaction Entry
                            return "SVC00600.CONSTS, SVC00600.CONTNBR, ";
                        case 26013: //Contract Transaction Entry
                            return "SVC30600.CONSTS, SVC30600.CONTNBR, ";

                        case 26015: //Return Line
                            return "SVC05200.RETDOCID, SVC05200.LNSEQNBR, ";
                        case 26017: //Return Line
                            return "SVC35200.RETDOCID, SVC35200.LNSEQNBR, ";
                        case 26019: //RMA Transaction
                            return "SVC05601.RTV_Number, SVC05601.RTV_Line, ";
                        case 26020: //Return Line
                            return "SVC35601.RTV_Number, SVC35601.RTV_Line, ";

                        case 26008: //Installation
                            return "SVC00601.CONSTS, SVC00601.CONTNBR, SVC00601.LNSEQNBR, ";

                        case 26014: //Installation
                            return "SVC30601.CONSTS, SVC30601.CONTNBR, SVC30601.LNSEQNBR, ";

                        default:
                            return string.Empty;
                    }

                case Constants.ManufacturingDict: //Manufacturing work orders
                    switch (smartlist.Number)
                    {
                        //Work Order SmartLists			
                        case 1: //Work order lists
                            return "IS010001.MANUFACTUREORDER_I, "; 
                        case 2: //Alternates
                            return "MOP1000.MANUFACTUREORDER_I, MOP1000.ITEMNMBR, MOP1000.TO_SITE_I, "; 
                        case 3: //BOM
                            return "EXPV1000.SOPTYPE, EXPV1000.SOPNUMBE, EXPV1000.ITEMNMBR, "; 
                        case 4: //Components
                            return "EXPV1001.PPN_I, "; 
                        case 5: //Production transactions
                            return "WO010032.MANUFACTUREORDER_I, "; 
                        case 6: //Production Receipt
                            return "OSRC1300.MANUFACTUREORDER_I, "; 
                        case 7: //Material Usage
                            return "OSRC1200.MANUFACTUREORDER_I, "; 
                        case 8: //Quantity Variances
                            return "EXPV1002.MANUFACTUREORDER_I, "; 
                        case 9: //Yield Variances
                            return "EXPV1003.MANUFACTUREORDER_I, "; 
                        default:
                            return string.Empty;
                    }

                case Constants.AnalyticalAccountingDict: //Analytical Accounting
                    switch (smartlist.Number)
                    {
                        case 1: //Transaction Dimension
                            return "AAG00400.aaTrxDimID, ";
                        case 2: //Chart of Accounts - Dimension Values
                            return "AAG00401.aaTrxDimID, AAG00401.aaTrxDimCodeID, ";
                        case 3: //Chart of Accounts - Dimension Codes
                            return "AAG00201.aaAcctClassID, ";
                        case 4: //Chart of Accounts - Dimension Classification
                            return "AAG00600.aaTreeID, ";

                        case 8: //Analytical Journal Entries
                        case 9: //Analytical Journal Entries by Uncategorized Trx
                            return "AAG30000.JRNENTRY, ";

                        case 6: //Analytical accounts distribution
                        case 7: //Analytical Accounts Allocation Lines -- not at the moment
                            return string.Empty;

                        default:
                            return string.Empty;
                    }

                default: //not Microsoft Dynamics GP
                    return string.Empty;
            }
        }
        /// <summary>
        /// Trims the key and turns doubled single quotes into single ones. A null, empty or
        /// whitespace-only key comes back unchanged.
        /// </summary>
        public static string FormatKey(string key)
        {
            try
            {
                return string.IsNullOrWhiteSpace(key) ? key : key.Trim().Replace("''", "'");
            }

            catch (ArgumentOutOfRangeException) //this happens when replacing '' with '
            {
                return key;
            }

            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
                return key;
            }
        }

        /// <summary>
        /// Gives the key column of the aged trial balance lists: CUSTNMBR for number 101 and
        /// VENDORID for 102. Other lists get empty text.
        /// </summary>
        public static string GetAgedTrialBalanceKeyField(string smartlistId)
        {
            var smartlist = new SmartListResource(smartlistId);
            return GetAgedTrialBalanceKeyField(smartlist.Number);
        }

        private static string GetAgedTrialBalanceKeyField(int smartlistNumber)
        {
            switch (smartlistNumber)
            {
                case Constants.GpAgedTrialBalanceReceivables:
                    return "CUSTNMBR";
                case Constants.GpAgedTrialBalancePayables:
                    return "VENDORID";
                default:
                    return string.Empty;
            }

        }

        /// <summary>
        /// Returns the key column list for any list type, always ending with ", " when it is not
        /// empty. Returns empty text on error after showing it. The column count must match
        /// GetNumberOfKeys.
        /// </summary>
        public static string GetKeySql(string smartlistId)
        {
            try
            {
                string smartlistPhysicalName;

                switch (SmartListHelper.GetSmartListType(smartlistId, out smartlistPhysicalName))
                {
                    case Enums.SmartListType.Dynamics:
                        return GetDynamicKeySql(new SmartListResource(smartlistId));

                    case Enums.SmartListType.Extender:

                        short fieldTableId, fieldId;
                        var extenderResource = new ExtenderResource(smartlistId);

                        // The first argument pair asks for the extender fields at positions 1 and
                        // 3. The second field is included only when a second prompt exists, which
                        // keeps this in step with the key count of 2 there.
                        return Microsoft.Dexterity.Applications.SmartView.Functions.HasExtenderSecondPrompt.Invoke(extenderResource.Id)
                            ? $"{Microsoft.Dexterity.Applications.SmartView.Functions.GetExtenderFieldName.Invoke(2, extenderResource.Id, 1, false, out fieldTableId, out fieldId)}, {Microsoft.Dexterity.Applications.SmartView.Functions.GetExtenderFieldName.Invoke(2, extenderResource.Id, 3, false, out fieldTableId, out fieldId)}, "
                            : $"{Microsoft.Dexterity.Applications.SmartView.Functions.GetExtenderFieldName.Invoke(2, extenderResource.Id, 1, false, out fieldTableId, out fieldId)}, ";

                    case Enums.SmartListType.SmartListBuilder:
                        return Microsoft.Dexterity.Applications.SmartView.Functions.GetKeySql.Invoke(smartlistPhysicalName);

                    default: //should never get here
                        return string.Empty;
                }
            }

            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
                return string.Empty;
            }
        }

        public KeyHelper()
        {
        }
    }
}
