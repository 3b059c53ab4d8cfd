/*
 * Saves a favorite's reminder through a host procedure. Any exception is shown through ErrorHelper
 * rather than thrown, so the caller cannot tell whether the save succeeded.
 */
using System;

namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    internal class ReminderHelper
    {
        public static void SaveReminder(int favoriteNumber, short reminderNumber, string description, short reminderType, short comparisonType, decimal compareAmount, short columnNumber)
        {
            try
            {
                Microsoft.Dexterity.Applications.SmartView.Procedures.SaveReminder.Invoke(favoriteNumber, reminderNumber, description, reminderType, comparisonType, compareAmount, columnNumber);
            }

            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }
    }
}
