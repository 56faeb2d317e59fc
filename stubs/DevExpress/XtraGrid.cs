// Stand-in (not the real thing) for the DevExpress WinForms grid (DevExpress.XtraGrid and its Columns/Views namespaces),
// which cannot be had here. GridControl holds a DataGridView that shows its MainView's data; the GridView keeps the
// data (a DataView), the columns, the focused row and the pending row edit itself, and raises the events a user's
// actions in the DataGridView cause. Row handles are positions in the DataView (the DataGridView's rows).
// Only the members the module uses.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.Drawing;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// 表格控件：用 MainView 显示 DataSource（DataTable 或 DataView）
    /// </summary>
    public class GridControl : Control, ISupportInitialize
    {
        /// <summary>无效行号（没有焦点行）</summary>
        public const int InvalidRowHandle = int.MinValue;

        object dataSource;
        BaseView mainView;

        /// <summary>显示数据的表格（自带绑定上下文，不在窗体中也有行）</summary>
        internal readonly UserGrid Grid = new UserGrid
        {
            Dock = DockStyle.Fill,
            AutoGenerateColumns = false,
            AllowUserToAddRows = false,
            AllowUserToDeleteRows = false,
            AllowUserToOrderColumns = true,
            AllowUserToResizeRows = false,
            BackgroundColor = SystemColors.Window,
            EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2,
            BindingContext = new BindingContext()
        };

        /// <summary>构造</summary>
        public GridControl() { Controls.Add(Grid); }

        /// <summary>数据源；换成另一个对象时重新绑定</summary>
        public object DataSource
        {
            get { return dataSource; }
            set
            {
                if (value == dataSource) return;
                dataSource = value;
                (mainView as GridView)?.Bind();
            }
        }

        /// <summary>主视图</summary>
        public BaseView MainView
        {
            get { return mainView; }
            set
            {
                if (value == mainView) return;
                mainView = value;
                (value as GridView)?.Attach(this);
            }
        }

        /// <summary>视图集合</summary>
        public ViewRepositoryCollection ViewCollection { get; } = new ViewRepositoryCollection();

        /// <summary>重新读取数据源</summary>
        public void RefreshDataSource() { (mainView as GridView)?.Bind(); }

        /// <summary>开始初始化</summary>
        public void BeginInit() { }

        /// <summary>结束初始化</summary>
        public void EndInit() { }

        /// <summary>得到焦点时交给表格</summary>
        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Grid.Focus();
        }

        /// <summary>焦点离开表格：提交编辑中的行（引发 RowUpdated）</summary>
        protected override void OnLeave(EventArgs e)
        {
            (mainView as GridView)?.UpdateCurrentRow();
            base.OnLeave(e);
        }
    }

    /// <summary>
    /// 表格控件里的表格：鼠标按下时先取得焦点（Mono 只在窗体已有焦点时才把焦点给单击的控件，没有窗口管理器时
    /// 消息框关闭后窗体不再有焦点：单击与按键就都到不了表格）；
    /// 复选框单元格只在能打开编辑器时自己切换勾选（不能编辑的，显示的总是行中的值）
    /// </summary>
    internal class UserGrid : DataGridView
    {
        bool pressed;

        /// <summary>
        /// 鼠标按下：先取得焦点。上次按下后没有松开（按下时弹出了对话框，松开到了对话框）时，
        /// Mono 把下一次单击仍算作双击：这次按下算单击
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (!ContainsFocus) Focus();
            if (pressed && e.Clicks > 1) e = new MouseEventArgs(e.Button, 1, e.X, e.Y, e.Delta);
            pressed = true;
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            pressed = false;
            base.OnMouseUp(e);
        }

        /// <summary>横向滚到 offset（Mono 重置行、重建列时滚回最左；它的 OnResize 按滚动条的值重定横向位置）</summary>
        internal void ScrollLeftTo(int offset)
        {
            ScrollBar bar = HorizontalScrollBar;
            bar.Value = Math.Max(bar.Minimum, Math.Min(offset, bar.Maximum));
            OnResize(EventArgs.Empty);
        }

        protected override void OnCellContentClick(DataGridViewCellEventArgs e)
        {
            if (!(this[e.ColumnIndex, e.RowIndex] is DataGridViewCheckBoxCell) || IsCurrentCellInEditMode || BeginEdit(false))
                base.OnCellContentClick(e);
        }
    }

    /// <summary>视图集合</summary>
    public class ViewRepositoryCollection : Collection<BaseView>
    {
        /// <summary>加多个</summary>
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) Add(v); }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// 表格列：FieldName 为数据源字段；UnboundType 不是 Bound 时值由 CustomUnboundColumnData 给出；
    /// Visible/VisibleIndex 决定是否显示及位置（VisibleIndex=-1 隐藏）
    /// </summary>
    public class GridColumn : Component
    {
        string fieldName = "", caption;
        int width = 75;
        RepositoryItem columnEdit;
        UnboundColumnType unboundType;

        /// <summary>显示位置，-1 为隐藏</summary>
        internal int visibleIndex = -1;

        /// <summary>所属视图</summary>
        internal GridView View;

        /// <summary>字段名</summary>
        public string FieldName { get { return fieldName; } set { fieldName = value; View?.ColumnChanged(); } }

        /// <summary>列头文字（空时显示字段名）</summary>
        public string Caption { get { return caption; } set { caption = value; View?.ColumnChanged(); } }

        /// <summary>名称</summary>
        public string Name { get; set; }

        /// <summary>是否显示；改为显示时排在最后</summary>
        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set { if (value != Visible) VisibleIndex = value ? int.MaxValue : -1; }
        }

        /// <summary>显示位置（移到该位置，其余列顺延）；-1 隐藏</summary>
        public int VisibleIndex
        {
            get { return visibleIndex; }
            set
            {
                if (View != null) View.MoveColumn(this, value);
                else visibleIndex = value < 0 ? -1 : value;
            }
        }

        /// <summary>宽度</summary>
        public int Width { get { return width; } set { width = value; View?.ColumnChanged(); } }

        /// <summary>单元格编辑器</summary>
        public RepositoryItem ColumnEdit
        {
            get { return columnEdit; }
            set
            {
                RepositoryItemLookUpEdit a = columnEdit as RepositoryItemLookUpEdit, b = value as RepositoryItemLookUpEdit;
                bool same = value == columnEdit || (a != null && b != null && a.DataSource == b.DataSource && a.ValueMember == b.ValueMember && a.DisplayMember == b.DisplayMember);
                columnEdit = value;
                if (!same) View?.ColumnChanged();
            }
        }

        /// <summary>非绑定列的类型；Bound 为绑定列</summary>
        public UnboundColumnType UnboundType { get { return unboundType; } set { unboundType = value; View?.ColumnChanged(); } }

        /// <summary>列选项（可编辑、只读）</summary>
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();

        /// <summary>单元格外观</summary>
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();

        /// <summary>列头外观</summary>
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();

        /// <summary>在视图列集合中的序号</summary>
        public int ColumnHandle => View == null ? -1 : View.Columns.IndexOf(this);

        /// <summary>用户在表格上拖出的宽度</summary>
        internal void WidthFromGrid(int value) { width = value; }
    }

    /// <summary>
    /// 列选项：AllowEdit=false、ReadOnly=true 或 AllowFocus=false 时单元格不能编辑
    /// </summary>
    public class OptionsColumn
    {
        /// <summary>可编辑</summary>
        public bool AllowEdit { get; set; } = true;

        /// <summary>只读</summary>
        public bool ReadOnly { get; set; }

        /// <summary>可得焦点</summary>
        public bool AllowFocus { get; set; } = true;
    }

    /// <summary>
    /// 列集合：按字段名 [fieldName] 或序号 [i] 取列，取不到为 null
    /// </summary>
    public class GridColumnCollection : Collection<GridColumn>
    {
        readonly GridView view;

        internal GridColumnCollection(GridView view) { this.view = view; }

        /// <summary>按字段名取列</summary>
        public GridColumn this[string fieldName] => ColumnByFieldName(fieldName);

        /// <summary>按字段名取列</summary>
        public GridColumn ColumnByFieldName(string fieldName) { return this.FirstOrDefault(c => c.FieldName == fieldName); }

        /// <summary>按名称取列</summary>
        public GridColumn ColumnByName(string name) { return this.FirstOrDefault(c => c.Name == name); }

        /// <summary>加多列</summary>
        public void AddRange(GridColumn[] columns)
        {
            view.BeginInit();
            foreach (GridColumn c in columns) Add(c);
            view.EndInit();
        }

        /// <summary>加入</summary>
        protected override void InsertItem(int index, GridColumn column)
        {
            base.InsertItem(index, column);
            column.View = view;
            view.ColumnChanged();
        }

        /// <summary>移除</summary>
        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            view.ColumnChanged();
        }

        /// <summary>清空</summary>
        protected override void ClearItems()
        {
            foreach (GridColumn c in this) c.View = null;
            base.ClearItems();
            view.ColumnChanged();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    #region 视图
    /// <summary>视图</summary>
    public class BaseView : Component
    {
        /// <summary>名称</summary>
        public string Name { get; set; }
    }

    /// <summary>有列的视图</summary>
    public class ColumnView : BaseView { }
    #endregion

    #region 事件
    /// <summary>焦点行改变参数</summary>
    public class FocusedRowChangedEventArgs : EventArgs
    {
        /// <summary>构造</summary>
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle)
        {
            PrevFocusedRowHandle = prevFocusedRowHandle;
            FocusedRowHandle = focusedRowHandle;
        }

        /// <summary>原焦点行</summary>
        public int PrevFocusedRowHandle { get; }

        /// <summary>新焦点行</summary>
        public int FocusedRowHandle { get; }
    }

    /// <summary>焦点行改变事件</summary>
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    /// <summary>焦点列改变参数</summary>
    public class FocusedColumnChangedEventArgs : EventArgs
    {
        /// <summary>构造</summary>
        public FocusedColumnChangedEventArgs(GridColumn prevFocusedColumn, GridColumn focusedColumn)
        {
            PrevFocusedColumn = prevFocusedColumn;
            FocusedColumn = focusedColumn;
        }

        /// <summary>原焦点列</summary>
        public GridColumn PrevFocusedColumn { get; }

        /// <summary>新焦点列</summary>
        public GridColumn FocusedColumn { get; }
    }

    /// <summary>焦点列改变事件</summary>
    public delegate void FocusedColumnChangedEventHandler(object sender, FocusedColumnChangedEventArgs e);

    /// <summary>单元格值改变参数</summary>
    public class CellValueChangedEventArgs : EventArgs
    {
        /// <summary>构造</summary>
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value)
        {
            RowHandle = rowHandle;
            Column = column;
            Value = value;
        }

        /// <summary>行</summary>
        public int RowHandle { get; }

        /// <summary>列</summary>
        public GridColumn Column { get; }

        /// <summary>新值</summary>
        public object Value { get; }
    }

    /// <summary>单元格值改变事件</summary>
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    /// <summary>列事件参数</summary>
    public class ColumnEventArgs : EventArgs
    {
        /// <summary>构造</summary>
        public ColumnEventArgs(GridColumn column) { Column = column; }

        /// <summary>列</summary>
        public GridColumn Column { get; }
    }

    /// <summary>列事件</summary>
    public delegate void ColumnEventHandler(object sender, ColumnEventArgs e);

    /// <summary>
    /// 非绑定列取值（IsGetData：给 Value 赋值）或存值（IsSetData：Value 为新值）参数
    /// </summary>
    public class CustomColumnDataEventArgs : EventArgs
    {
        /// <summary>构造</summary>
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, bool isGetData, object value)
        {
            Column = column;
            ListSourceRowIndex = listSourceRowIndex;
            Row = row;
            IsGetData = isGetData;
            Value = value;
        }

        /// <summary>列</summary>
        public GridColumn Column { get; }

        /// <summary>数据源中的行序号</summary>
        public int ListSourceRowIndex { get; }

        /// <summary>数据源中的行（DataRowView）</summary>
        public object Row { get; }

        /// <summary>是否取值</summary>
        public bool IsGetData { get; }

        /// <summary>是否存值</summary>
        public bool IsSetData => !IsGetData;

        /// <summary>值</summary>
        public object Value { get; set; }
    }

    /// <summary>非绑定列取值存值事件</summary>
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    /// <summary>行事件参数</summary>
    public class RowObjectEventArgs : EventArgs
    {
        /// <summary>构造</summary>
        public RowObjectEventArgs(int rowHandle, object row)
        {
            RowHandle = rowHandle;
            Row = row;
        }

        /// <summary>行</summary>
        public int RowHandle { get; }

        /// <summary>数据源中的行（DataRowView）</summary>
        public object Row { get; }
    }

    /// <summary>行事件</summary>
    public delegate void RowObjectEventHandler(object sender, RowObjectEventArgs e);

    /// <summary>行绘制参数</summary>
    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        /// <summary>构造</summary>
        public RowObjectCustomDrawEventArgs(int rowHandle) { RowHandle = rowHandle; }

        /// <summary>行</summary>
        public int RowHandle { get; }
    }

    /// <summary>单元格绘制参数：Appearance 的颜色用于该单元格</summary>
    public class RowCellCustomDrawEventArgs : RowObjectCustomDrawEventArgs
    {
        /// <summary>构造</summary>
        public RowCellCustomDrawEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance) : base(rowHandle)
        {
            Column = column;
            Appearance = appearance;
        }

        /// <summary>列</summary>
        public GridColumn Column { get; }

        /// <summary>外观</summary>
        public AppearanceObject Appearance { get; }
    }

    /// <summary>单元格绘制事件</summary>
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);
    #endregion
}

namespace DevExpress.XtraGrid.Views.Grid.Drawing
{
    /// <summary>行指示器（行头）绘制信息：DisplayText 非空时行头显示该文字</summary>
    public class IndicatorObjectInfoArgs
    {
        /// <summary>是否行的指示器</summary>
        public bool IsRowIndicator { get; internal set; }

        /// <summary>显示文字</summary>
        public string DisplayText { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>表格上一点的命中信息</summary>
    public class GridHitInfo
    {
        /// <summary>是否在行上（单元格或行头）</summary>
        public bool InRow { get; internal set; }

        /// <summary>行（不在行上时为无效行号）</summary>
        public int RowHandle { get; internal set; } = GridControl.InvalidRowHandle;

        /// <summary>列（不在单元格上时为 null）</summary>
        public GridColumn Column { get; internal set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    #region 选项
    /// <summary>多选方式</summary>
    public enum GridMultiSelectMode { RowSelect, CellSelect }

    /// <summary>显示选项</summary>
    public class GridOptionsView
    {
        readonly Action changed;
        bool showIndicator = true, columnAutoWidth = true, enableAppearanceEvenRow;

        /// <summary>
        /// ShowGroupPanel and ShowFooter are never read here, so the grid shows no group panel or
        /// footer whatever they are set to. DevExpress's grid view does show its group panel and
        /// footer when these options are on. Only ShowIndicator, ColumnAutoWidth and
        /// EnableAppearanceEvenRow call back to the view in this stub.
        /// </summary>
        internal GridOptionsView(Action changed) { this.changed = changed; }

        /// <summary>显示分组面板</summary>
        public bool ShowGroupPanel { get; set; } = true;

        /// <summary>显示页脚</summary>
        public bool ShowFooter { get; set; }

        /// <summary>显示行指示器（行头）</summary>
        public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; changed(); } }

        /// <summary>列宽自动充满表格</summary>
        public bool ColumnAutoWidth { get { return columnAutoWidth; } set { columnAutoWidth = value; changed(); } }

        /// <summary>偶数行换底色</summary>
        public bool EnableAppearanceEvenRow { get { return enableAppearanceEvenRow; } set { enableAppearanceEvenRow = value; changed(); } }
    }

    /// <summary>行为选项：Editable=false 或 ReadOnly=true 时不能编辑</summary>
    public class GridOptionsBehavior
    {
        /// <summary>可编辑</summary>
        public bool Editable { get; set; } = true;

        /// <summary>只读</summary>
        public bool ReadOnly { get; set; }

        /// <summary>复制时带列头</summary>
        public bool CopyToClipboardWithColumnHeaders { get; set; } = true;
    }

    /// <summary>选择选项</summary>
    public class GridOptionsSelection
    {
        readonly Action changed;
        bool multiSelect;
        GridMultiSelectMode multiSelectMode;

        internal GridOptionsSelection(Action changed) { this.changed = changed; }

        /// <summary>可多选</summary>
        public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; changed(); } }

        /// <summary>多选方式</summary>
        public GridMultiSelectMode MultiSelectMode { get { return multiSelectMode; } set { multiSelectMode = value; changed(); } }
    }
    #endregion

    #region 事件
    /// <summary>打开单元格编辑器参数</summary>
    public class CustomRowCellEditEventArgs : EventArgs
    {
        /// <summary>构造</summary>
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        /// <summary>行</summary>
        public int RowHandle { get; }

        /// <summary>列</summary>
        public GridColumn Column { get; }
    }

    /// <summary>打开单元格编辑器事件</summary>
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    /// <summary>单击单元格参数</summary>
    public class RowCellClickEventArgs : MouseEventArgs
    {
        /// <summary>构造</summary>
        public RowCellClickEventArgs(MouseEventArgs e, int rowHandle, GridColumn column) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta)
        {
            RowHandle = rowHandle;
            Column = column;
        }

        /// <summary>行</summary>
        public int RowHandle { get; }

        /// <summary>列</summary>
        public GridColumn Column { get; }
    }

    /// <summary>单击单元格事件</summary>
    public delegate void RowCellClickEventHandler(object sender, RowCellClickEventArgs e);

    /// <summary>单元格样式参数：Appearance 的颜色用于该单元格</summary>
    public class RowCellStyleEventArgs : EventArgs
    {
        /// <summary>构造</summary>
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Column = column;
            Appearance = appearance;
        }

        /// <summary>行</summary>
        public int RowHandle { get; }

        /// <summary>列</summary>
        public GridColumn Column { get; }

        /// <summary>外观</summary>
        public AppearanceObject Appearance { get; }
    }

    /// <summary>单元格样式事件</summary>
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);

    /// <summary>行样式参数：Appearance 的颜色用于该行各单元格</summary>
    public class RowStyleEventArgs : EventArgs
    {
        /// <summary>构造</summary>
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        /// <summary>行</summary>
        public int RowHandle { get; }

        /// <summary>外观</summary>
        public AppearanceObject Appearance { get; }
    }

    /// <summary>行样式事件</summary>
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    /// <summary>行指示器（行头）绘制参数</summary>
    public class RowIndicatorCustomDrawEventArgs : RowObjectCustomDrawEventArgs
    {
        /// <summary>构造</summary>
        public RowIndicatorCustomDrawEventArgs(int rowHandle, IndicatorObjectInfoArgs info) : base(rowHandle) { Info = info; }

        /// <summary>绘制信息</summary>
        public IndicatorObjectInfoArgs Info { get; }
    }

    /// <summary>行指示器绘制事件</summary>
    public delegate void RowIndicatorCustomDrawEventHandler(object sender, RowIndicatorCustomDrawEventArgs e);
    #endregion

    /// <summary>
    /// 表格视图：数据、列、焦点行与编辑中的行。
    /// 绑定有行的数据源时焦点在第 0 行并引发 FocusedRowChanged；焦点离开被改过的行、表格失去焦点或 UpdateCurrentRow 时引发 RowUpdated。
    /// 用户在表格中的操作（单击、换行换列、编辑、拖列宽列序）引发相应事件；单元格绘制时引发 RowStyle、RowCellStyle、CustomDrawCell、CustomDrawRowIndicator。
    /// </summary>
    public class GridView : ColumnView, ISupportInitialize
    {
        const int Invalid = GridControl.InvalidRowHandle;

        /// <summary>图片列没有图片时显示的空图</summary>
        static readonly Image NoImage = new Bitmap(1, 1);

        GridControl attached;
        DataView view;
        int focused = Invalid, pending = Invalid, version, initializing, syncing, queued, indicatorWidth = -1, keptOffset;
        bool mousePressed, listChanging;
        BindingSource source;
        GridColumn lastColumn;

        #region 构造与属性
        /// <summary>构造</summary>
        public GridView()
        {
            Columns = new GridColumnCollection(this);
            OptionsView = new GridOptionsView(ApplyOptions);
            OptionsSelection = new GridOptionsSelection(ApplyOptions);
        }

        /// <summary>构造并指定表格控件</summary>
        public GridView(GridControl gridControl) : this() { GridControl = gridControl; }

        /// <summary>所在表格控件</summary>
        public GridControl GridControl { get; set; }

        /// <summary>列</summary>
        public GridColumnCollection Columns { get; }

        /// <summary>显示选项</summary>
        public GridOptionsView OptionsView { get; }

        /// <summary>行为选项</summary>
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();

        /// <summary>选择选项</summary>
        public GridOptionsSelection OptionsSelection { get; }

        /// <summary>行指示器（行头）宽度</summary>
        public int IndicatorWidth { get { return indicatorWidth; } set { indicatorWidth = value; ApplyOptions(); } }

        /// <summary>数据（DataView）</summary>
        public object DataSource => view;

        /// <summary>行数</summary>
        public int RowCount => view == null ? 0 : view.Count;

        /// <summary>数据行数</summary>
        public int DataRowCount => RowCount;

        /// <summary>选中行数</summary>
        public int SelectedRowsCount => GetSelectedRows().Length;

        /// <summary>焦点行；超出时取最后一行，负数或没有行时为无效行号</summary>
        public int FocusedRowHandle
        {
            get { return focused; }
            // Here a negative value clears the focus, and a handle past the last row focuses the
            // last row. In DevExpress, negative handles also name group rows and special rows such
            // as the new-item row. This stub has no such rows, so every negative handle, not only
            // InvalidRowHandle, means that no row has the focus.
            set { ChangeFocus(value < 0 || RowCount == 0 ? Invalid : Math.Min(value, RowCount - 1)); }
        }

        /// <summary>焦点列（表格当前单元格的列）</summary>
        public GridColumn FocusedColumn => attached?.Grid.CurrentCell?.OwningColumn.Tag as GridColumn;
        #endregion

        #region 事件
        /// <summary>焦点行改变</summary>
        public event FocusedRowChangedEventHandler FocusedRowChanged;

        /// <summary>焦点列改变</summary>
        public event FocusedColumnChangedEventHandler FocusedColumnChanged;

        /// <summary>选择改变</summary>
        public event SelectionChangedEventHandler SelectionChanged;

        /// <summary>单元格值改变（用户编辑或 SetRowCellValue）</summary>
        public event CellValueChangedEventHandler CellValueChanged;

        /// <summary>改过的行已提交</summary>
        public event RowObjectEventHandler RowUpdated;

        /// <summary>单击单元格</summary>
        public event RowCellClickEventHandler RowCellClick;

        /// <summary>单元格样式</summary>
        public event RowCellStyleEventHandler RowCellStyle;

        /// <summary>行样式</summary>
        public event RowStyleEventHandler RowStyle;

        /// <summary>绘制单元格</summary>
        public event RowCellCustomDrawEventHandler CustomDrawCell;

        /// <summary>绘制行指示器</summary>
        public event RowIndicatorCustomDrawEventHandler CustomDrawRowIndicator;

        /// <summary>非绑定列取值存值</summary>
        public event CustomColumnDataEventHandler CustomUnboundColumnData;

        /// <summary>校验编辑值</summary>
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;

        /// <summary>打开单元格编辑器</summary>
        public event CustomRowCellEditEventHandler CustomRowCellEditForEditing;

        /// <summary>编辑器已打开</summary>
        public event EventHandler ShownEditor;

        /// <summary>编辑器已关闭</summary>
        public event EventHandler HiddenEditor;

        /// <summary>用户拖动了列的位置</summary>
        public event EventHandler ColumnPositionChanged;

        /// <summary>用户拖动了列宽</summary>
        public event ColumnEventHandler ColumnWidthChanged;

        /// <summary>鼠标按下（表格坐标）</summary>
        public event MouseEventHandler MouseDown;

        /// <summary>鼠标移动（表格坐标）</summary>
        public event MouseEventHandler MouseMove;
        #endregion

        #region 单元格值与行
        /// <summary>单元格值；行或字段不存在时为 null，空值为 DBNull</summary>
        public object GetRowCellValue(int rowHandle, string fieldName) { return GetValue(rowHandle, Columns[fieldName], fieldName); }

        /// <summary>单元格值</summary>
        public object GetRowCellValue(int rowHandle, GridColumn column) { return GetValue(rowHandle, column, column.FieldName); }

        /// <summary>设单元格值并引发 CellValueChanged；焦点行因此成为编辑中的行</summary>
        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetValue(rowHandle, Columns[fieldName], fieldName, value); }

        /// <summary>设单元格值</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value) { SetValue(rowHandle, column, column.FieldName, value); }

        /// <summary>数据行</summary>
        public DataRow GetDataRow(int rowHandle) { return rowHandle >= 0 && rowHandle < RowCount ? view[rowHandle].Row : null; }

        /// <summary>选中的行（单选时为焦点行）</summary>
        public int[] GetSelectedRows()
        {
            DataGridView g = attached?.Grid;
            if (OptionsSelection.MultiSelect && InSync)
                return g.SelectedCells.Cast<DataGridViewCell>().Select(c => c.RowIndex).Distinct().OrderBy(r => r).ToArray();
            return focused >= 0 ? new[] { focused } : new int[0];
        }

        /// <summary>多选时选中一行</summary>
        public void SelectRow(int rowHandle)
        {
            if (!OptionsSelection.MultiSelect || rowHandle < 0 || rowHandle >= RowCount) return;
            if (InSync) foreach (DataGridViewCell c in attached.Grid.Rows[rowHandle].Cells) c.Selected = true;
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        /// <summary>关闭编辑器，编辑值写入单元格</summary>
        public void CloseEditor()
        {
            if (attached != null && attached.Grid.IsCurrentCellInEditMode) attached.Grid.EndEdit();
        }

        /// <summary>提交编辑中的行：关闭编辑器，引发 RowUpdated</summary>
        public void UpdateCurrentRow()
        {
            CloseEditor();
            if (pending == Invalid) return;
            int h = pending;
            pending = Invalid;
            if (h >= RowCount) return;
            view[h].EndEdit();
            RowUpdated?.Invoke(this, new RowObjectEventArgs(h, view[h]));
        }

        /// <summary>重画数据</summary>
        public void RefreshData() { attached?.Grid.Invalidate(); }

        /// <summary>清除单元格上的错误提示</summary>
        public void ClearColumnErrors()
        {
            if (!InSync) return;
            foreach (DataGridViewRow r in attached.Grid.Rows)
                foreach (DataGridViewCell c in r.Cells) c.ErrorText = "";
        }

        /// <summary>表格上一点的命中信息</summary>
        public GridHitInfo CalcHitInfo(Point pt) { return CalcHitInfo(pt.X, pt.Y); }

        /// <summary>表格上一点的命中信息</summary>
        public GridHitInfo CalcHitInfo(int x, int y)
        {
            GridHitInfo hi = new GridHitInfo();
            if (!InSync) return hi;
            DataGridView.HitTestInfo t = attached.Grid.HitTest(x, y);
            if (t.RowIndex >= 0 && (t.Type == DataGridViewHitTestType.Cell || t.Type == DataGridViewHitTestType.RowHeader))
            {
                hi.InRow = true;
                hi.RowHandle = t.RowIndex;
                // Only a point on a data cell gives a column in this stub. A point on a column
                // header or on the empty area gives InRow false and a null Column. DevExpress's
                // hit information also reports the column under a column header, and it has many
                // more hit areas than the row and the cell.
                if (t.Type == DataGridViewHitTestType.Cell) hi.Column = Col(t.ColumnIndex);
            }
            return hi;
        }

        object GetValue(int h, GridColumn col, string field)
        {
            if (h < 0 || h >= RowCount) return null;
            if (col != null && col.UnboundType != UnboundColumnType.Bound)
            {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(col, h, view[h], true, null);
                CustomUnboundColumnData?.Invoke(this, e);
                return e.Value;
            }
            return view.Table.Columns.Contains(field) ? view[h][field] : null;
        }

        void SetValue(int h, GridColumn col, string field, object value)
        {
            if (h < 0 || h >= RowCount) return;
            if (col != null && col.UnboundType != UnboundColumnType.Bound)
            {
                CustomUnboundColumnData?.Invoke(this, new CustomColumnDataEventArgs(col, h, view[h], false, value));
            }
            else
            {
                if (!view.Table.Columns.Contains(field)) return;
                syncing++;
                try { view[h].Row[field] = value ?? DBNull.Value; }
                finally { syncing--; }
            }
            if (h == focused) pending = h;
            if (col != null) CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(h, col, value));
        }
        #endregion

        #region 绑定与焦点
        /// <summary>开始初始化（期间不刷新表格）</summary>
        public void BeginInit() { initializing++; }

        /// <summary>结束初始化</summary>
        public void EndInit()
        {
            initializing--;
            SyncGrid(2);
        }

        /// <summary>成为表格控件的主视图：接上表格的事件并绑定数据</summary>
        internal void Attach(GridControl gc)
        {
            attached = GridControl = gc;
            DataGridView g = gc.Grid;
            g.HandleCreated += (s, e) => SyncGrid(1);
            g.CurrentCellChanged += GridCurrentCellChanged;
            g.CellMouseClick += GridCellMouseClick;
            g.CellBeginEdit += GridCellBeginEdit;
            g.CellEndEdit += (s, e) => HiddenEditor?.Invoke(this, EventArgs.Empty);
            g.CellValidating += GridCellValidating;
            g.CellValueChanged += GridCellValueChanged;
            g.CellFormatting += GridCellFormatting;
            g.CellPainting += GridCellPainting;
            g.DataError += (s, e) => e.ThrowException = false;
            g.ColumnWidthChanged += GridColumnWidthChanged;
            g.ColumnDisplayIndexChanged += GridColumnDisplayIndexChanged;
            g.MouseDown += (s, e) => { mousePressed = true; MouseDown?.Invoke(this, e); };
            g.MouseUp += (s, e) => g.BeginInvoke((Action)(() => mousePressed = false));
            g.MouseMove += (s, e) => MouseMove?.Invoke(this, e);
            Bind();
        }

        /// <summary>
        /// 绑定表格控件的数据源：没有列时按数据源的字段生成列；焦点移到第 0 行（没有行时无效）并引发 FocusedRowChanged
        /// </summary>
        internal void Bind()
        {
            version++;
            if (view != null) view.ListChanged -= ViewListChanged;
            object ds = attached?.DataSource;
            // This stub shows only a DataView or a DataTable (through its DefaultView). Any other
            // data source leaves the view with no data, no rows and no generated columns.
            // DevExpress's grid also binds ordinary lists, binding sources and other IList or
            // IListSource objects.
            view = ds as DataView ?? (ds as DataTable)?.DefaultView;
            pending = Invalid;
            source = null;
            int prev = focused;
            focused = RowCount > 0 ? 0 : Invalid;
            if (view != null)
            {
                view.ListChanged += ViewListChanged;
                source = new BindingSource { DataSource = view };
                if (Columns.Count == 0) PopulateColumns();
            }
            SyncGrid(2);
            if (focused != prev || focused >= 0) RaiseFocusedRowChanged(prev);
        }

        /// <summary>按数据源的字段生成列（名称为 col+字段名）</summary>
        void PopulateColumns()
        {
            BeginInit();
            int i = 0;
            foreach (DataColumn dc in view.Table.Columns)
                Columns.Add(new GridColumn { FieldName = dc.ColumnName, Caption = dc.ColumnName, Name = "col" + dc.ColumnName, VisibleIndex = i++ });
            EndInit();
        }

        /// <summary>
        /// 换焦点行：先提交编辑中的另一行（RowUpdated），再引发 FocusedRowChanged 与 SelectionChanged
        /// </summary>
        void ChangeFocus(int h)
        {
            if (h == focused) return;
            if (pending != Invalid && pending != h)
            {
                int v = version;
                UpdateCurrentRow();
                if (v != version) return;
                if (h >= RowCount) h = RowCount > 0 ? RowCount - 1 : Invalid;
            }
            int prev = focused;
            focused = h;
            SyncGrid(1);
            RaiseFocusedRowChanged(prev);
        }

        void RaiseFocusedRowChanged(int prev)
        {
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs(prev, focused));
            SelectionChanged?.Invoke(this, new SelectionChangedEventArgs());
        }

        /// <summary>
        /// 数据的行增删后焦点行仍在范围内；字段增删后重排列。
        /// 本处理先于表格（经 BindingSource）收到通知：在这条消息处理完之前表格当前单元格的改变都不是用户做的
        /// </summary>
        void ViewListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemChanged) return;
            DataGridView g = attached.Grid;
            if (e.ListChangedType == ListChangedType.Reset && keptOffset == 0) keptOffset = g.HorizontalScrollingOffset;
            if (!listChanging && g.IsHandleCreated)
            {
                listChanging = true;
                g.BeginInvoke((Action)(() => listChanging = false));
            }
            if (e.ListChangedType >= ListChangedType.PropertyDescriptorAdded)
            {
                SyncGrid(2);
                return;
            }
            int n = RowCount;
            if (pending >= n) pending = Invalid;
            int h = n == 0 ? Invalid : focused < 0 ? 0 : Math.Min(focused, n - 1);
            if (h != focused) ChangeFocus(h);
            else SyncGrid(1);
        }
        #endregion

        #region 列
        /// <summary>列的显示属性改了</summary>
        internal void ColumnChanged() { SyncGrid(2); }

        /// <summary>把列移到第 k 个显示位置（k&lt;0 隐藏），其余列依次编号</summary>
        internal void MoveColumn(GridColumn column, int k)
        {
            if (initializing > 0)
            {
                column.visibleIndex = k < 0 ? -1 : k;
            }
            else
            {
                var list = VisibleColumns().Where(c => c != column).ToList();
                if (k >= 0) list.Insert(Math.Min(k, list.Count), column);
                else column.visibleIndex = -1;
                for (int i = 0; i < list.Count; i++) list[i].visibleIndex = i;
            }
            SyncGrid(2);
        }

        /// <summary>显示的列，按显示位置</summary>
        System.Collections.Generic.List<GridColumn> VisibleColumns()
        {
            return Columns.Where(c => c.visibleIndex >= 0).OrderBy(c => c.visibleIndex).ThenBy(c => Columns.IndexOf(c)).ToList();
        }

        GridColumn Col(int index) { return (GridColumn)attached.Grid.Columns[index].Tag; }
        #endregion

        #region 表格同步
        /// <summary>表格与本视图一致（同一数据、同样行数）</summary>
        bool InSync => attached != null && attached.Grid.DataSource == source && attached.Grid.Rows.Count == RowCount;

        /// <summary>
        /// 让表格跟上本视图：1 只同步当前行，2 并重建列与数据源。表格已有句柄时合并到消息循环中做（不在表格事件中重入）
        /// </summary>
        void SyncGrid(int level)
        {
            if (attached == null || initializing > 0) return;
            DataGridView g = attached.Grid;
            if (!g.IsHandleCreated)
            {
                DoSync(level);
                return;
            }
            if (queued == 0) g.BeginInvoke((Action)(() => { int l = queued; queued = 0; DoSync(l); }));
            queued = Math.Max(queued, level);
        }

        void DoSync(int level)
        {
            UserGrid g = attached.Grid;
            syncing++;
            try
            {
                if (level == 2)
                {
                    //Mono 清列时不复位横向滚动的首列，重建列时重画会越界：先滚回最左
                    if (keptOffset == 0) keptOffset = g.HorizontalScrollingOffset;
                    if (g.HorizontalScrollingOffset > 0 && g.CurrentCell != null) g.CurrentCell = g[0, g.CurrentCell.RowIndex];
                    g.Columns.Clear();
                    var cols = VisibleColumns();
                    for (int i = 0; i < cols.Count; i++)
                    {
                        cols[i].visibleIndex = i;
                        g.Columns.Add(MakeColumn(cols[i]));
                    }
                    BindingSource old = g.DataSource as BindingSource;
                    if (old != source)
                    {
                        g.DataSource = source;
                        if (old != null) old.DataSource = null;
                    }
                    ApplyOptions();
                }
                if (InSync && g.Columns.Count > 0)
                {
                    int ci = g.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Tag == lastColumn)?.Index ?? 0;
                    g.CurrentCell = focused >= 0 ? g[ci, focused] : null;
                }
                //表格的行重置、列重建前的横向位置
                if (keptOffset > 0 && g.IsHandleCreated) g.ScrollLeftTo(keptOffset);
                keptOffset = 0;
                lastColumn = FocusedColumn ?? lastColumn;
            }
            finally { syncing--; }
        }

        /// <summary>列对应的表格列：查找下拉框、按钮、图片或文本</summary>
        DataGridViewColumn MakeColumn(GridColumn c)
        {
            DataGridViewColumn d;
            RepositoryItemLookUpEdit lookUp = c.ColumnEdit as RepositoryItemLookUpEdit;
            RepositoryItemButtonEdit button = c.ColumnEdit as RepositoryItemButtonEdit;
            if (lookUp != null)
                d = new DataGridViewComboBoxColumn { DataSource = lookUp.DataSource, ValueMember = lookUp.ValueMember, DisplayMember = lookUp.DisplayMember, DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing };
            else if (button != null && !(button is RepositoryItemComboBox))
                d = new DataGridViewButtonColumn { Text = button.Buttons.FirstOrDefault(b => b.Visible)?.Caption, UseColumnTextForButtonValue = true };
            else if (c.ColumnEdit is RepositoryItemPictureEdit || c.ColumnEdit is RepositoryItemImageEdit)
                d = new DataGridViewImageColumn();
            else if (view != null && view.Table.Columns.Contains(c.FieldName) && view.Table.Columns[c.FieldName].DataType == typeof(bool))
                d = new DataGridViewCheckBoxColumn();
            else
                d = new DataGridViewTextBoxColumn();
            d.Tag = c;
            d.Name = c.Name;
            d.HeaderText = string.IsNullOrEmpty(c.Caption) ? c.FieldName : c.Caption;
            d.Width = c.Width;
            d.FillWeight = Math.Max(c.Width, 1);
            if (c.UnboundType == UnboundColumnType.Bound && view != null && view.Table.Columns.Contains(c.FieldName)) d.DataPropertyName = c.FieldName;
            else d.SortMode = DataGridViewColumnSortMode.NotSortable;
            Apply(c.AppearanceCell, d.DefaultCellStyle);
            Apply(c.AppearanceHeader, d.HeaderCell.Style);
            return d;
        }

        static void Apply(AppearanceObject a, DataGridViewCellStyle style)
        {
            if (!a.BackColor.IsEmpty) style.BackColor = a.BackColor;
            if (!a.ForeColor.IsEmpty) style.ForeColor = a.ForeColor;
            if (a.Font != null) style.Font = a.Font;
        }

        /// <summary>把选项用到表格上</summary>
        void ApplyOptions()
        {
            if (attached == null) return;
            DataGridView g = attached.Grid;
            g.RowHeadersVisible = OptionsView.ShowIndicator;
            if (indicatorWidth > 0) g.RowHeadersWidth = indicatorWidth;
            g.AutoSizeColumnsMode = OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            // The even-row shading is a fixed color here, applied to every alternate row when the
            // option is on. In DevExpress, EnableAppearanceEvenRow turns on the view's
            // Appearance.EvenRow settings, which this view does not offer.
            g.AlternatingRowsDefaultCellStyle.BackColor = OptionsView.EnableAppearanceEvenRow ? Color.FromArgb(242, 246, 252) : Color.Empty;
            g.MultiSelect = OptionsSelection.MultiSelect;
            g.SelectionMode = OptionsSelection.MultiSelect && OptionsSelection.MultiSelectMode == GridMultiSelectMode.CellSelect
                ? DataGridViewSelectionMode.CellSelect : DataGridViewSelectionMode.FullRowSelect;
        }
        #endregion

        #region 表格事件（用户操作）
        /// <summary>
        /// 用户（有焦点的表格中）换了当前单元格：FocusedColumnChanged、换焦点行；
        /// 其他原因的改变（表格没有焦点、数据源的行刚增删或重置、表格还没跟上本视图）恢复为本视图的焦点行
        /// </summary>
        void GridCurrentCellChanged(object sender, EventArgs e)
        {
            if (syncing > 0) return;
            DataGridViewCell cur = attached.Grid.CurrentCell;
            if (cur == null || listChanging || !attached.Grid.ContainsFocus || !InSync)
            {
                SyncGrid(1);
                return;
            }
            GridColumn col = (GridColumn)cur.OwningColumn.Tag, prev = lastColumn;
            lastColumn = col;
            if (col != prev) FocusedColumnChanged?.Invoke(this, new FocusedColumnChangedEventArgs(prev, col));
            if (cur.RowIndex != focused) ChangeFocus(cur.RowIndex);
        }

        /// <summary>
        /// 单击单元格：RowCellClick，再打开可编辑单元格的编辑器。
        /// 在这次单击处理完之后做：处理程序删掉所点的行时，表格自己的单击处理不再读这一行
        /// </summary>
        void GridCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            DataGridView g = attached.Grid;
            GridColumn col = Col(e.ColumnIndex);
            g.BeginInvoke((Action)(() =>
            {
                if (e.RowIndex >= RowCount) return;
                RowCellClick?.Invoke(this, new RowCellClickEventArgs(e, e.RowIndex, col));
                DataGridViewCell cur = g.CurrentCell;
                if (e.Button == MouseButtons.Left && cur != null && cur.RowIndex == e.RowIndex && cur.ColumnIndex == e.ColumnIndex && !g.IsCurrentCellInEditMode)
                    g.BeginEdit(true);
            }));
        }

        /// <summary>打开编辑器：不可编辑的单元格不打开；否则 CustomRowCellEditForEditing、ShownEditor</summary>
        void GridCellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            GridColumn c = Col(e.ColumnIndex);
            if (!OptionsBehavior.Editable || OptionsBehavior.ReadOnly || !c.OptionsColumn.AllowEdit || c.OptionsColumn.ReadOnly || !c.OptionsColumn.AllowFocus)
            {
                e.Cancel = true;
                return;
            }
            // The arguments carry only the row and the column, so a handler cannot swap the editor
            // for this cell. DevExpress's CustomRowCellEditForEditing arguments let a handler
            // assign a different RepositoryItem before the editor opens.
            CustomRowCellEditForEditing?.Invoke(this, new CustomRowCellEditEventArgs(e.RowIndex, c));
            ShownEditor?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>编辑值提交前：ValidatingEditor，无效时留在编辑器中并在单元格上显示错误</summary>
        void GridCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            DataGridView g = attached.Grid;
            if (syncing > 0 || !g.IsCurrentCellInEditMode || ValidatingEditor == null) return;
            BaseContainerValidateEditorEventArgs a = new BaseContainerValidateEditorEventArgs(e.FormattedValue);
            ValidatingEditor(this, a);
            g[e.ColumnIndex, e.RowIndex].ErrorText = a.Valid ? "" : a.ErrorText;
            e.Cancel = !a.Valid;
        }

        /// <summary>用户改了单元格：该行成为编辑中的行，引发 CellValueChanged</summary>
        void GridCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (syncing > 0 || e.RowIndex < 0 || e.ColumnIndex < 0) return;
            GridColumn c = Col(e.ColumnIndex);
            if (c.UnboundType != UnboundColumnType.Bound) return;
            RepositoryItemLookUpEdit lookUp = c.ColumnEdit as RepositoryItemLookUpEdit;
            DataTable list = lookUp == null ? null : lookUp.DataSource as DataTable;
            DataRow row = GetDataRow(e.RowIndex);
            if (list != null && row != null)
            {
                // Mono 的下拉列写回的是显示文本：换成值
                DataRow item = list.Select().FirstOrDefault(r => r[lookUp.DisplayMember].ToString() == row[c.FieldName].ToString());
                syncing++;
                try { if (item != null) row[c.FieldName] = item[lookUp.ValueMember]; }
                finally { syncing--; }
            }
            pending = e.RowIndex;
            CellValueChanged?.Invoke(this, new CellValueChangedEventArgs(e.RowIndex, c, GetRowCellValue(e.RowIndex, c)));
        }

        /// <summary>单元格格式：非绑定列取值；RowStyle、RowCellStyle、CustomDrawCell 的外观用于该单元格</summary>
        void GridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            DataGridView g = attached.Grid;
            GridColumn c = Col(e.ColumnIndex);
            if (c.UnboundType != UnboundColumnType.Bound && !(g.Columns[e.ColumnIndex] is DataGridViewButtonColumn)) e.Value = GetRowCellValue(e.RowIndex, c);
            if (g.Columns[e.ColumnIndex] is DataGridViewImageColumn && !(e.Value is Image)) e.Value = NoImage;
            if (RowStyle == null && RowCellStyle == null && CustomDrawCell == null) return;
            AppearanceObject a = new AppearanceObject();
            // RowStyle is raised once for every cell being formatted here, not once per row as in
            // DevExpress. A handler therefore runs as many times per row as there are shown
            // columns, and each time it gets a fresh, empty appearance.
            RowStyle?.Invoke(this, new RowStyleEventArgs(e.RowIndex, a));
            RowCellStyle?.Invoke(this, new RowCellStyleEventArgs(e.RowIndex, c, a));
            // CustomDrawCell can only change colors and font in this stub, merged into the same
            // appearance as RowStyle and RowCellStyle. Its arguments carry no Graphics, bounds,
            // display text or Handled flag as DevExpress's do, so a handler cannot draw the cell
            // itself or replace its text.
            CustomDrawCell?.Invoke(this, new RowCellCustomDrawEventArgs(e.RowIndex, c, a));
            Apply(a, e.CellStyle);
        }

        /// <summary>行头：CustomDrawRowIndicator 给出文字时画出</summary>
        void GridCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.ColumnIndex != -1 || e.RowIndex < 0 || CustomDrawRowIndicator == null) return;
            IndicatorObjectInfoArgs info = new IndicatorObjectInfoArgs { IsRowIndicator = true };
            CustomDrawRowIndicator(this, new RowIndicatorCustomDrawEventArgs(e.RowIndex, info));
            if (info.DisplayText == null) return;
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            TextRenderer.DrawText(e.Graphics, info.DisplayText, e.CellStyle.Font, e.CellBounds, e.CellStyle.ForeColor, TextFormatFlags.Right | TextFormatFlags.VerticalCenter);
            e.Handled = true;
        }

        /// <summary>用户拖了列宽</summary>
        void GridColumnWidthChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (syncing > 0 || !mousePressed) return;
            GridColumn c = (GridColumn)e.Column.Tag;
            c.WidthFromGrid(e.Column.Width);
            ColumnWidthChanged?.Invoke(this, new ColumnEventArgs(c));
        }

        /// <summary>用户拖了列的位置</summary>
        void GridColumnDisplayIndexChanged(object sender, DataGridViewColumnEventArgs e)
        {
            if (syncing > 0) return;
            foreach (DataGridViewColumn d in attached.Grid.Columns) ((GridColumn)d.Tag).visibleIndex = d.DisplayIndex;
            ColumnPositionChanged?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
