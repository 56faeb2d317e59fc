/*
 * Runs the after-sales management search form. The constructor builds the controls, hooks the
 * pager to SerchQuestion, calls InitAuthor, then calls InitCondition and InitOldValues(-1) in that
 * order. InitCondition loads one DataSet of query options and binds each filter control to a table
 * at a fixed index. It keeps the dynamic-field definitions in zdy_data, restores a saved filter
 * choice, and builds the dtQuestion columns before BindQuestion runs. InitOldValues either resets
 * _oldValues to empty strings for every fixed and dynamic key, or copies one row of
 * gvQuestionaryList1 into the status string fields and _oldValues. The reset call reads its
 * dynamic keys from zdy_data, so InitCondition has to run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Grid;

namespace CallaTor
{
    /// <summary>
    /// 售后管理主窗体
    /// </summary>
    public partial class MainSerchView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 问题件类型
        /// </summary>
        private DataTable dtQuestion;

        #region 变量
        /// <summary>
        /// 动态字段
        /// </summary>
        private DataTable zdy_data = new DataTable();

        /// <summary>
        /// 售后订单
        /// </summary>
        private DataTable dtOrder = null;

        /// <summary>
        /// 售后订单详情
        /// </summary>
        private DataTable dtOrderDetail = null;

        /// <summary>
        /// 售后类型
        /// </summary>
        private string _afterSalesType = "";
        /// <summary>
        /// 退货状态
        /// </summary>
        private string _returnStatus = "";
        /// <summary>
        /// 退款状态
        /// </summary>
        private string _refundStatus = "";
        /// <summary>
        /// 线上状态
        /// </summary>
        private string _onlineStatus = "";
        /// <summary>
        /// 单据状态
        /// </summary>
        private string _dellStatues = "";
        /// <summary>
        /// 售后备注
        /// </summary>
        private string _afterSalesMemo = "";


        /// <summary>
        /// 选定行
        /// </summary>
        private int SelectRowsNum = -1;

        /// <summary>
        /// 选取列
        /// </summary>
        private int SelectColumnNum = 0;

        /// <summary>
        /// 源单选择行
        /// </summary>
        private int _selectOrderRow = 0;

        /// <summary>
        /// 售后单导出文件名
        /// </summary>
        private string ExportFileName = string.Empty;//文件名
        private bool blnLoadColumnStyle = false;

        private bool isShowZdySet = false;
        /// <summary>
        /// 是否开启SN码
        /// </summary>
        private bool IsSN = false;
        /// <summary>
        /// 是否开启批次
        /// </summary>
        private bool IsPici = false;
        /// <summary>
        /// Holds table 11 of the condition DataSet and is assigned only when InitCondition gets all
        /// its tables; otherwise it stays null.
        /// </summary>
        public DataTable _DetailType = null;
        public string display = "";
        public bool isReturnGoods = false;
        /// <summary>
        /// Set by InitOldValues to the trimmed "是否同意退货" cell of the selected row.
        /// </summary>
        public string _isAgreeReturnGoods = "";
        private List<Helper.BarButtonModel> barRightList = new List<Helper.BarButtonModel>();
        private int CurrentIndex = 0;
        private string 问题单号_old = "";
        private int SelectDetail = 0;
        private int _oldCount = 0;
        private string _oldSumMoney = "";
        private string _old产品问题类型 = "";
        private string _old产品售后备注 = "";
        /// <summary>
        /// InitOldValues takes a parameter with this same name, so that method reads and writes its
        /// parameter and never this field.
        /// </summary>
        private int rowIndex = -1;

        /// <summary>
        /// 修改前的值
        /// </summary>
        private Dictionary<string, string> _oldValues;
        /// <summary>
        /// 退款类型
        /// </summary>
        private DataTable RefundType;
        /// <summary>
        /// 是否分销商单据
        /// </summary>
        private bool SelectDistribution;

        DataTable _dtQuestionDetail;
        /// <summary>
        /// Plain pass-through to _dtQuestionDetail with no copy or check, so callers share the same
        /// DataTable instance.
        /// </summary>
        public DataTable dtQuestionDetail
        {
            get { return _dtQuestionDetail; }
            set { _dtQuestionDetail = value; }
        }
        DataTable _dtQuestionDetailList;
        /// <summary>
        /// Plain pass-through to _dtQuestionDetailList, with the same shared-instance behaviour as
        /// dtQuestionDetail.
        /// </summary>
        public DataTable dtQuestionDetailList
        {
            get { return _dtQuestionDetailList; }
            set { _dtQuestionDetailList = value; }
        }

        /// <summary>
        /// Backing store for _问题单编号, which InitOldValues fills from the "问题单编号" cell of the
        /// selected row.
        /// </summary>
        string _questionNo;
        /// <summary>
        /// 问题单编号
        /// </summary>
        public string _问题单编号
        {
            get { return _questionNo; }
            set { _questionNo = value; }
        }
        /// <summary>
        /// 订单来源（退货单的来源）
        /// 1.ERP
        /// 2.淘宝
        /// 3.阿里巴巴
        /// 4.有赞
        /// </summary>
        private string _receiptsType;

        /// <summary>
        /// 售后平台类型
        /// 0-全部 3-淘宝 4-阿里
        /// </summary>
        private string _platformType;
        #endregion

        #region 控件
        /// <summary>
        /// Designer container for components; it is not touched in the code shown here.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl gcSourceControl;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem1;
        private DevExpress.XtraBars.BarButtonItem barRefuseToReturn;
        private DevExpress.XtraBars.BarStaticItem barStaticItem2;
        private DevExpress.XtraBars.BarButtonItem barAgreeToRefund;
        private DevExpress.XtraBars.BarButtonItem barRefuseToRefund;
        private DevExpress.XtraBars.BarStaticItem barStaticItem3;
        private DevExpress.XtraBars.BarButtonItem barReturnGoods;
        private DevExpress.XtraBars.BarStaticItem barStaticItem4;
        private DevExpress.XtraBars.BarButtonItem barSava;
        private DevExpress.XtraBars.BarButtonItem barCancel;
        private DevExpress.XtraBars.Bar bar3;
        private DevExpress.XtraCharts.Wizard.SplitContainerControlWin64 splitContainerControlWin641;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl4;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private DevExpress.XtraGrid.GridControl gc_logs;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_logs;
        private DevExpress.XtraBars.BarManager barManager2;
        private DevExpress.XtraBars.Bar bar4;
        private DevExpress.XtraBars.BarButtonItem barBackProduct;
        private DevExpress.XtraBars.BarButtonItem barExchangProduct;
        private DevExpress.XtraBars.BarButtonItem barReissue;
        private DevExpress.XtraBars.Bar bar5;
        private System.Windows.Forms.Label lb_prompt;
        private System.Windows.Forms.TextBox tb_serchValue;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lb_shop;
        private System.Windows.Forms.Label label1;
        private DevExpress.XtraBars.BarButtonItem bbiAdd;
        private System.Windows.Forms.Label label4;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraGrid.GridControl gc_sourceOrder;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_SourceOrder;
        private DevExpress.XtraGrid.GridControl gc_sourceOrderDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_sourceOrderDetail;
        private DevExpress.XtraBars.BarButtonItem barDetailSave;
        private DevExpress.XtraBars.BarButtonItem barbDetailDelete;
        private DevExpress.XtraBars.BarButtonItem barAgreeToReturn;
        private DevExpress.XtraGrid.GridControl gc_productList;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_productList;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit repositoryItemTimeEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn 产品名称;
        private DevExpress.XtraGrid.Columns.GridColumn 软件规格;
        private DevExpress.XtraGrid.Columns.GridColumn 条形码;
        private DevExpress.XtraGrid.Columns.GridColumn 订货数量;
        private DevExpress.XtraGrid.Columns.GridColumn 申请退换补数量;
        private DevExpress.XtraGrid.Columns.GridColumn 实退到货数量;
        private DevExpress.XtraGrid.Columns.GridColumn NameTHB;
        private DevExpress.XtraGrid.Columns.GridColumn 是否套装;
        private DevExpress.XtraGrid.Columns.GridColumn 售后图片URL;
        private DevExpress.XtraGrid.Columns.GridColumn 成交单价;
        private DevExpress.XtraGrid.Columns.GridColumn 正品数量;
        private DevExpress.XtraGrid.Columns.GridColumn 次品数量;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit4;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn 实际退款金额;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn 正品仓;
        private DevExpress.XtraGrid.Columns.GridColumn 次品仓;
        private System.Windows.Forms.ContextMenuStrip menuStripOrder;
        private System.Windows.Forms.ToolStripMenuItem 导出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出EXCELToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出CSVToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 导出文本文件ToolStripMenuItem;
        /// <summary>
        /// Shown elsewhere for images; the constructor hides it whenever the pointer leaves it.
        /// </summary>
        private System.Windows.Forms.PictureBox pictureBox;
        private DevExpress.XtraGrid.Columns.GridColumn 净重;
        private DevExpress.XtraGrid.Columns.GridColumn 申请退款金额;
        private DevExpress.XtraGrid.Columns.GridColumn 建议退款金额;
        private DevExpress.XtraGrid.Columns.GridColumn 可退数量;
        private DevExpress.XtraBars.BarAndDockingController barAndDockingController1;
        private DevExpress.XtraBars.Bar bar2;
        private System.Windows.Forms.Button btn_serch;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
        /// <summary>
        /// Main question-order grid; InitOldValues reads the selected row's cells from its view,
        /// gvQuestionaryList1, by field name.
        /// </summary>
        private DevExpress.XtraGrid.GridControl grdQuestionaryList1;
        private DevExpress.XtraGrid.Views.Grid.GridView gvQuestionaryList1;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup2;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup3;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar3;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup repositoryItemRadioGroup1;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar2;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit repositoryItemPictureEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageEdit repositoryItemImageEdit2;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl3;
        private System.Windows.Forms.GroupBox groupBox4;
        private DevExpress.XtraEditors.MemoEdit memoOtherMemo;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.MemoEdit memoInnerMessage;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.MemoEdit memoBuyerMessage;
        private System.Windows.Forms.GroupBox groupBox5;
        private DevExpress.XtraEditors.MemoEdit memoSellerMemo;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.MemoEdit memoEdit1;
        /// <summary>
        /// Multi-select status filter; InitCondition gives it table 3 of the condition DataSet and
        /// starts with every status selected.
        /// </summary>
        private wfp.classlibrary.WFPDictSelect checkedComboBoxEdit1;
        private System.Windows.Forms.Label 时间类型;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// Set by InitCondition to 23:59:59 of the current day.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dateEditEnd;
        /// <summary>
        /// Set by InitCondition to midnight seven days back, so the default search window covers
        /// eight calendar days.
        /// </summary>
        private DevExpress.XtraEditors.DateEdit dateEditBegin;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.ComboBoxEdit cb_OrderFrom;
        private DevExpress.XtraEditors.ComboBoxEdit cb_DateType;
        private DevExpress.XtraEditors.ComboBoxEdit cb_ReturnState;
        private DevExpress.XtraEditors.ComboBoxEdit cb_afterSalesType;
        private DevExpress.XtraEditors.ComboBoxEdit cb_onlineState;
        private DevExpress.XtraEditors.ComboBoxEdit cb_condition;
        private DevExpress.XtraGrid.Columns.GridColumn SN码;
        private DevExpress.XtraBars.BarButtonItem barButtonItem1;
        private DevExpress.XtraBars.BarStaticItem barStaticItem5;
        /// <summary>
        /// Pager control; the constructor subscribes ucPaging1_PageIndexChanged, so each page
        /// change triggers a new SerchQuestion call.
        /// </summary>
        private wfp.classlibrary.WFPC_Pager ucPaging1;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraGrid.Columns.GridColumn 批次;
        private DevExpress.XtraGrid.Columns.GridColumn 生产日期;
        private DevExpress.XtraBars.BarButtonItem bar_export;
        private DevExpress.XtraBars.BarButtonItem barExtraRefunds;
        private DevExpress.XtraGrid.Columns.GridColumn 软件品名;
        private DevExpress.XtraGrid.Columns.GridColumn 产品问题类型;
        private DevExpress.XtraGrid.Columns.GridColumn 产品售后备注;
        private DevExpress.XtraGrid.Columns.GridColumn 产品编号;
        private DevExpress.XtraBars.BarButtonItem barRefuseReceive;
        private DevExpress.XtraBars.BarButtonItem barBatchChangeGoods;
        private System.Windows.Forms.ComboBox comboBox1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage tabPage4;
        private DevExpress.XtraGrid.GridControl gc_RelevantQDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_RelevantQDetail;
        private DevExpress.XtraEditors.ComboBoxEdit cb_IsReturnState;
        private System.Windows.Forms.Label label6;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public MainSerchView()
        {
            // Must run first, because the following lines subscribe to events on ucPaging1 and
            // pictureBox, which it creates.
            InitializeComponent();
            //注册分页事件
            this.ucPaging1.PageIndexChanged += new EventHandler(ucPaging1_PageIndexChanged);
            //权限验证初始化
            InitAuthor();
            //初始化查询条件
            InitCondition();
            // Runs after InitCondition because the reset branch adds one key per row of zdy_data;
            // if it ran earlier, zdy_data would still be the empty table from its initializer and
            // no dynamic keys would be seeded.
            InitOldValues(-1);
            pictureBox.MouseLeave += delegate { pictureBox.Visible = false; };//解决主单表格滚动后图片仍显示的问题
        }
        #endregion

        #region 初始化

        /// <summary>
        /// Reloads the question list for the page the pager now shows, passing its
        /// CurrentPagerIndex straight to SerchQuestion.
        /// </summary>
        public void ucPaging1_PageIndexChanged(object sender, EventArgs e)
        {
            SerchQuestion(ucPaging1.CurrentPagerIndex);
        }

        /// <summary>
        /// Has two modes. With rowIndex at -1 or lower it rebuilds _oldValues with empty strings.
        /// With a row index it copies that grid row's status fields into the string fields and
        /// refreshes the stored old values from the row's cells.
        /// </summary>
        public void InitOldValues(int rowIndex)
        {
            if (rowIndex > -1)
            {
                //获取选中行
                SelectRowsNum = rowIndex;

                // Formatting through string.Format turns a null cell into an empty string, so a
                // missing account gives false instead of throwing. For example, "J001" trims and
                // lowercases to "j001", which starts with "j", so the result is true.
                SelectDistribution = string.Format("{0}", gvQuestionaryList1.GetRowCellValue(rowIndex, "分销商账号")).Trim().ToLower().StartsWith("j");

                // These reads call ToString on each cell value, so every named column is expected
                // to exist in the grid's data with a non-null value for this row.
                _afterSalesType = gvQuestionaryList1.GetRowCellValue(rowIndex, "售后类型").ToString().Trim();
                _refundStatus = gvQuestionaryList1.GetRowCellValue(rowIndex, "退款状态").ToString().Trim();
                _returnStatus = gvQuestionaryList1.GetRowCellValue(rowIndex, "退货状态").ToString().Trim();
                _onlineStatus = gvQuestionaryList1.GetRowCellValue(rowIndex, "线上状态").ToString().Trim();
                _dellStatues = gvQuestionaryList1.GetRowCellValue(rowIndex, "单据状态").ToString().Trim();
                _receiptsType = gvQuestionaryList1.GetRowCellValue(rowIndex, "单据来源").ToString().Trim();
                _platformType = gvQuestionaryList1.GetRowCellValue(rowIndex, "平台类型").ToString().Trim();
                _问题单编号 = gvQuestionaryList1.GetRowCellValue(rowIndex, "问题单编号").ToString().Trim();
                _isAgreeReturnGoods = gvQuestionaryList1.GetRowCellValue(rowIndex, "是否同意退货").ToString().Trim();
                if (SelectRowsNum > -1)
                {
                    //复位
                    string os售后类型 = gvQuestionaryList1.GetRowCellValue(rowIndex, "售后类型").ToString().Trim();
                    string os退回快递公司 = gvQuestionaryList1.GetRowCellValue(rowIndex, "退回快递公司").ToString().Trim();
                    string os退回快递单号 = gvQuestionaryList1.GetRowCellValue(rowIndex, "退回快递单号").ToString().Trim();
                    string os退运费 = gvQuestionaryList1.GetRowCellValue(rowIndex, "退运费").ToString().Trim();
                    string os售后备注 = gvQuestionaryList1.GetRowCellValue(rowIndex, "售后备注").ToString().Trim();
                    string os额外退款金额 = gvQuestionaryList1.GetRowCellValue(rowIndex, "额外退款金额").ToString().Trim();
                    string os额外退款说明 = gvQuestionaryList1.GetRowCellValue(rowIndex, "额外退款说明").ToString().Trim();
                    string os额外退款类型 = gvQuestionaryList1.GetRowCellValue(rowIndex, "额外退款类型").ToString().Trim();


                    // Refreshing runs only when the dictionary exists and already holds these four
                    // keys, as it does after InitOldValues(-1). If any of them is absent, none of
                    // the fixed old values are updated for this row. The inner branches still add
                    // 退运费 and the 额外退款 keys if they are missing.
                    if (_oldValues != null && _oldValues.ContainsKey("售后类型") && _oldValues.ContainsKey("退回快递公司") &&
                        _oldValues.ContainsKey("退回快递单号") &&
                        _oldValues.ContainsKey("售后备注"))//如果有这个key.就赋值，没有这个key就加上
                    {
                        if (_oldValues.ContainsKey("售后类型"))
                        {
                            _oldValues["售后类型"] = os售后类型;
                        }
                        else
                        {
                            _oldValues.Add("售后类型", os售后类型);
                        }

                        if (_oldValues.ContainsKey("退回快递公司"))
                        {
                            _oldValues["退回快递公司"] = os退回快递公司;
                        }
                        else
                        {
                            _oldValues.Add("退回快递公司", os退回快递公司);
                        }
                        if (_oldValues.ContainsKey("退回快递单号"))
                        {
                            _oldValues["退回快递单号"] = os退回快递单号;
                        }
                        else
                        {
                            _oldValues.Add("退回快递单号", os退回快递单号);
                        }
                        if (_oldValues.ContainsKey("退运费"))
                        {
                            _oldValues["退运费"] = os退运费;
                        }
                        else
                        {
                            _oldValues.Add("退运费", os退运费);
                        }

                        if (_oldValues.ContainsKey("售后备注"))
                        {
                            _oldValues["售后备注"] = os售后备注;
                        }
                        else
                        {
                            _oldValues.Add("售后备注", os售后备注);
                        }
                        
                        if (_oldValues.ContainsKey("售后备注"))
                        {
                            _oldValues["售后备注"] = os售后备注;
                        }
                        else
                        {
                            _oldValues.Add("售后备注", os售后备注);
                        }
                        if (_oldValues.ContainsKey("额外退款金额"))
                        {
                            _oldValues["额外退款金额"] = os额外退款金额;
                        }
                        else
                        {
                            _oldValues.Add("额外退款金额", os额外退款金额);
                        }
                        if (_oldValues.ContainsKey("额外退款说明"))
                        {
                            _oldValues["额外退款说明"] = os额外退款说明;
                        }
                        else
                        {
                            _oldValues.Add("额外退款说明", os额外退款说明);
                        }
                        if (_oldValues.ContainsKey("额外退款类型"))
                        {
                            _oldValues["额外退款类型"] = os额外退款类型;
                        }
                        else
                        {
                            _oldValues.Add("额外退款类型", os额外退款类型);
                        }
                    }
                    if (_oldValues != null)
                    {
                        // Refreshes a dynamic field only when its name is already a key and a grid
                        // column with that name exists. Any other dynamic key keeps its previous
                        // value, which after a reset is "".
                        foreach (DataRow dr in zdy_data.Rows)
                        {
                            if (_oldValues.ContainsKey(dr["TC1604"].ToString()) && gvQuestionaryList1.Columns.ColumnByName(dr["TC1604"].ToString()) != null)
                            {
                                _oldValues[dr["TC1604"].ToString()] = gvQuestionaryList1.GetRowCellValue(rowIndex, dr["TC1604"].ToString()).ToString().Trim();
                            }
                        }
                    }
                }
            }
            else
            {
                // Reset mode replaces the dictionary instead of clearing it, so any earlier
                // reference to the old dictionary keeps its old contents.
                _oldValues = new Dictionary<string, string>();
                _oldValues.Add("售后类型", "");
                _oldValues.Add("退回快递单号", "");
                _oldValues.Add("退回快递公司", "");
                _oldValues.Add("退运费", "");
                _oldValues.Add("售后备注", "");
                _oldValues.Add("额外退款类型", "");
                _oldValues.Add("额外退款金额", "");
                _oldValues.Add("额外退款说明", "");
                // Each TC1604 value becomes a key. These names must be distinct from each other
                // and from the eight fixed keys above, since Dictionary.Add throws on a repeated
                // key.
                foreach (DataRow dr in zdy_data.Rows)
                {
                    _oldValues.Add(dr["TC1604"].ToString(), "");
                }
            }
        }


        /// <summary>
        /// 初始化窗体条件控件
        /// </summary>
        private void InitCondition()
        {
            // The business object reports failure through its Err text instead of an exception. An
            // empty Err together with at least 13 tables (indices 0 to 12) is the only case in
            // which the filters are bound.
            var bll = new Server.BLL.QuestionSerchBll();
            DataSet ds = bll.GetQueryCondition();
            // If this check fails, every combo box stays unbound and zdy_data stays empty. The
            // date range, grid indicators, bar style and dtQuestion schema are still set up, and
            // BindQuestion still runs.
            if (bll.Err == "" && ds.Tables.Count > 12)
            {
                #region  //售后类型
                // Each dropdown shows the "name" column and keeps the "value" column as its value.
                // Selecting index 0 starts every filter on the first row of its table.
                Helper.Common.BindDropDownList(cb_afterSalesType, ds.Tables[1], "name", "value", "");
                cb_afterSalesType.SelectedIndex = 0;
                #endregion

                #region  //线上状态
                Helper.Common.BindDropDownList(cb_onlineState, ds.Tables[2], "name", "value", "");
                cb_onlineState.SelectedIndex = 0;
                #endregion

                #region//单据状态
                // The status picker displays the short name in objjc but stores objname. The text
                // built further down therefore lists objname values.
                checkedComboBoxEdit1.dtDict = ds.Tables[3];
                checkedComboBoxEdit1.DisplayColName = "objjc";
                checkedComboBoxEdit1.ValueColName = "objname";
                checkedComboBoxEdit1.IsMultSelect = true;
                checkedComboBoxEdit1.IsColHeaderVisible = false;
                checkedComboBoxEdit1.IsWFPControl = true;
                #endregion

                #region //条件
                Helper.Common.BindDropDownList(cb_condition, ds.Tables[4], "name", "value", "");
                cb_condition.SelectedIndex = 0;
                #endregion

                #region  //订单来源
                Helper.Common.BindDropDownList(cb_OrderFrom, ds.Tables[5], "name", "value", "");
                cb_OrderFrom.SelectedIndex = 0;
                #endregion

                #region //退款状态
                Helper.Common.BindDropDownList(cb_ReturnState, ds.Tables[6], "name", "value", "");
                cb_ReturnState.SelectedIndex = 0;
                #endregion

                #region //时间类型
                Helper.Common.BindDropDownList(cb_DateType, ds.Tables[7], "name", "value", "");
                cb_DateType.SelectedIndex = 0;
                #endregion

                //是否完成退款
                Helper.Common.BindDropDownList(cb_IsReturnState, ds.Tables[12], "name", "value", "");
                cb_IsReturnState.SelectedIndex = 0;


                // Table 8 defines the dynamic fields. Its TC1604 column supplies the names used as
                // dtQuestion columns, grid column names and _oldValues keys.
                zdy_data = ds.Tables[8];

                //获取当前用户的界面项保留值
                var hsc = Helper.Common.GetConditionState("售后管理条件");
                if (hsc != null)
                {
                    foreach (KeyValuePair<string, string> s in hsc)
                    {
                        if (s.Key.Equals("cb_condition"))
                        {
                            foreach (var item in cb_condition.Properties.Items)
                            {
                                // Items are matched on their stored Value, not on the displayed
                                // Text. If several items share the saved value, the last one in
                                // the list ends up selected.
                                string v = (item as Helper.Common.ComboxData).Value;
                                string t = (item as Helper.Common.ComboxData).Text;
                                if (v.Equals(s.Value))
                                {
                                    cb_condition.SelectedItem = item;
                                }
                            }
                            // An empty Text after the loop means no item matched the saved value,
                            // so the filter falls back to its first entry.
                            if (string.IsNullOrEmpty(cb_condition.Text))
                            {
                                cb_condition.SelectedIndex = 0;
                            }

                        }
                    }
                }

                #region 页面初始显示选中的所有单据状态
                // Preselects every status by joining all objname values. For example, rows "A" and
                // "B" give "A,B," before TrimEnd and "A,B" after. An empty table gives "".
                if (checkedComboBoxEdit1.dtDict != null)
                {
                    StringBuilder sbs = new StringBuilder();
                    foreach (DataRow dr in checkedComboBoxEdit1.dtDict.Rows)
                    {
                        sbs.Append(dr["objname"] + ",");
                    }
                    checkedComboBoxEdit1.Text = sbs.ToString().TrimEnd(',');
                }
                #endregion
                #region//是否开启批次和SN码
                if (ds.Tables.Count > 9)
                {
                    // Only the first row of table 9 is read. A switch is on only when its cell
                    // text is exactly "1"; any other value, including "", leaves it off.
                    if (ds.Tables[9].Rows.Count > 0)
                    {
                        IsSN = ds.Tables[9].Rows[0]["是否开启sn"].ToString() == "1" ? true : false;
                        IsPici = ds.Tables[9].Rows[0]["是否开启批次"].ToString() == "1" ? true : false;
                    }
                }
                #endregion

                // RefundType is assigned only when table 10 has rows; otherwise it keeps its
                // earlier value, which is null on first load.
                if (ds.Tables.Count > 10 && ds.Tables[10].Rows.Count > 0)
                {
                    RefundType = ds.Tables[10];
                }

                _DetailType = ds.Tables[11];
            }
            // The date part comes from ToShortDateString, so its format follows the current
            // culture before the fixed time text is appended.
            dateEditBegin.Text = DateTime.Now.AddDays(-7).ToShortDateString() + " 00:00:00";
            dateEditEnd.Text = DateTime.Now.ToShortDateString() + " 23:59:59";

            gv_logs.IndicatorWidth = 35;
            gv_productList.IndicatorWidth = 35;
            gv_SourceOrder.IndicatorWidth = 35;
            gv_sourceOrderDetail.IndicatorWidth = 35;
            gvQuestionaryList1.IndicatorWidth = 45;

            // Runs after the condition controls are filled and before the list schema is built.
            SetAllBarStyle();

            // The schema is built only once per form. After the fixed columns, each dynamic field
            // name is added only if no column of that name exists, so a dynamic field named like a
            // fixed column shares that column.
            if (dtQuestion == null)
            {
                dtQuestion = new DataTable();
                dtQuestion.Columns.Add("问题单编号");
                dtQuestion.Columns.Add("提示");//图片列
                dtQuestion.Columns.Add("外部平台单号");  //订单号
                dtQuestion.Columns.Add("外部平台售后单号");   //售后单ID
                dtQuestion.Columns.Add("店铺");     //店铺
                dtQuestion.Columns.Add("买家ID"); //买家ID
                dtQuestion.Columns.Add("退货原因"); //退货原因
                dtQuestion.Columns.Add("售后类型");//售后类型
                dtQuestion.Columns.Add("退款状态");//退款状态          
                dtQuestion.Columns.Add("退货状态");  //退货状态
                dtQuestion.Columns.Add("是否同意退货");//是否同意退货
                dtQuestion.Columns.Add("付款时间");//付款时间
                dtQuestion.Columns.Add("申请时间"); //申请时间
                dtQuestion.Columns.Add("超时时间");
                dtQuestion.Columns.Add("寄出快递公司");
                dtQuestion.Columns.Add("寄出快递单号"); //寄出快递单号
                dtQuestion.Columns.Add("退回快递公司");
                dtQuestion.Columns.Add("退回快递单号"); //退货快递单号
                dtQuestion.Columns.Add("导入标记");//导入标记
                dtQuestion.Columns.Add("退款总金额");
                dtQuestion.Columns.Add("申请退款总金额");
                dtQuestion.Columns.Add("实际退款总金额");
                dtQuestion.Columns.Add("退货净重合计");//实退净重
                dtQuestion.Columns.Add("退运费");//退运费
                dtQuestion.Columns.Add("售后备注");//售后备注
                dtQuestion.Columns.Add("买家退货留言");//买家退货留言
                dtQuestion.Columns.Add("线上状态");////线上状态  
                dtQuestion.Columns.Add("单据状态");////单据状态
                dtQuestion.Columns.Add("单据来源");////单据来源(显示)
                dtQuestion.Columns.Add("平台类型");////平台类型(用于流程处理)
                dtQuestion.Columns.Add("退款版本号");
                dtQuestion.Columns.Add("审核状态");
                dtQuestion.Columns.Add("AC0016");
                dtQuestion.Columns.Add("AC0018");
                dtQuestion.Columns.Add("退货到货时间");
                dtQuestion.Columns.Add("额外退款类型");
                dtQuestion.Columns.Add("额外退款金额");
                dtQuestion.Columns.Add("额外退款说明");
                dtQuestion.Columns.Add("分销商账号");
                dtQuestion.Columns.Add("买家地址");
                dtQuestion.Columns.Add("换货地址");
                if (zdy_data != null)
                {
                    foreach (DataRow drs in zdy_data.Rows)
                    {
                        if (!dtQuestion.Columns.Contains(drs["TC1604"].ToString()))
                            dtQuestion.Columns.Add(drs["TC1604"].ToString());
                    }
                }
            }
            // Runs after dtQuestion has its full column set, including the dynamic columns taken
            // from zdy_data.
            BindQuestion();
        }
        #endregion
    }
}
