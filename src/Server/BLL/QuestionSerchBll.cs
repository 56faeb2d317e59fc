/*
 * Business-layer entry points for the question-order screens. Every public method creates a new
 * QuestionSerchDal, runs one work table named by a field or an inline literal, copies the DAL's
 * err text into Err and returns the DataSet. Because each call gets its own DAL, parameters never
 * carry over between calls, and Err reflects only the most recent call. GetQuestionList adds a
 * retry: a recipient or phone search that finds nothing is repeated with the encrypted value.
 * InsertQuestionDetail is the method that also submits a DataSet.
 */
using System.Collections.Generic;
using System.Data;
using WFPSecurity;

namespace CallaTor.Server.BLL
{
    public class QuestionSerchBll
    {
        #region 订单设置
        /// <summary>
        /// Error text copied from the DAL after each call; it is overwritten every time, including
        /// with an empty or null value the DAL reports.
        /// </summary>
        public string Err
        {
            get { return err; }
            set
            {
                if (err == value)
                { return; }
                else
                { err = value; }
            }
        }
        /// <summary>
        /// Work table names, one per operation; several methods below use inline literals instead
        /// of fields.
        /// </summary>
        private string strWorkTable_QueryCondition = "WT_USR_T1433_101";
        private string strWorkTable_QueryQuestion = "WT_USR_T1433_103";
        private string strWorkTable_QueryDetail = "WT_USR_T1433_105";

        private string strWorkTable_SourceOrder = "WT_USR_T1433_107";
        private string strWorkTable_UpdateQuestion = "WT_USR_T1433_110";
        private string strWorkTable_GetProductList = "WT_USR_T1433_111";
        private string strWorkTable_Question作废 = "WT_USR_T1433_116";
        private string strWorkTable_AddQuestionDetail = "WT_USR_T1433_122";
        private string strWorkTable_DeleteQuestionDetail = "WT_USR_T1433_120";
        private string strWorkTable_UpdateQuestionDetail = "WT_USR_T1433_118";

        private string strWorkTable_AddLogs = "WT_USR_T1433_62";

        /// <summary>
        /// Backing field for Err; the initializer makes Err read as an empty string until the first
        /// call.
        /// </summary>
        private string err = "";

        public DataSet GetQueryCondition()
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            // A null parameter list makes the DAL skip its Clear; since the DAL is new, it only
            // gains wfpuser before the query.
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName(strWorkTable_QueryCondition, null);
            Err = dalQuestionSerch.err;
            return ds;
        }
        public DataSet GetBatchCondition()
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName("WT_USR_T1433_06", null);
            Err = dalQuestionSerch.err;
            return ds;
        }

        public DataSet GetQuestionList(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            // The first search uses the value exactly as the caller gave it.
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName(strWorkTable_QueryQuestion, pList);
            // pList must contain 条件, and 值 for the retry, otherwise the indexer throws
            // KeyNotFoundException. Only the conditions 收货人 and 手机号 are ever retried.
            if (pList["条件"] == "收货人" || pList["条件"] == "手机号")
            {
                // Retries when the DataSet is null or its second table (index 1) has no rows; a
                // non-null result with fewer than two tables makes Tables[1] throw. Example: 条件 =
                // 手机号 with no rows in Tables[1] leads to a second query with the encrypted value.
                if (ds == null || ds.Tables[1].Rows.Count == 0)
                {
                    // The value is trimmed, encrypted with SecurityUtil.Encrypt and written back
                    // into the caller's dictionary, so after the call pList["值"] holds the
                    // encrypted text; " abc " becomes the encryption of "abc".
                    pList["值"] = SecurityUtil.Encrypt(pList["值"].Trim()).Value;

                    // Uses the same DAL instance; because pList is non-null, the DAL clears and
                    // refills param, so the encrypted value replaces the plain one. This second
                    // result is returned even if it is also empty.
                    ds = dalQuestionSerch.GetDataByWorkTableName(strWorkTable_QueryQuestion, pList);
                }
            }
            // Err is read after any retry, so it reflects the second query when one ran.
            Err = dalQuestionSerch.err;
            return ds;
        }

        /// <summary>
        /// Uses an inline work table name, as do GetBatchExchaged and GetCustomProperties; the last
        /// of these reads from the WT_USR_T1435 family.
        /// </summary>
        public DataSet GetBatchRefund(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName("WT_USR_T1433_05", pList);
            Err = dalQuestionSerch.err;
            return ds;
        }
        public DataSet GetBatchExchaged(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName("WT_USR_T1433_66", pList);
            Err = dalQuestionSerch.err;
            return ds;
        }
        public DataSet GetCustomProperties(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName("WT_USR_T1435_106", pList);
            Err = dalQuestionSerch.err;
            return ds;
        }
        public DataSet GetQuestionDetailList(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName(strWorkTable_QueryDetail, pList);
            Err = dalQuestionSerch.err;
            return ds;
        }

        public DataSet GetSourceOrderList(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName(strWorkTable_SourceOrder, pList);
            Err = dalQuestionSerch.err;
            return ds;
        }
        public DataSet UpdateQuestion(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName(strWorkTable_UpdateQuestion, pList);
            Err = dalQuestionSerch.err;
            return ds;
        }
 
        public DataSet Question作废(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName(strWorkTable_Question作废, pList);
            Err = dalQuestionSerch.err;
            return ds;
        }

        public DataSet GetProductList(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName(strWorkTable_GetProductList, pList);
            Err = dalQuestionSerch.err;
            return ds;
        }

        /// <summary>
        /// temp is set on the DAL's updata member and also passed as the DataSet argument; the DAL
        /// stages pList and wfpuser and then hands temp on with work table WT_USR_T1433_122.
        /// </summary>
        public DataSet InsertQuestionDetail(Dictionary<string, string> pList, DataSet temp)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            dalQuestionSerch.updata = temp;
            DataSet ds = dalQuestionSerch.InsertQuestionDetail(strWorkTable_AddQuestionDetail, pList, temp);
            Err = dalQuestionSerch.err;
            return ds;
        }
        public DataSet DeleteQuestionDetail(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName(strWorkTable_DeleteQuestionDetail, pList);
            Err = dalQuestionSerch.err;
            return ds;
        }
        public DataSet UpdateQuestionDetail(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName(strWorkTable_UpdateQuestionDetail, pList);
            Err = dalQuestionSerch.err;
            return ds;
        }

        public DataSet AddLogs(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName(strWorkTable_AddLogs, pList);
            Err = dalQuestionSerch.err;
            return ds;
        }


        //01 进入页面获取关键信息
        public DataSet GetKeyInfo(string orderID)
        {
            // The key-info work table receives a single caller value, the question number under
            // 问题单号, plus the wfpuser entry the DAL adds.
            Dictionary<string, string> pList = new Dictionary<string, string>();
            pList.Add("问题单号", orderID);

            CallaTor.Server.DAL.QuestionSerchDal t = new DAL.QuestionSerchDal();
            DataSet ds = t.GetDataByWorkTableName("WT_USR_T1433_67", pList);
            Err = t.err;

            return ds;
        }

        #endregion


    }
}
