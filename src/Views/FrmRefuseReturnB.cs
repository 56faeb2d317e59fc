/*
 * Shows a dialog for refusing a return on an after-sales question ticket and sends the refusal to
 * the ticket's platform. The constructor lets the base form run first, copies its DialogResult
 * into the out parameter and, only when that is Yes, calls Init, which loads the request data into
 * dsResult. OKbutton_Click checks the refusal text, then picks one platform method from 平台类型 and
 * 售后类型. Each method edits row 0 of dsResult.Tables[1], calls the platform API and reads the
 * returned table into DialogResult, IsSuccess and FailReason, then logs through Common.AddLogs.
 * Init must have succeeded before OK is clicked, since every platform method reads
 * dsResult.Tables[1].
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Zendazo_TaoBaoApiBase;
using CallaTor.Helper;
using CallaTor.Models;
using CallaTor.Server.BLL;
using EDBPOC.Helper;
using wfp.classlibrary;

namespace CallaTor.Views
{
    public class FrmRefuseReturnB : FrmRefuse
    {
        /// <summary>
        /// Filled by Init; row 0 of table 1 is the request row that every platform method edits and
        /// sends. Until Init succeeds it holds no tables, so indexing Tables[1] throws inside the
        /// platform methods' try blocks.
        /// </summary>
        DataSet dsResult = new DataSet();
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The out result reports how the dialog ended: the DialogResult left after the base
        /// constructor, or Init's answer when that was Yes.
        /// </summary>
        public FrmRefuseReturnB(string BtnName_, QuestionModel Question_, out DialogResult result)
            :base(BtnName_,Question_)
        {
            this.Text = BtnName_;
            result = this.DialogResult;
            if (result == DialogResult.Yes)
                result = Init();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public DialogResult Init()
        {
            Dictionary<string, string> Condition = new Dictionary<string, string>();
            //初始化查询条件
            Condition.Add("问题单号", Question.问题单编号);

            // The second pair picks the return variant of the refusal query; both keys and values
            // are passed as they stand.
            Condition.Add("拒绝退款查询", "拒绝退货查询");
            //加载数据
            RefuseRefundBll refusrefund = new RefuseRefundBll();
            dsResult = refusrefund.QueryRefuseRefund(Condition);
            // Data is usable only when at least two tables come back and table 1 has a row;
            // anything else counts as failure and the caller gets No.
            if (dsResult != null && dsResult.Tables.Count > 1 && dsResult.Tables[1].Rows.Count > 0)
            {
                // A table 1 with a msg column but no 退款编号 column is an error reply rather than
                // refund data, so its first message is shown and No is returned.
                if (!dsResult.Tables[1].Columns.Contains("退款编号") && dsResult.Tables[1].Columns.Contains("msg"))
                {
                    MessageBox.Show(dsResult.Tables[1].Rows[0]["msg"].ToString());
                    return DialogResult.No;
                }
            }
            else
            {
                MessageBox.Show("同意退货失败！");
                return DialogResult.No;
            }
            return DialogResult.Yes;
        }
        /// <summary>
        /// 确定按钮
        /// </summary>
        public override void OKbutton_Click(object sender, EventArgs e)
         {
            // RefuseDetail is stored before the length check, so it also keeps text that is then
            // rejected.
            RefuseDetail = RefuseTextbox.Text.Trim();
            // Bounds apply to the trimmed text: "  ab  " counts as 2 characters and passes, while
            // 101 characters are rejected.
            if (RefuseTextbox.Text.Trim().Length < 1)
            {
                MessageBox.Show("拒绝说明最少输入1个字");
            }
            else if (RefuseTextbox.Text.Trim().Length > 100)
            {
                MessageBox.Show("拒绝说明最多输入100个字");
            }
            else
            {
                // The three conditions exclude each other, so at most one of these calls runs; a
                // platform matched by none of the branches below gets no action.
                if (Question.平台类型 == "天猫" && Question.售后类型 != "换货")
                    TianMao();
                if (Question.平台类型 == "天猫" && Question.售后类型 == "换货")
                    TianMaoExChange();
                if (Question.平台类型 == "淘宝")
                    TaoBao();
                if (Question.平台类型 == "阿里巴巴")
                {
                    MessageBox.Show("阿里巴巴平台接口不支持拒绝退款功能！请手动在阿里后台操作！");
                }
                else if (Question.平台类型 == "有赞")
                {
                    YouZan();
                }
            }
        }
        /// <summary>
        /// 天猫平台
        /// </summary>
        private void TianMao()
        {
            try
            {
                // Tmall refusals require a proof image; only an empty path is checked here.
                if (filepath == "")
                {
                    MessageBox.Show("未选择图片，请先选择凭证再点击确定");
                    return;
                }
                //图片加载
                FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.Read);
                // The whole image file is read into memory and sent to the API as bytes.
                byte[] bt = new byte[fs.Length];
                fs.Read(bt, 0, bt.Length);
                fs.Close();
                // The rename changes the shared dsResult, so the guard keeps a second OK click
                // from failing on a column that was already renamed.
                if (dsResult.Tables[1].Columns.Contains("拒绝退款原因编号"))//再次确定时已改过名
                    dsResult.Tables[1].Columns["拒绝退款原因编号"].ColumnName = "拒绝退货原因编号";
                DataRow drTmp = dsResult.Tables[1].Rows[0];
                drTmp.BeginEdit();
                // The account is the database name without its last character, for example "shop1"
                // gives "shop".
                drTmp["主帐号"] = WFPConfig.getDBname().Substring(0, WFPConfig.getDBname().Length - 1);
                drTmp["拒绝退款说明"] = RefuseTextbox.Text.Trim();
                drTmp.EndEdit();
                DataTable dtResult = new DataTable();
                Zendazo_TaoBaoApiBase.TaoBaoAfterSales tianmao = new TaoBaoAfterSales();
                // The same row serves as both arguments to the call.
                dtResult = tianmao.RefuseReturn(drTmp, drTmp, bt);

                // The reply is read only when it has rows and both columns; otherwise DialogResult
                // is left untouched.
                if (dtResult != null && dtResult.Rows.Count > 0 && dtResult.Columns.Contains("是否成功") &&
                   dtResult.Columns.Contains("描述"))
                {
                    // Any 是否成功 value containing 成功 counts as success.
                    if (dtResult.Rows[0]["是否成功"].ToString().Contains("成功"))
                    {
                        this.DialogResult = DialogResult.Yes;
                    }
                    else
                    {
                        // On failure the dialog still returns Yes, so callers must check IsSuccess
                        // and FailReason. The message falls back from 描述 to 英文描述, and FailReason
                        // then falls back to fixed text when both are blank.
                        IsSuccess = "拒绝失败";
                        string ms = dtResult.Rows[0]["描述"].ToString() == "" ? dtResult.Rows[0]["英文描述"].ToString() : dtResult.Rows[0]["描述"].ToString();
                        FailReason = ms.Trim()=="" ? "接口调用错误，返回错误消息为空" : ms ;
                        MessageBox.Show(ms,"接口调用失败");
                        this.DialogResult = DialogResult.Yes;
                    }
                }
                // The log is written whenever the call returned, even when the reply had an
                // unexpected shape.
                Common common = new Common();
                common.AddLogs(Common.AfterService.拒绝退货, drTmp, dtResult);
            }
            catch (Exception ex)
            {
                // Exceptions such as a missing file or missing table are shown in full, and then
                // nothing is logged and DialogResult is not set.
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// 淘宝平台
        /// </summary>
        private void TaoBao()
        {
            // Follows the same steps as TianMao, including the required image, the column rename
            // and the same TaoBaoAfterSales call.
            try
            {
                if (filepath == "")
                {
                    MessageBox.Show("未选择图片，请先选择凭证再点击确定");
                    return;
                }
                //图片加载
                FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.Read);
                byte[] bt = new byte[fs.Length];
                fs.Read(bt, 0, bt.Length);
                fs.Close();
                if (dsResult.Tables[1].Columns.Contains("拒绝退款原因编号"))//再次确定时已改过名
                    dsResult.Tables[1].Columns["拒绝退款原因编号"].ColumnName = "拒绝退货原因编号";
                DataRow drTmp = dsResult.Tables[1].Rows[0];
                drTmp.BeginEdit();
                drTmp["主帐号"] = WFPConfig.getDBname().Substring(0, WFPConfig.getDBname().Length - 1);
                drTmp["拒绝退款说明"] = RefuseTextbox.Text.Trim();
                drTmp.EndEdit();
                DataTable dtResult = new DataTable();
                Zendazo_TaoBaoApiBase.TaoBaoAfterSales tiao = new TaoBaoAfterSales();
                dtResult = tiao.RefuseReturn(drTmp, drTmp, bt);
                if (dtResult != null && dtResult.Rows.Count > 0 && dtResult.Columns.Contains("是否成功") && dtResult.Columns.Contains("描述"))
                {
                    if (dtResult.Rows[0]["是否成功"].ToString().Contains("成功"))
                    {
                        this.DialogResult = DialogResult.Yes;
                    }
                    else
                    {
                        // IsSuccess and FailReason are set as in TianMao, so callers read the
                        // outcome the same way for both platforms.
                        IsSuccess = "拒绝失败";
                        string ms = dtResult.Rows[0]["描述"].ToString() == "" ? dtResult.Rows[0]["英文描述"].ToString() : dtResult.Rows[0]["描述"].ToString();
                        FailReason = ms.Trim() == "" ? "接口调用错误，返回错误消息为空" : ms;

                        MessageBox.Show(ms, "接口调用失败");
                       
                        this.DialogResult = DialogResult.Yes;
                    }
                }
                Common common = new Common();
                common.AddLogs(Common.AfterService.拒绝退货, drTmp, dtResult);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// 天猫换货平台
        /// </summary>
        private void TianMaoExChange()
        {
            try
            {
                // In an exchange the image is optional; bt stays null when no file was chosen.
                byte[] bt=null;
                if (filepath !="")
                {
                    //图片加载
                    FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.Read);
                    bt = new byte[fs.Length];
                    fs.Read(bt, 0, bt.Length);
                    fs.Close();
                }
                // Only the account is written into the row; the refusal text and the chosen reason
                // go to the call as separate arguments.
                DataRow drTmp = dsResult.Tables[1].Rows[0];
                drTmp.BeginEdit();
                drTmp["主帐号"] = WFPConfig.getDBname().Substring(0, WFPConfig.getDBname().Length - 1);
                drTmp.EndEdit();
                Dictionary<string, string> dicCondition = new Dictionary<string, string>();
                ChangeGoodsBll change = new ChangeGoodsBll();
                // The cast needs a selected reason item; with none, it throws and the catch block
                // shows the exception.
                DataTable dt = change.RefuseChangeGoods(dsResult.Tables[1].Rows[0],Question.外部平台售后单号,((Common.ComboxData)cb_refuseReason.SelectedItem).Value,bt,RefuseTextbox.Text.Trim());
                if (dt != null && dt.Rows.Count>0)
                {
                    // In this branch success needs an exact "成功" match, not a contains check.
                    if (dt.Rows[0]["操作结果"].ToString() == "成功")
                    {
                        DataSet dsPost = new DataSet();
                        dicCondition.Add("是否拒绝成功", "拒绝成功");
                        // The API reply, tagged with the question number, is posted back so that
                        // the local state records the refusal.
                        dt.Columns.Add("问题单号");
                        dt.Rows[0]["问题单号"] = Question.问题单编号;
                        dsPost.Tables.Add(dt);
                        DataSet ds1 = change.UpdataShopData(dsPost, Common.AfterService.拒绝换货, dicCondition);
                        // The result message appears only when the update returns a second table
                        // with rows; DialogResult is not set on this success path.
                        if (ds1 != null && ds1.Tables.Count > 1 && ds1.Tables[1].Rows.Count > 0)
                        {
                            if (ds1.Tables[1].Rows[0]["提示"].ToString() == "成功")
                            {
                                MessageBox.Show("拒绝退货成功！");
                            }
                            else
                            {
                                MessageBox.Show("拒绝退货失败！");
                            }
                        }
                    }
                    else
                    {
                        // FailReason is not set on this failure path, only IsSuccess.
                        IsSuccess = "拒绝失败";
                        MessageBox.Show(dt.Rows[0]["错误描述"].ToString() ?? "调用接口失败！");
                        this.DialogResult = DialogResult.Yes;
                    }

                }
                Common common = new Common();
                // The log uses the exchange category, unlike the other platform methods.
                common.AddLogs(Common.AfterService.拒绝换货, drTmp, dt);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

        /// <summary>
        /// 有赞平台
        /// </summary>
        private void YouZan()
        {
            try
            {
                // No image is read for this platform: the API gets null in its place.
                if (dsResult.Tables[1].Columns.Contains("拒绝退款原因编号"))//再次确定时已改过名
                    dsResult.Tables[1].Columns["拒绝退款原因编号"].ColumnName = "拒绝退货原因编号";
                DataRow drTmp = dsResult.Tables[1].Rows[0];
                drTmp.BeginEdit();
                drTmp["主帐号"] = WFPConfig.getDBname().Substring(0, WFPConfig.getDBname().Length - 1);
                drTmp["拒绝退款说明"] = RefuseTextbox.Text.Trim();
                drTmp.EndEdit();
                DataTable dtResult = new DataTable();
                Zendazo_YouZan.YouZanAfterSales yzTmp = new Zendazo_YouZan.YouZanAfterSales();
                dtResult = yzTmp.RefuseReturn(drTmp, drTmp, null);

                if (dtResult != null && dtResult.Rows.Count > 0 && dtResult.Columns.Contains("是否成功") &&
                   dtResult.Columns.Contains("描述"))
                {
                    if (dtResult.Rows[0]["是否成功"].ToString().Contains("成功"))
                    {
                        this.DialogResult = DialogResult.Yes;
                    }
                    else
                    {
                        IsSuccess = "拒绝失败";
                        string ms = dtResult.Rows[0]["描述"].ToString() == "" ? dtResult.Rows[0]["英文描述"].ToString() : dtResult.Rows[0]["描述"].ToString();
                        FailReason = ms.Trim() == "" ? "接口调用错误，返回错误消息为空" : ms;
                        MessageBox.Show(ms, "接口调用失败");
                        this.DialogResult = DialogResult.Yes;
                    }
                }
                Common common = new Common();
                common.AddLogs(Common.AfterService.拒绝退货, drTmp, dtResult);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
        /// <summary>
        /// Disposes the container of designer components when one exists, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "TestRefuserefund";
        }
    }
}
