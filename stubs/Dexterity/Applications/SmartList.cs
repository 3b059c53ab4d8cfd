// Plain stand-in for the Dynamics GP runtime's SmartList dictionary resources that SmartView (003) calls:
// the go-to procedures, which only answer what the host runner told them, and the go-to setup table,
// which holds the rows the runner put in it.
using Microsoft.Dexterity.Applications.SmartListDictionary;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications
{
    public static partial class SmartList
    {
        public static partial class Procedures
        {
            public static AsiCustomerAddressGoToButtonProcedure AsiCustomerAddressGoToButton { get; } = new AsiCustomerAddressGoToButtonProcedure();
            public static AsiCustomerGoToButtonProcedure AsiCustomerGoToButton { get; } = new AsiCustomerGoToButtonProcedure();
            public static AsiEmployeeGoToButtonProcedure AsiEmployeeGoToButton { get; } = new AsiEmployeeGoToButtonProcedure();
            public static AsiEmployeeSummaryGoToButtonProcedure AsiEmployeeSummaryGoToButton { get; } = new AsiEmployeeSummaryGoToButtonProcedure();
            public static AsiGlAccountGoToButtonProcedure AsiGlAccountGoToButton { get; } = new AsiGlAccountGoToButtonProcedure();
            public static AsiGlSummaryGoToButtonProcedure AsiGlSummaryGoToButton { get; } = new AsiGlSummaryGoToButtonProcedure();
            public static AsiItemCustomerGoToButtonProcedure AsiItemCustomerGoToButton { get; } = new AsiItemCustomerGoToButtonProcedure();
            public static AsiItemGoToButtonProcedure AsiItemGoToButton { get; } = new AsiItemGoToButtonProcedure();
            public static AsiItemQtyGoToButtonProcedure AsiItemQtyGoToButton { get; } = new AsiItemQtyGoToButtonProcedure();
            public static AsiItemVendorGoToButtonProcedure AsiItemVendorGoToButton { get; } = new AsiItemVendorGoToButtonProcedure();
            public static AsiIvPurchaseReceiptsGoToButtonProcedure AsiIvPurchaseReceiptsGoToButton { get; } = new AsiIvPurchaseReceiptsGoToButtonProcedure();
            public static AsiLandedCostGroupIdGoToButtonProcedure AsiLandedCostGroupIdGoToButton { get; } = new AsiLandedCostGroupIdGoToButtonProcedure();
            public static AsiLandedCostIdGoToButtonProcedure AsiLandedCostIdGoToButton { get; } = new AsiLandedCostIdGoToButtonProcedure();
            public static AsiMdaGoToButtonProcedure AsiMdaGoToButton { get; } = new AsiMdaGoToButtonProcedure();
            public static AsiProspectGoToButtonProcedure AsiProspectGoToButton { get; } = new AsiProspectGoToButtonProcedure();
            public static AsiSalesTransactionsGoToButtonProcedure AsiSalesTransactionsGoToButton { get; } = new AsiSalesTransactionsGoToButtonProcedure();
            public static AsiTaxDetailTransactionsGoToButtonProcedure AsiTaxDetailTransactionsGoToButton { get; } = new AsiTaxDetailTransactionsGoToButtonProcedure();
            public static AsiUprTrxHistGoToButtonProcedure AsiUprTrxHistGoToButton { get; } = new AsiUprTrxHistGoToButtonProcedure();
            public static AsiVendorAddressGoToButtonProcedure AsiVendorAddressGoToButton { get; } = new AsiVendorAddressGoToButtonProcedure();
            public static AsiVendorGoToButtonProcedure AsiVendorGoToButton { get; } = new AsiVendorGoToButtonProcedure();
        }

        public static partial class Tables
        {
            public static AsiExplorerGoToSetupTable AsiExplorerGoToSetup { get; } = new AsiExplorerGoToSetupTable();
        }
    }
}

namespace Microsoft.Dexterity.Applications.SmartListDictionary
{
    public class AsiCustomerAddressGoToButtonProcedure : DexProcedure<string, string, short> { }
    public class AsiCustomerGoToButtonProcedure : DexProcedure<string, short> { }
    public class AsiEmployeeGoToButtonProcedure : DexProcedure<string, short> { }
    public class AsiEmployeeSummaryGoToButtonProcedure : DexProcedure<string, short> { }
    public class AsiGlAccountGoToButtonProcedure : DexProcedure<int, short> { }
    public class AsiGlSummaryGoToButtonProcedure : DexProcedure<int, string, short> { }
    public class AsiItemCustomerGoToButtonProcedure : DexProcedure<string, string, short> { }
    public class AsiItemGoToButtonProcedure : DexProcedure<string, short> { }
    public class AsiItemQtyGoToButtonProcedure : DexProcedure<string, short, string, short> { }
    public class AsiItemVendorGoToButtonProcedure : DexProcedure<string, string, short> { }
    public class AsiIvPurchaseReceiptsGoToButtonProcedure : DexProcedure<string, string, short> { }
    public class AsiLandedCostGroupIdGoToButtonProcedure : DexProcedure<string, short> { }
    public class AsiLandedCostIdGoToButtonProcedure : DexProcedure<string, short> { }
    public class AsiMdaGoToButtonProcedure : DexProcedure<short, string, int, string, string, int, short> { }
    public class AsiProspectGoToButtonProcedure : DexProcedure<string, short> { }
    public class AsiSalesTransactionsGoToButtonProcedure : DexProcedure<string, short, string, string, short> { }
    public class AsiTaxDetailTransactionsGoToButtonProcedure : DexProcedure<string, string, string, short, short, short, short> { }
    public class AsiUprTrxHistGoToButtonProcedure : DexProcedure<string, string, string, short> { }
    public class AsiVendorAddressGoToButtonProcedure : DexProcedure<string, string, short> { }
    public class AsiVendorGoToButtonProcedure : DexProcedure<string, short> { }

    // A list's go-tos, by product and list, in their order.
    public class AsiExplorerGoToSetupTable : DexTable
    {
        public FieldReadOnly<short> AsiFavoriteDictId { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<short> AsiFavoriteType { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<short> AsiGotoSequence { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<string> AsiGotoPrompt { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<int> AsiGoToValue { get; } = new FieldReadOnly<int>();
        public FieldReadOnly<bool> AsiGoToDefault { get; } = new FieldReadOnly<bool>();

        public AsiExplorerGoToSetupTable() : base("AsiFavoriteDictId,AsiFavoriteType,AsiGotoSequence") { }
    }
}
