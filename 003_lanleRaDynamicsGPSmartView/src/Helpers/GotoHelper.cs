/*
 * Builds the "Go To" ribbon buttons for the SmartList being shown, runs the matching Dexterity
 * procedure when one is clicked, and picks an icon for each button. LoadGoTos and HandleGoTo
 * classify the list id the same way, through SmartListHelper.GetSmartListType, into Dynamics,
 * Extender or SmartList Builder lists. In both, aged trial balance lists are sent on to the
 * customer or vendor list's entries. Buttons are created through
 * FormSmartView.StaticVar.AddGotoButton, which gets both a goto number and a goto value, and the
 * Dynamics loader also writes DefaultGotoNumber on that shared form. The public wrappers around
 * SmartView.Functions catch every exception, show it through ErrorHelper and return 0 or an empty
 * string, so callers never see the exception.
 */
using System;
using DevExpress.XtraBars.Ribbon;
using Microsoft.Dexterity.Applications;
using Microsoft.Dexterity.Applications.SmartListDictionary;
using Microsoft.Dexterity.Bridge;
using SmartListResource = lanleRa.Dynamics.GP.SmartView.Classes.SmartListResource;
using ExtenderResource = lanleRa.Dynamics.GP.SmartView.Classes.ExtenderResource;

namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    using SmartView = Microsoft.Dexterity.Applications.SmartView;

    /// <summary>
    /// Holds only static members and no fields of its own; the state it changes is the ribbon page
    /// passed in and FormSmartView.StaticVar.
    /// </summary>
    internal class GotoHelper
    {
        /// <summary>
        /// Gets the type of the go to.
        /// </summary>
        /// <param name="smartListId">The smart list id.</param>
        /// <param name="gotoNumber">The goto number.</param>
        /// <returns></returns>
        public static int GetGoToType(string smartListId, short gotoNumber)
        {
            // On failure the error is shown and 0 is returned. IsOpenSmartListGoto, HandleGoTo and
            // GetSmartListBuilderGotoButtonImage compare that 0 with Enums.GotoType values just as
            // they would a real result.
            try
            {
                // The SmartList Builder key is expected here. The callers shown pass productKey or
                // a builder list id, not the raw Dynamics list id.
                return SmartView.Functions.GetGotoType.Invoke(smartListId, gotoNumber);
            }
            catch (Exception ex)
            {
                // The error dialog is the only sign of failure; the caller gets an ordinary value
                // back.
                ErrorHelper.DisplayError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Determines whether [is open smart list goto] [the specified smart list id].
        /// </summary>
        /// <param name="smartListId">The smart list id.</param>
        /// <param name="gotoNumber">The goto number.</param>
        /// <returns>
        ///   <c>true</c> if [is open smart list goto] [the specified smart list id]; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsOpenSmartListGoto(string smartListId, short gotoNumber)
        {
            // Errors have already been displayed inside GetGoToType, so this is a plain comparison
            // and never throws from the lookup.
            return (GetGoToType(smartListId, gotoNumber) == (int)Enums.GotoType.OpenSmartList);
        }

        /// <summary>
        /// Gets the go to smart list.
        /// </summary>
        /// <param name="smartListId">The smart list id.</param>
        /// <param name="gotoNumber">The goto number.</param>
        /// <returns></returns>
        public static string GetGotoSmartList(string smartListId, short gotoNumber)
        {
            // An empty string comes back both on failure and whenever the procedure itself returns
            // empty. Callers cannot tell these apart except by the dialog.
            try
            {
                // The goto number is passed as a short, the same width the Dexterity function
                // takes for every goto call in this class.
                return SmartView.Functions.GetGoToSmartList.Invoke(smartListId, gotoNumber);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the open smart list filter.
        /// </summary>
        /// <param name="smartListId">The smart list id.</param>
        /// <param name="gotoNumber">The goto number.</param>
        /// <param name="key">The key.</param>
        /// <returns></returns>
        public static string GetOpenSmartListFilter(string smartListId, short gotoNumber, string key)
        {
            // The key is handed over as given. It is not run through KeyHelper.FormatKey, unlike
            // the key pieces in HandleGpGoTo and the Extender branch of HandleGoTo.
            try
            {
                return SmartView.Functions.GetOpenSmartListFilter.Invoke(smartListId, gotoNumber, key);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
                // An empty filter on failure lets the caller go on without an exception.
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the default go to.
        /// </summary>
        /// <param name="smartListId">The smart list id.</param>
        /// <returns></returns>
        public static short GetDefaultGoTo(string smartListId)
        {
            // LoadGoTos copies this result straight into its out parameter for SmartList Builder
            // lists, so a failure there yields default goto 0.
            try
            {
                return SmartView.Functions.GetDefaultGoto.Invoke(smartListId);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
                return 0;
            }
        }

        /// <summary>
        /// Determines whether [show goto] [the specified description].
        /// </summary>
        /// <param name="description">The description.</param>
        /// <param name="smartlist">The smartlist.</param>
        /// <param name="gotoNumber">The goto number.</param>
        /// <returns>
        ///   <c>true</c> if [show goto] [the specified description]; otherwise, <c>false</c>.
        /// </returns>
        public static bool ShowGoto(string description, SmartListResource smartlist, int gotoNumber)
        {
            // Entries are shown unless a rule below turns them off, so any list and goto pair not
            // named here is shown.
            bool result = true;
            // A prompt of exactly "-" hides the entry; LoadSmartListBuilderGotos applies the same
            // "-" test to names on its own.
            if (description == "-")
            {
                result = false;
            }
            else
            {
                // The extra check covers only the receivings transaction list in the Dynamics
                // dictionary. For that dictionary, gotoNumber is the raw goto value that
                // LoadDynamicsGotos read from the setup table.
                if (smartlist.ProductId == Constants.DynamicsDict && smartlist.Number == Constants.GpSmartListReceivingsTrx)
                {
                    // Entries 9 and 10 on that list are shown only when the product checked by
                    // SmartListHelper.IsProductInstalled is present; every other entry stays
                    // visible.
                    if (gotoNumber == 9 || gotoNumber == 10)
                    {
                        result = SmartListHelper.IsProductInstalled(Constants.PoEnhancementsDict);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Loads the button go tos.
        /// </summary>
        /// <param name="pageGotoButtons">The page goto buttons.</param>
        /// <param name="smartlistId">The smartlist id.</param>
        /// <param name="defaultGotoNumber">The default goto number.</param>
        public static void LoadGoTos(RibbonPage pageGotoButtons, string smartlistId, out int defaultGotoNumber)
        {
            // Set before the try so the out parameter is assigned even when an exception is
            // caught. Only the SmartList Builder branch changes it, because Dynamics lists report
            // their default through FormSmartView.StaticVar.DefaultGotoNumber instead.
            defaultGotoNumber = 0;
            try
            {
                // Clearing first keeps a reload from stacking a second "Go To" group. If the type
                // matches no case, the page is left empty and its Visible state is left as it was.
                pageGotoButtons.Groups.Clear();
                // productKey is the value the SmartList Builder branch uses in place of
                // smartlistId for both the goto list and the default goto.
                var smartListType = SmartListHelper.GetSmartListType(smartlistId, out var productKey);
                switch (smartListType)
                {
                    case Enums.SmartListType.Dynamics:
                        SmartListResource smartlist = new SmartListResource(smartlistId);
                        // Aged trial balance lists in the Dynamics dictionary load no entries of
                        // their own here. They take the entries of the customer or vendor list
                        // instead.
                        if (smartlist.ProductId == Constants.DynamicsDict && AgedTrialBalanceHelper.IsAgedTrialBalance(smartlist.Number))
                        {
                            // The aged trial balance number is used only to choose which list to
                            // borrow from.
                            LoadAgedTrialBalanceGoTos(pageGotoButtons, smartlist.Number);
                        }
                        else
                        {
                            LoadDynamicsGotos(pageGotoButtons, smartlist);
                        }
                        break;
                    case Enums.SmartListType.Extender:
                        // Extender lists get one fixed button and no table or function lookup.
                        LoadExtenderGotos(pageGotoButtons, smartlistId);
                        break;
                    case Enums.SmartListType.SmartListBuilder:
                        // The loader fills the ribbon before the default is read; both calls use
                        // productKey.
                        LoadSmartListBuilderGotos(pageGotoButtons, productKey);
                        defaultGotoNumber = GetDefaultGoTo(productKey);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure shows a dialog and returns with defaultGotoNumber still 0 and
                // whatever groups were added before the failure.
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// Loads the aged trial balance go tos.
        /// </summary>
        /// <param name="pageGotoButtons">The page goto buttons.</param>
        /// <param name="smartListNumber">The smart list number.</param>
        private static void LoadAgedTrialBalanceGoTos(RibbonPage pageGotoButtons, short smartListNumber)
        {
            // Builds a resource for the borrowed list from the Dynamics dictionary id and the
            // customers or vendors list number.
            SmartListResource smartlist;
            switch (smartListNumber)
            {
                case Constants.GpAgedTrialBalanceReceivables:
                    smartlist = new SmartListResource(Constants.DynamicsDict, Constants.GpSmartListCustomers);
                    break;
                case Constants.GpAgedTrialBalancePayables:
                    smartlist = new SmartListResource(Constants.DynamicsDict, Constants.GpSmartListVendors);
                    break;
                // Any other aged trial balance number returns without adding a group, so the page
                // keeps the Visible state it had before.
                default:
                    return;
            }
            // The borrowed resource's ProductId is the Dynamics dictionary, so the loader treats
            // its goto values as raw values.
            LoadDynamicsGotos(pageGotoButtons, smartlist);
        }

        /// <summary>
        /// Loads the dynamics gotos.
        /// </summary>
        /// <param name="pageGotoButtons">The page goto buttons.</param>
        /// <param name="smartlist">The smartlist.</param>
        private static void LoadDynamicsGotos(RibbonPage pageGotoButtons, SmartListResource smartlist)
        {
            try
            {
                // Reads the go-to setup rows for one product and list pair through a key range on
                // key 1. Clear puts the key fields at their minimum and Fill puts them at their
                // maximum.
                AsiExplorerGoToSetupTable asiExplorerGoToSetupRecords = SmartList.Tables.AsiExplorerGoToSetup;
                asiExplorerGoToSetupRecords.Key = 1;
                asiExplorerGoToSetupRecords.Clear();
                // The range start is the product id and list number with the remaining key
                // segments at their minimum after Clear.
                asiExplorerGoToSetupRecords.AsiFavoriteDictId.Value = smartlist.ProductId;
                asiExplorerGoToSetupRecords.AsiFavoriteType.Value = smartlist.Number;
                asiExplorerGoToSetupRecords.RangeStart();
                // Fill overwrites every key field with its maximum. The two fields are set again
                // below so that the range end stays on this product and list instead of running on
                // to later ones.
                asiExplorerGoToSetupRecords.Fill();
                asiExplorerGoToSetupRecords.AsiFavoriteDictId.Value = smartlist.ProductId;
                asiExplorerGoToSetupRecords.AsiFavoriteType.Value = smartlist.Number;
                // Between RangeStart and RangeEnd, reads see only the rows for this list, in key
                // order.
                asiExplorerGoToSetupRecords.RangeEnd();
                // Any result other than NoError, including an empty range, hides the page and adds
                // no group.
                var tableError = asiExplorerGoToSetupRecords.GetFirst();
                if (tableError == TableError.NoError)
                {
                    // The group is created only once at least one row exists, so lists without
                    // setup rows show no empty "Go To" group.
                    pageGotoButtons.Visible = true;
                    RibbonPageGroup rpgGoToButtons = new RibbonPageGroup("Go To");
                    pageGotoButtons.Groups.Add(rpgGoToButtons);
                    rpgGoToButtons.ShowCaptionButton = false;
                    // A do-while is used because the first row was already read by GetFirst. The
                    // loop stops at the first GetNext that does not return NoError, which is the
                    // end of the range.
                    do 
                    {
                        var description = asiExplorerGoToSetupRecords.AsiGotoPrompt.Value;
                        var gotoValue = asiExplorerGoToSetupRecords.AsiGoToValue.Value;
                        int gotoNumber;
                        // For the Dynamics and SmartList dictionaries the button's number is the
                        // raw goto value. HandleDynamicsGoto later splits that value by 32768, and
                        // GetGpGoToButtonImage matches it. Other products use the row's sequence
                        // number.
                        if (smartlist.ProductId == Constants.DynamicsDict || smartlist.ProductId == Constants.SmartListDict)
                        {
                            gotoNumber = gotoValue;
                        }
                        else
                        {
                            gotoNumber = asiExplorerGoToSetupRecords.AsiGotoSequence.Value;
                        }
                        // Rows hidden by ShowGoto are skipped and cannot become the default
                        // either.
                        if (ShowGoto(description, smartlist, gotoNumber))
                        {
                            // Both the chosen number and the raw goto value go to the form, so the
                            // click handler and the icon lookup can each use the one they need.
                            FormSmartView.StaticVar.AddGotoButton(rpgGoToButtons, description, smartlist.Id, gotoNumber, gotoValue);
                            // Each flagged row overwrites DefaultGotoNumber, so if several visible
                            // rows are flagged, the last one read wins.
                            if (asiExplorerGoToSetupRecords.AsiGoToDefault.Value)
                            {
                                FormSmartView.StaticVar.DefaultGotoNumber = gotoNumber;
                            }
                        }
                        tableError = asiExplorerGoToSetupRecords.GetNext();
                    }
                    while (tableError == TableError.NoError);
                }
                else
                {
                    pageGotoButtons.Visible = false;
                }
                // The table is closed once the rows have been read.
                asiExplorerGoToSetupRecords.Close();
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// Loads the extender gotos.
        /// </summary>
        /// <param name="pageGotoButtons">The page goto buttons.</param>
        /// <param name="smartListId">The smart list id.</param>
        private static void LoadExtenderGotos(RibbonPage pageGotoButtons, string smartListId)
        {
            try
            {
                // Extender lists always show the page with exactly one "View" button. Its goto
                // number and value are both 1.
                pageGotoButtons.Visible = true;
                RibbonPageGroup rpgGoToButtons = new RibbonPageGroup("Go To")
                {
                    ShowCaptionButton = false
                };
                pageGotoButtons.Groups.Add(rpgGoToButtons);
                // HandleGoTo receives this 1 as gotoNumber and passes it to HandleExtenderGoto as
                // a short.
                FormSmartView.StaticVar.AddGotoButton(rpgGoToButtons, "View", smartListId, 1, 1);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// Loads the smart list builder gotos.
        /// </summary>
        /// <param name="pageGotoButtons">The page goto buttons.</param>
        /// <param name="smartListId">The smart list id.</param>
        private static void LoadSmartListBuilderGotos(RibbonPage pageGotoButtons, string smartListId)
        {
            try
            {
                // The returned count bounds the 1-based positions read below. The detail reads
                // happen only after this call, so the order of the two calls matters.
                var gotoCount = SmartView.Functions.FillSmartListGotoList.Invoke(smartListId);
                // Positions start at 1 and run up to and including gotoCount.
                short gotoNumber = 1;
                // A count of zero or less hides the page and adds no group.
                if (gotoCount > 0)
                {
                    pageGotoButtons.Visible = true;
                    RibbonPageGroup rpgGoToButtons = new RibbonPageGroup("Go To")
                    {
                        ShowCaptionButton = false
                    };
                    pageGotoButtons.Groups.Add(rpgGoToButtons);
                    while (gotoNumber <= gotoCount)
                    {
                        short number;
                        string name;
                        // Each position returns a name and a goto number. The number, not the
                        // position, is used for the button, so skipping a "-" entry does not shift
                        // the numbers of later entries.
                        SmartView.Procedures.GetSmartListGotoDetails.Invoke(gotoNumber, out name, out number);
                        if (name != "-")
                        {
                            // The builder goto number serves as both number and value; HandleGoTo
                            // later passes it back with productKey.
                            FormSmartView.StaticVar.AddGotoButton(rpgGoToButtons, name, smartListId, number, number);
                        }
                        gotoNumber++;
                    }
                }
                else
                {
                    pageGotoButtons.Visible = false;
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// Handles the go to.
        /// </summary>
        /// <param name="smartlistId">The smartlist id.</param>
        /// <param name="gotoNumber">The goto number.</param>
        /// <param name="key">The key.</param>
        /// <param name="separator">The separator.</param>
        public static void HandleGoTo(string smartlistId, int gotoNumber, string key, char separator)
        {
            try
            {
                // Uses the same classification as LoadGoTos, so each number issued by a loader
                // comes back to the handler that matches its list type.
                var smartListType = SmartListHelper.GetSmartListType(smartlistId, out var productKey);
                switch (smartListType)
                {
                    case Enums.SmartListType.Dynamics:
                        SmartListResource smartlist = new SmartListResource(smartlistId);
                        // Aged trial balance lists are sent to the customer or vendor list
                        // handling, matching the buttons borrowed at load time.
                        if (smartlist.ProductId == Constants.DynamicsDict && AgedTrialBalanceHelper.IsAgedTrialBalance(smartlist.Number))
                        {
                            HandleAgedTrialBalanceGoto(smartlist.Number, gotoNumber, key, separator);
                        }
                        else
                        {
                            HandleDynamicsGoto(smartlist, gotoNumber, key, separator);
                        }
                        break;
                    case Enums.SmartListType.Extender:
                        ExtenderResource extenderResource = new ExtenderResource(smartlistId);
                        // With a second prompt, the key must hold two values joined by separator.
                        // Only the first two pieces are used, and each is formatted; for example,
                        // "A|B" with '|' gives "A" and "B".
                        if (SmartView.Functions.HasExtenderSecondPrompt.Invoke(extenderResource.Id))
                        {
                            string[] extenderValues = key.Split(separator);
                            SmartView.Procedures.HandleExtenderGoto.Invoke((short)extenderResource.Type, extenderResource.Id, KeyHelper.FormatKey(extenderValues[0]), KeyHelper.FormatKey(extenderValues[1]), (short)gotoNumber);
                        }
                        else
                        {
                            // Without a second prompt, the whole key is formatted as one value and
                            // the second argument is empty.
                            SmartView.Procedures.HandleExtenderGoto.Invoke((short)extenderResource.Type, extenderResource.Id, KeyHelper.FormatKey(key), string.Empty, (short)gotoNumber);
                        }
                        break;
                    case Enums.SmartListType.SmartListBuilder:
                        // Open-smart-list gotos run through the form's RunOpenSmartListGoto. Every
                        // other goto type goes to the HandleGoTo procedure with the unformatted
                        // key.
                        if (GetGoToType(productKey, (short)gotoNumber) == (int)Enums.GotoType.OpenSmartList)
                        {
                            FormSmartView.StaticVar.RunOpenSmartListGoto(productKey, (short)gotoNumber, key);
                        }
                        else
                        {
                            SmartView.Procedures.HandleGoTo.Invoke(productKey, (short)gotoNumber, key);
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // Errors from splitting, conversion or the Dexterity calls are shown here and the
                // click does nothing further.
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// Handles the age trial balance go to.
        /// </summary>
        /// <param name="smartlistNumber">The smartList number.</param>
        /// <param name="gotoValue">The goto value.</param>
        /// <param name="key">The key.</param>
        /// <param name="separator">The separator.</param>
        private static void HandleAgedTrialBalanceGoto(int smartlistNumber, int gotoValue, string key, char separator)
        {
            // Same mapping as LoadAgedTrialBalanceGoTos: receivables go to customers, payables to
            // vendors, and any other number does nothing.
            SmartListResource customerOrVendorSmartList;
            switch (smartlistNumber)
            {
                case Constants.GpAgedTrialBalanceReceivables:
                    customerOrVendorSmartList = new SmartListResource(Constants.GpSmartListCustomers);
                    break;
                case Constants.GpAgedTrialBalancePayables:
                    customerOrVendorSmartList = new SmartListResource(Constants.GpSmartListVendors);
                    break;
                default:
                    return;
            }
            // gotoValue is the raw value the button was built with, so HandleDynamicsGoto splits
            // it in the same way as for a customer or vendor list.
            HandleDynamicsGoto(customerOrVendorSmartList, gotoValue, key, separator);
        }

        /// <summary>
        /// Handles the dynamics goto.
        /// </summary>
        /// <param name="smartlist">The smartlist.</param>
        /// <param name="gotoValue">The goto value.</param>
        /// <param name="key">The key.</param>
        /// <param name="separator">The separator.</param>
        private static void HandleDynamicsGoto(SmartListResource smartlist, int gotoValue, string key, char separator)
        {
            try
            {
                // gotoProdId chooses which product handler runs, and gotoNumber is the goto inside
                // that product.
                int gotoProdId;
                short gotoNumber;
                if (smartlist.ProductId == Constants.DynamicsDict || smartlist.ProductId == Constants.SmartListDict)
                {
                    // For Dynamics and SmartList dictionary lists the value is split into quotient
                    // and remainder by 32768; for example, 98310 gives gotoProdId 3 and gotoNumber
                    // 6. A goto on such a list is therefore routed by the quotient and can reach
                    // another product's handler.
                    gotoProdId = (gotoValue / 32768);
                    gotoNumber = ((short)(gotoValue - gotoProdId * 32768));
                }
                else
                {
                    // Other products' buttons already carry their own goto number, so the list's
                    // product id is used as is.
                    gotoProdId = smartlist.ProductId;
                    gotoNumber = ((short)gotoValue);
                }
                // The key count of the list decides whether the key is split before it reaches the
                // product handlers.
                var numKeys = KeyHelper.GetNumberOfKeys(smartlist.Id);
                // The array has six slots, but the handlers below read only the first two or
                // three.
                string[] keysFormatted = new string[6];
                // The Dynamics and SmartList cases skip this preparation because HandleGpGoTo
                // splits and formats the key itself.
                switch (gotoProdId)
                {
                    case Constants.DynamicsDict:
                    case Constants.SmartListDict:
                        break;
                    default:
                        {
                            char[] separators = new char[] { separator };
                            for (short i = 0; i < 3; ++i)
                            {
                                // The first three slots start empty so handlers that take three
                                // keys get empty strings for keys the list does not have.
                                keysFormatted[i] = string.Empty;
                            }
                            // A single-key list keeps the whole key even if it contains the
                            // separator. With several keys, the pieces are copied in order; for
                            // example, two keys and "X,7" with ',' give "X", "7", "".
                            if (numKeys == 1)
                            {
                                keysFormatted[0] = key;
                            }
                            else
                            {
                                var splitKeys = key.Split(separators);
                                for (short i = 0; i < numKeys; ++i)
                                {
                                    // The pieces are copied without KeyHelper.FormatKey, unlike
                                    // the Dynamics path.
                                    keysFormatted[i] = splitKeys[i];
                                }
                            }
                            break;
                        }
                }
                switch (gotoProdId)
                {
                    case Constants.DynamicsDict:
                    case Constants.SmartListDict:
                        // Passes the list number and the remainder computed above; the raw key and
                        // separator are handled inside.
                        HandleGpGoTo(key, separator, smartlist.Number, gotoNumber);
                        break;
                    case Constants.FieldServiceDict:
                        SmartView.Procedures.HandleFieldServiceGoto.Invoke(smartlist.Number, gotoNumber, keysFormatted[0], keysFormatted[1], keysFormatted[2]);
                        break;
                    case Constants.ProjectAccountingDict:
                        SmartView.Procedures.HandleProjectAccountingGoto.Invoke(smartlist.Number, gotoNumber, keysFormatted[0], keysFormatted[1]);
                        break;
                    case Constants.FixedAssetsDict:
                        SmartView.Procedures.HandleFixedAssetsGoto.Invoke(smartlist.Number, gotoNumber, keysFormatted[0], keysFormatted[1]);
                        break;
                    case Constants.HumanResourcesDict:
                        SmartView.Procedures.HandleHrGoto.Invoke(smartlist.Number, gotoNumber, keysFormatted[0], keysFormatted[1]);
                        break;
                    case Constants.AnalyticalAccountingDict:
                        SmartView.Procedures.HandleAaGoto.Invoke(smartlist.Number, gotoNumber, keysFormatted[0], keysFormatted[1]);
                        break;
                    case Constants.ManufacturingDict:
                        SmartView.Procedures.HandleManufacturingGoto.Invoke(smartlist.Number, gotoNumber, keysFormatted[0], keysFormatted[1], keysFormatted[2]);
                        break;
                    default:
                        // A product with no case here gets the list's own product id, its list
                        // number, the undivided goto value and the raw key.
                        SmartView.Procedures.HandleThirdPartyGoTo.Invoke(smartlist.ProductId, smartlist.Number, gotoValue, key);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Failures in splitting, in HandleGpGoTo's conversions or in the Dexterity calls
                // end up here and are displayed.
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// Handles the GP go to.
        /// </summary>
        /// <param name="key">The key.</param>
        /// <param name="separator">The separator.</param>
        /// <param name="smartlistNumber">The smartlist number.</param>
        /// <param name="gotoNumber">The goto number.</param>
        private static void HandleGpGoTo(string key, char separator, short smartlistNumber, short gotoNumber)
        {
            // Chooses the procedure by list number. Each case splits the key by separator, formats
            // each piece, converts numeric pieces with Convert, and passes the pieces in key
            // column order followed by gotoNumber. List numbers with no case, such as 25, 26 and
            // 33 to 35, do nothing.
            var separators = new[] {separator};
            switch (smartlistNumber)
            {
                case 1:
                    // One-key list whose key is converted to Int32. If the text is not numeric,
                    // Convert throws and HandleDynamicsGoto's catch displays the error.
                    SmartList.Procedures.AsiGlAccountGoToButton.Invoke(
                        Convert.ToInt32(KeyHelper.FormatKey(key)),
                        gotoNumber);
                    break;
                case 2:
                    // One-key list: the whole key is formatted and passed, with no split even if
                    // it contains the separator.
                    SmartList.Procedures.AsiCustomerGoToButton.Invoke(
                        KeyHelper.FormatKey(key),
                        gotoNumber);
                    break;
                case 3:
                    SmartList.Procedures.AsiVendorGoToButton.Invoke(
                        KeyHelper.FormatKey(key),
                        gotoNumber);
                    break;
                case 4:
                    SmartList.Procedures.AsiItemGoToButton.Invoke(
                        KeyHelper.FormatKey(key),
                        gotoNumber);
                    break;
                case 5:
                    SmartList.Procedures.AsiEmployeeGoToButton.Invoke(
                        KeyHelper.FormatKey(key),
                        gotoNumber);
                    break;
                case 6:
                    // Four pieces, the second converted to Int16; for example, "A|2|B|C" with '|'
                    // gives "A", 2, "B", "C".
                    var keys2 = key.Split(separators);
                    SmartList.Procedures.AsiSalesTransactionsGoToButton.Invoke(
                        KeyHelper.FormatKey(keys2[0]),
                        Convert.ToInt16(KeyHelper.FormatKey(keys2[1])),
                        KeyHelper.FormatKey(keys2[2]),
                        KeyHelper.FormatKey(keys2[3]),
                        gotoNumber);
                    break;
                case 7:
                    // Three pieces, the second converted to Int16.
                    var keys3 = key.Split(separators);
                    SmartView.Procedures.AsiPurchasingTransactionsGoToButton.Invoke(
                        KeyHelper.FormatKey(keys3[0]),
                        Convert.ToInt16(KeyHelper.FormatKey(keys3[1])),
                        KeyHelper.FormatKey(keys3[2]),
                        gotoNumber);
                    break;
                case 8:
                    // Four pieces: the second goes to Int16 and the fourth to Int32.
                    var keys4 = key.Split(separators);
                    SmartView.Procedures.ReceivablesTransactionsGoToButton.Invoke(
                        KeyHelper.FormatKey(keys4[0]),
                        Convert.ToInt16(KeyHelper.FormatKey(keys4[1])),
                        KeyHelper.FormatKey(keys4[2]),
                        Convert.ToInt32(KeyHelper.FormatKey(keys4[3])),
                        gotoNumber);
                    break;
                case 9:
                    // Same four-piece layout and conversions as list 8, sent to the payables
                    // procedure.
                    var keys5 = key.Split(separators);
                    SmartView.Procedures.PayablesTransactionsGoToButton.Invoke(
                        KeyHelper.FormatKey(keys5[0]),
                        Convert.ToInt16(KeyHelper.FormatKey(keys5[1])),
                        KeyHelper.FormatKey(keys5[2]),
                        Convert.ToInt32(KeyHelper.FormatKey(keys5[3])),
                        gotoNumber);
                    break;
                case 10:
                    // Two pieces, the second converted to Int32.
                    var keys6 = key.Split(separators);
                    SmartView.Procedures.UsPayrollTransactionsGoToButton.Invoke(
                        KeyHelper.FormatKey(keys6[0]),
                        Convert.ToInt32(KeyHelper.FormatKey(keys6[1])),
                        gotoNumber);
                    break;
                case 11:
                    // Three pieces, the middle one converted to Int16.
                    var keys7 = key.Split(separators);
                    SmartList.Procedures.AsiItemQtyGoToButton.Invoke(
                        KeyHelper.FormatKey(keys7[0]),
                        Convert.ToInt16(KeyHelper.FormatKey(keys7[1])),
                        KeyHelper.FormatKey(keys7[2]),
                        gotoNumber);
                    break;
                case 12:
                    // Six pieces: the first three go to Int32, the fourth stays text, the fifth
                    // goes to Int16 and the sixth stays text.
                    var keys8 = key.Split(separators);
                    SmartView.Procedures.GlTransactionGoToButton.Invoke(
                        Convert.ToInt32(KeyHelper.FormatKey(keys8[0])),
                        Convert.ToInt32(KeyHelper.FormatKey(keys8[1])),
                        Convert.ToInt32(KeyHelper.FormatKey(keys8[2])),
                        KeyHelper.FormatKey(keys8[3]),
                        Convert.ToInt16(KeyHelper.FormatKey(keys8[4])),
                        KeyHelper.FormatKey(keys8[5]),
                        gotoNumber);
                    break;
                case 13:
                    // Two pieces: the first converted to Int32, the second kept as text.
                    var keys9 = key.Split(separators);
                    SmartList.Procedures.AsiGlSummaryGoToButton.Invoke(
                        Convert.ToInt32(KeyHelper.FormatKey(keys9[0])),
                        KeyHelper.FormatKey(keys9[1]),
                        gotoNumber);
                    break;
                case 14:
                    // Six pieces: the first goes to Int16, the third and sixth to Int32, and the
                    // rest stay text.
                    var keys10 = key.Split(separators);
                    SmartList.Procedures.AsiMdaGoToButton.Invoke(
                        Convert.ToInt16(KeyHelper.FormatKey(keys10[0])),
                        KeyHelper.FormatKey(keys10[1]),
                        Convert.ToInt32(KeyHelper.FormatKey(keys10[2])),
                        KeyHelper.FormatKey(keys10[3]),
                        KeyHelper.FormatKey(keys10[4]),
                        Convert.ToInt32(KeyHelper.FormatKey(keys10[5])),
                        gotoNumber);
                    break;
                case 15:
                    var keys11 = key.Split(separators);
                    SmartList.Procedures.AsiCustomerAddressGoToButton.Invoke(
                        KeyHelper.FormatKey(keys11[0]),
                        KeyHelper.FormatKey(keys11[1]),
                        gotoNumber);
                    break;
                case 16:
                    // Two text pieces, in the same shape as list 15.
                    var keys12 = key.Split(separators);
                    SmartList.Procedures.AsiVendorAddressGoToButton.Invoke(
                        KeyHelper.FormatKey(keys12[0]),
                        KeyHelper.FormatKey(keys12[1]),
                        gotoNumber);
                    break;
                case 17:
                    SmartList.Procedures.AsiProspectGoToButton.Invoke(
                        KeyHelper.FormatKey(key),
                        gotoNumber);
                    break;
                case 18:
                    // Three text pieces, each formatted separately.
                    var keys13 = key.Split(separators);
                    SmartList.Procedures.AsiUprTrxHistGoToButton.Invoke(
                        KeyHelper.FormatKey(keys13[0]),
                        KeyHelper.FormatKey(keys13[1]),
                        KeyHelper.FormatKey(keys13[2]),
                        gotoNumber);
                    break;
                case 19:
                    var keys14 = key.Split(separators);
                    SmartView.Procedures.InventoryTransactionsGoToButton.Invoke(
                        KeyHelper.FormatKey(keys14[0]),
                        KeyHelper.FormatKey(keys14[1]),
                        KeyHelper.FormatKey(keys14[2]),
                        gotoNumber);
                    break;
                case 20:
                    // Four pieces: the first goes to Int16, the second stays text, and the last
                    // two go to Int32.
                    var keys15 = key.Split(separators);
                    SmartView.Procedures.SopLineItemsGoToButton.Invoke(
                        Convert.ToInt16(KeyHelper.FormatKey(keys15[0])),
                        KeyHelper.FormatKey(keys15[1]),
                        Convert.ToInt32(KeyHelper.FormatKey(keys15[2])),
                        Convert.ToInt32(KeyHelper.FormatKey(keys15[3])),
                        gotoNumber);
                    break;
                case 21:
                    // Three pieces, the middle one converted to Int32.
                    var keys16 = key.Split(separators);
                    SmartView.Procedures.PopLineItemsGoToButton.Invoke(
                        KeyHelper.FormatKey(keys16[0]),
                        Convert.ToInt32(KeyHelper.FormatKey(keys16[1])),
                        KeyHelper.FormatKey(keys16[2]),
                        gotoNumber);
                    break;
                case 22:
                    SmartView.Procedures.CmTransactionsGoToButton.Invoke(
                        KeyHelper.FormatKey(key),
                        gotoNumber);
                    break;
                case 23:
                    var keys17 = key.Split(separators);
                    SmartList.Procedures.AsiItemVendorGoToButton.Invoke(
                        KeyHelper.FormatKey(keys17[0]),
                        KeyHelper.FormatKey(keys17[1]),
                        gotoNumber);
                    break;
                case 24:
                    var keys18 = key.Split(separators);
                    SmartList.Procedures.AsiItemCustomerGoToButton.Invoke(
                        KeyHelper.FormatKey(keys18[0]),
                        KeyHelper.FormatKey(keys18[1]),
                        gotoNumber);
                    break;
                case 27:
                    // The whole key is the only value taken from the row; the next two arguments
                    // are always 0 and empty.
                    SmartView.Procedures.PopReceiptsGoToButton.Invoke(
                        KeyHelper.FormatKey(key),
                        0,
                        string.Empty,
                        gotoNumber);
                    break;
                case 28:
                    // Two pieces with the second converted to Int32; the third argument is always
                    // empty.
                    var keys20 = key.Split(separators);
                    SmartView.Procedures.PopReceiptLineGoToButton.Invoke(
                        KeyHelper.FormatKey(keys20[0]),
                        Convert.ToInt32(KeyHelper.FormatKey(keys20[1])),
                        string.Empty,
                        gotoNumber);
                    break;
                case 29:
                    // Six pieces: three text values followed by three converted to Int16.
                    var keys21 = key.Split(separators);
                    SmartList.Procedures.AsiTaxDetailTransactionsGoToButton.Invoke(
                        KeyHelper.FormatKey(keys21[0]),
                        KeyHelper.FormatKey(keys21[1]),
                        KeyHelper.FormatKey(keys21[2]),
                        Convert.ToInt16(KeyHelper.FormatKey(keys21[3])),
                        Convert.ToInt16(KeyHelper.FormatKey(keys21[4])),
                        Convert.ToInt16(KeyHelper.FormatKey(keys21[5])),
                        gotoNumber);
                    break;
                case 30:
                    SmartList.Procedures.AsiLandedCostIdGoToButton.Invoke(
                        KeyHelper.FormatKey(key),
                        gotoNumber);
                    break;
                case 31:
                    SmartList.Procedures.AsiLandedCostGroupIdGoToButton.Invoke(
                        KeyHelper.FormatKey(key),
                        gotoNumber);
                    break;
                case 32:
                    SmartList.Procedures.AsiEmployeeSummaryGoToButton.Invoke(
                        KeyHelper.FormatKey(key),
                        gotoNumber);
                    break;
                case 36:
                    var keys22 = key.Split(separators);
                    // Two text pieces. This is the highest list number handled; higher numbers
                    // fall through and do nothing.
                    SmartList.Procedures.AsiIvPurchaseReceiptsGoToButton.Invoke(
                        KeyHelper.FormatKey(keys22[0]),
                        KeyHelper.FormatKey(keys22[1]),
                        gotoNumber);
                    break;
            }
        }

        /// <summary>
        /// Gets the go to button image.
        /// </summary>
        /// <param name="smartlistId">The smartlist id.</param>
        /// <param name="gotoNumber">The goto number.</param>
        /// <param name="smallImage">if set to <c>true</c> [small image].</param>
        /// <returns></returns>
        public static short GetGoToButtonImage(string smartlistId, int gotoNumber, out bool smallImage)
        {
            // Returns an icon index and sets smallImage. Dynamics lists choose a table by product
            // id, Extender lists always get 31 large, builder lists are resolved per goto, and any
            // other type gets 28 small.
            short imageNumber;
            // This overload of GetSmartListType takes no out parameter, because the builder branch
            // below looks up the goto with smartlistId itself.
            var type = SmartListHelper.GetSmartListType(smartlistId);
            switch (type)
            {
                case Enums.SmartListType.Dynamics:
                    SmartListResource resource = new SmartListResource(smartlistId);
                    switch (resource.ProductId)
                    {
                        case Constants.DynamicsDict:
                            // Only the Dynamics table decides smallImage itself. The other product
                            // tables always give large images, and an unlisted product gets 31
                            // small.
                            imageNumber = GetGpGoToButtonImage(gotoNumber, out smallImage);
                            break;
                        case Constants.FieldServiceDict:
                            smallImage = false;
                            imageNumber = GetFieldServiceGoToButtonImage(gotoNumber);
                            break;
                        case Constants.ProjectAccountingDict:
                            smallImage = false;
                            imageNumber = GetProjectAccountingGoToButtonImage(gotoNumber);
                            break;
                        case Constants.FixedAssetsDict:
                            smallImage = false;
                            imageNumber = GetFixedAssetsGoToButtonImage(gotoNumber);
                            break;
                        case Constants.ManufacturingDict:
                            smallImage = false;
                            imageNumber = GetManufacturingGoToButtonImage(gotoNumber);
                            break;
                        case Constants.HumanResourcesDict:
                            smallImage = false;
                            imageNumber = GetHumanResourcesGoToButtonImage(gotoNumber);
                            break;
                        default:
                            smallImage = true;
                            imageNumber = 31;
                            break;
                    }
                    break;
                case Enums.SmartListType.Extender:
                    smallImage = false;
                    imageNumber = 31;
                    break;
                case Enums.SmartListType.SmartListBuilder:
                    // SmartList Builder images depend on each goto's type, so both the number and
                    // the id are passed on.
                    imageNumber = GetSmartListBuilderGotoButtonImage(smartlistId, gotoNumber, out smallImage);
                    break;
                default:
                    smallImage = true;
                    imageNumber = 28;
                    break;
            }
            return imageNumber;
        }

        /// <summary>
        /// Gets the GP go to button image.
        /// </summary>
        /// <param name="goToNumber">The go to number.</param>
        /// <param name="smallImage">if set to <c>true</c> [small image].</param>
        /// <returns></returns>
        public static short GetGpGoToButtonImage(int goToNumber, out bool smallImage)
        {
            short iconIndex;
            // Large is the default. Only an unmatched goto number switches to small image 25.
            smallImage = false;
            // Matched against the raw goto value the Dynamics loader assigned as the button
            // number. Several values share one icon index.
            switch (goToNumber)
            {
                case 48948225:
                    iconIndex = 46;
                    break;
                case 48948226:
                    iconIndex = 43;
                    break;
                case 48947625:
                case 48947649:
                case 48947699:
                case 48947825:
                    iconIndex = 24;
                    break;
                case 48947624:
                case 48947651:
                case 48947674:
                case 48947701:
                case 48947824:
                case 48948024:
                    iconIndex = 82;
                    break;
                case 48947818:
                    iconIndex = 132;
                    break;
                case 48947924:
                    iconIndex = 119;
                    break;
                case 48947675:
                case 48947927:
                case 48948227:
                case 48948228:
                    iconIndex = 105;
                    break;
                case 48947652:
                case 48947702:
                    iconIndex = 87;
                    break;
                case 48947725:
                    iconIndex = 50;
                    break;
                case 48948825:
                    iconIndex = 75;
                    break;
                case 48947925:
                    iconIndex = 123;
                    break;
                case 48948031:
                case 48948032:
                    iconIndex = 45;
                    break;
                case 48947650:
                case 48947700:
                    iconIndex = 29;
                    break;
                case 48948124:
                case 48948224:
                case 48948324:
                case 48948424:
                    iconIndex = 102;
                    break;
                case 48948004:
                case 48948014:
                    iconIndex = 121;
                    break;
                case 48922858:
                    iconIndex = 100;
                    break;
                case 48948826:
                    iconIndex = 59;
                    break;
                case 48947817:
                case 48950636:
                    iconIndex = 63;
                    break;
                case 48940620:
                case 48947926:
                    iconIndex = 99;
                    break;
                case 48941000:
                case 48948524:
                    iconIndex = 77;
                    break;
                case 48948624:
                    iconIndex = 94;
                    break;
                case 48948127:
                    iconIndex = 107;
                    break;
                case 48948126:
                    iconIndex = 106;
                    break;
                case 48947724:
                    iconIndex = 47;
                    break;
                case 48947676:
                case 48947677:
                    iconIndex = 131;
                    break;
                case 48947749:
                case 48947750:
                case 48947751:
                case 48947816:
                    iconIndex = 54;
                    break;
                // Any value not listed, including 0, gets small image 25.
                default:
                    smallImage = true;
                    iconIndex = 25;
                    break;
            }
            return iconIndex;
        }

        /// <summary>
        /// Gets the field service go to button image.
        /// </summary>
        /// <param name="goToNumber">The go to number.</param>
        /// <returns></returns>
        public static short GetFieldServiceGoToButtonImage(int goToNumber)
        {
            short iconIndex;
            // An exact match on the goto number chooses the icon, and unlisted numbers fall back
            // to 28.
            switch (goToNumber)
            {
                case 31127736:
                    iconIndex = 33;
                    break;
                case 31127733:
                case 31127738:
                case 31127739:
                case 31127740:
                case 31127741:
                case 31127742:
                    iconIndex = 113;
                    break;
                case 31127734:
                case 31127735:
                case 31127743:
                case 31127744:
                case 31127849:
                case 31127853:
                    iconIndex = 115;
                    break;
                default:
                    iconIndex = 28;
                    break;
            }
            return iconIndex;
        }

        /// <summary>
        /// Gets the project accounting go to button image.
        /// </summary>
        /// <param name="goToNumber">The go to number.</param>
        /// <returns></returns>
        public static short GetProjectAccountingGoToButtonImage(int goToNumber)
        {
            short iconIndex;
            // Ranges are not used, so a new goto number needs its own case or it gets 28.
            switch (goToNumber)
            {
                case 8454148:
                    iconIndex = 33;
                    break;
                case 8454145:
                case 8454146:
                case 8454147:
                case 8454149:
                case 8454150:
                    iconIndex = 108;
                    break;
                case 8454151:
                case 8454155:
                    iconIndex = 113;
                    break;
                case 8454152:
                case 8454153:
                case 8454154:
                case 8454162:
                case 8454164:
                    iconIndex = 114;
                    break;
                case 8454156:
                case 8454157:
                case 8454158:
                case 8454159:
                case 8454160:
                case 8454161:
                case 8454163:
                case 8454167:
                    iconIndex = 115;
                    break;
                default:
                    iconIndex = 28;
                    break;
            }
            return iconIndex;
        }

        /// <summary>
        /// Gets the fixed assets go to button image.
        /// </summary>
        /// <param name="gotoNumber">The goto number.</param>
        /// <returns></returns>
        public static short GetFixedAssetsGoToButtonImage(int gotoNumber)
        {
            // Only four numbers have their own icons; every other number gets 28.
            switch (gotoNumber)
            {
                case 10125313:
                case 10125314:
                    return 55;
                case 10125316:
                case 10125317:
                    return 57;
                default:
                    return 28;
            }
        }

        /// <summary>
        /// Gets the manufacturing go to button image.
        /// </summary>
        /// <param name="gotoNumber">The go to number.</param>
        /// <returns></returns>
        public static short GetManufacturingGoToButtonImage(int gotoNumber)
        {
            // Several cases return the same index (30, 105, 106, 123), so the index alone does not
            // identify the goto.
            switch (gotoNumber)
            {
                case 11360872:
                    return 149;
                case 11365206:
                    return 150;
                case 11359785:
                case 11360877:
                case 11365204:
                case 11370234:
                    return 30;
                case 11359822:
                    return 0;
                case 11359787:
                    return 140;
                case 11363016:
                    return 141;
                case 11359786:
                    return 123;
                case 11363054:
                    return 43;
                case 11353049:
                    return 119;
                case 11361049:
                    return 89;
                case 11359835:
                case 11360556:
                case 11362833:
                    return 106;
                case 11354266:
                    return 102;
                case 11361002:
                    return 126;
                case 11360707:
                    return 163;
                case 11360788:
                    return 139;
                case 11360663:
                case 11360668:
                case 11363287:
                case 11363609:
                case 11370233:
                    return 105;
                case 11351830:
                    return 123;
                default:
                    return 28;
            }
        }

        /// <summary>
        /// Gets the human resources go to button image.
        /// </summary>
        /// <param name="gotoNumber">The goto number.</param>
        /// <returns></returns>
        public static short GetHumanResourcesGoToButtonImage(int gotoNumber)
        {
            // The same fallback as the other product tables: unlisted numbers return 28.
            switch (gotoNumber)
            {
                case 13592155:
                case 13592705:
                    return 82;
                case 13591962:
                case 13592453:
                    return 165;
                case 13591963:
                    return 164;
                case 13591964:
                case 13592156:
                case 13592454:
                    return 166;
                case 13591968:
                case 13592157:
                case 13592455:
                    return 92;
                case 13591967:
                case 13592158:
                    return 167;
                case 13591965:
                    return 168;
                case 13591966:
                    return 169;
                case 13591969:
                    return 124;
                case 13565955:
                case 13565956:
                case 13592706:
                case 13592707:
                case 13592708:
                case 13592709:
                    return 73;
                case 13565953:
                case 13565954:
                    return 170;
                default:
                    return 28;
            }
        }

        /// <summary>
        /// Gets the smart list builder goto button image.
        /// </summary>
        /// <param name="smartListId">The smart list id.</param>
        /// <param name="gotoNumber">The goto number.</param>
        /// <param name="smallImage">if set to <c>true</c> [small image].</param>
        /// <returns></returns>
        public static short GetSmartListBuilderGotoButtonImage(string smartListId, int gotoNumber, out bool smallImage)
        {
            // Icons are chosen by goto type first. Only built-in gotos go on to the per-product
            // tables shared with GetGoToButtonImage, and an unlisted type gets small image 31.
            switch (GetGoToType(smartListId, (short)gotoNumber))
            {
                case (int)Enums.GotoType.OpenSmartList:
                    smallImage = false;
                    return 135;
                case (int)Enums.GotoType.BuiltInGoTo:
                    short productKey;
                    // Returns the built-in goto's number and sets the product key. Together they
                    // pick a table in the same order as the Dynamics branch of GetGoToButtonImage.
                    var number = SmartView.Functions.GetBuiltInGoToNumber.Invoke(smartListId, (short)gotoNumber, out productKey);
                    switch (productKey)
                    {
                        case Constants.DynamicsDict:
                            // Only this branch lets the table decide smallImage; the other
                            // products below are always large.
                            return GetGpGoToButtonImage(number, out smallImage);
                        case Constants.FieldServiceDict:
                            smallImage = false;
                            return GetFieldServiceGoToButtonImage(number);
                        case Constants.ProjectAccountingDict:
                            smallImage = false;
                            return GetProjectAccountingGoToButtonImage(number);
                        case Constants.FixedAssetsDict:
                            smallImage = false;
                            return GetFixedAssetsGoToButtonImage(number);
                        case Constants.ManufacturingDict:
                            smallImage = false;
                            return GetManufacturingGoToButtonImage(number);
                        case Constants.HumanResourcesDict:
                            smallImage = false;
                            return GetHumanResourcesGoToButtonImage(number);
                        default:
                            // A product key with no table gets the same small 31 as an unknown
                            // goto type.
                            smallImage = true;
                            return 31;
                    }
                case (int)Enums.GotoType.Filter:
                    smallImage = false;
                    return 36;
                case (int)Enums.GotoType.DexterityAction:
                    smallImage = false;
                    return 134;
                case (int)Enums.GotoType.WebGoto:
                    smallImage = false;
                    return 29;
                default:
                    smallImage = true;
                    return 31;
            }
        }
    }
}
