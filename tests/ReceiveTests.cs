using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CallaTor.Views;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static CallaTor.Tests.Ui;

namespace CallaTor.Tests
{
    /// <summary>
    /// 收货、拒绝收货（天猫换货）、批量换货、空白单绑定问题单
    /// </summary>
    public class ReceiveTests
    {
        /// <summary>淘宝店 S1、天猫店 S2（退货地址 A3）、仓库 W1</summary>
        private const string Shops =
            "INSERT INTO 店铺 (店铺编号, 店铺名称, 平台类型) VALUES ('S1', '淘宝店', '淘宝'), ('S2', '天猫店', '天猫');" +
            "INSERT INTO 卖家退货地址 VALUES ('A3', 'S2', '杭州市余杭区3号'); INSERT INTO 仓库 VALUES ('W1', '主仓');";

        /// <summary>问题单：(问题单编号, 店铺编号, 平台类型, 单据来源, 售后类型, 外部平台售后单号, 是否同意退货, 退货状态, 买家ID, 申请时间)</summary>
        private static string Questions(string values)
        {
            // Every ")" gets ", 'W1')" appended, so each question lands in warehouse W1. The
            // tuples must therefore hold no ")" inside their text.
            return Shops + "INSERT INTO 问题单 (问题单编号, 店铺编号, 平台类型, 单据来源, 售后类型, 外部平台售后单号, 是否同意退货, 退货状态, 买家ID, 申请时间, 仓库编号) VALUES "
                + values.Replace(")", ", 'W1')") + ";";
        }

        #region 平台与界面

        /// <summary>新的平台售后单库，插入天猫换货单：(退款编号, 状态)</summary>
        private static void Platform(string values)
        {
            // Each (退款编号, 状态) pair is widened with the platform and 换货, so every tuple must have
            // exactly two values.
            TestDb.Platform("INSERT INTO 平台售后单 (退款编号, 状态, 平台类型, 售后类型) SELECT *, '天猫', '换货' FROM (VALUES " + values + ")");
        }

        /// <summary>平台上售后单的状态</summary>
        private static string Dispute(string 退款编号)
        {
            // A refund number that is not on the platform gives "" rather than null.
            return TestDb.Scalar("SELECT 状态 FROM 平台售后单 WHERE 退款编号 = '" + 退款编号 + "'", TestDb.PlatformFile) ?? "";
        }

        /// <summary>打开主界面并查询</summary>
        private static MainSerchView Open()
        {
            MainSerchView main = new MainSerchView();
            // The form is shown and pumped before searching, so the click reaches a live window.
            main.Show();
            Ui.Pump();
            Click(main, "btn_serch");
            return main;
        }

        /// <summary>选中问题单，按工具栏按钮</summary>
        private static void Press(MainSerchView main, string 问题单编号, string bar)
        {
            GridView list = Field<GridView>(main, "gvQuestionaryList1");
            // First throws when the question is not listed, so a missing row fails here rather
            // than acting on the wrong row.
            list.FocusedRowHandle = Enumerable.Range(0, list.RowCount).First(i => list.GetRowCellValue(i, "问题单编号").ToString() == 问题单编号);
            Ui.Pump();
            Field<BarButtonItem>(main, bar).PerformClick();
            Ui.Pump();
        }

        private static string State(string 问题单编号)
        {
            return TestDb.Scalar("SELECT 退货状态 FROM 问题单 WHERE 问题单编号 = '" + 问题单编号 + "'");
        }

        #endregion

        /// <summary>收货对话框：第一行填正品数量，确认收货（不成功时取消）</summary>
        private static void Receive(MainSerchView main, string 正品数量)
        {
            // The handler is registered before the press, because the dialog opens inside the
            // click. A refused confirmation leaves the dialog open, and Cancel closes it so Press
            // returns.
            Ui.OnDialog<FrmReturnGoods>(f =>
            {
                Field<GridView>(f, "gvGoods").SetRowCellValue(0, "正品数量", 正品数量);
                Click(f, "btnOK");
                if (f.DialogResult != DialogResult.Yes) f.DialogResult = DialogResult.Cancel;
            });
            Press(main, "Q1", "barReturnGoods");
        }

        /// <summary>
        /// 收货：超过待收数量不收；先收一部分（部分收货，仍可收货），再收完（已收货，收货按钮不可用）；每次一张退货入库单，入库存
        /// </summary>
        [Fact]
        public void 收货先收一部分再收完()
        {
            TestDb.Fresh(Questions("('Q1', 'S1', '淘宝', '手工创建', '退货退款', '', '是', '已同意退货', 'b1', '2024-01-01')")
                + "INSERT INTO 问题单明细 (问题单编号, 退换补, 产品名称, 条形码, 申请退换补数量) VALUES ('Q1', '退', '杯子', '6901', 2);");
            Ui.Run(() =>
            {
                MainSerchView main = Open();
                // 3 exceeds the 2 still to receive. Only a message is shown, and the state stays
                // unchanged.
                Receive(main, "3");
                Assert.Equal("杯子：正品数量与次品数量之和不能超过待收货数量2", Ui.Messages.Single());
                Assert.Equal("已同意退货", State("Q1"));
                Receive(main, "1");
                Assert.Equal("部分收货", State("Q1"));
                Assert.True(Field<BarButtonItem>(main, "barReturnGoods").Enabled);
                Receive(main, "1");
                Assert.Equal("已收货", State("Q1"));
                Assert.False(Field<BarButtonItem>(main, "barReturnGoods").Enabled);
                // Skip(1) passes over the over-quantity message from the first attempt.
                Assert.Equal(new[] { "收货成功", "收货成功" }, Ui.Messages.Skip(1));
                // Arrived, good and W1 stock are each 2 after two receipts of 1.
                Assert.Equal("2/2/2", TestDb.Scalar("SELECT 实退到货数量 || '/' || 正品数量 || '/' || (SELECT 数量 FROM 条码库存 WHERE 仓库编号 = 'W1' AND 条形码 = '6901') FROM 问题单明细"));
                // Each receipt writes its own return note, numbered TH + question + a running
                // count.
                Assert.Equal("THQ1-1,THQ1-2", TestDb.Scalar("SELECT group_concat(退货单号) FROM 退货入库单"));
            });
        }

        /// <summary>
        /// 天猫换货拒绝收货：原因取自平台；平台上买家已退货的，平台卖家拒绝收货，问题单已拒绝收货并记下说明；
        /// 平台不允许的（买家尚未退货），显示平台的原因，问题单不变
        /// </summary>
        [Fact]
        public void 天猫换货拒绝收货()
        {
            TestDb.Fresh(Questions("('Q1', 'S2', '天猫', '线上下载', '换货', 'TM1', '是', '已同意退货', 'b1', '2024-01-01'), "
                + "('Q2', 'S2', '天猫', '线上下载', '换货', 'TM2', '是', '已同意退货', 'b2', '2024-01-02')"));
            // TM1 is in a state that allows refusal and TM2 is not, so one test covers both
            // outcomes.
            Platform("('TM1', '买家已退货'), ('TM2', '等待卖家同意')");
            Ui.Run(() =>
            {
                MainSerchView main = Open();
                string reason = null;
                Ui.OnDialog<FrmRefuseGoods>(f =>
                {
                    reason = ((Helper.Common.ComboxData)Field<ComboBox>(f, "cb_refuseReason").SelectedItem).Value;
                    Field<TextBox>(f, "RefuseTextbox").Text = "退回商品与原商品不符";
                    Click(f, "OKbutton");
                });
                Press(main, "Q1", "barRefuseReceive");
                Assert.Equal("1", reason);
                Assert.Equal("拒绝收货成功", Ui.Messages.Single());
                Assert.Equal("卖家拒绝收货", Dispute("TM1"));
                Assert.Equal("已拒绝收货/退回商品与原商品不符", TestDb.Scalar("SELECT 退货状态 || '/' || 拒绝说明 FROM 问题单 WHERE 问题单编号 = 'Q1'"));
                // After a refusal the button is disabled for Q1.
                Assert.False(Field<BarButtonItem>(main, "barRefuseReceive").Enabled);

                Press(main, "Q2", "barRefuseReceive");
                // The refusal message quotes the platform state, and neither side changes.
                Assert.Equal("售后单TM2（换货）当前状态为等待卖家同意，不能拒绝收货", Ui.Messages.Last());
                Assert.Equal("等待卖家同意", Dispute("TM2"));
                Assert.Equal("已同意退货", State("Q2"));
            });
        }

        /// <summary>
        /// 批量换货：列出等待同意的天猫换货单，两个都单击选上同意；平台同意一个（寄往店铺的退货地址）、拒绝一个；
        /// 同意的问题单已同意退货，被拒的不变，结果逐条列出
        /// </summary>
        [Fact]
        public void 批量同意天猫换货()
        {
            // Q4 is 退货退款, not 换货, so only Q2 and Q3 are listed: RowCount 2.
            TestDb.Fresh(Questions("('Q2', 'S2', '天猫', '线上下载', '换货', 'TM2', '否', '待处理', 'b2', '2024-01-02'), "
                + "('Q3', 'S2', '天猫', '线上下载', '换货', 'TM3', '否', '待处理', 'b3', '2024-01-03'), "
                + "('Q4', 'S2', '天猫', '线上下载', '退货退款', 'TM4', '否', '待处理', 'b4', '2024-01-04')"));
            Platform("('TM2', '等待卖家同意'), ('TM3', '卖家拒绝')");
            Ui.Run(() =>
            {
                MainSerchView main = Open();
                string rows = "";
                Ui.OnDialog<FrmBatchExchanged>(f =>
                {
                    GridView list = Field<GridView>(f, "gvQuestions");
                    rows += list.RowCount;
                    //单击勾选：Q2 一次、Q3 三次，画出的勾与行中的值一致
                    DataGridView g = Grid(list);
                    // Q2 is clicked once and Q3 three times. Both counts are odd, so both end up
                    // ticked, and the drawn ticks must match the row values.
                    foreach (int row in new[] { 0, 1, 1, 1 }) ClickCell(g, 0, row);
                    Assert.Equal("True,True", Ticks(g, 0));
                    Click(f, "btnAgree");
                    // After agreeing, only the rejected Q3 stays listed, giving "2/1".
                    rows += "/" + list.RowCount;
                    Click(f, "btnClose");
                });
                Field<BarButtonItem>(main, "barBatchChangeGoods").PerformClick();
                Assert.Equal("2/1", rows);
                Assert.Equal("同意换货成功1条，失败1条\nQ3：售后单TM3（换货）当前状态为卖家拒绝，不能同意换货", Ui.Messages.Last());
                Assert.Equal("等待买家退货", Dispute("TM2"));
                Assert.Equal("已同意退货/是/A3", TestDb.Scalar("SELECT 退货状态 || '/' || 是否同意退货 || '/' || 退货地址编号 FROM 问题单 WHERE 问题单编号 = 'Q2'"));
                Assert.Equal("待处理", State("Q3"));
            });
        }

        /// <summary>分配空白单产品：选中明细行，改已分配数量</summary>
        private static void Allot(BlankRelatedQuestion f, int row, string 数量)
        {
            GridView details = Field<GridView>(f, "gvQuesDetial");
            details.FocusedRowHandle = row;
            details.SetRowCellValue(row, "已分配数量", 数量);
            Ui.Pump();
        }

        /// <summary>
        /// 空白单绑定问题单：按买家匹配到手工退货单 QM 与天猫换货单 QT，空白单的 2 件按申请先后分给两单；
        /// 线上换货单只分到一部分的不收，未分配完的不收；全部分给 QT 后，平台连不上时显示错误、什么都不改，
        /// 恢复后在天猫同意收货，QT 已收货，空白单已关联
        /// </summary>
        [Fact]
        public void 空白单绑定问题单()
        {
            // Both questions belong to buyer b1. QM applied earlier, so it is offered the pieces
            // first.
            TestDb.Fresh(Questions("('QM', 'S1', '淘宝', '手工创建', '退货退款', '', '是', '已同意退货', 'b1', '2024-01-01'), "
                + "('QT', 'S2', '天猫', '线上下载', '换货', 'TMT', '是', '已同意退货', 'b1', '2024-01-02')")
                + "INSERT INTO 问题单明细 (问题单编号, 退换补, 产品名称, 条形码, 申请退换补数量) VALUES "
                + "('QM', '退', '杯子', '6901', 1), ('QT', '退', '杯子', '6901', 2), ('QT', '换', '杯子', '6901', 2);"
                + "INSERT INTO 空白单 (空白单单号, 退回快递单号, 退回快递公司, 买家ID) VALUES ('B1', 'SF1', '顺丰', 'b1');"
                + "INSERT INTO 空白单明细 (空白单单号, 条形码, 产品名称, 退货到货数量, 正品数量, 正品仓) VALUES ('B1', '6901', '杯子', 2, 2, 'W1');");
            Platform("('TMT', '买家已退货')");
            Ui.Run(() =>
            {
                DialogResult dr;
                BlankRelatedQuestion f = new BlankRelatedQuestion("B1", out dr);
                Assert.Equal(DialogResult.Yes, dr);
                f.Show();
                //两张问题单的退货状态与空白单的状态
                const string states = "SELECT group_concat(退货状态, '/') || '/' || (SELECT 状态 FROM 空白单) FROM 问题单";
                Click(f, "btnRelated");
                GridView details = Field<GridView>(f, "gvQuesDetial");
                // The blank's 2 pieces go in apply order: QM needs 1 and gets 1, and the remaining
                // 1 goes to QT, whose return needs 2.
                Assert.Equal("QM:1,QT:1", string.Join(",", Enumerable.Range(0, details.RowCount)
                    .Select(i => details.GetRowCellValue(i, "问题单编号") + ":" + details.GetRowCellValue(i, "已分配数量"))));
                Click(f, "btnOK");
                // QT is an online exchange with only 1 of 2 allotted, so the binding is refused.
                Assert.Equal("线上的售后换货单只能全部收货不支持部分收货", Ui.Messages.Last());
                // Setting QM to 0 leaves 1 piece unallotted, which is also refused, and nothing is
                // written.
                Allot(f, 0, "0");
                Click(f, "btnOK");
                Assert.Equal(" 未分配数量必须为0！", Ui.Messages.Last());
                Assert.Equal("已同意退货/已同意退货/未关联", TestDb.Scalar(states));
                // Both pieces now go to QT, covering its whole return of 2 with none left over.
                Allot(f, 1, "2");
                // The platform is cut only around this click and restored straight after, so the
                // later checks can read it.
                TestDb.PlatformDown(true);
                Click(f, "btnOK");
                TestDb.PlatformDown(false);
                // The failure message carries the SQLite exception, and neither the questions nor
                // the blank change.
                Assert.Contains("SqliteException", Ui.Messages.Last());
                Assert.Equal("已同意退货/已同意退货/未关联", TestDb.Scalar(states));
                Click(f, "btnOK");
                Assert.Equal("关联售后问题单成功：QT", Ui.Messages.Last());
                Assert.Equal("卖家已收货", Dispute("TMT"));
                // QM keeps 已同意退货 because it got nothing, while QT is received and the blank is
                // bound.
                Assert.Equal("已同意退货/已收货/已关联", TestDb.Scalar(states));
                Assert.Equal("B1/SF1/2", TestDb.Scalar("SELECT 空白单单号 || '/' || 退回快递单号 || '/' || (SELECT 实退到货数量 FROM 问题单明细 WHERE 问题单编号 = 'QT' AND 退换补 = '退') FROM 问题单 WHERE 问题单编号 = 'QT'"));
            });
        }
    }
}
