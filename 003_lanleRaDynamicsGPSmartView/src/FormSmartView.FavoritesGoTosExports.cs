/*
 * Drives the main SmartView form's ribbon, navigation tree, GoTo actions, exports and view
 * toggles. The tree has three levels: menu nodes at level 0, SmartList nodes at level 1 tagged
 * with a SmartList id, and favorite nodes at level 2 tagged with a favorite number. Navigation
 * methods find nodes by these tags, focus them, and record the selection in shared fields such as
 * _currentSmartList, _currentFavoriteNumber and _viewName. Export methods later read _viewName for
 * the default file name. The favorite dialogs and custom exports reach the form through StaticVar,
 * which the favorite methods set before opening a dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using lanleRa.Dynamics.GP.SmartView.Helpers;

namespace lanleRa.Dynamics.GP.SmartView
{
    public partial class FormSmartView
    {
        #region Ribbon Buttons
        /// <summary>
        /// Sets the whole ribbon and each named button to one state, then walks the export group so
        /// buttons added at run time by AddCustomExportFormat follow the same state.
        /// </summary>
        private void EnableRibbonButtons(bool buttonsEnabled)
        {
            ribbonControl1.Enabled = buttonsEnabled;
            buttonAddFavorite.Enabled = buttonsEnabled;
            buttonAutofitColumns.Enabled = buttonsEnabled;
            buttonClearFilters.Enabled = buttonsEnabled;
            buttonCopy.Enabled = buttonsEnabled;
            buttonExportCSV.Enabled = buttonsEnabled;
            buttonExportExcel.Enabled = buttonsEnabled;
            buttonExportPDFLandscape.Enabled = buttonsEnabled;
            buttonExportPDFPortrait.Enabled = buttonsEnabled;
            buttonEditFilter.Enabled = buttonsEnabled;
            buttonPrint.Enabled = buttonsEnabled;
            buttonPreview.Enabled = buttonsEnabled;
            buttonRefresh.Enabled = buttonsEnabled;
            buttonSelectAll.Enabled = buttonsEnabled;
            buttonSelectNone.Enabled = buttonsEnabled;
            buttonInvertSelection.Enabled = buttonsEnabled;
            buttonPDF.Enabled = buttonsEnabled;
            for (int i = 0; i < pagegroupExport.ItemLinks.Count; i++)
            {
                // An item already in the requested state is skipped, so only items that differ are
                // written.
                if (pagegroupExport.ItemLinks[i].Item.Enabled == buttonsEnabled)
                {
                    continue;
                }

                pagegroupExport.ItemLinks[i].Item.Enabled = buttonsEnabled;
            }
        }

        /// <summary>
        /// Keeps the edit and delete favorite commands on the ribbon and in the context menu in
        /// step with each other.
        /// </summary>
        private void EnableFavoriteButtons(bool showHide)
        {
            buttonEditFavorite.Enabled = showHide;
            buttonDeleteFavorite.Enabled = showHide;
            editFavoriteToolStripMenuItem.Enabled = showHide;
            deleteFavoriteToolStripMenuItem.Enabled = showHide;
        }
        #endregion

        #region Favorites Methods
        /// <summary>
        /// Zero means "no favorite", so the focus is left unchanged. Otherwise the method searches
        /// menu, then SmartList, then favorite nodes and focuses the first favorite whose tag
        /// matches. If nothing matches, the focus is also left unchanged.
        /// </summary>
        public void SelectFavorite(int favoriteNumber)
        {
            if (favoriteNumber == 0)
            {
                return;
            }

            var foundNode = false;
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode menuNode in SmartListTreeList.Nodes)
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in menuNode.Nodes)
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode favoriteNode in node.Nodes)
                    {
                        // The tag text is compared with the number written in invariant culture,
                        // so favorite 12 matches a tag of "12" whatever the user's number format.
                        if (favoriteNode.Tag.ToString() != favoriteNumber.ToString(System.Globalization.CultureInfo.InvariantCulture))
                        {
                            continue;
                        }

                        // Both ancestors are expanded before focusing so the favorite node is
                        // visible in the tree.
                        menuNode.ExpandAll();
                        node.ExpandAll();
                        SmartListTreeList.SetFocusedNode(favoriteNode);
                        foundNode = true;
                        break;
                    }

                    // The found flag carries the inner break outward, so the search stops at the
                    // first match instead of going on through the other SmartLists and menus.
                    if (foundNode)
                    {
                        break;
                    }
                }

                if (foundNode)
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Update the list of favorites
        /// </summary>
        public void RefreshFavorites(string smartlistId)
        {
            // The first level-1 node tagged with smartlistId under each menu node has its children
            // cleared and rebuilt from storage for the current user and company. The break at the
            // end leaves only the inner loop, so a matching SmartList under another menu is
            // rebuilt as well. Errors are shown to the user, not rethrown.
            try
            {
                foreach (var node in SmartListTreeList.Nodes)
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode childNode in ((DevExpress.XtraTreeList.Nodes.TreeListNode)node).Nodes)
                    {
                        if (childNode.Tag.ToString() != smartlistId)
                        {
                            continue;
                        }

                        var selectedNode = childNode;
                        selectedNode.Nodes.Clear();
                        SmartListHelper.AddFavorites(SmartListTreeList, selectedNode, smartlistId, DataObject.UserId, DataObject.CurrentCompanyNumber);
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }
        /// <summary>
        /// Delete a favorite
        /// </summary>
        private void DeleteFavorite()
        {
            try
            {
                // Only a level-2 node is a favorite; any other level shows the "not selected"
                // message. A null FocusedNode raises an exception that the catch block displays.
                if (SmartListTreeList.FocusedNode.Level == 2)
                {
                    // A tag outside the Int16 range throws here and goes to the catch block, so
                    // nothing is deleted.
                    var favoriteNumber = Convert.ToInt16(SmartListTreeList.FocusedNode.Tag.ToString());

                    // Locked favorites are refused before the confirmation prompt is shown.
                    if (FavoriteHelper.IsFavoriteLocked(favoriteNumber))
                    {
                        MessageBox.Show("This favorite has been locked and cannot be deleted");
                        return;
                    }

                    if (MessageBox.Show("Are you sure you want to delete this favorite?", "Delete favorite", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // The parent SmartList id is read before the delete, because
                        // RefreshFavorites rebuilds the parent's children and the focused node
                        // goes with them.
                        var smartlistId = SmartListTreeList.FocusedNode.ParentNode.Tag.ToString();
                        FavoriteHelper.DeleteFavorite(favoriteNumber);
                        RefreshFavorites(smartlistId);

                        // If the deleted favorite was the one loaded in the view, the favorite
                        // number and both filter fields are reset, so the view no longer refers to
                        // a favorite that is gone.
                        if (favoriteNumber == _currentFavoriteNumber)
                        {
                            _currentFavoriteNumber = 0;
                            _filterClause = string.Empty;
                            _currentFilter = string.Empty;
                        }
                    }
                }
                else
                {
                    MessageBox.Show(FavoriteNotSelected);
                }
            }
            catch(Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }
        /// <summary>
        /// Edit a favorite
        /// </summary>
        private void EditFavorite()
        {
            try
            {
                // Unlike DeleteFavorite, this accepts any node at level 2 or deeper. Its parent
                // tag is treated as the SmartList id.
                if (SmartListTreeList.FocusedNode.Level >= 2)
                {
                    var favoriteNumber = Convert.ToInt16(SmartListTreeList.FocusedNode.Tag.ToString());

                    if (FavoriteHelper.IsFavoriteLocked(favoriteNumber))
                    {
                        MessageBox.Show("This favorite has been locked");
                        return;
                    }

                    // The current settings are saved before the dialog opens, while they still
                    // describe this favorite's view.
                    SaveTempSettings(true);

                    var smartlistId = SmartListTreeList.FocusedNode.ParentNode.Tag.ToString();
                    // The dialog is shown modelessly, so this method returns while the dialog is
                    // still open. StaticVar holds this form for the dialog and for
                    // HandleCustomExport.
                    StaticVar = this;
                    var favoriteForm = new Dialogs.AddFavoriteDialog(DataObject.CurrentCompanyNumber, DataObject.UserId);
                    favoriteForm.Activate();
                    favoriteForm.Show();
                    favoriteForm.SmartListId = smartlistId;
                    favoriteForm.FavoriteNumber = favoriteNumber;
                    var favoriteColumn = SmartListTreeList.Columns["FavoriteName"];
                    // The dialog's fields are filled after Show: the name comes from the focused
                    // node's FavoriteName cell, and the description and sharing flags come from
                    // FavoriteHelper.
                    favoriteForm.txtFavoriteName.Text = SmartListTreeList.FocusedNode.GetDisplayText(favoriteColumn);
                    favoriteForm.txtDescription.Text = FavoriteHelper.GetFavoriteLongDescription(favoriteNumber);
                    favoriteForm.allUsersCheckBox.Checked = FavoriteHelper.GetAllUsers(favoriteNumber);
                    // ChangeAllUsers and ChangeAllCompanies are called after each checkbox is set,
                    // so the dialog reacts to the stored values as if the user had ticked them.
                    favoriteForm.ChangeAllUsers(favoriteForm.allUsersCheckBox.Checked);
                    favoriteForm.allCompaniesCheckBox.Checked = FavoriteHelper.GetAllCompanies(favoriteNumber);
                    favoriteForm.ChangeAllCompanies(favoriteForm.allCompaniesCheckBox.Checked);
                }
                else
                {
                    MessageBox.Show(FavoriteNotSelected);
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }
        /// <summary>
        /// Add a favorite
        /// </summary>
        private void AddFavorite()
        {
            try
            {
                // A favorite can only be added once a SmartList is current; otherwise the
                // "SmartList not selected" message is shown.
                if (string.IsNullOrWhiteSpace(_currentSmartList) == false)
                {
                    SaveTempSettings(true);

                    StaticVar = this;
                    var favoriteForm = new Dialogs.AddFavoriteDialog(DataObject.CurrentCompanyNumber, DataObject.UserId);
                    favoriteForm.Activate();
                    favoriteForm.Show();
                    favoriteForm.SmartListId = _currentSmartList;
                    // FavoriteNumber 0 is the same value SelectFavorite treats as "no favorite",
                    // and here it marks the dialog as creating a new one.
                    favoriteForm.FavoriteNumber = 0;
                    favoriteForm.DisplayUsers();
                    favoriteForm.DisplayCompanies();
                }
                else
                {
                    MessageBox.Show(SmartListNotSelected);
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }
        
        #endregion

        #region SmartList Methods
        /// <summary>
        /// Flattens the level-1 nodes of every menu and returns the first whose tag matches
        /// smartlistId, or null when none does. A node with a null tag throws here.
        /// </summary>
        public DevExpress.XtraTreeList.Nodes.TreeListNode FindSmartListNode(string smartlistId)
        {
            DevExpress.XtraTreeList.Nodes.TreeListNode foundNode = SmartListTreeList.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().SelectMany(n => n.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>(), (n, sn) => sn).FirstOrDefault(sn => sn.Tag.ToString() == smartlistId);

            return foundNode;
        }

        /// <summary>
        /// The node is focused only if it is found. _currentSmartList is set and the favorite
        /// number reset to 0 even when no node matches.
        /// </summary>
        public void FindSmartList(string smartlistId)
        {
            try
            {
                var node = FindSmartListNode(smartlistId);

                if (node != null)
                {
                    SmartListTreeList.FocusedNode = node;
                }

                _currentSmartList = smartlistId;
                _currentFavoriteNumber = 0;
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// The current SmartList, favorite and the _savingFavorite flag are set before the tree
        /// search and stay set even if no node matches. The flag is not cleared in this method.
        /// </summary>
        public void FindFavorite(string smartlistId, int favoriteNumber)
        {
            try
            {

                _currentSmartList = smartlistId;
                _currentFavoriteNumber = favoriteNumber;

                _savingFavorite = true;

                foreach (var node in SmartListTreeList.Nodes)
                {
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode childNode in ((DevExpress.XtraTreeList.Nodes.TreeListNode)node).Nodes)
                    {
                        if (childNode.Tag.ToString() != smartlistId)
                        {
                            continue;
                        }

                        foreach (DevExpress.XtraTreeList.Nodes.TreeListNode favoriteNode in childNode.Nodes)
                        {
                            // When the favorite is found, its name and its SmartList's name become
                            // the window title. The favorite name also becomes _viewName, which
                            // ShowSaveFileDialog uses as the default export file name.
                            if (favoriteNode.Tag.ToString() != favoriteNumber.ToString(System.Globalization.CultureInfo.InvariantCulture))
                            {
                                continue;
                            }

                            SmartListTreeList.FocusedNode = favoriteNode;
                            var favoriteColumn = SmartListTreeList.Columns["FavoriteName"];
                            var title = SmartListTreeList.FocusedNode.GetDisplayText(favoriteColumn);
                            var subTitle = SmartListTreeList.FocusedNode.ParentNode.GetDisplayText(favoriteColumn);
                            SetApplicationTitle(subTitle, title);
                            _viewName = title;
                            EnableFavoriteButtons(true);
                            break;
                        }

                        // The loop stops after the first SmartList whose tag matches, whether or
                        // not the favorite was found under it. The search then goes on under the
                        // next menu node.
                        break;

                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }

        }

        #endregion

        #region GoTos
        /// <summary>
        /// GotoHelper fills the actions page and reports the default GoTo number through
        /// DefaultGotoNumber. SmartConnect map GoTos are added to the same page only when
        /// SmartConnect is enabled.
        /// </summary>
        private void LoadGoTos(string smartlistId)
        {
            try
            {
                GotoHelper.LoadGoTos(pageActions, smartlistId, out DefaultGotoNumber);

                if (DataObject.UseSmartConnect)
                {
                    SmartConnectHelper.LoadSmartConnectMapGotos(pageActions, smartlistId, DataObject.SmartConnectWebClient);
                }

            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// The map id is kept in Tag as a string for the click handler. With a null group, the
        /// button is still created and wired but placed on no page.
        /// </summary>
        public void AddSmartConnectGotoButton(DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroup, string gotoDescription, string mapId)
        {
            var goToButton = new DevExpress.XtraBars.BarButtonItem(ribbonControl1.Manager, gotoDescription) { Tag = mapId, ImageIndex = 28 };
            if (ribbonGroup != null)
            {
                ribbonGroup.ItemLinks.Add(goToButton);
            }
            goToButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(HandleSmartConnectGoToRibbonItem);
        }

        /// <summary>
        /// Tag holds the GoTo id as a boxed int, which HandleGoToRibbonItem unboxes with a direct
        /// cast. The helper's out flag decides whether the image goes in the small or the large
        /// image slot. ribbonGroup is used without a null check.
        /// </summary>
        public void AddGotoButton(DevExpress.XtraBars.Ribbon.RibbonPageGroup ribbonGroup, string gotoDescription, string smartListId, int gotoId, int gotoNumber)
        {
            var goToButton = new DevExpress.XtraBars.BarButtonItem(ribbonControl1.Manager, gotoDescription) { Tag = gotoId };
            bool isSmallImage;
            var imageId = GotoHelper.GetGoToButtonImage(smartListId, gotoNumber, out isSmallImage);
            if (isSmallImage)
            {
                goToButton.ImageIndex = imageId;
            }
            else
            {
                goToButton.LargeImageIndex = imageId;
            }
            ribbonGroup.ItemLinks.Add(goToButton);
            goToButton.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(HandleGoToRibbonItem);
        }

        private void HandleSmartConnectGoToRibbonItem(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            try
            {
                // A wait form left open by an earlier action is closed first, so only one wait
                // form is shown for this run.
                if (splashScreenManager1.IsSplashFormVisible)
                {
                    splashScreenManager1.CloseWaitForm();
                }
                splashScreenManager1.ShowWaitForm();
                splashScreenManager1.SetWaitFormDescription("Processing ...");

                var mapId = e.Item.Tag.ToString();
                var keys = new List<List<string>>();
                var columnNames = new List<string>();
                // The key column names are the first NumberOfKeys grid columns. For each selected
                // row, the first NumberOfKeys values of its data row are taken as its key. For
                // example, with two key columns and three selected rows, columnNames holds two
                // names and keys holds three lists of two strings.
                for (var i = 0; i < NumberOfKeys; i++)
                {
                    columnNames.Add(gridView1.Columns[i].FieldName);
                }

                foreach (var rowHandle in gridView1.GetSelectedRows())
                {
                    var dataRow = gridView1.GetDataRow(rowHandle);

                    var key = new List<string>();
                    for (var i = 0; i < NumberOfKeys; i++)
                    {
                        key.Add(dataRow.ItemArray[i].ToString());
                    }
                    keys.Add(key);
                }

                // The gathered keys are sent for the current SmartList and tree state. The map is
                // then run on that data, and the list is refreshed with the wait text changed to
                // "Loading ...".
                var dataSet = DataObject.GetSmartConnectData(mapId, _currentSmartList, treeStatus, columnNames, keys);

                SmartConnectHelper.RunSmartConnectGoTo(mapId, dataSet, DataObject.SmartConnectWebClient);

                splashScreenManager1.SetWaitFormDescription("Loading ...");
                RefreshList(false);
            }
            catch (Exception ex)
            {
                // On failure, the wait form is closed before the error is displayed, so the
                // message is not hidden behind it.
                if (splashScreenManager1.IsSplashFormVisible)
                {
                    splashScreenManager1.CloseWaitForm();
                }
                ErrorHelper.DisplayError(ex);
            }
        }
        private void HandleGoToRibbonItem(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // There is no try/catch here. The cast relies on AddGotoButton having stored an int in
            // Tag.
            var gotoId = (int) e.Item.Tag;
            
            var key = KeyHelper.GetKey(gridView1, NumberOfKeys, DataObject.KeySeparator);
            // A blank key, for example when no row yields one, makes the click do nothing.
            if (!string.IsNullOrWhiteSpace(key))
            {
                GotoHelper.HandleGoTo(_currentSmartList, gotoId, key, DataObject.KeySeparator);
            }
        }

        /// <summary>
        /// Resolves which SmartList the GoTo opens, then focuses that SmartList's node under the
        /// first menu that holds it. If the target is blank or not in the tree, nothing changes.
        /// </summary>
        public void RunOpenSmartListGoto(string fromSmartListId, short gotoNumber, string key)
        {
            try
            {
                var goToSmartListId = GotoHelper.GetGotoSmartList(fromSmartListId, gotoNumber);
                if (!string.IsNullOrWhiteSpace(goToSmartListId))
                {
                    var foundNode = false;
                    foreach (DevExpress.XtraTreeList.Nodes.TreeListNode menuNode in SmartListTreeList.Nodes)
                    {
                        foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in menuNode.Nodes)
                        {
                            if (node.Tag.ToString() != goToSmartListId)
                            {
                                continue;
                            }

                            menuNode.ExpandAll();
                            // The GoTo filter is built from the source SmartList, GoTo number and
                            // row key, and it is stored before the focus moves to the target node.
                            _gotoFilter = GotoHelper.GetOpenSmartListFilter(fromSmartListId, gotoNumber, key);
                            SmartListTreeList.SetFocusedNode(node);
                            foundNode = true;
                            break;
                        }

                        if (foundNode)
                        {
                            break;
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }
        #endregion

        #region Exports

        /// <summary>
        /// Returns the chosen path, or an empty string when the user cancels or an error occurs.
        /// Every caller treats a blank result as "do not export".
        /// </summary>
        private string ShowSaveFileDialog(string title, string filter)
        {
            try
            {
                using (var dlg = new System.Windows.Forms.SaveFileDialog())
                {
                    var fileName = _viewName;

                    // Strip off the "SmartView" or "SmartList" in the file name
                    var index = fileName.LastIndexOf(".", StringComparison.Ordinal)+1;
                    // Only the text after the last dot is kept. "SmartView.Customers" gives index
                    // 10 and the name "Customers". A name with no dot gives index 0 and is kept
                    // whole. A trailing dot leaves an empty name. A null _viewName throws and ends
                    // in the catch, which returns an empty string.
                    if (index > 0)
                    {
                        fileName = fileName.Substring(index, fileName.Length-index);
                    }

                    dlg.Title = $"Export To {title}";
                    dlg.FileName = fileName;
                    dlg.Filter = filter;

                    if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    {
                        return dlg.FileName;
                    }
                }
                return string.Empty;
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
            return string.Empty;
        }

        /// <summary>
        /// Hands the exported file to the application registered for its type through the "Open"
        /// verb. Any failure, such as a missing file association, shows one fixed message instead
        /// of an error. Disposing the Process object does not close the application it started.
        /// </summary>
        private static void OpenFile(string fileName)
        {
            try
            {
                using (System.Diagnostics.Process pr = new System.Diagnostics.Process())
                {
                    pr.StartInfo.FileName = fileName;
                    pr.StartInfo.Verb = "Open";
                    pr.StartInfo.WindowStyle = System.Diagnostics.ProcessWindowStyle.Normal;
                    pr.Start();
                }
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("Cannot find an application on your system suitable for opening the file with exported data.", "Open File");
            }
        }


        private void ExportToPdf(bool landscape)
        {
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = SmartViewGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                if (gridView == null)
                {
                    return;
                }

                // All master rows are expanded before the file dialog, so they stay expanded even
                // if the user cancels the save.
                gridView.OptionsPrint.ExpandAllDetails = true;

                for (int i = 0; i < gridView.DataRowCount; i++)
                {
                    gridView.SetMasterRowExpanded(i, true);
                }

                var fileName = ShowSaveFileDialog("PDF Document", "PDF Files|*.pdf");
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    return;
                }

                using (var printingSystem = new DevExpress.XtraPrinting.PrintingSystem())
                using (var link = new DevExpress.XtraPrinting.PrintableComponentLink())
                {
                    link.Component = SmartViewGrid;

                    // Get the header
                    DevExpress.XtraPrinting.PageHeaderFooter phf = link.PageHeaderFooter as DevExpress.XtraPrinting.PageHeaderFooter;
                    var favoriteColumn = SmartListTreeList.Columns["FavoriteName"];
                    // For a favorite node, the header reads "SmartList - Favorite" using the
                    // parent's name. For any other node, it reads only that node's name. A null
                    // FocusedNode throws and is reported by the catch.
                    var titleText = SmartListTreeList.FocusedNode.Level == 2 ? $"{SmartListTreeList.FocusedNode.ParentNode.GetDisplayText(favoriteColumn)} - {SmartListTreeList.FocusedNode.GetDisplayText(favoriteColumn)}" : SmartListTreeList.FocusedNode.GetDisplayText(favoriteColumn);
                    
                    if (phf != null)
                    {
                        phf.Header.Content.Clear();
                        phf.Header.Content.Add(titleText);
                        phf.Header.Font = new System.Drawing.Font(phf.Header.Font.FontFamily, 14, FontStyle.Bold);

                        // Get the footer
                        phf.Footer.Content.Clear();
                        // The footer's three cells are left, centre and right. The bracketed texts
                        // are DevExpress page-info placeholders for the print date and the page
                        // count, and the empty middle cell keeps the page numbers on the right.
                        phf.Footer.Content.Add("[Date Printed]");
                        phf.Footer.Content.Add(string.Empty);
                        phf.Footer.Content.Add(@"[Page # of Pages #]");
                    }

                    // Orientation must be set before CreateDocument, because the pages are laid
                    // out when the document is created.
                    link.Landscape = landscape;
                    link.CreateDocument(printingSystem);
                    link.ExportToPdf(fileName);
                }

                OpenFile(fileName);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        private void ExportToExcel()
        {
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = SmartViewGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                if (gridView == null)
                {
                    return;
                }

                var format = DataAccess.GetExcelExportFormat();

                var filter = "Microsoft Excel Document|*.xls";

                // Format 1 adds "x" to make the filter *.xlsx, and format 2 keeps *.xls. Any other
                // value still asks for a file name, then shows a message and writes nothing.
                if (format == 1)
                {
                    filter += "x";
                }

                var fileName = ShowSaveFileDialog("Microsoft Excel Document", filter);
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    return;
                }

                //Tell the GridView to Expand the detail when printing
                gridView.OptionsPrint.ExpandAllDetails = true;
                // With AutoWidth off and a best fit applied, columns keep their content widths
                // instead of being squeezed to the page width.
                gridView.OptionsPrint.AutoWidth = false;

                for (int i = 0; i < gridView.DataRowCount; i++)
                {
                    gridView.SetMasterRowExpanded(i, true);
                }

                gridView.BestFitColumns();

                using (var printSystem = new DevExpress.XtraPrinting.PrintingSystem())
                using (var link = new DevExpress.XtraPrinting.PrintableComponentLink())
                {
                    link.Component = SmartViewGrid;

                    link.CreateDocument(printSystem);

                    switch (format)
                    {
                        case 1:
                            link.ExportToXlsx(fileName);

                            OpenFile(fileName);
                            break;
                        case 2:
                            link.ExportToXls(fileName);

                            OpenFile(fileName);
                            break;
                        default:
                            MessageBox.Show("Excel format is not specified or is invalid");
                            break;
                    }
                }

               
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        private void ExportToCsv()
        {
            try
            {
                DevExpress.XtraGrid.Views.Grid.GridView gridView = SmartViewGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                if (gridView == null)
                {
                    return;
                }

                var fileName = ShowSaveFileDialog("CSV File", "CSV Files|*.csv");
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    return;
                }

                //Tell the GridView to Expand the detail when printing
                gridView.OptionsPrint.ExpandAllDetails = true;

                // Value mode writes the cells' underlying values rather than their display text.
                // Fields that contain a comma are quoted so they stay in one column. Unlike the
                // PDF and Excel exports, the file is not opened afterwards.
                var options = new DevExpress.XtraPrinting.TextExportOptions
                {
                    Separator = @",",
                    TextExportMode = DevExpress.XtraPrinting.TextExportMode.Value,
                    QuoteStringsWithSeparators = true
                };

                gridView.ExportToText(fileName, options);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        public void AddCustomExportFormat(string formatDescription, string formatId)
        {
            // The button joins the export group, so EnableRibbonButtons enables and disables it
            // with the others. The format id is kept in Tag for the click handler.
            var customExportButton = new DevExpress.XtraBars.BarButtonItem(ribbonControl1.Manager, formatDescription) { Tag = formatId, LargeImageIndex = 10 };
            pagegroupExport.ItemLinks.Add(customExportButton);
            customExportButton.ItemClick += HandleCustomExport;
        }

        private void HandleCustomExport(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var formatId = e.Item.Tag.ToString();
            var customExportFormat = DataObject.GetCustomExportSettings(formatId);
            // The export runs on the form held in StaticVar, not on the instance that raised the
            // click.
            StaticVar.ExportCustomTextFile(customExportFormat);
        }

        public void ExportCustomTextFile(Classes.CustomExportFormat exportFormat)
        {
            try
            {
                var gridView = SmartViewGrid.MainView as DevExpress.XtraGrid.Views.Grid.GridView;
                if (gridView == null)
                {
                    return;
                }

                var fileName = ShowSaveFileDialog("Text File", "Text Files|*.txt");
                if (string.IsNullOrWhiteSpace(fileName))
                {
                    return;
                }

                //Tell the GridView to Expand the detail when printing
                gridView.OptionsPrint.ExpandAllDetails = true;

                // This works like the CSV export, but the separator, value or text mode and
                // quoting all come from the stored custom format, and the file type offered is
                // .txt.
                var options = new DevExpress.XtraPrinting.TextExportOptions
                {
                    Separator = exportFormat.Delimiter,
                    TextExportMode = exportFormat.ExportMode,
                    QuoteStringsWithSeparators = exportFormat.UseQuotes
                };

                gridView.ExportToText(fileName, options);
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }
        #endregion

        #region Show/Hide Methods

        /// <summary>
        /// Each toggle below keeps its menu check mark in step with the element it controls.
        /// Collapsed properties take the inverse, because true means hidden.
        /// </summary>
        private void ShowSmartLists(bool showHide)
        {
            smartListsToolStripMenuItem.Checked = showHide;
            splitContainer1.Panel1Collapsed = !showHide;
        }
        private void ShowColumns(bool showHide)
        {
            columnsToolStripMenuItem.Checked = showHide;
            splitContainer2.Panel2Collapsed = !showHide;
        }

        private void ShowStatusBar(bool showHide)
        {
            statusBarToolStripMenuItem.Checked = showHide;
            statusStrip1.Visible = showHide;
        }

        private void ShowGroupPanel(bool showHide)
        {
            groupPanelToolStripMenuItem.Checked = showHide;
            gridView1.OptionsView.ShowGroupPanel = showHide;

        }
        private void ShowFindPanel(bool showHide)
        {
            findPanelToolStripMenuItem.Checked = showHide;

            // The find panel has no visibility property here, so it is opened and closed through
            // the view's show and hide methods.
            if (showHide)
            {
                gridView1.ShowFindPanel();
            }
            else
            {
                gridView1.HideFindPanel();
            }

        }
        private void ShowAutoFilterRow(bool showHide)
        {
            autofilterRowToolStripMenuItem.Checked = showHide;
            gridView1.OptionsView.ShowAutoFilterRow = showHide;
        }
        private void ShowToolbar(bool showHide)
        {
            toolbarToolStripMenuItem.Checked = showHide;
            ribbonControl1.Visible = showHide;
        }
        #endregion
    }
}
