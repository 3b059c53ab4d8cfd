/*
 * Drives how the form shows a smart list: menu items and ribbon check items are kept in step to
 * toggle panes and grid aids, pick the filter editor mode and pick the date filter popup, while
 * other methods load data into the grid. DisplaySmartList resets the layout rows, loads the field
 * tree and status checks for a list and favorite, builds _tableSql and then calls DisplayList.
 * RefreshList calls DisplayList again for the current list. UpdateGridDataSource fills a "Header"
 * table from _sqlScript and, for aged trial balance lists showing details, adds a related "Detail"
 * table shown as a child grid level. Column display and filter settings come from SetColumnFormat,
 * driven by DataObject's sort item lists.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using lanleRa.Dynamics.GP.SmartView.Helpers;
using Microsoft.Dexterity.Applications;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace lanleRa.Dynamics.GP.SmartView
{
    public partial class FormSmartView : Form
    {
        /// <summary>
        /// For aged trial balance lists the group page stays visible when details are shown even
        /// with no grouping, and the detail expand/collapse buttons are left as they are. For other
        /// lists the page shows only when grouped, and those two buttons are always hidden. The
        /// clear, expand and collapse group buttons show only when gridView1.GroupCount is above
        /// zero.
        /// </summary>
        private void EnableGroupButtons()
        {
            if (AgedTrialBalanceHelper.IsAgedTrialBalance(_currentSmartList))
            {
                pagegroupGroups.Visible =
                    agedTrialBalanceOptions1.ShowDetails || gridView1.GroupCount > 0;
            }
            else
            {
                pagegroupGroups.Visible = gridView1.GroupCount > 0;
                buttonCollapseDetails.Visibility = BarItemVisibility.Never;
                buttonExpandDetails.Visibility = BarItemVisibility.Never;
            }
            buttonClearGroups.Visibility =
                gridView1.GroupCount > 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
            buttonExpandGroups.Visibility =
                gridView1.GroupCount > 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
            buttonCollapseGroups.Visibility =
                gridView1.GroupCount > 0 ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        /// <summary>
        /// Equals(true) holds only for a boxed bool true, so any other EditValue, such as false or
        /// a string, hides the smart list pane.
        /// </summary>
        private void checkViewLists_EditValueChanged(object sender, EventArgs e)
        {
            ShowSmartLists(checkViewLists.EditValue.Equals(true));
        }

        private void checkViewColumns_EditValueChanged(object sender, EventArgs e)
        {
            ShowColumns(checkViewColumns.EditValue.Equals(true));
        }

        private void checkViewStatus_EditValueChanged(object sender, EventArgs e)
        {
            ShowStatusBar(checkViewStatus.EditValue.Equals(true));
        }

        private void checkViewGroupPanel_EditValueChanged(object sender, EventArgs e)
        {
            ShowGroupPanel(checkViewGroupPanel.EditValue.Equals(true));
        }

        private void checkViewFindPanel_EditValueChanged(object sender, EventArgs e)
        {
            ShowFindPanel(checkViewFindPanel.EditValue.Equals(true));
        }

        private void checkViewAutofilter_EditValueChanged(object sender, EventArgs e)
        {
            ShowAutoFilterRow(checkViewAutofilter.EditValue.Equals(true));
        }

        /// <summary>
        /// The menu item does not show or hide anything itself. It sets the ribbon check item to
        /// the opposite of its own Checked state, which raises that item's EditValueChanged handler
        /// above. Both controls therefore go through one path.
        /// </summary>
        private void smartListsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkViewLists.EditValue = smartListsToolStripMenuItem.Checked ? false : true;
        }

        private void columnsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkViewColumns.EditValue = columnsToolStripMenuItem.Checked ? false : true;
        }

        private void statusBarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkViewStatus.EditValue = statusBarToolStripMenuItem.Checked ? false : true;
        }

        private void groupPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkViewGroupPanel.EditValue = groupPanelToolStripMenuItem.Checked ? false : true;
        }

        private void findPanelToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkViewFindPanel.EditValue = findPanelToolStripMenuItem.Checked ? false : true;
        }

        private void autofilterRowToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkViewAutofilter.EditValue = autofilterRowToolStripMenuItem.Checked ? false : true;
        }

        /// <summary>
        /// Unlike the other view items, navigation has no ribbon counterpart, so the menu item
        /// flips its own check and drives the grid's embedded navigator directly.
        /// </summary>
        private void navigationToolStripMenuItem_Click(object sender, EventArgs e)
        {
            navigationToolStripMenuItem.Checked = !navigationToolStripMenuItem.Checked;
            SmartViewGrid.EmbeddedNavigator.Visible = navigationToolStripMenuItem.Checked;
        }

        private void toolbarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The toolbar item calls ShowToolbar with the inverse of its Checked state instead of
            // going through a ribbon check item.
            ShowToolbar(toolbarToolStripMenuItem.Checked ? false : true);
        }

        /// <summary>
        /// Hiding from the context menu clears the ribbon check item, so the pane is hidden through
        /// the same EditValueChanged path as the ribbon.
        /// </summary>
        private void hideThisListToolStripMenuItem_Click(object sender, EventArgs e)
        {
            checkViewLists.EditValue = false;
        }

        private void hideThisListToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Clears the columns check item and, like the item above, relies on its
            // EditValueChanged handler to hide the columns pane.
            checkViewColumns.EditValue = false;
        }

        /// <summary>
        /// The three menu items and three ribbon items form one radio group for the filter editor
        /// mode. Each click checks its own pair, unchecks the other four and sets gridView1's
        /// default filter editor view.
        /// </summary>
        private void textToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textToolStripMenuItem.Checked = true;
            visualToolStripMenuItem.Checked = false;
            visualAndTextToolStripMenuItem.Checked = false;
            EditorModeItemText.Checked = true;
            EditorModeItemVisual.Checked = false;
            EditorModeItemVisualText.Checked = false;
            gridView1.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.Text;
        }

        private void visualToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textToolStripMenuItem.Checked = false;
            visualToolStripMenuItem.Checked = true;
            visualAndTextToolStripMenuItem.Checked = false;
            EditorModeItemText.Checked = false;
            EditorModeItemVisual.Checked = true;
            EditorModeItemVisualText.Checked = false;
            gridView1.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.Visual;
        }

        private void visualAndTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textToolStripMenuItem.Checked = false;
            visualToolStripMenuItem.Checked = false;
            visualAndTextToolStripMenuItem.Checked = true;
            EditorModeItemText.Checked = false;
            EditorModeItemVisual.Checked = false;
            EditorModeItemVisualText.Checked = true;
            gridView1.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.VisualAndText;
        }

        /// <summary>
        /// The ribbon handlers act only when their item has become checked. Unchecking an item
        /// changes nothing, so gridView1 keeps the last mode chosen.
        /// </summary>
        private void EditorModeItemText_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (EditorModeItemText.Checked)
            {
                EditorModeItemVisual.Checked = false;
                EditorModeItemVisualText.Checked = false;
                textToolStripMenuItem.Checked = true;
                visualToolStripMenuItem.Checked = false;
                visualAndTextToolStripMenuItem.Checked = false;
                gridView1.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.Text;
            }
        }

        private void EditorModeItemVisual_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (EditorModeItemVisual.Checked)
            {
                EditorModeItemText.Checked = false;
                EditorModeItemVisualText.Checked = false;
                textToolStripMenuItem.Checked = false;
                visualToolStripMenuItem.Checked = true;
                visualAndTextToolStripMenuItem.Checked = false;
                gridView1.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.Visual;
            }
        }

        private void EditorModeItemVisualText_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (EditorModeItemVisualText.Checked)
            {
                EditorModeItemVisual.Checked = false;
                EditorModeItemText.Checked = false;
                textToolStripMenuItem.Checked = false;
                visualToolStripMenuItem.Checked = false;
                visualAndTextToolStripMenuItem.Checked = true;
                gridView1.OptionsFilter.DefaultFilterEditorView = FilterEditorViewMode.VisualAndText;
            }
        }

        /// <summary>
        /// Stores the mode in _dateFilterMode so that date columns formatted later by
        /// SetColumnFormat use it. It then walks the main sort item list (argument false) and
        /// updates every date column already in gridView1. Entries with a negative column index are
        /// skipped. Any exception is shown to the user and not rethrown.
        /// </summary>
        private void ChangeDateFilterMode(FilterPopupMode filterMode)
        {
            try
            {
                _dateFilterMode = filterMode;
                int itemCount = DataObject.GetSortItemCount(false);
                for (int i = 0; i < itemCount; i++)
                {
                    int columnIndex = DataObject.GetSortItemColumnIndex(i, false);
                    if (columnIndex >= 0)
                    {
                        string columnName = DataObject.GetColumnName(columnIndex);
                        if (DataObject.GetFieldType(columnIndex) == Constants.FieldTypeDate)
                            gridView1.Columns[columnName].OptionsFilter.FilterPopupMode = filterMode;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// CheckedList shows date values as a list of checkboxes in the filter popup; the calendar
        /// items below use DateSmart instead.
        /// </summary>
        private void listToolStripMenuItem_Click(object sender, EventArgs e)
        {
            listToolStripMenuItem.Checked = true;
            calendarToolStripMenuItem.Checked = false;
            DateModeItemCalendar.Checked = false;
            DateModeItemList.Checked = true;
            ChangeDateFilterMode(FilterPopupMode.CheckedList);
        }

        private void calendarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            calendarToolStripMenuItem.Checked = true;
            listToolStripMenuItem.Checked = false;
            DateModeItemCalendar.Checked = true;
            DateModeItemList.Checked = false;
            ChangeDateFilterMode(FilterPopupMode.DateSmart);
        }

        /// <summary>
        /// As with the editor mode items, only the item that became checked acts, and it unchecks
        /// the other date items before changing the filter mode.
        /// </summary>
        private void DateModeItemCalendar_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (DateModeItemCalendar.Checked)
            {
                DateModeItemList.Checked = false;
                listToolStripMenuItem.Checked = false;
                calendarToolStripMenuItem.Checked = true;
                ChangeDateFilterMode(FilterPopupMode.DateSmart);
            }
        }

        private void DateModeItemList_CheckedChanged(object sender, ItemClickEventArgs e)
        {
            if (DateModeItemList.Checked)
            {
                DateModeItemCalendar.Checked = false;
                listToolStripMenuItem.Checked = true;
                calendarToolStripMenuItem.Checked = false;
                ChangeDateFilterMode(FilterPopupMode.CheckedList);
            }
        }

        /// <summary>
        /// Replaces DataObject's group items with the field names of gridView1's grouped columns,
        /// taken in group order so the outermost group comes first. With no grouping the list is
        /// left empty.
        /// </summary>
        private void SaveTempGroupList()
        {
            try
            {
                DataObject.ClearGroupItems();
                for (int i = 0; i < gridView1.GroupCount; i++)
                {
                    DataObject.AddGroupItem(gridView1.GroupedColumns[i].FieldName);
                }
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// Does nothing when no smart list is selected (null, empty or whitespace). Settings are
        /// saved first so they survive the rebuild. Any open wait form is closed before a new one
        /// is shown, and this method leaves the new one open. Aged trial balance lists are reloaded
        /// with their stored favorite number, while other lists always pass 0. Both pass the
        /// current _filterClause.
        /// </summary>
        public void RefreshList(bool saveColumns)
        {
            if (!string.IsNullOrWhiteSpace(_currentSmartList))
            {
                SaveTempSettings(saveColumns);

                if (splashScreenManager1.IsSplashFormVisible)
                {
                    splashScreenManager1.CloseWaitForm();
                }
                splashScreenManager1.ShowWaitForm();

                SmartViewGrid.DataSource = null;

                if (AgedTrialBalanceHelper.IsAgedTrialBalance(_currentSmartList))
                {
                    gridView1.Columns.Clear();
                    SmartViewGrid.Views[0].PopulateColumns();
                    DisplayList(_currentSmartList, _currentATBFavoriteNumber, _filterClause);
                }
                else
                {
                    DisplayList(_currentSmartList, 0, _filterClause);
                }
            }
        }

        /// <summary>
        /// Makes the view read-only with row multi-select. It turns off the group panel, filtering,
        /// the find panel, column and footer menus and the footer, and drops grid lines on screen
        /// and in print. Each call attaches RemoveDetailColumn to ColumnPositionChanged once. Here
        /// it is called only for newly created detail views.
        /// </summary>
        private void SetGridviewSettings(DevExpress.XtraGrid.Views.Grid.GridView gridview)
        {
            gridview.OptionsBehavior.Editable = false;
            gridview.OptionsView.ShowGroupPanel = false;
            gridview.OptionsFilter.AllowFilterEditor = false;
            gridview.OptionsFind.AllowFindPanel = false;
            gridview.OptionsCustomization.AllowFilter = false;
            gridview.OptionsCustomization.AllowGroup = false;
            gridview.OptionsCustomization.AllowQuickHideColumns = true;
            gridview.OptionsMenu.EnableColumnMenu = false;
            gridview.OptionsMenu.EnableFooterMenu = false;
            gridview.OptionsView.ShowFooter = false;
            gridview.OptionsView.ShowHorizontalLines =
                DevExpress.Utils.DefaultBoolean.False;
            gridview.OptionsView.ShowVerticalLines =
                DevExpress.Utils.DefaultBoolean.False;
            gridview.OptionsView.ColumnAutoWidth = false;
            gridview.OptionsSelection.MultiSelect = true;
            gridview.OptionsSelection.MultiSelectMode =
                DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.RowSelect;
            gridview.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridview.OptionsPrint.PrintHorzLines = false;
            gridview.OptionsPrint.PrintVertLines = false;
            gridview.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Default;

            gridview.ColumnPositionChanged +=
                new EventHandler(RemoveDetailColumn);
        }

        /// <summary>
        /// The sender is the moved column, and the handler acts only when that column is now
        /// hidden, which quick-hide column customization allows. The DetailFieldList node whose
        /// first-cell text equals the column's field name supplies the id from its Tag; if several
        /// match, the last one wins. An id of 0 means no node matched, and nothing is changed.
        /// </summary>
        private void RemoveDetailColumn(object sender, EventArgs e)
        {
            GridColumn column = (GridColumn)sender;
            if (!column.Visible)
            {
                int detailFieldId = 0;
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in
                    DetailFieldList.Nodes)
                {
                    if (node.GetDisplayText(0) == column.FieldName)
                    {
                        detailFieldId = Convert.ToInt32(node.Tag);
                    }
                }
                if (detailFieldId != 0)
                {
                    HideColumn(detailFieldId, false, true);
                    // The true argument matches the one SetDetailFormats passes to read the detail
                    // sort item list.
                    DataObject.RemoveSortItem(detailFieldId, true);
                }
            }
        }

        /// <summary>
        /// Runs only for aged trial balance lists with details shown. It limits the detail query to
        /// keys returned by the header query by wrapping _sqlScript as a derived table aliased _X.
        /// For a key column named KEY the text appended is " AND KEY IN (select KEY from (header
        /// sql)[_X])", so _detailSqlScript must already end in a condition that can take AND.
        /// DataColumn.ToString gives the column name here because filled columns have no
        /// Expression.
        /// </summary>
        private void LinkDetailTable(DataSet smartViewData)
        {
            if (AgedTrialBalanceHelper.IsAgedTrialBalance(_currentSmartList)
                && agedTrialBalanceOptions1.ShowDetails)
            {
                string keyField =
                    KeyHelper.GetAgedTrialBalanceKeyField(_currentSmartList);
                DataColumn parentColumn = smartViewData
                    .Tables["Header"].Columns[keyField];
                string detailSql = _detailSqlScript
                    + " AND "
                    + parentColumn
                    + " IN (select "
                    + parentColumn
                    + " from ("
                    + _sqlScript
                    + ")[_X])";
                using (SqlDataAdapter detailAdapter =
                    new SqlDataAdapter(detailSql, _sqlConnection))
                {
                    detailAdapter.SelectCommand.CommandTimeout =
                        DataObject.CommandTimeout;
                    detailAdapter.Fill(smartViewData, "Detail");
                }
                DataColumn childColumn = smartViewData
                    .Tables["Detail"].Columns[keyField];
                // The relation is created with createConstraints false, so detail rows with no
                // matching header row do not raise a constraint error. Its name "HeaderDetail"
                // must match the level tree node added in DisplayDetailTable.
                smartViewData.Relations.Add("HeaderDetail",
                    parentColumn, childColumn, false);
            }
        }

        /// <summary>
        /// Needs LinkDetailTable to have run first, since it reads the "Detail" table and relies on
        /// the "HeaderDetail" relation. It registers a new GridView as the child level for that
        /// relation, so master rows expand to their detail rows. The key column is hidden with a
        /// VisibleIndex of -1 because it repeats the parent's value.
        /// </summary>
        private void DisplayDetailTable(DataSet smartViewData)
        {
            if (AgedTrialBalanceHelper.IsAgedTrialBalance(_currentSmartList)
                && agedTrialBalanceOptions1.ShowDetails)
            {
                DevExpress.XtraGrid.Views.Grid.GridView detailGridView =
                    new DevExpress.XtraGrid.Views.Grid.GridView(SmartViewGrid);
                SmartViewGrid.LevelTree.Nodes.Add("HeaderDetail",
                    detailGridView);
                detailGridView.ViewCaption = "Details";
                SetGridviewSettings(detailGridView);
                detailGridView.PopulateColumns(
                    smartViewData.Tables["Detail"]);
                string keyField =
                    KeyHelper.GetAgedTrialBalanceKeyField(_currentSmartList);
                detailGridView.Columns[keyField].VisibleIndex = -1;
                SetDetailFormats(detailGridView);
                detailGridView.BestFitColumns();
            }
        }

        /// <summary>
        /// _updatingGrid guards against re-entry, so a call made while a load is running returns at
        /// once. _disableFilters stays raised for the whole load. Both flags are reset on success
        /// and in each catch block, and the wait form is closed on each of those paths.
        /// </summary>
        private void UpdateGridDataSource()
        {
            try
            {
                if (_updatingGrid)
                    return;
                _updatingGrid = true;
                _disableFilters = true;

                DateTime start = DateTime.Now;
                DataSet smartViewData = new DataSet();
                using (SqlDataAdapter headerAdapter = new SqlDataAdapter(
                    _sqlScript, _sqlConnection))
                {
                    // Columns and grouping are cleared before the fill so that columns from the
                    // previous list do not remain in the new layout.
                    gridView1.Columns.Clear();
                    gridView1.ClearGrouping();

                    headerAdapter.SelectCommand.CommandTimeout = DataObject.CommandTimeout;
                    headerAdapter.Fill(smartViewData, "Header");
                    SmartViewGrid.DataSource =
                        smartViewData.Tables["Header"];
                }

                // The detail table and relation are added before the main view's columns are
                // populated from the header table, and the detail level is built afterwards.
                LinkDetailTable(smartViewData);
                SmartViewGrid.Views[0].PopulateColumns();
                DisplayDetailTable(smartViewData);
                HideKeyFieldColumns();
                UpdateRecordCount();
                SetFormats();
                // After the columns exist, the saved filter, sorting, summaries, widths and groups
                // are applied in this order, the last four for _currentFavoriteNumber.
                gridView1.ActiveFilterString = _currentFilter;
                LoadSorting(_currentFavoriteNumber);
                LoadSummaries(_currentFavoriteNumber);
                AutoFitColumns();
                DataObject.LoadGroups(gridView1, _currentFavoriteNumber);

                TimeSpan runTime = DateTime.Now - start;
                // Shows the elapsed time with two decimals; for example, 1.5 seconds of load shows
                // as "1.50 seconds".
                RequestTime.Text = string.Format("{0:n2} seconds", runTime.TotalSeconds);

                if (splashScreenManager1.IsSplashFormVisible)
                {
                    splashScreenManager1.CloseWaitForm();
                }
                _disableFilters = false;
                _updatingGrid = false;
            }
            catch (OutOfMemoryException)
            {
                _disableFilters = false;
                _updatingGrid = false;
                if (splashScreenManager1.IsSplashFormVisible)
                {
                    splashScreenManager1.CloseWaitForm();
                }
                MessageBox.Show("There is not enough memory to display all of the selected records.");
            }
            catch (Exception ex)
            {
                _disableFilters = false;
                _updatingGrid = false;
                ErrorHelper.DisplayError(ex);
                if (splashScreenManager1.IsSplashFormVisible)
                {
                    splashScreenManager1.CloseWaitForm();
                }
            }
        }

        /// <summary>
        /// Rows 2 and 3 of tableLayoutPanel1 hold the status header and tree. They get heights of
        /// 24 and 60 when the list has statuses and collapse to 0 otherwise, and the status tree is
        /// loaded only in the first case.
        /// </summary>
        private void DisplayStatusPanel(string smartlistId)
        {
            if (DataObject.HasStatus(smartlistId))
            {
                tableLayoutPanel1.RowStyles[2].Height = 24;
                tableLayoutPanel1.RowStyles[3].Height = 60;
                DataObject.LoadStatusTree(smartlistId, treeStatus);
            }
            else
            {
                tableLayoutPanel1.RowStyles[2].Height = 0;
                tableLayoutPanel1.RowStyles[3].Height = 0;
            }
            tableLayoutPanel1.Refresh();
        }

        /// <summary>
        /// Rows 0 and 1 hold the aged trial balance options (heights 24 and 80) and collapse to 0
        /// for other lists. favoriteNumber is stored as the ATB favorite for every list type. With
        /// favorite 0 the options take their defaults and _agingDate is copied from them; only that
        /// branch updates _agingDate. _currentSmartList is set to the new list while a favorite's
        /// options are loaded, then restored to its earlier value at the end.
        /// </summary>
        private void DisplayOptionsPanel(string smartlistId, int favoriteNumber)
        {
            string currentSmartlistId = _currentSmartList;
            _currentATBFavoriteNumber = favoriteNumber;
            if (AgedTrialBalanceHelper.IsAgedTrialBalance(smartlistId))
            {
                tableLayoutPanel1.RowStyles[0].Height = 24;
                tableLayoutPanel1.RowStyles[1].Height = 80;
                agedTrialBalanceOptions1.DisplayExcludeUnpostedAppliedCredits =
                    AgedTrialBalanceHelper.DisplayExcludeUnpostedAppliedCredits(smartlistId);
                if (favoriteNumber == 0)
                {
                    agedTrialBalanceOptions1.SetDefaults();
                    _agingDate = agedTrialBalanceOptions1.AgingDate;
                }
                else
                {
                    _currentSmartList = smartlistId;
                    bool showDetails;
                    bool excludeUnposted;
                    bool excludeFullyPaid;
                    agedTrialBalanceOptions1.AgingDate =
                        DataObject.GetFavoriteAgingDate(
                        favoriteNumber,
                        out showDetails,
                        out excludeFullyPaid,
                        out excludeUnposted);
                    agedTrialBalanceOptions1.ShowDetails = showDetails;
                    // The two exclude flags are applied only when the favorite shows details;
                    // otherwise the options keep their current values.
                    if (showDetails)
                    {
                        agedTrialBalanceOptions1.ExcludeFullyPaid = excludeFullyPaid;
                        agedTrialBalanceOptions1.ExcludeUnpostedAppliedCredits =
                            excludeUnposted;
                    }
                }
            }
            else
            {
                tableLayoutPanel1.RowStyles[0].Height = 0;
                tableLayoutPanel1.RowStyles[1].Height = 0;
            }
            _currentSmartList = currentSmartlistId;
            tableLayoutPanel1.Refresh();
        }

        /// <summary>
        /// Collapses layout rows 6 and 7, sets up the status and options panels, then clears the
        /// grid's filter, data and columns before loading fields. Because DisplayOptionsPanel
        /// restores _currentSmartList, the comparison below still sees the previously shown list.
        /// </summary>
        private void DisplaySmartList(string smartlistId, int favoriteNumber)
        {
            try
            {
                if (splashScreenManager1.IsSplashFormVisible)
                {
                    splashScreenManager1.CloseWaitForm();
                }
                splashScreenManager1.ShowWaitForm();

                tableLayoutPanel1.RowStyles[6].Height = 0;
                tableLayoutPanel1.RowStyles[7].Height = 0;

                DisplayStatusPanel(smartlistId);
                DisplayOptionsPanel(smartlistId, favoriteNumber);

                gridView1.ActiveFilter.Clear();
                SmartViewGrid.DataSource = null;
                gridView1.Columns.Clear();
                SmartViewGrid.Refresh();
                RequestTime.Text = string.Empty;

                // Same list as before, so this is a switch of favorite. Favorite 0 selects the
                // list's default fields and leaves _tableSql unchanged. Any other favorite
                // restores its status checks and rebuilds _tableSql from them and _agingDate.
                if (smartlistId == _currentSmartList)
                {
                    DataObject.LoadFields(FieldTreeList, smartlistId, favoriteNumber,
                        _sqlConnection);
                    DataObject.SelectFavoriteFields(FieldTreeList, smartlistId, favoriteNumber);

                    if (favoriteNumber == 0)
                    {
                        DataObject.SelectDefaultFields(FieldTreeList, smartlistId,
                            _sqlConnection);
                    }
                    else
                    {
                        DataObject.SelectFavoriteFields(FieldTreeList, smartlistId,
                            favoriteNumber);
                        // When a favorite has no status set at all, every status index is saved
                        // for it before the check states are read back, so such a favorite ends up
                        // with its statuses saved for every index.
                        if (StatusesMissing(favoriteNumber))
                        {
                            SaveDefaultStatuses(favoriteNumber);
                        }
                        for (short i = 0; i < treeStatus.Nodes.Count; i++)
                        {
                            treeStatus.Nodes[i].CheckState =
                                FavoriteHelper.GetStatus(favoriteNumber, i) ?
                                CheckState.Checked :
                                CheckState.Unchecked;
                        }
                        _tableSql =
                            DataObject.GetTableSql(smartlistId, treeStatus, _agingDate);
                    }
                }
                else
                {
                    // A different list: its item name and go-tos are loaded, the menus and ribbon
                    // are enabled, and the key count is read before fields are loaded. _tableSql
                    // is always rebuilt in this branch, using the tree's current checks when
                    // favorite is 0.
                    _itemName =
                        SmartListHelper.GetItemName(smartlistId);

                    LoadGoTos(smartlistId);

                    contextMenuSmartLists.Enabled = ribbonControl1.Enabled = true;
                    smartViewToolStripMenuItem.Visible = true;
                    viewToolStripMenuItem.Visible = true;
                    editToolStripMenuItem1.Visible = true;
                    printToolStripMenuItem1.Visible = true;
                    printPreviewToolStripMenuItem.Visible = true;
                    toolStripMenuItem6.Visible = true;
                    exportToolStripMenuItem.Visible = true;

                    NumberOfKeys =
                        KeyHelper.GetNumberOfKeys(smartlistId);
                    DataObject.LoadFields(FieldTreeList, smartlistId, favoriteNumber,
                        _sqlConnection);
                    DataObject.SelectFavoriteFields(FieldTreeList, smartlistId, favoriteNumber);
                    if (favoriteNumber != 0)
                    {
                        if (StatusesMissing(favoriteNumber))
                        {
                            SaveDefaultStatuses(favoriteNumber);
                        }
                        for (short i = 0; i < treeStatus.Nodes.Count; i++)
                        {
                            treeStatus.Nodes[i].CheckState =
                                FavoriteHelper.GetStatus(favoriteNumber, i) ?
                                CheckState.Checked :
                                CheckState.Unchecked;
                        }
                    }
                    _tableSql =
                        DataObject.GetTableSql(smartlistId, treeStatus, _agingDate);
                }
                MaxRecords = FavoriteHelper.GetMaxRecords(smartlistId, favoriteNumber);
                // The favorite number is cast to short for this call, so it must fit in 16 bits.
                Microsoft.Dexterity.Applications.SmartView.Procedures.SvUpdateSvTracking.Invoke(smartlistId, (short)favoriteNumber);

                // The go-to filter is passed once and then cleared, so it applies only to the
                // first display after a go-to.
                DisplayList(smartlistId, favoriteNumber, _gotoFilter);
                _gotoFilter = string.Empty;
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// Returns true when the favorite has no status index set. This includes a status tree with
        /// no nodes, because the loop then never runs.
        /// </summary>
        private bool StatusesMissing(int favoriteNumber)
        {
            for (short i = 0; i < treeStatus.Nodes.Count; i++)
            {
                if (FavoriteHelper.GetStatus(favoriteNumber, i))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Calls SaveStatus for each index of the status tree, from 0 up to its node count.
        /// </summary>
        private void SaveDefaultStatuses(int favoriteNumber)
        {
            for (short i = 0; i < treeStatus.Nodes.Count; i++)
            {
                FavoriteHelper.SaveStatus(favoriteNumber, i);
            }
        }
        
        /// <summary>
        /// Looks up the column by DataObject column index and sets display format and filter popup
        /// by field type. Integers use DataObject's numeric format. Dates use the current
        /// _dateFilterMode. Times use FormatTime, filter by display text and get a new
        /// RepositoryItemTimeEdit added on each call. Currency, percentage and quantity columns get
        /// their format and, on the main grid only (detail false), a group sum and a column summary
        /// sum in the same format.
        /// </summary>
        private void SetColumnFormat(DevExpress.XtraGrid.Views.Grid.GridView grid,
            int index, bool detail)
        {
            string columnName = DataObject.GetColumnName(index);
            switch (DataObject.GetFieldType(index))
            {
                case Constants.FieldTypeInteger:
                case Constants.FieldTypeLongInteger:
                    grid.Columns[columnName].DisplayFormat.FormatType =
                        DevExpress.Utils.FormatType.Numeric;
                    grid.Columns[columnName].DisplayFormat.FormatString =
                        DataObject.GetFormat(index);
                    grid.Columns[columnName].OptionsFilter.FilterPopupMode =
                        FilterPopupMode.CheckedList;
                    break;
                case Constants.FieldTypeDate:
                    grid.Columns[columnName].DisplayFormat.FormatType =
                        DevExpress.Utils.FormatType.DateTime;
                    grid.Columns[columnName].OptionsFilter.FilterPopupMode = _dateFilterMode;
                    break;
                case Constants.FieldTypeTime:
                    grid.Columns[columnName].DisplayFormat.FormatType =
                        DevExpress.Utils.FormatType.DateTime;
                    grid.Columns[columnName].DisplayFormat.FormatString =
                        FormatTime;
                    grid.Columns[columnName].OptionsFilter.FilterPopupMode =
                        FilterPopupMode.CheckedList;
                    grid.Columns[columnName].FilterMode =
                        ColumnFilterMode.DisplayText;
                    DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repoTimeEdit =
                        new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
                    SmartViewGrid.RepositoryItems.Add(repoTimeEdit);
                    grid.Columns[columnName].ColumnEdit = repoTimeEdit;
                    break;
                case Constants.FieldTypeCurrency:
                case Constants.FieldTypePercentage:
                case Constants.FieldTypeQuantity:
                    grid.Columns[columnName].DisplayFormat.FormatType =
                        DevExpress.Utils.FormatType.Numeric;
                    string format = DataObject.GetFormat(index);
                    grid.Columns[columnName].DisplayFormat.FormatString =
                        format;
                    if (!detail)
                    {
                        grid.GroupSummary.Add(DevExpress.Data.SummaryItemType.Sum,
                            columnName, grid.Columns[columnName], format);
                        grid.Columns[columnName].SummaryItem.FieldName = columnName;
                        grid.Columns[columnName].SummaryItem.SummaryType =
                            DevExpress.Data.SummaryItemType.Sum;
                        grid.Columns[columnName].SummaryItem.DisplayFormat = format;
                    }
                    grid.Columns[columnName].OptionsFilter.FilterPopupMode =
                        FilterPopupMode.CheckedList;
                    // Any money-type column checks the group summary area menu item;
                    // SetDetailFormats unchecks it before formatting detail columns.
                    displayGroupSummaryAreaToolStripMenuItem.Checked = true;
                    break;
                default:
                    grid.Columns[columnName].OptionsFilter.FilterPopupMode =
                        FilterPopupMode.CheckedList;
                    break;
            }
            // With ImmediateUpdateAutoFilter off, typing in the auto filter row does not apply the
            // filter on every keystroke.
            grid.Columns[columnName].OptionsFilter.ImmediateUpdateAutoFilter = false;
        }

        /// <summary>
        /// Formats each detail column listed in the detail sort item list (argument true), skipping
        /// negative indexes. Passing detail true means no summaries are added to the detail view.
        /// Errors are shown and not rethrown, so the detail view is still shown with whatever
        /// formats were applied.
        /// </summary>
        private void SetDetailFormats(DevExpress.XtraGrid.Views.Grid.GridView detailgrid)
        {
            try
            {
                int count = DataObject.GetSortItemCount(true);
                displayGroupSummaryAreaToolStripMenuItem.Checked = false;
                for (int i = 0; i < count; i++)
                {
                    int index = DataObject.GetSortItemColumnIndex(i, true);
                    if (index >= 0)
                    {
                        SetColumnFormat(detailgrid, index, true);
                    }
                }
            }
            catch (Exception e)
            {
                Helpers.ErrorHelper.DisplayError(e);
            }
        }
    }
}
