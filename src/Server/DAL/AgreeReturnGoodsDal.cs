/*
 * Data access for the agree-to-return step. Both methods copy the caller's values into the
 * inherited param collection, add the login user as wfpuser when it is missing, and run a work
 * table as a plain select; AgreeReturnGoods also makes sure a 卖家退货地址 entry exists.
 */
using WFPPublic;
using System.Collections.Generic;
using System.Web;
using System.Data;

namespace CallaTor.Server.DAL
{
    class AgreeReturnGoodsDal : EDBPOCBase.DataServerDAL
    {
        public DataSet QueryAgreeReturnGoods(string workTableName,
            Dictionary<string, string> pList)
        {
            // A null pList leaves param as the previous call on this instance left it.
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

            DataSet ds = WTSelectDataSet(workTableName);
            return ds;

        }

        public DataSet AgreeReturnGoods(string workTableName, Dictionary<string, string> pList)
        {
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
            // Added as an empty string only when the caller supplied none, so a given address is
            // never overwritten.
            if(!param.ContainsKey("卖家退货地址"))
            {
                param.Add("卖家退货地址", "");
            }
            DataSet ds = WTSelectDataSet(workTableName);
            return ds;
        }
    }
}
