namespace lanleRa.Dynamics.GP.SmartView
{
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraBars.Ribbon;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraEditors.Repository;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraSplashScreen;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Columns;
    using lanleRa.SmartView.AgedTrialBalanceOptions;
    using System.Windows.Forms;

    public partial class FormSmartView : Form
    {

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSmartView));
            DevExpress.Utils.SuperToolTip superToolTip6 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem7 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem7 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip7 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem8 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem8 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip8 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem9 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem9 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip9 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem10 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem10 = new DevExpress.Utils.ToolTipItem();
            DevExpress.Utils.SuperToolTip superToolTip10 = new DevExpress.Utils.SuperToolTip();
            DevExpress.Utils.ToolTipTitleItem toolTipTitleItem11 = new DevExpress.Utils.ToolTipTitleItem();
            DevExpress.Utils.ToolTipItem toolTipItem11 = new DevExpress.Utils.ToolTipItem();

            this.splashScreenManager1 = new SplashScreenManager(this, typeof(global::lanleRa.Dynamics.GP.SmartView.Dialogs.WaitForm), true, true);
            this.contextMenuSmartLists = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.addFavoriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editFavoriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteFavoriteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.hideThisListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuFields = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showFieldTypesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
            this.hideThisListToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.printToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToCSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToExcelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportToPDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.portraitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.landscapeToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.maintenanceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.createupdateViewsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateFieldCacheToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateMissingPhysicalNamesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.closeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.editToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectNoneToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.invertSelectionToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem18 = new System.Windows.Forms.ToolStripSeparator();
            this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smartListsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.columnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolbarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.statusBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
            this.navigationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.findPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autofilterRowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.smartViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fitColumnsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.filterEditorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.clearFiltersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.filterEditorModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visualToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visualAndTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dateFilterModeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.listToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calendarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripSeparator();
            this.clearGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseAllGroupsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.expandAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripSeparator();
            this.displaySQLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutThisWindowToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.aboutSmartViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.companyNameToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userIDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.SmartViewGrid = new GridControl();
            this.contextMenuSmartView = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copyToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.copyFieldValueToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.selectNoneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripSeparator();
            this.displayGroupSummaryAreaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defaultSummariesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.gridView1 = new GridView();
            this.repositoryItemTimeEdit1 = new RepositoryItemTimeEdit();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.recordCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.RequestTime = new System.Windows.Forms.ToolStripStatusLabel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.SmartListTreeList = new DevExpress.XtraTreeList.TreeList();
            this.FavoriteName = new TreeListColumn();
            this.ListIconCollection = new ImageCollection(this.components);
            this.SmartListTooltips = new DevExpress.Utils.ToolTipController(this.components);
            this.button1 = new Button();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.button2 = new Button();
            this.button3 = new Button();
            this.treeStatus = new DevExpress.XtraTreeList.TreeList();
            this.StatusNameColumn = new TreeListColumn();
            this.button4 = new Button();
            this.agedTrialBalanceOptions1 = new AgedTrialBalanceOptions();
            this.FieldTreeList = new DevExpress.XtraTreeList.TreeList();
            this.FieldNameColumn = new TreeListColumn();
            this.FieldTypeColumn = new TreeListColumn();
            this.DetailFieldList = new TreeList();
            this.DetailColumn = new TreeListColumn();
            this.button5 = new Button();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.ribbonControl1 = new RibbonControl();
            this.SmallToolbarImageCollection = new ImageCollection(this.components);
            this.buttonAddFavorite = new DevExpress.XtraBars.BarButtonItem();
            this.buttonEditFavorite = new DevExpress.XtraBars.BarButtonItem();
            this.buttonDeleteFavorite = new DevExpress.XtraBars.BarButtonItem();
            this.buttonSelectAll = new DevExpress.XtraBars.BarButtonItem();
            this.buttonCopy = new DevExpress.XtraBars.BarButtonItem();
            this.buttonInvertSelection = new DevExpress.XtraBars.BarButtonItem();
            this.buttonSelectNone = new DevExpress.XtraBars.BarButtonItem();
            this.buttonRefresh = new DevExpress.XtraBars.BarButtonItem();
            this.buttonAutofitColumns = new DevExpress.XtraBars.BarButtonItem();
            this.buttonPrint = new DevExpress.XtraBars.BarButtonItem();
            this.buttonPreview = new DevExpress.XtraBars.BarButtonItem();
            this.buttonExportExcel = new DevExpress.XtraBars.BarButtonItem();
            this.buttonExportCSV = new DevExpress.XtraBars.BarButtonItem();
            this.buttonClearFilters = new DevExpress.XtraBars.BarButtonItem();
            this.buttonClearGroups = new DevExpress.XtraBars.BarButtonItem();
            this.buttonExpandGroups = new DevExpress.XtraBars.BarButtonItem();
            this.buttonCollapseGroups = new DevExpress.XtraBars.BarButtonItem();
            this.buttonPDF = new DevExpress.XtraBars.BarSubItem();
            this.buttonExportPDFPortrait = new DevExpress.XtraBars.BarButtonItem();
            this.buttonExportPDFLandscape = new DevExpress.XtraBars.BarButtonItem();
            this.checkViewLists = new DevExpress.XtraBars.BarEditItem();
            this.checkViewListsEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.buttonEditFilter = new DevExpress.XtraBars.BarButtonItem();
            this.checkViewColumns = new DevExpress.XtraBars.BarEditItem();
            this.checkViewColumnsEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.checkViewStatus = new DevExpress.XtraBars.BarEditItem();
            this.checkViewStatusEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.checkViewGroupPanel = new DevExpress.XtraBars.BarEditItem();
            this.checkViewGroupPanelEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.checkViewFindPanel = new DevExpress.XtraBars.BarEditItem();
            this.checkViewFindPanelEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.checkViewAutofilter = new DevExpress.XtraBars.BarEditItem();
            this.checkViewAutofilterEdit = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.buttonNewSmartListBuilder = new DevExpress.XtraBars.BarButtonItem();
            this.buttonModifySmartListBuilder = new DevExpress.XtraBars.BarButtonItem();
            this.EditorModeList = new DevExpress.XtraBars.BarSubItem();
            this.EditorModeItemVisual = new DevExpress.XtraBars.BarCheckItem();
            this.EditorModeItemText = new DevExpress.XtraBars.BarCheckItem();
            this.EditorModeItemVisualText = new DevExpress.XtraBars.BarCheckItem();
            this.DateFilterModeList = new DevExpress.XtraBars.BarSubItem();
            this.DateModeItemCalendar = new DevExpress.XtraBars.BarCheckItem();
            this.DateModeItemList = new DevExpress.XtraBars.BarCheckItem();
            this.buttonExpandDetails = new DevExpress.XtraBars.BarButtonItem();
            this.buttonCollapseDetails = new DevExpress.XtraBars.BarButtonItem();
            this.LargeToolbarImageCollection = new ImageCollection(this.components);
            this.pageHome = new RibbonPage();
            this.pagegroupFavorites = new RibbonPageGroup();
            this.pagegroupEdit = new RibbonPageGroup();
            this.pagegroupRefresh = new RibbonPageGroup();
            this.pagegroupFilter = new RibbonPageGroup();
            this.pagegroupGroups = new RibbonPageGroup();
            this.pagegroupPrint = new RibbonPageGroup();
            this.pagegroupExport = new RibbonPageGroup();
            this.pageActions = new RibbonPage();
            this.pagegroupGoTo = new RibbonPageGroup();
            this.pageOptions = new RibbonPage();
            this.pageGroupView = new RibbonPageGroup();
            this.pagegroupFilterOptions = new RibbonPageGroup();
            this.pagegroupSmartListBuilder = new RibbonPageGroup();
            this.repositoryItemComboBox1 = new RepositoryItemComboBox();
            this.repositoryItemComboBox2 = new RepositoryItemComboBox();
            this.gotoTimer = new System.Windows.Forms.Timer(this.components);
            this.contextMenuSmartLists.SuspendLayout();
            this.contextMenuFields.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SmartViewGrid)).BeginInit();
            this.contextMenuSmartView.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).BeginInit();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SmartListTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListIconCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeStatus)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailFieldList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SmallToolbarImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkViewListsEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkViewColumnsEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkViewStatusEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkViewGroupPanelEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkViewFindPanelEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkViewAutofilterEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LargeToolbarImageCollection)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).BeginInit();
            this.SuspendLayout();

            // 
            // contextMenuSmartLists
            // 
            this.contextMenuSmartLists.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.addFavoriteToolStripMenuItem, this.editFavoriteToolStripMenuItem, this.deleteFavoriteToolStripMenuItem, this.toolStripMenuItem9, this.hideThisListToolStripMenuItem });
            this.contextMenuSmartLists.Name = "contextMenuSmartLists";
            this.contextMenuSmartLists.Size = new System.Drawing.Size(154, 98);
            // 
            // addFavoriteToolStripMenuItem
            // 
            this.addFavoriteToolStripMenuItem.Name = "addFavoriteToolStripMenuItem";
            this.addFavoriteToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.addFavoriteToolStripMenuItem.Text = "Add Favorite";
            this.addFavoriteToolStripMenuItem.Click += new System.EventHandler(this.addFavoriteToolStripMenuItem_Click);
            // 
            // editFavoriteToolStripMenuItem
            // 
            this.editFavoriteToolStripMenuItem.Name = "editFavoriteToolStripMenuItem";
            this.editFavoriteToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.editFavoriteToolStripMenuItem.Text = "Edit";
            this.editFavoriteToolStripMenuItem.Click += new System.EventHandler(this.editFavoriteToolStripMenuItem_Click);
            // 
            // deleteFavoriteToolStripMenuItem
            // 
            this.deleteFavoriteToolStripMenuItem.Name = "deleteFavoriteToolStripMenuItem";
            this.deleteFavoriteToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.deleteFavoriteToolStripMenuItem.Text = "Delete";
            this.deleteFavoriteToolStripMenuItem.Click += new System.EventHandler(this.deleteFavoriteToolStripMenuItem_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(150, 6);
            // 
            // hideThisListToolStripMenuItem
            // 
            this.hideThisListToolStripMenuItem.Name = "hideThisListToolStripMenuItem";
            this.hideThisListToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.hideThisListToolStripMenuItem.Text = "Hide this panel";
            this.hideThisListToolStripMenuItem.Click += new System.EventHandler(this.hideThisListToolStripMenuItem_Click);
            // 
            // contextMenuFields
            // 
            this.contextMenuFields.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.showFieldTypesToolStripMenuItem, this.toolStripMenuItem11, this.hideThisListToolStripMenuItem1 });
            this.contextMenuFields.Name = "contextMenuFields";
            this.contextMenuFields.Size = new System.Drawing.Size(161, 54);
            // 
            // showFieldTypesToolStripMenuItem
            // 
            this.showFieldTypesToolStripMenuItem.Name = "showFieldTypesToolStripMenuItem";
            this.showFieldTypesToolStripMenuItem.Size = new System.Drawing.Size(160, 22);
            this.showFieldTypesToolStripMenuItem.Text = "Show field types";
            this.showFieldTypesToolStripMenuItem.Click += new System.EventHandler(this.showFieldTypesToolStripMenuItem_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            this.toolStripMenuItem11.Size = new System.Drawing.Size(157, 6);
            // 
            // hideThisListToolStripMenuItem1
            // 
            this.hideThisListToolStripMenuItem1.Name = "hideThisListToolStripMenuItem1";
            this.hideThisListToolStripMenuItem1.Size = new System.Drawing.Size(160, 22);
            this.hideThisListToolStripMenuItem1.Text = "Hide this panel";
            this.hideThisListToolStripMenuItem1.Click += new System.EventHandler(this.hideThisListToolStripMenuItem1_Click);
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.SystemColors.Control;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.toolStripMenuItem1, this.editToolStripMenuItem1, this.viewToolStripMenuItem, this.smartViewToolStripMenuItem, this.helpToolStripMenuItem, this.companyNameToolStripMenuItem, this.userIDToolStripMenuItem, this.toolStripMenuItem17 });
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1017, 24);
            this.menuStrip1.TabIndex = 10;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.BackColor = System.Drawing.SystemColors.Control;
            this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.printToolStripMenuItem1, this.printPreviewToolStripMenuItem, this.exportToolStripMenuItem, this.toolStripMenuItem6, this.maintenanceToolStripMenuItem, this.toolStripMenuItem3, this.closeToolStripMenuItem });
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(37, 20);
            this.toolStripMenuItem1.Text = "File";
            // 
            // printToolStripMenuItem1
            // 
            this.printToolStripMenuItem1.Name = "printToolStripMenuItem1";
            this.printToolStripMenuItem1.Size = new System.Drawing.Size(148, 22);
            this.printToolStripMenuItem1.Text = "Print";
            this.printToolStripMenuItem1.Click += new System.EventHandler(this.printToolStripMenuItem1_Click);
            // 
            // printPreviewToolStripMenuItem
            // 
            this.printPreviewToolStripMenuItem.Name = "printPreviewToolStripMenuItem";
            this.printPreviewToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.printPreviewToolStripMenuItem.Text = "Print Preview";
            this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
            // 
            // exportToolStripMenuItem
            // 
            this.exportToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.exportToCSVToolStripMenuItem, this.exportToExcelToolStripMenuItem, this.exportToPDFToolStripMenuItem });
            this.exportToolStripMenuItem.Name = "exportToolStripMenuItem";
            this.exportToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.exportToolStripMenuItem.Text = "Export";
            // 
            // exportToCSVToolStripMenuItem
            // 
            this.exportToCSVToolStripMenuItem.Name = "exportToCSVToolStripMenuItem";
            this.exportToCSVToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exportToCSVToolStripMenuItem.Text = "Export to CSV";
            this.exportToCSVToolStripMenuItem.Click += new System.EventHandler(this.exportToCSVToolStripMenuItem_Click);
            // 
            // exportToExcelToolStripMenuItem
            // 
            this.exportToExcelToolStripMenuItem.Name = "exportToExcelToolStripMenuItem";
            this.exportToExcelToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exportToExcelToolStripMenuItem.Text = "Export to Excel";
            this.exportToExcelToolStripMenuItem.Click += new System.EventHandler(this.exportToExcelToolStripMenuItem_Click);
            // 
            // exportToPDFToolStripMenuItem
            // 
            this.exportToPDFToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.portraitToolStripMenuItem1, this.landscapeToolStripMenuItem1 });
            this.exportToPDFToolStripMenuItem.Name = "exportToPDFToolStripMenuItem";
            this.exportToPDFToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.exportToPDFToolStripMenuItem.Text = "Export to PDF";
            this.exportToPDFToolStripMenuItem.Click += new System.EventHandler(this.exportToPDFToolStripMenuItem_Click);
            // 
            // portraitToolStripMenuItem1
            // 
            this.portraitToolStripMenuItem1.Name = "portraitToolStripMenuItem1";
            this.portraitToolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.portraitToolStripMenuItem1.Text = "Portrait";
            this.portraitToolStripMenuItem1.Click += new System.EventHandler(this.portraitToolStripMenuItem1_Click);
            // 
            // landscapeToolStripMenuItem1
            // 
            this.landscapeToolStripMenuItem1.Name = "landscapeToolStripMenuItem1";
            this.landscapeToolStripMenuItem1.Size = new System.Drawing.Size(130, 22);
            this.landscapeToolStripMenuItem1.Text = "Landscape";
            this.landscapeToolStripMenuItem1.Click += new System.EventHandler(this.landscapeToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(145, 6);
            // 
            // maintenanceToolStripMenuItem
            // 
            this.maintenanceToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.createupdateViewsToolStripMenuItem, this.updateFieldCacheToolStripMenuItem, this.updateMissingPhysicalNamesToolStripMenuItem });
            this.maintenanceToolStripMenuItem.Name = "maintenanceToolStripMenuItem";
            this.maintenanceToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.maintenanceToolStripMenuItem.Text = "Maintenance";
            // 
            // createupdateViewsToolStripMenuItem
            // 
            this.createupdateViewsToolStripMenuItem.Name = "createupdateViewsToolStripMenuItem";
            this.createupdateViewsToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.createupdateViewsToolStripMenuItem.Text = "Create/update views";
            this.createupdateViewsToolStripMenuItem.Click += new System.EventHandler(this.createupdateViewsToolStripMenuItem_Click);
            // 
            // updateFieldCacheToolStripMenuItem
            // 
            this.updateFieldCacheToolStripMenuItem.Name = "updateFieldCacheToolStripMenuItem";
            this.updateFieldCacheToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.updateFieldCacheToolStripMenuItem.Text = "Update field cache";
            this.updateFieldCacheToolStripMenuItem.Click += new System.EventHandler(this.updateFieldCacheToolStripMenuItem_Click);
            // 
            // updateMissingPhysicalNamesToolStripMenuItem
            // 
            this.updateMissingPhysicalNamesToolStripMenuItem.Name = "updateMissingPhysicalNamesToolStripMenuItem";
            this.updateMissingPhysicalNamesToolStripMenuItem.Size = new System.Drawing.Size(240, 22);
            this.updateMissingPhysicalNamesToolStripMenuItem.Text = "Update missing physical names";
            this.updateMissingPhysicalNamesToolStripMenuItem.Click += new System.EventHandler(this.updateMissingPhysicalNamesToolStripMenuItem_Click_1);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(145, 6);
            // 
            // closeToolStripMenuItem
            // 
            this.closeToolStripMenuItem.Name = "closeToolStripMenuItem";
            this.closeToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.W | System.Windows.Forms.Keys.Control;
            this.closeToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.closeToolStripMenuItem.Text = "Close";
            this.closeToolStripMenuItem.Click += new System.EventHandler(this.closeToolStripMenuItem_Click);
            // 
            // editToolStripMenuItem1
            // 
            this.editToolStripMenuItem1.BackColor = System.Drawing.SystemColors.Control;
            this.editToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.copyToolStripMenuItem, this.toolStripMenuItem13, this.selectAllToolStripMenuItem, this.selectNoneToolStripMenuItem1, this.invertSelectionToolStripMenuItem, this.toolStripMenuItem18, this.findToolStripMenuItem });
            this.editToolStripMenuItem1.Name = "editToolStripMenuItem1";
            this.editToolStripMenuItem1.Size = new System.Drawing.Size(39, 20);
            this.editToolStripMenuItem1.Text = "Edit";
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.copyToolStripMenuItem.Text = "Copy";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(175, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control;
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.selectAllToolStripMenuItem.Text = "Select all";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // selectNoneToolStripMenuItem1
            // 
            this.selectNoneToolStripMenuItem1.Name = "selectNoneToolStripMenuItem1";
            this.selectNoneToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control;
            this.selectNoneToolStripMenuItem1.Size = new System.Drawing.Size(178, 22);
            this.selectNoneToolStripMenuItem1.Text = "Select none";
            this.selectNoneToolStripMenuItem1.Click += new System.EventHandler(this.selectNoneToolStripMenuItem1_Click);
            // 
            // invertSelectionToolStripMenuItem
            // 
            this.invertSelectionToolStripMenuItem.Name = "invertSelectionToolStripMenuItem";
            this.invertSelectionToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.invertSelectionToolStripMenuItem.Text = "Invert selection";
            this.invertSelectionToolStripMenuItem.Click += new System.EventHandler(this.invertSelectionToolStripMenuItem_Click);
            // 
            // toolStripMenuItem18
            // 
            this.toolStripMenuItem18.Name = "toolStripMenuItem18";
            this.toolStripMenuItem18.Size = new System.Drawing.Size(175, 6);
            // 
            // findToolStripMenuItem
            // 
            this.findToolStripMenuItem.Name = "findToolStripMenuItem";
            this.findToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Control;
            this.findToolStripMenuItem.Size = new System.Drawing.Size(178, 22);
            this.findToolStripMenuItem.Text = "Find";
            this.findToolStripMenuItem.Click += new System.EventHandler(this.findToolStripMenuItem_Click);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.viewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.smartListsToolStripMenuItem, this.columnsToolStripMenuItem, this.toolbarToolStripMenuItem, this.statusBarToolStripMenuItem, this.toolStripMenuItem12, this.navigationToolStripMenuItem, this.groupPanelToolStripMenuItem, this.findPanelToolStripMenuItem, this.autofilterRowToolStripMenuItem });
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.viewToolStripMenuItem.Text = "View";
            // 
            // smartListsToolStripMenuItem
            // 
            this.smartListsToolStripMenuItem.Name = "smartListsToolStripMenuItem";
            this.smartListsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Alt;
            this.smartListsToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.smartListsToolStripMenuItem.Text = "SmartLists";
            this.smartListsToolStripMenuItem.Click += new System.EventHandler(this.smartListsToolStripMenuItem_Click);
            // 
            // columnsToolStripMenuItem
            // 
            this.columnsToolStripMenuItem.Name = "columnsToolStripMenuItem";
            this.columnsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Alt;
            this.columnsToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.columnsToolStripMenuItem.Text = "Columns";
            this.columnsToolStripMenuItem.Click += new System.EventHandler(this.columnsToolStripMenuItem_Click);
            // 
            // toolbarToolStripMenuItem
            // 
            this.toolbarToolStripMenuItem.Name = "toolbarToolStripMenuItem";
            this.toolbarToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.T | System.Windows.Forms.Keys.Alt;
            this.toolbarToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.toolbarToolStripMenuItem.Text = "Toolbar";
            this.toolbarToolStripMenuItem.Click += new System.EventHandler(this.toolbarToolStripMenuItem_Click);
            // 
            // statusBarToolStripMenuItem
            // 
            this.statusBarToolStripMenuItem.Name = "statusBarToolStripMenuItem";
            this.statusBarToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Alt;
            this.statusBarToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.statusBarToolStripMenuItem.Text = "Status bar";
            this.statusBarToolStripMenuItem.Click += new System.EventHandler(this.statusBarToolStripMenuItem_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            this.toolStripMenuItem12.Size = new System.Drawing.Size(173, 6);
            // 
            // navigationToolStripMenuItem
            // 
            this.navigationToolStripMenuItem.Enabled = false;
            this.navigationToolStripMenuItem.Name = "navigationToolStripMenuItem";
            this.navigationToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.navigationToolStripMenuItem.Text = "Navigation Buttons";
            this.navigationToolStripMenuItem.Visible = false;
            this.navigationToolStripMenuItem.Click += new System.EventHandler(this.navigationToolStripMenuItem_Click);
            // 
            // groupPanelToolStripMenuItem
            // 
            this.groupPanelToolStripMenuItem.Checked = true;
            this.groupPanelToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.groupPanelToolStripMenuItem.Name = "groupPanelToolStripMenuItem";
            this.groupPanelToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.groupPanelToolStripMenuItem.Text = "Group panel";
            this.groupPanelToolStripMenuItem.Click += new System.EventHandler(this.groupPanelToolStripMenuItem_Click);
            // 
            // findPanelToolStripMenuItem
            // 
            this.findPanelToolStripMenuItem.Name = "findPanelToolStripMenuItem";
            this.findPanelToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.findPanelToolStripMenuItem.Text = "Find panel";
            this.findPanelToolStripMenuItem.Click += new System.EventHandler(this.findPanelToolStripMenuItem_Click);
            // 
            // autofilterRowToolStripMenuItem
            // 
            this.autofilterRowToolStripMenuItem.Name = "autofilterRowToolStripMenuItem";
            this.autofilterRowToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.autofilterRowToolStripMenuItem.Text = "Auto filter row";
            this.autofilterRowToolStripMenuItem.Click += new System.EventHandler(this.autofilterRowToolStripMenuItem_Click);
            // 
            // smartViewToolStripMenuItem
            // 
            this.smartViewToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.smartViewToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.refreshToolStripMenuItem, this.fitColumnsToolStripMenuItem, this.toolStripMenuItem2, this.filterEditorToolStripMenuItem, this.clearFiltersToolStripMenuItem, this.filterEditorModeToolStripMenuItem, this.dateFilterModeToolStripMenuItem, this.toolStripMenuItem15, this.clearGroupsToolStripMenuItem, this.collapseAllGroupsToolStripMenuItem, this.expandAllToolStripMenuItem, this.toolStripMenuItem14, this.displaySQLToolStripMenuItem });
            this.smartViewToolStripMenuItem.Name = "smartViewToolStripMenuItem";
            this.smartViewToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.smartViewToolStripMenuItem.Text = "Options";
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            // 
            // fitColumnsToolStripMenuItem
            // 
            this.fitColumnsToolStripMenuItem.Name = "fitColumnsToolStripMenuItem";
            this.fitColumnsToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.fitColumnsToolStripMenuItem.Text = "Autofit columns";
            this.fitColumnsToolStripMenuItem.Click += new System.EventHandler(this.fitColumnsToolStripMenuItem_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(171, 6);
            // 
            // filterEditorToolStripMenuItem
            // 
            this.filterEditorToolStripMenuItem.Name = "filterEditorToolStripMenuItem";
            this.filterEditorToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.filterEditorToolStripMenuItem.Text = "Filter Editor...";
            this.filterEditorToolStripMenuItem.Click += new System.EventHandler(this.filterEditorToolStripMenuItem_Click);
            // 
            // clearFiltersToolStripMenuItem
            // 
            this.clearFiltersToolStripMenuItem.Name = "clearFiltersToolStripMenuItem";
            this.clearFiltersToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.clearFiltersToolStripMenuItem.Text = "Clear filters";
            this.clearFiltersToolStripMenuItem.Click += new System.EventHandler(this.clearFiltersToolStripMenuItem_Click);
            // 
            // filterEditorModeToolStripMenuItem
            // 
            this.filterEditorModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.visualToolStripMenuItem, this.textToolStripMenuItem, this.visualAndTextToolStripMenuItem });
            this.filterEditorModeToolStripMenuItem.Name = "filterEditorModeToolStripMenuItem";
            this.filterEditorModeToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.filterEditorModeToolStripMenuItem.Text = "Filter Editor mode";
            this.filterEditorModeToolStripMenuItem.Visible = false;
            // 
            // visualToolStripMenuItem
            // 
            this.visualToolStripMenuItem.Checked = true;
            this.visualToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.visualToolStripMenuItem.Name = "visualToolStripMenuItem";
            this.visualToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.visualToolStripMenuItem.Text = "Visual";
            this.visualToolStripMenuItem.Click += new System.EventHandler(this.visualToolStripMenuItem_Click);
            // 
            // textToolStripMenuItem
            // 
            this.textToolStripMenuItem.Name = "textToolStripMenuItem";
            this.textToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.textToolStripMenuItem.Text = "Text";
            this.textToolStripMenuItem.Click += new System.EventHandler(this.textToolStripMenuItem_Click);
            // 
            // visualAndTextToolStripMenuItem
            // 
            this.visualAndTextToolStripMenuItem.Name = "visualAndTextToolStripMenuItem";
            this.visualAndTextToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.visualAndTextToolStripMenuItem.Text = "Visual and Text";
            this.visualAndTextToolStripMenuItem.Click += new System.EventHandler(this.visualAndTextToolStripMenuItem_Click);
            // 
            // dateFilterModeToolStripMenuItem
            // 
            this.dateFilterModeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.listToolStripMenuItem, this.calendarToolStripMenuItem });
            this.dateFilterModeToolStripMenuItem.Name = "dateFilterModeToolStripMenuItem";
            this.dateFilterModeToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.dateFilterModeToolStripMenuItem.Text = "Date filter mode";
            // 
            // listToolStripMenuItem
            // 
            this.listToolStripMenuItem.Name = "listToolStripMenuItem";
            this.listToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.listToolStripMenuItem.Text = "List";
            this.listToolStripMenuItem.Click += new System.EventHandler(this.listToolStripMenuItem_Click);
            // 
            // calendarToolStripMenuItem
            // 
            this.calendarToolStripMenuItem.Checked = true;
            this.calendarToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.calendarToolStripMenuItem.Name = "calendarToolStripMenuItem";
            this.calendarToolStripMenuItem.Size = new System.Drawing.Size(121, 22);
            this.calendarToolStripMenuItem.Text = "Calendar";
            this.calendarToolStripMenuItem.Click += new System.EventHandler(this.calendarToolStripMenuItem_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            this.toolStripMenuItem15.Size = new System.Drawing.Size(171, 6);
            // 
            // clearGroupsToolStripMenuItem
            // 
            this.clearGroupsToolStripMenuItem.Name = "clearGroupsToolStripMenuItem";
            this.clearGroupsToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.clearGroupsToolStripMenuItem.Text = "Clear groups";
            this.clearGroupsToolStripMenuItem.Click += new System.EventHandler(this.clearGroupsToolStripMenuItem_Click);
            // 
            // collapseAllGroupsToolStripMenuItem
            // 
            this.collapseAllGroupsToolStripMenuItem.Name = "collapseAllGroupsToolStripMenuItem";
            this.collapseAllGroupsToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.collapseAllGroupsToolStripMenuItem.Text = "Collapse all groups";
            this.collapseAllGroupsToolStripMenuItem.Click += new System.EventHandler(this.collapseAllGroupsToolStripMenuItem_Click);
            // 
            // expandAllToolStripMenuItem
            // 
            this.expandAllToolStripMenuItem.Name = "expandAllToolStripMenuItem";
            this.expandAllToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.expandAllToolStripMenuItem.Text = "Expand all groups";
            this.expandAllToolStripMenuItem.Click += new System.EventHandler(this.expandAllToolStripMenuItem_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            this.toolStripMenuItem14.Size = new System.Drawing.Size(171, 6);
            // 
            // displaySQLToolStripMenuItem
            // 
            this.displaySQLToolStripMenuItem.Name = "displaySQLToolStripMenuItem";
            this.displaySQLToolStripMenuItem.Size = new System.Drawing.Size(174, 22);
            this.displaySQLToolStripMenuItem.Text = "Display SQL";
            this.displaySQLToolStripMenuItem.Click += new System.EventHandler(this.displaySQLToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.aboutThisWindowToolStripMenuItem, this.toolStripMenuItem7, this.aboutSmartViewToolStripMenuItem });
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutThisWindowToolStripMenuItem
            // 
            this.aboutThisWindowToolStripMenuItem.Name = "aboutThisWindowToolStripMenuItem";
            this.aboutThisWindowToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.aboutThisWindowToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.aboutThisWindowToolStripMenuItem.Text = "About This Window";
            this.aboutThisWindowToolStripMenuItem.Visible = false;
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(194, 6);
            this.toolStripMenuItem7.Visible = false;
            // 
            // aboutSmartViewToolStripMenuItem
            // 
            this.aboutSmartViewToolStripMenuItem.Name = "aboutSmartViewToolStripMenuItem";
            this.aboutSmartViewToolStripMenuItem.Size = new System.Drawing.Size(197, 22);
            this.aboutSmartViewToolStripMenuItem.Text = "About SmartView...";
            this.aboutSmartViewToolStripMenuItem.Click += new System.EventHandler(this.aboutSmartViewToolStripMenuItem_Click);
            // 
            // companyNameToolStripMenuItem
            // 
            this.companyNameToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.companyNameToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.companyNameToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.companyNameToolStripMenuItem.Enabled = false;
            this.companyNameToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.companyNameToolStripMenuItem.Name = "companyNameToolStripMenuItem";
            this.companyNameToolStripMenuItem.Size = new System.Drawing.Size(106, 20);
            this.companyNameToolStripMenuItem.Text = "Company Name";
            // 
            // userIDToolStripMenuItem
            // 
            this.userIDToolStripMenuItem.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.userIDToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
            this.userIDToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.userIDToolStripMenuItem.Enabled = false;
            this.userIDToolStripMenuItem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.userIDToolStripMenuItem.Name = "userIDToolStripMenuItem";
            this.userIDToolStripMenuItem.Size = new System.Drawing.Size(56, 20);
            this.userIDToolStripMenuItem.Text = "User ID";
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            this.toolStripMenuItem17.Size = new System.Drawing.Size(22, 20);
            this.toolStripMenuItem17.Text = " ";
            // 
            // SmartViewGrid
            // 
            this.SmartViewGrid.AllowDrop = true;
            this.SmartViewGrid.ContextMenuStrip = this.contextMenuSmartView;
            this.SmartViewGrid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SmartViewGrid.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.SmartViewGrid.EmbeddedNavigator.Buttons.Append.Enabled = false;
            this.SmartViewGrid.EmbeddedNavigator.Buttons.Append.Visible = false;
            this.SmartViewGrid.EmbeddedNavigator.Buttons.CancelEdit.Enabled = false;
            this.SmartViewGrid.EmbeddedNavigator.Buttons.CancelEdit.Visible = false;
            this.SmartViewGrid.EmbeddedNavigator.Buttons.Edit.Enabled = false;
            this.SmartViewGrid.EmbeddedNavigator.Buttons.Edit.Visible = false;
            this.SmartViewGrid.EmbeddedNavigator.Buttons.EndEdit.Enabled = false;
            this.SmartViewGrid.EmbeddedNavigator.Buttons.EndEdit.Visible = false;
            this.SmartViewGrid.EmbeddedNavigator.Buttons.NextPage.Enabled = false;
            this.SmartViewGrid.EmbeddedNavigator.Buttons.NextPage.Visible = false;
            this.SmartViewGrid.EmbeddedNavigator.Buttons.PrevPage.Enabled = false;
            this.SmartViewGrid.EmbeddedNavigator.Buttons.PrevPage.Visible = false;
            this.SmartViewGrid.EmbeddedNavigator.Buttons.Remove.Enabled = false;
            this.SmartViewGrid.EmbeddedNavigator.Buttons.Remove.Visible = false;
            this.SmartViewGrid.EmbeddedNavigator.ButtonStyle = DevExpress.XtraEditors.Controls.BorderStyles.UltraFlat;
            this.SmartViewGrid.Location = new System.Drawing.Point(0, 0);
            this.SmartViewGrid.LookAndFeel.SkinName = "Office 2010 Blue";
            this.SmartViewGrid.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Flat;
            this.SmartViewGrid.LookAndFeel.UseDefaultLookAndFeel = false;
            this.SmartViewGrid.LookAndFeel.UseWindowsXPTheme = true;
            this.SmartViewGrid.MainView = this.gridView1;
            this.SmartViewGrid.Name = "SmartViewGrid";
            this.SmartViewGrid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.repositoryItemTimeEdit1 });
            this.SmartViewGrid.Size = new System.Drawing.Size(617, 486);
            this.SmartViewGrid.TabIndex = 2;
            this.SmartViewGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView1 });
            this.SmartViewGrid.DragDrop += new System.Windows.Forms.DragEventHandler(this.SmartViewGrid_DragDrop);
            this.SmartViewGrid.DragEnter += new System.Windows.Forms.DragEventHandler(this.SmartViewGrid_DragEnter);
            this.SmartViewGrid.Layout += new System.Windows.Forms.LayoutEventHandler(this.SmartViewGrid_Layout);
            // 
            // contextMenuSmartView
            // 
            this.contextMenuSmartView.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.copyToolStripMenuItem1, this.copyFieldValueToolStripMenuItem, this.toolStripMenuItem10, this.selectAllToolStripMenuItem1, this.selectNoneToolStripMenuItem, this.toolStripMenuItem16, this.displayGroupSummaryAreaToolStripMenuItem, this.defaultSummariesToolStripMenuItem });
            this.contextMenuSmartView.Name = "contextMenuSmartView";
            this.contextMenuSmartView.Size = new System.Drawing.Size(181, 148);
            // 
            // copyToolStripMenuItem1
            // 
            this.copyToolStripMenuItem1.Name = "copyToolStripMenuItem1";
            this.copyToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Control;
            this.copyToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.copyToolStripMenuItem1.Text = "Copy";
            this.copyToolStripMenuItem1.Click += new System.EventHandler(this.copyToolStripMenuItem1_Click);
            // 
            // copyFieldValueToolStripMenuItem
            // 
            this.copyFieldValueToolStripMenuItem.Name = "copyFieldValueToolStripMenuItem";
            this.copyFieldValueToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.copyFieldValueToolStripMenuItem.Text = "Copy field value";
            this.copyFieldValueToolStripMenuItem.Click += new System.EventHandler(this.copyFieldValueToolStripMenuItem_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(177, 6);
            // 
            // selectAllToolStripMenuItem1
            // 
            this.selectAllToolStripMenuItem1.Name = "selectAllToolStripMenuItem1";
            this.selectAllToolStripMenuItem1.ShortcutKeys = System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control;
            this.selectAllToolStripMenuItem1.Size = new System.Drawing.Size(180, 22);
            this.selectAllToolStripMenuItem1.Text = "Select All";
            this.selectAllToolStripMenuItem1.Click += new System.EventHandler(this.selectAllToolStripMenuItem1_Click);
            // 
            // selectNoneToolStripMenuItem
            // 
            this.selectNoneToolStripMenuItem.Name = "selectNoneToolStripMenuItem";
            this.selectNoneToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.N | System.Windows.Forms.Keys.Control;
            this.selectNoneToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.selectNoneToolStripMenuItem.Text = "Select None";
            this.selectNoneToolStripMenuItem.Click += new System.EventHandler(this.selectNoneToolStripMenuItem_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            this.toolStripMenuItem16.Size = new System.Drawing.Size(177, 6);
            // 
            // displayGroupSummaryAreaToolStripMenuItem
            // 
            this.displayGroupSummaryAreaToolStripMenuItem.Name = "displayGroupSummaryAreaToolStripMenuItem";
            this.displayGroupSummaryAreaToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.displayGroupSummaryAreaToolStripMenuItem.Text = "Show Group Footer";
            this.displayGroupSummaryAreaToolStripMenuItem.Click += new System.EventHandler(this.displayGroupSummaryAreaToolStripMenuItem_Click);
            // 
            // defaultSummariesToolStripMenuItem
            // 
            this.defaultSummariesToolStripMenuItem.Name = "defaultSummariesToolStripMenuItem";
            this.defaultSummariesToolStripMenuItem.Size = new System.Drawing.Size(180, 22);
            this.defaultSummariesToolStripMenuItem.Text = "Default Summaries";
            this.defaultSummariesToolStripMenuItem.Click += new System.EventHandler(this.defaultSummariesToolStripMenuItem_Click);
            // 
            // gridView1
            // 
            this.gridView1.Appearance.ColumnFilterButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.gridView1.Appearance.ColumnFilterButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(171)))), ((int)(((byte)(228)))));
            this.gridView1.Appearance.ColumnFilterButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.gridView1.Appearance.ColumnFilterButton.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.ColumnFilterButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gridView1.Appearance.ColumnFilterButton.Options.UseBackColor = true;
            this.gridView1.Appearance.ColumnFilterButton.Options.UseBorderColor = true;
            this.gridView1.Appearance.ColumnFilterButton.Options.UseForeColor = true;
            this.gridView1.Appearance.ColumnFilterButtonActive.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.gridView1.Appearance.ColumnFilterButtonActive.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(154)))), ((int)(((byte)(190)))), ((int)(((byte)(243)))));
            this.gridView1.Appearance.ColumnFilterButtonActive.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(251)))), ((int)(((byte)(255)))));
            this.gridView1.Appearance.ColumnFilterButtonActive.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.ColumnFilterButtonActive.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseBackColor = true;
            this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseBorderColor = true;
            this.gridView1.Appearance.ColumnFilterButtonActive.Options.UseForeColor = true;
            this.gridView1.Appearance.Empty.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.Empty.Options.UseBackColor = true;
            this.gridView1.Appearance.EvenRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(242)))), ((int)(((byte)(254)))));
            this.gridView1.Appearance.EvenRow.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.EvenRow.Options.UseBackColor = true;
            this.gridView1.Appearance.EvenRow.Options.UseForeColor = true;
            this.gridView1.Appearance.FilterCloseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.gridView1.Appearance.FilterCloseButton.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(171)))), ((int)(((byte)(228)))));
            this.gridView1.Appearance.FilterCloseButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.gridView1.Appearance.FilterCloseButton.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.FilterCloseButton.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gridView1.Appearance.FilterCloseButton.Options.UseBackColor = true;
            this.gridView1.Appearance.FilterCloseButton.Options.UseBorderColor = true;
            this.gridView1.Appearance.FilterCloseButton.Options.UseForeColor = true;
            this.gridView1.Appearance.FilterPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.gridView1.Appearance.FilterPanel.ForeColor = System.Drawing.Color.White;
            this.gridView1.Appearance.FilterPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.FilterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.FixedLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
            this.gridView1.Appearance.FixedLine.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedCell.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridView1.Appearance.FocusedRow.BackColor = System.Drawing.Color.CornflowerBlue;
            this.gridView1.Appearance.FocusedRow.ForeColor = System.Drawing.Color.White;
            this.gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.FooterPanel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridView1.Appearance.FooterPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.FooterPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gridView1.Appearance.FooterPanel.Options.UseFont = true;
            this.gridView1.Appearance.FooterPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.gridView1.Appearance.GroupButton.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(193)))), ((int)(((byte)(216)))), ((int)(((byte)(247)))));
            this.gridView1.Appearance.GroupButton.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.GroupButton.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupButton.Options.UseBorderColor = true;
            this.gridView1.Appearance.GroupButton.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupFooter.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gridView1.Appearance.GroupFooter.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.GroupFooter.Options.UseFont = true;
            this.gridView1.Appearance.GroupFooter.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupPanel.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridView1.Appearance.GroupPanel.ForeColor = System.Drawing.Color.DimGray;
            this.gridView1.Appearance.GroupPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.GroupRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridView1.Appearance.GroupRow.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.gridView1.Appearance.GroupRow.Font = new System.Drawing.Font("Tahoma", 8F, System.Drawing.FontStyle.Bold);
            this.gridView1.Appearance.GroupRow.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.GroupRow.Options.UseBackColor = true;
            this.gridView1.Appearance.GroupRow.Options.UseBorderColor = true;
            this.gridView1.Appearance.GroupRow.Options.UseFont = true;
            this.gridView1.Appearance.GroupRow.Options.UseForeColor = true;
            this.gridView1.Appearance.HeaderPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.gridView1.Appearance.HeaderPanel.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(132)))), ((int)(((byte)(171)))), ((int)(((byte)(228)))));
            this.gridView1.Appearance.HeaderPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(236)))), ((int)(((byte)(254)))));
            this.gridView1.Appearance.HeaderPanel.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.HeaderPanel.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.gridView1.Appearance.HeaderPanel.Options.UseBackColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseBorderColor = true;
            this.gridView1.Appearance.HeaderPanel.Options.UseForeColor = true;
            this.gridView1.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(153)))), ((int)(((byte)(228)))));
            this.gridView1.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(208)))), ((int)(((byte)(224)))), ((int)(((byte)(251)))));
            this.gridView1.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridView1.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridView1.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(127)))), ((int)(((byte)(196)))));
            this.gridView1.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridView1.Appearance.OddRow.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.OddRow.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.OddRow.Options.UseBackColor = true;
            this.gridView1.Appearance.OddRow.Options.UseForeColor = true;
            this.gridView1.Appearance.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(252)))), ((int)(((byte)(255)))));
            this.gridView1.Appearance.Preview.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(88)))), ((int)(((byte)(129)))), ((int)(((byte)(185)))));
            this.gridView1.Appearance.Preview.Options.UseBackColor = true;
            this.gridView1.Appearance.Preview.Options.UseForeColor = true;
            this.gridView1.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.Row.ForeColor = System.Drawing.Color.Black;
            this.gridView1.Appearance.Row.Options.UseBackColor = true;
            this.gridView1.Appearance.Row.Options.UseForeColor = true;
            this.gridView1.Appearance.RowSeparator.BackColor = System.Drawing.Color.White;
            this.gridView1.Appearance.RowSeparator.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(126)))), ((int)(((byte)(217)))));
            this.gridView1.Appearance.SelectedRow.ForeColor = System.Drawing.Color.White;
            this.gridView1.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridView1.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridView1.Appearance.VertLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(127)))), ((int)(((byte)(196)))));
            this.gridView1.Appearance.VertLine.Options.UseBackColor = true;
            this.gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.gridView1.GridControl = this.SmartViewGrid;
            this.gridView1.GroupFormat = "{0}: {1}";

            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.True;
            this.gridView1.OptionsBehavior.AllowIncrementalSearch = true;
            this.gridView1.OptionsBehavior.AutoExpandAllGroups = true;
            this.gridView1.OptionsBehavior.CacheValuesOnRowUpdating = DevExpress.Data.CacheRowValuesMode.Disabled;
            this.gridView1.OptionsBehavior.Editable = false;
            this.gridView1.OptionsBehavior.ReadOnly = true;
            this.gridView1.OptionsBehavior.SummariesIgnoreNullValues = true;
            this.gridView1.OptionsDetail.ShowDetailTabs = false;
            this.gridView1.OptionsFilter.ShowAllTableValuesInFilterPopup = true;
            this.gridView1.OptionsFilter.UseNewCustomFilterDialog = true;
            this.gridView1.OptionsPrint.ExpandAllGroups = false;
            this.gridView1.OptionsPrint.PrintDetails = true;
            this.gridView1.OptionsPrint.PrintHorzLines = false;
            this.gridView1.OptionsPrint.PrintVertLines = false;
            this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridView1.OptionsSelection.MultiSelect = true;
            this.gridView1.OptionsView.ColumnAutoWidth = false;
            this.gridView1.OptionsView.ShowFooter = true;
            this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            this.gridView1.OptionsView.WaitAnimationOptions = DevExpress.XtraEditors.WaitAnimationOptions.Indicator;
            this.gridView1.RowCellStyle += new RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.gridView1_PopupMenuShowing);
            this.gridView1.EndGrouping += new System.EventHandler(this.gridView1_EndGrouping);
            this.gridView1.ColumnPositionChanged += new System.EventHandler(this.gridView1_ColumnPositionChanged);
            this.gridView1.ColumnFilterChanged += new System.EventHandler(this.gridView1_ColumnFilterChanged);
            this.gridView1.ShowFilterPopupDate += new FilterPopupDateEventHandler(this.gridView1_ShowFilterPopupDate);
            this.gridView1.FilterEditorCreated += new DevExpress.XtraGrid.Views.Base.FilterControlEventHandler(this.gridView1_FilterEditorCreated);
            this.gridView1.CustomDrawFilterPanel += new DevExpress.XtraGrid.Views.Base.CustomDrawObjectEventHandler(this.gridView1_CustomDrawFilterPanel);
            this.gridView1.DoubleClick += new System.EventHandler(this.gridView1_DoubleClick);
            // 
            // repositoryItemTimeEdit1
            // 
            this.repositoryItemTimeEdit1.AutoHeight = false;
            EditorButton editorButton1 = new EditorButton();
            this.repositoryItemTimeEdit1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { editorButton1 });
            this.repositoryItemTimeEdit1.Name = "repositoryItemTimeEdit1";

            // 
            // statusStrip1
            // 
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.recordCount, this.RequestTime });
            this.statusStrip1.Location = new System.Drawing.Point(0, 626);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(1017, 22);
            this.statusStrip1.TabIndex = 30;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // recordCount
            // 
            this.recordCount.ActiveLinkColor = System.Drawing.SystemColors.ControlText;
            this.recordCount.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.recordCount.IsLink = true;
            this.recordCount.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.recordCount.LinkColor = System.Drawing.SystemColors.ControlText;
            this.recordCount.Name = "recordCount";
            this.recordCount.Size = new System.Drawing.Size(0, 17);
            this.recordCount.VisitedLinkColor = System.Drawing.SystemColors.ControlText;
            this.recordCount.Click += new System.EventHandler(this.recordCount_Click);
            // 
            // RequestTime
            // 
            this.RequestTime.Name = "RequestTime";
            this.RequestTime.Size = new System.Drawing.Size(0, 17);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 140);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tableLayoutPanel2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(1017, 486);
            this.splitContainer1.SplitterDistance = 193;
            this.splitContainer1.TabIndex = 41;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.SmartListTreeList, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.button1, 0, 0);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 2;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.Size = new System.Drawing.Size(193, 486);
            this.tableLayoutPanel2.TabIndex = 18;
            // 
            // SmartListTreeList
            // 
            this.SmartListTreeList.Appearance.FocusedCell.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.SmartListTreeList.Appearance.FocusedCell.Options.UseFont = true;
            this.SmartListTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SmartListTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.FavoriteName });
            this.SmartListTreeList.ContextMenuStrip = this.contextMenuSmartLists;
            this.SmartListTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SmartListTreeList.Location = new System.Drawing.Point(3, 27);
            this.SmartListTreeList.LookAndFeel.SkinName = "Office 2010 Silver";
            this.SmartListTreeList.LookAndFeel.UseDefaultLookAndFeel = false;
            this.SmartListTreeList.LookAndFeel.UseWindowsXPTheme = true;
            this.SmartListTreeList.Name = "SmartListTreeList";
            this.SmartListTreeList.OptionsBehavior.AutoChangeParent = false;
            this.SmartListTreeList.OptionsBehavior.Editable = false;
            this.SmartListTreeList.OptionsBehavior.ImmediateEditor = false;
            this.SmartListTreeList.OptionsFind.AllowIncrementalSearch = true;
            this.SmartListTreeList.OptionsFind.ExpandNodesOnIncrementalSearch = true;
            this.SmartListTreeList.OptionsMenu.EnableColumnMenu = false;
            this.SmartListTreeList.OptionsMenu.EnableFooterMenu = false;
            this.SmartListTreeList.OptionsSelection.KeepSelectedOnClick = false;
            this.SmartListTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.SmartListTreeList.OptionsView.ShowColumns = false;
            this.SmartListTreeList.OptionsView.ShowHorzLines = false;
            this.SmartListTreeList.OptionsView.ShowIndicator = false;
            this.SmartListTreeList.OptionsView.ShowVertLines = false;
            this.SmartListTreeList.Size = new System.Drawing.Size(187, 457);
            this.SmartListTreeList.StateImageList = this.ListIconCollection;
            this.SmartListTreeList.TabIndex = 42;
            this.SmartListTreeList.ToolTipController = this.SmartListTooltips;
            this.SmartListTreeList.AfterExpand += new DevExpress.XtraTreeList.NodeEventHandler(this.SmartListTreeList_AfterExpand);
            this.SmartListTreeList.AfterCollapse += new DevExpress.XtraTreeList.NodeEventHandler(this.SmartListTreeList_AfterCollapse);
            this.SmartListTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.SmartListTreeList_FocusedNodeChanged);
            // 
            // FavoriteName
            // 
            this.FavoriteName.Caption = "FavoriteName";
            this.FavoriteName.Name = "FavoriteName";
            this.FavoriteName.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.FavoriteName.FieldName = "FavoriteName";
            this.FavoriteName.MinWidth = 34;
            this.FavoriteName.Visible = true;
            this.FavoriteName.VisibleIndex = 0;
            // 
            // ListIconCollection
            // 
            this.ListIconCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("ListIconCollection.ImageStream")));
            this.ListIconCollection.Images.SetKeyName(0, "folder.png");
            this.ListIconCollection.Images.SetKeyName(1, "folder_open.png");
            this.ListIconCollection.Images.SetKeyName(2, "folder-favorite.png");
            this.ListIconCollection.Images.SetKeyName(3, "folder_open-favorite.png");
            this.ListIconCollection.Images.SetKeyName(4, "favorite.png");
            // 
            // SmartListTooltips
            // 
            this.SmartListTooltips.Appearance.BackColor = System.Drawing.Color.FromArgb(255, 255, 192);
            this.SmartListTooltips.Appearance.Options.UseBackColor = true;
            this.SmartListTooltips.AppearanceTitle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.SmartListTooltips.AppearanceTitle.Options.UseFont = true;
            this.SmartListTooltips.ToolTipType = DevExpress.Utils.ToolTipType.SuperTip;
            this.SmartListTooltips.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.SmartListTooltips_GetActiveObjectInfo);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.button1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button1.Enabled = false;
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button1.Location = new System.Drawing.Point(0, 0);
            this.button1.Margin = new System.Windows.Forms.Padding(0);
            this.button1.Name = "button1";
            this.button1.Padding = new System.Windows.Forms.Padding(1);
            this.button1.Size = new System.Drawing.Size(193, 24);
            this.button1.TabIndex = 18;
            this.button1.TabStop = false;
            this.button1.Text = "SmartLists";
            this.button1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button1.UseMnemonic = false;
            this.button1.UseVisualStyleBackColor = false;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.SmartViewGrid);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer2.Size = new System.Drawing.Size(820, 486);
            this.splitContainer2.SplitterDistance = 617;
            this.splitContainer2.TabIndex = 0;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.button2, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.button3, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.treeStatus, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.button4, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.agedTrialBalanceOptions1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.FieldTreeList, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.DetailFieldList, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.button5, 0, 6);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 8;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 120F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 90F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 65F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 35F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(199, 486);
            this.tableLayoutPanel1.TabIndex = 9;
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.button2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button2.Enabled = false;
            this.button2.FlatAppearance.BorderColor = System.Drawing.SystemColors.InactiveCaption;
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button2.Location = new System.Drawing.Point(1, 259);
            this.button2.Margin = new System.Windows.Forms.Padding(1);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(197, 22);
            this.button2.TabIndex = 9;
            this.button2.TabStop = false;
            this.button2.Text = "Columns";
            this.button2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button2.UseMnemonic = false;
            this.button2.UseVisualStyleBackColor = false;
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.button3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button3.Enabled = false;
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button3.Location = new System.Drawing.Point(1, 145);
            this.button3.Margin = new System.Windows.Forms.Padding(1);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(197, 22);
            this.button3.TabIndex = 10;
            this.button3.TabStop = false;
            this.button3.Text = "Status";
            this.button3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button3.UseMnemonic = false;
            this.button3.UseVisualStyleBackColor = false;
            // 
            // treeStatus
            // 
            this.treeStatus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.treeStatus.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.StatusNameColumn });
            this.treeStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeStatus.Location = new System.Drawing.Point(3, 171);
            this.treeStatus.LookAndFeel.SkinName = "Office 2010 Silver";
            this.treeStatus.LookAndFeel.UseDefaultLookAndFeel = false;
            this.treeStatus.LookAndFeel.UseWindowsXPTheme = true;
            this.treeStatus.Name = "treeStatus";
            this.treeStatus.OptionsBehavior.Editable = false;
            this.treeStatus.OptionsMenu.EnableColumnMenu = false;
            this.treeStatus.OptionsMenu.EnableFooterMenu = false;
            this.treeStatus.OptionsMenu.ShowAutoFilterRowItem = false;
            this.treeStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.treeStatus.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.treeStatus.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.treeStatus.OptionsView.ShowButtons = false;
            this.treeStatus.OptionsView.ShowCheckBoxes = true;
            this.treeStatus.OptionsView.ShowColumns = false;
            this.treeStatus.OptionsView.ShowHorzLines = false;
            this.treeStatus.OptionsView.ShowIndicator = false;
            this.treeStatus.OptionsView.ShowRoot = false;
            this.treeStatus.OptionsView.ShowVertLines = false;
            this.treeStatus.Size = new System.Drawing.Size(193, 84);
            this.treeStatus.TabIndex = 13;
            this.treeStatus.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.treeStatus_AfterCheckNode);
            // 
            // StatusNameColumn
            // 
            this.StatusNameColumn.Caption = "Status";
            this.StatusNameColumn.Name = "StatusNameColumn";
            this.StatusNameColumn.FieldName = "Status";
            this.StatusNameColumn.MinWidth = 34;
            this.StatusNameColumn.Visible = true;
            this.StatusNameColumn.VisibleIndex = 0;
            this.StatusNameColumn.Width = 89;
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.button4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button4.Enabled = false;
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button4.Location = new System.Drawing.Point(1, 1);
            this.button4.Margin = new System.Windows.Forms.Padding(1);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(197, 22);
            this.button4.TabIndex = 14;
            this.button4.TabStop = false;
            this.button4.Text = "Options";
            this.button4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button4.UseMnemonic = false;
            this.button4.UseVisualStyleBackColor = false;
            // 
            // agedTrialBalanceOptions1
            // 
            this.agedTrialBalanceOptions1.AgingDate = new System.DateTime(0L);
            this.agedTrialBalanceOptions1.BackColor = System.Drawing.Color.White;
            this.agedTrialBalanceOptions1.DisplayExcludeUnpostedAppliedCredits = false;
            this.agedTrialBalanceOptions1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.agedTrialBalanceOptions1.ExcludeFullyPaid = false;
            this.agedTrialBalanceOptions1.ExcludeUnpostedAppliedCredits = false;
            this.agedTrialBalanceOptions1.Location = new System.Drawing.Point(3, 27);
            this.agedTrialBalanceOptions1.Name = "agedTrialBalanceOptions1";
            this.agedTrialBalanceOptions1.ShowDetails = false;
            this.agedTrialBalanceOptions1.Size = new System.Drawing.Size(193, 114);
            this.agedTrialBalanceOptions1.TabIndex = 15;
            this.agedTrialBalanceOptions1.AgingDateChanged += new System.EventHandler(this.agedTrialBalanceOptions1_AgingDateChanged);
            this.agedTrialBalanceOptions1.ShowDetailsChanged += new System.EventHandler(this.agedTrialBalanceOptions1_ShowDetailsChanged);
            this.agedTrialBalanceOptions1.ExclusionChanged += new System.EventHandler(this.agedTrialBalanceOptions1_ExclusionChanged);
            this.agedTrialBalanceOptions1.PanelHeightChanged += new System.EventHandler(this.agedTrialBalanceOptions1_PanelHeightChanged);
            // 
            // FieldTreeList
            // 
            this.FieldTreeList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.FieldTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.FieldNameColumn, this.FieldTypeColumn });
            this.FieldTreeList.ContextMenuStrip = this.contextMenuFields;
            this.FieldTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FieldTreeList.Location = new System.Drawing.Point(3, 285);
            this.FieldTreeList.LookAndFeel.SkinName = "Office 2010 Silver";
            this.FieldTreeList.LookAndFeel.UseDefaultLookAndFeel = false;
            this.FieldTreeList.LookAndFeel.UseWindowsXPTheme = true;
            this.FieldTreeList.Name = "FieldTreeList";
            this.FieldTreeList.OptionsBehavior.Editable = false;
            this.FieldTreeList.OptionsBehavior.PopulateServiceColumns = true;
            this.FieldTreeList.OptionsFilter.FilterMode = DevExpress.XtraTreeList.FilterMode.Smart;
            this.FieldTreeList.OptionsFind.AllowIncrementalSearch = true;
            this.FieldTreeList.OptionsMenu.EnableColumnMenu = false;
            this.FieldTreeList.OptionsMenu.EnableFooterMenu = false;
            this.FieldTreeList.OptionsSelection.MultiSelect = true;
            this.FieldTreeList.OptionsView.FocusRectStyle = DevExpress.XtraTreeList.DrawFocusRectStyle.None;
            this.FieldTreeList.OptionsView.ShowAutoFilterRow = true;
            this.FieldTreeList.OptionsView.ShowButtons = false;
            this.FieldTreeList.OptionsView.ShowColumns = false;
            this.FieldTreeList.OptionsView.ShowFilterPanelMode = DevExpress.XtraTreeList.ShowFilterPanelMode.Never;
            this.FieldTreeList.OptionsView.ShowHorzLines = false;
            this.FieldTreeList.OptionsView.ShowIndicator = false;
            this.FieldTreeList.OptionsView.ShowRoot = false;
            this.FieldTreeList.OptionsView.ShowVertLines = false;
            this.FieldTreeList.Size = new System.Drawing.Size(193, 111);
            this.FieldTreeList.TabIndex = 16;
            this.FieldTreeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.FieldTreeList_NodeCellStyle);
            this.FieldTreeList.DoubleClick += new System.EventHandler(this.FieldTreeList_DoubleClick);
            this.FieldTreeList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.FieldTreeList_MouseDown);
            this.FieldTreeList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.FieldTreeList_MouseMove);
            // 
            // FieldNameColumn
            // 
            this.FieldNameColumn.Caption = "Field";
            this.FieldNameColumn.Name = "FieldNameColumn";
            this.FieldNameColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            this.FieldNameColumn.FieldName = "FieldNameColumn";
            this.FieldNameColumn.MinWidth = 34;
            this.FieldNameColumn.OptionsColumn.AllowEdit = false;
            this.FieldNameColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraTreeList.Columns.AutoFilterCondition.Contains;
            this.FieldNameColumn.SortOrder = System.Windows.Forms.SortOrder.Ascending;
            this.FieldNameColumn.Visible = true;
            this.FieldNameColumn.VisibleIndex = 0;
            this.FieldNameColumn.Width = 89;
            // 
            // FieldTypeColumn
            // 
            this.FieldTypeColumn.AllowIncrementalSearch = false;
            this.FieldTypeColumn.Caption = "Type";
            this.FieldTypeColumn.Name = "FieldTypeColumn";
            this.FieldTypeColumn.FieldName = "FieldType";
            this.FieldTypeColumn.OptionsColumn.AllowEdit = false;
            this.FieldTypeColumn.OptionsFilter.AutoFilterCondition = DevExpress.XtraTreeList.Columns.AutoFilterCondition.Contains;
            this.FieldTypeColumn.UnboundType = DevExpress.XtraTreeList.Data.UnboundColumnType.String;
            // 
            // DetailFieldList
            // 
            this.DetailFieldList.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.DetailFieldList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] { this.DetailColumn });
            this.DetailFieldList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DetailFieldList.Location = new System.Drawing.Point(3, 426);
            this.DetailFieldList.LookAndFeel.SkinName = "Office 2010 Silver";
            this.DetailFieldList.LookAndFeel.UseDefaultLookAndFeel = false;
            this.DetailFieldList.LookAndFeel.UseWindowsXPTheme = true;
            this.DetailFieldList.Name = "DetailFieldList";
            this.DetailFieldList.OptionsBehavior.Editable = false;
            this.DetailFieldList.OptionsMenu.EnableColumnMenu = false;
            this.DetailFieldList.OptionsMenu.EnableFooterMenu = false;
            this.DetailFieldList.OptionsMenu.ShowAutoFilterRowItem = false;
            this.DetailFieldList.OptionsSelection.MultiSelect = true;
            this.DetailFieldList.OptionsView.ShowColumns = false;
            this.DetailFieldList.OptionsView.ShowHorzLines = false;
            this.DetailFieldList.OptionsView.ShowIndicator = false;
            this.DetailFieldList.OptionsView.ShowRoot = false;
            this.DetailFieldList.OptionsView.ShowVertLines = false;
            this.DetailFieldList.Size = new System.Drawing.Size(193, 57);
            this.DetailFieldList.TabIndex = 17;
            this.DetailFieldList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.DetailFieldList_NodeCellStyle);
            this.DetailFieldList.DoubleClick += new System.EventHandler(this.DetailFieldList_DoubleClick);
            this.DetailFieldList.MouseDown += new System.Windows.Forms.MouseEventHandler(this.DetailFieldList_MouseDown);
            this.DetailFieldList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.DetailFieldList_MouseMove);
            // 
            // DetailColumn
            // 
            this.DetailColumn.Caption = "Field Name";
            this.DetailColumn.Name = "DetailColumn";
            this.DetailColumn.FieldName = "Field Name";
            this.DetailColumn.OptionsColumn.AllowEdit = false;
            this.DetailColumn.Visible = true;
            this.DetailColumn.VisibleIndex = 0;
            // 
            // button5
            // 
            this.button5.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.button5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.button5.Enabled = false;
            this.button5.FlatAppearance.BorderSize = 0;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.button5.Location = new System.Drawing.Point(1, 400);
            this.button5.Margin = new System.Windows.Forms.Padding(1);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(197, 22);
            this.button5.TabIndex = 18;
            this.button5.TabStop = false;
            this.button5.Text = "Detail Columns";
            this.button5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.button5.UseMnemonic = false;
            this.button5.UseVisualStyleBackColor = false;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.ButtonGroupsVertAlign = DevExpress.Utils.VertAlignment.Bottom;
            this.ribbonControl1.ExpandCollapseItem.Id = 0;
            this.ribbonControl1.Images = this.SmallToolbarImageCollection;
            this.ribbonControl1.Items.AddRange(new DevExpress.XtraBars.BarItem[] { this.ribbonControl1.ExpandCollapseItem, this.buttonAddFavorite, this.buttonEditFavorite, this.buttonDeleteFavorite, this.buttonSelectAll, this.buttonCopy, this.buttonInvertSelection, this.buttonSelectNone, this.buttonRefresh, this.buttonAutofitColumns, this.buttonPrint, this.buttonPreview, this.buttonExportExcel, this.buttonExportCSV, this.buttonClearFilters, this.buttonClearGroups, this.buttonExpandGroups, this.buttonCollapseGroups, this.buttonPDF, this.buttonExportPDFPortrait, this.buttonExportPDFLandscape, this.checkViewLists, this.buttonEditFilter, this.checkViewColumns, this.checkViewStatus, this.checkViewGroupPanel, this.checkViewFindPanel, this.checkViewAutofilter, this.buttonNewSmartListBuilder, this.buttonModifySmartListBuilder, this.EditorModeList, this.EditorModeItemVisual, this.EditorModeItemText, this.EditorModeItemVisualText, this.DateFilterModeList, this.DateModeItemCalendar, this.DateModeItemList, this.buttonExpandDetails, this.buttonCollapseDetails });
            this.ribbonControl1.ItemsVertAlign = DevExpress.Utils.VertAlignment.Top;
            this.ribbonControl1.LargeImages = this.LargeToolbarImageCollection;
            this.ribbonControl1.Location = new System.Drawing.Point(0, 24);
            this.ribbonControl1.MaxItemId = 63;
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Pages.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPage[] { this.pageHome, this.pageActions, this.pageOptions });
            this.ribbonControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { this.checkViewListsEdit, this.checkViewColumnsEdit, this.checkViewStatusEdit, this.checkViewGroupPanelEdit, this.checkViewFindPanelEdit, this.checkViewAutofilterEdit, this.repositoryItemComboBox1, this.repositoryItemComboBox2 });
            this.ribbonControl1.RibbonStyle = DevExpress.XtraBars.Ribbon.RibbonControlStyle.Office2013;
            this.ribbonControl1.ShowApplicationButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowCategoryInCaption = false;
            this.ribbonControl1.ShowDisplayOptionsMenuButton = DevExpress.Utils.DefaultBoolean.False;
            this.ribbonControl1.ShowExpandCollapseButton = DevExpress.Utils.DefaultBoolean.True;
            this.ribbonControl1.ShowToolbarCustomizeItem = false;
            this.ribbonControl1.Size = new System.Drawing.Size(1017, 116);
            this.ribbonControl1.Toolbar.ShowCustomizeItem = false;
            this.ribbonControl1.ToolbarLocation = RibbonQuickAccessToolbarLocation.Hidden;
            this.ribbonControl1.ToolTipController = this.SmartListTooltips;
            // 
            // SmallToolbarImageCollection
            // 
            this.SmallToolbarImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("SmallToolbarImageCollection.ImageStream")));
            this.SmallToolbarImageCollection.Images.SetKeyName(0, "calendar-edit.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(1, "note-edit.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(2, "favorite-delete.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(3, "folder-favorite.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(4, "folder-remove.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(5, "select_all.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(6, "select_invert.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(7, "select_none.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(8, "table_row-add2.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(9, "table_row-remove2.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(10, "orientation_landscape.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(11, "orientation_portrait.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(12, "account_book-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(13, "address_book-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(14, "archive-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(15, "asset-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(16, "bank-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(17, "barcode-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(18, "bill-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(19, "check-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(20, "company-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(21, "customer-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(22, "customers-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(23, "factory-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(24, "inventory-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(25, "invoice-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(26, "order-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(27, "planning-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(28, "proforma-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(29, "shipment-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(30, "transport-info.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(31, "invoice.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(32, "source_code-arrow_down.png");
            this.SmallToolbarImageCollection.Images.SetKeyName(33, "source_code-arrow_up.png");
            // 
            // buttonAddFavorite
            // 
            this.buttonAddFavorite.Caption = "Add";
            this.buttonAddFavorite.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonAddFavorite.Id = 1;
            this.buttonAddFavorite.ImageOptions.LargeImageIndex = 2;
            this.buttonAddFavorite.Name = "buttonAddFavorite";
            this.buttonAddFavorite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAddFavorite_ItemClick);
            // 
            // buttonEditFavorite
            // 
            this.buttonEditFavorite.Caption = "Edit";
            this.buttonEditFavorite.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonEditFavorite.Id = 2;
            this.buttonEditFavorite.ImageOptions.LargeImageIndex = 8;
            this.buttonEditFavorite.Name = "buttonEditFavorite";
            this.buttonEditFavorite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonEditFavorite_ItemClick);
            // 
            // buttonDeleteFavorite
            // 
            this.buttonDeleteFavorite.Caption = "Remove";
            this.buttonDeleteFavorite.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonDeleteFavorite.Id = 3;
            this.buttonDeleteFavorite.ImageOptions.ImageIndex = 2;
            this.buttonDeleteFavorite.ImageOptions.LargeImageIndex = 171;
            this.buttonDeleteFavorite.Name = "buttonDeleteFavorite";
            this.buttonDeleteFavorite.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonRemoveFavorite_ItemClick);
            // 
            // buttonSelectAll
            // 
            this.buttonSelectAll.Caption = "Select all";
            this.buttonSelectAll.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonSelectAll.Id = 5;
            this.buttonSelectAll.ImageOptions.ImageIndex = 5;
            this.buttonSelectAll.Name = "buttonSelectAll";
            this.buttonSelectAll.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonSelectAll_ItemClick);
            // 
            // buttonCopy
            // 
            this.buttonCopy.Caption = "Copy";
            this.buttonCopy.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonCopy.Id = 6;
            this.buttonCopy.ImageOptions.LargeImageIndex = 0;
            this.buttonCopy.Name = "buttonCopy";
            this.buttonCopy.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonCopy_ItemClick);
            // 
            // buttonInvertSelection
            // 
            this.buttonInvertSelection.Caption = "Invert selection";
            this.buttonInvertSelection.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonInvertSelection.Id = 7;
            this.buttonInvertSelection.ImageOptions.ImageIndex = 6;
            this.buttonInvertSelection.Name = "buttonInvertSelection";
            this.buttonInvertSelection.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonInvertSelection_ItemClick);
            // 
            // buttonSelectNone
            // 
            this.buttonSelectNone.Caption = "Select none";
            this.buttonSelectNone.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonSelectNone.Id = 8;
            this.buttonSelectNone.ImageOptions.ImageIndex = 7;
            this.buttonSelectNone.Name = "buttonSelectNone";
            this.buttonSelectNone.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonSelectNone_ItemClick);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.Caption = "Refresh";
            this.buttonRefresh.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonRefresh.Id = 9;
            this.buttonRefresh.ImageOptions.LargeImageIndex = 11;
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonRefresh_ItemClick);
            // 
            // buttonAutofitColumns
            // 
            this.buttonAutofitColumns.Caption = "Autofit columns";
            this.buttonAutofitColumns.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonAutofitColumns.Id = 10;
            this.buttonAutofitColumns.ImageOptions.LargeImageIndex = 21;
            this.buttonAutofitColumns.Name = "buttonAutofitColumns";
            this.buttonAutofitColumns.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonAutofit_ItemClick);
            // 
            // buttonPrint
            // 
            this.buttonPrint.Caption = "Print";
            this.buttonPrint.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonPrint.Id = 11;
            this.buttonPrint.ImageOptions.LargeImageIndex = 9;
            this.buttonPrint.Name = "buttonPrint";
            this.buttonPrint.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPrint_ItemClick);
            // 
            // buttonPreview
            // 
            this.buttonPreview.Caption = "Preview";
            this.buttonPreview.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonPreview.Id = 12;
            this.buttonPreview.ImageOptions.LargeImageIndex = 10;
            this.buttonPreview.Name = "buttonPreview";
            this.buttonPreview.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonPreview_ItemClick);
            // 
            // buttonExportExcel
            // 
            this.buttonExportExcel.Caption = "Excel";
            this.buttonExportExcel.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonExportExcel.Id = 13;
            this.buttonExportExcel.ImageOptions.LargeImageIndex = 19;
            this.buttonExportExcel.Name = "buttonExportExcel";
            this.buttonExportExcel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonExportExcel_ItemClick);
            // 
            // buttonExportCSV
            // 
            this.buttonExportCSV.Caption = "CSV";
            this.buttonExportCSV.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonExportCSV.Id = 14;
            this.buttonExportCSV.ImageOptions.LargeImageIndex = 20;
            this.buttonExportCSV.Name = "buttonExportCSV";
            this.buttonExportCSV.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonExportCSV_ItemClick);
            // 
            // buttonClearFilters
            // 
            this.buttonClearFilters.Caption = "Clear all";
            this.buttonClearFilters.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonClearFilters.Id = 17;
            this.buttonClearFilters.ImageOptions.ImageIndex = 5;
            this.buttonClearFilters.ImageOptions.LargeImageIndex = 5;
            this.buttonClearFilters.Name = "buttonClearFilters";
            this.buttonClearFilters.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonClearFilter_ItemClick);
            // 
            // buttonClearGroups
            // 
            this.buttonClearGroups.Caption = "Clear";
            this.buttonClearGroups.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonClearGroups.Id = 18;
            this.buttonClearGroups.ImageOptions.LargeImageIndex = 16;
            this.buttonClearGroups.Name = "buttonClearGroups";
            this.buttonClearGroups.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonClearGroups_ItemClick);
            // 
            // buttonExpandGroups
            // 
            this.buttonExpandGroups.Caption = "Expand all";
            this.buttonExpandGroups.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonExpandGroups.Id = 19;
            this.buttonExpandGroups.ImageOptions.ImageIndex = 8;
            this.buttonExpandGroups.Name = "buttonExpandGroups";
            this.buttonExpandGroups.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonExpandGroups_ItemClick);
            // 
            // buttonCollapseGroups
            // 
            this.buttonCollapseGroups.Caption = "Collapse all";
            this.buttonCollapseGroups.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonCollapseGroups.Id = 20;
            this.buttonCollapseGroups.ImageOptions.ImageIndex = 9;
            this.buttonCollapseGroups.Name = "buttonCollapseGroups";
            this.buttonCollapseGroups.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonCollapseGroups_ItemClick);
            // 
            // buttonPDF
            // 
            this.buttonPDF.Caption = "PDF";
            this.buttonPDF.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonPDF.Id = 28;
            this.buttonPDF.ImageOptions.LargeImageIndex = 18;
            this.buttonPDF.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonExportPDFPortrait),
            new DevExpress.XtraBars.LinkPersistInfo(this.buttonExportPDFLandscape)});
            this.buttonPDF.Name = "buttonPDF";
            // 
            // buttonExportPDFPortrait
            // 
            this.buttonExportPDFPortrait.Caption = "Portrait";
            this.buttonExportPDFPortrait.Id = 29;
            this.buttonExportPDFPortrait.ImageOptions.ImageIndex = 11;
            this.buttonExportPDFPortrait.Name = "buttonExportPDFPortrait";
            this.buttonExportPDFPortrait.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonExportPDFPortrait_ItemClick);
            // 
            // buttonExportPDFLandscape
            // 
            this.buttonExportPDFLandscape.Caption = "Landscape";
            this.buttonExportPDFLandscape.Id = 30;
            this.buttonExportPDFLandscape.ImageOptions.ImageIndex = 10;
            this.buttonExportPDFLandscape.Name = "buttonExportPDFLandscape";
            this.buttonExportPDFLandscape.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonExportPDFLandscape_ItemClick);
            // 
            // checkViewLists
            // 
            this.checkViewLists.Caption = "Lists";
            this.checkViewLists.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkViewLists.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.checkViewLists.Edit = this.checkViewListsEdit;
            this.checkViewLists.EditWidth = 20;
            this.checkViewLists.Id = 37;
            this.checkViewLists.Name = "checkViewLists";
            toolTipTitleItem7.Text = "Lists";
            toolTipItem7.LeftIndent = 6;
            toolTipItem7.Text = "Show or hide the Lists tree on the left of the window.";
            superToolTip6.Items.Add(toolTipTitleItem7);
            superToolTip6.Items.Add(toolTipItem7);
            this.checkViewLists.SuperTip = superToolTip6;
            this.checkViewLists.EditValueChanged += new System.EventHandler(this.checkViewLists_EditValueChanged);
            // 
            // checkViewListsEdit
            // 
            this.checkViewListsEdit.AutoHeight = false;
            this.checkViewListsEdit.AutoWidth = true;
            this.checkViewListsEdit.Caption = "Check";
            this.checkViewListsEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkViewListsEdit.LookAndFeel.SkinName = "Office 2013";
            this.checkViewListsEdit.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkViewListsEdit.Name = "checkViewListsEdit";
            this.checkViewListsEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            // 
            // buttonEditFilter
            // 
            this.buttonEditFilter.Caption = "Edit";
            this.buttonEditFilter.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonEditFilter.Id = 38;
            this.buttonEditFilter.ImageOptions.LargeImageIndex = 4;
            this.buttonEditFilter.Name = "buttonEditFilter";
            this.buttonEditFilter.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonEditFilter_ItemClick);
            // 
            // checkViewColumns
            // 
            this.checkViewColumns.Caption = "Columns";
            this.checkViewColumns.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkViewColumns.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.checkViewColumns.Edit = this.checkViewColumnsEdit;
            this.checkViewColumns.EditWidth = 20;
            this.checkViewColumns.Id = 41;
            this.checkViewColumns.Name = "checkViewColumns";
            toolTipTitleItem8.Text = "Columns";
            toolTipItem8.LeftIndent = 6;
            toolTipItem8.Text = "Show or hide the Columns list on the right of the window.";
            superToolTip7.Items.Add(toolTipTitleItem8);
            superToolTip7.Items.Add(toolTipItem8);
            this.checkViewColumns.SuperTip = superToolTip7;
            this.checkViewColumns.EditValueChanged += new System.EventHandler(this.checkViewColumns_EditValueChanged);
            // 
            // checkViewColumnsEdit
            // 
            this.checkViewColumnsEdit.AutoHeight = false;
            this.checkViewColumnsEdit.AutoWidth = true;
            this.checkViewColumnsEdit.Caption = "Check";
            this.checkViewColumnsEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkViewColumnsEdit.LookAndFeel.SkinName = "Office 2013";
            this.checkViewColumnsEdit.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkViewColumnsEdit.Name = "checkViewColumnsEdit";
            this.checkViewColumnsEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            // 
            // checkViewStatus
            // 
            this.checkViewStatus.Caption = "Status";
            this.checkViewStatus.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkViewStatus.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.checkViewStatus.Edit = this.checkViewStatusEdit;
            this.checkViewStatus.EditWidth = 20;
            this.checkViewStatus.Id = 42;
            this.checkViewStatus.Name = "checkViewStatus";
            this.checkViewStatus.EditValueChanged += new System.EventHandler(this.checkViewStatus_EditValueChanged);
            // 
            // checkViewStatusEdit
            // 
            this.checkViewStatusEdit.AutoHeight = false;
            this.checkViewStatusEdit.AutoWidth = true;
            this.checkViewStatusEdit.Caption = "";
            this.checkViewStatusEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkViewStatusEdit.LookAndFeel.SkinName = "Office 2013";
            this.checkViewStatusEdit.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkViewStatusEdit.Name = "checkViewStatusEdit";
            this.checkViewStatusEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            // 
            // checkViewGroupPanel
            // 
            this.checkViewGroupPanel.Caption = "Group panel";
            this.checkViewGroupPanel.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkViewGroupPanel.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.checkViewGroupPanel.Edit = this.checkViewGroupPanelEdit;
            this.checkViewGroupPanel.EditWidth = 20;
            this.checkViewGroupPanel.Id = 43;
            this.checkViewGroupPanel.Name = "checkViewGroupPanel";
            toolTipTitleItem9.Text = "Group panel";
            toolTipItem9.LeftIndent = 6;
            toolTipItem9.Text = "Show or hide the group panel where you can drag and drop column headers to group d" +
    "ata.";
            superToolTip8.Items.Add(toolTipTitleItem9);
            superToolTip8.Items.Add(toolTipItem9);
            this.checkViewGroupPanel.SuperTip = superToolTip8;
            this.checkViewGroupPanel.EditValueChanged += new System.EventHandler(this.checkViewGroupPanel_EditValueChanged);
            // 
            // checkViewGroupPanelEdit
            // 
            this.checkViewGroupPanelEdit.AutoHeight = false;
            this.checkViewGroupPanelEdit.AutoWidth = true;
            this.checkViewGroupPanelEdit.Caption = "Check";
            this.checkViewGroupPanelEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkViewGroupPanelEdit.LookAndFeel.SkinName = "Office 2013";
            this.checkViewGroupPanelEdit.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkViewGroupPanelEdit.Name = "checkViewGroupPanelEdit";
            this.checkViewGroupPanelEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            // 
            // checkViewFindPanel
            // 
            this.checkViewFindPanel.Caption = "Find panel";
            this.checkViewFindPanel.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkViewFindPanel.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.checkViewFindPanel.Edit = this.checkViewFindPanelEdit;
            this.checkViewFindPanel.EditWidth = 20;
            this.checkViewFindPanel.Id = 44;
            this.checkViewFindPanel.Name = "checkViewFindPanel";
            toolTipTitleItem10.Text = "Find panel";
            toolTipItem10.LeftIndent = 6;
            toolTipItem10.Text = "Show or hide the find panel, which provides an easy way of searching the data dis" +
    "played in the view.";
            superToolTip9.Items.Add(toolTipTitleItem10);
            superToolTip9.Items.Add(toolTipItem10);
            this.checkViewFindPanel.SuperTip = superToolTip9;
            this.checkViewFindPanel.EditValueChanged += new System.EventHandler(this.checkViewFindPanel_EditValueChanged);
            // 
            // checkViewFindPanelEdit
            // 
            this.checkViewFindPanelEdit.AutoHeight = false;
            this.checkViewFindPanelEdit.AutoWidth = true;
            this.checkViewFindPanelEdit.Caption = "Check";
            this.checkViewFindPanelEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkViewFindPanelEdit.LookAndFeel.SkinName = "Office 2013";
            this.checkViewFindPanelEdit.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkViewFindPanelEdit.Name = "checkViewFindPanelEdit";
            this.checkViewFindPanelEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            // 
            // checkViewAutofilter
            // 
            this.checkViewAutofilter.Caption = "Auto filter row";
            this.checkViewAutofilter.CaptionAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkViewAutofilter.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.checkViewAutofilter.Edit = this.checkViewAutofilterEdit;
            this.checkViewAutofilter.EditWidth = 20;
            this.checkViewAutofilter.Id = 45;
            this.checkViewAutofilter.Name = "checkViewAutofilter";
            toolTipTitleItem11.Text = "Auto filter row";
            toolTipItem11.LeftIndent = 6;
            toolTipItem11.Text = "Show or hide the automatic filtering row, which allows data to be filtered on the" +
    " fly by typing text within the row. ";
            superToolTip10.Items.Add(toolTipTitleItem11);
            superToolTip10.Items.Add(toolTipItem11);
            this.checkViewAutofilter.SuperTip = superToolTip10;
            this.checkViewAutofilter.EditValueChanged += new System.EventHandler(this.checkViewAutofilter_EditValueChanged);
            // 
            // checkViewAutofilterEdit
            // 
            this.checkViewAutofilterEdit.AutoHeight = false;
            this.checkViewAutofilterEdit.AutoWidth = true;
            this.checkViewAutofilterEdit.Caption = "Check";
            this.checkViewAutofilterEdit.GlyphAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.checkViewAutofilterEdit.LookAndFeel.SkinName = "Office 2013";
            this.checkViewAutofilterEdit.LookAndFeel.UseDefaultLookAndFeel = false;
            this.checkViewAutofilterEdit.Name = "checkViewAutofilterEdit";
            this.checkViewAutofilterEdit.NullStyle = DevExpress.XtraEditors.Controls.StyleIndeterminate.Grayed;
            // 
            // buttonNewSmartListBuilder
            // 
            this.buttonNewSmartListBuilder.Caption = "New";
            this.buttonNewSmartListBuilder.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonNewSmartListBuilder.Id = 46;
            this.buttonNewSmartListBuilder.ImageOptions.LargeImageIndex = 22;
            this.buttonNewSmartListBuilder.Name = "buttonNewSmartListBuilder";
            this.buttonNewSmartListBuilder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonNewSmartListBuilder_ItemClick);
            // 
            // buttonModifySmartListBuilder
            // 
            this.buttonModifySmartListBuilder.Caption = "Modify";
            this.buttonModifySmartListBuilder.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.buttonModifySmartListBuilder.Id = 47;
            this.buttonModifySmartListBuilder.ImageOptions.LargeImageIndex = 23;
            this.buttonModifySmartListBuilder.Name = "buttonModifySmartListBuilder";
            this.buttonModifySmartListBuilder.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonModifySmartListBuilder_ItemClick);
            // 
            // EditorModeList
            // 
            this.EditorModeList.Caption = "Editor Mode";
            this.EditorModeList.CategoryGuid = new System.Guid("6ffddb2b-9015-4d97-a4c1-91613e0ef537");
            this.EditorModeList.Id = 51;
            this.EditorModeList.ImageOptions.ImageIndex = 1;
            this.EditorModeList.ImageOptions.LargeImageIndex = 8;
            this.EditorModeList.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.EditorModeItemVisual),
            new DevExpress.XtraBars.LinkPersistInfo(this.EditorModeItemText),
            new DevExpress.XtraBars.LinkPersistInfo(this.EditorModeItemVisualText)});
            this.EditorModeList.Name = "EditorModeList";
            // 
            // EditorModeItemVisual
            // 
            this.EditorModeItemVisual.BindableChecked = true;
            this.EditorModeItemVisual.Caption = "Visual";
            this.EditorModeItemVisual.Checked = true;
            this.EditorModeItemVisual.Id = 54;
            this.EditorModeItemVisual.Name = "EditorModeItemVisual";
            this.EditorModeItemVisual.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.EditorModeItemVisual_CheckedChanged);
            // 
            // EditorModeItemText
            // 
            this.EditorModeItemText.Caption = "Text";
            this.EditorModeItemText.Id = 55;
            this.EditorModeItemText.Name = "EditorModeItemText";
            this.EditorModeItemText.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.EditorModeItemText_CheckedChanged);
            // 
            // EditorModeItemVisualText
            // 
            this.EditorModeItemVisualText.Caption = "Visual and Text";
            this.EditorModeItemVisualText.Id = 56;
            this.EditorModeItemVisualText.Name = "EditorModeItemVisualText";
            this.EditorModeItemVisualText.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.EditorModeItemVisualText_CheckedChanged);
            // 
            // DateFilterModeList
            // 
            this.DateFilterModeList.Caption = "Date filter mode";
            this.DateFilterModeList.Id = 57;
            this.DateFilterModeList.ImageOptions.ImageIndex = 0;
            this.DateFilterModeList.ImageOptions.LargeImageIndex = 172;
            this.DateFilterModeList.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.DateModeItemCalendar),
            new DevExpress.XtraBars.LinkPersistInfo(this.DateModeItemList)});
            this.DateFilterModeList.Name = "DateFilterModeList";
            // 
            // DateModeItemCalendar
            // 
            this.DateModeItemCalendar.BindableChecked = true;
            this.DateModeItemCalendar.Caption = "Calendar";
            this.DateModeItemCalendar.Checked = true;
            this.DateModeItemCalendar.Id = 58;
            this.DateModeItemCalendar.Name = "DateModeItemCalendar";
            this.DateModeItemCalendar.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.DateModeItemCalendar_CheckedChanged);
            // 
            // DateModeItemList
            // 
            this.DateModeItemList.Caption = "List";
            this.DateModeItemList.Id = 59;
            this.DateModeItemList.Name = "DateModeItemList";
            this.DateModeItemList.CheckedChanged += new DevExpress.XtraBars.ItemClickEventHandler(this.DateModeItemList_CheckedChanged);
            // 
            // buttonExpandDetails
            // 
            this.buttonExpandDetails.Caption = "Expand details";
            this.buttonExpandDetails.Id = 61;
            this.buttonExpandDetails.ImageOptions.ImageIndex = 32;
            this.buttonExpandDetails.Name = "buttonExpandDetails";
            this.buttonExpandDetails.Visibility = BarItemVisibility.Never;
            this.buttonExpandDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonExpandDetails_ItemClick);
            // 
            // buttonCollapseDetails
            // 
            this.buttonCollapseDetails.Caption = "Collapse details";
            this.buttonCollapseDetails.Id = 62;
            this.buttonCollapseDetails.ImageOptions.ImageIndex = 33;
            this.buttonCollapseDetails.Name = "buttonCollapseDetails";
            this.buttonCollapseDetails.Visibility = BarItemVisibility.Never;
            this.buttonCollapseDetails.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.buttonCollapseDetails_ItemClick);
            // 
            // LargeToolbarImageCollection
            // 
            this.LargeToolbarImageCollection.ImageSize = new System.Drawing.Size(32, 32);
            this.LargeToolbarImageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("LargeToolbarImageCollection.ImageStream")));
            this.LargeToolbarImageCollection.Images.SetKeyName(0, "clipboard_copy.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(1, "database-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(2, "favorite-add.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(3, "favorite-remove.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(4, "filter.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(5, "filter-remove.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(6, "folder-favorite.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(7, "folder-remove.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(8, "note-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(9, "print.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(10, "print_preview.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(11, "refresh_update.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(12, "select_all.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(13, "select_invert.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(14, "select_none.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(15, "table_row-add2.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(16, "table_row-remove.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(17, "table_row-remove2.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(18, "export_pdf.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(19, "export_spreadsheet.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(20, "export_text.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(21, "cell_size_width.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(22, "application-add.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(23, "application-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(24, "address_book.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(25, "application.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(26, "calendar.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(27, "gear.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(28, "info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(29, "internet.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(30, "link.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(31, "list.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(32, "task.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(33, "tools.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(34, "user.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(35, "user_id.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(36, "form.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(37, "form_items.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(38, "form_list.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(39, "record.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(40, "view_zoom.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(41, "book.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(42, "book_open.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(43, "rename.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(44, "form-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(45, "query-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(46, "print-option.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(47, "account_book.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(48, "account_book-customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(49, "account_book-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(50, "account_book-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(51, "account_book-option.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(52, "account_book-shipment.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(53, "address_book.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(54, "archive.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(55, "asset.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(56, "asset-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(57, "asset-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(58, "bank.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(59, "bank_transfert.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(60, "bank-to_check.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(61, "bank-to_customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(62, "barcode.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(63, "bill.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(64, "bill-customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(65, "bill-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(66, "bill-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(67, "bill-to_check.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(68, "bill-to_customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(69, "calculator.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(70, "calculator-customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(71, "cashier.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(72, "check.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(73, "check-customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(74, "check-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(75, "check-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(76, "check-option.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(77, "check-to_customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(78, "company.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(79, "company-customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(80, "company-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(81, "company-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(82, "customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(83, "customer-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(84, "customers.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(85, "customers-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(86, "customer-shipment.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(87, "customers-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(88, "customers-shipment.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(89, "factory.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(90, "factory-customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(91, "factory-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(92, "inventory-customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(93, "inventory-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(94, "inventory-shipment.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(95, "invoice.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(96, "invoice-customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(97, "invoice-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(98, "invoice-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(99, "invoice-query.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(100, "invoice-shipment.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(101, "invoice-to_customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(102, "order.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(103, "order-customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(104, "order-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(105, "order-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(106, "order-shipment.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(107, "order-to_customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(108, "planning-customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(109, "planning-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(110, "planning-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(111, "planning-shipment.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(112, "proforma.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(113, "proforma-customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(114, "proforma-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(115, "proforma-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(116, "proforma-shipment.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(117, "proforma-to_customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(118, "quote.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(119, "shipment.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(120, "shipment-arrow_right.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(121, "shipment-customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(122, "shipment-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(123, "shipment-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(124, "table_customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(125, "transport.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(126, "transport-customer.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(127, "transport-edit.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(128, "transport-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(129, "transport-shipment.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(130, "vendors.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(131, "shipment-banknote.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(132, "customers-arrow_right.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(133, "list_bullets.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(134, "application-open.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(135, "query-download.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(136, "query-find.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(137, "query-open.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(138, "com_addins.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(139, "diagram.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(140, "package-lock.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(141, "package-properties.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(142, "process.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(143, "process-delay.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(144, "processes.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(145, "process-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(146, "process-properties.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(147, "properties.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(148, "properties-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(149, "results.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(150, "results-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(151, "test.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(152, "test-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(153, "test-properties.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(154, "toolbox.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(155, "toolbox-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(156, "toolbox-properties.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(157, "toolbox-team.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(158, "toolbox-user.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(159, "work_team.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(160, "work_team-info.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(161, "work_team-properties.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(162, "work_user-properties.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(163, "order-ok.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(164, "customer-banknote.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(165, "employee.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(166, "book_open-user.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(167, "customer-table.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(168, "employee-ok.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(169, "customers-ok2.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(170, "check-delay.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(171, "favorite-delete.png");
            this.LargeToolbarImageCollection.Images.SetKeyName(172, "calendar-edit.png");
            // 
            // pageHome
            // 
            this.pageHome.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { this.pagegroupFavorites, this.pagegroupEdit, this.pagegroupRefresh, this.pagegroupFilter, this.pagegroupGroups, this.pagegroupPrint, this.pagegroupExport });
            this.pageHome.Name = "pageHome";
            this.pageHome.Text = "Home";
            // 
            // pagegroupFavorites
            // 
            this.pagegroupFavorites.ItemLinks.Add(this.buttonAddFavorite);
            this.pagegroupFavorites.ItemLinks.Add(this.buttonEditFavorite);
            this.pagegroupFavorites.ItemLinks.Add(this.buttonDeleteFavorite);
            this.pagegroupFavorites.Name = "pagegroupFavorites";
            this.pagegroupFavorites.ShowCaptionButton = false;
            this.pagegroupFavorites.Text = "Favorites";
            // 
            // pagegroupEdit
            // 
            this.pagegroupEdit.ItemLinks.Add(this.buttonCopy);
            this.pagegroupEdit.ItemLinks.Add(this.buttonSelectAll);
            this.pagegroupEdit.ItemLinks.Add(this.buttonSelectNone);
            this.pagegroupEdit.ItemLinks.Add(this.buttonInvertSelection);
            this.pagegroupEdit.Name = "pagegroupEdit";
            this.pagegroupEdit.ShowCaptionButton = false;
            this.pagegroupEdit.Text = "Edit";
            // 
            // pagegroupRefresh
            // 
            this.pagegroupRefresh.ItemLinks.Add(this.buttonRefresh);
            this.pagegroupRefresh.ItemLinks.Add(this.buttonAutofitColumns);
            this.pagegroupRefresh.Name = "pagegroupRefresh";
            this.pagegroupRefresh.ShowCaptionButton = false;
            this.pagegroupRefresh.Text = "Refresh";
            // 
            // pagegroupFilter
            // 
            this.pagegroupFilter.ItemLinks.Add(this.buttonEditFilter);
            this.pagegroupFilter.ItemLinks.Add(this.buttonClearFilters);
            this.pagegroupFilter.Name = "pagegroupFilter";
            this.pagegroupFilter.ShowCaptionButton = false;
            this.pagegroupFilter.Text = "Filter";
            // 
            // pagegroupGroups
            // 
            this.pagegroupGroups.ItemLinks.Add(this.buttonClearGroups);
            this.pagegroupGroups.ItemLinks.Add(this.buttonExpandGroups);
            this.pagegroupGroups.ItemLinks.Add(this.buttonCollapseGroups);
            this.pagegroupGroups.ItemLinks.Add(this.buttonExpandDetails, true);
            this.pagegroupGroups.ItemLinks.Add(this.buttonCollapseDetails);
            this.pagegroupGroups.Name = "pagegroupGroups";
            this.pagegroupGroups.ShowCaptionButton = false;
            this.pagegroupGroups.Text = "Groups";
            // 
            // pagegroupPrint
            // 
            this.pagegroupPrint.ItemLinks.Add(this.buttonPrint);
            this.pagegroupPrint.ItemLinks.Add(this.buttonPreview);
            this.pagegroupPrint.Name = "pagegroupPrint";
            this.pagegroupPrint.ShowCaptionButton = false;
            this.pagegroupPrint.Text = "Print";
            // 
            // pagegroupExport
            // 
            this.pagegroupExport.ItemLinks.Add(this.buttonExportExcel);
            this.pagegroupExport.ItemLinks.Add(this.buttonExportCSV);
            this.pagegroupExport.ItemLinks.Add(this.buttonPDF);
            this.pagegroupExport.Name = "pagegroupExport";
            this.pagegroupExport.ShowCaptionButton = false;
            this.pagegroupExport.Text = "Export";
            // 
            // pageActions
            // 
            this.pageActions.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { this.pagegroupGoTo });
            this.pageActions.Name = "pageActions";
            this.pageActions.Text = "Go To";
            // 
            // pagegroupGoTo
            // 
            this.pagegroupGoTo.Name = "pagegroupGoTo";
            this.pagegroupGoTo.ShowCaptionButton = false;
            this.pagegroupGoTo.Text = "Go To";
            // 
            // pageOptions
            // 
            this.pageOptions.Groups.AddRange(new DevExpress.XtraBars.Ribbon.RibbonPageGroup[] { this.pageGroupView, this.pagegroupFilterOptions, this.pagegroupSmartListBuilder });
            this.pageOptions.Name = "pageOptions";
            this.pageOptions.Text = "Options";
            // 
            // pageGroupView
            // 
            this.pageGroupView.AllowTextClipping = false;
            this.pageGroupView.ItemLinks.Add(this.checkViewLists);
            this.pageGroupView.ItemLinks.Add(this.checkViewColumns);
            this.pageGroupView.ItemLinks.Add(this.checkViewStatus);
            this.pageGroupView.ItemLinks.Add(this.checkViewGroupPanel);
            this.pageGroupView.ItemLinks.Add(this.checkViewFindPanel);
            this.pageGroupView.ItemLinks.Add(this.checkViewAutofilter);
            this.pageGroupView.Name = "pageGroupView";
            this.pageGroupView.ShowCaptionButton = false;
            this.pageGroupView.Text = "View";
            // 
            // pagegroupFilterOptions
            // 
            this.pagegroupFilterOptions.AllowTextClipping = false;
            this.pagegroupFilterOptions.ItemLinks.Add(this.DateFilterModeList, true);
            this.pagegroupFilterOptions.ItemLinks.Add(this.EditorModeList);
            this.pagegroupFilterOptions.Name = "pagegroupFilterOptions";
            this.pagegroupFilterOptions.ShowCaptionButton = false;
            this.pagegroupFilterOptions.Text = "Filter";
            // 
            // pagegroupSmartListBuilder
            // 
            this.pagegroupSmartListBuilder.AllowTextClipping = false;
            this.pagegroupSmartListBuilder.ItemLinks.Add(this.buttonNewSmartListBuilder);
            this.pagegroupSmartListBuilder.ItemLinks.Add(this.buttonModifySmartListBuilder);
            this.pagegroupSmartListBuilder.Name = "pagegroupSmartListBuilder";
            this.pagegroupSmartListBuilder.ShowCaptionButton = false;
            this.pagegroupSmartListBuilder.Text = "SmartList Builder";
            // 
            // repositoryItemComboBox1
            // 
            this.repositoryItemComboBox1.AutoHeight = false;
            this.repositoryItemComboBox1.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox1.Name = "repositoryItemComboBox1";
            // 
            // repositoryItemComboBox2
            // 
            this.repositoryItemComboBox2.AutoHeight = false;
            this.repositoryItemComboBox2.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] { new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.repositoryItemComboBox2.Name = "repositoryItemComboBox2";
            // 
            // gotoTimer
            // 
            this.gotoTimer.Tick += new System.EventHandler(this.gotoTimer_Tick);
            // 
            // FormSmartView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;

            this.ClientSize = new System.Drawing.Size(1017, 648);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FormSmartView";
            this.ShowIcon = false;
            this.Text = " ";

            this.Activated += new System.EventHandler(this.formSmartView_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormSmartView_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.formSmartView_FormClosed);
            this.Load += new System.EventHandler(this.formSmartView_Load);

            this.contextMenuSmartLists.ResumeLayout(false);
            this.contextMenuFields.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SmartViewGrid)).EndInit();
            this.contextMenuSmartView.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTimeEdit1)).EndInit();
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SmartListTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ListIconCollection)).EndInit();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.treeStatus)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FieldTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.DetailFieldList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ribbonControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SmallToolbarImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkViewListsEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkViewColumnsEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkViewStatusEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkViewGroupPanelEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkViewFindPanelEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkViewAutofilterEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LargeToolbarImageCollection)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemComboBox2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
