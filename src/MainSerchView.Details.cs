/*
 * Drives the detail side of the after-sales search form. When a row in gvQuestionaryList1 gets
 * focus, its status columns are copied into form fields, the memo boxes and old values are loaded,
 * the detail is refreshed, and SetButtonEnable uses those fields to decide which toolbar buttons
 * are enabled or shown. The same fields decide which question-grid columns can be edited. The
 * product grid shows 30×30 thumbnails and a hover preview built from image paths. Its add and
 * delete actions check amounts, call QuestionSerchBll, and on success reload the detail with
 * RefreshDetail("0"). SelectRowsNum and SelectDetail, set by the focus handlers, are the row
 * handles the other methods act on.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using System.Drawing;
using System.Drawing.Imaging;
using CallaTor.Server.BLL;
using CallaTor.Helper;
using CallaTor.Views;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using System.Data;
using System.Data.SqlClient;
using DevExpress.XtraEditors.Controls;

namespace CallaTor
{
    public partial class MainSerchView : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// 恢复问题单编辑值
        /// </summary>
        private void ReSumeQuestionEdit()
        {
            // Writes the values saved in _oldValues back into the six editable cells of the
            // focused question row, so the row shows what it held when it was focused. It relies
            // on InitOldValues having filled _oldValues for the same row, which the focus handler
            // does. The two courier columns are restored as plain strings, so an empty value stays
            // "".
            gvQuestionaryList1.SetRowCellValue(SelectRowsNum, "退回快递公司", _oldValues["退回快递公司"].ToString());
            gvQuestionaryList1.SetRowCellValue(SelectRowsNum, "退回快递单号", _oldValues["退回快递单号"].ToString());
            // For the money and extra-refund columns, an empty saved value becomes null, so the
            // cell is cleared instead of holding an empty string.
            gvQuestionaryList1.SetRowCellValue(SelectRowsNum, "退运费", string.IsNullOrEmpty(_oldValues["退运费"].ToString()) ? null : _oldValues["退运费"].ToString());
            gvQuestionaryList1.SetRowCellValue(SelectRowsNum, "额外退款类型", string.IsNullOrEmpty(_oldValues["额外退款类型"].ToString()) ? null : _oldValues["额外退款类型"].ToString());
            gvQuestionaryList1.SetRowCellValue(SelectRowsNum, "额外退款金额", string.IsNullOrEmpty(_oldValues["额外退款金额"].ToString()) ? null : _oldValues["额外退款金额"].ToString());
            gvQuestionaryList1.SetRowCellValue(SelectRowsNum, "额外退款说明", string.IsNullOrEmpty(_oldValues["额外退款说明"].ToString()) ? null : _oldValues["额外退款说明"].ToString());
        }

        /// <summary>
        /// 加载备注值
        /// </summary>
        private void LoadMemo(int index)
        {
            // A negative handle means no data row is focused, so all four memo boxes are cleared
            // rather than left showing the previous question's text.
            if (index >= 0)
            {
                // Each memo box takes its column value trimmed of surrounding spaces.
                memoSellerMemo.Text = gvQuestionaryList1.GetRowCellValue(index, "客服备注").ToString().Trim();
                memoBuyerMessage.Text = gvQuestionaryList1.GetRowCellValue(index, "买家退货留言").ToString().Trim();
                memoInnerMessage.Text = gvQuestionaryList1.GetRowCellValue(index, "内部便签").ToString().Trim();
                memoOtherMemo.Text = gvQuestionaryList1.GetRowCellValue(index, "售后备注").ToString().Trim();
            }
            else
            {
                memoSellerMemo.Text = "";
                memoBuyerMessage.Text = "";
                memoInnerMessage.Text = "";
                memoOtherMemo.Text = "";
            }
        }

        /// <summary>
        /// gvQuestionaryList1大表格行状态改变
        /// </summary>
        private void gvQuestionaryList1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Negative handles are ignored, so the form fields keep the last data row's values
            // until another data row is focused.
            int index = e.FocusedRowHandle;
            if (index > -1)
            {
                SelectRowsNum = e.FocusedRowHandle;
                // Marks the row as a distributor row when the distributor account, trimmed and
                // lower-cased, starts with "j". For example, " J1024 " becomes "j1024", which
                // gives true. string.Format turns a null cell into "", which gives false. This
                // flag later disables the extra-refund columns and buttons.
                SelectDistribution = string.Format("{0}", gvQuestionaryList1.GetRowCellValue(index, "分销商账号")).Trim().ToLower().StartsWith("j");
                // These status strings are the state that SetButtonEnable and the RowCellStyle
                // handler read. They must be set before the calls below.
                _afterSalesType = gvQuestionaryList1.GetRowCellValue(index, "售后类型").ToString().Trim();
                _refundStatus = gvQuestionaryList1.GetRowCellValue(index, "退款状态").ToString().Trim();
                _returnStatus = gvQuestionaryList1.GetRowCellValue(index, "退货状态").ToString().Trim();
                _onlineStatus = gvQuestionaryList1.GetRowCellValue(index, "线上状态").ToString().Trim();
                _dellStatues = gvQuestionaryList1.GetRowCellValue(index, "单据状态").ToString().Trim();
                _receiptsType = gvQuestionaryList1.GetRowCellValue(index, "单据来源").ToString().Trim();
                _platformType = gvQuestionaryList1.GetRowCellValue(index, "平台类型").ToString().Trim();
                _问题单编号 = gvQuestionaryList1.GetRowCellValue(index, "问题单编号").ToString().Trim();

                // Order matters here. The memos and old values are loaded for the new row, the
                // first tab is selected, and the detail is refreshed before SetButtonEnable
                // evaluates the buttons against the fields set above.
                LoadMemo(index);
                InitOldValues(index);//初始化旧值
                tabControl1.SelectedTab = this.tabPage1;
                RefreshDetail("");
                //设置按钮可用状态
                SetButtonEnable();
            }
        }

        /// <summary>
        /// 单元格被选中
        /// </summary>
        private void gvQuestionaryList1_FocusedColumnChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventArgs e)
        {
            // Remembers the handle of the focused column for use elsewhere on the form.
            SelectColumnNum = e.FocusedColumn.ColumnHandle;
        }

        /// <summary>
        /// 单元格样式已修改
        /// </summary>
        private void gvQuestionaryList1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // Only data rows are styled. Group and header handles are negative.
            if (e.RowHandle >= 0)
            {
                // The edit permission is set on the column, not on the cell. Because it depends on
                // SelectDistribution and _afterSalesType, which belong to the focused question, it
                // follows the focused row's state for every row drawn in that column.
                switch (e.Column.FieldName)
                {
                    case "退回快递单号":
                    case "退回快递公司":
                    case "售后备注":
                    case "退运费":
                        // The return courier, courier number, after-sales memo and return shipping
                        // columns can always be edited.
                        e.Column.OptionsColumn.AllowEdit = true;
                        break;
                    case "额外退款金额":
                    case "额外退款说明":
                        // The extra refund amount and description are locked for distributor rows
                        // and for the "换货" and "补发" after-sales types. All other rows can edit
                        // them.
                        e.Column.OptionsColumn.AllowEdit = SelectDistribution || _afterSalesType == "换货" || _afterSalesType == "补发" ? false : true;
                        break;
                    case "额外退款类型":
                        // A new lookup editor is built each time a cell in this column is styled.
                        // It lists the RefundType rows by their objjc value, shows no header, and
                        // shows nothing for an empty value.
                        RepositoryItemLookUpEdit repositoryItemLookUpEdit = new RepositoryItemLookUpEdit();
                        repositoryItemLookUpEdit.DataSource = RefundType;
                        repositoryItemLookUpEdit.ValueMember = "objjc";
                        repositoryItemLookUpEdit.DisplayMember = "objjc";
                        repositoryItemLookUpEdit.ShowHeader = false;
                        repositoryItemLookUpEdit.NullText = "";
                        repositoryItemLookUpEdit.NullValuePrompt = "";
                        repositoryItemLookUpEdit.NullValuePromptShowForEmptyValue = true;
                        e.Column.OptionsColumn.AllowEdit = SelectDistribution || _afterSalesType == "换货" || _afterSalesType == "补发" ? false : true;
                        repositoryItemLookUpEdit.Columns.Add(new LookUpColumnInfo("objjc"));
                        e.Column.ColumnEdit = repositoryItemLookUpEdit;
                        break;
                    default:
                        // Any other column can be edited only if zdy_data has a row whose TC1604
                        // equals the column's field name. Otherwise it is made read-only.
                        if (zdy_data.Select("TC1604='" + e.Column.FieldName + "'").Length > 0)
                            e.Column.OptionsColumn.AllowEdit = true;
                        else
                            e.Column.OptionsColumn.ReadOnly = true;
                        break;
                }
            }
        }

        /// <summary>
        /// 设置按钮可用状态
        /// </summary>
        public void SetButtonEnable()
        {
            // Each right-bar button is re-evaluated through Common.CheckButtonEnable only when
            // barRightList holds an enabled entry with that button's name. Otherwise its Enabled
            // state is left as it was.
            if (barRightList.FindAll(a => a.Button.Name.Equals("barAgreeToReturn") && a.Enabled).Count > 0)
            {
                Common.CheckButtonEnable(barAgreeToReturn, _afterSalesType, _returnStatus, _refundStatus, _onlineStatus, _dellStatues, isShowZdySet, isReturnGoods, _isAgreeReturnGoods);
            }
            if (barRightList.FindAll(a => a.Button.Name.Equals("barRefuseToReturn") && a.Enabled).Count > 0)
            {
                Common.CheckButtonEnable(barRefuseToReturn, _afterSalesType, _returnStatus, _refundStatus, _onlineStatus, _dellStatues, isShowZdySet, isReturnGoods, _isAgreeReturnGoods);
            }
            if (barRightList.FindAll(a => a.Button.Name.Equals("barAgreeToRefund") && a.Enabled).Count > 0)
            {
                Common.CheckButtonEnable(barAgreeToRefund, _afterSalesType, _returnStatus, _refundStatus, _onlineStatus, _dellStatues, isShowZdySet, isReturnGoods, _isAgreeReturnGoods);
            }
            if (barRightList.FindAll(a => a.Button.Name.Equals("barRefuseToRefund") && a.Enabled).Count > 0)
            {
                Common.CheckButtonEnable(barRefuseToRefund, _afterSalesType, _returnStatus, _refundStatus, _onlineStatus, _dellStatues, isShowZdySet, isReturnGoods, _isAgreeReturnGoods);
            }
            if (barRightList.FindAll(a => a.Button.Name.Equals("barReturnGoods") && a.Enabled).Count > 0)
            {
                Common.CheckButtonEnable(barReturnGoods, _afterSalesType, _returnStatus, _refundStatus, _onlineStatus, _dellStatues, isShowZdySet, isReturnGoods, _isAgreeReturnGoods);
            }
            if (barRightList.FindAll(a => a.Button.Name.Equals("barCancel") && a.Enabled).Count > 0)
            {
                Common.CheckButtonEnable(barCancel, _afterSalesType, _returnStatus, _refundStatus, _onlineStatus, _dellStatues, isShowZdySet, isReturnGoods, _isAgreeReturnGoods);
            }
            // The extra-refund and refuse-receive buttons also need a non-distributor row. If that
            // check or the barRightList check fails, they are switched off outright instead of
            // left unchanged.
            if (barRightList.FindAll(a => a.Button.Name.Equals("barExtraRefunds") && a.Enabled).Count > 0 && SelectDistribution == false)
            {
                Common.CheckButtonEnable(barExtraRefunds, _afterSalesType, _returnStatus, _refundStatus, _onlineStatus, _dellStatues, isShowZdySet, isReturnGoods, _isAgreeReturnGoods);
            }
            else
            {
                barExtraRefunds.Enabled = false;
            }
            if (barRightList.FindAll(a => a.Button.Name.Equals("barRefuseReceive") && a.Enabled).Count > 0 && SelectDistribution == false)
            {
                Common.CheckButtonEnable(barRefuseReceive, _afterSalesType, _returnStatus, _refundStatus, _onlineStatus, _dellStatues, isShowZdySet, isReturnGoods, _isAgreeReturnGoods);
            }
            else
            {
                barRefuseReceive.Enabled = false;
            }
            // The barSava button is shown only while dtQuestion holds at least one question row.
            if (dtQuestion == null || dtQuestion.Rows.Count == 0)
            {
                barSava.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
            else
            {
                barSava.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            }
            // The detail editing buttons (return, exchange and reissue product, detail save,
            // detail delete) are only offered for manually created documents. For any other
            // source, the else branch hides all five.
            if (_receiptsType.Equals("手工创建"))
            {
                // This forces the refuse-return button off even if CheckButtonEnable above enabled
                // it.
                barRefuseToReturn.Enabled = false;//手工创建单据不允许拒绝退货
                //退换商品
                if ((_afterSalesType.Equals("退货退款") || _afterSalesType.Equals("仅退款") || _afterSalesType.Equals("换货")) && _dellStatues.Equals("未处理"))
                {
                    barBackProduct.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    barBackProduct.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                //换补商品
                if (_afterSalesType.Equals("换货") && _dellStatues.Equals("未处理"))
                {
                    barExchangProduct.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    barExchangProduct.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                //补发商品
                if (_afterSalesType.Equals("补发") && _dellStatues.Equals("未处理"))
                {
                    barReissue.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    barReissue.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;

                }
                //保存按钮
                if ((_afterSalesType.Equals("退货退款") && (_dellStatues.Equals("未处理") || (_dellStatues.Equals("处理中") && _returnStatus.EndsWith("同意退货")))) ||
                    (_afterSalesType.Equals("仅退款") && _dellStatues.Equals("未处理")) ||
                    (_afterSalesType.Equals("换货") && (_dellStatues.Equals("未处理") || (_dellStatues.Equals("处理中") && _returnStatus.EndsWith("同意退货")))) ||
                    (_afterSalesType.Equals("补发") && _dellStatues.Equals("未处理")))
                {
                    barDetailSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    barDetailSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                //删除按钮
                if ((_afterSalesType.Equals("退货退款") && _dellStatues.Equals("未处理")) ||
                    (_afterSalesType.Equals("仅退款") && _dellStatues.Equals("未处理")) ||
                    (_afterSalesType.Equals("换货") && _dellStatues.Equals("未处理")) ||
                    (_afterSalesType.Equals("补发") && _dellStatues.Equals("未处理")))
                {
                    barbDetailDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                }
                else
                {
                    barbDetailDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
            }
            else
            {
                barDetailSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barbDetailDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barReissue.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barExchangProduct.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                barBackProduct.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            }
        }


        /// <summary>
        /// 订单行状态改变
        /// </summary>
        private void gv_SourceOrder_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Any change in selected source-order rows rebinds the order detail section.
            BindSourceOrderDetail();
        }

        private void gv_SourceOrder_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Remembers the focused source-order row handle for other handlers on the form.
            _selectOrderRow = e.FocusedRowHandle;
        }

        /// <summary>
        /// 列表中显示产品图片
        /// </summary>
        private void gv_productList_CustomUnboundColumnData(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDataEventArgs e)
        {
            // Fills the unbound "Image" column only when the grid asks for a value, not when it
            // pushes one back.
            if (e.Column.FieldName == "Image" && e.IsGetData == true)
            {
                try
                {
                    DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
                    // The "产品图片" cell holds a location that PictureBox.Load reads. The loaded
                    // image is copied into a Bitmap and shrunk to a 30×30 thumbnail for the cell.
                    string path = ((System.Data.DataRowView)(e.Row))["产品图片"].ToString();
                    PictureBox pb = new PictureBox();
                    pb.Load(path);
                    Bitmap img = new Bitmap(pb.Image);
                    Bitmap pic = KiResizeImage(img, 30, 30);
                    e.Value = pic;
                    // The full-size copy and the loaded image are disposed once the thumbnail
                    // exists. The thumbnail itself is handed to the grid as the cell value.
                    img.Dispose();
                    pb.Image.Dispose();
                    pb.Dispose();
                }
                catch (Exception)
                {
                }
            }
        }

        #region 调整图片大小
        //缩小图片代码
        /// <summary>
        /// 转换图片大小
        /// </summary>
        /// <param name="bmp"></param>
        /// <param name="newW"></param>
        /// <param name="newH"></param>
        /// <returns></returns>
        public static Bitmap KiResizeImage(Bitmap bmp, int newW, int newH)
        {
            try
            {
                // The source is stretched to exactly newW×newH without keeping its aspect ratio.
                // For example, a 300×150 image drawn into 30×30 is squeezed to half its width
                // ratio. The caller owns the returned bitmap.
                Bitmap b = new Bitmap(newW, newH);
                Graphics g = Graphics.FromImage(b);
                // 插值算法的质量 
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic; g.DrawImage(bmp, new Rectangle(0, 0, newW, newH), new Rectangle(0, 0, bmp.Width, bmp.Height), GraphicsUnit.Pixel);
                g.Dispose();
                return b;
            }
            catch
            {
                // On any failure the method returns null instead of throwing, so callers must
                // accept a null image.
                return null;
            }
        }
        #endregion

        /// <summary>
        /// 产品列表鼠标悬停
        /// </summary>
        private void gv_productList_MouseMove(object sender, MouseEventArgs e)
        {
            // Hit-tests the mouse position to find the product row and column under the cursor.
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hi = this.gv_productList.CalcHitInfo(e.X, e.Y);
            int index = hi.RowHandle;
            if (index >= 0)
            {
                if (hi.Column != null && hi.Column.FieldName == "Image")
                {
                    try
                    {
                        var path = gv_productList.GetRowCellValue(index, "产品图片").ToString();
                        // The full image is reloaded from its path on every mouse move over an
                        // image cell.
                        pictureBox.Load(path);
                        // The preview is placed at the cursor, offset by the grid's location plus
                        // both splitter positions, so it lands near the pointer inside the form's
                        // layout.
                        pictureBox.Location = new Point(gc_productList.Location.X + e.X, gc_productList.Location.Y + e.Y + splitContainerControlWin641.SplitterPosition + splitContainerControl.SplitterPosition); //让图片显示在鼠标的位置
                        pictureBox.Visible = true;
                    }
                    catch (Exception)
                    {
                        // If the image cannot be loaded, the preview is hidden rather than keeping
                        // the previous product's picture.
                        pictureBox.Visible = false;
                    }
                }
                else
                {
                    // Leaving the image column, or the data rows, hides the preview.
                    pictureBox.Visible = false;
                }
            }
            else
            {
                pictureBox.Visible = false;
            }

        }

        /// <summary>
        /// 退货商品
        /// </summary>
        private void barBackProduct_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Each of the three product buttons passes its action word to AddQuestionDetail. The
            // word's first character later becomes the row's 退换补 mark.
            AddQuestionDetail("退货");
        }

        /// <summary>
        /// 换出商品
        /// </summary>
        private void barExchangProduct_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddQuestionDetail("换货");
        }

        /// <summary>
        /// 补发商品
        /// </summary>
        private void barReissue_ItemClick(object sender, ItemClickEventArgs e)
        {
            AddQuestionDetail("补发");
        }

        /// <summary>
        /// 添加问题单明细
        /// </summary>
        /// <param name="type">退/换/补标识</param>
        private void AddQuestionDetail(string type)
        {
            //确定问题单信息
            string questionNo = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "问题单编号").ToString().Trim();
            // Looks up the focused question in dtQuestion by its number. If no row matches,
            // nothing happens and no dialog opens.
            DataRow[] rows_question = dtQuestion.Select("问题单编号='" + questionNo + "'");
            if (rows_question.Length > 0)
            {
                // The warehouse, external platform order number and order number read here are
                // passed to the add-products dialog.
                string cangku = rows_question[0]["AC0016"].ToString();//仓库编号
                string ewaiOrderNo = rows_question[0]["外部平台单号"].ToString();//原单号
                string orderNo = rows_question[0]["AC0018"].ToString();//订单编号

                // The product grid's current view is copied to a table that the dialog receives as
                // the existing product list.
                DataTable dtProducts = (gv_productList.DataSource as DataView).ToTable();
                double returnSum = 0;//退回产品金额
                double exchangeSum = 0;//换出产品金额
                if (dtProducts != null)
                {
                    foreach (DataRow item in dtProducts.Rows)
                    {
                        // Returned and exchanged totals are only computed for "换货" documents, so
                        // for other types both stay 0. Each row adds quantity × unit price to the
                        // return total when marked "退" and to the exchange total when marked "换".
                        // For example, 2 × 49.5 adds 99.
                        if (_afterSalesType.Equals("换货"))
                        {
                            double itemSum = Convert.ToInt32(item["申请退换补数量"].ToString()) * Convert.ToDouble(item["成交单价"].ToString());
                            if (item["退换补"].ToString().Equals("退")) returnSum += itemSum;
                            if (item["退换补"].ToString().Equals("换")) exchangeSum += itemSum;
                        }
                    }
                }
                //打开添加产品列表框
                FrmAddProducts form_addProducts = new FrmAddProducts();
                form_addProducts.dtSourcePrdList = dtProducts;
                form_addProducts.ActionType = type;
                form_addProducts.仓库编号 = cangku;
                form_addProducts.订单编号 = orderNo;
                form_addProducts.外部平台单号 = ewaiOrderNo;
                form_addProducts.问题单编号 = questionNo;
                form_addProducts.ReturnSum = returnSum;
                form_addProducts.ExchangeSum = exchangeSum;
                // The dialog is disposed after it closes, whatever the user chose, but only inside
                // the branch where the question was found.
                if (form_addProducts.ShowDialog() == DialogResult.OK)
                {
                    DataTable dtProducts_new = form_addProducts.dtProductList;
                    // The dialog's result table gets two extra columns before it is sent: the
                    // refund total and the 退换补 mark.
                    dtProducts_new.Columns.Add(new DataColumn("退款总金额"));
                    dtProducts_new.Columns.Add(new DataColumn("退换补"));
                    foreach (DataRow item in dtProducts_new.Rows)
                    {
                        // Only returned products on a document that is not "换货" get a refund total
                        // of quantity × unit price. For example, 3 × 20 gives "60". Exchanged and
                        // reissued products, and returns on a "换货" document, get "0".
                        if (type.Equals("退货") && !_afterSalesType.Equals("换货"))
                        {
                            item["退款总金额"] = (Convert.ToDouble(item["数量"].ToString()) * Convert.ToDouble(item["成交单价"].ToString())).ToString();
                        }
                        else
                        {
                            item["退款总金额"] = "0";
                        }
                        // The mark is the action word's first character, so "退货" gives "退", "换货"
                        // gives "换" and "补发" gives "补".
                        item["退换补"] = type.Substring(0, 1);
                    }
                    Dictionary<string, string> dic = new Dictionary<string, string>();
                    dic.Add("问题单编号", questionNo);
                    dic.Add("退换补", type);
                    DataSet ds_new = new DataSet();
                    ds_new.Tables.Add(dtProducts_new);
                    QuestionSerchBll qus = new QuestionSerchBll();
                    // Success means no Err from the business layer and a second result table whose
                    // first cell is "成功". Any other result leaves the detail as it is, with no
                    // message.
                    DataSet ds = qus.InsertQuestionDetail(dic, ds_new);
                    if (qus.Err == "" && ds != null && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0 && ds.Tables[1].Rows[0][0].ToString() == "成功")
                    {
                        //不能改回去,否则加载明细没有行索引
                        RefreshDetail("0");
                    }
                }
                form_addProducts.Dispose();
            }
        }

        /// <summary>
        /// 明细保存
        /// </summary>
        private void barDetailSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The save button's only action is to move keyboard focus to btn_serch, which takes
            // focus away from the detail grid.
            btn_serch.Focus();
        }

        /// <summary>
        /// 明细删除
        /// </summary>
        private void barbDetailDelete_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Deletion needs a focused product row, which gv_productList_FocusedRowChanged records
            // in SelectDetail.
            if (SelectDetail >= 0)
            {
                string type = gv_productList.GetRowCellValue(SelectDetail, "退换补").ToString().Trim();
                // Removing a returned ("退") product is checked first, so the remaining return
                // value still covers what goes out.
                if (type.Equals("退"))
                {
                    int count = 0;//数量
                    int.TryParse(gv_productList.GetRowCellValue(SelectDetail, "申请退换补数量").ToString().Trim(), out count);
                    double thisMoney = 0;//实际退款金额
                    double.TryParse(gv_productList.GetRowCellValue(SelectDetail, "实际退款金额").ToString().Trim(), out thisMoney);//实际退款金额
                    //产品金额：申请退换补数量×成交单价；换货单的退货行也按它与换出产品相比
                    Func<DataRow, double> goods = row => string.IsNullOrEmpty(row["申请退换补数量"].ToString()) || string.IsNullOrEmpty(row["成交单价"].ToString()) ? 0 : Convert.ToDouble(row["申请退换补数量"].ToString()) * Convert.ToDouble(row["成交单价"].ToString());
                    // On a "换货" document, the value being removed is the row's quantity × unit
                    // price rather than its actual refund amount.
                    if (_afterSalesType.Equals("换货")) thisMoney = goods(gv_productList.GetDataRow(SelectDetail));
                    double returnSum = 0;
                    double exchangeSum = 0;
                    DataRow[] rows = dtQuestionDetail.Select("退换补='退'");
                    // Unless the document is "补发", the only remaining "退" row in dtQuestionDetail
                    // cannot be deleted.
                    if (_afterSalesType != "补发" && rows.Length == 1)
                    {
                        MessageBox.Show("最后一条退换补标识是“退”的产品不允许删除！");
                        return;
                    }
                    // The return total sums every "退" row, using goods value on "换货" documents and
                    // the actual refund amount otherwise, with empty cells counting as 0. The
                    // exchange total sums the goods value of every non-"退" row.
                    foreach (DataRow row in rows)
                    {
                        if (_afterSalesType.Equals("换货"))
                            returnSum += goods(row);
                        else
                            returnSum += string.IsNullOrEmpty(row["实际退款金额"].ToString()) ? 0 : Convert.ToDouble(row["实际退款金额"].ToString());
                    }
                    rows = dtQuestionDetail.Select("退换补<>'退'");
                    foreach (DataRow row in rows)
                    {
                        exchangeSum += goods(row);
                    }
                    // The delete is refused if the return total minus this row would fall below
                    // the exchange total. For example, with "退" rows of 100 and 30 and a "换" row
                    // of 80, deleting the 30 row leaves 100, which is allowed. Deleting the 100
                    // row leaves 30, which is less than 80, so it is refused.
                    if (returnSum - thisMoney < exchangeSum)
                    {
                        string tip = "申请退款金额不能小于" + (_afterSalesType.Equals("换货") ? "换出" : (_afterSalesType.Equals("补发") ? "补发" : "")) + "产品总金额产品金额";
                        MessageBox.Show(tip);
                        return;
                    }
                }

                // Separately from the checks above, the last remaining product row in the grid can
                // never be deleted.
                if (gv_productList.DataRowCount == 1)
                {
                    MessageBox.Show("当商品信息仅有一条时，不可删除");
                }
                else
                {
                    if (MessageBox.Show("此事项确定删除？", "提示", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    {
                        // The question number, the row's Objid, its mark, its name and its
                        // quantity are sent to DeleteQuestionDetail as string pairs.
                        string questionNo = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "问题单编号").ToString().Trim();
                        string Objid = gv_productList.GetRowCellValue(SelectDetail, "Objid").ToString().Trim();
                        string productType = gv_productList.GetRowCellValue(SelectDetail, "退换补").ToString().Trim();
                        string productName = gv_productList.GetRowCellValue(SelectDetail, "产品名称").ToString().Trim();
                        string count = gv_productList.GetRowCellValue(SelectDetail, "申请退换补数量").ToString().Trim();
                        Dictionary<string, string> dic = new Dictionary<string, string>();
                        dic.Add("问题单编号", questionNo);
                        dic.Add("退换补", productType);
                        dic.Add("产品名称", productName);
                        dic.Add("数量", count);
                        dic.Add("Objid", Objid);

                        QuestionSerchBll qus = new QuestionSerchBll();
                        DataSet ds = qus.DeleteQuestionDetail(dic);
                        // Uses the same success rule as inserting: no Err, and "成功" in the first
                        // cell of the second result table. On success the detail is reloaded with
                        // RefreshDetail("0").
                        if (string.IsNullOrEmpty(qus.Err) && ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0 && ds.Tables[1].Rows[0][0].ToString().Equals("成功"))
                        {
                            MessageBox.Show("删除成功");
                            RefreshDetail("0");
                        }
                        else
                        {
                            MessageBox.Show("删除失败");
                        }
                    }
                }
            }
        }

        /// <summary>
        /// gv_productList表格行状态改变时事件
        /// </summary>
        private void gv_productList_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {


            // Only data rows update the selection, so moving onto a group row keeps the previous
            // SelectDetail.
            if (e.FocusedRowHandle >= 0)
            {
                SelectDetail = e.FocusedRowHandle;
                // The focused product's refund amount, quantity, problem type and after-sales memo
                // are saved as old values for later comparison. The quantity is converted to an
                // integer here.
                _oldSumMoney = gv_productList.GetRowCellValue(SelectDetail, "实际退款金额").ToString().Trim();//转为旧值
                _oldCount = Convert.ToInt32(gv_productList.GetRowCellValue(SelectDetail, "申请退换补数量").ToString().Trim());
                _old产品问题类型 = gv_productList.GetRowCellValue(SelectDetail, "产品问题类型").ToString().Trim();
                _old产品售后备注 = gv_productList.GetRowCellValue(SelectDetail, "产品售后备注").ToString().Trim();
            }
        }
    }
}
