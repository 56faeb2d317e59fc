/*
 * Data access for exchange disputes, in two parts. The action methods forward the shop row,
 * dispute id and reason or address to an Edb_TianMao.ExchangeService held by the instance and
 * return its DataTable unchanged; they do not touch param. GetShopData and UpdataShopData instead
 * rebuild param from dic plus the login user, map the AfterService value to a work table name, and
 * pass upds with it to WFP_SYS_ExeWTSelectSQLOut.
 */
using System.Collections.Generic;
using System.Data;
using static CallaTor.Helper.Common;
using WFPPublic;
using System.Windows.Forms;
using Newtonsoft.Json;
using Edb_TianMao;

namespace CallaTor.Server.DAL
{
    public class ChangeGoodsDal : EDBPOCBase.DataServerDAL
    {
        #region 参数
        /// <summary>
        /// One service object per DAL instance, reused by every action call.
        /// </summary>
        Edb_TianMao.ExchangeService exChange = new Edb_TianMao.ExchangeService();
        //拒绝收货工作表
        string refuseReceiveGoodsWorkTable = "WT_USR_T1433_216";
        //同意收货工作表
        string agreeReceiveGoodsWorkTable = "WT_USR_T1433_66_01";

        //同意换货界面工作表
        string agrreChangeGoodsWorkTable = "";

        //拒绝换货界面工作表
        string refuseChangeGoodsWorkTable = "";
        #endregion

        #region 接口
        /// <summary>
        /// 拒绝收货
        /// </summary>
        public DataTable RefuseReceiveGoods(DataRow shopDataRow, string disputeid, string refuseReasonId, byte[] leaveMessagePic = null, string Remark = "")
        {
            // The optional leaveMessagePic and Remark default to null and "" and are passed on as
            // given.
            return exChange.RefuseReturnGoods(shopDataRow, disputeid, refuseReasonId, leaveMessagePic, Remark);
        }

        /// <summary>
        /// 同意换货
        /// </summary>
        public DataTable AgrreChangeGoods(DataRow shopDataRow, string disputeid, string addressID)
        {
            return exChange.AgreeExchange(shopDataRow, disputeid, addressID);
        }

        /// <summary>
        /// 拒绝换货
        /// </summary>
        public DataTable RefuseChangeGoods(DataRow shopDataRow, string disputeid, string refuseReasonId, byte[] leaveMessagePic = null, string Remark = "")
        {
           return exChange.RefuseExchange(shopDataRow, disputeid, refuseReasonId, leaveMessagePic, Remark);
        }

        /// <summary>
        /// 同意收货
        /// </summary>
        public DataTable AgreeReceiveGoods(DataRow shopDataRow, string disputeid)
        {
            return exChange.AgreeReturnGoods(shopDataRow, disputeid);
        }

        /// <summary>
        /// 获取拒绝收货原因
        /// </summary>
        public DataTable GetRefuseGoodsReason(DataRow shopDataRow, string disputeid)
        {
           return exChange.GetRefuseReason(shopDataRow, disputeid);
        }

        //获取存储的退货单信息
        public DataSet GetShopData(DataSet upds, AfterService afterServiceType, Dictionary<string, string> dic = null)
        {
            // A null dic still clears param, so each call starts from an empty set; wfpuser is
            // then added unless dic supplied it.
            if (dic != null)
            {
                param.Clear();
                foreach (KeyValuePair<string, string> element in dic)
                {
                    param.Add(element.Key, element.Value);
                }
            }
            else
            {
                param.Clear();
            }
            if (!param.ContainsKey("wfpuser"))
            {
                param.Add("wfpuser", loginuser);
            }

            string wt = string.Empty;
            // Matches on the enum member's name text from ToString, so renaming an AfterService
            // member sends it to default. Example: a value whose name is 同意收货 selects
            // WT_USR_T1433_66_01.
            switch (afterServiceType.ToString())
            {
                case "同意换货":
                    wt = "";
                    break;
                case "拒绝换货":
                    wt = "";
                    break;
                case "同意收货":
                    wt = "WT_USR_T1433_66_01";
                    break;
                case "拒绝收货":
                    wt = "WT_USR_T1433_216";
                    break;
                default:
                    break;
            }
            DataSet ds = WFP_SYS_ExeWTSelectSQLOut(wt, upds);
            return ds;
        }

        //更新退货单信息
        public DataSet UpdataShopData(DataSet upds, AfterService afterServiceType, Dictionary<string, string> dic = null)
        {
            // Staging is the same as in GetShopData: param is rebuilt from dic or emptied, and
            // wfpuser is ensured.
            if (dic != null)
            {
                param.Clear();
                foreach (KeyValuePair<string, string> element in dic)
                {
                    param.Add(element.Key, element.Value);
                }
            }
            else
            {
                param.Clear();
            }
            if (!param.ContainsKey("wfpuser"))
            {
                param.Add("wfpuser", loginuser);
            }

            string wt = string.Empty;
            // Same mapping as GetShopData except for 拒绝换货, which here selects WT_USR_T1433_218.
            switch (afterServiceType.ToString())
            {
                case "同意换货":
                    wt = "";
                    break;
                case "拒绝换货":
                    wt = "WT_USR_T1433_218";
                    break;
                case "同意收货":
                    wt = "WT_USR_T1433_66_01";
                    break;
                case "拒绝收货":
                    wt = "WT_USR_T1433_216";
                    break;
                default:
                    break;
            }
            DataSet ds = WFP_SYS_ExeWTSelectSQLOut(wt, upds);
            return ds;
        }
        #endregion
    }
}
