// Stand-in (not the real thing) for the ERP's own WinForms controls of wfp.classlibrary: WFPDictSelect
// (a drop-down of check boxes over a dictionary table) and WFPC_Pager (page navigation), on System.Windows.Forms.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace wfp.classlibrary
{
    /// <summary>
    /// 字典选择框：下拉出 dtDict 各行的复选框（显示 DisplayColName 列，取值 ValueColName 列）
    /// </summary>
    public class WFPDictSelect : UserControl
    {
        #region 字段

        readonly TextBox 显示框 = new TextBox { ReadOnly = true, Dock = DockStyle.Fill };
        readonly Button 下拉钮 = new Button { Text = "▼", Dock = DockStyle.Right, Width = 22, TabStop = false, Padding = Padding.Empty, Font = new System.Drawing.Font("WenQuanYi Zen Hei", 7F) };
        readonly CheckedListBox 列表 = new CheckedListBox { CheckOnClick = true, BorderStyle = BorderStyle.None };
        readonly ToolStripDropDown 下拉 = new ToolStripDropDown { Padding = Padding.Empty };
        /// <summary>已勾选的值</summary>
        readonly List<string> 选中 = new List<string>();
        bool 填充中;

        #endregion

        public WFPDictSelect()
        {
            Controls.Add(显示框);
            Controls.Add(下拉钮);
            Height = 显示框.PreferredHeight;
            下拉.Items.Add(new ToolStripControlHost(列表) { Padding = Padding.Empty, AutoSize = false });
            下拉钮.Click += delegate { 展开(); };
            显示框.Click += delegate { 展开(); };
            显示框.KeyDown += (s, e) => OnKeyDown(e);
            列表.ItemCheck += 列表_ItemCheck;
        }

        #region 属性

        /// <summary>字典表</summary>
        public DataTable dtDict { get; set; }
        /// <summary>显示列名</summary>
        public string DisplayColName { get; set; }
        /// <summary>值列名</summary>
        public string ValueColName { get; set; }
        /// <summary>是否可多选（否则勾一个就取消其它）</summary>
        public bool IsMultSelect { get; set; }
        /// <summary>是否显示列头（复选列表没有列头，仅保存）</summary>
        public bool IsColHeaderVisible { get; set; }
        /// <summary>WFP 控件标记（仅保存）</summary>
        public bool IsWFPControl { get; set; }

        /// <summary>勾选的值，按字典顺序以 ',' 连接</summary>
        public string ValueText
        {
            get { return string.Join(",", 字典().Select(r => r[ValueColName].ToString()).Where(选中.Contains)); }
        }

        /// <summary>读出勾选的值；设置时勾选这些值（以 ',' 分隔）</summary>
        public override string Text
        {
            get { return ValueText; }
            set
            {
                选中.Clear();
                if (value != null)
                    选中.AddRange(value.Split(',').Select(v => v.Trim()).Where(v => v != ""));
                刷新显示();
            }
        }

        #endregion

        #region 下拉

        IEnumerable<DataRow> 字典()
        {
            return dtDict == null || ValueColName == null || DisplayColName == null ? Enumerable.Empty<DataRow>() : dtDict.Rows.Cast<DataRow>();
        }

        void 展开()
        {
            填充中 = true;
            列表.Font = Font;
            列表.Items.Clear();
            foreach (DataRow r in 字典())
                列表.Items.Add(r[DisplayColName].ToString(), 选中.Contains(r[ValueColName].ToString()));
            填充中 = false;
            列表.Size = new System.Drawing.Size(Math.Max(Width, 120), Math.Min(Math.Max(列表.Items.Count, 1), 12) * 列表.ItemHeight + 4);
            下拉.Items[0].Size = 列表.Size;
            下拉.Show(this, 0, Height);
        }

        void 列表_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            if (填充中)
                return;
            string 值 = 字典().ElementAt(e.Index)[ValueColName].ToString();
            if (!IsMultSelect && e.NewValue == CheckState.Checked)
            {
                选中.Clear();
                填充中 = true;
                for (int i = 0; i < 列表.Items.Count; i++)
                    if (i != e.Index) 列表.SetItemChecked(i, false);
                填充中 = false;
            }
            选中.Remove(值);
            if (e.NewValue == CheckState.Checked)
                选中.Add(值);
            刷新显示();
        }

        /// <summary>显示框里列出勾选项的显示名</summary>
        void 刷新显示()
        {
            显示框.Text = string.Join(",", 字典().Where(r => 选中.Contains(r[ValueColName].ToString())).Select(r => r[DisplayColName].ToString()));
        }

        #endregion
    }

    /// <summary>
    /// 分页条：首页 / 上一页 / 下一页 / 尾页和每页条数；用户翻页或改每页条数时引发 PageIndexChanged
    /// </summary>
    public class WFPC_Pager : UserControl
    {
        #region 字段

        readonly Button 首页 = new Button { Text = "首页", Width = 50 };
        readonly Button 上页 = new Button { Text = "上一页", Width = 60 };
        readonly Button 下页 = new Button { Text = "下一页", Width = 60 };
        readonly Button 尾页 = new Button { Text = "尾页", Width = 50 };
        readonly Label 信息 = new Label { AutoSize = true, Padding = new Padding(0, 6, 0, 0) };
        readonly ComboBox 条数框 = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 60 };
        int 行数, 页码 = 1, 每页 = 20;
        bool 填充中;

        #endregion

        public WFPC_Pager()
        {
            FlowLayoutPanel 面板 = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };
            面板.Controls.AddRange(new Control[] { 首页, 上页, 下页, 尾页, 信息, new Label { Text = "每页", AutoSize = true, Padding = new Padding(6, 6, 0, 0) }, 条数框 });
            Controls.Add(面板);
            Height = 32;
            首页.Click += delegate { 翻到(1); };
            上页.Click += delegate { 翻到(页码 - 1); };
            下页.Click += delegate { 翻到(页码 + 1); };
            尾页.Click += delegate { 翻到(页数); };
            条数框.SelectedIndexChanged += delegate
            {
                if (填充中) return;
                每页 = (int)条数框.SelectedItem;
                页码 = 1;
                刷新();
                PageIndexChanged?.Invoke(this, EventArgs.Empty);
            };
            PageSizeList = "20,50,100,200";
            刷新();
        }

        #region 属性与事件

        /// <summary>用户翻页或改了每页条数</summary>
        public event EventHandler PageIndexChanged;

        /// <summary>每页条数</summary>
        public int PageSize { get { return 每页; } }

        /// <summary>总行数</summary>
        public int RowCount
        {
            get { return 行数; }
            set { 行数 = value; 刷新(); }
        }

        /// <summary>当前页（从 1 起）；程序设置时不引发事件</summary>
        public int CurrentPagerIndex
        {
            get { return 页码; }
            set { 页码 = value; 刷新(); }
        }

        /// <summary>可选的每页条数，以 ',' 分隔</summary>
        public string PageSizeList
        {
            set
            {
                填充中 = true;
                条数框.Items.Clear();
                foreach (string s in value.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                    条数框.Items.Add(int.Parse(s.Trim()));
                if (!条数框.Items.Contains(每页))
                    条数框.Items.Insert(0, 每页);
                条数框.SelectedItem = 每页;
                填充中 = false;
            }
        }

        #endregion

        #region 翻页

        int 页数 { get { return Math.Max(1, (行数 + 每页 - 1) / 每页); } }

        void 翻到(int 页)
        {
            页码 = Math.Max(1, Math.Min(页, 页数));
            刷新();
            PageIndexChanged?.Invoke(this, EventArgs.Empty);
        }

        void 刷新()
        {
            信息.Text = string.Format("共{0}条  第{1}/{2}页", 行数, 页码, 页数);
            首页.Enabled = 上页.Enabled = 页码 > 1;
            下页.Enabled = 尾页.Enabled = 页码 < 页数;
        }

        #endregion
    }
}
