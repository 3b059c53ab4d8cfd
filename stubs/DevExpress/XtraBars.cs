// Plain stand-in for the DevExpress WinForms controls used by 003 (SmartView): bar items, their
// links, the bar manager and the ribbon. The ribbon shows its visible pages as tabs holding a tool
// strip of their visible groups' items; PerformClick clicks an item as a user would.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraBars
{
    /// <summary>
    /// In this stub the ribbon is drawn as a tab control of tool strips that show captions only.
    /// Image indexes, super tips, the expand and collapse item and most ribbon style settings are
    /// stored but never drawn, unlike in the DevExpress ribbon.
    /// </summary>
    public enum BarItemVisibility
    {
        Always,
        Never
    }

    public class ItemClickEventArgs : EventArgs
    {
        internal ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public class BarItemImageOptions
    {
        public int ImageIndex { get; set; } = -1;

        public int LargeImageIndex { get; set; } = -1;
    }

    public class BarItem : Component
    {
        private string _caption;
        private bool _enabled = true;
        private BarItemVisibility _visibility;

        internal readonly List<BarItemLink> Links = new List<BarItemLink>();

        internal BarManager Manager { get; set; }

        public string Caption
        {
            get { return _caption; }
            set { _caption = value; Changed(); }
        }

        public Guid CategoryGuid { get; set; }

        public bool Enabled
        {
            get { return _enabled; }
            set { _enabled = value; Changed(); }
        }

        public int Id { get; set; }

        public BarItemImageOptions ImageOptions { get; } = new BarItemImageOptions();

        /// <summary>
        /// Image indexes are kept but ignored in this stub, where ribbon items show only their
        /// caption.
        /// </summary>
        public int ImageIndex
        {
            get { return ImageOptions.ImageIndex; }
            set { ImageOptions.ImageIndex = value; }
        }

        public int LargeImageIndex
        {
            get { return ImageOptions.LargeImageIndex; }
            set { ImageOptions.LargeImageIndex = value; }
        }

        public string Name { get; set; }

        /// <summary>
        /// SuperTip is stored but never shown, because the strip items built for the ribbon take no
        /// tooltip from it. DevExpress shows it when the pointer rests on the item.
        /// </summary>
        public SuperToolTip SuperTip { get; set; }

        public object Tag { get; set; }

        public BarItemVisibility Visibility
        {
            get { return _visibility; }
            set { _visibility = value; Changed(); }
        }

        public event ItemClickEventHandler ItemClick;

        // Clicks the item as a user would: nothing happens while it is disabled.
        public virtual void PerformClick()
        {
            if (Enabled)
            {
                ItemClick?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        internal void Changed()
        {
            RibbonBarManager manager = Manager as RibbonBarManager;
            if (manager != null)
            {
                manager.Ribbon.RequestRebuild();
            }
        }
    }

    public class BarButtonItem : BarItem
    {
        public BarButtonItem()
        {
        }

        public BarButtonItem(BarManager manager, string caption)
        {
            Manager = manager;
            Caption = caption;
        }
    }

    public class BarCheckItem : BarItem
    {
        private bool _checked;

        public bool Checked
        {
            get { return _checked; }
            set
            {
                if (_checked == value)
                {
                    return;
                }

                _checked = value;
                Changed();
                CheckedChanged?.Invoke(this, new ItemClickEventArgs(this));
            }
        }

        public bool BindableChecked
        {
            get { return Checked; }
            set { Checked = value; }
        }

        public event ItemClickEventHandler CheckedChanged;

        public override void PerformClick()
        {
            if (Enabled)
            {
                Checked = !Checked;
                base.PerformClick();
            }
        }
    }

    public class BarEditItem : BarItem
    {
        private object _editValue;

        public HorzAlignment CaptionAlignment { get; set; }

        public RepositoryItem Edit { get; set; }

        public int EditWidth { get; set; }

        public object EditValue
        {
            get { return _editValue; }
            set
            {
                if (Equals(_editValue, value))
                {
                    return;
                }

                _editValue = value;
                Changed();
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler EditValueChanged;

        // A click on a check item toggles its in-place editor, as a user's click would.
        public override void PerformClick()
        {
            if (Enabled && Edit is RepositoryItemCheckEdit)
            {
                CheckEdit editor = new CheckEdit { Checked = !true.Equals(EditValue) };
                EditorChanged(editor);
            }
        }

        // The user changed the in-place editor: while its link is the manager's active edit link the
        // repository item reports the change, then the editor closes and posts its value.
        internal void EditorChanged(CheckEdit editor)
        {
            BarEditItemLink link = Links.OfType<BarEditItemLink>().FirstOrDefault() ?? new BarEditItemLink(this);
            editor.Owner = this;
            link.Editor = editor;
            if (Manager != null)
            {
                Manager.ActiveEditItemLink = link;
            }

            Edit.RaiseEditValueChanged(editor);
            link.CloseEditor();
        }
    }

    public class BarSubItem : BarItem
    {
        public LinksInfo LinksPersistInfo { get; } = new LinksInfo();
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        internal BarItem Item { get; }
    }

    public class LinksInfo : List<LinkPersistInfo>
    {
    }

    public class BarItemLink
    {
        internal BarItemLink(BarItem item)
        {
            Item = item;
        }

        public BarItem Item { get; }

        internal bool BeginGroup { get; set; }
    }

    public class BarEditItemLink : BarItemLink
    {
        internal BarEditItemLink(BarEditItem item)
            : base(item)
        {
        }

        internal CheckEdit Editor { get; set; }

        public void CloseEditor()
        {
            if (Editor != null)
            {
                Editor.DoValidate();
                Editor = null;
            }

            BarManager manager = Item.Manager;
            if (manager != null && manager.ActiveEditItemLink == this)
            {
                manager.ActiveEditItemLink = null;
            }
        }
    }

    public class BarItemLinkCollection
    {
        private readonly List<BarItemLink> _links = new List<BarItemLink>();

        internal BarItemLinkCollection(RibbonPageGroup group)
        {
            Group = group;
        }

        internal RibbonPageGroup Group { get; }

        public int Count
        {
            get { return _links.Count; }
        }

        public BarItemLink this[int index]
        {
            get { return _links[index]; }
        }

        public BarItemLink Add(BarItem item)
        {
            return Add(item, false);
        }

        public BarItemLink Add(BarItem item, bool beginGroup)
        {
            BarEditItem editItem = item as BarEditItem;
            BarItemLink link = editItem != null ? new BarEditItemLink(editItem) : new BarItemLink(item);
            link.BeginGroup = beginGroup;
            item.Links.Add(link);
            _links.Add(link);
            Group.Changed();
            return link;
        }

        internal IEnumerable<BarItemLink> All
        {
            get { return _links; }
        }
    }

    public class BarManager : Component
    {
        public BarEditItemLink ActiveEditItemLink { get; internal set; }

        /// <summary>
        /// An empty body in this stub, whereas DevExpress closes any open bar menus.
        /// </summary>
        public void CloseMenus()
        {
        }
    }
}

namespace DevExpress.XtraBars.Ribbon
{
    public enum RibbonControlStyle
    {
        Office2013
    }

    public enum RibbonQuickAccessToolbarLocation
    {
        Hidden
    }

    public class RibbonBarManager : BarManager
    {
        internal RibbonBarManager(RibbonControl ribbon)
        {
            Ribbon = ribbon;
        }

        internal RibbonControl Ribbon { get; }
    }

    public class RibbonExpandCollapseItem : BarButtonItem
    {
    }

    public class RibbonQuickAccessToolbar
    {
        public bool ShowCustomizeItem { get; set; }
    }

    public class RibbonBarItems : List<BarItem>
    {
        private readonly RibbonControl _ribbon;

        internal RibbonBarItems(RibbonControl ribbon)
        {
            _ribbon = ribbon;
        }

        public new void AddRange(IEnumerable<BarItem> items)
        {
            foreach (BarItem item in items)
            {
                item.Manager = _ribbon.Manager;
                Add(item);
            }
        }
    }

    public class RibbonPageGroup
    {
        private bool _visible = true;
        private string _text;

        public RibbonPageGroup()
        {
            ItemLinks = new BarItemLinkCollection(this);
        }

        public RibbonPageGroup(string text)
            : this()
        {
            _text = text;
        }

        internal RibbonPage Page { get; set; }

        /// <summary>
        /// AllowTextClipping and ShowCaptionButton are stored but never read. The group is drawn as
        /// a bold label ahead of its items, not as a DevExpress ribbon group with its caption bar.
        /// </summary>
        public bool AllowTextClipping { get; set; }

        public BarItemLinkCollection ItemLinks { get; }

        public string Name { get; set; }

        public bool ShowCaptionButton { get; set; }

        public string Text
        {
            get { return _text; }
            set { _text = value; Changed(); }
        }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Changed(); }
        }

        internal void Changed()
        {
            if (Page != null)
            {
                Page.Changed();
            }
        }
    }

    public class RibbonPageGroupCollection : List<RibbonPageGroup>
    {
        private readonly RibbonPage _page;

        internal RibbonPageGroupCollection(RibbonPage page)
        {
            _page = page;
        }

        public new void Add(RibbonPageGroup group)
        {
            group.Page = _page;
            base.Add(group);
            _page.Changed();
        }

        public new void AddRange(IEnumerable<RibbonPageGroup> groups)
        {
            foreach (RibbonPageGroup group in groups)
            {
                Add(group);
            }
        }

        public new void Clear()
        {
            base.Clear();
            _page.Changed();
        }
    }

    public class RibbonPage
    {
        private bool _visible = true;

        public RibbonPage()
        {
            Groups = new RibbonPageGroupCollection(this);
        }

        internal RibbonControl Ribbon { get; set; }

        public RibbonPageGroupCollection Groups { get; }

        public string Name { get; set; }

        public string Text { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; Changed(); }
        }

        internal void Changed()
        {
            if (Ribbon != null)
            {
                Ribbon.RequestRebuild();
            }
        }
    }

    public class RibbonPageCollection : List<RibbonPage>
    {
        private readonly RibbonControl _ribbon;

        internal RibbonPageCollection(RibbonControl ribbon)
        {
            _ribbon = ribbon;
        }

        public new void AddRange(IEnumerable<RibbonPage> pages)
        {
            foreach (RibbonPage page in pages)
            {
                page.Ribbon = _ribbon;
                Add(page);
            }

            _ribbon.RequestRebuild();
        }
    }

    public class RibbonControl : Control, ISupportInitialize
    {
        private readonly TabControl _tabs = new TabControl { Dock = DockStyle.Fill };
        private bool _rebuildPending;

        public RibbonControl()
        {
            Manager = new RibbonBarManager(this);
            Items = new RibbonBarItems(this);
            Pages = new RibbonPageCollection(this);
            Dock = DockStyle.Top;
            Controls.Add(_tabs);
        }

        /// <summary>
        /// ButtonGroupsVertAlign, Images, ItemsVertAlign, LargeImages, MaxItemId, RepositoryItems,
        /// RibbonStyle, the Show options, Toolbar, ToolbarLocation and ToolTipController are stored
        /// and never read when the tabs are built. Unlike in DevExpress, they change nothing on
        /// screen.
        /// </summary>
        public VertAlignment ButtonGroupsVertAlign { get; set; }

        /// <summary>
        /// Nothing in this stub collapses the ribbon: clicking this item only raises its own
        /// ItemClick, whereas in DevExpress it minimizes or restores the ribbon.
        /// </summary>
        public RibbonExpandCollapseItem ExpandCollapseItem { get; } = new RibbonExpandCollapseItem();

        public object Images { get; set; }

        public RibbonBarItems Items { get; }

        public VertAlignment ItemsVertAlign { get; set; }

        public object LargeImages { get; set; }

        public RibbonBarManager Manager { get; }

        public int MaxItemId { get; set; }

        public RibbonPageCollection Pages { get; }

        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();

        public RibbonControlStyle RibbonStyle { get; set; }

        public DefaultBoolean ShowApplicationButton { get; set; }

        public bool ShowCategoryInCaption { get; set; }

        public DefaultBoolean ShowDisplayOptionsMenuButton { get; set; }

        public DefaultBoolean ShowExpandCollapseButton { get; set; }

        public bool ShowToolbarCustomizeItem { get; set; }

        public RibbonQuickAccessToolbar Toolbar { get; } = new RibbonQuickAccessToolbar();

        public RibbonQuickAccessToolbarLocation ToolbarLocation { get; set; }

        public ToolTipController ToolTipController { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
            RequestRebuild();
        }

        // The shown tabs follow the pages, groups and items once the window's messages are handled.
        internal void RequestRebuild()
        {
            if (IsHandleCreated && !_rebuildPending)
            {
                _rebuildPending = true;
                BeginInvoke((MethodInvoker)Rebuild);
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            Rebuild();
        }

        private void Rebuild()
        {
            _rebuildPending = false;
            string selected = _tabs.SelectedTab != null ? _tabs.SelectedTab.Text : null;
            foreach (TabPage old in _tabs.TabPages.Cast<TabPage>().ToList())
            {
                old.Dispose();
            }

            foreach (RibbonPage page in Pages.Where(p => p.Visible))
            {
                ToolStrip strip = new ToolStrip { Dock = DockStyle.Fill, GripStyle = ToolStripGripStyle.Hidden };
                foreach (RibbonPageGroup group in page.Groups.Where(g => g.Visible))
                {
                    if (strip.Items.Count > 0)
                    {
                        strip.Items.Add(new ToolStripSeparator());
                    }

                    strip.Items.Add(new ToolStripLabel(group.Text) { Font = new System.Drawing.Font(strip.Font, System.Drawing.FontStyle.Bold) });
                    foreach (BarItemLink link in group.ItemLinks.All.Where(l => l.Item.Visibility != BarItemVisibility.Never))
                    {
                        strip.Items.Add(CreateStripItem(link.Item));
                    }
                }

                TabPage tab = new TabPage(page.Text);
                tab.Controls.Add(strip);
                _tabs.TabPages.Add(tab);
                if (page.Text == selected)
                {
                    _tabs.SelectedTab = tab;
                }
            }
        }

        private static ToolStripItem CreateStripItem(BarItem item)
        {
            BarEditItem editItem = item as BarEditItem;
            if (editItem != null && editItem.Edit is RepositoryItemCheckEdit)
            {
                CheckEdit editor = new CheckEdit { Text = item.Caption, Checked = true.Equals(editItem.EditValue) };
                editor.CheckedChanged += (sender, e) => editItem.EditorChanged(editor);
                editor.MinimumSize = new System.Drawing.Size(TextRenderer.MeasureText(item.Caption ?? string.Empty, editor.Font).Width + 32, 0);
                return new ToolStripControlHost(editor) { Enabled = item.Enabled };
            }

            BarSubItem subItem = item as BarSubItem;
            if (subItem != null)
            {
                ToolStripDropDownButton dropDown = new ToolStripDropDownButton(item.Caption) { Enabled = item.Enabled };
                foreach (LinkPersistInfo info in subItem.LinksPersistInfo.Where(i => i.Item.Visibility != BarItemVisibility.Never))
                {
                    BarItem subLinkItem = info.Item;
                    BarCheckItem checkItem = subLinkItem as BarCheckItem;
                    ToolStripMenuItem menuItem = new ToolStripMenuItem(subLinkItem.Caption) { Enabled = subLinkItem.Enabled, Checked = checkItem != null && checkItem.Checked };
                    menuItem.Click += (sender, e) => subLinkItem.PerformClick();
                    dropDown.DropDownItems.Add(menuItem);
                }

                return dropDown;
            }

            BarCheckItem check = item as BarCheckItem;
            ToolStripButton button = new ToolStripButton(item.Caption) { Enabled = item.Enabled, Checked = check != null && check.Checked };
            button.Click += (sender, e) => item.PerformClick();
            return button;
        }
    }
}
