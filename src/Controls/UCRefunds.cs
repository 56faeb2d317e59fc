/*
 * Lets an operator set return quantities and refund amounts for an order's lines in a grid, totals
 * the refund, and submits a return after-sales bill. Lines come from tables held by the UCBase
 * parent (OrderList, OrderDetails, OrderSuitDetails) and are shown as single items or as suits
 * depending on DisplayType; the two mode buttons switch views and reset the remembered row. Grid
 * edit events capture the pre-edit quantity and amount, validate the typed text, then recompute
 * the line amount and the total in txtMoneyTotal, which the shipping-fee and extra-refund boxes
 * also feed. Submit builds a two-table DataSet, header first and lines second, and passes it to
 * AddQuesSerchBll.NewAfterSalesBill.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;

using CallaTor.Helper;
using CallaTor.Views;
using CallaTor.Server.BLL;

namespace CallaTor.Controls
{
    public partial class UCRefunds : CallaTor.Controls.UCBase
    {
        /// <summary>
        /// Row handle of the line being edited, set when an editor opens; the edit check, the
        /// rollback, the recalculation and the submit's order lookup all read this row.
        /// </summary>
        private int SelectedDetailIndex = 0;
        private AddQuesSerchBll QsBll = new AddQuesSerchBll();
        /// <summary>
        /// Sum of 实际退款金额 over all grid rows, without shipping fee or extra refund; the TextChanged
        /// handlers add those two onto it, so it must be current before they run.
        /// </summary>
        public decimal priceTotal = 0;
        private string pattern;
        /// <summary>
        /// Becomes true once the saved column layout has been applied; until then width and
        /// position changes are not written back, so layout events raised during loading cannot
        /// overwrite the stored layout.
        /// </summary>
        bool blnLoadColumnStyle = false;
        /// <summary>
        /// Written back into the cell when a new amount exceeds quantity times unit price.
        /// </summary>
        private decimal _oldSumMoney = 0;   //编辑前的实际退款金额
        /// <summary>
        /// Written back when a new quantity exceeds 可退数量; both rollback values are captured as an
        /// editor opens and again after every recalculation.
        /// </summary>
        private int _oldCount = 0;     //申请退货数量

        public UCRefunds()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Exposes the grid control, and below it the view, to code outside this control.
        /// </summary>
        public DevExpress.XtraGrid.GridControl gridcontrol
        {
            get { return gcDetail; }
        }

        public DevExpress.XtraGrid.Views.Grid.GridView gridview
        {
            get { return gvDetail; }
        }

        /// <summary>
        /// 主要用于 刷新退换货原因
        /// </summary>
        public void ReflashReason()
        {
            // Reasons come from the second table of the result, column TC1428 serving as both
            // value and display; if fewer than two tables come back the previous list stays bound.
            DataSet ds = QsBll.GetQueryCondition();

            if (ds != null && ds.Tables.Count > 1)
            {
                cmbReason.DataSource = ds.Tables[1];
                cmbReason.ValueMember = "TC1428";
                cmbReason.DisplayMember = "TC1428";
            }
            // The default reason is set by its text whether or not the list was just rebound.
            cmbReason.Text = "七天无理由退换货";
        }

        /// <summary>
        /// 主要用于刷新退款类型
        /// </summary>
        public void ReflashRefundType()
        {
            // Refund types come from the second table, column Objjc as both value and display;
            // with fewer than two tables the old list stays.
            DataSet ds = QsBll.GetRefundType();

            if (ds != null && ds.Tables.Count > 1)
            {
                cmbRefundType.DataSource = ds.Tables[1];
                cmbRefundType.ValueMember = "Objjc";
                cmbRefundType.DisplayMember = "Objjc";
            }
            // Picks the entry whose Objjc is 请选择; submit treats that text as meaning no extra
            // refund type.
            cmbRefundType.SelectedValue = "请选择";
        }

        public void Initialize()
        {
            List<Control> ctrlList = new List<Control>();
            ControlInitialize(ctrlList);

            // Binds an empty table and then drops the data source, so no rows show until new
            // details are bound; the 50-pixel indicator leaves room for the row numbers drawn in
            // gvDetail_CustomDrawRowIndicator.
            InitializeGridview(gcDetail, new DataTable());
            gvDetail.IndicatorWidth = 50;
            this.gcDetail.DataSource = null;

            // Only these four boxes are reset here; memo, extra refund fields and combo selections
            // keep their values.
            this.txtExpressBill.Text = "";
            this.txtExpressCo.Text = "";
            this.txtMoneyTotal.Text = "";
            this.txtExpressCost.Text = "";

            // The inherited tables are emptied in place rather than replaced, and only when they
            // exist.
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

            // Starts in single-item mode with btnSingle highlighted.
            DisplayType = 0;
            SetButtonBackColor(btnSingle, btnSuit);

            // Applies the saved column layout, which happens at most once per instance.
            GridStylePro();
        }


        /// <summary>
        /// 设置表格的样式
        /// </summary>
        private void GridStylePro()
        {
            // The layout stored under this key is applied to gvDetail once, then the flag allows
            // later width and position changes to be saved.
            if (!blnLoadColumnStyle)
            {
                GridViewLocalSet.SelectColumnFromLocal("手动创建退货退款售后单明细列表", ref gvDetail);
                blnLoadColumnStyle = true;
            }
        }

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

        private void SaveGridViewStyleLocal()
        {
            try
            {
                // Errors while saving are swallowed so a failed write never interrupts a column
                // drag or resize.
                GridViewLocalSet.AddorUpdateColumnToLocal("手动创建退货退款售后单明细列表", gvDetail.Columns);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Lighter reset than Initialize: empties the grid and detail tables and returns to
        /// single-item mode, but keeps OrderList, the text boxes and the layout flag.
        /// </summary>
        public void Clear()
        {
            InitializeGridview(gcDetail, new DataTable());
            if (OrderDetails != null)
            {
                OrderDetails.Clear();
            }
            if (OrderSuitDetails != null)
            {
                OrderSuitDetails.Clear();
            }
            DisplayType = 0;
            SetButtonBackColor(btnSingle, btnSuit);
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Checks run in order and stop at the first failure; nothing is submitted when the
            // grid has no rows.
            if (cmbReason.Text == "")
            {
                MessageBox.Show("请选择退货原因");
            }
            else if (cmbRefundType.Text.Trim() != "请选择" && !string.IsNullOrEmpty(cmbRefundType.Text) && string.IsNullOrEmpty(txtRefundMoney.Text) 
                ||cmbRefundType.Text.Trim() == "请选择" && !string.IsNullOrEmpty(txtRefundMoney.Text))
            {
                // Reached when a type other than 请选择 is chosen with no amount, or 请选择 is left with
                // an amount typed; && binds tighter than ||, giving exactly these two cases.
                // Example: 请选择 with amount 10 is rejected.
                MessageBox.Show("退款类型及退款金额不允许为空！");
            }
            else
            {
                if (gvDetail.DataRowCount > 0)
                {
                    DataRow[] seldr;
                    if (DisplayType == 0)
                    {
                        // isnull maps an empty quantity to 0, so only rows with a positive 申请退货数量
                        // count, and at least one is needed; the table searched follows the
                        // current display mode.
                        seldr = OrderDetails.Select("isnull(申请退货数量,0)>0");
                    }
                    else
                    {
                        seldr = OrderSuitDetails.Select("isnull(申请退货数量,0)>0");
                    }
                    if (seldr.Length == 0)
                    {
                        MessageBox.Show("请填写退货数量", "提示");
                        return;
                    }
                    // Length limits are checked before the button is disabled, so each early
                    // return leaves it usable.
                    if (txtExpressCo.Text.Length > 50)
                    {
                        MessageBox.Show("退回快递公司名称不允许超过50个字符");
                        return;
                    }
                    if (txtExpressBill.Text.Length > 100)
                    {
                        MessageBox.Show("退回快递单号不允许超过100个字符");
                        return;
                    }
                    if (txtMemo.Text.Length > 255)
                    {
                        MessageBox.Show("售后备注不允许超过255个字符");
                        return;
                    }
                   
                    // Disabled for the server call and enabled again at the end whether or not the
                    // bill was created.
                    btnSubmit.Enabled = false;
                    // Header table with a single row; columns are filled by name below, so any
                    // column added here needs an assignment too.
                    DataTable dtQues = new DataTable();
                    dtQues.Columns.Add("外部平台单号");
                    dtQues.Columns.Add("订单编号");
                    dtQues.Columns.Add("店铺编号");
                    dtQues.Columns.Add("仓库编号");
                    dtQues.Columns.Add("快递编号");
                    dtQues.Columns.Add("收货人"); 
                    dtQues.Columns.Add("原手机");
                    dtQues.Columns.Add("买家ID");
                    dtQues.Columns.Add("退货原因");
                    dtQues.Columns.Add("售后类型");
                    dtQues.Columns.Add("付款日期");
                    dtQues.Columns.Add("退回快递公司");
                    dtQues.Columns.Add("退回快递单号");
                    dtQues.Columns.Add("卖家应退金额");
                    dtQues.Columns.Add("备注");
                    dtQues.Columns.Add("退运费");
                    dtQues.Columns.Add("快递单号");
                    dtQues.Columns.Add("分销商编号");
                    dtQues.Columns.Add("额外退款类型");
                    dtQues.Columns.Add("额外退款金额");
                    dtQues.Columns.Add("额外退款说明");
                    dtQues.Columns.Add("客服备注");
                    dtQues.Columns.Add("买家地址");
                    // The order number is taken from the remembered row (row 0 after a mode
                    // switch) and its single quotes are doubled so the Select filter stays a valid
                    // literal, e.g. O'1 becomes 'O''1'; the first matching OrderList row supplies
                    // the order fields.
                    string orderNo = gvDetail.GetRowCellValue(SelectedDetailIndex, "订单编号").ToString();
                    DataRow[] drl = OrderList.Select("订单编号='" + orderNo.Replace("'", "''") + "'");
                    DataRow drq = dtQues.NewRow();
                    drq["外部平台单号"] = drl[0]["外部平台单号"].ToString();
                    drq["订单编号"] = drl[0]["订单编号"].ToString();
                    drq["店铺编号"] = drl[0]["店铺编号"].ToString();
                    drq["仓库编号"] = drl[0]["仓库编号"].ToString();
                    drq["快递编号"] = drl[0]["快递编号"].ToString();
                    drq["收货人"] = drl[0]["收货人"].ToString();
                    drq["原手机"] = drl[0]["原手机"].ToString();
                    drq["买家ID"] = drl[0]["买家ID"].ToString();
                    drq["快递单号"] = drl[0]["快递单号"].ToString();
                    drq["退货原因"] = cmbReason.Text.Trim();
                    // The after-sales type is read from the static FrmAddQuestion.AfterSalesType.
                    drq["售后类型"] = FrmAddQuestion.AfterSalesType;
                    drq["付款日期"] = drl[0]["付款日期"].ToString();
                    drq["退回快递公司"] = txtExpressCo.Text.Trim();
                    drq["退回快递单号"] = txtExpressBill.Text.Trim();
                    drq["卖家应退金额"] = txtMoneyTotal.Text.Trim();
                    drq["备注"] = txtMemo.Text.Trim();
                    drq["退运费"] = txtExpressCost.Text.Trim();
                    drq["分销商编号"] = drl[0]["分销商编号"].ToString();
                    drq["额外退款类型"] = cmbRefundType.Text.Trim();
                    // An empty extra refund amount is stored as 0; otherwise the trimmed text is
                    // parsed as a decimal.
                    drq["额外退款金额"] = string.IsNullOrEmpty(string.Format("{0}", txtRefundMoney.Text.Trim())) ? 0 : decimal.Parse(string.Format("{0}", txtRefundMoney.Text.Trim()));
                    drq["额外退款说明"] = txtRefundDescribe.Text.Trim();
                    drq["客服备注"] = drl[0]["客服备注"].ToString();
                    drq["买家地址"] = drl[0]["买家地址"].ToString();
                    dtQues.Rows.Add(drq);
                    // The line table always takes OrderDetails' schema and ItemArray copies by
                    // position, so suit rows must share OrderDetails' column order.
                    DataTable dt = OrderDetails.Clone();
                    if (DisplayType == 0)
                    {
                        foreach (DataRow dr in OrderDetails.Rows)
                        {
                            dt.Rows.Add(dr.ItemArray);
                        }
                    }
                    else
                    {
                        foreach (DataRow dr in OrderSuitDetails.Rows)
                        {
                            dt.Rows.Add(dr.ItemArray);
                        }
                        // In suit mode the component rows marked 套装单品 are sent as well, and their
                        // quantity is set to 0 so the returned quantity is carried only by the
                        // suit rows.
                        DataRow[] drs = OrderDetails.Select("是否套装='套装单品'");
                        foreach (DataRow dr in drs)
                        {
                            dt.Rows.Add(dr.ItemArray);
                        }
                        DataRow[] suitItemRows = dt.Select("是否套装='套装单品'");
                        foreach (DataRow suitItemRow in suitItemRows)
                        {
                            suitItemRow["申请退货数量"] = 0;
                        }
                    }
                    // Every line is tagged 退, adding the column when the source schema lacks it.
                    if (!dt.Columns.Contains("退换补"))
                    {
                        dt.Columns.Add("退换补");
                    }
                    foreach (DataRow dr in dt.Rows)
                    {
                        dr["退换补"] = "退";
                    }
                    // The header table goes first and the lines second in the DataSet.
                    DataSet ds = new DataSet();
                    ds.Tables.Add(dtQues);
                    ds.Tables.Add(dt);
                    DataSet resultsDs = QsBll.NewAfterSalesBill(ds);
                    // Success means the first cell of the second result table contains 成功; that
                    // text is shown and the parent form's DialogResult becomes Yes, which closes
                    // it when it is shown modally.
                    if (resultsDs != null && resultsDs.Tables[1].Rows[0][0].ToString().Contains("成功"))
                    {
                        MessageBox.Show(resultsDs.Tables[1].Rows[0][0].ToString());
                        this.ParentForm.DialogResult = DialogResult.Yes;
                    }
                    else
                    {
                        MessageBox.Show("创建售后问题单失败！");
                    }
                    btnSubmit.Enabled = true;
                }
            }
        }

        private void UCRefunds_Load(object sender, EventArgs e)
        {
            // Both combo boxes are filled when the control loads.
            ReflashReason();
            ReflashRefundType();
        }

        private void btnReason_Click(object sender, EventArgs e)
        {
            FrmReasons frm = new FrmReasons();
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
            // The reason list is reloaded only when the maintenance dialog returns OK.
            if (frm.DialogResult == DialogResult.OK)
            {
                ReflashReason();
            }
          
        }

        /// <summary>
        /// Row handles differ between the single and suit views, so the remembered row is reset;
        /// GCList is pointed at the grid before the inherited BindGridView runs, and the total is
        /// rebuilt from the newly bound rows.
        /// </summary>
        private void btnSingle_Click(object sender, EventArgs e)
        {
            DisplayType = 0;
            SelectedDetailIndex = 0;//记下的行属于另一种显示
            this.GCList = this.gcDetail;
            BindGridView();
            SetButtonBackColor(btnSingle, btnSuit);
            ReCalculateSum();
        }

        /// <summary>
        /// Same steps as btnSingle_Click, with DisplayType 1 for the suit view.
        /// </summary>
        private void btnSuit_Click(object sender, EventArgs e)
        {
            DisplayType = 1;
            SelectedDetailIndex = 0;//记下的行属于另一种显示
            this.GCList = this.gcDetail;
            BindGridView();
            SetButtonBackColor(btnSingle, btnSuit);
            ReCalculateSum();
        }

        /// <summary>
        /// 计算实际退款金额合计
        /// </summary>
        private void ReCalculateSum()
        {
            // Rebuilds the total from scratch: rows of 12.5 and 7.5 give 20.0000, a shipping fee
            // of 5 makes 25.0000 and an extra refund of 3 makes 28.0000, always with four
            // decimals.
            priceTotal = 0;
            for (int i = 0; i < gvDetail.DataRowCount; i++)
            {
                priceTotal += Convert.ToDecimal(gvDetail.GetRowCellValue(i, "实际退款金额"));
            }
            this.txtMoneyTotal.Text = priceTotal.ToString("0.0000");
            if (this.txtExpressCost.Text != "")
            {
                this.txtMoneyTotal.Text = (Convert.ToDecimal(this.txtMoneyTotal.Text) + Convert.ToDecimal(this.txtExpressCost.Text)).ToString("0.0000");
            }
            if (txtRefundMoney.Text != "")
            {
                txtMoneyTotal.Text = (Convert.ToDecimal(txtMoneyTotal.Text) + Convert.ToDecimal(txtRefundMoney.Text)).ToString("0.0000");
            }
            // The remembered row's current quantity and amount become the rollback values for the
            // next edit.
            if (SelectedDetailIndex >= 0 && gvDetail.DataRowCount > 0)   //当一个单里面有多个商品时，将编辑前的数量存下来
            {
                _oldCount = Convert.ToInt32(gvDetail.GetRowCellValue(SelectedDetailIndex, "申请退货数量").ToString().Trim());
                _oldSumMoney = Convert.ToDecimal(gvDetail.GetRowCellValue(SelectedDetailIndex, "实际退款金额").ToString().Trim());
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.ParentForm.Close();
        }

        /// <summary>
        /// 只允许输入数字和回退，用来控制物流运输费用的
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtExpressCost_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Lets through digits, backspace and '.', blocking any other key.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                e.Handled = true; 
          
            // A '.' is refused on an empty box; otherwise the text with '.' appended is parsed,
            // and the key is blocked when that fails while the current text parses, e.g. 12.5
            // followed by '.' is blocked. The check uses the whole text, not the caret position.
            if (e.KeyChar == '.')
            {
                if (!(txtExpressCost.Text.Length > 0)) e.Handled = true;
                else
                {
                    float num, num1;
                    bool b1 = false, b2 = false;

                    b1 = float.TryParse(txtExpressCost.Text, out num1);
                    b2 = float.TryParse(txtExpressCost.Text + e.KeyChar.ToString(), out num);
                    if (!b2)
                    {
                        if (b1) e.Handled = true;
                        else e.Handled = false;
                    }
                }
            }
        }

        private void txtExpressCost_TextChanged(object sender, EventArgs e)
        {
            decimal cost;
            if (!decimal.TryParse(txtExpressCost.Text, out cost)) txtExpressCost.Text = "";//粘贴进来的非数字不保留
            // The total is rebuilt from priceTotal plus fee and extra refund, without the
            // four-decimal format that ReCalculateSum applies.
            txtMoneyTotal.Text = priceTotal.ToString();
            if (txtExpressCost.Text != "")
            {
                txtMoneyTotal.Text = (Convert.ToDecimal(txtMoneyTotal.Text) + Convert.ToDecimal(txtExpressCost.Text)).ToString();
            }
            if (txtRefundMoney.Text != "")
            {
                txtMoneyTotal.Text = (Convert.ToDecimal(txtMoneyTotal.Text) + Convert.ToDecimal(txtRefundMoney.Text)).ToString();
            }
        }

        private void gvDetail_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Only data rows are styled: the two editable columns are opened for editing and every
            // other column is made read-only and painted grey; these options are column-wide, so
            // they apply to the whole column.
            if (e.RowHandle >= 0)
            {
                switch (e.Column.FieldName)
                {
                    case "申请退货数量":
                    case "实际退款金额":
                        e.Column.OptionsColumn.AllowEdit = true;
                        break;
                    default:
                        e.Column.OptionsColumn.ReadOnly = true;
                        e.Appearance.BackColor = Color.FromArgb(222, 222, 222);
                        break;
                }
            }
        }

        /// <summary>
        /// 获取选中行的，申请数量
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvDetail_CustomRowCellEditForEditing(object sender, DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventArgs e)
        {
            // Runs as an editor opens on a data row: records that row and captures the pre-edit
            // value of whichever editable column has focus.
            if (e.RowHandle >= 0)
            {
                SelectedDetailIndex = e.RowHandle;
                if (gvDetail.FocusedColumn.FieldName == "申请退货数量")
                {
                    _oldCount = Convert.ToInt32(gvDetail.GetRowCellValue(e.RowHandle, "申请退货数量").ToString().Trim());
                }
                if (gvDetail.FocusedColumn.FieldName == "实际退款金额")
                {
                    _oldSumMoney = Convert.ToDecimal(gvDetail.GetRowCellValue(e.RowHandle, "实际退款金额").ToString().Trim());
                }
            }
        }

        /// <summary>
        /// 修改申请退货数量或实际退款金额时，校验输入并重新计算退款金额;
        /// 表格为空时不做处理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvDetail_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            if (gvDetail.DataRowCount > 0)
            {
                // TrimStart removes any leading c, o or l characters, so a column named col申请退货数量
                // matches; any other column change falls to the amount branch.
                if (e.Column.Name.TrimStart("col".ToCharArray()).Equals("申请退货数量"))
                {
                    int nowCount = Convert.ToInt32(gvDetail.GetRowCellValue(SelectedDetailIndex, "申请退货数量").ToString());
                    int maxCount = Convert.ToInt32(gvDetail.GetRowCellValue(SelectedDetailIndex, "可退数量").ToString());

                    // A changed quantity above 可退数量 is refused and the captured value written
                    // back, e.g. old 2, maximum 4, typed 5. An accepted quantity sets the line
                    // amount to quantity × 成交单价, so 3 × 9.9 gives 29.7000.
                    if (_oldCount != nowCount && nowCount > maxCount)
                    {
                        MessageBox.Show("超过可退数量，请重新输入");
                        gvDetail.SetRowCellValue(SelectedDetailIndex, "申请退货数量", _oldCount);
                        return;
                    }
                    decimal nowNum = Convert.ToDecimal(gvDetail.GetRowCellValue(SelectedDetailIndex, "申请退货数量").ToString());
                    decimal unitPrc = Convert.ToDecimal(gvDetail.GetRowCellValue(SelectedDetailIndex, "成交单价").ToString());
                    decimal relT = nowNum * unitPrc;
                    gvDetail.SetRowCellValue(SelectedDetailIndex, "实际退款金额", relT.ToString("0.0000"));
                }
                else
                {
                    decimal nowPrc = Convert.ToDecimal(gvDetail.GetRowCellValue(SelectedDetailIndex, "实际退款金额").ToString());
                    decimal nowNUm = Convert.ToDecimal(gvDetail.GetRowCellValue(SelectedDetailIndex, "申请退货数量").ToString());
                    decimal unitPrc = Convert.ToDecimal(gvDetail.GetRowCellValue(SelectedDetailIndex, "成交单价").ToString());

                    // An amount may be lowered but not raised above quantity × unit price;
                    // quantity 2 at 10 rejects 25 and restores the pre-edit amount.
                    if (nowPrc != _oldSumMoney && nowPrc > nowNUm * unitPrc)
                    {
                        MessageBox.Show("实际退款金额不能大于成交金额");
                        nowPrc = _oldSumMoney;
                        gvDetail.SetRowCellValue(SelectedDetailIndex, "实际退款金额", nowPrc.ToString("0.0000"));
                    }
                }

                // Every accepted or restored change refreshes the total and the rollback values.
                ReCalculateSum();
            }
        }

        private void gvDetail_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            // Shows 1-based row numbers in the indicator column: handle 0 displays 1.
            if (e.Info.IsRowIndicator && e.RowHandle >= 0) //if rowIndicator cell  
            {
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        private bool flag = false;//验证失败标志
        private void gvDetail_ValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView gridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            // Only the two editable columns are checked, with the pattern chosen by the focused
            // column.
            if (gridView.FocusedColumn == gridView.Columns["实际退款金额"] || gridView.FocusedColumn == gridView.Columns["申请退货数量"])
            {
                flag = false;
                if (gridView.FocusedColumn == gridView.Columns["实际退款金额"])
                {
                    // Amount: non-negative decimals with no sign or exponent; 12, 12.50 and 0
                    // pass, while 12., 00 and -3 fail.
                    pattern = @"^(([0-9]+\.[0-9]*[1-9][0-9]*)|([0-9]*[1-9][0-9]*\.[0-9]+)|([0-9]*[1-9][0-9]*)|0(\.0+)?)$";
                }
                else
                {
                    // Quantity: digits only, so 0 and 3 pass and 1.5 or -1 fail.
                    pattern = @"^([0-9]\d*)$";
                }
                Regex regex = new Regex(pattern);
                string value = e.Value.ToString();
                // Texts over 50 characters are refused before the pattern is tried.
                if (value.Length > 50)
                {
                    e.Valid = false;
                    e.ErrorText = "数据格式不正确!";
                    flag = true;
                }
                else if (!regex.IsMatch(value))
                {
                    e.Valid = false;
                    e.ErrorText = "数据格式不正确!";
                    flag = true;
                }
                else
                {
                    // On success, column errors left by earlier failed attempts are cleared.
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
                // Adds one extended window style bit to the base parameters; WinForms reads this
                // property when the window handle is created.
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= 0x02000000;
                return cp;
            }
        }

        private void btnRefundType_Click(object sender, EventArgs e)
        {
            FrmRefundType frmRefundType = new FrmRefundType();
            frmRefundType.StartPosition = FormStartPosition.CenterParent;
            frmRefundType.ShowDialog();
            // Refund types are reloaded only when the dialog returns OK.
            if (frmRefundType.DialogResult == DialogResult.OK)
            {
                ReflashRefundType();
            }
        }


        private void txtRefundMoney_TextChanged(object sender, EventArgs e)
        {
            // Same total rule as txtExpressCost_TextChanged, triggered here by the extra refund
            // amount.
            txtMoneyTotal.Text = priceTotal.ToString();
            if (txtExpressCost.Text != "")
            {
                txtMoneyTotal.Text = (Convert.ToDecimal(txtMoneyTotal.Text) + Convert.ToDecimal(txtExpressCost.Text)).ToString();
            }
            if (txtRefundMoney.Text != "")
            {
                txtMoneyTotal.Text = (Convert.ToDecimal(txtMoneyTotal.Text) + Convert.ToDecimal(txtRefundMoney.Text)).ToString();
            }
        }

        private void txtRefundMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key filtering is delegated to the shared Common.txt_KeyPress.
            Common.txt_KeyPress(sender, e);
        }
    }
}
