/*
 * SMS-verification dialog for agreeing refunds. It shows the number and total of the refunds and
 * takes the code the user enters. It then calls the platform agree-refund interface with the shop
 * data, the refunds and that code. Every call is logged. If any refund reports 成功, the result
 * table is kept in Result and the dialog returns Yes; otherwise the first row's message is shown
 * and the user can retry, or cancel to return No.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CallaTor.Helper;
using Zendazo_TaoBaoApiBase;

namespace CallaTor.Views
{
    /// <summary>
    /// 同意退款短信验证：输入平台发出的验证码，带验证码再次调用同意退款接口。
    /// 成功返回 DialogResult.Yes 与 Result（每个退款单号的 是否成功/描述/英文描述），取消返回 No
    /// </summary>
    public class RefundMessage : Form
    {
        #region 参数
        private DataRow shop;           //平台信息
        private DataTable refunds;      //要同意的退款
        /// <summary>
        /// 带验证码的同意退款接口返回
        /// </summary>
        public DataTable Result { get; private set; }
        #endregion

        /// <param name="platform">平台类型（淘宝、天猫）</param>
        /// <param name="shop">平台信息</param>
        /// <param name="refunds">要同意的退款（退款编号、退款金额…）</param>
        /// <param name="amount">退款总金额（分）</param>
        public RefundMessage(string platform, DataRow shop, DataTable refunds, double amount)
        {
            InitializeComponent();
            this.shop = shop;
            this.refunds = refunds;
            this.Text = platform + "同意退款";
            // amount is in fen, so dividing by 100 gives yuan; for example, 12345 is shown as
            // 123.45.
            lblInfo.Text = string.Format("同意退款{0}笔，退款总金额{1:0.00}元。\n平台已发送短信验证码，请输入：", refunds.Rows.Count, amount / 100);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string code = txtCode.Text.Trim();
            if (code == "")
            {
                MessageBox.Show("请输入短信验证码");
                return;
            }
            TaoBaoAfterSales api = new TaoBaoAfterSales();
            DataTable dt = api.Agreerefund(shop, refunds, code);
            Common logs = new Common();
            logs.AddLogs(Common.AfterService.同意退款, shop, dt);
            // One successful row is enough, so other refunds in Result may still report failure.
            if (dt != null && dt.Columns.Contains("是否成功") && dt.Select("是否成功='成功'").Length > 0)
            {
                Result = dt;
                DialogResult = DialogResult.Yes;
                return;
            }
            string msg = "";
            if (dt != null && dt.Rows.Count > 0 && dt.Columns.Contains("描述"))
            {
                // Falls back to the English description when the Chinese one is empty.
                msg = dt.Rows[0]["描述"].ToString() == "" ? dt.Rows[0]["英文描述"].ToString() : dt.Rows[0]["描述"].ToString();
            }
            MessageBox.Show(msg.Trim() == "" ? "接口调用错误，返回错误消息为空" : msg, "同意退款失败");
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Cancelling returns No rather than Cancel; as CancelButton, this button also receives
            // Escape.
            DialogResult = DialogResult.No;
        }

        #region 界面
        private Label lblInfo;
        private TextBox txtCode;
        private Button btnOK;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lblInfo = new Label();
            this.txtCode = new TextBox();
            this.btnOK = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblInfo.Location = new Point(20, 15);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new Size(300, 40);
            this.txtCode.Location = new Point(22, 60);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new Size(180, 21);
            this.txtCode.TabIndex = 0;
            this.btnOK.Location = new Point(150, 100);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 23);
            this.btnOK.TabIndex = 1;
            this.btnOK.Text = "确定";
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.btnCancel.Location = new Point(240, 100);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "取消";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(340, 140);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RefundMessage";
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
