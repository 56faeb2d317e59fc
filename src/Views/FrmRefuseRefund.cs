/*
 * Collects a refusal note and, for online-downloaded Tmall cases, a voucher image, then refuses a
 * refund. For online Tmall and Taobao cases it fetches the after-sale row through RefuseRefundBll
 * and fills in the account and note columns, plus the platform column on the Tmall path. It then
 * passes the row, with any image bytes, to TaoBaoAfterSales.Refusedrefund. Other platforms or
 * sources close with Yes without any call. The outcome is left in DialogResult, IsSuccess and
 * FailReason, and the note in the static RefuseDetail, for the caller to read after the dialog
 * closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using wfp.classlibrary;
using CallaTor.Helper;

namespace CallaTor.Views
{
    public partial class FrmRefuseRefund : Form
    {
        string QuestionNum = "";
        /// <summary>
        /// Set only by Checkbutton_Click after the chosen image has loaded; an empty value means no
        /// voucher and blocks the Tmall path.
        /// </summary>
        string filepath = "";
        string Type = ""; //平台类型
        string SourceType = "";//单据来源
        /// <summary>
        /// Starts as success and changes to "拒绝失败" only when the platform reply reports failure;
        /// FailReason then holds the reason.
        /// </summary>
        public string IsSuccess = "拒绝成功";
        public string FailReason = "";


        FileStream Pic;

        public FrmRefuseRefund(string QuestionNum_, string type, string SourceType_)
        {
            InitializeComponent();
            this.QuestionNum = QuestionNum_;
            this.Type = type;
            SourceType = SourceType_;
            // Only online-downloaded Tmall cases take a voucher. Every other case hides the picker
            // and preview, shrinks the form to 234 and moves both buttons up to y 157, while the
            // Tmall layout uses 466 and y 387, matching the designer.
            if (type != "天猫" || SourceType_ != "线上下载")
            {
                this.Checkbutton.Visible = false;
                this.pictureBox.Visible = false;
                this.Height = 234;

                // The OK button takes the picker's x position (96 in the designer), while Cancel
                // keeps its own x.
                OKbutton.Location = new Point(this.Checkbutton.Location.X, 157);
                Cancelbutton.Location = new Point(this.Cancelbutton.Location.X, 157);
            }
            else
            {
                this.Checkbutton.Visible = true;
                this.pictureBox.Visible = true;
                this.Height = 466;
                OKbutton.Location = new Point(this.Checkbutton.Location.X, 387);
                Cancelbutton.Location = new Point(this.Cancelbutton.Location.X, 387);
            }
        }

        private void OKbutton_Click(object sender, EventArgs e)
        {
            // The trimmed note must be 1 to 100 characters; for example, input of only spaces
            // trims to length 0 and is rejected before any call.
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
            // RefuseDetail is static, so the note is shared by every instance and stays readable
            // after this form is disposed.
            RefuseDetail = RefuseTextbox.Text.Trim();

            if (Type == "天猫" && SourceType == "线上下载")
            {
                try
                {
                    // The image is checked before the query, so no server call is made on this
                    // path without a voucher.
                    if (filepath == "")
                    {
                        MessageBox.Show("未选择图片，请先选择凭证再点击确定");
                        return;
                    }

                    #region   //读取文件流
                    // The whole file is read into memory; Checkbutton_Click caps it at 5 MB.
                    FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.Read);
                    Byte[] buffer = new Byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    fs.Close();
                    #endregion

                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("问题单号", QuestionNum);
                    dic.Add("拒绝退款查询", "查询");
                    CallaTor.Server.BLL.RefuseRefundBll bll = new CallaTor.Server.BLL.RefuseRefundBll();
                    // The query's second table is expected to hold the after-sale row; the first
                    // table is not read here.
                    DataSet dsTemp = bll.RefuseRefund(dic);
                    if (dsTemp != null && dsTemp.Tables.Count > 1 && dsTemp.Tables[1].Rows.Count > 0)
                    {
                        // A second table with a "msg" column but no "退款编号" column is a message
                        // rather than an after-sale row, so it is shown and the click ends with
                        // the form still open.
                        if (!dsTemp.Tables[1].Columns.Contains("退款编号") && dsTemp.Tables[1].Columns.Contains("msg"))
                        {
                            MessageBox.Show(dsTemp.Tables[1].Rows[0]["msg"].ToString());
                            return;
                        }

                        #region  //设置售后单的字段值用于输入到拒绝退款的接口参数中
                        DataRow row = dsTemp.Tables[1].Rows[0];  //售后单信息
                        row.BeginEdit();
                        // Drops the last character of the configured database name, for example
                        // "shop1" to "shop".
                        row["主帐号"] = WFPConfig.getDBname().Substring(0, WFPConfig.getDBname().Length - 1);
                        row["拒绝退款说明"] = RefuseTextbox.Text.Trim();
                        // Only this Tmall path writes the platform column; the Taobao path keeps
                        // the queried value.
                        row["平台类型"] = Type;
                        row.EndEdit();
                        #endregion

                        DataTable tb = new DataTable();
                        Zendazo_TaoBaoApiBase.TaoBaoAfterSales taobao = new Zendazo_TaoBaoApiBase.TaoBaoAfterSales();
                        // The same row is passed as both of the first two arguments.
                        tb = taobao.Refusedrefund(row, row, buffer);
                        // A reply with no rows, or without "是否成功" or "描述", changes nothing and the
                        // form stays open.
                        if (tb != null && tb.Rows.Count > 0 && tb.Columns.Contains("是否成功") && tb.Columns.Contains("描述"))
                        {
                            if (tb.Rows[0]["是否成功"].ToString().Contains("成功"))
                            {
                                this.DialogResult = DialogResult.Yes;
                            }
                            else
                            {
                                IsSuccess = "拒绝失败";
                                // Uses "描述", falling back to "英文描述" when it is empty; FailReason
                                // substitutes a fixed text when both are blank, while the message
                                // box still shows the raw text.
                                string msg = tb.Rows[0]["描述"].ToString() == "" ? tb.Rows[0]["英文描述"].ToString() : tb.Rows[0]["描述"].ToString();
                                FailReason = msg.Trim() == "" ? "接口调用错误，返回错误消息为空" : msg;
                                MessageBox.Show(msg, "接口调用失败");
                                // No closes the dialog and marks the refusal as failed for the
                                // caller.
                                this.DialogResult = DialogResult.No;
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
            else if (Type == "淘宝" && SourceType == "线上下载")
            {
                try
                {
                    // The Taobao path takes no voucher, so a null buffer is passed.
                    byte[] buffer = null;

                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("问题单号", QuestionNum);
                    dic.Add("拒绝退款查询", "查询");
                    CallaTor.Server.BLL.RefuseRefundBll bll = new CallaTor.Server.BLL.RefuseRefundBll();
                    DataSet dsTemp = bll.RefuseRefund(dic);
                    if (dsTemp != null && dsTemp.Tables.Count > 1 && dsTemp.Tables[1].Rows.Count > 0)
                    {
                        if (!dsTemp.Tables[1].Columns.Contains("退款编号") && dsTemp.Tables[1].Columns.Contains("msg"))
                        {
                            MessageBox.Show(dsTemp.Tables[1].Rows[0]["msg"].ToString());
                            return;
                        }

                        #region  //设置售后单的字段值用于输入到拒绝退款的接口参数中
                        DataRow row = dsTemp.Tables[1].Rows[0];  //售后单信息
                        row.BeginEdit();
                        row["主帐号"] = WFPConfig.getDBname().Substring(0, WFPConfig.getDBname().Length - 1);
                        row["拒绝退款说明"] = RefuseTextbox.Text.Trim();
                        row.EndEdit();
                        #endregion

                        DataTable tb = new DataTable();
                        Zendazo_TaoBaoApiBase.TaoBaoAfterSales taobao = new Zendazo_TaoBaoApiBase.TaoBaoAfterSales();
                        tb = taobao.Refusedrefund(row, row, buffer);
                        if (tb != null && tb.Rows.Count > 0 && tb.Columns.Contains("是否成功") && tb.Columns.Contains("描述"))
                        {
                            if (tb.Rows[0]["是否成功"].ToString().Contains("成功"))
                            {
                                this.DialogResult = DialogResult.Yes;
                            }
                            else
                            {
                                IsSuccess = "拒绝失败";
                                string msg = tb.Rows[0]["描述"].ToString() == "" ? tb.Rows[0]["英文描述"].ToString() : tb.Rows[0]["描述"].ToString();
                                FailReason = msg.Trim() == "" ? "接口调用错误，返回错误消息为空" : msg;
                                MessageBox.Show(msg, "接口调用失败");
                                this.DialogResult = DialogResult.No;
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
            else
            {
                // Other platforms and non-downloaded cases close with Yes and make no platform
                // call; the note is still in RefuseDetail.
                DialogResult = System.Windows.Forms.DialogResult.Yes;
            }

        }

        public static string RefuseDetail = "";

        private void Cancelbutton_Click(object sender, EventArgs e)
        {
            // Cancel leaves IsSuccess at its initial "拒绝成功", so only the dialog result marks the
            // refusal as abandoned.
            this.DialogResult = DialogResult.Cancel;
            this.Dispose();

            return;
        }

        private void Checkbutton_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "图片文件|*.jpg;*.png;*.gif";
            pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // 5242880 bytes is 5 × 1024 × 1024, the 5 MB limit in the message; a larger file
                // leaves any earlier choice in place.
                if (new FileInfo(openFileDialog1.FileName).Length > 5242880)
                {
                    MessageBox.Show("图片大小不能超过5M，请重新选择！");
                    return;
                }
                else
                {
                    // The path is stored only after the preview loads, so a file that fails to
                    // load as an image never becomes the voucher.
                    pictureBox.Load(openFileDialog1.FileName.ToString().Trim());
                    filepath = openFileDialog1.FileName.ToString().Trim();
                }
            }
        }
    }
}
