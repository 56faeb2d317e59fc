/*
 * Lets a user pick products into a return or exchange list for one order and question record. On
 * load, InitProduct queries the business layer and binds the result to the upper grid.
 * Double-clicking a row there runs CheckProducts, then adds the product to dtProductList or raises
 * its 数量 by one; the lower grid shows that table. For returns, quantities are capped by 可退数量 less
 * what dtSourcePrdList already records. For exchanges, NewExchangeSum plus ExchangeSum, optionally
 * scaled by the order's lowest discount percentage, must not exceed ReturnSum; quantity edits and
 * the delete button keep NewExchangeSum in step.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using EDBPOC.Helper;
using DevExpress.XtraEditors.Repository;
using CallaTor.Server.BLL;
using EDBPOCBase;


namespace CallaTor.Views
{
    public partial class FrmAddProducts : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 操作类型 退货 换货
        /// </summary>
        public string ActionType = "";
        /// <summary>
        /// 发货仓库编号
        /// </summary>
        public string 仓库编号 = "";
        /// <summary>
        /// 订单编号
        /// </summary>
        public string 订单编号 = "";
        /// <summary>
        /// 外部平台单号
        /// </summary>
        public string 外部平台单号 = "";
        /// <summary>
        /// 问题单编号
        /// </summary>
        public string 问题单编号 = "";
        /// <summary>
        /// 退货 或 换货 产品列表
        /// </summary>
        public DataTable dtProductList = new DataTable();

        /// <summary>
        /// Holds table 1 of the latest product query; it is the data source of the upper grid.
        /// </summary>
        public DataTable dtSearchProductList = new DataTable();

        /// <summary>
        /// Starts empty and is only read here, by the return checks, which filter it on 条形码 and
        /// 产品唯一标识 and sum its 申请退换补数量 column.
        /// </summary>
        public DataTable dtSourcePrdList = new DataTable();

        List<string> productColumnList = new List<string>();

        /// <summary>
        /// Upper bound for exchange totals; every exchange check compares against it.
        /// </summary>
        public double ReturnSum = 0;
        /// <summary>
        /// Amount counted on top of the items picked in this form when checking an exchange against
        /// ReturnSum.
        /// </summary>
        public double ExchangeSum = 0;
        /// <summary>
        /// Price total of exchange items picked here: raised on double-click add, replaced on
        /// quantity edit, lowered on delete.
        /// </summary>
        private double NewExchangeSum = 0;
        /// <summary>
        /// Percentage, such as 80 for 80%; 0 means totals are compared without scaling.
        /// </summary>
        private double 整单最低折扣 = 0;//查询订单最低个人折扣
        /// <summary>
        /// Last accepted 数量 of the focused detail row, kept as a string so a rejected edit can be
        /// written back.
        /// </summary>
        private string _oldCount = "0";
        private int clickRow = 0;
        /// <summary>
        /// LoadGridview must follow InitializeComponent, because it adds columns to
        /// gv_questionDetail and binds gc_questionDetail, both created there.
        /// </summary>
        public FrmAddProducts()
        {
            InitializeComponent();
            LoadGridview();
            EdbPublic.SetFormICO(this);
        }

        /// <summary>
        /// Querying here rather than in the constructor means values assigned to ActionType and the
        /// order fields after construction reach the query.
        /// </summary>
        private void FrmAddProducts_Load(object sender, EventArgs e)
        {
            InitProduct(ActionType);
            // In return mode the search controls are disabled, so the upper grid keeps the list
            // loaded for the order.
            if (ActionType.Equals("退货"))
            {
                cb_condition.Enabled = false;
                tb_condition.Enabled = false;
                btn_Serch.Enabled = false;
            }
        }
        /// <summary>
        /// Builds dtProductList's schema and the lower grid's columns from productColumnList; only
        /// 数量 is typed int, and every other column holds strings.
        /// </summary>
        private void LoadGridview()
        {
            this.productColumnList.Add("产品编号");
            this.productColumnList.Add("产品名称");
            this.productColumnList.Add("软件规格");
            this.productColumnList.Add("条形码");
            this.productColumnList.Add("数量");
            this.productColumnList.Add("成交单价");
            this.productColumnList.Add("是否套装");
            this.productColumnList.Add("订货数量");
            this.productColumnList.Add("产品唯一标识");
            this.productColumnList.Add("可退数量");
            this.productColumnList.Add("备用条码");

            foreach (string s in this.productColumnList)
            {
                if (s.Equals("数量"))
                {
                    this.dtProductList.Columns.Add(s, typeof(int));
                }
                else
                {
                    this.dtProductList.Columns.Add(s);
                }
            }
            // The delete column is unbound, so it has no field in dtProductList and shows only a
            // red 删除 button.
            this.repositoryItemButtonEdit1 = new RepositoryItemButtonEdit();
            this.gridColumn1 = new GridColumn();

            List<GridColumn> list = new List<GridColumn>();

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
            this.gridColumn1.OptionsColumn.AllowEdit = true;
            list.Add(gridColumn1);
            // Data columns are numbered from 0 while the delete column also takes index 0.
            int i = 0;
            foreach (DataColumn c in this.dtProductList.Columns)
            {
                GridColumn gridColumn = new GridColumn();
                gridColumn.Caption = c.ColumnName;
                gridColumn.FieldName = c.ColumnName;
                gridColumn.Name = c.ColumnName;
                gridColumn.Visible = true;
                gridColumn.VisibleIndex = i++;
                if (c.ColumnName.Equals("数量"))
                {
                    gridColumn.OptionsColumn.AllowEdit = true;
                }
                else
                {
                    gridColumn.OptionsColumn.AllowEdit = false;
                }
                list.Add(gridColumn);
            }
            this.gv_questionDetail.Columns.AddRange(list.ToArray()); //加载数据表的列
            this.gc_questionDetail.DataSource = this.dtProductList;	//网格数据源为dt
            gv_questionDetail.IndicatorWidth = 35;
            // These three columns leave the grid but stay in dtProductList, where the return
            // checks and delete handler read 产品唯一标识 and 可退数量.
            gv_questionDetail.Columns.Remove(gv_questionDetail.Columns["产品唯一标识"]);
            gv_questionDetail.Columns.Remove(gv_questionDetail.Columns["可退数量"]);
            gv_questionDetail.Columns.Remove(gv_questionDetail.Columns["备用条码"]);
            // Even with editing off, clicks on this column still reach
            // gv_questionDetail_RowCellClick, which performs the deletion.
            gv_questionDetail.Columns["删除"].OptionsColumn.AllowEdit = false;
        }
        /// <summary>
        /// type is ActionType on load and 查询 for a search; key and value come from the condition
        /// combo box and text box.
        /// </summary>
        private void InitProduct(string type)
        {
            Dictionary<string, string> dicParm = new Dictionary<string, string>();
            dicParm.Add("类型", type);
            dicParm.Add("key", cb_condition.Text);
            dicParm.Add("value", tb_condition.Text);
            dicParm.Add("仓库编号", this.仓库编号);
            dicParm.Add("订单编号", this.订单编号);
            dicParm.Add("问题单编号", this.问题单编号);
            dicParm.Add("外部平台单号", this.外部平台单号);
            DataSet ds;
            QuestionSerchBll bll = new QuestionSerchBll();
            ds = bll.GetProductList(dicParm);
            // Table 1 carries the product list and an optional table 2 carries the lowest discount
            // in its first cell; table 0 is not read here. On an error or a short result, the
            // previous list stays bound.
            if (string.IsNullOrEmpty(bll.Err) && ds != null && ds.Tables.Count > 1)
            {
                dtSearchProductList = ds.Tables[1];
                gc_products.DataSource = dtSearchProductList;
                gv_products.Columns.Remove(gv_products.Columns["产品唯一标识"]);
                // 可退数量 may be absent from the result, so it is removed only when the grid created
                // it.
                if (gv_products.Columns["可退数量"] != null)
                {
                    gv_products.Columns.Remove(gv_products.Columns["可退数量"]);
                }
                gv_products.IndicatorWidth = 35;
                // Falls back to 0 when table 2 is missing or empty, which turns off discount
                // scaling in the checks.
                整单最低折扣 = ds.Tables.Count > 2 && ds.Tables[2].Rows.Count > 0 ? Convert.ToDouble(ds.Tables[2].Rows[0][0].ToString()) : 0;
            }
        }
        /// <summary>
        /// Shows 1-based row numbers in the indicator: handle 0 displays "1". Negative handles,
        /// used for non-data rows, keep their default text.
        /// </summary>
        private void gv_products_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        private void gv_questionDetail_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        /// <summary>
        /// Runs as cells are styled and sets whole-column options: 数量 stays editable and any other
        /// column with a styled cell becomes read-only.
        /// </summary>
        private void gv_questionDetail_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                switch (e.Column.FieldName)
                {
                    case "数量":
                        e.Column.OptionsColumn.AllowEdit = true;
                        break;
                    default:
                        e.Column.OptionsColumn.ReadOnly = true;
                        break;

                }
            }
        }
        /// <summary>
        /// Keeps every column of the search grid non-editable, so double-clicks there only select a
        /// product.
        /// </summary>
        private void gv_products_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                e.Column.OptionsColumn.AllowEdit = false;
            }
        }
        /// <summary>
        /// 检查添加的产品
        /// </summary>
        /// <returns></returns>
        private bool CheckProducts()
        {
            // Validates adding one unit of row clickRow before gv_products_MouseDown adds it. On
            // success the exchange branch also adds the unit price to NewExchangeSum, so a true
            // result must always be followed by the add.
            string 条形码 = gv_products.GetRowCellValue(clickRow, "条形码").ToString().Trim();
            if (ActionType.Equals("退货"))
            {
                // 已退货数量 sums earlier applications for this product in dtSourcePrdList; 退货数量 sums
                // units already picked here.
                int 已退货数量 = 0, 退货数量 = 0, 可退数量 = 0;
                string 产品唯一标识 = gv_products.GetRowCellValue(clickRow, "产品唯一标识").ToString().Trim();
                可退数量 = int.Parse(gv_products.GetRowCellValue(clickRow, "可退数量").ToString().Trim());
                DataRow[] dr = dtSourcePrdList.Select("条形码='" + 条形码 + "' and 产品唯一标识='" + 产品唯一标识 + "'");
                DataRow[] dr1 = dtProductList.Select("条形码='" + 条形码 + "' and 产品唯一标识='" + 产品唯一标识 + "'");
                foreach (DataRow r in dr)
                {
                    已退货数量 += int.Parse(r["申请退换补数量"].ToString());
                }
                foreach (DataRow r in dr1)
                {
                    退货数量 += int.Parse(r["数量"].ToString());
                }
                // The +1 is the unit about to be added. With 可退数量 3, one earlier application and
                // one picked: 1+1+1=3 passes, and the next pick gives 4 and is refused.
                if (已退货数量 + 退货数量 + 1 > 可退数量)
                {
                    MessageBox.Show(ActionType + "数量不能大于可退数量");
                    return false;
                }
            }
            else if (ActionType.Equals("换货"))
            {
                // The single unit price is checked because one double-click adds exactly one unit.
                double 成交单价 = double.Parse(gv_products.GetRowCellValue(clickRow, "成交单价").ToString());
                if (整单最低折扣 == 0)
                {
                    if (成交单价 + this.NewExchangeSum + ExchangeSum > ReturnSum)
                    {
                        MessageBox.Show(ActionType + "产品总金额不能大于退货产品总金额");
                        return false;
                    }
                }
                else
                {
                    // With price 100, NewExchangeSum 50, ExchangeSum 0 and discount 80:
                    // 150*80/100=120, which exceeds a ReturnSum of 100 and is refused.
                    if ((成交单价 + this.NewExchangeSum + ExchangeSum) * Convert.ToDouble(整单最低折扣) / 100 > ReturnSum)
                    {
                        MessageBox.Show(ActionType + "产品总金额不能大于退货产品总金额");
                        return false;
                    }
                }
                this.NewExchangeSum += 成交单价;
            }
            return true;
        }


        /// <summary>
        /// Setting DialogResult closes a modally shown form; the picked rows remain in the public
        /// dtProductList.
        /// </summary>
        private void btn_OK_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
        }

        private void btn_Cancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Reruns the query with type 查询, using the current condition and text.
        /// </summary>
        private void btn_Serch_Click(object sender, EventArgs e)
        {
            InitProduct("查询");
        }

        /// <summary>
        /// Enter in the text box runs the same search as the button.
        /// </summary>
        private void tb_condition_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                InitProduct("查询");
            }
        }
        /// <summary>
        /// Validates a hand-edited 数量 and writes _oldCount back when the value breaks a rule.
        /// </summary>
        private void gv_questionDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (this.gv_questionDetail.DataRowCount > 0)
            {
                // The column Name is "数量" as set in LoadGridview; TrimStart removes leading 'c',
                // 'o' or 'l' characters, so names prefixed with "col" also match.
                if (e.Column.Name.TrimStart("col".ToCharArray()).Equals("数量"))
                {
                    int rowHandle = e.RowHandle;
                    string count = gv_questionDetail.GetRowCellValue(rowHandle, "数量").ToString().Trim();
                    // A value equal to _oldCount skips the checks; this also covers the write-back
                    // of _oldCount below if it raises this event again.
                    if (count != _oldCount)
                    {
                        string err = "";
                        bool flag = true;
                        // Zero or a negative count is rejected before any total is checked.
                        if (!(Convert.ToInt32(count) > 0))//验证有效数字
                        {
                            err = "数量必须是大于0的整数";
                            flag = false;
                        }

                        if (flag)
                        {
                            if (ActionType.Equals("退货"))
                            {
                                string 条形码 = gv_questionDetail.GetRowCellValue(rowHandle, "条形码").ToString().Trim();
                                // Unlike CheckProducts there is no +1 here, because dtProductList
                                // already holds the new value. With 可退数量 3 and one earlier
                                // application, editing to 3 gives 1+3=4 and is refused.
                                int 已退货数量 = 0, 退货数量 = 0, 可退数量 = 0;
                                string 产品唯一标识 = gv_questionDetail.GetRowCellValue(rowHandle, "产品唯一标识").ToString().Trim();
                                可退数量 = int.Parse(gv_questionDetail.GetRowCellValue(rowHandle, "可退数量").ToString().Trim());
                                DataRow[] dr = dtSourcePrdList.Select("条形码='" + 条形码 + "' and 产品唯一标识='" + 产品唯一标识 + "'");
                                DataRow[] dr1 = dtProductList.Select("条形码='" + 条形码 + "' and 产品唯一标识='" + 产品唯一标识 + "'");
                                foreach (DataRow r in dr)
                                {
                                    已退货数量 += int.Parse(r["申请退换补数量"].ToString());
                                }
                                foreach (DataRow r in dr1)
                                {
                                    退货数量 += int.Parse(r["数量"].ToString());
                                }
                                if (已退货数量 + 退货数量 > 可退数量)
                                {
                                    err = "申请退货数量超出可退数量，请确认";
                                    flag = false;
                                }
                            }
                            else if (ActionType.Equals("换货"))
                            {
                                //产品总价
                                int Rcount = gv_questionDetail.RowCount;
                                // The total is recomputed from every row as price times quantity,
                                // so it already includes the edit. Rows 2×30 and 1×50 give 110.
                                double 成交单价总和 = 0;
                                foreach (DataRow r in dtProductList.Rows)
                                {
                                    成交单价总和 += Convert.ToDouble(r["成交单价"].ToString()) * Convert.ToDouble(r["数量"].ToString());
                                }
                                if (整单最低折扣 == 0)
                                {
                                    if (成交单价总和 + this.ExchangeSum > ReturnSum)
                                    {
                                        err = "换货产品总金额不能大于退货产品总金额";
                                        flag = false;
                                    }
                                    else
                                    {
                                        // NewExchangeSum is replaced, not added to, because the
                                        // total above already covers every picked row.
                                        this.NewExchangeSum = 成交单价总和;
                                    }
                                }
                                else 
                                {
                                    if ((成交单价总和 + this.ExchangeSum) * Convert.ToDouble(整单最低折扣) / 100 > ReturnSum)
                                    {
                                        err = "换货产品总金额不能大于退货产品总金额";
                                        flag = false;
                                    }
                                    else
                                    {
                                        NewExchangeSum = 成交单价总和;
                                    }
                                }
                            }
                        }
                        // On failure the message is shown and the old count is restored; on
                        // success it becomes the new baseline for later edits.
                        if (!flag)
                        {
                            MessageBox.Show(err);
                            gv_questionDetail.SetRowCellValue(rowHandle, "数量", _oldCount);
                        }
                        else
                        {
                            _oldCount = count;
                        }
                    }
                }
            }
        }

        private void gv_questionDetail_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            if (e.FocusedRowHandle >= 0)
            {
                // Snapshots the newly focused row's 数量, so a rejected edit on that row reverts to
                // the value it had on focus.
                _oldCount = this.gv_questionDetail.GetRowCellValue(e.FocusedRowHandle, "数量").ToString().Trim();
            }


        }

        /// <summary>
        /// A left double-click on a data row of the search grid adds one unit of that product;
        /// other clicks are ignored.
        /// </summary>
        private void gv_products_MouseDown(object sender, MouseEventArgs e)
        {
            GridHitInfo info = gv_products.CalcHitInfo(new System.Drawing.Point(e.X, e.Y));
            if (e.Button == MouseButtons.Left && e.Clicks == 2)
            {
                // 通过 HitInfo 获取焦点点击的 List Item
                if (info.InRow)
                {
                    clickRow = info.RowHandle;
                    //校验选取的产品
                    if (CheckProducts())
                    {
                        string 产品编号 = gv_products.GetRowCellValue(clickRow, "产品编号").ToString();        //产品编号
                        string 产品名称 = gv_products.GetRowCellValue(clickRow, "产品名称").ToString();        //产品名称
                        string 软件规格 = gv_products.GetRowCellValue(clickRow, "软件规格").ToString();        //软件规格
                        string 订货数量 = gv_products.GetRowCellValue(clickRow, "订货数量").ToString();        //订货数量
                        string 成交单价 = gv_products.GetRowCellValue(clickRow, "成交单价").ToString();        //成交单价
                        string 是否套装 = gv_products.GetRowCellValue(clickRow, "是否套装").ToString();        //是否套装
                        string 条形码 = gv_products.GetRowCellValue(clickRow, "条形码").ToString();            //条形码
                        string 备用条形码 = gv_products.GetRowCellValue(clickRow, "备用条形码").ToString();    //备用条形码
                        string 产品唯一标识 = gv_products.GetRowCellValue(clickRow, "产品唯一标识").ToString(); //产品唯一标识
                        string 可退数量 = gv_products.GetRowCellValue(clickRow, "可退数量").ToString();        //可退数量
                        //根据条形码  产品唯一标识验证是否在列表中
                        DataRow[] drs = dtProductList.Select("条形码='" + 条形码 + "'" + " and 产品唯一标识='" + 产品唯一标识 + "'");
                        // Rows are merged by 条形码 and 产品唯一标识: picking the same product again raises
                        // its 数量 by one instead of adding a row.
                        if (drs.Length > 0)
                        {
                            drs[0]["数量"] = int.Parse(drs[0]["数量"].ToString()) + 1;//数量+1
                        }
                        else
                        {
                            DataRow dr = this.dtProductList.NewRow();
                            dr["产品编号"] = 产品编号;
                            dr["产品名称"] = 产品名称;
                            dr["软件规格"] = 软件规格;
                            dr["条形码"] = 条形码;
                            dr["备用条码"] = 备用条形码;
                            dr["数量"] = 1;                             //数量 默认为1
                            dr["成交单价"] = 成交单价;
                            dr["是否套装"] = 是否套装;
                            // An empty ordered quantity is stored as "0".
                            dr["订货数量"] = string.IsNullOrEmpty(订货数量) ? "0" : 订货数量;
                            dr["产品唯一标识"] = 产品唯一标识;
                            dr["可退数量"] = 可退数量;
                            this.dtProductList.Rows.Add(dr);
                        }
                        // AcceptChanges marks every row unchanged before the lower grid is rebound
                        // to the same table.
                        dtProductList.AcceptChanges();
                        gc_questionDetail.DataSource = dtProductList;
                    }
                }
            }
        }
        /// <summary>
        /// Handles the delete button: it removes the focused row's product from dtProductList.
        /// </summary>
        private void gv_questionDetail_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            //点击删除按钮
            if (e.RowHandle >= 0 && e.Column.FieldName == "删除")
            {
                // The keys are read from the focused row, not from e.RowHandle.
                string 条形码 = gv_questionDetail.GetRowCellValue(gv_questionDetail.FocusedRowHandle, "条形码").ToString().Trim();
                string 产品唯一标识 = gv_questionDetail.GetRowCellValue(gv_questionDetail.FocusedRowHandle, "产品唯一标识").ToString().Trim();
                DataRow[] drs = dtProductList.Select("条形码='" + 条形码 + "'" + " and 产品唯一标识='" + 产品唯一标识 + "'");
                if (drs.Length > 0)
                {
                    // For exchanges the row's whole value leaves NewExchangeSum: 数量 2 at 成交单价 30
                    // subtracts 60.
                    if (ActionType.Equals("换货"))
                    {
                        this.NewExchangeSum -= double.Parse(drs[0]["数量"].ToString()) * double.Parse(drs[0]["成交单价"].ToString());
                    }
                    // Only the first match is removed; adds merge rows with the same keys, so one
                    // match is expected.
                    dtProductList.Rows.Remove(drs[0]);
                    dtProductList.AcceptChanges();
                }
                gc_questionDetail.DataSource = dtProductList;
            }
        }
    }
}
