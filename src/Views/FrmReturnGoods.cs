/*
 * Return-receiving dialog for one question. The constructor loads the products still to be
 * received and reports through an out result whether there is anything to show. On confirm, each
 * row's good and defective quantities are checked against the quantity still waiting. For online
 * Tmall exchanges, every item must be received and Tmall must first agree to receive the goods.
 * Only after that is the whole goods table sent to be saved, and a success message closes the
 * dialog with Yes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using CallaTor.Helper;
using CallaTor.Server.BLL;

namespace CallaTor.Views
{
    /// <summary>
    /// 退货收货：显示问题单待收货的退货产品，录入本次收到的正品数量、次品数量并保存。
    /// 天猫线上换货需全部收货，并先在天猫同意收货
    /// </summary>
    public class FrmReturnGoods : Form
    {
        #region 参数
        private string 问题单号;
        private string 单据来源;
        private string 平台类型;
        private string 售后类型;
        private string 外部平台售后单号;
        private DataTable dtGoods;      //WT_USR_T1433_202 的退货产品
        #endregion

        /// <param name="result">Yes：有待收货的产品，可以打开</param>
        public FrmReturnGoods(string 问题单号, string 单据来源, string 平台类型, string 售后类型, string 外部平台售后单号, string 线上状态, out DialogResult result)
        {
            InitializeComponent();
            this.问题单号 = 问题单号;
            this.单据来源 = 单据来源;
            this.平台类型 = 平台类型;
            this.售后类型 = 售后类型;
            this.外部平台售后单号 = 外部平台售后单号;
            lblInfo.Text = string.Format("问题单号：{0}    售后类型：{1}    平台类型：{2}    线上状态：{3}", 问题单号, 售后类型, 平台类型, 线上状态);
            // Callers should show the dialog only when result is Yes.
            result = LoadGoods();
        }

        /// <summary>
        /// 查询待收货的退货产品（WT_USR_T1433_202）
        /// </summary>
        private DialogResult LoadGoods()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("问题单号", 问题单号);
            DataSet ds = new ReturnGoodsBll().QueryReturnGoods(dic);
            // No tells the caller not to open the dialog: the query failed, the server sent a
            // message, or there are no rows.
            if (ds == null || ds.Tables.Count < 2)
            {
                MessageBox.Show("查询退货产品失败！");
                return DialogResult.No;
            }
            // A msg column marks a server message in place of product rows; row 0 holds the text.
            if (ds.Tables[1].Columns.Contains("msg"))
            {
                MessageBox.Show(ds.Tables[1].Rows[0]["msg"].ToString());
                return DialogResult.No;
            }
            if (ds.Tables[1].Rows.Count == 0)
            {
                MessageBox.Show("该问题单没有待收货的退货产品！");
                return DialogResult.No;
            }
            dtGoods = ds.Tables[1];
            gcGoods.DataSource = dtGoods;
            return DialogResult.Yes;
        }

        /// <summary>
        /// 单元格中的数量，不是非负整数时为 -1
        /// </summary>
        private static int 数量(DataRow row, string column)
        {
            int n;
            string s = row[column].ToString().Trim();
            // Blank counts as 0, a non-negative integer as itself, and anything else as -1. For
            // example, "3" gives 3, "" gives 0, and "-2" or "1.5" gives -1.
            return s == "" ? 0 : int.TryParse(s, out n) && n >= 0 ? n : -1;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited so the last typed quantity is in dtGoods before
            // validation.
            gvGoods.CloseEditor();
            gvGoods.UpdateCurrentRow();
            int total = 0;
            bool allReceived = true;
            foreach (DataRow row in dtGoods.Rows)
            {
                int good = 数量(row, "正品数量"), bad = 数量(row, "次品数量");
                // Waiting quantity is requested minus already arrived; for example, 5 requested
                // and 2 arrived leaves 3.
                int waiting = 数量(row, "申请退换补数量") - 数量(row, "实退到货数量");
                // One invalid row stops the whole save.
                if (good < 0 || bad < 0)
                {
                    MessageBox.Show("收货数量必须为不小于0的整数");
                    return;
                }
                // With 3 waiting, good 2 plus bad 2 is refused, while good 2 plus bad 1 is
                // allowed.
                if (good + bad > waiting)
                {
                    MessageBox.Show(row["产品名称"] + "：正品数量与次品数量之和不能超过待收货数量" + waiting);
                    return;
                }
                total += good + bad;
                // Stays true only if every row receives exactly its waiting quantity.
                allReceived &= good + bad == waiting;
            }
            // A single row may be 0, but at least one item must be received in total.
            if (total == 0)
            {
                MessageBox.Show("请填写收货数量");
                return;
            }
            // All three values must match for the full-receipt rule and the Tmall agreement call
            // to apply.
            if (平台类型 == "天猫" && 售后类型 == "换货" && 单据来源 == "线上下载")
            {
                if (!allReceived)
                {
                    MessageBox.Show("线上的售后换货单只能全部收货不支持部分收货");
                    return;
                }
                // Tmall must agree before the save; if it does not, nothing is saved.
                if (!AgreeReceiveGoods())
                {
                    return;
                }
            }
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("问题单号", 问题单号);
            DataSet ds = new DataSet();
            // A copy of the whole table is sent, including rows left at 0.
            ds.Tables.Add(dtGoods.Copy());
            DataSet result = new ReturnGoodsBll().UpdateReturnGoods(dic, ds);
            string msg = result != null && result.Tables.Count > 1 && result.Tables[1].Rows.Count > 0 ? result.Tables[1].Rows[0]["msg"].ToString() : "收货失败！";
            MessageBox.Show(msg);
            // Only a message containing 成功 closes the dialog with Yes; otherwise it stays open for
            // another try.
            if (msg.Contains("成功"))
            {
                DialogResult = DialogResult.Yes;
            }
        }

        /// <summary>
        /// 天猫换货：在天猫同意收货（售后单平台信息 WT_USR_T1433_66_01）
        /// </summary>
        private bool AgreeReceiveGoods()
        {
            // Builds a one-row table with the question and the platform bill number, used to look
            // up the shop's platform data.
            DataTable dt = new DataTable();
            dt.Columns.Add("问题单号");
            dt.Columns.Add("外部平台售后单号");
            dt.Rows.Add(问题单号, 外部平台售后单号);
            DataSet ds = new DataSet();
            ds.Tables.Add(dt);
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("问题单号", 问题单号);
            ChangeGoodsBll bll = new ChangeGoodsBll();
            // Row 0 of Tables[1] is used as the shop's platform info; a msg column there is
            // treated as an error text instead.
            DataSet shopDs = bll.GetShopData(ds, Common.AfterService.同意收货, dic);
            if (shopDs == null || shopDs.Tables.Count < 2 || shopDs.Tables[1].Rows.Count == 0)
            {
                MessageBox.Show("未查询到售后单信息！");
                return false;
            }
            if (shopDs.Tables[1].Columns.Contains("msg"))
            {
                MessageBox.Show(shopDs.Tables[1].Rows[0]["msg"].ToString());
                return false;
            }
            DataTable resultDt = bll.AgreeReceiveGoods(shopDs.Tables[1].Rows[0], 外部平台售后单号);
            Common common = new Common();
            // The interface call is logged whether it succeeded or not.
            common.AddLogs(Common.AfterService.同意收货, shopDs.Tables[1].Rows[0], resultDt);
            // Success here requires 操作结果 to equal 成功 exactly, unlike the Contains checks
            // elsewhere.
            if (resultDt != null && resultDt.Rows.Count > 0 && resultDt.Rows[0]["操作结果"].ToString() == "成功")
            {
                return true;
            }
            string msg = resultDt != null && resultDt.Rows.Count > 0 ? resultDt.Rows[0]["错误描述"].ToString() : "";
            MessageBox.Show(msg.Trim() == "" ? "接口调用错误，返回错误消息为空" : msg, "接口调用失败");
            return false;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        #region 界面
        private Label lblInfo;
        private GridControl gcGoods;
        private GridView gvGoods;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.gcGoods = new GridControl();
            this.gvGoods = new GridView();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.gcGoods)).BeginInit();
            this.SuspendLayout();
            this.lblInfo.AutoSize = true;
            this.lblInfo.Location = new Point(12, 12);
            this.lblInfo.Name = "lblInfo";
            this.gcGoods.Location = new Point(12, 35);
            this.gcGoods.MainView = this.gvGoods;
            this.gcGoods.Name = "gcGoods";
            this.gcGoods.Size = new Size(760, 300);
            this.gcGoods.TabIndex = 0;
            this.gcGoods.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvGoods });
            this.gvGoods.GridControl = this.gcGoods;
            this.gvGoods.Name = "gvGoods";
            this.gvGoods.OptionsView.ShowGroupPanel = false;
            string[] fields = { "产品名称", "软件规格", "条形码", "申请退换补数量", "实退到货数量", "正品数量", "次品数量" };
            for (int i = 0; i < fields.Length; i++)
            {
                GridColumn column = new GridColumn();
                column.Caption = fields[i];
                column.FieldName = fields[i];
                column.Name = "col" + fields[i];
                column.Visible = true;
                column.VisibleIndex = i;
                column.OptionsColumn.AllowEdit = fields[i] == "正品数量" || fields[i] == "次品数量";
                this.gvGoods.Columns.Add(column);
            }
            this.btnOK.Location = new Point(616, 345);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确认收货";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(697, 345);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(784, 380);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.gcGoods);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.MinimizeBox = false;
            this.Name = "FrmReturnGoods";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "退货收货";
            ((System.ComponentModel.ISupportInitialize)(this.gcGoods)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
