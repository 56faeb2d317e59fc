/*
 * Internal wrapper for refusing returns: both methods create a new RefuseReturnDal and call the
 * same DAL method, the query using the _01 variant of the work table.
 */
using System.Collections.Generic;
using System.Data;

namespace CallaTor.Server.BLL
{
    class RefuseReturnBll
    {
        public DataSet RefuseReturn(Dictionary<string, string> para)
        {
            DAL.RefuseReturnDal dal = new DAL.RefuseReturnDal();
            return dal.RefuseReturn("WT_USR_T1433_208", para);
        }

        public DataSet QueryRefuseReturn(Dictionary<string, string> para)
        {
            DAL.RefuseReturnDal dal = new DAL.RefuseReturnDal();
            return dal.RefuseReturn("WT_USR_T1433_208_01", para);
        }
    }
}
