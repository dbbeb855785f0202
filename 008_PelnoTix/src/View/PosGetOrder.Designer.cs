namespace PelnoTix.View
{
    partial class PosGetOrder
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
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.sccGetOrder = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitHeader = new DevExpress.XtraEditors.SplitContainerControl();
            this.pcT0404 = new DevExpress.XtraEditors.PanelControl();
            this.btnDeleteOrder = new DevExpress.XtraEditors.SimpleButton();
            this.dateTo = new System.Windows.Forms.DateTimePicker();
            this.dateFrom = new System.Windows.Forms.DateTimePicker();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btnGetOrder = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearchT0404 = new DevExpress.XtraEditors.SimpleButton();
            this.txtAC0018 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gcT0404 = new DevExpress.XtraGrid.GridControl();
            this.gvT0404 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcT0408 = new DevExpress.XtraGrid.GridControl();
            this.gvT0408 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.sccGetOrder)).BeginInit();
            this.sccGetOrder.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitHeader)).BeginInit();
            this.splitHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pcT0404)).BeginInit();
            this.pcT0404.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAC0018.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcT0404)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvT0404)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcT0408)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvT0408)).BeginInit();
            this.SuspendLayout();
            // 
            // sccGetOrder
            // 
            this.sccGetOrder.Dock = System.Windows.Forms.DockStyle.Fill;
            this.sccGetOrder.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.None;
            this.sccGetOrder.Horizontal = false;
            this.sccGetOrder.Location = new System.Drawing.Point(0, 0);
            this.sccGetOrder.Name = "sccGetOrder";
            // 
            // sccGetOrder.Panel1
            // 
            this.sccGetOrder.Panel1.Controls.Add(this.splitHeader);
            this.sccGetOrder.Panel1.Text = "Panel1";
            // 
            // sccGetOrder.Panel2
            // 
            this.sccGetOrder.Panel2.Controls.Add(this.gcT0408);
            this.sccGetOrder.Panel2.Text = "Panel2";
            this.sccGetOrder.Size = new System.Drawing.Size(857, 451);
            this.sccGetOrder.SplitterPosition = 257;
            this.sccGetOrder.TabIndex = 0;
            this.sccGetOrder.Text = "splitContainerControl1";
            // 
            // splitHeader
            // 
            this.splitHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitHeader.Horizontal = false;
            this.splitHeader.Location = new System.Drawing.Point(0, 0);
            this.splitHeader.Name = "splitHeader";
            // 
            // splitHeader.Panel1
            // 
            this.splitHeader.Panel1.Controls.Add(this.pcT0404);
            this.splitHeader.Panel1.Text = "Panel1";
            // 
            // splitHeader.Panel2
            // 
            this.splitHeader.Panel2.Controls.Add(this.gcT0404);
            this.splitHeader.Panel2.Text = "Panel2";
            this.splitHeader.Size = new System.Drawing.Size(857, 257);
            this.splitHeader.SplitterPosition = 82;
            this.splitHeader.TabIndex = 0;
            this.splitHeader.Text = "splitContainerControl1";
            // 
            // pcT0404
            // 
            this.pcT0404.Controls.Add(this.btnDeleteOrder);
            this.pcT0404.Controls.Add(this.dateTo);
            this.pcT0404.Controls.Add(this.dateFrom);
            this.pcT0404.Controls.Add(this.labelControl3);
            this.pcT0404.Controls.Add(this.labelControl2);
            this.pcT0404.Controls.Add(this.btnGetOrder);
            this.pcT0404.Controls.Add(this.btnSearchT0404);
            this.pcT0404.Controls.Add(this.txtAC0018);
            this.pcT0404.Controls.Add(this.labelControl1);
            this.pcT0404.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pcT0404.Location = new System.Drawing.Point(0, 0);
            this.pcT0404.Name = "pcT0404";
            this.pcT0404.Size = new System.Drawing.Size(857, 82);
            this.pcT0404.TabIndex = 0;
            // 
            // btnDeleteOrder
            // 
            this.btnDeleteOrder.Location = new System.Drawing.Point(688, 10);
            this.btnDeleteOrder.Name = "btnDeleteOrder";
            this.btnDeleteOrder.Size = new System.Drawing.Size(75, 23);
            this.btnDeleteOrder.TabIndex = 8;
            this.btnDeleteOrder.Text = "删除订单";
            this.btnDeleteOrder.Click += new System.EventHandler(this.btnDeleteOrder_Click);
            // 
            // dateTo
            // 
            this.dateTo.Location = new System.Drawing.Point(226, 45);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(185, 21);
            this.dateTo.TabIndex = 7;
            // 
            // dateFrom
            // 
            this.dateFrom.Location = new System.Drawing.Point(225, 12);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(186, 21);
            this.dateFrom.TabIndex = 6;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(203, 45);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(16, 14);
            this.labelControl3.TabIndex = 5;
            this.labelControl3.Text = "止:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(203, 16);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(16, 14);
            this.labelControl2.TabIndex = 4;
            this.labelControl2.Text = "自:";
            // 
            // btnGetOrder
            // 
            this.btnGetOrder.Location = new System.Drawing.Point(570, 11);
            this.btnGetOrder.Name = "btnGetOrder";
            this.btnGetOrder.Size = new System.Drawing.Size(75, 23);
            this.btnGetOrder.TabIndex = 3;
            this.btnGetOrder.Text = "取单";
            this.btnGetOrder.Click += new System.EventHandler(this.btnGetPay_Click);
            // 
            // btnSearchT0404
            // 
            this.btnSearchT0404.Location = new System.Drawing.Point(452, 11);
            this.btnSearchT0404.Name = "btnSearchT0404";
            this.btnSearchT0404.Size = new System.Drawing.Size(75, 23);
            this.btnSearchT0404.TabIndex = 2;
            this.btnSearchT0404.Text = "搜索";
            this.btnSearchT0404.Click += new System.EventHandler(this.btnSearchT0404_Click);
            // 
            // txtAC0018
            // 
            this.txtAC0018.Location = new System.Drawing.Point(44, 13);
            this.txtAC0018.Name = "txtAC0018";
            this.txtAC0018.Size = new System.Drawing.Size(139, 21);
            this.txtAC0018.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 13);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(24, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "单号";
            // 
            // gcT0404
            // 
            this.gcT0404.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcT0404.Location = new System.Drawing.Point(0, 0);
            this.gcT0404.MainView = this.gvT0404;
            this.gcT0404.Name = "gcT0404";
            this.gcT0404.Size = new System.Drawing.Size(857, 170);
            this.gcT0404.TabIndex = 1;
            this.gcT0404.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvT0404});
            // 
            // gvT0404
            // 
            this.gvT0404.Appearance.Row.BackColor = System.Drawing.Color.White;
            this.gvT0404.Appearance.Row.BackColor2 = System.Drawing.Color.White;
            this.gvT0404.Appearance.Row.Options.UseBackColor = true;
            this.gvT0404.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.gvT0404.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(128)))));
            this.gvT0404.Appearance.SelectedRow.BorderColor = System.Drawing.Color.Lime;
            this.gvT0404.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvT0404.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gvT0404.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvT0404.GridControl = this.gcT0404;
            this.gvT0404.GroupPanelText = "订单信息";
            this.gvT0404.Name = "gvT0404";
            this.gvT0404.OptionsBehavior.Editable = false;
            this.gvT0404.OptionsView.ShowGroupPanel = false;
            this.gvT0404.RowCellClick += new DevExpress.XtraGrid.Views.Grid.RowCellClickEventHandler(this.gvT0404_RowCellClick);
            // 
            // gcT0408
            // 
            this.gcT0408.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcT0408.Location = new System.Drawing.Point(0, 0);
            this.gcT0408.MainView = this.gvT0408;
            this.gcT0408.Name = "gcT0408";
            this.gcT0408.Size = new System.Drawing.Size(857, 189);
            this.gcT0408.TabIndex = 1;
            this.gcT0408.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvT0408});
            // 
            // gvT0408
            // 
            this.gvT0408.GridControl = this.gcT0408;
            this.gvT0408.GroupPanelText = "订单明细";
            this.gvT0408.Name = "gvT0408";
            this.gvT0408.OptionsBehavior.Editable = false;
            // 
            // PosGetOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(857, 451);
            this.Controls.Add(this.sccGetOrder);
            this.Name = "PosGetOrder";
            this.Text = "搜索订单";
            ((System.ComponentModel.ISupportInitialize)(this.sccGetOrder)).EndInit();
            this.sccGetOrder.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitHeader)).EndInit();
            this.splitHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pcT0404)).EndInit();
            this.pcT0404.ResumeLayout(false);
            this.pcT0404.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAC0018.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcT0404)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvT0404)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcT0408)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvT0408)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.SplitContainerControl sccGetOrder;
        private DevExpress.XtraEditors.PanelControl pcT0404;
        private DevExpress.XtraEditors.TextEdit txtAC0018;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnSearchT0404;
        private DevExpress.XtraGrid.GridControl gcT0408;
        private DevExpress.XtraGrid.Views.Grid.GridView gvT0408;
        private DevExpress.XtraEditors.SimpleButton btnGetOrder;
        private DevExpress.XtraGrid.GridControl gcT0404;
        private DevExpress.XtraGrid.Views.Grid.GridView gvT0404;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private System.Windows.Forms.DateTimePicker dateTo;
        private System.Windows.Forms.DateTimePicker dateFrom;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.SplitContainerControl splitHeader;
        private DevExpress.XtraEditors.SimpleButton btnDeleteOrder;
    }
}
