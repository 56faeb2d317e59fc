/*
 * Data access used by the question-order BLL classes. Both methods copy a non-null parameter
 * dictionary into the inherited param collection, make sure wfpuser holds the login user and run
 * the given work table; InsertQuestionDetail also passes its DataSet through
 * WFP_SYS_ExeWTSelectSQLOut.
 */
using System.Data.SqlClient;
using WFPPublic;
using System.Collections.Generic;
using System.Web;
using System.Data;

namespace CallaTor.Server.DAL
{
    public class QuestionSerchDal : EDBPOCBase.DataServerDAL
    {

        #region 问题单查询

        public DataSet GetDataByWorkTableName(string workTableName, Dictionary<string, string> pList)
        {
            // A null pList skips the Clear, so entries already in param stay; the BLLs create a
            // new instance for each call, so nothing carries over between their calls.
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

        public DataSet InsertQuestionDetail(string workTableName, Dictionary<string, string> pList, DataSet temp)
        {
            if(pList != null)
            {
                param.Clear();
                foreach (KeyValuePair<string, string> element in pList)
                {
                    param.Add(element.Key, element.Value);
                }
            }
            // A caller-supplied wfpuser is kept; the login user is added only when the key is
            // missing.
            if (!param.ContainsKey("wfpuser"))
            {
                param.Add("wfpuser", loginuser);
            }
            return WFP_SYS_ExeWTSelectSQLOut(workTableName, temp);
        }
        #endregion
    }
}
