// Plain stand-in for the Dynamics GP runtime: SmartList Builder's LbImport form, the ImportBackground
// form with the import procedures, and the PtProductList table that the library import add-in (001) uses.
using Microsoft.Dexterity.Applications.SmartListBuilderDictionary;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications
{
    public static partial class SmartListBuilder
    {
        public static partial class Forms
        {
            public static LbImportForm LbImport { get; } = new LbImportForm();
            public static ImportBackgroundForm ImportBackground { get; } = new ImportBackgroundForm();
        }

        public static partial class Tables
        {
            public static PtProductListTable PtProductList { get; } = new PtProductListTable();
        }
    }
}

namespace Microsoft.Dexterity.Applications.SmartListBuilderDictionary
{
    /// <summary>
    /// This form class is empty in this stub, so none of the form's windows, procedures or
    /// functions can be reached through it, unlike the runtime's form class, which exposes the
    /// form's resources.
    /// </summary>
    public class LbImportForm : DexForm
    {
    }

    public class ImportBackgroundForm : DexForm
    {
        public ImportBackgroundProcedures Procedures { get; } = new ImportBackgroundProcedures();

        public class ImportBackgroundProcedures : DexResourceGroup
        {
            public StartImportProcedure StartImport { get; } = new StartImportProcedure();
            public EndImportProcedure EndImport { get; } = new EndImportProcedure();
            public ImportFileProcedure ImportFile { get; } = new ImportFileProcedure();
            public ImportTextProcedure ImportText { get; } = new ImportTextProcedure();
        }

        public class StartImportProcedure : DexInvocable<DexInvokeEventArgs>
        {
            public void Invoke()
            {
                Run();
            }
        }

        public class EndImportProcedure : DexInvocable<DexInvokeEventArgs>
        {
            public void Invoke()
            {
                Run();
            }
        }

        public class ImportFileProcedure : DexInvocable<ImportFileProcedure.InvokeEventArgs>
        {
            public class InvokeEventArgs : DexInvokeEventArgs
            {
                public string inParam1 => Get<string>(0);
            }

            public void Invoke(string file)
            {
                Run(file);
            }
        }

        public class ImportTextProcedure : DexInvocable<ImportTextProcedure.InvokeEventArgs>
        {
            public class InvokeEventArgs : DexInvokeEventArgs
            {
                public string inParam1 => Get<string>(0);
            }

            public void Invoke(string text)
            {
                Run(text);
            }
        }
    }

    public class PtProductListTable : DexTable
    {
        public FieldReadOnly<short> ProductId { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<string> ProductName { get; } = new FieldReadOnly<string>();

        public PtProductListTable() : base("ProductId")
        {
        }
    }
}
