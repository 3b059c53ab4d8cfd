/*
 * Static wrappers that pass maintenance requests straight to the host application: refreshing
 * missing builder physical names, rebuilding the field and list-item cache, checking whether a
 * user may create tables, and opening the multi-company install form.
 */
namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    internal class MaintenanceHelper
    {
        public static void UpdateMissingPhysicalNames()
        {
            Microsoft.Dexterity.Applications.SmartView.Forms.SvInstall.Procedures.CheckForMissingSmartListBuilderPhysicalNames.Invoke();
        }

        public static void UpdateDynamicsFieldCache()
        {
            // Both cache procedures run one after the other within the same call, fields first and
            // list items second.
            Microsoft.Dexterity.Applications.SmartView.Forms.SvInstall.Procedures.AddFields.Invoke();
            Microsoft.Dexterity.Applications.SmartView.Forms.SvInstall.Procedures.AddListItems.Invoke();
        }

        public static bool CanUserCreateTables(string userId)
        {
            return Microsoft.Dexterity.Applications.SmartView.Functions.CanUserCreateTables.Invoke(userId);
        }

        public static void CreateAllViews()
        {
            // This call only opens the form; it creates no views by itself.
            Microsoft.Dexterity.Applications.SmartView.Forms.SvMulticompanyInstall.Open();
        }
    }
}
