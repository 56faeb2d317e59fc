/*
 * Data access for return-goods receipt. UpdateReturnGoods submits a DataSet through
 * WFP_SYS_ExeWTSelectSQLOut, and QueryReturnGoods runs a plain select; both first copy the
 * caller's parameters into the inherited param collection and ensure wfpuser.
 */
using WFPPublic;
using System.Collections.Generic;
using System.Web;
using System.Data;
using WFPSecurity;

namespace CallaTor.Server.DAL
{
    class ReturnGoodsDal : EDBPOCBase.DataServerDAL
    {
        public DataSet UpdateReturnGoods(string workTableName, Dictionary<string, string> pList, DataSet ds)
        {
            // A null pList leaves entries from an earlier call on this instance, though
            // ReturnGoodsBll creates a new instance for each call.
            if (pList != null)
            {
                param.Clear();
                foreach (KeyValuePair<string, string> element in pList)
                {
                    param.Add(element.Key, element.Value);
                }
            }
            if(!param.ContainsKey("wfpuser"))
            {
                param.Add("wfpuser", loginuser);
            }
            // Callers that omit 收货类型 get 正常收货; a supplied value is kept.
            if(!param.ContainsKey("收货类型"))
            {
                param.Add("收货类型", "正常收货");
            }
            DataSet dt = WFP_SYS_ExeWTSelectSQLOut(workTableName, ds);
            return dt;
        }


        public DataSet QueryReturnGoods(string workTableName, Dictionary<string, string> pList)
        {
            // Same staging as UpdateReturnGoods, but without the 收货类型 default.
            if (pList != null)
            {
                param.Clear();
                foreach (KeyValuePair<string, string> element in pList)
                {
                    param.Add(element.Key, element.Value);
                }
            }
            if (!param.ContainsKey("wfpuser"))
            {
                param.Add("wfpuser", loginuser);
            }

            DataSet dt = WTSelectDataSet(workTableName);
            return dt;
        }
    }
}
