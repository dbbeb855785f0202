namespace QualeNo.UserControls
{
    partial class QueryUserControl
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
            this.txtCondition1 = new DevExpress.XtraEditors.TextEdit();
            this.cboUnion = new System.Windows.Forms.ComboBox();
            this.cboHandle1 = new System.Windows.Forms.ComboBox();
            this.cboCondition1 = new System.Windows.Forms.ComboBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.txtCondition1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // txtCondition1
            // 
            this.txtCondition1.Location = new System.Drawing.Point(183, 3);
            this.txtCondition1.Name = "txtCondition1";
            this.txtCondition1.Size = new System.Drawing.Size(99, 21);
            this.txtCondition1.TabIndex = 64;
            // 
            // cboUnion
            // 
            this.cboUnion.FormattingEnabled = true;
            this.cboUnion.Location = new System.Drawing.Point(288, 3);
            this.cboUnion.Name = "cboUnion";
            this.cboUnion.Size = new System.Drawing.Size(60, 20);
            this.cboUnion.TabIndex = 67;
            // 
            // cboHandle1
            // 
            this.cboHandle1.FormattingEnabled = true;
            this.cboHandle1.Location = new System.Drawing.Point(104, 3);
            this.cboHandle1.Name = "cboHandle1";
            this.cboHandle1.Size = new System.Drawing.Size(74, 20);
            this.cboHandle1.TabIndex = 66;
            // 
            // cboCondition1
            // 
            this.cboCondition1.FormattingEnabled = true;
            this.cboCondition1.Location = new System.Drawing.Point(3, 3);
            this.cboCondition1.Name = "cboCondition1";
            this.cboCondition1.Size = new System.Drawing.Size(96, 20);
            this.cboCondition1.TabIndex = 65;
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(355, 7);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(29, 12);
            this.linkLabel1.TabIndex = 68;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "删除";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // QueryUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.txtCondition1);
            this.Controls.Add(this.cboUnion);
            this.Controls.Add(this.cboHandle1);
            this.Controls.Add(this.cboCondition1);
            this.Name = "QueryUserControl";
            this.Size = new System.Drawing.Size(389, 27);
            ((System.ComponentModel.ISupportInitialize)(this.txtCondition1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.TextEdit txtCondition1;
        private System.Windows.Forms.ComboBox cboUnion;
        private System.Windows.Forms.ComboBox cboHandle1;
        private System.Windows.Forms.ComboBox cboCondition1;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
