// Stand-in (not the real thing) for the DevExpress WinForms bars (DevExpress.XtraBars), which cannot be had here.
// Each Bar is a ToolStrip shown in the manager's top (or bottom) BarDockControl, or in the manager's Form when it has none;
// each item link is a ToolStripButton (BarButtonItem) or ToolStripLabel (BarStaticItem). Only the members the module uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    #region 枚举与事件
    /// <summary>按钮显示方式</summary>
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    /// <summary>工具栏停靠位置</summary>
    public enum BarDockStyle { None, Left, Top, Right, Bottom, Standalone }

    /// <summary>
    /// 按钮单击参数
    /// </summary>
    public class ItemClickEventArgs : EventArgs
    {
        /// <summary>构造</summary>
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }

        /// <summary>按钮</summary>
        public BarItem Item { get; }

        /// <summary>被单击的链接</summary>
        public BarItemLink Link { get; }
    }

    /// <summary>按钮单击事件</summary>
    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);
    #endregion

    #region 管理器
    /// <summary>
    /// 工具栏管理器：Form 为工具栏所在的控件（窗体或任一容器）
    /// </summary>
    public class BarManager : Component, ISupportInitialize
    {
        Control form;

        /// <summary>构造</summary>
        public BarManager()
        {
            Bars = new BarCollection(this);
            Items = new BarItems();
            DockControls = new BarDockControls(this);
        }

        /// <summary>构造并加入容器</summary>
        public BarManager(IContainer container) : this() { container.Add(this); }

        /// <summary>工具栏</summary>
        public BarCollection Bars { get; }

        /// <summary>全部按钮</summary>
        public BarItems Items { get; }

        /// <summary>停靠控件</summary>
        public BarDockControls DockControls { get; }

        /// <summary>工具栏所在的控件</summary>
        public Control Form { get { return form; } set { form = value; Arrange(); } }

        /// <summary>最大按钮编号</summary>
        public int MaxItemId { get; set; }

        /// <summary>外观控制器</summary>
        public BarAndDockingController Controller { get; set; }

        /// <summary>开始初始化</summary>
        public void BeginInit() { }

        /// <summary>结束初始化：排列工具栏</summary>
        public void EndInit() { Arrange(); }

        /// <summary>
        /// 把各工具栏放进上（下）停靠控件（没有时放进 Form），DockRow 小的在外侧；停靠控件的高度随可见工具栏
        /// </summary>
        internal void Arrange()
        {
            if (form == null) return;
            foreach (DockStyle side in new[] { DockStyle.Top, DockStyle.Bottom })
            {
                Control host = DockControls.FirstOrDefault(d => d.Dock == side) ?? form;
                // Every dock style other than Bottom lands in the top host in this stub, including
                // Left, Right, None and Standalone. DevExpress instead docks Left and Right bars
                // on those edges, floats None bars and puts Standalone bars in a standalone dock
                // control.
                List<Bar> bars = Bars.Where(b => (b.DockStyle == BarDockStyle.Bottom ? DockStyle.Bottom : DockStyle.Top) == side)
                    .OrderByDescending(b => b.DockRow).ToList();
                // Each bar becomes its own strip docked across the full width, so bars that share
                // a DockRow are stacked instead of placed side by side, and DockCol is never read.
                // DevExpress puts bars with the same DockRow in one row, ordered by DockCol.
                foreach (Bar bar in bars)
                {
                    bar.Strip.Dock = side;
                    host.Controls.Remove(bar.Strip);
                    host.Controls.Add(bar.Strip);
                }
                if (host is BarDockControl) host.Height = bars.Where(b => b.Visible).Sum(b => b.Strip.Height);
            }
        }
    }

    /// <summary>工具栏集合</summary>
    public class BarCollection : Collection<Bar>
    {
        readonly BarManager manager;

        internal BarCollection(BarManager manager) { this.manager = manager; }

        /// <summary>加多个</summary>
        public void AddRange(Bar[] bars) { foreach (Bar bar in bars) Add(bar); }

        /// <summary>加入时归属本管理器</summary>
        protected override void InsertItem(int index, Bar bar)
        {
            base.InsertItem(index, bar);
            bar.Manager = manager;
            manager.Arrange();
        }
    }

    /// <summary>按钮集合</summary>
    public class BarItems : Collection<BarItem>
    {
        /// <summary>加多个</summary>
        public void AddRange(BarItem[] items) { foreach (BarItem item in items) Add(item); }
    }

    /// <summary>停靠控件集合</summary>
    public class BarDockControls : Collection<BarDockControl>
    {
        readonly BarManager manager;

        internal BarDockControls(BarManager manager) { this.manager = manager; }

        /// <summary>加入时归属本管理器</summary>
        protected override void InsertItem(int index, BarDockControl item)
        {
            base.InsertItem(index, item);
            item.Manager = manager;
            manager.Arrange();
        }
    }

    /// <summary>
    /// 停靠控件：放在窗体四边，工具栏显示在其中；没有工具栏的一边宽高为 0
    /// </summary>
    public class BarDockControl : Control
    {
        /// <summary>构造：不参与 Tab 顺序</summary>
        public BarDockControl() { TabStop = false; }

        /// <summary>所属管理器</summary>
        public BarManager Manager { get; set; }
    }

    /// <summary>外观控制器</summary>
    public class BarAndDockingController : Component
    {
        /// <summary>构造</summary>
        public BarAndDockingController() { }

        /// <summary>构造并加入容器</summary>
        public BarAndDockingController(IContainer container) { container.Add(this); }
    }
    #endregion

    #region 工具栏
    /// <summary>
    /// 工具栏（一个 ToolStrip）
    /// </summary>
    public class Bar : Component
    {
        int dockRow;
        BarDockStyle dockStyle = BarDockStyle.Top;
        bool visible = true;

        /// <summary>构造</summary>
        public Bar() { }

        /// <summary>构造并加入管理器</summary>
        public Bar(BarManager manager, string name)
        {
            BarName = Text = name;
            manager.Bars.Add(this);
        }

        /// <summary>
        /// The grip is always hidden here, whatever OptionsBar.DrawDragBorder says, and UseWholeRow
        /// and MultiLine are not read either. In DevExpress the drag border shows by default,
        /// UseWholeRow stretches the bar across its row and MultiLine wraps its links.
        /// </summary>
        internal readonly ToolStrip Strip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };

        /// <summary>所属管理器</summary>
        internal BarManager Manager;

        /// <summary>名称</summary>
        public string BarName { get; set; }

        /// <summary>停靠列</summary>
        public int DockCol { get; set; }

        /// <summary>停靠行（0 在最外侧）</summary>
        public int DockRow { get { return dockRow; } set { dockRow = value; Manager?.Arrange(); } }

        /// <summary>停靠位置（Bottom 在下，其余在上）</summary>
        public BarDockStyle DockStyle { get { return dockStyle; } set { dockStyle = value; Manager?.Arrange(); } }

        /// <summary>标题</summary>
        public string Text { get { return Strip.Text; } set { Strip.Text = value; } }

        /// <summary>是否显示</summary>
        public bool Visible
        {
            get { return visible; }
            set { visible = Strip.Visible = value; Manager?.Arrange(); }
        }

        /// <summary>按钮链接</summary>
        public BarItemLinkCollection ItemLinks { get; } = new BarItemLinkCollection();

        /// <summary>选项</summary>
        public OptionsBar OptionsBar { get; } = new OptionsBar();

        /// <summary>把按钮放到工具栏末尾</summary>
        public BarItemLink AddItem(BarItem item)
        {
            BarItemLink link = new BarItemLink(this, item);
            ItemLinks.Add(link);
            Strip.Items.Add(link.StripItem);
            return link;
        }

        /// <summary>放多个按钮</summary>
        public void AddItems(BarItem[] items) { foreach (BarItem item in items) AddItem(item); }
    }

    /// <summary>工具栏选项</summary>
    public class OptionsBar
    {
        /// <summary>可快速自定义</summary>
        public bool AllowQuickCustomization { get; set; } = true;

        /// <summary>画拖动把手</summary>
        public bool DrawDragBorder { get; set; } = true;

        /// <summary>占整行</summary>
        public bool UseWholeRow { get; set; }

        /// <summary>可多行</summary>
        public bool MultiLine { get; set; }
    }

    /// <summary>
    /// 按钮在工具栏上的一个链接（一个 ToolStripItem）
    /// </summary>
    public class BarItemLink
    {
        bool visible = true;

        internal BarItemLink(Bar bar, BarItem item)
        {
            Bar = bar;
            Item = item;
            StripItem = item is BarStaticItem ? (ToolStripItem)new ToolStripLabel() : new ToolStripButton();
            StripItem.Click += (s, e) => item.Click(this);
            item.Links.Add(this);
            item.Refresh();
        }

        internal readonly Bar Bar;
        internal readonly ToolStripItem StripItem;

        /// <summary>按钮</summary>
        public BarItem Item { get; }

        /// <summary>是否显示</summary>
        public bool Visible { get { return visible; } set { visible = value; Item.Refresh(); } }

        /// <summary>用户能否看到并单击</summary>
        internal bool CanClick => Bar.Visible && visible && Item.Shown && Item.Enabled;
    }

    /// <summary>链接集合</summary>
    public class BarItemLinkCollection : Collection<BarItemLink> { }
    #endregion

    #region 按钮
    /// <summary>
    /// 按钮：文字、图标、可用、显示方式反映在它的每个链接上；单击链接（或 PerformClick）引发 ItemClick
    /// </summary>
    public class BarItem : Component
    {
        string caption, hint;
        bool enabled = true;
        BarItemVisibility visibility = BarItemVisibility.Always;
        Image glyph;

        /// <summary>构造</summary>
        public BarItem() { Appearance.Changed = Refresh; }

        internal readonly List<BarItemLink> Links = new List<BarItemLink>();

        /// <summary>文字</summary>
        public string Caption { get { return caption; } set { caption = value; Refresh(); } }

        /// <summary>编号</summary>
        public int Id { get; set; }

        /// <summary>名称</summary>
        public string Name { get; set; }

        /// <summary>是否可用</summary>
        public bool Enabled { get { return enabled; } set { enabled = value; Refresh(); } }

        /// <summary>显示方式</summary>
        public BarItemVisibility Visibility { get { return visibility; } set { visibility = value; Refresh(); } }

        /// <summary>图标</summary>
        public Image Glyph { get { return glyph; } set { glyph = value; Refresh(); } }

        /// <summary>提示</summary>
        public string Hint { get { return hint; } set { hint = value; Refresh(); } }

        /// <summary>外观（字体、前景色）</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>单击</summary>
        public event ItemClickEventHandler ItemClick;

        /// <summary>运行时是否显示</summary>
        internal bool Shown => visibility == BarItemVisibility.Always || visibility == BarItemVisibility.OnlyInRuntime;

        /// <summary>
        /// 像用户一样单击：单击第一个看得见、可用的链接；没有这样的链接时什么也不发生
        /// </summary>
        public void PerformClick()
        {
            BarItemLink link = Links.FirstOrDefault(l => l.CanClick);
            if (link != null) Click(link);
        }

        /// <summary>
        /// 单击链接：先像鼠标单击一样把焦点从表格等控件移到工具栏所在的停靠控件（表格因此提交编辑），再引发 ItemClick
        /// </summary>
        internal void Click(BarItemLink link)
        {
            if (!link.CanClick) return;
            Control host = link.Bar.Strip.Parent;
            if (host != null && host.CanFocus) host.Focus();
            ItemClick?.Invoke(this, new ItemClickEventArgs(this, link));
        }

        /// <summary>把属性反映到各链接</summary>
        internal void Refresh()
        {
            foreach (BarItemLink link in Links)
            {
                ToolStripItem t = link.StripItem;
                t.Text = caption;
                t.Image = glyph;
                t.ToolTipText = hint;
                t.Enabled = enabled;
                t.Visible = link.Visible && Shown;
                if (Appearance.Font != null) t.Font = Appearance.Font;
                if (!Appearance.ForeColor.IsEmpty) t.ForeColor = Appearance.ForeColor;
            }
        }
    }

    /// <summary>按钮</summary>
    public class BarButtonItem : BarItem
    {
        /// <summary>构造</summary>
        public BarButtonItem() { }

        /// <summary>构造并加入管理器</summary>
        public BarButtonItem(BarManager manager, string caption)
        {
            Caption = caption;
            manager.Items.Add(this);
        }
    }

    /// <summary>文字项（显示为标签）</summary>
    public class BarStaticItem : BarItem { }
    #endregion
}
