/*
 * Edits five sound file paths and a system-or-custom sound mode, and stores them through
 * XMLConfigFileOperation as a six-slot string array. The slots follow txtSinglePost,
 * txtSingleNoPost, txtExamintGoodsComplete, txtFindOrder and txtCommitFailed, and the last slot
 * holds the mode string. Each row's browse, audition and clear buttons share one handler per
 * action with the other rows; the handler passes the clicked button's Name to SetText, Audition or
 * ClearSoundSet, which find the row with a switch on that name. Loading fills the boxes from
 * XmlRead. Saving writes the array, copies the values into PlaySounder's static SoundType and
 * SoundKvp, then closes the form.
 */
namespace PelnoTix.View
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using System.Xml; //引用System.Xml命名空间
    using System.Collections.Generic;
    using MIDETORPublic;
    using DevExpress.XtraEditors;
using PelnoTix.Helper;

    public class CustomSoundForm : Form
    {
        //锁
        private static readonly object syncObj = new object();
        //定义一个静态变量来保存类的实例
        private static CustomSoundForm customSoundForm = null;

        /// <summary>
        /// Designer container; Dispose releases it only when disposing is true and it was created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private LabelControl lblSinglePost;
        private LabelControl lblSingleNoPast;
        private LabelControl lblExamintGoodsComplete;
        private TextEdit txtSinglePost;
        private TextEdit txtSingleNoPost;
        private TextEdit txtExamintGoodsComplete;
        private SimpleButton sbSinglePostBrowser;
        private SimpleButton sbSinglePostAudition;
        private SimpleButton sbSingleNoPostAudition;
        private SimpleButton sbSingleNoPostBrowser;
        private SimpleButton sbExamineGoodsCompleteAudition;
        private SimpleButton sbExamineGoodsComplete;
        private SimpleButton sbSave;
        private SimpleButton sbExit;
        private SimpleButton sbSinglePostClear;
        private SimpleButton sbSingleNoPostClear;
        private SimpleButton sbExamineGoodsCompleteClear;
        /// <summary>
        /// When checked, SbSave_Click skips the empty-path prompts and stores the system-sound mode
        /// string in slot 5; LoadSoundXml checks it when no config can be read.
        /// </summary>
        private CheckBox checkBox1;
        private SimpleButton sbFindOrderClear;
        private SimpleButton sbFindOrderAudition;
        private SimpleButton sbFindOrder;
        private TextEdit txtFindOrder;
        private LabelControl labelControl1;
        private LabelControl labelControl2;
        private TextEdit txtCommitFailed;
        private SimpleButton sbCommitFailed;
        private SimpleButton sbCommitFailedAudition;
        private SimpleButton sbCommitFailedClear;

        /// <summary>
        /// Standard designer disposal: managed components only on an explicit dispose, then the
        /// base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds five rows, each a label, a path box and browse, audition and clear buttons, plus
        /// Save, Exit and the mode checkbox. The row buttons are wired to three shared handlers, so
        /// each button's Name string must stay matched to the case labels in SetText, Audition and
        /// ClearSoundSet.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CustomSoundForm));
            this.lblSinglePost = new DevExpress.XtraEditors.LabelControl();
            this.lblSingleNoPast = new DevExpress.XtraEditors.LabelControl();
            this.lblExamintGoodsComplete = new DevExpress.XtraEditors.LabelControl();
            this.txtSinglePost = new DevExpress.XtraEditors.TextEdit();
            this.txtSingleNoPost = new DevExpress.XtraEditors.TextEdit();
            this.txtExamintGoodsComplete = new DevExpress.XtraEditors.TextEdit();
            this.sbSinglePostBrowser = new DevExpress.XtraEditors.SimpleButton();
            this.sbSinglePostAudition = new DevExpress.XtraEditors.SimpleButton();
            this.sbSingleNoPostAudition = new DevExpress.XtraEditors.SimpleButton();
            this.sbSingleNoPostBrowser = new DevExpress.XtraEditors.SimpleButton();
            this.sbExamineGoodsCompleteAudition = new DevExpress.XtraEditors.SimpleButton();
            this.sbExamineGoodsComplete = new DevExpress.XtraEditors.SimpleButton();
            this.sbSave = new DevExpress.XtraEditors.SimpleButton();
            this.sbExit = new DevExpress.XtraEditors.SimpleButton();
            this.sbSinglePostClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbSingleNoPostClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbExamineGoodsCompleteClear = new DevExpress.XtraEditors.SimpleButton();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.sbFindOrderClear = new DevExpress.XtraEditors.SimpleButton();
            this.sbFindOrderAudition = new DevExpress.XtraEditors.SimpleButton();
            this.sbFindOrder = new DevExpress.XtraEditors.SimpleButton();
            this.txtFindOrder = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.txtCommitFailed = new DevExpress.XtraEditors.TextEdit();
            this.sbCommitFailed = new DevExpress.XtraEditors.SimpleButton();
            this.sbCommitFailedAudition = new DevExpress.XtraEditors.SimpleButton();
            this.sbCommitFailedClear = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.txtSinglePost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSingleNoPost.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExamintGoodsComplete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFindOrder.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCommitFailed.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // lblSinglePost
            // 
            this.lblSinglePost.Location = new System.Drawing.Point(25, 13);
            this.lblSinglePost.Name = "lblSinglePost";
            this.lblSinglePost.Size = new System.Drawing.Size(60, 14);
            this.lblSinglePost.TabIndex = 0;
            this.lblSinglePost.Text = "单品通过：";
            // 
            // lblSingleNoPast
            // 
            this.lblSingleNoPast.Location = new System.Drawing.Point(13, 50);
            this.lblSingleNoPast.Name = "lblSingleNoPast";
            this.lblSingleNoPast.Size = new System.Drawing.Size(72, 14);
            this.lblSingleNoPast.TabIndex = 4;
            this.lblSingleNoPast.Text = "单品未通过：";
            // 
            // lblExamintGoodsComplete
            // 
            this.lblExamintGoodsComplete.Location = new System.Drawing.Point(25, 87);
            this.lblExamintGoodsComplete.Name = "lblExamintGoodsComplete";
            this.lblExamintGoodsComplete.Size = new System.Drawing.Size(52, 14);
            this.lblExamintGoodsComplete.TabIndex = 8;
            this.lblExamintGoodsComplete.Text = "验货完成:";
            // 
            // txtSinglePost
            // 
            this.txtSinglePost.Location = new System.Drawing.Point(91, 11);
            this.txtSinglePost.Name = "txtSinglePost";
            this.txtSinglePost.Size = new System.Drawing.Size(345, 21);
            this.txtSinglePost.TabIndex = 1;
            // 
            // txtSingleNoPost
            // 
            this.txtSingleNoPost.Location = new System.Drawing.Point(91, 48);
            this.txtSingleNoPost.Name = "txtSingleNoPost";
            this.txtSingleNoPost.Size = new System.Drawing.Size(345, 21);
            this.txtSingleNoPost.TabIndex = 5;
            // 
            // txtExamintGoodsComplete
            // 
            this.txtExamintGoodsComplete.Location = new System.Drawing.Point(91, 85);
            this.txtExamintGoodsComplete.Name = "txtExamintGoodsComplete";
            this.txtExamintGoodsComplete.Size = new System.Drawing.Size(345, 21);
            this.txtExamintGoodsComplete.TabIndex = 9;
            // 
            // sbSinglePostBrowser
            // 
            this.sbSinglePostBrowser.Location = new System.Drawing.Point(442, 9);
            this.sbSinglePostBrowser.Name = "sbSinglePostBrowser";
            this.sbSinglePostBrowser.Size = new System.Drawing.Size(36, 23);
            this.sbSinglePostBrowser.TabIndex = 2;
            this.sbSinglePostBrowser.Text = "....";
            this.sbSinglePostBrowser.ToolTip = "选择声音文件(.wav)";
            this.sbSinglePostBrowser.Click += new System.EventHandler(this.SbSinglePostBrowser_Click);
            // 
            // sbSinglePostAudition
            // 
            this.sbSinglePostAudition.Location = new System.Drawing.Point(498, 9);
            this.sbSinglePostAudition.Name = "sbSinglePostAudition";
            this.sbSinglePostAudition.Size = new System.Drawing.Size(60, 23);
            this.sbSinglePostAudition.TabIndex = 3;
            this.sbSinglePostAudition.Text = "试听";
            this.sbSinglePostAudition.ToolTip = "小试一下";
            this.sbSinglePostAudition.Click += new System.EventHandler(this.SbExamineGoodsCompleteAudition_Click);
            // 
            // sbSingleNoPostAudition
            // 
            this.sbSingleNoPostAudition.Location = new System.Drawing.Point(498, 46);
            this.sbSingleNoPostAudition.Name = "sbSingleNoPostAudition";
            this.sbSingleNoPostAudition.Size = new System.Drawing.Size(60, 23);
            this.sbSingleNoPostAudition.TabIndex = 7;
            this.sbSingleNoPostAudition.Text = "试听";
            this.sbSingleNoPostAudition.ToolTip = "小试一下";
            this.sbSingleNoPostAudition.Click += new System.EventHandler(this.SbExamineGoodsCompleteAudition_Click);
            // 
            // sbSingleNoPostBrowser
            // 
            this.sbSingleNoPostBrowser.Location = new System.Drawing.Point(442, 46);
            this.sbSingleNoPostBrowser.Name = "sbSingleNoPostBrowser";
            this.sbSingleNoPostBrowser.Size = new System.Drawing.Size(36, 23);
            this.sbSingleNoPostBrowser.TabIndex = 6;
            this.sbSingleNoPostBrowser.Text = "...";
            this.sbSingleNoPostBrowser.ToolTip = "选择声音文件(.wav)";
            this.sbSingleNoPostBrowser.Click += new System.EventHandler(this.SbSinglePostBrowser_Click);
            // 
            // sbExamineGoodsCompleteAudition
            // 
            this.sbExamineGoodsCompleteAudition.Location = new System.Drawing.Point(498, 83);
            this.sbExamineGoodsCompleteAudition.Name = "sbExamineGoodsCompleteAudition";
            this.sbExamineGoodsCompleteAudition.Size = new System.Drawing.Size(60, 23);
            this.sbExamineGoodsCompleteAudition.TabIndex = 11;
            this.sbExamineGoodsCompleteAudition.Text = "试听";
            this.sbExamineGoodsCompleteAudition.ToolTip = "小试一下";
            this.sbExamineGoodsCompleteAudition.Click += new System.EventHandler(this.SbExamineGoodsCompleteAudition_Click);
            // 
            // sbExamineGoodsComplete
            // 
            this.sbExamineGoodsComplete.Location = new System.Drawing.Point(442, 83);
            this.sbExamineGoodsComplete.Name = "sbExamineGoodsComplete";
            this.sbExamineGoodsComplete.Size = new System.Drawing.Size(36, 23);
            this.sbExamineGoodsComplete.TabIndex = 10;
            this.sbExamineGoodsComplete.Text = "...";
            this.sbExamineGoodsComplete.ToolTip = "选择声音文件(.wav)";
            this.sbExamineGoodsComplete.Click += new System.EventHandler(this.SbSinglePostBrowser_Click);
            // 
            // sbSave
            // 
            this.sbSave.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.sbSave.Location = new System.Drawing.Point(465, 202);
            this.sbSave.Name = "sbSave";
            this.sbSave.Size = new System.Drawing.Size(75, 23);
            this.sbSave.TabIndex = 13;
            this.sbSave.Text = "保存(&S)";
            this.sbSave.ToolTip = "保存设置";
            this.sbSave.Click += new System.EventHandler(this.SbSave_Click);
            // 
            // sbExit
            // 
            this.sbExit.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.sbExit.Location = new System.Drawing.Point(562, 202);
            this.sbExit.Name = "sbExit";
            this.sbExit.Size = new System.Drawing.Size(75, 23);
            this.sbExit.TabIndex = 14;
            this.sbExit.Text = "退出(&E)";
            this.sbExit.ToolTip = "退出";
            this.sbExit.Click += new System.EventHandler(this.SbExit_Click);
            // 
            // sbSinglePostClear
            // 
            this.sbSinglePostClear.Location = new System.Drawing.Point(577, 9);
            this.sbSinglePostClear.Name = "sbSinglePostClear";
            this.sbSinglePostClear.Size = new System.Drawing.Size(60, 23);
            this.sbSinglePostClear.TabIndex = 4;
            this.sbSinglePostClear.Text = "清除";
            this.sbSinglePostClear.ToolTip = "清除单品通过声音";
            this.sbSinglePostClear.Click += new System.EventHandler(this.SbExamineGoodsCompleteClear_Click);
            // 
            // sbSingleNoPostClear
            // 
            this.sbSingleNoPostClear.Location = new System.Drawing.Point(577, 46);
            this.sbSingleNoPostClear.Name = "sbSingleNoPostClear";
            this.sbSingleNoPostClear.Size = new System.Drawing.Size(60, 23);
            this.sbSingleNoPostClear.TabIndex = 8;
            this.sbSingleNoPostClear.Text = "清除";
            this.sbSingleNoPostClear.ToolTip = "清除单品未通过声音";
            this.sbSingleNoPostClear.Click += new System.EventHandler(this.SbExamineGoodsCompleteClear_Click);
            // 
            // sbExamineGoodsCompleteClear
            // 
            this.sbExamineGoodsCompleteClear.Location = new System.Drawing.Point(577, 83);
            this.sbExamineGoodsCompleteClear.Name = "sbExamineGoodsCompleteClear";
            this.sbExamineGoodsCompleteClear.Size = new System.Drawing.Size(60, 23);
            this.sbExamineGoodsCompleteClear.TabIndex = 12;
            this.sbExamineGoodsCompleteClear.Text = "清除";
            this.sbExamineGoodsCompleteClear.ToolTip = "清除验货完成声音";
            this.sbExamineGoodsCompleteClear.Click += new System.EventHandler(this.SbExamineGoodsCompleteClear_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.checkBox1.AutoSize = true;
            this.checkBox1.Location = new System.Drawing.Point(91, 209);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(120, 16);
            this.checkBox1.TabIndex = 15;
            this.checkBox1.Text = "使用系统默认声音";
            this.checkBox1.UseVisualStyleBackColor = true;
            // 
            // sbFindOrderClear
            // 
            this.sbFindOrderClear.Location = new System.Drawing.Point(577, 119);
            this.sbFindOrderClear.Name = "sbFindOrderClear";
            this.sbFindOrderClear.Size = new System.Drawing.Size(60, 23);
            this.sbFindOrderClear.TabIndex = 20;
            this.sbFindOrderClear.Text = "清除";
            this.sbFindOrderClear.ToolTip = "清除验货完成声音";
            this.sbFindOrderClear.Click += new System.EventHandler(this.SbExamineGoodsCompleteClear_Click);
            // 
            // sbFindOrderAudition
            // 
            this.sbFindOrderAudition.Location = new System.Drawing.Point(498, 119);
            this.sbFindOrderAudition.Name = "sbFindOrderAudition";
            this.sbFindOrderAudition.Size = new System.Drawing.Size(60, 23);
            this.sbFindOrderAudition.TabIndex = 19;
            this.sbFindOrderAudition.Text = "试听";
            this.sbFindOrderAudition.ToolTip = "小试一下";
            this.sbFindOrderAudition.Click += new System.EventHandler(this.SbExamineGoodsCompleteAudition_Click);
            // 
            // sbFindOrder
            // 
            this.sbFindOrder.Location = new System.Drawing.Point(442, 119);
            this.sbFindOrder.Name = "sbFindOrder";
            this.sbFindOrder.Size = new System.Drawing.Size(36, 23);
            this.sbFindOrder.TabIndex = 18;
            this.sbFindOrder.Text = "...";
            this.sbFindOrder.ToolTip = "选择声音文件(.wav)";
            this.sbFindOrder.Click += new System.EventHandler(this.SbSinglePostBrowser_Click);
            // 
            // txtFindOrder
            // 
            this.txtFindOrder.Location = new System.Drawing.Point(91, 121);
            this.txtFindOrder.Name = "txtFindOrder";
            this.txtFindOrder.Size = new System.Drawing.Size(345, 21);
            this.txtFindOrder.TabIndex = 17;
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(12, 124);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(64, 14);
            this.labelControl1.TabIndex = 16;
            this.labelControl1.Text = "找到快递单:";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(22, 162);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(52, 14);
            this.labelControl2.TabIndex = 16;
            this.labelControl2.Text = "提交失败:";
            // 
            // txtCommitFailed
            // 
            this.txtCommitFailed.Location = new System.Drawing.Point(91, 159);
            this.txtCommitFailed.Name = "txtCommitFailed";
            this.txtCommitFailed.Size = new System.Drawing.Size(345, 21);
            this.txtCommitFailed.TabIndex = 17;
            // 
            // sbCommitFailed
            // 
            this.sbCommitFailed.Location = new System.Drawing.Point(442, 157);
            this.sbCommitFailed.Name = "sbCommitFailed";
            this.sbCommitFailed.Size = new System.Drawing.Size(36, 23);
            this.sbCommitFailed.TabIndex = 18;
            this.sbCommitFailed.Text = "...";
            this.sbCommitFailed.ToolTip = "选择声音文件(.wav)";
            this.sbCommitFailed.Click += new System.EventHandler(this.SbSinglePostBrowser_Click);
            // 
            // sbCommitFailedAudition
            // 
            this.sbCommitFailedAudition.Location = new System.Drawing.Point(498, 157);
            this.sbCommitFailedAudition.Name = "sbCommitFailedAudition";
            this.sbCommitFailedAudition.Size = new System.Drawing.Size(60, 23);
            this.sbCommitFailedAudition.TabIndex = 19;
            this.sbCommitFailedAudition.Text = "试听";
            this.sbCommitFailedAudition.ToolTip = "小试一下";
            this.sbCommitFailedAudition.Click += new System.EventHandler(this.SbExamineGoodsCompleteAudition_Click);
            // 
            // sbCommitFailedClear
            // 
            this.sbCommitFailedClear.Location = new System.Drawing.Point(577, 157);
            this.sbCommitFailedClear.Name = "sbCommitFailedClear";
            this.sbCommitFailedClear.Size = new System.Drawing.Size(60, 23);
            this.sbCommitFailedClear.TabIndex = 20;
            this.sbCommitFailedClear.Text = "清除";
            this.sbCommitFailedClear.ToolTip = "清除验货完成声音";
            this.sbCommitFailedClear.Click += new System.EventHandler(this.SbExamineGoodsCompleteClear_Click);
            // 
            // CustomSoundForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(653, 237);
            this.Controls.Add(this.sbCommitFailedClear);
            this.Controls.Add(this.sbFindOrderClear);
            this.Controls.Add(this.sbCommitFailedAudition);
            this.Controls.Add(this.sbCommitFailed);
            this.Controls.Add(this.sbFindOrderAudition);
            this.Controls.Add(this.txtCommitFailed);
            this.Controls.Add(this.sbFindOrder);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.txtFindOrder);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.checkBox1);
            this.Controls.Add(this.sbExamineGoodsCompleteClear);
            this.Controls.Add(this.sbSingleNoPostClear);
            this.Controls.Add(this.sbSinglePostClear);
            this.Controls.Add(this.sbExit);
            this.Controls.Add(this.sbSave);
            this.Controls.Add(this.sbExamineGoodsCompleteAudition);
            this.Controls.Add(this.sbExamineGoodsComplete);
            this.Controls.Add(this.sbSingleNoPostAudition);
            this.Controls.Add(this.sbSingleNoPostBrowser);
            this.Controls.Add(this.sbSinglePostAudition);
            this.Controls.Add(this.sbSinglePostBrowser);
            this.Controls.Add(this.txtExamintGoodsComplete);
            this.Controls.Add(this.txtSingleNoPost);
            this.Controls.Add(this.txtSinglePost);
            this.Controls.Add(this.lblExamintGoodsComplete);
            this.Controls.Add(this.lblSingleNoPast);
            this.Controls.Add(this.lblSinglePost);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CustomSoundForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "自定义声音";
            this.Load += new System.EventHandler(this.CustomSoundForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.txtSinglePost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtSingleNoPost.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtExamintGoodsComplete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtFindOrder.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txtCommitFailed.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }


        /// <summary>
        /// Private so that callers must obtain the form through GetInstance.
        /// </summary>
        private CustomSoundForm()
        {
            this.InitializeComponent();
        }

        private void CustomSoundForm_Load(object sender, EventArgs e)
        {
            // Reads the config into the boxes; read errors are caught and reported inside
            // LoadSoundXml.
            this.LoadSoundXml();
        }

        /// <summary>
        /// 加载类的单实例
        /// </summary>
        /// <returns></returns>
        public static CustomSoundForm GetInstance()
        {
            // Double-checked lock: the outer test skips locking once the instance exists, and the
            // inner test stops a second construction by a thread that waited on the lock.
            if (customSoundForm == null)
            {
                lock (syncObj)
                {
                    if (customSoundForm == null)
                    {
                        customSoundForm = new CustomSoundForm();
                    }
                }
            }
            return customSoundForm;
        }

        /// <summary>
        /// 选择声音文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SbSinglePostBrowser_Click(object sender, EventArgs e)
        {
            // All five browse buttons use this handler, so the Name, not the handler, decides
            // which box receives the chosen path.
            SimpleButton sbTemp = sender as SimpleButton;
            SetText(sbTemp.Name);
        }

        private void SbExamineGoodsCompleteAudition_Click(object sender, EventArgs e)
        {
            // Shared by all five audition buttons; Audition picks the box from the button's Name.
            SimpleButton sbTemp = sender as SimpleButton;
            Audition(sbTemp.Name);
        }

        private void SbExamineGoodsCompleteClear_Click(object sender, EventArgs e)
        {
            SimpleButton sbTemp = sender as SimpleButton;
            // Confirms before anything is written; answering No leaves both the box and the file
            // unchanged.
            DialogResult result = IOctrl.MessageBoxYesNo("您确定要删除么？", "提示");

            if (result == DialogResult.Yes)
            {
                ClearSoundSet(sbTemp.Name);
            }
        }



        /// <summary>
        /// 退出
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SbExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SbSave_Click(object sender, EventArgs e)
        {
            try
            {
                // Empty-path prompts apply only in custom mode; a No to any one of them returns
                // before anything is written or changed.
                if (!checkBox1.Checked)
                {
                    if (string.IsNullOrEmpty(this.txtSinglePost.Text.Trim()))
                    {
                        if (IOctrl.MessageBoxYesNo("单品通过声音为空？", "提示") == DialogResult.No)
                            return;
                    }

                    if (string.IsNullOrEmpty(this.txtSingleNoPost.Text.Trim()))
                    {
                        if (IOctrl.MessageBoxYesNo("单品未通过声音为空？", "提示") == DialogResult.No)
                            return;
                    }

                    if (string.IsNullOrEmpty(this.txtExamintGoodsComplete.Text.Trim()))
                    {
                        if (IOctrl.MessageBoxYesNo("验货完成声音为空？", "提示") == DialogResult.No)
                            return;
                    }

                    if (string.IsNullOrEmpty(this.txtFindOrder.Text.Trim()))
                    {
                        if (IOctrl.MessageBoxYesNo("找到快递单声音为空？", "提示") == DialogResult.No)
                            return;
                    }

                    if (string.IsNullOrEmpty(this.txtCommitFailed.Text.Trim()))
                    {
                        if (IOctrl.MessageBoxYesNo("提交失败声音为空？", "提示") == DialogResult.No)
                            return;
                    }


                }



                // Slot order must match the indexes LoadSoundXml reads and the array ClearSoundSet
                // builds; slot 5 is the mode string.
                string[] soundSet = new string[6] { this.txtSinglePost.Text.Trim(),
                        this.txtSingleNoPost.Text.Trim(),
                        this.txtExamintGoodsComplete.Text.Trim(),
                this.txtFindOrder.Text.Trim(),
                this.txtCommitFailed.Text.Trim(),
                checkBox1.Checked?"使用系统声音":"使用自定义声音"};
                // SoundType is assigned before the write, so it holds the new mode even when the
                // write below fails.
                PlaySounder.SoundType = soundSet[5];
                if (PelnoTix.Helper.XMLConfigFileOperation.XmlWrite(soundSet))
                {
                    IOctrl.MsgShow("保存成功！");
                }
                else
                {
                    // On a failed write the form stays open and SoundKvp keeps its old entries.
                    IOctrl.MsgShow("保存失败！");
                    return;
                }

                // SoundKvp is rebuilt only if it already exists; it is cleared, then given the
                // same six values under text keys in slot order, with the mode last.
                if (PlaySounder.SoundKvp != null)
                {
                    string soundType = checkBox1.Checked ? "使用系统声音" : "使用自定义声音";
                    PlaySounder.SoundKvp.Clear();
                    PlaySounder.SoundKvp.Add(new KeyValuePair<string, string>("单品通过", this.txtSinglePost.Text.Trim()));
                    PlaySounder.SoundKvp.Add(new KeyValuePair<string, string>("单品未通过", this.txtSingleNoPost.Text.Trim()));
                    PlaySounder.SoundKvp.Add(new KeyValuePair<string, string>("验货完成", this.txtExamintGoodsComplete.Text.Trim()));
                    PlaySounder.SoundKvp.Add(new KeyValuePair<string, string>("找到快递单", this.txtFindOrder.Text.Trim()));
                    PlaySounder.SoundKvp.Add(new KeyValuePair<string, string>("提交失败", this.txtCommitFailed.Text.Trim()));
                    PlaySounder.SoundKvp.Add(new KeyValuePair<string, string>("声音类型", soundType));
                }

                // Reached only after a successful write and refresh.
                this.Close();
            }
            catch (Exception ex)
            {
                // Any exception from the prompts, the write or the list updates is shown as its
                // message, and the form stays open.
                IOctrl.MsgShow(ex.Message);
            }
        }
        /// <summary>
        /// 选择声音文件
        /// </summary>
        private void SetText(string controlName)
        {

            // The dialog starts in the Windows media folder; filter index 1 selects the .wav
            // filter, and the second filter allows any file.
            OpenFileDialog fileDialog = new OpenFileDialog();
            fileDialog.Filter = "wav files(*.wav)|*.wav|All Files(*.*)|*.*";
            fileDialog.FilterIndex = 1;
            fileDialog.InitialDirectory = "C:\\Windows\\Media";

            DialogResult result = fileDialog.ShowDialog();

            // Cancel, or an empty file name, leaves the box as it was.
            if (result == DialogResult.OK)
            {
                string path = fileDialog.FileName;
                if (!string.IsNullOrEmpty(path))
                {
                    // Case strings are the Name values set in InitializeComponent; a name with no
                    // matching case writes nothing.
                    switch (controlName)
                    {
                        case "sbSinglePostBrowser":
                            this.txtSinglePost.Text = path;
                            break;
                        case "sbSingleNoPostBrowser":
                            this.txtSingleNoPost.Text = path;
                            break;
                        case "sbExamineGoodsComplete":
                            this.txtExamintGoodsComplete.Text = path;
                            break;
                        case "sbFindOrder":
                            this.txtFindOrder.Text = path;
                            break;
                        case "sbCommitFailed":
                            this.txtCommitFailed.Text = path;
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// 试听
        /// </summary>
        /// <param name="controlName"></param>
        private void Audition(string controlName)
        {
            // Plays whatever trimmed text is in the matching box; no check that the file exists is
            // made here.
            switch (controlName)
            {
                case "sbSinglePostAudition":
                    Audio.PlaySound(this.txtSinglePost.Text.Trim(), 0, 1);
                    break;
                case "sbSingleNoPostAudition":
                    Audio.PlaySound(this.txtSingleNoPost.Text.Trim(), 0, 1);
                    break;
                case "sbExamineGoodsCompleteAudition":
                    Audio.PlaySound(this.txtExamintGoodsComplete.Text.Trim(), 0, 1);
                    break;
                case "sbFindOrderAudition":
                    Audio.PlaySound(this.txtFindOrder.Text.Trim(), 0, 1);
                    break;
                case "sbCommitFailedAudition":
                    Audio.PlaySound(this.txtCommitFailed.Text.Trim(), 0, 1);
                    break;
            }
        }

        /// <summary>
        /// 从配置文件中读取路径
        /// </summary>
        private void LoadSoundXml()
        {
            try
            {

                string[] arrloadSoundXml = PelnoTix.Helper.XMLConfigFileOperation.XmlRead();
                // A non-null result is read at indexes 0 to 5, so a shorter array throws and ends
                // in the catch below, which can leave some boxes already filled.
                if (arrloadSoundXml != null)
                {
                    this.txtSinglePost.Text = arrloadSoundXml[0];
                    this.txtSingleNoPost.Text = arrloadSoundXml[1];
                    this.txtExamintGoodsComplete.Text = arrloadSoundXml[2];
                    this.txtFindOrder.Text = arrloadSoundXml[3];
                    this.txtCommitFailed.Text = arrloadSoundXml[4];

                    // Only an exact match with the system-sound string checks the box; any other
                    // value, including the custom-mode string, unchecks it.
                    if (arrloadSoundXml[5].Equals("使用系统声音"))
                        checkBox1.Checked = true;
                    else
                        checkBox1.Checked = false;
                }
                else
                {
                    // No stored config: all paths are blank and system-sound mode is selected.
                    this.txtSinglePost.Text = "";
                    this.txtSingleNoPost.Text = "";
                    this.txtExamintGoodsComplete.Text = "";
                    this.txtFindOrder.Text = "";
                    this.txtCommitFailed.Text = "";
                    checkBox1.Checked = true;
                }

            }
            catch
            {
                // Covers both a failing read and a malformed array; the boxes keep whatever was
                // set before the failure.
                IOctrl.MsgShow("读取声音配置文件失败！");
            }
        }


        /// <summary>
        /// 清除声音设置
        /// </summary>
        private void ClearSoundSet(string controlName)
        {
            // Built from the boxes as they are now, so unsaved edits in the other rows are written
            // along with the cleared one; the last slot is the mode, as SbSave_Click writes it.
            string[] soundSet = new string[6] {  this.txtSinglePost.Text.Trim(),
                                           this.txtSingleNoPost.Text.Trim(),
                                           this.txtExamintGoodsComplete.Text.Trim(),
                                            this.txtFindOrder.Text.Trim(),
                                           this.txtCommitFailed.Text.Trim(),
                                           checkBox1.Checked?"使用系统声音":"使用自定义声音"
                                        };

            // The current box values, with unsaved edits, are written first, so they are stored
            // even if the clear step below fails.
            bool preife = PelnoTix.Helper.XMLConfigFileOperation.XmlWrite(soundSet);
            // Example: sbFindOrderClear blanks slot 3 and writes. On success txtFindOrder is
            // emptied; on failure slot 3 is given the box text again and rewritten, so the file
            // still matches the boxes. The other four cases work the same way on slots 0, 1, 2 and
            // 4.
            switch (controlName)
            {
                case "sbSinglePostClear":
                    soundSet[0] = "";
                    if (
                        PelnoTix.Helper.XMLConfigFileOperation.XmlWrite(soundSet))
                    {
                        this.txtSinglePost.Text = "";
                    }
                    else
                    {
                        soundSet[0] = this.txtSinglePost.Text.Trim();
                        PelnoTix.Helper.XMLConfigFileOperation.XmlWrite(soundSet);
                    }
                    // A name that matches no case leaves the file holding only the first write.
                    break;
                case "sbSingleNoPostClear":
                    soundSet[1] = "";
                    if (
                        PelnoTix.Helper.XMLConfigFileOperation.XmlWrite(soundSet))
                    {
                        this.txtSingleNoPost.Text = "";
                    }
                    else
                    {
                        soundSet[1] = this.txtSingleNoPost.Text.Trim();
                        PelnoTix.Helper.XMLConfigFileOperation.XmlWrite(soundSet);
                    }
                    break;
                case "sbExamineGoodsCompleteClear":
                    soundSet[2] = "";
                    if (
                        PelnoTix.Helper.XMLConfigFileOperation.XmlWrite(soundSet))
                    {
                        this.txtExamintGoodsComplete.Text = "";
                    }
                    else
                    {
                        soundSet[2] = this.txtExamintGoodsComplete.Text.Trim();
                        PelnoTix.Helper.XMLConfigFileOperation.XmlWrite(soundSet);
                    }
                    break;
                case "sbFindOrderClear":
                    soundSet[3] = "";
                    if (PelnoTix.Helper.XMLConfigFileOperation.XmlWrite(soundSet))
                    {
                        this.txtFindOrder.Text = "";
                    }
                    else
                    {
                        soundSet[3] = this.txtFindOrder.Text.Trim();
                        PelnoTix.Helper.XMLConfigFileOperation.XmlWrite(soundSet);
                    }
                    break;
                case "sbCommitFailedClear":
                    soundSet[4] = "";
                    if (PelnoTix.Helper.XMLConfigFileOperation.XmlWrite(soundSet))
                    {
                        this.txtCommitFailed.Text = "";
                    }
                    else
                    {
                        soundSet[4] = this.txtCommitFailed.Text.Trim();
                        PelnoTix.Helper.XMLConfigFileOperation.XmlWrite(soundSet);
                    }
                    break;

            }

        }
    }
}
