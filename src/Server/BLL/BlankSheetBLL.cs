/*
 * Wraps the 补货单 database operations. Each method picks one of the work-table names held in the
 * fields and sends it, with a parameter dictionary and sometimes a DataSet, to BlankSheetDal or
 * AddQuesSerchDal. After the BlankSheetDal calls and GetQuestionAndDetial, the DAL's err text is
 * copied into Err, which is shared instance state, so it must be read right after the call it
 * belongs to. NewAfterSalesBill and UpdateBlankSheetInfo leave Err unchanged.
 */
using System.Collections.Generic;
using System.Data;
using CallaTor.Server.DAL;
using System.Data.SqlClient;
namespace CallaTor.Server.BLL
{
    /// <summary>
    /// 补货单。1、退货入库单操作的待补货订单也要可以自动生成补货单（退货入库单的按钮）2、补货单取消（补货单列表中取消）
    /// 1、更新补货单信息   2、更新店铺订单信息  3、更新出库仓信息 4、处理订单暂不发货数量，店铺订单发货数量，店铺订单在途发货的数量
    /// 5、处理 实际发货数量，入库数量，入库金额  6、如果売号mark为A则增加一个对应2-6步骤   7、更新条码库存表的：添加在途数量为修改后的补货数量和售后单--待补货列表--01中的备货数量 
    /// 如果 是手动取消的情况:需要操作：1、补货单状态 2、退货详情中的补货状态 3、增加备货ID=0 对应仓库的新条码库存数记录   4、更新问题单的订单ID，订单编号为0
    /// </summary>
    public class BlankSheetBll
    {

        /// <summary>
        /// These private names select the work tables for queries and updates; changing one
        /// redirects every method that uses it.
        /// </summary>
        private string strWorkTable_BlackCondition = "WT_USR_T1437_001";
        private string strWorkTable_BlackSheetList = "WT_USR_T1437_002";
        private string strWorkTable_BlackSheetDetail = "WT_USR_T1437_003";
        private string strWorkTable_InsertBlackSheet = "WT_USR_T1437_004";
        private string strWorkTable_MarksBlackState = "WT_USR_T1437_005";
        private string strWorkTable_UpBlankSheetInfo = "WT_USR_T1437_006";
        private string strWorkTable_SelectProductOne = "WT_USR_T1437_007";
        private string strWorkTable_SelectBlankInfo = "WT_USR_T1437_008";
        private string strWorkTable_UPBlankInfo = "WT_USR_T1437_009";

        /// <summary>
        /// These names are public and writable, so a caller can replace them; the matching methods
        /// use whatever value is present at call time.
        /// </summary>
        public string strWorkTable_BlankCreateRK = "WT_USR_T1437_010";
        public string strWorkTable_GetQueAndDet = "WT_USR_T1437_011";
        public string strWorkTable_GetQuestionDet = "WT_USR_T1437_012";
        public string strWorkTable_GetBlankGLQuestion = "WT_USR_T1437_013";
        public string strWorkTable_ValiBlankGLQuestion = "WT_USR_T1437_017";

        /// <summary>
        /// Starts empty and is overwritten by each method that copies a DAL's err, so a message
        /// from one call is lost after the next such call.
        /// </summary>
        private string err = "";
        public string Err
        {
            get { return err; }
            set { err = value; }
        }

        /// <summary>
        /// 1：获取查询条件中的主管，售后人员
        /// </summary>
        /// <returns></returns>
        public DataSet GetBlankCondition()
        {
            BlankSheetDal bsDal = new BlankSheetDal();
            // Passes null instead of a parameter dictionary, so this lookup is sent without
            // conditions.
            DataSet ds = bsDal.GetDataByWorkTableName(strWorkTable_BlackCondition, null);
            Err = bsDal.err;
            return ds;
        }
        /// <summary>
        /// 2：补货单列表
        /// </summary>
        /// <param name="pList"></param>
        /// <returns></returns>
        public DataSet GetBlankSheetList(Dictionary<string, string> pList)
        {
            BlankSheetDal bsDal = new BlankSheetDal();
            // The list, detail and lookup queries share one pattern: create a DAL, query by
            // work-table name, copy err into Err, and return the DataSet unchanged.
            DataSet ds = bsDal.GetDataByWorkTableName(strWorkTable_BlackSheetList, pList);
            Err = bsDal.err;
            return ds;
        }
        /// <summary>
        /// 3：补货单明细
        /// </summary>
        /// <param name="pList"></param>
        /// <returns></returns>
        public DataSet GetBlankSheetDetails(Dictionary<string, string> pList)
        {
            BlankSheetDal bsDal = new BlankSheetDal();
            DataSet ds = bsDal.GetDataByWorkTableName(strWorkTable_BlackSheetDetail, pList);
            Err = bsDal.err;
            return ds;
        }
        /// <summary>
        /// 4:售后单添加-新增补货单
        /// </summary>
        /// <param name="upSet"></param>
        /// <returns></returns>
        public DataSet NewAfterSalesBill(DataSet upSet)
        {
            AddQuesSerchDal afsDal = new AddQuesSerchDal();
            // Err is not set here, so after this call it still holds the text from the previous
            // call on this instance.
            DataSet ds = afsDal.GetDataByWorkTableName(strWorkTable_InsertBlackSheet, null, upSet);
            return ds;
        }
        /// <summary>
        /// 5.1、处理补货状态标记为A-未处理的
        /// </summary>
        /// <param name="pList"></param>
        /// <returns></returns>
        public DataSet MarksBlackState(Dictionary<string, string> pList)
        {
            BlankSheetDal bsDal = new BlankSheetDal();
            // The status update sends only the dictionary and returns the DAL's DataSet as is.
            DataSet ds = bsDal.GetDataByWorkTableName(strWorkTable_MarksBlackState, pList);
            Err = bsDal.err;
            return ds;
        }
        /// <summary>
        /// 5.2:更新补货单明细的详情 补货单更新时及执行在途发货的操作
        /// </summary>
        /// <param name="pList"></param>
        /// <returns></returns>
        public DataSet UpBlackSheetInfo(Dictionary<string, string> pList)
        {
            BlankSheetDal bsDal = new BlankSheetDal();
            DataSet ds = bsDal.GetDataByWorkTableName(strWorkTable_UpBlankSheetInfo, pList);
            Err = bsDal.err;
            return ds;
        }

        /// <summary>
        /// 6.1:根据getid得到条码详情
        /// </summary>
        /// <param name="pList"></param>
        /// <returns></returns>
        public DataSet SelectProductOne(Dictionary<string, string> pList)
        {
            BlankSheetDal bsDal = new BlankSheetDal();
            DataSet ds = bsDal.GetDataByWorkTableName(strWorkTable_SelectProductOne, pList);
            Err = bsDal.err;
            return ds;
        }
        /// <summary>
        /// 6.2:根据补货单ID查询其详情
        /// </summary>
        /// <param name="pList"></param>
        /// <returns></returns>
        public DataSet GetBlankSheetInfo(Dictionary<string, string> pList)
        {
            BlankSheetDal bsDal = new BlankSheetDal();
            DataSet ds = bsDal.GetDataByWorkTableName(strWorkTable_SelectBlankInfo, pList);
            Err = bsDal.err;
            return ds;
        }

        /// <summary>
        /// 6.3：更新补货单，明细
        /// </summary>
        /// <param name="pList"></param>
        /// <param name="upset"></param>
        /// <returns></returns>
        public DataSet UpdateBlankSheetInfo(Dictionary<string, string> pList, DataSet upset)
        {
            AddQuesSerchDal afsDal = new AddQuesSerchDal();
            // Like NewAfterSalesBill, this leaves Err as it was.
            DataSet ds = afsDal.GetDataByWorkTableName(strWorkTable_UPBlankInfo, pList, upset);
            return ds;
        }
        ///<summary>
        /// 处理退货入库
        /// </summary>
        /// <param name="pList"></param>
        /// <param name="dsQues"></param>
        /// <returns></returns>
        public DataSet GetQuestionAndDetial(Dictionary<string, string> pList, DataSet dsQues)
        {
            AddQuesSerchDal afsDal = new AddQuesSerchDal();
            // Uses AddQuesSerchDal but, unlike the other two methods on that DAL, copies its err
            // into Err.
            DataSet ds = afsDal.GetDataByWorkTableName(strWorkTable_GetQueAndDet, pList, dsQues);
            Err = afsDal.err;
            return ds;
        }

        /// <summary>
        /// 当补货入库时调用该函数，函数根据退货入库单ID 创建补货单 并处理补货状态
        /// </summary>
        /// <param name="pList"></param>
        /// <returns></returns>
        public DataSet BlankCreateRK(Dictionary<string, string> pList)
        {
            BlankSheetDal bsDal = new BlankSheetDal();
            // Only the dictionary is sent; the creation of the 补货单 and the state changes happen on
            // the database side.
            DataSet ds = bsDal.GetDataByWorkTableName(strWorkTable_BlankCreateRK, pList);
            Err = bsDal.err;
            return ds;
        }

        /// <summary>
        /// 根据售后处理单查询问题详情信息，再去入库单
        /// </summary>
        /// <param name="pList"></param>
        /// <returns></returns>
        public DataSet GetQuestionDetialInfo(Dictionary<string, string> pList)
        {
            BlankSheetDal bsDal = new BlankSheetDal();
            DataSet ds = bsDal.GetDataByWorkTableName(strWorkTable_GetQuestionDet, pList);
            Err = bsDal.err;
            return ds;
        }

        /// <summary>
        /// 根据售后处理单查询问题详情信息后为问题单和详情生成关联，其详情分别为A B
        /// </summary>
        /// <param name="pList"></param>
        /// <returns></returns>
        public DataSet BlankGLQuestion(Dictionary<string, string> pList, DataSet dsDetail)
        {
            BlankSheetDal bsDal = new BlankSheetDal();
            // Sends the parameters together with the detail DataSet, so the link is built from the
            // rows the caller passes.
            DataSet ds = bsDal.GetDataByWorkTableName(strWorkTable_GetBlankGLQuestion, pList, dsDetail);
            Err = bsDal.err;
            return ds;
        }
        /// <summary>
        /// 校验售后处理单的条件是否达到添加补货的条件，由于with中不能插入表，  所欲在这专做一条查询
        /// 在执行关联的时候，一起检查
        /// </summary>
        /// <param name="dsDetail"></param>
        /// <returns></returns>
        public DataSet ValiBlankGLQuestion(DataSet dsDetail)
        {
            BlankSheetDal bsDal = new BlankSheetDal();
            // Sends an empty dictionary rather than null, together with the detail rows to check.
            DataSet ds = bsDal.GetDataByWorkTableName(
                strWorkTable_ValiBlankGLQuestion, new Dictionary<string, string>(), dsDetail);
            Err = bsDal.err;
            return ds;
        }
          
    }
}
