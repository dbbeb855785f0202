/*
 * Drives a tray-resident updater window. OnLoad reads the stored config and settings, builds one
 * Updater and subscribes to its events. Most handlers marshal onto the UI thread with Invoke to
 * update the file list, status bar and tray balloon. A check cycle raises BeforeGetUpdateFiles
 * (clear the list), then AddDownLoadFile or ContinueDownLoad once per file, then
 * AfterGetUpdateFiles. Downloads then run one file at a time: checkItemBox.SelectedIndex marks the
 * current file, AfterFileDownLoad calls downLoadNextFile, and finishUpdate ends the cycle. Silent
 * mode downloads without user input, and closing the window only hides it to the tray unless
 * m_ExitApplication is set.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DrabeTra.CheckItemBox;
using MIDETORUtility;

namespace JaldaVia
{
    public partial class frmMain : Form
    {
        #region fields

        /// <summary>
        /// Windows message sent to top-level windows when the user session is ending. WndProc
        /// handles it so that the close that follows is not turned into a hide-to-tray.
        /// </summary>
        private const int WM_QUERYENDSESSION = 0x11;

        /// <summary>
        /// true则直接退出应用程序
        /// </summary>
        private bool m_ExitApplication;
        /// <summary>
        /// First command-line argument, or null when none is given; it is passed unchanged to the
        /// Updater constructor.
        /// </summary>
        private string m_LoginServerUrl;
        /// <summary>
        /// Set when downloaded update text should be shown. showUpdateText clears it as soon as it
        /// passes its first check, so one request opens the text dialog at most once.
        /// </summary>
        private bool m_NeedShowText;
        /// <summary>
        /// Created once in OnLoad, which also uses its non-null value to skip repeated loads. The
        /// handlers and buttons below call it without a null check.
        /// </summary>
        private Updater m_Updater;
        /// <summary>
        /// Guard that lets finishUpdate show the completion balloon and message only once per
        /// cycle. AfterGetUpdateFiles resets it to false when a new file set arrives.
        /// </summary>
        private bool m_FinishUpdate;

        #endregion

        #region constructors

        /// <summary>
        /// args may be null or empty, in which case m_LoginServerUrl stays null.
        /// InitializeComponent must run first because OnLoad and every handler use the controls it
        /// creates.
        /// </summary>
        public frmMain(string[] args)
        {
            InitializeComponent();
            if (args != null && args.Length > 0)
            {
                m_LoginServerUrl = args[0];
            }
        }

        #endregion

        #region overrides

        protected override void OnLoad(EventArgs e)
        {
            // Mono raises Load again whenever a ShowInTaskbar change recreates the window; load once.
            if (m_Updater != null)
            {
                return;
            }

            // Starting false means a close request hides the window to the tray until an exit path
            // sets this flag.
            m_ExitApplication = false;

            string message;
            // A failed config read is only logged, and loading continues with whatever
            // UpdateConfig.Instance already holds.
            if (!UpdateConfig.Instance.Read(out message))
            {
                RunLog.WriteLog(message);
            }

            UpdateSettings settings;
            // Settings are loaded from beside the executable path. On failure the message is
            // logged and UpdateSettings.Instance keeps its existing object, so the fields below
            // still have values to show.
            if (!Settings<UpdateSettings>.Load(Application.ExecutablePath, out settings, out message))
            {
                RunLog.WriteLog(message);
            }
            else
            {
                UpdateSettings.Instance = settings;
            }

            txtDownLoadServer.Text = UpdateSettings.Instance.UpdateServer;
            // Interval is divided by 1000 for the seconds box, so 300000 shows as 300. Integer
            // division drops any remainder: 90500 shows as 90.
            txtInterval.Text = (UpdateSettings.Instance.Interval / 1000).ToString();
            rdoAutoCheckUpdate.Checked = UpdateSettings.Instance.Slient;

            tProDownloading.Value = 0;
            tlblInfoMessage.Text = null;
            tlblInfoMessage.ToolTipText = null;
            // Status text and the pending-text flag are cleared before the Updater exists and can
            // raise events.
            m_NeedShowText = false;

            m_FinishUpdate = false;
            // All handlers are attached before StartUpdate is called below, so the first cycle's
            // events reach the form.
            m_Updater = new Updater(m_LoginServerUrl);

            m_Updater.OnInfoMessage += new EventHandler<Updater.InfoMessageEventArgs>(m_Updater_OnInfoMessage);
            m_Updater.BeforeGetUpdateFiles += new EventHandler(m_Updater_BeforeGetUpdateFiles);
            m_Updater.AfterGetUpdateFiles += new EventHandler<Updater.AfterGetUpdateFilesEventArgs>(m_Updater_AfterGetUpdateFiles);
            m_Updater.AddDownLoadFile += new EventHandler<Updater.AddDownLoadFileEventArgs>(m_Updater_AddDownLoadFile);
            m_Updater.AfterFileDownLoad += new EventHandler<Updater.AfterFileDownLoadEventArgs>(m_Updater_AfterFileDownLoad);
            m_Updater.ContinueDownLoad += new EventHandler<Updater.ContinueDownLoadEventArgs>(m_Updater_ContinueDownLoad);
            m_Updater.Downloading += new EventHandler<Updater.DownloadingEventArgs>(m_Updater_Downloading);
            m_Updater.UpdateFinish += new EventHandler<Updater.UpdateFinishEventArgs>(m_Updater_UpdateFinish);
            // The same value shown in seconds above is handed to the Updater unchanged.
            m_Updater.Interval = UpdateSettings.Instance.Interval;
            m_Updater.AfterUpdateTextDownLoad += new EventHandler<Updater.AfterFileDownLoadEventArgs>(m_Updater_AfterUpdateTextDownLoad);
            m_Updater.PauseStateChanged += new EventHandler<Updater.PauseStateChangedEventArgs>(m_Updater_PauseStateChanged);

            // Silent mode keeps the form in the tray, unpauses downloads and starts a check at
            // once. The AfterGetUpdateFiles handler then downloads without user input.
            if (UpdateSettings.Instance.Slient)
            {
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
                m_Updater.PauseDownLoad = false;

                m_Updater.StartUpdate();
            }
            else
            {
                // Interactive mode starts paused and shows the window, so downloading waits for
                // btnDownload or mnuDownload.
                m_Updater.PauseDownLoad = true;
                this.WindowState = FormWindowState.Normal;
                this.ShowInTaskbar = true;
            }

            // base.OnLoad runs last, so any Load subscribers see the Updater already configured.
            base.OnLoad(e);
        }

        /// <summary>
        /// Mirrors the Updater's pause flag in the status label: paused shows 已暂停 and running shows
        /// 就绪.
        /// </summary>
        void m_Updater_PauseStateChanged(object sender, Updater.PauseStateChangedEventArgs e)
        {
            EventHandler<Updater.PauseStateChangedEventArgs> handler = new EventHandler<Updater.PauseStateChangedEventArgs>(delegate(object s, Updater.PauseStateChangedEventArgs a)
            {
                if (a.PauseDowndload)
                {
                    setState("已暂停");
                }
                else
                {
                    setState("就绪");
                }
            });
            // Invoke runs the delegate on the UI thread and blocks the raising thread until it
            // returns. Every Updater handler below, except the UpdateFinish one, follows this
            // pattern.
            this.Invoke(handler, new object[] { sender, e });
        }

        void m_Updater_BeforeGetUpdateFiles(object sender, EventArgs e)
        {
            EventHandler handler = new EventHandler(delegate(object s, EventArgs a)
            {
                string message;
                // Re-reads the config before each check, so unticked files that saveConfig stored
                // are known when AddDownLoadFile matches against them. The list is then emptied
                // for the new file set.
                if (!UpdateConfig.Instance.Read(out message))
                {
                    RunLog.WriteLog(message);
                }                
                checkItemBox.Items.Clear();
            });
            this.Invoke(handler, new object[] { sender, e });
        }

        private void m_Updater_AfterUpdateTextDownLoad(object sender, Updater.AfterFileDownLoadEventArgs e)
        {
            EventHandler<Updater.AfterFileDownLoadEventArgs> handler = new EventHandler<Updater.AfterFileDownLoadEventArgs>(delegate(object s, Updater.AfterFileDownLoadEventArgs a)
            {
                // Interactive mode only. The balloon reports whether the list holds files. If the
                // text download finished and the window is open and not minimized, the text dialog
                // opens immediately; in every other case m_NeedShowText is left unchanged.
                if (!UpdateSettings.Instance.Slient)
                {
                    if (checkItemBox.Items.Count > 0)
                    {
                        notifyJaldaVia.ShowBalloonTip(10000, "WFP平台自动更新", "现在有可用更新，点击进行操作！", ToolTipIcon.Info);
                    }
                    else
                    {
                        notifyJaldaVia.ShowBalloonTip(10000, "WFP平台自动更新", "你的程序已是最新版本！", ToolTipIcon.Info);
                    }

                    if (a.Finish)
                    {
                        if (this.Visible && this.WindowState != FormWindowState.Minimized)
                        {
                            m_NeedShowText = true;
                            showUpdateText();
                        }
                    }
                }
            });

            this.Invoke(handler, new object[] { sender, e });
        }

        void m_Updater_UpdateFinish(object sender, Updater.UpdateFinishEventArgs e)
        {
            // Forwards e.Updated directly to finishUpdate, without going through Invoke. With an
            // empty list, finishUpdate picks its message from this value.
            finishUpdate(e.Updated);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Unless an exit path set m_ExitApplication, the close is cancelled and the form drops
            // to the tray. On a real exit, downloads are paused before the form closes.
            if (!m_ExitApplication)
            {
                e.Cancel = true;
                this.WindowState = FormWindowState.Minimized;
                this.ShowInTaskbar = false;
            }
            else
            {
                m_Updater.PauseDownLoad = true;
            }

            base.OnFormClosing(e);
        }

      
        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // On session end, downloads are paused and the exit flag is set so the following
                // FormClosing is not cancelled. Result 1 answers that the session may end, and
                // base.WndProc still runs afterwards.
                case WM_QUERYENDSESSION:
                    m_Updater.PauseDownLoad = true;
                    m_ExitApplication = true;
                    m.Result = new IntPtr(1);
                    break;
            }
            base.WndProc(ref m);
        }
        


        #endregion

        #region private methods

        
        private void m_Updater_Downloading(object sender, Updater.DownloadingEventArgs e)
        {
            EventHandler<Updater.DownloadingEventArgs> handler = new EventHandler<Updater.DownloadingEventArgs>(delegate(object s, Updater.DownloadingEventArgs a)
            {
               

                setInfoMessage("正在下载：" + a.FileName);
                // Progress outside 0..100, including negative error values, fills the bar to 100,
                // so Value is never set out of range.
                if (e.DownLoadProgress < 0 || e.DownLoadProgress > 100)
                {
                    tProDownloading.Value = 100;
                }
                else
                {
                    tProDownloading.Value = e.DownLoadProgress;
                }

                // The row is found by file name through the list's string indexer. It is updated
                // only when it is unfinished and its Value matches the reported name ignoring
                // case. Negative progress sets IsError; otherwise the text becomes, for example,
                // "setup.dll 42%".
                if (checkItemBox.SelectedIndex != -1)
                {
                    CheckUpdateItem item = checkItemBox.Items[a.FileName] as CheckUpdateItem;
                    if (item != null && !item.Finish
                        && string.Compare(item.Value, e.FileName, true) == 0)
                    {
                        if (e.DownLoadProgress < 0)
                        {
                            item.IsError = true;
                        }
                        else
                        {
                            item.Text = Path.GetFileName(item.Value) + " " + e.DownLoadProgress.ToString() + "%";
                        }
                    }
                }
            });
            this.Invoke(handler, new object[] { sender, e });
        }

        private void m_Updater_AfterFileDownLoad(object sender, Updater.AfterFileDownLoadEventArgs e)
        {
            EventHandler<Updater.AfterFileDownLoadEventArgs> handler = new EventHandler<Updater.AfterFileDownLoadEventArgs>(delegate(object s, Updater.AfterFileDownLoadEventArgs a)
            {
                CheckUpdateItem item = null;
                // The selected row is the file that was being downloaded. A finished file is
                // marked done. A pause returns without advancing, so the pass stops on that row.
                // Any other outcome flags the row as an error, so later passes skip it.
                if (checkItemBox.SelectedIndex != -1)
                {
                    item = checkItemBox.Items[checkItemBox.SelectedIndex] as CheckUpdateItem;
                }

                if (item != null)
                {
                    if (a.Finish)
                    {
                        item.Finish = true;
                    }
                    else if (e.Paused)
                    {
                        return;
                    }
                                      
                    else
                    {
                        item.IsError = true;
                    }
                }
                // Advances even when no row is selected or the selected row is not a
                // CheckUpdateItem.
                downLoadNextFile();
            });

            this.Invoke(handler, new object[] { sender, e });
        }

        private void m_Updater_ContinueDownLoad(object sender, Updater.ContinueDownLoadEventArgs e)
        {
            EventHandler<Updater.ContinueDownLoadEventArgs> handler = new EventHandler<Updater.ContinueDownLoadEventArgs>(delegate(object s, Updater.ContinueDownLoadEventArgs a)
            {
                // Adds one row for each file listed in Udptmps, using the full path as Value and
                // the file name as the row text. These rows are ticked, cannot be unticked and
                // carry no version. A null or empty array adds nothing.
                if (e.Udptmps != null && e.Udptmps.Length > 0)
                {
                    for (int i = 0; i < e.Udptmps.Length; i++)
                    {
                        string fileFullName = e.Udptmps[i];
                        string fileName = Path.GetFileName(fileFullName);

                        CheckUpdateItem item = new CheckUpdateItem(fileFullName, fileName, true, false, null,false);

                        this.checkItemBox.Items.Add(item);
                    }
                }
            });
            this.Invoke(handler, new object[] { sender, e });
        }

        private void m_Updater_AddDownLoadFile(object sender, Updater.AddDownLoadFileEventArgs e)
        {
            EventHandler<Updater.AddDownLoadFileEventArgs> handler = new EventHandler<Updater.AddDownLoadFileEventArgs>(delegate(object s, Updater.AddDownLoadFileEventArgs a)
            {
                string fileName = Path.GetFileName(e.FileName);
                // Every row starts ticked. Required files cannot be unticked, and in silent mode
                // no file can.
                bool allowChecked = !e.Nacessary;
                if (UpdateSettings.Instance.Slient)
                {
                    allowChecked = false;
                }

                CheckUpdateItem item = new CheckUpdateItem(e.FileName, fileName, true, allowChecked, e.Version, false);

                checkItemBox.Items.Add(item);

                // A config entry whose FullName equals the file path exactly (case-sensitive)
                // means saveConfig stored this file as unticked earlier. The row therefore starts
                // unticked again.
                Predicate<ConfigItem> predicate = delegate(ConfigItem configItem)
                {
                    return string.Compare(configItem.FullName, item.Value) == 0;
                };
                ConfigItem ci = UpdateConfig.Instance.Find(predicate);
                if (ci != null)
                {
                    item.Checked = false;
                }
            });

            this.Invoke(handler, new object[] { sender, e });
        }

        private void m_Updater_OnInfoMessage(object sender, Updater.InfoMessageEventArgs e)
        {
            EventHandler<Updater.InfoMessageEventArgs> handler = new EventHandler<Updater.InfoMessageEventArgs>(delegate(object s, Updater.InfoMessageEventArgs a)
            {
                setInfoMessage(a.InfoMessage);
            });

            this.Invoke(handler, new object[] { sender, e });
        }

        /// <summary>
        /// 取回更新文件后事件处理
        /// </summary>
        private void m_Updater_AfterGetUpdateFiles(object sender, Updater.AfterGetUpdateFilesEventArgs e)
        {
            EventHandler<Updater.AfterGetUpdateFilesEventArgs> handler = new EventHandler<Updater.AfterGetUpdateFilesEventArgs>(delegate(object s, Updater.AfterGetUpdateFilesEventArgs a)
            {
                // Resets the once-per-cycle guard and asks the Updater for the update text, which
                // is reported back through AfterUpdateTextDownLoad.
                m_FinishUpdate = false;
                m_Updater.GetUpdateText();

                // In interactive mode, a check that found new files only reports whether the list
                // is empty and then stops, leaving the download to the user.
                if (a.IsNewFiles)
                {
                    if (!UpdateSettings.Instance.Slient)
                    {
                        if (checkItemBox.Items.Count > 0)
                        {
                            setInfoMessage("请点击下载开始更新程序！");
                        }
                        else
                        {
                            setInfoMessage("您的程序已是最新版本！");
                        }
                        return;
                    }
                }

                // Only silent mode acts here; an interactive check without new files falls through
                // and does nothing. Silent mode unpauses and saves the tick state. It then
                // finishes at once for an empty list, or resets the selection to -1 so that
                // downLoadNextFile's increment starts the pass at row 0.
                if (UpdateSettings.Instance.Slient)
                {
                    m_Updater.PauseDownLoad = false;

                    //保存状态
                    saveConfig();

                    if (checkItemBox.Items.Count == 0)
                    {
                        finishUpdate(false);
                    }
                    else
                    {
                        checkItemBox.SelectedIndex = -1;
                        downLoadNextFile();
                    }
                }
            });

            this.Invoke(handler, new object[] { sender, e });
        }
        
        #endregion

        #region notifyMenu event

        private void notifyIcon1_BalloonTipClicked(object sender, EventArgs e)
        {
            this.ShowInTaskbar = true;
            // Brings the form back from the tray, then shows any pending update text. Double-click
            // and the status menu item use the same three steps.
            Utility.OpenWindow(this.Handle);
            showUpdateText();
        }

        /// <summary>
        /// 查看说明
        /// </summary>
        private void showUpdateText(bool show = false)
        {
            // With no pending flag and no explicit request, the call does nothing, so reopening
            // the window shows the text only once per download.
            if (!m_NeedShowText && !show)
            {
                return;
            }

            m_NeedShowText = false;

            string newUpdateFolder = System.Windows.Forms.Application.StartupPath;
            // The trailing backslash is trimmed because Directory.GetParent on D:\App\Upd\ returns
            // D:\App\Upd itself. After trimming, D:\App\Upd gives D:\App, the folder searched for
            // the text file.
            if (!string.IsNullOrEmpty(newUpdateFolder) && newUpdateFolder.EndsWith("\\"))
            {
                newUpdateFolder = newUpdateFolder.Substring(0, newUpdateFolder.Length - 1);
            }

            string runFolder = Directory.GetParent(newUpdateFolder).FullName;
            string updateTextFileName = Path.Combine(runFolder, string.Format("WFPCJ_Update.txt"));
            // A missing file shows nothing, and the flag stays cleared.
            if (!File.Exists(updateTextFileName))
            {
                return;
            }
            // Read or display errors are reported in a message box rather than thrown.
            try
            {
                string txt = File.ReadAllText(updateTextFileName, System.Text.Encoding.UTF8);

                // The dialog is modal over this form and is disposed when it closes.
                using (frmUpdateAbout frm = new frmUpdateAbout())
                {
                    frm.UpdateDescript = txt;
                    frm.StartPosition = FormStartPosition.CenterParent;
                    frm.ShowDialog(this);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, "出错", MessageBoxButtons.OK);
                return;
            }
        }

        private void notifyJaldaVia_DoubleClick(object sender, EventArgs e)
        {
            this.ShowInTaskbar = true;
            Utility.OpenWindow(this.Handle);
            showUpdateText();
        }

        private void mnuExit_Click(object sender, EventArgs e)
        {
            m_ExitApplication = true;
            this.Close();
        }

        private void mnuCheckUpdate_Click(object sender, EventArgs e)
        {
            // The menu check starts only while the list is empty, so it cannot restart a cycle
            // that still has files listed. btnCheckUpdate has no such condition.
            if (checkItemBox.Items.Count == 0)
            {
                m_Updater.StartUpdate();
            }
        }

        private void mnuShowDownloading_Click(object sender, EventArgs e)
        {
            this.ShowInTaskbar = true;
            Utility.OpenWindow(this.Handle);
            showUpdateText();
        }

        #endregion

        private void btnDownload_Click(object sender, EventArgs e)
        {
            startDownload();            
        }

        /// <summary>
        /// Download pass. Each call moves the selection one row forward. It downloads that row, or
        /// calls itself for the next row when the row is unticked, finished or in error, so
        /// recursion depth is at most the row count. An empty list does nothing and does not finish
        /// the cycle.
        /// </summary>
        private void downLoadNextFile()
        {
            if (checkItemBox.Items.Count > 0)
            {
                // Example with rows A (ticked), B (unticked), C (ticked) and selection -1. The
                // first call downloads A at row 0. After A finishes, the next call skips B and
                // downloads C at row 2. After C, 2+1 is not below 3, so the rescan below runs.
                if (checkItemBox.SelectedIndex + 1 < checkItemBox.Items.Count)
                {
                    checkItemBox.SelectedIndex += 1;

                    CheckUpdateItem item = checkItemBox.Items[checkItemBox.SelectedIndex] as CheckUpdateItem;
                    if (item != null)
                    {

                        if (!item.Checked || item.Finish || item.IsError)
                        {
                            downLoadNextFile();
                        }
                        else
                        {
                            m_Updater.DownLoadFile(item.Value);
                        }
                    }
                }
                else
                {
                    // Past the last row, the list is rescanned from the top for any ticked,
                    // unfinished, error-free row. Only when none remains is the cycle finished.
                    for (int i = 0; i < checkItemBox.Items.Count; i++)
                    {
                        CheckUpdateItem item = checkItemBox.Items[i] as CheckUpdateItem;
                        if (item != null && item.Checked && !item.Finish && !item.IsError)
                        {
                            checkItemBox.SelectedIndex = i;
                            m_Updater.DownLoadFile(item.Value);
                            return;
                        }
                    }

                    finishUpdate(false);
                }
            }
        }

        private void finishUpdate(bool updated)
        {
            // Updater.FinishUpdate runs on every call. The balloon, message and btnExit enabling
            // happen once, until m_FinishUpdate is reset.
            m_Updater.FinishUpdate();
            if (!m_FinishUpdate)
            {
                m_FinishUpdate = true;
                // Rows in the list mean files were handled this cycle. With an empty list, the
                // message depends on updated.
                if (checkItemBox.Items.Count > 0)
                {
                    notifyJaldaVia.ShowBalloonTip(10000, "WFP平台自动更新", "最新程序已下载完成，点击进行操作！", ToolTipIcon.Info);
                    setInfoMessage("最新程序已下载完成，请重新运行主程序！");
                }
                else
                {
                    if (updated)
                    {
                        setInfoMessage("最新程序已下载完成，请重新运行主程序！");
                    }
                    else
                    {
                        setInfoMessage("更新检查完成，没有检测到有新的下载！");
                    }
                }
                btnExit.Enabled = true;
            }
        }

        private void setInfoMessage(string infoMessage)
        {
            tlblInfoMessage.Text = infoMessage;
            // The same text goes to the tooltip, so a long message cut off by the status strip can
            // still be read.
            tlblInfoMessage.ToolTipText = infoMessage;
        }

        private void startDownload()
        {
            // Unpauses downloads and locks every tick box so the selection cannot change mid-pass.
            // It then saves the tick state and starts at row 0; a finished or unticked first row
            // falls through to downLoadNextFile.
            m_Updater.PauseDownLoad = false;
            if (checkItemBox.Items.Count > 0)
            {
                for (int i = 0; i < checkItemBox.Items.Count; i++)
                {
                    checkItemBox.Items[i].AllowChecked = false;
                }
                if (checkItemBox.SelectedIndex == -1)
                {
                    checkItemBox.SelectedIndex = 0;
                }
                // Saving before the download stores unticked files in the config and passes ticked
                // ones, with their versions, to Updater.EnsureExistsFile.
                saveConfig();

                checkItemBox.SelectedIndex = 0;
                CheckUpdateItem item = checkItemBox.Items[checkItemBox.SelectedIndex] as CheckUpdateItem;
                if (item != null)
                {
                    if (!item.Finish && item.Checked)
                    {
                        m_Updater.DownLoadFile(item.Value);
                    }
                    else
                    {
                        downLoadNextFile();
                    }
                }
            }
        }

        private void setState(string text, string toolTip = null)
        {
            tlblState.Text = text;
            // When no tooltip is given, the tooltip repeats the label text.
            if (string.IsNullOrEmpty(toolTip))
            {
                tlblState.ToolTipText = text;
            }
            else
            {
                tlblState.ToolTipText = toolTip;
            }
        }

        private void pauseDownload()
        {
            m_Updater.PauseDownLoad = true;
        }

        private void saveConfig()
        {
            // Only unfinished rows are saved. Ticked rows go to Updater.EnsureExistsFile with
            // their version. Unticked rows are added to UpdateConfig with false, so
            // AddDownLoadFile unticks them on the next check. A failed write is logged, not
            // thrown.
            for (int i = 0; i < checkItemBox.Items.Count; i++)
            {
                CheckUpdateItem item = checkItemBox.Items[i] as CheckUpdateItem;
                if (item != null && !item.Finish)
                {
                    if (item.Checked)
                    {
                        Updater.EnsureExistsFile(item.Value, item.Version);
                    }
                    else
                    {
                        UpdateConfig.Instance.Add(item.Value, item.Checked);
                    }
                }
            }

            string message;
            if (!UpdateConfig.Instance.Write(out message))
            {
                RunLog.WriteLog(message);
            }
        }

        private void mnuSetting_Click(object sender, EventArgs e)
        {
            this.ShowInTaskbar = true;
            // Shows any pending update text, then the settings dialog. On OK, the read-only fields
            // are refreshed from UpdateSettings.Instance. In silent mode the new interval is also
            // applied and an unpaused check starts. Leaving silent mode changes nothing in the
            // Updater.
            showUpdateText();
            using (frmSetting frmSetting = new frmSetting())
            {
                frmSetting.StartPosition = FormStartPosition.CenterScreen;
                if (DialogResult.OK == frmSetting.ShowDialog(this))
                {
                    txtDownLoadServer.Text = UpdateSettings.Instance.UpdateServer;
                    txtInterval.Text = (UpdateSettings.Instance.Interval / 1000).ToString();
                    rdoAutoCheckUpdate.Checked = UpdateSettings.Instance.Slient;

                    if (UpdateSettings.Instance.Slient)
                    {
                        m_Updater.Interval = UpdateSettings.Instance.Interval;
                        m_Updater.PauseDownLoad = false;
                        m_Updater.StartUpdate();
                    }
                }
            }
        }

        private void mnuDownload_Click(object sender, EventArgs e)
        {
            startDownload();
        }

        private void mnuApplyUpdate_Click(object sender, EventArgs e)
        {
            m_ExitApplication = true;
            this.Close();
        }

        private void mnuUpdateText_Click(object sender, EventArgs e)
        {
            showUpdateText(true);
        }

        private void btnCheckUpdate_Click(object sender, EventArgs e)
        {
            m_Updater.StartUpdate();
        }

        private void mnuPause_Click(object sender, EventArgs e)
        {
            pauseDownload();
        }

        private void mnuOpenUpdatePath_Click(object sender, EventArgs e)
        {
            // Explorer with /select, opens the executable's folder with the file highlighted.
            System.Diagnostics.Process.Start("Explorer", "/select," + Application.ExecutablePath);
        }

        private void btnPause_Click(object sender, EventArgs e)
        {
            pauseDownload();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            m_ExitApplication = true;
            Close();
        }

        private void checkItemBox1_SelectedIndexChangging(object sender, CheckItemBox.SelectedIndexChanggingEventArgs e)
        {
            // While downloading, the user may only tick boxes; moving the selection by mouse or keys
            // is cancelled, because the selected index marks the file being downloaded.
            if (!this.m_Updater.PauseDownLoad)
            {
                // Only selection changes not made by the program are cancelled. While downloads
                // are paused, the outer check lets every change through.
                if (e.Action != CheckItemBox.Action.ByProgram)
                {
                    e.Cancel = true;
                }
            }
        }
       
    }
}
