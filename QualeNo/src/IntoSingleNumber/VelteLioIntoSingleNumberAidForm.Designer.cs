namespace QualeNo.IntoSingleNumber
{
    partial class VelteLioIntoSingleNumberAidForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VelteLioIntoSingleNumberAidForm));
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.btnEditFilePath = new DevExpress.XtraEditors.ButtonEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.chkUpdateNumber = new DevExpress.XtraEditors.CheckEdit();
            this.btnImportandpreview = new DevExpress.XtraEditors.SimpleButton();
            this.btnImport = new DevExpress.XtraEditors.SimpleButton();
            this.grdList = new DevExpress.XtraGrid.GridControl();
            this.grvList = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.liklblExample = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.btnEditFilePath.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdateNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(27, 25);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(36, 14);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "文件：";
            // 
            // btnEditFilePath
            // 
            this.btnEditFilePath.EditValue = "";
            this.btnEditFilePath.Location = new System.Drawing.Point(78, 22);
            this.btnEditFilePath.Name = "btnEditFilePath";
            this.btnEditFilePath.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.btnEditFilePath.Properties.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEdit1_Properties_ButtonClick);
            this.btnEditFilePath.Size = new System.Drawing.Size(168, 21);
            this.btnEditFilePath.TabIndex = 1;
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(471, 69);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(36, 14);
            this.labelControl2.TabIndex = 2;
            this.labelControl2.Text = "说明：";
            // 
            // labelControl3
            // 
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            this.labelControl3.Location = new System.Drawing.Point(471, 89);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(75, 98);
            this.labelControl3.TabIndex = 3;
            this.labelControl3.Text = "CSV中的列头 为订单编号，收货人，物流公司，快递单号，其中订单编号 为必填项！";
            // 
            // chkUpdateNumber
            // 
            this.chkUpdateNumber.Location = new System.Drawing.Point(309, 22);
            this.chkUpdateNumber.Name = "chkUpdateNumber";
            this.chkUpdateNumber.Properties.Caption = "更新单号";
            this.chkUpdateNumber.Size = new System.Drawing.Size(75, 19);
            this.chkUpdateNumber.TabIndex = 5;
            // 
            // btnImportandpreview
            // 
            this.btnImportandpreview.Location = new System.Drawing.Point(390, 20);
            this.btnImportandpreview.Name = "btnImportandpreview";
            this.btnImportandpreview.Size = new System.Drawing.Size(75, 23);
            this.btnImportandpreview.TabIndex = 6;
            this.btnImportandpreview.Text = "导入并预览";
            this.btnImportandpreview.Click += new System.EventHandler(this.simpleButton2_Click);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(471, 20);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 7;
            this.btnImport.Text = "确定导入";
            this.btnImport.Click += new System.EventHandler(this.simpleButton3_Click);
            // 
            // grdList
            // 
            this.grdList.Location = new System.Drawing.Point(12, 57);
            this.grdList.MainView = this.grvList;
            this.grdList.Name = "grdList";
            this.grdList.Size = new System.Drawing.Size(443, 311);
            this.grdList.TabIndex = 8;
            this.grdList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.grvList,
            this.gridView2});
            // 
            // grvList
            // 
            this.grvList.GridControl = this.grdList;
            this.grvList.GroupPanelText = "111";
            this.grvList.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            this.grvList.Name = "grvList";
            this.grvList.OptionsView.ShowGroupPanel = false;
            this.grvList.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Always;
            // 
            // gridView2
            // 
            this.gridView2.GridControl = this.grdList;
            this.gridView2.Name = "gridView2";
            // 
            // liklblExample
            // 
            this.liklblExample.AutoSize = true;
            this.liklblExample.Location = new System.Drawing.Point(252, 26);
            this.liklblExample.Name = "liklblExample";
            this.liklblExample.Size = new System.Drawing.Size(53, 12);
            this.liklblExample.TabIndex = 9;
            this.liklblExample.TabStop = true;
            this.liklblExample.Text = "格式示例";
            this.liklblExample.MouseEnter += new System.EventHandler(this.linkLabel1_MouseEnter);
            this.liklblExample.MouseLeave += new System.EventHandler(this.linkLabel1_MouseLeave);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::QualeNo.Properties.Resources.导入单号示例图;
            this.pictureBox1.Location = new System.Drawing.Point(59, 45);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(396, 78);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            // 
            // VelteLioIntoSingleNumberAidForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(556, 380);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.liklblExample);
            this.Controls.Add(this.grdList);
            this.Controls.Add(this.btnImport);
            this.Controls.Add(this.btnImportandpreview);
            this.Controls.Add(this.chkUpdateNumber);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.btnEditFilePath);
            this.Controls.Add(this.labelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "VelteLioIntoSingleNumberAidForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "导入单号";
            this.Load += new System.EventHandler(this.IntoSingleNumber_Load);
            ((System.ComponentModel.ISupportInitialize)(this.btnEditFilePath.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.chkUpdateNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grvList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.ButtonEdit btnEditFilePath;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckEdit chkUpdateNumber;
        private DevExpress.XtraEditors.SimpleButton btnImportandpreview;
        private DevExpress.XtraEditors.SimpleButton btnImport;
        private DevExpress.XtraGrid.GridControl grdList;
        private DevExpress.XtraGrid.Views.Grid.GridView grvList;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.LinkLabel liklblExample;
        private System.Windows.Forms.PictureBox pictureBox1;

    }
}
