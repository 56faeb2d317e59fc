// Stand-in (not the real thing) for the DevExpress WinForms editors (DevExpress.XtraEditors and its
// Controls/Repository namespaces, and the split container of DevExpress.XtraCharts.Wizard), which cannot be had here.
// Each editor is a real System.Windows.Forms input control; only the members the module uses.
using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// 窗体
    /// </summary>
    public class XtraForm : Form { }

    /// <summary>
    /// 消息框
    /// </summary>
    public static class XtraMessageBox
    {
        /// <summary>显示消息框</summary>
        public static DialogResult Show(string text, string caption = "", MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None)
        {
            // Shows the standard WinForms message box, where DevExpress shows its own skinned
            // dialog.
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    /// <summary>
    /// 下拉框：Properties.Items 即下拉项
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        /// <summary>构造</summary>
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
        }

        /// <summary>属性（下拉项、编辑方式）</summary>
        public RepositoryItemComboBox Properties { get; }

        /// <summary>选中项序号；超出下拉项时为不选（-1）</summary>
        public override int SelectedIndex
        {
            get { return base.SelectedIndex; }
            set { base.SelectedIndex = value < Items.Count ? value : -1; }
        }

        /// <summary>编辑值：选中项，未选时为文本</summary>
        public object EditValue
        {
            get { return SelectedItem ?? Text; }
            // A value that is not among the items leaves the selection and text unchanged here,
            // because the WinForms SelectedItem setter ignores it. DevExpress's ComboBoxEdit takes
            // any value and shows it as its text.
            set { SelectedItem = value; }
        }
    }

    /// <summary>
    /// 日期时间框
    /// </summary>
    public class DateEdit : DateTimePicker
    {
        /// <summary>构造：显示到秒</summary>
        public DateEdit()
        {
            Format = DateTimePickerFormat.Custom;
            // Shows date and time to the second from the start, whereas DevExpress's DateEdit
            // shows only the date by default.
            CustomFormat = "yyyy-MM-dd HH:mm:ss";
        }

        /// <summary>日期时间</summary>
        public DateTime DateTime { get { return Value; } set { Value = value; } }

        /// <summary>文本：显示的日期时间；设置时按当前区域的写法解析，不是日期时间的文本不改变</summary>
        public override string Text
        {
            get { return Value.ToString(CustomFormat); }
            set { System.DateTime d; if (System.DateTime.TryParse(value, out d)) Value = d; }
        }

        /// <summary>编辑值；null 不改变</summary>
        public object EditValue
        {
            get { return Value; }
            // A null value is ignored here because the underlying DateTimePicker always holds a
            // date, whereas DevExpress's DateEdit accepts null and shows an empty box.
            set { if (value != null) Value = Convert.ToDateTime(value); }
        }
    }

    /// <summary>
    /// 文本框
    /// </summary>
    public class TextEdit : TextBox { }

    /// <summary>
    /// 多行文本框
    /// </summary>
    public class MemoEdit : TextEdit
    {
        /// <summary>构造</summary>
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    /// <summary>
    /// 查找下拉框
    /// </summary>
    public class LookUpEdit : ComboBox { }

    /// <summary>
    /// 分隔容器的一个面板
    /// </summary>
    public class SplitGroupPanel : Panel { }

    /// <summary>
    /// 分隔容器：Panel1 在左（Horizontal）或上，SplitterPosition 为 Panel1 的宽或高，可拖动分隔条
    /// </summary>
    public class SplitContainerControl : Control, ISupportInitialize
    {
        readonly Splitter splitter = new Splitter();
        bool horizontal;

        /// <summary>构造：左右分隔，分隔位置 100</summary>
        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel();
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Controls.Add(Panel2);
            Controls.Add(splitter);
            Controls.Add(Panel1);
            Horizontal = true;
            SplitterPosition = 100;
        }

        /// <summary>第一面板</summary>
        public SplitGroupPanel Panel1 { get; }

        /// <summary>第二面板</summary>
        public SplitGroupPanel Panel2 { get; }

        /// <summary>true：左右排列；false：上下排列</summary>
        public bool Horizontal
        {
            get { return horizontal; }
            set
            {
                int position = SplitterPosition;
                horizontal = value;
                Panel1.Dock = splitter.Dock = value ? DockStyle.Left : DockStyle.Top;
                SplitterPosition = position;
            }
        }

        /// <summary>Panel1 的宽（左右）或高（上下）</summary>
        public int SplitterPosition
        {
            get { return horizontal ? Panel1.Width : Panel1.Height; }
            set { if (horizontal) Panel1.Width = value; else Panel1.Height = value; }
        }

        /// <summary>开始初始化</summary>
        public void BeginInit() { }

        /// <summary>结束初始化</summary>
        public void EndInit() { }

        /// <summary>显示时按设计器最后设定的方向与分隔位置排列面板（设计器的 ResumeLayout(false) 不排列）</summary>
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            PerformLayout();
        }
    }
}

namespace DevExpress.XtraCharts.Wizard
{
    /// <summary>
    /// 分隔容器（同 SplitContainerControl）
    /// </summary>
    public class SplitContainerControlWin64 : DevExpress.XtraEditors.SplitContainerControl { }
}

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>按钮种类</summary>
    public enum ButtonPredefines { Ellipsis, Combo, Right }

    /// <summary>文本编辑方式：可输入、只可选、隐藏文本（只显示按钮）</summary>
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

    /// <summary>
    /// 下拉项
    /// </summary>
    public class ComboBoxItem
    {
        /// <summary>值</summary>
        public object Value { get; set; }

        /// <summary>显示为值</summary>
        public override string ToString() { return Convert.ToString(Value); }
    }

    /// <summary>
    /// 下拉项集合（属于下拉框时即下拉框的项）
    /// </summary>
    public class ComboBoxItemCollection : IEnumerable
    {
        readonly IList list;

        internal ComboBoxItemCollection(IList list) { this.list = list; }

        /// <summary>项数</summary>
        public int Count => list.Count;

        /// <summary>第 i 项</summary>
        public object this[int i] => list[i];

        /// <summary>加一项</summary>
        public void Add(object item) { list.Add(item); }

        /// <summary>加多项</summary>
        public void AddRange(object[] items) { foreach (object item in items) list.Add(item); }

        /// <summary>清空</summary>
        public void Clear() { list.Clear(); }

        /// <summary>枚举各项</summary>
        public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>
    /// 编辑框上的按钮
    /// </summary>
    public class EditorButton
    {
        /// <summary>种类</summary>
        public ButtonPredefines Kind { get; set; }

        /// <summary>文字</summary>
        public string Caption { get; set; }

        /// <summary>是否显示</summary>
        public bool Visible { get; set; } = true;

        /// <summary>外观</summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
    }

    /// <summary>按钮集合</summary>
    public class EditorButtonCollection : Collection<EditorButton> { }

    /// <summary>
    /// 查找下拉框的一列
    /// </summary>
    public class LookUpColumnInfo
    {
        /// <summary>构造</summary>
        public LookUpColumnInfo(string fieldName) { FieldName = fieldName; }

        /// <summary>字段名</summary>
        public string FieldName { get; set; }
    }

    /// <summary>查找下拉框的列集合</summary>
    public class LookUpColumnInfoCollection : Collection<LookUpColumnInfo> { }

    /// <summary>
    /// 单元格编辑值校验参数：Valid=false 时编辑不提交，ErrorText 显示在单元格上
    /// </summary>
    public class BaseContainerValidateEditorEventArgs : EventArgs
    {
        /// <summary>构造</summary>
        public BaseContainerValidateEditorEventArgs(object value) { Value = value; }

        /// <summary>编辑值</summary>
        public object Value { get; set; }

        /// <summary>是否有效</summary>
        public bool Valid { get; set; } = true;

        /// <summary>错误提示</summary>
        public string ErrorText { get; set; }
    }

    /// <summary>单元格编辑值校验事件</summary>
    public delegate void BaseContainerValidateEditorEventHandler(object sender, BaseContainerValidateEditorEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// 编辑器设置（表格列的 ColumnEdit）
    /// </summary>
    public class RepositoryItem : Component { }

    /// <summary>文本编辑器设置</summary>
    public class RepositoryItemTextEdit : RepositoryItem { }

    /// <summary>
    /// 按钮编辑器设置：默认有一个按钮；作表格列的编辑器时单元格显示为第一个按钮
    /// </summary>
    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;

        /// <summary>构造</summary>
        public RepositoryItemButtonEdit() { Buttons.Add(new EditorButton()); }

        /// <summary>按钮</summary>
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        /// <summary>文本编辑方式</summary>
        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; OnTextEditStyleChanged(); }
        }

        /// <summary>文本编辑方式改变</summary>
        protected virtual void OnTextEditStyleChanged() { }
    }

    /// <summary>
    /// 下拉框设置：属于 ComboBoxEdit 时，Items 即其下拉项，TextEditStyle 决定能否输入
    /// </summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        readonly ComboBox owner;

        /// <summary>构造（独立的设置）</summary>
        public RepositoryItemComboBox() { Items = new ComboBoxItemCollection(new ArrayList()); }

        internal RepositoryItemComboBox(ComboBox owner)
        {
            this.owner = owner;
            Items = new ComboBoxItemCollection(owner.Items);
        }

        /// <summary>下拉项</summary>
        public ComboBoxItemCollection Items { get; }

        /// <summary>只可选时下拉框不可输入</summary>
        protected override void OnTextEditStyleChanged()
        {
            // HideTextEditor is treated like DisableTextEditor here, giving a list that can't be
            // typed into. DevExpress instead hides the text area and shows only the buttons for
            // that style.
            if (owner != null) owner.DropDownStyle = TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
        }
    }

    /// <summary>
    /// 查找下拉框设置：作表格列的编辑器时单元格为下拉框（DataSource 的 DisplayMember 显示、ValueMember 为值）
    /// </summary>
    public class RepositoryItemLookUpEdit : RepositoryItem
    {
        /// <summary>数据源</summary>
        public object DataSource { get; set; }

        /// <summary>值字段</summary>
        public string ValueMember { get; set; }

        /// <summary>显示字段</summary>
        public string DisplayMember { get; set; }

        /// <summary>是否显示列头</summary>
        public bool ShowHeader { get; set; }

        /// <summary>空值时的文字</summary>
        public string NullText { get; set; }

        /// <summary>空值提示</summary>
        public string NullValuePrompt { get; set; }

        /// <summary>空串也显示空值提示</summary>
        public bool NullValuePromptShowForEmptyValue { get; set; }

        /// <summary>下拉显示的列</summary>
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();

        /// <summary>编辑值改变</summary>
        public event EventHandler EditValueChanged;
    }

    /// <summary>图片编辑器设置（表格列中显示图片）</summary>
    public class RepositoryItemPictureEdit : RepositoryItem { }

    /// <summary>图像编辑器设置（表格列中显示图片）</summary>
    public class RepositoryItemImageEdit : RepositoryItem { }

    /// <summary>进度条设置</summary>
    public class RepositoryItemProgressBar : RepositoryItem { }

    /// <summary>单选组设置</summary>
    public class RepositoryItemRadioGroup : RepositoryItem { }

    /// <summary>时间编辑器设置</summary>
    public class RepositoryItemTimeEdit : RepositoryItem { }
}
