namespace PelnoTix.View
{
    partial class SelecDaytPackaging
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.gcSelecDaytPackaging = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcTc0013 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcWarehouse = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcBarCode = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcPackagingName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcPackagingNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.gcJinhuojia = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcXiaoShouJia = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.gcSelecDaytPackaging)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gcSelecDaytPackaging
            // 
            this.gcSelecDaytPackaging.Dock = System.Windows.Forms.DockStyle.Top;
            this.gcSelecDaytPackaging.Location = new System.Drawing.Point(0, 0);
            this.gcSelecDaytPackaging.MainView = this.gridView1;
            this.gcSelecDaytPackaging.Name = "gcSelecDaytPackaging";
            this.gcSelecDaytPackaging.Size = new System.Drawing.Size(484, 239);
            this.gcSelecDaytPackaging.TabIndex = 0;
            this.gcSelecDaytPackaging.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcTc0013,
            this.gcWarehouse,
            this.gcBarCode,
            this.gcPackagingName,
            this.gcPackagingNumber,
            this.gcJinhuojia,
            this.gcXiaoShouJia});
            this.gridView1.GridControl = this.gcSelecDaytPackaging;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gcTc0013
            // 
            this.gcTc0013.Caption = "产品明细编号";
            this.gcTc0013.FieldName = "产品明细编号";
            this.gcTc0013.Name = "gcTc0013";
            this.gcTc0013.OptionsColumn.AllowEdit = false;
            this.gcTc0013.ToolTip = "产品明细编号";
            // 
            // gcWarehouse
            // 
            this.gcWarehouse.Caption = "仓库";
            this.gcWarehouse.FieldName = "仓库";
            this.gcWarehouse.Name = "gcWarehouse";
            this.gcWarehouse.OptionsColumn.AllowEdit = false;
            this.gcWarehouse.ToolTip = "仓库";
            this.gcWarehouse.Visible = true;
            this.gcWarehouse.VisibleIndex = 0;
            // 
            // gcBarCode
            // 
            this.gcBarCode.Caption = "包材条形码";
            this.gcBarCode.FieldName = "包材条形码";
            this.gcBarCode.Name = "gcBarCode";
            this.gcBarCode.OptionsColumn.AllowEdit = false;
            this.gcBarCode.ToolTip = "包材条形码";
            this.gcBarCode.Visible = true;
            this.gcBarCode.VisibleIndex = 1;
            // 
            // gcPackagingName
            // 
            this.gcPackagingName.Caption = "包材名称";
            this.gcPackagingName.FieldName = "包材名称";
            this.gcPackagingName.Name = "gcPackagingName";
            this.gcPackagingName.OptionsColumn.AllowEdit = false;
            this.gcPackagingName.ToolTip = "包材名称";
            this.gcPackagingName.Visible = true;
            this.gcPackagingName.VisibleIndex = 2;
            // 
            // gcPackagingNumber
            // 
            this.gcPackagingNumber.Caption = "已用数量";
            this.gcPackagingNumber.FieldName = "数量";
            this.gcPackagingNumber.Name = "gcPackagingNumber";
            this.gcPackagingNumber.ToolTip = "已用数量也就是要入库的数量";
            this.gcPackagingNumber.Visible = true;
            this.gcPackagingNumber.VisibleIndex = 3;
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(360, 245);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(104, 23);
            this.simpleButton1.TabIndex = 1;
            this.simpleButton1.Text = "确认生成出库单";
            this.simpleButton1.ToolTip = "将已消耗的包材生成出库单，更新包材库存";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // gcJinhuojia
            // 
            this.gcJinhuojia.Caption = "进货价";
            this.gcJinhuojia.FieldName = "进货价";
            this.gcJinhuojia.Name = "gcJinhuojia";
            this.gcJinhuojia.OptionsColumn.AllowEdit = false;
            // 
            // gcXiaoShouJia
            // 
            this.gcXiaoShouJia.Caption = "销售价";
            this.gcXiaoShouJia.FieldName = "销售价";
            this.gcXiaoShouJia.Name = "gcXiaoShouJia";
            this.gcXiaoShouJia.OptionsColumn.AllowEdit = false;
            // 
            // SelecDaytPackaging
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(484, 276);
            this.Controls.Add(this.simpleButton1);
            this.Controls.Add(this.gcSelecDaytPackaging);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelecDaytPackaging";
            this.ShowInTaskbar = false;
            this.Text = "查看入库今日包材";
            this.Load += new System.EventHandler(this.SelecDaytPackaging_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcSelecDaytPackaging)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraGrid.GridControl gcSelecDaytPackaging;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gcTc0013;
        private DevExpress.XtraGrid.Columns.GridColumn gcWarehouse;
        private DevExpress.XtraGrid.Columns.GridColumn gcBarCode;
        private DevExpress.XtraGrid.Columns.GridColumn gcPackagingName;
        private DevExpress.XtraGrid.Columns.GridColumn gcPackagingNumber;
        private DevExpress.XtraEditors.SimpleButton simpleButton1;
        private DevExpress.XtraGrid.Columns.GridColumn gcJinhuojia;
        private DevExpress.XtraGrid.Columns.GridColumn gcXiaoShouJia;
    }
}
