/*
 * Builds a reissue after-sales bill. The top grid (gvDetail) shows order detail lines, and the
 * bottom grid is bound to dtReissue. The user fills dtReissue by double-clicking a detail row,
 * batch-adding checked rows, or picking products in FrmAddProducts. Every add path looks a row up
 * by barcode and merges quantities, so each barcode keeps a single reissue row; quantity edits are
 * checked and re-priced in grid events. On submit, a header table built from the matching
 * OrderList row and an item table shaped like OrderDetails go to NewAfterSalesBill together in one
 * DataSet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;
using CallaTor.Server.BLL;
using CallaTor.Views;
using System.Text.RegularExpressions;
using CallaTor.Helper;

namespace CallaTor.Controls
{
    public partial class UCReissue:UCBase
    {
        #region 全局参数

        #region MyRegion
        /// <summary>
        /// Business-layer object used for three things: loading the return-reason list, and
        /// creating the bill on submit.
        /// </summary>
        private AddQuesSerchBll QsBll = new AddQuesSerchBll();
        public decimal priceTotal = 0;
        private int _oldCount = 0;  // 保存最后一个修改的数量，当修改值输入出错时使用                
        /// <summary>
        /// Row handle of the reissue row whose editor was last opened. The quantity-change handler
        /// reads and writes this row, not the event's own row handle.
        /// </summary>
        private int selectRowIndex = 0;
        #endregion

        #region 所含列
        /// <summary>
        /// Not filled or read anywhere in this class; only reissueColumnlist drives column
        /// creation.
        /// </summary>
        private List<string> detailColumnlist = new List<string>(); // 售后明细列列表
        private List<string> reissueColumnlist = new List<string>(); // 补发列列表
        #endregion

        #region 数据源  
       
        /// <summary>
        /// Its columns are created once in LoadGridview. 补发数量 is typed Int32 and every other column
        /// is a string, so 补发金额 is kept as text formatted to four decimals. Each barcode appears in
        /// at most one row, because every add path merges on 条形码.
        /// </summary>
        private DataTable dtReissue = new DataTable(); // 补发明细数据源
        #endregion

        #region 服务器传过来的数据

        /// <summary>
        /// Set by the caller and passed on to FrmAddProducts, so the product picker knows which
        /// warehouse and order it is working with.
        /// </summary>
        public string 仓库编号 = "";
        public string 订单编号 = "";

        #endregion
        
        #endregion

        /// <summary>
        /// Editor for the unbound delete column. Its text editing is disabled, so the cell shows
        /// only a red 删除 button.
        /// </summary>
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;

        /// <summary>
        /// Only builds the designer controls. The grid columns and reason list are set up later, in
        /// the Load event.
        /// </summary>
        public UCReissue()
        {
            InitializeComponent();
        }
        #region MyRegion
        /// <summary>
        /// 销售订单详情列表
        /// </summary>
        public DevExpress.XtraGrid.GridControl gridcontrol
        {
            // Exposes the order-detail grid so outside code can reach it.
            get
            {
                return gcDetail;
            }
        }
        /// <summary>
        /// 销售订单详情视图
        /// </summary>
        public DevExpress.XtraGrid.Views.Grid.GridView gridview
        {
            // Exposes the view behind the order-detail grid.
            get
            {
                return gvDetail;
            }
        }
        #endregion

        #region 功能模块
        #region UCReissue_Loads(加载时操作)
        /// <summary>
        /// 补发售后单界面加载时操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param> 
        private void UCReissue_Load(object sender, EventArgs e)
        {
            // Loads the reasons first, then builds the reissue columns and binds dtReissue, and
            // only then applies the saved column layout.
            ReflashReason();
            LoadGridview();
            btnReissue.BackColor = System.Drawing.Color.Gainsboro;
            btnReissue.ForeColor = System.Drawing.Color.Black;
            GridStylePro();
        }

        /// <summary>
        /// Stays false until the saved layout has been applied. The width and position handlers
        /// check it, so changes made while the layout is being applied are not written back as user
        /// changes.
        /// </summary>
        private bool blnLoadColumnStyle = false;
        private void GridStylePro()
        {
            if (!blnLoadColumnStyle)
            {
                // The layout is read once per control instance under this fixed key;
                // SaveGridViewStyleLocal writes under the same key.
                GridViewLocalSet.SelectColumnFromLocal("手动创建补发售后单明细列表", ref gvDetail);
                blnLoadColumnStyle = true;
            }

        }

        /// <summary>
        /// Saves the layout after the user drags a column, but only once the stored layout has been
        /// loaded.
        /// </summary>
        private void gvDetail_ColumnPositionChanged(object sender, EventArgs e)
        {
            if (blnLoadColumnStyle)
                SaveGridViewStyleLocal();
        }

        private void gvDetail_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            if (blnLoadColumnStyle)
                SaveGridViewStyleLocal();
        }
        /// <summary>
        /// Any exception from the save is caught and ignored, so a failed save never interrupts
        /// resizing or reordering columns.
        /// </summary>
        private void SaveGridViewStyleLocal()
        {
            try
            {
                GridViewLocalSet.AddorUpdateColumnToLocal("手动创建补发售后单明细列表", gvDetail.Columns);
            }
            catch (Exception e)
            { }
        }
         /// <summary>
        /// 刷新退换货原因
        /// </summary>
        public void ReflashReason()
        {
            // The reasons come from the second table of the query-condition DataSet. Both the
            // value and the display text are the TC1428 column.
            DataSet ds = QsBll.GetQueryCondition();
            // If the DataSet is null or has fewer than two tables, the combo keeps its old data
            // source.
            if( ds != null && ds.Tables.Count > 1 )
            {
                this.cmbReason.DataSource = ds.Tables[1];
                this.cmbReason.ValueMember = "TC1428";
                this.cmbReason.DisplayMember = "TC1428";
            }           

            //售后类型已经自动选择七天无理由退换货
            cmbReason.Text = "七天无理由退换货";


        }

         /// <summary>
        /// 初始化界面，将界面上的控件按照代码的顺序保存到控件列表中
        /// </summary>
        public void Initialize()
        {
            // An empty list is passed to the base class's ControlInitialize.
            List<Control> controls = new List<Control>();
            ControlInitialize(controls);
            // Both grids are reset with empty tables. Unlike Clear, this also resets OrderList,
            // sets the indicator width that fits row numbers, and leaves dtReissue's rows alone.
            InitializeGridview(gcDetail, new DataTable());
            InitializeGridview(gcReissueList, new DataTable());
            gvDetail.IndicatorWidth = 50;
            gvReissueList.IndicatorWidth = 50;

            // Each base-class table is cleared only when it exists, so calling this before any
            // order is loaded does not throw.
            if (this.OrderList != null)
            {
                this.OrderList.Clear();
            }
            if (this.OrderDetails != null)
            {
                this.OrderDetails.Clear();
            }
            if (this.OrderSuitDetails != null)
            {
                this.OrderSuitDetails.Clear();
            }
            //默认情况下显示的是单品信息          
            this.DisplayType = 0; // 进入退换货界面时清空
            SetButtonBackColor(btnSingle, btnSuit);

        }
        /// <summary>
        /// 清空补发界面中的信息
        /// </summary>
        public void Clear()
        {
            // Unlike Initialize, this keeps OrderList and empties dtReissue. dtReissue.Clear
            // removes its rows but keeps the columns built in LoadGridview.
            InitializeGridview(gcDetail, new DataTable());
            InitializeGridview(gcReissueList, new DataTable());
            if (this.OrderDetails != null)
            {
                this.OrderDetails.Clear();
            }
            if (this.OrderSuitDetails != null)
            {
                this.OrderSuitDetails.Clear();
            }
            if(dtReissue != null)
            {
                dtReissue.Clear();
            }
            //默认情况下显示的是单品信息          
            this.DisplayType = 0; // 进入退换货界面时清空
            SetButtonBackColor(btnSingle, btnSuit);
            
        }
        /// <summary>
        /// 加载列表界面
        /// </summary>
        private void LoadGridview()
        {
            // 添加补发视图中的列            
            reissueColumnlist.Add("产品品名");
            // The order of this list sets the column order of dtReissue and of the grid columns
            // made from it.
            reissueColumnlist.Add("补发数量");
            reissueColumnlist.Add("销售价");
            reissueColumnlist.Add("补发金额");
            reissueColumnlist.Add("条形码");
            reissueColumnlist.Add("软件规格");
            reissueColumnlist.Add("是否套装");

            foreach (string str in reissueColumnlist)
            {
                // Only the quantity column gets a typed Int32 column. This lets the filter 补发数量>0
                // on submit compare numbers, and makes string quantities written by the add paths
                // convert to integers.
                if (str.Equals("补发数量"))
                {
                    this.dtReissue.Columns.Add(str, typeof(Int32));
                }
                else
                {
                    this.dtReissue.Columns.Add(str);
                }

            }

            //删除列
            repositoryItemButtonEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            // The delete column is unbound (object type) and has no field in dtReissue;
            // gvReissueList_RowCellClick recognises it by its field name 删除.
            gridColumn1 = new GridColumn();

            List<GridColumn> l_Head = new List<GridColumn>();
            
            this.repositoryItemButtonEdit1.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.repositoryItemButtonEdit1.Buttons[0].Kind = DevExpress.XtraEditors.Controls.ButtonPredefines.Right;
            this.repositoryItemButtonEdit1.Buttons[0].Caption = "删除";
            this.repositoryItemButtonEdit1.Buttons[0].Visible = true;
            this.repositoryItemButtonEdit1.Buttons[0].Appearance.ForeColor = System.Drawing.Color.Red;

            this.gridColumn1.Caption = "删除";
            this.gridColumn1.ColumnEdit = this.repositoryItemButtonEdit1;
            this.gridColumn1.FieldName = "删除";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // Editing must stay allowed on this column, or the button inside the cell could not be
            // clicked.
            this.gridColumn1.OptionsColumn.AllowEdit = true;  //删除按钮可编辑

            l_Head.Add(this.gridColumn1);

            // One grid column is made for each dtReissue column, with caption, field name and Name
            // all equal to the column name. gvReissueList_CellValueChanged relies on that Name.
            int i = 0;
            foreach (DataColumn dc in this.dtReissue.Columns)
            {
                GridColumn gc = new GridColumn();
                gc.Caption = dc.ColumnName;
                gc.FieldName = dc.ColumnName;
                gc.Name = dc.ColumnName;
                gc.Visible = true;
                gc.VisibleIndex = i++;
                // Only the quantity column is editable; amount and price are written by code.
                gc.OptionsColumn.AllowEdit = dc.ColumnName.Equals("补发数量") ? true : false;
                l_Head.Add(gc);
            }

            this.gvReissueList.Columns.AddRange(l_Head.ToArray());
            // The grid view's columns are added before binding the data source, so the view uses
            // these hand-made columns.
            this.gcReissueList.DataSource = dtReissue;
        }

        #endregion

        #region btnSubmit_Click(生成售后问题单)
       
        /// <summary>
        /// 生成补发问题单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Checks run in order: reason text, memo length of at most 255 characters, then at
            // least one row with quantity above zero. The first failure shows a message and stops.
            if (this.cmbReason.Text == "")
            {
                MessageBox.Show("请选择退货原因");
            }
            else if(this.txtMemo.Text.Length > 255)
            {
                MessageBox.Show("售后备注不允许超过255个字符");
            }
            else
            {
                //检查是否有填写补货数量
                DataRow[] dr = dtReissue.Select("补发数量>0");
                if (dr.Length == 0)
                {
                    MessageBox.Show("请填写补货数量", "提示");
                }
                else
                {

                    //创建售后头表
                    this.btnSubmit.Enabled = false;
                    // The header table has a single row. Its columns are all untyped strings,
                    // including the numeric-sounding ones.
                    DataTable dtSaleReturn = new DataTable();
                    dtSaleReturn.Columns.Add("外部平台单号");
                    dtSaleReturn.Columns.Add("订单编号");
                    dtSaleReturn.Columns.Add("店铺编号"); 
                    dtSaleReturn.Columns.Add("仓库编号");
                    dtSaleReturn.Columns.Add("快递编号");
                    dtSaleReturn.Columns.Add("收货人");
                    dtSaleReturn.Columns.Add("原手机");
                    dtSaleReturn.Columns.Add("买家ID");
                    dtSaleReturn.Columns.Add("退货原因");
                    dtSaleReturn.Columns.Add("售后类型");
                    dtSaleReturn.Columns.Add("付款日期");
                    dtSaleReturn.Columns.Add("退回快递公司");
                    dtSaleReturn.Columns.Add("退回快递单号");
                    dtSaleReturn.Columns.Add("卖家应退金额");
                    dtSaleReturn.Columns.Add("备注");
                    dtSaleReturn.Columns.Add("退运费");
                    dtSaleReturn.Columns.Add("快递单号");
                    dtSaleReturn.Columns.Add("分销商编号");
                    dtSaleReturn.Columns.Add("额外退款类型");
                    dtSaleReturn.Columns.Add("额外退款金额");
                    dtSaleReturn.Columns.Add("额外退款说明");
                    dtSaleReturn.Columns.Add("客服备注");
                    dtSaleReturn.Columns.Add("买家地址");
                   
                    //获取订单编号
                    string bil = this.gvDetail.GetRowCellValue(this.gvDetail.FocusedRowHandle, "订单编号").ToString();

                    // Quotes are doubled so the order number is safe inside the filter literal.
                    // The header uses the first matching order row.
                    DataRow[] order = this.OrderList.Select("订单编号='"+ bil.Replace("'", "''") +"'");
                    DataRow row = dtSaleReturn.NewRow();
                    row["外部平台单号"] = order[0]["外部平台单号"].ToString();
                    row["订单编号"] = order[0]["订单编号"].ToString();
                    row["店铺编号"] = order[0]["店铺编号"].ToString();
                    row["仓库编号"] = order[0]["仓库编号"].ToString();
                    row["快递编号"] = order[0]["快递编号"].ToString();
                    row["收货人"] = order[0]["收货人"].ToString();
                    row["原手机"] = order[0]["原手机"].ToString();
                    row["买家ID"] = order[0]["买家ID"].ToString();
                    row["快递单号"] = order[0]["快递单号"].ToString();            
                    row["退货原因"] = this.cmbReason.Text.Trim();
                    // The after-sales type comes from a static field on FrmAddQuestion, not from
                    // this control.
                    row["售后类型"] = FrmAddQuestion.AfterSalesType;
                    row["付款日期"] = order[0]["付款日期"].ToString();
                    row["退回快递公司"] = "";
                    row["退回快递单号"] = "";
                    row["卖家应退金额"] = "";
                    row["备注"] = this.txtMemo.Text.Trim();
                    row["退运费"] = "";
                    row["分销商编号"] = order[0]["分销商编号"].ToString();
                    row["额外退款类型"] = "";
                    // The refund-related fields are empty strings, except the extra refund amount,
                    // which is zero: a reissue creates no refund.
                    row["额外退款金额"] = 0;
                    row["额外退款说明"] = "";
                    row["客服备注"] = order[0]["客服备注"].ToString();
                    row["买家地址"] = order[0]["买家地址"].ToString();
                    dtSaleReturn.Rows.Add(row);

                    //订单单品信息表
                    DataTable dtOrderItems = OrderDetails.Clone();
                    // The 退换补 column is added only when OrderDetails lacks it, so cloning a table
                    // that already has it does not throw a duplicate-column error.
                    if (!dtOrderItems.Columns.Contains("退换补"))
                    {
                        dtOrderItems.Columns.Add("退换补");
                    }

                    foreach (DataRow drd in dtReissue.Rows)
                    {
                        DataRow rowItem = dtOrderItems.NewRow();
                        rowItem["网店品名"] = drd["产品品名"].ToString();
                        rowItem["软件规格"] = drd["软件规格"].ToString();
                        rowItem["条形码"] = drd["条形码"].ToString();
                        rowItem["是否套装"] = drd["是否套装"].ToString();
                        // The reissue quantity goes into the requested-return-quantity column, and
                        // the refund is fixed at zero. The 补 mark in 退换补 tells these lines apart.
                        rowItem["申请退货数量"] = drd["补发数量"].ToString();
                        rowItem["实际退款金额"] = "0.0000";
                        rowItem["成交单价"] = drd["销售价"].ToString();
                        rowItem["退换补"] = "补";
                        dtOrderItems.Rows.Add(rowItem);
                    }

                    DataSet ds = new DataSet();
                    ds.Tables.Add(dtSaleReturn);
                    // The header goes in as the first table and the items as the second, in that
                    // order.
                    ds.Tables.Add(dtOrderItems);


                    DataSet dsback = QsBll.NewAfterSalesBill(ds);

                    // Success means the first cell of the reply's second table contains the text
                    // 成功. The server's own message is then shown, and the parent dialog closes
                    // with Yes.
                    if (dsback != null && dsback.Tables[1].Rows[0][0].ToString().Contains("成功"))
                    {
                        MessageBox.Show(dsback.Tables[1].Rows[0][0].ToString());
                        this.ParentForm.DialogResult = DialogResult.Yes;
                    }
                    else
                    {
                        MessageBox.Show("创建售后问题单失败！");
                    }
                    this.btnSubmit.Enabled = true;
                }
            }
        }
        #endregion

        #region  btnReason_Click(退换货原因管理)
        /// <summary>
        /// 退换货原因管理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReason_Click(object sender, EventArgs e)
        {
            // The reason list is reloaded only when the management dialog returns OK.
            FrmReasons frmReasons = new FrmReasons();
            frmReasons.StartPosition = FormStartPosition.CenterParent;
            frmReasons.ShowDialog();

            // 刷新原因列表
            if (frmReasons.DialogResult == DialogResult.OK)
            {
                ReflashReason();
            }
        }
        #endregion

        #region btnReissue_Click(添加补发货品)
        /// <summary>
        /// 添加补发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnReissue_Click(object sender, EventArgs e)
        {
            // Nothing happens until an order has been loaded, both in FrmAddQuestion's DataSet and
            // in this control's OrderList.
            if (FrmAddQuestion.dsOrder == null || this.OrderList == null || this.OrderList.Rows.Count == 0)
                return;
            
            FrmAddProducts addProducts = new FrmAddProducts();
            addProducts.ActionType = "补发";
            addProducts.仓库编号 = 仓库编号;
            addProducts.订单编号 = 订单编号;
            DialogResult dr = addProducts.ShowDialog();

            if (dr == DialogResult.OK )
            {
                //补发 检查是否已添加补发货品列表
                foreach (DataRow row in addProducts.dtProductList.Rows)
                {
                    //已添加则累计数量
                    DataRow[] drs = dtReissue.Select("条形码='" + row["条形码"].ToString().Replace("'", "''") + "'");
                    if (drs.Length > 0)
                    {
                        // Merging adds the new quantity, and adds the picked lines' price times
                        // quantity to the stored amount. Example: a row with 2 at 10 holds
                        // "20.0000"; picking 3 at 10 gives quantity 5 and amount "50.0000".
                        drs[0]["补发数量"] = Convert.ToInt32(row["数量"]) + Convert.ToInt32(drs[0]["补发数量"]);
                        drs[0]["补发金额"] = (double.Parse(drs[0]["补发金额"].ToString()) + double.Parse(row["成交单价"].ToString()) * double.Parse(row["数量"].ToString())).ToString("0.0000");
                    }
                    else //未添加，则添加
                    {
                        DataRow dri = dtReissue.NewRow();
                        dri["产品品名"] = row["产品名称"];
                        dri["补发数量"] = row["数量"];
                        dri["条形码"] = row["条形码"];
                        dri["软件规格"] = row["软件规格"];
                        dri["是否套装"] = row["是否套装"];
                        dri["销售价"] = row["成交单价"];
                        // For a new row the amount is unit price times quantity, stored as text
                        // with four decimals; for example 3 × 12.5 gives "37.5000".
                        dri["补发金额"] = (double.Parse(row["成交单价"].ToString()) * double.Parse(row["数量"].ToString())).ToString("0.0000");
                        dtReissue.Rows.Add(dri);
                    }
                    
                }
                this.gcReissueList.DataSource = dtReissue;
            }
        }

         /// <summary>
        /// 计算表中的金额和数量
        /// </summary>
        /// <param name="dt">表</param>
        /// <returns>表中的总额</returns>
        public double GetSum(DataTable dt)
        {
            // Rows with a blank quantity or price are skipped. A value that fails to parse counts
            // as zero. Example: rows (2, "9.5") and (1, "abc") sum to 19.
            double sum = 0;
            foreach (DataRow row in dt.Rows)
            {
                if (!String.IsNullOrEmpty(row["订货数量"].ToString()) && !String.IsNullOrEmpty(row["成交单价"].ToString()))
                {
                    int count = 0;
                    double price = 0;
                    int.TryParse(row["订货数量"].ToString(), out count);
                    double.TryParse(row["成交单价"].ToString(), out price);
                    sum = sum + count * price;
                }
            }
            return sum;
        }
        #endregion

        /// <summary>
        /// 显示退换货界面视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSingle_Click(object sender, EventArgs e)
        {
            // DisplayType 0 selects single-product display; the base class's BindGridView then
            // rebinds gcDetail, set as GCList, according to that type.
            this.DisplayType = 0;
            this.GCList = this.gcDetail;
            this.BindGridView();
            SetButtonBackColor(btnSingle, btnSuit);
            // After rebinding, the saved old quantity is reloaded from the last edited reissue
            // row, so a later invalid edit restores a current value.
            if (this.gvReissueList.DataRowCount > 0)
            {
                _oldCount = Convert.ToInt32(this.gvReissueList.GetRowCellValue(selectRowIndex, "补发数量"));
            }
            
        }

         /// <summary>
        /// 显示退换货界面视图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSuit_Click(object sender, EventArgs e)
        {
            // DisplayType 1 selects suit display, the counterpart of btnSingle_Click.
            this.DisplayType = 1;
            this.GCList = this.gcDetail;
            this.BindGridView();
            SetButtonBackColor(btnSingle, btnSuit);
            if (this.gvReissueList.DataRowCount > 0)
            {
                _oldCount = Convert.ToInt32(this.gvReissueList.GetRowCellValue(selectRowIndex, "补发数量"));
            }
        }
        #region btnCancel_Click(取消)
        /// <summary>
        /// 售后补发界面取消操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
                this.ParentForm.Close();
        }



        /// <summary>
        /// 修改补发时对相应的单元格的背景颜色和是否可选择和编辑的设置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvReissueList_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Runs for every data cell as it is styled. Besides colouring, it locks each column
            // except quantity as read-only and paints its cells silver, so the user can see which
            // cell is editable.
            if (e.RowHandle >= 0)
            {
                switch (e.Column.FieldName)
                {
                    case "补发数量":
                        e.Column.OptionsColumn.AllowEdit = true;
                        break;
                    default:
                        e.Column.OptionsColumn.ReadOnly = true;
                        e.Column.OptionsColumn.AllowEdit = false;
                        e.Appearance.BackColor = Color.Silver;
                        break;
                }
            }
        }
        #endregion

         /// <summary>
        /// 补发类型中修改数量时保留修改前值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvReissueList_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            // Fires when a cell editor is opened, before any value changes. Recording the row and
            // its current quantity here gives the change handler a value to roll back to.
            if (e.RowHandle >= 0)
            {
                this.selectRowIndex = e.RowHandle;
                _oldCount = Convert.ToInt32(this.gvReissueList.GetRowCellValue(selectRowIndex, "补发数量").ToString().Trim());
            }
        }

        #region gvReissueList_CellValueChanged(补发订货数量单元格修改)
        /// <summary>
        /// 补发订货数量单元格修改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvReissueList_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (this.gvReissueList.DataRowCount > 0)
            {
                // TrimStart removes any leading 'c', 'o' or 'l' characters. The columns here are
                // named after the table column, so the name compares as 补发数量 directly.
                if (e.Column.Name.TrimStart("col".ToCharArray()).Equals("补发数量"))
                { 
                    int itemcount = Convert.ToInt32(this.gvReissueList.GetRowCellValue(selectRowIndex, "补发数量"));
                    // The validating handler accepts only digits, so "0" still gets here. A zero
                    // or negative quantity is refused, and the value saved when the editor opened
                    // is written back.
                    if (itemcount <= 0)
                    {
                        MessageBox.Show("补发数量必须是大于0的整数");
                        this.gvReissueList.SetRowCellValue(selectRowIndex, "补发数量", _oldCount);
                    }
                    else
                    {
                        // The amount is recomputed from the whole quantity, not added to. Example:
                        // quantity 4 at price 7.25 gives "29.0000".
                        decimal price = Convert.ToDecimal(this.gvReissueList.GetRowCellValue(selectRowIndex, "销售价"));
                        this.gvReissueList.SetRowCellValue(selectRowIndex, "补发金额", (itemcount * price).ToString("0.0000"));
                    }
                   
                }
            }
        }
        #endregion

        private void gvDetail_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                // Row handles start at 0, so the indicator column shows 1-based row numbers.
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }

        }

        private void gvReissueList_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }
        string pattern;
        private void gvReissueList_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            GridView View = sender as GridView;
            if (View.FocusedColumn == View.Columns["补发数量"])
            {
                flag = false;
                // Accepts only strings made up entirely of decimal digits. Signs, spaces, decimals
                // and an empty string fail.
                pattern = @"^([0-9]\d*)$";
                Regex regex = new Regex(pattern);
                string value = e.Value.ToString();
                // Capping the input at nine digits keeps the largest accepted value, 999999999,
                // inside Int32. Without the cap, the conversions in the change handler would
                // overflow.
                if (value.Length > 9)
                {
                    e.Valid = false;
                    e.ErrorText = "数据格式不正确!";
                    flag = true;
                }
                else
                {
                    if (!regex.IsMatch(value))
                    {
                        e.Valid = false;
                        e.ErrorText = "数据格式不正确!";
                        flag = true;
                    }
                    else
                    {
                        e.Valid = true;
                        flag = false;
                        // When the value is valid, any error marks left on columns from an earlier
                        // failed entry are cleared.
                        gvReissueList.ClearColumnErrors();
                    }
                }

            }
        }
        /// <summary>
        /// Set by the validating handler to record whether the last quantity entry failed; it is
        /// not read elsewhere in this class.
        /// </summary>
        private bool flag = false;

        #region gvDetail_MouseDown(订单详情双击操作)
        /// <summary>
        /// 订单详情双击操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvDetail_MouseDown(object sender, MouseEventArgs e)
        {

            // The hit test is computed for every mouse-down, but it is used only for a left
            // double-click on a data row.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hit = gvDetail.CalcHitInfo(new Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left & e.Clicks == 2)
            {
                if (hit.InRow)
                {
                    int rowindex = gvDetail.FocusedRowHandle;
                    // The focused detail row is looked up in dtReissue by escaped barcode, so
                    // repeated double-clicks on the same product merge into one row.
                    DataRow[] drs = dtReissue.Select("条形码='" + gvDetail.GetRowCellValue(rowindex, "条形码").ToString().Replace("'", "''") + "'");
                    if (drs.Length > 0)
                    {
                        // Merging adds the detail row's ordered quantity. The amount is then the
                        // detail price times the new total. Example: existing 2 plus ordered 3 at
                        // 10 gives 5 and "50.0000".
                        drs[0]["补发数量"] = Convert.ToInt32(gvDetail.GetRowCellValue(rowindex, "订货数量").ToString()) + Convert.ToInt32(drs[0]["补发数量"]);
                        drs[0]["补发金额"] = (Convert.ToDecimal(gvDetail.GetRowCellValue(rowindex, "成交单价").ToString()) * Convert.ToInt32(drs[0]["补发数量"])).ToString("0.0000");
                    }
                    else //未添加，则添加
                    {
                        DataRow dri = dtReissue.NewRow();
                        dri["产品品名"] = gvDetail.GetRowCellValue(rowindex, "网店品名").ToString();
                        dri["补发数量"] = gvDetail.GetRowCellValue(rowindex, "订货数量").ToString();
                        dri["销售价"] = gvDetail.GetRowCellValue(rowindex, "成交单价").ToString();
                        // A new row copies the detail line's own deal amount instead of computing
                        // price times quantity.
                        dri["补发金额"] = gvDetail.GetRowCellValue(rowindex, "成交金额").ToString();
                        dri["条形码"] = gvDetail.GetRowCellValue(rowindex, "条形码").ToString();
                        dri["软件规格"] = gvDetail.GetRowCellValue(rowindex, "软件规格").ToString();
                        dri["是否套装"] = gvDetail.GetRowCellValue(rowindex, "是否套装").ToString();
                        dtReissue.Rows.Add(dri);
                    }
                    this.gcReissueList.DataSource = dtReissue;
                }

            }

        }
        #endregion

        /// <summary>
        /// Adds one extended window style bit to the base class's creation parameters. The OR keeps
        /// every bit already set by the base class.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        #region gvReissueList_RowCellClick(补发货物的删除事件)
        /// <summary>
        /// 补发货物的删除事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvReissueList_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                if (e.Column.FieldName == "删除")
                {
                    // The row to delete is found by the focused row's barcode. Since barcodes are
                    // unique in dtReissue, this removes exactly that product line.
                    int rowIndex = this.gvReissueList.FocusedRowHandle;

                    DataRow[] drs = dtReissue.Select("条形码='" + gvReissueList.GetRowCellValue(rowIndex, "条形码").ToString().Replace("'", "''") + "'");
                    if (drs.Length > 0)
                    {
                        dtReissue.Rows.Remove(drs[0]);
                    }

                    // Rebinding makes the grid show the table without the removed row.
                    this.gcReissueList.DataSource = dtReissue;
                }
            }
        }
        #endregion
        private void gvDetail_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                switch (e.Column.FieldName)
                {
                    // In the detail grid only the checkbox column 选择 can be edited; every other
                    // column is read-only.
                    case "选择":
                        e.Column.OptionsColumn.AllowEdit = true;
                        break;
                    default:
                        e.Column.OptionsColumn.ReadOnly = true;
                        e.Column.OptionsColumn.AllowEdit = false;
                        break;
                }
            }
        }


        private void gvDetail_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            // Cell clicks are handed to a shared helper in Common.
            Common.GridRowCellClick(sender, e);
        }


        /// <summary>
        /// Toggled by btnSelectAll_Click; true means the last click checked every row.
        /// </summary>
        private bool isAll = false;

        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSelectAll_Click(object sender, EventArgs e)
        {

            isAll = !isAll;
            int rowCount = this.gvDetail.RowCount;
            for (int j = 0; j < rowCount; j++)
            {
                // Every detail row's 选择 value is set to 1 or 0 to match the new toggle state, and
                // the button caption switches to match.
                this.gvDetail.SetRowCellValue(j, this.gvDetail.Columns["选择"], isAll ? 1 : 0);
            }
            btnSelectAll.Text = isAll ? "取消全选" : "全选";
        }
        /// <summary>
        /// 批量添加
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnBitchAdd_Click(object sender, EventArgs e)
        {
            int rowCount = this.gvDetail.RowCount;
            for (int j = 0; j < rowCount; j++)
            {
                int index = j;
                // A row counts as checked only when its 选择 value prints as "true", compared
                // without regard to case.
                if (this.gvDetail.GetRowCellValue(j,this.gvDetail.Columns["选择"]).ToString().ToLower().Equals("true"))
                {
                  
                        DataRow[] drs = dtReissue.Select("条形码='" + gvDetail.GetRowCellValue(index, "条形码").ToString().Replace("'", "''") + "'");
                        if (drs.Length > 0)
                        {
                            // Same merge as the double-click path: the ordered quantity is added,
                            // and the amount is recomputed from the detail price times the new
                            // total.
                            drs[0]["补发数量"] = Convert.ToInt32(gvDetail.GetRowCellValue(index, "订货数量").ToString()) + Convert.ToInt32(drs[0]["补发数量"]);
                            drs[0]["补发金额"] = (Convert.ToDecimal(gvDetail.GetRowCellValue(index, "成交单价").ToString()) * Convert.ToInt32(drs[0]["补发数量"])).ToString("0.0000");
                        }
                        else //未添加，则添加
                        {
                            DataRow dri = dtReissue.NewRow();
                            dri["产品品名"] = gvDetail.GetRowCellValue(index, "网店品名").ToString();
                            dri["补发数量"] = gvDetail.GetRowCellValue(index, "订货数量").ToString();
                            dri["销售价"] = gvDetail.GetRowCellValue(index, "成交单价").ToString();
                            dri["补发金额"] = gvDetail.GetRowCellValue(index, "成交金额").ToString();
                            dri["条形码"] = gvDetail.GetRowCellValue(index, "条形码").ToString();
                            dri["软件规格"] = gvDetail.GetRowCellValue(index, "软件规格").ToString();
                            dri["是否套装"] = gvDetail.GetRowCellValue(index, "是否套装").ToString();
                            dtReissue.Rows.Add(dri);
                        }
                    }
                    
                }
                // The reissue grid is rebound to dtReissue so the added or merged rows show.
                this.gcReissueList.DataSource = dtReissue;
            }
        }
        #endregion
    }
