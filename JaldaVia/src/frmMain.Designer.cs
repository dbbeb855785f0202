using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;
using DrabeTra.CheckItemBox;
using MIDETORUtility;

namespace JaldaVia
{
    partial class frmMain
    {
        #region 内部类

        internal class CheckUpdateItem : DrabeTra.CheckItemBox.CheckItemsBox.CheckItem
        {
            private bool m_Finish;
            private DateTime? m_Version;
            private bool m_IsError;

            public bool IsError
            {
                get { return m_IsError; }
                set { m_IsError = value; }
            }

            public DateTime? Version
            {
                get { return m_Version; }
                set { m_Version = value; }
            }

            public bool Finish
            {
                get { return this.m_Finish; }
                set { this.m_Finish = value; }
            }

            public CheckUpdateItem(string value, string text, bool checkValue, bool allowChecked, DateTime? version, bool finish)
                : base(value, text, checkValue, allowChecked)
            {
                this.m_Finish = finish;
                m_Version = version;
            }

            public override string ToString()
            {
                string text = base.ToString();
                if (m_IsError)
                {
                    text += "!!!";
                }
                return text;
            }
        }

        #endregion

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.NotifyIcon notifyJaldaVia;
        private System.Windows.Forms.ContextMenuStrip notifyMenu;
        private System.Windows.Forms.ToolStripMenuItem mnuCheckUpdate;
        private System.Windows.Forms.ToolStripMenuItem mnuShowDownloading;
        private System.Windows.Forms.ToolStripMenuItem mnuExit;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label lblSelect;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripProgressBar tProDownloading;
        private System.Windows.Forms.ToolStripStatusLabel tlblInfoMessage;
        private System.Windows.Forms.Button btnDownload;
        private System.Windows.Forms.Button btnCheckUpdate;
        private System.Windows.Forms.Label lblAutoCheckUpdate;
        private System.Windows.Forms.CheckBox rdoAutoCheckUpdate;
        private System.Windows.Forms.Label lblInterval;
        private System.Windows.Forms.Label lblAutoServer;
        private System.Windows.Forms.TextBox txtDownLoadServer;
        private System.Windows.Forms.TextBox txtInterval;
        private System.Windows.Forms.ToolStripMenuItem mnuSetting;
        private System.Windows.Forms.ToolStripMenuItem mnuDownload;
        private System.Windows.Forms.ToolStripMenuItem mnuUpdateText;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripStatusLabel tlblState;
        private System.Windows.Forms.Button btnPause;
        private System.Windows.Forms.ToolStripMenuItem mnuPause;
        private System.Windows.Forms.Button btnExit;
        private DrabeTra.CheckItemBox.CheckItemBox checkItemBox;
        private System.Windows.Forms.ToolStripMenuItem mnuOpenUpdatePath;
       
        protected override void Dispose(bool disposing)      
        {
            if (disposing && (components != null))
            {
                components.Dispose();
                m_Updater.Dispose();
            }
            base.Dispose(disposing);
        }
        
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.notifyJaldaVia = new System.Windows.Forms.NotifyIcon(this.components);
            this.notifyMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuCheckUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuDownload = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPause = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuOpenUpdatePath = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuUpdateText = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuShowDownloading = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSetting = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.rdoAutoCheckUpdate = new System.Windows.Forms.CheckBox();
            this.lblInterval = new System.Windows.Forms.Label();
            this.txtDownLoadServer = new System.Windows.Forms.TextBox();
            this.txtInterval = new System.Windows.Forms.TextBox();
            this.lblSelect = new System.Windows.Forms.Label();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tlblState = new System.Windows.Forms.ToolStripStatusLabel();
            this.tProDownloading = new System.Windows.Forms.ToolStripProgressBar();
            this.tlblInfoMessage = new System.Windows.Forms.ToolStripStatusLabel();
            this.btnDownload = new System.Windows.Forms.Button();
            this.btnCheckUpdate = new System.Windows.Forms.Button();
            this.lblAutoCheckUpdate = new System.Windows.Forms.Label();
            this.lblAutoServer = new System.Windows.Forms.Label();
            this.btnPause = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.checkItemBox = new DrabeTra.CheckItemBox.CheckItemBox();
            this.notifyMenu.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // notifyJaldaVia
            // 
            this.notifyJaldaVia.BalloonTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            this.notifyJaldaVia.BalloonTipText = "有新程序";
            this.notifyJaldaVia.BalloonTipTitle = "笔";
            this.notifyJaldaVia.ContextMenuStrip = this.notifyMenu;
            this.notifyJaldaVia.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyJaldaVia.Icon")));
            this.notifyJaldaVia.Text = "WFP系统更新程序";
            this.notifyJaldaVia.Visible = true;
            this.notifyJaldaVia.BalloonTipClicked += new System.EventHandler(this.notifyIcon1_BalloonTipClicked);
            this.notifyJaldaVia.DoubleClick += new System.EventHandler(this.notifyJaldaVia_DoubleClick);
            // 
            // notifyMenu
            // 
            this.notifyMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuCheckUpdate,
            this.mnuDownload,
            this.mnuPause,
            this.toolStripSeparator1,
            this.mnuOpenUpdatePath,
            this.mnuUpdateText,
            this.mnuShowDownloading,
            this.toolStripSeparator2,
            this.mnuSetting,
            this.mnuExit});
            this.notifyMenu.Name = "notifyMenu";
            this.notifyMenu.Size = new System.Drawing.Size(166, 192);
            // 
            // mnuCheckUpdate
            // 
            this.mnuCheckUpdate.Name = "mnuCheckUpdate";
            this.mnuCheckUpdate.Size = new System.Drawing.Size(165, 22);
            this.mnuCheckUpdate.Text = "检查更新(&C)";
            this.mnuCheckUpdate.Click += new System.EventHandler(this.mnuCheckUpdate_Click);
            // 
            // mnuDownload
            // 
            this.mnuDownload.Name = "mnuDownload";
            this.mnuDownload.Size = new System.Drawing.Size(165, 22);
            this.mnuDownload.Text = "开始下载";
            this.mnuDownload.Click += new System.EventHandler(this.mnuDownload_Click);
            // 
            // mnuPause
            // 
            this.mnuPause.Name = "mnuPause";
            this.mnuPause.Size = new System.Drawing.Size(165, 22);
            this.mnuPause.Text = "暂停下载";
            this.mnuPause.Click += new System.EventHandler(this.mnuPause_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(162, 6);
            // 
            // mnuOpenUpdatePath
            // 
            this.mnuOpenUpdatePath.Name = "mnuOpenUpdatePath";
            this.mnuOpenUpdatePath.Size = new System.Drawing.Size(165, 22);
            this.mnuOpenUpdatePath.Text = "打开运行目录(&P)";
            this.mnuOpenUpdatePath.Click += new System.EventHandler(this.mnuOpenUpdatePath_Click);
            // 
            // mnuUpdateText
            // 
            this.mnuUpdateText.Name = "mnuUpdateText";
            this.mnuUpdateText.Size = new System.Drawing.Size(165, 22);
            this.mnuUpdateText.Text = "显示更新说明";
            this.mnuUpdateText.Click += new System.EventHandler(this.mnuUpdateText_Click);
            // 
            // mnuShowDownloading
            // 
            this.mnuShowDownloading.Name = "mnuShowDownloading";
            this.mnuShowDownloading.Size = new System.Drawing.Size(165, 22);
            this.mnuShowDownloading.Text = "显示更新状态(&U)";
            this.mnuShowDownloading.Click += new System.EventHandler(this.mnuShowDownloading_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(162, 6);
            // 
            // mnuSetting
            // 
            this.mnuSetting.Name = "mnuSetting";
            this.mnuSetting.Size = new System.Drawing.Size(165, 22);
            this.mnuSetting.Text = "设置(&S)";
            this.mnuSetting.Click += new System.EventHandler(this.mnuSetting_Click);
            // 
            // mnuExit
            // 
            this.mnuExit.Name = "mnuExit";
            this.mnuExit.Size = new System.Drawing.Size(165, 22);
            this.mnuExit.Text = "退出(&E)";
            this.mnuExit.Click += new System.EventHandler(this.mnuExit_Click);
            // 
            // rdoAutoCheckUpdate
            // 
            this.rdoAutoCheckUpdate.AutoSize = true;
            this.rdoAutoCheckUpdate.Enabled = false;
            this.rdoAutoCheckUpdate.Location = new System.Drawing.Point(18, 69);
            this.rdoAutoCheckUpdate.Name = "rdoAutoCheckUpdate";
            this.rdoAutoCheckUpdate.Size = new System.Drawing.Size(96, 16);
            this.rdoAutoCheckUpdate.TabIndex = 4;
            this.rdoAutoCheckUpdate.Text = "自动升级模式";
            this.toolTip.SetToolTip(this.rdoAutoCheckUpdate, "自动模式检查到有更新时自动安装更新；\r\n非自动模式检查到有更新时提示下载安装。");
            this.rdoAutoCheckUpdate.UseVisualStyleBackColor = true;
            // 
            // lblInterval
            // 
            this.lblInterval.AutoSize = true;
            this.lblInterval.Location = new System.Drawing.Point(15, 41);
            this.lblInterval.Name = "lblInterval";
            this.lblInterval.Size = new System.Drawing.Size(101, 12);
            this.lblInterval.TabIndex = 2;
            this.lblInterval.Text = "检查更新时间(秒)";
            this.toolTip.SetToolTip(this.lblInterval, "当启用自动更的时候会定时的向服务端检查程序更新状态。");
            // 
            // txtDownLoadServer
            // 
            this.txtDownLoadServer.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtDownLoadServer.Location = new System.Drawing.Point(120, 12);
            this.txtDownLoadServer.Name = "txtDownLoadServer";
            this.txtDownLoadServer.ReadOnly = true;
            this.txtDownLoadServer.Size = new System.Drawing.Size(294, 21);
            this.txtDownLoadServer.TabIndex = 1;
            this.toolTip.SetToolTip(this.txtDownLoadServer, "本地局域网地址。\r\n如果启用局域网更新，需要在本地部署下载服务端，详细配置方法需要与技术提供商联系。");
            // 
            // txtInterval
            // 
            this.txtInterval.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.txtInterval.Location = new System.Drawing.Point(121, 38);
            this.txtInterval.Name = "txtInterval";
            this.txtInterval.ReadOnly = true;
            this.txtInterval.Size = new System.Drawing.Size(294, 21);
            this.txtInterval.TabIndex = 3;
            this.toolTip.SetToolTip(this.txtInterval, "更新间隔时间");
            // 
            // lblSelect
            // 
            this.lblSelect.AutoSize = true;
            this.lblSelect.Location = new System.Drawing.Point(15, 130);
            this.lblSelect.Name = "lblSelect";
            this.lblSelect.Size = new System.Drawing.Size(101, 12);
            this.lblSelect.TabIndex = 6;
            this.lblSelect.Text = "选择需下载的文件";
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tlblState,
            this.tProDownloading,
            this.tlblInfoMessage});
            this.statusStrip1.Location = new System.Drawing.Point(0, 307);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.ShowItemToolTips = true;
            this.statusStrip1.Size = new System.Drawing.Size(545, 26);
            this.statusStrip1.TabIndex = 12;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // tlblState
            // 
            this.tlblState.Name = "tlblState";
            this.tlblState.Size = new System.Drawing.Size(32, 21);
            this.tlblState.Text = "状态";
            // 
            // tProDownloading
            // 
            this.tProDownloading.Name = "tProDownloading";
            this.tProDownloading.Size = new System.Drawing.Size(160, 20);
            this.tProDownloading.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            // 
            // tlblInfoMessage
            // 
            this.tlblInfoMessage.BackColor = System.Drawing.SystemColors.Info;
            this.tlblInfoMessage.ForeColor = System.Drawing.SystemColors.WindowText;
            this.tlblInfoMessage.Name = "tlblInfoMessage";
            this.tlblInfoMessage.Size = new System.Drawing.Size(336, 21);
            this.tlblInfoMessage.Spring = true;
            this.tlblInfoMessage.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // btnDownload
            // 
            this.btnDownload.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDownload.Location = new System.Drawing.Point(455, 41);
            this.btnDownload.Name = "btnDownload";
            this.btnDownload.Size = new System.Drawing.Size(75, 23);
            this.btnDownload.TabIndex = 9;
            this.btnDownload.Text = "开始下载";
            this.btnDownload.UseVisualStyleBackColor = true;
            this.btnDownload.Click += new System.EventHandler(this.btnDownload_Click);
            // 
            // btnCheckUpdate
            // 
            this.btnCheckUpdate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCheckUpdate.Location = new System.Drawing.Point(455, 10);
            this.btnCheckUpdate.Name = "btnCheckUpdate";
            this.btnCheckUpdate.Size = new System.Drawing.Size(75, 23);
            this.btnCheckUpdate.TabIndex = 8;
            this.btnCheckUpdate.Text = "检查更新";
            this.btnCheckUpdate.UseVisualStyleBackColor = true;
            this.btnCheckUpdate.Click += new System.EventHandler(this.btnCheckUpdate_Click);
            // 
            // lblAutoCheckUpdate
            // 
            this.lblAutoCheckUpdate.AutoSize = true;
            this.lblAutoCheckUpdate.Location = new System.Drawing.Point(35, 88);
            this.lblAutoCheckUpdate.Name = "lblAutoCheckUpdate";
            this.lblAutoCheckUpdate.Size = new System.Drawing.Size(233, 24);
            this.lblAutoCheckUpdate.TabIndex = 5;
            this.lblAutoCheckUpdate.Text = "自动模式检查到有更新时自动安装更新；\r\n非自动模式检查到有更新时提示下载安装。";
            // 
            // lblAutoServer
            // 
            this.lblAutoServer.AutoSize = true;
            this.lblAutoServer.Location = new System.Drawing.Point(15, 16);
            this.lblAutoServer.Name = "lblAutoServer";
            this.lblAutoServer.Size = new System.Drawing.Size(89, 12);
            this.lblAutoServer.TabIndex = 0;
            this.lblAutoServer.Text = "下载服务器地址";
            // 
            // btnPause
            // 
            this.btnPause.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPause.Location = new System.Drawing.Point(455, 70);
            this.btnPause.Name = "btnPause";
            this.btnPause.Size = new System.Drawing.Size(75, 23);
            this.btnPause.TabIndex = 10;
            this.btnPause.Text = "暂停";
            this.btnPause.UseVisualStyleBackColor = true;
            this.btnPause.Click += new System.EventHandler(this.btnPause_Click);
            // 
            // btnExit
            // 
            this.btnExit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExit.Location = new System.Drawing.Point(455, 116);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(75, 23);
            this.btnExit.TabIndex = 11;
            this.btnExit.Text = "退出";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // checkItemBox
            // 
            this.checkItemBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkItemBox.BackColor = System.Drawing.SystemColors.Window;
            this.checkItemBox.Location = new System.Drawing.Point(18, 151);
            this.checkItemBox.Name = "checkItemBox";
            this.checkItemBox.SelectedIndex = -1;
            this.checkItemBox.Size = new System.Drawing.Size(512, 149);
            this.checkItemBox.TabIndex = 7;
            this.checkItemBox.Text = "checkItemBox1";
            this.checkItemBox.SelectedIndexChangging += new System.EventHandler<DrabeTra.CheckItemBox.CheckItemBox.SelectedIndexChanggingEventArgs>(this.checkItemBox1_SelectedIndexChangging);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(545, 333);
            this.Controls.Add(this.checkItemBox);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnCheckUpdate);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.lblSelect);
            this.Controls.Add(this.rdoAutoCheckUpdate);
            this.Controls.Add(this.btnPause);
            this.Controls.Add(this.btnDownload);
            this.Controls.Add(this.lblAutoCheckUpdate);
            this.Controls.Add(this.txtInterval);
            this.Controls.Add(this.lblInterval);
            this.Controls.Add(this.txtDownLoadServer);
            this.Controls.Add(this.lblAutoServer);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(561, 371);
            this.Name = "frmMain";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "WFP自动更新设置";
            this.WindowState = System.Windows.Forms.FormWindowState.Minimized;
            this.notifyMenu.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
