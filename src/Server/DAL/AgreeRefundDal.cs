/*
 * Data access for agreeing to refunds and exchanges, and for related store and fare lookups. Every
 * method works through the inherited param collection, which the instance keeps between calls.
 * Some methods clear it first and others do not, so on a reused instance a method that does not
 * clear sees the entries a previous call left. Most ensure wfpuser holds the login user and then
 * run the work table, either as a plain select or with a DataSet through
 * WFP_SYS_ExeWTSelectSQLOut.
 */
using WFPPublic;
using System.Collections.Generic;
using System.Web;
using System.Data;

namespace CallaTor.Server.DAL
{
    class AgreeRefundDal : EDBPOCBase.DataServerDAL
    {
        public DataSet AgreeRefund(string workTableName, Dictionary<string, string> pList)
        {
            // A null pList still clears param, so this overload always starts from an empty set
            // plus wfpuser.
            if(pList!=null)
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
            DataSet ds = WTSelectDataSet(workTableName);
            return ds;
        }
        public DataSet AgreeRefund(string workTableName, DataSet upds)
        {
            // Right after the Clear the check always finds wfpuser missing, so wfpuser is the only
            // entry staged before upds is passed on.
            param.Clear();
            if (!param.ContainsKey("wfpuser"))
            {
                param.Add("wfpuser", loginuser);
            }
            DataSet ds = WFP_SYS_ExeWTSelectSQLOut(workTableName, upds);
            return ds;
        }




        /// <summary>
        /// Same steps as the DataSet overload of AgreeRefund; ChangeGoodsBll calls it with work
        /// table WT_USR_T1433_214.
        /// </summary>
        public DataSet AgreeChange(string workTableName, DataSet upds)
        {
            param.Clear();
            if (!param.ContainsKey("wfpuser"))
            {
                param.Add("wfpuser", loginuser);
            }
            DataSet ds = WFP_SYS_ExeWTSelectSQLOut(workTableName, upds);
            return ds;
        }

        public DataSet AgreeRefund(string workTableName, Dictionary<string, string> pList, DataSet upds)
        {
            // A null pList keeps the entries from an earlier call on this instance; a non-null one
            // replaces them.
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
            DataSet ds = WFP_SYS_ExeWTSelectSQLOut(workTableName, upds);
            return ds;
        }

        public DataSet GetStoreInfoByStoreName(string workTableName, string storeName)
        {
            #region 参数

            // param is not cleared here, so a 店铺名称 left by an earlier call on this instance is
            // kept and storeName is not used; on a new instance, storeName is staged.
            if (!param.ContainsKey("wfpuser"))
            {
                param.Add("wfpuser", loginuser);
            }
            if (!param.ContainsKey("店铺名称"))
            {
                param.Add("店铺名称", storeName);
            }
            #endregion

            DataSet ds = WTSelectDataSet(workTableName);
            return ds;
        }

        /// <summary>
        /// Stages nothing itself and runs with whatever param holds from earlier calls on this
        /// instance.
        /// </summary>
        public DataSet GetSelectedPayFare(string workTableName)
        {
            DataSet ds = WTSelectDataSet(workTableName);
            return ds;
        }

        public DataSet UpdateOrderOfAfterServiceChange(string workTableName, Dictionary<string,string> pList, DataSet upds)
        {
            // Staging is the same as in the three-argument AgreeRefund: a null pList keeps earlier
            // entries.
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
            DataSet ds = WFP_SYS_ExeWTSelectSQLOut(workTableName, upds);
            return ds;

        }
    }
}
