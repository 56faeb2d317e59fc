// Stand-in (not the real thing) for the Youzan open-API library's after-sales class
// (Zendazo_YouZan.YouZanAfterSales; the BLL's Edb_YouZan copy is the same class). It answers from the local
// platform store (PlatformStore.cs) instead of calling Youzan.
using System.Data;
using PlatformStandIn;

namespace Zendazo_YouZan
{
    /// <summary>
    /// 有赞售后接口：按售后单行的 退款编号 找到平台上的售后单办理（有赞同意退款不要短信验证码）
    /// </summary>
    public class YouZanAfterSales
    {
        static readonly string[] 平台 = { "有赞" };

        /// <summary>同意退货（卖家收货地址编号 交给平台）</summary>
        public DataTable AgreeReturn(DataRow shop, DataRow refund)
        {
            return 平台售后库.单步结果(refund["退款编号"], 平台, "同意退货", "退货地址编号", refund["卖家收货地址编号"]);
        }

        /// <summary>拒绝退货</summary>
        public DataTable RefuseReturn(DataRow shop, DataRow refund, byte[] pic)
        {
            return 平台售后库.单步结果(refund["退款编号"], 平台, "拒绝退货",
                "拒绝原因", refund["拒绝退货原因编号"], "拒绝说明", refund["拒绝退款说明"], "凭证图片", pic);
        }

        /// <summary>拒绝退款</summary>
        public DataTable Refusedrefund(DataRow shop, DataRow refund, byte[] pic)
        {
            return 平台售后库.单步结果(refund["退款编号"], 平台, "拒绝退款",
                "拒绝原因", refund["拒绝退款原因编号"], "拒绝说明", refund["拒绝退款说明"], "凭证图片", pic);
        }

        /// <summary>批量同意退款（code 不用）</summary>
        /// <param name="refunds">每行一个退款：退款编号</param>
        /// <returns>每个退款一行：退款单号, 是否成功, 描述, 英文描述</returns>
        public DataTable Agreerefund(DataRow shop, DataTable refunds, string code)
        {
            DataTable 结果 = 平台售后库.售后结果();
            foreach (DataRow 行 in refunds.Rows)
                结果.Merge(平台售后库.单步结果(行["退款编号"], 平台, "同意退款"));
            return 结果;
        }
    }
}
