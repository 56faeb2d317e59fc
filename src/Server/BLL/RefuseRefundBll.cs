/*
 * Internal wrapper for refusing refunds: both methods create a new RefuseRefundDal and call the
 * same DAL method, the query using the _01 variant of the work table.
 */
using System.Collections.Generic;
using System.Data;

namespace CallaTor.Server.BLL
{
    class RefuseRefundBll
    {
        public DataSet RefuseRefund(Dictionary<string, string> para)
        {
            DAL.RefuseRefundDal dal = new DAL.RefuseRefundDal();
            return dal.RefuseRefund("WT_USR_T1433_212", para);
        }

        public DataSet QueryRefuseRefund(Dictionary<string, string> para)
        {
            DAL.RefuseRefundDal dal = new DAL.RefuseRefundDal();
            return dal.RefuseRefund("WT_USR_T1433_212_01", para);
        }
    }
}
