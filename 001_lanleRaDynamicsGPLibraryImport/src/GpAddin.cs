/*
 * Once the SmartList Builder import form has opened, this add-in opens a LibraryBrowser window and
 * closes the import form.
 */
using Microsoft.Dexterity.Bridge;
using System;
using lanleRa.Dynamics.GP.LibraryImport.Library;
using Microsoft.Dexterity.Applications.SmartListBuilderDictionary;
using Microsoft.Dexterity.Applications;
namespace lanleRa.Dynamics.GP.LibraryImport
{
    public class GpAddin : IDexterityAddIn
    {
        private static readonly LbImportForm FormImport = SmartListBuilder.Forms.LbImport;

        public void Initialize()
        {
            // OpenAfterOriginal fires after the form's own open logic, so the form is already open
            // when the handler closes it.
            FormImport.OpenAfterOriginal += OpenBrowser;
        }

        private static void OpenBrowser(object sender, EventArgs e)
        {
            var browserForm = new LibraryBrowser();

            browserForm.Activate();
            browserForm.Show();
            SmartListBuilder.Forms.LbImport.Close();
        }
    }

}
