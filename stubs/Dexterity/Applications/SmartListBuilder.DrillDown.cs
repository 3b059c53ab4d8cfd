// Plain stand-in for the Dynamics GP runtime: SmartList Builder's DrillDownObject form and the
// procedures that the drill-back add-in (004) invokes.
using Microsoft.Dexterity.Applications.SmartListBuilderDictionary;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications
{
    public static partial class SmartListBuilder
    {
        public static partial class Forms
        {
            public static DrillDownObjectForm DrillDownObject { get; } = new DrillDownObjectForm();
        }
    }
}

namespace Microsoft.Dexterity.Applications.SmartListBuilderDictionary
{
    public class DrillDownObjectForm : DexForm
    {
        public DrillDownObjectProcedures Procedures { get; } = new DrillDownObjectProcedures();

        public class DrillDownObjectProcedures : DexResourceGroup
        {
            public GetCustomDrillDownParameterCountProcedure GetCustomDrillDownParameterCount { get; } = new GetCustomDrillDownParameterCountProcedure();
            public GetCustomDrillDownParameterNameProcedure GetCustomDrillDownParameterName { get; } = new GetCustomDrillDownParameterNameProcedure();
            public HandleDrillDownProcedure HandleDrillDown { get; } = new HandleDrillDownProcedure();
        }

        public class GetCustomDrillDownParameterCountProcedure : DexInvocable<GetCustomDrillDownParameterCountProcedure.InvokeEventArgs>
        {
            public class InvokeEventArgs : DexInvokeEventArgs
            {
                public string inParam1 => Get<string>(0);
                public short outParam2 { get { return Get<short>(1); } set { Set(1, value); } }
            }

            public void Invoke(string drillDownId, out short count)
            {
                count = Run(drillDownId, null).outParam2;
            }
        }

        public class GetCustomDrillDownParameterNameProcedure : DexInvocable<GetCustomDrillDownParameterNameProcedure.InvokeEventArgs>
        {
            public class InvokeEventArgs : DexInvokeEventArgs
            {
                public string inParam1 => Get<string>(0);
                public short inParam2 => Get<short>(1);
                public string outParam3 { get { return Get<string>(2); } set { Set(2, value); } }
            }

            public void Invoke(string drillDownId, short position, out string name)
            {
                name = Run(drillDownId, position, null).outParam3;
            }
        }

        public class HandleDrillDownProcedure : DexInvocable<HandleDrillDownProcedure.InvokeEventArgs>
        {
            /// <summary>
            /// Handlers can read only the drill-down id here, because the ten values that Invoke
            /// passes to Run have no property of their own; the runtime's generated event arguments
            /// give every parameter one.
            /// </summary>
            public class InvokeEventArgs : DexInvokeEventArgs
            {
                public string inParam1 => Get<string>(0);
            }

            public void Invoke(string drillDownId, string value1, string value2, string value3, string value4, string value5,
                string value6, string value7, string value8, string value9, string value10)
            {
                Run(drillDownId, value1, value2, value3, value4, value5, value6, value7, value8, value9, value10);
            }
        }
    }
}
