/*
 * Handles the SmartView window's commands: each ribbon button, menu item or context-menu item
 * either calls a DevExpress method on gridView1 directly or calls a shared routine of this partial
 * class, such as AddFavorite, PrintDocument, ExportToPdf, RefreshList or DefaultSummaries. Many
 * commands exist twice, once as a ribbon handler and once as a menu handler. Most pairs do the
 * same work, but a few differ, so a change to one needs checking against its twin. The handlers
 * share the form's list and filter state (_currentSmartList, _currentFavoriteNumber,
 * _filterClause, _currentFilter, _gotoFilter), which the refresh, favorite-deletion and SmartList
 * Builder commands read or reset.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Drawing;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraPrinting;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Data;
using lanleRa.Dynamics.GP.SmartView.Classes;

using lanleRa.SmartView.AgedTrialBalanceOptions;
using Microsoft.Dexterity.Applications;
using lanleRa.Dynamics.GP.SmartView.Helpers;

namespace lanleRa.Dynamics.GP.SmartView
{
    public partial class FormSmartView : Form
    {

        /// <summary>
        /// This holds the window last loaded or activated, which the host's hooks and the helpers
        /// reach through the class.
        /// </summary>
        public static FormSmartView StaticVar;
        /// <summary>
        /// A plain wrapper over _svName with no checks; svCloseOnSwitch below works the same way
        /// over its own field.
        /// </summary>
        public string svName
        {
            get { return _svName; }
            set { _svName = value; }
        }
        private string _svName;

        /// <summary>
        /// Supplies the script that the Display SQL command shows, through GetSqlScript called with
        /// _tableSql and the selected list id.
        /// </summary>
        public DataAccess DataObject;

        /// <summary>
        /// The filter-editor command reads this as a column count and as a column index at once, so
        /// the editor opens only if the value is non-negative and below the grid's column count; a
        /// negative value would pass the count test and then fail on the index.
        /// </summary>
        public short NumberOfKeys;

        public bool svCloseOnSwitch
        {
            get { return _svCloseOnSwitch; }
            set { _svCloseOnSwitch = value; }
        }
        private bool _svCloseOnSwitch;

        public int MaxRecords = 0;

        public int DefaultGotoNumber = 0;

        private string _viewName = "SmartView";
        private string _itemName = "records";

        const string FavoriteNotSelected = "Favorite has not been selected";
        const string SmartListNotSelected = "SmartList has not been selected";
        const string FieldsNotSelected = "No fields have been selected";

        const int ExcelFormatXlsx = 1;
        const int ExcelFormatXls = 2;

        const string FormatTime = "{0:T}";

        const string SmartViewProductName = "SmartView";

        public bool executingGoTo = false;

        const bool UseGoTos = true;

        private string _tableSql;
        /// <summary>
        /// The SmartList Builder command reads this value. An empty string means no list is
        /// selected. Otherwise its first character picks a case: an id starting with ':' is
        /// refused, and an id starting with '.' is mapped to another id before the builder opens.
        /// </summary>
        private string _currentSmartList;
        private string _currentFilter;
        /// <summary>
        /// The refresh command compares _filterClause with this value. When the two are equal, both
        /// are blanked before the reload. A different _filterClause is kept.
        /// </summary>
        private string _gotoFilter;


        /// <summary>
        /// Set back to zero, together with _filterClause and _currentFilter, when the favorite
        /// whose number it holds is deleted from the list tree.
        /// </summary>
        private int _currentFavoriteNumber;
        private int _currentATBFavoriteNumber;
        private string _sqlScript;
        private string _detailSqlScript;
        private string _filterClause;

        private bool _disableFilters = false;
        private bool _savingFavorite = false;
        private bool _updatingGrid = false;

        private SqlConnection _sqlConnection;

        private TreeListHitInfo _dragTreeStartHitInfo;

        private ColumnSortOrder _tempSortOrder;
        private int _tempSortColumn;

        private DevExpress.XtraGrid.Columns.FilterPopupMode _dateFilterMode = DevExpress.XtraGrid.Columns.FilterPopupMode.Date;
        /// <summary>
        /// The initializer runs when the form is constructed, so this holds the date of that day
        /// until other code assigns it.
        /// </summary>
        private DateTime _agingDate = DateTime.Today;

        private System.ComponentModel.IContainer components;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem toolStripMenuItem1;
        private ToolStripMenuItem closeToolStripMenuItem;
        private ToolStripMenuItem smartViewToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem2;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutSmartViewToolStripMenuItem;
        private ToolStripMenuItem displaySQLToolStripMenuItem;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripMenuItem printToolStripMenuItem1;
        private ToolStripMenuItem printPreviewToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem3;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel recordCount;
        public GridControl SmartViewGrid;
        public GridView gridView1;
        private ToolStripMenuItem aboutThisWindowToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem7;
        private ContextMenuStrip contextMenuSmartLists;
        private ToolStripMenuItem addFavoriteToolStripMenuItem;
        private ToolStripMenuItem editFavoriteToolStripMenuItem;
        private ToolStripMenuItem deleteFavoriteToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem9;
        private ContextMenuStrip contextMenuFields;
        private ToolStripMenuItem expandAllToolStripMenuItem;
        private ToolStripMenuItem collapseAllGroupsToolStripMenuItem;
        private ToolStripMenuItem editToolStripMenuItem1;
        private ToolStripMenuItem copyToolStripMenuItem;
        private ToolStripMenuItem selectAllToolStripMenuItem;
        private ContextMenuStrip contextMenuSmartView;
        private ToolStripMenuItem copyToolStripMenuItem1;
        private ToolStripMenuItem selectAllToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem13;
        private ToolStripMenuItem selectNoneToolStripMenuItem1;
        private ToolStripSeparator toolStripMenuItem10;
        private ToolStripMenuItem selectNoneToolStripMenuItem;
        private ToolStripMenuItem fitColumnsToolStripMenuItem;
        private ToolStripMenuItem clearGroupsToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem14;
        private ToolStripMenuItem filterEditorToolStripMenuItem;
        private ToolStripMenuItem clearFiltersToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem15;
        private ToolStripSeparator toolStripMenuItem16;
        private ToolStripMenuItem defaultSummariesToolStripMenuItem;
        private ToolStripMenuItem displayGroupSummaryAreaToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem6;
        private ToolStripMenuItem maintenanceToolStripMenuItem;
        private ToolStripMenuItem createupdateViewsToolStripMenuItem;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private ToolStripMenuItem viewToolStripMenuItem;
        private ToolStripMenuItem smartListsToolStripMenuItem;
        private ToolStripMenuItem columnsToolStripMenuItem;
        private ToolStripMenuItem toolbarToolStripMenuItem;
        private ToolStripMenuItem statusBarToolStripMenuItem;
        private TableLayoutPanel tableLayoutPanel2;
        private TableLayoutPanel tableLayoutPanel1;
        private Button button1;
        private Button button2;
        private ToolStripMenuItem hideThisListToolStripMenuItem;
        private ToolStripMenuItem hideThisListToolStripMenuItem1;
        private ToolStripMenuItem exportToolStripMenuItem;
        private ToolStripMenuItem exportToCSVToolStripMenuItem;
        private ToolStripMenuItem exportToExcelToolStripMenuItem;
        private ToolStripMenuItem exportToPDFToolStripMenuItem;
        private ToolStripStatusLabel RequestTime;
        private ToolStripMenuItem dateFilterModeToolStripMenuItem;
        private ToolStripMenuItem listToolStripMenuItem;
        private ToolStripMenuItem calendarToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem18;
        private ToolStripMenuItem findToolStripMenuItem;
        private ToolStripMenuItem companyNameToolStripMenuItem;
        private ToolStripMenuItem userIDToolStripMenuItem;
        private ToolStripMenuItem updateFieldCacheToolStripMenuItem;
        private ToolStripMenuItem filterEditorModeToolStripMenuItem;
        private ToolStripMenuItem visualToolStripMenuItem;
        private ToolStripMenuItem textToolStripMenuItem;
        private ToolStripMenuItem visualAndTextToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem12;
        private ToolStripMenuItem navigationToolStripMenuItem;
        private ToolStripMenuItem groupPanelToolStripMenuItem;
        private ToolStripMenuItem findPanelToolStripMenuItem;
        private ToolStripMenuItem autofilterRowToolStripMenuItem;
        private Button button3;
        private ToolStripMenuItem updateMissingPhysicalNamesToolStripMenuItem;
        private ToolStripMenuItem portraitToolStripMenuItem1;
        private ToolStripMenuItem landscapeToolStripMenuItem1;
        private TreeList SmartListTreeList;
        private TreeListColumn FavoriteName;
        private ToolStripMenuItem showFieldTypesToolStripMenuItem;
        private ToolStripSeparator toolStripMenuItem11;
        private ToolTipController SmartListTooltips;
        private RepositoryItemTimeEdit repositoryItemTimeEdit1;
        private ToolStripMenuItem toolStripMenuItem17;
        private System.Windows.Forms.Timer timer1;
        private ToolStripMenuItem invertSelectionToolStripMenuItem;
        private RibbonControl ribbonControl1;
        private BarButtonItem buttonAddFavorite;
        private BarButtonItem buttonEditFavorite;
        private BarButtonItem buttonDeleteFavorite;
        private BarButtonItem buttonSelectAll;
        private BarButtonItem buttonCopy;
        private BarButtonItem buttonInvertSelection;
        private BarButtonItem buttonSelectNone;
        private BarButtonItem buttonRefresh;
        private BarButtonItem buttonAutofitColumns;
        private BarButtonItem buttonPrint;
        private BarButtonItem buttonPreview;
        private BarButtonItem buttonExportExcel;
        private BarButtonItem buttonExportCSV;
        private BarButtonItem buttonClearFilters;
        private BarButtonItem buttonClearGroups;
        private BarButtonItem buttonExpandGroups;
        private BarButtonItem buttonCollapseGroups;
        private RibbonPage pageHome;
        private RibbonPageGroup pagegroupFavorites;
        private RibbonPageGroup pagegroupEdit;
        private RibbonPageGroup pagegroupRefresh;
        private RibbonPageGroup pagegroupPrint;
        private RibbonPageGroup pagegroupFilter;
        private RibbonPageGroup pagegroupExport;
        private RibbonPageGroup pagegroupGroups;
        private RibbonPage pageActions;
        private RibbonPageGroup pagegroupGoTo;
        private BarSubItem buttonPDF;
        private BarButtonItem buttonExportPDFPortrait;
        private BarButtonItem buttonExportPDFLandscape;
        private BarEditItem checkViewLists;
        private RepositoryItemCheckEdit checkViewListsEdit;
        private BarButtonItem buttonEditFilter;
        private BarEditItem checkViewColumns;
        private RepositoryItemCheckEdit checkViewColumnsEdit;
        private BarEditItem checkViewStatus;
        private RepositoryItemCheckEdit checkViewStatusEdit;
        private BarEditItem checkViewGroupPanel;
        private RepositoryItemCheckEdit checkViewGroupPanelEdit;
        private BarEditItem checkViewFindPanel;
        private RepositoryItemCheckEdit checkViewFindPanelEdit;
        private BarEditItem checkViewAutofilter;
        private RepositoryItemCheckEdit checkViewAutofilterEdit;
        private BarButtonItem buttonNewSmartListBuilder;
        private BarButtonItem buttonModifySmartListBuilder;
        private RibbonPage pageOptions;
        private RibbonPageGroup pageGroupView;
        private RibbonPageGroup pagegroupFilterOptions;
        private RibbonPageGroup pagegroupSmartListBuilder;
        private BarSubItem EditorModeList;
        private BarCheckItem EditorModeItemVisual;
        private BarCheckItem EditorModeItemText;
        private BarCheckItem EditorModeItemVisualText;
        private BarSubItem DateFilterModeList;
        private BarCheckItem DateModeItemCalendar;
        private BarCheckItem DateModeItemList;
        private RepositoryItemComboBox repositoryItemComboBox1;
        private RepositoryItemComboBox repositoryItemComboBox2;
        private TreeListColumn StatusNameColumn;
        private ImageCollection SmallToolbarImageCollection;
        private ImageCollection LargeToolbarImageCollection;
        private ImageCollection ListIconCollection;
        private ToolStripMenuItem copyFieldValueToolStripMenuItem;
        private Button button4;
        private lanleRa.SmartView.AgedTrialBalanceOptions.AgedTrialBalanceOptions agedTrialBalanceOptions1;
        private TreeList FieldTreeList;
        private TreeList DetailFieldList;
        private TreeListColumn FieldNameColumn;
        private TreeListColumn FieldTypeColumn;
        private Button button5;
        private TreeListColumn DetailColumn;
        private BarButtonItem buttonExpandDetails;
        private BarButtonItem buttonCollapseDetails;
        public TreeList treeStatus;
        private SplashScreenManager splashScreenManager1;
        private System.Windows.Forms.Timer gotoTimer;

        public FormSmartView()

        {

            // InitializeRibbon runs after InitializeComponent, so the ribbon and the other
            // designer-created controls already exist when it runs.
            InitializeComponent();
            InitializeRibbon();

        }


        /// <summary>
        /// The ribbon's and the context menu's add and edit favorite commands share AddFavorite and
        /// EditFavorite. The context menu's delete item does its deletion inline instead of calling
        /// DeleteFavorite.
        /// </summary>
        private void buttonAddFavorite_ItemClick(object sender, ItemClickEventArgs e)

        {

            AddFavorite();

        }


        private void buttonEditFavorite_ItemClick(object sender, ItemClickEventArgs e)

        {

            EditFavorite();

        }


        private void buttonRemoveFavorite_ItemClick(object sender, ItemClickEventArgs e)

        {

            DeleteFavorite();

        }


        private void buttonCopy_ItemClick(object sender, ItemClickEventArgs e)

        {

            // The ribbon button and both context menus use this same CopyToClipboard call, so all
            // of them copy the grid's current selection.
            gridView1.CopyToClipboard();

        }


        private void buttonSelectAll_ItemClick(object sender, ItemClickEventArgs e)

        {

            gridView1.SelectAll();

        }


        private void buttonSelectNone_ItemClick(object sender, ItemClickEventArgs e)

        {

            gridView1.ClearSelection();

        }


        /// <summary>
        /// Flips the selection of row handles 0 through RowCount - 1 one at a time, so selected
        /// rows become unselected and the rest become selected. With no rows, the loop does
        /// nothing.
        /// </summary>
        private void buttonInvertSelection_ItemClick(object sender, ItemClickEventArgs e)

        {

            for (var i = 0; i < gridView1.RowCount; i++)
            {
                gridView1.InvertRowSelection(i);
            }

        }


        /// <summary>
        /// PrintDocument takes a single flag. The Print commands pass false, and the Preview button
        /// and the Print Preview menu item pass true.
        /// </summary>
        private void buttonPrint_ItemClick(object sender, ItemClickEventArgs e)

        {

            PrintDocument(false);

        }


        private void buttonPreview_ItemClick(object sender, ItemClickEventArgs e)

        {

            PrintDocument(true);

        }


        private void buttonExportCSV_ItemClick(object sender, ItemClickEventArgs e)

        {

            ExportToCsv();

        }


        private void buttonExportExcel_ItemClick(object sender, ItemClickEventArgs e)

        {

            ExportToExcel();

        }

        /// <summary>
        /// ExportToPdf's flag follows the orientation named by the caller: portrait passes false
        /// and landscape passes true. The plain Export to PDF menu item also passes false.
        /// </summary>
        private void buttonExportPDFPortrait_ItemClick(object sender, ItemClickEventArgs e)
        {

            ExportToPdf(false);

        }


        private void buttonExportPDFLandscape_ItemClick(object sender, ItemClickEventArgs e)

        {

            ExportToPdf(true);

        }


        private void buttonRefresh_ItemClick(object sender, ItemClickEventArgs e)

        {

            // Example: if _gotoFilter and _filterClause hold the same clause, both are blanked and
            // the list reloads without it. If _filterClause holds some other clause, only
            // _gotoFilter is blanked and that clause survives the refresh. When both are already
            // empty, the test matches and nothing changes.
            if (_filterClause == _gotoFilter) _filterClause = string.Empty;

            _gotoFilter = string.Empty;
            RefreshList(true);

        }


        private void buttonAutofit_ItemClick(object sender, ItemClickEventArgs e)

        {

            gridView1.BestFitColumns();

        }


        private void buttonEditFilter_ItemClick(object sender, ItemClickEventArgs e)

        {

            // Example: with NumberOfKeys 2 and five columns, the editor opens on Columns[2]. With
            // only two columns there is nothing past the keys, so the message is shown instead.
            if (gridView1.Columns.Count > NumberOfKeys)
            {
                // NumberOfKeys is used as a column index, so the filter editor opens on the first
                // column after the key columns.
                gridView1.ShowFilterEditor(gridView1.Columns[NumberOfKeys]);
            }
            else

            {

                MessageBox.Show("There are no columns to filter.");

            }

        }


        private void buttonClearFilter_ItemClick(object sender, ItemClickEventArgs e)

        {

            // The stored _filterClause is blanked along with the grid's column filters, so it no
            // longer names a filter the grid has dropped.
            gridView1.ClearColumnsFilter();
            _filterClause = string.Empty;

        }


        private void buttonClearGroups_ItemClick(object sender, ItemClickEventArgs e)

        {

            gridView1.ClearGrouping();

        }


        private void buttonExpandGroups_ItemClick(object sender, ItemClickEventArgs e)

        {

            // The GroupCount test makes this command do nothing on an ungrouped grid; the collapse
            // command below uses the same guard.
            if (gridView1.GroupCount > 0)
            {
                gridView1.ExpandAllGroups();
            }

        }


        private void buttonCollapseGroups_ItemClick(object sender, ItemClickEventArgs e)

        {

            if (gridView1.GroupCount > 0)
            {
                gridView1.CollapseAllGroups();

            }

        }


        private void buttonExpandDetails_ItemClick(object sender, ItemClickEventArgs e)

        {

            // BeginUpdate holds off redrawing while each master row is expanded in turn. The
            // finally block calls EndUpdate even if an expansion throws, so the view is not left
            // locked against updates.
            gridView1.BeginUpdate();

            try
            {
                // DataRowCount counts data rows only, so the loop visits data row handles 0 to
                // DataRowCount - 1 and not group rows.
                var rows = gridView1.DataRowCount;
                for (var n = 0; n < rows; n++)
                {
                    gridView1.SetMasterRowExpanded(n, true);
                }
            }
            finally
            {
                gridView1.EndUpdate();
            }
        }


        private void buttonCollapseDetails_ItemClick(object sender, ItemClickEventArgs e)

        {

            gridView1.CollapseAllDetails();

        }


        private void buttonNewSmartListBuilder_ItemClick(object sender, ItemClickEventArgs e)

        {

            // An empty id is passed here, whereas the modify command below passes the id of the
            // list in view.
            Microsoft.Dexterity.Applications.SmartView.Procedures.OpenSmartListBuilder.Invoke(string.Empty);

        }


        private void buttonModifySmartListBuilder_ItemClick(object sender, ItemClickEventArgs e)

        {

            // Three cases follow. An id beginning with ':', or one that AgedTrialBalanceHelper
            // reports as an aged trial balance, is refused. An id beginning with '.' is first
            // mapped through SmartListHelper.GetModifiedSmartListId. Any other id goes to the
            // builder unchanged.
            if (_currentSmartList != string.Empty)
            {
                if (_currentSmartList.Substring(0, 1) == ":" || AgedTrialBalanceHelper.IsAgedTrialBalance(_currentSmartList))

                {

                    MessageBox.Show("This SmartList cannot be edited");

                    return;

                }

                else if (_currentSmartList.Substring(0, 1) == ".")

                {

                    // The id is wrapped in a SmartListResource, and the builder receives the id
                    // that GetModifiedSmartListId returns rather than the one beginning with '.'.
                    string smartList = SmartListHelper.GetModifiedSmartListId(new SmartListResource(_currentSmartList));

                    Microsoft.Dexterity.Applications.SmartView.Procedures.OpenSmartListBuilder.Invoke(smartList);

                }

                else

                {

                    Microsoft.Dexterity.Applications.SmartView.Procedures.OpenSmartListBuilder.Invoke(_currentSmartList);

                }

            }

            else

            {

                MessageBox.Show("A SmartList has not been selected");

            }

        }


        private void printToolStripMenuItem1_Click(object sender, EventArgs e)

        {

            PrintDocument(false);

        }


        private void copyFieldValueToolStripMenuItem_Click(object sender, EventArgs e)

        {

            // The context menu's top-left corner, in screen coordinates, is converted to grid
            // coordinates. The cell found is therefore the one at the point where the menu opened,
            // which need not be the focused cell.
            Point gridPoint =

               SmartViewGrid.PointToClient(
                   new Point(contextMenuSmartView.Left, contextMenuSmartView.Top));

            GridHitInfo info = gridView1.CalcHitInfo(gridPoint);

            // A hit on a header or on empty space fails InRowCell, and then nothing is copied.
            if (info.InRowCell)
            {

                int rowHandle = info.RowHandle;

                GridColumn column = info.Column;

                // An empty or null cell copies nothing: the clipboard takes no empty text.
                string text = Convert.ToString(gridView1.GetRowCellValue(rowHandle, column));
                if (text != string.Empty)
                {
                    Clipboard.SetText(text);
                }

            }

        }


        private void updateMissingPhysicalNamesToolStripMenuItem_Click_1(object sender, EventArgs e)

        {

            // Both maintenance commands delegate wholly to MaintenanceHelper; the form passes it
            // no state.
            MaintenanceHelper.UpdateMissingPhysicalNames();

        }


        private void closeToolStripMenuItem_Click(object sender, EventArgs e)

        {

            Close();

        }


        private void displaySQLToolStripMenuItem_Click(object sender, EventArgs e)

        {

            try
            {
                // The list node's Tag holds the list id; a favorite's list is its parent node. If no
                // node is focused, or the Tag is null, this throws and the catch below reports it.
                string smartListId = (SmartListTreeList.FocusedNode.Level == 2 ? SmartListTreeList.FocusedNode.ParentNode : SmartListTreeList.FocusedNode).Tag.ToString();

                bool hasLists;
                // Only the list id varies here, with 0 and an empty string fixed, so the script
                // does not depend on which favorite under the list is focused. When hasLists comes
                // back false, only the no-fields message is shown.
                var sqlScript = DataObject.GetSqlScript(_tableSql, smartListId, 0, string.Empty, out hasLists);
                if (hasLists)
                {
                    var displaySqlDialog = new Dialogs.DisplaySqlDialog();
                    
                    displaySqlDialog.Activate();
                    // Show opens the dialog modelessly, so this handler returns while the dialog
                    // stays open. The text box is filled after Show has been called.
                    displaySqlDialog.Show();
                    displaySqlDialog.textBox1.Text = sqlScript;
                }
                else
                {
                    MessageBox.Show(FieldsNotSelected);
                }

            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }

        }


        private void updateFieldCacheToolStripMenuItem_Click(object sender, EventArgs e)

        {

            MaintenanceHelper.UpdateDynamicsFieldCache();

        }


        private void findToolStripMenuItem_Click(object sender, EventArgs e)

        {

            gridView1.ShowFindPanel();

        }


        private void exportToCSVToolStripMenuItem_Click(object sender, EventArgs e)

        {

            ExportToCsv();

        }


        private void exportToExcelToolStripMenuItem_Click(object sender, EventArgs e)

        {

            ExportToExcel();

        }


        private void exportToPDFToolStripMenuItem_Click(object sender, EventArgs e)

        {

            ExportToPdf(false);

        }


        private void invertSelectionToolStripMenuItem_Click(object sender, EventArgs e)

        {

            for (var i = 0; i < gridView1.RowCount; i++)
            {
                gridView1.InvertRowSelection(i);
            }

        }


        private void portraitToolStripMenuItem1_Click(object sender, EventArgs e)

        {

            ExportToPdf(false);

        }


        private void landscapeToolStripMenuItem1_Click(object sender, EventArgs e)

        {

            ExportToPdf(true);

        }


        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)

        {

            PrintDocument(true);

        }


        private void aboutSmartViewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var dialog = new Dialogs.AboutDialog();
            dialog.Activate();

            dialog.Show();
            // Like the SQL dialog, the About dialog is modeless. Its version text is set after
            // Show, from DynamicsGpHelper.GetDictionaryVersion.
            dialog.txtDictVersion.Text = string.Format("Dictionary version: {0}", DynamicsGpHelper.GetDictionaryVersion());

        }


        private void showFieldTypesToolStripMenuItem_Click(object sender, EventArgs e)

        {

            try

            {

                // The item's check is toggled by hand here. The new state then drives both the
                // tree's column headers and the visibility of its second column. If FieldTreeList
                // has fewer than two columns, that access fails and the catch displays the error.
                showFieldTypesToolStripMenuItem.Checked = !showFieldTypesToolStripMenuItem.Checked;
                FieldTreeList.OptionsView.ShowColumns = showFieldTypesToolStripMenuItem.Checked;
                FieldTreeList.Columns[1].Visible = showFieldTypesToolStripMenuItem.Checked;

            }

            catch (Exception ex)

            {

                ErrorHelper.DisplayError(ex);

            }

        }


        private void deleteFavoriteToolStripMenuItem_Click(object sender, EventArgs e)

        {

            try

            {

                // Only level-2 nodes, the favorites under a list, can be deleted; on any other
                // node the command does nothing. With no focused node, the property access throws
                // and the error is displayed.
                if (SmartListTreeList.FocusedNode.Level == 2)

                {

                    if (MessageBox.Show("Are you sure you want to delete this favorite?", "Delete favorite", System.Windows.Forms.MessageBoxButtons.YesNo) == System.Windows.Forms.DialogResult.Yes)

                    {

                        // The favorite number is the node's Tag parsed as a 16-bit integer, and
                        // the list id is its parent's Tag. A Tag that does not parse throws into
                        // the catch before anything is deleted.
                        var favoriteNumber = Convert.ToInt16(SmartListTreeList.FocusedNode.Tag.ToString());
                        var smartListId = SmartListTreeList.FocusedNode.ParentNode.Tag.ToString();

                        FavoriteHelper.DeleteFavorite(favoriteNumber);
                        
                        // Only the parent list's favorites are reloaded, using the list id read
                        // before the deletion.
                        RefreshFavorites(smartListId);

                        //Blank out the current favorite if it was deleted
                        if (favoriteNumber == _currentFavoriteNumber)

                        {

                            // Both filter fields are cleared along with the number, so none of the
                            // deleted favorite's state remains on the form.
                            _currentFavoriteNumber = 0;
                            _filterClause = string.Empty;
                            _currentFilter = string.Empty;

                        }

                    }

                }

            }

            catch (Exception ex)

            {

                ErrorHelper.DisplayError(ex);

            }

        }


        private void addFavoriteToolStripMenuItem_Click(object sender, EventArgs e)

        {

            AddFavorite();

        }


        private void editFavoriteToolStripMenuItem_Click(object sender, EventArgs e)

        {

            EditFavorite();

        }


        private void expandAllToolStripMenuItem_Click(object sender, EventArgs e)

        {

            // Same guard and call as the ribbon's Expand Groups command.
            if (gridView1.GroupCount > 0)
            {
                gridView1.ExpandAllGroups();
            }

        }


        private void collapseAllGroupsToolStripMenuItem_Click(object sender, EventArgs e)

        {

            if (gridView1.GroupCount > 0)

            {

                gridView1.CollapseAllGroups();

                // Group footers that are not hidden are switched to VisibleAlways, which keeps
                // them drawn under collapsed groups as well. A Hidden setting is left as it is.
                if (gridView1.OptionsView.GroupFooterShowMode != DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden)

                {

                    gridView1.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.VisibleAlways;

                }

            }

        }


        private void copyToolStripMenuItem_Click(object sender, EventArgs e)

        {

            gridView1.CopyToClipboard();

        }


        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)

        {

            gridView1.SelectAll();

        }


        private void copyToolStripMenuItem1_Click(object sender, EventArgs e)

        {

            gridView1.CopyToClipboard();

        }


        private void selectAllToolStripMenuItem1_Click(object sender, EventArgs e)

        {

            gridView1.SelectAll();

        }


        private void selectNoneToolStripMenuItem1_Click(object sender, EventArgs e)

        {

            gridView1.ClearSelection();

        }


        private void selectNoneToolStripMenuItem_Click(object sender, EventArgs e)

        {

            gridView1.ClearSelection();

        }


        private void filterEditorToolStripMenuItem_Click(object sender, EventArgs e)

        {

            // The same as the ribbon button, with its check of the columns.
            buttonEditFilter_ItemClick(sender, null);

        }


        private void clearFiltersToolStripMenuItem_Click(object sender, EventArgs e)

        {

            // Unlike the ribbon's Clear Filters button, this item clears only the grid's column
            // filters and leaves _filterClause unchanged.
            gridView1.ClearColumnsFilter();

        }


        private void clearGroupsToolStripMenuItem_Click(object sender, EventArgs e)

        {

            gridView1.ClearGrouping();

        }


        private void fitColumnsToolStripMenuItem_Click(object sender, EventArgs e)

        {

            gridView1.BestFitColumns();

        }


        private void defaultSummariesToolStripMenuItem_Click(object sender, EventArgs e)

        {

            // This menu item is the only caller of DefaultSummaries in this file; the ribbon has
            // no matching button here.
            DefaultSummaries();

        }

    }

}
