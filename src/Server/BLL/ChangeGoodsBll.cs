/*
 * Business-layer pass-through for exchange and return-receipt actions: each method hands its
 * arguments unchanged to a DAL and returns that DAL's result. The shop actions and the
 * stored-record methods all go through the one ChangeGoodsDal that each instance holds. The two
 * DataSet submissions instead create a new AgreeRefundDal for every call.
 */
using System.Collections.Generic;
using System.Data;
using CallaTor.Server.DAL;
using static CallaTor.Helper.Common;
using Edb_TianMao;

namespace CallaTor.Server.BLL
{
    public class ChangeGoodsBll
    {
        /// <summary>
        /// Created with the BLL instance and reused by every call below, so all exchange actions on
        /// one BLL share the DAL's single ExchangeService.
        /// </summary>
        ChangeGoodsDal changeGoodsDal = new ChangeGoodsDal();

        #region 接口
        /// <summary>
        /// 拒绝收货
        /// </summary>
        public DataTable RefuseReceiveGoods(DataRow shopDataRow, string disputeid, string refuseReasonId, byte[] leaveMessagePic = null, string Remark = "")
        {
            return changeGoodsDal.RefuseReceiveGoods(shopDataRow, disputeid, refuseReasonId, leaveMessagePic, Remark);
        }

        /// <summary>
        /// 同意换货
        /// </summary>
        public DataTable AgrreChangeGoods(DataRow shopDataRow, string disputeid, string addressID)
        {
            return changeGoodsDal.AgrreChangeGoods(shopDataRow, disputeid, addressID);
        }

        /// <summary>
        /// 拒绝换货
        /// </summary>
        public DataTable RefuseChangeGoods(DataRow shopDataRow, string disputeid, string refuseReasonId, byte[] leaveMessagePic = null, string Remark = "")
        {
            return changeGoodsDal.RefuseChangeGoods(shopDataRow, disputeid, refuseReasonId, leaveMessagePic, Remark);
        }

        /// <summary>
        /// 同意收货
        /// </summary>
        public DataTable AgreeReceiveGoods(DataRow shopDataRow, string disputeid)
        {
            return changeGoodsDal.AgreeReceiveGoods(shopDataRow, disputeid);
        }

        /// <summary>
        /// 获取拒绝收货原因
        /// </summary>
        public DataTable GetRefuseGoodsReason(DataRow shopDataRow, string disputeid)
        {
            return changeGoodsDal.GetRefuseGoodsReason(shopDataRow, disputeid);
        }

        //获取存储的退货单信息
        public DataSet GetShopData(DataSet upds, AfterService afterServiceType, Dictionary<string, string> dic = null)
        {
            // dic may be null; the DAL then starts from an empty parameter set plus wfpuser, and
            // afterServiceType alone picks the work table.
            return changeGoodsDal.GetShopData(upds, afterServiceType, dic);
        }

        //更新退货单信息
        public DataSet UpdataShopData(DataSet upds, AfterService afterServiceType, Dictionary<string, string> dic = null)
        {
            return changeGoodsDal.UpdataShopData(upds, afterServiceType,dic);
        }

        /// <summary>
        /// A new AgreeRefundDal is created per call, and only wfpuser is staged before upds is
        /// passed on with work table WT_USR_T1433_214.
        /// </summary>
        public DataSet AgreeChange(DataSet upds)
        {
            AgreeRefundDal dll = new AgreeRefundDal();
            return dll.AgreeChange("WT_USR_T1433_214", upds);
        }

        /// <summary>
        /// Overload of RefuseReceiveGoods, told apart by its single DataSet argument; it goes
        /// through AgreeRefundDal.AgreeChange with the same work table as AgreeChange above, not
        /// through changeGoodsDal.
        /// </summary>
        public DataSet RefuseReceiveGoods(DataSet upds)
        {
            AgreeRefundDal dll = new AgreeRefundDal();
            return dll.AgreeChange("WT_USR_T1433_214", upds);
        }
        #endregion
    }
}
