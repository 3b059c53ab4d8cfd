/*
 * Reports an exception in one of two ways, depending on the SmartView debug global. When debug is
 * on, a dialog shows the source, message and stack trace. Otherwise a message box shows only the
 * message.
 */
using System;
using System.Windows.Forms;
using lanleRa.Dynamics.GP.SmartView.Dialogs;
using SmartViewApp = Microsoft.Dexterity.Applications.SmartView;

namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    class ErrorHelper
    {
        public static void DisplayError(Exception ex)
        {
            // The debug global is read on each call, so switching it changes the next report.
            if (SmartViewApp.Globals.SmartViewDebug.Value)
            {
                var errorDialog = new ErrorDialog();
                errorDialog.Activate();
                errorDialog.Show();
                errorDialog.DisplayError(ex.Source, ex.Message, ex.StackTrace);
            }
            else
            {
                MessageBox.Show(ex.Message);
            }
        }
    }
}
