// Plain stand-in for the Dynamics GP runtime's SmartView dictionary resources that SmartView (003) calls:
// its forms (with their functions and procedures), procedures, functions, tables and globals. Procedures and
// functions only answer what the host runner told them (see DexInvocable in Bridge.cs); tables hold the rows
// the runner put in them and the favorites that saving and deleting a favorite leave there.
using System;
using Microsoft.Dexterity.Applications.SmartViewDictionary;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications
{
    public static partial class SmartView
    {
        public static partial class Forms
        {
            public static SmartViewForm SmartView { get; } = new SmartViewForm();
            public static SvBackgroundForm SvBackground { get; } = new SvBackgroundForm();
            public static SvExternalUsersForm SvExternalUsers { get; } = new SvExternalUsersForm();
            public static RegKeyObjectForm RegKeyObject { get; } = new RegKeyObjectForm();
            public static SvInstallForm SvInstall { get; } = new SvInstallForm();
            public static SvMulticompanyInstallForm SvMulticompanyInstall { get; } = new SvMulticompanyInstallForm();
        }

        public static partial class Functions
        {
            public static CanUserCreateTablesFunction CanUserCreateTables { get; } = new CanUserCreateTablesFunction();
            public static DisplayFavoriteFunction DisplayFavorite { get; } = new DisplayFavoriteFunction();
            public static FavoriteExistsFunction FavoriteExists { get; } = new FavoriteExistsFunction();
            public static FillExtenderFieldListFunction FillExtenderFieldList { get; } = new FillExtenderFieldListFunction();
            public static FillExtenderFormFieldListFunction FillExtenderFormFieldList { get; } = new FillExtenderFormFieldListFunction();
            public static FillSmartListBuilderFieldListFunction FillSmartListBuilderFieldList { get; } = new FillSmartListBuilderFieldListFunction();
            public static FillSmartListCompanyListFunction FillSmartListCompanyList { get; } = new FillSmartListCompanyListFunction();
            public static FillSmartListGotoListFunction FillSmartListGotoList { get; } = new FillSmartListGotoListFunction();
            public static GetAgedTrialBalanceSqlFunction GetAgedTrialBalanceSql { get; } = new GetAgedTrialBalanceSqlFunction();
            public static GetBuiltInGoToNumberFunction GetBuiltInGoToNumber { get; } = new GetBuiltInGoToNumberFunction();
            public static GetDefaultGotoFunction GetDefaultGoto { get; } = new GetDefaultGotoFunction();
            public static GetDefaultRecordsFunction GetDefaultRecords { get; } = new GetDefaultRecordsFunction();
            public static GetDictionaryVersionFunction GetDictionaryVersion { get; } = new GetDictionaryVersionFunction();
            public static GetDynamicsListSqlFunction GetDynamicsListSql { get; } = new GetDynamicsListSqlFunction();
            public static GetExtenderFieldNameFunction GetExtenderFieldName { get; } = new GetExtenderFieldNameFunction();
            public static GetExtenderTableSqlFunction GetExtenderTableSql { get; } = new GetExtenderTableSqlFunction();
            public static GetExtenderWindowSqlFunction GetExtenderWindowSql { get; } = new GetExtenderWindowSqlFunction();
            public static GetFavoriteStatusFunction GetFavoriteStatus { get; } = new GetFavoriteStatusFunction();
            public static GetFieldCountFunction GetFieldCount { get; } = new GetFieldCountFunction();
            public static GetFixedRestrictionSqlFunction GetFixedRestrictionSql { get; } = new GetFixedRestrictionSqlFunction();
            public static GetFormattedStringSqlFunction GetFormattedStringSql { get; } = new GetFormattedStringSqlFunction();
            public static GetGoToSmartListFunction GetGoToSmartList { get; } = new GetGoToSmartListFunction();
            public static GetGotoTypeFunction GetGotoType { get; } = new GetGotoTypeFunction();
            public static GetGroupByClauseFunction GetGroupByClause { get; } = new GetGroupByClauseFunction();
            public static GetInstanceNameFunction GetInstanceName { get; } = new GetInstanceNameFunction();
            public static GetKeySeparatorFunction GetKeySeparator { get; } = new GetKeySeparatorFunction();
            public static GetKeySqlFunction GetKeySql { get; } = new GetKeySqlFunction();
            public static GetMessageStringFunction GetMessageString { get; } = new GetMessageStringFunction();
            public static GetNegativeFieldSqlFunction GetNegativeFieldSql { get; } = new GetNegativeFieldSqlFunction();
            public static GetNumberOfKeysFunction GetNumberOfKeys { get; } = new GetNumberOfKeysFunction();
            public static GetOpenSmartListFilterFunction GetOpenSmartListFilter { get; } = new GetOpenSmartListFilterFunction();
            public static GetSmartListBuilderListSqlFunction GetSmartListBuilderListSql { get; } = new GetSmartListBuilderListSqlFunction();
            public static GetSmartViewDefaultCloseOnSwitchFunction GetSmartViewDefaultCloseOnSwitch { get; } = new GetSmartViewDefaultCloseOnSwitchFunction();
            public static GetTableNameFunction GetTableName { get; } = new GetTableNameFunction();
            public static GetTableSqlFunction GetTableSql { get; } = new GetTableSqlFunction();
            public static HasExtenderSecondPromptFunction HasExtenderSecondPrompt { get; } = new HasExtenderSecondPromptFunction();
            public static IsCompanySelectedForFavoriteFunction IsCompanySelectedForFavorite { get; } = new IsCompanySelectedForFavoriteFunction();
            public static IsFavoriteLockedFunction IsFavoriteLocked { get; } = new IsFavoriteLockedFunction();
            public static IsFieldSelectedForFavoriteFunction IsFieldSelectedForFavorite { get; } = new IsFieldSelectedForFavoriteFunction();
            public static IsMulticompanyFunction IsMulticompany { get; } = new IsMulticompanyFunction();
            public static IsRoleSelectedForFavoriteFunction IsRoleSelectedForFavorite { get; } = new IsRoleSelectedForFavoriteFunction();
            public static IsSmartViewUserSelectedForFavoriteFunction IsSmartViewUserSelectedForFavorite { get; } = new IsSmartViewUserSelectedForFavoriteFunction();
            public static IsUserSelectedForFavoriteFunction IsUserSelectedForFavorite { get; } = new IsUserSelectedForFavoriteFunction();
            public static ModifiedSmartListExistsFunction ModifiedSmartListExists { get; } = new ModifiedSmartListExistsFunction();
            public static TableExistsFunction TableExists { get; } = new TableExistsFunction();
        }

        public static partial class Procedures
        {
            public static AddNewListProcedure AddNewList { get; } = new AddNewListProcedure();
            public static AsiPurchasingTransactionsGoToButtonProcedure AsiPurchasingTransactionsGoToButton { get; } = new AsiPurchasingTransactionsGoToButtonProcedure();
            public static CloseSmartViewWindowsProcedure CloseSmartViewWindows { get; } = new CloseSmartViewWindowsProcedure();
            public static CmTransactionsGoToButtonProcedure CmTransactionsGoToButton { get; } = new CmTransactionsGoToButtonProcedure();
            public static DeleteFavoriteProcedure DeleteFavorite { get; } = new DeleteFavoriteProcedure();
            public static GetCurrencySettingsProcedure GetCurrencySettings { get; } = new GetCurrencySettingsProcedure();
            public static GetExtenderFieldDetailsProcedure GetExtenderFieldDetails { get; } = new GetExtenderFieldDetailsProcedure();
            public static GetSmartListBuilderFieldDetailsProcedure GetSmartListBuilderFieldDetails { get; } = new GetSmartListBuilderFieldDetailsProcedure();
            public static GetSmartListCompanyDetailsProcedure GetSmartListCompanyDetails { get; } = new GetSmartListCompanyDetailsProcedure();
            public static GetSmartListGotoDetailsProcedure GetSmartListGotoDetails { get; } = new GetSmartListGotoDetailsProcedure();
            public static GlTransactionGoToButtonProcedure GlTransactionGoToButton { get; } = new GlTransactionGoToButtonProcedure();
            public static HandleAaGotoProcedure HandleAaGoto { get; } = new HandleAaGotoProcedure();
            public static HandleExtenderGotoProcedure HandleExtenderGoto { get; } = new HandleExtenderGotoProcedure();
            public static HandleFieldServiceGotoProcedure HandleFieldServiceGoto { get; } = new HandleFieldServiceGotoProcedure();
            public static HandleFixedAssetsGotoProcedure HandleFixedAssetsGoto { get; } = new HandleFixedAssetsGotoProcedure();
            public static HandleGoToProcedure HandleGoTo { get; } = new HandleGoToProcedure();
            public static HandleHrGotoProcedure HandleHrGoto { get; } = new HandleHrGotoProcedure();
            public static HandleManufacturingGotoProcedure HandleManufacturingGoto { get; } = new HandleManufacturingGotoProcedure();
            public static HandleProjectAccountingGotoProcedure HandleProjectAccountingGoto { get; } = new HandleProjectAccountingGotoProcedure();
            public static HandleThirdPartyGoToProcedure HandleThirdPartyGoTo { get; } = new HandleThirdPartyGoToProcedure();
            public static InventoryTransactionsGoToButtonProcedure InventoryTransactionsGoToButton { get; } = new InventoryTransactionsGoToButtonProcedure();
            public static OpenSmartListBuilderProcedure OpenSmartListBuilder { get; } = new OpenSmartListBuilderProcedure();
            public static OpenSmartViewProcedure OpenSmartView { get; } = new OpenSmartViewProcedure();
            public static PayablesTransactionsGoToButtonProcedure PayablesTransactionsGoToButton { get; } = new PayablesTransactionsGoToButtonProcedure();
            public static PopLineItemsGoToButtonProcedure PopLineItemsGoToButton { get; } = new PopLineItemsGoToButtonProcedure();
            public static PopReceiptLineGoToButtonProcedure PopReceiptLineGoToButton { get; } = new PopReceiptLineGoToButtonProcedure();
            public static PopReceiptsGoToButtonProcedure PopReceiptsGoToButton { get; } = new PopReceiptsGoToButtonProcedure();
            public static ReceivablesTransactionsGoToButtonProcedure ReceivablesTransactionsGoToButton { get; } = new ReceivablesTransactionsGoToButtonProcedure();
            public static RemoveAllFavoriteColumnsProcedure RemoveAllFavoriteColumns { get; } = new RemoveAllFavoriteColumnsProcedure();
            public static RemoveAllFavoriteCompaniesProcedure RemoveAllFavoriteCompanies { get; } = new RemoveAllFavoriteCompaniesProcedure();
            public static RemoveAllFavoriteFilterFieldsProcedure RemoveAllFavoriteFilterFields { get; } = new RemoveAllFavoriteFilterFieldsProcedure();
            public static RemoveAllFavoriteGroupsProcedure RemoveAllFavoriteGroups { get; } = new RemoveAllFavoriteGroupsProcedure();
            public static RemoveAllFavoriteRestrictionsProcedure RemoveAllFavoriteRestrictions { get; } = new RemoveAllFavoriteRestrictionsProcedure();
            public static RemoveAllFavoriteStatusesProcedure RemoveAllFavoriteStatuses { get; } = new RemoveAllFavoriteStatusesProcedure();
            public static RemoveAllFavoriteUsersProcedure RemoveAllFavoriteUsers { get; } = new RemoveAllFavoriteUsersProcedure();
            public static SaveAgedTrialBalanceOptionsProcedure SaveAgedTrialBalanceOptions { get; } = new SaveAgedTrialBalanceOptionsProcedure();
            public static SaveFavoriteProcedure SaveFavorite { get; } = new SaveFavoriteProcedure();
            public static SaveFavoriteColumnProcedure SaveFavoriteColumn { get; } = new SaveFavoriteColumnProcedure();
            public static SaveFavoriteCompanyProcedure SaveFavoriteCompany { get; } = new SaveFavoriteCompanyProcedure();
            public static SaveFavoriteFilterFieldProcedure SaveFavoriteFilterField { get; } = new SaveFavoriteFilterFieldProcedure();
            public static SaveFavoriteGroupProcedure SaveFavoriteGroup { get; } = new SaveFavoriteGroupProcedure();
            public static SaveFavoriteStatusProcedure SaveFavoriteStatus { get; } = new SaveFavoriteStatusProcedure();
            public static SaveFavoriteUserProcedure SaveFavoriteUser { get; } = new SaveFavoriteUserProcedure();
            public static SaveReminderProcedure SaveReminder { get; } = new SaveReminderProcedure();
            public static SetUserPasswordGlobalsProcedure SetUserPasswordGlobals { get; } = new SetUserPasswordGlobalsProcedure();
            public static SopLineItemsGoToButtonProcedure SopLineItemsGoToButton { get; } = new SopLineItemsGoToButtonProcedure();
            public static SvUpdateSvTrackingProcedure SvUpdateSvTracking { get; } = new SvUpdateSvTrackingProcedure();
            public static UpdateListProcedure UpdateList { get; } = new UpdateListProcedure();
            public static UsPayrollTransactionsGoToButtonProcedure UsPayrollTransactionsGoToButton { get; } = new UsPayrollTransactionsGoToButtonProcedure();
        }

        public static partial class Tables
        {
            public static SvSmartListsTable SvSmartLists { get; } = new SvSmartListsTable();
            public static SvFavoritesTable SvFavorites { get; } = new SvFavoritesTable();
            public static SvExternalUsersTable SvExternalUsers { get; } = new SvExternalUsersTable();
            public static SvCustomExportFormatsTable SvCustomExportFormats { get; } = new SvCustomExportFormatsTable();
            public static SvFavoriteGroupingTable SvFavoriteGrouping { get; } = new SvFavoriteGroupingTable();
            public static SvFavoriteAgedTrialBalanceOptionsTable SvFavoriteAgedTrialBalanceOptions { get; } = new SvFavoriteAgedTrialBalanceOptionsTable();
            public static SvFavoriteColumnsTable SvFavoriteColumns { get; } = new SvFavoriteColumnsTable();
            public static SvSmartConnectSetupTable SvSmartConnectSetup { get; } = new SvSmartConnectSetupTable();
            public static SvConnectionStringTable SvConnectionString { get; } = new SvConnectionStringTable();
        }

        public static partial class Globals
        {
            public static FieldReadOnly<int> SmartViewCommandTimeout { get; } = new FieldReadOnly<int>("SmartViewCommandTimeout");
            public static FieldReadOnly<bool> SmartViewDebug { get; } = new FieldReadOnly<bool>("SmartViewDebug");
            public static FieldReadOnly<bool> SmartViewDisplayEditorMode { get; } = new FieldReadOnly<bool>("SmartViewDisplayEditorMode");
            public static FieldReadOnly<int> SmartViewExcelExport { get; } = new FieldReadOnly<int>("SmartViewExcelExport");
            public static FieldReadOnly<string> SmartViewPassword { get; } = new FieldReadOnly<string>("SmartViewPassword");
            public static FieldReadOnly<string> SmartViewUserId { get; } = new FieldReadOnly<string>("SmartViewUserId");
        }
    }
}

namespace Microsoft.Dexterity.Applications.SmartViewDictionary
{
    /// <summary>
    /// This form class and the next two are empty here, so none of their windows, procedures or
    /// functions can be reached, unlike the runtime's form classes, which expose them.
    /// </summary>
    public class SmartViewForm : DexForm { }

    public class SvBackgroundForm : DexForm { }

    public class SvMulticompanyInstallForm : DexForm { }

    public class SvExternalUsersForm : DexForm
    {
        public SvExternalUsersFunctions Functions { get; } = new SvExternalUsersFunctions();

        public class SvExternalUsersFunctions : DexResourceGroup
        {
            public EncryptFunction Encrypt { get; } = new EncryptFunction();
            public DecryptFunction Decrypt { get; } = new DecryptFunction();
        }

        public class EncryptFunction : DexFunction<string, string> { }
        public class DecryptFunction : DexFunction<string, string> { }
    }

    public class RegKeyObjectForm : DexForm
    {
        public RegKeyObjectFunctions Functions { get; } = new RegKeyObjectFunctions();

        public class RegKeyObjectFunctions : DexResourceGroup
        {
            public IsProductRegisteredFunction IsProductRegistered { get; } = new IsProductRegisteredFunction();
        }

        // The licence check stays in force: the product is never registered with this stand-in. The
        // original answers false whatever the runner or a test told it to answer, and Invoke returns
        // false whatever a handler sets.
        public class IsProductRegisteredFunction : DexInvocable<DexFunction<bool, bool>.InvokeEventArgs>
        {
            public IsProductRegisteredFunction()
            {
                InvokeAfterOriginal += (sender, e) => e.result = false;
            }

            public bool Invoke(bool flag)
            {
                Run(flag);
                return false;
            }
        }
    }

    public class SvInstallForm : DexForm
    {
        public SvInstallProcedures Procedures { get; } = new SvInstallProcedures();

        public class SvInstallProcedures : DexResourceGroup
        {
            public AddFieldsProcedure AddFields { get; } = new AddFieldsProcedure();
            public AddListItemsProcedure AddListItems { get; } = new AddListItemsProcedure();
            public CheckForMissingSmartListBuilderPhysicalNamesProcedure CheckForMissingSmartListBuilderPhysicalNames { get; } = new CheckForMissingSmartListBuilderPhysicalNamesProcedure();
        }

        public class AddFieldsProcedure : DexProcedure { }
        public class AddListItemsProcedure : DexProcedure { }
        public class CheckForMissingSmartListBuilderPhysicalNamesProcedure : DexProcedure { }
    }

    public class CanUserCreateTablesFunction : DexFunction<string, bool> { }
    public class DisplayFavoriteFunction : DexFunction<int, short, string, bool> { }
    public class FavoriteExistsFunction : DexFunction<int, bool> { }
    public class FillExtenderFieldListFunction : DexFunction<short, bool, short> { }
    public class FillExtenderFormFieldListFunction : DexFunction<string, bool, bool, short> { }
    public class FillSmartListBuilderFieldListFunction : DexFunction<string, short> { }
    public class FillSmartListCompanyListFunction : DexFunction<string, short> { }
    public class FillSmartListGotoListFunction : DexFunction<string, short> { }
    public class GetAgedTrialBalanceSqlFunction : DexFunction<short, DateTime, bool, bool, bool, string> { }
    public class GetDefaultGotoFunction : DexFunction<string, short> { }
    public class GetDefaultRecordsFunction : DexFunction<string, int> { }
    public class GetDictionaryVersionFunction : DexFunction<string> { }
    public class GetDynamicsListSqlFunction : DexFunction<string, short, string> { }
    public class GetExtenderTableSqlFunction : DexFunction<int, string, string> { }
    public class GetExtenderWindowSqlFunction : DexFunction<short, string> { }
    public class GetFavoriteStatusFunction : DexFunction<int, short, bool> { }
    public class GetFieldCountFunction : DexFunction<short, short, int> { }
    public class GetFixedRestrictionSqlFunction : DexFunction<string, string> { }
    public class GetFormattedStringSqlFunction : DexFunction<string, string, string> { }
    public class GetGoToSmartListFunction : DexFunction<string, short, string> { }
    public class GetGotoTypeFunction : DexFunction<string, short, short> { }
    public class GetGroupByClauseFunction : DexFunction<string, string> { }
    public class GetInstanceNameFunction : DexFunction<string> { }
    public class GetKeySeparatorFunction : DexFunction<string> { }
    public class GetKeySqlFunction : DexFunction<string, string> { }
    public class GetMessageStringFunction : DexFunction<short, short, string> { }
    public class GetNegativeFieldSqlFunction : DexFunction<string, string, short, short, short, short, string> { }
    public class GetNumberOfKeysFunction : DexFunction<string, short> { }
    public class GetOpenSmartListFilterFunction : DexFunction<string, short, string, string> { }
    public class GetSmartListBuilderListSqlFunction : DexFunction<string, short, short, string, string> { }
    public class GetSmartViewDefaultCloseOnSwitchFunction : DexFunction<bool> { }
    public class GetTableNameFunction : DexFunction<string, short, string> { }
    public class GetTableSqlFunction : DexFunction<string, string, string> { }
    public class HasExtenderSecondPromptFunction : DexFunction<string, bool> { }
    public class IsCompanySelectedForFavoriteFunction : DexFunction<int, short, bool> { }
    public class IsFavoriteLockedFunction : DexFunction<int, bool> { }
    public class IsMulticompanyFunction : DexFunction<string, bool> { }
    public class IsRoleSelectedForFavoriteFunction : DexFunction<int, string, bool> { }
    public class IsSmartViewUserSelectedForFavoriteFunction : DexFunction<int, string, bool> { }
    public class IsUserSelectedForFavoriteFunction : DexFunction<int, string, bool> { }
    public class ModifiedSmartListExistsFunction : DexFunction<short, short, bool> { }
    public class TableExistsFunction : DexFunction<short, string, bool> { }

    // Functions with out parameters: Run fills the out values in the array it is handed.
    public class GetBuiltInGoToNumberFunction : DexInvocable<DexFunction<short>.InvokeEventArgs>
    {
        public short Invoke(string smartlistId, short gotoNumber, out short productKey)
        {
            var values = new object[] { smartlistId, gotoNumber, null };
            // The runner must put a boxed short in slot 2, because a slot left null makes the
            // unboxing below throw NullReferenceException; the runtime hands back the parameter's
            // empty value instead.
            var result = Run(values).result;
            productKey = (short)values[2];
            return result;
        }
    }

    public class GetExtenderFieldNameFunction : DexInvocable<DexFunction<string>.InvokeEventArgs>
    {
        public string Invoke(short extenderType, string extenderId, short fieldPosition, bool flag, out short fieldTableId, out short fieldId)
        {
            var values = new object[] { extenderType, extenderId, fieldPosition, flag, null, null };
            var result = Run(values).result;
            fieldTableId = (short)values[4];
            fieldId = (short)values[5];
            return result;
        }
    }

    public class IsFieldSelectedForFavoriteFunction : DexInvocable<DexFunction<bool>.InvokeEventArgs>
    {
        public bool Invoke(int favoriteNumber, short tableNumber, short fieldNumber, out short columnNumber, out short sortColumn,
            out short sortOrder, out short footerSummaryMethod, out short groupSummaryMethod)
        {
            var values = new object[] { favoriteNumber, tableNumber, fieldNumber, null, null, null, null, null };
            var result = Run(values).result;
            columnNumber = (short)values[3];
            sortColumn = (short)values[4];
            sortOrder = (short)values[5];
            footerSummaryMethod = (short)values[6];
            groupSummaryMethod = (short)values[7];
            return result;
        }
    }

    public class AddNewListProcedure : DexProcedure<string> { }
    public class CloseSmartViewWindowsProcedure : DexProcedure { }
    public class OpenSmartViewProcedure : DexProcedure<int> { }
    public class UpdateListProcedure : DexProcedure<string> { }
    public class AsiPurchasingTransactionsGoToButtonProcedure : DexProcedure<string, short, string, short> { }
    public class CmTransactionsGoToButtonProcedure : DexProcedure<string, short> { }
    // The host removes the favorite's record from its favorites table.
    public class DeleteFavoriteProcedure : DexProcedure<int>
    {
        public DeleteFavoriteProcedure()
        {
            InvokeAfterOriginal += (sender, e) =>
            {
                var favorites = SmartView.Tables.SvFavorites;
                favorites.FavoriteNumber.Value = e.inParam1;
                favorites.Remove();
                favorites.Close();
            };
        }
    }
    public class GlTransactionGoToButtonProcedure : DexProcedure<int, int, int, string, short, string, short> { }
    public class HandleAaGotoProcedure : DexProcedure<short, short, string, string> { }
    public class HandleExtenderGotoProcedure : DexProcedure<short, string, string, string, short> { }
    public class HandleFieldServiceGotoProcedure : DexProcedure<short, short, string, string, string> { }
    public class HandleFixedAssetsGotoProcedure : DexProcedure<short, short, string, string> { }
    public class HandleGoToProcedure : DexProcedure<string, short, string> { }
    public class HandleHrGotoProcedure : DexProcedure<short, short, string, string> { }
    public class HandleManufacturingGotoProcedure : DexProcedure<short, short, string, string, string> { }
    public class HandleProjectAccountingGotoProcedure : DexProcedure<short, short, string, string> { }
    public class HandleThirdPartyGoToProcedure : DexProcedure<short, short, int, string> { }
    public class InventoryTransactionsGoToButtonProcedure : DexProcedure<string, string, string, short> { }
    public class OpenSmartListBuilderProcedure : DexProcedure<string> { }
    public class PayablesTransactionsGoToButtonProcedure : DexProcedure<string, short, string, int, short> { }
    public class PopLineItemsGoToButtonProcedure : DexProcedure<string, int, string, short> { }
    public class PopReceiptLineGoToButtonProcedure : DexProcedure<string, int, string, short> { }
    public class PopReceiptsGoToButtonProcedure : DexProcedure<string, int, string, short> { }
    public class ReceivablesTransactionsGoToButtonProcedure : DexProcedure<string, short, string, int, short> { }
    public class RemoveAllFavoriteColumnsProcedure : DexProcedure<int> { }
    public class RemoveAllFavoriteCompaniesProcedure : DexProcedure<int> { }
    public class RemoveAllFavoriteFilterFieldsProcedure : DexProcedure<int> { }
    public class RemoveAllFavoriteGroupsProcedure : DexProcedure<int> { }
    public class RemoveAllFavoriteRestrictionsProcedure : DexProcedure<int> { }
    public class RemoveAllFavoriteStatusesProcedure : DexProcedure<int> { }
    public class RemoveAllFavoriteUsersProcedure : DexProcedure<int> { }
    // The host keeps a favorite's aged trial balance options in their table.
    public class SaveAgedTrialBalanceOptionsProcedure : DexProcedure<int, DateTime, bool, bool, bool>
    {
        public SaveAgedTrialBalanceOptionsProcedure()
        {
            InvokeAfterOriginal += (sender, e) =>
            {
                var options = SmartView.Tables.SvFavoriteAgedTrialBalanceOptions;
                options.FavoriteNumber.Value = e.inParam1;
                options.AgingDate.Value = e.inParam2;
                options.SvAtbDisplayDetails.Value = e.inParam3;
                options.SvAtbExcludeFullyPaid.Value = e.inParam4;
                options.SvAtbExcludeCredits.Value = e.inParam5;
                options.Save();
                options.Close();
            };
        }
    }
    public class SaveFavoriteColumnProcedure : DexProcedure<int, short, short, short, short, short, short, short> { }
    public class SaveFavoriteCompanyProcedure : DexProcedure<int, short> { }
    public class SaveFavoriteFilterFieldProcedure : DexProcedure<int, short, short, short, short, short> { }
    public class SaveFavoriteGroupProcedure : DexProcedure<int, short, short, short> { }
    public class SaveFavoriteStatusProcedure : DexProcedure<int, short> { }
    public class SaveFavoriteUserProcedure : DexProcedure<int, short, string> { }
    public class SaveReminderProcedure : DexProcedure<int, short, string, short, short, decimal, short> { }
    public class SetUserPasswordGlobalsProcedure : DexProcedure { }
    public class SopLineItemsGoToButtonProcedure : DexProcedure<short, string, int, int, short> { }
    public class SvUpdateSvTrackingProcedure : DexProcedure<string, short> { }
    public class UsPayrollTransactionsGoToButtonProcedure : DexProcedure<string, int, short> { }

    // Procedures with out or ref parameters: Run fills the out values in the array it is handed.
    public class GetCurrencySettingsProcedure : DexInvocable<DexInvokeEventArgs>
    {
        public void Invoke(string currencyId, out string currencySymbol, out short decimalSymbolType, out bool isSymbolFront, out short negativeValueFormat,
            out short clearZeros, out short currencyDecimalPlaces, out short totalAmountDecimalPlaces, out short exchangeRateDecimalPlaces)
        {
            var values = new object[] { currencyId, null, null, null, null, null, null, null, null };
            // Each out slot must come back holding a value of the type it is cast to, because a
            // null slot makes the unboxing below throw; the runtime hands back an empty value for
            // a parameter its script leaves unset.
            Run(values);
            currencySymbol = (string)values[1];
            decimalSymbolType = (short)values[2];
            isSymbolFront = (bool)values[3];
            negativeValueFormat = (short)values[4];
            clearZeros = (short)values[5];
            currencyDecimalPlaces = (short)values[6];
            totalAmountDecimalPlaces = (short)values[7];
            exchangeRateDecimalPlaces = (short)values[8];
        }
    }

    public class GetExtenderFieldDetailsProcedure : DexInvocable<DexInvokeEventArgs>
    {
        public void Invoke(short extenderType, string extenderId, short fieldIndex, out string displayName, out string sqlScript, out short extenderFieldType,
            out short decimals, out int fieldNumber, out short numberType)
        {
            var values = new object[] { extenderType, extenderId, fieldIndex, null, null, null, null, null, null };
            Run(values);
            displayName = (string)values[3];
            sqlScript = (string)values[4];
            extenderFieldType = (short)values[5];
            decimals = (short)values[6];
            fieldNumber = (int)values[7];
            numberType = (short)values[8];
        }
    }

    public class GetSmartListBuilderFieldDetailsProcedure : DexInvocable<DexInvokeEventArgs>
    {
        public void Invoke(int fieldIndex, string smartlistId, out short tableNumber, out short fieldNumber, out short fieldType, out short decimals,
            out string calculation, out string physicalName, out bool usePercentSymbol, out bool useCurrencySymbol, out bool useThousands,
            out short stringFormat, out string mask, out bool displayAsAccount, out bool displayAsNote, out bool negativeValues, out short negativeTable,
            out short negativeField, out string displayName, out bool fieldSelected, out short summaryMethod, out short calculationMethod, out bool displayBlankDates)
        {
            // All 23 slots start null and only slots 0 and 1 are set, so the runner has to fill
            // slots 2 to 22, or the first unboxing of an unfilled slot below throws.
            var values = new object[23];
            values[0] = fieldIndex;
            values[1] = smartlistId;
            Run(values);
            tableNumber = (short)values[2];
            fieldNumber = (short)values[3];
            fieldType = (short)values[4];
            decimals = (short)values[5];
            calculation = (string)values[6];
            physicalName = (string)values[7];
            usePercentSymbol = (bool)values[8];
            useCurrencySymbol = (bool)values[9];
            useThousands = (bool)values[10];
            stringFormat = (short)values[11];
            mask = (string)values[12];
            displayAsAccount = (bool)values[13];
            displayAsNote = (bool)values[14];
            negativeValues = (bool)values[15];
            negativeTable = (short)values[16];
            negativeField = (short)values[17];
            displayName = (string)values[18];
            fieldSelected = (bool)values[19];
            summaryMethod = (short)values[20];
            calculationMethod = (short)values[21];
            displayBlankDates = (bool)values[22];
        }
    }

    public class GetSmartListCompanyDetailsProcedure : DexInvocable<DexInvokeEventArgs>
    {
        public void Invoke(short companyIndex, out string intercompanyId, out string companyName)
        {
            var values = new object[] { companyIndex, null, null };
            Run(values);
            intercompanyId = (string)values[1];
            companyName = (string)values[2];
        }
    }

    public class GetSmartListGotoDetailsProcedure : DexInvocable<DexInvokeEventArgs>
    {
        public void Invoke(short gotoIndex, out string name, out short number)
        {
            var values = new object[] { gotoIndex, null, null };
            Run(values);
            name = (string)values[1];
            number = (short)values[2];
        }
    }

    // The favorite number goes in and comes back as the host leaves it; the host keeps a numbered
    // favorite's record in its favorites table.
    public class SaveFavoriteProcedure : DexInvocable<DexInvokeEventArgs>
    {
        public void Invoke(ref int favoriteNumber, string favoriteName, string smartlistId, string searchString, string filter, string filterDescription,
            short favoriteType, bool allUsers, bool allCompanies, int maxRecords)
        {
            var values = new object[] { favoriteNumber, favoriteName, smartlistId, searchString, filter, filterDescription, favoriteType, allUsers, allCompanies, maxRecords };
            Run(values);
            favoriteNumber = (int)values[0];
            if (favoriteNumber != 0)
            {
                var favorites = SmartView.Tables.SvFavorites;
                favorites.Clear();
                favorites.FavoriteNumber.Value = favoriteNumber;
                favorites.SmartListId.Value = smartlistId;
                favorites.FavoriteName.Value = favoriteName;
                favorites.AllUsers.Value = allUsers;
                favorites.AllCompanies.Value = allCompanies;
                favorites.MaxRecords.Value = maxRecords;
                favorites.RestrictionText.Value = filter;
                favorites.RestrictionDescription.Value = filterDescription;
                favorites.Save();
                favorites.Close();
            }
        }
    }

    // The lists SmartView offers, by id.
    public class SvSmartListsTable : DexTable
    {
        public FieldReadOnly<string> SmartListId { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<string> SmartListName { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<short> ProductId { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<short> Series { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<short> SmartListNumber { get; } = new FieldReadOnly<short>();

        public SvSmartListsTable() : base("SmartListId") { }
    }

    // Key 2 reads a list's favorites.
    public class SvFavoritesTable : DexTable
    {
        public FieldReadOnly<int> FavoriteNumber { get; } = new FieldReadOnly<int>();
        public FieldReadOnly<string> SmartListId { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<string> FavoriteName { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<bool> AllUsers { get; } = new FieldReadOnly<bool>();
        public FieldReadOnly<bool> AllCompanies { get; } = new FieldReadOnly<bool>();
        public FieldReadOnly<int> MaxRecords { get; } = new FieldReadOnly<int>();
        public FieldReadOnly<string> RestrictionDescription { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<string> RestrictionText { get; } = new FieldReadOnly<string>();

        public SvFavoritesTable() : base("FavoriteNumber", "SmartListId,FavoriteNumber") { }
    }

    public class SvExternalUsersTable : DexTable
    {
        public FieldReadOnly<string> UserId { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<string> UserName { get; } = new FieldReadOnly<string>();

        public SvExternalUsersTable() : base("UserId") { }
    }

    public class SvCustomExportFormatsTable : DexTable
    {
        public FieldReadOnly<string> SvExportFormatId { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<string> SvExportFormatDescription { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<string> SvExportFormatDelimiter { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<bool> SvExportFormatQuotes { get; } = new FieldReadOnly<bool>();
        public FieldReadOnly<bool> SvExportFormatFormatting { get; } = new FieldReadOnly<bool>();

        public SvCustomExportFormatsTable() : base("SvExportFormatId") { }
    }

    // A favorite's groups in their order (SaveFavoriteGroup numbers them).
    public class SvFavoriteGroupingTable : DexTable
    {
        public FieldReadOnly<int> FavoriteNumber { get; } = new FieldReadOnly<int>();
        public FieldReadOnly<short> GroupNumber { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<short> ColumnNumber { get; } = new FieldReadOnly<short>();

        public SvFavoriteGroupingTable() : base("FavoriteNumber,GroupNumber") { }
    }

    public class SvFavoriteAgedTrialBalanceOptionsTable : DexTable
    {
        public FieldReadOnly<int> FavoriteNumber { get; } = new FieldReadOnly<int>();
        public FieldReadOnly<DateTime> AgingDate { get; } = new FieldReadOnly<DateTime>();
        public FieldReadOnly<bool> SvAtbDisplayDetails { get; } = new FieldReadOnly<bool>();
        public FieldReadOnly<bool> SvAtbExcludeCredits { get; } = new FieldReadOnly<bool>();
        public FieldReadOnly<bool> SvAtbExcludeFullyPaid { get; } = new FieldReadOnly<bool>();

        public SvFavoriteAgedTrialBalanceOptionsTable() : base("FavoriteNumber") { }
    }

    // A favorite's columns in their order (SaveFavoriteColumn numbers them).
    public class SvFavoriteColumnsTable : DexTable
    {
        public FieldReadOnly<int> FavoriteNumber { get; } = new FieldReadOnly<int>();
        public FieldReadOnly<short> ColumnNumber { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<short> TableNumber { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<int> FieldNumber { get; } = new FieldReadOnly<int>();
        public FieldReadOnly<int> SortColumn { get; } = new FieldReadOnly<int>();
        public FieldReadOnly<short> SortOrderSv { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<short> FooterSummary { get; } = new FieldReadOnly<short>();

        public SvFavoriteColumnsTable() : base("FavoriteNumber,ColumnNumber") { }
    }

    public class SvSmartConnectSetupTable : DexTable
    {
        public FieldReadOnly<short> SetupKey { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<string> Url { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<string> SmartConnectUsername { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<string> SmartConnectDomain { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<string> SmartConnectPassword { get; } = new FieldReadOnly<string>();

        public SvSmartConnectSetupTable() : base("SetupKey") { }
    }

    public class SvConnectionStringTable : DexTable
    {
        public FieldReadOnly<short> SetupKey { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<string> TextField { get; } = new FieldReadOnly<string>();

        public SvConnectionStringTable() : base("SetupKey") { }
    }
}
