/*
 * Drives the after-sales forms and the main view through their own controls, then checks the saved
 * rows with SQL and checks what the controls hold. The Order script provides one shop, order D001
 * (a two-piece T恤 line and a suit holding one 裤子) and a hat B9 in the product table. The Lines
 * query turns 问题单明细 into one string such as "退B1×1=50", ordered by Objid and joined with commas;
 * printf('%g') writes 0 as "0" and 30.5 as "30.5". The private helpers (Until, Edit, Rejected,
 * DoubleClick, FindOrder, PickProducts, OpenMain) are shared by the tests. Each test calls
 * Ui.OnDialog for a form before the click that opens that form.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CallaTor.Controls;
using CallaTor.Views;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;
using static CallaTor.Tests.Ui;

namespace CallaTor.Tests
{
    /// <summary>
    /// 手工创建售后单（新建售后单 → FrmAddQuestion 与四个创建控件）、主界面添加 / 删除问题单明细（FrmAddProducts）、
    /// 退货原因与额外退款类型维护（FrmReasons、FrmRefundType）
    /// </summary>
    public class AddQuestionTests
    {
        /// <summary>一张订单：T恤 2 件（单品）、一个套装（含裤子 1 条）；产品资料另有帽子</summary>
        private const string Order =
            "INSERT INTO 店铺 (店铺编号, 店铺名称, 平台类型) VALUES ('S1', '天猫旗舰店', '天猫');" +
            "INSERT INTO 订单 (订单编号, 外部平台单号, 店铺编号, 仓库编号, 快递单号, 收货人, 手机, 买家ID, 付款日期) " +
            "VALUES ('D001', 'TB001', 'S1', 'W1', 'SF001', '张三', '13912345678', 'buyer1', '2024-05-01 10:00:00');" +
            "INSERT INTO 订单明细 (产品唯一标识, 订单编号, 套装产品唯一标识, 产品编号, 条形码, 网店品名, 软件品名, 是否套装, 订货数量, 成交单价, 成交金额, 销售价) VALUES " +
            "('L1', 'D001', NULL, 'P1', 'B1', '网店T恤', 'T恤', '单品', 2, 50, 100, 50)," +
            "('L2', 'D001', NULL, 'P2', 'B2', '网店套装', '套装', '套装', 1, 80, 80, 80)," +
            "('L3', 'D001', 'L2', 'P3', 'B3', '网店裤子', '裤子', '套装单品', 1, 40, 40, 40);" +
            "INSERT INTO 产品 (条形码, 产品编号, 产品名称, 销售价) VALUES ('B1', 'P1', 'T恤', 50), ('B9', 'P9', '帽子', 30);";

        /// <summary>问题单明细：退换补 条形码×数量=实际退款金额，按 Objid</summary>
        private const string Lines =
            "SELECT group_concat(x, ',') FROM (SELECT 退换补 || 条形码 || '×' || 申请退换补数量 || '=' || printf('%g', 实际退款金额) AS x FROM 问题单明细 ORDER BY Objid)";

        #region 操作界面

        /// <summary>等到条件成立（窗体处理完排队的事）</summary>
        private static void Until(Func<bool> done)
        {
            // Checks the condition before each Ui.Pump and stops as soon as it holds; if it is
            // still false after 100 rounds, the assertion fails the test instead of waiting
            // longer.
            for (int i = 0; i < 100 && !done(); i++) Ui.Pump();
            Assert.True(done());
        }

        /// <summary>像用户一样改单元格：点中单元格、打开编辑器、输入、回车提交</summary>
        private static void Edit(GridView view, int row, string field, string text)
        {
            DataGridView g = Grid(view);
            g.Focus();
            // Takes the first cell in the row whose column is bound (DataPropertyName) to field;
            // First throws if the grid has no such column, which fails the test.
            g.CurrentCell = g.Rows[row].Cells.Cast<DataGridViewCell>().First(c => c.OwningColumn.DataPropertyName == field);
            // Asserting BeginEdit makes a read-only cell fail the test here, instead of the edit
            // quietly leaving the value unchanged.
            Assert.True(g.BeginEdit(true));
            g.EditingControl.Text = text;
            // Marks the cell dirty so that EndEdit commits the typed text through the grid's
            // parsing and validation, as a user's edit would.
            g.NotifyCurrentCellDirty(true);
            g.EndEdit();
            Ui.Pump();
        }

        /// <summary>输入不合格式的值：编辑器留着并在单元格上显示错误，值不变；然后放弃这次编辑</summary>
        private static void Rejected(GridView view, int row, string field, string text)
        {
            // Captured before the edit so that the last assertion can prove the rejected text left
            // the value as it was.
            object before = view.GetRowCellValue(row, field);
            Edit(view, row, field, text);
            DataGridView g = Grid(view);
            Assert.Equal("数据格式不正确!", g.CurrentCell.ErrorText);
            // CancelEdit drops the rejected text; the value read afterwards must equal the one
            // captured above.
            g.CancelEdit();
            g.EndEdit();
            Assert.Equal(before, view.GetRowCellValue(row, field));
        }

        /// <summary>双击某条形码的行</summary>
        private static void DoubleClick(GridView view, string 条形码)
        {
            // The first matching row is used; a barcode that has no row throws, which fails the
            // test.
            int row = Enumerable.Range(0, view.RowCount).First(i => view.GetRowCellValue(i, "条形码").ToString() == 条形码);
            Ui.ClickCell(Grid(view), 0, row, 2);
        }

        /// <summary>在 FrmAddQuestion 中选售后类型、按订单编号查出订单 D001，返回当前的创建控件</summary>
        private static UCBase FindOrder(FrmAddQuestion f, string radio)
        {
            Field<RadioButton>(f, radio).Checked = true;
            Panel panel = Field<Panel>(f, "pnlDetail");
            // The expected type name is "UC" plus the radio name without its first four
            // characters, for example rbtnOnlyRefunds gives UCOnlyRefunds; waiting for it keeps
            // the search from running on the previous control when FindOrder is called again on
            // the same form.
            Until(() => panel.Controls.Count == 1 && panel.Controls[0].GetType().Name == "UC" + radio.Substring(4));
            Field<ComboBox>(f, "cmbSearchCon").Text = "订单编号";
            Field<TextBox>(f, "txtSearchKey").Text = "D001";
            Click(f, "btnSearch");
            return (UCBase)panel.Controls[0];
        }

        /// <summary>在 FrmAddProducts 中双击产品（每次一件）后确定</summary>
        private static void PickProducts(FrmAddProducts f, params string[] 条形码)
        {
            // Waits until the product list has rows, so the double-clicks below have something to
            // hit.
            Until(() => Field<GridView>(f, "gv_products").RowCount > 0);
            // One double-click per entry, so a barcode listed twice is picked twice (主界面添加与删除明细
            // relies on this for B1 and B9).
            foreach (string b in 条形码) DoubleClick(Field<GridView>(f, "gv_products"), b);
            Click(f, "btn_OK");
        }

        /// <summary>打开主界面（本地保存的条件与列样式放到新目录）并查询</summary>
        private static MainSerchView OpenMain()
        {
            // Each call gets a new GUID directory; on Mono the application-data folder follows
            // XDG_CONFIG_HOME, so what one test's view saves is not read by the next. It is set
            // before the view is constructed.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", System.IO.Path.Combine(System.IO.Path.GetTempPath(), "callator-tests", "appdata", Guid.NewGuid().ToString("N")));
            MainSerchView main = new MainSerchView();
            main.Show();
            Ui.Pump();
            Click(main, "btn_serch");
            return main;
        }

        #endregion

        /// <summary>
        /// 四种售后单各建一张：单头（手工创建、未处理、新编号）与明细（数量为 0 的行不保存）落库，主界面列表显示它
        /// </summary>
        [Theory]
        [InlineData("rbtnRefunds", "退货退款", "退B1×1=50")]
        [InlineData("rbtnOnlyRefunds", "仅退款", "退B1×2=30.5")]
        [InlineData("rbtnExchangeGoods", "换货", "退B1×1=0,换B9×1=0")]
        [InlineData("rbtnReissue", "补发", "补B9×1=0")]
        public void 新建售后单(string radio, string 售后类型, string 明细)
        {
            TestDb.Fresh(Order);
            Ui.Run(() =>
            {
                MainSerchView main = OpenMain();
                // This handler is given in every case, but only the 换货 and 补发 cases press
                // btnExchangeGoods or btnReissue, and only those cases expect a B9 line.
                Ui.OnDialog<FrmAddProducts>(p => PickProducts(p, "B9"));
                Ui.OnDialog<FrmAddQuestion>(f =>
                {
                    UCBase uc = FindOrder(f, radio);
                    GridView gv = Field<GridView>(uc, "gvDetail");
                    // Row 0 is the T恤 line (2 pieces at 成交单价 50). The 裤子 row keeps quantity 0 in
                    // every case, so no expected string has a B3 line.
                    Assert.Equal(2, gv.RowCount); //单品显示：T恤、裤子
                    // 仅退款 keeps the full quantity 2 and saves the typed 30.5; 退货退款 with quantity 1
                    // saves 1 × 50 = 50 ("退B1×1=50").
                    if (售后类型 == "仅退款") Edit(gv, 0, "实际退款金额", "30.5");
                    if (售后类型 == "退货退款" || 售后类型 == "换货") Edit(gv, 0, "申请退货数量", "1");
                    if (售后类型 == "换货") Click(uc, "btnExchangeGoods");
                    if (售后类型 == "补发") Click(uc, "btnReissue");
                    Click(uc, "btnSubmit");
                });
                // This click opens FrmAddQuestion, which is why both handlers above are given
                // first.
                Field<BarButtonItem>(main, "bbiAdd").PerformClick();
                Ui.Pump();

                // The database holds only this one 问题单, so the single number read here is the new
                // one.
                string no = TestDb.Scalar("SELECT 问题单编号 FROM 问题单");
                Assert.Contains("创建售后问题单成功！问题单编号：" + no, Ui.Messages);
                // 外部平台单号 and 手机 come from order D001 and 平台类型 from its shop S1; none of these was
                // typed.
                Assert.Equal(售后类型 + "|手工创建|未处理|TB001|D001|13912345678|天猫",
                    TestDb.Scalar("SELECT 售后类型 || '|' || 单据来源 || '|' || 单据状态 || '|' || 外部平台单号 || '|' || 订单编号 || '|' || 手机 || '|' || 平台类型 FROM 问题单"));
                Assert.Equal(明细, TestDb.Scalar(Lines));
                GridView list = Field<GridView>(main, "gvQuestionaryList1");
                // Exactly one row shows that the list picks up the new 问题单 without another search.
                Assert.Equal(1, list.RowCount);
                Assert.Equal(no, list.GetRowCellValue(0, "问题单编号"));
            });
        }

        /// <summary>
        /// 创建控件的检查：申请退货数量超过可退数量（已被其他问题单申请的不算）退回原值；实际退款金额不收负数；
        /// 改过单品显示的第三行再换到只有两行的套装显示照常；有额外退款金额而没选类型不提交
        /// </summary>
        [Fact]
        public void 创建控件拒绝不合规的输入()
        {
            // L4 gives the suit a second piece, so the single-item display has three rows; Q1
            // already asks for one of the two T恤.
            TestDb.Fresh(Order +
                "INSERT INTO 订单明细 (产品唯一标识, 订单编号, 套装产品唯一标识, 条形码, 软件品名, 是否套装, 订货数量, 成交单价) VALUES ('L4', 'D001', 'L2', 'B4', '衬衫', '套装单品', 1, 40);" +
                "INSERT INTO 问题单 (问题单编号, 售后类型, 订单编号) VALUES ('Q1', '退货退款', 'D001');" +
                "INSERT INTO 问题单明细 (问题单编号, 退换补, 产品唯一标识, 条形码, 申请退换补数量) VALUES ('Q1', '退', 'L1', 'B1', 1);");
            Ui.Run(() =>
            {
                FrmAddQuestion f = new FrmAddQuestion();
                f.Show();
                UCBase uc = FindOrder(f, "rbtnRefunds");
                GridView gv = Field<GridView>(uc, "gvDetail");
                // 2 ordered minus the 1 already requested by Q1 gives 1.
                Assert.Equal("1", gv.GetRowCellValue(0, "可退数量"));
                Edit(gv, 0, "申请退货数量", "2");
                Assert.Equal("超过可退数量，请重新输入", Ui.Messages.Last());
                // Going over the limit resets the quantity to 0; it is not clamped to 1.
                Assert.Equal("0", gv.GetRowCellValue(0, "申请退货数量").ToString());
                Rejected(gv, 0, "实际退款金额", "-10");

                // Row 2 exists only in the single-item display; editing it before btnSuit checks
                // that switching to the two-row display copes with the edited third row.
                Edit(gv, 2, "申请退货数量", "1");
                Click(uc, "btnSuit");
                Assert.Equal(2, gv.RowCount);
                Edit(gv, 0, "申请退货数量", "1");
                // An extra refund amount of 5 with no refund type chosen; the submit must be
                // refused.
                Field<TextBox>(uc, "txtRefundMoney").Text = "5";
                Click(uc, "btnSubmit");
                Assert.Equal("退款类型及退款金额不允许为空！", Ui.Messages.Last());
                // Still only Q1, so the refused submit wrote nothing.
                Assert.Equal("1", TestDb.Scalar("SELECT COUNT(*) FROM 问题单"));

                // Switches the same form to 仅退款, which searches the order again, and checks that
                // this control also refuses a negative amount.
                Rejected(Field<GridView>(FindOrder(f, "rbtnOnlyRefunds"), "gvDetail"), 0, "实际退款金额", "-10");
            });
        }

        /// <summary>
        /// 换货控件的检查：没填条件就查询照常；申请退货数量只收整数，超过可退数量退回原值；退货金额按成交单价算，
        /// 换出的不能超过它；退运费框里粘贴的非数字不保留
        /// </summary>
        [Fact]
        public void 换货控件拒绝不合规的输入()
        {
            //T恤 成交单价 50（销售价 60），帽子 55
            TestDb.Fresh(Order + "UPDATE 订单明细 SET 销售价 = 60 WHERE 产品唯一标识 = 'L1'; UPDATE 产品 SET 销售价 = 55 WHERE 条形码 = 'B9';");
            // dsOrder is static, so an order searched by an earlier test in the same process would
            // otherwise still be held; null makes this form start as if nothing had been searched
            // yet.
            FrmAddQuestion.dsOrder = null; //刚启动时还没有查过订单
            Ui.Run(() =>
            {
                FrmAddQuestion f = new FrmAddQuestion();
                f.Show();
                Field<RadioButton>(f, "rbtnExchangeGoods").Checked = true;
                Until(() => Field<Panel>(f, "pnlDetail").Controls[0] is UCExchangeGoods);
                // Searches with the condition and key still empty; this must not fail before
                // FindOrder fills them in.
                Click(f, "btnSearch");
                UCBase uc = FindOrder(f, "rbtnExchangeGoods");
                GridView gv = Field<GridView>(uc, "gvDetail");
                // 1.5 is refused by its format; 3 below parses as a number but exceeds the 2 that
                // can be returned.
                Rejected(gv, 0, "申请退货数量", "1.5");
                Edit(gv, 0, "申请退货数量", "3");
                Assert.Equal("超过可退数量，请重新输入", Ui.Messages.Last());
                Assert.Equal("0", gv.GetRowCellValue(0, "申请退货数量").ToString());

                Edit(gv, 0, "申请退货数量", "1");
                // One returned T恤 is worth 50 at its 成交单价; a hat at 55 exceeds that, but it would
                // fit under the 销售价 of 60. That is why the setup raises both prices.
                Ui.OnDialog<FrmAddProducts>(p => PickProducts(p, "B9"));
                Click(uc, "btnExchangeGoods");
                Assert.Equal("换货产品总金额不能大于退货产品总金额", Ui.Messages.Last());
                // The refused hat is not added to the exchange list.
                Assert.Equal(0, Field<GridView>(uc, "gvExchangeList").RowCount);

                TextBox cost = Field<TextBox>(uc, "txtExpressCost");
                cost.Text = "abc";
                // Assigning Text directly stands in for a paste; the box must drop text that is
                // not a number.
                Assert.Equal("", cost.Text);
            });
        }

        /// <summary>
        /// 主界面给换货单添加退货、换出商品（可退数量与换出金额的上限有效，改过数量、删过的行也照算），
        /// 换出金额超过余下退货金额的退货行不能删，再删除换出的那行；余下的退货足够时可以删
        /// </summary>
        [Fact]
        public void 主界面添加与删除明细()
        {
            // Q1 is a 换货 that already returns one of the two T恤 ordered, at 成交单价 50.
            TestDb.Fresh(Order +
                "INSERT INTO 问题单 (问题单编号, 售后类型, 单据来源, 店铺编号, 订单编号, 仓库编号, 外部平台单号) VALUES ('Q1', '换货', '手工创建', 'S1', 'D001', 'W1', 'TB001');" +
                "INSERT INTO 问题单明细 (问题单编号, 退换补, 订单编号, 产品唯一标识, 产品名称, 条形码, 订货数量, 申请退换补数量, 成交单价) " +
                "VALUES ('Q1', '退', 'D001', 'L1', 'T恤', 'B1', 2, 1, 50);");
            Ui.Run(() =>
            {
                MainSerchView main = OpenMain();
                GridView detail = Field<GridView>(main, "gv_productList");
                Until(() => detail.RowCount == 1);

                //T恤 可退 2 件，已申请 1 件：第二次双击被拒
                Ui.OnDialog<FrmAddProducts>(p => PickProducts(p, "B1", "B1"));
                Field<BarButtonItem>(main, "barBackProduct").PerformClick();
                Until(() => detail.RowCount == 2);
                Assert.Contains("退货数量不能大于可退数量", Ui.Messages);

                //退货共 100 元：帽子 30 元；一顶改成两顶再加一顶，删掉后重新加，第四顶被拒
                Ui.OnDialog<FrmAddProducts>(p =>
                {
                    GridView picked = Field<GridView>(p, "gv_questionDetail");
                    Until(() => Field<GridView>(p, "gv_products").RowCount > 0);
                    DoubleClick(Field<GridView>(p, "gv_products"), "B9");
                    // Set to 2; the next double-click on the same barcode raises this row to 3
                    // instead of adding a second row.
                    Edit(picked, 0, "数量", "2");
                    DoubleClick(Field<GridView>(p, "gv_products"), "B9");
                    Assert.Equal("3", picked.GetRowCellValue(0, "数量").ToString());
                    // Clicking the first cell of the picked row removes it, which empties the
                    // picked list.
                    Ui.ClickCell(Grid(picked), 0, 0);
                    Assert.Equal(0, picked.RowCount);
                    // With 100 returned (2 × 50), three hats at 30 make 90 and fit; the fourth
                    // would make 120.
                    PickProducts(p, "B9", "B9", "B9", "B9");
                });
                Field<BarButtonItem>(main, "barExchangProduct").PerformClick();
                Until(() => detail.RowCount == 3);
                Assert.Equal("换货产品总金额不能大于退货产品总金额", Ui.Messages.Last());
                Assert.Equal("退B1×1=0,退B1×1=0,换B9×3=0", TestDb.Scalar(Lines));
                //可退数量只属于退货行
                Assert.Equal("1,1,", string.Join(",", Enumerable.Range(0, 3).Select(i => detail.GetRowCellValue(i, "可退数量"))));

                // Deleting a return row would leave 50 of returns against 90 of exchanged hats, so
                // the delete is refused and all three rows stay.
                detail.FocusedRowHandle = 0;
                Field<BarButtonItem>(main, "barbDetailDelete").PerformClick();
                Assert.Equal("申请退款金额不能小于换出产品总金额产品金额", Ui.Messages.Last());
                Assert.Equal(3, detail.RowCount);

                // Row 2 is the exchange line; deleting it leaves only the two return lines.
                detail.FocusedRowHandle = 2;
                Field<BarButtonItem>(main, "barbDetailDelete").PerformClick();
                Until(() => detail.RowCount == 2);
                Assert.Contains("删除成功", Ui.Messages);
                Assert.Equal("退B1×1=0,退B1×1=0", TestDb.Scalar(Lines));

                //换出一顶帽子（30 元）：删去一件 T恤 后仍余 50 元退货，可以删
                Ui.OnDialog<FrmAddProducts>(p => PickProducts(p, "B9"));
                Field<BarButtonItem>(main, "barExchangProduct").PerformClick();
                Until(() => detail.RowCount == 3);
                detail.FocusedRowHandle = 0;
                Field<BarButtonItem>(main, "barbDetailDelete").PerformClick();
                Until(() => detail.RowCount == 2);
                Assert.Equal("退B1×1=0,换B9×1=0", TestDb.Scalar(Lines));
            });
        }

        /// <summary>
        /// 换货：所选产品与换货列表中唯一（最后）的一行点 删除 就删掉，窗体照常可用
        /// </summary>
        [Fact]
        public void 删除列表的最后一行()
        {
            TestDb.Fresh(Order);
            Ui.Run(() =>
            {
                FrmAddQuestion f = new FrmAddQuestion();
                f.Show();
                UCBase uc = FindOrder(f, "rbtnExchangeGoods");
                Edit(Field<GridView>(uc, "gvDetail"), 0, "申请退货数量", "1");
                Ui.OnDialog<FrmAddProducts>(p =>
                {
                    GridView picked = Field<GridView>(p, "gv_questionDetail");
                    Until(() => Field<GridView>(p, "gv_products").RowCount > 0);
                    DoubleClick(Field<GridView>(p, "gv_products"), "B9");
                    // Removes the only picked row; the picker must still accept B9 afterwards.
                    Ui.ClickCell(Grid(picked), 0, 0);
                    Assert.Equal(0, picked.RowCount);
                    PickProducts(p, "B9");
                });
                Click(uc, "btnExchangeGoods");
                GridView list = Field<GridView>(uc, "gvExchangeList");
                Assert.Equal("B9", list.GetRowCellValue(0, "条形码"));
                // Deletes the only exchange row; f.Visible below checks that the form is still
                // open afterwards.
                Ui.ClickCell(Grid(list), 0, 0);
                Assert.Equal(0, list.RowCount);
                Assert.True(f.Visible);
            });
        }

        /// <summary>
        /// 补发：单击 选择 勾上一行，再 全选、取消全选：画出的勾总是行中的值（不能编辑的单元格不自己切换）
        /// </summary>
        [Fact]
        public void 补发的勾选跟随行中的值()
        {
            TestDb.Fresh(Order);
            Ui.Run(() =>
            {
                FrmAddQuestion f = new FrmAddQuestion();
                f.Show();
                UCBase uc = FindOrder(f, "rbtnReissue");
                GridView gv = Field<GridView>(uc, "gvDetail");
                DataGridView g = Grid(gv);
                // The 选择 column is found by its bound property, so the test does not depend on
                // where the column sits.
                int col = g.Columns.Cast<DataGridViewColumn>().First(c => c.DataPropertyName == "选择").Index;
                // Ticking row 0 first means select-all starts from a mixed state and must still
                // tick both rows.
                Ui.ClickCell(g, col, 0);
                Assert.Equal("True", gv.GetRowCellValue(0, "选择").ToString());
                Click(uc, "btnSelectAll");
                Assert.Equal("True,True", Ui.Ticks(g, col));
                // A second press clears both rows, so btnSelectAll switches between all and none.
                Click(uc, "btnSelectAll");
                Assert.Equal("False,False", Ui.Ticks(g, col));
            });
        }

        /// <summary>
        /// 退货原因、额外退款类型的新增与删除，关闭维护窗体后控件的下拉列表随之更新
        /// </summary>
        [Fact]
        public void 维护退货原因与额外退款类型()
        {
            TestDb.Fresh();
            Ui.Run(() =>
            {
                FrmAddQuestion f = new FrmAddQuestion();
                f.Show();
                // The form opens with the refunds control, so the only control in pnlDetail is
                // cast to UCRefunds.
                Until(() => Field<Panel>(f, "pnlDetail").Controls.Count == 1);
                UCRefunds uc = (UCRefunds)Field<Panel>(f, "pnlDetail").Controls[0];
                Action<Form, string, string> maintain = (dlg, add, delete) =>
                {
                    Field<TextBox>(dlg, "txtName").Text = add;
                    Click(dlg, "btnAdd");
                    ListBox list = Field<ListBox>(dlg, "lstItems");
                    // The item to delete must already be in the list (质量问题, 差价补偿), since First
                    // throws otherwise.
                    list.SelectedIndex = Enumerable.Range(0, list.Items.Count).First(i => list.GetItemText(list.Items[i]) == delete);
                    Click(dlg, "btnDelete");
                    Click(dlg, "btnClose");
                };
                // Both handlers are given before the two clicks that open the maintenance forms.
                Ui.OnDialog<FrmReasons>(dlg => maintain(dlg, "尺码不合适", "质量问题"));
                Ui.OnDialog<FrmRefundType>(dlg => maintain(dlg, "好评返现", "差价补偿"));
                Click(uc, "btnReason");
                Click(uc, "btnRefundType");

                Func<string, string[]> items = combo =>
                {
                    ComboBox c = Field<ComboBox>(uc, combo);
                    return c.Items.Cast<object>().Select(c.GetItemText).ToArray();
                };
                Assert.Contains("尺码不合适", items("cmbReason"));
                Assert.DoesNotContain("质量问题", items("cmbReason"));
                // The new refund type comes after the remaining ones, and 差价补偿 is gone.
                Assert.Equal(new[] { "请选择", "运费补偿", "质量补偿", "其他", "好评返现" }, items("cmbRefundType"));
            });
        }
    }
}
