/*
 * Exercises the static helpers in Common and GridViewLocalSet without the main form. The Theory
 * table feeds Common.CheckButtonEnable one state combination per row and compares the resulting
 * Enabled. The local-save tests first point per-user storage at a temp folder with a fresh user
 * name, then save and read back conditions and column layouts. The log test writes entries through
 * Common.AddLogs and reads them back through QuestionSerchBll.GetQuestionDetailList. 新本地目录 runs
 * before any local save so one test's files never affect another.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CallaTor.Helper;
using CallaTor.Server.BLL;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace CallaTor.Tests
{
    /// <summary>
    /// Helper/Common：按钮可用规则、本地保存的条件与列样式、操作日志
    /// </summary>
    public class HelperTests
    {
        #region 按钮可用规则

        /// <summary>
        /// 按钮, 售后类型, 退货状态, 退款状态, 线上状态, 单据状态, 是否同意退货, 收货后退款, 可用
        /// </summary>
        [Theory]
        //作废或已完成：什么都不能做
        [InlineData("barAgreeToReturn", "退货退款", "待处理", "待处理", "", "作废", "否", false, false)]
        [InlineData("barRefuseToRefund", "仅退款", "待处理", "待处理", "等待卖家同意", "已完成", "否", false, false)]
        [InlineData("barCancel", "仅退款", "待处理", "待处理", "", "作废", "否", false, false)]
        //同意退货：尚未同意或拒绝，平台售后单未结束，仅退款没有退货
        [InlineData("barAgreeToReturn", "退货退款", "待处理", "待处理", "等待卖家同意", "未处理", "否", false, true)]
        [InlineData("barAgreeToReturn", "补发", "待处理", "待处理", "", "未处理", "否", false, true)]
        [InlineData("barAgreeToReturn", "退货退款", "已同意退货", "待处理", "等待买家退货", "处理中", "是", false, false)]
        [InlineData("barAgreeToReturn", "仅退款", "待处理", "待处理", "等待卖家同意", "未处理", "否", false, false)]
        [InlineData("barAgreeToReturn", "退货退款", "待处理", "待处理", "退款关闭", "未处理", "否", false, false)]
        //拒绝退货：未拒绝、未收货
        [InlineData("barRefuseToReturn", "换货", "已同意退货", "待处理", "", "处理中", "是", false, true)]
        [InlineData("barRefuseToReturn", "退货退款", "已收货", "待处理", "", "处理中", "是", false, false)]
        [InlineData("barRefuseToReturn", "补发", "待处理", "待处理", "", "未处理", "否", false, false)]
        //同意退款：仅退款直接可退；退货退款须已同意退货，设置收货后退款时须已收货
        [InlineData("barAgreeToRefund", "仅退款", "待处理", "待处理", "等待卖家同意", "未处理", "否", false, true)]
        [InlineData("barAgreeToRefund", "退货退款", "待处理", "待处理", "", "未处理", "否", false, false)]
        [InlineData("barAgreeToRefund", "退货退款", "已同意退货", "待处理", "", "处理中", "是", false, true)]
        [InlineData("barAgreeToRefund", "退货退款", "已同意退货", "待处理", "", "处理中", "是", true, false)]
        [InlineData("barAgreeToRefund", "退货退款", "已收货", "待处理", "", "处理中", "是", true, true)]
        [InlineData("barAgreeToRefund", "仅退款", "待处理", "已同意退款", "", "处理中", "否", false, false)]
        //拒绝退款：退款未同意也未拒绝
        [InlineData("barRefuseToRefund", "退货退款", "待处理", "待处理", "等待卖家同意", "未处理", "否", false, true)]
        [InlineData("barRefuseToRefund", "仅退款", "待处理", "已拒绝退款", "卖家拒绝退款", "处理中", "否", false, false)]
        [InlineData("barRefuseToRefund", "换货", "待处理", "待处理", "", "未处理", "否", false, false)]
        //收货：已同意退货，未收完
        [InlineData("barReturnGoods", "退货退款", "已同意退货", "待处理", "", "处理中", "是", false, true)]
        [InlineData("barReturnGoods", "换货", "部分收货", "待处理", "", "处理中", "是", false, true)]
        [InlineData("barReturnGoods", "退货退款", "待处理", "待处理", "", "未处理", "否", false, false)]
        [InlineData("barReturnGoods", "退货退款", "已收货", "待处理", "", "处理中", "是", false, false)]
        //作废：未退款、未收货
        [InlineData("barCancel", "退货退款", "已同意退货", "待处理", "", "处理中", "是", false, true)]
        [InlineData("barCancel", "仅退款", "待处理", "已同意退款", "", "处理中", "否", false, false)]
        [InlineData("barCancel", "退货退款", "部分收货", "待处理", "", "处理中", "是", false, false)]
        //拒绝收货：换货已同意、未收货
        [InlineData("barRefuseReceive", "换货", "已同意退货", "待处理", "等待卖家确认收货", "处理中", "是", false, true)]
        [InlineData("barRefuseReceive", "退货退款", "已同意退货", "待处理", "", "处理中", "是", false, false)]
        [InlineData("barRefuseReceive", "换货", "待处理", "待处理", "等待卖家同意", "未处理", "否", false, false)]
        public void 按钮按状态可用(string 按钮, string 售后类型, string 退货状态, string 退款状态, string 线上状态, string 单据状态, string 是否同意退货, bool 收货后退款, bool 可用)
        {
            // Enabled starts opposite to the expected value, so the assertion passes only if
            // CheckButtonEnable actually sets it.
            BarButtonItem btn = new BarButtonItem { Name = 按钮, Enabled = !可用 };
            // The argument order differs from the Theory parameters: the seventh argument is
            // passed true in every row, and 是否同意退货 goes last. The seventh argument is the switch
            // that 额外退款须开启自定义设置 shows gating barExtraRefunds.
            Common.CheckButtonEnable(btn, 售后类型, 退货状态, 退款状态, 线上状态, 单据状态, true, 收货后退款, 是否同意退货);
            Assert.Equal(可用, btn.Enabled);
        }

        /// <summary>
        /// The same state is evaluated twice and only the seventh argument changes, so that flag
        /// alone decides barExtraRefunds. Reusing btn also shows the call turns Enabled off again,
        /// not just on.
        /// </summary>
        [Fact]
        public void 额外退款须开启自定义设置()
        {
            BarButtonItem btn = new BarButtonItem { Name = "barExtraRefunds" };
            Common.CheckButtonEnable(btn, "仅退款", "待处理", "待处理", "", "未处理", true, false, "否");
            Assert.True(btn.Enabled);
            Common.CheckButtonEnable(btn, "仅退款", "待处理", "待处理", "", "未处理", false, false, "否");
            Assert.False(btn.Enabled);
        }

        #endregion

        #region 本地保存

        /// <summary>本地文件放到临时目录，用户各测试不同</summary>
        private static void 新本地目录()
        {
            // On Unix-like systems, XDG_CONFIG_HOME moves .NET's per-user application-data folder
            // into the temp path. The folder is shared, but the GUID-based user name keeps each
            // test's saved state apart.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), "callator-tests", "appdata"));
            wfp.classlibrary.WFPConfig.Login_Usr = "u" + Guid.NewGuid().ToString("N");
        }

        [Fact]
        public void 条件保存后再次读取()
        {
            新本地目录();
            // A key that was never saved reads back as null.
            Assert.Null(Common.GetConditionState("售后管理条件"));
            Common.SetConditionState("售后管理条件", new Dictionary<string, string> { { "cb_condition", "买家ID" }, { "cb_onlineState", "" } });
            // Saving under a second key must not replace the first key's entries.
            Common.SetConditionState("其他条件", new Dictionary<string, string> { { "x", "1" } });
            Dictionary<string, string> state = Common.GetConditionState("售后管理条件");
            Assert.Equal("买家ID", state["cb_condition"]);
            // The count of 2 includes cb_onlineState with an empty value, so empty values are
            // stored and restored, not dropped.
            Assert.Equal(2, state.Count);
        }

        /// <summary>一个窗体，表格有 A B C 三列</summary>
        private static Form 表格窗体(out GridView view)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("A"); dt.Columns.Add("B"); dt.Columns.Add("C");
            dt.Rows.Add("1", "2", "3");
            Form form = new Form();
            GridControl grid = new GridControl { Dock = DockStyle.Fill };
            // The view is built on the grid and set as its MainView before the three columns are
            // added, so Columns["A"] and the others resolve on it.
            view = new GridView(grid);
            grid.MainView = view;
            view.Columns.AddRange(new[]
            {
                new GridColumn { FieldName = "A", Visible = true, VisibleIndex = 0, Width = 80 },
                new GridColumn { FieldName = "B", Visible = true, VisibleIndex = 1, Width = 80 },
                new GridColumn { FieldName = "C", Visible = true, VisibleIndex = 2, Width = 80 }
            });
            grid.DataSource = dt;
            form.Controls.Add(grid);
            form.Show();
            // The form is shown and pumped so the grid is bound and displayed before the test
            // changes or restores its columns.
            Ui.Pump();
            return form;
        }

        [Fact]
        public void 列样式在新窗体恢复()
        {
            新本地目录();
            Ui.Run(() =>
            {
                GridView view;
                using (表格窗体(out view))
                {
                    // Moving C to index 0 pushes A to index 1, which the restore assertions rely
                    // on.
                    view.Columns["C"].VisibleIndex = 0;
                    view.Columns["B"].Visible = false;
                    view.Columns["A"].Width = 150;
                    // The layout is saved while the first form is alive, and the using block
                    // disposes it. The restore below therefore runs on a freshly built form and
                    // view.
                    GridViewLocalSet.AddorUpdateColumnToLocal("测试列表", view.Columns);
                }
                using (表格窗体(out view))
                {
                    // A list name that was never saved leaves the built layout alone, so B is
                    // still visible.
                    GridViewLocalSet.SelectColumnFromLocal("其他列表", ref view);
                    Assert.True(view.Columns["B"].Visible);
                    GridViewLocalSet.SelectColumnFromLocal("测试列表", ref view);
                    Assert.Equal(0, view.Columns["C"].VisibleIndex);
                    // A landing at 1 proves the saved column order was restored, not just C's
                    // index.
                    Assert.Equal(1, view.Columns["A"].VisibleIndex);
                    Assert.False(view.Columns["B"].Visible);
                    Assert.Equal(150, view.Columns["A"].Width);
                }
            });
        }

        #endregion

        #region 操作日志

        [Fact]
        public void 操作日志显示在日志页()
        {
            // Q2 has refund number R2, which lets the last assertion prove that logs attach only
            // to the matching questionnaire.
            TestDb.Fresh("INSERT INTO 问题单 (问题单编号, 售后类型, 外部平台售后单号) VALUES ('Q1', '仅退款', 'R1'), ('Q2', '仅退款', 'R2');");
            DataTable shop = new DataTable();
            shop.Columns.Add("退款编号"); shop.Columns.Add("主帐号");
            // The shop row carries 退款编号 R1, the same value as Q1's 外部平台售后单号, and that is how both
            // logs end up on Q1.
            shop.Rows.Add("R1", "acc");
            DataTable result = new DataTable();
            result.Columns.Add("是否成功"); result.Columns.Add("描述"); result.Columns.Add("英文描述"); result.Columns.Add("退款单号");
            result.Rows.Add("失败", "退款已关闭", "", "R1");
            // Logs a failed refusal. Its description, 退款已关闭, must show up in the log page.
            new Common().AddLogs(Common.AfterService.拒绝退款, shop.Rows[0], result);
            // Even with an empty result table, the call still produces a refuse-return entry.
            new Common().AddLogs(Common.AfterService.拒绝退货, shop.Rows[0], new DataTable());

            // 查询类型 2 together with the questionnaire number returns a DataSet whose second table
            // is checked for the log rows.
            DataSet ds = new QuestionSerchBll().GetQuestionDetailList(new Dictionary<string, string> { { "问题单号", "Q1" }, { "查询类型", "2" } });
            // Every cell is flattened to a string, so the checks don't depend on which column
            // holds the type or the description.
            string[] cells = ds.Tables[1].Rows.Cast<DataRow>().SelectMany(r => r.ItemArray.Select(v => v.ToString())).ToArray();
            Assert.Contains(cells, c => c.Contains("拒绝退款") && c.Contains("退款已关闭"));
            Assert.Contains(cells, c => c.Contains("拒绝退货"));
            Assert.Equal("0", TestDb.Scalar("SELECT COUNT(*) FROM 操作日志 WHERE 问题单编号 = 'Q2'"));
        }

        #endregion
    }
}
