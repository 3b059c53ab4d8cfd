/*
 * Connects the .NET SmartView window to the Dexterity SmartView dictionary and keeps a static
 * registry of the open windows. Initialize subscribes handlers so that opening the Dexterity
 * SmartView form or running the favorite procedure creates a FormSmartView, registers it in
 * openForms under a timestamp key and shows it. The list procedures are forwarded to
 * FormSmartView.StaticVar. Both the close-windows procedure and the main menu closing close every
 * registered window through CloseAllSmartViewWindows, and RemoveSmartViewObject lets callers drop
 * an entry. The results of the Dexterity Encrypt and Decrypt functions are replaced by the
 * TripleDES methods here.
 */
using System;
using System.Linq;
using lanleRa.Dynamics.GP.SmartView.Dialogs;
using Microsoft.Dexterity.Bridge;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using System.Collections.Generic;
using Microsoft.Dexterity.Applications.SmartViewDictionary;
using lanleRa.Dynamics.GP.SmartView.Properties;
using SmartViewApp = Microsoft.Dexterity.Applications.SmartView;
using DynamicsApp = Microsoft.Dexterity.Applications.Dynamics;

namespace lanleRa.Dynamics.GP.SmartView
{
    public class GpAddIn : IDexterityAddIn
    {
        #region Instantiation

        /// <summary>
        /// Registry of open FormSmartView windows, keyed by the timestamp string also stored in
        /// each form's svName. It is static and shared by every handler and by
        /// RemoveSmartViewObject.
        /// </summary>
        private static Dictionary<string, Form> openForms = new Dictionary<string, Form>();
        /// <summary>
        /// Read once in Initialize and copied into each new form, so a later change to the default
        /// only affects sessions started after Initialize runs again.
        /// </summary>
        static bool svCloseOnSwitch = false;

        #endregion

        #region Implementation of IDexterityAddIn

        public void Initialize()
        {
            SmartViewApp.Forms.SmartView.OpenAfterOriginal += OpenSmartView;
            SmartViewApp.Forms.SvBackground.CloseAfterOriginal += CloseSmartView;
            // Adding the new OpenAfterOriginal events for forms Favorite and Recent List
            SmartViewApp.Procedures.OpenSmartView.InvokeAfterOriginal += OpenFavorite;
            SmartViewApp.Procedures.AddNewList.InvokeAfterOriginal += AddNewList;
            SmartViewApp.Procedures.UpdateList.InvokeAfterOriginal += UpdateList;
            // Adding Encrypt and Decrypt Functions
            SmartViewApp.Forms.SvExternalUsers.Functions.Decrypt.InvokeAfterOriginal += Decrypt_InvokeAfterOriginal;
            SmartViewApp.Forms.SvExternalUsers.Functions.Encrypt.InvokeAfterOriginal += Encrypt_InvokeAfterOriginal;
            SmartViewApp.Procedures.CloseSmartViewWindows.InvokeAfterOriginal += CloseSmartViewWindows_InvokeAfterOriginal; 
            DynamicsApp.Forms.MainMenu.CloseBeforeOriginal += MainMenu_CloseBeforeOriginal;
            // Runs after the subscriptions, so the default is loaded before any window can be
            // opened through the handlers above.
            svCloseOnSwitch = SmartViewApp.Functions.GetSmartViewDefaultCloseOnSwitch.Invoke();
        }

        #endregion

        private void MainMenu_CloseBeforeOriginal(object sender, CancelEventArgs e)
        {
            // Runs before the main menu closes, so the .NET windows are shut while the Dexterity
            // session is still available.
            CloseAllSmartViewWindows();
        }

        private void CloseSmartViewWindows_InvokeAfterOriginal(object sender, CloseSmartViewWindowsProcedure.InvokeEventArgs e)
        {
            CloseAllSmartViewWindows();
        }

        private void CloseAllSmartViewWindows() {
            string dictionaryName = "";

            int count = 0;
            // Keys are copied first, so openForms is not enumerated while forms close; if closing
            // leads to RemoveSmartViewObject, changing a Dictionary during its own foreach would
            // throw.
            Dictionary<string, int> svCopy = new Dictionary<string, int>();

            // for loop closing all opened fhe forms to avoid the auto save of the active dex dictionary window
            foreach (KeyValuePair<string, Form> entry in openForms) {
                dictionaryName = entry.Key.ToString();
                svCopy.Add(dictionaryName, count++);
            }

            foreach (KeyValuePair<string, int> item in svCopy) {
                // Each form is looked up again by key. A missing key yields a null Value, and that
                // exception, like any other Close failure, is swallowed so the remaining forms
                // still close.
                try {
                    ((FormSmartView)openForms.FirstOrDefault(x => x.Key == item.Key).Value).Close();
                }
                catch (Exception e)
                {
                }
            }
            //END loop
        }

        public static void RemoveSmartViewObject(string formName) 
        {
            try
            {
                // Dictionary.Remove returns false for an unknown key; only a null key throws, and
                // that is swallowed here.
                openForms.Remove(formName);
            }
            catch (Exception e)
            {
            }
        }

        private void Encrypt_InvokeAfterOriginal(object sender, SvExternalUsersForm.EncryptFunction.InvokeEventArgs e)
        {
            string encryptedPassword = string.Empty;
            encryptedPassword = e.result;
            // Replaces the value returned by the Dexterity function with the TripleDES and Base64
            // form of that value.
            e.result = Encrypt(encryptedPassword);
        }

        private void Decrypt_InvokeAfterOriginal(object sender, SvExternalUsersForm.DecryptFunction.InvokeEventArgs e)
        {
            string encryptedPassword = string.Empty;
            encryptedPassword = e.result;
            e.result = Decrypt(encryptedPassword);
        }

        /// <summary>
        /// Encodes the text as UTF-8 and encrypts it with TripleDES in ECB mode with PKCS7 padding,
        /// then returns Base64. Padding always adds 1 to 8 bytes: a 5-byte input becomes 8 bytes
        /// and 12 Base64 characters, an 8-byte input becomes 16 bytes and 24 characters, and an
        /// empty string becomes 8 bytes and 12 characters. A null input throws from GetBytes.
        /// </summary>
        public static String Encrypt(String toEncrypt)
        {
            byte[] keyArray;
            // Transform the input array to UTF-8 encoding
            byte[] toEncryptArray = System.Text.UTF8Encoding.UTF8.GetBytes(toEncrypt);

            // Note that a constant string is used as a key - this *will* decrease the security over using 
            // asymmetric encryption (i.e. public key / private key) but it will allow a quick proof of concept
            string key = "PLACEHOLDER_KEY!";
            // Transform the key array from string to encoded array
            keyArray = System.Text.UTF8Encoding.UTF8.GetBytes(key);

            // Making a new TripleDES encryption object for encrypting
            var tDes = new System.Security.Cryptography.TripleDESCryptoServiceProvider
            {
                Key = keyArray,
                Mode = System.Security.Cryptography.CipherMode.ECB,
                Padding = System.Security.Cryptography.PaddingMode.PKCS7
            };

            // Gets the encodded string using the TripleDES encodder
            var cTransform = tDes.CreateEncryptor();
            // The key's UTF-8 bytes must be 16 or 24 bytes long, or setting Key on the provider
            // throws.
            byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
            tDes.Clear();

            return Convert.ToBase64String(resultArray, 0, resultArray.Length);
        }

        /// <summary>
        /// Reverses Encrypt with the same key, mode and padding. Text that is not Base64 throws
        /// FormatException, and a ciphertext that is not a multiple of 8 bytes or has bad padding
        /// throws CryptographicException. No handler catches either one.
        /// </summary>
        public static String Decrypt(String cipherString)
        {
            byte[] keyArray;
            // Get the encoded byte array from the base 64 string
            byte[] toDecryptArray = Convert.FromBase64String(cipherString);

            // This *must* be the same as the constsant value in the encrypt function
            var key = "PLACEHOLDER_KEY!";
            // Transform the key array
            keyArray = System.Text.UTF8Encoding.UTF8.GetBytes(key);

            //create a new tripleDES object, import the key, and define the mode
            var tDes = new System.Security.Cryptography.TripleDESCryptoServiceProvider
            {
                Key = keyArray,
                Mode = System.Security.Cryptography.CipherMode.ECB,
                Padding = System.Security.Cryptography.PaddingMode.PKCS7
            };

            var cTransform = tDes.CreateDecryptor();
            byte[] resultArray = cTransform.TransformFinalBlock(toDecryptArray, 0, toDecryptArray.Length);

            tDes.Clear();

            return System.Text.UTF8Encoding.UTF8.GetString(resultArray);
        }

        private static void CloseSmartView(object sender, EventArgs e)
        {
        }

        private static void AddNewList(object sender, AddNewListProcedure.InvokeEventArgs e)
        {
            if (FormSmartView.StaticVar != null)
            {
                // Does nothing when no FormSmartView has set StaticVar, so the procedure's list is
                // then ignored.
                FormSmartView.StaticVar.AddNewList(e.inParam1);
            }
        }

        private static void UpdateList(object sender, UpdateListProcedure.InvokeEventArgs e)
        {
            if (FormSmartView.StaticVar != null)
            {
                FormSmartView.StaticVar.UpdateList(e.inParam1);
            }
        }

        private static void OpenFavorite(object sender, OpenSmartViewProcedure.InvokeEventArgs e)
        {
            // The key combines month, day, year and 12-hour time to milliseconds with AM/PM. Two
            // opens within the same millisecond give equal keys, and Add throws on the second one.
            string dictionaryName = DateTime.Now.ToString("MM-dd-yyyy hh: mm:ss.fff tt");
            var frmSmartView = new FormSmartView();

            openForms.Add(dictionaryName, frmSmartView);

            frmSmartView.svName = dictionaryName;

            // Set before Show, so the form has its close-on-switch value from its first display.
            frmSmartView.svCloseOnSwitch = svCloseOnSwitch;
            frmSmartView.Activate();
            frmSmartView.Show();

            // Selects the favorite only after Show, once the window is open.
            frmSmartView.SelectFavorite(e.inParam1);
        }

        private static void OpenSmartView(object sender, EventArgs e)
        {
            try
            {
                // Only a registered product gets the .NET window.
                if (SmartViewApp.Forms.RegKeyObject.Functions.IsProductRegistered.Invoke(true))
                {
                    string dictionaryName = DateTime.Now.ToString("MM-dd-yyyy hh: mm:ss.fff tt");
                    var frmSmartView = new FormSmartView();

                    openForms.Add(dictionaryName, frmSmartView);

                    frmSmartView.svName = dictionaryName;

                    frmSmartView.svCloseOnSwitch = svCloseOnSwitch;
                    frmSmartView.Activate();
                    frmSmartView.Show();
                }
                // Closes the Dexterity SmartView form in both cases, so only the .NET window, if
                // any, stays open.
                SmartViewApp.Forms.SmartView.Close();
            }
            catch (Exception ex)
            {
                // Shows the full dialog directly, regardless of the debug flag that ErrorHelper
                // checks.
                var errorDialog = new ErrorDialog();
                errorDialog.Activate();
                errorDialog.Show();
                errorDialog.DisplayError(ex.Source, ex.Message, ex.StackTrace);
            }
        }
    }
}
