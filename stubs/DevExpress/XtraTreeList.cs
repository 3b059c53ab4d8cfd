// Plain stand-in for the DevExpress WinForms controls used by 003 (SmartView): the tree list. It
// holds nodes with their values, Tag, Level, check state, parent and children, focus and selection,
// and shows the visible ones in a tree view (sorted by the sorted column, filtered by the auto
// filter row, the selection drawn through NodeCellStyle). Focusing a node raises
// FocusedNodeChanged; a user's check (or PerformCheck) raises AfterCheckNode.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Data;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Data
{
    public enum UnboundColumnType
    {
        String
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public enum AutoFilterCondition
    {
        Contains
    }

    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
    }

    public class TreeListOptionsColumnFilter
    {
        public AutoFilterCondition AutoFilterCondition { get; set; }
    }

    public class TreeListColumn
    {
        private bool _visible;
        private SortOrder _sortOrder;

        internal TreeList TreeList { get; set; }

        public bool AllowIncrementalSearch { get; set; } = true;

        public string Caption { get; set; }

        public string FieldName { get; set; }

        public int MinWidth { get; set; }

        public string Name { get; set; }

        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();

        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();

        public SortOrder SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; Changed(); }
        }

        public UnboundColumnType UnboundType { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Changed(); }
        }

        public int VisibleIndex { get; set; } = -1;

        public int Width { get; set; }

        private void Changed()
        {
            if (TreeList != null)
            {
                TreeList.RequestSync();
            }
        }
    }

    public class TreeListColumnCollection : List<TreeListColumn>
    {
        private readonly TreeList _treeList;

        internal TreeListColumnCollection(TreeList treeList)
        {
            _treeList = treeList;
        }

        // A column is found by its field name, else by its name.
        public TreeListColumn this[string name]
        {
            get { return this.FirstOrDefault(c => c.FieldName == name) ?? this.FirstOrDefault(c => c.Name == name); }
        }

        public new void AddRange(IEnumerable<TreeListColumn> columns)
        {
            foreach (TreeListColumn column in columns)
            {
                column.TreeList = _treeList;
                Add(column);
            }

            _treeList.RequestSync();
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    public class TreeListNode
    {
        private object[] _values;
        private bool _visible = true;
        private CheckState _checkState;

        internal TreeListNode(TreeList treeList, TreeListNode parent, object nodeData)
        {
            TreeList = treeList;
            ParentNode = parent;
            _values = nodeData as object[] ?? new[] { nodeData };
            Nodes = new TreeListNodes(treeList, this);
        }

        internal TreeList TreeList { get; }

        internal bool Expanded { get; private set; }

        public TreeListNode ParentNode { get; internal set; }

        public TreeListNodes Nodes { get; }

        public int Level
        {
            get { return ParentNode == null ? 0 : ParentNode.Level + 1; }
        }

        public object Tag { get; set; }

        public int StateImageIndex { get; set; } = -1;

        public CheckState CheckState
        {
            get { return _checkState; }
            set { _checkState = value; TreeList.RequestSync(); }
        }

        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; TreeList.RequestSync(); }
        }

        public bool Selected
        {
            get { return TreeList.Selection.Contains(this); }
            set { TreeList.Selection.Set(this, value); }
        }

        // The column is a TreeListColumn, its index or its field name.
        public string GetDisplayText(object column)
        {
            int index = TreeList.IndexOfColumn(column);
            // The text is the raw value through Convert.ToString in the current culture, whereas
            // DevExpress formats it through the column's display format and editor.
            return index >= 0 && index < _values.Length ? Convert.ToString(_values[index], CultureInfo.CurrentCulture) : string.Empty;
        }

        public void SetValue(object column, object value)
        {
            int index = TreeList.IndexOfColumn(column);
            if (index < 0)
            {
                return;
            }

            if (index >= _values.Length)
            {
                Array.Resize(ref _values, index + 1);
            }

            _values[index] = value;
            TreeList.RequestSync();
        }

        public void ExpandAll()
        {
            SetExpanded(true);
            foreach (TreeListNode child in Nodes)
            {
                child.ExpandAll();
            }
        }

        internal void SetExpanded(bool expanded)
        {
            if (Expanded == expanded || Nodes.Count == 0)
            {
                return;
            }

            Expanded = expanded;
            TreeList.RequestSync();
            TreeList.RaiseExpandedChanged(this);
        }

        internal bool Contains(TreeListNode node)
        {
            for (TreeListNode n = node; n != null; n = n.ParentNode)
            {
                if (n == this)
                {
                    return true;
                }
            }

            return false;
        }
    }

    public class TreeListNodes : IEnumerable<TreeListNode>
    {
        private readonly List<TreeListNode> _nodes = new List<TreeListNode>();
        private readonly TreeList _treeList;
        private readonly TreeListNode _owner;

        internal TreeListNodes(TreeList treeList, TreeListNode owner)
        {
            _treeList = treeList;
            _owner = owner;
        }

        public int Count
        {
            get { return _nodes.Count; }
        }

        public TreeListNode this[int index]
        {
            get { return _nodes[index]; }
        }

        public TreeListNode Add(object nodeData)
        {
            TreeListNode node = new TreeListNode(_treeList, _owner, nodeData);
            _nodes.Add(node);
            _treeList.RequestSync();
            return node;
        }

        // Removes the node from wherever it stands in this tree.
        public void Remove(TreeListNode node)
        {
            TreeListNodes owner = node.ParentNode == null ? _treeList.Nodes : node.ParentNode.Nodes;
            if (owner._nodes.Remove(node))
            {
                _treeList.NodeRemoved(node);
            }
        }

        public void Clear()
        {
            List<TreeListNode> removed = _nodes.ToList();
            _nodes.Clear();
            foreach (TreeListNode node in removed)
            {
                _treeList.NodeRemoved(node);
            }
        }

        public IEnumerator<TreeListNode> GetEnumerator()
        {
            return _nodes.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    public class TreeListCellToolTipInfo
    {
        /// <summary>
        /// The constructor ignores its node, column and object, and the class keeps none of them,
        /// whereas the DevExpress class holds them for the tool tip it describes.
        /// </summary>
        public TreeListCellToolTipInfo(TreeListNode node, TreeListColumn column, object obj)
        {
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum DrawFocusRectStyle
    {
        None
    }

    public enum FilterMode
    {
        Smart
    }

    public enum ShowFilterPanelMode
    {
        Never
    }

    public enum HitInfoType
    {
        None,
        Cell
    }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node)
        {
            Node = node;
        }

        public TreeListNode Node { get; }
    }

    public delegate void NodeEventHandler(object sender, NodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode node)
            : base(node)
        {
        }
    }

    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, AppearanceObject appearance)
            : base(node)
        {
            Appearance = appearance;
        }

        public AppearanceObject Appearance { get; }
    }

    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node, TreeListColumn column, Point point)
        {
            Node = node;
            Column = column;
            MousePoint = point;
            HitInfoType = node != null ? HitInfoType.Cell : HitInfoType.None;
        }

        public TreeListColumn Column { get; }

        public HitInfoType HitInfoType { get; }

        public Point MousePoint { get; }

        public TreeListNode Node { get; }
    }

    public class TreeListMultiSelection
    {
        private readonly List<TreeListNode> _nodes = new List<TreeListNode>();
        private readonly TreeList _treeList;

        internal TreeListMultiSelection(TreeList treeList)
        {
            _treeList = treeList;
        }

        public int Count
        {
            get { return _nodes.Count; }
        }

        public TreeListNode this[int index]
        {
            get { return _nodes[index]; }
        }

        internal bool Contains(TreeListNode node)
        {
            return _nodes.Contains(node);
        }

        internal void Set(TreeListNode node, bool selected)
        {
            if (!selected)
            {
                _nodes.Remove(node);
            }
            else if (!_nodes.Contains(node))
            {
                if (!_treeList.OptionsSelection.MultiSelect)
                {
                    _nodes.Clear();
                }

                _nodes.Add(node);
            }

            _treeList.RequestSync();
        }

        internal void RemoveWhere(Predicate<TreeListNode> match)
        {
            _nodes.RemoveAll(match);
        }

        internal void Clear()
        {
            _nodes.Clear();
        }
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
    }

    public class TreeListOptionsBehavior
    {
        public bool AutoChangeParent { get; set; } = true;

        public bool Editable { get; set; } = true;

        public bool ImmediateEditor { get; set; } = true;

        public bool PopulateServiceColumns { get; set; }
    }

    public class TreeListOptionsFilter
    {
        public FilterMode FilterMode { get; set; }
    }

    public class TreeListOptionsFind
    {
        public bool AllowIncrementalSearch { get; set; }

        public bool ExpandNodesOnIncrementalSearch { get; set; }
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;

        public bool EnableFooterMenu { get; set; } = true;

        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;

        public bool EnableAppearanceFocusedRow { get; set; } = true;

        public bool KeepSelectedOnClick { get; set; } = true;

        public bool MultiSelect { get; set; }
    }

    public class TreeListOptionsView
    {
        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public bool ShowAutoFilterRow { get; set; }

        public bool ShowButtons { get; set; } = true;

        public bool ShowCheckBoxes { get; set; }

        public bool ShowColumns { get; set; } = true;

        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

        public bool ShowHorzLines { get; set; } = true;

        public bool ShowIndicator { get; set; } = true;

        public bool ShowRoot { get; set; } = true;

        public bool ShowVertLines { get; set; } = true;
    }

    public class TreeList : Control, ISupportInitialize
    {
        private readonly TreeView _view = new TreeView { Dock = DockStyle.Fill, HideSelection = false, DrawMode = TreeViewDrawMode.OwnerDrawText };
        private readonly TextBox _filterBox = new TextBox { Dock = DockStyle.Top, Visible = false };
        private TreeListNode _focused;
        private bool _syncing;
        private bool _syncPending;

        public TreeList()
        {
            Nodes = new TreeListNodes(this, null);
            Columns = new TreeListColumnCollection(this);
            Selection = new TreeListMultiSelection(this);
            Controls.Add(_view);
            Controls.Add(_filterBox);
            _filterBox.TextChanged += (sender, e) => RequestSync();
            _view.MouseDown += View_MouseDown;
            _view.MouseMove += (sender, e) => OnMouseMove(ToTreeList(e));
            _view.MouseUp += (sender, e) => OnMouseUp(ToTreeList(e));
            _view.DoubleClick += (sender, e) => OnDoubleClick(e);
            _view.AfterSelect += View_AfterSelect;
            _view.AfterCheck += View_AfterCheck;
            _view.AfterExpand += (sender, e) => ViewExpandedChanged(e.Node, true);
            _view.AfterCollapse += (sender, e) => ViewExpandedChanged(e.Node, false);
            _view.DrawNode += View_DrawNode;
        }

        /// <summary>
        /// Appearance, BorderStyle, LookAndFeel, StateImageList, ToolTipController and most Options
        /// settings are only stored in this stub. The control itself reads just ShowAutoFilterRow,
        /// ShowCheckBoxes, ShowRoot, ShowButtons and MultiSelect, while DevExpress applies them all
        /// to its drawing and behaviour.
        /// </summary>
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();

        public BorderStyles BorderStyle { get; set; }

        public TreeListColumnCollection Columns { get; }

        public TreeListNodes Nodes { get; }

        public TreeListMultiSelection Selection { get; }

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();

        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();

        public TreeListOptionsFind OptionsFind { get; } = new TreeListOptionsFind();

        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();

        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();

        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();

        public object StateImageList { get; set; }

        public ToolTipController ToolTipController { get; set; }

        public TreeListNode FocusedNode
        {
            get { return _focused; }
            set { SetFocusedNode(value); }
        }

        public event NodeEventHandler AfterCheckNode;

        public event NodeEventHandler AfterCollapse;

        public event NodeEventHandler AfterExpand;

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;

        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
        {
            return (parentNode == null ? Nodes : parentNode.Nodes).Add(nodeData);
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, CheckState checkState)
        {
            TreeListNode node = AppendNode(nodeData, parentNode);
            node.CheckState = checkState;
            return node;
        }

        public void ClearNodes()
        {
            Nodes.Clear();
        }

        // Focusing a node selects it alone and raises FocusedNodeChanged.
        public void SetFocusedNode(TreeListNode node)
        {
            if (node == _focused)
            {
                return;
            }

            _focused = node;
            Selection.Clear();
            if (node != null)
            {
                Selection.Set(node, true);
            }

            RequestSync();
            FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(node));
        }

        // Checks or unchecks the node as a user's click on its check box does.
        public void PerformCheck(TreeListNode node)
        {
            node.Checked = !node.Checked;
            AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
        }

        /// <summary>
        /// BeginSort is empty in this stub, so nothing is held back, whereas in DevExpress it
        /// suspends re-sorting until EndSort.
        /// </summary>
        public void BeginSort()
        {
        }

        public void EndSort()
        {
            RequestSync();
        }

        public void ClearColumnsFilter()
        {
            _filterBox.Text = string.Empty;
        }

        /// <summary>
        /// The hit's column is always the first column, and its type is only Cell or None.
        /// DevExpress instead reports the column under the point and hit types such as column
        /// headers, buttons and check boxes.
        /// </summary>
        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            TreeNode viewNode = _view.GetNodeAt(pt.X - _view.Left, pt.Y - _view.Top);
            return new TreeListHitInfo(viewNode != null ? (TreeListNode)viewNode.Tag : null, Columns.FirstOrDefault(), pt);
        }

        /// <summary>
        /// BeginInit is empty in this stub, whereas in DevExpress it suspends layout and updates
        /// until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            RequestSync();
        }

        internal int IndexOfColumn(object column)
        {
            if (column is int)
            {
                return (int)column;
            }

            TreeListColumn treeColumn = column as TreeListColumn ?? Columns[column as string];
            return treeColumn != null ? Columns.IndexOf(treeColumn) : -1;
        }

        internal void RaiseExpandedChanged(TreeListNode node)
        {
            (node.Expanded ? AfterExpand : AfterCollapse)?.Invoke(this, new NodeEventArgs(node));
        }

        // A removed node leaves the selection, and the focus if it held it.
        internal void NodeRemoved(TreeListNode node)
        {
            Selection.RemoveWhere(node.Contains);
            if (_focused != null && node.Contains(_focused))
            {
                _focused = null;
                FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(null));
            }

            RequestSync();
        }

        // The tree view follows the nodes once the window's messages are handled.
        internal void RequestSync()
        {
            if (IsHandleCreated && !_syncPending)
            {
                _syncPending = true;
                BeginInvoke((MethodInvoker)Sync);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Sync();
        }

        private void Sync()
        {
            _syncPending = false;
            _syncing = true;
            try
            {
                _filterBox.Visible = OptionsView.ShowAutoFilterRow;
                _view.CheckBoxes = OptionsView.ShowCheckBoxes;
                _view.ShowRootLines = OptionsView.ShowRoot;
                _view.ShowPlusMinus = OptionsView.ShowButtons;
                _view.BeginUpdate();
                _view.Nodes.Clear();
                AddViewNodes(_view.Nodes, Nodes);
                _view.EndUpdate();
            }
            finally
            {
                _syncing = false;
            }
        }

        private void AddViewNodes(TreeNodeCollection target, TreeListNodes nodes)
        {
            // Only the first column with a sort order is used, and nodes are ordered by display
            // text ignoring case. DevExpress can sort by several columns and compares the cell
            // values themselves.
            TreeListColumn sortColumn = Columns.FirstOrDefault(c => c.SortOrder != SortOrder.None);
            IEnumerable<TreeListNode> shown = nodes.Where(n => n.Visible && Matches(n));
            if (sortColumn != null)
            {
                shown = sortColumn.SortOrder == SortOrder.Ascending
                    ? shown.OrderBy(n => n.GetDisplayText(sortColumn), StringComparer.CurrentCultureIgnoreCase)
                    : shown.OrderByDescending(n => n.GetDisplayText(sortColumn), StringComparer.CurrentCultureIgnoreCase);
            }

            List<TreeListColumn> textColumns = Columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex).ToList();
            foreach (TreeListNode node in shown)
            {
                // All visible columns are joined into a single text line four spaces apart,
                // ignoring Width, MinWidth and Caption, with no column headers. DevExpress draws
                // each value in its own column cell.
                TreeNode viewNode = new TreeNode(string.Join("    ", textColumns.Select(c => node.GetDisplayText(c)))) { Tag = node, Checked = node.Checked };
                target.Add(viewNode);
                AddViewNodes(viewNode.Nodes, node.Nodes);
                if (node.Expanded)
                {
                    viewNode.Expand();
                }

                if (node == _focused)
                {
                    _view.SelectedNode = viewNode;
                }
            }
        }

        private bool Matches(TreeListNode node)
        {
            // One filter box is matched against the first column's text only, and a node is kept
            // when it or any descendant contains the text. The DevExpress auto filter row takes a
            // condition for each column.
            string filter = _filterBox.Visible ? _filterBox.Text : string.Empty;
            return filter.Length == 0
                || node.GetDisplayText(0).IndexOf(filter, StringComparison.CurrentCultureIgnoreCase) >= 0
                || node.Nodes.Any(Matches);
        }

        private void View_MouseDown(object sender, MouseEventArgs e)
        {
            TreeViewHitTestInfo hit = _view.HitTest(e.Location);
            if (hit.Node != null && hit.Location != TreeViewHitTestLocations.PlusMinus && e.Button == MouseButtons.Left)
            {
                TreeListNode node = (TreeListNode)hit.Node.Tag;
                if ((ModifierKeys & Keys.Control) == Keys.Control && OptionsSelection.MultiSelect)
                {
                    node.Selected = !node.Selected;
                }
                else
                {
                    SetFocusedNode(node);
                }
            }

            OnMouseDown(ToTreeList(e));
        }

        private MouseEventArgs ToTreeList(MouseEventArgs e)
        {
            return new MouseEventArgs(e.Button, e.Clicks, e.X + _view.Left, e.Y + _view.Top, e.Delta);
        }

        private void View_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if (!_syncing && e.Action == TreeViewAction.ByKeyboard)
            {
                SetFocusedNode((TreeListNode)e.Node.Tag);
            }
        }

        private void View_AfterCheck(object sender, TreeViewEventArgs e)
        {
            TreeListNode node = (TreeListNode)e.Node.Tag;
            if (!_syncing && node.Checked != e.Node.Checked)
            {
                PerformCheck(node);
            }
        }

        private void ViewExpandedChanged(TreeNode viewNode, bool expanded)
        {
            if (!_syncing)
            {
                ((TreeListNode)viewNode.Tag).SetExpanded(expanded);
            }
        }

        private void View_DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            if (e.Bounds.IsEmpty)
            {
                return;
            }

            TreeListNode node = (TreeListNode)e.Node.Tag;
            AppearanceObject appearance = new AppearanceObject
            {
                BackColor = node.Selected ? SystemColors.Highlight : _view.BackColor,
                ForeColor = node.Selected ? SystemColors.HighlightText : _view.ForeColor
            };
            // NodeCellStyle is raised once per node for the whole row, its arguments carry no
            // column, and only BackColor and ForeColor are used. DevExpress raises it for each
            // cell with its column and applies the full appearance.
            NodeCellStyle?.Invoke(this, new GetCustomNodeCellStyleEventArgs(node, appearance));
            using (Brush brush = new SolidBrush(appearance.BackColor))
            {
                e.Graphics.FillRectangle(brush, e.Bounds);
            }

            TextRenderer.DrawText(e.Graphics, e.Node.Text, _view.Font, e.Bounds, appearance.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
        }
    }
}
