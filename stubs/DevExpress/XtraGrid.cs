// Plain stand-in for the DevExpress WinForms controls used by 003 (SmartView): the grid control and
// its grid view. The view holds the columns of its DataSource (a DataTable or DataView) and gives
// their rows sorted by the grouped and sorted columns and filtered by its filter string (written in
// the criteria language: [Field] names, 'text' and #date# literals, And/Or, Contains and the like),
// its focused and selected rows, cell values and summaries; it exports its rows to delimited text.
// The grid control shows the view's rows in a data grid view with a find panel, a column menu and a
// plain filter editor; group rows, footers, master-detail rows and the navigator are not drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Controls;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraGrid.Localization
{
    // FormSmartView.cs imports this namespace and uses nothing from it.
    internal static class GridLocalizer
    {
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    public class ObjectInfoArgs
    {
    }

    public class ActiveButtonInfoArgs
    {
        public Rectangle Bounds { get; set; }
    }

    public class GridFilterPanelInfoArgs : ObjectInfoArgs
    {
        public ActiveButtonInfoArgs ActiveButtonInfo { get; } = new ActiveButtonInfoArgs();
    }
}

namespace DevExpress.XtraGrid.Menu
{
    public class DXMenuItem
    {
        internal DXMenuItem(string caption, Action click)
        {
            Caption = caption;
            Click = click;
        }

        internal Action Click { get; }

        public string Caption { get; }

        public bool Visible { get; set; } = true;
    }

    public class DXMenuItemCollection : List<DXMenuItem>
    {
    }

    public class GridViewMenu
    {
        public DXMenuItemCollection Items { get; } = new DXMenuItemCollection();
    }

    public class GridViewColumnMenu : GridViewMenu
    {
    }
}

namespace DevExpress.XtraGrid.Controls
{
    // The find panel above the rows; its text keeps the rows holding it in any column.
    public class FindControl : Panel
    {
        internal FindControl(GridView view)
        {
            TextBox box = new TextBox { Dock = DockStyle.Fill };
            box.TextChanged += (sender, e) => view.SetFindText(box.Text);
            Controls.Add(box);
            Controls.Add(new Label { Text = "Find:", Dock = DockStyle.Left, AutoSize = true, TextAlign = ContentAlignment.MiddleLeft });
            Dock = DockStyle.Top;
            Height = 24;
            Visible = false;
        }

        public override string ToString()
        {
            return GetType().FullName;
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum ColumnFilterMode
    {
        DisplayText
    }

    public enum FilterPopupMode
    {
        Date,
        DateSmart,
        CheckedList
    }

    public class ColumnFilterInfo
    {
        internal ColumnFilterInfo(string filterString)
        {
            FilterString = filterString;
        }

        public string FilterString { get; }
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;

        public FilterPopupMode FilterPopupMode { get; set; }

        public bool ImmediateUpdateAutoFilter { get; set; } = true;
    }

    public class GridColumn
    {
        internal GridColumn(GridView view, string fieldName)
        {
            View = view;
            FieldName = fieldName;
            Summary = new GridColumnSummaryItemCollection(this);
        }

        internal GridView View { get; }

        internal ColumnSortOrder StoredSortOrder { get; set; }

        public string FieldName { get; }

        public int AbsoluteIndex
        {
            get { return View.Columns.IndexOf(this); }
        }

        public bool Visible
        {
            get { return View.IsColumnVisible(this); }
            set { View.SetColumnVisible(this, value); }
        }

        public int VisibleIndex
        {
            get { return View.GetVisibleIndex(this); }
            set { View.SetVisibleIndex(this, value); }
        }

        public int GroupIndex
        {
            get { return View.GetGroupIndex(this); }
            set { View.SetGroupIndex(this, value); }
        }

        public int SortIndex
        {
            get { return View.GetSortIndex(this); }
            set { View.SetSortIndex(this, value); }
        }

        public ColumnSortOrder SortOrder
        {
            get { return StoredSortOrder; }
            set { View.SetSortOrder(this, value); }
        }

        public FormatInfo DisplayFormat { get; } = new FormatInfo();

        public RepositoryItem ColumnEdit { get; set; }

        public ColumnFilterInfo FilterInfo
        {
            get { return new ColumnFilterInfo(View.GetColumnFilter(FieldName)); }
        }

        public ColumnFilterMode FilterMode { get; set; }

        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();

        public GridColumnSummaryItemCollection Summary { get; }

        // The column's first summary; a column without one gets an empty one.
        public GridColumnSummaryItem SummaryItem
        {
            get { return Summary.Count > 0 ? Summary[0] : Summary.Add(SummaryItemType.None); }
        }

        public void BestFit()
        {
            View.BestFit(this);
        }

        public void ClearFilter()
        {
            View.SetColumnFilter(FieldName, null);
        }
    }

    public class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> _columns = new List<GridColumn>();
        private readonly GridView _view;

        internal GridColumnCollection(GridView view)
        {
            _view = view;
        }

        public int Count
        {
            get { return _columns.Count; }
        }

        public GridColumn this[int index]
        {
            get { return _columns[index]; }
        }

        public GridColumn this[string fieldName]
        {
            get { return _columns.FirstOrDefault(c => c.FieldName == fieldName); }
        }

        public void Clear()
        {
            _columns.Clear();
            _view.ColumnsCleared();
        }

        internal void Add(GridColumn column)
        {
            _columns.Add(column);
        }

        internal int IndexOf(GridColumn column)
        {
            return _columns.IndexOf(column);
        }

        public IEnumerator<GridColumn> GetEnumerator()
        {
            return _columns.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }

    public class GridColumnReadOnlyCollection
    {
        private readonly List<GridColumn> _columns;

        internal GridColumnReadOnlyCollection(IEnumerable<GridColumn> columns)
        {
            _columns = columns.ToList();
        }

        public int Count
        {
            get { return _columns.Count; }
        }

        public GridColumn this[int index]
        {
            get { return _columns[index]; }
        }
    }
}

namespace DevExpress.XtraGrid
{
    public class GridSummaryItem
    {
        public string DisplayFormat { get; set; }

        public string FieldName { get; set; }

        public SummaryItemType SummaryType { get; set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
    }

    public class GridGroupSummaryItem : GridSummaryItem
    {
        internal GridColumn ShowInGroupColumnFooter { get; set; }
    }

    public class GridColumnSummaryItemCollection : List<GridColumnSummaryItem>
    {
        private readonly GridColumn _column;

        internal GridColumnSummaryItemCollection(GridColumn column)
        {
            _column = column;
        }

        public GridColumnSummaryItem Add(SummaryItemType type)
        {
            GridColumnSummaryItem item = new GridColumnSummaryItem { FieldName = _column.FieldName, SummaryType = type };
            Add(item);
            return item;
        }
    }

    public class GridGroupSummaryItemCollection : List<GridGroupSummaryItem>
    {
        public GridGroupSummaryItem Add(SummaryItemType type, string fieldName, GridColumn showInColumn, string displayFormat)
        {
            GridGroupSummaryItem item = new GridGroupSummaryItem { SummaryType = type, FieldName = fieldName, ShowInGroupColumnFooter = showInColumn, DisplayFormat = displayFormat };
            Add(item);
            return item;
        }
    }

    public class NavigatorButton
    {
        public bool Enabled { get; set; } = true;

        public bool Visible { get; set; } = true;
    }

    public class NavigatorButtons
    {
        public NavigatorButton Append { get; } = new NavigatorButton();

        public NavigatorButton CancelEdit { get; } = new NavigatorButton();

        public NavigatorButton Edit { get; } = new NavigatorButton();

        public NavigatorButton EndEdit { get; } = new NavigatorButton();

        public NavigatorButton NextPage { get; } = new NavigatorButton();

        public NavigatorButton PrevPage { get; } = new NavigatorButton();

        public NavigatorButton Remove { get; } = new NavigatorButton();
    }

    // The navigator is a renderer: it keeps its settings and is not drawn.
    public class ControlNavigator : Control
    {
        public NavigatorButtons Buttons { get; } = new NavigatorButtons();

        public BorderStyles ButtonStyle { get; set; }
    }

    public class ViewRepository : List<BaseView>
    {
    }

    public class GridLevelNodeCollection : List<KeyValuePair<string, BaseView>>
    {
        public void Add(string relationName, BaseView view)
        {
            Add(new KeyValuePair<string, BaseView>(relationName, view));
        }
    }

    public class GridLevelTree
    {
        public GridLevelNodeCollection Nodes { get; } = new GridLevelNodeCollection();
    }

    public class GridControl : Control, ISupportInitialize
    {
        private readonly DataGridView _table;
        private FindControl _find;
        private object _dataSource;
        private BaseView _mainView;
        private readonly Dictionary<GridColumn, int> _widths = new Dictionary<GridColumn, int>();
        private bool _syncing;
        private bool _syncPending;

        public GridControl()
        {
            _table = new DataGridView
            {
                Dock = DockStyle.Fill,
                VirtualMode = true,
                ReadOnly = true,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToOrderColumns = true,
                AllowDrop = true,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.FullRowSelect,
                BackgroundColor = SystemColors.Window
            };
            _table.CellValueNeeded += (sender, e) => e.Value = View.GetRowCellValue(e.RowIndex, ColumnAt(e.ColumnIndex));
            _table.CellFormatting += Table_CellFormatting;
            _table.SelectionChanged += Table_SelectionChanged;
            _table.ColumnHeaderMouseClick += Table_ColumnHeaderMouseClick;
            _table.ColumnDisplayIndexChanged += Table_ColumnDisplayIndexChanged;
            _table.MouseUp += Table_MouseUp;
            _table.ColumnWidthChanged += Table_ColumnWidthChanged;
            _table.DoubleClick += (sender, e) => View.RaiseDoubleClick(e);
            _table.DragEnter += (sender, e) => OnDragEnter(e);
            _table.DragOver += (sender, e) => OnDragOver(e);
            _table.DragDrop += (sender, e) => OnDragDrop(e);
            Controls.Add(_table);
        }

        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                if (View != null)
                {
                    View.DataSourceChanged();
                }
            }
        }

        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView = value;
                if (value != null)
                {
                    value.GridControl = this;
                    if (View != null)
                    {
                        _find?.Dispose();
                        _find = new FindControl(View);
                        Controls.Add(_find);
                        View.DataSourceChanged();
                    }
                }
            }
        }

        public ViewRepository ViewCollection
        {
            get { return Views; }
        }

        public ViewRepository Views { get; } = new ViewRepository();

        public GridLevelTree LevelTree { get; } = new GridLevelTree();

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        /// <summary>
        /// Always true in this stub, unlike DevExpress, where it is true only when the printing
        /// library can be loaded.
        /// </summary>
        public bool IsPrintingAvailable
        {
            get { return true; }
        }

        private GridView View
        {
            get { return _mainView as GridView; }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            RequestSync();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Sync();
        }

        internal void ShowFindPanel(bool visible)
        {
            if (_find != null)
            {
                _find.Visible = visible;
                if (!visible)
                {
                    _find.Controls[0].Text = string.Empty;
                }
            }
        }

        internal GridHitInfo CalcHitInfo(Point pt)
        {
            DataGridView.HitTestInfo hit = _table.HitTest(pt.X - _table.Left, pt.Y - _table.Top);
            bool inCell = hit.Type == DataGridViewHitTestType.Cell;
            return new GridHitInfo(inCell ? hit.RowIndex : GridView.InvalidRowHandle, inCell ? ColumnAt(hit.ColumnIndex) : null, inCell);
        }

        internal void BestFit(GridColumn column)
        {
            if (!IsHandleCreated)
            {
                return;
            }

            if (_syncPending)
            {
                Sync();
            }

            foreach (DataGridViewColumn tableColumn in _table.Columns.Cast<DataGridViewColumn>().Where(c => column == null || c.Tag == column))
            {
                _table.AutoResizeColumn(tableColumn.Index, DataGridViewAutoSizeColumnMode.DisplayedCells);
                _widths[(GridColumn)tableColumn.Tag] = tableColumn.Width;
            }
        }

        // The shown rows and columns follow the view once the window's messages are handled.
        internal void RequestSync()
        {
            if (IsHandleCreated && !_syncPending)
            {
                _syncPending = true;
                BeginInvoke((MethodInvoker)Sync);
            }
        }

        private void Sync()
        {
            _syncPending = false;
            GridView view = View;
            _syncing = true;
            try
            {
                _table.Columns.Clear();
                _table.RowCount = 0;
                if (view == null)
                {
                    return;
                }

                foreach (GridColumn stale in _widths.Keys.Where(c => view.Columns.IndexOf(c) < 0).ToList())
                {
                    _widths.Remove(stale);
                }

                _table.MultiSelect = view.OptionsSelection.MultiSelect;
                foreach (GridColumn column in view.ShownColumns)
                {
                    DataGridViewTextBoxColumn tableColumn = new DataGridViewTextBoxColumn { Name = column.FieldName, HeaderText = column.FieldName, Tag = column, SortMode = DataGridViewColumnSortMode.Programmatic };
                    int width;
                    if (_widths.TryGetValue(column, out width))
                    {
                        tableColumn.Width = width;
                    }

                    _table.Columns.Add(tableColumn);
                    tableColumn.HeaderCell.SortGlyphDirection = column.SortOrder == ColumnSortOrder.Ascending ? System.Windows.Forms.SortOrder.Ascending
                        : column.SortOrder == ColumnSortOrder.Descending ? System.Windows.Forms.SortOrder.Descending : System.Windows.Forms.SortOrder.None;
                }

                if (_table.Columns.Count == 0)
                {
                    return;
                }

                _table.RowCount = view.DataRowCount;
                if (view.FocusedRowHandle >= 0 && view.FocusedRowHandle < _table.RowCount)
                {
                    _table.CurrentCell = _table.Rows[view.FocusedRowHandle].Cells[0];
                }

                _table.ClearSelection();
                foreach (int row in view.GetSelectedRows().Where(r => r < _table.RowCount))
                {
                    _table.Rows[row].Selected = true;
                }
            }
            finally
            {
                _syncing = false;
            }
        }

        private GridColumn ColumnAt(int index)
        {
            return index >= 0 && index < _table.Columns.Count ? (GridColumn)_table.Columns[index].Tag : null;
        }

        private void Table_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null || e.RowIndex < 0)
            {
                return;
            }

            AppearanceObject appearance = View.RaiseRowCellStyle(e.RowIndex, column, e.Value);
            if (!appearance.ForeColor.IsEmpty)
            {
                e.CellStyle.ForeColor = appearance.ForeColor;
            }

            e.Value = column.DisplayFormat.Format(e.Value);
            e.FormattingApplied = true;
        }

        private void Table_SelectionChanged(object sender, EventArgs e)
        {
            if (!_syncing && View != null)
            {
                View.SelectionFromUser(_table.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index), _table.CurrentCell != null ? _table.CurrentCell.RowIndex : GridView.InvalidRowHandle);
            }
        }

        private void Table_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn column = ColumnAt(e.ColumnIndex);
            if (column == null)
            {
                return;
            }

            if (e.Button == MouseButtons.Left)
            {
                View.ToggleSort(column);
            }
            else if (e.Button == MouseButtons.Right)
            {
                Rectangle header = _table.GetCellDisplayRectangle(e.ColumnIndex, -1, false);
                View.ShowColumnMenu(column, _table, new Point(header.X + e.X, header.Y + e.Y));
            }
        }

        private void Table_ColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            GridColumn column = ColumnAt(e.Column.Index);
            if (!_syncing && column != null)
            {
                column.VisibleIndex = e.Column.DisplayIndex;
                View.RaiseColumnPositionChanged(column);
            }
        }

        private void Table_ColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (!_syncing)
            {
                _widths[(GridColumn)e.Column.Tag] = e.Column.Width;
            }
        }

        private void Table_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && ContextMenuStrip != null && _table.HitTest(e.X, e.Y).Type != DataGridViewHitTestType.ColumnHeader)
            {
                ContextMenuStrip.Show(_table, e.Location);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class CustomDrawObjectEventArgs : EventArgs
    {
        /// <summary>
        /// Info is never set, so it is always null here, unlike DevExpress, which passes the drawn
        /// object's information.
        /// </summary>
        public ObjectInfoArgs Info { get; }
    }

    public delegate void CustomDrawObjectEventHandler(object sender, CustomDrawObjectEventArgs e);

    public class FilterControlEventArgs : EventArgs
    {
        public FilterControlEventArgs(Control filterBuilder)
        {
            FilterBuilder = filterBuilder;
        }

        public Control FilterBuilder { get; }
    }

    public delegate void FilterControlEventHandler(object sender, FilterControlEventArgs e);

    public class ViewFilter
    {
        private readonly GridView _view;

        internal ViewFilter(GridView view)
        {
            _view = view;
        }

        public int Count
        {
            get { return _view.ColumnFilterCount; }
        }

        public CriteriaOperator NonColumnFilterCriteria
        {
            get { return _view.NonColumnFilter.Length > 0 ? new CriteriaOperator(_view.NonColumnFilter) : null; }
        }

        public void Clear()
        {
            _view.ActiveFilterString = string.Empty;
        }
    }

    public abstract class BaseView : Component, ISupportInitialize
    {
        public GridControl GridControl { get; set; }

        public abstract void PopulateColumns();

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public class GridHitInfo
    {
        internal GridHitInfo(int rowHandle, GridColumn column, bool inRowCell)
        {
            RowHandle = rowHandle;
            Column = column;
            InRowCell = inRowCell;
        }

        public GridColumn Column { get; }

        public bool InRowCell { get; }

        public int RowHandle { get; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        CellFocus
    }

    public enum GridMenuType
    {
        Column
    }

    public enum GridMultiSelectMode
    {
        RowSelect
    }

    public enum GroupFooterShowMode
    {
        Hidden,
        VisibleIfExpanded,
        VisibleAlways
    }

    public class FilterPopupDateEventArgs : EventArgs
    {
        internal FilterPopupDateEventArgs(GridColumn column)
        {
            Column = column;
        }

        public GridColumn Column { get; }

        public List<FilterDateElement> List { get; } = new List<FilterDateElement>();
    }

    public delegate void FilterPopupDateEventHandler(object sender, FilterPopupDateEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(GridMenuType menuType, GridViewMenu menu)
        {
            MenuType = menuType;
            Menu = menu;
        }

        public GridViewMenu Menu { get; }

        public GridMenuType MenuType { get; }
    }

    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        internal RowCellStyleEventArgs(GridColumn column, object cellValue, AppearanceObject appearance)
        {
            Column = column;
            CellValue = cellValue;
            Appearance = appearance;
        }

        public AppearanceObject Appearance { get; }

        public object CellValue { get; }

        public GridColumn Column { get; }
    }

    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    public class GridColumnSortInfoCollection
    {
        private readonly GridView _view;

        internal GridColumnSortInfoCollection(GridView view)
        {
            _view = view;
        }

        public int GroupCount
        {
            get { return _view.GroupCount; }
        }
    }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }

        public DefaultBoolean AllowDeleteRows { get; set; }

        public DefaultBoolean AllowFixedGroups { get; set; }

        public bool AllowIncrementalSearch { get; set; }

        public bool AutoExpandAllGroups { get; set; }

        public CacheRowValuesMode CacheValuesOnRowUpdating { get; set; }

        public bool Editable { get; set; } = true;

        public bool ReadOnly { get; set; }

        public bool SummariesIgnoreNullValues { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;

        public bool AllowGroup { get; set; } = true;

        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool ShowDetailTabs { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;

        public FilterEditorViewMode DefaultFilterEditorView { get; set; }

        public bool ShowAllTableValuesInFilterPopup { get; set; }

        public bool UseNewCustomFilterDialog { get; set; }
    }

    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        public bool AutoWidth { get; set; } = true;

        public bool ExpandAllDetails { get; set; }

        public bool ExpandAllGroups { get; set; } = true;

        public bool PrintDetails { get; set; }

        public bool PrintHorzLines { get; set; } = true;

        public bool PrintVertLines { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;

        public bool MultiSelect { get; set; }

        public GridMultiSelectMode MultiSelectMode { get; set; }
    }

    public class GridOptionsView
    {
        public bool ColumnAutoWidth { get; set; } = true;

        public GroupFooterShowMode GroupFooterShowMode { get; set; } = GroupFooterShowMode.VisibleIfExpanded;

        public bool ShowAutoFilterRow { get; set; }

        public bool ShowFooter { get; set; }

        public bool ShowGroupPanel { get; set; } = true;

        public DefaultBoolean ShowHorizontalLines { get; set; }

        public DefaultBoolean ShowVerticalLines { get; set; }

        public WaitAnimationOptions WaitAnimationOptions { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject ColumnFilterButton { get; } = new AppearanceObject();

        public AppearanceObject ColumnFilterButtonActive { get; } = new AppearanceObject();

        public AppearanceObject Empty { get; } = new AppearanceObject();

        public AppearanceObject EvenRow { get; } = new AppearanceObject();

        public AppearanceObject FilterCloseButton { get; } = new AppearanceObject();

        public AppearanceObject FilterPanel { get; } = new AppearanceObject();

        public AppearanceObject FixedLine { get; } = new AppearanceObject();

        public AppearanceObject FocusedCell { get; } = new AppearanceObject();

        public AppearanceObject FocusedRow { get; } = new AppearanceObject();

        public AppearanceObject FooterPanel { get; } = new AppearanceObject();

        public AppearanceObject GroupButton { get; } = new AppearanceObject();

        public AppearanceObject GroupFooter { get; } = new AppearanceObject();

        public AppearanceObject GroupPanel { get; } = new AppearanceObject();

        public AppearanceObject GroupRow { get; } = new AppearanceObject();

        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();

        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();

        public AppearanceObject HorzLine { get; } = new AppearanceObject();

        public AppearanceObject OddRow { get; } = new AppearanceObject();

        public AppearanceObject Preview { get; } = new AppearanceObject();

        public AppearanceObject Row { get; } = new AppearanceObject();

        public AppearanceObject RowSeparator { get; } = new AppearanceObject();

        public AppearanceObject SelectedRow { get; } = new AppearanceObject();

        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }

    public class GridView : BaseView
    {
        internal const int InvalidRowHandle = int.MinValue;

        private readonly List<GridColumn> _visible = new List<GridColumn>();
        private readonly List<GridColumn> _groups = new List<GridColumn>();
        private readonly List<GridColumn> _sorts = new List<GridColumn>();
        private readonly List<KeyValuePair<string, string>> _filters = new List<KeyValuePair<string, string>>();
        private readonly SortedSet<int> _selected = new SortedSet<int>();
        private DataView _rows;
        private int _focused = InvalidRowHandle;
        private string _findText = string.Empty;

        public GridView()
        {
            Columns = new GridColumnCollection(this);
            ActiveFilter = new ViewFilter(this);
        }

        public GridView(GridControl grid)
            : this()
        {
            GridControl = grid;
        }

        public GridColumnCollection Columns { get; }

        public ViewFilter ActiveFilter { get; }

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();

        public BorderStyles BorderStyle { get; set; }

        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public string GroupFormat { get; set; }

        public string Name { get; set; }

        public string ViewCaption { get; set; }

        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();

        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();

        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();

        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();

        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();

        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();

        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public GridGroupSummaryItemCollection GroupSummary { get; } = new GridGroupSummaryItemCollection();

        public GridColumnSortInfoCollection SortInfo
        {
            get { return new GridColumnSortInfoCollection(this); }
        }

        public int GroupCount
        {
            get { return _groups.Count; }
        }

        public GridColumnReadOnlyCollection GroupedColumns
        {
            get { return new GridColumnReadOnlyCollection(_groups); }
        }

        public GridColumnReadOnlyCollection SortedColumns
        {
            get { return new GridColumnReadOnlyCollection(_sorts); }
        }

        public int DataRowCount
        {
            get { return _rows != null ? _rows.Count : 0; }
        }

        /// <summary>
        /// Equals DataRowCount here because no group rows are kept, unlike DevExpress, where
        /// RowCount also counts group rows.
        /// </summary>
        public int RowCount
        {
            get { return DataRowCount; }
        }

        public int SelectedRowsCount
        {
            get { return _selected.Count; }
        }

        // Focusing a row selects it alone.
        public int FocusedRowHandle
        {
            get { return _focused; }
            set
            {
                _focused = value >= 0 && value < DataRowCount ? value : InvalidRowHandle;
                _selected.Clear();
                if (_focused != InvalidRowHandle)
                {
                    _selected.Add(_focused);
                }

                RequestSync();
            }
        }

        public bool IsFindPanelVisible { get; private set; }

        // The filter as criteria text: the columns' filters, then the rest, joined with And.
        public string ActiveFilterString
        {
            get { return string.Join(" And ", _filters.Select(f => f.Value).Concat(NonColumnFilter.Length > 0 ? new[] { NonColumnFilter } : new string[0])); }
            set
            {
                string old = ActiveFilterString;
                _filters.Clear();
                NonColumnFilter = string.Empty;
                string text = (value ?? string.Empty).Trim();
                if (text.Length > 0)
                {
                    List<string> nonColumn = new List<string>();
                    foreach (string part in SplitTopLevel(text, " Or ").Count > 1 ? new List<string> { text } : SplitTopLevel(text, " And "))
                    {
                        List<string> names = Regex.Matches(part, @"\[([^\]]*)\]").Cast<Match>().Select(m => m.Groups[1].Value).Distinct().ToList();
                        if (names.Count == 1)
                        {
                            string existing = GetColumnFilter(names[0]);
                            SetColumnFilterText(names[0], existing.Length > 0 ? existing + " And " + part : part);
                        }
                        else
                        {
                            nonColumn.Add(part);
                        }
                    }

                    NonColumnFilter = Grouped(string.Join(" And ", nonColumn));
                }

                FilterChanged(old);
            }
        }

        internal string NonColumnFilter { get; private set; } = string.Empty;

        internal int ColumnFilterCount
        {
            get { return _filters.Count; }
        }

        internal IEnumerable<GridColumn> ShownColumns
        {
            get { return _visible.Where(c => !_groups.Contains(c)); }
        }

        // The columns an export writes: the grouped ones first, then those shown.
        internal List<GridColumn> ExportColumns
        {
            get { return _groups.Concat(ShownColumns).ToList(); }
        }

        public event EventHandler ColumnFilterChanged;

        public event EventHandler ColumnPositionChanged;

        public event EventHandler DoubleClick;

        public event EventHandler EndGrouping;

        public event FilterControlEventHandler FilterEditorCreated;

        public event PopupMenuShowingEventHandler PopupMenuShowing;

        public event RowCellStyleEventHandler RowCellStyle;

        public event FilterPopupDateEventHandler ShowFilterPopupDate;

        // The filter panel is not drawn, so nothing asks to draw it.
        public event CustomDrawObjectEventHandler CustomDrawFilterPanel
        {
            add
            {
            }

            remove
            {
            }
        }

        public override void PopulateColumns()
        {
            PopulateColumns(SourceTable);
        }

        public void PopulateColumns(DataTable table)
        {
            Columns.Clear();
            if (table != null)
            {
                foreach (DataColumn dataColumn in table.Columns)
                {
                    GridColumn column = new GridColumn(this, dataColumn.ColumnName);
                    Columns.Add(column);
                    _visible.Add(column);
                }
            }

            RefreshRows();
        }

        /// <summary>
        /// BeginUpdate and EndUpdate do nothing in this stub, unlike DevExpress, where they hold
        /// off redrawing the view until EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
        }

        public void EndUpdate()
        {
        }

        public DataRow GetDataRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < DataRowCount ? _rows[rowHandle].Row : null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column)
        {
            DataRow row = GetDataRow(rowHandle);
            return row != null && column != null && row.Table.Columns.Contains(column.FieldName) ? row[column.FieldName] : null;
        }

        public int[] GetSelectedRows()
        {
            return _selected.ToArray();
        }

        /// <summary>
        /// Selects every row even when OptionsSelection.MultiSelect is off, unlike DevExpress,
        /// where SelectAll does nothing without multiple selection.
        /// </summary>
        public void SelectAll()
        {
            _selected.UnionWith(Enumerable.Range(0, DataRowCount));
            RequestSync();
        }

        public void ClearSelection()
        {
            _selected.Clear();
            RequestSync();
        }

        public void InvertRowSelection(int rowHandle)
        {
            if (rowHandle >= 0 && rowHandle < DataRowCount && !_selected.Remove(rowHandle))
            {
                _selected.Add(rowHandle);
            }

            RequestSync();
        }

        // Copies the selected rows' shown cells as tab-separated lines.
        public void CopyToClipboard()
        {
            List<GridColumn> columns = ShownColumns.ToList();
            string text = string.Join("\r\n", _selected.Select(row => string.Join("\t", columns.Select(c => c.DisplayFormat.Format(GetRowCellValue(row, c))))));
            if (text.Length > 0)
            {
                Clipboard.SetText(text);
            }
        }

        public void BestFitColumns()
        {
            BestFit(null);
        }

        public void ClearGrouping()
        {
            if (_groups.Count > 0)
            {
                _groups.Clear();
                GroupingChanged();
            }
        }

        // Group rows are not drawn, so every group stands expanded.
        public void ExpandAllGroups()
        {
        }

        public void CollapseAllGroups()
        {
        }

        // Detail rows are not drawn.
        public void SetMasterRowExpanded(int rowHandle, bool expanded)
        {
        }

        public void CollapseAllDetails()
        {
        }

        public void ClearColumnsFilter()
        {
            ActiveFilterString = string.Empty;
        }

        public void ShowFindPanel()
        {
            IsFindPanelVisible = true;
            if (GridControl != null && GridControl.MainView == this)
            {
                GridControl.ShowFindPanel(true);
            }
        }

        public void HideFindPanel()
        {
            IsFindPanelVisible = false;
            if (GridControl != null && GridControl.MainView == this)
            {
                GridControl.ShowFindPanel(false);
            }
        }

        /// <summary>
        /// Only a data cell gives a row and a column here; a header or empty area gives the invalid
        /// row handle and no column, unlike DevExpress, whose hit info also names the column under
        /// a header.
        /// </summary>
        public GridHitInfo CalcHitInfo(Point pt)
        {
            return GridControl != null && GridControl.MainView == this ? GridControl.CalcHitInfo(pt) : new GridHitInfo(InvalidRowHandle, null, false);
        }

        // A plain filter editor: the filter string in a text box; OK or Apply sets it.
        public void ShowFilterEditor(GridColumn defaultColumn)
        {
            using (Form form = new Form { Text = "Filter Editor", ClientSize = new Size(480, 64), FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false, StartPosition = FormStartPosition.CenterParent })
            {
                Panel builder = new Panel { Dock = DockStyle.Fill };
                TextBox text = new TextBox { Dock = DockStyle.Top, Text = ActiveFilterString };
                LayoutControl buttons = new LayoutControl { Dock = DockStyle.Bottom, Height = 32, FlowDirection = FlowDirection.RightToLeft };
                SimpleButton apply = new SimpleButton { Name = "sbApply", Text = "Apply" };
                apply.Click += (sender, e) => ActiveFilterString = text.Text;
                buttons.Controls.Add(new SimpleButton { Name = "sbCancel", Text = "Cancel", DialogResult = DialogResult.Cancel });
                buttons.Controls.Add(new SimpleButton { Name = "sbOK", Text = "OK", DialogResult = DialogResult.OK });
                buttons.Controls.Add(apply);
                builder.Controls.Add(buttons);
                builder.Controls.Add(text);
                form.Controls.Add(builder);
                FilterEditorCreated?.Invoke(this, new FilterControlEventArgs(builder));
                if (form.ShowDialog(GridControl != null ? GridControl.FindForm() : null) == DialogResult.OK)
                {
                    ActiveFilterString = text.Text;
                }
            }
        }

        // Writes a header line and the rows the view holds, grouped columns first, each value as
        // text (stored value or shown text) between the separator, quoted where asked for.
        public void ExportToText(string path, TextExportOptions options)
        {
            List<GridColumn> columns = ExportColumns;
            StringBuilder text = new StringBuilder();
            text.Append(string.Join(options.Separator, columns.Select(c => Quote(c.FieldName, options)))).Append("\r\n");
            for (int row = 0; row < DataRowCount; row++)
            {
                text.Append(string.Join(options.Separator, columns.Select(c => Quote(CellText(row, c, options.TextExportMode), options)))).Append("\r\n");
            }

            File.WriteAllText(path, text.ToString());
        }

        internal void DataSourceChanged()
        {
            if (Columns.Count == 0)
            {
                PopulateColumns();
            }
            else
            {
                RefreshRows();
            }
        }

        internal void ColumnsCleared()
        {
            bool grouped = _groups.Count > 0;
            _visible.Clear();
            _groups.Clear();
            _sorts.Clear();
            RefreshRows();
            if (grouped)
            {
                EndGrouping?.Invoke(this, EventArgs.Empty);
            }
        }

        internal bool IsColumnVisible(GridColumn column)
        {
            return _visible.Contains(column);
        }

        internal void SetColumnVisible(GridColumn column, bool visible)
        {
            if (!visible)
            {
                _visible.Remove(column);
            }
            else if (!_visible.Contains(column))
            {
                _visible.Add(column);
            }

            RequestSync();
        }

        // The position among the shown columns; -1 while hidden or grouped.
        internal int GetVisibleIndex(GridColumn column)
        {
            return ShownColumns.ToList().IndexOf(column);
        }

        internal void SetVisibleIndex(GridColumn column, int index)
        {
            _visible.Remove(column);
            if (index >= 0)
            {
                List<GridColumn> shown = ShownColumns.ToList();
                _visible.Insert(index < shown.Count ? _visible.IndexOf(shown[index]) : _visible.Count, column);
            }

            RequestSync();
        }

        internal int GetGroupIndex(GridColumn column)
        {
            return _groups.IndexOf(column);
        }

        internal void SetGroupIndex(GridColumn column, int index)
        {
            int old = _groups.IndexOf(column);
            _groups.Remove(column);
            if (index >= 0)
            {
                _groups.Insert(Math.Min(index, _groups.Count), column);
            }

            if (old != _groups.IndexOf(column))
            {
                GroupingChanged();
            }
        }

        internal int GetSortIndex(GridColumn column)
        {
            return _sorts.IndexOf(column);
        }

        internal void SetSortIndex(GridColumn column, int index)
        {
            _sorts.Remove(column);
            if (index < 0)
            {
                column.StoredSortOrder = ColumnSortOrder.None;
            }
            else
            {
                _sorts.Insert(Math.Min(index, _sorts.Count), column);
                if (column.StoredSortOrder == ColumnSortOrder.None)
                {
                    column.StoredSortOrder = ColumnSortOrder.Ascending;
                }
            }

            RefreshRows();
        }

        internal void SetSortOrder(GridColumn column, ColumnSortOrder order)
        {
            column.StoredSortOrder = order;
            if (order == ColumnSortOrder.None)
            {
                _sorts.Remove(column);
            }
            else if (!_sorts.Contains(column))
            {
                _sorts.Add(column);
            }

            RefreshRows();
        }

        internal string GetColumnFilter(string fieldName)
        {
            return _filters.Where(f => f.Key == fieldName).Select(f => f.Value).FirstOrDefault() ?? string.Empty;
        }

        internal void SetColumnFilter(string fieldName, string filter)
        {
            string old = ActiveFilterString;
            SetColumnFilterText(fieldName, filter);
            FilterChanged(old);
        }

        internal void SetFindText(string text)
        {
            _findText = text;
            RefreshRows();
        }

        internal void SelectionFromUser(IEnumerable<int> rows, int focused)
        {
            _selected.Clear();
            _selected.UnionWith(rows);
            _focused = focused;
        }

        internal void BestFit(GridColumn column)
        {
            if (GridControl != null && GridControl.MainView == this)
            {
                GridControl.BestFit(column);
            }
        }

        internal void ToggleSort(GridColumn column)
        {
            ColumnSortOrder order = column.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (GridColumn other in _sorts.Where(c => c != column).ToList())
            {
                other.StoredSortOrder = ColumnSortOrder.None;
                _sorts.Remove(other);
            }

            column.SortOrder = order;
        }

        internal void RaiseDoubleClick(EventArgs e)
        {
            DoubleClick?.Invoke(this, e);
        }

        internal void RaiseColumnPositionChanged(GridColumn column)
        {
            ColumnPositionChanged?.Invoke(column, EventArgs.Empty);
        }

        internal AppearanceObject RaiseRowCellStyle(int rowHandle, GridColumn column, object value)
        {
            AppearanceObject appearance = new AppearanceObject();
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(column, value, appearance));
            return appearance;
        }

        // The column menu: PopupMenuShowing may hide its items before it is shown.
        internal void ShowColumnMenu(GridColumn column, Control control, Point location)
        {
            if (!OptionsMenu.EnableColumnMenu)
            {
                return;
            }

            GridViewColumnMenu menu = new GridViewColumnMenu();
            menu.Items.Add(new DXMenuItem("Sort Ascending", () => { ToggleSort(column); column.SortOrder = ColumnSortOrder.Ascending; }));
            menu.Items.Add(new DXMenuItem("Sort Descending", () => { ToggleSort(column); column.SortOrder = ColumnSortOrder.Descending; }));
            menu.Items.Add(new DXMenuItem("Clear Sorting", () => column.SortOrder = ColumnSortOrder.None));
            if (OptionsCustomization.AllowGroup)
            {
                menu.Items.Add(new DXMenuItem("Group By This Column", () => column.GroupIndex = GroupCount));
            }

            if (OptionsCustomization.AllowQuickHideColumns)
            {
                menu.Items.Add(new DXMenuItem("Remove This Column", () => { column.Visible = false; RaiseColumnPositionChanged(column); }));
            }

            menu.Items.Add(new DXMenuItem("Best Fit", column.BestFit));
            if (OptionsCustomization.AllowFilter && column.OptionsFilter.AllowFilter)
            {
                menu.Items.Add(new DXMenuItem("Filter...", () => ShowFilterPopup(column, control, location)));
            }

            if (OptionsFilter.AllowFilterEditor)
            {
                menu.Items.Add(new DXMenuItem("Filter Editor...", () => ShowFilterEditor(column)));
            }

            PopupMenuShowing?.Invoke(this, new PopupMenuShowingEventArgs(GridMenuType.Column, menu));
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (DXMenuItem item in menu.Items.Where(i => i.Visible))
            {
                strip.Items.Add(item.Caption, null, (sender, e) => item.Click());
            }

            strip.Show(control, location);
        }

        // A date column's filter popup lists the dates the view offers (ShowFilterPopupDate adds
        // to them); any other column is filtered in the filter editor.
        private void ShowFilterPopup(GridColumn column, Control control, Point location)
        {
            DataTable table = SourceTable;
            bool isDate = table != null && table.Columns.Contains(column.FieldName) && table.Columns[column.FieldName].DataType == typeof(DateTime);
            if (!isDate || column.OptionsFilter.FilterPopupMode == FilterPopupMode.CheckedList)
            {
                ShowFilterEditor(column);
                return;
            }

            FilterPopupDateEventArgs args = new FilterPopupDateEventArgs(column);
            ShowFilterPopupDate?.Invoke(this, args);
            ContextMenuStrip strip = new ContextMenuStrip();
            strip.Items.Add("(All)", null, (sender, e) => column.ClearFilter());
            foreach (FilterDateElement element in args.List)
            {
                strip.Items.Add(element.Caption, null, (sender, e) => SetColumnFilter(column.FieldName, element.Criteria.ToString()));
            }

            strip.Show(control, location);
        }

        private DataTable SourceTable
        {
            get
            {
                if (GridControl == null || GridControl.MainView != this)
                {
                    return null;
                }

                DataView view = GridControl.DataSource as DataView;
                return view != null ? view.Table : GridControl.DataSource as DataTable;
            }
        }

        private void SetColumnFilterText(string fieldName, string filter)
        {
            int index = _filters.FindIndex(f => f.Key == fieldName);
            KeyValuePair<string, string> entry = new KeyValuePair<string, string>(fieldName, Grouped(filter));
            if (string.IsNullOrWhiteSpace(filter))
            {
                if (index >= 0)
                {
                    _filters.RemoveAt(index);
                }
            }
            else if (index >= 0)
            {
                _filters[index] = entry;
            }
            else
            {
                _filters.Add(entry);
            }
        }

        private void FilterChanged(string old)
        {
            if (old != ActiveFilterString)
            {
                RefreshRows();
                ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void GroupingChanged()
        {
            RefreshRows();
            EndGrouping?.Invoke(this, EventArgs.Empty);
        }

        private void RequestSync()
        {
            if (GridControl != null && GridControl.MainView == this)
            {
                GridControl.RequestSync();
            }
        }

        // Orders and filters the source rows; the first row is then focused and selected.
        private void RefreshRows()
        {
            DataTable table = SourceTable;
            if (table == null)
            {
                _rows = null;
            }
            else
            {
                if (_rows == null || _rows.Table != table)
                {
                    _rows = new DataView(table);
                }

                _rows.Sort = string.Join(", ", _groups.Concat(_sorts.Where(c => !_groups.Contains(c)))
                    .Where(c => table.Columns.Contains(c.FieldName))
                    .Select(c => "[" + Escape(c.FieldName) + "]" + (c.SortOrder == ColumnSortOrder.Descending ? " DESC" : " ASC")));
                string find = FindFilter(table);
                try
                {
                    _rows.RowFilter = string.Join(" AND ", new[] { ToRowFilter(ActiveFilterString), find }.Where(f => f.Length > 0).Select(f => "(" + f + ")"));
                }
                catch (InvalidExpressionException)
                {
                    _rows.RowFilter = find;
                }
            }

            FocusedRowHandle = DataRowCount > 0 ? 0 : InvalidRowHandle;
        }

        private string FindFilter(DataTable table)
        {
            if (!IsFindPanelVisible || string.IsNullOrWhiteSpace(_findText))
            {
                return string.Empty;
            }

            string pattern = "'%" + Regex.Replace(_findText.Trim().Replace("'", "''"), @"[\*%\[\]]", "[$0]") + "%'";
            return string.Join(" OR ", table.Columns.Cast<DataColumn>().Select(c => "Convert([" + Escape(c.ColumnName) + "], 'System.String') LIKE " + pattern));
        }

        // Criteria text to a data view row filter: typed number suffixes dropped, the string
        // functions as LIKE, Between as a range, IsNull and IsNullOrEmpty as null tests.
        private static string ToRowFilter(string criteria)
        {
            string filter = Regex.Replace(criteria, @"\b(\d+(?:\.\d+)?)[mMsSdDfFlLuU]\b", "$1");
            filter = Regex.Replace(filter, @"(Contains|StartsWith|EndsWith)\((\[[^\]]*\]),\s*'((?:[^']|'')*)'\)", m =>
            {
                string value = Regex.Replace(m.Groups[3].Value, @"[\*%\[\]]", "[$0]");
                string function = m.Groups[1].Value;
                return m.Groups[2].Value + " LIKE '" + (function == "StartsWith" ? string.Empty : "%") + value + (function == "EndsWith" ? string.Empty : "%") + "'";
            });
            filter = Regex.Replace(filter, @"Between\((\[[^\]]*\]),\s*([^,]+),\s*([^)]+)\)", "($1 >= $2 AND $1 <= $3)");
            filter = Regex.Replace(filter, @"IsNullOrEmpty\((\[[^\]]*\])\)", "($1 IS NULL OR Convert($1, 'System.String') = '')");
            return Regex.Replace(filter, @"IsNull\((\[[^\]]*\])\)", "$1 IS NULL");
        }

        // The value as it is stored, or in Text mode as the cell shows it.
        private string CellText(int row, GridColumn column, TextExportMode mode)
        {
            object value = GetRowCellValue(row, column);
            return mode == TextExportMode.Text ? column.DisplayFormat.Format(value) : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private static string Escape(string name)
        {
            return name.Replace("\\", "\\\\").Replace("]", "\\]");
        }

        private static string Quote(string text, TextExportOptions options)
        {
            string separator = options.Separator ?? string.Empty;
            bool quote = options.QuoteStringsWithSeparators
                && ((separator.Length > 0 && text.Contains(separator)) || text.IndexOfAny(new[] { '"', '\r', '\n' }) >= 0);
            return quote ? "\"" + text.Replace("\"", "\"\"") + "\"" : text;
        }

        // A filter with Or at its top level is bracketed, so that it can stand beside others.
        private static string Grouped(string filter)
        {
            return !string.IsNullOrWhiteSpace(filter) && SplitTopLevel(filter, " Or ").Count > 1 ? "(" + filter + ")" : filter;
        }

        // Splits at a separator standing outside quotes and brackets.
        private static List<string> SplitTopLevel(string text, string separator)
        {
            List<string> parts = new List<string>();
            int depth = 0;
            int start = 0;
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                if (c == '\'')
                {
                    quoted = !quoted;
                }
                else if (!quoted && (c == '(' || c == '['))
                {
                    depth++;
                }
                else if (!quoted && (c == ')' || c == ']'))
                {
                    depth--;
                }
                else if (!quoted && depth == 0 && string.Compare(text, i, separator, 0, separator.Length, StringComparison.OrdinalIgnoreCase) == 0)
                {
                    parts.Add(text.Substring(start, i - start).Trim());
                    start = i + separator.Length;
                    i = start - 1;
                }
            }

            parts.Add(text.Substring(start).Trim());
            return parts.Where(p => p.Length > 0).ToList();
        }
    }
}
