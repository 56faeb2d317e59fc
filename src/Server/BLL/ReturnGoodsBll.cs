/*
 * Internal wrapper for return-goods receipt: each call creates a new ReturnGoodsDal; the update
 * submits ds with work table WT_USR_T1433_204, and the query reads WT_USR_T1433_202.
 */
using System.Collections.Generic;
using System.Data;

namespace CallaTor.Server.BLL
{
    class ReturnGoodsBll
    {
        public DataSet UpdateReturnGoods(Dictionary<string, string> para,
            DataSet ds)
        {
            DAL.ReturnGoodsDal dal = new DAL.ReturnGoodsDal();
            return dal.UpdateReturnGoods("WT_USR_T1433_204", para, ds);
        }

        public DataSet QueryReturnGoods(Dictionary<string, string> para)
        {
            DAL.ReturnGoodsDal dal = new DAL.ReturnGoodsDal();
            return dal.QueryReturnGoods("WT_USR_T1433_202", para);
        }
    }
}
