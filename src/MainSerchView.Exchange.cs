using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using CallaTor.Helper;
using CallaTor.Models;
using CallaTor.Views;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using wfp.classlibrary;
using WFPPublic;

namespace CallaTor
{
    public partial class MainSerchView : DevExpress.XtraEditors.XtraForm
    {
      



        //拒绝收退货
        private void barButtonItem2_ItemClick(object sender, ItemClickEventArgs e)
        {
            try
            {
                // The button is disabled first so a double click cannot open a second refuse
                // dialog; the finally block always recomputes its state.
                barRefuseToReturn.Enabled = false;//避免双击
                Common.SetOperationBarbuttonStyle(barRefuseToReturn);

                // ToString throws if SelectRowsNum points at no row or the cell is null; the catch
                // below then shows the exception text instead of opening the dialog.
                string 平台类型 = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "平台类型").ToString().Trim();
                string 问题单编号 = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "问题单编号").ToString().Trim();
                string 单据来源 = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "单据来源").ToString().Trim();
                string 售后类型 = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "售后类型").ToString().Trim();
                string 外部平台售后单号 = gvQuestionaryList1.GetRowCellValue(SelectRowsNum, "外部平台售后单号").ToString().Trim();
                Dictionary<string, string> dicInv = new Dictionary<string, string>();

                DialogResult dr;
                Models.QuestionModel question = new Models.QuestionModel
                {
                    平台类型 = 平台类型,
                    问题单编号 = 问题单编号,
                    单据来源 = 单据来源,
                    售后类型 = 售后类型,
                    外部平台售后单号 = 外部平台售后单号
                };
                // The constructor reports through dr whether the dialog may be shown. Only Yes
                // opens it, and the list is then reloaded on the current page whatever the dialog
                // returned.
                FrmRefuseGoods frm = new FrmRefuseGoods("拒绝收货", question, out dr);
                if (dr == DialogResult.Yes)
                {
                    dr = frm.ShowDialog();
                    SerchQuestion(ucPaging1.CurrentPagerIndex);
                }
                frm.Dispose();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            finally
            {
                // This runs after an exception or a skipped dialog too, so the button never stays
                // disabled.
                this.SetButtonEnable();//保存处理结果后启用操作按钮
                Common.SetOperationBarbuttonStyle(barRefuseToReturn);
            }
        }


        //批量换货
        private void barButtonItem3_ItemClick(object sender, ItemClickEventArgs e)
        {
            DialogResult dr;
            FrmBatchExchanged frm = new FrmBatchExchanged();
            dr = frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
