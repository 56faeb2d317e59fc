/*
 * Shows a dialog for agreeing to a return or exchange: the seller picks a return address and, on
 * Tmall, who pays freight. The constructor loads the addresses and the ticket's API row for the
 * question number, fills and sizes the combo box, and returns No when the query reports an error.
 * The OK click fills a copy of that row and calls the platform's agree-return API or, for 换货, the
 * exchange API plus a system-state update. It also logs the call. Results go to the public fields
 * success, describe and the two address fields, and the dialog always closes with Yes, so callers
 * must read success.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Zendazo_TaoBaoApiBase;
using CallaTor.Helper;
using CallaTor.Server.BLL;
using EDBPOC.Helper;
using wfp.classlibrary;

namespace CallaTor.Views
{
    public class SellerAddress : Form
    {
        /// <summary>
        /// Platform type; 有赞 selects the YouZan API, and 天猫 can show the freight choice.
        /// </summary>
        public string dataSource;
        /// <summary>
        /// "换货" selects the exchange path; any other value agrees to a return.
        /// </summary>
        public string type;
        private Label label1;
        private ComboBox AddressComboBox;
        private Button btn_OK;
        private Label label2;
        private RadioButton radioButton1;
        private RadioButton radioButton2;
        private Label label3;
        private GroupBox gpb;
        private string QuestionNum = "";
        public string 卖家收货地址 = "";
        public string 卖家收货地址编号 = "";
        /// <summary>
        /// Row 0 of this table is the template for each API request; it is copied again on every
        /// click.
        /// </summary>
        private DataTable 问题单接口信息 = new DataTable();
        public bool success = false;
        public string describe = "";
        private System.ComponentModel.IContainer components = null;

        public SellerAddress(string QuestionNum_ ,string dataSource,out DialogResult restult,string type)
        {
            this.dataSource = dataSource;
            this.type = type;
            QuestionNum = QuestionNum_;
            InitializeComponent();
            AgreeRefundBll bll = new AgreeRefundBll();
            // The freight-bearer controls are shown only for 天猫 when the setting returned by
            // GetSelectedPayFare is true.
            if (dataSource == "天猫" && bll.GetSelectedPayFare())
            {
                gpb.Visible = true;
                radioButton1.Visible = true;
                radioButton2.Visible = true;
                label2.Visible = true;
                label3.Visible = true;

            }
            // Yes is the default, even when the query returns too few tables and the combo box
            // stays empty.
            restult = DialogResult.Yes;
            Dictionary<string, string> 查询条件 = new Dictionary<string, string>();
            查询条件.Add("问题单号", QuestionNum_);
            AgreeReturnGoodsBll bll_ = new AgreeReturnGoodsBll();
            DataSet ds = bll_.QueryAgreeReturnGoods(查询条件);
            if (ds != null && ds.Tables.Count > 1)
            {
                // A fourth table with a msg column signals an error; its first cell is shown and
                // the early return also skips setting the form icon.
                if (ds.Tables.Count > 3 && ds.Tables[3].Columns.Contains("msg"))
                {
                    MessageBox.Show(ds.Tables[3].Rows[0][0].ToString());
                    restult = DialogResult.No;
                    return;
                }
                AddressComboBox.DataSource = ds.Tables[1];
                AddressComboBox.DisplayMember = "卖家退货地址";
                AddressComboBox.ValueMember = "退货地址编号";
                AddressComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                // A copy is kept so that later edits leave the query result untouched.
                问题单接口信息 = ds.Tables[2].Copy();
                int max = 0;
                int item = 0;
                Graphics g = AddressComboBox.CreateGraphics();
                // Sizes the box to the widest address, with a floor of 200 pixels. A widest width
                // of 150 gives a combo of 210 and a form of 410; a width of 320 gives 330 and 530.
                for (int i = 0; i < ds.Tables[1].Rows.Count; i++)
                {
                    item = (int)g.MeasureString(ds.Tables[1].Rows[i]["卖家退货地址"].ToString(), this.AddressComboBox.Font).Width;
                    if (item > max)
                        max = item;
                }
                g.Dispose();
                max = max < 200 ? 200 : max;
                AddressComboBox.Width = max + 10;
                this.Width = 200 + max + 10;

                QuestionNum = QuestionNum_;

                AddressComboBox.DropDownWidth = 1;

            }
            ZendazoPublic.SetFormICO(this);
        }

        private void button1_Click(object sender, EventArgs e)
        {
            try
            {
                卖家收货地址 = AddressComboBox.Text.Trim();
                卖家收货地址编号 = AddressComboBox.SelectedValue.ToString().Trim();
                if (string.IsNullOrEmpty(卖家收货地址))
                {
                    MessageBox.Show("请选择卖家收货地址");
                    return;
                }
                // Working on a fresh copy lets repeated clicks add 邮费承担方 and 问题单号 without hitting
                // columns that already exist.
                DataTable 接口信息 = 问题单接口信息.Copy();
                接口信息.Columns.Add("邮费承担方", Type.GetType("System.String"));
                DataRow dr = 接口信息.Rows[0];
                dr.BeginEdit();
                dr["平台类型"] = dataSource;
                dr["卖家退货地址"] = 卖家收货地址;
                dr["卖家收货地址编号"] = 卖家收货地址编号;
                dr["主帐号"] = WFPConfig.getDBname().Substring(0, WFPConfig.getDBname().Length - 1);
                // Sends 1 when 买家承担 is checked. That button starts checked, so platforms with
                // hidden controls always send 1.
                dr["邮费承担方"] = radioButton1.Checked?1:0;
                dr.EndEdit();
                DataTable ds =new DataTable();
                if (type != "换货")
                {
                    // Only 有赞 uses its own API; every other platform goes through
                    // TaoBaoAfterSales.
                    if (dataSource != "有赞")
                    {
                        TaoBaoAfterSales tiao = new TaoBaoAfterSales();
                        ds = tiao.AgreeReturn(dr, dr);
                    }
                    else
                    {
                        Zendazo_YouZan.YouZanAfterSales youzan = new Zendazo_YouZan.YouZanAfterSales();
                        ds = youzan.AgreeReturn(dr, dr);
                    }
                    if (ds != null && ds.Rows.Count > 0 && ds.Columns.Contains("是否成功") && ds.Columns.Contains("描述"))
                    {
                        if (ds.Rows[0]["是否成功"].ToString().Contains("成功"))
                        {
                            success = true;
                        }
                        else
                        {
                            success = false;
                            // describe keeps 描述 or else 英文描述; the fixed fallback text is only
                            // displayed and is not stored.
                            describe = ds.Rows[0]["描述"].ToString() == "" ? ds.Rows[0]["英文描述"].ToString() : ds.Rows[0]["描述"].ToString();
                            MessageBox.Show(describe.Trim() == "" ? "接口调用错误，返回错误消息为空" : describe, "接口调用失败");
                        }
                    }
                }
                else
                {
                    ChangeGoodsBll bll = new ChangeGoodsBll();
                    // The exchange call takes the refund number from the row and the chosen
                    // address number.
                    ds = bll.AgrreChangeGoods(dr, dr["退款编号"].ToString(),卖家收货地址编号);
                    if (ds != null && ds.Rows.Count > 0 && ds.Columns.Contains("操作结果") && ds.Columns.Contains("原始返回结果"))
                    {
                        // API success alone is not enough: success turns false again if the state
                        // update's 提示 lacks 成功, and no message is shown then.
                        if (ds.Rows[0]["操作结果"].ToString().Contains("成功"))
                        {
                            success = true;
                            //改变系统状态
                            AgreeRefundBll bll1 = new AgreeRefundBll();
                            接口信息.Columns.Add("问题单号", Type.GetType("System.String"));
                            接口信息.Rows[0]["问题单号"] = QuestionNum;

                            DataSet ds_Post = new DataSet();
                            ds_Post.Tables.Add(接口信息.Copy());
                            DataSet dsUpdata = bll1.AgreeChange(ds_Post);

                            if (dsUpdata != null && dsUpdata.Tables.Count > 1 && dsUpdata.Tables[1].Rows.Count > 0 &&
                                dsUpdata.Tables[1].Rows[0]["提示"].ToString().Contains("成功"))
                            {
                                success = true;
                            }
                            else
                            {
                                success = false;

                            }
                        }
                        else
                        {
                            success = false;

                            describe = ds.Rows[0]["原始返回结果"].ToString();
                            MessageBox.Show(describe.Trim() == "" ? "接口调用错误，返回错误消息为空" : describe, "接口调用失败");
                        }
                    }
                    
                }
                Common common = new Common();
                // The log entry depends on type and is written for both paths with the request row
                // and the API reply.
                common.AddLogs(type == "换货" ? Common.AfterService.同意换货 : Common.AfterService.同意退货, dr, ds);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());
            }
            // Runs after success, failure and caught exceptions alike, so Yes only means the
            // dialog finished.
            DialogResult = DialogResult.Yes;
        }

        private void radioButton2_CheckedChanged(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.AddressComboBox = new System.Windows.Forms.ComboBox();
            this.btn_OK = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.radioButton1 = new System.Windows.Forms.RadioButton();
            this.radioButton2 = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.gpb = new System.Windows.Forms.GroupBox();
            this.gpb.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(59, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "卖家退货地址";
            // 
            // AddressComboBox
            // 
            this.AddressComboBox.FormattingEnabled = true;
            this.AddressComboBox.Location = new System.Drawing.Point(160, 46);
            this.AddressComboBox.Name = "AddressComboBox";
            this.AddressComboBox.Size = new System.Drawing.Size(241, 20);
            this.AddressComboBox.TabIndex = 1;
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(204, 109);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(91, 23);
            this.btn_OK.TabIndex = 2;
            this.btn_OK.Text = "确定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.button1_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(59, 80);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "运费承担方";
            this.label2.Visible = false;
            // 
            // radioButton1
            // 
            this.radioButton1.AutoSize = true;
            this.radioButton1.Checked = true;
            this.radioButton1.Location = new System.Drawing.Point(15, 9);
            this.radioButton1.Name = "radioButton1";
            this.radioButton1.Size = new System.Drawing.Size(71, 16);
            this.radioButton1.TabIndex = 4;
            this.radioButton1.TabStop = true;
            this.radioButton1.Text = "买家承担";
            this.radioButton1.UseVisualStyleBackColor = true;
            this.radioButton1.Visible = false;
            // 
            // radioButton2
            // 
            this.radioButton2.AutoSize = true;
            this.radioButton2.Location = new System.Drawing.Point(108, 9);
            this.radioButton2.Name = "radioButton2";
            this.radioButton2.Size = new System.Drawing.Size(71, 16);
            this.radioButton2.TabIndex = 5;
            this.radioButton2.Text = "卖家承担";
            this.radioButton2.UseVisualStyleBackColor = true;
            this.radioButton2.Visible = false;
            this.radioButton2.CheckedChanged += new System.EventHandler(this.radioButton2_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(130, 80);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(11, 12);
            this.label3.TabIndex = 6;
            this.label3.Text = "*";
            this.label3.Visible = false;
            // 
            // gpb
            // 
            this.gpb.Controls.Add(this.radioButton2);
            this.gpb.Controls.Add(this.radioButton1);
            this.gpb.Location = new System.Drawing.Point(160, 72);
            this.gpb.Name = "gpb";
            this.gpb.Size = new System.Drawing.Size(241, 31);
            this.gpb.TabIndex = 7;
            this.gpb.TabStop = false;
            this.gpb.Visible = false;
            // 
            // SellerAddress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(418, 146);
            this.Controls.Add(this.gpb);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_OK);
            this.Controls.Add(this.AddressComboBox);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SellerAddress";
            this.Text = "同意退货";
            this.gpb.ResumeLayout(false);
            this.gpb.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
