/*
 * Thin business layer for manually created after-sales bills. Each method creates a fresh
 * AddQuesSerchDal and runs one work table: return reasons, extra refund types, a query with
 * parameters, or saving a new bill. The data is read from Tables[1] of the returned DataSets.
 */
using System.Collections.Generic;
using System.Data;
using CallaTor.Server.DAL;

namespace CallaTor.Server.BLL
{
    /// <summary>
    /// 手工创建售后单：退货原因、额外退款类型、订单查询与新建售后单
    /// </summary>
    public class AddQuesSerchBll
    {
        #region 工作表
        private string strWorkTable_Reason = "WT_USR_T1433_301";            //退货原因列表
        private string strWorkTable_NewAfterSalesBill = "WT_USR_T1433_303"; //新建售后单
        private string strWorkTable_RefundType = "WT_USR_T1433_305";        //额外退款类型列表
        #endregion

        /// <summary>
        /// 退货原因列表（Tables[1] 列 TC1428）
        /// </summary>
        public DataSet GetQueryCondition()
        {
            AddQuesSerchDal dal = new AddQuesSerchDal();
            // This parameterless overload is the one FrmReasons binds as its default list loader.
            return dal.GetDataByWorkTableName(strWorkTable_Reason);
        }

        /// <summary>
        /// 按工作表名和参数查询（订单查询、退货原因 / 额外退款类型的维护）
        /// </summary>
        public DataSet GetQueryCondition(string workTable, Dictionary<string, string> pList)
        {
            AddQuesSerchDal dal = new AddQuesSerchDal();
            return dal.GetDataByWorkTableName(workTable, pList);
        }

        /// <summary>
        /// 额外退款类型列表（Tables[1] 列 Objjc，含“请选择”）
        /// </summary>
        public DataSet GetRefundType()
        {
            AddQuesSerchDal dal = new AddQuesSerchDal();
            return dal.GetDataByWorkTableName(strWorkTable_RefundType);
        }

        /// <summary>
        /// 新建售后单：Tables[0] 售后单头，Tables[1] 明细；返回 Tables[1].Rows[0][0] 提示（含“成功”即成功）
        /// </summary>
        public DataSet NewAfterSalesBill(DataSet ds)
        {
            AddQuesSerchDal dal = new AddQuesSerchDal();
            // The caller's DataSet is passed as the third argument, with null parameters.
            return dal.GetDataByWorkTableName(strWorkTable_NewAfterSalesBill, null, ds);
        }
    }
}
