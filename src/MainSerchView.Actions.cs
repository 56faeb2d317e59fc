/*
 * Handles the toolbar and keyboard events of the after-sale question list in MainSerchView. The
 * actions cover agreeing to or refusing returns and refunds, registering returned goods, voiding a
 * question, and saving edits typed into the grid. Each action reads the row at SelectRowsNum from
 * gvQuestionaryList1 by column caption. Where a dialog is used, its constructor reports through an
 * out DialogResult whether it may be opened. The values then go to a BLL class as a dictionary or
 * DataTable, and the reply is read from the second table's first row. Toolbar handlers disable and
 * restyle their button on entry, then re-enable it in finally.
 */
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using CallaTor.Helper;
using CallaTor.Models;
using CallaTor.Server.BLL;
using CallaTor.Views;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using WFPPublic;
using wfp.classlibrary;
using System.Web;
using WFPSecurity;
using Newtonsoft.Json.Linq;

namespace CallaTor
{
    public partial class MainSerchView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Agrees to a return, exchange or reissue for the selected question. The path depends on
        /// '单据来源' and '平台类型'. Manually created questions need only a Yes/No confirmation. The three
        /// listed online platforms open SellerAddress to choose a seller return address. '阿里巴巴'
        /// only gets a message. Only a final Yes result reaches the server update or the
        /// confirmation branch.
        /// </summary>
        private void barAgreeToReturn_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The button is disabled while the action runs, so a second click cannot start it
                // again; the finally block turns it back on through SetButtonEnable.
                barAgreeToReturn.Enabled = false;
                Common.SetOperationBarbuttonStyle(barAgreeToReturn);
                int selectedRow = SelectRowsNum;
                // Every cell read uses SelectRowsNum. If a cell value is null, ToString() throws,
                // and the catch below shows the exception text.
                string datasource = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "单据来源").ToString().Trim();
                string questionaryNumber = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "问题单编号").ToString().Trim();
                string afterSaleType = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "售后类型").ToString().Trim();
                string strPlatformType = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "平台类型").ToString().Trim();
                // These stay empty and isSuccess stays true unless the SellerAddress dialog fills
                // them. A manually created question therefore sends empty address fields and '成功'.
                string strRefundCode = "";
                string strAddressCode = "";
                bool isSuccess = true;
                string failReason = "";
                string msg = "";
                // An exchange needs at least one detail row marked '换', and a reissue needs at
                // least one marked '补'. When dtQuestionDetail is null, both checks are skipped and
                // the action goes ahead.
                if (afterSaleType.Equals("换货") && dtQuestionDetail != null && dtQuestionDetail.Select("退换补='换'").Length == 0)
                {
                    msg = "无可换产品，请添加换出产品!";
                }
                if (afterSaleType.Equals("补发") && dtQuestionDetail != null && dtQuestionDetail.Select("退换补='补'").Length == 0)
                {
                    msg = "无补发产品，请添加补发产品!";
                }
                // A non-empty message blocks the whole action, and nothing is sent to the server.
                if (!string.IsNullOrEmpty(msg))
                {
                    MessageBox.Show(msg);
                }
                else
                {
                    // dr starts as No. A platform with no branch below, and the '阿里巴巴' branch,
                    // therefore leave it unchanged and never reach the update.
                    DialogResult dr = DialogResult.No;
                    if (datasource == "手工创建")
                    {
                        //单据来源为手工创建时，弹出确认是否同意退货的对话框
                        dr = MessageBox.Show("确认同意退货？", "提示", MessageBoxButtons.YesNo);

                    }
                    else
                    {
                        //同意退货时，弹出填写退货地址信息
                        if (strPlatformType == "天猫" || strPlatformType == "淘宝" || strPlatformType == "有赞")
                        {
                            // The constructor sets dr to say whether the dialog may be shown. The
                            // dialog is opened and its properties read only when that value is
                            // Yes.
                            Views.SellerAddress addrassView = new Views.SellerAddress(questionaryNumber, strPlatformType, out dr, afterSaleType);
                            if (dr == DialogResult.Yes)
                            {
                                // The dialog's own result replaces dr, so closing it with anything
                                // but Yes stops the update.
                                dr = addrassView.ShowDialog();
                                strRefundCode = addrassView.卖家收货地址;
                                strAddressCode = addrassView.卖家收货地址编号;
                                isSuccess = addrassView.success;
                                failReason = addrassView.describe;
                            }
                        }
                        else if (strPlatformType == "阿里巴巴")
                        {
                            // This only shows a message and leaves dr as No, so the question is
                            // not updated for this platform.
                            AgreeReturn();
                        }
                    }

                    //若之前弹出框确认后，则更新问题单
                    if (dr == DialogResult.Yes)
                    {
                        // For online '天猫' exchanges, this form only shows a confirmation when
                        // isSuccess is true and reloads the current page. It sends no
                        // AgreeReturnGoods call for them.
                        if (afterSaleType.Equals("换货")
                            && strPlatformType == "天猫"
                            && datasource == "线上下载")
                        {
                            if (isSuccess)
                            {
                                MessageBox.Show("同意换货成功！");
                            }
                            SerchQuestion(ucPaging1.CurrentPagerIndex);
                        }
                        else
                        {
                            // The dictionary keys are the names AgreeReturnGoodsBll reads.
                            // isSuccess is turned into '成功' or '失败', and failReason comes straight
                            // from the address dialog.
                            Dictionary<string, string> strParas = new Dictionary<string, string>();
                            strParas.Add("问题单号", questionaryNumber);
                            strParas.Add("卖家退货地址", strRefundCode);
                            strParas.Add("退货地址编号", strAddressCode);
                            strParas.Add("是否成功", isSuccess ? "成功" : "失败");
                            strParas.Add("失败原因", failReason);
                            //线上问题单同意退货
                            AgreeReturnGoodsBll handleBll = new AgreeReturnGoodsBll();
                            DataSet ds = handleBll.AgreeReturnGoods(strParas);
                            if (ds != null)
                            {
                                // The reply message sits in column "msg" of the second table's
                                // first row. If there is no second table, or it has no rows,
                                // nothing is shown and the grid is not reloaded.
                                if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                                {
                                    string retMsg = ds.Tables[1].Rows[0]["msg"].ToString();
                                    MessageBox.Show(retMsg);
                                    //reload grid
                                    SerchQuestion(ucPaging1.CurrentPagerIndex);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Shows the full exception text, stack trace included, for every failure in this
                // handler.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // This runs on every path, including the early message and any exception, so the
                // button never stays disabled after the handler returns.
                SetButtonEnable();
                Common.SetOperationBarbuttonStyle(barAgreeToReturn);
            }
        }

        /// <summary>
        /// 阿里巴巴同意退货：平台接口不支持，请在阿里后台操作
        /// </summary>
        private void AgreeReturn()
        {
            MessageBox.Show("阿里巴巴平台接口不支持同意退货功能！请手动在阿里后台操作！");
        }

        /// <summary>
        /// Refuses a return. FrmRefuseReturnB collects whether the platform refusal succeeded, the
        /// failure reason and the refusal note. RefuseReturnBll then records these under the
        /// question number. When the reply contains '成功', the row is removed from dtQuestion
        /// locally instead of reloading the page.
        /// </summary>
        private void barRefuseToReturn_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                barRefuseToReturn.Enabled = false;
                Common.SetOperationBarbuttonStyle(barRefuseToReturn);
                string strPlatformType = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "平台类型").ToString().Trim();
                string strQuestionCode = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "问题单编号").ToString().Trim();
                string datasource = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "单据来源").ToString().Trim();
                string strRefundType = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "售后类型").ToString().Trim();
                string outQNum = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "外部平台售后单号").ToString().Trim();
                // '退款版本号' and '外部平台售后单号' reach the dialog through QuestionModel along with the
                // platform, source and type.
                string strversion = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "退款版本号").ToString().Trim();

                Dictionary<string, string> strParas = new Dictionary<string, string>();
                DialogResult dr;

                QuestionModel questionary = new QuestionModel();
                questionary.平台类型 = strPlatformType;
                questionary.问题单编号 = strQuestionCode;
                questionary.单据来源 = datasource;
                questionary.售后类型 = strRefundType;
                questionary.外部平台售后单号 = outQNum;
                questionary.退款版本号 = strversion;
                // The constructor sets dr. Any value other than Yes means the dialog is never
                // shown and nothing is sent.
                FrmRefuseReturnB frm = new FrmRefuseReturnB("拒绝退货", questionary, out dr);
                if (dr == DialogResult.Yes)
                {
                    dr = frm.ShowDialog();
                    if (dr == DialogResult.Yes)
                    {
                        // The dialog's IsSuccess, FailReason and RefuseDetail are strings and are
                        // passed unchanged.
                        strParas.Add("是否拒绝成功", frm.IsSuccess);
                        strParas.Add("拒绝失败原因", frm.FailReason);
                        strParas.Add("拒绝说明", frm.RefuseDetail);
                    }
                    // Both checks test the same dr, so the question number is added only after the
                    // three refusal fields. The dictionary sent is therefore complete.
                    if (dr == DialogResult.Yes)
                    {
                        strParas.Add("问题单号", strQuestionCode);
                        RefuseReturnBll refuseReturnBll = new RefuseReturnBll();
                        DataSet ds = refuseReturnBll.RefuseReturn(strParas);
                        if (ds != null)
                        {
                            if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                            {
                                if (ds.Tables[1].Columns.Contains("msg"))
                                {
                                    string retMsg = ds.Tables[1].Rows[0]["msg"].ToString();
                                    // Success is detected by the reply text containing '成功'. Any
                                    // other reply is neither shown nor acted on.
                                    if (retMsg.Contains("成功"))
                                    {
                                        MessageBox.Show(retMsg);
                                        // The question number is placed inside a DataTable.Select
                                        // filter, and only the first matching row is removed.
                                        DataRow[] drs = dtQuestion.Select("问题单编号='" + strQuestionCode + "'");
                                        if (drs.Length > 0)
                                        {
                                            dtQuestion.Rows.Remove(drs[0]);
                                            // The selection moves to the first remaining row, or
                                            // to -1 when the table is now empty, so later cell
                                            // reads do not use the removed row's index.
                                            if (dtQuestion.Rows.Count > 0)
                                            {
                                                SelectRowsNum = 0;
                                            }
                                            else
                                            {
                                                SelectRowsNum = -1;
                                            }
                                            BindQuestion();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The grid is rebound on every path that did not throw, including when the dialog
                // was cancelled or the reply was not a success.
                BindQuestion();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                SetButtonEnable();
                Common.SetOperationBarbuttonStyle(barRefuseToReturn);
            }
        }

        /// <summary>
        /// Agrees to a refund after a Yes/No confirmation. A one-row DataTable describing the
        /// refund is built first. Online questions are sent through OnlineBatchRefund for their
        /// platform, and the table it returns is what AgreeRefund saves. Other questions send the
        /// built table to AgreeRefund directly.
        /// </summary>
        private void barAgreeToRefund_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                barAgreeToRefund.Enabled = false;
                Common.SetOperationBarbuttonStyle(barAgreeToRefund);
                //确认
                DialogResult dr = MessageBox.Show("确认同意退款？", "提示", MessageBoxButtons.YesNo);
                if (dr == DialogResult.Yes)
                {
                    string questionaryNumber = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "问题单编号").ToString().Trim();
                    string datasource = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "单据来源").ToString().Trim();
                    string platform = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "平台类型").ToString().Trim();
                    string refundType = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "售后类型").ToString().Trim();
                    string strversion = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "退款版本号").ToString().Trim();
                    string outQNum = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "外部平台售后单号").ToString().Trim();
                    AgreeRefundBll handleBll = new AgreeRefundBll();
                    DataSet dsuprefund = new DataSet();
                    // These column names must match what OnlineBatchRefund and AgreeRefund read.
                    // Every column is untyped, so all values are stored as strings.
                    DataTable dtList = new DataTable();
                    dtList.Columns.Add("问题单号");
                    dtList.Columns.Add("同意退款状态");
                    dtList.Columns.Add("审核状态");
                    dtList.Columns.Add("审核失败原因");
                    dtList.Columns.Add("同意退款失败原因");
                    dtList.Columns.Add("退款版本号");
                    dtList.Columns.Add("退款编号");
                    DataRow dtRow = dtList.NewRow();
                    dtRow["问题单号"] = questionaryNumber;
                    // The row starts as '同意退款' and '未审核' with empty failure reasons. It carries
                    // the refund version and the external after-sale number as '退款编号'.
                    dtRow["同意退款状态"] = "同意退款";
                    dtRow["审核状态"] = "未审核";
                    dtRow["审核失败原因"] = "";
                    dtRow["同意退款失败原因"] = "";
                    dtRow["退款版本号"] = strversion;
                    dtRow["退款编号"] = outQNum;
                    dtList.Rows.Add(dtRow);
                    if (datasource == "线上下载")
                    {
                        string error = "";
                        // 'single' is passed as the mode. The error text comes back through ref
                        // and is what the user sees on this path, whether the save succeeded or
                        // not. A null table means the platform step produced nothing to save, and
                        // only error is shown.
                        DataTable dtrefundok = handleBll.OnlineBatchRefund(dtList, ref error, platform,"single");

                        if (dtrefundok != null)
                        {
                            // The returned table becomes the only table in dsuprefund, and
                            // AgreeRefund's result then replaces dsuprefund itself.
                            dsuprefund.Tables.Add(dtrefundok);
                            dsuprefund = handleBll.AgreeRefund(dsuprefund);
                            if (dsuprefund != null)
                            {
                                if (dsuprefund.Tables.Count > 1 && dsuprefund.Tables[1].Rows.Count > 0)
                                {
                                    if (dsuprefund.Tables[1].Columns.Contains("msg"))
                                    {
                                        string retMsg = dsuprefund.Tables[1].Rows[0]["msg"].ToString();
                                        // On success, error is shown and the current page is
                                        // reloaded. Otherwise error is shown with a caption and
                                        // the grid is left as it is.
                                        if (retMsg.Contains("成功"))
                                        {
                                            MessageBox.Show(error);
                                            SerchQuestion(ucPaging1.CurrentPagerIndex);
                                        }
                                        else
                                        {
                                            MessageBox.Show(error, "提示");
                                        }
                                    }
                                }
                            }
                        }
                        else
                        {
                            MessageBox.Show(error);
                        }
                    }
                    else
                    {
                        // Questions that were not downloaded online skip the platform call. The
                        // server message is shown whenever the reply has a "msg" column, and the
                        // page is reloaded only when it contains '成功'.
                        dsuprefund.Tables.Add(dtList);
                        dsuprefund = handleBll.AgreeRefund(dsuprefund);
                        if (dsuprefund != null)
                        {
                            if (dsuprefund.Tables.Count > 1 && dsuprefund.Tables[1].Rows.Count > 0)
                            {
                                if (dsuprefund.Tables[1].Columns.Contains("msg"))
                                {
                                    string retMsg = dsuprefund.Tables[1].Rows[0]["msg"].ToString();
                                    MessageBox.Show(retMsg, "提示");
                                    if (retMsg.Contains("成功"))
                                    {
                                        SerchQuestion(ucPaging1.CurrentPagerIndex);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                SetButtonEnable();
                Common.SetOperationBarbuttonStyle(barAgreeToRefund);
            }
        }

        /// <summary>
        /// Refuses a refund through FrmRefuseRefundB and RefuseRefundBll. It follows the same steps
        /// as the return refusal: the dialog's constructor gate, then the dialog, then the save. A
        /// '成功' reply leads to local removal of the row from dtQuestion.
        /// </summary>
        private void barRefuseToRefund_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                barRefuseToRefund.Enabled = false;
                Common.SetOperationBarbuttonStyle(barRefuseToRefund);
                string strPlatformType = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "平台类型").ToString().Trim();
                string strQuestionCode = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "问题单编号").ToString().Trim();
                string datasource = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "单据来源").ToString().Trim();
                string strRefundType = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "售后类型").ToString().Trim();
                string strversion = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "退款版本号").ToString().Trim();
                string outQNum = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "外部平台售后单号").ToString().Trim();
                Dictionary<string, string> strParas = new Dictionary<string, string>();
                DialogResult dr;

                QuestionModel questionary = new QuestionModel();
                questionary.平台类型 = strPlatformType;
                questionary.问题单编号 = strQuestionCode;
                questionary.单据来源 = datasource;
                questionary.售后类型 = strRefundType;
                // The constructor sets dr. The dialog is shown only when that value is Yes.
                FrmRefuseRefundB frm = new FrmRefuseRefundB("拒绝退款", questionary, out dr);
                if (dr == DialogResult.Yes)
                {
                    dr = frm.ShowDialog();
                    if (dr == DialogResult.Yes)
                    {
                        // All four keys are added together, and only after the dialog returned
                        // Yes.
                        strParas.Add("问题单号", strQuestionCode);
                        strParas.Add("拒绝说明", frm.RefuseDetail);
                        strParas.Add("是否拒绝成功", frm.IsSuccess);
                        strParas.Add("拒绝失败原因", frm.FailReason);
                        RefuseRefundBll refuseRefundBll = new RefuseRefundBll();
                        DataSet ds = refuseRefundBll.RefuseRefund(strParas);
                        if (ds != null)
                        {
                            if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                            {
                                if (ds.Tables[1].Columns.Contains("msg"))
                                {
                                    string retMsg = ds.Tables[1].Rows[0]["msg"].ToString();
                                    // On a reply containing '成功', the message is shown, the first
                                    // matching row is removed from dtQuestion and the grid is
                                    // rebound. Other replies are not shown.
                                    if (retMsg.Contains("成功"))
                                    {
                                        MessageBox.Show(retMsg, "提示");
                                        DataRow[] drs = dtQuestion.Select("问题单编号='" + strQuestionCode + "'");
                                        if (drs.Length > 0)
                                        {
                                            dtQuestion.Rows.Remove(drs[0]);
                                            BindQuestion();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                SetButtonEnable();
                Common.SetOperationBarbuttonStyle(barRefuseToRefund);
            }
        }

        /// <summary>
        /// Opens FrmReturnGoods for the selected question, passing its number, source, platform,
        /// after-sale type, external number and '线上状态'. The current page is reloaded only when the
        /// dialog returns Yes. This handler has no try/catch and does not disable the button.
        /// </summary>
        private void barReturnGoods_ItemClick(object sender, ItemClickEventArgs e)
        {
            int selectedRow = SelectRowsNum;
            string questionaryNumber = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "问题单编号").ToString().Trim();
            string refundType = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "售后类型").ToString().Trim();
            string datasource = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "单据来源").ToString().Trim();
            string platType = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "平台类型").ToString().Trim();
            string outQuestionary = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "外部平台售后单号").ToString().Trim();
            string online = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "线上状态").ToString().Trim();

            // This initial Yes is replaced by the constructor's out parameter before it is tested.
            DialogResult dr = DialogResult.Yes;
            FrmReturnGoods frm = new FrmReturnGoods(questionaryNumber, datasource, platType, refundType, outQuestionary, online, out dr);
            if (dr == DialogResult.Yes)
            {
                dr = frm.ShowDialog();
                if (dr == DialogResult.Yes)
                {
                    //重新加载查询
                    SerchQuestion(ucPaging1.CurrentPagerIndex);
                }
            }

        }

        /// <summary>
        /// Only moves focus to the search button; it calls no save method itself.
        /// </summary>
        private void barSava_ItemClick(object sender, ItemClickEventArgs e)
        {
            btn_serch.Focus();
        }

        /// <summary>
        /// Voids the selected question after an OK/Cancel confirmation. Online exchange questions
        /// are refused with a message. Every other question goes to Question作废 with status '作废',
        /// the logged-in user as handler, and its question number.
        /// </summary>
        private void barCancel_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                barCancel.Enabled = false;
                Common.SetOperationBarbuttonStyle(barCancel);
                // This early return still runs the finally block, so the button is re-enabled.
                if (gvQuestionaryList1.SelectedRowsCount == 0)
                {
                    MessageBox.Show("提示请选择售后问题单");
                    return;
                }
                else if (MessageBox.Show("此事项确定作废？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                {
                    int selectedRow = SelectRowsNum;
                    if (selectedRow > -1)
                    {
                        string questionaryNumber = gvQuestionaryList1.GetRowCellValue(selectedRow, "问题单编号").ToString().Trim();
                        // 修改成单据来源为手工创建和线上下载时，都允许作废
                        var online = gvQuestionaryList1.GetRowCellValue(selectedRow, "单据来源").ToString().Trim();
                        var exch = gvQuestionaryList1.GetRowCellValue(selectedRow, "售后类型").ToString().Trim() == "换货";
                        // Both conditions must hold to block voiding. An online question of
                        // another type, or a manually created exchange, can still be voided.
                        if (online == "线上下载" && exch)
                        {
                            MessageBox.Show("线上换货单不支持手动作废！", "提示");
                            return;
                        }

                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add("单据状态", "作废");
                        dic.Add("问题处理人", WFPConfig.Login_UserName);
                        dic.Add("问题单编号", questionaryNumber);

                        QuestionSerchBll questionBLL = new QuestionSerchBll();
                        //作废操作
                        DataSet ds = questionBLL.Question作废(dic);
                        if (ds != null)
                        {
                            if (ds.Tables.Count > 1)
                            {
                                // The first cell of the second table's first row is shown as the
                                // message. A reply table with an "errmsg" column counts as
                                // failure, and the row is kept.
                                DataRow dr = ds.Tables[1].Rows[0];
                                string msg = dr[0].ToString();
                                MessageBox.Show(msg, "提示");
                                if (!dr.Table.Columns.Contains("errmsg"))
                                {
                                    DataRow[] drs = dtQuestion.Select("问题单编号='" + questionaryNumber + "'");
                                    if (drs.Length > 0)
                                    {
                                        dtQuestion.Rows.Remove(drs[0]);
                                        // As in the return refusal, the selection moves to row 0,
                                        // or to -1 when nothing is left.
                                        if (dtQuestion.Rows.Count > 0)
                                        {
                                            SelectRowsNum = 0;
                                        }
                                        else
                                        {
                                            SelectRowsNum = -1;
                                        }
                                        BindQuestion();
                                    }
                                }
                            }
                        }

                        // Runs whenever a row was selected and the user confirmed, whatever the
                        // reply. It reloads page 1, which replaces the locally edited list.
                        SerchQuestion(1);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                SetButtonEnable();
                Common.SetOperationBarbuttonStyle(barCancel);
            }

        }

        /// <summary>
        /// Pressing Enter in the search text box starts a new search from page 1. The five KeyDown
        /// handlers below do the same for the other filter editors.
        /// </summary>
        private void tb_serchValue_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SerchQuestion(1);
            }
        }

        private void cb_afterSalesType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SerchQuestion(1);
            }
        }

        private void cb_shop_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SerchQuestion(1);
            }
        }

        private void cb_onlineState_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SerchQuestion(1);
            }
        }

        private void cb_condition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SerchQuestion(1);
            }
        }

        private void checkedComboBoxEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                SerchQuestion(1);
            }
        }
        /// <summary>
        /// 问题单数量回车查询
        /// </summary>
        private void txt_count_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Enter starts a search and is marked handled, so no carriage return is inserted into
            // the count box.
            if (e.KeyChar == '\r')  //回车
            {
                SerchQuestion(1);
                e.Handled = true;
            }
            else if (e.KeyChar == ' ')//输入空格
            {
                // Spaces are always rejected.
                e.Handled = true;
                return;
            }
            else if (e.KeyChar == (char)Keys.Back)//退格
            {

            }
            else
            {
                // Builds the text as it would read with the key inserted at the caret. The key is
                // accepted only if that text parses as an integer from 1 to 5000. For example,
                // "50" with the caret at the end plus '0' gives "500", which is accepted. "500"
                // plus '0' gives "5000", still accepted. One more '0' gives "50000", which is
                // rejected. Letters and other symbols make Convert.ToInt32 throw, and the catch
                // rejects them.
                char KeyChar = e.KeyChar;
                string str = ((TextBox)sender).Text;
                str = str.Insert(((TextBox)sender).SelectionStart, KeyChar.ToString());
                //控制输入内容大小
                try
                {
                    int num = Convert.ToInt32(str);
                    if (num > 0 && num <= 5000)
                    {
                        // Handled left false lets the TextBox insert the character normally.
                        e.Handled = false;
                        return;
                    }
                    else
                    {
                        e.Handled = true;
                        return;
                    }
                }
                catch (Exception)
                {
                    e.Handled = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Saves edits made directly in a grid row. Each editable field is compared with its value
        /// in _oldValues, and changed fields are checked against rules for the after-sale type and
        /// return state. A failed check shows a message and calls ReSumeQuestionEdit. Only when
        /// something changed and every check passed is the row sent to UpdateQuestion, after which
        /// the current page is reloaded.
        /// </summary>
        private void gvQuestionaryList1_RowUpdated(object sender, RowObjectEventArgs e)
        {
            int selectedRow = SelectRowsNum;
            if (selectedRow > -1)
            {
                string questionaryNumber = gvQuestionaryList1.GetRowCellValue(selectedRow, "问题单编号").ToString().Trim();
                string refundType = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "售后类型").ToString().Trim();
                string returnCompany = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "退回快递公司").ToString().Trim();
                string returnNums = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "退回快递单号").ToString().Trim();
                string datasource = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "单据来源").ToString().Trim();
                string returnFreight = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "退运费").ToString().Trim();
                string refundfre = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "退款总金额").ToString().Trim();
                string returnState = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "退货状态").ToString().Trim();
                string retrsales = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "售后备注").ToString().Trim();
                // These three use string.Format, so a null cell becomes an empty string instead of
                // throwing as ToString() would.
                string refundTypebao = string.Format("{0}", gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "额外退款类型")).Trim();
                string Refunexbao = string.Format("{0}", gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "额外退款金额")).Trim();
                string Refundexdesc = string.Format("{0}", gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "额外退款说明")).Trim();
                // flag records that any field changed. Once a check fails, isPass stays false for
                // the rest of the method. A failure in an earlier group therefore blocks saving
                // and triggers ReSumeQuestionEdit again in any later group that also changed.
                bool flag = false;
                bool isPass = true;
                // No field is validated or saved unless all seven keys are present in _oldValues.
                if (_oldValues.ContainsKey("退回快递公司")
                    && _oldValues.ContainsKey("退回快递单号")
                    && _oldValues.ContainsKey("退运费")
                    && _oldValues.ContainsKey("售后备注")
                    && _oldValues.ContainsKey("额外退款类型")
                    && _oldValues.ContainsKey("额外退款金额")
                    && _oldValues.ContainsKey("额外退款说明")
                    )
                {
                    if (!returnCompany.ToString().Equals(_oldValues["退回快递公司"].ToString()) ||
                        !returnNums.ToString().Equals(_oldValues["退回快递单号"].ToString()) || !returnFreight.ToString().Equals(_oldValues["退运费"].ToString()))
                    {
                        flag = true;
                        // '退货退款' and '换货' questions that are '部分收货' or '已收货' may not change any
                        // return shipping field. '补发' questions may change none of them. '仅退款'
                        // questions may change the return freight but not the courier company or
                        // tracking number.
                        if ((refundType.Equals("退货退款") || refundType.Equals("换货")) && (returnState.Equals("部分收货") || returnState.Equals("已收货")))
                        {
                            MessageBox.Show("部分收货或者已收货的退货退款单和换货问题单，不允许修改退回快递公司、退回快递单号和退运费");
                            isPass = false;
                        }
                        if (refundType.Equals("补发"))
                        {
                            MessageBox.Show("补发售后问题单不允许修改退回快递公司、退回快递单号和退运费");
                            isPass = false;
                        }
                        if (refundType.Equals("仅退款") && (!returnCompany.ToString().Equals(_oldValues["退回快递公司"].ToString()) || !returnNums.ToString().Equals(_oldValues["退回快递单号"].ToString())))
                        {
                            MessageBox.Show("仅退款售后问题单不允许修改退回快递公司、退回快递单号");
                            isPass = false;
                        }
                        if (!returnCompany.ToString().Equals(_oldValues["退回快递公司"].ToString()))
                        {
                            // The length is measured in bytes of the system default encoding, so
                            // one character can count as more than one byte. The limit is 50 bytes
                            // for the company and 100 for the tracking number.
                            int count = Encoding.Default.GetByteCount(returnCompany.ToString());
                            if (count > 50)
                            {
                                MessageBox.Show("输入字符超出范围请重新输入");
                                isPass = false;
                            }
                        }
                        if (!returnNums.ToString().Equals(_oldValues["退回快递单号"].ToString()))
                        {
                            flag = true;
                            string nums = returnNums.ToString();
                            if (Regex.IsMatch(nums, @"[\u4e00-\u9fa5]"))
                            {
                                MessageBox.Show("退回快递单号不能包含中文");
                                isPass = false;
                            }
                            int count = Encoding.Default.GetByteCount(returnNums.ToString());
                            if (count > 100)
                            {
                                MessageBox.Show("输入字符超出范围请重新输入");
                                isPass = false;
                            }
                        }
                        if(!isPass)
                        {
                            //取消修改
                            ReSumeQuestionEdit();
                        }
                    }
                    if (!refundTypebao.ToString().Equals(_oldValues["额外退款类型"].ToString()) ||
                        !Refunexbao.ToString().Equals(_oldValues["额外退款金额"].ToString()) || !Refundexdesc.ToString().Equals(_oldValues["额外退款说明"].ToString()))
                    {
                        flag = true;
                        // The extra refund type and amount must be filled together. A type with an
                        // empty or zero-or-negative amount fails, and so does an amount above zero
                        // with no type. Both empty passes. For example, type empty with amount "5"
                        // fails, and type set with amount "0" fails. A non-numeric amount makes
                        // Convert.ToDecimal throw, and this handler has no catch.
                        if ((string.IsNullOrEmpty(refundTypebao.ToString()) && !string.IsNullOrEmpty(Refunexbao.ToString()) && Convert.ToDecimal(Refunexbao.ToString()) > 0)
                            || (!string.IsNullOrEmpty(refundTypebao.ToString()) && (string.IsNullOrEmpty(Refunexbao.ToString()) || Convert.ToDecimal(Refunexbao.ToString()) <= 0)))
                        {
                            MessageBox.Show("退款类型及退款金额不允许同时为空,并且退款金额必须大于0！");
                            isPass = false;
                        }
                        // This limit counts characters, whereas the remark and courier limits
                        // count bytes.
                        if (Refundexdesc.ToString().Length > 255)
                        {
                            MessageBox.Show("额外退款说明不允许超过255个字符！");
                            isPass = false;
                        }
                        if (!isPass)
                        {
                            //取消修改
                            ReSumeQuestionEdit();
                        }
                    }
                    if (!retrsales.ToString().Equals(_oldValues["售后备注"].ToString()))
                    {
                        flag = true;
                        // The remark limit is 255 bytes of the default encoding, although the
                        // message speaks of characters.
                        int count = Encoding.Default.GetByteCount(retrsales.ToString());
                        if (count > 255)
                        {
                            MessageBox.Show("售后备注不允许超过255个字符");
                            isPass = false;
                        }
                        if (!isPass)
                        {
                            //取消修改
                            ReSumeQuestionEdit();
                        }
                    }
                    // Custom fields come from zdy_data. In each row, the "TC1604" value is the
                    // grid column caption and the "TC1603" value is the key sent to the server. A
                    // changed field is added under its TC1603 key, and its caption is added under
                    // that key plus "_title".
                    Dictionary<string, string> cusInfo = new Dictionary<string, string>();
                    foreach (DataRow r in zdy_data.Rows)
                    {
                        if (!gvQuestionaryList1.GetRowCellValue(SelectRowsNum, r["TC1604"].ToString()).ToString().Trim().Equals(_oldValues[r["TC1604"].ToString()].ToString()))
                        {
                            flag = true;
                            cusInfo.Add(r["TC1603"].ToString(), gvQuestionaryList1.GetRowCellValue(SelectRowsNum, r["TC1604"].ToString()).ToString().Trim());
                            cusInfo.Add(r["TC1603"].ToString() + "_title", r["TC1604"].ToString().ToString().Trim());
                        }
                    }
                    // The fixed fields are sent whether or not they changed, so the server
                    // receives the row's full current values alongside any changed custom fields.
                    if (flag && isPass)
                    {
                        cusInfo.Add("售后类型", refundType);
                        cusInfo.Add("退回快递单号", returnNums);
                        cusInfo.Add("退回快递公司", returnCompany);
                        cusInfo.Add("问题处理人", WFPConfig.Login_UserName);
                        cusInfo.Add("问题单编号", questionaryNumber);
                        cusInfo.Add("退运费", returnFreight);
                        cusInfo.Add("售后备注", retrsales);
                        cusInfo.Add("额外退款类型", refundTypebao);
                        cusInfo.Add("额外退款金额", Refunexbao);
                        cusInfo.Add("额外退款说明", Refundexdesc);


                        QuestionSerchBll questionBLL = new QuestionSerchBll();
                        //保存修改操作
                        DataSet ds = questionBLL.UpdateQuestion(cusInfo);
                        // Success needs an empty Err, a second table with at least one row, and a
                        // first cell equal to exactly '成功'. Anything else shows a generic failure
                        // and leaves the grid as edited.
                        if (questionBLL.Err == "" && ds != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0 &&
                           ds.Tables[1].Rows[0][0].ToString() == "成功")
                        {
                            MessageBox.Show("保存成功");
                            SerchQuestion(ucPaging1.CurrentPagerIndex);
                        }
                        else
                        {
                            MessageBox.Show("保存失败");
                        }
                    }
                }
            }
        }
	}
}
