/*
 * Decides whether a SmartList id refers to the receivables or payables aged trial balance. Only
 * Dynamics-type ids are resolved into a SmartList number, which is then compared with two
 * constants. Options are saved only for these lists, and one option is limited to receivables.
 */
using System;
using Microsoft.Dexterity.Applications.SmartViewDictionary;
using SmartViewApp = Microsoft.Dexterity.Applications.SmartView;

namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    class AgedTrialBalanceHelper
    {
        /// <summary>
        /// True only for the two constant numbers; every other number, including zero or a negative
        /// value, gives false.
        /// </summary>
        public static bool IsAgedTrialBalance(int smartlistNumber)
        {
            // SmartList Number 101 - Aged Trial Balance From Aged Trial Balance
            // SmartList Number 102 - Aged Trial Balance From Customer Number
            if (smartlistNumber == Constants.GpAgedTrialBalanceReceivables 
                || smartlistNumber == Constants.GpAgedTrialBalancePayables)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Null, empty or whitespace ids and ids of any type other than Dynamics give false without
        /// building a SmartListResource.
        /// </summary>
        public static bool IsAgedTrialBalance(string smartlistId) {
            if (string.IsNullOrWhiteSpace(smartlistId))
            {
                return false;
            }

            if (SmartListHelper.GetSmartListType(smartlistId) == Enums.SmartListType.Dynamics)
            {
                var smartList = new Classes.SmartListResource(smartlistId);
                return IsAgedTrialBalance(smartList.Number);
            }

            return false;
        }

        /// <summary>
        /// A null options object throws when its members are read, and that exception, like any
        /// failure of the check or the procedure, goes to ErrorHelper rather than to the caller.
        /// </summary>
        public static void SaveAgedTrialBalanceOptions(int favoriteNumber, string smartListId, Classes.AgedTrialBalanceOptions options)
        {
            try
            {
                if (IsAgedTrialBalance(smartListId))
                {
                    SmartViewApp.Procedures.SaveAgedTrialBalanceOptions.Invoke(favoriteNumber, options.AgingDate, options.DisplayDetails, options.ExcludeFullyPaid, options.ExcludeCredits);
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// True only for the receivables list. Unlike IsAgedTrialBalance, the id goes to
        /// GetSmartListType without a whitespace check.
        /// </summary>
        public static bool DisplayExcludeUnpostedAppliedCredits(string smartlistId)
        {           
            if (SmartListHelper.GetSmartListType(smartlistId) == Enums.SmartListType.Dynamics)
            {
                var smartList = new Classes.SmartListResource(smartlistId);
                if (smartList.Number == Constants.GpAgedTrialBalanceReceivables)
                {
                    return true;
                }
                
                return false;
            }

            return false;
        }
    }
}
