namespace PelnoTix.View
{
    partial class MyRankingList
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyRankingList));
            this.gcInspectionRanking = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcPOS = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcInspector = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcProductNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gcOrderNumber = new DevExpress.XtraGrid.Columns.GridColumn();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.sbRefreshPos = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.gcInspectionRanking)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // gcInspectionRanking
            // 
            this.gcInspectionRanking.Location = new System.Drawing.Point(2, 2);
            this.gcInspectionRanking.MainView = this.gridView1;
            this.gcInspectionRanking.Name = "gcInspectionRanking";
            this.gcInspectionRanking.Size = new System.Drawing.Size(410, 139);
            this.gcInspectionRanking.TabIndex = 1;
            this.gcInspectionRanking.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcPOS,
            this.gcInspector,
            this.gcProductNumber,
            this.gcOrderNumber});
            this.gridView1.CustomizationFormBounds = new System.Drawing.Rectangle(243, 151, 216, 185);
            this.gridView1.GridControl = this.gcInspectionRanking;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // gcPOS
            // 
            this.gcPOS.Caption = "名次";
            this.gcPOS.FieldName = "名次";
            this.gcPOS.Name = "gcPOS";
            this.gcPOS.OptionsColumn.AllowEdit = false;
            this.gcPOS.ToolTip = "名次";
            this.gcPOS.Visible = true;
            this.gcPOS.VisibleIndex = 0;
            // 
            // gcInspector
            // 
            this.gcInspector.Caption = "验货员";
            this.gcInspector.FieldName = "验货员";
            this.gcInspector.Name = "gcInspector";
            this.gcInspector.OptionsColumn.AllowEdit = false;
            this.gcInspector.Visible = true;
            this.gcInspector.VisibleIndex = 1;
            // 
            // gcProductNumber
            // 
            this.gcProductNumber.Caption = "验货产品数";
            this.gcProductNumber.FieldName = "验货产品数";
            this.gcProductNumber.Name = "gcProductNumber";
            this.gcProductNumber.OptionsColumn.AllowEdit = false;
            this.gcProductNumber.ToolTip = "验货产品数";
            this.gcProductNumber.Visible = true;
            this.gcProductNumber.VisibleIndex = 3;
            // 
            // gcOrderNumber
            // 
            this.gcOrderNumber.Caption = "验货订单数";
            this.gcOrderNumber.FieldName = "验货订单数";
            this.gcOrderNumber.Name = "gcOrderNumber";
            this.gcOrderNumber.OptionsColumn.AllowEdit = false;
            this.gcOrderNumber.ToolTip = "验货订单数";
            this.gcOrderNumber.Visible = true;
            this.gcOrderNumber.VisibleIndex = 2;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(2, 148);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(52, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "我的排名:";
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelControl2.Location = new System.Drawing.Point(60, 148);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(248, 14);
            this.labelControl2.TabIndex = 1;
            this.labelControl2.Text = "今天还未验货没有排名,新一天的刚开始 加油！";
            // 
            // sbRefreshPos
            // 
            this.sbRefreshPos.Location = new System.Drawing.Point(354, 147);
            this.sbRefreshPos.Name = "sbRefreshPos";
            this.sbRefreshPos.Size = new System.Drawing.Size(56, 23);
            this.sbRefreshPos.TabIndex = 3;
            this.sbRefreshPos.Text = "刷新";
            this.sbRefreshPos.ToolTip = "不要平凡点刷新。";
            this.sbRefreshPos.Click += new System.EventHandler(this.sbRefreshPos_Click);
            // 
            // MyRankingList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(414, 174);
            this.Controls.Add(this.sbRefreshPos);
            this.Controls.Add(this.gcInspectionRanking);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MyRankingList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "我的排名";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MyRankingList_FormClosed);
            this.Load += new System.EventHandler(this.MyRankingList_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gcInspectionRanking)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private DevExpress.XtraGrid.GridControl gcInspectionRanking;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gcPOS;
        private DevExpress.XtraGrid.Columns.GridColumn gcInspector;
        private DevExpress.XtraGrid.Columns.GridColumn gcOrderNumber;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton sbRefreshPos;
        private DevExpress.XtraGrid.Columns.GridColumn gcProductNumber;
    }
}
