/*
 * Refuses a refund on top of FrmRefuse, covering the Tmall, Taobao and Youzan interfaces. The
 * constructor runs Init, which queries the after-sale row through
 * RefuseRefundBll.QueryRefuseRefund into dsResult. Init returns No when the case cannot be
 * refused, and that value goes out to the caller. On confirm, manually created cases close with
 * Yes and online Alibaba cases get a notice. Online Tmall, Taobao and Youzan cases go to
 * RefuseRefundInterface, which reuses the row Init stored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;
using CallaTor.Server.BLL;
using wfp.classlibrary;
using Zendazo_TaoBaoApiBase;
using CallaTor.Models;
using CallaTor.Helper;

namespace CallaTor.Views
{
    public partial class FrmRefuseRefundB : FrmRefuse
    {
        /// <summary>
        /// Filled by Init and read again by RefuseRefundInterface, so the query runs once per form.
        /// </summary>
        DataSet dsResult = new DataSet();
        public FrmRefuseRefundB(string BtnName_, QuestionModel Question_, out DialogResult result)
            : base(BtnName_, Question_)
        {
            InitializeComponent();
            this.Text = BtnName_;
            result = DialogResult.Yes;


            // Overwrites the Yes above, so the out value is decided by the query in Init.
            result = Init();
        }

        public DialogResult Init()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("问题单号", Question.问题单编号);
            dic.Add("拒绝退款查询", "拒绝退款查询");

            RefuseRefundBll bll = new RefuseRefundBll();
            dsResult = bll.QueryRefuseRefund(dic);

            if (dsResult != null && dsResult.Tables.Count > 1 && dsResult.Tables[1].Rows.Count > 0)
            {
                // A second table with "msg" but no "退款编号" is a message rather than an after-sale
                // row, so it is shown and the form reports No.
                if (!dsResult.Tables[1].Columns.Contains("退款编号") && dsResult.Tables[1].Columns.Contains("msg"))
                {
                    MessageBox.Show(dsResult.Tables[1].Rows[0]["msg"].ToString());
                    return DialogResult.No;
                }
            }
            else if (dsResult != null && Question.单据来源 == "线上下载" || dsResult == null)
            {
                MessageBox.Show("拒绝退款失败！");
                return DialogResult.No;
            }

            return DialogResult.Yes;
        }

        public override void OKbutton_Click(object sender, EventArgs e)
        {
            RefuseDetail = RefuseTextbox.Text.Trim();
            // Note length is enforced only for online Tmall return-and-refund cases, any Taobao
            // case and online Youzan refund-only cases; others accept any length, including empty.
            if ((Question.单据来源 == "线上下载" && Question.售后类型 == "退货退款" && Question.平台类型 == "天猫")
                || Question.平台类型 == "淘宝"
                || (Question.单据来源 == "线上下载" && Question.售后类型 == "仅退款" && Question.平台类型 == "有赞"))
            {
                if (RefuseTextbox.Text.Trim().Length < 1)
                {
                    MessageBox.Show("拒绝说明最少输入1个字");
                    return;
                }
                if (RefuseTextbox.Text.Trim().Length > 100)
                {
                    MessageBox.Show("拒绝说明最多输入100个字");
                    return;
                }
            }

            // Manual cases close with Yes without any platform call; source and platform pairs
            // that match no branch leave the form open.
            if (Question.单据来源 == "手工创建")
            {
                DialogResult = DialogResult.Yes;
            }
            else if (Question.单据来源 == "线上下载" && Question.平台类型 == "阿里巴巴")   //阿里巴巴平台接口暂时不能使用
            {
                MessageBox.Show("阿里巴巴平台接口不支持拒绝退款功能！请手动在阿里后台操作！");
            }
            else if (Question.单据来源 == "线上下载" && (Question.平台类型 == "天猫" || Question.平台类型 == "淘宝"))
            {
                RefuseRefundInterface();
            }
            else if (Question.单据来源 == "线上下载" && Question.平台类型 == "有赞")
            {
                RefuseRefundInterface();
            }
        }

        /// <summary>
        /// 接口调用拒绝退款
        /// </summary>
        private void RefuseRefundInterface()
        {
            try
            {
                byte[] buffer = null;
                // A voucher is required only while the preview box is visible, so its visibility
                // decides whether the image is mandatory.
                if (pictureBox.Visible)
                {
                    if (filepath == "")
                    {
                        MessageBox.Show("未选择图片，请先选择凭证再点击确定");
                        return;
                    }
                    #region   //读取文件流

                    FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.Read);
                    buffer = new Byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    fs.Close();
                    #endregion
                }
                // Relies on the row Init stored; without it nothing is sent.
                if (dsResult != null && dsResult.Tables.Count > 1 && dsResult.Tables[1].Rows.Count > 0)
                {
                    DataRow row = dsResult.Tables[1].Rows[0];     //售后单信息
                    row.BeginEdit();
                    row["主帐号"] = WFPConfig.getDBname().Substring(0, WFPConfig.getDBname().Length - 1);
                    row["拒绝退款说明"] = RefuseTextbox.Text.Trim();
                    row.EndEdit();
                    DataTable tb=new DataTable();
                    if (Question.平台类型 == "天猫" || Question.平台类型 == "淘宝")
                    {
                        Zendazo_TaoBaoApiBase.TaoBaoAfterSales taobao = new Zendazo_TaoBaoApiBase.TaoBaoAfterSales();
                        // The same row is passed as both of the first two arguments, with a null
                        // buffer when no voucher was read.
                        tb = taobao.Refusedrefund(row, row, buffer); 
                    }
                    else if (Question.平台类型 == "有赞")
                    {
                        Zendazo_YouZan.YouZanAfterSales youzan = new Zendazo_YouZan.YouZanAfterSales();
                        tb = youzan.Refusedrefund(row, row, buffer);
                    }

                    Common logs = new Common();
                    // Logged before the reply is checked, so failed calls are recorded as well.
                    logs.AddLogs(Common.AfterService.拒绝退款, row, tb);

                    // A reply with no rows, or without "是否成功" or "描述", changes nothing and the
                    // form stays open.
                    if (tb != null && tb.Rows.Count > 0&&tb.Columns.Contains("是否成功")&&tb.Columns.Contains("描述"))
                    {
                        if (tb.Rows[0]["是否成功"].ToString().Contains("成功"))
                        {
                            this.DialogResult = DialogResult.Yes;
                        }
                        else                    //添加拒绝失败描述
                        {
                            IsSuccess = "拒绝失败";
                            string msg =tb.Rows[0]["描述"].ToString()==""? tb.Rows[0]["英文描述"].ToString():tb.Rows[0]["描述"].ToString();
                            FailReason = msg.Trim()==""?"接口调用错误，返回错误消息为空":msg;
                            MessageBox.Show(msg, "接口调用失败");
                            // Failure also closes with Yes, unlike FrmRefuseRefund, so here the
                            // failure reaches the caller only through IsSuccess and FailReason.
                            this.DialogResult = DialogResult.Yes;
                        }
                    }
                }
                else
                {
                    MessageBox.Show("未查询问题单信息");
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }

    }
}
