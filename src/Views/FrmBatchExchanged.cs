/*
 * Batch dialog for agreeing exchange questions. It loads pending exchange questions into a grid
 * with an added check column. On agree, each checked row is sent alone to the Tmall exchange
 * interface, and the agreement is then recorded in the software. Successes and per-question
 * failure messages are counted and shown together, then the list is reloaded from the server.
 */
using System;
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
    /// 批量换货：列出等待在天猫同意换货的问题单，对勾选的逐个同意换货并记录结果
    /// </summary>
    public class FrmBatchExchanged : Form
    {
        private DataTable dtQuestions;      //WT_USR_T1433_66 的换货问题单 + 选择

        public FrmBatchExchanged()
        {
            InitializeComponent();
            LoadQuestions();
        }

        /// <summary>
        /// 查询等待同意换货的问题单（WT_USR_T1433_66）
        /// </summary>
        private void LoadQuestions()
        {
            QuestionSerchBll bll = new QuestionSerchBll();
            DataSet ds = bll.GetBatchExchaged(null);
            // Fewer than two tables counts as failure; bll.Err is shown when it is not empty.
            if (ds == null || ds.Tables.Count < 2)
            {
                MessageBox.Show(bll.Err == "" ? "查询换货问题单失败！" : bll.Err);
                return;
            }
            dtQuestions = ds.Tables[1];
            // DefaultValue false makes every loaded row start unchecked. The later Select on
            // 选择=true depends on this column.
            dtQuestions.Columns.Add(new DataColumn("选择", typeof(bool)) { DefaultValue = false });
            gcQuestions.DataSource = dtQuestions;
        }

        private void btnAgree_Click(object sender, EventArgs e)
        {
            // Commits a pending check-box edit so the last click reaches the table before rows are
            // selected.
            gvQuestions.CloseEditor();
            gvQuestions.UpdateCurrentRow();
            // dtQuestions is null when the load failed.
            DataRow[] rows = dtQuestions == null ? new DataRow[0] : dtQuestions.Select("选择=true");
            if (rows.Length == 0)
            {
                MessageBox.Show("请选择问题单");
                return;
            }
            if (MessageBox.Show("确认同意选中的" + rows.Length + "个换货问题单？", "提示", MessageBoxButtons.YesNo) != DialogResult.Yes)
            {
                return;
            }
            AgreeRefundBll bll = new AgreeRefundBll();
            int succeeded = 0;
            string failed = "";
            foreach (DataRow row in rows)
            {
                // Clone copies only the schema and ImportRow adds this one row, so each interface
                // call gets a one-row table.
                DataTable question = dtQuestions.Clone();
                question.ImportRow(row);
                string msg = "";
                DataTable dt = bll.OnlineBatchExchange(question, ref msg, "天猫", "single");
                // The first result row's 操作结果 must contain 成功; only then is the agreement recorded
                // locally.
                if (dt != null && dt.Rows.Count > 0 && dt.Rows[0]["操作结果"].ToString().Contains("成功"))
                {
                    //记录同意换货
                    DataSet ds = new DataSet();
                    ds.Tables.Add(question.Copy());
                    DataSet dsUpdate = bll.AgreeChange(ds);
                    if (dsUpdate != null && dsUpdate.Tables.Count > 1 && dsUpdate.Tables[1].Rows.Count > 0 && dsUpdate.Tables[1].Rows[0]["提示"].ToString().Contains("成功"))
                    {
                        succeeded++;
                        continue;
                    }
                    // The interface succeeded but the local update did not, so the question falls
                    // through to the failure list.
                    msg = "调用天猫接口成功,更新软件状态失败！";
                }
                else if (dt != null && dt.Rows.Count > 0)
                {
                    // On interface failure the first row's 错误描述 is used. A null or empty result
                    // leaves whatever the call put into msg.
                    msg = dt.Rows[0]["错误描述"].ToString();
                }
                failed += "\n" + row["问题单号"] + "：" + (msg.Trim() == "" ? "接口调用错误，返回错误消息为空" : msg);
            }
            // Example: with 5 checked and 3 succeeded, this shows 成功3条 and 失败2条, followed by one
            // line per failed question.
            MessageBox.Show("同意换货成功" + succeeded + "条，失败" + (rows.Length - succeeded) + "条" + failed);
            LoadQuestions();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        #region 界面
        private GridControl gcQuestions;
        private GridView gvQuestions;
        private Button btnAgree;
        private Button btnClose;

        private void InitializeComponent()
        {
            this.gcQuestions = new GridControl();
            this.gvQuestions = new GridView();
            this.btnAgree = new Button();
            this.btnClose = new Button();
            ((System.ComponentModel.ISupportInitialize)(this.gcQuestions)).BeginInit();
            this.SuspendLayout();
            this.gcQuestions.Location = new Point(12, 12);
            this.gcQuestions.MainView = this.gvQuestions;
            this.gcQuestions.Name = "gcQuestions";
            this.gcQuestions.Size = new Size(860, 400);
            this.gcQuestions.TabIndex = 0;
            this.gcQuestions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gvQuestions });
            this.gvQuestions.GridControl = this.gcQuestions;
            this.gvQuestions.Name = "gvQuestions";
            this.gvQuestions.OptionsView.ShowGroupPanel = false;
            this.gvQuestions.RowCellClick += new RowCellClickEventHandler(Common.GridRowCellClick);   //单击“选择”勾选
            string[] fields = { "选择", "问题单号", "外部平台售后单号", "店铺", "买家ID", "申请时间", "退货原因", "卖家退货地址" };
            for (int i = 0; i < fields.Length; i++)
            {
                GridColumn column = new GridColumn();
                column.Caption = fields[i];
                column.FieldName = fields[i];
                column.Name = "col" + fields[i];
                column.Visible = true;
                column.VisibleIndex = i;
                column.OptionsColumn.AllowEdit = false;
                this.gvQuestions.Columns.Add(column);
            }
            this.btnAgree.Location = new Point(716, 422);
            this.btnAgree.Name = "btnAgree";
            this.btnAgree.Size = new Size(75, 23);
            this.btnAgree.TabIndex = 1;
            this.btnAgree.Text = "同意换货";
            this.btnAgree.Click += new EventHandler(this.btnAgree_Click);
            this.btnClose.Location = new Point(797, 422);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(75, 23);
            this.btnClose.TabIndex = 2;
            this.btnClose.Text = "关闭";
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(884, 457);
            this.Controls.Add(this.gcQuestions);
            this.Controls.Add(this.btnAgree);
            this.Controls.Add(this.btnClose);
            this.MinimizeBox = false;
            this.Name = "FrmBatchExchanged";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "批量换货";
            ((System.ComponentModel.ISupportInitialize)(this.gcQuestions)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
