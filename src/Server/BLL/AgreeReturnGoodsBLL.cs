/*
 * Passes the return-goods approval steps straight to AgreeReturnGoodsDal. One call loads the entry
 * data from WT_USR_T1433_205, and the other submits the approval to WT_USR_T1433_206 using the
 * same kind of parameter dictionary.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CallaTor.Properties;
using CallaTor.Server.DAL;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Edb_TianMao;
using System.Windows.Forms;
using CallaTor.Helper;
using CallaTor.Views;
namespace CallaTor.Server.BLL
{
    /// <summary>
    /// Has no fields; each call builds its own DAL object.
    /// </summary>
    internal class AgreeReturnGoodsBll
    {
        /// <summary>
        /// 查询需要录入同意退货录入信息
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataSet QueryAgreeReturnGoods(Dictionary<string, string> para)
        {
            AgreeReturnGoodsDal arDal = new AgreeReturnGoodsDal();
            return arDal.QueryAgreeReturnGoods("WT_USR_T1433_205", para);
        }
        /// <summary>
        /// 同意退货 调用接口更新问题单
        /// </summary>
        /// <param name="para"></param>
        /// <returns></returns>
        public DataSet AgreeReturnGoods(Dictionary<string, string> para)
        {
            AgreeReturnGoodsDal arDal = new AgreeReturnGoodsDal();
            return arDal.AgreeReturnGoods("WT_USR_T1433_206", para);
        }
    }
}
