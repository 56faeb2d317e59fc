/*
 * Data access for refusing returns: param is rebuilt from pList, or emptied when pList is null,
 * and then wfpuser and 图片名称 entries are ensured before the work table runs as a plain select.
 */
using WFPPublic;
using System.Collections.Generic;
using System.Web;
using System.Data;

namespace CallaTor.Server.DAL
{
    class RefuseReturnDal : EDBPOCBase.DataServerDAL
    {
        public DataSet RefuseReturn(string workTableName, Dictionary<string, string> pList)
        {
            if (pList != null)
            {
                param.Clear();
                foreach (KeyValuePair<string, string> element in pList)
                {
                    param.Add(element.Key, element.Value);
                }
            }
            else
            {
                param.Clear();
            }
            if (!param.ContainsKey("wfpuser"))
            {
                param.Add("wfpuser", loginuser);
            }
            // A caller-supplied 图片名称 is kept; otherwise the key is added with an empty string.
            if (!param.ContainsKey("图片名称"))
            {
                param.Add("图片名称", "");
            }
            DataSet ds = WTSelectDataSet(workTableName);
            return ds;
        }
    }
}
