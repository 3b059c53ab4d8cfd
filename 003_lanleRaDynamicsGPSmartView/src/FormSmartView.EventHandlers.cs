/*
 * Wires the SmartView window's grid, field lists, SmartList tree, ribbon, menus and aged trial
 * balance options to shared form state and to DataObject. Most handlers follow one path: they
 * change a field, sort item or filter, rebuild the SQL held in _tableSql, _detailSqlScript or
 * _filterClause, and then call RefreshList. The flags _disableFilters, _updatingGrid and
 * _savingFavorite make some handlers return early so programmatic changes don't start another
 * refresh. StaticVar is set to the active window on load, activation and the record-count click,
 * and cleared on close. formSmartView_Load must run first, since it creates DataObject and the
 * SqlConnection that the other handlers use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using lanleRa.Dynamics.GP.SmartView.Dialogs;
using lanleRa.Dynamics.GP.SmartView.Helpers;
using SmartViewMain = Microsoft.Dexterity.Applications.SmartView;
using Microsoft.Dexterity.Applications.DynamicsDictionary;

namespace lanleRa.Dynamics.GP.SmartView
{
    public partial class FormSmartView : Form
    {
        #region Event Handlers

        #region Popup Menu Events
        private void displayGroupSummaryAreaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click flips between Hidden and VisibleAlways and keeps the menu check mark
                // matching the grid.
                if (gridView1.OptionsView.GroupFooterShowMode == DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden)
                {
                    gridView1.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
                    displayGroupSummaryAreaToolStripMenuItem.Checked = true;
                }
                else
                {
                    gridView1.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
                    displayGroupSummaryAreaToolStripMenuItem.Checked = false;
                }
            }
            catch (Exception error)
            {
                ErrorHelper.DisplayError(error);
            }
        }

        private void createupdateViewsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            MaintenanceHelper.CreateAllViews();
        }
        #endregion

        #region Aged Trial Balance Events
        private void agedTrialBalanceOptions1_PanelHeightChanged(object sender, EventArgs e)
        {
            if (agedTrialBalanceOptions1.Visible)
            {
                // Row 1 of the layout is sized to match the options panel, and only while that
                // panel is shown.
                tableLayoutPanel1.RowStyles[1].Height = agedTrialBalanceOptions1.PanelHeight;
            }
        }

        private void agedTrialBalanceOptions1_AgingDateChanged(object sender, EventArgs e)
        {
            // The new aging date is stored first because the table SQL and, with details on, the
            // detail SQL are both built from it before the list refreshes.
            _agingDate = agedTrialBalanceOptions1.AgingDate;
            _tableSql = DataObject.GetTableSql(_currentSmartList, treeStatus, _agingDate);

            // The detail SQL is only rebuilt while details are shown; otherwise it is left as it
            // is.
            if (agedTrialBalanceOptions1.ShowDetails)
            {
                _detailSqlScript = DataObject.GetDetailTableSql(_currentSmartList, 
                                                                agedTrialBalanceOptions1.AgingDate, 
                                                                agedTrialBalanceOptions1.ExcludeFullyPaid,
                                                                agedTrialBalanceOptions1.ExcludeUnpostedAppliedCredits);
            }

            RefreshList(true);
        }

        private void agedTrialBalanceOptions1_ExclusionChanged(object sender, EventArgs e)
        {
            // Unlike the aging date handler, this rebuilds the detail SQL whether or not details
            // are shown.
            _detailSqlScript = DataObject.GetDetailTableSql(_currentSmartList, 
                                                            agedTrialBalanceOptions1.AgingDate, 
                                                            agedTrialBalanceOptions1.ExcludeFullyPaid,
                                                            agedTrialBalanceOptions1.ExcludeUnpostedAppliedCredits);
            RefreshList(true);
        }

        private void agedTrialBalanceOptions1_ShowDetailsChanged(object sender, EventArgs e)
        {
            if (agedTrialBalanceOptions1.ShowDetails)
            {
                // Row 6 gets a fixed 24 pixels and row 7 becomes a 50 percent share of the free
                // space, so the detail rows open up.
                tableLayoutPanel1.RowStyles[6].Height = 24;
                tableLayoutPanel1.RowStyles[7].SizeType = SizeType.Percent;
                tableLayoutPanel1.RowStyles[7].Height = 50;
                pagegroupGroups.Visible = true;
                buttonExpandDetails.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                buttonCollapseDetails.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                // The order matters: the detail fields are loaded, the defaults are selected, and
                // only then is the detail SQL built from them.
                DataObject.LoadDetailFields(DetailFieldList, _currentSmartList, _currentFavoriteNumber, _sqlConnection);
                DataObject.SelectDefaultDetailFields();
                _detailSqlScript = DataObject.GetDetailTableSql(_currentSmartList, 
                                                                agedTrialBalanceOptions1.AgingDate, 
                                                                agedTrialBalanceOptions1.ExcludeFullyPaid,
                                                                agedTrialBalanceOptions1.ExcludeUnpostedAppliedCredits);
            }
            else
            {
                // Hiding details collapses rows 6 and 7 to zero and clears the detail data, but
                // keeps the Groups page while the grid is still grouped.
                tableLayoutPanel1.RowStyles[6].Height = 0;
                tableLayoutPanel1.RowStyles[7].Height = 0;
                DataObject.ClearAgedTrialBalanceDetails();
                pagegroupGroups.Visible = gridView1.GroupCount > 0;
                buttonExpandDetails.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                buttonCollapseDetails.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }

            // The three group buttons are shown only while at least one column is grouped,
            // whichever way details were toggled.
            buttonClearGroups.Visibility = gridView1.GroupCount > 0 ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            buttonExpandGroups.Visibility = gridView1.GroupCount > 0 ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            buttonCollapseGroups.Visibility = gridView1.GroupCount > 0 ? DevExpress.XtraBars.BarItemVisibility.Always : DevExpress.XtraBars.BarItemVisibility.Never;
            RefreshList(true);
        }
        #endregion

        #region Grid Events

        private void gridView1_ShowFilterPopupDate(object sender, DevExpress.XtraGrid.Views.Grid.FilterPopupDateEventArgs e)
        {
            // Adds six fixed entries to the date filter popup, in this order: three for the period
            // and three for the fiscal year.
            AddFiscalPeriodFilter(Enums.PeriodType.Period, Enums.PeriodNumber.Current, "Current Period", e);
            AddFiscalPeriodFilter(Enums.PeriodType.Period, Enums.PeriodNumber.Previous, "Previous Period", e);
            AddFiscalPeriodFilter(Enums.PeriodType.Period, Enums.PeriodNumber.Next, "Next Period", e);
            AddFiscalPeriodFilter(Enums.PeriodType.FiscalYear, Enums.PeriodNumber.Current, "Current Fiscal Year", e);
            AddFiscalPeriodFilter(Enums.PeriodType.FiscalYear, Enums.PeriodNumber.Previous, "Previous Fiscal Year", e);
            AddFiscalPeriodFilter(Enums.PeriodType.FiscalYear, Enums.PeriodNumber.Next, "Next Fiscal Year", e);
        }

        private void gridView1_CustomDrawFilterPanel(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawObjectEventArgs e)
        {
            DevExpress.XtraGrid.Drawing.GridFilterPanelInfoArgs filterPanel = e.Info as DevExpress.XtraGrid.Drawing.GridFilterPanelInfoArgs;

            if (filterPanel != null)
            {
                // Setting zero-size bounds leaves the filter panel's active button with no area to
                // draw or click.
                filterPanel.ActiveButtonInfo.Bounds = Rectangle.Empty;
            }
        }

        private void gridView1_EndGrouping(object sender, EventArgs e)
        {
            EnableGroupButtons();
            // The footer is reset to Hidden on every grouping change and shown again only when
            // columns are grouped and TotalExists returns true, so this overrides the popup menu
            // toggle.
            gridView1.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;

            if (gridView1.GroupCount > 0 && TotalExists())
            {
                gridView1.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;
            }
        }

        // Grid filter editor - hide the "Apply" button so the user can't
        // make it active, which messes with our filters
        private void gridView1_FilterEditorCreated(object sender, DevExpress.XtraGrid.Views.Base.FilterControlEventArgs e)
        {
            // The search is recursive over the filter builder's child controls, and the button is
            // hidden through its layout item rather than directly.
            Control[] buttons = e.FilterBuilder.Controls.Find("sbApply", true);

            if (buttons.Count() > 0)
            {
                DevExpress.XtraEditors.SimpleButton button = buttons[0] as DevExpress.XtraEditors.SimpleButton;
                DevExpress.XtraLayout.LayoutControl control = button.Parent as DevExpress.XtraLayout.LayoutControl;
                DevExpress.XtraLayout.BaseLayoutItem item = control.GetItemByControl(button);
                item.Visibility = DevExpress.XtraLayout.Utils.LayoutVisibility.Never;
            }
        }

        private void gridView1_ColumnFilterChanged(object sender, EventArgs e)
        {
            try
            {
                // While _disableFilters is set, filter changes made by code are ignored here.
                if (!_disableFilters)
                {
                    // For an aged trial balance the filter stays in the grid and only the record
                    // count is updated; no SQL is rebuilt.
                    if (AgedTrialBalanceHelper.IsAgedTrialBalance(_currentSmartList))
                    {
                        UpdateRecordCount();
                    }
                    else
                    {
                        string filter = FilterHelper.GetFilterClause(gridView1, _currentSmartList, DataObject.ColumnSettings);

                        // The list is only re-queried when the generated clause differs from the
                        // stored one; an unchanged clause just updates the count.
                        if (filter != _filterClause)
                        {
                            _filterClause = filter;
                            RefreshList(true);
                        }
                        else
                        {
                            UpdateRecordCount();
                        }
                    }
                }
            }
            catch (Exception error)
            {
                ErrorHelper.DisplayError(error);
            }

        }

        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            try
            {
                if (e.Column.DisplayFormat.FormatType == DevExpress.Utils.FormatType.Numeric)
                {
                    // Convert.ToDecimal throws InvalidCastException for DBNull and FormatException
                    // for text that isn't a number. Both are caught below and leave the cell
                    // unstyled, while any other error is shown.
                    if (Convert.ToDecimal(e.CellValue) < 0)
                    {
                        e.Appearance.ForeColor = Color.Red;
                    }
                }
            }
            catch (InvalidCastException)
            {
                ;
            }
            catch (FormatException)
            {
                ;
            }
            catch (Exception error)
            {
                ErrorHelper.DisplayError(error);
            }
        }

        private void gridView1_DoubleClick(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;
            // The screen mouse position is turned into grid-control client coordinates so
            // DoGridDoubleClick can hit-test the point.
            Point pt = view.GridControl.PointToClient(Control.MousePosition);
            DoGridDoubleClick(view, pt);
        }

        private void gridView1_PopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            // Only the column header menu is filtered; every other grid menu is left as it is.
            if (e.MenuType != DevExpress.XtraGrid.Views.Grid.GridMenuType.Column)
            {
                return;
            }

            DevExpress.XtraGrid.Menu.GridViewColumnMenu menu = e.Menu as DevExpress.XtraGrid.Menu.GridViewColumnMenu;

            if (menu == null)
            {
                return;
            }

            for (int i = 0; i < menu.Items.Count; i++)
            {
                // Each item's visibility is decided by DisplayMenu from its caption alone.
                menu.Items[i].Visible = DisplayMenu(menu.Items[i].Caption);
            }
        }

        private void gridView1_ColumnPositionChanged(object sender, EventArgs e)
        {
            DevExpress.XtraGrid.Columns.GridColumn column = (GridColumn)sender;

            // Only a column that has become hidden, for example one dragged off the grid, is
            // handled here.
            if (column.Visible == false)
            {
                int fieldNumber = -1;

                // The field number comes from the tag of a field-list root node whose first-column
                // text equals the column's FieldName; if several match, the last one wins.
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in FieldTreeList.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().
                    Where(node => node.GetDisplayText(0) == column.FieldName))
                {
                    fieldNumber = Convert.ToInt32(node.Tag);
                }

                // If no node matches, fieldNumber stays -1 and nothing is changed.
                if (fieldNumber < 0)
                {
                    return;
                }

                // The filter is cleared before the column is hidden and its sort item removed, so
                // no filter is left on a column that is no longer shown.
                column.ClearFilter();
                HideColumn(fieldNumber, false);
                DataObject.RemoveSortItem(fieldNumber, false);
            }
        }
        #endregion

        #region Smart View Grid Events

        private void SmartViewGrid_Layout(object sender, LayoutEventArgs e)
        {
            // The affected component is matched by its type name as text, so only layout passes
            // caused by the find panel keep the menu and ribbon check in step.
            if (e.AffectedComponent.ToString() == "DevExpress.XtraGrid.Controls.FindControl")
            {
                if (gridView1.IsFindPanelVisible)
                {
                    // The menu and ribbon states are only written when they disagree with the find
                    // panel's visibility.
                    if (findPanelToolStripMenuItem.CheckState == CheckState.Unchecked)
                    {
                        findPanelToolStripMenuItem.Checked = true;
                        checkViewFindPanel.EditValue = true;
                    }
                }
                else
                {
                    if (findPanelToolStripMenuItem.CheckState == CheckState.Checked)
                    {
                        findPanelToolStripMenuItem.Checked = false;
                        checkViewFindPanel.EditValue = false;
                    }
                }
            }
        }

        private void SmartViewGrid_DragDrop(object sender, DragEventArgs e)
        {
            // For aged trial balances, detail fields are tracked so the detail SQL is rebuilt
            // once, after all dropped fields have been added.
            bool isAgedTrialBalance = AgedTrialBalanceHelper.IsAgedTrialBalance(_currentSmartList);
            bool detailChanged = false;

            // Only check if the data is a drag and drop field
            DragDropInfo data = e.Data.GetData(typeof(DragDropInfo)) as DragDropInfo;

            if (data != null)
            {
                List<int> fields = data.Fields;

                splashScreenManager1.ShowWaitForm();
                // The current column order and summary methods are saved before any columns are
                // added.
                SaveTempColumnOrder();
                SaveTempSummaryMethods();

                foreach (int field in fields)
                {
                    // A field only counts as a detail field when the current list is an aged trial
                    // balance.
                    bool detail = isAgedTrialBalance && DataObject.GetFieldIsDetail(field);

                    if (detail)
                    {
                        detailChanged = true;
                    }

                    DataObject.AddSortItem(field, -1, 0, 0, detail);
                    HideColumn(field, true, detail);
                }
            }

            if (detailChanged)
            {
                _detailSqlScript = DataObject.GetDetailTableSql(_currentSmartList, _agingDate, agedTrialBalanceOptions1.ExcludeFullyPaid, agedTrialBalanceOptions1.ExcludeUnpostedAppliedCredits);
            }

            // The refresh runs whether or not the drop carried field data.
            RefreshList(false);
        }

        private void SmartViewGrid_DragEnter(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.Copy;
        }
        #endregion

        #region Field List Events

        private void FieldTreeList_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            // A selected node takes the Highlight colour of the active skin; all other nodes are
            // white.
            e.Appearance.BackColor = e.Node.Selected ? DevExpress.Skins.CommonSkins.GetSkin(FieldTreeList.LookAndFeel.ActiveLookAndFeel).Colors.GetColor("Highlight") : Color.White;
        }

        private void FieldTreeList_DoubleClick(object sender, EventArgs e)
        {
            if (FieldTreeList.Selection.Count > 0)
            {
                splashScreenManager1.ShowWaitForm();
                SaveTempColumnOrder();
                SaveTempSummaryMethods();
                // Only the first selected node is added on a double-click; dragging is the way to
                // add several fields at once.
                int field = Convert.ToInt32(FieldTreeList.Selection[0].Tag);
                DataObject.AddSortItem(field, -1, 0, 0, false);
                HideColumn(field, true);
                RefreshList(false);
            }
        }

        private void FieldTreeList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left &&
                (ModifierKeys == Keys.None))
            {
                DevExpress.XtraTreeList.TreeList tree = sender as DevExpress.XtraTreeList.TreeList;

                if (tree != null)
                {
                    // The hit point is stored only for an unmodified left click, so Ctrl or Shift
                    // clicks used for multi-select don't set a new drag start. The detail list
                    // shares this field.
                    _dragTreeStartHitInfo = tree.CalcHitInfo(new Point(e.X, e.Y));
                }
            }
        }

        private void FieldTreeList_MouseMove(object sender, MouseEventArgs e)
        {
            // Need to do this to avoid dragging every time the mouse moves
            if (e.Button != System.Windows.Forms.MouseButtons.Left ||
                _dragTreeStartHitInfo == null ||
                _dragTreeStartHitInfo.HitInfoType != DevExpress.XtraTreeList.HitInfoType.Cell)
            {
                return;
            }

            // Only root-level nodes are read, and their tags are taken as field numbers.
            List<int> selectedFields = FieldTreeList.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().
                                      Where(node => node.Selected).
                                      Select(node => Convert.ToInt32(node.Tag)).ToList();
            Size dragSize = new Size(100, 10);
            Point dragPoint = _dragTreeStartHitInfo.MousePoint;
            // The drag threshold is a 100 by 10 box centred on the mouse-down point. With a press
            // at (200, 40) the box covers x 150 to 249 and y 35 to 44, so moving to (200, 46)
            // starts the drag but (240, 44) doesn't.
            Rectangle dragRectangle = new Rectangle(new Point(dragPoint.X - dragSize.Width / 2, dragPoint.Y - dragSize.Height / 2), dragSize);

            if (!dragRectangle.Contains(new Point(e.X, e.Y)))
            {
                DragDropInfo data = new DragDropInfo(selectedFields);
                DevExpress.XtraTreeList.TreeList tree = sender as DevExpress.XtraTreeList.TreeList;

                if (tree != null)
                {
                    tree.DoDragDrop(data, DragDropEffects.Copy);
                }
            }
        }
        #endregion

        #region Detail Field List Events

        private void DetailFieldList_NodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            // Uses the same skin colouring as the field list, taken from FieldTreeList's look and
            // feel.
            e.Appearance.BackColor = e.Node.Selected ? DevExpress.Skins.CommonSkins.GetSkin(FieldTreeList.LookAndFeel.ActiveLookAndFeel).Colors.GetColor("Highlight") : Color.White;
        }

        private void DetailFieldList_DoubleClick(object sender, EventArgs e)
        {
            if (DetailFieldList.Selection.Count > 0)
            {
                int field = Convert.ToInt32(DetailFieldList.Selection[0].Tag);

                splashScreenManager1.ShowWaitForm();
                // The field is added as a detail sort item, and the detail SQL is rebuilt after it
                // has been registered and before the column is shown.
                DataObject.AddSortItem(field, -1, 0, 0, true);
                _detailSqlScript = DataObject.GetDetailTableSql(_currentSmartList, _agingDate, agedTrialBalanceOptions1.ExcludeFullyPaid, agedTrialBalanceOptions1.ExcludeUnpostedAppliedCredits);
                HideColumn(field, true, true);
                RefreshList(false);
            }
        }

        private void DetailFieldList_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left &&
               (ModifierKeys == Keys.None))
            {
                DevExpress.XtraTreeList.TreeList tree = sender as DevExpress.XtraTreeList.TreeList;

                if (tree != null)
                {
                    // Writes to the same drag start field as the main field list, so whichever
                    // tree last took an unmodified left click supplies the drag origin.
                    _dragTreeStartHitInfo = tree.CalcHitInfo(new Point(e.X, e.Y));
                }
            }
        }

        private void DetailFieldList_MouseMove(object sender, MouseEventArgs e)
        {
            // Need to do this to avoid dragging every time the mouse moves
            if (e.Button == System.Windows.Forms.MouseButtons.Left &&
                    _dragTreeStartHitInfo != null &&
                    _dragTreeStartHitInfo.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
            {
                // Uses the same 100 by 10 threshold as the main field list, but wrapped in a
                // positive condition instead of an early return.
                List<int> selectedFields = DetailFieldList.Nodes.Cast<DevExpress.XtraTreeList.Nodes.TreeListNode>().
                                           Where(node => node.Selected).
                                           Select(node => Convert.ToInt32(node.Tag)).ToList();
                Size dragSize = new Size(100, 10);
                Point dragPoint = _dragTreeStartHitInfo.MousePoint;
                Rectangle dragRectangle = new Rectangle(new Point(dragPoint.X - dragSize.Width / 2, dragPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRectangle.Contains(new Point(e.X, e.Y)))
                {
                    DragDropInfo data = new DragDropInfo(selectedFields);
                    DevExpress.XtraTreeList.TreeList tree = sender as DevExpress.XtraTreeList.TreeList;

                    if (tree != null)
                    {
                        tree.DoDragDrop(data, DragDropEffects.Copy);
                    }
                }
            }
        }
        #endregion

        #region SmartList TreeList Events
        private void SmartListTreeList_FocusedNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            // Check if we are in our custom save process where we want to abort...
            if (_savingFavorite)
            {
                // The flag is consumed by a single focus change: it is reset, and the switch of
                // SmartList is skipped just this once.
                _savingFavorite = false;
                return;
            }

            ChangeSmartList();
        }

        private void SmartListTreeList_AfterCollapse(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // Assumes each node's expanded state image sits one index above its collapsed image,
            // so collapse and expand step between the two.
            e.Node.StateImageIndex--;
        }

        private void SmartListTreeList_AfterExpand(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            e.Node.StateImageIndex++;
        }

        private void SmartListTooltips_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            DevExpress.XtraTreeList.TreeList tree = e.SelectedControl as DevExpress.XtraTreeList.TreeList;

            if (tree != null)
            {
                DevExpress.XtraTreeList.TreeListHitInfo hit = tree.CalcHitInfo(e.ControlMousePosition);

                if (hit.HitInfoType == DevExpress.XtraTreeList.HitInfoType.Cell)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = hit.Node;

                    // Levels count from zero, so only third-level nodes get a tooltip. Their tag
                    // is parsed as a short favourite number.
                    if (node.Level == 2)
                    {
                        object cellInfo = new DevExpress.XtraTreeList.ViewInfo.TreeListCellToolTipInfo(hit.Node, hit.Column, null);
                        string toolTip = FavoriteHelper.GetFavoriteLongDescription(Convert.ToInt16(node.Tag.ToString()));

                        // An empty or whitespace description gives no tooltip, and the default
                        // behaviour is kept.
                        if (!string.IsNullOrWhiteSpace(toolTip))
                        {
                            DevExpress.XtraTreeList.Columns.TreeListColumn column = SmartListTreeList.Columns["FavoriteName"];
                            string cellText = node.GetDisplayText(column);

                            // The tooltip object is tied to the node and column, so it changes
                            // when the mouse moves to another cell.
                            e.Info = new DevExpress.Utils.ToolTipControlInfo(cellInfo, toolTip, cellText);
                        }
                    }
                }
            }
        }
        #endregion

        #region Form Events
        private void formSmartView_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (splashScreenManager1.IsSplashFormVisible)
            {
                // A wait form still open when the window closes is shut here.
                splashScreenManager1.CloseWaitForm();
            }

            StaticVar = null;
        }

        private void formSmartView_Activated(object sender, EventArgs e)
        {
            // The window the user works in is the one the host's hooks and the helpers reach.
            StaticVar = this;

            // When _svCloseOnSwitch is set, activation only claims StaticVar and skips the company
            // and user check.
            if (_svCloseOnSwitch)
            {
                return;
            }

            // If either the company or the user has changed since the last check, the data is
            // cleared before the restart, then the labels and SmartLists are reloaded for the new
            // context.
            if (DataObject.CheckForChangedCompany() || DataObject.CheckForChangedUser())
            {
                ClearData();
                DataObject.RestartSmartView();
                userIDToolStripMenuItem.Text = DataObject.UserId;
                companyNameToolStripMenuItem.Text = DataObject.CurrentCompanyName;
                LoadSmartLists();
            }
        }

        private void formSmartView_Load(object sender, EventArgs e)
        {
            // Rows 0 to 3, 6 and 7 start collapsed and the ribbon and most menus start hidden or
            // disabled until there is something to show.
            tableLayoutPanel1.RowStyles[0].Height = 0;
            tableLayoutPanel1.RowStyles[1].Height = 0;
            tableLayoutPanel1.RowStyles[2].Height = 0;
            tableLayoutPanel1.RowStyles[3].Height = 0;
            tableLayoutPanel1.RowStyles[6].Height = 0;
            tableLayoutPanel1.RowStyles[7].Height = 0;
            ribbonControl1.Enabled = false;
            pagegroupGroups.Visible = false;
            smartViewToolStripMenuItem.Visible = false;
            viewToolStripMenuItem.Visible = false;
            editToolStripMenuItem1.Visible = false;
            printToolStripMenuItem1.Visible = false;
            printPreviewToolStripMenuItem.Visible = false;
            toolStripMenuItem6.Visible = false;
            exportToolStripMenuItem.Visible = false;

            ShowStatusBar(true);
            ShowColumns(true);
            ShowSmartLists(true);
            ShowToolbar(true);
            
            // DataObject must be created and initialised before any of the calls below, which read
            // its options, user, company and connection string.
            DataObject = new DataAccess();
            DataObject.Initialise();

            if (DataObject.DisplayEditorModeOption())
            {
                EditorModeList.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }

            StaticVar = this;
            DataObject.AddCustomExportFormats();
            userIDToolStripMenuItem.Text = DataObject.UserId;
            companyNameToolStripMenuItem.Text = DataObject.CurrentCompanyName;
            // The shared connection is built from the connection string that Initialise has just
            // set up.
            _sqlConnection = new SqlConnection(DataObject.ConnectionString);
            LoadSmartLists();
            pageActions.Visible = true;

            // The menu item for creating views is hidden when the user can't create tables.
            if (!DataObject.CanUserCreateTables)
            {
                createupdateViewsToolStripMenuItem.Visible = false;
            }

            // Remove the SQL display button when not in debug "mode"
            if (!SmartViewMain.Globals.SmartViewDebug.Value)
            {
                displaySQLToolStripMenuItem.Visible = false;
                toolStripMenuItem14.Visible = false;
            }
        }
        #endregion

        #region Timer Events
        private void timer1_Tick(object sender, EventArgs e)
        {
            // The timer is stopped before the update, so each start gives exactly one call to
            // UpdateGridDataSource.
            timer1.Stop();
            UpdateGridDataSource();
        }
        #endregion

        #region Status Bar Events
        private void recordCount_Click(object sender, EventArgs e)
        {
            StaticVar = this;
            MaxRecordsDialog maxRecordsDialog = new MaxRecordsDialog();
            maxRecordsDialog.Activate();
            // The dialog is placed 6 pixels in from the form's left edge and 6 pixels above the
            // status strip. For example, with Bottom 800, a 22-pixel strip and a 120-pixel dialog,
            // Top is 800 - 22 - 120 - 6 = 652.
            maxRecordsDialog.Left = Left + 6;
            maxRecordsDialog.Top = Bottom - statusStrip1.Height - maxRecordsDialog.Height - 6;
            maxRecordsDialog.Show();
            // The values are passed after Show, once the dialog has been created on screen.
            maxRecordsDialog.SetValues(MaxRecords);
        }
        #endregion

        #region Ribbon Events
        private void checkEdit_EditValueChanged(object sender, EventArgs e)
        {
            DevExpress.XtraEditors.CheckEdit edit = sender as DevExpress.XtraEditors.CheckEdit;

            if (edit != null)
            {
                // Validating commits the new check value before the editor and menus are closed.
                edit.DoValidate();
            }

            ribbonControl1.Manager.ActiveEditItemLink.CloseEditor();
            ribbonControl1.Manager.CloseMenus();
        }

        private void treeStatus_AfterCheckNode(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // While _updatingGrid is set, check changes made by code don't rebuild the SQL.
            if (!_updatingGrid)
            {
                _tableSql = DataObject.GetTableSql(_currentSmartList, treeStatus, _agingDate);

                // An empty status selection gives no SQL, so the grid is unbound instead of being
                // refreshed.
                if (string.IsNullOrWhiteSpace(_tableSql))
                {
                    SmartViewGrid.DataSource = null;
                }
                else
                {
                    RefreshList(true);
                }
            }
        }
        #endregion
        #endregion Event Handlers

        #region Private Methods

        /// <summary>
        /// Initializes the ribbon control
        /// </summary>
        private void InitializeRibbon()
        {
            // Every action button starts disabled, the filter editor is set to visual mode and the
            // view checks get their defaults.
            EditorModeList.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            pagegroupGroups.Visible = false;
            buttonAddFavorite.Enabled = false;
            buttonAutofitColumns.Enabled = false;
            buttonClearFilters.Enabled = false;
            buttonCopy.Enabled = false;
            buttonDeleteFavorite.Enabled = false;
            buttonEditFavorite.Enabled = false;
            buttonExportCSV.Enabled = false;
            buttonExportExcel.Enabled = false;
            buttonExportPDFLandscape.Enabled = false;
            buttonExportPDFPortrait.Enabled = false;
            buttonEditFilter.Enabled = false;
            buttonPrint.Enabled = false;
            buttonPreview.Enabled = false;
            buttonRefresh.Enabled = false;
            buttonSelectAll.Enabled = false;
            buttonSelectNone.Enabled = false;
            buttonInvertSelection.Enabled = false;
            buttonPDF.Enabled = false;
            EditorModeItemVisual.Checked = true;
            EditorModeItemText.Checked = false;
            EditorModeItemVisualText.Checked = false;
            gridView1.OptionsFilter.DefaultFilterEditorView = DevExpress.XtraEditors.FilterEditorViewMode.Visual;
            DateModeItemCalendar.Checked = true;
            DateModeItemList.Checked = false;
            checkViewLists.EditValue = true;
            checkViewColumns.EditValue = true;
            checkViewStatus.EditValue = true;
            checkViewGroupPanel.EditValue = true;
            checkViewFindPanel.EditValue = false;
            checkViewAutofilter.EditValue = false;
            // The six view check editors share one handler. Each call adds another subscription,
            // so this method must run only once per form.
            checkViewListsEdit.EditValueChanged += new EventHandler(checkEdit_EditValueChanged);
            checkViewColumnsEdit.EditValueChanged += new EventHandler(checkEdit_EditValueChanged);
            checkViewStatusEdit.EditValueChanged += new EventHandler(checkEdit_EditValueChanged);
            checkViewGroupPanelEdit.EditValueChanged += new EventHandler(checkEdit_EditValueChanged);
            checkViewFindPanelEdit.EditValueChanged += new EventHandler(checkEdit_EditValueChanged);
            checkViewAutofilterEdit.EditValueChanged += new EventHandler(checkEdit_EditValueChanged);
        }

        #endregion
    }
}
