/*
 * Business-layer calls for the unsent question-order screen. Each method creates a new
 * QuestionSerchDal, runs one work table from the WT_USR_T1435 family, stores the DAL's err in Err
 * and returns the DataSet. Nothing but Err is kept between calls.
 */
using System.Collections.Generic;
using System.Data;

namespace CallaTor.Server.BLL
{
    public class QuestionUnSendBll
    {
        #region 订单设置
        /// <summary>
        /// Work table names for the condition list, the question list and its details;
        /// UpdateQuestion uses an inline literal instead.
        /// </summary>
        private string strWorkTable_QueryCondition = "WT_USR_T1435_101";
        private string strWorkTable_QueryQuestion = "WT_USR_T1435_103";
        private string strWorkTable_QueryDetail = "WT_USR_T1435_105";

        //获取查询条件
        public DataSet GetQueryCondition()
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            // With a null parameter list, the new DAL stages only wfpuser.
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName(strWorkTable_QueryCondition, null);
            Err = dalQuestionSerch.err;
            return ds;
        }
        #region 问题单未发信息界面功能
        public DataSet GetQuestionList(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName(strWorkTable_QueryQuestion, pList);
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
        //更改发货状态
        public DataSet UpdateQuestion(Dictionary<string, string> pList)
        {
            Server.DAL.QuestionSerchDal dalQuestionSerch = new Server.DAL.QuestionSerchDal();
            DataSet ds = dalQuestionSerch.GetDataByWorkTableName("WT_USR_t1435_107", pList);
            Err = dalQuestionSerch.err;
            return ds;
        }
        /// <summary>
        /// Has no initializer, so Err is null until the first method call; this class's setter
        /// assigns every value it is given.
        /// </summary>
        private string err;
        public string Err
        {
            get { return err; }
            set { err = value; }
        }
        #endregion


        #endregion
    }
}
