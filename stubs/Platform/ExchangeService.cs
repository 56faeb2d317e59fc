// Stand-in (not the real thing) for the Tmall open-API library's exchange service (Edb_TianMao.ExchangeService).
// It answers from the local platform store (PlatformStore.cs) instead of calling Tmall.
using System.Data;
using System.Linq;
using PlatformStandIn;

namespace Edb_TianMao
{
    /// <summary>
    /// 天猫换货接口：按 disputeid（平台售后单的 退款编号）办理换货单；返回 操作结果, 错误描述, 原始返回结果
    /// </summary>
    public class ExchangeService
    {
        static readonly string[] 平台 = { "天猫" };

        /// <summary>办一步并以换货接口的返回表作答</summary>
        static DataTable 办(string disputeid, string 步骤名, params object[] 列和值)
        {
            string 描述, 英文描述;
            bool 成功 = 平台售后库.办理(disputeid, 平台, 步骤名, out 描述, out 英文描述, 列和值);
            return 平台售后库.换货结果(disputeid, 成功, 描述, 英文描述);
        }

        /// <summary>同意换货（买家退货寄往 addressID）</summary>
        public DataTable AgreeExchange(DataRow shopDataRow, string disputeid, string addressID)
        {
            return 办(disputeid, "同意换货", "退货地址编号", addressID);
        }

        /// <summary>拒绝换货</summary>
        public DataTable RefuseExchange(DataRow shopDataRow, string disputeid, string refuseReasonId, byte[] leaveMessagePic, string remark)
        {
            return 办(disputeid, "拒绝换货", "拒绝原因", refuseReasonId, "拒绝说明", remark, "凭证图片", leaveMessagePic);
        }

        /// <summary>同意收货（买家退回的货已收到）</summary>
        public DataTable AgreeReturnGoods(DataRow shopDataRow, string disputeid)
        {
            return 办(disputeid, "同意收货");
        }

        /// <summary>拒绝收货</summary>
        public DataTable RefuseReturnGoods(DataRow shopDataRow, string disputeid, string refuseReasonId, byte[] leaveMessagePic, string remark)
        {
            return 办(disputeid, "拒绝收货", "拒绝原因", refuseReasonId, "拒绝说明", remark, "凭证图片", leaveMessagePic);
        }

        /// <summary>平台为该换货单提供的拒绝原因：每个原因一行，另有 拒绝原因编号, 拒绝原因 两列</summary>
        public DataTable GetRefuseReason(DataRow shopDataRow, string disputeid)
        {
            string 描述, 英文描述;
            DataRow 单 = 平台售后库.核对(disputeid, 平台, "获取拒绝原因", out 描述, out 英文描述);
            DataTable 表 = 平台售后库.换货结果(disputeid, 单 != null, 描述, 英文描述);
            表.Columns.Add("拒绝原因编号");
            表.Columns.Add("拒绝原因");
            if (单 == null)
                return 表;
            object[] 模板 = 表.Rows[0].ItemArray;
            表.Rows.Clear();
            foreach (string[] 原因 in 单["可选拒绝原因"].ToString().Split('|').Select(s => s.Split(new[] { ':' }, 2)))
                表.Rows.Add(模板[0], 模板[1], 模板[2], 原因[0], 原因[1]);
            return 表;
        }
    }
}
