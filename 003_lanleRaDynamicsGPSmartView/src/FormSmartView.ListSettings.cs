using System;
using System.Linq;
using lanleRa.SmartView.AgedTrialBalanceOptions;

namespace lanleRa.Dynamics.GP.SmartView
{
    /// <summary>
    /// Form that displays Smart List data, groups and favorites as defined in Smart List Builder
    /// </summary>
    public partial class FormSmartView : System.Windows.Forms.Form
    {
        #region Methods

        /// <summary>
        /// Set the column formatting for the grid from the group list
        /// </summary>
        private void SetFormats()
        {
            try
            {
                //Nothing to do if we have not displayed the grid yet
                if (gridView1.Columns.Count <= 0) return;
                gridView1.GroupSummary.Clear();
                int index = 0;
                displayGroupSummaryAreaToolStripMenuItem.Checked = false;
                // The count is read once, and the counter is declared outside the loop. Sort items
                // with a negative column index have no grid column and are skipped.
                for (int sortItemCount = DataObject.GetSortItemCount(false); index < sortItemCount; index++)
                {
                    int columnIndex = DataObject.GetSortItemColumnIndex(index, false);
                    if (columnIndex >= 0)
                        SetColumnFormat(gridView1, columnIndex, false);
                }
            }
            catch (Exception e)
            {
                Helpers.ErrorHelper.DisplayError(e);
            }
        }

        /// <summary>
        /// Update the record count
        /// </summary>
        private void UpdateRecordCount()
        {
            // PadLeft(1) on an empty string gives a single space, so 125 rows shows as "125", a
            // space, then _itemName.
            recordCount.Text = string.Concat(gridView1.DataRowCount, string.Empty.PadLeft(1), _itemName);
        }

        /// <summary>
        /// Load the column sorting from the Grid.SortTable
        /// </summary>
        /// <param name="favoriteNumber">Favorite number for the favorite sorting</param>
        private void LoadSorting(int favoriteNumber)
        {
            try
            {
                // A saved temporary sort wins over the favorite's stored sort. It is reset to None
                // below, so it is applied only once and the next load falls back to the favorite.
                if (_tempSortOrder != DevExpress.Data.ColumnSortOrder.None)
                {
                    //Load the saved temporary sorting
                    gridView1.Columns[_tempSortColumn].SortOrder = _tempSortOrder;
                    _tempSortOrder = DevExpress.Data.ColumnSortOrder.None;
                }
                else if (favoriteNumber != 0)
                {
                    int columnCount;
                    // The item count is read again on each pass, so columnCount always holds the
                    // latest value.
                    for (int ix = 0; ix < (columnCount = DataObject.GetSortItemCount(false)); ix++)
                    {
                        int sortIndex = DataObject.GetSortItemNumber(ix, false);
                        // A negative sort number means the item takes no part in sorting.
                        if (sortIndex >= 0)
                        {
                            int sortOrder = DataObject.GetSortItemOrder(ix, false);
                            int columnNumber = DataObject.GetSortItemColumnIndex(ix, false);
                            if (columnNumber >= 0)
                            {
                                string columnName = DataObject.GetColumnName(columnNumber);
                                gridView1.Columns[columnName].SortIndex = sortIndex;
                                // The stored integer is cast straight to ColumnSortOrder, so saved
                                // values must use that enum's numbering. AddTempColumn stores them
                                // the same way.
                                gridView1.Columns[columnName].SortOrder =
                                    (DevExpress.Data.ColumnSortOrder)sortOrder;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Helpers.ErrorHelper.DisplayError(e);
            }
        }

        /// <summary>
        ///     Load the column formatting from the Grid.GroupList
        /// </summary>
        /// <param name="favoriteNumber">Favorite to load</param>
        private void LoadSummaries(int favoriteNumber)
        {
            try
            {
                if (favoriteNumber != 0)
                {
                    int columnCount = DataObject.GetSortItemCount(false);
                    for (int ix = 0; ix < columnCount; ix++)
                    {
                        int columnNumber = DataObject.GetSortItemColumnIndex(ix, false);
                        // The summary method is fetched before column 0 is filtered out. Column 0,
                        // and columns with a blank method, keep their current summary.
                        string summaryMethod = DataObject.GetSummaryMethod(columnNumber);
                        if ((columnNumber != 0) && (!string.IsNullOrWhiteSpace(summaryMethod)))
                        {
                            short summaryTotalType = DataObject.GetSortItemSummary(ix, false);
                            string columnName = DataObject.GetColumnName(columnNumber);
                            gridView1.Columns[columnName].SummaryItem.SummaryType =
                                (DevExpress.Data.SummaryItemType)summaryTotalType;
                        }
                    }
                }
                else
                {
                    // Without a favorite, summaries come from the temporary list kept by
                    // SaveTempSummaryMethods.
                    LoadTempSummaries();
                }
            }
            catch (Exception e)
            {
                Helpers.ErrorHelper.DisplayError(e);
            }
        }

        /// <summary>
        /// Hide the keys in the list
        /// </summary>
        private void HideKeyFieldColumns()
        {
            //Aged trial balance lists only hide the first column
            if (Helpers.AgedTrialBalanceHelper.IsAgedTrialBalance(_currentSmartList))
            {
                // This assumes the grid has at least one column.
                gridView1.Columns[0].Visible = false;
                gridView1.Columns[0].OptionsFilter.AllowFilter = false;
            }
            else
            {
                for (int i = 0; i < NumberOfKeys; i++)
                {
                    // Guards against grids with fewer columns than keys, so the key count never
                    // indexes past the end.
                    if (gridView1.Columns.Count > i)
                    {
                        gridView1.Columns[i].Visible = false;
                        gridView1.Columns[i].OptionsFilter.AllowFilter = false;
                    }
                }
            }
        }

        /// <summary>
        /// Autoadjust the column widths to show all the data and header titles
        /// </summary>
        private void AutoFitColumns()
        {
            foreach (DevExpress.XtraGrid.Columns.GridColumn gridColumn in gridView1.Columns)
                gridColumn.BestFit();
        }

        /// <summary>
        /// Get the filter clause to use when displaying the list
        /// </summary>
        /// <param name="smartListId">Smart List being displayed</param>
        /// <param name="favoriteNumber">Favorite being displayed</param>
        /// <param name="refreshFilterClause">Filter clause passed in on a refresh</param>
        /// <returns></returns>
        private string GetDisplayFilterClause(string smartListId, int favoriteNumber, string refreshFilterClause)
        {
            // Precedence: aged trial balance has no clause, then the favorite's clause, then the
            // grid's current filter. A refresh clause is used only when it is not blank and no
            // favorite is given.
            if (Helpers.AgedTrialBalanceHelper.IsAgedTrialBalance(smartListId))
            {
                return string.Empty;
            }

            if (favoriteNumber != 0)
            {
                return Helpers.FilterHelper.GetFavoriteFilterClause(favoriteNumber, DataObject.ColumnSettings);
            }

            if (string.IsNullOrWhiteSpace(refreshFilterClause))
            {
                return Helpers.FilterHelper.GetFilterClause(gridView1, smartListId, DataObject.ColumnSettings);
            }

            return refreshFilterClause;
        }

        private void DisplayList(string smartListId, int favoriteNumber, string refreshFilterClause)
        {
            try
            {
                // Group footers show only for expanded groups, so collapsed groups don't show
                // totals twice.
                gridView1.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleIfExpanded;
                _filterClause = GetDisplayFilterClause(smartListId, favoriteNumber, refreshFilterClause);

                bool hasTableAccess;
                _sqlScript = DataObject.GetSqlScript(_tableSql, smartListId, MaxRecords, _filterClause, out hasTableAccess);
                // Without table access nothing is validated or loaded. Only the wait form is
                // closed.
                if (hasTableAccess)
                {
                    string validateResults;
                    if (Helpers.SqlHelper.IsSqlSyntaxValid(_sqlScript, DataObject.ConnectionString, out validateResults))
                    {
                        //Load the sql
                        _currentFavoriteNumber = favoriteNumber;

                        if (favoriteNumber != 0)
                        {
                            _currentFilter = Helpers.FilterHelper.GetFilterString(favoriteNumber);
                        }

                        // Loading is deferred to timer1. This method only prepares _sqlScript and
                        // _filterClause.
                        timer1.Start();
                    }
                    else
                    {
                        // Both failure paths close the wait form, because no load will follow to
                        // close it.
                        if (splashScreenManager1.IsSplashFormVisible)
                        {
                            splashScreenManager1.CloseWaitForm();
                        }

                        System.Windows.Forms.MessageBox.Show(validateResults);
                    }
                }
                else
                {
                    if (splashScreenManager1.IsSplashFormVisible)
                    {
                        splashScreenManager1.CloseWaitForm();
                    }
                }
            }
            catch (Exception e)
            {
                Helpers.ErrorHelper.DisplayError(e);
            }
        }

        public void AddTempColumn(int columnIndex, string fieldName)
        {
            // -1 means the column is not in the sorted column list, so no sort item is added.
            if (columnIndex != -1)
            {
                // Enum values are narrowed to short for storage. LoadSorting and LoadSummaries
                // cast them back.
                short sortIndex = (short) gridView1.Columns[fieldName].SortIndex;
                short sortOrder = (short) gridView1.Columns[fieldName].SortOrder;
                short summaryMethod = (short) gridView1.Columns[fieldName].SummaryItem.SummaryType;
                DataObject.AddSortItem(columnIndex, sortIndex, sortOrder, summaryMethod, false);
            }
        }

        private void SaveTempSummaryMethods()
        {
            int ix;
            DataObject.ClearSummaryItems();
            // Walks the columns after the keys, stopping before the count of grouped columns.
            // Subtracting NumberOfKeys turns the position into a visible index. Example: 2 keys,
            // 10 columns, 1 group gives positions 2..8 and visible indexes 0..6.
            int firstColumn = NumberOfKeys;
            for (int columnNumber = firstColumn; columnNumber < gridView1.Columns.Count - gridView1.GroupCount; columnNumber++)
            {
                string fieldName = FindColumn(columnNumber - NumberOfKeys, false);

                //Skip if this is the selecion column
                if (!string.IsNullOrWhiteSpace(fieldName))
                {
                    // Every summary on the column is stored, each with its own type and display
                    // format.
                    int summaryCount = gridView1.Columns[fieldName].Summary.Count;
                    if (summaryCount > 0)
                    {
                        for (ix = 0; ix < summaryCount; ix++)
                        {
                            DataObject.AddSummaryItem(fieldName, (short) gridView1.Columns[fieldName].Summary[ix].SummaryType, gridView1.Columns[fieldName].Summary[ix].DisplayFormat);
                        }
                    }
                }

            }
        }

        public void SaveTempColumnOrder()
        {
            int columnIndex;
            string columnName;
            var columnNames = new System.Collections.Generic.List<Tuple<int, string>>();

            // Ungrouped columns are taken first, in visible order, then grouped columns in group
            // order. The stored sort list follows that order.
            int firstKey = NumberOfKeys;
            for (columnIndex = firstKey;
                 columnIndex < gridView1.Columns.Count - gridView1.GroupCount;
                 columnIndex++)
            {
                columnName = FindColumn(columnIndex - NumberOfKeys, false);
                int sortedColumnIndex = DataObject.GetIndexFromSortedColumnName(columnName);
                columnNames.Add(new Tuple<int, string>(sortedColumnIndex, columnName));
            }
            // GroupedColumns[i] is the column at group level i. Its AbsoluteIndex maps back into
            // Columns.
            if (gridView1.GroupCount > 0)
            {
                for (int i = 0; i < gridView1.GroupCount; i++)
                {
                    columnName = gridView1.Columns[gridView1.GroupedColumns[i].AbsoluteIndex].FieldName;
                    int sortedColumnIndex = DataObject.GetIndexFromSortedColumnName(columnName);
                    columnNames.Add(new Tuple<int, string>(sortedColumnIndex, columnName));
                }
            }
            // All index lookups happen before the list is cleared. Then it is rebuilt, dropping
            // entries with index -1 or a blank name.
            DataObject.ClearSortItems(false);
            foreach (Tuple<int, string> column in columnNames.Where(column => column.Item1 != -1 && !string.IsNullOrWhiteSpace(column.Item2)))
            {
                AddTempColumn(column.Item1, column.Item2);
            }
        }

        private void SaveTempSorting()
        {
            if (gridView1.SortedColumns.Count > 0)
            {
                // Only the first sorted column is remembered. Extra sort levels are not carried
                // into the temporary sort.
                _tempSortOrder = gridView1.SortedColumns[0].SortOrder;
                _tempSortColumn = gridView1.SortedColumns[0].AbsoluteIndex;
            }
            else
            {
                _tempSortOrder = DevExpress.Data.ColumnSortOrder.None;
                // None makes LoadSorting skip the temporary path.
                _tempSortColumn = 0;
            }
        }

        /// <summary>
        /// Adds any summary that weren't on the original Summary collection.
        /// </summary>
        private void AddMissingSummaries()
        {
            try
            {
                foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView1.Columns)
                {
                    int summaryCount = column.Summary.Count;
                    // Only columns whose summaries are not yet in the stored list are copied in,
                    // so existing entries are not duplicated.
                    if (summaryCount > 0 && DataObject.IsSummaryMissing(column.FieldName))
                    {
                        for (int ix = 0; ix < summaryCount; ix++)
                        {
                            DataObject.AddSummaryItem(column.FieldName, (short) column.Summary[ix].SummaryType,
                                column.Summary[ix].DisplayFormat);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Helpers.ErrorHelper.DisplayError(e);
            }
        }

        /// <summary>
        /// Load the column formatting from the Grid.GroupList
        /// </summary>
        private void LoadTempSummaries()
        {
            try
            {
                //Nothing to do if there are no columns
                if (gridView1.Columns.Count > 0)
                {
                    int summaryCount = DataObject.GetSummaryItemCount();
                    if (summaryCount > 0)
                    {
                        // This has to run before the clear below, since it reads the grid's
                        // current summaries.
                        AddMissingSummaries();
                        foreach (DevExpress.XtraGrid.Columns.GridColumn column in gridView1.Columns)
                        {
                            // Every column's summaries are removed, so the grid ends up holding
                            // exactly the stored list.
                            column.Summary.Clear();
                        }
                        for (int summaryNumber = 0; summaryNumber < summaryCount; summaryNumber++)
                        {
                            string columnName = DataObject.GetSummaryItemColumn(summaryNumber);
                            DevExpress.Data.SummaryItemType summaryTotalType = (DevExpress.Data.SummaryItemType)DataObject.GetSummaryItemMethod(summaryNumber);
                            string displayFormat = DataObject.GetSummaryItemDisplayFormat(summaryNumber);

                            // The stored column name must match a grid column's field name, or the
                            // indexer fails and the catch shows the error.
                            DevExpress.XtraGrid.GridSummaryItem summaryToAdd = gridView1.Columns[columnName].Summary.Add(summaryTotalType);
                            summaryToAdd.DisplayFormat = displayFormat;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Helpers.ErrorHelper.DisplayError(e);
            }
        }

        /// <summary>
        /// Save the current setup
        /// </summary>
        /// <param name="saveColumns"></param>
        private void SaveTempSettings(bool saveColumns)
        {
            // The active filter is captured first, before any of the column, group, sort or
            // summary saves.
            _currentFilter = gridView1.ActiveFilterString;

            if (saveColumns)
            {
                // Column order is saved only when asked. Otherwise the existing sort item list is
                // kept.
                SaveTempColumnOrder();
            }

            SaveTempGroupList();

            SaveTempSorting();

            SaveTempSummaryMethods();
        }

        private void ClearData()
        {
            _gotoFilter = string.Empty;

            //Clear the grid source and the groups (Hide the group area)
            SmartViewGrid.DataSource = null;
            // The data source is detached before the columns are cleared.
            gridView1.Columns.Clear();
            recordCount.Text = string.Empty;

            //Also clear the field and status trees
            FieldTreeList.Nodes.Clear();
            treeStatus.Nodes.Clear();

            //Hide the tree rows
            tableLayoutPanel1.RowStyles[0].Height = 0;
            tableLayoutPanel1.RowStyles[1].Height = 0;
            tableLayoutPanel1.RowStyles[2].Height = 0;
            tableLayoutPanel1.RowStyles[3].Height = 0;
            tableLayoutPanel1.RowStyles[6].Height = 0;
            tableLayoutPanel1.RowStyles[7].Height = 0;

            //Disable all the buttons
            ribbonControl1.Enabled = false;

            //Hide some menu items as well
            pagegroupGroups.Visible = false;

            smartViewToolStripMenuItem.Visible = false;
            viewToolStripMenuItem.Visible = false;
            editToolStripMenuItem1.Visible = false;
            printToolStripMenuItem1.Visible = false;
            printPreviewToolStripMenuItem.Visible = false;
            toolStripMenuItem6.Visible = false;
            exportToolStripMenuItem.Visible = false;
            contextMenuSmartLists.Enabled = false;
            // The ribbon buttons are disabled here in addition to disabling the ribbon itself.
            EnableRibbonButtons(false);

            //Default the form text
            Text = SmartViewProductName;
        }

        private void CreateHeaderFooter(DevExpress.XtraPrinting.PageHeaderFooter phf, string description, bool logoAdded)
        {
            phf.Header.Content.Clear();
            phf.Header.Content.Add(description);
            if (logoAdded)
            {
                //If logo added then put description on the left and logo on the right
                phf.Header.Content.Add(string.Empty);
                phf.Header.Content.Add("[Image 0]");
            }

            // A new 14pt bold font is built from the header's current family on every call.
            System.Drawing.Font textFont = new System.Drawing.Font(phf.Header.Font.FontFamily,
                14, System.Drawing.FontStyle.Bold);
            phf.Header.Font = textFont;
            // The margins grow to fit the larger header, so it does not overlap the grid.
            phf.IncreaseMarginsByContent = true;

            //Adjust header alignment to push it down a bit if it's just the text
            phf.Header.LineAlignment = logoAdded ? DevExpress.XtraPrinting.BrickAlignment.Near : DevExpress.XtraPrinting.BrickAlignment.Center;
            phf.Footer.Content.Clear();
            // Footer holds the print date on the left, an empty center, and page numbers on the
            // right.
            phf.Footer.Content.Add("[Date Printed]");
            phf.Footer.Content.Add(string.Empty);
            phf.Footer.Content.Add("[Page # of Pages #]");
            phf.Footer.LineAlignment = DevExpress.XtraPrinting.BrickAlignment.Center;
        }

        /// <summary>
        /// Handle the printing of the active grid
        /// </summary>
        /// <param name="preview">Whether or not to show the preview window</param>
        private void PrintDocument(bool preview)
        {
            try
            {
                //Make sure we can print first
                if (!SmartViewGrid.IsPrintingAvailable)
                {
                    System.Windows.Forms.MessageBox.Show("Cannot print", "Error");
                    return;
                }

                //Initialize control for printing
                DevExpress.XtraPrinting.PrintingSystem printingSystem1 = new DevExpress.XtraPrinting.PrintingSystem();
                DevExpress.XtraPrinting.PrintableComponentLink link1 = new DevExpress.XtraPrinting.PrintableComponentLink();

                //Set the report component to be the grid
                link1.Component = SmartViewGrid;

                DevExpress.XtraPrinting.PageHeaderFooter phf = link1.PageHeaderFooter as DevExpress.XtraPrinting.PageHeaderFooter;
                DevExpress.XtraTreeList.Columns.TreeListColumn nodeColumn = SmartListTreeList.Columns["FavoriteName"];
                //Setup a title based on the selected folder or favorite
                string reportTitle = SmartListTreeList.FocusedNode.Level == 2
                    ? String.Format("{0} - {1}",
                        SmartListTreeList.FocusedNode.ParentNode.GetDisplayText(nodeColumn),
                        SmartListTreeList.FocusedNode.GetDisplayText(nodeColumn))
                    : SmartListTreeList.FocusedNode.GetDisplayText(nodeColumn);
                // If the link's header/footer is not a PageHeaderFooter, the report prints without
                // a title or footer.
                if (phf != null)
                {
                    CreateHeaderFooter(phf, reportTitle, false);
                }

                link1.Landscape = true;

                //Create the preview for the document to be printed
                link1.CreateDocument(printingSystem1);

                //Fit the to the width of the page
                printingSystem1.Document.AutoFitToPagesWidth = 1;

                //Call the preview on the document
                if (preview)
                {
                    link1.ShowPreview();
                }
                else
                {
                    link1.PrintDlg();
                }
            }
            catch (Exception e)
            {
                Helpers.ErrorHelper.DisplayError(e);
            }
        }

        /// <summary>
        /// Load the Folders and favorites
        /// </summary>
        public void LoadSmartLists()
        {
            try
            {
                bool smartListBuilderAccess;
                Helpers.SmartListHelper.LoadSmartLists(SmartListTreeList, out smartListBuilderAccess, DataObject.UserId, DataObject.CurrentCompanyNumber);

                if (!smartListBuilderAccess)
                {
                    // Without builder access the builder ribbon group stays hidden.
                    pagegroupSmartListBuilder.Visible = false;
                }

                // Sorting inside BeginSort/EndSort applies the name order in one pass.
                SmartListTreeList.BeginSort();
                SmartListTreeList.Columns["FavoriteName"].SortOrder = System.Windows.Forms.SortOrder.Ascending;
                SmartListTreeList.EndSort();
            }
            catch (Exception e)
            {
                Helpers.ErrorHelper.DisplayError(e);
            }
        }

        /// <summary>
        /// Change the displayed data based on the selected SmartList
        /// </summary>
        private void ChangeSmartList()
        {
            try
            {
                if (SmartListTreeList.FocusedNode != null)
                {
                    //Set the id to nothing whenever we start because it's used to tell if it was found or not
                    string smartListId = string.Empty;
                    int favoriteNumber = 0;

                    //Clear the group list id
                    _currentFilter = string.Empty;
                    _filterClause = string.Empty;
                    // Group and summary items from the previous list are cleared, so the new list
                    // does not inherit them.
                    DataObject.ClearGroupItems();
                    DataObject.ClearSummaryItems();

                    DevExpress.XtraTreeList.Columns.TreeListColumn nodeColumn = SmartListTreeList.Columns["FavoriteName"];
                    //Get the smart list or favorite search criteria to display the data for
                    switch (SmartListTreeList.FocusedNode.Level)
                    {
                        // Level 0 nodes fall to the default case, which clears the grid.
                        case 1: //Smart List
                            string smartlist = SmartListTreeList.FocusedNode.GetDisplayText(nodeColumn);
                            SetApplicationTitle(smartlist, "");
                            _viewName = smartlist;

                            //Initiate the properties of the grid and the form
                            ((System.Windows.Forms.Control) SmartViewGrid).Text = smartlist;
                            
                            //Get the smart list
                            smartListId = SmartListTreeList.FocusedNode.Tag.ToString();

                            if (Helpers.SmartListHelper.SmartListExists(smartListId))
                            {
                                //Display the data
                                DisplaySmartList(smartListId, 0);

                                EnableFavoriteButtons(false);
                                EnableRibbonButtons(true);

                                //There's no favorite setup so there's no group setup
                                pagegroupGroups.Visible = false;
                                buttonCollapseDetails.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                                buttonExpandDetails.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                            }
                            else
                            {
                                ClearData();

                                System.Windows.Forms.MessageBox.Show(
                                    "This list has been removed since you loaded SmartView");

                                //Remove this node from the list and adjust the selected node
                                DevExpress.XtraTreeList.Nodes.TreeListNode node = SmartListTreeList.FocusedNode;
                                // Focus moves to the parent before the node is removed, so the
                                // focused node is never the one removed.
                                SmartListTreeList.SetFocusedNode(node.ParentNode);
                                SmartListTreeList.Nodes.Remove(node);
                                // Returning skips the bookkeeping below, so _currentSmartList
                                // keeps its old value.
                                return;
                            }

                            break;
                        case 2: //Favorite
                        {
                            var favorite = SmartListTreeList.FocusedNode.GetDisplayText(nodeColumn);
                            smartlist = SmartListTreeList.FocusedNode.ParentNode.GetDisplayText(nodeColumn);
                            SetApplicationTitle(smartlist, favorite);
                            _viewName = favorite;
                            //Get the smart list
                            smartListId = SmartListTreeList.FocusedNode.ParentNode.Tag.ToString();
                            if (Helpers.SmartListHelper.SmartListExists(smartListId))
                            {
                                // The favorite tag must parse as a 16-bit number. Otherwise the
                                // exception is shown by the catch below.
                                favoriteNumber = Convert.ToInt16(SmartListTreeList.FocusedNode.Tag.ToString());

                                if (Helpers.FavoriteHelper.FavoriteExists(favoriteNumber))
                                {
                                    //Display the data
                                    DisplaySmartList(smartListId, favoriteNumber);

                                    EnableFavoriteButtons(true);
                                    EnableRibbonButtons(true);
                                }
                                else
                                {
                                    ClearData();

                                    System.Windows.Forms.MessageBox.Show(
                                        "This favorite has been removed since you loaded SmartView");

                                    //Remove this node from the list and adjust the selected node
                                    DevExpress.XtraTreeList.Nodes.TreeListNode node = SmartListTreeList.FocusedNode;
                                    SmartListTreeList.SetFocusedNode(node.ParentNode);
                                    SmartListTreeList.Nodes.Remove(node);

                                    return;
                                }
                            }
                            else
                            {
                                ClearData();

                                System.Windows.Forms.MessageBox.Show(
                                    "This list has been removed since you loaded SmartView");

                                //Remove this node from the list and adjust the selected node
                                DevExpress.XtraTreeList.Nodes.TreeListNode node = SmartListTreeList.FocusedNode;
                                SmartListTreeList.SetFocusedNode(node.ParentNode);
                                SmartListTreeList.Nodes.Remove(node);

                                return;
                            }
                        }
                            break;
                        default:
                            // Folder level clears the grid. The bookkeeping below then stores an
                            // empty id and favorite 0.
                            ClearData();
                            break;
                    }

                    //Set up the selected query again
                    EnableGroupButtons();

                    //Remember these so we don't reload it if they save over themselves
                    _currentSmartList = smartListId;
                    _currentFavoriteNumber = favoriteNumber;
                }
            }
            catch (Exception e)
            {
                Helpers.ErrorHelper.DisplayError(e);
            }
        }

        /// <summary>
        /// Add a new list if a brand new one was created
        /// </summary>
        /// <param name="smartListId"></param>
        public void AddNewList(string smartListId)
        {
            // Ids starting with "." are not added to the tree.
            if (smartListId.Substring(0, 1) != ".")
            {
                Helpers.SmartListHelper.LoadSingleSmartListBuilderSmartList(SmartListTreeList, smartListId, DataObject.UserId, DataObject.CurrentCompanyNumber);

                //Find the selected list that was just saved and move to it
                FindSmartList(smartListId);
            }
        }

        /// <summary>
        ///     Change the name, or move the list if the user was updating
        /// </summary>
        /// <param name="smartListId">Smart List being updated</param>
        public void UpdateList(string smartListId)
        {
            //Find the list they were on
            DevExpress.XtraTreeList.Nodes.TreeListNode smartListNode = FindSmartListNode(smartListId);
            if (smartListNode != null)
            {
                //Find the product category it belongs to
                short productType;
                // A non-zero product overrides the product type returned through the out
                // parameter.
                short productId = Helpers.SmartListHelper.GetSmartListProduct(smartListId, out productType);
                if (productId != 0) productType = productId;

                // is this Great Plains smart list now in a different tree (GL, AR, ...)
                if (smartListNode.ParentNode.Tag.ToString() != productType.ToString(System.Globalization.CultureInfo.InvariantCulture))
                {
                    // delete the node
                    SmartListTreeList.Nodes.Remove(smartListNode);
                    // load the new node probably in a different place
                    Helpers.SmartListHelper.LoadSingleSmartListBuilderSmartList(SmartListTreeList, smartListId, DataObject.UserId, DataObject.CurrentCompanyNumber);
                    //Find the selected list that was just saved and move to it
                    FindSmartList(smartListId);
                }
                else
                {
                    string smartListName = Helpers.SmartListHelper.GetSmartListName(smartListId);
                    smartListNode.SetValue(0, smartListName);
                    // The current list and favorite are reset, so ChangeSmartList treats the
                    // renamed node as new and reloads it.
                    _currentSmartList = string.Empty;
                    _currentFavoriteNumber = 0;
                    ChangeSmartList();
                }
            }
        }

        /// <summary>
        /// Find the field column based on the column number
        /// </summary>
        /// <param name="columnNumber"></param>
        /// <param name="groupColumn"></param>
        /// <returns></returns>
        private string FindColumn(int columnNumber, bool groupColumn)
        {
            int numberOfColumns = gridView1.Columns.Count;
            // Key columns are never matched. Only grouped or only ungrouped columns are checked,
            // depending on groupColumn. No match returns an empty string, which callers treat as
            // "skip".
            for (int i = NumberOfKeys; i < numberOfColumns; i++)
            {
                if ((groupColumn && (gridView1.Columns[i].GroupIndex != -1)) || ((!groupColumn) && (gridView1.Columns[i].GroupIndex == -1)))
                {
                    if (gridView1.Columns[i].VisibleIndex == columnNumber)
                    {
                        return gridView1.Columns[i].FieldName;
                    }
                }
            }

            return string.Empty;
        }

        /// <summary>
        ///     Toggle the hiding of a column not in the current sql
        /// </summary>
        /// <param name="fieldId">Field id that column is associated with</param>
        /// <param name="hide">Whether or not to show or hide the column</param>
        /// <param name="detail">Determines if this toggle is for header or detail column</param>
        private void HideColumn(int fieldId, bool hide, bool detail = false)
        {
            HideColumn(fieldId, hide, (detail ? DetailFieldList.Nodes : FieldTreeList.Nodes));
        }

        /// <summary>
        /// Go through all the nodes and search for the one that matches the ID and show or hide as necessary
        /// </summary>
        /// <param name="fieldId"></param>
        /// <param name="hide"></param>
        /// <param name="nodes"></param>
        private void HideColumn(int fieldId, bool hide, DevExpress.XtraTreeList.Nodes.TreeListNodes nodes)
        {
            // Only the given collection is searched, not child nodes. A null tag converts to 0.
            // Every node with a matching id is toggled.
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in
                nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>()
                    .Where(node => System.Convert.ToInt32(node.Tag) == fieldId))
            {
                node.Visible = !hide;
            }
        }

        /// <summary>
        /// Quick function to only allow the column menu entries, but not the column chooser and the remove 
        /// this column option
        /// </summary>
        /// <param name="caption"></param>
        /// <returns></returns>
        private static bool DisplayMenu(string caption)
        {
            // Captions are matched exactly, so any change to the menu caption text makes these
            // entries show again.
            return caption != "Column Chooser" && caption != "Remove This Column";
        }

        /// <summary>
        /// Set the Title of the Application
        /// </summary>
        /// <param name="smartlistDescription">Description of the SmartList</param>
        /// <param name="favoriteDescription">Description of the favorite to be appended</param>
        private void SetApplicationTitle(string smartlistDescription, string favoriteDescription)
        {
            // Blank parts are skipped, giving "Product", "Product - List" or "Product - List -
            // Favorite".
            string windowTitle = SmartViewProductName;
            if (!string.IsNullOrWhiteSpace(smartlistDescription))
            {
                windowTitle += " - " + smartlistDescription;
            }

            if (!string.IsNullOrWhiteSpace(favoriteDescription))
            {
                windowTitle += " - " + favoriteDescription;
            }

            Text = windowTitle;
        }

        #endregion

        #region eventhandlers

        /// <summary>
        /// Search for the record designated by the keys
        /// </summary>
        /// <param name="view"></param>
        /// <param name="pt"></param>
        private void DoGridDoubleClick(DevExpress.XtraGrid.Views.Grid.GridView view, System.Drawing.Point pt)
        {
            var info = view.CalcHitInfo(pt);
            if (info.InRowCell)
            {
                // The flag ignores further double-clicks until gotoTimer_Tick finishes the current
                // go-to.
                if (!executingGoTo)
                {
                    executingGoTo = true;
                    gotoTimer.Enabled = true;
                }
            }
        }

        private void AddFiscalPeriodFilter(Enums.PeriodType fiscalPeriodType, Enums.PeriodNumber fiscalPeriodNumber, string fiscalPeriodDescription, DevExpress.XtraGrid.Views.Grid.FilterPopupDateEventArgs e)
        {
            // The period option is added only when DataObject allows it for this type and number.
            if (DataObject.DisplayFiscalDateOption(fiscalPeriodType, fiscalPeriodNumber))
            {
                DateTime fiscalPeriodStart = DataObject.GetPeriodDate(Enums.PeriodStartEnd.Start, fiscalPeriodType, fiscalPeriodNumber);
                DateTime fiscalPeriodEnd = DataObject.GetPeriodDate(Enums.PeriodStartEnd.End, fiscalPeriodType, fiscalPeriodNumber);
                // Both bounds are inclusive, so dates equal to the period start or end pass the
                // filter.
                DevExpress.Data.Filtering.CriteriaOperator fiscalPeriodStartOperator = new DevExpress.Data.Filtering.BinaryOperator(e.Column.FieldName, fiscalPeriodStart, DevExpress.Data.Filtering.BinaryOperatorType.GreaterOrEqual);
                DevExpress.Data.Filtering.CriteriaOperator fiscalPeriodEndOperator = new DevExpress.Data.Filtering.BinaryOperator(e.Column.FieldName, fiscalPeriodEnd, DevExpress.Data.Filtering.BinaryOperatorType.LessOrEqual);
                DevExpress.Data.Filtering.CriteriaOperator andOperator = new DevExpress.Data.Filtering.GroupOperator(DevExpress.Data.Filtering.GroupOperatorType.And, fiscalPeriodStartOperator, fiscalPeriodEndOperator);
                e.List.Add(new DevExpress.XtraEditors.FilterDateElement(fiscalPeriodDescription, "", andOperator));
            }
        }

        /// <summary>
        /// Check if there are any totals to show them - added check to enable summary area in case of foot with filter
        /// </summary>
        /// <returns></returns>
        private bool TotalExists()
        {
            int numberOfColumns = gridView1.Columns.Count;
            // Starts at 1, so summaries on column 0 never count as totals.
            for (int i = 1; i < numberOfColumns; i++)
            {
                if (gridView1.Columns[i].Summary.Count > 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Add summaries for all the numbers
        /// </summary>
        private void DefaultSummaries()
        {
            try
            {
                // Group summaries are cleared first, so repeated calls do not stack duplicate
                // sums.
                gridView1.GroupSummary.Clear();
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode nodeItem in FieldTreeList.Nodes)
                {
                    //Only format if the node's checked
                    if (nodeItem.Checked)
                    {
                        int fieldId = System.Convert.ToInt32(nodeItem.Tag);
                        string fieldName = nodeItem.GetDisplayText(FieldTreeList.Columns["FieldNameColumn"]);
                        // Only checked numeric fields get a Sum summary, using the field's own
                        // format.
                        if (DataObject.GetFieldType(fieldId) == (short)Enums.FieldType.Numeric)
                        {
                            string fieldFormat = DataObject.GetFormat(fieldId);
                            // The node's display text is used as the grid field name, so it must
                            // match a grid column.
                            gridView1.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum, fieldName, gridView1.Columns[fieldName], fieldFormat);
                            gridView1.Columns[fieldName].SummaryItem.FieldName = fieldName;
                            gridView1.Columns[fieldName].SummaryItem.SummaryType = DevExpress.Data.SummaryItemType.Sum;
                            gridView1.Columns[fieldName].SummaryItem.DisplayFormat = fieldFormat;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Helpers.ErrorHelper.DisplayError(e);
            }
        }
        /// <summary>
        /// Set the Max records to pull back for next SmartList execution.
        /// </summary>
        /// <param name="setMaxRecords"></param>
        public void SetMaxRecords(int setMaxRecords)
        {
            MaxRecords = setMaxRecords;
            // The new limit takes effect at once through a refresh, not only on the next list
            // change.
            RefreshList(true);
        }

        #endregion

        #region Events

        private void gotoTimer_Tick(object sender, EventArgs e)
        {
            // Disabled first so the tick runs once per double-click. The flag is cleared only
            // after the go-to returns.
            gotoTimer.Enabled = false;
            Helpers.GotoHelper.HandleGoTo(_currentSmartList, DefaultGotoNumber, Helpers.KeyHelper.GetKey(gridView1, NumberOfKeys, DataObject.KeySeparator), DataObject.KeySeparator);
            executingGoTo = false;
        }

        /// <summary>
        /// Remove this window from the open SmartView windows when it's closing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormSmartView_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            // Deregisters this window by svName whenever the form closes, whatever the close
            // reason.
            GpAddIn.RemoveSmartViewObject(svName);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
