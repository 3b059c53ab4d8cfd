/*
 * Gathers the fixed numeric and text codes the SmartView code compares against: dictionary IDs,
 * per-product SmartList IDs, series codes with their display names, security, field, goto and
 * extender type codes, and a column cap. The class holds only const members, so it has no state
 * and needs no call order, and each value is copied into the code that uses it at compile time.
 * Many numbers repeat across groups, so a code means something only together with the group or
 * dictionary it is read against.
 */
namespace lanleRa.Dynamics.GP.SmartView
{
    /// <summary>
    /// Being internal, the class is visible only inside this assembly, so a changed value only
    /// needs this assembly rebuilt for every use of it to pick up the new value.
    /// </summary>
    internal class Constants
    {
        /// <summary>
        /// The two prefixes are different single characters, so looking at the first character of a
        /// string is enough to tell which one it starts with.
        /// </summary>
        public const string ExtenderPrefix = ":";
        public const string DynamicsPrefix = ".";

        /// <summary>
        /// Unlike the codes below, this is display text with spaces, so an exact ordinal match
        /// against it depends on case and spacing.
        /// </summary>
        public const string CalculatedFieldsTable = "Calculated fields";

        public const string DefaultRecordsDesc = "records";
        #region SmartView dict
        /// <summary>
        /// Dictionary IDs are short, like the SmartList IDs below. DynamicsDict is 0, which is also
        /// the default of a short field, so an unset dictionary value cannot be told apart from
        /// this one.
        /// </summary>
        public const short DynamicsDict = 0;
        public const short SmartListDict = 1493;
        public const short SmartListBuilderDict = 3830;
        public const short SmartViewDict = 4700;
        public const short FieldServiceDict = 949;
        public const short ProjectAccountingDict = 258;
        public const short ExtenderDict = 3107;
        public const short PoEnhancementsDict = 2277;
        public const short FixedAssetsDict = 309;
        public const short HumanResourcesDict = 414;
        public const short AnalyticalAccountingDict = 3180;
        public const short ManufacturingDict = 346;
        public const short CollectionsManagementDict = 1157;
        public const short CanadianPayrollDict = 7131;
        #endregion
        #region Smartlists
        #region Dynamics smartlists
        /// <summary>
        /// SmartList IDs restart in each product dictionary. For example, 1 is accounts here but
        /// also project contracts, fixed assets, collection notes, SO/MO link and transaction
        /// dimensions below, so an ID only identifies a list when paired with its dictionary. This
        /// group is not contiguous: 25, 26 and 33 to 35 have no constant.
        /// </summary>
        public const short GpSmartListAccounts = 1;
        public const short GpSmartListCustomers = 2;
        public const short GpSmartListVendors = 3;
        public const short GpSmartListItems = 4;
        public const short GpSmartListEmployees = 5;
        public const short GpSmartListSalesTrx = 6;
        public const short GpSmartListPurchaseOrders = 7;
        public const short GpSmartListReceivablesTrx = 8;
        public const short GpSmartListPayablesTrx = 9;
        public const short GpSmartListPayrollTrx = 10;
        public const short GpSmartListItemQuantities = 11;
        public const short GpSmartListAccountTrx = 12;
        public const short GpSmartListAccountSummary = 13;
        public const short GpSmartListMda = 14;
        public const short GpSmartListCustomerAddresses = 15;
        public const short GpSmartListVendorAddresses = 16;
        public const short GpSmartListProspects = 17;
        public const short GpSmartListPayrollHistTrx = 18;
        public const short GpSmartListInventoryTrx = 19;
        public const short GpSmartListSalesLineItems = 20;
        public const short GpSmartListPurchaseLineItems = 21;
        public const short GpSmartListBankTrx = 22;
        public const short GpSmartListVendorItems = 23;
        public const short GpSmartListCustomerItems = 24;
        public const short GpSmartListReceivingsTrx = 27;
        public const short GpSmartListReceivingsLineItems = 28;
        public const short GpSmartListTaxDetailTrx = 29;
        public const short GpSmartListLandedCosts = 30;
        public const short GpSmartListLandedCostGroups = 31;
        public const short GpSmartListEmployeeSummary = 32;
        public const short GpSmartListInventoryPurchaseReceipts = 36;
        #endregion
        #region Project smartlists
        /// <summary>
        /// The project IDs run 1 to 18 and then jump to 23; 19 to 22 have no constant.
        /// </summary>
        public const short ProjectSmartListContracts = 1;
        public const short ProjectSmartListProjects = 2;
        public const short ProjectSmartListCostCategories = 3;
        public const short ProjectSmartListEquipment = 4;
        public const short ProjectSmartListMiscellaneous = 5;
        public const short ProjectSmartListBillingCycle = 6;
        public const short ProjectSmartListEmployeeExpenseTrx = 7;
        public const short ProjectSmartListEquipmentLogTrx = 8;
        public const short ProjectSmartListIvTransferTrx = 9;
        public const short ProjectSmartListMiscLogTrx = 10;
        public const short ProjectSmartListTimesheetTrx = 11;
        public const short ProjectSmartListMiscLogHistTrx = 12;
        public const short ProjectSmartListEquipmentLogHistTrx = 13;
        public const short ProjectSmartListTimesheetHistTrx = 14;
        public const short ProjectSmartListIvTransferHistTrx = 15;
        public const short ProjectSmartListEmployeeExpenseHistTrx = 16;
        public const short ProjectSmartListBillingHistTrx = 17;
        public const short ProjectSmartListBillingWorkTrx = 18;
        public const short ProjectSmartListBillingOpenTrx = 23;
        #endregion
        #region Field Service Smartlists
        /// <summary>
        /// These start at 26005, far above the other groups but still inside the short range, whose
        /// maximum is 32767.
        /// </summary>
        public const short FieldServiceSmartListFieldServiceCalls = 26005;
        public const short FieldServiceSmartListEquipment = 26006;
        public const short FieldServiceSmartListContracts = 26007;
        public const short FieldServiceSmartListContractLines = 26008;
        public const short FieldServiceSmartListRmas = 26009;
        public const short FieldServiceSmartListRtvs = 26010;
        public const short FieldServiceSmartListWorkOrders = 26011;
        public const short FieldServiceSmartListHistFieldServiceCalls = 26012;
        public const short FieldServiceSmartListHistContracts = 26013;
        public const short FieldServiceSmartListHistContractLines = 26014;
        public const short FieldServiceSmartListRmaLines = 26015;
        public const short FieldServiceSmartListHistRmas = 26016;
        public const short FieldServiceSmartListHistRmaLines = 26017;
        public const short FieldServiceSmartListHistRtvs = 26018;
        public const short FieldServiceSmartListRtvLines = 26019;
        public const short FieldServiceSmartListHistRtvLines = 26020;
        #endregion
        #region Canadian Payroll smartlists
        /// <summary>
        /// These reuse 30 to 36, the same numbers as the last entries of the Dynamics group. For
        /// example, 36 is both Employee T4 here and inventory purchase receipts there.
        /// </summary>
        public const short CanadianPayrollSmartListEmployees = 30;
        public const short CanadianPayrollSmartListPaycodeYtd = 31;
        public const short CanadianPayrollSmartListBankedSick = 32;
        public const short CanadianPayrollSmartListBankedOvertime = 33;
        public const short CanadianPayrollSmartListBankedStat = 34;
        public const short CanadianPayrollSmartListBankedLeave = 35;
        public const short CanadianPayrollSmartListEmployeeT4 = 36;
        #endregion
        #region Fixed Assets smartlists
        public const short FixedAssetsSmartListAssets = 1;
        public const short FixedAssetsSmartListAssetBooks = 2;
        public const short FixedAssetsSmartListAssetPurchase = 3;
        #endregion
        #region Collections Management smartlists
        public const short CollectionsManagementSmartListNotes = 1;
        #endregion
        #region Human Resources smartlists
        /// <summary>
        /// The Human Resources IDs start at 20, and 21 and 22 have no constant.
        /// </summary>
        public const short HumanResourcesSmartListApplicant = 20;
        public const short HumanResourcesSmartListEmployeeEducation = 23;
        public const short HumanResourcesSmartListApplicantEducation = 24;
        public const short HumanResourcesSmartListEmployeeBenefit = 25;
        public const short HumanResourcesSmartListPostDatedPayRates = 26;
        #endregion
        #region Manufacturing smartlists
        public const short ManufacturingSmartListSoMoLink = 1;
        public const short ManufacturingSmartListWorkInProcess = 2;
        public const short ManufacturingSmartListSalesDocumentsNotLinkedToManufacturing = 3;
        public const short ManufacturingSmartListBillOfMaterials = 4;
        public const short ManufacturingSmartListManufacturingOrders = 5;
        public const short ManufacturingSmartListRecordedOutsourcingShipments = 6;
        public const short ManufacturingSmartListSuggestedOutsourcingShipments = 7;
        public const short ManufacturingSmartListSuggestedOutsourcingPurchaseOrders = 8;
        public const short ManufacturingSmartListPicklists = 9;
        #endregion
        #region Analytical Accounting smartlists
        /// <summary>
        /// The value 5 has no constant in this group.
        /// </summary>
        public const short AnalyticalAccountingTrxDimensions = 1;
        public const short AnalyticalAccountingTrxDimensionCodes = 2;
        public const short AnalyticalAccountingAccountingClasses = 3;
        public const short AnalyticalAccountingTrees = 4;
        public const short AnalyticalAccountingDistributionQueries = 6;
        public const short AnalyticalAccountingMultilevelQueries = 7;
        public const short AnalyticalAccountingTransactions = 8;
        public const short AnalyticalAccountingDimensionBalances = 9;
        #endregion
        /// <summary>
        /// At 101 and 102, these are above every value in the Dynamics SmartList group, whose
        /// highest entry is 36, so they do not share a number with it.
        /// </summary>
        public const short GpAgedTrialBalanceReceivables = 101;
        public const short GpAgedTrialBalancePayables = 102;
        #endregion
        #region SmartList Series
        /// <summary>
        /// Series codes are int, unlike the short IDs above. No constant has the value 6, and
        /// SeriesOther is 0, which is also the default of an int.
        /// </summary>
        public const int SeriesFinancial = 1;
        public const int SeriesSales = 2;
        public const int SeriesPurchasing = 3;
        public const int SeriesInventory = 4;
        public const int SeriesPayroll = 5;
        public const int SeriesSystem = 7;
        public const int SeriesCompany = 8;
        public const int SeriesOther = 0;

        /// <summary>
        /// Each name pairs with the series code of the matching member name. Nothing in the class
        /// ties a code to its name, so adding a series means adding both constants.
        /// </summary>
        public const string SeriesFinancialName = "Financial";
        public const string SeriesSalesName = "Sales";
        public const string SeriesPurchasingName = "Purchasing";
        public const string SeriesInventoryName = "Inventory";
        public const string SeriesPayrollName = "Payroll";
        public const string SeriesSystemName = "System";
        public const string SeriesCompanyName = "Company";
        public const string SeriesOtherName = "Other";
        #endregion
        #region Security Types
        /// <summary>
        /// Both constants are short. SecurityTypeForm is 2, the same value as SecurityTypeUser in
        /// the int user security group below, so a value from one group cannot be compared with the
        /// other group's constants.
        /// </summary>
        public const short SecurityTypeSmartListObject = 1000;
        public const short SecurityTypeForm = 2;
        #endregion

        #region SmartList Field Types_Data Types
        /// <summary>
        /// The SmartList field types run 1 to 17 with no gaps.
        /// </summary>
        public const int FieldTypeInteger = 1;
        public const int FieldTypeLongInteger = 2;
        public const int FieldTypeDate = 3;
        public const int FieldTypeCurrency = 4;
        public const int FieldTypeString = 5;
        public const int FieldTypeBoolean = 6;
        public const int FieldTypeList = 7;
        public const int FieldTypeIndex = 8;
        public const int FieldTypeAccount = 9;
        public const int FieldTypePhone = 10;
        public const int FieldTypeSsn = 11;
        public const int FieldTypeTime = 12;
        public const int FieldTypeAccountCategory = 13;
        public const int FieldTypePercentage = 14;
        public const int FieldTypeQuantity = 15;
        public const int FieldTypeText = 16;
        public const int FieldTypeMulticurrency = 17;

        /// <summary>
        /// Extender field types use their own numbering, and only currency matches the SmartList
        /// code (4). Extender quantity is 10, which is FieldTypePhone above, and extender
        /// percentage is 9, which is FieldTypeAccount. A type code must therefore be compared
        /// against the set it came from.
        /// </summary>
        public const int ExtenderFieldTypeCurrency = 4;
        public const int ExtenderFieldTypeQuantity = 10;
        public const int ExtenderFieldTypePercentage = 9;
        #endregion

        #region Goto Types
        /// <summary>
        /// The goto types run 1 to 9 with no gaps.
        /// </summary>
        public const int GotoTypeOpenForm = 1;
        public const int GotoTypeRunScript = 2;
        public const int GotoTypeSmartList = 3;
        public const int GotoTypeOpenWebsite = 4;
        public const int GotoTypeOpenFile = 5;
        public const int GotoTypeRunProc = 6;
        public const int GotoTypeExtender = 7;
        public const int GotoTypeDrillDown = 8;
        public const int GotoTypeBuiltIn = 9;
        #endregion

        #region User Security Types
        /// <summary>
        /// These run 1 to 3 and overlap the values of the security types above, so they form a
        /// separate set.
        /// </summary>
        public const int SecurityTypeRole = 1;
        public const int SecurityTypeUser = 2;
        public const int SecurityTypeSmartViewUser = 3;
        #endregion

        #region Extenders

        /// <summary>
        /// The values are 1, 2 and 26, so they are not a sequence and cannot be looped over as a
        /// range.
        /// </summary>
        public const int ExtenderWindow = 1;
        public const int ExtenderForm = 2;
        public const int ExtenderDetailForm = 26;

        #endregion

        /// <summary>
        /// The column cap is 500. The class only holds the number and does not enforce it, so a
        /// limit applies only where other code compares against it.
        /// </summary>
        public const int MaxColumns = 500;
    }
}
