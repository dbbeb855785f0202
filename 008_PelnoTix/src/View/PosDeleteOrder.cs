/*
 * Lays out a window for revoking a whole order. Along the top are an order-number box, a from/to
 * date pair and search and revoke buttons. Below them sits the order grid (gcT0404), and the
 * order-detail grid (gcT0408) fills the lower part. Everything in this file is layout; none of it
 * loads or deletes data.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using lorreRex.Helper;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using PelnoTix.View;
using midetor.classlibrary;
using midetor.Server;
using DevExpress.Utils;

namespace PelnoTix.View
{
    public class PosDeleteOrder : Form
    {
        /// <summary>
        /// Holds designer components so that Dispose can release them together with the form.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SplitContainerControl splitMain;
        private DevExpress.XtraEditors.SplitContainerControl splitHeader;
        private DevExpress.XtraEditors.PanelControl panelSearch;
        private System.Windows.Forms.DateTimePicker dateTo;
        private System.Windows.Forms.DateTimePicker dateFrom;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.TextEdit txtAC0018;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnSearch;
        private DevExpress.XtraGrid.GridControl gcT0404;
        private DevExpress.XtraGrid.Views.Grid.GridView gvT0404;
        private DevExpress.XtraGrid.GridControl gcT0408;
        private DevExpress.XtraGrid.Views.Grid.GridView gvT0408;

        public PosDeleteOrder()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The two vertical splits share the 425-pixel height: splitMain gives 235 to the top, and
        /// inside that splitHeader gives 66 to the search strip. That leaves 235-66-5=164 for the
        /// order grid and 425-235-5=185 for the detail grid. BeginInit and SuspendLayout come
        /// before the property sets so that layout runs once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitMain = new DevExpress.XtraEditors.SplitContainerControl();
            this.splitHeader = new DevExpress.XtraEditors.SplitContainerControl();
            this.panelSearch = new DevExpress.XtraEditors.PanelControl();
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnSearch = new DevExpress.XtraEditors.SimpleButton();
            this.dateTo = new System.Windows.Forms.DateTimePicker();
            this.dateFrom = new System.Windows.Forms.DateTimePicker();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtAC0018 = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gcT0404 = new DevExpress.XtraGrid.GridControl();
            this.gvT0404 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gcT0408 = new DevExpress.XtraGrid.GridControl();
            this.gvT0408 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).BeginInit();
            this.splitMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitHeader)).BeginInit();
            this.splitHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).BeginInit();
            this.panelSearch.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAC0018.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcT0404)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvT0404)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcT0408)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvT0408)).BeginInit();
            this.SuspendLayout();
            // 
            // splitMain
            // 
            this.splitMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitMain.Horizontal = false;
            this.splitMain.Location = new System.Drawing.Point(0, 0);
            this.splitMain.Name = "splitMain";
            this.splitMain.Panel1.Controls.Add(this.splitHeader);
            this.splitMain.Panel1.Text = "Panel1";
            this.splitMain.Panel2.Controls.Add(this.gcT0408);
            this.splitMain.Panel2.Text = "Panel2";
            this.splitMain.Size = new System.Drawing.Size(719, 425);
            this.splitMain.SplitterPosition = 235;
            this.splitMain.TabIndex = 0;
            this.splitMain.Text = "splitContainerControl1";
            // 
            // splitHeader
            // 
            this.splitHeader.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitHeader.Horizontal = false;
            this.splitHeader.Location = new System.Drawing.Point(0, 0);
            this.splitHeader.Name = "splitHeader";
            this.splitHeader.Panel1.Controls.Add(this.panelSearch);
            this.splitHeader.Panel1.Text = "Panel1";
            this.splitHeader.Panel2.Controls.Add(this.gcT0404);
            this.splitHeader.Panel2.Text = "Panel2";
            this.splitHeader.Size = new System.Drawing.Size(719, 235);
            this.splitHeader.SplitterPosition = 66;
            this.splitHeader.TabIndex = 0;
            this.splitHeader.Text = "splitContainerControl1";
            // 
            // panelSearch
            // 
            this.panelSearch.Controls.Add(this.btnDelete);
            this.panelSearch.Controls.Add(this.btnSearch);
            this.panelSearch.Controls.Add(this.dateTo);
            this.panelSearch.Controls.Add(this.dateFrom);
            this.panelSearch.Controls.Add(this.labelControl3);
            this.panelSearch.Controls.Add(this.labelControl2);
            this.panelSearch.Controls.Add(this.txtAC0018);
            this.panelSearch.Controls.Add(this.labelControl1);
            this.panelSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelSearch.Location = new System.Drawing.Point(0, 0);
            this.panelSearch.Name = "panelSearch";
            this.panelSearch.Size = new System.Drawing.Size(719, 66);
            this.panelSearch.TabIndex = 0;
            // 
            // btnDelete
            // 
            this.btnDelete.Location = new System.Drawing.Point(538, 8);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 7;
            this.btnDelete.Text = "撤销";
            // 
            // btnSearch
            // 
            this.btnSearch.Location = new System.Drawing.Point(403, 9);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(75, 23);
            this.btnSearch.TabIndex = 6;
            this.btnSearch.Text = "搜索";
            // 
            // dateTo
            // 
            this.dateTo.Location = new System.Drawing.Point(218, 34);
            this.dateTo.Name = "dateTo";
            this.dateTo.Size = new System.Drawing.Size(145, 21);
            this.dateTo.TabIndex = 5;
            // 
            // dateFrom
            // 
            this.dateFrom.Location = new System.Drawing.Point(218, 5);
            this.dateFrom.Name = "dateFrom";
            this.dateFrom.Size = new System.Drawing.Size(145, 21);
            this.dateFrom.TabIndex = 4;
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(187, 38);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(24, 14);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "止：";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(187, 9);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(24, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "自：";
            // 
            // txtAC0018
            // 
            this.txtAC0018.Location = new System.Drawing.Point(67, 6);
            this.txtAC0018.Name = "txtAC0018";
            this.txtAC0018.Size = new System.Drawing.Size(114, 21);
            this.txtAC0018.TabIndex = 1;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(13, 8);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "订单编号";
            // 
            // gcT0404
            // 
            this.gcT0404.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcT0404.Location = new System.Drawing.Point(0, 0);
            this.gcT0404.MainView = this.gvT0404;
            this.gcT0404.Name = "gcT0404";
            this.gcT0404.Size = new System.Drawing.Size(719, 164);
            this.gcT0404.TabIndex = 0;
            this.gcT0404.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvT0404});
            // 
            // gvT0404
            // 
            this.gvT0404.Appearance.Row.BackColor = System.Drawing.Color.FromArgb(255, 224, 192);
            this.gvT0404.Appearance.Row.BackColor2 = System.Drawing.Color.Red;
            this.gvT0404.Appearance.Row.Options.UseBackColor = true;
            this.gvT0404.Appearance.SelectedRow.BackColor = System.Drawing.Color.Red;
            this.gvT0404.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.Red;
            this.gvT0404.Appearance.SelectedRow.BorderColor = System.Drawing.Color.White;
            this.gvT0404.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvT0404.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.gvT0404.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvT0404.GridControl = this.gcT0404;
            this.gvT0404.GroupPanelText = "订单";
            this.gvT0404.Name = "gvT0404";
            // 
            // gcT0408
            // 
            this.gcT0408.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcT0408.Location = new System.Drawing.Point(0, 0);
            this.gcT0408.MainView = this.gvT0408;
            this.gcT0408.Name = "gcT0408";
            this.gcT0408.Size = new System.Drawing.Size(719, 185);
            this.gcT0408.TabIndex = 0;
            this.gcT0408.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvT0408});
            // 
            // gvT0408
            // 
            this.gvT0408.GridControl = this.gcT0408;
            this.gvT0408.GroupPanelText = "订单明细";
            this.gvT0408.Name = "gvT0408";
            // 
            // PosDeleteOrder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(719, 425);
            this.Controls.Add(this.splitMain);
            this.Name = "PosDeleteOrder";
            this.Text = "整单撤销";
            ((System.ComponentModel.ISupportInitialize)(this.splitMain)).EndInit();
            this.splitMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitHeader)).EndInit();
            this.splitHeader.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelSearch)).EndInit();
            this.panelSearch.ResumeLayout(false);
            this.panelSearch.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtAC0018.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcT0404)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvT0404)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gcT0408)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvT0408)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
