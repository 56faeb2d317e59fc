namespace CallaTor
{
    partial class MainSerchView
    {
        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar2 = new DevExpress.XtraBars.Bar();
            this.bar3 = new DevExpress.XtraBars.Bar();
            this.barAndDockingController1 = new DevExpress.XtraBars.BarAndDockingController(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.bbiAdd = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem1 = new DevExpress.XtraBars.BarStaticItem();
            this.barAgreeToReturn = new DevExpress.XtraBars.BarButtonItem();
            this.barRefuseToReturn = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem2 = new DevExpress.XtraBars.BarStaticItem();
            this.barAgreeToRefund = new DevExpress.XtraBars.BarButtonItem();
            this.barRefuseToRefund = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem3 = new DevExpress.XtraBars.BarStaticItem();
            this.barReturnGoods = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem4 = new DevExpress.XtraBars.BarStaticItem();
            this.barSava = new DevExpress.XtraBars.BarButtonItem();
            this.barCancel = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem1 = new DevExpress.XtraBars.BarButtonItem();
            this.barStaticItem5 = new DevExpress.XtraBars.BarStaticItem();
            this.barExtraRefunds = new DevExpress.XtraBars.BarButtonItem();
            this.barRefuseReceive = new DevExpress.XtraBars.BarButtonItem();
            this.barBatchChangeGoods = new DevExpress.XtraBars.BarButtonItem();
            this.bar_export = new DevExpress.XtraBars.BarButtonItem();
            this.barManager2 = new DevExpress.XtraBars.BarManager(this.components);
            this.bar4 = new DevExpress.XtraBars.Bar();
            this.bar5 = new DevExpress.XtraBars.Bar();
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl4 = new DevExpress.XtraBars.BarDockControl();
            this.barBackProduct = new DevExpress.XtraBars.BarButtonItem();
            this.barExchangProduct = new DevExpress.XtraBars.BarButtonItem();
            this.barReissue = new DevExpress.XtraBars.BarButtonItem();
            this.barDetailSave = new DevExpress.XtraBars.BarButtonItem();
            this.barbDetailDelete = new DevExpress.XtraBars.BarButtonItem();
            this.splitContainerControl = new DevExpress.XtraEditors.SplitContainerControl();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_afterSalesType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_onlineState = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lb_shop = new System.Windows.Forms.Label();
            this.checkedComboBoxEdit1 = new wfp.classlibrary.WFPDictSelect();
            this.label7 = new System.Windows.Forms.Label();
            this.cb_OrderFrom = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label8 = new System.Windows.Forms.Label();
            this.cb_ReturnState = new DevExpress.XtraEditors.ComboBoxEdit();
            this.label6 = new System.Windows.Forms.Label();
            this.cb_IsReturnState = new DevExpress.XtraEditors.ComboBoxEdit();
            this.时间类型 = new System.Windows.Forms.Label();
            this.cb_DateType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.dateEditBegin = new DevExpress.XtraEditors.DateEdit();
            this.label5 = new System.Windows.Forms.Label();
            this.dateEditEnd = new DevExpress.XtraEditors.DateEdit();
            this.label3 = new System.Windows.Forms.Label();
            this.comboBox1 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cb_condition = new DevExpress.XtraEditors.ComboBoxEdit();
            this.tb_serchValue = new System.Windows.Forms.TextBox();
            this.btn_serch = new System.Windows.Forms.Button();
            this.lb_prompt = new System.Windows.Forms.Label();
            this.splitContainerControlWin641 = new DevExpress.XtraCharts.Wizard.SplitContainerControlWin64();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.grdQuestionaryList1 = new DevExpress.XtraGrid.GridControl();
            this.gvQuestionaryList1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.ucPaging1 = new wfp.classlibrary.WFPC_Pager();
            this.splitContainerControl3 = new DevExpress.XtraEditors.SplitContainerControl();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.gc_productList = new DevExpress.XtraGrid.GridControl();
            this.gv_productList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.NameTHB = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.产品编号 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.产品名称 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.软件品名 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.软件规格 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.条形码 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.订货数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.可退数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.申请退换补数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.实退到货数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.正品数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.次品数量 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.正品仓 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.次品仓 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.成交单价 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.申请退款金额 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.建议退款金额 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.实际退款金额 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.净重 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.是否套装 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.产品问题类型 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.产品售后备注 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.售后图片URL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.SN码 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.批次 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.生产日期 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemPictureEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemImageEdit4 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.repositoryItemPictureEdit5 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTimeEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTimeEdit();
            this.repositoryItemRadioGroup1 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemRadioGroup2 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemRadioGroup3 = new DevExpress.XtraEditors.Repository.RepositoryItemRadioGroup();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemProgressBar2 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemProgressBar3 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.repositoryItemPictureEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemPictureEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            this.repositoryItemImageEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.repositoryItemImageEdit2 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.repositoryItemImageEdit3 = new DevExpress.XtraEditors.Repository.RepositoryItemImageEdit();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
            this.gc_sourceOrder = new DevExpress.XtraGrid.GridControl();
            this.gv_SourceOrder = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gc_sourceOrderDetail = new DevExpress.XtraGrid.GridControl();
            this.gv_sourceOrderDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.gc_logs = new DevExpress.XtraGrid.GridControl();
            this.gv_logs = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.gc_RelevantQDetail = new DevExpress.XtraGrid.GridControl();
            this.gv_RelevantQDetail = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcSourceControl = new DevExpress.XtraGrid.GridControl();
            this.splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.memoSellerMemo = new DevExpress.XtraEditors.MemoEdit();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.memoBuyerMessage = new DevExpress.XtraEditors.MemoEdit();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.memoInnerMessage = new DevExpress.XtraEditors.MemoEdit();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.memoOtherMemo = new DevExpress.XtraEditors.MemoEdit();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.menuStripOrder = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.导出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出EXCELToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出CSVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.导出文本文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).BeginInit();
            this.splitContainerControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlWin641)).BeginInit();
            this.splitContainerControlWin641.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdQuestionaryList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvQuestionaryList1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3)).BeginInit();
            this.splitContainerControl3.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_productList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_productList)).BeginInit();
            this.tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).BeginInit();
            this.splitContainerControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_sourceOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_SourceOrder)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_sourceOrderDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_sourceOrderDetail)).BeginInit();
            this.tabPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_logs)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_logs)).BeginInit();
            this.tabPage4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gc_RelevantQDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_RelevantQDetail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSourceControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).BeginInit();
            this.splitContainerControl2.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox4.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).BeginInit();
            this.menuStripOrder.SuspendLayout();
            this.SuspendLayout();
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar2,
            this.bar3});
            this.barManager1.Controller = this.barAndDockingController1;
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.bbiAdd,
            this.barStaticItem1,
            this.barAgreeToReturn,
            this.barRefuseToReturn,
            this.barStaticItem2,
            this.barAgreeToRefund,
            this.barRefuseToRefund,
            this.barStaticItem3,
            this.barReturnGoods,
            this.barStaticItem4,
            this.barSava,
            this.barCancel,
            this.barButtonItem1,
            this.barStaticItem5,
            this.barExtraRefunds,
            this.barRefuseReceive,
            this.barBatchChangeGoods,
            this.bar_export});
            this.barManager1.MaxItemId = 18;
            // 
            // bar2
            // 
            this.bar2.BarName = "Main menu";
            this.bar2.DockCol = 0;
            this.bar2.DockRow = 0;
            this.bar2.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar2.AddItems(new DevExpress.XtraBars.BarItem[] {
            this.bbiAdd,
            this.barStaticItem1,
            this.barAgreeToReturn,
            this.barRefuseToReturn,
            this.barStaticItem2,
            this.barAgreeToRefund,
            this.barRefuseToRefund,
            this.barStaticItem3,
            this.barReturnGoods,
            this.barStaticItem4,
            this.barSava,
            this.barCancel,
            this.barButtonItem1,
            this.barStaticItem5,
            this.barExtraRefunds,
            this.barRefuseReceive,
            this.barBatchChangeGoods,
            this.bar_export});
            this.bar2.OptionsBar.AllowQuickCustomization = false;
            this.bar2.OptionsBar.DrawDragBorder = false;
            this.bar2.OptionsBar.UseWholeRow = true;
            this.bar2.Text = "Main menu";
            // 
            // bar3
            // 
            this.bar3.BarName = "Status bar";
            this.bar3.DockCol = 0;
            this.bar3.DockRow = 0;
            this.bar3.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar3.Text = "Status bar";
            this.bar3.Visible = false;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Manager = this.barManager1;
            this.barDockControlTop.Size = new System.Drawing.Size(1280, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 760);
            this.barDockControlBottom.Manager = this.barManager1;
            this.barDockControlBottom.Size = new System.Drawing.Size(1280, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Manager = this.barManager1;
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 729);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1280, 31);
            this.barDockControlRight.Manager = this.barManager1;
            this.barDockControlRight.Size = new System.Drawing.Size(0, 729);
            // 
            // bbiAdd
            // 
            this.bbiAdd.Caption = "新建售后单";
            this.bbiAdd.Id = 0;
            this.bbiAdd.Name = "bbiAdd";
            this.bbiAdd.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.bbiAdd_ItemClick);
            // 
            // barStaticItem1
            // 
            this.barStaticItem1.Caption = "|";
            this.barStaticItem1.Id = 1;
            this.barStaticItem1.Name = "barStaticItem1";
            this.barStaticItem1.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barAgreeToReturn
            // 
            this.barAgreeToReturn.Caption = "同意退货";
            this.barAgreeToReturn.Id = 2;
            this.barAgreeToReturn.Name = "barAgreeToReturn";
            this.barAgreeToReturn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAgreeToReturn_ItemClick);
            // 
            // barRefuseToReturn
            // 
            this.barRefuseToReturn.Caption = "拒绝退货";
            this.barRefuseToReturn.Id = 3;
            this.barRefuseToReturn.Name = "barRefuseToReturn";
            this.barRefuseToReturn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barRefuseToReturn_ItemClick);
            // 
            // barStaticItem2
            // 
            this.barStaticItem2.Caption = "|";
            this.barStaticItem2.Id = 4;
            this.barStaticItem2.Name = "barStaticItem2";
            this.barStaticItem2.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barAgreeToRefund
            // 
            this.barAgreeToRefund.Caption = "同意退款";
            this.barAgreeToRefund.Id = 5;
            this.barAgreeToRefund.Name = "barAgreeToRefund";
            this.barAgreeToRefund.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barAgreeToRefund_ItemClick);
            // 
            // barRefuseToRefund
            // 
            this.barRefuseToRefund.Caption = "拒绝退款";
            this.barRefuseToRefund.Id = 6;
            this.barRefuseToRefund.Name = "barRefuseToRefund";
            this.barRefuseToRefund.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barRefuseToRefund_ItemClick);
            // 
            // barStaticItem3
            // 
            this.barStaticItem3.Caption = "|";
            this.barStaticItem3.Id = 7;
            this.barStaticItem3.Name = "barStaticItem3";
            this.barStaticItem3.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barReturnGoods
            // 
            this.barReturnGoods.Caption = "收货";
            this.barReturnGoods.Id = 8;
            this.barReturnGoods.Name = "barReturnGoods";
            this.barReturnGoods.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReturnGoods_ItemClick);
            // 
            // barStaticItem4
            // 
            this.barStaticItem4.Caption = "|";
            this.barStaticItem4.Id = 9;
            this.barStaticItem4.Name = "barStaticItem4";
            this.barStaticItem4.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barSava
            // 
            this.barSava.Caption = "保存";
            this.barSava.Id = 10;
            this.barSava.Name = "barSava";
            this.barSava.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barSava_ItemClick);
            // 
            // barCancel
            // 
            this.barCancel.Caption = "作废";
            this.barCancel.Id = 11;
            this.barCancel.Name = "barCancel";
            this.barCancel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barCancel_ItemClick);
            // 
            // barButtonItem1
            // 
            this.barButtonItem1.Caption = "批量退款";
            this.barButtonItem1.Id = 12;
            this.barButtonItem1.Name = "barButtonItem1";
            // 
            // barStaticItem5
            // 
            this.barStaticItem5.Caption = "|";
            this.barStaticItem5.Id = 13;
            this.barStaticItem5.Name = "barStaticItem5";
            this.barStaticItem5.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barExtraRefunds
            // 
            this.barExtraRefunds.Caption = "额外退款";
            this.barExtraRefunds.Id = 14;
            this.barExtraRefunds.Name = "barExtraRefunds";
            // 
            // barRefuseReceive
            // 
            this.barRefuseReceive.Caption = "拒绝收货";
            this.barRefuseReceive.Id = 15;
            this.barRefuseReceive.Name = "barRefuseReceive";
            this.barRefuseReceive.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // barBatchChangeGoods
            // 
            this.barBatchChangeGoods.Caption = "批量换货";
            this.barBatchChangeGoods.Id = 16;
            this.barBatchChangeGoods.Name = "barBatchChangeGoods";
            this.barBatchChangeGoods.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem3_ItemClick);
            // 
            // bar_export
            // 
            this.bar_export.Caption = "导出";
            this.bar_export.Id = 17;
            this.bar_export.Name = "bar_export";
            this.bar_export.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            // 
            // barManager2
            // 
            this.barManager2.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            this.bar4,
            this.bar5});
            this.barManager2.Controller = this.barAndDockingController1;
            this.barManager2.DockControls.Add(this.barDockControl1);
            this.barManager2.DockControls.Add(this.barDockControl2);
            this.barManager2.DockControls.Add(this.barDockControl3);
            this.barManager2.DockControls.Add(this.barDockControl4);
            this.barManager2.Form = this.tabPage1;
            this.barManager2.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barBackProduct,
            this.barExchangProduct,
            this.barReissue,
            this.barDetailSave,
            this.barbDetailDelete});
            this.barManager2.MaxItemId = 5;
            // 
            // bar4
            // 
            this.bar4.BarName = "Tools";
            this.bar4.DockCol = 0;
            this.bar4.DockRow = 0;
            this.bar4.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            this.bar4.AddItems(new DevExpress.XtraBars.BarItem[] {
            this.barBackProduct,
            this.barExchangProduct,
            this.barReissue,
            this.barDetailSave,
            this.barbDetailDelete});
            this.bar4.OptionsBar.AllowQuickCustomization = false;
            this.bar4.OptionsBar.DrawDragBorder = false;
            this.bar4.OptionsBar.UseWholeRow = true;
            this.bar4.Text = "Tools";
            // 
            // bar5
            // 
            this.bar5.BarName = "Status bar";
            this.bar5.DockCol = 0;
            this.bar5.DockRow = 0;
            this.bar5.DockStyle = DevExpress.XtraBars.BarDockStyle.Bottom;
            this.bar5.Text = "Status bar";
            this.bar5.Visible = false;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(3, 3);
            this.barDockControl1.Manager = this.barManager2;
            this.barDockControl1.Size = new System.Drawing.Size(942, 31);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(3, 279);
            this.barDockControl2.Manager = this.barManager2;
            this.barDockControl2.Size = new System.Drawing.Size(942, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(3, 34);
            this.barDockControl3.Manager = this.barManager2;
            this.barDockControl3.Size = new System.Drawing.Size(0, 245);
            // 
            // barDockControl4
            // 
            this.barDockControl4.CausesValidation = false;
            this.barDockControl4.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl4.Location = new System.Drawing.Point(945, 34);
            this.barDockControl4.Manager = this.barManager2;
            this.barDockControl4.Size = new System.Drawing.Size(0, 245);
            // 
            // barBackProduct
            // 
            this.barBackProduct.Caption = "退货";
            this.barBackProduct.Id = 0;
            this.barBackProduct.Name = "barBackProduct";
            this.barBackProduct.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barBackProduct.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barBackProduct_ItemClick);
            // 
            // barExchangProduct
            // 
            this.barExchangProduct.Caption = "换货";
            this.barExchangProduct.Id = 1;
            this.barExchangProduct.Name = "barExchangProduct";
            this.barExchangProduct.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barExchangProduct.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barExchangProduct_ItemClick);
            // 
            // barReissue
            // 
            this.barReissue.Caption = "补发";
            this.barReissue.Id = 2;
            this.barReissue.Name = "barReissue";
            this.barReissue.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barReissue.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barReissue_ItemClick);
            // 
            // barDetailSave
            // 
            this.barDetailSave.Caption = "保存";
            this.barDetailSave.Id = 3;
            this.barDetailSave.Name = "barDetailSave";
            this.barDetailSave.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barDetailSave.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barDetailSave_ItemClick);
            // 
            // barbDetailDelete
            // 
            this.barbDetailDelete.Caption = "删除";
            this.barbDetailDelete.Id = 4;
            this.barbDetailDelete.Name = "barbDetailDelete";
            this.barbDetailDelete.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.barbDetailDelete.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barbDetailDelete_ItemClick);
            // 
            // splitContainerControl
            // 
            this.splitContainerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl.Horizontal = false;
            this.splitContainerControl.Location = new System.Drawing.Point(0, 31);
            this.splitContainerControl.Name = "splitContainerControl";
            this.splitContainerControl.Panel1.Controls.Add(this.label1);
            this.splitContainerControl.Panel1.Controls.Add(this.cb_afterSalesType);
            this.splitContainerControl.Panel1.Controls.Add(this.label2);
            this.splitContainerControl.Panel1.Controls.Add(this.cb_onlineState);
            this.splitContainerControl.Panel1.Controls.Add(this.lb_shop);
            this.splitContainerControl.Panel1.Controls.Add(this.checkedComboBoxEdit1);
            this.splitContainerControl.Panel1.Controls.Add(this.label7);
            this.splitContainerControl.Panel1.Controls.Add(this.cb_OrderFrom);
            this.splitContainerControl.Panel1.Controls.Add(this.label8);
            this.splitContainerControl.Panel1.Controls.Add(this.cb_ReturnState);
            this.splitContainerControl.Panel1.Controls.Add(this.label6);
            this.splitContainerControl.Panel1.Controls.Add(this.cb_IsReturnState);
            this.splitContainerControl.Panel1.Controls.Add(this.时间类型);
            this.splitContainerControl.Panel1.Controls.Add(this.cb_DateType);
            this.splitContainerControl.Panel1.Controls.Add(this.dateEditBegin);
            this.splitContainerControl.Panel1.Controls.Add(this.label5);
            this.splitContainerControl.Panel1.Controls.Add(this.dateEditEnd);
            this.splitContainerControl.Panel1.Controls.Add(this.label3);
            this.splitContainerControl.Panel1.Controls.Add(this.comboBox1);
            this.splitContainerControl.Panel1.Controls.Add(this.label4);
            this.splitContainerControl.Panel1.Controls.Add(this.cb_condition);
            this.splitContainerControl.Panel1.Controls.Add(this.tb_serchValue);
            this.splitContainerControl.Panel1.Controls.Add(this.btn_serch);
            this.splitContainerControl.Panel1.Controls.Add(this.lb_prompt);
            this.splitContainerControl.Panel1.Text = "Panel1";
            this.splitContainerControl.Panel2.Controls.Add(this.splitContainerControlWin641);
            this.splitContainerControl.Panel2.Text = "Panel2";
            this.splitContainerControl.Size = new System.Drawing.Size(1280, 729);
            this.splitContainerControl.SplitterPosition = 72;
            this.splitContainerControl.TabIndex = 0;
            this.splitContainerControl.Text = "splitContainerControl";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(55, 14);
            this.label1.TabIndex = 0;
            this.label1.Text = "售后类型";
            // 
            // cb_afterSalesType
            // 
            this.cb_afterSalesType.Location = new System.Drawing.Point(70, 12);
            this.cb_afterSalesType.Name = "cb_afterSalesType";
            this.cb_afterSalesType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_afterSalesType.Size = new System.Drawing.Size(110, 20);
            this.cb_afterSalesType.TabIndex = 1;
            this.cb_afterSalesType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cb_afterSalesType_KeyDown);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(195, 15);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(55, 14);
            this.label2.TabIndex = 2;
            this.label2.Text = "线上状态";
            // 
            // cb_onlineState
            // 
            this.cb_onlineState.Location = new System.Drawing.Point(253, 12);
            this.cb_onlineState.Name = "cb_onlineState";
            this.cb_onlineState.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_onlineState.Size = new System.Drawing.Size(110, 20);
            this.cb_onlineState.TabIndex = 3;
            this.cb_onlineState.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cb_onlineState_KeyDown);
            // 
            // lb_shop
            // 
            this.lb_shop.AutoSize = true;
            this.lb_shop.Location = new System.Drawing.Point(378, 15);
            this.lb_shop.Name = "lb_shop";
            this.lb_shop.Size = new System.Drawing.Size(31, 14);
            this.lb_shop.TabIndex = 4;
            this.lb_shop.Text = "店铺";
            // 
            // checkedComboBoxEdit1
            // 
            this.checkedComboBoxEdit1.Location = new System.Drawing.Point(412, 12);
            this.checkedComboBoxEdit1.Name = "checkedComboBoxEdit1";
            this.checkedComboBoxEdit1.Size = new System.Drawing.Size(170, 20);
            this.checkedComboBoxEdit1.TabIndex = 5;
            this.checkedComboBoxEdit1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.checkedComboBoxEdit1_KeyDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(597, 15);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(55, 14);
            this.label7.TabIndex = 6;
            this.label7.Text = "单据来源";
            // 
            // cb_OrderFrom
            // 
            this.cb_OrderFrom.Location = new System.Drawing.Point(655, 12);
            this.cb_OrderFrom.Name = "cb_OrderFrom";
            this.cb_OrderFrom.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_OrderFrom.Size = new System.Drawing.Size(110, 20);
            this.cb_OrderFrom.TabIndex = 7;
            this.cb_OrderFrom.TextChanged += new System.EventHandler(this.cb_OrderFrom_TextChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(780, 15);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(55, 14);
            this.label8.TabIndex = 8;
            this.label8.Text = "退货状态";
            // 
            // cb_ReturnState
            // 
            this.cb_ReturnState.Location = new System.Drawing.Point(838, 12);
            this.cb_ReturnState.Name = "cb_ReturnState";
            this.cb_ReturnState.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_ReturnState.Size = new System.Drawing.Size(110, 20);
            this.cb_ReturnState.TabIndex = 9;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(963, 15);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(55, 14);
            this.label6.TabIndex = 10;
            this.label6.Text = "同意状态";
            // 
            // cb_IsReturnState
            // 
            this.cb_IsReturnState.Location = new System.Drawing.Point(1021, 12);
            this.cb_IsReturnState.Name = "cb_IsReturnState";
            this.cb_IsReturnState.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_IsReturnState.Size = new System.Drawing.Size(110, 20);
            this.cb_IsReturnState.TabIndex = 11;
            // 
            // 时间类型
            // 
            this.时间类型.AutoSize = true;
            this.时间类型.Location = new System.Drawing.Point(36, 45);
            this.时间类型.Name = "时间类型";
            this.时间类型.Size = new System.Drawing.Size(31, 14);
            this.时间类型.TabIndex = 12;
            this.时间类型.Text = "时间";
            // 
            // cb_DateType
            // 
            this.cb_DateType.Location = new System.Drawing.Point(70, 42);
            this.cb_DateType.Name = "cb_DateType";
            this.cb_DateType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_DateType.Size = new System.Drawing.Size(110, 20);
            this.cb_DateType.TabIndex = 13;
            // 
            // dateEditBegin
            // 
            this.dateEditBegin.Location = new System.Drawing.Point(186, 42);
            this.dateEditBegin.Name = "dateEditBegin";
            this.dateEditBegin.Size = new System.Drawing.Size(150, 20);
            this.dateEditBegin.TabIndex = 14;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(341, 45);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(19, 14);
            this.label5.TabIndex = 15;
            this.label5.Text = "至";
            // 
            // dateEditEnd
            // 
            this.dateEditEnd.Location = new System.Drawing.Point(364, 42);
            this.dateEditEnd.Name = "dateEditEnd";
            this.dateEditEnd.Size = new System.Drawing.Size(150, 20);
            this.dateEditEnd.TabIndex = 16;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(597, 45);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(55, 14);
            this.label3.TabIndex = 17;
            this.label3.Text = "退货阶段";
            // 
            // comboBox1
            // 
            this.comboBox1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox1.FormattingEnabled = true;
            this.comboBox1.Items.AddRange(new object[] {
            "全部",
            "待寄回",
            "已寄回",
            "已到货"});
            this.comboBox1.Location = new System.Drawing.Point(655, 41);
            this.comboBox1.Name = "comboBox1";
            this.comboBox1.Size = new System.Drawing.Size(110, 22);
            this.comboBox1.TabIndex = 18;
            this.comboBox1.Text = "全部";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(804, 45);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(31, 14);
            this.label4.TabIndex = 19;
            this.label4.Text = "条件";
            // 
            // cb_condition
            // 
            this.cb_condition.Location = new System.Drawing.Point(838, 42);
            this.cb_condition.Name = "cb_condition";
            this.cb_condition.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_condition.Size = new System.Drawing.Size(110, 20);
            this.cb_condition.TabIndex = 20;
            this.cb_condition.SelectedIndexChanged += new System.EventHandler(this.cb_condition_SelectedIndexChanged);
            this.cb_condition.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cb_condition_KeyDown);
            // 
            // tb_serchValue
            // 
            this.tb_serchValue.Location = new System.Drawing.Point(954, 41);
            this.tb_serchValue.MaxLength = 100;
            this.tb_serchValue.Name = "tb_serchValue";
            this.tb_serchValue.Size = new System.Drawing.Size(177, 22);
            this.tb_serchValue.TabIndex = 21;
            this.tb_serchValue.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tb_serchValue_KeyDown);
            // 
            // btn_serch
            // 
            this.btn_serch.Location = new System.Drawing.Point(1146, 40);
            this.btn_serch.Name = "btn_serch";
            this.btn_serch.Size = new System.Drawing.Size(75, 24);
            this.btn_serch.TabIndex = 22;
            this.btn_serch.Text = "查询";
            this.btn_serch.UseVisualStyleBackColor = true;
            this.btn_serch.Click += new System.EventHandler(this.btn_serch_Click);
            // 
            // lb_prompt
            // 
            this.lb_prompt.AutoSize = true;
            this.lb_prompt.Location = new System.Drawing.Point(1146, 15);
            this.lb_prompt.Name = "lb_prompt";
            this.lb_prompt.Size = new System.Drawing.Size(79, 14);
            this.lb_prompt.TabIndex = 23;
            this.lb_prompt.Text = "回车即可查询";
            // 
            // splitContainerControlWin641
            // 
            this.splitContainerControlWin641.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControlWin641.Horizontal = false;
            this.splitContainerControlWin641.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControlWin641.Name = "splitContainerControlWin641";
            this.splitContainerControlWin641.Panel1.Controls.Add(this.splitContainer1);
            this.splitContainerControlWin641.Panel1.Text = "Panel1";
            this.splitContainerControlWin641.Panel2.Controls.Add(this.splitContainerControl3);
            this.splitContainerControlWin641.Panel2.Text = "Panel2";
            this.splitContainerControlWin641.Size = new System.Drawing.Size(1280, 652);
            this.splitContainerControlWin641.SplitterPosition = 330;
            this.splitContainerControlWin641.TabIndex = 0;
            this.splitContainerControlWin641.Text = "splitContainerControlWin641";
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.grdQuestionaryList1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.ucPaging1);
            this.splitContainer1.Size = new System.Drawing.Size(1280, 330);
            this.splitContainer1.SplitterDistance = 296;
            this.splitContainer1.SplitterWidth = 1;
            this.splitContainer1.TabIndex = 0;
            // 
            // grdQuestionaryList1
            // 
            this.grdQuestionaryList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdQuestionaryList1.Location = new System.Drawing.Point(0, 0);
            this.grdQuestionaryList1.MainView = this.gvQuestionaryList1;
            this.grdQuestionaryList1.Name = "grdQuestionaryList1";
            this.grdQuestionaryList1.Size = new System.Drawing.Size(1280, 296);
            this.grdQuestionaryList1.TabIndex = 0;
            this.grdQuestionaryList1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvQuestionaryList1});
            // 
            // gvQuestionaryList1
            // 
            this.gvQuestionaryList1.GridControl = this.grdQuestionaryList1;
            this.gvQuestionaryList1.Name = "gvQuestionaryList1";
            this.gvQuestionaryList1.OptionsView.ColumnAutoWidth = false;
            this.gvQuestionaryList1.OptionsView.ShowGroupPanel = false;
            this.gvQuestionaryList1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gvQuestionaryList1_RowCellStyle);
            this.gvQuestionaryList1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvQuestionaryList1_FocusedRowChanged);
            this.gvQuestionaryList1.FocusedColumnChanged += new DevExpress.XtraGrid.Views.Base.FocusedColumnChangedEventHandler(this.gvQuestionaryList1_FocusedColumnChanged);
            this.gvQuestionaryList1.RowUpdated += new DevExpress.XtraGrid.Views.Base.RowObjectEventHandler(this.gvQuestionaryList1_RowUpdated);
            this.gvQuestionaryList1.ColumnPositionChanged += new System.EventHandler(this.gvQuestionaryList1_ColumnPositionChanged);
            this.gvQuestionaryList1.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gvQuestionaryList1_ColumnWidthChanged);
            // 
            // ucPaging1
            // 
            this.ucPaging1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucPaging1.Location = new System.Drawing.Point(0, 0);
            this.ucPaging1.Name = "ucPaging1";
            this.ucPaging1.Size = new System.Drawing.Size(1280, 33);
            this.ucPaging1.TabIndex = 0;
            // 
            // splitContainerControl3
            // 
            this.splitContainerControl3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl3.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl3.Name = "splitContainerControl3";
            this.splitContainerControl3.Panel1.Controls.Add(this.tabControl1);
            this.splitContainerControl3.Panel1.Text = "Panel1";
            this.splitContainerControl3.Panel2.Controls.Add(this.splitContainerControl2);
            this.splitContainerControl3.Panel2.Text = "Panel2";
            this.splitContainerControl3.Size = new System.Drawing.Size(1280, 317);
            this.splitContainerControl3.SplitterPosition = 956;
            this.splitContainerControl3.TabIndex = 0;
            this.splitContainerControl3.Text = "splitContainerControl3";
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Controls.Add(this.tabPage4);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(956, 317);
            this.tabControl1.TabIndex = 0;
            this.tabControl1.SelectedIndexChanged += new System.EventHandler(this.tabControl1_SelectedIndexChanged);
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.gc_productList);
            this.tabPage1.Controls.Add(this.barDockControl3);
            this.tabPage1.Controls.Add(this.barDockControl4);
            this.tabPage1.Controls.Add(this.barDockControl2);
            this.tabPage1.Controls.Add(this.barDockControl1);
            this.tabPage1.Location = new System.Drawing.Point(4, 23);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(948, 290);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "明细";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // gc_productList
            // 
            this.gc_productList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_productList.Location = new System.Drawing.Point(3, 34);
            this.gc_productList.MainView = this.gv_productList;
            this.gc_productList.Name = "gc_productList";
            this.gc_productList.Size = new System.Drawing.Size(942, 253);
            this.gc_productList.TabIndex = 0;
            this.gc_productList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_productList});
            // 
            // gv_productList
            // 
            this.gv_productList.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.NameTHB,
            this.gridColumn1,
            this.产品编号,
            this.产品名称,
            this.软件品名,
            this.软件规格,
            this.条形码,
            this.订货数量,
            this.可退数量,
            this.申请退换补数量,
            this.实退到货数量,
            this.正品数量,
            this.次品数量,
            this.正品仓,
            this.次品仓,
            this.成交单价,
            this.申请退款金额,
            this.建议退款金额,
            this.实际退款金额,
            this.净重,
            this.是否套装,
            this.产品问题类型,
            this.产品售后备注,
            this.售后图片URL,
            this.SN码,
            this.批次,
            this.生产日期,
            this.gridColumn2,
            this.gridColumn3});
            this.gv_productList.GridControl = this.gc_productList;
            this.gv_productList.Name = "gv_productList";
            this.gv_productList.OptionsView.ColumnAutoWidth = false;
            this.gv_productList.OptionsView.ShowGroupPanel = false;
            this.gv_productList.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gv_productList_FocusedRowChanged);
            this.gv_productList.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gv_productList_CustomUnboundColumnData);
            this.gv_productList.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gv_productList_MouseMove);
            this.gv_productList.ColumnPositionChanged += new System.EventHandler(this.gv_productList_ColumnPositionChanged);
            this.gv_productList.ColumnWidthChanged += new DevExpress.XtraGrid.Views.Base.ColumnEventHandler(this.gv_productList_ColumnWidthChanged);
            // 
            // NameTHB
            // 
            this.NameTHB.Caption = "退换补";
            this.NameTHB.FieldName = "退换补";
            this.NameTHB.Name = "NameTHB";
            this.NameTHB.Visible = true;
            this.NameTHB.VisibleIndex = 0;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "图片";
            this.gridColumn1.ColumnEdit = this.repositoryItemPictureEdit4;
            this.gridColumn1.FieldName = "Image";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            // 
            // 产品编号
            // 
            this.产品编号.Caption = "产品编号";
            this.产品编号.FieldName = "产品编号";
            this.产品编号.Name = "产品编号";
            this.产品编号.Visible = true;
            this.产品编号.VisibleIndex = 2;
            // 
            // 产品名称
            // 
            this.产品名称.Caption = "产品名称";
            this.产品名称.FieldName = "产品名称";
            this.产品名称.Name = "产品名称";
            this.产品名称.Visible = true;
            this.产品名称.VisibleIndex = 3;
            // 
            // 软件品名
            // 
            this.软件品名.Caption = "软件品名";
            this.软件品名.FieldName = "软件品名";
            this.软件品名.Name = "软件品名";
            this.软件品名.Visible = true;
            this.软件品名.VisibleIndex = 4;
            // 
            // 软件规格
            // 
            this.软件规格.Caption = "软件规格";
            this.软件规格.FieldName = "软件规格";
            this.软件规格.Name = "软件规格";
            this.软件规格.Visible = true;
            this.软件规格.VisibleIndex = 5;
            // 
            // 条形码
            // 
            this.条形码.Caption = "条形码";
            this.条形码.FieldName = "条形码";
            this.条形码.Name = "条形码";
            this.条形码.Visible = true;
            this.条形码.VisibleIndex = 6;
            // 
            // 订货数量
            // 
            this.订货数量.Caption = "订货数量";
            this.订货数量.FieldName = "订货数量";
            this.订货数量.Name = "订货数量";
            this.订货数量.Visible = true;
            this.订货数量.VisibleIndex = 7;
            // 
            // 可退数量
            // 
            this.可退数量.Caption = "可退数量";
            this.可退数量.FieldName = "可退数量";
            this.可退数量.Name = "可退数量";
            this.可退数量.Visible = true;
            this.可退数量.VisibleIndex = 8;
            // 
            // 申请退换补数量
            // 
            this.申请退换补数量.Caption = "申请退换补数量";
            this.申请退换补数量.FieldName = "申请退换补数量";
            this.申请退换补数量.Name = "申请退换补数量";
            this.申请退换补数量.Visible = true;
            this.申请退换补数量.VisibleIndex = 9;
            // 
            // 实退到货数量
            // 
            this.实退到货数量.Caption = "实退到货数量";
            this.实退到货数量.FieldName = "实退到货数量";
            this.实退到货数量.Name = "实退到货数量";
            this.实退到货数量.Visible = true;
            this.实退到货数量.VisibleIndex = 10;
            // 
            // 正品数量
            // 
            this.正品数量.Caption = "正品数量";
            this.正品数量.FieldName = "正品数量";
            this.正品数量.Name = "正品数量";
            this.正品数量.Visible = true;
            this.正品数量.VisibleIndex = 11;
            // 
            // 次品数量
            // 
            this.次品数量.Caption = "次品数量";
            this.次品数量.FieldName = "次品数量";
            this.次品数量.Name = "次品数量";
            this.次品数量.Visible = true;
            this.次品数量.VisibleIndex = 12;
            // 
            // 正品仓
            // 
            this.正品仓.Caption = "正品仓";
            this.正品仓.FieldName = "正品仓";
            this.正品仓.Name = "正品仓";
            this.正品仓.Visible = true;
            this.正品仓.VisibleIndex = 13;
            // 
            // 次品仓
            // 
            this.次品仓.Caption = "次品仓";
            this.次品仓.FieldName = "次品仓";
            this.次品仓.Name = "次品仓";
            this.次品仓.Visible = true;
            this.次品仓.VisibleIndex = 14;
            // 
            // 成交单价
            // 
            this.成交单价.Caption = "成交单价";
            this.成交单价.FieldName = "成交单价";
            this.成交单价.Name = "成交单价";
            this.成交单价.Visible = true;
            this.成交单价.VisibleIndex = 15;
            // 
            // 申请退款金额
            // 
            this.申请退款金额.Caption = "申请退款金额";
            this.申请退款金额.FieldName = "申请退款金额";
            this.申请退款金额.Name = "申请退款金额";
            this.申请退款金额.Visible = true;
            this.申请退款金额.VisibleIndex = 16;
            // 
            // 建议退款金额
            // 
            this.建议退款金额.Caption = "建议退款金额";
            this.建议退款金额.FieldName = "建议退款金额";
            this.建议退款金额.Name = "建议退款金额";
            this.建议退款金额.Visible = true;
            this.建议退款金额.VisibleIndex = 17;
            // 
            // 实际退款金额
            // 
            this.实际退款金额.Caption = "实际退款金额";
            this.实际退款金额.ColumnEdit = this.repositoryItemTextEdit1;
            this.实际退款金额.FieldName = "实际退款金额";
            this.实际退款金额.Name = "实际退款金额";
            this.实际退款金额.Visible = true;
            this.实际退款金额.VisibleIndex = 18;
            // 
            // 净重
            // 
            this.净重.Caption = "净重";
            this.净重.FieldName = "净重";
            this.净重.Name = "净重";
            this.净重.Visible = true;
            this.净重.VisibleIndex = 19;
            // 
            // 是否套装
            // 
            this.是否套装.Caption = "是否套装";
            this.是否套装.FieldName = "是否套装";
            this.是否套装.Name = "是否套装";
            this.是否套装.Visible = true;
            this.是否套装.VisibleIndex = 20;
            // 
            // 产品问题类型
            // 
            this.产品问题类型.Caption = "产品问题类型";
            this.产品问题类型.FieldName = "产品问题类型";
            this.产品问题类型.Name = "产品问题类型";
            this.产品问题类型.Visible = true;
            this.产品问题类型.VisibleIndex = 21;
            // 
            // 产品售后备注
            // 
            this.产品售后备注.Caption = "产品售后备注";
            this.产品售后备注.ColumnEdit = this.repositoryItemTextEdit2;
            this.产品售后备注.FieldName = "产品售后备注";
            this.产品售后备注.Name = "产品售后备注";
            this.产品售后备注.Visible = true;
            this.产品售后备注.VisibleIndex = 22;
            // 
            // 售后图片URL
            // 
            this.售后图片URL.Caption = "售后图片URL";
            this.售后图片URL.FieldName = "售后图片URL";
            this.售后图片URL.Name = "售后图片URL";
            this.售后图片URL.Visible = true;
            this.售后图片URL.VisibleIndex = 23;
            // 
            // SN码
            // 
            this.SN码.Caption = "SN码";
            this.SN码.FieldName = "SN码";
            this.SN码.Name = "SN码";
            this.SN码.Visible = true;
            this.SN码.VisibleIndex = 24;
            // 
            // 批次
            // 
            this.批次.Caption = "批次";
            this.批次.FieldName = "批次";
            this.批次.Name = "批次";
            this.批次.Visible = true;
            this.批次.VisibleIndex = 25;
            // 
            // 生产日期
            // 
            this.生产日期.Caption = "生产日期";
            this.生产日期.FieldName = "生产日期";
            this.生产日期.Name = "生产日期";
            this.生产日期.Visible = true;
            this.生产日期.VisibleIndex = 26;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "产品图片";
            this.gridColumn2.FieldName = "产品图片";
            this.gridColumn2.Name = "gridColumn2";
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Objid";
            this.gridColumn3.FieldName = "Objid";
            this.gridColumn3.Name = "gridColumn3";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.splitContainerControl1);
            this.tabPage2.Location = new System.Drawing.Point(4, 23);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(948, 290);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "原单";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // splitContainerControl1
            // 
            this.splitContainerControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl1.Horizontal = false;
            this.splitContainerControl1.Location = new System.Drawing.Point(3, 3);
            this.splitContainerControl1.Name = "splitContainerControl1";
            this.splitContainerControl1.Panel1.Controls.Add(this.gc_sourceOrder);
            this.splitContainerControl1.Panel1.Text = "Panel1";
            this.splitContainerControl1.Panel2.Controls.Add(this.gc_sourceOrderDetail);
            this.splitContainerControl1.Panel2.Text = "Panel2";
            this.splitContainerControl1.Size = new System.Drawing.Size(942, 284);
            this.splitContainerControl1.SplitterPosition = 120;
            this.splitContainerControl1.TabIndex = 0;
            this.splitContainerControl1.Text = "splitContainerControl1";
            // 
            // gc_sourceOrder
            // 
            this.gc_sourceOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_sourceOrder.Location = new System.Drawing.Point(0, 0);
            this.gc_sourceOrder.MainView = this.gv_SourceOrder;
            this.gc_sourceOrder.Name = "gc_sourceOrder";
            this.gc_sourceOrder.Size = new System.Drawing.Size(942, 120);
            this.gc_sourceOrder.TabIndex = 0;
            this.gc_sourceOrder.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_SourceOrder});
            // 
            // gv_SourceOrder
            // 
            this.gv_SourceOrder.GridControl = this.gc_sourceOrder;
            this.gv_SourceOrder.Name = "gv_SourceOrder";
            this.gv_SourceOrder.OptionsView.ColumnAutoWidth = false;
            this.gv_SourceOrder.OptionsView.ShowGroupPanel = false;
            this.gv_SourceOrder.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gv_SourceOrder_SelectionChanged);
            this.gv_SourceOrder.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gv_SourceOrder_FocusedRowChanged);
            // 
            // gc_sourceOrderDetail
            // 
            this.gc_sourceOrderDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_sourceOrderDetail.Location = new System.Drawing.Point(0, 0);
            this.gc_sourceOrderDetail.MainView = this.gv_sourceOrderDetail;
            this.gc_sourceOrderDetail.Name = "gc_sourceOrderDetail";
            this.gc_sourceOrderDetail.Size = new System.Drawing.Size(942, 159);
            this.gc_sourceOrderDetail.TabIndex = 0;
            this.gc_sourceOrderDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_sourceOrderDetail});
            // 
            // gv_sourceOrderDetail
            // 
            this.gv_sourceOrderDetail.GridControl = this.gc_sourceOrderDetail;
            this.gv_sourceOrderDetail.Name = "gv_sourceOrderDetail";
            this.gv_sourceOrderDetail.OptionsView.ColumnAutoWidth = false;
            this.gv_sourceOrderDetail.OptionsView.ShowGroupPanel = false;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.gc_logs);
            this.tabPage3.Location = new System.Drawing.Point(4, 23);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(948, 290);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "操作日志";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // gc_logs
            // 
            this.gc_logs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_logs.Location = new System.Drawing.Point(3, 3);
            this.gc_logs.MainView = this.gv_logs;
            this.gc_logs.Name = "gc_logs";
            this.gc_logs.Size = new System.Drawing.Size(942, 284);
            this.gc_logs.TabIndex = 0;
            this.gc_logs.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_logs});
            // 
            // gv_logs
            // 
            this.gv_logs.GridControl = this.gc_logs;
            this.gv_logs.Name = "gv_logs";
            this.gv_logs.OptionsView.ShowGroupPanel = false;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.gc_RelevantQDetail);
            this.tabPage4.Location = new System.Drawing.Point(4, 23);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage4.Size = new System.Drawing.Size(948, 290);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "相关售后单";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // gc_RelevantQDetail
            // 
            this.gc_RelevantQDetail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gc_RelevantQDetail.Location = new System.Drawing.Point(3, 3);
            this.gc_RelevantQDetail.MainView = this.gv_RelevantQDetail;
            this.gc_RelevantQDetail.Name = "gc_RelevantQDetail";
            this.gc_RelevantQDetail.Size = new System.Drawing.Size(942, 284);
            this.gc_RelevantQDetail.TabIndex = 0;
            this.gc_RelevantQDetail.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gv_RelevantQDetail});
            // 
            // gv_RelevantQDetail
            // 
            this.gv_RelevantQDetail.GridControl = this.gc_RelevantQDetail;
            this.gv_RelevantQDetail.Name = "gv_RelevantQDetail";
            this.gv_RelevantQDetail.OptionsView.ColumnAutoWidth = false;
            this.gv_RelevantQDetail.OptionsView.ShowGroupPanel = false;
            // 
            // gcSourceControl
            // 
            this.gcSourceControl.Name = "gcSourceControl";
            this.gcSourceControl.Visible = false;
            // 
            // splitContainerControl2
            // 
            this.splitContainerControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerControl2.Horizontal = false;
            this.splitContainerControl2.Location = new System.Drawing.Point(0, 0);
            this.splitContainerControl2.Name = "splitContainerControl2";
            this.splitContainerControl2.Panel1.Controls.Add(this.groupBox3);
            this.splitContainerControl2.Panel1.Controls.Add(this.groupBox5);
            this.splitContainerControl2.Panel1.Text = "Panel1";
            this.splitContainerControl2.Panel2.Controls.Add(this.groupBox4);
            this.splitContainerControl2.Panel2.Controls.Add(this.groupBox2);
            this.splitContainerControl2.Panel2.Controls.Add(this.groupBox1);
            this.splitContainerControl2.Panel2.Text = "Panel2";
            this.splitContainerControl2.Size = new System.Drawing.Size(319, 317);
            this.splitContainerControl2.SplitterPosition = 156;
            this.splitContainerControl2.TabIndex = 0;
            this.splitContainerControl2.Text = "splitContainerControl2";
            // 
            // groupBox5
            // 
            this.groupBox5.Controls.Add(this.memoSellerMemo);
            this.groupBox5.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox5.Location = new System.Drawing.Point(0, 0);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(319, 78);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "客服备注";
            // 
            // memoSellerMemo
            // 
            this.memoSellerMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoSellerMemo.Location = new System.Drawing.Point(3, 18);
            this.memoSellerMemo.Name = "memoSellerMemo";
            this.memoSellerMemo.Size = new System.Drawing.Size(313, 57);
            this.memoSellerMemo.TabIndex = 0;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.memoBuyerMessage);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(0, 78);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(319, 78);
            this.groupBox3.TabIndex = 1;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "买家退货留言";
            // 
            // memoBuyerMessage
            // 
            this.memoBuyerMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoBuyerMessage.Location = new System.Drawing.Point(3, 18);
            this.memoBuyerMessage.Name = "memoBuyerMessage";
            this.memoBuyerMessage.Size = new System.Drawing.Size(313, 57);
            this.memoBuyerMessage.TabIndex = 0;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.memoInnerMessage);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(0, 0);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(319, 78);
            this.groupBox2.TabIndex = 0;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "内部便签";
            // 
            // memoInnerMessage
            // 
            this.memoInnerMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoInnerMessage.Location = new System.Drawing.Point(3, 18);
            this.memoInnerMessage.Name = "memoInnerMessage";
            this.memoInnerMessage.Size = new System.Drawing.Size(313, 57);
            this.memoInnerMessage.TabIndex = 0;
            // 
            // groupBox4
            // 
            this.groupBox4.Controls.Add(this.memoOtherMemo);
            this.groupBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox4.Location = new System.Drawing.Point(0, 78);
            this.groupBox4.Name = "groupBox4";
            this.groupBox4.Size = new System.Drawing.Size(319, 78);
            this.groupBox4.TabIndex = 1;
            this.groupBox4.TabStop = false;
            this.groupBox4.Text = "售后备注";
            // 
            // memoOtherMemo
            // 
            this.memoOtherMemo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoOtherMemo.Location = new System.Drawing.Point(3, 18);
            this.memoOtherMemo.Name = "memoOtherMemo";
            this.memoOtherMemo.Size = new System.Drawing.Size(313, 57);
            this.memoOtherMemo.TabIndex = 0;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.memoEdit1);
            this.groupBox1.Location = new System.Drawing.Point(0, 0);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(319, 78);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "备注";
            this.groupBox1.Visible = false;
            // 
            // memoEdit1
            // 
            this.memoEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.memoEdit1.Location = new System.Drawing.Point(3, 18);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new System.Drawing.Size(313, 57);
            this.memoEdit1.TabIndex = 0;
            // 
            // pictureBox
            // 
            this.pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox.Location = new System.Drawing.Point(200, 480);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(200, 200);
            this.pictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox.TabIndex = 5;
            this.pictureBox.TabStop = false;
            this.pictureBox.Visible = false;
            // 
            // menuStripOrder
            // 
            this.menuStripOrder.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.导出ToolStripMenuItem});
            this.menuStripOrder.Name = "menuStripOrder";
            this.menuStripOrder.Size = new System.Drawing.Size(101, 26);
            // 
            // 导出ToolStripMenuItem
            // 
            this.导出ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.导出EXCELToolStripMenuItem,
            this.导出CSVToolStripMenuItem,
            this.导出文本文件ToolStripMenuItem});
            this.导出ToolStripMenuItem.Name = "导出ToolStripMenuItem";
            this.导出ToolStripMenuItem.Size = new System.Drawing.Size(100, 22);
            this.导出ToolStripMenuItem.Text = "导出";
            // 
            // 导出EXCELToolStripMenuItem
            // 
            this.导出EXCELToolStripMenuItem.Name = "导出EXCELToolStripMenuItem";
            this.导出EXCELToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.导出EXCELToolStripMenuItem.Text = "导出EXCEL";
            // 
            // 导出CSVToolStripMenuItem
            // 
            this.导出CSVToolStripMenuItem.Name = "导出CSVToolStripMenuItem";
            this.导出CSVToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.导出CSVToolStripMenuItem.Text = "导出CSV";
            // 
            // 导出文本文件ToolStripMenuItem
            // 
            this.导出文本文件ToolStripMenuItem.Name = "导出文本文件ToolStripMenuItem";
            this.导出文本文件ToolStripMenuItem.Size = new System.Drawing.Size(148, 22);
            this.导出文本文件ToolStripMenuItem.Text = "导出文本文件";
            // 
            // MainSerchView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 760);
            this.Controls.Add(this.pictureBox);
            this.Controls.Add(this.splitContainerControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "MainSerchView";
            this.Text = "售后管理";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainSerchView_FormClosing);
            this.Load += new System.EventHandler(this.MainSerchView_Load);
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl)).EndInit();
            this.splitContainerControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControlWin641)).EndInit();
            this.splitContainerControlWin641.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdQuestionaryList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvQuestionaryList1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl3)).EndInit();
            this.splitContainerControl3.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_productList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_productList)).EndInit();
            this.tabPage2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl1)).EndInit();
            this.splitContainerControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_sourceOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_SourceOrder)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gc_sourceOrderDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_sourceOrderDetail)).EndInit();
            this.tabPage3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_logs)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_logs)).EndInit();
            this.tabPage4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gc_RelevantQDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gv_RelevantQDetail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcSourceControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerControl2)).EndInit();
            this.splitContainerControl2.ResumeLayout(false);
            this.groupBox5.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox4.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox)).EndInit();
            this.menuStripOrder.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
