/*
 * Loads a blank return sheet and its arrived products, fetches the after-sales question sheets
 * that match it, lets the user share each product's returned quantity out over the question-sheet
 * detail lines, and then submits the link. The constructor calls BandBlankInfo to fill the
 * read-only header boxes and ProductTable. btnRelated_Click sends those header fields and a copy
 * of ProductTable to BlankSheetBll, then fills QuestionTable and QuestionDetailTable. Edits to
 * 已分配数量 go through gvQuesDetial_CellValueChanged, which uses the row and old value saved by
 * gvQuesDetial_FocusedRowChanged and moves the difference into 未分配数量 through CalcAllotNumber.
 * btnOK_Click goes on only when IscheckNumber finds every 未分配数量 at zero; it then validates with
 * ValiBlankGLQuestion, marks each returned online request as received through ChangeGoodsBll, and
 * finally calls BlankGLQuestion.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using EDBPOC.Helper;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using CallaTor.Server.BLL;
using DevExpress.XtraGrid.Views.Grid;
using CallaTor.Helper;

namespace CallaTor.Views
{
    public class BlankRelatedQuestion : Form
    {
        /// <summary>
        /// Product lines from the third result table of GetBlankSheetInfo, bound to grdProducts;
        /// its 未分配数量 column is the running balance that CalcAllotNumber adjusts and IscheckNumber
        /// requires to reach zero.
        /// </summary>
        private DataTable ProductTable = null;

        /// <summary>
        /// Matched question sheets from table 1 of GetQuestionAndDetial; emptied and refilled on
        /// each match, while btnOK_Click reads the 问题单编号 of the first row through
        /// grdQuestion.DataSource.
        /// </summary>
        private DataTable QuestionTable = null;

        /// <summary>
        /// Detail lines of all matched question sheets; 已分配数量 is the only editable column, and
        /// every row is copied into the submission table in btnOK_Click.
        /// </summary>
        private DataTable QuestionDetailTable = null;

        /// <summary>
        /// Blank sheet number passed to the constructor; it is sent as 空白单号 when matching and as
        /// 空白单单号 when submitting.
        /// </summary>
        private string blankSheetNum = string.Empty;

        /// <summary>
        /// Handle of the question row that last had focus; only non-negative handles are stored,
        /// and BandQuesDetial returns early when it is negative.
        /// </summary>
        private int selectInCheckRow = 0;

        /// <summary>
        /// Handle of the focused detail row; gvQuesDetial_CellValueChanged reads and writes this
        /// row instead of the row in its event arguments, and gvQuesDetial_RowStyle highlights it.
        /// </summary>
        private int selectInCheckRow1 = 0;

        /// <summary>
        /// 已分配数量 of the focused detail row before the current edit; CalcAllotNumber gives the gap
        /// between it and the new value back to the product balance, and the field is then moved to
        /// the new value.
        /// </summary>
        private int oldAllotQuantity = 0;

        /// <summary>
        /// Incremented once for each match attempt that passes CheckValues.
        /// </summary>
        private int recordNum = 0;

        /// <summary>
        /// 问题单编号 of the question row that last had focus.
        /// </summary>
        private string qnum = "";

        /// <summary>
        /// Handle of the question row whose editor was last prepared; it stays -1 until the first
        /// edit, and gvQuestion_HiddenEditor uses it to know which row's phone cell to reset.
        /// </summary>
        private int rowIndex = -1;

        #region 界面构造函数
        public BlankRelatedQuestion()
        {
            // Builds the controls only; no blank sheet is loaded, so all three grid tables stay
            // null.
            InitializeComponent();
        }

        /// <summary>
        /// 绑定退货单货品
        /// </summary>
        /// <param name="blankNum">退货单号</param>
        public BlankRelatedQuestion(string blankNum,out DialogResult result)
        {
            // The out parameter gets a value first; BandBlankInfo's return value replaces it three
            // lines later.
            result = DialogResult.Yes;
            InitializeComponent();
            blankSheetNum = blankNum;
            // BandBlankInfo returns No only when the server replied with a msg column; the caller
            // learns this through result, and the rest of the form setup runs in either case.
            result = BandBlankInfo(blankNum);
            EdbPublic.SetFormICO(this);
            gvQuestion.IndicatorWidth = 35;
            gvQuesDetial.IndicatorWidth = 35;
            gvProducts.IndicatorWidth = 35;
            // Hides the internal detail columns now, and again after each match rebinds
            // grdQuesDetial.
            SetControlVisible();
        }

        private void SetControlVisible()
        {
            // The five names listed are hidden in gvQuesDetial only; the columns stay in
            // QuestionDetailTable and btnOK_Click still submits them.
            List<string> hasItems = new List<string>();
            hasItems.Add("IsOnLine");
            hasItems.Add("AC0018");
            hasItems.Add("唯一值");
            hasItems.Add("Md5");
            hasItems.Add("成本价");
            Common.SetGridViewCoumnVisible(gvQuesDetial,hasItems,false);
        }
        #endregion
        #region 根据空白单号绑定空白单信息
        /// <summary>
        /// 根据空白单号绑定空白单信息
        /// </summary>
        /// <param name="blankNum">空白单号</param>
        /// <returns></returns>
        private DialogResult BandBlankInfo(string blankNum)
        {
            BlankSheetBll bll = new BlankSheetBll();
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("空白单单号", blankNum);
            // The 标识 entry tells the server which screen is asking; the reply is read by table
            // index, starting at table 1.
            dic.Add("标识","绑定问题单");
            DataSet resultDs = bll.GetBlankSheetInfo(dic);
            // bll.Err is checked before the DataSet, so a reported error is shown even when a
            // DataSet came back.
            if (string.IsNullOrEmpty(bll.Err))
            {
                // At least three tables are needed: table 1 holds the sheet header or a msg row,
                // and table 2 holds the product lines. A shorter or null result shows bll.Err and
                // still reaches the Yes return.
                if (resultDs != null&&resultDs.Tables.Count>2)
                {
                    // A msg column means the server refused; its first row's text is shown, and
                    // this is the only path that returns No.
                    if (resultDs.Tables[1].Columns.Contains("msg"))
                    {
                        MessageBox.Show(resultDs.Tables[1].Rows[0]["msg"].ToString());
                        return DialogResult.No;
                    }
                    else if (resultDs.Tables[1].Rows.Count == 1)
                    {
                        // Exactly one header row is required; zero rows or several rows lead to
                        // the upload error message further down.
                        DataTable blankDt = resultDs.Tables[1];

                        DataRow drBlank = blankDt.Rows[0];
                        // These boxes are read-only, and BandInfo reads them back to build the
                        // match request.
                        txtExpressNum.Text = drBlank["退回快递单号"].ToString();
                        txtPhone.Text = drBlank["寄件人手机"].ToString();
                        txtBuyerID.Text = drBlank["买家ID"].ToString();
                        txtCompany.Text = drBlank["退回快递公司"].ToString();
                        txtPeople.Text = drBlank["寄件人"].ToString();
                        txtPlatformNum.Text = drBlank["外部平台单号"].ToString();
                        // With no product lines nothing is bound and an error shows, but the
                        // method still returns Yes.
                        if (resultDs.Tables[2].Rows.Count >0)
                        {
                            // The table is created only on first use; a second call would add rows
                            // to the old ones rather than replace them.
                            if (ProductTable == null)
                            {
                                ProductTable = new DataTable();
                                // Columns.Add with only a name makes string columns, so quantities
                                // are kept as text and later code turns them into numbers with
                                // Convert.ToInt32.
                                ProductTable.Columns.Add("条形码");
                                ProductTable.Columns.Add("产品名称");
                                ProductTable.Columns.Add("软件规格");
                                ProductTable.Columns.Add("退货数量");
                                ProductTable.Columns.Add("正品数量");
                                ProductTable.Columns.Add("正品仓");
                                ProductTable.Columns.Add("次品数量");
                                ProductTable.Columns.Add("次品仓");
                                ProductTable.Columns.Add("未分配数量");
                                
                            }
                            // Each server line becomes one row, and 退货到货数量 fills both 退货数量 and
                            // 未分配数量 so nothing starts out allotted; for example, 5 arrived gives
                            // 退货数量 5 and 未分配数量 5.
                            foreach (DataRow dr in resultDs.Tables[2].Rows)
                            {
                                DataRow drProduct = ProductTable.NewRow();
                                drProduct["条形码"] = dr["条形码"];
                                drProduct["产品名称"] = dr["产品名称"];
                                drProduct["软件规格"] = dr["软件规格"];
                                drProduct["退货数量"] = dr["退货到货数量"].ToString();
                                drProduct["正品数量"] = dr["正品数量"].ToString();
                                drProduct["正品仓"] = dr["正品仓名称"].ToString();
                                drProduct["次品数量"] = dr["次品数量"].ToString();
                                drProduct["次品仓"] = dr["次品仓名称"].ToString();
                                drProduct["未分配数量"] = dr["退货到货数量"].ToString();
                                ProductTable.Rows.Add(drProduct);
                            }
                            grdProducts.DataSource = ProductTable;
                        }
                        else
                        {
                            MessageBox.Show("上传明细数据错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else
                    {
                        MessageBox.Show("上传数据错误！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
                else
                {
                    MessageBox.Show(bll.Err);
                }
            }
            else
            {
                MessageBox.Show(bll.Err);
            }
            return DialogResult.Yes;
        }


        #endregion

        #region 匹配问题单
        /// <summary>
        /// 匹配问题单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">匹配事件</param>
        private void btnRelated_Click(object sender, EventArgs e)
        {
            // When validation fails, all three grids are left as they were.
            if (CheckValues())
            {
                Dictionary<string, string> dic = new Dictionary<string, string>();
                // BandInfo always supplies seven keys built from the header boxes and the blank
                // sheet number.
                dic = BandInfo();
                DataSet productDs = new DataSet();
                // A copy is added because a DataTable can belong to only one DataSet; adding
                // ProductTable itself would throw on the second click, when a new DataSet is
                // built.
                productDs.Tables.Add(ProductTable.Copy());
                recordNum++;
                BlankSheetBll bll = new BlankSheetBll();
                DataSet ds = bll.GetQuestionAndDetial(dic,productDs);
                // Matching goes on only with at least three tables and no error; table 1 holds the
                // question sheets and table 2 their detail lines.
                if (ds != null && ds.Tables.Count > 2 && string.IsNullOrEmpty(bll.Err))
                {
                    // If either table is empty, the message shows and the grids keep whatever an
                    // earlier match bound.
                    if (ds.Tables[1].Rows.Count == 0 || ds.Tables[2].Rows.Count == 0)
                    {
                        MessageBox.Show("没有符合条件的售后问题单！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        #region 绑定问题单信息
                        // On later matches the same table is reused and only its rows are cleared,
                        // so the columns and the grid binding stay in place.
                        if (QuestionTable == null)//绑定问题单信息
                        {
                            QuestionTable = new DataTable();
                            QuestionTable.Columns.Add("问题单编号");
                            QuestionTable.Columns.Add("外部订单单号");
                            QuestionTable.Columns.Add("店铺");
                            QuestionTable.Columns.Add("买家ID");
                            QuestionTable.Columns.Add("收货人");
                            QuestionTable.Columns.Add("手机号");
                            QuestionTable.Columns.Add("加密手机");
                            QuestionTable.Columns.Add("原手机");
                            QuestionTable.Columns.Add("退货原因");
                            QuestionTable.Columns.Add("退货状态");
                            QuestionTable.Columns.Add("申请时间");
                            QuestionTable.Columns.Add("售后备注");
                            QuestionTable.Columns.Add("买家留言");


                        }
                        else
                        {
                            QuestionTable.Clear();
                        }

                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            DataRow newDr = QuestionTable.NewRow();
                            newDr["问题单编号"] = dr["问题单编号"];
                            newDr["外部订单单号"] = dr["外部订单单号"];
                            newDr["店铺"] = dr["店铺"];
                            newDr["买家ID"] = dr["买家ID"];
                            newDr["外部订单单号"] = dr["外部订单单号"];
                            newDr["收货人"] = dr["收货人"];
                            newDr["手机号"] = dr["手机号"];
                            newDr["加密手机"] = dr["加密手机"];
                            newDr["原手机"] = dr["原手机"];
                            newDr["退货原因"] = dr["退货原因"];
                            newDr["退货状态"] = dr["退货状态"];
                            newDr["申请时间"] = dr["申请时间"];
                            newDr["售后备注"] = dr["售后备注"];
                            newDr["买家留言"] = dr["买家留言"];
                            QuestionTable.Rows.Add(newDr);
                        }
                        grdQuestion.DataSource = QuestionTable;
                        // 加密手机 and 原手机 stay in the table for the phone swap done by the editing
                        // handlers, but they are hidden from view.
                        gvQuestion.Columns["原手机"].Visible = false;
                        gvQuestion.Columns["加密手机"].Visible = false;
                        #endregion

                        #region 绑定问题单明细
                        // The column set here is wider than the one in BandQuesDetial and includes
                        // the fields that btnOK_Click copies out.
                        if (QuestionDetailTable == null)
                        {
                            QuestionDetailTable = new DataTable();
                            QuestionDetailTable.Columns.Add("问题单编号");
                            QuestionDetailTable.Columns.Add("产品名称");
                            QuestionDetailTable.Columns.Add("软件规格");
                            QuestionDetailTable.Columns.Add("条形码");
                            QuestionDetailTable.Columns.Add("订货数量");
                            QuestionDetailTable.Columns.Add("可分配数量");
                            QuestionDetailTable.Columns.Add("已分配数量");
                            QuestionDetailTable.Columns.Add("退换补");
                            QuestionDetailTable.Columns.Add("是否套装");
                            QuestionDetailTable.Columns.Add("售后图片URL");
                            QuestionDetailTable.Columns.Add("正品数量");
                            QuestionDetailTable.Columns.Add("次品数量");
                            QuestionDetailTable.Columns.Add("申请退换补数量");
                            QuestionDetailTable.Columns.Add("实退到货数量");
                            QuestionDetailTable.Columns.Add("唯一值");
                            QuestionDetailTable.Columns.Add("Md5");
                            QuestionDetailTable.Columns.Add("备用条码");
                            QuestionDetailTable.Columns.Add("正品仓");
                            QuestionDetailTable.Columns.Add("次品仓");
                            QuestionDetailTable.Columns.Add("正品库位编号");
                            QuestionDetailTable.Columns.Add("次品库位编号");
                            QuestionDetailTable.Columns.Add("批次");
                            QuestionDetailTable.Columns.Add("生产日期");
                            QuestionDetailTable.Columns.Add("网店品名");
                            QuestionDetailTable.Columns.Add("商品URL");
                            QuestionDetailTable.Columns.Add("成交单价");
                            QuestionDetailTable.Columns.Add("申请退货金额");
                            QuestionDetailTable.Columns.Add("实际退款金额");
                            QuestionDetailTable.Columns.Add("IsOnLine");
                            QuestionDetailTable.Columns.Add("AC0018");
                            QuestionDetailTable.Columns.Add("成本价");
                        }
                        else
                        {
                            QuestionDetailTable.Clear();
                        }
                        // Returns before filling details when the question grid shows no rows,
                        // which leaves QuestionDetailTable empty and the product balances
                        // unchanged.
                        if (gvQuestion.DataRowCount == 0)
                        {
                            return;
                        }
                        // Detail lines of every matched question sheet go into one table; they are
                        // not filtered by the focused question sheet.
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            DataRow newDr = QuestionDetailTable.NewRow();
                            newDr["问题单编号"] = dr["问题单编号"];
                            newDr["产品名称"] = dr["产品名称"];
                            newDr["软件规格"] = dr["软件规格"];
                            newDr["条形码"] = dr["条形码"];
                            newDr["订货数量"] = dr["订货数量"];
                            newDr["可分配数量"] = dr["可分配数量"];
                            newDr["已分配数量"] = dr["已分配数量"];
                            newDr["退换补"] = dr["退换补"];
                            newDr["是否套装"] = dr["是否套装"];
                            newDr["售后图片URL"] = dr["售后图片URL"];
                            newDr["正品数量"] = dr["正品数量"];
                            newDr["次品数量"] = dr["次品数量"];
                            newDr["申请退换补数量"] = dr["申请退换补数量"];
                            // The server's 退货到货数量 is stored under 实退到货数量, the name that the
                            // submission table uses.
                            newDr["实退到货数量"] = dr["退货到货数量"];
                            newDr["唯一值"] = dr["唯一值"];
                            newDr["Md5"] = dr["唯一值"];
                            newDr["备用条码"] = dr["备用条码"];
                            newDr["正品仓"] = dr["正品仓"];
                            newDr["次品仓"] = dr["次品仓"];
                            newDr["正品库位编号"] = dr["正品库位编号"];
                            newDr["次品库位编号"] = dr["次品库位编号"];
                            newDr["批次"] = dr["批次"];
                            // A production date whose text starts with 1900 is stored as null and
                            // shows as an empty cell; any other value is copied unchanged.
                            newDr["生产日期"] =!(dr["生产日期"].ToString().StartsWith("1900"))? dr["生产日期"]:null;
                            newDr["网店品名"] = dr["网店品名"];
                            newDr["售后图片URL"] = dr["售后图片URL"];
                            newDr["订货数量"] = dr["订货数量"];
                            newDr["成交单价"] = dr["成交单价"];
                            newDr["申请退货金额"] = dr["申请退货金额"];
                            newDr["实际退款金额"] = dr["实际退款金额"];
                            newDr["IsOnLine"] = dr["IsOnLine"];
                            newDr["AC0018"] = dr["AC0018"];
                            newDr["成本价"] = dr["成本价"];
                            QuestionDetailTable.Rows.Add(newDr);

                        }
                        grdQuesDetial.DataSource = QuestionDetailTable;
                        SetControlVisible();
                        // Only 已分配数量 is editable, so the allotment is the single user input in the
                        // detail grid.
                        foreach (GridColumn gc in gvQuesDetial.Columns)
                        {
                            if (gc.FieldName=="已分配数量")
                            {
                                gc.OptionsColumn.ReadOnly = false;
                                
                            }
                            else
                            {
                                gc.OptionsColumn.ReadOnly = true;
                            }
                        }

                        // A null barcode makes CalcAllotNumber recount in full: each product's
                        // 未分配数量 becomes 退货数量 minus the 已分配数量 already on the fetched detail lines.
                        CalcAllotNumber(null, 0, 0); 
                        #endregion

                     }
                }
                else
                {
                    MessageBox.Show(bll.Err);
                }
            }
        }
        #endregion

        #region 绑定问题单明细
        /// <summary>
        /// 绑定问题单明细
        /// </summary>
        public void BandQuesDetial()
        {
            // A new table gets fourteen columns; an existing one, such as the wider table built by
            // btnRelated_Click, is only emptied and keeps its columns.
            if (QuestionDetailTable == null)
            {
                QuestionDetailTable = new DataTable();
                QuestionDetailTable.Columns.Add("问题单编号");
                QuestionDetailTable.Columns.Add("产品名称");
                QuestionDetailTable.Columns.Add("软件规格");
                QuestionDetailTable.Columns.Add("条形码");
                QuestionDetailTable.Columns.Add("订货数量");
                QuestionDetailTable.Columns.Add("可分配数量");
                QuestionDetailTable.Columns.Add("已分配数量");
                QuestionDetailTable.Columns.Add("退换补");
                QuestionDetailTable.Columns.Add("是否套装");
                QuestionDetailTable.Columns.Add("售后图片URL");
                QuestionDetailTable.Columns.Add("正品数量");
                QuestionDetailTable.Columns.Add("次品数量");
                QuestionDetailTable.Columns.Add("申请退换补数量");
                QuestionDetailTable.Columns.Add("实退到货数量");
            }
            else
            {
                QuestionDetailTable.Clear();
            }
            // Both guards leave the detail table empty: one when the question grid has no rows,
            // the other when the stored question handle is negative.
            if (gvQuestion.DataRowCount == 0)
            {
                return;
            }
            if (selectInCheckRow < 0)
            {
                return;
            }
            BlankSheetBll bll = new BlankSheetBll();
            // The request carries no parameters; the detail rows come from table 1 of the reply.
            DataSet resultDs = bll.GetQuestionDetialInfo(null);
            
            if (resultDs != null && resultDs.Tables.Count > 1 && string.IsNullOrEmpty(bll.Err))
            {
                foreach (DataRow dr in resultDs.Tables[1].Rows)
                {
                    DataRow newDr = QuestionDetailTable.NewRow();
                    newDr["问题单编号"] = dr["问题单编号"];
                    newDr["产品名称"] = dr["产品名称"];
                    newDr["软件规格"] = dr["软件规格"];
                    newDr["条形码"] = dr["条形码"];
                    newDr["订货数量"] = dr["订货数量"];
                    newDr["可分配数量"] = dr["可分配数量"];
                    newDr["已分配数量"] = dr["已分配数量"];
                    newDr["退换补"] = dr["退换补"];
                    newDr["是否套装"] = dr["是否套装"];
                    newDr["售后图片URL"] = dr["售后图片URL"];
                    newDr["正品数量"] = dr["正品数量"];
                    newDr["次品数量"] = dr["次品数量"];
                    newDr["申请退换补数量"] = dr["申请退换补数量"];
                    newDr["实退到货数量"] = dr["退货到货数量"];
                    QuestionDetailTable.Rows.Add(newDr);
                }
                grdQuesDetial.DataSource = QuestionDetailTable;

            }
            else
            {
                MessageBox.Show(bll.Err);
            }
        }
        #endregion

        #region 拼装字典
        /// <summary>
        /// 拼装字典，以便于传入后台
        /// </summary>
        private Dictionary<string, string> BandInfo()
        {
            // Every key is always added, and blank boxes go as empty strings instead of being left
            // out, so the server always gets the same seven keys.
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("空白单号", blankSheetNum);
            // Only this field skips the empty check; trimming an empty box still gives an empty
            // string.
            dic.Add("退回快递单号", txtExpressNum.Text.Trim());
            if (!string.IsNullOrEmpty(txtBuyerID.Text.Trim()))
            {
                dic.Add("买家ID", txtBuyerID.Text.Trim());
            }
            else
            {
                dic.Add("买家ID", "");
            }
            if (!string.IsNullOrEmpty(txtCompany.Text.Trim()))
            {
                dic.Add("退回快递公司", txtCompany.Text.Trim());
            }
            else
            {
                dic.Add("退回快递公司", "");
            }
            if (!string.IsNullOrEmpty(txtPeople.Text.Trim()))
            {
                dic.Add("寄件人", txtPeople.Text.Trim());
            }
            else
            {
                dic.Add("寄件人", "");
            }
            if (!string.IsNullOrEmpty(txtPhone.Text.Trim()))
            {
                dic.Add("寄件人手机", txtPhone.Text.Trim());
            }
            else
            {
                dic.Add("寄件人手机", "");
            }
            if (!string.IsNullOrEmpty(txtPlatformNum.Text.Trim()))
            {
                dic.Add("外部平台单号", txtPlatformNum.Text.Trim());
            }
            else
            {
                dic.Add("外部平台单号", "");
            } 
            return dic;
        }
        #endregion

        #region 验证输入
        /// <summary>
        /// 验证输入
        /// </summary>
        /// <returns></returns>
        private bool CheckValues()
        {

            // Lengths are checked on the raw text before trimming: 寄件人 and 退回快递公司 may have at most
            // 20 characters, and 外部平台单号 at most 255. The first field that fails gets focus, and
            // the later fields are not checked.
            if (txtPeople.Text.Length > 20)
            {
                MessageBox.Show("寄件人不允许超过50个字符！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtPeople.Focus();
                return false;
            }

            if (txtCompany.Text.Length > 20)
            {
                MessageBox.Show("退回快递公司不允许超过50个字符！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtCompany.Focus();
                return false;
            }


            if (txtPlatformNum.Text.Length > 255)
            {
                MessageBox.Show("外部平台单号不允许超过50个字符！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                txtPlatformNum.Focus();
                return false;
            }
            return true;
        }
        /// <summary>
        /// 判断是否为数字
        /// </summary>
        /// <param name="str">字符串</param>
        /// <returns>非数字返回true）</returns>
        private bool JudgeNum(string str)
        {
            // Returns true for an empty string or for any character that char.IsNumber rejects,
            // and false only for a non-empty string that is all digits; "12" gives false, while
            // "1a" and "" give true. A null string passes the first test and then throws at
            // str.Length.
            bool res = false;
            if (str != "")
            {
                for (int i = 0; i < str.Length; i++)
                {
                    if (!char.IsNumber(str, i))
                    {
                        res = true;
                        break;
                    }
                }
            }
            else
            {
                res = true;
            }

            return res;
        }
        #endregion
        
        #region 按钮事件
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancle_Click(object sender, EventArgs e)
        {
            // Closing a modal form without setting DialogResult makes the caller see Cancel.
            this.Close();
        }
        #endregion

        #region 各个GridView的单击事件
        private void gvQuestion_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Negative handles are ignored, so selectInCheckRow and qnum keep the last real
            // question row.
            int seletRowHandle = e.FocusedRowHandle;
            if (seletRowHandle > -1)
            {
                selectInCheckRow = e.FocusedRowHandle;

                qnum = Convert.ToString(gvQuestion.GetRowCellValue(selectInCheckRow, "问题单编号"));
                gvQuesDetial.RefreshData();
                // Clearing the detail focus means the next click on a detail row raises
                // gvQuesDetial_FocusedRowChanged again, which reloads oldAllotQuantity before any
                // edit.
                gvQuesDetial.FocusedRowHandle = -1;
            }
        }
        #endregion

        #region 自动显示gridview行序号
        /// <summary>
        /// 产品gridview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvProducts_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            // The indicator column, widened in the constructor, shows 1-based row numbers; handle
            // 0 shows "1", and negative handles such as the header keep their default text.
            if (e.Info.IsRowIndicator)
            {

                if (e.RowHandle >= 0)
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        /// <summary>
        /// 问题单gridview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvQuestion_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            // Same numbering as the product grid.
            if (e.Info.IsRowIndicator)
            {

                if (e.RowHandle >= 0)
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }

        /// <summary>
        /// 问题单明细gridview
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvQuesDetial_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            // Same numbering as the product grid.
            if (e.Info.IsRowIndicator)
            {

                if (e.RowHandle >= 0)
                    e.Info.DisplayText = (e.RowHandle + 1).ToString();
            }
        }
        #endregion

        #region 确认按钮触发事件
        private void btnOK_Click(object sender, EventArgs e)
        {

            try
            {
                // The button stays disabled for the whole submission; finally turns it back on
                // after every return and after any exception.
                btnOK.Enabled = false;
                // Every product's 未分配数量 must be exactly 0, so each returned unit is allotted once,
                // with none missing and none extra.
                if (!IscheckNumber())
                {
                    MessageBox.Show(" 未分配数量必须为0！");
                    return;
                }

                if (QuestionTable.Rows.Count > 0)
                {

                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("空白单单号", blankSheetNum);
                    // The submission table renames 正品仓 and 次品仓 to 正品仓库编号 and 次品仓库编号 and leaves out
                    // display columns such as 产品名称 and 售后图片URL.
                    DataTable dt = new DataTable();

                    dt.Columns.Add("问题单编号");
                    dt.Columns.Add("条形码");
                    dt.Columns.Add("已分配数量");
                    dt.Columns.Add("是否套装");
                    dt.Columns.Add("唯一值");
                    dt.Columns.Add("备用条码");
                    dt.Columns.Add("实退到货数量");
                    dt.Columns.Add("正品数量");
                    dt.Columns.Add("次品数量");
                    dt.Columns.Add("正品仓库编号");
                    dt.Columns.Add("次品仓库编号");
                    dt.Columns.Add("正品库位编号");
                    dt.Columns.Add("次品库位编号");
                    dt.Columns.Add("批次");
                    dt.Columns.Add("生产日期");
                    dt.Columns.Add("网店品名");
                    dt.Columns.Add("商品URL");
                    dt.Columns.Add("软件规格");
                    dt.Columns.Add("订货数量");
                    dt.Columns.Add("申请退换补数量");
                    dt.Columns.Add("退换补");
                    dt.Columns.Add("成交单价");
                    dt.Columns.Add("申请退货金额");
                    dt.Columns.Add("实际退款金额");
                    dt.Columns.Add("IsOnLine");
                    dt.Columns.Add("AC0018");
                    dt.Columns.Add("Md5");
                    dt.Columns.Add("成本价");
                    dt.Columns.Add("可分配数量");

                    foreach (DataRow dr in QuestionDetailTable.Rows)
                    {
                        DataRow newRow = dt.NewRow();
                        newRow["问题单编号"] = dr["问题单编号"];
                        newRow["条形码"] = dr["条形码"];
                        newRow["已分配数量"] = dr["已分配数量"];
                        newRow["可分配数量"] = dr["可分配数量"];
                        // 是否套装 is sent as a code: 0 when the text is exactly 单品, and 2 for any
                        // other value, including an empty one.
                        newRow["是否套装"] = dr["是否套装"].ToString().Equals("单品") ? 0 : 2;
                        newRow["唯一值"] = dr["唯一值"];
                        //1.判断是否为线上的货品，如果是线上的 则结果 实退到货数量是查询到的已分配数量，其他按原样传过去
                        newRow["实退到货数量"] = dr["IsOnLine"].ToString() == "True" ? dr["已分配数量"] : dr["实退到货数量"];
                        newRow["正品数量"] = dr["正品数量"];
                        newRow["次品数量"] = dr["次品数量"];
                        newRow["正品仓库编号"] = dr["正品仓"];
                        newRow["次品仓库编号"] = dr["次品仓"];
                        newRow["正品库位编号"] = dr["正品库位编号"];
                        newRow["次品库位编号"] = dr["次品库位编号"];
                        newRow["批次"] = dr["批次"];
                        newRow["生产日期"] = dr["生产日期"];
                        newRow["网店品名"] = dr["网店品名"];
                        newRow["商品URL"] = dr["商品URL"];
                        newRow["软件规格"] = dr["软件规格"];
                        newRow["订货数量"] = dr["订货数量"];
                        //2.判断是否为线上的货品，如果是线上的 则结果 退换补数量是查询到的已分配数量，其他按原样传过去
                        newRow["申请退换补数量"] = dr["IsOnLine"].ToString() == "True" ? dr["已分配数量"] : dr["申请退换补数量"];
                        newRow["退换补"] = dr["退换补"];
                        newRow["成交单价"] = dr["成交单价"];
                        newRow["申请退货金额"] = dr["申请退货金额"];
                        newRow["实际退款金额"] = dr["实际退款金额"];
                        newRow["IsOnLine"] =dr["IsOnLine"];
                        newRow["AC0018"] = dr["AC0018"];
                        newRow["Md5"] = dr["Md5"];
                        newRow["成本价"] = dr["成本价"];
                        dt.Rows.Add(newRow);
                    }


                    DataSet productDs = new DataSet();
                    productDs.Tables.Add(dt);
                    // The question sheet number sent comes from the first row of the question grid
                    // only, even when several sheets were matched.
                    dic.Add("问题单号", ((DataTable)grdQuestion.DataSource).Rows[0]["问题单编号"].ToString());
                    BlankSheetBll bll = new BlankSheetBll();
                    // Only the detail table is sent for validation; table 1 of the reply is read
                    // either as a one-column msg result or as rows that carry 外部平台售后单号.
                    DataSet ds = bll.ValiBlankGLQuestion(productDs);

                    // When one table or fewer comes back, the acknowledgement loop is skipped and
                    // the code goes straight on to BlankGLQuestion.
                    if (ds.Tables.Count > 1)
                    {

                        // A one-column table with a row whose msg is 失败 stops the submission and
                        // says that online exchange sheets must be received in full.
                        if (ds.Tables[1].Columns.Count == 1 && ds.Tables[1].Select("msg='失败'").Length > 0)
                        {
                            MessageBox.Show("线上的售后换货单只能全部收货不支持部分收货");

                            return;
                        }



                        if (ds.Tables[1].Rows.Count > 0)//当查询到售后申请单号
                        {
                            //线上的售后申请单置为已收货
                            ChangeGoodsBll erpbll = new ChangeGoodsBll();
                           

                            // Filled with each request number acknowledged successfully in the
                            // loop below.
                            List<string> resultNumList = new List<string>();
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                string AShopNumber = dr["外部平台售后单号"].ToString();
                              
                                //获取当前售后申请单的明细信息
                                DataSet tempInfo = new DataSet();
                                // Each request is sent alone: Clone copies table 1's columns
                                // without its rows, and the current row's values are added to make
                                // a one-row DataSet.
                                DataTable tempTable = ds.Tables[1].Clone();
                                tempTable.Rows.Add(dr.ItemArray);
                                tempInfo.Tables.Add(tempTable);

                                // A reply whose second table has more than one column counts as
                                // shop data; a reply with a one-column table carries a msg that is
                                // shown in the else branch.
                                DataSet shopDs = erpbll.GetShopData(tempInfo, Common.AfterService.同意收货, dic);

                                if (null != shopDs && shopDs.Tables.Count > 1 && shopDs.Tables[1].Columns.Count > 1)
                                {
                                    // The receipt is sent for the first shop row; 操作结果 equal to 成功
                                    // counts as success, and anything else shows 错误描述 and stops.
                                    DataTable resultDt = erpbll.AgreeReceiveGoods(shopDs.Tables[1].Rows[0], AShopNumber);

                                    if (null != resultDt && resultDt.Rows.Count > 0)
                                    {
                                        if (resultDt.Rows[0]["操作结果"].ToString() == "成功")
                                        {
                                            resultNumList.Add(AShopNumber);
                                        }
                                        else
                                        {
                                            MessageBox.Show(resultDt.Rows[0]["错误描述"].ToString());
                                            // Any failure ends the whole submission at this
                                            // request: BlankGLQuestion is not called, and nothing
                                            // is undone for requests acknowledged earlier in the
                                            // loop.
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        MessageBox.Show(string.Format("售后问题单同意收货{0}提交失败,没有返回结果", AShopNumber));
                                        return;
                                    }
                                    //写日志
                                    Common common=new Common();
                                    // A log entry is written only after a successful
                                    // acknowledgement, because both failure branches return before
                                    // this point.
                                    common.AddLogs(Common.AfterService.同意收货, shopDs.Tables[1].Rows[0], resultDt);
                                }
                                else
                                {
                                    // Shows the server's msg when a second table with rows came
                                    // back, and a generic not-found text otherwise; the null and
                                    // count checks keep the lookup itself from throwing.
                                    MessageBox.Show(shopDs != null && shopDs.Tables.Count > 1 && shopDs.Tables[1].Rows.Count > 0 ? shopDs.Tables[1].Rows[0]["msg"].ToString() : "未查询到售后单信息！");
                                    return;
                                }
                            }
                        }
                      
                      
                    }


                    // The final link call runs once every listed online request has been
                    // acknowledged, or straight away when validation listed none.
                    DataSet resultDs = bll.BlankGLQuestion(dic,productDs);
                    if (resultDs != null && string.IsNullOrEmpty(bll.Err))
                    {
                        // The first cell of table 1 carries the server's message; a missing or
                        // empty one shows a generic failure text.
                        if (resultDs.Tables.Count>1&& resultDs.Tables[1].Rows.Count > 0 && !string.IsNullOrEmpty(resultDs.Tables[1].Rows[0][0].ToString()))
                        {
                            MessageBox.Show(resultDs.Tables[1].Rows[0][0].ToString());
                        }
                        else
                        {
                            MessageBox.Show("关联售后问题单失败！");
                        }
                        // Set whenever bll.Err is empty, whichever message was shown; setting
                        // DialogResult on a modal form closes it.
                        this.DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        MessageBox.Show(bll.Err);
                    }
                }
                else
                {
                    MessageBox.Show("没有符合条件的售后问题单！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Any exception shows its full text, including the stack trace.
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                btnOK.Enabled = true;
            }
        }
        #endregion

        #region 单元格改变样式
        /// <summary>
        /// 所有列都无法编辑
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvQuestion_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Read-only is applied again whenever a data cell is styled, so columns created when
            // grdQuestion is rebound become read-only as soon as they are drawn.
            if (e.RowHandle >= 0)
            {
                e.Column.OptionsColumn.ReadOnly = true;
            } 
        }
        private void gvProducts_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Same rule for the product grid; its 未分配数量 changes only through code in
            // CalcAllotNumber.
            if (e.RowHandle >= 0)
            {
                e.Column.OptionsColumn.ReadOnly = true;
            }
        }
        #endregion

        #region 手机加密替代事件
        private void gvQuestion_HiddenEditor(object sender, EventArgs e)
        {
            // Once an editor closes, the 手机号 cell of the last prepared row is set back to the 加密手机
            // value, so the 原手机 value shows only while that cell is being edited.
            if (rowIndex > -1)
            {
                string mobile = gvQuestion.GetRowCellValue(rowIndex, "加密手机").ToString();
                gvQuestion.SetRowCellValue(rowIndex, "手机号", mobile);
            }
        }

        private void gvQuestion_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
         
            // Runs as an editor is about to open. Opening 手机号 puts 原手机 into the cell, and opening
            // any other column's editor on the row puts 加密手机 there. The handle is stored even when
            // negative, and HiddenEditor then skips it.
            rowIndex = e.RowHandle;
            if (rowIndex > -1)
            {
                string mobile = gvQuestion.GetRowCellValue(rowIndex, "加密手机").ToString();

                string mobileNext = gvQuestion.GetRowCellValue(rowIndex, "原手机").ToString();

                if (e.Column.FieldName == "手机号")
                {
                    gvQuestion.SetRowCellValue(rowIndex, "手机号", mobileNext);
                }
                else
                {
                    gvQuestion.SetRowCellValue(rowIndex, "手机号", mobile);
                }
            }
        }
        #endregion

        #region 计算已分配数量，未分配数量
        /// <summary>
        /// 计算已分配数量，和未分配数量
        /// </summary>
        /// <param name="tm">货品条码</param>
        /// <param name="oldnum">旧的已分配数量</param>
        /// <param name="newnum">新的已分配数量</param>
        private void CalcAllotNumber(string tm, int oldnum, int newnum)
        {
            // With a barcode, each product row having that barcode gets 未分配数量 + oldnum − newnum;
            // for example, a balance of 3 with old 1 and new 2 becomes 2. Only the change is
            // applied, so callers must pass the value the cell held before the edit.
            if (!string.IsNullOrEmpty(tm))
            {
                for (int i = 0; i < gvProducts.RowCount; i++)
                {
                    string pTm = Convert.ToString(gvProducts.GetRowCellValue(i, "条形码"));
                    if (pTm == tm)
                    {
                        int num_pan = Convert.ToInt32(gvProducts.GetRowCellValue(i, "未分配数量"));
                        gvProducts.SetRowCellValue(i, "未分配数量", num_pan + oldnum - newnum);
                    }
                }
            }
            else
            {
                // Without a barcode, each product's 未分配数量 is worked out again as 退货数量 minus the
                // sum of 已分配数量 over the detail rows with the same barcode; for example, 退货数量 5 and
                // two lines allotting 1 and 2 give 2. The loops use RowCount, so only rows the
                // views currently show take part, and an empty or non-numeric cell makes
                // Convert.ToInt32 throw.
                for (int i = 0; i < gvProducts.RowCount; i++)
                {
                    string pTm = Convert.ToString(gvProducts.GetRowCellValue(i, "条形码"));
                    int num = Convert.ToInt32(gvProducts.GetRowCellValue(i, "退货数量"));
                    int allotNum1 = 0;
                    for (int q = 0; q < gvQuesDetial.RowCount; q++)
                    {
                        string tempTm = Convert.ToString(gvQuesDetial.GetRowCellValue(q, "条形码"));
                        if (pTm == tempTm)
                        {
                            int allotNum = Convert.ToInt32(gvQuesDetial.GetRowCellValue(q, "已分配数量"));
                            allotNum1 = allotNum1 + allotNum;
                        }
                    }
                    gvProducts.SetRowCellValue(i, "未分配数量", num - allotNum1);
                }
            }
        }
        #endregion

        #region 是否能点击确定

        private bool IscheckNumber()
        {
            // Any nonzero balance, including a negative one from allotting more than arrived,
            // makes the result false; an empty product grid gives true.
            for (int i = 0; i < gvProducts.RowCount; i++)
            {
                int allotnum = Convert.ToInt32(gvProducts.GetRowCellValue(i, "未分配数量"));
                if (allotnum != 0)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion


        #region 问题单明细gridview绑定事件
        /// <summary>
        /// 已分配数量改变触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvQuesDetial_CellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // The row is taken from selectInCheckRow1, not e.RowHandle, so the code depends on the
            // detail focus having moved to the edited row first. Valid values run from 0 up to and
            // including 可分配数量; with 可分配数量 3, typing 4 restores the old value and shows a warning.
            if (e.Column.FieldName.Equals("已分配数量"))
            {
                int allotQuantity = Convert.ToInt32(gvQuesDetial.GetRowCellValue(selectInCheckRow1, "可分配数量"));
                int newAllotQuantity = Convert.ToInt32(gvQuesDetial.GetRowCellValue(selectInCheckRow1, "已分配数量"));
                if (newAllotQuantity > allotQuantity || newAllotQuantity < 0)
                {
                    // Writing the old value back raises this event again for the same column; that
                    // call sees an in-range value equal to oldAllotQuantity, so CalcAllotNumber
                    // changes the balance by zero.
                    gvQuesDetial.SetRowCellValue(selectInCheckRow1, "已分配数量", oldAllotQuantity);
                    MessageBox.Show("已分配数量必须在0到可分配数量之间！");

                }
                else
                {
                    //计算已分配数量和未分配数量
                    string tm = Convert.ToString(gvQuesDetial.GetRowCellValue(selectInCheckRow1, "条形码"));
                    // The change is measured from oldAllotQuantity, saved when the row got focus,
                    // to e.Value; oldAllotQuantity then moves forward so that a second edit on the
                    // same row starts from this value. For example, going from 1 to 2 takes one
                    // more unit from the product balance.
                    CalcAllotNumber(tm,
                       oldAllotQuantity, Convert.ToInt32(e.Value));
                    oldAllotQuantity = Convert.ToInt32(e.Value);
                    // A valid allotment also overwrites 正品数量 and 实退到货数量 with the same number, so
                    // the submitted quantities match the allotment.
                    gvQuesDetial.SetRowCellValue(selectInCheckRow1, "正品数量", newAllotQuantity);
                    gvQuesDetial.SetRowCellValue(selectInCheckRow1, "实退到货数量", newAllotQuantity);

                }
            }
        }
        /// <summary>
        /// 当前被选中行变更触发事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvQuesDetial_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Negative handles leave selectInCheckRow1 unchanged, but oldAllotQuantity is read
            // again in either case, from the row that was kept. This snapshot must be taken before
            // an edit for the change applied in CalcAllotNumber to be right.
            int seletRowHandle = e.FocusedRowHandle;
            if (seletRowHandle > -1)
            {
                selectInCheckRow1 = e.FocusedRowHandle;

            }
            oldAllotQuantity = Convert.ToInt32(gvQuesDetial.GetRowCellValue(selectInCheckRow1, "已分配数量"));//保存旧的已分配数量
        }

        /// <summary>
        /// 设置行背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvProducts_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Every product row gets the same light gray background.
            e.Appearance.BackColor = Color.FromArgb(222, 222, 222);
        }
        /// <summary>
        /// 设置行背景色
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvQuestion_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Every question row gets the same light gray background.
            e.Appearance.BackColor = Color.FromArgb(222, 222, 222);
        }
        /// <summary>
        /// 设置行背景色，当前选中行高亮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvQuesDetial_RowStyle(object sender, RowStyleEventArgs e)
        {
            // The row in selectInCheckRow1 gets an orange background and the others gray; since
            // the field starts at 0, the first row is highlighted before any click.
            if (e.RowHandle == selectInCheckRow1)
            {
                e.Appearance.BackColor = Color.FromArgb(225, 165, 0);
              
            }
            else
            {
                e.Appearance.BackColor = Color.FromArgb(222, 222, 222);
            }
        }     
       /// <summary>
        /// 单元格格式处理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gvQuesDetial_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            // The match is on the column's Name, not its FieldName, so only a column whose Name is
            // exactly col已分配数量 gets the white background.
            if (e.Column.Name.Equals("col已分配数量"))
            {
                
                e.Appearance.BackColor = System.Drawing.Color.White;
            }
        } 
        #endregion

        #region 窗体设计器生成的代码
        /// <summary>
        /// The header text boxes below are read-only; BandBlankInfo fills them and BandInfo reads
        /// them back.
        /// </summary>
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label lblExpressNum;
        private System.Windows.Forms.TextBox txtPeople;
        private System.Windows.Forms.Label lblPhone;
        private System.Windows.Forms.Label lblPlatformNum;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.Label lblPeople;
        private System.Windows.Forms.Label lblBuyerID;
        private System.Windows.Forms.TextBox txtPlatformNum;
        private System.Windows.Forms.TextBox txtExpressNum;
        private System.Windows.Forms.TextBox txtBuyerID;
        private System.Windows.Forms.TextBox txtPhone;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraGrid.GridControl grdProducts;
        private DevExpress.XtraGrid.Views.Grid.GridView gvProducts;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancle;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Button btnRelated;
        private DevExpress.XtraGrid.GridControl grdQuesDetial;
        private DevExpress.XtraGrid.Views.Grid.GridView gvQuesDetial;
        private DevExpress.XtraGrid.GridControl grdQuestion;
        private DevExpress.XtraGrid.Views.Grid.GridView gvQuestion;
        private System.Windows.Forms.Panel panel6;

        /// <summary>
        /// Container for designer components; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            // The container is released only on an explicit Dispose; a call from the finalizer
            // passes false and skips it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and attaches the grid and button event handlers. Docking puts the
        /// header and product grid at the top; the match button bar, question grid, detail grid and
        /// OK/Cancel bar are stacked up from the bottom.
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.lblExpressNum = new System.Windows.Forms.Label();
            this.txtPeople = new System.Windows.Forms.TextBox();
            this.lblPhone = new System.Windows.Forms.Label();
            this.lblPlatformNum = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.lblPeople = new System.Windows.Forms.Label();
            this.lblBuyerID = new System.Windows.Forms.Label();
            this.txtPlatformNum = new System.Windows.Forms.TextBox();
            this.txtExpressNum = new System.Windows.Forms.TextBox();
            this.txtBuyerID = new System.Windows.Forms.TextBox();
            this.txtPhone = new System.Windows.Forms.TextBox();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.grdProducts = new DevExpress.XtraGrid.GridControl();
            this.gvProducts = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel3 = new System.Windows.Forms.Panel();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancle = new System.Windows.Forms.Button();
            this.panel4 = new System.Windows.Forms.Panel();
            this.grdQuesDetial = new DevExpress.XtraGrid.GridControl();
            this.gvQuesDetial = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.panel5 = new System.Windows.Forms.Panel();
            this.grdQuestion = new DevExpress.XtraGrid.GridControl();
            this.gvQuestion = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnRelated = new System.Windows.Forms.Button();
            this.panel6 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdProducts)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProducts)).BeginInit();
            this.panel3.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdQuesDetial)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvQuesDetial)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdQuestion)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvQuestion)).BeginInit();
            this.panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lblExpressNum);
            this.panel1.Controls.Add(this.txtPeople);
            this.panel1.Controls.Add(this.lblPhone);
            this.panel1.Controls.Add(this.lblPlatformNum);
            this.panel1.Controls.Add(this.lblCompany);
            this.panel1.Controls.Add(this.lblPeople);
            this.panel1.Controls.Add(this.lblBuyerID);
            this.panel1.Controls.Add(this.txtPlatformNum);
            this.panel1.Controls.Add(this.txtExpressNum);
            this.panel1.Controls.Add(this.txtBuyerID);
            this.panel1.Controls.Add(this.txtPhone);
            this.panel1.Controls.Add(this.txtCompany);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(788, 92);
            this.panel1.TabIndex = 1;
            // 
            // lblExpressNum
            // 
            this.lblExpressNum.AutoSize = true;
            this.lblExpressNum.Location = new System.Drawing.Point(17, 21);
            this.lblExpressNum.Name = "lblExpressNum";
            this.lblExpressNum.Size = new System.Drawing.Size(77, 12);
            this.lblExpressNum.TabIndex = 28;
            this.lblExpressNum.Text = "退回快递单号";
            // 
            // txtPeople
            // 
            this.txtPeople.Location = new System.Drawing.Point(357, 55);
            this.txtPeople.Name = "txtPeople";
            this.txtPeople.ReadOnly = true;
            this.txtPeople.Size = new System.Drawing.Size(150, 21);
            this.txtPeople.TabIndex = 5;
            // 
            // lblPhone
            // 
            this.lblPhone.AutoSize = true;
            this.lblPhone.Location = new System.Drawing.Point(287, 21);
            this.lblPhone.Name = "lblPhone";
            this.lblPhone.Size = new System.Drawing.Size(65, 12);
            this.lblPhone.TabIndex = 27;
            this.lblPhone.Text = "寄件人手机";
            // 
            // lblPlatformNum
            // 
            this.lblPlatformNum.AutoSize = true;
            this.lblPlatformNum.Location = new System.Drawing.Point(526, 58);
            this.lblPlatformNum.Name = "lblPlatformNum";
            this.lblPlatformNum.Size = new System.Drawing.Size(77, 12);
            this.lblPlatformNum.TabIndex = 21;
            this.lblPlatformNum.Text = "外部平台单号";
            // 
            // lblCompany
            // 
            this.lblCompany.AutoSize = true;
            this.lblCompany.Location = new System.Drawing.Point(17, 58);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(77, 12);
            this.lblCompany.TabIndex = 25;
            this.lblCompany.Text = "退回快递公司";
            // 
            // lblPeople
            // 
            this.lblPeople.AutoSize = true;
            this.lblPeople.Location = new System.Drawing.Point(310, 58);
            this.lblPeople.Name = "lblPeople";
            this.lblPeople.Size = new System.Drawing.Size(41, 12);
            this.lblPeople.TabIndex = 22;
            this.lblPeople.Text = "寄件人";
            // 
            // lblBuyerID
            // 
            this.lblBuyerID.AutoSize = true;
            this.lblBuyerID.Location = new System.Drawing.Point(560, 21);
            this.lblBuyerID.Name = "lblBuyerID";
            this.lblBuyerID.Size = new System.Drawing.Size(41, 12);
            this.lblBuyerID.TabIndex = 23;
            this.lblBuyerID.Text = "买家ID";
            // 
            // txtPlatformNum
            // 
            this.txtPlatformNum.Location = new System.Drawing.Point(606, 55);
            this.txtPlatformNum.Name = "txtPlatformNum";
            this.txtPlatformNum.ReadOnly = true;
            this.txtPlatformNum.Size = new System.Drawing.Size(150, 21);
            this.txtPlatformNum.TabIndex = 6;
            // 
            // txtExpressNum
            // 
            this.txtExpressNum.Location = new System.Drawing.Point(100, 17);
            this.txtExpressNum.Name = "txtExpressNum";
            this.txtExpressNum.ReadOnly = true;
            this.txtExpressNum.Size = new System.Drawing.Size(150, 21);
            this.txtExpressNum.TabIndex = 1;
            // 
            // txtBuyerID
            // 
            this.txtBuyerID.Location = new System.Drawing.Point(606, 17);
            this.txtBuyerID.Name = "txtBuyerID";
            this.txtBuyerID.ReadOnly = true;
            this.txtBuyerID.Size = new System.Drawing.Size(150, 21);
            this.txtBuyerID.TabIndex = 3;
            // 
            // txtPhone
            // 
            this.txtPhone.Location = new System.Drawing.Point(357, 18);
            this.txtPhone.Name = "txtPhone";
            this.txtPhone.ReadOnly = true;
            this.txtPhone.Size = new System.Drawing.Size(150, 21);
            this.txtPhone.TabIndex = 2;
            // 
            // txtCompany
            // 
            this.txtCompany.Location = new System.Drawing.Point(100, 55);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.ReadOnly = true;
            this.txtCompany.Size = new System.Drawing.Size(150, 21);
            this.txtCompany.TabIndex = 4;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grdProducts);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 92);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(788, 176);
            this.panel2.TabIndex = 2;
            // 
            // grdProducts
            // 
            this.grdProducts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdProducts.Location = new System.Drawing.Point(0, 0);
            this.grdProducts.MainView = this.gvProducts;
            this.grdProducts.Name = "grdProducts";
            this.grdProducts.Size = new System.Drawing.Size(788, 176);
            this.grdProducts.TabIndex = 0;
            this.grdProducts.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvProducts});
            // 
            // gvProducts
            // 
            this.gvProducts.GridControl = this.grdProducts;
            this.gvProducts.Name = "gvProducts";
            this.gvProducts.OptionsSelection.MultiSelect = true;
            this.gvProducts.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gvProducts.OptionsView.ColumnAutoWidth = false;
            this.gvProducts.OptionsView.ShowGroupPanel = false;
            this.gvProducts.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvProducts_RowCellStyle);
            this.gvProducts.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvProducts_RowStyle);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.btnOK);
            this.panel3.Controls.Add(this.btnCancle);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel3.Location = new System.Drawing.Point(0, 676);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(788, 36);
            this.panel3.TabIndex = 3;
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(595, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 39;
            this.btnOK.Text = "确认";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancle
            // 
            this.btnCancle.Location = new System.Drawing.Point(692, 7);
            this.btnCancle.Name = "btnCancle";
            this.btnCancle.Size = new System.Drawing.Size(75, 23);
            this.btnCancle.TabIndex = 39;
            this.btnCancle.Text = "取消";
            this.btnCancle.UseVisualStyleBackColor = true;
            this.btnCancle.Click += new System.EventHandler(this.btnCancle_Click);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.grdQuesDetial);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel4.Location = new System.Drawing.Point(0, 498);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(788, 178);
            this.panel4.TabIndex = 4;
            // 
            // grdQuesDetial
            // 
            this.grdQuesDetial.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdQuesDetial.Location = new System.Drawing.Point(0, 0);
            this.grdQuesDetial.MainView = this.gvQuesDetial;
            this.grdQuesDetial.Name = "grdQuesDetial";
            this.grdQuesDetial.Size = new System.Drawing.Size(788, 178);
            this.grdQuesDetial.TabIndex = 0;
            this.grdQuesDetial.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvQuesDetial});
            // 
            // gvQuesDetial
            // 
            this.gvQuesDetial.GridControl = this.grdQuesDetial;
            this.gvQuesDetial.Name = "gvQuesDetial";
            this.gvQuesDetial.OptionsSelection.MultiSelect = true;
            this.gvQuesDetial.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gvQuesDetial.OptionsView.ColumnAutoWidth = false;
            this.gvQuesDetial.OptionsView.ShowGroupPanel = false;
            this.gvQuesDetial.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gvQuesDetial_CustomDrawRowIndicator);
            this.gvQuesDetial.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvQuesDetial_CustomDrawCell);
            this.gvQuesDetial.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvQuesDetial_RowStyle);
            this.gvQuesDetial.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvQuesDetial_FocusedRowChanged);
            this.gvQuesDetial.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvQuesDetial_CellValueChanged);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.grdQuestion);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel5.Location = new System.Drawing.Point(0, 302);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(788, 196);
            this.panel5.TabIndex = 5;
            // 
            // grdQuestion
            // 
            this.grdQuestion.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdQuestion.Location = new System.Drawing.Point(0, 0);
            this.grdQuestion.MainView = this.gvQuestion;
            this.grdQuestion.Name = "grdQuestion";
            this.grdQuestion.Size = new System.Drawing.Size(788, 196);
            this.grdQuestion.TabIndex = 0;
            this.grdQuestion.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvQuestion});
            // 
            // gvQuestion
            // 
            this.gvQuestion.GridControl = this.grdQuestion;
            this.gvQuestion.Name = "gvQuestion";
            this.gvQuestion.OptionsSelection.MultiSelect = true;
            this.gvQuestion.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gvQuestion.OptionsView.ColumnAutoWidth = false;
            this.gvQuestion.OptionsView.ShowGroupPanel = false;
            this.gvQuestion.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gvQuestion_CustomDrawRowIndicator);
            this.gvQuestion.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvQuestion_RowCellStyle);
            this.gvQuestion.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gvQuestion_RowStyle);
            this.gvQuestion.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvQuestion_CustomRowCellEditForEditing);
            this.gvQuestion.HiddenEditor += new System.EventHandler(this.gvQuestion_HiddenEditor);
            this.gvQuestion.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvQuestion_FocusedRowChanged);
            // 
            // btnRelated
            // 
            this.btnRelated.Location = new System.Drawing.Point(324, 4);
            this.btnRelated.Name = "btnRelated";
            this.btnRelated.Size = new System.Drawing.Size(112, 23);
            this.btnRelated.TabIndex = 40;
            this.btnRelated.Text = "匹配售后问题单";
            this.btnRelated.UseVisualStyleBackColor = true;
            this.btnRelated.Click += new System.EventHandler(this.btnRelated_Click);
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.btnRelated);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(0, 271);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(788, 31);
            this.panel6.TabIndex = 6;
            // 
            // BlankRelatedQuestion
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(788, 712);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.panel5);
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlankRelatedQuestion";
            this.Text = "绑定问题单";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdProducts)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvProducts)).EndInit();
            this.panel3.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdQuesDetial)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvQuesDetial)).EndInit();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdQuestion)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvQuestion)).EndInit();
            this.panel6.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
