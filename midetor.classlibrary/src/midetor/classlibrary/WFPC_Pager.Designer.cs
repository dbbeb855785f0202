namespace midetor.classlibrary
{
    partial class WFPC_Pager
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
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.btnFirst = new DevExpress.XtraEditors.SimpleButton();
            this.btnPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.lblPagerText = new DevExpress.XtraEditors.LabelControl();
            this.btnNext = new DevExpress.XtraEditors.SimpleButton();
            this.btnLast = new DevExpress.XtraEditors.SimpleButton();
            this.panelGoTo = new System.Windows.Forms.Panel();
            this.btnGoToPageIndex = new DevExpress.XtraEditors.SimpleButton();
            this.txtToPageIndex = new DevExpress.XtraEditors.TextEdit();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.cmbPageRow = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.panelGoTo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtToPageIndex.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPageRow.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // btnFirst
            // 
            this.btnFirst.AllowFocus = false;
            this.btnFirst.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnFirst.Appearance.Options.UseFont = true;
            this.btnFirst.Location = new System.Drawing.Point(0, 0);
            this.btnFirst.Margin = new System.Windows.Forms.Padding(0);
            this.btnFirst.Name = "btnFirst";
            this.btnFirst.Size = new System.Drawing.Size(47, 23);
            this.btnFirst.TabIndex = 0;
            this.btnFirst.Text = "|<<";
            this.btnFirst.ToolTip = "首页";
            this.btnFirst.Click += new System.EventHandler(this.btnFirst_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.AllowFocus = false;
            this.btnPrevious.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnPrevious.Appearance.Options.UseFont = true;
            this.btnPrevious.Location = new System.Drawing.Point(47, 0);
            this.btnPrevious.Margin = new System.Windows.Forms.Padding(0);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(47, 23);
            this.btnPrevious.TabIndex = 0;
            this.btnPrevious.Text = "<<";
            this.btnPrevious.ToolTip = "上页";
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // lblPagerText
            // 
            this.lblPagerText.Location = new System.Drawing.Point(100, 5);
            this.lblPagerText.Margin = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.lblPagerText.Name = "lblPagerText";
            this.lblPagerText.Size = new System.Drawing.Size(78, 14);
            this.lblPagerText.TabIndex = 1;
            this.lblPagerText.Text = "{0}/{1} {2}条";
            // 
            // btnNext
            // 
            this.btnNext.AllowFocus = false;
            this.btnNext.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnNext.Appearance.Options.UseFont = true;
            this.btnNext.Location = new System.Drawing.Point(242, 0);
            this.btnNext.Margin = new System.Windows.Forms.Padding(0);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(47, 23);
            this.btnNext.TabIndex = 0;
            this.btnNext.Text = ">>";
            this.btnNext.ToolTip = "下一页";
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // 
            // btnLast
            // 
            this.btnLast.AllowFocus = false;
            this.btnLast.Appearance.Font = new System.Drawing.Font("Tahoma", 8F);
            this.btnLast.Appearance.Options.UseFont = true;
            this.btnLast.Location = new System.Drawing.Point(289, 0);
            this.btnLast.Margin = new System.Windows.Forms.Padding(0);
            this.btnLast.Name = "btnLast";
            this.btnLast.Size = new System.Drawing.Size(47, 23);
            this.btnLast.TabIndex = 0;
            this.btnLast.Text = ">>|";
            this.btnLast.ToolTip = "末页";
            this.btnLast.Click += new System.EventHandler(this.btnLast_Click);
            // 
            // panelGoTo
            // 
            this.panelGoTo.Controls.Add(this.labelControl1);
            this.panelGoTo.Controls.Add(this.btnGoToPageIndex);
            this.panelGoTo.Controls.Add(this.txtToPageIndex);
            this.panelGoTo.Controls.Add(this.labelControl4);
            this.panelGoTo.Location = new System.Drawing.Point(337, 0);
            this.panelGoTo.Margin = new System.Windows.Forms.Padding(0);
            this.panelGoTo.Name = "panelGoTo";
            this.panelGoTo.Size = new System.Drawing.Size(132, 23);
            this.panelGoTo.TabIndex = 3;
            // 
            // btnGoToPageIndex
            // 
            this.btnGoToPageIndex.AllowFocus = false;
            this.btnGoToPageIndex.Location = new System.Drawing.Point(75, 0);
            this.btnGoToPageIndex.Margin = new System.Windows.Forms.Padding(0);
            this.btnGoToPageIndex.Name = "btnGoToPageIndex";
            this.btnGoToPageIndex.Size = new System.Drawing.Size(54, 23);
            this.btnGoToPageIndex.TabIndex = 5;
            this.btnGoToPageIndex.Text = "跳转";
            this.btnGoToPageIndex.Click += new System.EventHandler(this.btnGoToPageIndex_Click);
            // 
            // txtToPageIndex
            // 
            this.txtToPageIndex.EditValue = "1";
            this.txtToPageIndex.Location = new System.Drawing.Point(20, 1);
            this.txtToPageIndex.Margin = new System.Windows.Forms.Padding(0);
            this.txtToPageIndex.Name = "txtToPageIndex";
            this.txtToPageIndex.Size = new System.Drawing.Size(37, 21);
            this.txtToPageIndex.TabIndex = 4;
            this.txtToPageIndex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtToPageIndex_KeyPress);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(4, 4);
            this.labelControl4.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(12, 14);
            this.labelControl4.TabIndex = 3;
            this.labelControl4.Text = "第";
            // 
            // cmbPageRow
            // 
            this.cmbPageRow.EditValue = "20";
            this.cmbPageRow.Location = new System.Drawing.Point(183, 1);
            this.cmbPageRow.Name = "cmbPageRow";
            this.cmbPageRow.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cmbPageRow.Properties.Items.AddRange(new object[] {
            "10",
            "20",
            "50",
            "100",
            "200",
            "500",
            "1000",
            "1500",
            "2000",
            "3000"});
            this.cmbPageRow.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.cmbPageRow.Size = new System.Drawing.Size(54, 21);
            this.cmbPageRow.TabIndex = 4;
            this.cmbPageRow.ToolTip = "每页显示的行数";
            this.cmbPageRow.SelectedValueChanged += new System.EventHandler(this.cmbPageRow_SelectedValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(59, 4);
            this.labelControl1.Margin = new System.Windows.Forms.Padding(3, 8, 3, 3);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(12, 14);
            this.labelControl1.TabIndex = 6;
            this.labelControl1.Text = "页";
            // 
            // WFPC_Pager
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.cmbPageRow);
            this.Controls.Add(this.btnFirst);
            this.Controls.Add(this.btnPrevious);
            this.Controls.Add(this.lblPagerText);
            this.Controls.Add(this.panelGoTo);
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnLast);
            this.Name = "WFPC_Pager";
            this.Size = new System.Drawing.Size(479, 23);
            this.Load += new System.EventHandler(this.Pager_Load);
            this.panelGoTo.ResumeLayout(false);
            this.panelGoTo.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtToPageIndex.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cmbPageRow.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton btnFirst;
        private DevExpress.XtraEditors.SimpleButton btnPrevious;
        private DevExpress.XtraEditors.LabelControl lblPagerText;
        private DevExpress.XtraEditors.SimpleButton btnNext;
        private DevExpress.XtraEditors.SimpleButton btnLast;
        private System.Windows.Forms.Panel panelGoTo;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.TextEdit txtToPageIndex;
        private DevExpress.XtraEditors.SimpleButton btnGoToPageIndex;
        private DevExpress.XtraEditors.ComboBoxEdit cmbPageRow;
        private DevExpress.XtraEditors.LabelControl labelControl1;
    }
}
