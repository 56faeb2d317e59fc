/*
 * Lets a user search for an order and start an after-sales record of one of four types, swapping a
 * type-specific user control into pnlDetail. A radio button change calls LoadDetails, which sets
 * the static AfterSalesType, rebuilds the detail panel through LoadDetail and resizes the form.
 * The search button or Enter queries orders through QsBll, fills gcOrder and passes the focused
 * order number to LoadOrder. LoadOrder splits that order's detail rows into two tables and hands
 * them to the control matching AfterSalesType, so LoadDetail must already have created that
 * control. The order grid's column layout is loaded once and saved whenever a column moves or
 * resizes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CallaTor.Server.BLL;
using System.Threading;
using CallaTor.Controls;
using CallaTor.Helper;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using wfp.classlibrary;

namespace CallaTor.Views
{
    public partial class FrmAddQuestion : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Used for the reason lookup on Load and for every order search.
        /// </summary>
        Server.BLL.AddQuesSerchBll QsBll = new AddQuesSerchBll();
        /// <summary>
        /// Static, so these datasets and AfterSalesType are shared by every instance of this form;
        /// dsReason is refilled on each Load.
        /// </summary>
        public static DataSet dsReason = null;
        /// <summary>
        /// Holds the last search result: table 1 is the order list, table 2 the detail rows, and an
        /// optional table 3 whose first cell is read as the lowest discount for exchanges.
        /// </summary>
        public static DataSet dsOrder = null;

        private static string afterSalesType;

        /// <summary>
        /// Holds one of the four type strings; LoadDetail, LoadOrder, ReSetFormSize and the search
        /// request all branch on it.
        /// </summary>
        public static string AfterSalesType
        {
            set { afterSalesType = value; }
            get { return afterSalesType; }
        }

        /// <summary>
        /// The two refund controls are created on first use in LoadDetail, the other two in
        /// Initialize; each instance is kept and reinitialized on every type switch.
        /// </summary>
        private UCRefunds _ucRefunds = null;
        private UCOnlyRefunds _ucOnlyRefunds = null;
        private UCExchangeGoods _ucExchangeGoods = null;
        private UCReissue _ucReissue = null;
        /// <summary>
        /// Both tables start with no columns, so LoadOrder before any search finds no 订单编号 column
        /// and hands empty tables to the control.
        /// </summary>
        private DataTable dtOrder = new DataTable();
        private DataTable dtDetail = new DataTable();

        /// <summary>
        /// The designer has already built the radio buttons when GetLoginUser hides some of them.
        /// </summary>
        public FrmAddQuestion()
        {
            InitializeComponent();
            Initialize();
            GetLoginUser();
        }
        private void Initialize()
        {
            _ucExchangeGoods = new UCExchangeGoods();
            _ucReissue = new UCReissue();
        }
        /// <summary>
        /// Logins starting with that prefix, in any case, only see the two refund types because the
        /// exchange and reissue buttons are hidden.
        /// </summary>
        private void GetLoginUser()
        {
            string usr = WFPConfig.Login_Usr;
            if (usr.ToLower().StartsWith("zendazo_c"))
            {
                rbtnExchangeGoods.Visible = false;
                rbtnReissue.Visible = false;
            }
        }
        #region rbtnRefunds_CheckedChanged
        /// <summary>
        /// CheckedChanged fires on both the button losing and the one gaining the check; testing
        /// Checked makes only the newly checked button load its type. The other three handlers
        /// follow the same pattern.
        /// </summary>
        private void rbtnRefunds_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnRefunds.Checked)
            {
                LoadDetails("退货退款");
            }
        }
        #endregion

        #region rbtnOnlyRefunds_CheckedChanged
        private void rbtnOnlyRefunds_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnOnlyRefunds.Checked)
            {
                LoadDetails("仅退款");
            }
        }
        #endregion

        #region rbtnExchangeGoods_CheckedChanged
        private void rbtnExchangeGoods_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnExchangeGoods.Checked)
            {
                LoadDetails("换货");
            }
        }
        #endregion

        #region rbtnReissue_CheckedChanged
        private void rbtnReissue_CheckedChanged(object sender, EventArgs e)
        {
            if (rbtnReissue.Checked)
            {
                LoadDetails("补发");
            }
        }
        #endregion

        public void LoadDetails(string type)
        {
            // The thread only posts the delegate back with BeginInvoke, so the type switch runs on
            // the UI thread after the current CheckedChanged event has returned rather than inside
            // it.
            Thread th = new Thread(delegate()
            {
                this.BeginInvoke((ThreadStart)delegate
                {
                    AfterSalesType = type;
                    LoadDetail();
                    this.txtSearchKey.Focus();
                    ReSetFormSize();
                });
            });
            th.IsBackground = true;
            th.Start();
        }

        /// <summary>
        /// The two refund types use a 300-high detail panel in a 510-high form; exchange, reissue
        /// and any other value use 500 and 710.
        /// </summary>
        private void ReSetFormSize()
        {
            switch (AfterSalesType)
            {
                case "退货退款":
                    pnlDetail.Size = new Size(1063, 300);
                    this.Size = new Size(1104, 510);
                    break;
                case "仅退款":
                    pnlDetail.Size = new Size(1063, 300);
                    this.Size = new Size(1104, 510);
                    break;
                case "换货":
                    pnlDetail.Size = new Size(1063, 500);
                    this.Size = new Size(1104, 710);
                    break;
                case "补发":
                    pnlDetail.Size = new Size(1063, 500);
                    this.Size = new Size(1104, 710);
                    break;
                default:
                    pnlDetail.Size = new Size(1063, 500);
                    this.Size = new Size(1104, 710);
                    break;
            }
        }

        private void LoadDetail()
        {
            // Clearing removes the previous control from the panel, but its instance stays in its
            // field for reuse.
            pnlDetail.Controls.Clear();
            pnlDetail.Focus();
            // The order grid and search key are emptied so a result found under the old type is
            // not shown beside the new control.
            gcOrder.DataSource = null;
      
            txtSearchKey.Text = "";
            // If AfterSalesType matches none of the four strings, the panel is left empty.
            if (AfterSalesType.Equals("退货退款"))
            {
                if (_ucRefunds == null)
                {
                    _ucRefunds = new UCRefunds();
                }
                _ucRefunds.Initialize();
                pnlDetail.Controls.Add(_ucRefunds);
            }
            else if (AfterSalesType.Equals("仅退款"))
            {
                if (_ucOnlyRefunds == null)
                {
                    _ucOnlyRefunds = new UCOnlyRefunds();
                }
                _ucOnlyRefunds.Initialize();
                pnlDetail.Controls.Add(_ucOnlyRefunds);
            }
            else if (AfterSalesType.Equals("换货"))
            {
                if (_ucExchangeGoods == null)
                {
                    _ucExchangeGoods = new UCExchangeGoods();
                }
                _ucExchangeGoods.Initialize();
                pnlDetail.Controls.Add(_ucExchangeGoods);

            }
            else if (AfterSalesType.Equals("补发"))
            {
                if (_ucReissue == null)
                {
                    _ucReissue = new UCReissue();
                }
                _ucReissue.Initialize();
                pnlDetail.Controls.Add(_ucReissue);
            }
        }

        private void FrmAddQuestion1_Load(object sender, EventArgs e)
        {
            if (cmbSearchCon.Items.Count > 0)
            {
                // The combo box has six fixed conditions in the designer; the first becomes the
                // default.
                cmbSearchCon.SelectedIndex = 0;
            }

            //获取退货原因信息
            dsReason = QsBll.GetQueryCondition();
            // The designer checks rbtnRefunds before attaching its CheckedChanged handler, so no
            // event fires at startup and Load must set the type itself.
            if (rbtnRefunds.Checked)
            {
                AfterSalesType = "退货退款";
            }
            LoadDetail();
            ReSetFormSize();
            // Together with the composited window style below, these styles paint the form through
            // an off-screen buffer.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();

            GridStylePro();
        }

        /// <summary>
        /// Stays false until the saved layout is applied, so column events raised while applying it
        /// do not save a half-applied layout.
        /// </summary>
        private bool blnLoadColumnStyle = false;
        private void GridStylePro()
        {
            if (!blnLoadColumnStyle)
            {
                // The same key string is used by SaveGridViewStyleLocal, tying the load and the
                // save to one stored layout.
                GridViewLocalSet.SelectColumnFromLocal("手动创建售后单订单列表",ref gvOrder);
                blnLoadColumnStyle = true;
            }
        }

        private void gvOrder_ColumnPositionChanged(object sender, EventArgs e)
        {
            if (blnLoadColumnStyle) SaveGridViewStyleLocal();
        }

        private void gvOrder_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            if (blnLoadColumnStyle) SaveGridViewStyleLocal();
        }

        /// <summary>
        /// 保持列表列位置到本地
        /// </summary>
        private void SaveGridViewStyleLocal()
        {
            // Any exception from saving is ignored, so a failed save does not interrupt moving or
            // resizing a column.
            try
            {
                GridViewLocalSet.AddorUpdateColumnToLocal("手动创建售后单订单列表", gvOrder.Columns);
            }
            catch
            {}
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            // The quote-stripped copy only decides whether to search; the request itself carries
            // the trimmed text.
            string SearchKey = txtSearchKey.Text.Trim().ToString().Replace("'", "");
            string strOrder = "";

            if (!string.IsNullOrEmpty(SearchKey))
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                dic["AfterSalesType"] = AfterSalesType;
                dic["Condition"] = cmbSearchCon.Text.ToString();
                dic["SearchKey"] = txtSearchKey.Text.Trim().ToString();
                dic["wfpuser"] = WFPConfig.Login_Usr;

                // For consignee and phone searches the key is first sent encrypted; if no order
                // rows come back it is decrypted back and the query is repeated, so a match in
                // either stored form is found.
                if (dic["Condition"] == "收货人" || dic["Condition"] == "手机")
                {
                    dic["SearchKey"] = WFPSecurity.SecurityUtil.Encrypt(dic["SearchKey"].Trim()).Value;
                    dsOrder = QsBll.GetQueryCondition("WT_USR_T1433_302", dic);
                    if (dsOrder == null || dsOrder.Tables[1].Rows.Count == 0)
                    {
                        dic["SearchKey"] = WFPSecurity.SecurityUtil.Decrypt(dic["SearchKey"].Trim()).Value;
                        dsOrder = QsBll.GetQueryCondition("WT_USR_T1433_302", dic);
                    }
                }
                else 
                {
                    dsOrder = QsBll.GetQueryCondition("WT_USR_T1433_302", dic);

                }
                // At least three tables are needed, because the order list and detail rows are
                // tables 1 and 2.
                if (dsOrder != null && dsOrder.Tables.Count > 2)
                {
                    dtOrder = dsOrder.Tables[1];
                    dtDetail = dsOrder.Tables[2];
                    gcOrder.DataSource = dtOrder.DefaultView;

                    // These order-grid columns are passed to Common.SetGridViewCoumnVisible with
                    // false, while LoadOrder passes its lists with true.
                    List<string> listShowCol = new List<string>();
                  
                    listShowCol.Add("店铺编号");
                    listShowCol.Add("仓库编号");
                    listShowCol.Add("快递编号");
                    listShowCol.Add("收货人");
                    listShowCol.Add("手机未模糊");
                    listShowCol.Add("加密手机");
                    listShowCol.Add("快递单号");//物流单号             


                    Common.SetGridViewCoumnVisible(gvOrder, listShowCol, false);

                    // Gives the row indicator room for the row numbers drawn by
                    // gvOrder_CustomDrawRowIndicator.
                    gvOrder.IndicatorWidth = 50;
                    
                    // The first order is focused and its number becomes the one whose details are
                    // loaded.
                    if (dtOrder.Rows.Count > 0)
                    {
                        gvOrder.FocusedRowHandle = 0;
                        strOrder = gvOrder.GetRowCellValue(gvOrder.FocusedRowHandle, "订单编号").ToString();
                    }
                }
                else
                {
                    // With no usable result, strOrder stays empty, so the LoadOrder call below
                    // leaves the detail control with no rows.
                    dtOrder.Clear();
                    dtDetail.Clear();
                }
            }
            else
            {
                dtOrder.Clear();
                dtDetail.Clear();
            }
            // Runs on every search, found or not, so the detail control always matches the current
            // result.
            LoadOrder(strOrder);
        }

        /// <summary>
        /// Expects LoadDetail to have created the control for the current AfterSalesType; the
        /// refund controls do not exist before that.
        /// </summary>
        public void LoadOrder(string orderNum)
        {
            DataTable dtOrderDetail = dtDetail.Clone();
            DataTable dtOrderSuitDetail = dtDetail.Clone();
            // Single quotes are doubled for the Select filter, so order A'1 becomes 订单编号='A''1''.
            DataRow[] row = dtDetail.Columns.Contains("订单编号") ? dtDetail.Select("订单编号='" + (orderNum ?? "").Replace("'", "''") + "'") : new DataRow[0];//还没有查出过订单
            // 单品 rows go to both tables, 套装 rows only to the suit table and 套装单品 rows only to the
            // item table. An order with one single item and a suit of two parts gives three item
            // rows and two suit rows.
            foreach (DataRow dr in row)
            {
                if (dr["是否套装"].Equals("单品"))
                {
                    dtOrderDetail.Rows.Add(dr.ItemArray);
                    dtOrderSuitDetail.Rows.Add(dr.ItemArray);
                }
                if (dr["是否套装"].Equals("套装"))
                {
                    dtOrderSuitDetail.Rows.Add(dr.ItemArray);
                }
                if (dr["是否套装"].Equals("套装单品"))
                {
                    dtOrderDetail.Rows.Add(dr.ItemArray);
                }
            }

            List<string> listShowCol = new List<string>();

            // Each branch clears its control, gives it the full order list plus both split tables,
            // binds its own grid and passes its own column list.
            if (AfterSalesType.Equals("退货退款"))
            {
                _ucRefunds.Clear();
                _ucRefunds.OrderList = dtOrder;
                _ucRefunds.OrderDetails = dtOrderDetail;
                _ucRefunds.OrderSuitDetails = dtOrderSuitDetail;
                _ucRefunds.GCList = _ucRefunds.gridcontrol;
                _ucRefunds.BindGridView();

                listShowCol.Add("网店品名");
                listShowCol.Add("软件品名");
                listShowCol.Add("订货数量");
                listShowCol.Add("可退数量");
                listShowCol.Add("申请退货数量");
                listShowCol.Add("成交单价");
                listShowCol.Add("实际退款金额");            
                listShowCol.Add("条形码");
                listShowCol.Add("软件规格");
                listShowCol.Add("是否套装");
                
                Common.SetGridViewCoumnVisible(_ucRefunds.gridview, listShowCol, true);
            }
            else if (AfterSalesType.Equals("仅退款"))
            {
                _ucOnlyRefunds.Clear();
                _ucOnlyRefunds.OrderList = dtOrder;
                _ucOnlyRefunds.OrderDetails = dtOrderDetail;
                _ucOnlyRefunds.OrderSuitDetails = dtOrderSuitDetail;
                _ucOnlyRefunds.GCList = _ucOnlyRefunds.gridcontrol;
                _ucOnlyRefunds.BindGridView();

                
                listShowCol.Add("网店品名");
                listShowCol.Add("软件品名");
                listShowCol.Add("订货数量");
                listShowCol.Add("成交单价");
                listShowCol.Add("成交金额");
                listShowCol.Add("实际退款金额");
                listShowCol.Add("条形码");
                listShowCol.Add("软件规格");
                listShowCol.Add("是否套装");               

                Common.SetGridViewCoumnVisible(_ucOnlyRefunds.gridview, listShowCol, true);
            }
            else if (AfterSalesType.Equals("换货"))
            {
                _ucExchangeGoods.Clear();
                // The warehouse code comes from the focused order row and stays empty when no
                // order is selected.
                string warehouseCode = string.IsNullOrEmpty(orderNum) ? "" : gvOrder.GetRowCellValue(gvOrder.FocusedRowHandle, "仓库编号").ToString();
                _ucExchangeGoods.OrderList = dtOrder;
                _ucExchangeGoods.OrderDetails = dtOrderDetail;
                _ucExchangeGoods.OrderSuitDetails = dtOrderSuitDetail;
                _ucExchangeGoods.GCList = _ucExchangeGoods.gridcontrol;
                _ucExchangeGoods.BindGridView();
                
                _ucExchangeGoods.订单编号 = orderNum;//当前用户选中的一个订单单号
                _ucExchangeGoods.仓库编号 = warehouseCode;//当前用户选中的一个订单的仓库单号
                // The lowest discount is read from the first cell of table 3 when that table has
                // rows, otherwise 0.
                _ucExchangeGoods.整单最低折扣 = dsOrder != null && dsOrder.Tables.Count > 3 && dsOrder.Tables[3].Rows.Count > 0 ? Convert.ToDouble(dsOrder.Tables[3].Rows[0][0].ToString()) : 0;//传入查询折扣最低的
 

                listShowCol.Add("网店品名");
                listShowCol.Add("软件品名");
                listShowCol.Add("订货数量");
                listShowCol.Add("可退数量");
                listShowCol.Add("申请退货数量");
                listShowCol.Add("成交单价");
                listShowCol.Add("条形码");
                listShowCol.Add("软件规格");
                listShowCol.Add("是否套装");
                listShowCol.Add("销售价");
                Common.SetGridViewCoumnVisible(_ucExchangeGoods.gridview, listShowCol, true);
            }
            else if (AfterSalesType.Equals("补发"))
            {
                _ucReissue.Clear();
                string warehouseCode = string.IsNullOrEmpty(orderNum) ? "" : gvOrder.GetRowCellValue(gvOrder.FocusedRowHandle, "仓库编号").ToString();
                _ucReissue.OrderList = dtOrder;
                _ucReissue.OrderDetails = dtOrderDetail;
                _ucReissue.OrderSuitDetails = dtOrderSuitDetail;
                _ucReissue.GCList = _ucReissue.gridcontrol;
                _ucReissue.BindGridView();
                
                _ucReissue.订单编号 = orderNum;//当前用户选中的一个订单单号
                _ucReissue.仓库编号 = warehouseCode;//当前用户选中的一个订单的仓库单号


                listShowCol.Add("选择");
                listShowCol.Add("补发");
                listShowCol.Add("网店品名");
                listShowCol.Add("软件品名");
                listShowCol.Add("订货数量");
                listShowCol.Add("成交单价");
                listShowCol.Add("成交金额");
                listShowCol.Add("条形码");
                listShowCol.Add("软件规格");
                listShowCol.Add("是否套装");

                Common.SetGridViewCoumnVisible(_ucReissue.gridview, listShowCol, true);
            }
        }

       

        /// <summary>
        /// Enter runs the same search as the button; the handler ignores its arguments, so null is
        /// passed.
        /// </summary>
        private void txtSearchKey_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter)
            {
                btnSearch_Click(null, null);
            }
        }

        private void gvOrder_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Negative handles are not data rows and have no order number to load.
            if (e.FocusedRowHandle < 0)
            {
                return;
            }
            string orderNum = gvOrder.GetRowCellValue(e.FocusedRowHandle, "订单编号").ToString();
            LoadOrder(orderNum);
        }

        private void gvOrder_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                // Row handles start at 0, so the indicator shows 1 for the first row.
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        /// <summary>
        /// Remembers the row whose editor was last opened so gvOrder_HiddenEditor can restore that
        /// row.
        /// </summary>
        int rowIndex = -1;
        /// <summary>
        /// Opening the editor on the 手机 column writes the 原手机 value into it; opening it on any
        /// other column writes the 加密手机 value back.
        /// </summary>
        private void gvOrder_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            rowIndex = e.RowHandle;
            if(rowIndex<0)
                return;

            string encryptStr = gvOrder.GetRowCellValue(rowIndex, "加密手机").ToString();
            string decryptStr = gvOrder.GetRowCellValue(rowIndex, "原手机").ToString();
            if (e.Column.FieldName == "手机")
            {
                gvOrder.SetRowCellValue(rowIndex, "手机", decryptStr);
            }
            else
            {
                gvOrder.SetRowCellValue(rowIndex, "手机", encryptStr);
            }
        }

        /// <summary>
        /// When the editor closes, 手机 again shows the 加密手机 value, so the 原手机 value appears only
        /// while that cell is being edited.
        /// </summary>
        private void gvOrder_HiddenEditor(object sender, EventArgs e)
        {
            if(rowIndex<0)
                return;

            //恢复加密手机
            string encryptStr = gvOrder.GetRowCellValue(rowIndex, "加密手机").ToString();
            gvOrder.SetRowCellValue(rowIndex, "手机", encryptStr);
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // The composited style paints the whole window, children included, bottom to top
                // with double buffering, which keeps panel swaps from flickering.
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000; // WS_EX_COMPOSITED
                return cp;
            }
        }
    }
}
