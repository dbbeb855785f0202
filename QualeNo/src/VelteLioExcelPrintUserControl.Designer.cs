namespace QualeNo
{
    partial class VelteLioExcelPrintUserControl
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
            this.Btn_EditTemplate = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_ExcelPreview = new DevExpress.XtraEditors.SimpleButton();
            this.Btn_Print = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.lbl_SelectCount1 = new DevExpress.XtraEditors.LabelControl();
            this.lblSelectCount = new DevExpress.XtraEditors.TextEdit();
            this.liklblInitialization = new System.Windows.Forms.LinkLabel();
            this.cmbTemplateList = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectCount.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // Btn_EditTemplate
            // 
            this.Btn_EditTemplate.Location = new System.Drawing.Point(19, 58);
            this.Btn_EditTemplate.Name = "Btn_EditTemplate";
            this.Btn_EditTemplate.Size = new System.Drawing.Size(75, 23);
            this.Btn_EditTemplate.TabIndex = 2;
            this.Btn_EditTemplate.Text = "上传模板";
            this.Btn_EditTemplate.Click += new System.EventHandler(this.Btn_EditTemplate_Click);
            // 
            // Btn_ExcelPreview
            // 
            this.Btn_ExcelPreview.Location = new System.Drawing.Point(181, 58);
            this.Btn_ExcelPreview.Name = "Btn_ExcelPreview";
            this.Btn_ExcelPreview.Size = new System.Drawing.Size(75, 23);
            this.Btn_ExcelPreview.TabIndex = 3;
            this.Btn_ExcelPreview.Text = "预览打印";
            this.Btn_ExcelPreview.Click += new System.EventHandler(this.Btn_ExcelPreview_Click);
            // 
            // Btn_Print
            // 
            this.Btn_Print.Location = new System.Drawing.Point(100, 58);
            this.Btn_Print.Name = "Btn_Print";
            this.Btn_Print.Size = new System.Drawing.Size(75, 23);
            this.Btn_Print.TabIndex = 4;
            this.Btn_Print.Text = "编辑模板";
            this.Btn_Print.Click += new System.EventHandler(this.Btn_Print_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(181, 22);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(48, 14);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "已选择：";
            // 
            // lbl_SelectCount1
            // 
            this.lbl_SelectCount1.Location = new System.Drawing.Point(327, 22);
            this.lbl_SelectCount1.Name = "lbl_SelectCount1";
            this.lbl_SelectCount1.Size = new System.Drawing.Size(12, 14);
            this.lbl_SelectCount1.TabIndex = 6;
            this.lbl_SelectCount1.Text = "条";
            // 
            // lblSelectCount
            // 
            this.lblSelectCount.EditValue = "0";
            this.lblSelectCount.Location = new System.Drawing.Point(227, 19);
            this.lblSelectCount.Name = "lblSelectCount";
            this.lblSelectCount.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.lblSelectCount.Properties.ReadOnly = true;
            this.lblSelectCount.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.lblSelectCount.Size = new System.Drawing.Size(94, 23);
            this.lblSelectCount.TabIndex = 9;
            // 
            // liklblInitialization
            // 
            this.liklblInitialization.AutoSize = true;
            this.liklblInitialization.Cursor = System.Windows.Forms.Cursors.Hand;
            this.liklblInitialization.Location = new System.Drawing.Point(262, 69);
            this.liklblInitialization.Name = "liklblInitialization";
            this.liklblInitialization.Size = new System.Drawing.Size(77, 12);
            this.liklblInitialization.TabIndex = 10;
            this.liklblInitialization.TabStop = true;
            this.liklblInitialization.Text = "初始化该模板";
            this.liklblInitialization.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // cmbTemplateList
            // 
            this.cmbTemplateList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbTemplateList.FormattingEnabled = true;
            this.cmbTemplateList.Location = new System.Drawing.Point(19, 21);
            this.cmbTemplateList.Name = "cmbTemplateList";
            this.cmbTemplateList.Size = new System.Drawing.Size(156, 20);
            this.cmbTemplateList.TabIndex = 11;
            // 
            // VelteLioExcelPrintUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cmbTemplateList);
            this.Controls.Add(this.liklblInitialization);
            this.Controls.Add(this.lblSelectCount);
            this.Controls.Add(this.lbl_SelectCount1);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.Btn_Print);
            this.Controls.Add(this.Btn_ExcelPreview);
            this.Controls.Add(this.Btn_EditTemplate);
            this.Name = "VelteLioExcelPrintUserControl";
            this.Size = new System.Drawing.Size(347, 99);
            ((System.ComponentModel.ISupportInitialize)(this.lblSelectCount.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.SimpleButton Btn_EditTemplate;
        private DevExpress.XtraEditors.SimpleButton Btn_ExcelPreview;
        private DevExpress.XtraEditors.SimpleButton Btn_Print;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl lbl_SelectCount1;
        private DevExpress.XtraEditors.TextEdit lblSelectCount;
        private System.Windows.Forms.LinkLabel liklblInitialization;
        private System.Windows.Forms.ComboBox cmbTemplateList;
    }
}
