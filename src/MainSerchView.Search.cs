/*
 * Runs the after-sales list form for shipped return and refund orders. On load it restores grid
 * layouts once, then limits buttons and editing by login prefix. A search sends a dictionary of
 * filters to QuestionSerchBll.GetQuestionList and caches the result tables in fields: dtQuestion
 * holds the master rows and dtQuestionDetailList holds every detail row of the page. BindQuestion
 * binds and focuses the master grid, and RefreshDetail copies the focused order's details into
 * dtQuestionDetail, recomputes header totals and binds them. SelectRowsNum is the shared index of
 * the current master row. Tab switches load source orders, logs or related orders on demand, and
 * closing the form saves the filter selections.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using WFPPublic;
using EDBPOC.Helper;
using CallaTor.Helper;
using CallaTor.Server.BLL;
using DevExpress.XtraGrid.Views.Grid;
using wfp.classlibrary;
using Newtonsoft.Json.Linq;

namespace CallaTor
{
    public partial class MainSerchView : DevExpress.XtraEditors.XtraForm
    {

        //加载窗体
        private void InitAuthor()
        {
            //权限控制需求：ZENDAZO_C编号只可查询，不可对查询出来的数据进行处理。其他账号保留原有功能。
            System.Collections.Generic.List<BarButtonItem> lstButton = new System.Collections.Generic.List<BarButtonItem>();
            // bbiAdd is always put through authorization, but the other operation buttons are
            // added only when the login, lower-cased, does not start with "zendazo_c". Such
            // accounts therefore never pass those buttons to Authorize.
            lstButton.Add(bbiAdd);
            if (!WFPConfig.Login_Usr.ToLower().StartsWith("zendazo_c"))
            {
                lstButton.Add(barAgreeToReturn);
                lstButton.Add(barRefuseToReturn);
                lstButton.Add(barAgreeToRefund);
                lstButton.Add(barRefuseToRefund);
                lstButton.Add(barReturnGoods);
                lstButton.Add(barCancel);
                lstButton.Add(barButtonItem1);
                lstButton.Add(barExtraRefunds);
                lstButton.Add(barRefuseReceive);
                lstButton.Add(barBatchChangeGoods);
            }

            //增加权限控制
            Helper.Helper help = new Helper.Helper();
            // Authorize takes the permission key "WF_USR_T1433" and the button list. The checks
            // below run after it returns, so they see whatever Visibility each button has at that
            // point.
            barRightList = help.Authorize("WF_USR_T1433", lstButton);

            //设置是否显示
            if (bbiAdd.Visibility == BarItemVisibility.Always)
            {
                // Each separator item is shown only when the button it belongs to is visible. For
                // the return pair and the refund pair, both the agree and the refuse button must
                // be Always.
                barStaticItem1.Visibility = BarItemVisibility.Always;
            }
            if (barAgreeToReturn.Visibility == BarItemVisibility.Always && barRefuseToReturn.Visibility == BarItemVisibility.Always)
            {
                barStaticItem2.Visibility = BarItemVisibility.Always;
            }
            if (barAgreeToRefund.Visibility == BarItemVisibility.Always && barRefuseToRefund.Visibility == BarItemVisibility.Always)
            {
                barStaticItem3.Visibility = BarItemVisibility.Always;
            }
            if (barReturnGoods.Visibility == BarItemVisibility.Always)
            {
                barStaticItem4.Visibility = BarItemVisibility.Always;
            }
            if (barButtonItem1.Visibility == DevExpress.XtraBars.BarItemVisibility.Always)
            {
                barStaticItem5.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            } 
        }

        /// <summary>
        /// Applies the shared search-button, panel-colour and operation-bar styles to this form's
        /// controls through Common.
        /// </summary>
        private void SetAllBarStyle()
        {
            //设置按钮
            Common.SetSearchButtonStyle(btn_serch, "查询");
            Common.SetPanelBackColor(splitContainerControl.Panel1);
            Common.SetOperationBarStyle(barManager1);
            Common.SetOperationBarStyle(barManager2);

        }
        
        /// <summary>
        /// Uses the same case-insensitive prefix test as InitAuthor, so a login such as
        /// "ZENDAZO_C01" matches. Such a login gets hidden buttons and a read-only editing panel.
        /// </summary>
        private void GetLoginUser()
        {
            //获取EDB_C编号
            //bar2菜单栏（刷新、审核、反审核、添加菜单）
            //Bar4菜单栏（添加备注）
            string userType = WFPConfig.Login_Usr;
            if (userType.ToLower().StartsWith("zendazo_c"))
            {
                HideButton();
                SetReadOnly();
            }

        }

        //隐藏按钮
        private void HideButton()
        {
            //bar2菜单隐藏除刷新按钮外的其他所有按钮
            for (int i = 0; i < bar2.ItemLinks.Count; i++)
            {
                // Index 0 is skipped, so the first link of bar2 stays visible and every later link
                // is hidden. With five links, links 1 to 4 are hidden.
                if (i > 0)
                {
                    bar2.ItemLinks[i].Visible = false;
                }
            }
            bar4.Visible = false;
            

        }

        //设置编辑面板只读
        private void SetReadOnly()
        {
            // Blocks every editing path the panel offers: the online-state combo, cell editing in
            // both grids, and the memo.
            cb_onlineState.Enabled = false;
            gvQuestionaryList1.OptionsBehavior.Editable = false;
            gv_productList.OptionsBehavior.Editable = false;
            memoOtherMemo.Enabled = false;

        }


        private void MainSerchView_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Keys are the controls' Name values, so renaming a control changes the key its saved
            // value is stored under in the "售后管理条件" condition state. The shop picker saves its
            // ValueText, while the combos save their selected values.
            Dictionary<string, string> d = new Dictionary<string, string>();
            d.Add(cb_afterSalesType.Name.ToString(), Common.GetDropDownListValue(cb_afterSalesType));
            d.Add(cb_condition.Name.ToString(),Common.GetDropDownListValue(cb_condition));
            d.Add(cb_onlineState.Name.ToString(), Common.GetDropDownListValue(cb_onlineState));
            d.Add(checkedComboBoxEdit1.Name.ToString(), checkedComboBoxEdit1.ValueText.ToString());
            Common.SetConditionState("售后管理条件", d);
        }

        /// <summary>
        /// Sets the icon, then restores the column layout, then applies the login restrictions. The
        /// read-only settings are applied after the layout is restored.
        /// </summary>
        private void MainSerchView_Load(object sender, EventArgs e)
        {
            EDBPOC.Helper.ZendazoPublic.SetFormICO(this);

            //加载列表样式
            GridStylePro();

            GetLoginUser();
        }
        /// <summary>
        /// 加载列表样式
        /// </summary>
        private void GridStylePro()
        {
            // blnLoadColumnStyle makes the restore run once. It also gates the save handlers
            // below, so column changes made while restoring are not written back.
            if (!blnLoadColumnStyle)
            {
                GridViewLocalSet.SelectColumnFromLocal("已发货退货退款售后单列表", ref gvQuestionaryList1);

                GridViewLocalSet.SelectColumnFromLocal("已发货退货退款售后单明细列表", ref gv_productList);

                SetDetailColumnsVIsible();

                blnLoadColumnStyle = true;
            }
        }
        /// <summary>
        /// 隐藏明细中内容
        /// </summary>
        private void SetDetailColumnsVIsible()
        {
            // The SN码 column follows IsSN. The 批次 and 生产日期 columns both follow IsPici.
            Dictionary<string, bool> d = new Dictionary<string, bool>();
            d.Add("SN码", IsSN);
            d.Add("批次", IsPici);
            d.Add("生产日期", IsPici);
            Helper.Helper h = new Helper.Helper();
            h.SetColumnVisible(gv_productList, d);
        }
        #region 查询问题单
        private void btn_serch_Click(object sender, EventArgs e)
        {
            // A search from the button always starts at page 1.
            SerchQuestion(1);        
        }
        private DataSet SerchQuestion(int pageIndex)
        {
            Dictionary<string, string> d = new Dictionary<string, string>();
            // When a filter shows "全部", an empty value is sent in place of the dropdown text.
            if (cb_ReturnState.Text == "全部")
            {
                d.Add("退货状态","");
            }
            else
            {
                d.Add("退货状态", Common.GetDropDownListText(cb_ReturnState));
            }

            if (cb_IsReturnState.Text == "全部")
            {
                d.Add("同意状态", "");
            }
            else
            {
                 d.Add("同意状态", Common.GetDropDownListText(cb_IsReturnState));
            }

            // An empty date type sends all three date keys empty. Otherwise both dates are sent in
            // 24-hour "yyyy-MM-dd HH:mm:ss" form.
            if (cb_DateType.Text == "")
            {
                d.Add("时间类型", "");
                d.Add("开始时间","");
                d.Add("结束时间", "");
            }
            else
            {
                d.Add("时间类型", cb_DateType.Text.ToString());
                d.Add("开始时间", dateEditBegin.DateTime.ToString("yyyy-MM-dd HH:mm:ss"));
                d.Add("结束时间", dateEditEnd.DateTime.ToString("yyyy-MM-dd HH:mm:ss"));
            }

            if (cb_afterSalesType.Text == "全部")
            {
                d.Add("售后类型", "");
            }
            else
            {
                d.Add("售后类型", Common.GetDropDownListText(cb_afterSalesType));
            }



            if (cb_onlineState.Text == "全部")
            {
                d.Add("线上状态", "");
            }
            else
            {
                // Online state sends the dropdown's Value, while the other dropdown filters send
                // their display text.
                d.Add("线上状态", Common.GetDropDownListValue(cb_onlineState));
            }


            // Spaces are stripped from the shop list, so a ValueText of "A, B" is sent as "A,B".
            d.Add("店铺", checkedComboBoxEdit1.ValueText.ToString().Replace(" ",""));
            d.Add("条件", cb_condition.Text);
            d.Add("值", tb_serchValue.Text);
            d.Add("单据来源", Common.GetDropDownListValue(cb_OrderFrom));
            d.Add("退货阶段", comboBox1.Text);
            d.Add("条数", "20");

            // The page size comes from the pager, and the page index comes from the caller.
            d.Add("SYSPageRows",ucPaging1.PageSize.ToString());
            d.Add("SYSPageIndex", pageIndex.ToString());

            QuestionSerchBll serch = new QuestionSerchBll();
            DataSet ds = serch.GetQuestionList(d);
            // On a null result the grid is rebound to the previous dtQuestion.
            if (ds == null)
            {
                grdQuestionaryList1.DataSource = null;
                grdQuestionaryList1.DataSource = dtQuestion;
            }
            // Result layout used here: table 1 holds the master rows, and table 2 holds one paging
            // row with sysrowscount and SYSPageSizeList. Table 3 holds all detail rows for the
            // page. The first cell of table 4 hides custom settings when it is "0", and the first
            // cell of table 5 enables return goods when it is "1".
            if (serch.Err == "" && ds != null && ds.Tables.Count > 3)
            {
                dtQuestion = ds.Tables[1];
                dtQuestionDetailList = ds.Tables[3];
                string showZdySet = ds.Tables[4].Rows[0][0].ToString();
                isShowZdySet = showZdySet.Equals("0") ? false : true;
                string returnGoods = ds.Tables[5].Rows[0][0].ToString();
                isReturnGoods = returnGoods.Equals("1") ? true : false;
                // Clamps the remembered row. An empty result sets -1, and because 0 <= -1 is false
                // it stays -1. If the old index is past the new row count, it resets to 0: for
                // example, index 7 with 5 rows becomes 0.
                if (dtQuestion.Rows.Count == 0)
                {
                    SelectRowsNum = -1;
                }
                if (dtQuestion.Rows.Count <= SelectRowsNum)
                {
                    SelectRowsNum = 0;
                }
                tb_serchValue.Focus();
                tabControl1.SelectedTab = tabPage1;          
                string num = ds.Tables[2].Rows[0]["sysrowscount"].ToString();
                // The total row count for the pager is parsed from sysrowscount with
                // DataCtrl.StrToInt.
                ucPaging1.RowCount = DataCtrl.StrToInt(num);
                ucPaging1.CurrentPagerIndex = pageIndex;
                ucPaging1.PageSizeList = ds.Tables[2].Rows[0]["SYSPageSizeList"].ToString();
                BindQuestion();
                if (dtQuestion.Rows.Count > 0)
                {
                    // An empty refresh type filters the details already cached from table 3 and
                    // makes no further server call.
                    RefreshDetail("");
                }
            }
            else
            {
                MessageBox.Show(serch.Err);
            }
            // Returns the DataSet even when the search reported an error, so callers may receive
            // null.
            return ds;
        }
        #endregion
    

        #region 绑定数据
        //绑定单据
        private void BindQuestion()
        {
            //获取列表当前选择行ID
            int index = SelectRowsNum;
            // Assigning null before dtQuestion forces the grid to rebind even when dtQuestion is
            // the same object. The column removals that follow act on the columns created by this
            // bind.
            grdQuestionaryList1.DataSource = null;
            grdQuestionaryList1.DataSource = dtQuestion;
            gvQuestionaryList1.Columns.Remove(gvQuestionaryList1.Columns["AC0016"]);
            gvQuestionaryList1.Columns.Remove(gvQuestionaryList1.Columns["AC0018"]); 
            //下拉列表绑定
            RepositoryItemComboBox rc = new RepositoryItemComboBox();
            foreach (object obj in cb_afterSalesType.Properties.Items)
            {
                string text = (obj as Common.ComboxData).Text;
                string value = (obj as Common.ComboxData).Value;
                if (value != "全部")
                {
                    DevExpress.XtraEditors.Controls.ComboBoxItem item = new DevExpress.XtraEditors.Controls.ComboBoxItem();
                    item.Value = value;
                    rc.Items.Add(item);
                }              
            }
            
            gvQuestionaryList1.Columns["平台类型"].Visible = false;
            gvQuestionaryList1.Columns["退款版本号"].Visible = false;
            gvQuestionaryList1.Columns.Remove(gvQuestionaryList1.Columns["分销商账号"]);
            //获取Grid的焦点列

            if (index >= 0 && gvQuestionaryList1.RowCount >= index)
            {
                gvQuestionaryList1.FocusedRowHandle = index;
                gvQuestionaryList1.SelectRow(index);
            }
            else
            {
                gvQuestionaryList1.FocusedRowHandle = 0;
                gvQuestionaryList1.SelectRow(0);
            }
            // InitOldValues receives the row handle that was just focused.
            InitOldValues(gvQuestionaryList1.FocusedRowHandle);
            // Status values from the first selected row are trimmed and cached in fields, and
            // SetButtonEnable then reads them. With no selected row, the listed action buttons are
            // disabled.
            if(gvQuestionaryList1.GetSelectedRows().Length>0)
            {
                int selectIndex =gvQuestionaryList1.GetSelectedRows()[0];
                _afterSalesType=gvQuestionaryList1.GetRowCellValue(selectIndex,"售后类型").ToString().Trim();
                _refundStatus = gvQuestionaryList1.GetRowCellValue(selectIndex,"退款状态").ToString().Trim();
                _returnStatus = gvQuestionaryList1.GetRowCellValue(selectIndex, "退货状态").ToString().Trim();
                _onlineStatus = gvQuestionaryList1.GetRowCellValue(selectIndex, "线上状态").ToString().Trim();
                _receiptsType = gvQuestionaryList1.GetRowCellValue(selectIndex, "单据来源").ToString().Trim();
                _dellStatues = gvQuestionaryList1.GetRowCellValue(selectIndex, "单据状态").ToString().Trim();
                SetButtonEnable();
            }
            else
            {
                barAgreeToReturn.Enabled = false;
                barRefuseToReturn.Enabled = false;
                barAgreeToRefund.Enabled = false;
                barRefuseToRefund.Enabled = false;
                barRefuseReceive.Enabled = false;
                barReturnGoods.Enabled = false;
                barCancel.Enabled = false;
                barExtraRefunds.Enabled = false;
            }
            // The memo loads from row 0 when rows exist. Otherwise the product, log and both
            // source-order grids are cleared.
            if (dtQuestion.Rows.Count > 0)
            {
                //绑定明细的备注
                LoadMemo(0);
            }
            else
            {
                gc_productList.DataSource = null;
                gc_logs.DataSource = null;
                gc_sourceOrder.DataSource = null;
                gc_sourceOrderDetail.DataSource = null;
            }
            // Runs after binding because it configures the columns the new bind produced.
            SetOrderRowStyle();
        }

        /// <summary>
        /// 设置列表字段是可编辑
        /// </summary>
        private void SetOrderRowStyle()
        {
            // For each grid column, looks up zdy_data rows whose TC1604 equals the column's field
            // name; only matched columns become editable. When TB0234 reads "TRUE", ignoring case,
            // the column also gets a lookup editor. That editor is filled from GetCustomProperties
            // using the table name in TC1605, which means one server call per such column on every
            // bind.
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gvQuestionaryList1.Columns)
            {
                DataRow[] dm_dr = zdy_data.Select("TC1604='" + col.FieldName + "'");
                if (dm_dr.Length > 0)
                {
                    if (dm_dr[0]["TB0234"].ToString().ToUpper() == "TRUE")
                    {
                        col.OptionsColumn.AllowEdit = true;
                        col.OptionsColumn.ReadOnly = false;
                        Dictionary<string, string> d = new Dictionary<string, string>();
                        d.Add("tablename", dm_dr[0]["TC1605"].ToString());
                        QuestionSerchBll serch = new QuestionSerchBll();
                        DataSet ds = serch.GetCustomProperties(d);
                        if (ds != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                        {
                            RepositoryItemLookUpEdit c_temp = new RepositoryItemLookUpEdit();
                            // A blank row is inserted at position 0 with an empty value and an
                            // empty display, so the list offers an empty choice first.
                            DataRow dr = ds.Tables[1].NewRow();
                            dr["objname"] = "";
                            dr["objjc"] = "";
                            ds.Tables[1].Rows.InsertAt(dr, 0);
                            c_temp.DataSource = ds.Tables[1];
                            // Stores objname as the cell value and displays objjc. The header is
                            // hidden and objjc is the only listed column.
                            c_temp.ValueMember = "objname";
                            c_temp.DisplayMember = "objjc";
                            c_temp.ShowHeader = false;
                            c_temp.Columns.Add(new DevExpress.XtraEditors.Controls.LookUpColumnInfo("objjc"));
                            c_temp.EditValueChanged += c_temp_EditValueChanged;
                            col.ColumnEdit = c_temp;
                        }
                    }
                    else
                    {
                        col.OptionsColumn.AllowEdit = true;
                        col.OptionsColumn.ReadOnly = false;
                    }
                }
            }
        }
        
        void c_temp_EditValueChanged(object sender, EventArgs e)
        {
            LookUpEdit edit = (LookUpEdit)sender;
             string text = edit.Text;
        }

        //绑定单据明细
        private void BindQuestionDetail(DataTable dtDetail)
        {
            // Binds the details and reapplies detail column visibility. When rows exist, the first
            // row's refund amount, quantity, problem type and memo are stored as old values. If
            // the quantity is not an integer, TryParse leaves _oldCount at 0.
            gc_productList.DataSource = dtDetail;
            SetDetailColumnsVIsible();
            if (dtDetail.Rows.Count > 0)
            {
                SelectDetail = 0;
                _oldSumMoney = gv_productList.GetRowCellValue(SelectDetail, "实际退款金额").ToString().Trim();
                int.TryParse(gv_productList.GetRowCellValue(SelectDetail, "申请退换补数量").ToString().Trim(), out _oldCount);                
                _old产品问题类型 = gv_productList.GetRowCellValue(SelectDetail, "产品问题类型").ToString().Trim();
                _old产品售后备注 = gv_productList.GetRowCellValue(SelectDetail, "产品售后备注").ToString().Trim();
            }
          
        }

        //绑定原单
        private void BindSourceOrder(DataTable dtOrder)
        {
            gc_sourceOrder.DataSource = dtOrder;
            // Both phone columns are removed from the view, and every remaining column is set
            // read-only. When there are rows, the first is selected and its details are bound.
            gv_SourceOrder.Columns.Remove(gv_SourceOrder.Columns["原手机"]);
            gv_SourceOrder.Columns.Remove(gv_SourceOrder.Columns["加密手机"]);
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gv_SourceOrder.Columns)
            {                
                col.OptionsColumn.ReadOnly = true;                
            }
            if (dtOrder.Rows.Count > 0)
            {
                gv_SourceOrder.SelectRow(0);                                
                BindSourceOrderDetail();
            }
            else
            {
                gc_sourceOrderDetail.DataSource = null;
            }
        }
        
        //绑定原单明细
        private void BindSourceOrderDetail()
        {
            // Reads the order number from row _selectOrderRow, not from the row selected just
            // before this call.
            string order_id = gv_SourceOrder.GetRowCellValue (_selectOrderRow ,"原订单编号").ToString (); 
            // Clone copies only the schema. Matching rows are then copied in by ItemArray, so the
            // bound table holds that order's lines only.
            DataTable dtFilter = dtOrderDetail.Clone();
            DataRow[] drFilter = dtOrderDetail.Select("订单编号='" + order_id + "'");
            foreach (DataRow dr in drFilter)
            {
                dtFilter.Rows.Add(dr.ItemArray);
            }
            gc_sourceOrderDetail.DataSource = dtFilter; 
            // The order-number column is removed only after binding, because it is needed for
            // filtering but not for display.
            gv_sourceOrderDetail.Columns.Remove(gv_sourceOrderDetail.Columns["订单编号"]);

        }

        //绑定操作记录
        private void BindLogs(DataTable dtLog)
        {
            // Log rows are shown read-only.
            gc_logs.DataSource = dtLog; 
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gv_logs.Columns)
            {
                col.OptionsColumn.ReadOnly = true;
            }
        }

        //绑定相关的售后单
        private void BindRelevantQuestionDetail(DataTable dtQDetail)
        {
            // Related after-sales rows are shown read-only.
            gc_RelevantQDetail.DataSource = dtQDetail;
            foreach (DevExpress.XtraGrid.Columns.GridColumn col in gv_RelevantQDetail.Columns)
            {
                col.OptionsColumn.ReadOnly = true;
            }
        }
        #endregion


        #region 控件变化

        private void cb_OrderFrom_TextChanged(object sender, EventArgs e)
        {
            // Orders created by hand ("手工创建") disable the online-state filter, and any other
            // source re-enables it.
            if (cb_OrderFrom.Text == "手工创建")
            {
                cb_onlineState.Enabled = false;
            }
            else
            {
                cb_onlineState.Enabled = true;
            }
        }

        private void cb_condition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the search value whenever the search condition changes, so an old value is
            // not sent under a new condition.
            tb_serchValue.Text = "";
        }
        #endregion


        #region 辅助方法

        //刷新单据明细
        private void RefreshDetail(string refreshType)
        {
            // A negative SelectRowsNum falls back to row 0.
            string searchId = gvQuestionaryList1.GetRowCellValue(SelectRowsNum <0 ?0:SelectRowsNum, "问题单编号").ToString().Trim();
            //更换问题单中对应的dt
            if (!string.IsNullOrEmpty(refreshType))
            {
                Dictionary<string, string> d = new Dictionary<string, string>();
                d.Add("问题单号", searchId);
                d.Add("查询类型", "0");
                QuestionSerchBll serch = new QuestionSerchBll();
                DataSet ds = serch.GetQuestionDetailList(d);
                if (string.IsNullOrEmpty(serch.Err) && ds != null && ds.Tables.Count > 1)
                {
                    dtQuestionDetail = ds.Tables[1];
                }
                DataRow[] drDelete = dtQuestionDetailList.Select("问题单编号='" + searchId + "'");
                foreach (DataRow dr in drDelete)
                {
                    dtQuestionDetailList.Rows.Remove(dr);
                }

                foreach (DataRow n in dtQuestionDetail.Rows)
                {
                    dtQuestionDetailList.Rows.Add(n.ItemArray);
                }               
            }
            else
            {
                // An empty refresh type reuses dtQuestionDetail. It is cleared if it has rows;
                // otherwise it is rebuilt as an empty clone of the list's schema. Matching rows
                // are copied by ItemArray, so edits to the bound table do not change
                // dtQuestionDetailList.
                if (dtQuestionDetail != null && dtQuestionDetail.Rows.Count > 0)
                {
                    dtQuestionDetail.Clear();
                }
                else
                {
                    dtQuestionDetail = dtQuestionDetailList.Clone();
                }
                DataRow[] drFilter = dtQuestionDetailList.Select("问题单编号='" + searchId + "'");
                foreach (DataRow dr in drFilter)
                {
                    dtQuestionDetail.Rows.Add(dr.ItemArray);
                }
            }

            // Totals are recomputed before binding, so the header row reflects the details about
            // to be shown.
            ReCaculate();
            BindQuestionDetail(dtQuestionDetail);
        }

        //重新计算总金额
        public void ReCaculate()
        {
            // Only detail rows whose 退换补 value is "退" are summed. The total equals the actual
            // refund sum plus 退运费 plus 额外退款金额, with empty header values counted as 0. For example,
            // actual amounts 10 and 5.5, freight 3 and an empty extra give 18.5, stored as
            // "18.5000".
            DataRow[] drWhere = dtQuestion.Select("问题单编号='" + _问题单编号 + "'");
            if (drWhere.Length > 0)
            {
                double totalMoney = 0;
                double sumSureMoney = 0;
                double sumApplyMoney = 0;
                double sumWeight = 0; 
                //汇总明细金额 给表头字段[实际退款总金额] [退款总金额]  [退货净重合计]
                foreach (DataRow dr in dtQuestionDetail.Rows)
                {
                    if (dr["退换补"].ToString().Equals("退"))
                    {
                        sumSureMoney += double.Parse(dr["实际退款金额"].ToString());
                        sumApplyMoney += double.Parse(dr["申请退款金额"].ToString()); 
                        sumWeight += double.Parse(dr["净重"].ToString());
                    }
                }
                totalMoney = sumSureMoney + (string.IsNullOrEmpty(drWhere[0]["退运费"].ToString()) ? 0 : double.Parse(drWhere[0]["退运费"].ToString()))
                    + (string.IsNullOrEmpty(drWhere[0]["额外退款金额"].ToString())?0:double.Parse(drWhere[0]["额外退款金额"].ToString())); 
                drWhere[0]["退款总金额"] = totalMoney.ToString("0.0000");
                drWhere[0]["实际退款总金额"] = sumSureMoney.ToString("0.0000");
                drWhere[0]["申请退款总金额"] = sumApplyMoney.ToString("0.0000");
                drWhere[0]["退货净重合计"] = sumWeight.ToString("0.0000");
                // AcceptChanges marks the header rows unchanged, so these computed totals are not
                // treated as pending edits.
                dtQuestion.AcceptChanges();
            }

        }


        #endregion

        private void tabControl1_SelectedIndexChanged(object sender, EventArgs e)
        {
           
            // Tab loading only runs when a master row is remembered.
            if (SelectRowsNum >= 0)
            {
                string currentQ = gvQuestionaryList1.GetRowCellValue(SelectRowsNum,"问题单编号").ToString().Trim();

                Dictionary<string, string> d = new Dictionary<string, string>();
                d.Add("问题单号", currentQ);
                QuestionSerchBll serch = new QuestionSerchBll();     
                if (tabControl1.SelectedTab == tabPage2)
                {
                    // The source-order tab reloads from the server with type "1" when the row
                    // index changed, nothing is cached, or the order number differs from the last
                    // one seen. Otherwise it rebinds the cached dtOrder. Table 1 holds orders and
                    // table 2 holds their lines.
                    if (CurrentIndex != SelectRowsNum || dtOrder == null || dtOrder.Rows.Count == 0 || !currentQ.Equals(问题单号_old))
                    {
                        d.Add("查询类型", "1");
                        DataSet ds = serch.GetQuestionDetailList(d);
                        if (ds != null && ds.Tables.Count > 2)
                        {
                            dtOrder = ds.Tables[1];
                            dtOrderDetail = ds.Tables[2];
                            BindSourceOrder(ds.Tables[1]);
                        }

                        // CurrentIndex is updated even when the reload returned nothing.
                        CurrentIndex = SelectRowsNum;
                    }
                      else
                    {
                        BindSourceOrder(dtOrder); 
                    } 
                }

                if (tabControl1.SelectedTab == tabPage3)
                {
                    // Logs with type "2" are fetched every time this tab is shown.
                    d.Add("查询类型", "2");
                    DataSet ds = serch.GetQuestionDetailList(d);
                    if (ds != null)
                    {
                        BindLogs(ds.Tables[1]);
                    }
                }

                if (tabControl1.SelectedTab == tabPage4)
                {
                    // Related after-sales orders use type "3" and also send the row's buyer ID.
                    d.Add("查询类型", "3");
                    string buyid = gvQuestionaryList1.GetRowCellValue(SelectRowsNum,"买家ID").ToString().Trim(); ;
                    d.Add("买家ID", buyid);
                    DataSet ds = serch.GetQuestionDetailList(d);
                    if (ds != null)
                    {
                        BindRelevantQuestionDetail(ds.Tables[1]);
                    }
                }
                 // Records the order number after every tab change, including a switch to the
                 // first tab, for the next comparison.
                 问题单号_old = currentQ;
            }
            
        }
        
        private void bbiAdd_ItemClick(object sender, ItemClickEventArgs e)
        {
         
            // The add form is modal. The list reloads the current page only when the form returns
            // DialogResult.Yes.
            Views.FrmAddQuestion addForm = new Views.FrmAddQuestion();
            addForm.StartPosition = FormStartPosition.CenterParent;
            addForm.ShowDialog();
            if (addForm.DialogResult == DialogResult.Yes)
            {
                SerchQuestion(ucPaging1.CurrentPagerIndex);
            }
            

        }

        private void gvQuestionaryList1_ColumnPositionChanged(object sender, EventArgs e)
        {
            // Any column move or resize in either grid saves both layouts, but only after the
            // initial restore has finished.
            if (blnLoadColumnStyle)  SaveGridViewStyleLocal();
        }

        private void gvQuestionaryList1_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            if (blnLoadColumnStyle)  SaveGridViewStyleLocal();
        }
       

        private void gv_productList_ColumnPositionChanged(object sender, EventArgs e)
        {
            if (blnLoadColumnStyle) SaveGridViewStyleLocal();
        }

        private void gv_productList_ColumnWidthChanged(object sender, DevExpress.XtraGrid.Views.Base.ColumnEventArgs e)
        {
            if (blnLoadColumnStyle) SaveGridViewStyleLocal();
        }

        /// <summary>
        /// 保存列表样式
        /// </summary>
        private void SaveGridViewStyleLocal()
        {
            // Saves both layouts under the same names GridStylePro reads. Any exception is
            // discarded, so a column drag or resize never shows an error.
            try
            {
                GridViewLocalSet.AddorUpdateColumnToLocal("已发货退货退款售后单列表", gvQuestionaryList1.Columns);
                GridViewLocalSet.AddorUpdateColumnToLocal("已发货退货退款售后单明细列表", gv_productList.Columns);
            }
            catch { }
           
        }

       

       
    }
}
