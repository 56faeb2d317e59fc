namespace CallaTor.Controls
{
    partial class UCRefunds
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.btnSingle = new System.Windows.Forms.Button();
            this.btnSuit = new System.Windows.Forms.Button();
            this.gcDetail = new DevExpress.XtraGrid.GridControl();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.label1 = new System.Windows.Forms.Label();
            this.txtMemo = new System.Windows.Forms.RichTextBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnReason = new System.Windows.Forms.Button();
            this.txtExpressCost = new System.Windows.Forms.TextBox();
            this.txtExpressCo = new System.Windows.Forms.TextBox();
            this.txtMoneyTotal = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.cmbReason = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtExpressBill = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.btnRefundType = new System.Windows.Forms.Button();
            this.txtRefundDescribe = new System.Windows.Forms.TextBox();
            this.txtRefundMoney = new System.Windows.Forms.TextBox();
            this.cmbRefundType = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.gcDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSingle
            // 
            this.btnSingle.BackColor = System.Drawing.Color.WhiteSmoke;
            this.btnSingle.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSingle.FlatAppearance.BorderSize = 0;
            this.btnSingle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSingle.Location = new System.Drawing.Point(9, -1);
            this.btnSingle.Name = "btnSingle";
            this.btnSingle.Size = new System.Drawing.Size(75, 23);
            this.btnSingle.TabIndex = 0;
            this.btnSingle.Text = "单品显示";
            this.btnSingle.UseVisualStyleBackColor = false;
            this.btnSingle.Click += new System.EventHandler(this.btnSingle_Click);
            // 
            // btnSuit
            // 
            this.btnSuit.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSuit.FlatAppearance.BorderSize = 0;
            this.btnSuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSuit.Location = new System.Drawing.Point(84, -1);
            this.btnSuit.Name = "btnSuit";
            this.btnSuit.Size = new System.Drawing.Size(75, 23);
            this.btnSuit.TabIndex = 1;
            this.btnSuit.Text = "套装显示";
            this.btnSuit.UseVisualStyleBackColor = true;
            this.btnSuit.Click += new System.EventHandler(this.btnSuit_Click);
            // 
            // gcDetail
            // 
            this.gcDetail.Location = new System.Drawing.Point(9, 22);
            this.gcDetail.MainView = this.gvDetail;
            this.gcDetail.Name = "gcDetail";
            this.gcDetail.Size = new System.Drawing.Size(890, 127);
            this.gcDetail.TabIndex = 2;
            this.gcDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetail});
            // 
            // gvDetail
            // 
            this.gvDetail.GridControl = this.gcDetail;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gvDetail.OptionsSelection.MultiSelect = true;
            this.gvDetail.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gvDetail_CustomDrawRowIndicator);
            this.gvDetail.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvDetail_RowCellStyle);
            this.gvDetail.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvDetail_CustomRowCellEditForEditing);
            this.gvDetail.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gvDetail_ColumnWidthChanged);
            this.gvDetail.ColumnPositionChanged += new System.EventHandler(this.gvDetail_ColumnPositionChanged);
            this.gvDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvDetail_CellValueChanged);
            this.gvDetail.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvDetail_ValidatingEditor);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 155);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "备注";
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(9, 175);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(430, 130);
            this.txtMemo.TabIndex = 3;
            this.txtMemo.Text = "";
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(524, 317);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(364, 317);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 9;
            this.btnSubmit.Text = "确认";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnReason
            // 
            this.btnReason.FlatAppearance.BorderSize = 0;
            this.btnReason.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReason.Image = global::CallaTor.Properties.Resources.blue添加;
            this.btnReason.Location = new System.Drawing.Point(658, 169);
            this.btnReason.Name = "btnReason";
            this.btnReason.Size = new System.Drawing.Size(35, 26);
            this.btnReason.TabIndex = 41;
            this.btnReason.UseVisualStyleBackColor = true;
            this.btnReason.Click += new System.EventHandler(this.btnReason_Click);
            // 
            // txtExpressCost
            // 
            this.txtExpressCost.Location = new System.Drawing.Point(524, 228);
            this.txtExpressCost.Name = "txtExpressCost";
            this.txtExpressCost.Size = new System.Drawing.Size(121, 21);
            this.txtExpressCost.TabIndex = 8;
            this.txtExpressCost.TextChanged += new System.EventHandler(this.txtExpressCost_TextChanged);
            this.txtExpressCost.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtExpressCost_KeyPress);
            // 
            // txtExpressCo
            // 
            this.txtExpressCo.Location = new System.Drawing.Point(524, 284);
            this.txtExpressCo.Name = "txtExpressCo";
            this.txtExpressCo.Size = new System.Drawing.Size(121, 21);
            this.txtExpressCo.TabIndex = 7;
            // 
            // txtMoneyTotal
            // 
            this.txtMoneyTotal.Location = new System.Drawing.Point(524, 200);
            this.txtMoneyTotal.Name = "txtMoneyTotal";
            this.txtMoneyTotal.ReadOnly = true;
            this.txtMoneyTotal.Size = new System.Drawing.Size(121, 21);
            this.txtMoneyTotal.TabIndex = 6;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(445, 289);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(77, 12);
            this.label6.TabIndex = 35;
            this.label6.Text = "退回快递公司";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(476, 232);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(41, 12);
            this.label4.TabIndex = 32;
            this.label4.Text = "退运费";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(445, 259);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(77, 12);
            this.label5.TabIndex = 30;
            this.label5.Text = "退回快递单号";
            // 
            // cmbReason
            // 
            this.cmbReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbReason.FormattingEnabled = true;
            this.cmbReason.Location = new System.Drawing.Point(524, 171);
            this.cmbReason.Name = "cmbReason";
            this.cmbReason.Size = new System.Drawing.Size(121, 20);
            this.cmbReason.TabIndex = 4;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(452, 205);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 34;
            this.label3.Text = "退款总金额";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(452, 175);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 33;
            this.label2.Text = "退换货原因";
            // 
            // txtExpressBill
            // 
            this.txtExpressBill.Location = new System.Drawing.Point(524, 255);
            this.txtExpressBill.Name = "txtExpressBill";
            this.txtExpressBill.Size = new System.Drawing.Size(121, 21);
            this.txtExpressBill.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(646, 175);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 50;
            this.label7.Text = "*";
            // 
            // btnRefundType
            // 
            this.btnRefundType.FlatAppearance.BorderSize = 0;
            this.btnRefundType.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefundType.Image = global::CallaTor.Properties.Resources.blue添加;
            this.btnRefundType.Location = new System.Drawing.Point(899, 167);
            this.btnRefundType.Name = "btnRefundType";
            this.btnRefundType.Size = new System.Drawing.Size(35, 26);
            this.btnRefundType.TabIndex = 57;
            this.btnRefundType.UseVisualStyleBackColor = true;
            this.btnRefundType.Click += new System.EventHandler(this.btnRefundType_Click);
            // 
            // txtRefundDescribe
            // 
            this.txtRefundDescribe.Location = new System.Drawing.Point(778, 231);
            this.txtRefundDescribe.MaxLength = 255;
            this.txtRefundDescribe.Multiline = true;
            this.txtRefundDescribe.Name = "txtRefundDescribe";
            this.txtRefundDescribe.Size = new System.Drawing.Size(121, 74);
            this.txtRefundDescribe.TabIndex = 52;
            // 
            // txtRefundMoney
            // 
            this.txtRefundMoney.Location = new System.Drawing.Point(778, 202);
            this.txtRefundMoney.MaxLength = 10;
            this.txtRefundMoney.Name = "txtRefundMoney";
            this.txtRefundMoney.Size = new System.Drawing.Size(121, 21);
            this.txtRefundMoney.TabIndex = 53;
            this.txtRefundMoney.TextChanged += new System.EventHandler(this.txtRefundMoney_TextChanged);
            this.txtRefundMoney.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtRefundMoney_KeyPress);
            // 
            // cmbRefundType
            // 
            this.cmbRefundType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRefundType.FormattingEnabled = true;
            this.cmbRefundType.Location = new System.Drawing.Point(778, 171);
            this.cmbRefundType.Name = "cmbRefundType";
            this.cmbRefundType.Size = new System.Drawing.Size(121, 20);
            this.cmbRefundType.TabIndex = 51;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(696, 234);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(77, 12);
            this.label10.TabIndex = 54;
            this.label10.Text = "额外退款说明";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(696, 205);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(77, 12);
            this.label9.TabIndex = 55;
            this.label9.Text = "额外退款金额";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(696, 175);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(77, 12);
            this.label8.TabIndex = 56;
            this.label8.Text = "额外退款类型";
            // 
            // UCRefunds
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnRefundType);
            this.Controls.Add(this.txtRefundDescribe);
            this.Controls.Add(this.txtRefundMoney);
            this.Controls.Add(this.cmbRefundType);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txtExpressBill);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.btnReason);
            this.Controls.Add(this.txtExpressCost);
            this.Controls.Add(this.txtExpressCo);
            this.Controls.Add(this.txtMoneyTotal);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.cmbReason);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gcDetail);
            this.Controls.Add(this.btnSuit);
            this.Controls.Add(this.btnSingle);
            this.Name = "UCRefunds";
            this.Size = new System.Drawing.Size(938, 351);
            this.Load += new System.EventHandler(this.UCRefunds_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnSingle;
        private System.Windows.Forms.Button btnSuit;
        private DevExpress.XtraGrid.GridControl gcDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox txtMemo;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnReason;
        private System.Windows.Forms.TextBox txtExpressCost;
        private System.Windows.Forms.TextBox txtExpressCo;
        private System.Windows.Forms.TextBox txtMoneyTotal;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cmbReason;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtExpressBill;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnRefundType;
        private System.Windows.Forms.TextBox txtRefundDescribe;
        private System.Windows.Forms.TextBox txtRefundMoney;
        private System.Windows.Forms.ComboBox cmbRefundType;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
    }
}
