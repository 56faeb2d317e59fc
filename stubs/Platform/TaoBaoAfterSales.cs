// Stand-in (not the real thing) for the Taobao/Tmall open-API library's after-sales class
// (Zendazo_TaoBaoApiBase.TaoBaoAfterSales; the BLL's Edb_TaoBaoApiBase copy is the same class). It answers from the
// local platform store (PlatformStore.cs) instead of calling Taobao.
using System;
using System.Data;
using PlatformStandIn;

namespace Zendazo_TaoBaoApiBase
{
    /// <summary>
    /// 淘宝/天猫售后接口：按售后单行的 退款编号 找到平台上的售后单办理
    /// </summary>
    public class TaoBaoAfterSales
    {
        static readonly string[] 平台 = { "淘宝", "天猫" };

        #region 退货

        /// <summary>同意退货（卖家收货地址编号 交给平台）</summary>
        public DataTable AgreeReturn(DataRow shop, DataRow refund)
        {
            return 平台售后库.单步结果(refund["退款编号"], 平台, "同意退货", "退货地址编号", refund["卖家收货地址编号"]);
        }

        /// <summary>拒绝退货，凭证图片随拒绝保存</summary>
        public DataTable RefuseReturn(DataRow shop, DataRow refund, byte[] pic)
        {
            return 平台售后库.单步结果(refund["退款编号"], 平台, "拒绝退货",
                "拒绝原因", refund["拒绝退货原因编号"], "拒绝说明", refund["拒绝退款说明"], "凭证图片", pic);
        }

        #endregion

        #region 退款

        /// <summary>拒绝退款，凭证图片随拒绝保存</summary>
        public DataTable Refusedrefund(DataRow shop, DataRow refund, byte[] pic)
        {
            return 平台售后库.单步结果(refund["退款编号"], 平台, "拒绝退款",
                "拒绝原因", refund["拒绝退款原因编号"], "拒绝说明", refund["拒绝退款说明"], "凭证图片", pic);
        }

        /// <summary>
        /// 批量同意退款。code 为空时向卖家发短信验证码（描述：验证码已经发出）；带上该验证码再调一次才退款
        /// </summary>
        /// <param name="refunds">每行一个退款：退款编号, 退款金额（分）</param>
        /// <returns>每个退款一行：退款单号, 是否成功, 描述, 英文描述</returns>
        public DataTable Agreerefund(DataRow shop, DataTable refunds, string code)
        {
            DataTable 结果 = 平台售后库.售后结果();
            // The stub sends no text message: the six-digit code is only written to the local
            // store's 验证码 column for each refund that passes the checks, and one code is shared by
            // every row of the call. A caller therefore has to read it from that column to make
            // the second call.
            string 新验证码 = new Random().Next(100000, 1000000).ToString();
            foreach (DataRow 行 in refunds.Rows)
            {
                object 编号 = 行["退款编号"];
                string 描述, 英文描述;
                DataRow 单 = 平台售后库.核对(编号, 平台, "同意退款", out 描述, out 英文描述);
                if (单 != null && 单["平台类型"].ToString() == "天猫" && Convert.ToInt32(单["已审核"]) == 0)
                {
                    单 = null; 描述 = "天猫退款" + 编号 + "尚未审核"; 英文描述 = "isv.refund-not-reviewed";
                }
                else if (单 != null && Convert.ToDecimal(单["金额"]) != Convert.ToDecimal(行["退款金额"]))
                {
                    单 = null; 描述 = "退款金额与平台上的退款" + 编号 + "不一致"; 英文描述 = "isv.refund-fee-not-match";
                }
                else if (单 != null && string.IsNullOrEmpty(code))
                {
                    平台售后库.改写(编号, "验证码", 新验证码);
                    描述 = "验证码已经发出，请输入短信验证码"; 英文描述 = "verify code sent";
                }
                else if (单 != null && code != 单["验证码"].ToString())
                {
                    单 = null; 描述 = "短信验证码错误"; 英文描述 = "isv.invalid-verify-code";
                }
                else if (单 != null)
                {
                    平台售后库.办理(编号, 平台, "同意退款", out 描述, out 英文描述, "验证码", null);
                }
                结果.Rows.Add(编号, 单 != null ? "成功" : "失败", 描述, 英文描述);
            }
            return 结果;
        }

        /// <summary>天猫退款审核：把退款标为已审核</summary>
        /// <returns>每个退款一行：退款单号, 是否成功, 描述, 英文描述</returns>
        public DataTable RefundReview(DataRow shop, DataTable refunds)
        {
            DataTable 结果 = 平台售后库.售后结果();
            foreach (DataRow 行 in refunds.Rows)
            {
                string 描述, 英文描述;
                bool 成功 = 平台售后库.办理(行["退款编号"], new[] { "天猫" }, "退款审核", out 描述, out 英文描述, "已审核", 1);
                结果.Rows.Add(行["退款编号"], 成功 ? "成功" : "失败", 描述, 英文描述);
            }
            return 结果;
        }

        #endregion
    }
}
