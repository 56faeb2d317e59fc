/*
 * Handles the refuse-receipt action for a returned-goods after-sale case. On confirm, only Tmall
 * cases go on to the platform call; any other platform just gets a message. The call sends the
 * after-sale row, the selected reason code, the entered note and an optional voucher image through
 * ChangeGoodsBll, and logs the reply. On platform success it writes the refusal back through
 * UpdataShopData. Results reach the caller through message boxes, IsSuccess and DialogResult.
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
using System.Xml.XPath;

namespace CallaTor.Views
{
    public partial class FrmRefuseGoods : FrmRefuse
    {
        /// <summary>
        /// Holds the write-back result from UpdataShopData; the first row of its second table
        /// carries the "msg" that decides whether the local update counts as done.
        /// </summary>
        DataSet dsResult = new DataSet();
        public FrmRefuseGoods(string BtnName_, QuestionModel Question_, out DialogResult result)
            : base(BtnName_, Question_)
        {
            this.Text = BtnName_;
            // The out value is read while the form is still being built, before it is shown, so it
            // is the form's starting DialogResult rather than the outcome of the refusal.
            result = this.DialogResult;
        }

        public override void OKbutton_Click(object sender, EventArgs e)
        {
            // Stored before the platform check, so the note is kept even when the platform is not
            // supported.
            RefuseDetail = RefuseTextbox.Text.Trim();
            if (Question.平台类型 == "天猫")
            {
                TMallRefuseGooods();
            }
            else
            {
                MessageBox.Show("该平台接口不支持拒绝收货,请在该平台后台处理！");
            }


        }

        private void TMallRefuseGooods()
        {
            try
            {
                byte[] buffer = null;
                // The voucher image is optional here: with no path chosen, a null buffer goes to
                // the interface.
                if (!String.IsNullOrEmpty(filepath))       //读取文件流
                {
                    FileStream fs = new FileStream(filepath, FileMode.OpenOrCreate, FileAccess.Read);
                    buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    fs.Close();
                }
                DataRow row = dsAfteServiceInfo.Tables[1].Rows[0];     //售后单信息
                row.BeginEdit();
                // Drops the last character of the configured database name, so "shop1" would
                // become "shop"; an empty name makes Substring throw, which lands in the catch
                // below.
                row["主帐号"] = WFPConfig.getDBname().Substring(0, WFPConfig.getDBname().Length - 1);
                row.EndEdit();
                Dictionary<string, string> dic = new Dictionary<string, string>();

                ChangeGoodsBll changeGoods = new ChangeGoodsBll();
                //调用退货拒绝退款接口
                DataTable tb = changeGoods.RefuseReceiveGoods(row, Question.外部平台售后单号, ((Common.ComboxData)(cb_refuseReason.SelectedItem)).Value, buffer, RefuseTextbox.Text.Trim());
                //记录日志
                Common common = new Common();
                // The log is written before the reply is checked, so failed and empty calls are
                // recorded too.
                common.AddLogs(Common.AfterService.拒绝收货, row, tb);

                if (tb != null && tb.Rows.Count > 0)
                {
                    if (tb.Rows[0]["操作结果"].ToString() == "成功")
                    {
                        //执行数据库更新动作
                        DataSet dsTemp = new DataSet(); //存储之前传入的数据

                        dic.Add("是否拒绝成功", "拒绝成功");
                        // When the text box is blank, the selected reason's display text is saved
                        // as the refusal note instead.
                        dic.Add("拒绝说明", RefuseTextbox.Text.Trim() != "" ? RefuseTextbox.Text.Trim() : ((Common.ComboxData)(cb_refuseReason.SelectedItem)).ToString());
                        dic.Add("问题单号", Question.问题单编号);

                        dsTemp.Tables.Add(tb);
                        dsResult = changeGoods.UpdataShopData(dsTemp, Common.AfterService.拒绝收货, dic);
                        // Platform success alone is not enough: the local update must also return
                        // a "msg" containing 成功, otherwise only IsSuccess records the mismatch.
                        if (dsResult != null && dsResult.Tables.Count > 1 && dsResult.Tables[1].Rows[0]["msg"].ToString().Contains("成功"))
                        {
                            MessageBox.Show("拒绝收货成功");
                        }
                        else
                        {
                            IsSuccess = "调用天猫接口成功,更新软件状态失败！";
                        }
                    }
                    else
                    {
                        string msg = tb.Rows[0]["错误描述"].ToString();
                        MessageBox.Show(msg, "接口调用失败");
                    }
                    // Setting DialogResult closes the modal form, and it is Yes even when the
                    // platform returned a failure row, so Yes only means a reply came back.
                    this.DialogResult = DialogResult.Yes;
                }
                else
                {
                    IsSuccess = "拒绝失败";
                    string msg = "接口调用错误，返回错误消息为空";
                    MessageBox.Show(msg, "接口调用失败");
                    this.DialogResult = DialogResult.Yes;
                }

            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
        }
    }
}
