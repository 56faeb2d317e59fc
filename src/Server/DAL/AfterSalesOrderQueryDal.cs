/*
 * Data access for after-sales order queries and return-detail updates; values are staged in the
 * inherited param collection before each base-class work table call.
 */
using WFPPublic;
using System.Collections.Generic;
using System.Web;
using System.Data;

namespace CallaTor.Server.DAL
{
    public class AfterSalesOrderQueryDal : EDBPOCBase.DataServerDAL
    {
        //获取对应工作表数据
        public DataSet GetDataByWorkTableName(string workTableName)
        {
            return WTSelectDataSet(workTableName);
        }

        public DataSet GetDataByWorkTableName(string workTableName, Dictionary<string, string> param)
        {
            // Stores the caller's dictionary itself, not a copy, so later Clear or Add calls on
            // this instance, such as those in UpdateReturnDetails, change that same dictionary.
            this.param = param;
            return WTSelectDataSet(workTableName);
        }

        public DataSet UpdateReturnDetails(string workTableName,Dictionary<string,string> pList,DataSet ds)
        {
            // With a null pList, param keeps its earlier entries. The defaults below fill only
            // missing keys, so caller values win; a pList without 收货类型 gets 收货类型 = 正常收货.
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
            if (!param.ContainsKey("收货类型"))
            {
                param.Add("收货类型", "正常收货");
            }
            DataSet dt = WFP_SYS_ExeWTSelectSQLOut(workTableName, ds);
            return dt;
        }
    }
}
