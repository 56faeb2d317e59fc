/*
 * Runs a refund-only after-sales entry panel: a detail grid where only the 实际退款金额 column can be
 * edited, a reason and extra-refund section, and a running refund total. Each change to a row
 * amount, the return freight or the extra refund rebuilds txtMoneyTotal from the row sum
 * priceTotal plus those two boxes. The single/suit buttons switch DisplayType, rebind the grid and
 * recompute the total, while SelectedIndex and _oldSumMoney track the row last opened for editing.
 * On confirm the control validates its input, builds a two-table DataSet (one header row from
 * OrderList, then the detail rows) and sends it to NewAfterSalesBill, setting the host form's
 * DialogResult to Yes on success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using CallaTor.Helper;
using CallaTor.Server.BLL;
using CallaTor.Views;
using System.Text.RegularExpressions;

namespace CallaTor.Controls
{
    public partial class UCOnlyRefunds : UCBase
    {
        string pattern;
        /// <summary>
        /// Row handle of the last cell opened for editing; the amount check in
        /// gvDetail_CellValueChanged and the order lookup in btnSubmit_Click both read this row
        /// rather than the event's own row.
        /// </summary>
        private int SelectedIndex = 0; //当前选中的行索引
        private AddQuesSerchBll QsBll = new AddQuesSerchBll();
        /// <summary>
        /// Sum of 实际退款金额 over all grid rows, without freight or extra refund; the two TextChanged
        /// handlers add those on top of it.
        /// </summary>
        public decimal priceTotal = 0;
        /// <summary>
        /// 标记是否已经加载了表头的样式
        /// </summary>
        private Boolean blnLoadColumnStyle = false;
        /// <summary>
        /// Amount the edited row held when its editor opened, used to restore the cell when a new
        /// value exceeds the deal amount.
        /// </summary>
        private decimal _oldSumMoney = 0;//实际退款金额之前的值
        bool flag = false;//实际退款金额验证
        public UCOnlyRefunds()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Expose the grid so a host form can bind or read it.
        /// </summary>
        public GridControl gridcontrol { get { return gcDetail; } }
        public GridView gridview { get { return gvDetail; } }

        /// <summary>
        /// 绑定退货原因
        /// </summary>
        public void ReflashReason()
        {
            // The combo is bound only when the result has a second table, which holds the reason
            // list; otherwise the old items stay.
            DataSet dsReason = QsBll.GetQueryCondition();
            if (dsReason != null && dsReason.Tables.Count > 1)
            {
                cmbReason.DataSource = dsReason.Tables[1];
                cmbReason.ValueMember = "TC1428";
                cmbReason.DisplayMember = "TC1428";
            }
            // Runs whether or not binding happened, so the default reason is always requested.
            cmbReason.Text = "七天无理由退换货";
        }

        /// <summary>
        /// 绑定退款类型
        /// </summary>
        public void ReflashRefundType()
        {
            DataSet dsReason = QsBll.GetRefundType();
            if (dsReason != null && dsReason.Tables.Count > 1)
            {
                cmbRefundType.DataSource = dsReason.Tables[1];
                cmbRefundType.ValueMember = "Objjc";
                cmbRefundType.DisplayMember = "Objjc";
            }
            // "请选择" marks the no-extra-refund state that btnSubmit_Click tests for.
            cmbRefundType.SelectedValue = "请选择";
        }
        /// <summary>
        /// Resets the panel for a new order: empty grid, blank totals, cleared order tables, and
        /// single-item display mode.
        /// </summary>
        public void Initialize()
        {
            List<Control> listCondition = new List<Control>(); //显示查询条件的集合类
            ControlInitialize(listCondition);
            InitializeGridview(gcDetail, new DataTable());
            gvDetail.IndicatorWidth = 50;
            txtMoneyTotal.Text = "";
            txtExpressCost.Text = "";
            //初始化订单信息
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
            DisplayType = 0;
            SetButtonBackColor(btnSingle, btnSuit);
        }
        /// <summary>
        /// Like Initialize but keeps OrderList and the total boxes, clearing only the detail tables
        /// and the grid.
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
            #region 验证
            // Validation runs in order and stops at the first failure, before the submit button is
            // disabled.
            if (cmbReason.Text == "")
            {
                MessageBox.Show("请选择退货原因");
                return;
            }
            // The extra refund type and amount must be given together: a chosen type with no
            // amount, or "请选择" with an amount, is rejected.
            if ((cmbRefundType.Text.Trim() != "请选择" && !string.IsNullOrEmpty(cmbRefundType.Text) && string.IsNullOrEmpty(txtRefundMoney.Text))
                    || ((cmbRefundType.Text.Trim() == "请选择") && (!string.IsNullOrEmpty(txtRefundMoney.Text))))
            {
                MessageBox.Show("退款类型及退款金额不允许为空！");
                return;
            }
            bool blnCheckPass = false;
            // The bill may have no refunded rows when it carries money elsewhere: reason "退运费"
            // with freight above zero, or an extra refund type with an amount above zero. Example:
            // reason "退运费", freight 8, all rows 0 passes.
            if ((cmbReason.Text.Trim() == "退运费" && !string.IsNullOrEmpty(txtExpressCost.Text) && Convert.ToDecimal(txtExpressCost.Text) > 0)
                || (cmbRefundType.Text.Trim() != "请选择" && !string.IsNullOrEmpty(cmbRefundType.Text) && Convert.ToDecimal(txtRefundMoney.Text) > 0))
            {
                blnCheckPass = true;
            }
            // Filter against the table that matches the current display mode; isnull treats an
            // empty amount as 0.
            DataRow[] foundRowsEnd;
            if (DisplayType == 0)
            {
                foundRowsEnd = OrderDetails.Select("isnull(实际退款金额,0)>0");
            }
            else
            {
                foundRowsEnd = OrderSuitDetails.Select("isnull(实际退款金额,0)>0");
            }
            if (blnCheckPass == false)
            {
                if (foundRowsEnd.Length == 0)
                {
                    MessageBox.Show("没有符合条件的产品", "提示");
                    return;
                }
            }
            if (txtMemo.Text.Length > 255)
            {
                MessageBox.Show("售后备注不允许超过255个字符");
                return;
            }
            #endregion
            #region 组织dataset
            // Disabled while the bill is built and sent, and enabled again after the result is
            // shown.
            btnSubmit.Enabled = false;
            DataTable dtReB = new DataTable();
            dtReB.Columns.Add("外部平台单号");
            dtReB.Columns.Add("订单编号");
            dtReB.Columns.Add("店铺编号");
            dtReB.Columns.Add("仓库编号");
            dtReB.Columns.Add("快递编号");
            dtReB.Columns.Add("收货人");
            dtReB.Columns.Add("原手机");
            dtReB.Columns.Add("买家ID");
            dtReB.Columns.Add("退货原因");
            dtReB.Columns.Add("售后类型");
            dtReB.Columns.Add("付款日期");
            dtReB.Columns.Add("退回快递公司");
            dtReB.Columns.Add("退回快递单号");
            dtReB.Columns.Add("卖家应退金额");
            dtReB.Columns.Add("备注");
            dtReB.Columns.Add("退运费");
            dtReB.Columns.Add("快递单号");
            dtReB.Columns.Add("分销商编号");
            dtReB.Columns.Add("额外退款类型");
            dtReB.Columns.Add("额外退款金额");
            dtReB.Columns.Add("额外退款说明");
            dtReB.Columns.Add("客服备注");
            dtReB.Columns.Add("买家地址");

            // The order number comes from grid row SelectedIndex; single quotes are doubled so the
            // value is a valid literal in the Select filter.
            string strId = gvDetail.GetRowCellValue(SelectedIndex, "订单编号").ToString();
            DataRow[] existRows = OrderList.Select("订单编号='" + strId.Replace("'", "''") + "'");  //根据唯一键值查询
            DataRow drReB = dtReB.NewRow();
            drReB["外部平台单号"] = existRows[0]["外部平台单号"].ToString();
            drReB["订单编号"] = existRows[0]["订单编号"].ToString();
            drReB["店铺编号"] = existRows[0]["店铺编号"].ToString();
            drReB["仓库编号"] = existRows[0]["仓库编号"].ToString();
            drReB["快递编号"] = existRows[0]["快递编号"].ToString();
            drReB["收货人"] = existRows[0]["收货人"].ToString();
            drReB["原手机"] = existRows[0]["原手机"].ToString();
            drReB["买家ID"] = existRows[0]["买家ID"].ToString();
            drReB["退货原因"] = cmbReason.Text.Trim();
            drReB["售后类型"] = FrmAddQuestion.AfterSalesType;
            drReB["付款日期"] = existRows[0]["付款日期"].ToString();
            drReB["快递单号"] = existRows[0]["快递单号"].ToString();
            drReB["退回快递公司"] = "";
            drReB["退回快递单号"] = "";
            drReB["卖家应退金额"] = txtMoneyTotal.Text.Trim();
            drReB["备注"] = txtMemo.Text.Trim();
            drReB["退运费"] = txtExpressCost.Text.Trim();
            drReB["分销商编号"] = existRows[0]["分销商编号"].ToString();
            drReB["额外退款类型"] = cmbRefundType.Text.ToString().Trim();
            // An empty extra refund box is stored as 0; otherwise the text must parse as a
            // decimal.
            drReB["额外退款金额"] = string.IsNullOrEmpty(string.Format("{0}", txtRefundMoney.Text.Trim())) ? 0 : decimal.Parse(string.Format("{0}", txtRefundMoney.Text.Trim()));
            drReB["额外退款说明"] = txtRefundDescribe.Text.ToString().Trim();
            drReB["客服备注"] = existRows[0]["客服备注"].ToString();
            drReB["买家地址"] = existRows[0]["买家地址"].ToString();
            dtReB.Rows.Add(drReB);
            //2、AfterSalesBillDetail
            DataTable dtReBill = OrderDetails.Clone();

            // The detail table takes OrderDetails' schema; in suit mode OrderSuitDetails rows are
            // copied by ItemArray, so their columns must line up with it.
            if (OrderDetails.Rows.Count > 0)
            {
                if (DisplayType == 0)
                {
                    foreach (DataRow drBillDetail in OrderDetails.Rows)
                    {
                        dtReBill.Rows.Add(drBillDetail.ItemArray);
                    }
                }
                else
                {
                    // Suit mode sends the suit rows plus the 套装单品 rows from OrderDetails, and the
                    // loop below sets the request quantity of the 套装单品 rows to 0.
                    foreach (DataRow drBillDetail in OrderSuitDetails.Rows)
                    {
                        dtReBill.Rows.Add(drBillDetail.ItemArray);
                    }
                    foreach (DataRow drBillDetail in OrderDetails.Select("是否套装='套装单品'"))
                    {
                        dtReBill.Rows.Add(drBillDetail.ItemArray);
                    }
                    foreach (DataRow drBillDetail in dtReBill.Select("是否套装='套装单品'"))
                    {
                        drBillDetail["申请退货数量"] = 0;
                    }
                }
            }
            if (!dtReBill.Columns.Contains("退换补"))
            {
                dtReBill.Columns.Add("退换补");
            }
            // Every row is tagged "退"; rows that count for the refund (all rows in single mode,
            // non-套装单品 rows in suit mode) with an amount above zero request their full 订货数量.
            foreach (DataRow drBillDetail in dtReBill.Rows)
            {
                drBillDetail["退换补"] = "退";
                if (DisplayType == 0 || (DisplayType == 1 && !drBillDetail["是否套装"].Equals("套装单品")))
                {
                    if (!string.IsNullOrEmpty(drBillDetail["实际退款金额"].ToString()))
                    {
                        decimal dec = 0;
                        decimal.TryParse(drBillDetail["实际退款金额"].ToString(), out dec);
                        if (dec > 0)
                        {
                            drBillDetail["申请退货数量"] = drBillDetail["订货数量"].ToString();
                        }
                    }
                }
            }
            DataSet dsReBill = new DataSet();
            dsReBill.Tables.Add(dtReB);
            dsReBill.Tables.Add(dtReBill);
            #endregion
            DataSet dsresult = QsBll.NewAfterSalesBill(dsReBill);
            // Success is judged by whether the first cell of the second result table contains
            // "成功"; that text is also what is shown to the user.
            if (dsresult != null
                && dsresult.Tables[1].Rows[0][0].ToString().Contains("成功"))
            {
                MessageBox.Show(dsresult.Tables[1].Rows[0][0].ToString());
                // Setting DialogResult on a form shown modally closes it and returns Yes to the
                // caller.
                ParentForm.DialogResult = DialogResult.Yes;
            }
            else
            {
                MessageBox.Show("创建售后问题单失败！");
            }
            btnSubmit.Enabled = true;
        }

        private void btnReason_Click(object sender, EventArgs e)
        {
            FrmReasons frm = new FrmReasons();
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                ReflashReason();
            }
        }

        private void UCOnlyRefunds_Load(object sender, EventArgs e)
        {
            ReflashReason();
            ReflashRefundType();
            GridStylePro();
        }

        /// <summary>
        /// 加载表头信息
        /// </summary>
        private void GridStylePro()
        {
            // The flag stops the saved layout being loaded twice, and while it is false the width
            // and position handlers do not save, so layout changes made during loading are not
            // written back.
            if (!blnLoadColumnStyle)
            {
                GridViewLocalSet.SelectColumnFromLocal("手工创建仅退款售后单明细列表", ref gvDetail);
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

        /// <summary>
        /// 保存GridView的表头在本地
        /// </summary>
        private void SaveGridViewStyleLocal()
        {
            // A failed save is swallowed so a layout change never interrupts the user.
            try
            {
                GridViewLocalSet.AddorUpdateColumnToLocal("手工创建仅退款售后单明细列表", gvDetail.Columns);
            }
            catch
            {
            }
        }

        private void btnSingle_Click(object sender, EventArgs e)
        {
            DisplayType = 0;
            SelectedIndex = 0;//记下的行属于另一种显示
            GCList = gcDetail;
            BindGridView();
            SetButtonBackColor(btnSingle, btnSuit);
            ReCalculateSum();
        }

        private void btnSuit_Click(object sender, EventArgs e)
        {
            DisplayType = 1;
            SelectedIndex = 0;//记下的行属于另一种显示
            GCList = gcDetail;
            BindGridView();
            SetButtonBackColor(btnSingle, btnSuit);
            ReCalculateSum();
        }
        /// <summary>
        /// Rebuilds priceTotal from the grid, then adds freight and extra refund, formatting each
        /// step with four decimals. Example: rows 10 and 20.5, freight 5, extra 3 gives "38.5000".
        /// </summary>
        private void ReCalculateSum()
        {
            //计算金额
            priceTotal = 0;
            for (int i = 0; i < gvDetail.DataRowCount; i++)
            {
                priceTotal += Convert.ToDecimal(gvDetail.GetRowCellValue(i, "实际退款金额"));
            }
            txtMoneyTotal.Text = priceTotal.ToString("0.0000");
            if (txtExpressCost.Text != "")
            {
                txtMoneyTotal.Text = (Convert.ToDecimal(txtMoneyTotal.Text) + Convert.ToDecimal(txtExpressCost.Text)).ToString("0.0000");
            }
            if (txtRefundMoney.Text != "")
            {
                txtMoneyTotal.Text = (Convert.ToDecimal(txtMoneyTotal.Text) + Convert.ToDecimal(txtRefundMoney.Text)).ToString("0.0000");
            }

            // Resets the restore value to the row at SelectedIndex, which a mode switch sets to 0.
            if (gvDetail.DataRowCount > 0)
            {
                _oldSumMoney = Convert.ToDecimal(gvDetail.GetRowCellValue(SelectedIndex, "实际退款金额").ToString().Trim());
            }
        }

        private void txtExpressCost_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only digits, Backspace and '.' get through; other keys are swallowed.
            if ((e.KeyChar < '0' || e.KeyChar > '9') && e.KeyChar != (char)Keys.Back && e.KeyChar != '.')
                e.Handled = true;
            // A leading '.' is blocked; after that, '.' is blocked when the current text parses
            // but the text with the dot does not, e.g. "1.5" becoming "1.5.".
            if (e.KeyChar == '.')
            {
                if (txtExpressCost.Text.Length <= 0)
                    e.Handled = true;
                else
                {
                    float f, f1;
                    bool r = false, r1 = false;
                    r = float.TryParse(txtExpressCost.Text, out f1);
                    r1 = float.TryParse(txtExpressCost.Text + e.KeyChar.ToString(), out f);
                    if (!r1)
                    {
                        if (r)
                            e.Handled = true;
                        else
                            e.Handled = false;
                    }
                }
            } 
        }

        private void txtExpressCost_TextChanged(object sender, EventArgs e)
        {
            decimal cost;
            // Text that does not parse, such as pasted letters or an empty box, is replaced by an
            // empty string before the total is rebuilt.
            if (!decimal.TryParse(txtExpressCost.Text, out cost)) txtExpressCost.Text = "";//粘贴进来的非数字不保留
            // Rebuilt from priceTotal, not from the grid, and without the "0.0000" format that
            // ReCalculateSum uses.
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

        private void btnCancel_Click(object sender, EventArgs e)
        {
            ParentForm.Close();
        }

        /// <summary>
        /// 单元格样式
        /// </summary>
        private void gvDetail_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            // Row handles below zero are not data rows, so they are left alone.
            if (e.RowHandle >= 0)
            {
                switch (e.Column.FieldName)
                {
                    // Only this column can be edited; every other column is read-only and drawn
                    // grey.
                    case "实际退款金额":
                        e.Column.OptionsColumn.AllowEdit = true;
                        break;
                    default:
                        e.Column.OptionsColumn.ReadOnly = true;
                        e.Appearance.BackColor = System.Drawing.Color.FromArgb(222, 222, 222);
                        break;
                }
            }
        }

        //记录修改单元格时初始值
        private void gvDetail_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.RowHandle >= 0)
            {
                // Records the row and its current amount as the editor opens, before any new value
                // is committed.
                SelectedIndex = e.RowHandle;
                _oldSumMoney = Convert.ToDecimal(gvDetail.GetRowCellValue(e.RowHandle, "实际退款金额").ToString().Trim());
            }
        }

        /// <summary>
        /// 退款金额小于成交金额
        /// </summary>
        private void gvDetail_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            if (gvDetail.DataRowCount > 0)
            {
                // TrimStart removes any leading 'c', 'o' or 'l' characters, so a column named
                // "col实际退款金额" compares equal here.
                if (e.Column.Name.TrimStart("col".ToCharArray()).Equals("实际退款金额"))
                {
                    //实际退款金额
                    decimal decRefund = 0;
                    decimal decCount = Convert.ToDecimal(gvDetail.GetRowCellValue(SelectedIndex, "订货数量").ToString());
                    decimal decCjPrice = Convert.ToDecimal(gvDetail.GetRowCellValue(SelectedIndex, "成交单价").ToString());
                    decimal.TryParse(gvDetail.GetRowCellValue(SelectedIndex, "实际退款金额").ToString(), out decRefund);
                    // The cap is quantity times deal price. Example: 订货数量 2 and 成交单价 30.5 allow up
                    // to 61; entering 70 shows the message and restores the saved amount.
                    if (decRefund > decCount * decCjPrice)
                    {
                        MessageBox.Show("实际退款金额不能大于成交金额");
                        decRefund = _oldSumMoney;
                        gvDetail.SetRowCellValue(SelectedIndex, "实际退款金额", decRefund.ToString("0.0000"));
                    }
                    ReCalculateSum();//重新计算表尾总和
                }
            }
        }

        private void gvDetail_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            //添加编号列行号
            if (e.Info.IsRowIndicator && e.RowHandle >= 0)
            {
                // Row numbers start at 1, while handles start at 0.
                e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        private void gvDetail_ValidatingEditor(object sender, DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventArgs e)
        {
            GridView view = sender as GridView;
            // Only the refund amount column is validated; edits to other columns pass through.
            if (view.FocusedColumn == view.Columns["实际退款金额"])
            {
                flag = false;
                // Accepts a plain non-negative number with digits on both sides of any dot, such
                // as "12", "12.5" or "0"; rejects "-3", "1." and ".5".
                pattern = @"^(([0-9]+\.[0-9]*[1-9][0-9]*)|([0-9]*[1-9][0-9]*\.[0-9]+)|([0-9]*[1-9][0-9]*)|0(\.0+)?)$";
                Regex r = new Regex(pattern);//新建正则表达式类
                string value = e.Value.ToString();//当前单元格中的值
                // Values longer than 50 characters are rejected before the pattern is applied.
                if (value.Length > 50)
                {
                    e.Valid = false;
                    e.ErrorText = "数据格式不正确!";
                    flag = true;
                }
                else if (!r.IsMatch(value))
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
                // 0x02000000 is the Win32 extended style WS_EX_COMPOSITED.
                cp.ExStyle |= 0x02000000;  // 用双缓冲绘制窗口的所有子控件
                return cp;
            }
        }

        private void btnRefundType_Click(object sender, EventArgs e)
        {
            FrmRefundType frm = new FrmRefundType();
            frm.StartPosition = FormStartPosition.CenterParent;
            frm.ShowDialog();
            if (frm.DialogResult == DialogResult.OK)
            {
                ReflashRefundType();
            }
        }

        private void txtRefundMoney_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Key filtering for the extra refund box is handled by the shared Common.txt_KeyPress.
            Common.txt_KeyPress(sender, e);
        }

        private void txtRefundMoney_TextChanged(object sender, EventArgs e)
        {
            // Same total rebuild as txtExpressCost_TextChanged but without clearing text that does
            // not parse, so a non-numeric value here makes Convert.ToDecimal throw.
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

        private void cmbRefundType_SelectedIndexChanged(object sender, EventArgs e)
        {
        }
    }
}
