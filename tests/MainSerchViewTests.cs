/*
 * Tests the main after-sales form end to end against a seeded database. Data creates three
 * questionnaires with different types, sources, states and times, plus an order, detail lines, a
 * log entry and a dropdown custom field. Open gives every run a fresh local-settings folder and
 * user before Show constructs and displays the form. Tests drive controls found by private field
 * name, click buttons or search, then check the grid, the database via TestDb, and the recorded
 * messages. The reopen test calls Show without Open, so the second form reads what the first one
 * saved.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using wfp.classlibrary;
using Xunit;
using static CallaTor.Tests.Ui;

namespace CallaTor.Tests
{
    /// <summary>
    /// 售后管理主窗体：打开、查询、翻页、看问题单、在表格中修改并保存、作废、记住条件与列样式、只读用户
    /// </summary>
    public class MainSerchViewTests
    {
        #region 数据与窗体

        /// <summary>两个店铺、一张订单；Q1 退货退款（有原单、明细、备注、日志），Q2 仅退款（同一买家），Q3 换货已收货；自定义字段 紧急程度（下拉）</summary>
        private const string Data =
            "INSERT INTO 店铺 (店铺编号, 店铺名称, 平台类型) VALUES ('S1', '天猫店', '天猫'), ('S2', '有赞店', '有赞');" +
            "INSERT INTO 订单 (订单编号, 外部平台单号, 店铺编号, 收货人, 手机, 买家ID) VALUES ('O1', 'T1001', 'S1', '张三', '13900000001', 'buyerA');" +
            "INSERT INTO 订单明细 (产品唯一标识, 订单编号, 产品编号, 条形码, 软件品名, 订货数量, 成交单价, 成交金额) VALUES ('U1', 'O1', 'P1', 'B1', '杯子', 2, 10, 20);" +
            "INSERT INTO 问题单 (问题单编号, 订单编号, 店铺编号, 售后类型, 单据来源, 平台类型, 买家ID, 线上状态, 退货状态, 同意退款状态, 付款时间, 申请时间," +
            " 退回快递单号, 退货到货时间, 客服备注, 买家退货留言, 内部便签, 售后备注, 退运费) VALUES" +
            " ('Q1', 'O1', 'S1', '退货退款', '手工创建', '天猫', 'buyerA', '', '待处理', '未同意', datetime('now', 'localtime', '-1 day'), '2024-05-03 10:00:00', 'SF1', NULL, '客服说', '买家说', '便签', '售后说', 5)," +
            " ('Q2', NULL, 'S2', '仅退款', '线上下载', '有赞', 'buyerA', '等待卖家同意', '待处理', '同意退款', '2024-01-01 00:00:00', '2024-05-02 10:00:00', NULL, NULL, '', '', '', '', 0)," +
            " ('Q3', NULL, 'S1', '换货', '线上下载', '天猫', 'buyerB', '', '已收货', '未同意', '2024-01-01 00:00:00', '2024-05-01 10:00:00', 'YT3', '2024-05-05 10:00:00', '', '', '', '', 0);" +
            "INSERT INTO 问题单明细 (问题单编号, 退换补, 产品名称, 条形码, 申请退换补数量, 申请退款金额, 实际退款金额) VALUES ('Q1', '退', '杯子', 'B1', 1, 10, 8), ('Q2', '退', '盘子', 'B2', 1, 3, 3);" +
            "INSERT INTO 操作日志 (问题单编号, 操作类型, 操作内容, 操作人) VALUES ('Q1', '同意退货', '同意退货：成功', '管理员');" +
            "INSERT INTO 自定义字段定义 VALUES ('ZDY1', '紧急程度', 'TC_紧急', 'True');" +
            "INSERT INTO 字典 (类别, name, value, 排序) VALUES ('TC_紧急', '高', 'H', 1), ('TC_紧急', '低', 'L', 2);";

        /// <summary>新库、本地设置放到新目录，打开主窗体</summary>
        private static MainSerchView Open(string user = "admin")
        {
            // A GUID sub-folder gives each run its own local settings, so saved conditions and
            // column widths never carry over between tests. Show alone keeps using the current
            // folder.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "callator-tests", "appdata", Guid.NewGuid().ToString("N")));
            WFPConfig.Login_Usr = user;
            return Show();
        }

        private static MainSerchView Show()
        {
            MainSerchView f = new MainSerchView();
            f.Show();
            Ui.Pump();
            return f;
        }

        private static GridView Grid(MainSerchView f, string name = "gvQuestionaryList1")
        {
            return Field<GridView>(f, name);
        }

        /// <summary>主表格中的问题单编号</summary>
        private static string Ids(MainSerchView f)
        {
            GridView v = Grid(f);
            // Joins every row's number in display order, for example Q1,Q2,Q3. One string then
            // checks both which rows are listed and their order.
            return string.Join(",", Enumerable.Range(0, v.RowCount).Select(i => v.GetRowCellValue(i, "问题单编号")));
        }

        private static void Click(MainSerchView f, string button)
        {
            // Bar buttons are clicked via PerformClick, then pending UI work is pumped before any
            // assertion.
            Field<BarButtonItem>(f, button).PerformClick();
            Ui.Pump();
        }

        private static void Search(MainSerchView f)
        {
            Field<Button>(f, "btn_serch").PerformClick();
            Ui.Pump();
        }

        /// <summary>在主表格当前行改几个单元格（像用户在表格里输入），再点 保存</summary>
        private static void EditAndSave(MainSerchView f, params string[] fieldValues)
        {
            // Focusing the grid control before setting cells makes the edits go through the grid
            // as they would when a user types. Saving follows once all pairs are set.
            Field<GridControl>(f, "grdQuestionaryList1").Focus();
            // fieldValues alternates field name and value, so it must have an even length.
            for (int i = 0; i < fieldValues.Length; i += 2)
            {
                // Edits apply to the focused row. After Search this is row 0, which is Q1, because
                // Ids lists Q1,Q2,Q3.
                Grid(f).SetRowCellValue(Grid(f).FocusedRowHandle, fieldValues[i], fieldValues[i + 1]);
            }
            Click(f, "barSava");
        }

        /// <summary>用鼠标把表格列的右边线拖到使列宽为 width</summary>
        private static void Drag(DataGridView grid, DataGridViewColumn col, int width)
        {
            // The column's on-screen rectangle gives the edges to drag between. y sits at half the
            // header height, which keeps the mouse inside the header band.
            Rectangle r = grid.GetColumnDisplayRectangle(col.Index, false);
            int y = grid.ColumnHeadersHeight / 2;
            foreach (string m in new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" })
            {
                // The mouse goes down on the right edge and up at r.Left + width - 1. For example,
                // a column starting at x=100 dragged to width 222 is released at x=321.
                int x = m == "OnMouseDown" ? r.Right - 1 : r.Left + width - 1;
                // The mouse handlers are protected, so they are invoked through reflection in
                // down, move, up order, which makes the grid treat it as a resize.
                typeof(DataGridView).GetMethod(m, BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, x, y, 0) });
            }
            Ui.Pump();
        }

        private static string Q1(string column)
        {
            return TestDb.Scalar("SELECT " + column + " FROM 问题单 WHERE 问题单编号 = 'Q1'");
        }

        #endregion

        [Fact]
        public void 打开窗体_条件列表已填_只显示有权限的按钮()
        {
            // clerk has only two permission rows, so every other permission-controlled button
            // should be hidden.
            TestDb.Fresh(Data + "INSERT INTO 按钮权限 VALUES ('clerk', 'WF_USR_T1433', 'bbiAdd'), ('clerk', 'WF_USR_T1433', 'barCancel');");
            Ui.Run(() =>
            {
                MainSerchView f = Open("clerk");
                Assert.Equal("全部", Field<ComboBoxEdit>(f, "cb_afterSalesType").Text);
                Assert.Equal(5, Field<ComboBoxEdit>(f, "cb_afterSalesType").Properties.Items.Count);
                foreach (string cb in new[] { "cb_onlineState", "cb_condition", "cb_OrderFrom", "cb_ReturnState", "cb_DateType", "cb_IsReturnState" })
                {
                    Assert.True(Field<ComboBoxEdit>(f, cb).Properties.Items.Count > 1, cb);
                }
                // The shop selector starts with every shop, S1 and S2, selected.
                Assert.Equal("S1,S2", Field<WFPDictSelect>(f, "checkedComboBoxEdit1").ValueText);
                Assert.Equal(BarItemVisibility.Always, Field<BarButtonItem>(f, "bbiAdd").Visibility);
                Assert.Equal(BarItemVisibility.Always, Field<BarButtonItem>(f, "barCancel").Visibility);
                Assert.Equal(BarItemVisibility.Never, Field<BarButtonItem>(f, "barAgreeToReturn").Visibility);
                Assert.Equal(BarItemVisibility.Never, Field<BarButtonItem>(f, "barRefuseToRefund").Visibility);
                //还没有列出问题单：拒绝收货不可用
                Assert.False(Field<BarButtonItem>(f, "barRefuseReceive").Enabled);
            });
        }

        /// <summary>
        /// Each row sets one control and expects the numbers listed. For example, 付款时间 keeps only
        /// Q1, whose payment time is seeded as yesterday unlike Q2 and Q3. comboBox1 set to 已到货
        /// keeps Q3, the only row with 退货到货时间.
        /// </summary>
        [Theory]
        [InlineData("cb_afterSalesType", "仅退款", "Q2")]
        [InlineData("cb_onlineState", "等待卖家同意", "Q2")]
        [InlineData("checkedComboBoxEdit1", "S2", "Q2")]
        [InlineData("cb_OrderFrom", "线上下载", "Q2,Q3")]
        [InlineData("cb_ReturnState", "已收货", "Q3")]
        [InlineData("cb_IsReturnState", "同意退款", "Q2")]
        [InlineData("cb_DateType", "付款时间", "Q1")]
        [InlineData("comboBox1", "已到货", "Q3")]
        [InlineData("tb_serchValue", "buyerB", "Q3")]
        public void 按各条件查询(string control, string text, string ids)
        {
            TestDb.Fresh(Data);
            Ui.Run(() =>
            {
                MainSerchView f = Open();
                Search(f);
                // The baseline search lists all three rows, so the second result shows the
                // filter's effect.
                Assert.Equal("Q1,Q2,Q3", Ids(f));
                object c = Field<object>(f, control);
                // A plain ComboBox is set by exact item text. Any other control gets its Text
                // assigned.
                if (c is ComboBox)
                {
                    ((ComboBox)c).SelectedIndex = ((ComboBox)c).FindStringExact(text);
                }
                else
                {
                    // For the free-text box, 买家ID is chosen as the condition first, so buyerB is
                    // matched against the buyer id.
                    if (c is TextBox) Field<ComboBox>(f, "cb_condition").SelectedIndex = Field<ComboBox>(f, "cb_condition").FindStringExact("买家ID");
                    ((Control)c).Text = text;
                }
                Search(f);
                Assert.Equal(ids, Ids(f));
            });
        }

        [Fact]
        public void 在查询框中回车即查询()
        {
            TestDb.Fresh(Data);
            Ui.Run(() =>
            {
                MainSerchView f = Open();
                MethodInfo keyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);
                foreach (string c in new[] { "tb_serchValue", "cb_afterSalesType", "cb_onlineState", "cb_condition", "checkedComboBoxEdit1" })
                {
                    // The remark is changed before each Enter, so the grid value proves a new
                    // query ran for that control rather than showing a stale result.
                    TestDb.Exec("UPDATE 问题单 SET 售后备注 = '" + c + "' WHERE 问题单编号 = 'Q1'");
                    // OnKeyDown is protected, so Enter is simulated through reflection on each
                    // control in turn.
                    keyDown.Invoke(Field<Control>(f, c), new object[] { new KeyEventArgs(Keys.Enter) });
                    Ui.Pump();
                    Assert.Equal(c, Grid(f).GetRowCellValue(0, "售后备注"));
                }
            });
        }

        [Fact]
        public void 翻页()
        {
            // Seeds 25 rows, P01 to P25, with increasing apply times. Twenty fit on a page, so
            // page one starts at P25 and page two holds the remaining five in descending order.
            TestDb.Fresh("WITH RECURSIVE n(i) AS (SELECT 1 UNION ALL SELECT i + 1 FROM n WHERE i < 25) " +
                         "INSERT INTO 问题单 (问题单编号, 售后类型, 单据来源, 申请时间) SELECT printf('P%02d', i), '仅退款', '手工创建', printf('2024-05-01 10:%02d:00', i) FROM n;");
            Ui.Run(() =>
            {
                MainSerchView f = Open();
                Search(f);
                Assert.Equal(20, Grid(f).RowCount);
                Assert.Equal("P25", Grid(f).GetRowCellValue(0, "问题单编号"));
                // The pager's next-page button is a private field named 下页 inside the pager
                // control.
                Field<Button>(Field<WFPC_Pager>(f, "ucPaging1"), "下页").PerformClick();
                Ui.Pump();
                Assert.Equal("P05,P04,P03,P02,P01", Ids(f));
            });
        }

        [Fact]
        public void 选中问题单_显示明细备注合计与各页()
        {
            TestDb.Fresh(Data);
            Ui.Run(() =>
            {
                MainSerchView f = Open();
                Search(f);
                Assert.Equal("杯子", Grid(f, "gv_productList").GetRowCellValue(0, "产品名称"));
                Assert.Equal("客服说", Field<MemoEdit>(f, "memoSellerMemo").Text);
                Assert.Equal("售后说", Field<MemoEdit>(f, "memoOtherMemo").Text);
                Assert.Equal("13.0000", Grid(f).GetRowCellValue(0, "退款总金额")); // 实际退款 8 + 退运费 5

                TabControl tabs = Field<TabControl>(f, "tabControl1");
                tabs.SelectedTab = Field<TabPage>(f, "tabPage2");
                Assert.Equal("O1", Grid(f, "gv_SourceOrder").GetRowCellValue(0, "原订单编号"));
                // 原手机 is not a column at all in the source-order grid.
                Assert.Null(Grid(f, "gv_SourceOrder").Columns["原手机"]);
                Assert.Equal("杯子", Grid(f, "gv_sourceOrderDetail").GetRowCellValue(0, "软件品名"));
                tabs.SelectedTab = Field<TabPage>(f, "tabPage3");
                Assert.Equal("同意退货：成功", Grid(f, "gv_logs").GetRowCellValue(0, "操作内容"));
                tabs.SelectedTab = Field<TabPage>(f, "tabPage4");
                // The related tab lists Q2, the other questionnaire of buyerA, and leaves out Q1
                // itself.
                Assert.Equal(1, Grid(f, "gv_RelevantQDetail").RowCount);
                Assert.Equal("Q2", Grid(f, "gv_RelevantQDetail").GetRowCellValue(0, "问题单编号"));

                //单击第二行（焦点在别处，表格已滚到最右）：选中它，横向位置不变
                DataGridView g = Ui.Grid(Grid(f));
                g.Focus();
                // Making the last cell current scrolls the grid right, which gives the positive
                // offset the click must preserve.
                g.CurrentCell = g[g.ColumnCount - 1, 0];
                Ui.Pump();
                int offset = g.HorizontalScrollingOffset;
                Assert.True(offset > 0);
                Field<Button>(f, "btn_serch").Focus();
                Ui.Pump();
                ClickCell(g, g.ColumnCount - 1, 1);
                Assert.Equal(1, Grid(f).FocusedRowHandle);
                Assert.Equal(offset, g.HorizontalScrollingOffset);
                // Selecting Q2 refreshes the detail grid and memos to Q2's data: one 盘子 line and
                // an empty seller memo.
                Assert.Equal(1, Grid(f, "gv_productList").RowCount);
                Assert.Equal("盘子", Grid(f, "gv_productList").GetRowCellValue(0, "产品名称"));
                Assert.Equal("", Field<MemoEdit>(f, "memoSellerMemo").Text);
            });
        }

        [Fact]
        public void 在表格中修改并保存()
        {
            TestDb.Fresh(Data);
            Ui.Run(() =>
            {
                MainSerchView f = Open();
                Search(f);
                EditAndSave(f, "退回快递公司", "顺丰", "退回快递单号", "SF999", "退运费", "6", "售后备注", "新备注",
                            "额外退款类型", "运费补偿", "额外退款金额", "2", "紧急程度", "H");
                Assert.Contains("保存成功", Ui.Messages);
                // Numbers read back as SQLite REAL text, for example 6.0. The total is 16.0 =
                // actual refund 8 + freight 6 + extra 2.
                Assert.Equal("顺丰|SF999|6.0|新备注|运费补偿|2.0|16.0", Q1("退回快递公司 || '|' || 退回快递单号 || '|' || 退运费 || '|' || 售后备注 || '|' || 额外退款类型 || '|' || 额外退款金额 || '|' || 退款总金额"));
                // The dropdown field stores its dictionary value H, keyed by the definition id
                // ZDY1 in TC1603.
                Assert.Equal("H", TestDb.Scalar("SELECT 值 FROM 自定义字段值 WHERE 问题单编号 = 'Q1' AND TC1603 = 'ZDY1'"));
                Assert.Equal("H", Grid(f).GetRowCellValue(0, "紧急程度"));
                // The modify log records the old and new value, SF1 → SF999.
                Assert.Contains("退回快递单号 SF1 → SF999", TestDb.Scalar("SELECT 操作内容 FROM 操作日志 WHERE 操作类型 = '修改'"));
            });
        }

        /// <summary>
        /// Each row gives a rejected edit, its single message, and the value the grid cell reverts
        /// to. The second row sets an extra amount without an extra refund type.
        /// </summary>
        [Theory]
        [InlineData("退回快递单号", "顺丰123", "退回快递单号不能包含中文", "SF1")]
        [InlineData("额外退款金额", "5", "退款类型及退款金额不允许同时为空,并且退款金额必须大于0！", "0.0000")]
        public void 不合规的修改被拒并恢复原值(string field, string value, string message, string old)
        {
            TestDb.Fresh(Data);
            Ui.Run(() =>
            {
                MainSerchView f = Open();
                Search(f);
                EditAndSave(f, field, value);
                Assert.Equal(new[] { message }, Ui.Messages);
                // The grid shows the old value again, for example 0.0000 from the decimal column.
                Assert.Equal(old, Grid(f).GetRowCellValue(0, field));
                Assert.Equal("SF1|0.0", Q1("退回快递单号 || '|' || 额外退款金额"));
                // No save happened, so there is no modify log entry.
                Assert.Equal("0", TestDb.Scalar("SELECT COUNT(*) FROM 操作日志 WHERE 操作类型 = '修改'"));
            });
        }

        [Fact]
        public void 作废_状态不允许时提示且不改()
        {
            TestDb.Fresh(Data);
            Ui.Run(() =>
            {
                MainSerchView f = Open();
                Search(f);
                TestDb.Exec("UPDATE 问题单 SET 退款状态 = '已同意退款' WHERE 问题单编号 = 'Q1'"); //列出后别人同意了退款
                Click(f, "barCancel");
                // The confirmation comes first. The refund-state check then rejects the cancel,
                // even though the grid still shows the state from before the database change.
                Assert.Equal(new[] { "此事项确定作废？", "已同意退款，不能作废" }, Ui.Messages);
                Assert.Equal("未处理", Q1("单据状态"));

                TestDb.Exec("UPDATE 问题单 SET 退款状态 = '待处理' WHERE 问题单编号 = 'Q1'");
                // The search is run again so the grid reflects the reset state. Messages is
                // cleared so the next assertion covers only the second attempt.
                Search(f);
                Ui.Messages.Clear();
                Click(f, "barCancel");
                Assert.Equal(new[] { "此事项确定作废？", "作废成功" }, Ui.Messages);
                Assert.Equal("作废", Q1("单据状态"));
                Assert.Equal("作废", Grid(f).GetRowCellValue(0, "单据状态"));
                // The cancel log records 管理员 as the operator for this admin run.
                Assert.Equal("管理员", TestDb.Scalar("SELECT 操作人 FROM 操作日志 WHERE 操作类型 = '作废'"));
            });
        }

        [Fact]
        public void 重开后记得查询条件与列样式()
        {
            TestDb.Fresh(Data);
            Ui.Run(() =>
            {
                MainSerchView f = Open();
                ComboBox cond = Field<ComboBox>(f, "cb_condition");
                cond.SelectedIndex = cond.FindStringExact("买家ID");
                DataGridView grid = Ui.Grid(Grid(f));
                Drag(grid, grid.Columns.Cast<DataGridViewColumn>().First(c => c.HeaderText == "退回快递单号"), 222); //用户拖列宽
                // The first form is closed before Show builds a second one. The second form must
                // come up with the saved condition and column width.
                f.Close();

                f = Show();
                Assert.Equal("买家ID", Field<ComboBoxEdit>(f, "cb_condition").Text);
                Assert.Equal(222, Grid(f).Columns["退回快递单号"].Width);
            });
        }

        [Fact]
        public void zendazo_c用户只读()
        {
            TestDb.Fresh(Data);
            Ui.Run(() =>
            {
                // This user can still search and see every row. Everything else checked below is
                // locked: every bar2 link after the first, all of bar4, grid editing and the memo.
                MainSerchView f = Open("zendazo_c01");
                Search(f);
                Assert.Equal("Q1,Q2,Q3", Ids(f));
                Bar bar2 = Field<Bar>(f, "bar2");
                Assert.True(bar2.ItemLinks[0].Visible);
                Assert.All(bar2.ItemLinks.Skip(1), l => Assert.False(l.Visible));
                Assert.False(Field<Bar>(f, "bar4").Visible);
                Assert.False(Grid(f).OptionsBehavior.Editable);
                Assert.False(Field<MemoEdit>(f, "memoOtherMemo").Enabled);
            });
        }
    }
}
