namespace CallaTor.Controls
{
    partial class UCReissue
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

        /// <summary> 
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.gcReissueList = new DevExpress.XtraGrid.GridControl();
            this.gvReissueList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.btnReason = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.cmbReason = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.gvDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcDetail = new DevExpress.XtraGrid.GridControl();
            this.txtMemo = new System.Windows.Forms.RichTextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnReissue = new System.Windows.Forms.Button();
            this.btnSuit = new System.Windows.Forms.Button();
            this.btnSingle = new System.Windows.Forms.Button();
            this.btnBitchAdd = new System.Windows.Forms.Button();
            this.btnSelectAll = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gcReissueList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReissueList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDetail)).BeginInit();
            this.SuspendLayout();
            // 
            // gcReissueList
            // 
            this.gcReissueList.Location = new System.Drawing.Point(9, 186);
            this.gcReissueList.MainView = this.gvReissueList;
            this.gcReissueList.Name = "gcReissueList";
            this.gcReissueList.Size = new System.Drawing.Size(890, 127);
            this.gcReissueList.TabIndex = 0;
            this.gcReissueList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvReissueList});
            // 
            // gvReissueList
            // 
            this.gvReissueList.GridControl = this.gcReissueList;
            this.gvReissueList.Name = "gvReissueList";
            this.gvReissueList.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gvReissueList.OptionsSelection.MultiSelect = true;
            this.gvReissueList.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gvReissueList.OptionsView.ShowGroupPanel = false;
            this.gvReissueList.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvReissueList_RowCellClick);
            this.gvReissueList.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gvReissueList_CustomDrawRowIndicator);
            this.gvReissueList.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvReissueList_RowCellStyle);
            this.gvReissueList.CustomRowCellEditForEditing += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.gvReissueList_CustomRowCellEditForEditing);
            this.gvReissueList.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvReissueList_CellValueChanged);
            this.gvReissueList.ValidatingEditor += new DevExpress.XtraEditors.Controls.BaseContainerValidateEditorEventHandler(this.gvReissueList_ValidatingEditor);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(524, 431);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 7;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(362, 431);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(75, 23);
            this.btnSubmit.TabIndex = 6;
            this.btnSubmit.Text = "确认";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // btnReason
            // 
            this.btnReason.FlatAppearance.BorderSize = 0;
            this.btnReason.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReason.Image = global::CallaTor.Properties.Resources.blue添加;
            this.btnReason.Location = new System.Drawing.Point(651, 335);
            this.btnReason.Name = "btnReason";
            this.btnReason.Size = new System.Drawing.Size(35, 26);
            this.btnReason.TabIndex = 50;
            this.btnReason.UseVisualStyleBackColor = true;
            this.btnReason.Click += new System.EventHandler(this.btnReason_Click);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.ForeColor = System.Drawing.Color.Red;
            this.label7.Location = new System.Drawing.Point(643, 341);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 49;
            this.label7.Text = "*";
            // 
            // cmbReason
            // 
            this.cmbReason.FormattingEnabled = true;
            this.cmbReason.Location = new System.Drawing.Point(524, 338);
            this.cmbReason.Name = "cmbReason";
            this.cmbReason.Size = new System.Drawing.Size(121, 20);
            this.cmbReason.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(452, 341);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 40;
            this.label2.Text = "退换货原因";
            // 
            // gvDetail
            // 
            this.gvDetail.GridControl = this.gcDetail;
            this.gvDetail.Name = "gvDetail";
            this.gvDetail.OptionsBehavior.CopyToClipboardWithColumnHeaders = false;
            this.gvDetail.OptionsBehavior.Editable = false;
            this.gvDetail.OptionsSelection.MultiSelect = true;
            this.gvDetail.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gvDetail.OptionsView.ShowGroupPanel = false;
            this.gvDetail.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvDetail_RowCellClick);
            this.gvDetail.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gvDetail_CustomDrawRowIndicator);
            this.gvDetail.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvDetail_RowCellStyle);
            this.gvDetail.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gvDetail_ColumnWidthChanged);
            this.gvDetail.ColumnPositionChanged += new System.EventHandler(this.gvDetail_ColumnPositionChanged);
            this.gvDetail.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gvDetail_MouseDown);
            // 
            // gcDetail
            // 
            this.gcDetail.Location = new System.Drawing.Point(9, 24);
            this.gcDetail.MainView = this.gvDetail;
            this.gcDetail.Name = "gcDetail";
            this.gcDetail.Size = new System.Drawing.Size(890, 127);
            this.gcDetail.TabIndex = 3;
            this.gcDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvDetail});
            // 
            // txtMemo
            // 
            this.txtMemo.Location = new System.Drawing.Point(9, 338);
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.Size = new System.Drawing.Size(430, 78);
            this.txtMemo.TabIndex = 4;
            this.txtMemo.Text = "";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(9, 318);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 35;
            this.label1.Text = "备注";
            // 
            // btnReissue
            // 
            this.btnReissue.FlatAppearance.BorderSize = 0;
            this.btnReissue.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnReissue.Location = new System.Drawing.Point(9, 161);
            this.btnReissue.Name = "btnReissue";
            this.btnReissue.Size = new System.Drawing.Size(93, 23);
            this.btnReissue.TabIndex = 2;
            this.btnReissue.Text = "添加补发产品";
            this.btnReissue.UseVisualStyleBackColor = true;
            this.btnReissue.Click += new System.EventHandler(this.btnReissue_Click);
            // 
            // btnSuit
            // 
            this.btnSuit.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSuit.FlatAppearance.BorderSize = 0;
            this.btnSuit.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSuit.Location = new System.Drawing.Point(84, 1);
            this.btnSuit.Name = "btnSuit";
            this.btnSuit.Size = new System.Drawing.Size(75, 23);
            this.btnSuit.TabIndex = 1;
            this.btnSuit.Text = "套装显示";
            this.btnSuit.UseVisualStyleBackColor = true;
            this.btnSuit.Click += new System.EventHandler(this.btnSuit_Click);
            // 
            // btnSingle
            // 
            this.btnSingle.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btnSingle.FlatAppearance.BorderSize = 0;
            this.btnSingle.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSingle.Location = new System.Drawing.Point(9, 1);
            this.btnSingle.Name = "btnSingle";
            this.btnSingle.Size = new System.Drawing.Size(75, 23);
            this.btnSingle.TabIndex = 0;
            this.btnSingle.Text = "单品显示";
            this.btnSingle.UseVisualStyleBackColor = true;
            this.btnSingle.Click += new System.EventHandler(this.btnSingle_Click);
            // 
            // btnBitchAdd
            // 
            this.btnBitchAdd.Location = new System.Drawing.Point(225, 0);
            this.btnBitchAdd.Name = "btnBitchAdd";
            this.btnBitchAdd.Size = new System.Drawing.Size(75, 23);
            this.btnBitchAdd.TabIndex = 52;
            this.btnBitchAdd.Text = "批量添加";
            this.btnBitchAdd.UseVisualStyleBackColor = true;
            this.btnBitchAdd.Click += new System.EventHandler(this.btnBitchAdd_Click);
            // 
            // btnSelectAll
            // 
            this.btnSelectAll.Location = new System.Drawing.Point(163, 0);
            this.btnSelectAll.Name = "btnSelectAll";
            this.btnSelectAll.Size = new System.Drawing.Size(60, 23);
            this.btnSelectAll.TabIndex = 53;
            this.btnSelectAll.Text = "全选";
            this.btnSelectAll.UseVisualStyleBackColor = true;
            this.btnSelectAll.Click += new System.EventHandler(this.btnSelectAll_Click);
            // 
            // UCReissue
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btnBitchAdd);
            this.Controls.Add(this.btnSelectAll);
            this.Controls.Add(this.gcReissueList);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.btnReason);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.cmbReason);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txtMemo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.gcDetail);
            this.Controls.Add(this.btnReissue);
            this.Controls.Add(this.btnSuit);
            this.Controls.Add(this.btnSingle);
            this.Name = "UCReissue";
            this.Size = new System.Drawing.Size(920, 489);
            this.Load += new System.EventHandler(this.UCReissue_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcReissueList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvReissueList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcDetail)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gcReissueList;
        private DevExpress.XtraGrid.Views.Grid.GridView gvReissueList;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnSubmit;
        private System.Windows.Forms.Button btnReason;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbReason;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraGrid.Views.Grid.GridView gvDetail;
        private DevExpress.XtraGrid.GridControl gcDetail;
        private System.Windows.Forms.RichTextBox txtMemo;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnReissue;
        private System.Windows.Forms.Button btnSuit;
        private System.Windows.Forms.Button btnSingle;
        private System.Windows.Forms.Button btnBitchAdd;
        private System.Windows.Forms.Button btnSelectAll;
    }
}
