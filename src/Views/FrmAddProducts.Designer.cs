namespace CallaTor.Views
{
    partial class FrmAddProducts
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.gc_products = new DevExpress.XtraGrid.GridControl();
            this.gv_products = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gc_questionDetail = new DevExpress.XtraGrid.GridControl();
            this.gv_questionDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.btn_Serch = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.splitContainerControl3 = new DevExpress.XtraEditors.SplitContainerControl();
            this.btn_OK = new System.Windows.Forms.Button();
            this.cb_condition = new System.Windows.Forms.ComboBox();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.tb_condition = new System.Windows.Forms.TextBox();
            ((System.ComponentModel.ISupportInitialize)(this.gc_products)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_products)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_questionDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_questionDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3)).BeginInit();
            this.splitContainerControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            this.SuspendLayout();
            // 
            // gc_products
            // 
            this.gc_products.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_products.Location = new System.Drawing.Point(0, 0);
            this.gc_products.MainView = this.gv_products;
            this.gc_products.Name = "gc_products";
            this.gc_products.Size = new System.Drawing.Size(1083, 229);
            this.gc_products.TabIndex = 0;
            this.gc_products.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_products});
            // 
            // gv_products
            // 
            this.gv_products.GridControl = this.gc_products;
            this.gv_products.Name = "gv_products";
            this.gv_products.OptionsSelection.MultiSelect = true;
            this.gv_products.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gv_products.OptionsView.ShowGroupPanel = false;
            this.gv_products.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gv_products_CustomDrawRowIndicator);
            this.gv_products.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gv_products_RowCellStyle);
            this.gv_products.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gv_products_MouseDown);
            // 
            // gc_questionDetail
            // 
            this.gc_questionDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_questionDetail.Location = new System.Drawing.Point(0, 0);
            this.gc_questionDetail.MainView = this.gv_questionDetail;
            this.gc_questionDetail.Name = "gc_questionDetail";
            this.gc_questionDetail.Size = new System.Drawing.Size(1083, 245);
            this.gc_questionDetail.TabIndex = 1;
            this.gc_questionDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_questionDetail});
            // 
            // gv_questionDetail
            // 
            this.gv_questionDetail.GridControl = this.gc_questionDetail;
            this.gv_questionDetail.Name = "gv_questionDetail";
            this.gv_questionDetail.OptionsSelection.MultiSelect = true;
            this.gv_questionDetail.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.gv_questionDetail.OptionsView.ShowGroupPanel = false;
            this.gv_questionDetail.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gv_questionDetail_RowCellClick);
            this.gv_questionDetail.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(this.gv_questionDetail_CustomDrawRowIndicator);
            this.gv_questionDetail.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gv_questionDetail_RowCellStyle);
            this.gv_questionDetail.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gv_questionDetail_FocusedRowChanged);
            this.gv_questionDetail.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gv_questionDetail_CellValueChanged);
            // 
            // btn_Serch
            // 
            this.btn_Serch.Location = new System.Drawing.Point(317, 9);
            this.btn_Serch.Name = "btn_Serch";
            this.btn_Serch.Size = new System.Drawing.Size(75, 23);
            this.btn_Serch.TabIndex = 2;
            this.btn_Serch.Text = "查  询";
            this.btn_Serch.UseVisualStyleBackColor = true;
            this.btn_Serch.Click += new System.EventHandler(this.btn_Serch_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Location = new System.Drawing.Point(791, 7);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(75, 23);
            this.btn_Cancel.TabIndex = 1;
            this.btn_Cancel.Text = "取  消";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // splitContainerControl3
            // 
            this.splitContainerControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl3.Horizontal = false;
            this.splitContainerControl3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl3.Name = "splitContainerControl3";
            this.splitContainerControl3.Panel1.Controls.Add(this.gc_questionDetail);
            this.splitContainerControl3.Panel1.Text = "Panel1";
            this.splitContainerControl3.Panel2.Controls.Add(this.btn_Cancel);
            this.splitContainerControl3.Panel2.Controls.Add(this.btn_OK);
            this.splitContainerControl3.Panel2.Text = "Panel2";
            this.splitContainerControl3.Size = new System.Drawing.Size(1083, 292);
            this.splitContainerControl3.SplitterPosition = 245;
            this.splitContainerControl3.TabIndex = 0;
            this.splitContainerControl3.Text = "splitContainerControl3";
            // 
            // btn_OK
            // 
            this.btn_OK.Location = new System.Drawing.Point(699, 7);
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.Size = new System.Drawing.Size(75, 23);
            this.btn_OK.TabIndex = 0;
            this.btn_OK.Text = "确  定";
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.Click += new System.EventHandler(this.btn_OK_Click);
            // 
            // cb_condition
            // 
            this.cb_condition.FormattingEnabled = true;
            this.cb_condition.Items.AddRange(new object[] {
            "条形码",
            "备用条形码",
            "产品名称",
            "产品编号"});
            this.cb_condition.Location = new System.Drawing.Point(22, 12);
            this.cb_condition.Name = "cb_condition";
            this.cb_condition.Size = new System.Drawing.Size(121, 22);
            this.cb_condition.TabIndex = 1;
            this.cb_condition.Text = "条形码";
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.splitContainerControl2);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.splitContainerControl3);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(1083, 575);
            this.splitContainerControl1.SplitterPosition = 278;
            this.splitContainerControl1.TabIndex = 1;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.btn_Serch);
            this.splitContainerControl2.Panel1.Controls.Add(this.cb_condition);
            this.splitContainerControl2.Panel1.Controls.Add(this.tb_condition);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            this.splitContainerControl2.Panel2.Controls.Add(this.gc_products);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(1083, 278);
            this.splitContainerControl2.SplitterPosition = 44;
            this.splitContainerControl2.TabIndex = 0;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // tb_condition
            // 
            this.tb_condition.Location = new System.Drawing.Point(149, 12);
            this.tb_condition.MaxLength = 50;
            this.tb_condition.Name = "tb_condition";
            this.tb_condition.Size = new System.Drawing.Size(143, 22);
            this.tb_condition.TabIndex = 0;
            this.tb_condition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_condition_KeyDown);
            // 
            // FrmAddProducts
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1083, 575);
            this.Controls.Add(this.splitContainerControl1);
            this.Name = "FrmAddProducts";
            this.Text = "添加产品";
            this.Load += new System.EventHandler(this.FrmAddProducts_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gc_products)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_products)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_questionDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_questionDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3)).EndInit();
            this.splitContainerControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.GridControl gc_products;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_products;
        
        private DevExpress.XtraGrid.GridControl gc_questionDetail;
        private DevExpress.XtraGrid.Views.Grid.GridView gv_questionDetail;
        private System.Windows.Forms.Button btn_Serch;
        private System.Windows.Forms.Button btn_Cancel;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl3;
        private System.Windows.Forms.Button btn_OK;
        private System.Windows.Forms.ComboBox cb_condition;
        private System.Windows.Forms.TextBox tb_condition;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
        private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
    }
}
