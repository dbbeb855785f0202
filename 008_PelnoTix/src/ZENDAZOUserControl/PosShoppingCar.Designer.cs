namespace PelnoTix.ZENDAZOUserControl
{
    partial class PosShoppingCar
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DevExpress.XtraBars.Bar bar1 = new DevExpress.XtraBars.Bar();
            this.btnDeleteRow = new DevExpress.XtraBars.BarButtonItem();
            this.btnSetKey = new DevExpress.XtraBars.BarButtonItem();
            this.btnCancelBill = new DevExpress.XtraBars.BarButtonItem();
            this.barButtonItem2 = new DevExpress.XtraBars.BarButtonItem();
            this.btnDownloadModel = new DevExpress.XtraBars.BarButtonItem();
            this.btnUpload = new DevExpress.XtraBars.BarButtonItem();
            this.btnEdit = new DevExpress.XtraBars.BarButtonItem();
            this.btnHandleBill = new DevExpress.XtraBars.BarButtonItem();
            this.btnGetBill = new DevExpress.XtraBars.BarButtonItem();
            this.btnPrintMore = new DevExpress.XtraBars.BarButtonItem();
            this.btnReturn = new DevExpress.XtraBars.BarButtonItem();
            this.btnParameterSetting = new DevExpress.XtraBars.BarButtonItem();
            this.gcShoppingCar = new DevExpress.XtraGrid.GridControl();
            this.gvShoppingCar = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.labelControl12 = new DevExpress.XtraEditors.LabelControl();
            this.lblProductNum = new DevExpress.XtraEditors.LabelControl();
            this.labelControl13 = new DevExpress.XtraEditors.LabelControl();
            this.txtPayCash = new DevExpress.XtraEditors.TextEdit();
            this.labelControl14 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl15 = new DevExpress.XtraEditors.LabelControl();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.panelShoppingCar = new DevExpress.XtraEditors.PanelControl();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            ((System.ComponentModel.ISupportInitialize)(this.gcShoppingCar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvShoppingCar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayCash.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelShoppingCar)).BeginInit();
            this.panelShoppingCar.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // bar1
            // 
            bar1.BarName = "Tools";
            bar1.DockCol = 0;
            bar1.DockRow = 0;
            bar1.DockStyle = DevExpress.XtraBars.BarDockStyle.Top;
            bar1.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDeleteRow),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnSetKey),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnCancelBill),
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItem2),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnDownloadModel),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnUpload),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnEdit),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnHandleBill),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnGetBill),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnPrintMore),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnParameterSetting),
            new DevExpress.XtraBars.LinkPersistInfo(this.btnReturn)});
            bar1.OptionsBar.AllowQuickCustomization = false;
            bar1.OptionsBar.DrawDragBorder = false;
            bar1.OptionsBar.DrawSizeGrip = true;
            bar1.OptionsBar.UseWholeRow = true;
            bar1.Tag = "";
            bar1.Text = "Tools";
            // 
            // btnDeleteRow
            // 
            this.btnDeleteRow.Caption = "删除行";
            this.btnDeleteRow.Id = 0;
            this.btnDeleteRow.Name = "btnDeleteRow";
            this.btnDeleteRow.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDeleteRow_ItemClick);
            // 
            // btnSetKey
            // 
            this.btnSetKey.Caption = "快捷键设置";
            this.btnSetKey.Id = 1;
            this.btnSetKey.Name = "btnSetKey";
            this.btnSetKey.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnSetKey_ItemClick);
            // 
            // btnCancelBill
            // 
            this.btnCancelBill.Caption = "整单撤销";
            this.btnCancelBill.Id = 2;
            this.btnCancelBill.Name = "btnCancelBill";
            this.btnCancelBill.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnCancelBill_ItemClick);
            // 
            // barButtonItem2
            // 
            this.barButtonItem2.Caption = "打印预览";
            this.barButtonItem2.Id = 3;
            this.barButtonItem2.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.A | System.Windows.Forms.Keys.Control);
            this.barButtonItem2.Name = "barButtonItem2";
            this.barButtonItem2.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItem2_ItemClick);
            // 
            // btnDownloadModel
            // 
            this.btnDownloadModel.Caption = "下载模板";
            this.btnDownloadModel.Id = 4;
            this.btnDownloadModel.Name = "btnDownloadModel";
            this.btnDownloadModel.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnDownloadModel_ItemClick);
            // 
            // btnUpload
            // 
            this.btnUpload.Caption = "上传模板";
            this.btnUpload.Id = 10;
            this.btnUpload.Name = "btnUpload";
            this.btnUpload.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnUpload_ItemClick);
            // 
            // btnEdit
            // 
            this.btnEdit.Caption = "编辑模板";
            this.btnEdit.Id = 9;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnEdit_ItemClick);
            // 
            // btnHandleBill
            // 
            this.btnHandleBill.Caption = "挂单";
            this.btnHandleBill.Id = 5;
            this.btnHandleBill.Name = "btnHandleBill";
            this.btnHandleBill.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnHandleBill_ItemClick);
            // 
            // btnGetBill
            // 
            this.btnGetBill.Caption = "取单";
            this.btnGetBill.Id = 6;
            this.btnGetBill.ItemShortcut = new DevExpress.XtraBars.BarShortcut(System.Windows.Forms.Keys.F1);
            this.btnGetBill.Name = "btnGetBill";
            this.btnGetBill.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnGetBill_ItemClick);
            // 
            // btnPrintMore
            // 
            this.btnPrintMore.Caption = "补打小票";
            this.btnPrintMore.Id = 7;
            this.btnPrintMore.Name = "btnPrintMore";
            this.btnPrintMore.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnPrintMore_ItemClick);
            // 
            // btnReturn
            // 
            this.btnReturn.Caption = "查单退货";
            this.btnReturn.Id = 8;
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            this.btnReturn.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnReturn_ItemClick);
            // 
            // btnParameterSetting
            // 
            this.btnParameterSetting.Caption = "参数设置";
            this.btnParameterSetting.Id = 11;
            this.btnParameterSetting.Name = "btnParameterSetting";
            this.btnParameterSetting.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.btnParameterSetting_ItemClick);
            // 
            // gcShoppingCar
            // 
            this.gcShoppingCar.AllowDrop = true;
            this.gcShoppingCar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcShoppingCar.Location = new System.Drawing.Point(2, 2);
            this.gcShoppingCar.MainView = this.gvShoppingCar;
            this.gcShoppingCar.Name = "gcShoppingCar";
            this.gcShoppingCar.Size = new System.Drawing.Size(673, 318);
            this.gcShoppingCar.TabIndex = 21;
            this.gcShoppingCar.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvShoppingCar});
            // 
            // gvShoppingCar
            // 
            this.gvShoppingCar.GridControl = this.gcShoppingCar;
            this.gvShoppingCar.Name = "gvShoppingCar";
            this.gvShoppingCar.OptionsView.ShowGroupedColumns = true;
            this.gvShoppingCar.OptionsView.ShowGroupPanel = false;
            this.gvShoppingCar.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvShoppingCar_CustomDrawCell);
            this.gvShoppingCar.CellValueChanged += new DevExpress.XtraGrid.Views.Base.CellValueChangedEventHandler(this.gvShoppingCar_CellValueChanged);
            // 
            // labelControl12
            // 
            this.labelControl12.Location = new System.Drawing.Point(4, 329);
            this.labelControl12.Name = "labelControl12";
            this.labelControl12.Size = new System.Drawing.Size(48, 14);
            this.labelControl12.TabIndex = 22;
            this.labelControl12.Text = "产品数量";
            this.labelControl12.Visible = false;
            // 
            // lblProductNum
            // 
            this.lblProductNum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.lblProductNum.Location = new System.Drawing.Point(59, 329);
            this.lblProductNum.Name = "lblProductNum";
            this.lblProductNum.Size = new System.Drawing.Size(70, 14);
            this.lblProductNum.TabIndex = 23;
            this.lblProductNum.Visible = false;
            // 
            // labelControl13
            // 
            this.labelControl13.Location = new System.Drawing.Point(228, 329);
            this.labelControl13.Name = "labelControl13";
            this.labelControl13.Size = new System.Drawing.Size(48, 14);
            this.labelControl13.TabIndex = 24;
            this.labelControl13.Text = "应收金额";
            this.labelControl13.Visible = false;
            // 
            // txtPayCash
            // 
            this.txtPayCash.Enabled = false;
            this.txtPayCash.Location = new System.Drawing.Point(282, 326);
            this.txtPayCash.Name = "txtPayCash";
            this.txtPayCash.Size = new System.Drawing.Size(100, 21);
            this.txtPayCash.TabIndex = 25;
            this.txtPayCash.Visible = false;
            // 
            // labelControl14
            // 
            this.labelControl14.Location = new System.Drawing.Point(136, 329);
            this.labelControl14.Name = "labelControl14";
            this.labelControl14.Size = new System.Drawing.Size(12, 14);
            this.labelControl14.TabIndex = 26;
            this.labelControl14.Text = "件";
            this.labelControl14.Visible = false;
            // 
            // labelControl15
            // 
            this.labelControl15.Location = new System.Drawing.Point(389, 329);
            this.labelControl15.Name = "labelControl15";
            this.labelControl15.Size = new System.Drawing.Size(12, 14);
            this.labelControl15.TabIndex = 27;
            this.labelControl15.Text = "元";
            this.labelControl15.Visible = false;
            // 
            // barManager1
            // 
            this.barManager1.Bars.AddRange(new DevExpress.XtraBars.Bar[] {
            bar1});
            this.barManager1.DockControls.Add(this.barDockControlTop);
            this.barManager1.DockControls.Add(this.barDockControlBottom);
            this.barManager1.DockControls.Add(this.barDockControlLeft);
            this.barManager1.DockControls.Add(this.barDockControlRight);
            this.barManager1.Form = this;
            this.barManager1.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.btnDeleteRow,
            this.btnSetKey,
            this.btnCancelBill,
            this.barButtonItem2,
            this.btnDownloadModel,
            this.btnHandleBill,
            this.btnGetBill,
            this.btnPrintMore,
            this.btnReturn,
            this.btnEdit,
            this.btnUpload,
            this.btnParameterSetting});
            this.barManager1.MaxItemId = 12;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(853, 31);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 353);
            this.barDockControlBottom.Size = new System.Drawing.Size(853, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 31);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 322);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(853, 31);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 322);
            // 
            // panelShoppingCar
            // 
            this.panelShoppingCar.Controls.Add(this.gcShoppingCar);
            this.panelShoppingCar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelShoppingCar.Location = new System.Drawing.Point(0, 0);
            this.panelShoppingCar.Name = "panelShoppingCar";
            this.panelShoppingCar.Size = new System.Drawing.Size(677, 322);
            this.panelShoppingCar.TabIndex = 32;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 31);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.panelShoppingCar);
            this.splitContainer1.Size = new System.Drawing.Size(853, 322);
            this.splitContainer1.SplitterDistance = 677;
            this.splitContainer1.TabIndex = 37;
            // 
            // PosShoppingCar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(235)))), ((int)(((byte)(236)))), ((int)(((byte)(239)))));
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.labelControl15);
            this.Controls.Add(this.labelControl14);
            this.Controls.Add(this.txtPayCash);
            this.Controls.Add(this.labelControl13);
            this.Controls.Add(this.lblProductNum);
            this.Controls.Add(this.labelControl12);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "PosShoppingCar";
            this.Size = new System.Drawing.Size(853, 353);
            this.Load += new System.EventHandler(this.PosShoppingCar_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcShoppingCar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvShoppingCar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtPayCash.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelShoppingCar)).EndInit();
            this.panelShoppingCar.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Data.DataSet _shortCutSetting;
        /// <summary>
        /// 格口得产品数量
        /// </summary>
        public int ProductNum { set { _productNum = value;  } }
        public System.Data.DataSet ShortCutSetting { get { return _shortCutSetting; } }

        private DevExpress.XtraGrid.Views.Grid.GridView gvShoppingCar;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl lblProductNum;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.TextEdit txtPayCash;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl15;


        #region 购物车定义
        /// <summary>
            /// 完整的销售过程
            /// </summary>
        public TALVENO.MODEL.WFPUSER_T0404Model modelt0404 = new TALVENO.MODEL.WFPUSER_T0404Model();
        readonly TALVENO.MODEL.WFPUSER_T0404Model t0408 = new TALVENO.MODEL.WFPUSER_T0404Model();
        private int _productNum = 1;

        #endregion

        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarButtonItem btnDeleteRow;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.BarButtonItem btnSetKey;
        private DevExpress.XtraBars.BarButtonItem btnCancelBill;
        private DevExpress.XtraBars.BarButtonItem barButtonItem2;
        private DevExpress.XtraBars.BarButtonItem btnDownloadModel;
        private DevExpress.XtraBars.BarButtonItem btnHandleBill;
        private DevExpress.XtraBars.BarButtonItem btnGetBill;
        private DevExpress.XtraBars.BarButtonItem btnPrintMore;
        private DevExpress.XtraBars.BarButtonItem btnReturn;
        private DevExpress.XtraGrid.GridControl gcShoppingCar;
        private DevExpress.XtraBars.BarButtonItem btnEdit;
        private DevExpress.XtraEditors.PanelControl panelShoppingCar;
        private DevExpress.XtraBars.BarButtonItem btnUpload;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevExpress.XtraBars.BarButtonItem btnParameterSetting;

    }
}
