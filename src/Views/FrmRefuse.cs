/*
 * Base dialog for the refuse-goods, refuse-refund and refuse-return actions. The constructor uses
 * the platform, the button name and the after-sale type to decide whether to show a refuse-reason
 * combo and a voucher-picture area, then stacks the controls to fit. For Tmall exchange cases it
 * loads the reasons from ChangeGoodsBll before the form is shown, and sets DialogResult so the
 * caller can tell whether to open it. OnLoad clears that value, so only the OK and Cancel handlers
 * decide the final result. Subclasses override OKbutton_Click; the base version copies the trimmed
 * text into RefuseDetail.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CallaTor.Helper;
using CallaTor.Models;
using CallaTor.Server.BLL;
using wfp.classlibrary;

namespace CallaTor.Views
{
    /// <summary>
    /// 拒绝对话框的基类（拒绝收货、拒绝退款、拒绝退货）：拒绝说明、拒绝原因（天猫换货）、凭证图片。
    /// 构造后 DialogResult 为 Yes 表示可以打开
    /// </summary>
    public class FrmRefuse : Form
    {
        #region 参数
        /// <summary>
        /// 问题单
        /// </summary>
        protected QuestionModel Question;
        /// <summary>
        /// 售后单平台信息（天猫换货，Tables[1].Rows[0]）
        /// </summary>
        protected DataSet dsAfteServiceInfo;
        /// <summary>
        /// 选择的凭证图片
        /// </summary>
        protected string filepath = "";
        public string IsSuccess = "拒绝成功";
        public string FailReason = "";
        /// <summary>
        /// Filled only by the base OKbutton_Click, from the trimmed text box.
        /// </summary>
        public string RefuseDetail = "";
        #endregion

        public FrmRefuse(string BtnName, QuestionModel Question)
        {
            InitializeComponent();
            this.Question = Question;
            this.Text = BtnName;
            label1.Text = BtnName + "说明";
            //天猫换货的拒绝原因由平台提供
            bool tmallExchange = Question.平台类型 == "天猫" && (BtnName == "拒绝收货" || Question.售后类型 == "换货");
            // For 拒绝退款 only an online-downloaded Tmall order needs a voucher; other buttons need
            // one for Tmall or Taobao, so 淘宝 with 拒绝收货 is true.
            bool needPicture = BtnName == "拒绝退款"
                ? Question.平台类型 == "天猫" && Question.单据来源 == "线上下载"
                : Question.平台类型 == "天猫" || Question.平台类型 == "淘宝";
            SetLayout(tmallExchange, needPicture);
            DialogResult = tmallExchange ? LoadRefuseReason() : DialogResult.Yes;
        }

        /// <summary>
        /// 查询售后单平台信息（WT_USR_T1433_216 查询），并从天猫获取拒绝原因
        /// </summary>
        private DialogResult LoadRefuseReason()
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            dic.Add("问题单号", Question.问题单编号);
            dic.Add("拒绝收货查询", "查询");
            ChangeGoodsBll changeGoods = new ChangeGoodsBll();
            // Platform information for the after-sale order is expected in the first row of
            // Tables[1].
            dsAfteServiceInfo = changeGoods.GetShopData(new DataSet(), Common.AfterService.拒绝收货, dic);
            if (dsAfteServiceInfo == null || dsAfteServiceInfo.Tables.Count < 2 || dsAfteServiceInfo.Tables[1].Rows.Count == 0)
            {
                MessageBox.Show("未查询到售后单信息！");
                return DialogResult.No;
            }
            DataRow row = dsAfteServiceInfo.Tables[1].Rows[0];
            // A msg column in that table means the query returned a message instead of data, so
            // the dialog does not open.
            if (dsAfteServiceInfo.Tables[1].Columns.Contains("msg"))
            {
                MessageBox.Show(row["msg"].ToString());
                return DialogResult.No;
            }
            // Stores the database name without its last character, so "abc1" becomes "abc", before
            // the row is passed to the reason request.
            row["主帐号"] = WFPConfig.getDBname().Substring(0, WFPConfig.getDBname().Length - 1);
            DataTable reasons = changeGoods.GetRefuseGoodsReason(row, Question.外部平台售后单号);
            // Only 操作结果 == 成功 in the first row counts as success; otherwise the platform's 错误描述 is
            // shown, or a generic message if it is empty.
            if (reasons == null || reasons.Rows.Count == 0 || reasons.Rows[0]["操作结果"].ToString() != "成功")
            {
                string msg = reasons != null && reasons.Rows.Count > 0 ? reasons.Rows[0]["错误描述"].ToString() : "";
                MessageBox.Show(msg == "" ? "获取拒绝原因失败！" : msg, "接口调用失败");
                return DialogResult.No;
            }
            foreach (DataRow reason in reasons.Rows)
            {
                cb_refuseReason.Items.Add(new Common.ComboxData { Text = reason["拒绝原因"].ToString(), Value = reason["拒绝原因编号"].ToString() });
            }
            // The table has at least one row here, because an empty result was rejected above.
            cb_refuseReason.SelectedIndex = 0;
            return DialogResult.Yes;
        }

        /// <summary>
        /// 按是否需要拒绝原因、凭证排列控件
        /// </summary>
        private void SetLayout(bool showReason, bool showPicture)
        {
            // y is a cursor moving down the form. Hidden blocks take no space, and each shown
            // block moves it down. With the designer values the text box ends at 40+111=151, so y
            // starts at 157.
            int y = RefuseTextbox.Bottom + 6;
            label2.Visible = cb_refuseReason.Visible = showReason;
            if (showReason)
            {
                cb_refuseReason.Top = y;
                // The 3-pixel offset lines the label text up with the combo box.
                label2.Top = y + 3;
                y = cb_refuseReason.Bottom + 10;
            }
            Checkbutton.Visible = pictureBox.Visible = showPicture;
            if (showPicture)
            {
                Checkbutton.Top = pictureBox.Top = y;
                y = pictureBox.Bottom + 10;
            }
            OKbutton.Top = Cancelbutton.Top = y;
            ClientSize = new Size(ClientSize.Width, OKbutton.Bottom + 15);
        }

        /// <summary>
        /// 确定（由各拒绝对话框重写）
        /// </summary>
        public virtual void OKbutton_Click(object sender, EventArgs e)
        {
            RefuseDetail = RefuseTextbox.Text.Trim();
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.Yes;
        }

        private void Cancelbutton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 打开时清掉构造时的 Yes（它只表示可以打开）：不点确定就关掉窗口不算确定
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            DialogResult = DialogResult.None;
            base.OnLoad(e);
        }

        /// <summary>
        /// 选择凭证图片（jpg/png/gif，不超过5M）
        /// </summary>
        private void Checkbutton_Click(object sender, EventArgs e)
        {
            openFileDialog1.Filter = "图片文件|*.jpg;*.png;*.gif";
            if (openFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // 5242880 bytes is 5×1024×1024.
                if (new FileInfo(openFileDialog1.FileName).Length > 5242880)
                {
                    MessageBox.Show("图片大小不能超过5M，请重新选择！");
                    return;
                }
                // filepath changes only after the image loads, so a rejected file keeps the
                // earlier choice.
                pictureBox.Load(openFileDialog1.FileName.Trim());
                filepath = openFileDialog1.FileName.Trim();
            }
        }

        #region 界面
        private Label label1;
        private Label label2;
        protected TextBox RefuseTextbox;
        protected ComboBox cb_refuseReason;
        protected PictureBox pictureBox;
        private Button Checkbutton;
        private Button OKbutton;
        private Button Cancelbutton;
        private OpenFileDialog openFileDialog1;

        /// <summary>
        /// These designer positions are overridden by SetLayout for the reason row, the picture row
        /// and the buttons.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.RefuseTextbox = new TextBox();
            this.cb_refuseReason = new ComboBox();
            this.pictureBox = new PictureBox();
            this.Checkbutton = new Button();
            this.OKbutton = new Button();
            this.Cancelbutton = new Button();
            this.openFileDialog1 = new OpenFileDialog();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new Point(94, 40);
            this.label1.Name = "label1";
            this.RefuseTextbox.Location = new Point(221, 40);
            this.RefuseTextbox.Multiline = true;
            this.RefuseTextbox.Name = "RefuseTextbox";
            this.RefuseTextbox.Size = new Size(185, 111);
            this.RefuseTextbox.TabIndex = 0;
            this.label2.AutoSize = true;
            this.label2.Location = new Point(94, 160);
            this.label2.Name = "label2";
            this.label2.Text = "拒绝原因";
            this.cb_refuseReason.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cb_refuseReason.Location = new Point(221, 157);
            this.cb_refuseReason.Name = "cb_refuseReason";
            this.cb_refuseReason.Size = new Size(185, 20);
            this.cb_refuseReason.TabIndex = 1;
            this.Checkbutton.Location = new Point(96, 203);
            this.Checkbutton.Name = "Checkbutton";
            this.Checkbutton.Size = new Size(75, 23);
            this.Checkbutton.TabIndex = 2;
            this.Checkbutton.Text = "选择凭证";
            this.Checkbutton.Click += new EventHandler(this.Checkbutton_Click);
            this.pictureBox.Location = new Point(221, 203);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new Size(185, 159);
            this.pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pictureBox.TabStop = false;
            this.OKbutton.Location = new Point(221, 387);
            this.OKbutton.Name = "OKbutton";
            this.OKbutton.Size = new Size(75, 23);
            this.OKbutton.TabIndex = 3;
            this.OKbutton.Text = "确定";
            this.OKbutton.Click += new EventHandler(this.OKbutton_Click);
            this.Cancelbutton.Location = new Point(331, 387);
            this.Cancelbutton.Name = "Cancelbutton";
            this.Cancelbutton.Size = new Size(75, 23);
            this.Cancelbutton.TabIndex = 4;
            this.Cancelbutton.Text = "取消";
            this.Cancelbutton.Click += new EventHandler(this.Cancelbutton_Click);
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(512, 428);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.RefuseTextbox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cb_refuseReason);
            this.Controls.Add(this.Checkbutton);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.OKbutton);
            this.Controls.Add(this.Cancelbutton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRefuse";
            this.StartPosition = FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
