namespace SmsProject
{
    partial class MmsControl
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

        #region 组件设计器生成的代码
        private void InitializeComponent()
        {
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.txt_MmsTitle = new System.Windows.Forms.TextBox();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.btn_AddTabPage = new System.Windows.Forms.Button();
            this.btn_DelTabPage = new System.Windows.Forms.Button();
            this.btn_EditPicture = new System.Windows.Forms.Button();
            this.btn_MmsSend = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.cb_OrderTime = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.drop_Date = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.drop_Min = new System.Windows.Forms.ComboBox();
            this.drop_Hour = new System.Windows.Forms.ComboBox();
            this.btn_SaveDraft = new System.Windows.Forms.Button();
            this.btn_LoadDraft = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "主    题：";
            // 
            // txt_MmsTitle
            // 
            this.txt_MmsTitle.Location = new System.Drawing.Point(70, 5);
            this.txt_MmsTitle.MaxLength = 30;
            this.txt_MmsTitle.Name = "txt_MmsTitle";
            this.txt_MmsTitle.Size = new System.Drawing.Size(346, 21);
            this.txt_MmsTitle.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Location = new System.Drawing.Point(67, 62);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(594, 403);
            this.tabControl1.TabIndex = 2;
            // 
            // btn_AddTabPage
            // 
            this.btn_AddTabPage.Location = new System.Drawing.Point(438, 5);
            this.btn_AddTabPage.Name = "btn_AddTabPage";
            this.btn_AddTabPage.Size = new System.Drawing.Size(74, 23);
            this.btn_AddTabPage.TabIndex = 3;
            this.btn_AddTabPage.Text = "添加";
            this.btn_AddTabPage.UseVisualStyleBackColor = true;
            this.btn_AddTabPage.Click += new System.EventHandler(this.btn_AddTabPage_Click);
            // 
            // btn_DelTabPage
            // 
            this.btn_DelTabPage.Location = new System.Drawing.Point(519, 5);
            this.btn_DelTabPage.Name = "btn_DelTabPage";
            this.btn_DelTabPage.Size = new System.Drawing.Size(71, 23);
            this.btn_DelTabPage.TabIndex = 4;
            this.btn_DelTabPage.Text = "删除";
            this.btn_DelTabPage.UseVisualStyleBackColor = true;
            this.btn_DelTabPage.Click += new System.EventHandler(this.btn_DelTabPage_Click);
            // 
            // btn_EditPicture
            // 
            this.btn_EditPicture.Location = new System.Drawing.Point(595, 5);
            this.btn_EditPicture.Name = "btn_EditPicture";
            this.btn_EditPicture.Size = new System.Drawing.Size(75, 23);
            this.btn_EditPicture.TabIndex = 5;
            this.btn_EditPicture.Text = "编辑图片";
            this.btn_EditPicture.UseVisualStyleBackColor = true;
            this.btn_EditPicture.Click += new System.EventHandler(this.btn_EditPicture_Click);
            // 
            // btn_MmsSend
            // 
            this.btn_MmsSend.Location = new System.Drawing.Point(586, 471);
            this.btn_MmsSend.Name = "btn_MmsSend";
            this.btn_MmsSend.Size = new System.Drawing.Size(75, 23);
            this.btn_MmsSend.TabIndex = 6;
            this.btn_MmsSend.Text = "发送";
            this.btn_MmsSend.UseVisualStyleBackColor = true;
            this.btn_MmsSend.Click += new System.EventHandler(this.btn_MmsSend_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(7, 37);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(65, 12);
            this.label2.TabIndex = 7;
            this.label2.Text = "定时发送：";
            // 
            // cb_OrderTime
            // 
            this.cb_OrderTime.AutoSize = true;
            this.cb_OrderTime.Location = new System.Drawing.Point(67, 39);
            this.cb_OrderTime.Name = "cb_OrderTime";
            this.cb_OrderTime.Size = new System.Drawing.Size(15, 14);
            this.cb_OrderTime.TabIndex = 8;
            this.cb_OrderTime.UseVisualStyleBackColor = true;
            this.cb_OrderTime.CheckedChanged += new System.EventHandler(this.cb_OrderTime_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(97, 38);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(65, 12);
            this.label3.TabIndex = 9;
            this.label3.Text = "定时日期：";
            // 
            // drop_Date
            // 
            this.drop_Date.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drop_Date.FormattingEnabled = true;
            this.drop_Date.Location = new System.Drawing.Point(158, 34);
            this.drop_Date.Name = "drop_Date";
            this.drop_Date.Size = new System.Drawing.Size(77, 20);
            this.drop_Date.TabIndex = 10;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(330, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(17, 12);
            this.label4.TabIndex = 11;
            this.label4.Text = "分";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(241, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(17, 12);
            this.label5.TabIndex = 12;
            this.label5.Text = "时";
            // 
            // drop_Min
            // 
            this.drop_Min.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drop_Min.FormattingEnabled = true;
            this.drop_Min.Location = new System.Drawing.Point(356, 36);
            this.drop_Min.Name = "drop_Min";
            this.drop_Min.Size = new System.Drawing.Size(62, 20);
            this.drop_Min.TabIndex = 13;
            // 
            // drop_Hour
            // 
            this.drop_Hour.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.drop_Hour.FormattingEnabled = true;
            this.drop_Hour.Location = new System.Drawing.Point(264, 35);
            this.drop_Hour.Name = "drop_Hour";
            this.drop_Hour.Size = new System.Drawing.Size(61, 20);
            this.drop_Hour.TabIndex = 14;
            // 
            // btn_SaveDraft
            // 
            this.btn_SaveDraft.Location = new System.Drawing.Point(395, 471);
            this.btn_SaveDraft.Name = "btn_SaveDraft";
            this.btn_SaveDraft.Size = new System.Drawing.Size(75, 23);
            this.btn_SaveDraft.TabIndex = 15;
            this.btn_SaveDraft.Text = "保存草稿";
            this.btn_SaveDraft.UseVisualStyleBackColor = true;
            this.btn_SaveDraft.Click += new System.EventHandler(this.btn_SaveDraft_Click);
            // 
            // btn_LoadDraft
            // 
            this.btn_LoadDraft.Location = new System.Drawing.Point(491, 471);
            this.btn_LoadDraft.Name = "btn_LoadDraft";
            this.btn_LoadDraft.Size = new System.Drawing.Size(75, 23);
            this.btn_LoadDraft.TabIndex = 16;
            this.btn_LoadDraft.Text = "加载草稿";
            this.btn_LoadDraft.UseVisualStyleBackColor = true;
            this.btn_LoadDraft.Click += new System.EventHandler(this.btn_LoadDraft_Click);
            // 
            // MmsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.btn_LoadDraft);
            this.Controls.Add(this.btn_SaveDraft);
            this.Controls.Add(this.drop_Hour);
            this.Controls.Add(this.drop_Min);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.drop_Date);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cb_OrderTime);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.btn_MmsSend);
            this.Controls.Add(this.btn_EditPicture);
            this.Controls.Add(this.btn_DelTabPage);
            this.Controls.Add(this.btn_AddTabPage);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.txt_MmsTitle);
            this.Controls.Add(this.label1);
            this.Name = "MmsControl";
            this.Size = new System.Drawing.Size(724, 509);
            this.Load += new System.EventHandler(this.MmsControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txt_MmsTitle;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.Button btn_AddTabPage;
        private System.Windows.Forms.Button btn_DelTabPage;
        private System.Windows.Forms.Button btn_EditPicture;
        private System.Windows.Forms.Button btn_MmsSend;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox cb_OrderTime;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox drop_Date;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox drop_Min;
        private System.Windows.Forms.ComboBox drop_Hour;
        private System.Windows.Forms.Button btn_SaveDraft;
        private System.Windows.Forms.Button btn_LoadDraft;
    }
}
