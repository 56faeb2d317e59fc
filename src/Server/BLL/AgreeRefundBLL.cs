/*
 * Runs the after-sales refund and exchange approvals. Most public methods pass a parameter
 * dictionary or DataSet to a DAL call keyed by a work-table name, while the batch refund flow adds
 * platform checks and remote calls. OnlineBatchRefund loads the platform row and refund rows for
 * the selected questions, totals their amounts, applies per-platform limits and dispatches to the
 * 有赞 service, TaobaoBatchRefund or TianmaoBatchRefund. Those two make a remote call, show a modal
 * RefundMessage dialog and copy its per-refund outcome back into the refund table. Failures come
 * back as a null table with the reason in the ref msg.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CallaTor.Properties;
using CallaTor.Server.DAL;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Edb_TianMao;
using Zendazo_YouZan;
using Zendazo_TaoBaoApiBase;
using System.Windows.Forms;
using CallaTor.Helper;
using CallaTor.Views;
using wfp.classlibrary;
namespace CallaTor.Server.BLL
{
    /// <summary>
    /// Has no fields; every call creates its own AgreeRefundDal or platform service object, so no
    /// state carries over between calls.
    /// </summary>
    internal class AgreeRefundBll
    {
        /// <summary>
        /// Both overloads send to the same work table WT_USR_T1433_210; this one passes only named
        /// parameters, and the next passes a DataSet of rows instead.
        /// </summary>
        public DataSet AgreeRefund(Dictionary<string, string> para)
        {
            AgreeRefundDal arDal = new AgreeRefundDal();
            return arDal.AgreeRefund("WT_USR_T1433_210", para);
        }
        public DataSet AgreeRefund(DataSet upds)
        {
            AgreeRefundDal arDal = new AgreeRefundDal();
            return arDal.AgreeRefund("WT_USR_T1433_210", upds);
        }

        /// <summary>
        /// 同意退款
        /// </summary>
        /// <param name="Questions">页面上选中的问题</param>
        /// <param name="msg">返回信息</param>
        /// <param name="type">平台类型</param>
        /// <param name="mode">单据模式</param>
        /// <returns></returns>
        public DataTable OnlineBatchRefund(DataTable Questions, ref string msg, string type, string mode)
        {
            // The whole flow runs inside one try, so any exception ends with its message in msg
            // and a null result. This covers a null Questions, a failed number parse or a missing
            // table.
            try
            {
                if (Questions.Rows.Count == 0)
                {
                    msg = "您没有选择问题单";
                    return null;
                }

                #region 验证数据并传出数据接口要求的数据格式
                // After this Questions stays attached to the local DataSet. If Questions already
                // belongs to another DataSet, Add throws, and the catch turns that into msg.
                DataSet ds = new DataSet();
                ds.Tables.Add(Questions);
                AgreeRefundDal arDal = new AgreeRefundDal();
                Dictionary<string, string> Parms = new Dictionary<string, string>();
                Parms.Add("同意退款查询", "查询");
                // The result is used by position: Tables[1].Rows[0] becomes the platform row
                // passed to the remote services, and Tables[2] holds the refund rows with a 退款金额
                // column.
                DataSet result = arDal.AgreeRefund("WT_USR_T1433_210_01", Parms, ds);
                if (result == null)
                {
                    msg = "查询问题单信息失败";
                    return null;
                }
                else if (result != null && result.Tables.Count < 3)
                {
                    // With fewer than three tables the query is treated as failed. A msg column in
                    // Tables[1] with at least one row supplies the reason; otherwise a generic
                    // text is used.
                    if (result.Tables.Count > 1 && result.Tables[1].Columns.Contains("msg") && result.Tables[1].Rows.Count > 0)
                    {
                        msg = result.Tables[1].Rows[0]["msg"].ToString();
                    }
                    else
                    {
                        msg = "查询问题单信息失败";
                    }
                    return null;                    
                }
                DataTable DTlist = new DataTable();
                #endregion

                // 校验金额,各个平台大小额退款是不同的，所以进行校验
                if (type == "有赞")
                {
                    // 有赞 is handled before the amount total and before 主帐号 is filled, so no amount
                    // limit applies. The whole Tables[1] goes to the service together with its
                    // first row.
                    YouZanAfterSales YouZan = new YouZanAfterSales();
                    DTlist = YouZan.Agreerefund(result.Tables[1].Rows[0], result.Tables[1], "平台大神威武霸气无用参数");
                    Common DRYY = new Common();
                    // The log is written before the result is checked, so a null or empty outcome
                    // is logged too.
                    DRYY.AddLogs(Common.AfterService.同意退款, result.Tables[1].Rows[0], DTlist);
                    if (DTlist == null || DTlist.Rows.Count == 0)
                    {
                        return DTlist;
                    }
                    // In single mode, success means exactly one row has 是否成功='成功'. In other modes
                    // msg keeps whatever it held before.
                    if (mode == "single")
                    {
                        msg = DTlist.Select("是否成功='成功'").Length == 1 ? "同意退款成功" : "同意退款失败";
                    }
                    return DTlist;
                }
               
                // Totals 退款金额 over Tables[2]; for example, rows "150.5" and "49.5" give 200. A
                // blank or non-numeric value makes double.Parse throw, which the catch reports.
                // This runs for every non-有赞 type, including 阿里巴巴 and unknown types, before their
                // type is checked.
                double tuikuanzonge = 0;
                for (int i = 0; i < result.Tables[2].Rows.Count; i++)
                {
                    tuikuanzonge += double.Parse(result.Tables[2].Rows[i]["退款金额"].ToString());
                }
                // 淘宝 totals above 600000 and 天猫 totals above 1000000 stop the batch before any
                // remote call. A 淘宝 total of exactly 600000 passes, while 600000.01 is rejected.
                // 阿里巴巴 is always refused here.
                if (type == "淘宝" && tuikuanzonge > 600000)
                {
                    msg = "淘宝申请退款总金额不能大于6000元";
                    return null;
                }
                else if (type == "天猫" && tuikuanzonge > 1000000)
                {
                    msg = "天猫申请退款总金额不能大于10000元";
                    return null;
                }
                else if (type == "阿里巴巴")
                {
                    msg = "阿里巴巴平台接口不支持同意退款功能！请手动在阿里后台操作！";
                    return null;
                }
                // Fills 主帐号 on the platform row with the database name minus its last character;
                // for example, "shop01" becomes "shop0". Both the 淘宝 and 天猫 paths then receive
                // this row. An empty name makes Substring throw, which the catch reports.
                result.Tables[1].Rows[0]["主帐号"] = WFPConfig.getDBname().Substring(0, WFPConfig.getDBname().Length - 1);

                if (type == "淘宝")
                {
                    // A null or empty table here means TaobaoBatchRefund has already written the
                    // reason into msg, including when the dialog was cancelled.
                    DTlist = TaobaoBatchRefund(result.Tables[1].Rows[0], result.Tables[2], ref msg, tuikuanzonge);
                    if (DTlist == null || DTlist.Rows.Count == 0)
                    {
                        return DTlist;
                    }
                    if (msg.Contains("已取消同意退款"))
                    {
                        return DTlist;
                    }
                    // Counts come from 同意退款状态 after the dialog outcome was copied in. For example,
                    // in multiple mode, 3 rows with 2 marked 同意退款 give "同意退款成功2条,退款失败1条". Other
                    // mode values leave the msg set by TaobaoBatchRefund.
                    if (mode == "single")
                    {
                        msg = DTlist.Select("同意退款状态='同意退款'").Length == 1 ? "同意退款成功" : "同意退款失败";
                    }
                    else if (mode == "multiple")
                    {
                        msg = "同意退款成功" + DTlist.Select("同意退款状态='同意退款'").Length + "条,退款失败" + DTlist.Select("同意退款状态<>'同意退款'").Length + "条";
                    }
                    return DTlist;
                }
                else if (type == "天猫")
                {
                    // Unlike the 淘宝 path, this call can return a non-null table with msg "退款失败"
                    // when no row passed review. The 失败 check returns that table early with the
                    // message intact.
                    DTlist = TianmaoBatchRefund(result.Tables[1].Rows[0], result.Tables[2],ref msg,tuikuanzonge);
                    if (DTlist == null || msg.Contains("失败") || msg.Contains("已取消同意退款"))
                    {
                        return DTlist;
                    }
                    if (mode == "single")
                    {
                        msg = DTlist.Select("同意退款状态='同意退款'").Length == 1 ? "同意退款成功" : "同意退款失败";
                    }
                    else if (mode == "multiple")
                    {
                        // Failures here are all remaining rows; for example, 5 rows with 3 marked
                        // 同意退款 give "同意退款成功3条,退款失败2条".
                        msg = "同意退款成功" + DTlist.Select("同意退款状态='同意退款'").Length + "条,退款失败" + (DTlist.Rows.Count - DTlist.Select("同意退款状态='同意退款'").Length) + "条";
                    }
                    return DTlist;
                }

                else
                {
                    // Any type other than 有赞, 淘宝, 天猫 or 阿里巴巴 ends here, after its total has
                    // already been computed.
                    msg = "您选择的线上售后单平台类型异常";
                    return null;
                }
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 淘宝批量同意退款
        /// </summary>
        /// <param name="dr">平台信息</param>
        /// <param name="Dtlist">问题单信息，表中的退款单号列</param>
        /// <param name="msg">返回信息</param>
        /// <returns></returns>
        public DataTable TaobaoBatchRefund(DataRow dr, DataTable Dtlist,ref string msg, double tuikuan)
        {
            DataTable dt = new DataTable();
            #region  同意退款接口需要的传入参数
            // Writes 平台类型 into the caller's platform row, so the row still holds 淘宝 after the
            // call. That same row goes to the service, the log and the dialog.
            dr["平台类型"] = "淘宝";
            TaoBaoAfterSales ali = new TaoBaoAfterSales();
            #endregion
            // The first Agreerefund call is treated as the request for an SMS verification code.
            // Its result is logged, then RequestMsgAnalysis decides from its 是否成功 and 描述 columns
            // whether the dialog may open.
            dt = ali.Agreerefund(dr, Dtlist, "");
            Common DRYY = new Common();
            DRYY.AddLogs(Common.AfterService.同意退款, dr, dt);
            bool RequestSuccess = RequestMsgAnalysis(dt, Dtlist, dr, "淘宝", ref msg);
            if (RequestSuccess)
            {
                // The dialog receives the platform row, all refund rows and the total. ShowDialog
                // blocks until the dialog closes, and only DialogResult.Yes copies its Result into
                // Dtlist. A copy of Dtlist is then returned, so later edits to either table do not
                // reach the other.
                RefundMessage rm = new RefundMessage("淘宝", dr, Dtlist, tuikuan);
                DialogResult dialogResult = rm.ShowDialog();
                if (dialogResult == DialogResult.Yes)
                {
                    RefreshTongYituikuan(Dtlist, rm);
                    return Dtlist.Copy();
                }
                else
                {
                    msg = "已取消同意退款";
                    return null;
                }
            }
            else
            {
                // Keeps a reason already set by RequestMsgAnalysis and replaces a blank one with
                // the no-response text.
                msg = string.IsNullOrEmpty(msg.ToString().Trim()) ? "获取短信验证码失败：调用同意退款接口无返回信息" : msg;
                return null;
            }
        }

        /// <summary>
        /// 请求同意退款接口之后，对获取验证码的消息的处理
        /// </summary>
        /// <returns></returns>
        private bool RequestMsgAnalysis(DataTable result, DataTable Dtlist, DataRow PublicInfo, string type, ref string msg)
        {
            // There are three outcomes. If no row has 是否成功='失败', the result is success. If there
            // are failures but no 描述 contains 验证码已经发出, the result is failure. If there are
            // failures alongside at least one such 描述, it still counts as success, so partial
            // failures reach the dialog.
            bool isSuccess=false;
            DataRow[] drlist = null;
            if (result.Select("是否成功='失败'").Length == 0)
                isSuccess = true;
            else if (result.Select("描述 like '%验证码已经发出%'").Length < 1)
            {
                foreach (DataRow dr in result.Rows)
                {
                    // Each failed result row is matched to the refund row whose 退款编号 equals its
                    // 退款单号, and only the first match is updated. The reason is 描述, or 英文描述 when 描述
                    // is empty, and that row's 外部售后单号 is appended to msg followed by 、.
                    drlist = Dtlist.Select("退款编号='" + dr["退款单号"].ToString() + "'");
                    if (drlist.Length > 0 && dr["是否成功"].ToString().Contains("失败"))
                    {
                        drlist[0]["同意退款状态"] = "获取验证码失败";
                        drlist[0]["同意退款失败原因"] = dr["描述"].ToString() == "" ? dr["英文描述"].ToString() : dr["描述"].ToString();
                        msg += drlist[0]["外部售后单号"].ToString() + "、";
                    }
                }
                // The Substring drops the trailing 、; for example, "A1、B2、" becomes "A1、B2". The
                // fixed failure text is then appended even when no number was collected, because
                // that statement sits outside the if.
                if (msg.Length > 0) msg = msg.Substring(0, msg.Length - 1); msg += "同意退款失败，不能返回验证码，请取消失败单据后再试";
                // Writes the refund table, with the failure marks just set, to
                // WT_USR_T1433_210_03. BeginInvoke runs this on a thread-pool thread, and the
                // method neither waits for it nor calls EndInvoke, so its outcome and any
                // exception are not seen here.
                Action<DataTable> logCodeFailure = table => 
                {
                    AgreeRefundDal arDal = new AgreeRefundDal();
                    Dictionary<string, string> Parms = new Dictionary<string, string>();
                    Parms.Add("获取短信验证码失败写入日志", "获取短信验证码失败写入日志");
                    DataSet ds = new DataSet();
                    ds.Tables.Add(table.Copy());
                    arDal.AgreeRefund("WT_USR_T1433_210_03", Parms, ds);	
                };
                logCodeFailure.BeginInvoke(Dtlist, null, null);
                // An 英文描述 of 'Remote service error' replaces the whole composed message, so the
                // list of failed numbers is not shown in that case.
                if (result.Select("英文描述 ='Remote service error'").Length > 0)
                {
                    msg = "远程服务错误";
                }
                isSuccess = false;
            }
            else
                isSuccess = true;
            return isSuccess;
        
        }

        /// <summary>
        /// 天猫批量同意退款
        /// </summary>
        /// <param name="dr">平台信息</param>
        /// <param name="Dtlist">问题单信息，表中的退款单号列</param>
        /// <param name="msg">返回信息</param>
        /// <returns></returns>
        public DataTable TianmaoBatchRefund(DataRow dr, DataTable Dtlist, ref string msg,double tuikuan)
        {
            // Splits the rows by 审核状态 into approved, unreviewed and failed copies. ToDataTable
            // takes its schema from Dtlist.Rows[0], so Dtlist needs at least one row or this
            // throws.
            DataTable sh = ToDataTable(Dtlist.Select("审核状态='已审核'"), Dtlist.Rows[0]);
            DataTable wsh = ToDataTable(Dtlist.Select("审核状态='未审核'"), Dtlist.Rows[0]);
            DataTable shsb = ToDataTable(Dtlist.Select("审核状态='审核失败'"), Dtlist.Rows[0]);
            // Stops only when every row has already failed review, for example 3 of 3. Rows with
            // any other 审核状态 value fall into none of the three groups.
            if (shsb.Rows.Count == Dtlist.Rows.Count)
            {
                msg = "审核失败，请去网店后台处理";
                return null;
            }
            else
            {
                TaoBaoAfterSales taobao = new TaoBaoAfterSales();
                if (wsh.Rows.Count != 0)
                {
                    // Unreviewed rows go to RefundReview first. Each returned row sets 审核状态 to 已审核
                    // or 审核失败 on the matching refund row, with a fixed reason when both
                    // descriptions are blank. A null or incomplete result leaves those rows as
                    // 未审核.
                    DataTable dttemp = taobao.RefundReview(dr, wsh);
                    Common DRYY = new Common();
                    DRYY.AddLogs(Common.AfterService.同意退款, dr, dttemp);
                    if (dttemp != null && dttemp.Rows.Count > 0 && dttemp.Columns.Contains("是否成功") && dttemp.Columns.Contains("描述"))
                    {
                        foreach (DataRow dr1 in dttemp.Rows)
                        {
                            DataRow[] drlist = Dtlist.Select("退款编号='" + dr1["退款单号"].ToString() + "'");
                            if (drlist.Length > 0)
                            {
                                drlist[0]["审核状态"] = dr1["是否成功"].ToString().Contains("成功") ? "已审核" : "审核失败";
                                string desc = dr1["描述"].ToString() == "" ? dr1["英文描述"].ToString() : dr1["描述"].ToString();
                                drlist[0]["审核失败原因"] = desc.Trim() == "" ? "接口调用错误，返回错误消息为空" : desc;
                            }
                        }
                    }
                }
                //   审核结束
                sh = ToDataTable(Dtlist.Select("审核状态='已审核'"), Dtlist.Rows[0]);
                // Persists every row's review state to WT_USR_T1433_210_02 on a thread-pool thread
                // without waiting, so the refund call below may run before this write finishes.
                Action<DataTable> updateAuditState = table =>
                {
                    AgreeRefundDal arDal = new AgreeRefundDal();
                    Dictionary<string, string> Parms = new Dictionary<string, string>();
                    Parms.Add("更新审核状态", "更新审核状态");
                    DataSet ds = new DataSet();
                    ds.Tables.Add(table.Copy());
                    arDal.AgreeRefund("WT_USR_T1433_210_02", Parms, ds);
                };
                updateAuditState.BeginInvoke(Dtlist, null, null);

                // When no row is approved after review, msg is set to "退款失败" but a copy of the
                // rows is still returned, so the caller can show each row's 审核失败原因.
                if (sh == null || sh.Rows.Count == 0)
                {
                    msg = "退款失败";
                    return Dtlist.Copy();
                }

                // Only approved rows go to Agreerefund, and only the first result row's 是否成功
                // decides whether the dialog opens. The dialog also receives only the approved
                // rows, while RefreshTongYituikuan updates the full Dtlist.
                DataTable result = taobao.Agreerefund(dr, sh,"");
                Common DRYY1 = new Common();
                DRYY1.AddLogs(Common.AfterService.同意退款, dr, result);
                if (result != null && result.Rows.Count > 0 && result.Columns.Contains("是否成功") && result.Columns.Contains("描述"))
                {
                    if (result.Rows[0]["是否成功"].ToString().Contains("成功"))
                    {
                        RefundMessage gd = new RefundMessage("天猫", dr, sh, tuikuan);
                        DialogResult dialogResult = gd.ShowDialog();
                        if (dialogResult == DialogResult.Yes)
                        {
                            RefreshTongYituikuan(Dtlist, gd);
                            return Dtlist.Copy();
                        }
                        else
                        {
                            msg = "已取消同意退款";
                            return null;
                        }
                    }
                    else
                    {
                        // The reason falls back from 描述 to 英文描述, and to a fixed text when both are
                        // blank.
                        string description = result.Rows[0]["描述"].ToString() == "" ? result.Rows[0]["英文描述"].ToString() : result.Rows[0]["描述"].ToString();
                       
                        msg = "获取短信验证码失败：" + (description.Trim() == "" ? "接口调用错误，返回错误消息为空" : description);
                        return null;
                    }

                }
                else
                {
                    msg = "获取短信验证码失败：调用同意退款接口无返回信息";
                    return null;
                }
            }
        }
        /// <summary>
        /// 刷新同意退款相关列
        /// </summary>
        /// <param name="Dtlist"></param>
        /// <param name="rm"></param>
        private static void RefreshTongYituikuan(DataTable Dtlist, RefundMessage rm)
        {
            // The dialog's rows are applied only when it produced a table with 是否成功 and 描述
            // columns; otherwise Dtlist keeps its earlier status.
            if (rm.Result != null && rm.Result.Rows.Count > 0 && rm.Result.Columns.Contains("是否成功") && rm.Result.Columns.Contains("描述"))
            {
                foreach (DataRow dr in rm.Result.Rows)
                {
                    DataRow[] drlist = Dtlist.Select("退款编号='" + dr["退款单号"].ToString() + "'");
                    if (drlist.Length > 0)
                    {
                        // A success sets 同意退款状态 to 同意退款 and the reason to 同意退款成功. A failure keeps
                        // the earlier status and records only 描述, or 英文描述 when 描述 is empty.
                        drlist[0]["同意退款状态"] = dr["是否成功"].ToString().Contains("成功") ? "同意退款" : drlist[0]["同意退款状态"].ToString();
                        drlist[0]["同意退款失败原因"] = dr["是否成功"].ToString().Contains("成功") ? "同意退款成功" : dr["描述"].ToString() == "" ? dr["英文描述"].ToString() : dr["描述"].ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Copies the values of the given rows into a new table with structor's schema. The new
        /// rows are separate from the source, so edits to the result do not reach the original
        /// table. Null or empty input gives an empty table with the same columns.
        /// </summary>
        public DataTable ToDataTable(DataRow[] rows,DataRow structor)
        {
            DataTable tmp = structor.Table.Clone();
            if (rows != null && rows.Length > 0)
            {
                foreach (DataRow dr in rows)
                {
                    DataRow drnew = tmp.NewRow();
                    drnew.ItemArray = dr.ItemArray;
                    tmp.Rows.Add(drnew);
                }               
            }
            return tmp;
        }
        /// <summary>
        /// 根据名字查询出网店平台，所属平台，账号，平台类型
        /// </summary>
        /// <param name="storeName">店铺名字</param>
        /// <returns>返回de.dp_store的部分数据</returns>
        public DataSet GetStoreInfoByStoreName(string storeName)
        {
            AgreeRefundDal arDal = new AgreeRefundDal();
            // Passes the store name as the only parameter to the DAL lookup.
            return arDal.GetStoreInfoByStoreName("WT_USR_T1433_210_02",storeName);
        }

        /// <summary>
        /// 获取是否启用垫付
        /// </summary>
        /// <returns></returns>
        public bool GetSelectedPayFare()
        {
            AgreeRefundDal arDal = new AgreeRefundDal();
            // Returns true only when the second table exists, has a row, and that row's Objjc is
            // exactly "1". A value of "0" or " 1", a null result or a missing table all give
            // false.
            DataSet queryResult = arDal.GetSelectedPayFare("WT_USR_T1433_64");
            if (queryResult != null && queryResult.Tables.Count > 1
                && queryResult.Tables[1].Rows.Count > 0 
                && queryResult.Tables[1].Rows[0]["Objjc"].ToString() == "1")
            {
                return true;
            }
            return false;
        }
        #region 同意换货
        /// <summary>
        /// 同意换货
        /// </summary>
        /// <param name="Questions">页面上选中的问题</param>
        /// <param name="msg">返回信息</param>
        /// <param name="type">平台类型</param>
        /// <param name="mode">单据模式</param>
        /// <returns></returns>
        public DataTable OnlineBatchExchange(DataTable Questions, ref string msg, string type, string mode)
        {
            try
            {
                if (Questions.Rows.Count == 0)
                {
                    msg = "您没有选择问题单";
                    return null;
                }

                #region 验证数据并传出数据接口要求的数据格式
                DataSet ds = new DataSet();
                ds.Tables.Add(Questions);
                AgreeRefundDal arDal = new AgreeRefundDal();
                Dictionary<string, string> Parms = new Dictionary<string, string>();
                Parms.Add("同意退款查询", "查询");
                // The parameters come from the first selected row only, so with several rows
                // selected, only that question's 问题单号 is used here and in the exchange call below.
                Parms.Add("问题单号", Questions.Rows[0]["问题单号"].ToString());
                Parms.Add("拒绝换货查询", "拒绝换货查询");
                
                DataSet result = arDal.AgreeRefund("WT_USR_T1433_66_01", Parms, ds);
                if (result == null)
                {
                    msg = "查询问题单信息失败";
                    return null;
                }                
                else if (result.Tables.Count == 2)
                {
                    // Exactly two tables with a msg column means the query rejected the exchange,
                    // and the first row carries the reason. Other result shapes continue, and a
                    // missing Tables[1] then throws into the catch.
                    if (result.Tables.Count == 2 && result.Tables[1].Columns.Contains("msg"))
                    {
                        msg = result.Tables[1].Rows[0]["msg"].ToString();
                        return null;
                    }                    
                }
                #endregion

                // Derives 主帐号 the same way as the refund flow, by dropping the last character of
                // the database name.
                result.Tables[1].Rows[0]["主帐号"] = WFPConfig.getDBname().Substring(0, WFPConfig.getDBname().Length - 1);
                ChangeGoodsBll bll = new ChangeGoodsBll();
                // Requests the exchange for the first row's 外部平台售后单号 with the 地址编号 from the loaded
                // row. The returned table gets a 问题单号 column set on its first row, so an empty
                // result throws into the catch.
                DataTable dt = (bll.AgrreChangeGoods(result.Tables[1].Rows[0], Questions.Rows[0]["外部平台售后单号"].ToString(), result.Tables[1].Rows[0]["地址编号"].ToString()));
                dt.Columns.Add("问题单号");
                dt.Rows[0]["问题单号"] = Questions.Rows[0]["问题单号"].ToString();
                Common DRYY = new Common();
                DRYY.AddLogs(Common.AfterService.同意换货, result.Tables[1].Rows[0], dt);
                return dt;
            }
            catch (Exception ex)
            {
                msg = ex.Message;
                return null;
            }
        }

        /// <summary>
        /// 天猫批量同意换货
        /// </summary>
        /// <param name="dr">平台信息</param>
        /// <param name="Dtlist">问题单信息，表中的退款单号列</param>
        /// <param name="msg">返回信息</param>
        /// <returns></returns>
        public DataTable TmallBatchExchange(DataRow dr, DataTable Dtlist, ref string msg)
        {
            // Splits the rows by 审核状态 the same way as TianmaoBatchRefund, so Dtlist again needs at
            // least one row.
            ExchangeService es = new ExchangeService();
            DataTable sh = ToDataTable(Dtlist.Select("审核状态='已审核'"), Dtlist.Rows[0]);
            DataTable wsh = ToDataTable(Dtlist.Select("审核状态='未审核'"), Dtlist.Rows[0]);
            DataTable shsb = ToDataTable(Dtlist.Select("审核状态='审核失败'"), Dtlist.Rows[0]);
            if (shsb.Rows.Count == Dtlist.Rows.Count)
            {
                msg = "审核失败，请去网店后台处理";
                return null;
            }
            else
            {
                if (wsh.Rows.Count != 0)
                {
                    DataTable dttemp = new DataTable();
                    Common DRYY = new Common();
                    DRYY.AddLogs(Common.AfterService.同意换货, dr, dttemp);
                    if (dttemp != null && dttemp.Rows.Count > 0 && dttemp.Columns.Contains("是否成功") && dttemp.Columns.Contains("描述"))
                    {
                        foreach (DataRow dr1 in dttemp.Rows)
                        {
                            DataRow[] drlist = Dtlist.Select("退款编号='" + dr1["退款单号"].ToString() + "'");
                            if (drlist.Length > 0)
                            {
                                drlist[0]["审核状态"] = dr1["是否成功"].ToString().Contains("成功") ? "已审核" : "审核失败";
                                string desc = dr1["描述"].ToString() == "" ? dr1["英文描述"].ToString() : dr1["描述"].ToString();
                                drlist[0]["审核失败原因"] = desc.Trim() == "" ? "接口调用错误，返回错误消息为空" : desc;
                            }
                        }
                    }
                }
                //   审核结束
                sh = ToDataTable(Dtlist.Select("审核状态='已审核'"), Dtlist.Rows[0]);
                // Writes every row's review state to WT_USR_T1433_66_02 on a background thread
                // without waiting.
                Action<DataTable> updateAuditState = table =>
                {
                    AgreeRefundDal arDal = new AgreeRefundDal();
                    Dictionary<string, string> Parms = new Dictionary<string, string>();
                    Parms.Add("更新审核状态", "更新审核状态");
                    DataSet ds = new DataSet();
                    ds.Tables.Add(table.Copy());
                    arDal.AgreeRefund("WT_USR_T1433_66_02", Parms, ds);
                };
                updateAuditState.BeginInvoke(Dtlist, null, null);

                // With no approved row, the caller gets "退款失败" and a copy of the rows.
                if (sh == null || sh.Rows.Count == 0)
                {
                    msg = "退款失败";
                    return Dtlist.Copy();
                }              
                else
                {
                    return null;
                }
            }
        }
        #endregion

        #region 接收吧
        /// <summary>
        /// AgreeChange and RefuseReceiveGoods make the identical call to WT_USR_T1433_214, so the
        /// effect depends only on what upds carries.
        /// </summary>
        public DataSet AgreeChange(DataSet upds)
        {
            AgreeRefundDal arDal = new AgreeRefundDal();
            return arDal.AgreeChange("WT_USR_T1433_214", upds);
        }

        #endregion

        #region 拒绝收货
        public DataSet RefuseReceiveGoods(DataSet upds)
        {
            AgreeRefundDal arDal = new AgreeRefundDal();
            return arDal.AgreeChange("WT_USR_T1433_214", upds);
        }
        #endregion

        #region 修改问题单和其详情中的订单编号
        /// <summary>
        /// 修改问题单和其详情中的订单编号，并生成退货单
        /// </summary>
        /// <param name="pList">userId，orderNumber，questionNumber</param>
        /// <param name="upds">Table0为问题单，Table1：AFS_QUES_DET_T的问题详情</param>
        /// <returns></returns>
        public DataSet UpdateOrderOfAfterServiceChange(Dictionary<string, string> pList, DataSet upds)
        {
            AgreeRefundDal arDal = new AgreeRefundDal();
            // Sends both the parameter list and the DataSet unchanged to WT_USR_T1433_210_04.
            return arDal.UpdateOrderOfAfterServiceChange("WT_USR_T1433_210_04", pList, upds);
        }
        #endregion
    }
}
