/*
 * Thin wrappers over Dexterity calls for message text and the dictionary version, plus a reader of
 * the account format setup table. The reader returns the width of each account segment as a
 * 12-entry array indexed by segment number.
 */
using System;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using SmartViewApp = Microsoft.Dexterity.Applications.SmartView;
using DynamicsApp = Microsoft.Dexterity.Applications.Dynamics;

namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    class DynamicsGpHelper
    {
        public static string GetDynamicsGpMessage(Int16 productId, Int16 messageNumber)
        {
            // Passes both numbers unchanged to the SmartView dictionary function and returns its
            // string.
            return SmartViewApp.Functions.GetMessageString.Invoke(productId, messageNumber);
        }

        public static string GetDictionaryVersion()
        {
            return SmartViewApp.Functions.GetDictionaryVersion.Invoke();
        }

        /*
         *  Returns an array of segment widths.  
         *  
         *  Array Length == 12 since that's the max number of segments possible. 
         *  Entries in array = 0 for any unused segments.
        */
        public static Int16[] GetAccountSegmentWidths()
        {
            var widths = new Int16[12];
            int i;
            TableError tableError;
            short segmentNumber;

            try
            {
                // init array to 0
                for (i = 0; i < 12; i++)
                {
                    widths[i] = 0;
                }

                // open tables
                var setup = DynamicsApp.Tables.SyAccountFormatSetup;

                // GetFirst and then GetNext walk the table until any result other than NoError,
                // whether end of table or a real error, ends the loop.
                tableError = setup.GetFirst();
                while (tableError == TableError.NoError)
                {
                    segmentNumber = setup.SegmentNumber.Value;
                    // The segment number is used directly as the index, so it must be 0 through
                    // 11. For example, rows for segment 1 with length 3 and segment 2 with length
                    // 5 give widths[1] = 3 and widths[2] = 5, and all other entries stay 0. A
                    // number of 12 or more throws IndexOutOfRangeException.
                    widths[segmentNumber] = setup.LengthOfSegment.Value;

                    tableError = setup.GetNext();
                }

                setup.Close();

                // return array
                return widths;
            }
            catch (Exception ex)
            {
                // Closes the table on failure too, then reports the error and returns the widths
                // filled in so far.
                DynamicsApp.Tables.SyAccountFormatSetup.Close();
                ErrorHelper.DisplayError(ex);
            }

            return widths;
        }
    }
}
