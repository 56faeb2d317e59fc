/*
 * Drives the main search view's agree/refuse return and refund buttons end to end. Each test seeds
 * shops and questionnaire rows through Questions and a separate platform after-sales database
 * through Platform. Inside Ui.Run it then opens the view on one row, sometimes registers a dialog
 * handler with Ui.OnDialog, and presses a bar button. Results are checked three ways: the message
 * texts collected in Ui.Messages, the questionnaire row read back with the State query or a custom
 * SELECT, and platform rows read through Dispute. Every dialog handler is registered before Press,
 * because the dialog opens while the click is being handled.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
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
    /// 主界面的 同意退货、拒绝退货、同意退款、拒绝退款：手工创建的只改问题单，线上下载的经平台替身办理平台上的售后单
    /// </summary>
    public class AgreeRefuseTests
    {
        /// <summary>淘宝店（两个退货地址）、天猫店、有赞店</summary>
        private const string Shops =
            "INSERT INTO 店铺 (店铺编号, 店铺名称, 平台类型) VALUES ('S1', '淘宝店', '淘宝'), ('S2', '天猫店', '天猫'), ('S3', '有赞店', '有赞');" +
            "INSERT INTO 卖家退货地址 VALUES ('A1', 'S1', '杭州市西湖区1号'), ('A2', 'S1', '杭州市滨江区2号');";

        /// <summary>问题单：(问题单编号, 店铺编号, 平台类型, 单据来源, 售后类型, 外部平台售后单号, 退款总金额)</summary>
        private static string Questions(string values)
        {
            // Shops is prepended so every seeded questionnaire has its shop, and S1 has its two
            // return addresses. values must be one or more parenthesised tuples in the listed
            // column order. Amounts here are in yuan, for example 59, while Platform takes cents,
            // so the matching platform row uses 5900.
            return Shops + "INSERT INTO 问题单 (问题单编号, 店铺编号, 平台类型, 单据来源, 售后类型, 外部平台售后单号, 退款总金额) VALUES " + values + ";";
        }

        /// <summary>问题单的状态：单据状态/退货状态/退款状态</summary>
        private const string State = "SELECT 单据状态 || '/' || 退货状态 || '/' || 退款状态 FROM 问题单 WHERE 问题单编号 = ";

        #region 平台与界面

        /// <summary>新的平台售后单库，插入售后单：(退款编号, 平台类型, 售后类型, 金额（分）)</summary>
        private static void Platform(string values)
        {
            // values is appended as-is after VALUES. The 金额 column is in cents: the 6000-yuan test
            // pairs 6000.01 on the questionnaire with 600001 here.
            TestDb.Platform("INSERT INTO 平台售后单 (退款编号, 平台类型, 售后类型, 金额) VALUES " + values);
        }

        /// <summary>平台上售后单的一列</summary>
        private static string Dispute(string 退款编号, string col)
        {
            // col is spliced into the SELECT as an expression, so callers can pass a concatenation
            // such as 状态 || '/' || 退货地址编号 to read several columns as one string. A null from
            // Scalar becomes "", so comparisons never hit null.
            return TestDb.Scalar("SELECT " + col + " FROM 平台售后单 WHERE 退款编号 = '" + 退款编号 + "'", TestDb.PlatformFile) ?? "";
        }

        /// <summary>打开主界面、查询，选中问题单</summary>
        private static MainSerchView Open(string 问题单编号)
        {
            MainSerchView main = new MainSerchView();
            main.Show();
            Ui.Pump();
            // The list stays empty until the search runs, so the row lookup below depends on this
            // click.
            Click(main, "btn_serch");
            GridView list = Field<GridView>(main, "gvQuestionaryList1");
            // First throws if no listed row has that number, which fails the test instead of
            // leaving focus on another row. Setting FocusedRowHandle picks the row that the bar
            // buttons act on.
            list.FocusedRowHandle = Enumerable.Range(0, list.RowCount).First(i => list.GetRowCellValue(i, "问题单编号").ToString() == 问题单编号);
            Ui.Pump();
            return main;
        }

        /// <summary>
        /// Returns the form's private bar item by field name, so tests can read Enabled or click
        /// it.
        /// </summary>
        private static BarButtonItem Bar(MainSerchView main, string name)
        {
            return Field<BarButtonItem>(main, name);
        }

        private static void Press(MainSerchView main, string bar)
        {
            // PerformClick raises the item's click handling. Pump then processes pending UI work
            // so the following assertions see its effects.
            Bar(main, bar).PerformClick();
            Ui.Pump();
        }

        /// <summary>拒绝说明，点确定</summary>
        private static void Refuse(FrmRefuse f, string 说明)
        {
            // Fills the refusal explanation. The OK click below is a single attempt, and a caller
            // that needs a retry clicks OKbutton again itself, as the Tmall refusal test does.
            Field<TextBox>(f, "RefuseTextbox").Text = 说明;
            Click(f, "OKbutton");
        }

        #endregion

        /// <summary>
        /// 手工创建的退货退款：确认后同意退货（不调平台），同意退款随之可用，再同意退款；两步都记日志
        /// </summary>
        [Fact]
        public void 手工创建的先同意退货再同意退款()
        {
            // A manually created return-and-refund row with no platform number. TB1 exists only so
            // the last assertion can show that the platform was never touched.
            TestDb.Fresh(Questions("('Q1', 'S1', '淘宝', '手工创建', '退货退款', '', 59)"));
            Platform("('TB1', '淘宝', '退货退款', 5900)");
            Ui.Run(() =>
            {
                MainSerchView main = Open("Q1");
                // Before the return is agreed, the refund button is disabled for 退货退款. This
                // matches the Common.CheckButtonEnable table in HelperTests.
                Assert.False(Bar(main, "barAgreeToRefund").Enabled);
                Press(main, "barAgreeToReturn");
                // There are only two messages, the confirmation prompt and the success notice. No
                // dialog handler is registered because manual rows skip the platform address step.
                Assert.Equal(new[] { "确认同意退货？", "同意退货成功" }, Ui.Messages);
                Assert.Equal("处理中/已同意退货/待处理", TestDb.Scalar(State + "'Q1'"));
                Assert.False(Bar(main, "barAgreeToReturn").Enabled);
                Assert.True(Bar(main, "barAgreeToRefund").Enabled);

                Press(main, "barAgreeToRefund");
                Assert.Equal("同意退款成功", Ui.Messages.Last());
                Assert.Equal("处理中/已同意退货/已同意退款", TestDb.Scalar(State + "'Q1'"));
                // group_concat over the successful log rows must give exactly these two operation
                // types, one per step.
                Assert.Equal("同意退货,同意退款", TestDb.Scalar("SELECT group_concat(操作类型) FROM 操作日志 WHERE 问题单编号 = 'Q1' AND 是否成功 = '成功'"));
                // TB1 keeps the status it was seeded with, so neither step reached the platform.
                Assert.Equal("等待卖家同意", Dispute("TB1", "状态"));
            });
        }

        /// <summary>
        /// 淘宝同意退货：在 SellerAddress 选退货地址，平台上的售后单等待买家退货（寄往所选地址），问题单已同意退货
        /// </summary>
        [Fact]
        public void 淘宝同意退货经卖家退货地址()
        {
            TestDb.Fresh(Questions("('Q1', 'S1', '淘宝', '线上下载', '退货退款', 'TB1', 59)"));
            Platform("('TB1', '淘宝', '退货退款', 5900)");
            Ui.Run(() =>
            {
                MainSerchView main = Open("Q1");
                // Index 1 is the second S1 address, A2, which the platform row and questionnaire
                // are expected to carry afterwards.
                Ui.OnDialog<SellerAddress>(f =>
                {
                    Field<ComboBox>(f, "AddressComboBox").SelectedIndex = 1;
                    Click(f, "btn_OK");
                });
                Press(main, "barAgreeToReturn");
                // Single means this online path shows no confirmation prompt, unlike the manual
                // case.
                Assert.Equal("同意退货成功", Ui.Messages.Single());
                Assert.Equal("等待买家退货/A2", Dispute("TB1", "状态 || '/' || 退货地址编号"));
                // The chosen address is copied onto the questionnaire both as text and as id,
                // together with the platform's new online status.
                Assert.Equal("处理中/已同意退货/待处理/杭州市滨江区2号/A2/等待买家退货",
                    TestDb.Scalar("SELECT 单据状态 || '/' || 退货状态 || '/' || 退款状态 || '/' || 卖家退货地址 || '/' || 退货地址编号 || '/' || 线上状态 FROM 问题单"));
                Assert.Equal("成功", TestDb.Scalar("SELECT 是否成功 FROM 操作日志 WHERE 问题单编号 = 'Q1' AND 操作类型 = '同意退货'"));
            });
        }

        /// <summary>
        /// 平台上没有的售后单：同意退货失败，显示平台给的原因，问题单不变，日志记下失败
        /// </summary>
        [Fact]
        public void 平台上没有的售后单同意退货失败()
        {
            // The questionnaire points at TB9 but the platform only holds TB1, so the platform
            // call fails.
            TestDb.Fresh(Questions("('Q1', 'S1', '淘宝', '线上下载', '退货退款', 'TB9', 59)"));
            Platform("('TB1', '淘宝', '退货退款', 5900)");
            Ui.Run(() =>
            {
                MainSerchView main = Open("Q1");
                // Confirms with whatever address the dialog selects by default.
                Ui.OnDialog<SellerAddress>(f => Click(f, "btn_OK"));
                Press(main, "barAgreeToReturn");
                // The platform's reason appears twice: once by itself, then inside the failure
                // notice.
                Assert.Equal(new[] { "平台上没有售后单TB9", "同意退货失败：平台上没有售后单TB9" }, Ui.Messages);
                // The state is still the initial 未处理/待处理/待处理, so the failure wrote nothing to the
                // questionnaire.
                Assert.Equal("未处理/待处理/待处理", TestDb.Scalar(State + "'Q1'"));
                Assert.Equal("失败/平台上没有售后单TB9", TestDb.Scalar("SELECT 是否成功 || '/' || 描述 FROM 操作日志 WHERE 问题单编号 = 'Q1'"));
                // The button stays enabled, so the user can try again.
                Assert.True(Bar(main, "barAgreeToReturn").Enabled);
            });
        }

        /// <summary>
        /// 天猫拒绝退货要凭证图片：没选图片不办；平台连不上时显示错误，恢复后再点确定照办；
        /// 平台上的售后单卖家拒绝（原因、说明、凭证），问题单已拒绝退货，从列表移除
        /// </summary>
        [Fact]
        public void 天猫拒绝退货带原因与凭证()
        {
            TestDb.Fresh(Questions("('Q1', 'S2', '天猫', '线上下载', '退货退款', 'TM1', 20)"));
            Platform("('TM1', '天猫', '退货退款', 2000)");
            // A 4x4 PNG in the temp folder serves as the evidence file. Its byte length is
            // compared later with the length of the stored blob.
            string picture = Path.Combine(Path.GetTempPath(), "refuse-evidence.png");
            using (Bitmap b = new Bitmap(4, 4)) b.Save(picture, ImageFormat.Png);
            Ui.Run(() =>
            {
                MainSerchView main = Open("Q1");
                Ui.OnDialog<FrmRefuseReturnB>(f =>
                {
                    // No picture is set yet, so this OK is refused with the 未选择图片 message.
                    Refuse(f, "退回商品已影响二次销售");
                    // filepath is a private field declared on the FrmRefuse base class. It is set
                    // by reflection here instead of going through a file picker.
                    typeof(FrmRefuse).GetField("filepath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, picture);
                    // With the platform down, this OK fails and its exception text is shown.
                    // Bringing the platform back lets the next OK, inside the same dialog,
                    // succeed.
                    TestDb.PlatformDown(true);
                    Click(f, "OKbutton");
                    TestDb.PlatformDown(false);
                    Click(f, "OKbutton");
                });
                Press(main, "barRefuseToReturn");
                // There are three messages in order: missing picture, the SQLite error, then
                // success.
                Assert.Equal(3, Ui.Messages.Count);
                Assert.Contains("SqliteException", Ui.Messages[1]);
                Assert.Equal(new[] { "未选择图片，请先选择凭证再点击确定", "拒绝退货成功" }, new[] { Ui.Messages[0], Ui.Messages[2] });
                Assert.Equal("卖家拒绝/4/退回商品已影响二次销售/" + new FileInfo(picture).Length,
                    Dispute("TM1", "状态 || '/' || 拒绝原因 || '/' || 拒绝说明 || '/' || length(凭证图片)"));
                Assert.Equal("处理中/已拒绝退货/待处理/退回商品已影响二次销售", TestDb.Scalar("SELECT 单据状态 || '/' || 退货状态 || '/' || 退款状态 || '/' || 拒绝说明 FROM 问题单"));
                // The refused row drops out of the list, leaving zero rows.
                Assert.Equal(0, Field<GridView>(main, "gvQuestionaryList1").RowCount);
            });
        }

        /// <summary>
        /// 天猫换货拒绝退货：原因取自平台（传给平台的是原因编号），平台上的换货单卖家拒绝，问题单已拒绝退货、拒绝成功
        /// </summary>
        [Fact]
        public void 天猫换货拒绝退货()
        {
            TestDb.Fresh(Questions("('Q1', 'S2', '天猫', '线上下载', '换货', 'TM1', 0)"));
            Platform("('TM1', '天猫', '换货', 0)");
            Ui.Run(() =>
            {
                MainSerchView main = Open("Q1");
                Ui.OnDialog<FrmRefuseReturnB>(f =>
                {
                    Refuse(f, "不同意换货");
                    // The refusal has already gone through on the OK click. Setting Cancel
                    // afterwards does not undo it, and this exchange path reports success with its
                    // own message text.
                    f.DialogResult = DialogResult.Cancel;
                });
                Press(main, "barRefuseToReturn");
                Assert.Equal("拒绝退货成功！", Ui.Messages.Single());
                Assert.Equal("卖家拒绝/1/不同意换货", Dispute("TM1", "状态 || '/' || 拒绝原因 || '/' || 拒绝说明"));
                Assert.Equal("已拒绝退货/拒绝成功", TestDb.Scalar("SELECT 退货状态 || '/' || 是否拒绝成功 FROM 问题单"));
            });
        }

        /// <summary>
        /// 淘宝同意退款要短信验证码：输错验证码不办、问题单不变；输对后平台退款成功，仅退款的问题单已完成
        /// </summary>
        [Fact]
        public void 淘宝同意退款凭短信验证码()
        {
            TestDb.Fresh(Questions("('Q1', 'S1', '淘宝', '线上下载', '仅退款', 'TB1', 59)"));
            Platform("('TB1', '淘宝', '仅退款', 5900)");
            // Filled inside the handler so it records platform and questionnaire state while the
            // dialog is still open, right after the wrong code.
            string afterWrongCode = null;
            Ui.Run(() =>
            {
                MainSerchView main = Open("Q1");
                Ui.OnDialog<RefundMessage>(f =>
                {
                    // 1 is expected to be rejected as the code; the correct one is read from the
                    // platform below.
                    Field<TextBox>(f, "txtCode").Text = "1";
                    Click(f, "btnOK");
                    afterWrongCode = Dispute("TB1", "状态") + "/" + TestDb.Scalar(State + "'Q1'");
                    // The right code is taken from the platform row's 验证码 column, so the second OK
                    // should succeed.
                    Field<TextBox>(f, "txtCode").Text = Dispute("TB1", "验证码");
                    Click(f, "btnOK");
                });
                Press(main, "barAgreeToRefund");
                Assert.Equal(new[] { "确认同意退款？", "短信验证码错误", "同意退款成功" }, Ui.Messages);
                // After the wrong code, neither the platform status nor the questionnaire state
                // had changed.
                Assert.Equal("等待卖家同意/未处理/待处理/待处理", afterWrongCode);
                Assert.Equal("退款成功", Dispute("TB1", "状态"));
                // A 仅退款 row reaches 已完成 as soon as its refund is agreed, and 同意退款状态 is set too.
                Assert.Equal("已完成/待处理/已同意退款/同意退款", TestDb.Scalar("SELECT 单据状态 || '/' || 退货状态 || '/' || 退款状态 || '/' || 同意退款状态 FROM 问题单"));
            });
        }

        /// <summary>
        /// 有赞同意退款不要验证码：平台退款成功，问题单已同意退款
        /// </summary>
        [Fact]
        public void 有赞同意退款不要验证码()
        {
            TestDb.Fresh(Questions("('Q1', 'S3', '有赞', '线上下载', '仅退款', 'YZ1', 30)"));
            Platform("('YZ1', '有赞', '仅退款', 3000)");
            Ui.Run(() =>
            {
                MainSerchView main = Open("Q1");
                // No RefundMessage handler is registered, because Youzan goes straight from
                // confirmation to success.
                Press(main, "barAgreeToRefund");
                Assert.Equal(new[] { "确认同意退款？", "同意退款成功" }, Ui.Messages);
                Assert.Equal("退款成功", Dispute("YZ1", "状态"));
                Assert.Equal("已完成/待处理/已同意退款", TestDb.Scalar(State + "'Q1'"));
            });
        }

        /// <summary>
        /// 淘宝退款总金额超过 6000 元不能同意：平台与问题单都不变
        /// </summary>
        [Fact]
        public void 淘宝退款超过6000元不能同意()
        {
            // 6000.01 yuan (600001 cents) is just over the limit. The check runs after the
            // confirmation prompt, as the message order shows.
            TestDb.Fresh(Questions("('Q1', 'S1', '淘宝', '线上下载', '仅退款', 'TB1', 6000.01)"));
            Platform("('TB1', '淘宝', '仅退款', 600001)");
            Ui.Run(() =>
            {
                MainSerchView main = Open("Q1");
                Press(main, "barAgreeToRefund");
                Assert.Equal(new[] { "确认同意退款？", "淘宝申请退款总金额不能大于6000元" }, Ui.Messages);
                // IFNULL shows that no verification code was stored, so no code request reached
                // the platform.
                Assert.Equal("等待卖家同意/", Dispute("TB1", "状态 || '/' || IFNULL(验证码, '')"));
                Assert.Equal("未处理/待处理/待处理", TestDb.Scalar(State + "'Q1'"));
            });
        }

        /// <summary>
        /// 拒绝退款：没点确定就关掉对话框的什么都不办；手工创建的不调平台、记下说明并写日志；淘宝的平台上卖家拒绝；两者都已拒绝退款
        /// </summary>
        [Fact]
        public void 拒绝退款手工创建与淘宝()
        {
            TestDb.Fresh(Questions("('Q1', 'S1', '淘宝', '手工创建', '仅退款', '', 10), ('Q2', 'S1', '淘宝', '线上下载', '仅退款', 'TB2', 20)"));
            Platform("('TB2', '淘宝', '仅退款', 2000)");
            Ui.Run(() =>
            {
                // This first handler closes the dialog without pressing OK, and Q1 must stay
                // untouched.
                Ui.OnDialog<FrmRefuseRefundB>(f => f.Close());
                Press(Open("Q1"), "barRefuseToRefund");
                Assert.Equal("未处理/待处理/待处理", TestDb.Scalar(State + "'Q1'"));
                // Registered again with a handler that enters the explanation and presses OK. Both
                // presses in the loop are answered with it.
                Ui.OnDialog<FrmRefuseRefundB>(f => Refuse(f, "商品未收到不退款"));
                foreach (string q in new[] { "Q1", "Q2" })
                {
                    MainSerchView main = Open(q);
                    Press(main, "barRefuseToRefund");
                    // Each view is closed before the next Open creates a new one.
                    main.Close();
                }
                // Only two messages appear, because the dialog closed without OK produced none.
                Assert.Equal(new[] { "拒绝退款成功", "拒绝退款成功" }, Ui.Messages);
                // DISTINCT collapses both rows into one string, so equality proves Q1 and Q2 ended
                // in identical states with the same explanation.
                Assert.Equal("处理中/待处理/已拒绝退款/商品未收到不退款", TestDb.Scalar("SELECT group_concat(DISTINCT 单据状态 || '/' || 退货状态 || '/' || 退款状态 || '/' || 拒绝说明) FROM 问题单"));
                // For the manual row, the explanation is stored as the log description.
                Assert.Equal("拒绝退款/成功/商品未收到不退款", TestDb.Scalar("SELECT 操作类型 || '/' || 是否成功 || '/' || 描述 FROM 操作日志 WHERE 问题单编号 = 'Q1'"));
                Assert.Equal("卖家拒绝/商品未收到不退款", Dispute("TB2", "状态 || '/' || 拒绝说明"));
            });
        }
    }
}
