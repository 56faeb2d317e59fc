/*
 * Data-access helper that stages caller parameters in the inherited param collection and then runs
 * a named work table, either as a plain select or, with a DataSet, through
 * WFP_SYS_ExeWTSelectSQLOut. It never adds wfpuser itself.
 */
using WFPPublic;
using System.Collections.Generic;
using System.Web;
using System.Data;

namespace CallaTor.Server.DAL
{
    public class AddQuesSerchDal : EDBPOCBase.DataServerDAL
    {
        /// <summary>
        /// Runs with whatever param already holds; nothing is cleared or added.
        /// </summary>
        public DataSet GetDataByWorkTableName(string workTableName)
        {
            return WTSelectDataSet(workTableName);
        }

        /// <summary>
        /// pList must not be null, because a foreach over a null dictionary throws
        /// NullReferenceException. Entries from earlier calls are cleared first.
        /// </summary>
        public DataSet GetDataByWorkTableName(string workTableName, Dictionary<string, string> pList)
        {
            param.Clear();
            foreach (KeyValuePair<string, string> element in pList)
            {
                param.Add(element.Key, element.Value);
            }
            return WTSelectDataSet(workTableName);
        }

        public DataSet GetDataByWorkTableName(string workTableName, Dictionary<string, string> pList, DataSet ds)
        {
            // param is cleared unconditionally, so a null or empty pList leaves no parameters at
            // all.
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
