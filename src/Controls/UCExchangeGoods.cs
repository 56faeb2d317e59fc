/*
 * Builds an after-sales exchange request from one order. The user enters 申请退货数量 per order line in
 * gcDetail, and adds replacement products to gcExchangeList, whose rows live in dtExchange and
 * come from FrmAddProducts. Each edit in either grid is checked so the exchange total stays within
 * the return total, which is scaled by 整单最低折扣 percent when that is nonzero. A rejected edit is
 * rolled back to the count saved when its editor opened (_oldReturnCount, _oldCount). Switching
 * between single and suit display parks dtExchange in a per-mode copy, and submit packs a header
 * table plus a detail table marked 退/换 into one DataSet for QsBll.NewAfterSalesBill.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using CallaTor.Server.BLL;
using DevExpress.Data;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using System.Drawing;
using CallaTor.Helper;
using CallaTor.Views;
using System.Text.RegularExpressions;
namespace CallaTor.Controls
{
    /// <summary>
    /// Derives from UCBase, which supplies DisplayType, OrderList, OrderDetails, OrderSuitDetails,
    /// GCList and the helper calls used below; DisplayType 0 means single-item display and any
    /// other value means suit display.
    /// </summary>
    public class UCExchangeGoods : UCBase
    {
        private RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private GridColumn gridColumn1;
        /// <summary>
        /// Restored into the focused exchange row whenever a new 换货数量 is rejected, so it must be
        /// refreshed after every accepted edit and every display switch.
        /// </summary>
        private int _oldCount;//当前修改单元格的值
        /// <summary>
        /// Assigned only inside gvDetail_ValidatingEditor, just before the Regex is built from it.
        /// </summary>
        private string pattern;//正则表达式验证要求正则匹配模式
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnReason;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtExpressCost;
        private System.Windows.Forms.TextBox txtExpressCo;
        private System.Windows.Forms.TextBox txtExpressBill;
        private System.Windows.Forms.TextBox txtMoneyTotal;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.GridControl gcDetail;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbReason;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RichTextBox txtMemo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSuit;
        private System.Windows.Forms.Button btnSingle;
        private System.Windows.Forms.Button btnExchangeGoods;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.GridControl gcExchangeList;
        private DevExpress.XtraGrid.Views.Grid.GridView gvExchangeList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        /// <summary>
        /// Row handles recorded when an editor opens; the CellValueChanged handlers read and write
        /// these rows rather than e.RowHandle, so they must point at the row being edited.
        /// </summary>
        int SelectedReturnIndex = 0;
        int SelectedExchangeIndex = 0;
        /// <summary>
        /// Columns are created once in LoadGridview, but the table object itself is replaced by
        /// copies when the display mode switches, so the grid DataSource is re-pointed after each
        /// swap.
        /// </summary>
        DataTable dtExchange = new DataTable();//创建换货列表数据源
        List<string> exchangeColumnlist = new List<string>();//换货列表要显示的列
        DataTable dtOrderList = new DataTable();
        /// <summary>
        /// These two hold the exchange list of whichever display mode is not on screen, so each
        /// mode keeps its own list across switches.
        /// </summary>
        DataTable dtSingleExchangeList = new DataTable();
        DataTable dtSuitExchangeList = new DataTable();
        public string 仓库编号 = "";
        public string 订单编号 = "";
        /// <summary>
        /// 0 means the exchange total is compared with the return total as is; any other value is a
        /// percentage applied to the exchange total first, e.g. 80 makes an exchange of 100 count
        /// as 80.
        /// </summary>
        public double 整单最低折扣 = 0;
        DataTable dtOrderDetailList = new DataTable();
        AddQuesSerchBll QsBll = new AddQuesSerchBll();
        public decimal priceTotal = 0;
        private int selectRowIndex = 0;
        /// <summary>
        /// Stays false until GridStylePro has applied the saved layout, so column move or resize
        /// events raised before that do not overwrite the saved layout.
        /// </summary>
        private bool blnLoadColumnStyle = false;
        /// <summary>
        /// Last accepted 申请退货数量 of the row at SelectedReturnIndex, used to roll back a rejected
        /// edit.
        /// </summary>
        private int _oldReturnCount = 0;
        /// <summary>
        /// Set to true by gvDetail_ValidatingEditor when the typed return quantity fails
        /// validation, and false when it passes.
        /// </summary>
        private bool flag = false;
        private System.ComponentModel.IContainer components = null;
        public UCExchangeGoods()
        {
            // LoadGridview must come after this call, because it adds columns to gvExchangeList
            // and binds gcExchangeList, both created here.
            InitializeComponent();

            LoadGridview();
        }

        //换货列表存储的字段
        private void LoadGridview()
        {
            // The order of this list fixes both the column order of dtExchange and the order of
            // the grid columns built from it.
            exchangeColumnlist.Add("产品品名");//0
            exchangeColumnlist.Add("换货数量");//1
            exchangeColumnlist.Add("销售价");//2
            exchangeColumnlist.Add("换货金额");//3
            exchangeColumnlist.Add("条形码");//4
            exchangeColumnlist.Add("软件规格");//5
            exchangeColumnlist.Add("是否套装");//6

            foreach (string col in exchangeColumnlist)
            {
                // 换货数量 is typed int so that Select("换货数量>0") compares numbers; every other column
                // holds text, which is why 换货金额 is stored as formatted strings and parsed back
                // with double.TryParse.
                if (col.Equals("换货数量"))
                {
                    dtExchange.Columns.Add(col, typeof(int));
                }
                else
                {
                    dtExchange.Columns.Add(col);
                }
            }
            //创建按钮并添加到换货产品第一列
            repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            gridColumn1 = new GridColumn();
            List<GridColumn> GCllist = new List<GridColumn>();
            // Hiding the text editor leaves only the red 删除 button visible in the cell.
            repositoryItemButtonEdit1.TextEditStyle = TextEditStyles.HideTextEditor;
            repositoryItemButtonEdit1.Buttons[0].Kind = ButtonPredefines.Right;
            repositoryItemButtonEdit1.Buttons[0].Caption = "删除";
            repositoryItemButtonEdit1.Buttons[0].Visible = true;
            repositoryItemButtonEdit1.Buttons[0].Appearance.ForeColor = Color.Red;

            #region 添加一列
            gridColumn1.Caption = "删除";
            gridColumn1.ColumnEdit = repositoryItemButtonEdit1;
            gridColumn1.FieldName = "删除";
            gridColumn1.Name = "gridColumn1";
            // The column is unbound because dtExchange has no 删除 field; a click on it is handled
            // in gvExchangeList_RowCellClick.
            gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            gridColumn1.OptionsColumn.AllowEdit = true;
            GCllist.Add(gridColumn1);
            #endregion

            #region 添加其他列
            int index = 0;
            foreach (DataColumn dc in dtExchange.Columns)
            {
                GridColumn gc = new GridColumn();
                gc.Caption = dc.ColumnName;
                gc.FieldName = dc.ColumnName;
                gc.Name = dc.ColumnName;
                gc.Visible = true;
                gc.VisibleIndex = index++;
                // 换货数量 is the only editable data column in the exchange grid.
                gc.OptionsColumn.AllowEdit = dc.ColumnName.Equals("换货数量") ? true : false;
                GCllist.Add(gc);
            }
            // The delete column is first in GCllist, so it is added ahead of the data columns.
            gvExchangeList.Columns.AddRange(GCllist.ToArray());
            #endregion

            gcExchangeList.DataSource = dtExchange;
        }

        //确认按钮事件
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Checks run in a fixed order and stop at the first failure: reason chosen, at least
            // one return quantity, text length limits of 50, 100 and 255 characters, then at least
            // one exchange quantity.
            if (cmbReason.Text == "")
            {
                MessageBox.Show("请选择退货原因");
            }
            else
            {
                if (gvDetail.DataRowCount > 0)
                {
                    //创建要传递给后台的数据集
                    DataRow[] rows;
                    if (DisplayType == 0)
                    {
                        // isnull maps empty quantities to 0, so only lines with a positive 申请退货数量
                        // count; in suit mode the suit table is checked instead.
                        rows = OrderDetails.Select("isnull(申请退货数量,0)>0");
                    }
                    else
                    {
                        rows = OrderSuitDetails.Select("isnull(申请退货数量,0)>0");
                    }
                    if (rows.Length == 0)
                    {
                        MessageBox.Show("请填写退货数量", "提示");
                    }
                    else if (txtExpressCo.Text.Length > 50)
                    {
                        MessageBox.Show("退回快递公司名称不允许超过50个字符");
                    }
                    else if (txtExpressBill.Text.Length > 100)
                    {
                        MessageBox.Show("退回快递单号不允许超过100个字符");
                    }
                    else if (txtMemo.Text.Length > 255)
                    {
                        MessageBox.Show("售后备注不允许超过255个字符");
                    }
                    else
                    {
                        //验证退货数量是否有数量为0或者没填数字的情况
                        DataRow[] dr = dtExchange.Select("换货数量>0");//过滤换货数量大于0为符合条件的数据
                        //判断退货数量不为空，并且不能为0
                        if (dr.Length == 0)
                        {
                            MessageBox.Show("请填写换货数量", "提示");
                        }
                        else
                        {
                            //存储售后问题单表信息
                            btnSubmit.Enabled = false;
                            // Header table with one row per request; it becomes table 0 of the
                            // DataSet sent to the back end.
                            DataTable dtQuestion = new DataTable();
                            dtQuestion.Columns.Add("外部平台单号");
                            dtQuestion.Columns.Add("订单编号");
                            dtQuestion.Columns.Add("店铺编号");
                            dtQuestion.Columns.Add("仓库编号");
                            dtQuestion.Columns.Add("快递编号");
                            dtQuestion.Columns.Add("收货人");
                            dtQuestion.Columns.Add("原手机");
                            dtQuestion.Columns.Add("买家ID");
                            dtQuestion.Columns.Add("退货原因");
                            dtQuestion.Columns.Add("售后类型");
                            dtQuestion.Columns.Add("付款日期");
                            dtQuestion.Columns.Add("退回快递公司");
                            dtQuestion.Columns.Add("退回快递单号");
                            dtQuestion.Columns.Add("卖家应退金额");
                            dtQuestion.Columns.Add("备注");
                            dtQuestion.Columns.Add("退运费");
                            dtQuestion.Columns.Add("快递单号");
                            dtQuestion.Columns.Add("分销商编号");
                            dtQuestion.Columns.Add("额外退款类型");
                            dtQuestion.Columns.Add("额外退款金额");
                            dtQuestion.Columns.Add("额外退款说明");
                            dtQuestion.Columns.Add("客服备注");
                            dtQuestion.Columns.Add("买家地址");

                            //列表选中行的订单编号
                            string selectRow = gvDetail.GetRowCellValue(SelectedReturnIndex, "订单编号").ToString();
                            //要传递给后台的订单列表数据
                            DataRow[] Listrows = OrderList.Select("订单编号='" + selectRow + "'");
                            // Listrows[0] requires OrderList to hold a row whose 订单编号 matches the
                            // detail row at SelectedReturnIndex; most header fields are copied
                            // from that row, and the rest come from the form.
                            DataRow rowQuestion = dtQuestion.NewRow();
                            rowQuestion["外部平台单号"] = Listrows[0]["外部平台单号"].ToString();
                            rowQuestion["订单编号"] = Listrows[0]["订单编号"].ToString();
                            rowQuestion["店铺编号"] = Listrows[0]["店铺编号"].ToString();
                            rowQuestion["仓库编号"] = Listrows[0]["仓库编号"].ToString();
                            rowQuestion["快递编号"] = Listrows[0]["快递编号"].ToString();
                            rowQuestion["收货人"] = Listrows[0]["收货人"].ToString();
                            rowQuestion["原手机"] = Listrows[0]["原手机"].ToString();
                            rowQuestion["买家ID"] = Listrows[0]["买家ID"].ToString();
                            rowQuestion["快递单号"] = Listrows[0]["快递单号"].ToString();
                            rowQuestion["退货原因"] = cmbReason.Text.Trim();
                            // The after-sales type is read from a static on FrmAddQuestion, not
                            // from this control.
                            rowQuestion["售后类型"] = FrmAddQuestion.AfterSalesType;
                            rowQuestion["付款日期"] = Listrows[0]["付款日期"].ToString();
                            rowQuestion["退回快递公司"] = txtExpressCo.Text.Trim();
                            rowQuestion["退回快递单号"] = txtExpressBill.Text.Trim();
                            // txtMoneyTotal is read-only and only ever filled from
                            // txtExpressCost_TextChanged, so 卖家应退金额 carries the same amount as
                            // 退运费.
                            rowQuestion["卖家应退金额"] = txtMoneyTotal.Text.Trim();
                            rowQuestion["备注"] = txtMemo.Text.Trim();
                            rowQuestion["退运费"] = txtExpressCost.Text.Trim();
                            rowQuestion["分销商编号"] = Listrows[0]["分销商编号"].ToString();
                            // This form never collects extra refunds, so these three fields are
                            // always blank, "0" and blank.
                            rowQuestion["额外退款类型"] = "";
                            rowQuestion["额外退款金额"] = "0";
                            rowQuestion["额外退款说明"] = "";
                            rowQuestion["客服备注"] = Listrows[0]["客服备注"].ToString();
                            rowQuestion["买家地址"] = Listrows[0]["买家地址"].ToString();
                            dtQuestion.Rows.Add(rowQuestion);

                            //存储售后问题单明细表信息
                            DataTable dt = OrderDetails.Clone();
                            // The detail table takes the OrderDetails schema. In suit mode it gets
                            // the suit rows plus the 套装单品 rows of OrderDetails, and
                            // Rows.Add(ItemArray) maps values by position, so both tables need
                            // matching column order.
                            if (DisplayType == 0)
                            {
                                foreach (DataRow rowDetail in OrderDetails.Rows)
                                {
                                    dt.Rows.Add(rowDetail.ItemArray);
                                }
                            }
                            else
                            {
                                foreach (DataRow rowDetail in OrderSuitDetails.Rows)
                                {
                                    dt.Rows.Add(rowDetail.ItemArray);
                                }

                                foreach (DataRow rowDetail in OrderDetails.Select("是否套装='套装单品'"))
                                {
                                    dt.Rows.Add(rowDetail.ItemArray);
                                }

                                // Every 套装单品 row in dt is zeroed, so in suit mode only the suit
                                // rows carry return quantities; e.g. a suit with 1 returned keeps
                                // 1 while its two component rows go to 0.
                                foreach (DataRow rowDetail in dt.Select("是否套装='套装单品'"))
                                {
                                    rowDetail["申请退货数量"] = 0;
                                }

                            }

                            // The 退换补 column is added only if the schema lacks it; every return
                            // row copied so far is then marked 退.
                            if (!dt.Columns.Contains("退换补"))
                            {
                                dt.Columns.Add("退换补");
                            }
                            foreach (DataRow rowbu in dt.Rows)
                            {
                                rowbu["退换补"] = "退";
                            }

                            // Each exchange row becomes one detail row marked 换: its quantity goes
                            // into 申请退货数量, its 销售价 into 成交单价, and 实际退款金额 is 0.
                            foreach (DataRow rowhuan in dtExchange.Rows)
                            {
                                DataRow rowDetail = dt.NewRow();
                                rowDetail["网店品名"] = rowhuan["产品品名"].ToString();
                                rowDetail["软件规格"] = rowhuan["软件规格"].ToString();
                                rowDetail["条形码"] = rowhuan["条形码"].ToString();
                                rowDetail["是否套装"] = rowhuan["是否套装"].ToString();
                                rowDetail["申请退货数量"] = rowhuan["换货数量"].ToString();
                                rowDetail["实际退款金额"] = 0d;
                                rowDetail["成交单价"] = rowhuan["销售价"].ToString();
                                rowDetail["退换补"] = "换";
                                dt.Rows.Add(rowDetail);
                            }
                            //要传递给后台的数据
                            DataSet dsNewAfterSalesBill = new DataSet();
                            // The header table is added first and the detail table second, so they
                            // sit at index 0 and 1.
                            dsNewAfterSalesBill.Tables.Add(dtQuestion);
                            dsNewAfterSalesBill.Tables.Add(dt);
                            DataSet dsResult = this.QsBll.NewAfterSalesBill(dsNewAfterSalesBill);
                            //判断是否成功创建售后问题单
                            if (dsResult != null && dsResult.Tables[1].Rows[0][0].ToString().Contains("成功"))
                            {
                                // Success is judged by whether the first cell of result table 1
                                // contains 成功; that text is shown and the parent form gets
                                // DialogResult.Yes.
                                MessageBox.Show(dsResult.Tables[1].Rows[0][0].ToString());
                                this.ParentForm.DialogResult = DialogResult.Yes;
                            }
                            else
                            {
                                // A null result and a result without 成功 both land here; note that
                                // indexing Tables[1] assumes the result has at least two tables.
                                MessageBox.Show("创建售后问题单失败！");
                            }
                            btnSubmit.Enabled = true;
                        }
                    }
                }
            }
        }

        //退换货原因维护
        private void btnReason_Click(object sender, EventArgs e)
        {
            // The reason list is reloaded only when the maintenance dialog closes with OK.
            FrmReasons frm = new FrmReasons();
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                ReflashReason();
            }
        }

        //加载退货原因列表
        public void ReflashReason()
        {
            // Reasons come from table 1 of the query-condition DataSet, and column TC1428 serves
            // as both value and display text.
            DataSet res = QsBll.GetQueryCondition();
            //加载退货原因
            if (res != null)
            {
                if (res.Tables.Count > 1)
                {
                    cmbReason.DataSource = res.Tables[1];
                    cmbReason.ValueMember = "TC1428";
                    cmbReason.DisplayMember = "TC1428";
                }
            }
            // The default reason text is set even when no reason table was loaded, so
            // cmbReason.Text is never empty after this call.
            cmbReason.Text = "七天无理由退换货";
        }

        private void UCExchangeGoods_Load(object sender, EventArgs e)
        {
            // Reasons are loaded before GridStylePro restores the saved detail-grid layout.
            ReflashReason();
            btnExchangeGoods.BackColor = Color.Gainsboro;
            btnExchangeGoods.ForeColor = Color.Black;
            GridStylePro();
        }

        //加载本地保存的列表样式
        private void GridStylePro()
        {
            // The guard makes the saved layout load only once per control instance, and then turns
            // on saving for later column changes.
            if (!blnLoadColumnStyle)
            {
                GridViewLocalSet.SelectColumnFromLocal("手动创建换货售后单明细列表", ref gvDetail);
                blnLoadColumnStyle = true;
            }
        }

        private void gvDetail_ColumnPositionChanged(object sender, EventArgs e)
        {
            if (blnLoadColumnStyle)
                SaveGridViewStyleLocal();
        }

        private void gvDetail_ColumnWidthChanged(object sender, ColumnEventArgs e)
        {
            if (blnLoadColumnStyle)
                SaveGridViewStyleLocal();
        }

        //保存列表样式到本地
        private void SaveGridViewStyleLocal()
        {
            // Any exception while saving the layout is ignored, so resizing or moving columns
            // continues normally.
            try
            {
                GridViewLocalSet.AddorUpdateColumnToLocal("手动创建换货售后单明细列表", gvDetail.Columns);
            }
            catch
            {
            }
        }

        /// <summary>
        /// These properties give callers direct access to the detail grid and its view, for example
        /// to bind data.
        /// </summary>
        public DevExpress.XtraGrid.GridControl gridcontrol { get { return gcDetail; } }
        public DevExpress.XtraGrid.Views.Grid.GridView gridview { get { return gvDetail; } }

        /// <summary>
        /// 数据初始化
        /// </summary>
        public void Initialize()
        {
            #region 初始化控件
            // An empty list is passed to ControlInitialize, and both grids are then reset to empty
            // DataTables.
            List<Control> lstControl = new List<Control>();
            ControlInitialize(lstControl);
            InitializeGridview(gcDetail, new DataTable());
            InitializeGridview(gcExchangeList, new DataTable());
            #endregion

            #region 初始化窗体数据
            // A 50-pixel indicator leaves room for the 1-based row numbers drawn by the
            // CustomDrawRowIndicator handlers.
            gvDetail.IndicatorWidth = 50;
            gvExchangeList.IndicatorWidth = 50;
            txtExpressBill.Text = "";
            txtExpressCo.Text = "";
            txtMoneyTotal.Text = "";
            txtExpressCost.Text = "";
            // Unlike Clear, Initialize also empties OrderList and the freight and courier text
            // boxes, so it is the full reset before a new order is loaded.
            if (OrderList != null)
            {
                OrderList.Clear();
            }
            if (OrderDetails != null)
            {
                OrderDetails.Clear();
            }
            if (OrderSuitDetails != null)
            {
                OrderSuitDetails.Clear();
            }
            //显示内容初始化
            if (dtSingleExchangeList != null)
            {
                dtSingleExchangeList.Clear();
            }
            if (dtSuitExchangeList != null)
            {
                dtSuitExchangeList.Clear();
            }
            if (dtExchange != null)
            {
                dtExchange.Clear();
            }

            //将显示内容设为单品
            DisplayType = 0;
            // Each reset returns to single-item display, with the 单品 button highlighted.
            SetButtonBackColor(btnSingle, btnSuit);
            #endregion
        }

        /// <summary>
        /// Same reset as Initialize except that OrderList, the text boxes and the indicator widths
        /// are left as they are.
        /// </summary>
        public void Clear()
        {
            #region 初始化控件
            InitializeGridview(gcDetail, new DataTable());
            InitializeGridview(gcExchangeList, new DataTable());
            #endregion

            #region 初始化窗体数据
            if (OrderDetails != null)
            {
                OrderDetails.Clear();
            }
            if (OrderSuitDetails != null)
            {
                OrderSuitDetails.Clear();
            }
            //显示内容初始化
            if (dtSingleExchangeList != null)
            {
                dtSingleExchangeList.Clear();
            }
            if (dtSuitExchangeList != null)
            {
                dtSuitExchangeList.Clear();
            }
            if (dtExchange != null)
            {
                dtExchange.Clear();
            }

            //将显示内容设为单品
            DisplayType = 0;
            SetButtonBackColor(btnSingle, btnSuit);
            #endregion
        }
        //添加换货产品
        private void btnExchangeGoods_Click(object sender, EventArgs e)
        {
            // Nothing happens until an order is loaded into FrmAddQuestion.dsOrder and OrderList.
            if (FrmAddQuestion.dsOrder == null || OrderList == null || OrderList.Rows.Count == 0)
            {
                return;
            }
            // The current return total and exchange total are handed to FrmAddProducts through
            // ReturnSum and ExchangeSum.
            double doubSum = 0.00;
            if (DisplayType == 0)
            {
                doubSum = GetSum(OrderDetails);
            }
            else
            {
                doubSum = GetSum(OrderSuitDetails);
            }
            double changeSum = 0;
            foreach (DataRow dr in dtExchange.Rows)
            {
                if (!string.IsNullOrEmpty(dr["换货金额"].ToString()))
                {
                    double doub = 0;
                    double.TryParse(dr["换货金额"].ToString(), out doub);
                    changeSum += doub;
                }
            }
            FrmAddProducts fap = new FrmAddProducts();
            fap.ActionType = "换货";
            fap.仓库编号 = 仓库编号;
            fap.订单编号 = 订单编号;
            fap.ReturnSum = doubSum;
            fap.ExchangeSum = changeSum;
            var result = fap.ShowDialog();

            if (result == System.Windows.Forms.DialogResult.OK)
            {
                foreach (DataRow drProduct in fap.dtProductList.Rows)
                {
                    // Products are merged by 条形码: a barcode already listed gets its quantity and
                    // amount increased, e.g. 2 units with amount "20.0000" plus 3 at 10 becomes 5
                    // units and "50.0000".
                    DataRow[] Arydr = dtExchange.Select("条形码='" + drProduct["条形码"].ToString() + "'");
                    if (Arydr.Length > 0)
                    {
                        Arydr[0]["换货数量"] = Convert.ToInt32(drProduct["数量"]) + Convert.ToInt32(Arydr[0]["换货数量"]);
                        Arydr[0]["换货金额"] = (double.Parse(Arydr[0]["换货金额"].ToString()) + double.Parse(drProduct["成交单价"].ToString()) * double.Parse(drProduct["数量"].ToString())).ToString("0.0000");
                    }
                    else
                    {
                        // New barcodes get a new row, with 换货金额 = 成交单价 × 数量 formatted to four
                        // decimals.
                        DataRow drNew = dtExchange.NewRow();//创建新行

                        drNew["产品品名"] = drProduct["产品名称"];
                        drNew["换货数量"] = drProduct["数量"];
                        drNew["条形码"] = drProduct["条形码"];
                        drNew["软件规格"] = drProduct["软件规格"];
                        drNew["是否套装"] = drProduct["是否套装"];
                        drNew["销售价"] = drProduct["成交单价"];
                        drNew["换货金额"] = (double.Parse(drProduct["成交单价"].ToString()) * double.Parse(drProduct["数量"].ToString())).ToString("0.0000"); ;

                        dtExchange.Rows.Add(drNew);
                    }
                }

                // Accepting changes leaves every exchange row Unchanged before the grid is
                // re-bound.
                dtExchange.AcceptChanges();//提交更改
                gcExchangeList.DataSource = dtExchange;

            }
        }

        //计算明细列表中申请退货总金额
        public double GetSum(DataTable dt)
        {
            // Adds 申请退货数量 × 成交单价 over all rows. Rows with either field empty are skipped, and a
            // quantity that does not parse as an int counts as 0; e.g. rows 3 × 12.5 and 2 × 10
            // give 57.5.
            double sum = 0;
            foreach (DataRow dr in dt.Rows)
            {
                if (!string.IsNullOrEmpty(dr["申请退货数量"].ToString()) && !string.IsNullOrEmpty(dr["成交单价"].ToString()))
                {
                    int t = 0;
                    double price = 0;
                    int.TryParse(dr["申请退货数量"].ToString(), out t);
                    double.TryParse(dr["成交单价"].ToString(), out price);
                    sum += t * price;
                }
            }
            return sum;
        }


        /// <summary>
        /// 单品显示
        /// </summary>
        private void btnSingle_Click(object sender, EventArgs e)
        {
            // SelectedReturnIndex goes back to 0 because the saved row belongs to the other
            // display.
            DisplayType = 0;
            SelectedReturnIndex = 0;//记下的行属于另一种显示

            // The current list is copied into the suit slot before dtExchange is replaced or
            // cleared, so the suit rows survive; dtExchange then becomes a copy of the saved
            // single list, or is emptied if that list is empty.
            dtSuitExchangeList = dtExchange.Copy();
            if (dtSingleExchangeList != null && dtSingleExchangeList.Rows.Count > 0)
                dtExchange = dtSingleExchangeList.Copy();
            else
                dtExchange.Clear();
            gcExchangeList.DataSource = dtExchange;


            // The detail grid is registered as GCList before BindGridView rebinds it for the new
            // DisplayType.
            GCList = gcDetail;

            BindGridView();

            SetButtonBackColor(btnSingle, btnSuit);

            // The rollback baselines are re-read from the freshly bound rows, so a rejected edit
            // right after switching restores a value from the current display.
            if (gvDetail.DataRowCount > 0)
            {
                _oldReturnCount = Convert.ToInt32(gvDetail.GetRowCellValue(SelectedReturnIndex, "申请退货数量"));
            }
            if (gvExchangeList.DataRowCount > 0)
            {
                _oldCount = Convert.ToInt32(gvExchangeList.GetRowCellValue(SelectedExchangeIndex, "换货数量"));
            }
        }

        /// <summary>
        /// 套装显示
        /// </summary>
        private void btnSuit_Click(object sender, EventArgs e)
        {
            // Mirror of btnSingle_Click: the current list is parked as the single list and the
            // saved suit list is restored.
            DisplayType = 1;
            SelectedReturnIndex = 0;//记下的行属于另一种显示

            dtSingleExchangeList = dtExchange.Copy();


            if (dtSuitExchangeList != null && dtSuitExchangeList.Rows.Count > 0)
                dtExchange = dtSuitExchangeList.Copy();
            else
                dtExchange.Clear();
            gcExchangeList.DataSource = dtExchange;

            GCList = gcDetail;

            BindGridView();
            SetButtonBackColor(btnSingle, btnSuit);
            if (gvDetail.DataRowCount > 0)
            {
                _oldReturnCount = Convert.ToInt32(gvDetail.GetRowCellValue(SelectedReturnIndex, "申请退货数量"));
            }
            if (gvExchangeList.DataRowCount > 0)
            {
                _oldCount = Convert.ToInt32(gvExchangeList.GetRowCellValue(SelectedExchangeIndex, "换货数量"));
            }
        }
        //退款总金额
        private void txtExpressCost_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, backspace and '.' are accepted as typed characters.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != (char)Keys.Back) && (e.KeyChar != '.'))
                e.Handled = true;

            if (e.KeyChar == '.')
            {
                // A decimal point is refused as the first character.
                if (txtExpressCost.Text.Length <= 0)
                    e.Handled = true;   //小数点不能在第一位
                else
                {
                    // A second point is refused by test-parsing the text with and without the new
                    // '.', assuming a culture whose decimal separator is '.': "12" + "." parses,
                    // so it is accepted, while "12.5" + "." fails and "12.5" parses, so it is
                    // refused.
                    float f, f1;            //判断，如果已经输入了小数点那就不允许再输入小数点
                    bool result = false;
                    bool result1 = false;
                    result = float.TryParse(txtExpressCost.Text, out f);  //试探性转换，不会报异常
                    result1 = float.TryParse(txtExpressCost.Text + e.KeyChar.ToString(), out f1);   //输入新字符后再试探性转换
                    if (result1 == false)     //result==true成立表明源数据里就存在小数点  result1==false成立表明新输入的字符为 非数字
                    {
                        if (result == true)
                            e.Handled = true;     //表明有小数点还要输入小数点，所以输入的字符无效。
                        else
                            e.Handled = false;    //可以输入小数点
                    }
                }
            }
        }

        private void txtExpressCost_TextChanged(object sender, EventArgs e)
        {
            decimal cost;
            // Text that is not a decimal (for example pasted letters) is cleared; that assignment
            // raises TextChanged again with an empty string.
            if (!decimal.TryParse(txtExpressCost.Text, out cost)) txtExpressCost.Text = "";//粘贴进来的非数字不保留
            if (txtExpressCost.Text != "")
            {
                // The refund total shown is the freight amount with four decimals, e.g. "5"
                // becomes "5.0000"; an empty box shows "0.0000".
                txtMoneyTotal.Text = Convert.ToDecimal(txtExpressCost.Text).ToString("0.0000");
            }
            else
            {
                txtMoneyTotal.Text = "0.0000";
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Closing the parent form without setting DialogResult leaves it at the form's current
            // value.
            this.ParentForm.Close();
        }

        /// <summary>
        /// 隐藏指定行的checkbox
        /// </summary>
        private void gvDetail_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // The options set here apply to the whole column, so every column other than 申请退货数量
            // ends up read-only and non-editable after the first rows are painted; the grey
            // background is applied per cell.
            if (e.RowHandle >= 0)
            {
                switch (e.Column.FieldName)
                {
                    case "申请退货数量":
                        e.Column.OptionsColumn.AllowEdit = true;
                        break;
                    default:
                        e.Column.OptionsColumn.ReadOnly = true;//禁用单元格，加上这一句就不会出现checkbox
                        e.Column.OptionsColumn.AllowEdit = false;
                        e.Appearance.BackColor = Color.FromArgb(222, 222, 222);//将禁用的单元格背景色换成灰色
                        break;
                }
            }
        }

        //换货表的禁用单元格操作
        private void gvExchangeList_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Non-quantity columns are made read-only and greyed, but AllowEdit is not cleared
            // here, so the 删除 column keeps its edit setting from LoadGridview.
            if (e.RowHandle >= 0)
            {
                switch (e.Column.FieldName)
                {
                    case "换货数量":
                        e.Column.OptionsColumn.AllowEdit = true;
                        break;
                    default:
                        e.Column.OptionsColumn.ReadOnly = true;//禁用单元格，加上这一句就不会出现checkbox
                        e.Appearance.BackColor = Color.FromArgb(222, 222, 222);//将禁用的单元格背景色换成灰色
                        break;
                }
            }
        }
        //售后申请明细列表选中行下标
        private void gvDetail_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Runs when an editor is about to open, so the row and its pre-edit quantity are known
            // before CellValueChanged checks the new value.
            if (e.RowHandle >= 0)//判断选择行数不等于-1
            {
                SelectedReturnIndex = e.RowHandle;//记录当前选择的行数,可以作为参数传递值下一个函数

                _oldReturnCount = Convert.ToInt32(gvDetail.GetRowCellValue(e.RowHandle, "申请退货数量").ToString().Trim());//在①给数量赋初值
            }
        }

        //换出产品明细列表选中行下标
        private void gvExchangeList_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Records the exchange row being edited and its 换货数量 before the edit, which is the
            // rollback value for gvExchangeList_CellValueChanged.
            if (e.RowHandle >= 0)
            {
                SelectedExchangeIndex = e.RowHandle;//记录当前选择的行数,可以作为参数传递值下一个函数

                _oldCount = Convert.ToInt32(gvExchangeList.GetRowCellValue(e.RowHandle, "换货数量").ToString().Trim());//在①给数量赋初值
            }
        }
        //长列表中单元格修改判断
        private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            //售后申请单是可以修改的
            #region 申请退货数量
            if (gvDetail.DataRowCount > 0)
            {
                // TrimStart removes any leading 'c', 'o' or 'l' characters, so a column named
                // "col申请退货数量" or "申请退货数量" both match.
                if (e.Column.Name.TrimStart("col".ToCharArray()).Equals("申请退货数量"))
                {
                    // A return quantity above 可退数量 is rejected and the saved value is written
                    // back.
                    if (Convert.ToDecimal(gvDetail.GetRowCellValue(SelectedReturnIndex, "申请退货数量").ToString()) > Convert.ToDecimal(gvDetail.GetRowCellValue(SelectedReturnIndex, "可退数量").ToString()))
                    {
                        MessageBox.Show("超过可退数量，请重新输入");
                        gvDetail.SetRowCellValue(SelectedReturnIndex, "申请退货数量", _oldReturnCount.ToString());
                    }
                    else
                    {
                        //申请退货总金额
                        double doubSum = 0.00;
                        // Totals are recomputed from the bound table, which already holds the new
                        // quantity.
                        if (DisplayType == 0)
                        {
                            doubSum = GetSum(OrderDetails);
                        }
                        else
                        {
                            doubSum = GetSum(OrderSuitDetails);
                        }

                        //换货总金额
                        double changesSum = 0;
                        foreach (DataRow dr in dtExchange.Rows)
                        {
                            if (!string.IsNullOrEmpty(dr["换货金额"].ToString()))
                            {
                                double doub = 0;
                                double.TryParse(dr["换货金额"].ToString(), out doub);
                                changesSum += doub;
                            }
                        }
                        // Example with 整单最低折扣 80: an exchange total of 100 counts as 80, so a
                        // return total of 70 is rejected and 85 is accepted.
                        if (整单最低折扣 == 0)
                        {
                            if (doubSum < changesSum)
                            {
                                MessageBox.Show("换出总金额不能大于退货总金额");
                                gvDetail.SetRowCellValue(SelectedReturnIndex, "申请退货数量", _oldReturnCount.ToString());
                            }
                        }
                        else
                        {
                            if (doubSum < changesSum * 整单最低折扣 / 100)
                            {
                                MessageBox.Show("换出总金额不能大于退货总金额");
                                gvDetail.SetRowCellValue(SelectedReturnIndex, "申请退货数量", _oldReturnCount.ToString());
                            }
                        }

                        // Runs on both the accepted and the rolled-back path, so the baseline
                        // always matches what the cell now holds.
                        _oldReturnCount = Convert.ToInt32(gvDetail.GetRowCellValue(SelectedReturnIndex, "申请退货数量").ToString());
                    }
                }

            }
            #endregion
        }

        private void gvExchangeList_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            #region 换货数量
            // Uses the same column-name trimming as the detail grid to recognise 换货数量.
            if (e.Column.Name.TrimStart("col".ToCharArray()).Equals("换货数量"))
            {
                if (e.RowHandle >= 0)
                {
                    if (gvExchangeList.DataRowCount > 0)
                    {
                        int 换货数量 = Convert.ToInt32(gvExchangeList.GetRowCellValue(SelectedExchangeIndex, "换货数量"));
                        // Zero or negative quantities are rejected and the saved quantity is
                        // restored.
                        if (!(Convert.ToInt32(gvExchangeList.GetRowCellValue(SelectedExchangeIndex, "换货数量")) > 0))
                        {
                            MessageBox.Show("换货数量必须是大于0的整数");
                            gvExchangeList.SetRowCellValue(SelectedExchangeIndex, "换货数量", _oldCount);

                        }
                        else
                        {
                            //退货总金额
                            double doubSum = 0.00;
                            if (DisplayType == 0)
                            {
                                doubSum = GetSum(OrderDetails);
                            }
                            else
                            {
                                doubSum = GetSum(OrderSuitDetails);
                            }

                            //换货总金额
                            string curBarCode = gvExchangeList.GetRowCellValue(SelectedExchangeIndex, "条形码").ToString();
                            double exchangeSum = 0;
                            // The other rows are summed by barcode and the current row is
                            // recomputed as 销售价 × new quantity, because its stored 换货金额 still
                            // holds the old amount; e.g. others 30 plus 10 × 4 gives 70, rejected
                            // against a return total of 60.
                            DataRow[] dts = dtExchange.Select("条形码<>'" + curBarCode + "'");
                            for (int i = 0; i < dts.Length; i++)
                            {
                                DataRow dr = dts[i];
                                if (!string.IsNullOrEmpty(dr["换货金额"].ToString()))
                                {
                                    double doub = 0;
                                    double.TryParse(dr["换货金额"].ToString(), out doub);
                                    exchangeSum += doub;
                                }
                            }

                            double curPrice = Convert.ToDouble(gvExchangeList.GetRowCellValue(SelectedExchangeIndex, "销售价"));

                            double curSum = curPrice * 换货数量;

                            if (整单最低折扣 == 0)
                            {
                                if (doubSum < exchangeSum + curSum)
                                {
                                    MessageBox.Show("换出总金额不能大于退货总金额");
                                    gvExchangeList.SetRowCellValue(SelectedExchangeIndex, "换货数量", _oldCount);
                                    return;
                                }
                            }
                            else
                            {
                                if (doubSum < (exchangeSum + curSum) * 整单最低折扣 / 100)
                                {
                                    MessageBox.Show("换出总金额不能大于退货总金额");
                                    gvExchangeList.SetRowCellValue(SelectedExchangeIndex, "换货数量", _oldCount);
                                    return;
                                }
                            }

                            // 换货金额 is updated only after the new quantity has passed the total
                            // check.
                            gvExchangeList.SetRowCellValue(SelectedExchangeIndex, "换货金额", (curPrice * 换货数量).ToString("0.0000"));
                            _oldCount = Convert.ToInt32(gvExchangeList.GetRowCellValue(SelectedExchangeIndex, "换货数量").ToString());
                        }
                    }
                }
            }
            #endregion
        }
        /// <summary>
        /// 将grid view列表的序号设置为显示当前列数
        /// </summary>

        private void gvDetail_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            //将grid view列表的序号设置为显示当前列数
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                // Row handles start at 0, so the indicator shows handle + 1 as a 1-based row
                // number.
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }
        //换货表列表row行显示
        private void gvExchangeList_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        private void gvDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridView view = sender as GridView;
            // Only edits in the 申请退货数量 column are validated here.
            if (view.FocusedColumn == view.Columns["申请退货数量"])
            {
                flag = false;
                // Allows only unsigned digit strings, so signs, spaces and decimals fail.
                pattern = @"^([0-9]\d*)$";
                Regex reg = new Regex(pattern);
                string value = e.Value.ToString();
                // The nine-character cap keeps the value at most 999,999,999, which fits in an int
                // for the later Convert.ToInt32 calls.
                if (value.Length > 9)
                {
                    e.Valid = false;
                    e.ErrorText = "数据格式不正确!";
                    flag = true;
                }
                else if (!reg.IsMatch(value))
                {
                    e.Valid = false;
                    e.ErrorText = "数据格式不正确!";
                    flag = true;
                }
                else
                {
                    e.Valid = true;
                    flag = false;
                    gvDetail.ClearColumnErrors();
                }
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                // Adds one extended window style bit to the base parameters before the control's
                // window is created.
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        private void gvExchangeList_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            // The barcode is read from the focused row, and the first dtExchange row with that
            // barcode is removed; barcodes stay unique because btnExchangeGoods_Click merges
            // duplicates.
            if (e.RowHandle >= 0 && e.Column.FieldName == "删除")
            {
                string BarCode = gvExchangeList.GetRowCellValue(gvExchangeList.FocusedRowHandle, "条形码").ToString().Trim();
                DataRow[] rows = dtExchange.Select("条形码='" + BarCode + "'");
                if (rows.Length > 0)
                {
                    dtExchange.Rows.Remove(rows[0]);
                    dtExchange.AcceptChanges();
                }
                gcExchangeList.DataSource = dtExchange;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases designer components and then the base control's resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the child controls, sets their layout and wires every event handler used above,
        /// including both grids' edit, style and indicator events and the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCExchangeGoods));
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnReason = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtExpressCost = new System.Windows.Forms.TextBox();
            this.txtExpressCo = new System.Windows.Forms.TextBox();
            this.txtExpressBill = new System.Windows.Forms.TextBox();
            this.txtMoneyTotal = new System.Windows.Forms.TextBox();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcDetail = new DevExpress.XtraGrid.GridControl();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbReason = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtMemo = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSuit = new System.Windows.Forms.Button();
            this.btnSingle = new System.Windows.Forms.Button();
            this.btnExchangeGoods = new System.Windows.Forms.Button();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcExchangeList = new DevExpress.XtraGrid.GridControl();
            this.gvExchangeList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcExchangeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExchangeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            this.SuspendLayout();
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(524, 431);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(362, 431);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 10;
            this.btnSubmit.Text = "确认";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnReason
            // 
            this.btnReason.FlatAppearance.BorderSize = 0;
            this.btnReason.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReason.Image = ((System.Drawing.Image)(resources.GetObject("btnReason.Image")));
            this.btnReason.Location = new System.Drawing.Point(651, 335);
            this.btnReason.Name = "btnReason";
            this.btnReason.Size = new System.Drawing.Size(35, 26);
            this.btnReason.TabIndex = 27;
            this.btnReason.UseVisualStyleBackColor = true;
            this.btnReason.Click += new System.EventHandler(this.btnReason_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(643, 341);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 26;
            this.label7.Text = "*";
            // 
            // txtExpressCost
            // 
            this.txtExpressCost.Location = new System.Drawing.Point(524, 396);
            this.txtExpressCost.Name = "txtExpressCost";
            this.txtExpressCost.Size = new System.Drawing.Size(121, 21);
            this.txtExpressCost.TabIndex = 9;
            this.txtExpressCost.TextChanged += new System.EventHandler(this.txtExpressCost_TextChanged);
            this.txtExpressCost.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtExpressCost_KeyPress);
            // 
            // txtExpressCo
            // 
            this.txtExpressCo.Location = new System.Drawing.Point(778, 365);
            this.txtExpressCo.Name = "txtExpressCo";
            this.txtExpressCo.Size = new System.Drawing.Size(121, 21);
            this.txtExpressCo.TabIndex = 8;
            // 
            // txtExpressBill
            // 
            this.txtExpressBill.Location = new System.Drawing.Point(778, 337);
            this.txtExpressBill.Name = "txtExpressBill";
            this.txtExpressBill.Size = new System.Drawing.Size(121, 21);
            this.txtExpressBill.TabIndex = 6;
            // 
            // txtMoneyTotal
            // 
            this.txtMoneyTotal.Location = new System.Drawing.Point(524, 366);
            this.txtMoneyTotal.Name = "txtMoneyTotal";
            this.txtMoneyTotal.ReadOnly = true;
            this.txtMoneyTotal.Size = new System.Drawing.Size(121, 21);
            this.txtMoneyTotal.TabIndex = 7;
            // 
            // gvDetail
            // 
            this.gvDetail.GridControl = this.gcDetail;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gvDetail.OptionsSelection.MultiSelect = true;
            this.gvDetail.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gvDetail_CustomDrawRowIndicator);
            this.gvDetail.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvDetail_RowCellStyle);
            this.gvDetail.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvDetail_CustomRowCellEditForEditing);
            this.gvDetail.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gvDetail_ColumnWidthChanged);
            this.gvDetail.ColumnPositionChanged += new System.EventHandler(this.gvDetail_ColumnPositionChanged);
            this.gvDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvDetail_CellValueChanged);
            this.gvDetail.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvDetail_ValidatingEditor);
            // 
            // gcDetail
            // 
            this.gcDetail.Location = new System.Drawing.Point(9, 24);
            this.gcDetail.MainView = this.gvDetail;
            this.gcDetail.Name = "gcDetail";
            this.gcDetail.Size = new System.Drawing.Size(890, 127);
            this.gcDetail.TabIndex = 3;
            this.gcDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetail});
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(700, 370);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 20;
            this.label6.Text = "退回快递公司";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(476, 399);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 17;
            this.label4.Text = "退运费";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(700, 340);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 16;
            this.label5.Text = "退回快递单号";
            // 
            // cmbReason
            // 
            this.cmbReason.FormattingEnabled = true;
            this.cmbReason.Location = new System.Drawing.Point(524, 338);
            this.cmbReason.Name = "cmbReason";
            this.cmbReason.Size = new System.Drawing.Size(121, 20);
            this.cmbReason.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(452, 371);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 19;
            this.label3.Text = "退款总金额";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(452, 341);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 18;
            this.label2.Text = "退换货原因";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(9, 338);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(430, 78);
            this.txtMemo.TabIndex = 4;
            this.txtMemo.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 318);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 14;
            this.label1.Text = "备注";
            // 
            // btnSuit
            // 
            this.btnSuit.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSuit.FlatAppearance.BorderSize = 0;
            this.btnSuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSuit.Location = new System.Drawing.Point(84, 1);
            this.btnSuit.Name = "btnSuit";
            this.btnSuit.Size = new System.Drawing.Size(75, 23);
            this.btnSuit.TabIndex = 1;
            this.btnSuit.Text = "套装显示";
            this.btnSuit.UseVisualStyleBackColor = true;
            this.btnSuit.Click += new System.EventHandler(this.btnSuit_Click);
            // 
            // btnSingle
            // 
            this.btnSingle.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSingle.FlatAppearance.BorderSize = 0;
            this.btnSingle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSingle.Location = new System.Drawing.Point(9, 1);
            this.btnSingle.Name = "btnSingle";
            this.btnSingle.Size = new System.Drawing.Size(75, 23);
            this.btnSingle.TabIndex = 0;
            this.btnSingle.Text = "单品显示";
            this.btnSingle.UseVisualStyleBackColor = true;
            this.btnSingle.Click += new System.EventHandler(this.btnSingle_Click);
            // 
            // btnExchangeGoods
            // 
            this.btnExchangeGoods.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnExchangeGoods.FlatAppearance.BorderSize = 0;
            this.btnExchangeGoods.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnExchangeGoods.Location = new System.Drawing.Point(9, 161);
            this.btnExchangeGoods.Name = "btnExchangeGoods";
            this.btnExchangeGoods.Size = new System.Drawing.Size(93, 23);
            this.btnExchangeGoods.TabIndex = 2;
            this.btnExchangeGoods.Text = "添加换货产品";
            this.btnExchangeGoods.UseVisualStyleBackColor = true;
            this.btnExchangeGoods.Click += new System.EventHandler(this.btnExchangeGoods_Click);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.gcExchangeList;
            this.gridView1.Name = "gridView1";
            // 
            // gcExchangeList
            // 
            this.gcExchangeList.Location = new System.Drawing.Point(9, 186);
            this.gcExchangeList.MainView = this.gvExchangeList;
            this.gcExchangeList.Name = "gcExchangeList";
            this.gcExchangeList.Size = new System.Drawing.Size(890, 127);
            this.gcExchangeList.TabIndex = 0;
            this.gcExchangeList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvExchangeList,
            this.gridView2,
            this.gridView1});
            // 
            // gvExchangeList
            // 
            this.gvExchangeList.GridControl = this.gcExchangeList;
            this.gvExchangeList.Name = "gvExchangeList";
            this.gvExchangeList.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gvExchangeList.OptionsSelection.MultiSelect = true;
            this.gvExchangeList.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gvExchangeList.OptionsView.ShowGroupPanel = false;
            this.gvExchangeList.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvExchangeList_RowCellClick);
            this.gvExchangeList.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gvExchangeList_CustomDrawRowIndicator);
            this.gvExchangeList.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvExchangeList_RowCellStyle);
            this.gvExchangeList.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvExchangeList_CustomRowCellEditForEditing);
            this.gvExchangeList.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvExchangeList_CellValueChanged);
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.gcExchangeList;
            this.gridView2.Name = "gridView2";
            // 
            // UCExchangeGoods
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.Controls.Add(this.btnExchangeGoods);
            this.Controls.Add(this.gcExchangeList);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.btnReason);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtExpressCost);
            this.Controls.Add(this.txtExpressCo);
            this.Controls.Add(this.txtExpressBill);
            this.Controls.Add(this.txtMoneyTotal);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbReason);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gcDetail);
            this.Controls.Add(this.btnSuit);
            this.Controls.Add(this.btnSingle);
            this.Name = "UCExchangeGoods";
            this.Size = new System.Drawing.Size(920, 468);
            this.Load += new System.EventHandler(this.UCExchangeGoods_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcExchangeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvExchangeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
