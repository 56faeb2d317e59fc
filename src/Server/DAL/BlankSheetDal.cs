/*
 * Data access that stages caller parameters in the inherited param collection before running a
 * work table, as a plain select or with a DataSet through WFP_SYS_ExeWTSelectSQLOut.
 */
using WFPPublic;
using System.Collections.Generic;
using System.Web;
using System.Data;

namespace CallaTor.Server.DAL
{
    public class BlankSheetDal : EDBPOCBase.DataServerDAL
    {
        public DataSet GetDataByWorkTableName(string workTableName, Dictionary<string, string> pList)
        {
            // A null pList keeps earlier entries; in both cases wfpuser is ensured before the
            // select.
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
            return WTSelectDataSet(workTableName);
        }

        public DataSet GetDataByWorkTableName(string workTableName, Dictionary<string, string> pList,DataSet ds)
        {

            // Always cleared, and no wfpuser is added here, so only pList's entries reach the
            // call; a null or empty pList means none at all.
            param.Clear();
            if (pList != null && pList.Count > 0)
            {
                foreach (KeyValuePair<string, string> element in pList)
                {
                    param.Add(element.Key, element.Value);
                }
            }
            return WFP_SYS_ExeWTSelectSQLOut(workTableName, ds);
        }

    }
}
