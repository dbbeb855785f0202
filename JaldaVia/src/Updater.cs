/*
 * Keeps a local copy of program files in step with a remote update service over .NET Remoting TCP,
 * pulling each file chunk by chunk into a temporary file with the .udptmp extension and renaming
 * it to its real name once the server returns an empty chunk. A one-shot timer calls StartUpdate,
 * which inspects the update folder, looks up the download server through a configuration service
 * on a thread-pool delegate, and then either fetches the server's file list or reports temp files
 * left from an earlier session. Callers then start single downloads with DownLoadFile or
 * GetUpdateText, each running asynchronously and reporting back only through the public events.
 * The PauseDownLoad flag is shared by the timer handler and every retry and chunk loop, which stop
 * at their next check once it is true. The server proxies, the cached download address and the
 * client tickets live in fields and are reused across cycles.
 */
using System;
using MIDETORUtility.Remote.UpdateServer;
using MIDETORUtility.Remote.ConfigServer;
using System.IO;
using System.Windows.Forms;
using MIDETORUtility;
using System.Threading;
using System.Timers;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels;

namespace JaldaVia
{
    /// <summary>
    /// Drives one update cycle per timer run and exposes its progress only through events, so
    /// callers react to AddDownLoadFile or ContinueDownLoad by calling DownLoadFile for each name
    /// they want. Most work runs on thread-pool threads started with delegate BeginInvoke, so
    /// several members can be touched from different threads at once.
    /// </summary>
    class Updater : IDisposable
    {
        /// <summary>
        /// Receives each status or error text; writeLogAndNotifyUser also writes the same text to
        /// RunLog before raising it. Handlers run on whichever thread raised it, usually a
        /// thread-pool or timer thread, so Windows Forms handlers have to marshal to the UI thread
        /// themselves.
        /// </summary>
        public event EventHandler<InfoMessageEventArgs> OnInfoMessage;

        /// <summary>
        /// Raised when temp files remain from an earlier session; the args hold each file's path
        /// relative to the update folder with the temp extension removed, ready to pass back to
        /// DownLoadFile.
        /// </summary>
        public event EventHandler<ContinueDownLoadEventArgs> ContinueDownLoad;

        /// <summary>
        /// Raised once for each file in the server list that is missing under the application
        /// directory or whose local last write time is older than the server's version.
        /// </summary>
        public event EventHandler<AddDownLoadFileEventArgs> AddDownLoadFile;

        /// <summary>
        /// Raised with null EventArgs after the download server proxy is ready and before the file
        /// list is requested or the temp files are rescanned.
        /// </summary>
        public event EventHandler BeforeGetUpdateFiles;

        /// <summary>
        /// Raised after the file list is processed, after resuming from temp files, or when the
        /// list came back empty or null.
        /// </summary>
        public event EventHandler<AfterGetUpdateFilesEventArgs> AfterGetUpdateFiles;

        /// <summary>
        /// Raised by callbackDownload when a DownLoadFile run returns a result; it is not raised
        /// when that run failed with an exception.
        /// </summary>
        public event EventHandler<AfterFileDownLoadEventArgs> AfterFileDownLoad;

        /// <summary>
        /// Raised per received chunk with the server-reported progress, once more when the empty
        /// end chunk arrives, and once with -1 when the temp file is missing.
        /// </summary>
        public event EventHandler<DownloadingEventArgs> Downloading;

        /// <summary>
        /// Raised with true only when StartUpdate finds finished files and no temp files in the
        /// update folder.
        /// </summary>
        public event EventHandler<UpdateFinishEventArgs> UpdateFinish;

        /// <summary>
        /// Raised by callbackDownloadUpdateText after a GetUpdateText run, reusing the argument
        /// type of AfterFileDownLoad.
        /// </summary>
        public event EventHandler<AfterFileDownLoadEventArgs> AfterUpdateTextDownLoad;

        public event EventHandler<PauseStateChangedEventArgs> PauseStateChanged;

        /// <summary>
        /// Starts as true, so the timer handler does nothing and no download runs until a caller
        /// sets it to false. Setting it to true stops each chunk loop and retry loop at its next
        /// check; setting it to false does not start the timer by itself. The setter raises
        /// PauseStateChanged on every assignment, even when the value does not change.
        /// </summary>
        public bool PauseDownLoad
        {
            get
            {
                return m_PauseDowndload;
            }
            set
            {
                m_PauseDowndload = value;
                if (PauseStateChanged != null)
                {
                    PauseStateChangedEventArgs ppuea = new PauseStateChangedEventArgs(m_PauseDowndload);
                    PauseStateChanged(this, ppuea);
                }
            }
        }

        /// <summary>
        /// Milliseconds of the underlying System.Timers.Timer; because AutoReset is false this is
        /// the delay before the single run that follows each Start, not a repeating period.
        /// </summary>
        public double Interval
        {
            get
            {
                return m_tmrUpdater.Interval;
            }
            set
            {
                m_tmrUpdater.Interval = value;
            }
        }
        /// <summary>
        /// Carries the outcome of a download-address lookup: whether the server is enabled, its
        /// address and any message text.
        /// </summary>
        public class AfterGetAddressEventArgs : EventArgs
        {
            private string downloadAddress;

            public string DownloadAddress
            {
                get { return downloadAddress; }
            }
            private string infoMessage;

            public string InfoMessage
            {
                get { return infoMessage; }
            }
            private bool serverEnable;

            public bool ServerEnable
            {
                get { return serverEnable; }
            }

            public AfterGetAddressEventArgs(bool serverEnable, string downloadAddress, string infoMessage)
            {
                this.serverEnable = serverEnable;
                this.downloadAddress = downloadAddress;
                this.infoMessage = infoMessage;
            }

        }

        /// <summary>
        /// IsNewFiles is false when the list was empty, when resuming from temp files, or when at
        /// least one listed local file is older than the server's copy; files missing locally do
        /// not change it.
        /// </summary>
        public class AfterGetUpdateFilesEventArgs : EventArgs
        {
            private bool m_IsNewFiles;

            public bool IsNewFiles
            {
                get { return m_IsNewFiles; }
            }
            public AfterGetUpdateFilesEventArgs(bool isNewFiles)
            {
                m_IsNewFiles = isNewFiles;
            }

        }

        public class InfoMessageEventArgs : EventArgs
        {
            private string m_InfoMessage;
            public string InfoMessage
            {
                get
                {
                    return m_InfoMessage;
                }
            }
            public InfoMessageEventArgs(String infoMessage)
            {
                m_InfoMessage = infoMessage;
            }
        }

        /// <summary>
        /// Udptmps holds paths relative to the update folder with the temp extension already
        /// removed, e.g. sub\a.dll rather than the full temp path.
        /// </summary>
        public class ContinueDownLoadEventArgs : EventArgs
        {
            private String[] udptmps;

            public String[] Udptmps
            {
                get { return udptmps; }
                set { udptmps = value; }
            }
            public ContinueDownLoadEventArgs(String[] udptmps)
            {
                this.udptmps = udptmps;

            }
        }

        /// <summary>
        /// Copies one server UpdateFile entry; Version is the server time stamp that
        /// doNeedUpdateFiles compared with the local file's last write time.
        /// </summary>
        public class AddDownLoadFileEventArgs : EventArgs
        {
            private string m_fileName;

            public string FileName
            {
                get { return m_fileName; }
            }
            private long m_fileSize;

            public long FileSize
            {
                get { return m_fileSize; }
            }

            private bool m_Nacessary;

            public bool Nacessary
            {
                get { return m_Nacessary; }
            }

            private DateTime m_Version;

            public DateTime Version
            {
                get { return m_Version; }
            }
            public AddDownLoadFileEventArgs(string fileName, long fileSize, bool nacessary, DateTime varsion)
            {
                m_fileName = fileName;
                m_fileSize = fileSize;
                m_Nacessary = nacessary;
                m_Version = varsion;
            }

        }

        /// <summary>
        /// FullName receives DownloadFinish.FileName, which is the name as the caller passed it to
        /// DownLoadFile, or the fixed update-text name.
        /// </summary>
        public class AfterFileDownLoadEventArgs : EventArgs
        {
            private bool finish;

            private string fullName;

            private bool paused;

            public bool Paused
            {
                get { return paused; }
                set { paused = value; }
            }

            public string FullName
            {
                get { return fullName; }
                set { fullName = value; }
            }
            /// <summary>
            /// 是否把udptmp文件名改回为真正的文件名
            /// </summary>
            public bool Finish
            {
                get { return finish; }
                set { finish = value; }
            }
            /// <param name="fullName">文件名，包括路径和扩展名</param>
            public AfterFileDownLoadEventArgs(string fullName, bool finish, bool paused)
            {
                this.finish = finish;
                this.fullName = fullName;
                this.paused = paused;
            }

        }

        /// <summary>
        /// Carries the new pause value after each assignment to PauseDownLoad.
        /// </summary>
        public class PauseStateChangedEventArgs : EventArgs
        {
            private bool m_PauseDowndload;

            public bool PauseDowndload
            {
                get { return m_PauseDowndload; }
            }

            public PauseStateChangedEventArgs(bool m_PauseDowndload)
            {
                this.m_PauseDowndload = m_PauseDowndload;
            }

        }

        /// <summary>
        /// DownLoadProgress is the Progress value the server sent with the chunk, or -1 when the
        /// local temp file was not found.
        /// </summary>
        public class DownloadingEventArgs : EventArgs
        {
            private string fileName;

            public string FileName
            {
                get { return fileName; }
                set { fileName = value; }
            }
            private int downLoadProgress;

            public int DownLoadProgress
            {
                get { return downLoadProgress; }
                set { downLoadProgress = value; }
            }

            public DownloadingEventArgs(string fileName, int downLoadProgress)
            {
                this.fileName = fileName;
                this.downLoadProgress = downLoadProgress;
            }

        }

        /// <summary>
        /// Updated is true when the update folder already held finished files.
        /// </summary>
        public class UpdateFinishEventArgs : EventArgs
        {
            private bool m_Updated;

            public bool Updated
            {
                get { return m_Updated; }
            }

            public UpdateFinishEventArgs(bool updated)
            {
                m_Updated = updated;
            }

        }

        /// <summary>
        /// Derived from the update folder by checkUpdate: any temp file means Downloading,
        /// otherwise any file at all means HaveFinishFile, otherwise NoUpdateFile.
        /// </summary>
        private enum UpdateState
        {
            NoUpdateFile = 0,
            Downloading = 1,
            HaveFinishFile = 2,
        }

        /// <summary>
        /// Lets getServerAddress run on a thread-pool thread through BeginInvoke; its out values
        /// are only available from EndInvoke in callBackUpdateStart.
        /// </summary>
        private delegate string updateStartInvoker(out bool serverEnable, out string infoMessage);

        /// <summary>
        /// Lets doUpdateFiles run on a thread-pool thread; callBackGetUpdateFiles reads its result
        /// with EndInvoke.
        /// </summary>
        private delegate UpdateFiles getUpdateFilesInvoker(bool serverEnable, string downloadAddress);

        /// <summary>
        /// Sent to the configuration service so it can choose which update server address to
        /// return.
        /// </summary>
        private string m_LoginServerUrl;

        /// <summary>
        /// 提供了数据交换功能的服务（）
        /// </summary>
        private IConfigServer m_ConfigService;

        /// <summary>
        /// Ticket for the configuration service; zero or negative means none yet, and it is reset
        /// to 0 after a null address or an exception so the next lookup asks for a new one.
        /// </summary>
        private int m_ConfigTicket = 0;

        /// <summary>
        /// Ticket shared by every download-service call; 0 means a new one is fetched before the
        /// next call, and it is reset to 0 when the server answers NotExist.
        /// </summary>
        private int m_UpdateTicket = 0;

        /// <summary>
        /// Created once by ensureDownloadServer and not replaced afterwards in this class;
        /// DownLoadFile and GetUpdateText do nothing while it is null.
        /// </summary>
        IUpdateServer m_DownLoadService;

        /// <summary>
        /// 下载服务地址
        /// 如非空则不会再去获取下载服务地址
        /// </summary>
        private string m_DownloadServer;

        /// <summary>
        /// Volatile because it is written by callers and read by timer and thread-pool threads
        /// inside long loops, which must see a pause without a lock.
        /// </summary>
        private volatile bool m_PauseDowndload;

        /// <summary>
        /// Written by StartUpdate and FinishUpdate and read later by callBackUpdateStart on another
        /// thread to pick the branch.
        /// </summary>
        private UpdateState m_UpdateState;

        /// <summary>
        /// One-shot timer whose Elapsed handler starts the next cycle.
        /// </summary>
        private System.Timers.Timer m_tmrUpdater;

        /// <summary>
        /// Serializes configuration lookups in getServerAddress so only one thread creates the
        /// proxy or fetches a ticket at a time.
        /// </summary>
        private Object m_LockServerAddress = new Object();

        /// <summary>
        /// Serializes update-text downloads; it is separate from m_LockDownload, so the text can
        /// download while a program file does.
        /// </summary>
        private Object m_LockSpeacial = new Object();

        /// <summary>
        /// Serializes downLoadFile, so concurrent DownLoadFile calls queue and each temp file has
        /// one writer at a time.
        /// </summary>
        private Object m_LockDownload = new Object();

        /// <summary>
        /// Suffix appended to a file's full path to name its partial download, e.g. a.dll becomes
        /// a.dll.udptmp.
        /// </summary>
        private static string m_TmpExt = ".udptmp";

        /// <summary>
        /// Needs a URL that identifies this client to the configuration service; the timer is
        /// created stopped, so nothing runs until Start is called through startNextUpdate.
        /// </summary>
        public Updater(string loginServerUrl)
        {
            // Remoting registration is per process; a second TcpClientChannel with the same
            // default name cannot be registered, so another instance can be built only after
            // Dispose has unregistered the channels.
            TcpClientChannel channel = new TcpClientChannel();

            ChannelServices.RegisterChannel(channel, false);

            m_LoginServerUrl = loginServerUrl;

            m_UpdateState = UpdateState.NoUpdateFile;

            // Paused until a caller clears the flag, so the first timer run does no work unless
            // PauseDownLoad was set to false.
            m_PauseDowndload = true;

            m_tmrUpdater = new System.Timers.Timer();

            m_tmrUpdater.AutoReset = false;//设置是执行一次（false）还是一直执行(true）；

            // Elapsed fires on a thread-pool thread, so StartUpdate and everything it triggers
            // never runs on the UI thread.
            m_tmrUpdater.Elapsed += new ElapsedEventHandler(m_Timer_Elapsed);

        }

        /// <summary>
        /// Acts only when the Slient setting is on and downloads are not paused; in any other case
        /// the timer is not started again here, so cycles stop until startNextUpdate or
        /// FinishUpdate is called.
        /// </summary>
        void m_Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (UpdateSettings.Instance.Slient)
            {
                if (!m_PauseDowndload)
                {
                    StartUpdate();
                }
            }
        }
        /// <summary>
        /// 直接调用一次下载新主程序
        /// </summary>
        public void FinishUpdate()
        {
            // StartUpdate recomputes m_UpdateState from the update folder at its start, so the
            // value set here is replaced on the next run; the call's lasting effect is scheduling
            // that run.
            m_UpdateState = UpdateState.HaveFinishFile;
            startNextUpdate();
        }

        /// <summary>
        /// Restarts the one-shot timer so the next cycle runs after Interval milliseconds; while
        /// paused it does nothing and the timer stays stopped.
        /// </summary>
        private void startNextUpdate()
        {
            if (!m_PauseDowndload)
            {
                m_tmrUpdater.Start();
            }
        }

        /// <summary>
        /// Searches subfolders as well. Example: a folder holding a.dll and sub\b.dll.udptmp gives
        /// Downloading, one holding only a.dll gives HaveFinishFile, an empty one gives
        /// NoUpdateFile.
        /// </summary>
        private UpdateState checkUpdate()
        {
            // Creates the update folder if it does not exist, so the searches below do not fail on
            // a missing directory.
            string updateRootPath = getUpdateRootPath();

            string[] tmpFiles = Directory.GetFiles(updateRootPath, "*" + m_TmpExt, SearchOption.AllDirectories);
            if (tmpFiles != null && tmpFiles.Length > 0)
            {
                return UpdateState.Downloading;
            }
            else
            {
                string[] files = Directory.GetFiles(updateRootPath, "*.*", SearchOption.AllDirectories);
                if (files != null && files.Length > 0)
                {
                    return UpdateState.HaveFinishFile;
                }
                else
                {
                    return UpdateState.NoUpdateFile;
                }
            }
        }

        /// <summary>
        /// Public entry for a cycle, also called by the timer; it returns at once after queuing the
        /// lookup, and any exception thrown here, such as from the folder scan, is reported and the
        /// next run scheduled.
        /// </summary>
        public void StartUpdate()
        {
            bool serverEnable;
            string infoMessage = null;
            try
            {
                m_UpdateState = checkUpdate();

                switch (m_UpdateState)
                {
                    // Both states need the download server: NoUpdateFile to fetch the list,
                    // Downloading to resume the temp files.
                    case UpdateState.NoUpdateFile:
                    case UpdateState.Downloading:
                        updateStartInvoker updateInvoker = new updateStartInvoker(getServerAddress);

                        if (OnInfoMessage != null)
                        {
                            InfoMessageEventArgs imea = new InfoMessageEventArgs("开始获取下载服务器的地址...");

                            OnInfoMessage(this, imea);
                        }
                        // The out arguments given to BeginInvoke are not filled by it;
                        // callBackUpdateStart gets the real values through EndInvoke, using the
                        // invoker passed as the async state.
                        updateInvoker.BeginInvoke(out serverEnable, out infoMessage, new AsyncCallback(callBackUpdateStart), updateInvoker);
                        break;
                    // No server contact is needed when finished files are waiting; the cycle only
                    // reports, raises UpdateFinish and schedules the next run.
                    case UpdateState.HaveFinishFile:
                        infoMessage = "最新程序已下载完成，请重新运行主程序！";
                        writeLogAndNotifyUser(infoMessage);
                        if (UpdateFinish != null)
                        {
                            UpdateFinishEventArgs fuea = new UpdateFinishEventArgs(true);
                            UpdateFinish(this, fuea);
                        }
                        startNextUpdate();
                        break;
                }
            }
            catch (System.Exception ex)
            {
                writeLogAndNotifyUser(ex.Message);
                startNextUpdate();
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread and returns the download server address, or null with
        /// infoMessage explaining why. A cached address skips the lock and the configuration
        /// service entirely and is always reported as enabled.
        /// </summary>
        private string getServerAddress(out bool serverEnable, out string infoMessage)
        {
            infoMessage = null;

            if (!string.IsNullOrEmpty(m_DownloadServer))
            {
                serverEnable = true;
                return m_DownloadServer;
            }
            // Re-checking is not done after taking the lock, so two waiting threads each run a
            // full lookup in turn.
            lock (m_LockServerAddress)
            {
                serverEnable = false;
                infoMessage = null;
                try
                {
                    if (m_ConfigService == null)
                    {
                        string url = String.Format("tcp://{0}:{1}/ConfigServerUrl", UpdateSettings.Instance.ConfigServer, UpdateSettings.Instance.ConfigServerPort);

                        // Activator.GetObject only builds a remoting proxy for a well-known
                        // object; an unreachable server shows up as an exception from the first
                        // remote call below, which the catch turns into a null result.
                        m_ConfigService = (IConfigServer)Activator.GetObject(typeof(IConfigServer), url);//这里会建立与服务器之间的连接

                        if (m_ConfigService == null)
                        {
                            infoMessage = "配置服务未连接成功！";
                            return null;
                        }
                    }
                    // A ticket is fetched once and reused until a failure resets it to 0.
                    if (m_ConfigTicket <= 0)
                    {
                        m_ConfigTicket = m_ConfigService.GetClientTicket(null);
                        if (m_ConfigTicket <= 0)
                        {
                            infoMessage = "连接配置服务时连接凭证无效！";
                            return null;
                        }

                    }



                    // The service may fill infoMessage even when it returns an address.
                    ServerAddress address = m_ConfigService.GetUpdateServerAddress(m_LoginServerUrl, m_ConfigTicket, out infoMessage);
                    if (address != null)
                    {
                        // Enable true: enabled and cached. Enable false: not cached, message says
                        // the server is disabled, serverEnable false. Enable null: the address is
                        // cached but serverEnable keeps the false set above, so this cycle reports
                        // it disabled and the next lookup returns it from the cache as enabled.
                        if (address.Enable != null)
                        {
                            if (address.Enable.Value == false)
                            {
                                infoMessage = string.Format("服务{0}已被禁用！", address.ServerUrl);
                            }
                            serverEnable = ((bool)(address.Enable));
                        }
                        if (address.Enable == null || address.Enable.Value)
                        {
                            m_DownloadServer = address.ServerUrl;
                        }
                        return address.ServerUrl;
                    }
                    else
                    {
                        // A null address resets the ticket so the next lookup starts with a fresh
                        // one.
                        m_ConfigTicket = 0;
                        return null;
                    }

                }
                catch (System.Exception ex)
                {
                    // Any exception, including a connection failure, resets the ticket and passes
                    // its text back as infoMessage.
                    m_ConfigTicket = 0;
                    infoMessage = ex.Message;
                    return null;
                }


            }
        }
        /// <summary>
        /// Runs on a thread-pool thread after getServerAddress completes and carries the cycle
        /// forward; each failure exit reports and schedules the next run instead of continuing.
        /// </summary>
        private void callBackUpdateStart(IAsyncResult ar)
        {
            updateStartInvoker handler = ar.AsyncState as updateStartInvoker;

            if (handler != null)
            {
                bool serverEnable;
                string infoMessage;
                // EndInvoke also rethrows an exception from getServerAddress, but that method
                // catches its own exceptions inside the lock.
                string downAdddress = handler.EndInvoke(out serverEnable, out infoMessage, ar);

                if (string.IsNullOrEmpty(downAdddress))
                {
                    writeLogAndNotifyUser("没有获取到正确的下载服务地址,参考信息：" + infoMessage);
                    startNextUpdate();
                    return;
                }
                if (!serverEnable)
                {
                    writeLogAndNotifyUser("下载服务已禁用!");
                    startNextUpdate();
                    return;
                }
                if (OnInfoMessage != null)
                {
                    InfoMessageEventArgs imea;
                    imea = new InfoMessageEventArgs("已成功获取到下载服务器的地址!");
                    OnInfoMessage(this, imea);

                }

                // A proxy already made in an earlier cycle is kept even if the address returned
                // now differs.
                if (!ensureDownloadServer(downAdddress, ref infoMessage))
                {
                    writeLogAndNotifyUser(infoMessage);
                    startNextUpdate();
                    return;
                }
                if (BeforeGetUpdateFiles != null)
                {
                    BeforeGetUpdateFiles(this, null);
                }

                string updateRootPath = getUpdateRootPath();

                // Branches on the state StartUpdate read from disk before the lookup began.
                switch (m_UpdateState)
                {
                    case UpdateState.NoUpdateFile:
                        if (OnInfoMessage != null)
                        {
                            InfoMessageEventArgs imea;
                            imea = new InfoMessageEventArgs("开始获取最新程序文件列表...");
                            OnInfoMessage(this, imea);

                        }
                        // The file list is fetched on another thread-pool thread because
                        // doUpdateFiles can retry every few seconds until paused.
                        getUpdateFilesInvoker updateInvoker = new getUpdateFilesInvoker(doUpdateFiles);

                        updateInvoker.BeginInvoke(serverEnable, downAdddress, new AsyncCallback(callBackGetUpdateFiles), updateInvoker);

                        break;
                    case UpdateState.Downloading:
                        // The folder is rescanned rather than reusing StartUpdate's result, since
                        // temp files may have changed meanwhile.
                        string[] tmpFiles = Directory.GetFiles(updateRootPath, "*" + m_TmpExt, SearchOption.AllDirectories);
                        if (tmpFiles != null && tmpFiles.Length > 0)
                        {
                            for (int i = 0; i < tmpFiles.Length; i++)
                            {
                                string tmpFile = tmpFiles[i];

                                // Turns each temp path into the relative name DownLoadFile
                                // expects: <root>\sub\a.dll.udptmp loses its extension to
                                // <root>\sub\a.dll, then the root prefix to \sub\a.dll, then the
                                // leading separator to sub\a.dll.
                                tmpFile = Path.ChangeExtension(tmpFile, null);
                                tmpFile = tmpFile.Substring(updateRootPath.Length);
                                if (!string.IsNullOrEmpty(tmpFile) && tmpFile.StartsWith(Path.DirectorySeparatorChar.ToString()))
                                {
                                    tmpFile = tmpFile.Substring(1);
                                }
                                tmpFiles[i] = tmpFile;
                            }

                            if (ContinueDownLoad != null)
                            {
                                ContinueDownLoadEventArgs eas = new ContinueDownLoadEventArgs(tmpFiles);

                                ContinueDownLoad(this, eas);
                            }

                            // Resuming always reports false, since files are still being fetched.
                            if (AfterGetUpdateFiles != null)
                            {
                                AfterGetUpdateFilesEventArgs eas = new AfterGetUpdateFilesEventArgs(false);

                                AfterGetUpdateFiles(this, eas);
                            }

                        }

                        break;
                    // No work is done here; StartUpdate handles finished files without calling the
                    // lookup.
                    case UpdateState.HaveFinishFile:
                        break;

                }

            }
        }

        /// <summary>
        /// Returns a folder with a fixed name beside the application directory, creating it when
        /// missing. The trailing backslash is trimmed first because GetParent on a path ending in a
        /// separator returns that same directory rather than its parent. Example: startup directory
        /// &lt;base&gt;\App gives &lt;base&gt;\JaldaVia.
        /// </summary>
        private static string getUpdateRootPath()
        {
            string currPath = Application.StartupPath;
            if (!string.IsNullOrEmpty(currPath) && currPath.EndsWith("\\"))
            {
                currPath = currPath.Substring(0, currPath.Length - 1);
            }

            string parentDir = Directory.GetParent(currPath).FullName;

            string updateRootPath = Path.Combine(parentDir, "JaldaVia");

            if (!Directory.Exists(updateRootPath))
            {
                Directory.CreateDirectory(updateRootPath);
            }
            return updateRootPath;
        }

        /// <summary>
        /// Builds the download-service proxy on first use only and returns false with infoMessage
        /// set on failure; once a proxy exists it returns true without using downloadAddress.
        /// </summary>
        private bool ensureDownloadServer(string downloadAddress, ref string infoMessage)
        {

            if (m_DownLoadService == null)
            {
                try
                {
                    // Host comes from the address lookup and port from UpdateSettings.
                    string url = String.Format("tcp://{0}:{1}/UpdateServerUrl", downloadAddress, UpdateSettings.Instance.UpdateServerPort);

                    m_DownLoadService = (IUpdateServer)Activator.GetObject(typeof(IUpdateServer), url);//这里会建立与服务器之间的连接

                    if (m_DownLoadService == null)
                    {
                        infoMessage = "下载服务未连接成功！";
                        return false;
                    }
                }
                catch (System.Exception ex)
                {
                    infoMessage = ex.Message;
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs on a thread-pool thread and keeps asking for the update list until it gets a usable
        /// answer, the server reports Disable, or downloads are paused. Returns null in every case
        /// except an answer whose state is none of NotExist, ServerIsBusy or Disable.
        /// </summary>
        private UpdateFiles doUpdateFiles(bool serverEnable, string downloadAddress)
        {
            string infoMessage = null;
            UpdateFiles files = null;

            // Without an address or an enabled server there is nothing to ask, so null is returned
            // and doNeedUpdateFiles reports no updates.
            if (string.IsNullOrEmpty(downloadAddress)||(!serverEnable))
            {
                return null;
            }

            do
            {
                try
                {
                    if (m_UpdateTicket == 0)
                    {
                        m_UpdateTicket = m_DownLoadService.GetClientTicket(null);
                    }

                    // The first two arguments are fixed values and the process bitness from
                    // Utility; the server may send text in infoMessage alongside a list.
                    files = m_DownLoadService.GetUpdateFiles(3, Utility.Is64bitProcess, m_UpdateTicket, out infoMessage);

                    if (!string.IsNullOrEmpty(infoMessage))
                    {
                        writeLogAndNotifyUser(infoMessage);
                    }

                    if (files != null)
                    {
                        // NotExist is handled by dropping the ticket so the next pass asks for a
                        // new one.
                        if (files.ServerState == ServerState.NotExist)
                        {
                            m_UpdateTicket = 0;
                        }
                        else if (files.ServerState == ServerState.ServerIsBusy)
                        {
                            // Busy waits here and again after the if-chain, so a busy server is
                            // retried after about ten seconds; a null list or a dropped ticket
                            // waits five.
                            Thread.Sleep(5000);
                        }
                        else if (files.ServerState == ServerState.Disable)
                        {
                            return null;
                        }
                        else
                        {
                            return files;
                        }
                    }

                    Thread.Sleep(5000);
                }
                catch (System.Exception ex)
                {
                    infoMessage = ex.Message;
                    writeLogAndNotifyUser(infoMessage);
                    Thread.Sleep(5000);
                }
            }
            while (!m_PauseDowndload);
            return null;

        }

        /// <summary>
        /// Same retry pattern as doUpdateFiles, for one chunk of fileName starting at byte
        /// startPos; version tells the server which copy the caller already holds. Returns null
        /// when the server reports Disable or when a pause stops the retries.
        /// </summary>
        private FileData doUpdateFile(string fileName, DateTime version, int startPos)
        {
            string infoMessage = null;
            FileData data = null;

            do
            {
                try
                {
                    if (m_UpdateTicket == 0)
                    {
                        m_UpdateTicket = m_DownLoadService.GetClientTicket(null);
                    }
                    data = m_DownLoadService.DownLoadFile(3, Utility.Is64bitProcess, fileName, version, startPos, m_UpdateTicket, out infoMessage);
                    if (!string.IsNullOrEmpty(infoMessage))
                    {
                        writeLogAndNotifyUser("下载文件\"" + fileName + "\"时出错，参考信息：" + infoMessage);
                    }

                    if (data != null)
                    {
                        if (data.ServerState == ServerState.NotExist)
                        {
                            m_UpdateTicket = 0;
                        }
                        else if (data.ServerState == ServerState.ServerIsBusy)
                        {
                            Thread.Sleep(5000);
                        }
                        else if (data.ServerState == ServerState.Disable)
                        {
                            return null;
                        }
                        else
                        {
                            return data;
                        }
                    }
                    Thread.Sleep(5000);
                }
                catch (System.Exception ex)
                {
                    infoMessage = ex.Message;
                    writeLogAndNotifyUser(infoMessage);
                    Thread.Sleep(5000);
                }
            }
            while (!m_PauseDowndload);
            return null;
        }

        /// <summary>
        /// Same retry pattern as doUpdateFile but for the update text through DownLoadSpecialFile,
        /// which takes no bitness arguments.
        /// </summary>
        private FileData doSpecialFile(string fileName, DateTime version, int startPos)
        {
            string infoMessage = null;
            FileData data = null;

            do
            {
                try
                {
                    if (m_UpdateTicket == 0)
                    {
                        m_UpdateTicket = m_DownLoadService.GetClientTicket(null);
                    }

                    data = m_DownLoadService.DownLoadSpecialFile(fileName, version, startPos, m_UpdateTicket, out infoMessage);
                    if (!string.IsNullOrEmpty(infoMessage))
                    {
                        writeLogAndNotifyUser("下载文件\"" + fileName + "\"时出错，参考信息：" + infoMessage);
                    }

                    if (data != null)
                    {
                        if (data.ServerState == ServerState.NotExist)
                        {
                            m_UpdateTicket = 0;
                        }
                        else if (data.ServerState == ServerState.ServerIsBusy)
                        {
                            Thread.Sleep(5000);
                        }
                        else if (data.ServerState == ServerState.Disable)
                        {
                            return null;
                        }
                        else
                        {
                            return data;
                        }
                    }
                    Thread.Sleep(5000);
                }
                catch (System.Exception ex)
                {
                    infoMessage = ex.Message;
                    writeLogAndNotifyUser(infoMessage);
                    Thread.Sleep(5000);
                }
            }
            while (!m_PauseDowndload);
            return null;
        }

        /// <summary>
        /// Asks the server whether its copy of fileName is newer than version; any non-empty
        /// infoMessage or exception counts as a failure and is retried after five seconds, and
        /// false is returned once paused.
        /// </summary>
        private bool doIsSpecialFile(string fileName, DateTime version)
        {
            string infoMessage = null;
            bool isNew = false;
            do
            {
                try
                {
                    if (m_UpdateTicket == 0)
                    {
                        m_UpdateTicket = m_DownLoadService.GetClientTicket(null);
                    }

                    isNew = m_DownLoadService.IsNewSpecialFile(fileName, version, m_UpdateTicket, out infoMessage);
                    if (!string.IsNullOrEmpty(infoMessage))
                    {
                        writeLogAndNotifyUser("下载文件\"" + fileName + "\"时出错，参考信息：" + infoMessage);
                        Thread.Sleep(5000);
                        continue;
                    }
                    else
                    {
                        return isNew;
                    }
                }
                catch (System.Exception ex)
                {
                    infoMessage = ex.Message;
                    writeLogAndNotifyUser(infoMessage);
                    Thread.Sleep(5000);
                    continue;
                }

            }
            while (!m_PauseDowndload);
            return false;
        }

        /// <summary>
        /// Runs on a thread-pool thread after doUpdateFiles finishes; a null list, from a disabled
        /// server or a pause, is handled like an empty one.
        /// </summary>
        private void callBackGetUpdateFiles(IAsyncResult ar)
        {
            getUpdateFilesInvoker handler = ar.AsyncState as getUpdateFilesInvoker;

            if (handler != null)
            {
                UpdateFiles files = handler.EndInvoke(ar);

                doNeedUpdateFiles(files);

            }
        }

        /// <summary>
        /// Compares each listed file with the copy under the application directory and raises
        /// AddDownLoadFile for those that are missing or older. The timer is restarted here only
        /// for an empty list; after a non-empty one the next cycle depends on a later StartUpdate,
        /// FinishUpdate or timer start.
        /// </summary>
        private void doNeedUpdateFiles(UpdateFiles files)
        {
            AfterGetUpdateFilesEventArgs agufea;
            if (files == null || files.Count == 0)
            {
                if (AfterGetUpdateFiles != null)
                {
                    agufea = new AfterGetUpdateFilesEventArgs(false);
                    AfterGetUpdateFiles(this, agufea);
                }
                if (OnInfoMessage != null)
                {
                    InfoMessageEventArgs e;
                    e = new InfoMessageEventArgs("没有最新程序需要更新！");
                    OnInfoMessage(this, e);
                }
                startNextUpdate();
            }
            else
            {
                try
                {
                    bool isNewFiles = true;

                    // Local copies are looked up under the application directory, while downloads
                    // are written under the separate update folder from getTmpFile.
                    string currPath = Application.StartupPath;

                    for (int i = 0; i < files.Count; i++)
                    {
                        UpdateFile apuf = files[i];
                        //判断文件是否已经下载
                        string fullName = Path.Combine(currPath, apuf.FileName);
                        // A missing file is queued without touching isNewFiles.
                        if (!File.Exists(fullName))
                        {
                            if (AddDownLoadFile != null)
                            {
                                AddDownLoadFileEventArgs adea = new AddDownLoadFileEventArgs(apuf.FileName, apuf.FileSize, apuf.Necessary, apuf.Version);
                                AddDownLoadFile(this, adea);
                            }
                            continue;
                        }

                        //判断文件版本
                        string tmpFileName = Path.Combine(currPath, apuf.FileName);
                        FileInfo fi = new FileInfo(tmpFileName);
                        // Example: server version at 10:00 and local last write at 09:00 queues
                        // the file and sets isNewFiles to false; equal or later local times leave
                        // it alone.
                        if (apuf.Version > fi.LastWriteTime)
                        {
                            isNewFiles = false;
                            if (AddDownLoadFile != null)
                            {
                                AddDownLoadFileEventArgs adea = new AddDownLoadFileEventArgs(apuf.FileName, apuf.FileSize, apuf.Necessary, apuf.Version);
                                AddDownLoadFile(this, adea);
                            }
                        }
                    }
                    if (AfterGetUpdateFiles != null)
                    {
                        agufea = new AfterGetUpdateFilesEventArgs(isNewFiles);
                        AfterGetUpdateFiles(this, agufea);
                    }
                }
                catch (System.Exception ex)
                {
                    // The exception text is reported but the timer is not restarted on this path.
                    writeLogAndNotifyUser(ex.Message);
                }
            }

        }

        /// <summary>
        /// Returns at once; the download runs on a thread-pool thread and reports through
        /// Downloading and AfterFileDownLoad. Needs a connected download service and a temp file
        /// created beforehand, e.g. with EnsureExistsFile, or the run ends reporting the temp file
        /// as missing.
        /// </summary>
        public void DownLoadFile(string fileName)
        {
            if (null == m_DownLoadService)
            {
                return;
            }

            writeLogAndNotifyUser("开始下载" + fileName);

            string infoMessage = null;

            downLoadInvoker updateInvoker = new downLoadInvoker(downLoadFile);

            // As at StartUpdate, infoMessage is not filled by BeginInvoke; callbackDownload reads
            // it from EndInvoke.
            updateInvoker.BeginInvoke(fileName, out infoMessage, new AsyncCallback(callbackDownload), updateInvoker);
        }

        /// <summary>
        /// Resumes or starts the download of one file into its temp file and renames it when
        /// complete. The temp file's length gives the resume offset and its last write time gives
        /// the version already held, because every run stamps the temp file with the server version
        /// before returning.
        /// </summary>
        private DownloadFinish downLoadFile(string fileName, out string infoMessage)
        {
            // Held for the whole download, so a second call waits until the first one pauses or
            // finishes.
            lock (m_LockDownload)
            {
                infoMessage = null;
                try
                {
                    // Starts as neither finished nor paused; a return before the loop reports the
                    // run as an error in callbackDownload.
                    DownloadFinish df = new DownloadFinish(fileName, false, false);

                    string tmpFile = getTmpFile(fileName);
                    FileInfo fi = null;
                    if (File.Exists(tmpFile))
                    {
                        fi = new FileInfo(tmpFile);
                    }
                    else
                    {
                        infoMessage = "正在下载的本地临时文件已不存在！";
                        if (Downloading != null)
                        {
                            // The -1 progress value tells Downloading handlers the file could not
                            // be resumed.
                            DownloadingEventArgs deas = new DownloadingEventArgs(fileName, -1);
                            Downloading(this, deas);
                        }
                        return df;
                    }
                    // Example: a temp file of 40,000 bytes stamped with version V makes the first
                    // request ask for bytes from 40,000 of version V.
                    DateTime version = fi.LastWriteTime;
                    int pos = (int)fi.Length;

                    byte[] data = null;
                    int progress = 0;
                    bool fileNotExists = false;

                    // OpenOrCreate keeps the bytes already on disk, so writing resumes at the seek
                    // position instead of truncating.
                    using (FileStream fs = new FileStream(tmpFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite, 4096, FileOptions.None))
                    {
                        // Checked before each chunk, so a pause takes effect after the chunk in
                        // progress has been written.
                        while (!m_PauseDowndload)
                        {
                            FileData fileData = doUpdateFile(fileName, version, pos);
                            if (fileData == null || fileData.Data == null)//文件已经不存在了
                            {
                                // A null result caused by a pause is not treated as the file
                                // vanishing on the server; only a null while still running marks
                                // it missing.
                                fileNotExists = !m_PauseDowndload;
                                break;
                            }
                            else
                            {
                                fileNotExists = false;
                            }

                            progress = fileData.Progress;

                            data = fileData.Data;

                            // An empty chunk marks the end of the file; data keeps this empty
                            // array so the rename below runs.
                            if (data.Length == 0)
                            {
                                if (Downloading != null)
                                {
                                    DownloadingEventArgs deas = new DownloadingEventArgs(fileName, progress);

                                    Downloading(this, deas);
                                }
                                break;
                            }
                            else
                            {
                                // A version different from the stamped one means the server file
                                // changed, so the partial data is discarded by truncating the
                                // stream and writing from offset 0.
                                if (version != fileData.Version)//文件本身已经改变过了
                                {
                                    version = fileData.Version;
                                    pos = 0;
                                    fs.SetLength(0);
                                }

                                // Example: pos 40,000 and an 8,192-byte chunk write bytes 40,000
                                // to 48,191 and leave pos at 48,192 for the next request.
                                int pos2 = pos;

                                fs.Seek(pos2, SeekOrigin.Begin);

                                fs.Write(data, 0, data.Length);

                                pos += data.Length;

                                if (Downloading != null)
                                {
                                    DownloadingEventArgs deas = new DownloadingEventArgs(fileName, progress);

                                    Downloading(this, deas);
                                }

                            }
                        }
                        fs.Flush();
                    }
                    // The temp file is deleted so a later run starts from nothing; the result
                    // still carries the last progress and pause state.
                    if (fileNotExists)
                    {
                        infoMessage = "正在下载的文件{" + tmpFile + "}已不存在于服务端！";
                        File.Delete(tmpFile);
                        df.Finish = progress >= 100;
                        df.Paused = m_PauseDowndload;
                        return df;
                    }

                    //写新文件

                    File.SetLastWriteTime(tmpFile, version);

                    // The stamp just applied lets a paused run resume with the same version. Only
                    // an empty end chunk renames the temp file over the real name, replacing an
                    // existing copy and giving it the server version as its write time.
                    if (data != null && data.Length == 0)
                    {
                        string srcFile = Path.ChangeExtension(tmpFile, null);
                        if (File.Exists(srcFile))
                        {
                            File.Delete(srcFile);
                        }
                        File.Move(tmpFile, srcFile);
                        File.SetLastWriteTime(srcFile, version);
                    }

                    // Finish follows the server's last progress value, not whether the rename
                    // happened.
                    df.Finish = progress >= 100;
                    df.Paused = m_PauseDowndload;
                    return df;
                }
                catch (System.Exception ex)
                {
                    // A null result makes callbackDownload report only this text and skip
                    // AfterFileDownLoad.
                    infoMessage = ex.Message;
                    return null;
                }
            }


        }


        /// <summary>
        /// 获取udptmp文件全名
        /// </summary>
        public static string EnsureExistsFile(string fileName, DateTime? version)
        {
            // Throws ArgumentException from getTmpFile when fileName resolves outside the update
            // folder.
            string tmpFile = getTmpFile(fileName);

            if (!File.Exists(tmpFile))
            {
                // When the real file already exists no temp file is created and only its path is
                // returned, so a following DownLoadFile reports the temp file as missing.
                string srcFile = Path.ChangeExtension(tmpFile, null);
                if (File.Exists(srcFile))
                {
                    return tmpFile;
                }
                string dir = Path.GetDirectoryName(tmpFile);
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                // Creates an empty temp file, and its directory first, so downLoadFile finds it
                // and starts at offset 0.
                using (FileStream fs = new FileStream(tmpFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read, 1000))
                {
                    fs.Flush();
                }

                // A given version becomes the temp file's write time, which downLoadFile sends as
                // the version it already holds.
                if (version != null)
                {
                    File.SetLastWriteTime(tmpFile, (DateTime)version);
                }
            }
            return tmpFile;
        }



        /// <summary>
        /// Maps a relative name to its temp path inside the update folder, using the same trimming
        /// and parent logic as getUpdateRootPath. Example: sub\a.dll gives
        /// &lt;root&gt;\sub\a.dll.udptmp.
        /// </summary>
        private static string getTmpFile(string fileName)
        {
            string currPath = Application.StartupPath;
            if (!string.IsNullOrEmpty(currPath) && currPath.EndsWith("\\"))
            {
                currPath = currPath.Substring(0, currPath.Length - 1);
            }

            string parentDir = Directory.GetParent(currPath).FullName;

            string updateRootPath = Path.Combine(parentDir, "JaldaVia");

            if (!Directory.Exists(updateRootPath))
            {
                Directory.CreateDirectory(updateRootPath);
            }

            // The trailing separator keeps a sibling folder that merely shares the prefix, such as
            // <base>\JaldaViaX, from passing the check below.
            string rootFull = Path.GetFullPath(updateRootPath).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;

            // GetFullPath resolves .. segments, and Path.Combine returns fileName as is when it is
            // rooted, so both cases are checked against the real location.
            string srcFile = Path.GetFullPath(Path.Combine(updateRootPath, fileName));

            // Case is ignored because Windows paths are case-insensitive; ..\x.dll resolves
            // outside the root and is rejected here.
            if (!srcFile.StartsWith(rootFull, StringComparison.OrdinalIgnoreCase))
            {
                throw new ArgumentException("文件名不在更新目录内：" + fileName, "fileName");
            }

            string tmpFile = srcFile + m_TmpExt;

            return tmpFile;
        }
        /// <summary>
        /// Result passed from a download worker to its callback; a null instance means the worker
        /// caught an exception.
        /// </summary>
        private class DownloadFinish
        {
            private string fileName;

            public string FileName
            {
                get { return fileName; }
                set { fileName = value; }
            }
            private bool finish;

            public bool Paused
            {
                get { return paused; }
                set { paused = value; }
            }
            private bool paused;

            public bool Finish
            {
                get { return finish; }
                set { finish = value; }
            }

            public DownloadFinish(string fileName, bool finish, bool paused)
            {
                this.fileName = fileName;
                this.finish = finish;
                this.paused = paused;
            }
        }

        /// <summary>
        /// Shared by downLoadFile and downLoadSpeacial so both run through BeginInvoke and
        /// EndInvoke in the same way.
        /// </summary>
        private delegate DownloadFinish downLoadInvoker(string fileName, out string infoMesssage);

        /// <summary>
        /// Runs on a thread-pool thread when a DownLoadFile run ends and turns its result into a
        /// log message and an AfterFileDownLoad event.
        /// </summary>
        private void callbackDownload(IAsyncResult ar)
        {
            downLoadInvoker handler = ar.AsyncState as downLoadInvoker;
            if (handler != null)
            {
                string infoMessage;
                DownloadFinish df = handler.EndInvoke(out infoMessage, ar);
                // A message set by the worker wins; otherwise Finish takes precedence over Paused,
                // and a result with neither flag is reported as an error.
                if (string.IsNullOrEmpty(infoMessage) && df != null)
                {
                    if (df.Finish)
                    {
                        infoMessage = "文件\"" + df.FileName + "\"已下载完成!";
                    }
                    else if (df.Paused)
                    {
                        infoMessage = "文件\"" + df.FileName + "\"下载暂停!";
                    }
                    else
                    {
                        infoMessage = "文件\"" + df.FileName + "\"下载出错!";
                    }
                }
                writeLogAndNotifyUser(infoMessage);
                // No event follows a failed run, since df is null when the worker caught an
                // exception.
                if (AfterFileDownLoad != null && df != null)
                {
                    AfterFileDownLoadEventArgs eas = new AfterFileDownLoadEventArgs(df.FileName, df.Finish, df.Paused);
                    AfterFileDownLoad(this, eas);
                }
            }
        }

        /// <summary>
        /// Starts an asynchronous download of the fixed update-text file through the special-file
        /// calls; does nothing until the download service proxy exists.
        /// </summary>
        public void GetUpdateText()
        {
            if (null == m_DownLoadService)
            {
                return;
            }
            string infoMessage = null;
            string fileName = "WFPCJ_Update.txt";//fileName为相对UpdateServer共享目录的相对路径或绝对路径

            downLoadInvoker updateInvoker = new downLoadInvoker(downLoadSpeacial);
            updateInvoker.BeginInvoke(fileName, out infoMessage, new AsyncCallback(callbackDownloadUpdateText), updateInvoker);
        }


        /// <summary>
        /// Downloads the update text into the parent of the application directory rather than the
        /// update folder, asking the server first whether a download is needed. Same chunk loop as
        /// downLoadFile but without Downloading events.
        /// </summary>
        private DownloadFinish downLoadSpeacial(string fileName, out string infoMessage)
        {
            lock (m_LockSpeacial)
            {
                infoMessage = null;

                try
                {
                    DownloadFinish df = new DownloadFinish(fileName, false, false);

                    string currPath = Application.StartupPath;

                    if (!string.IsNullOrEmpty(currPath) && currPath.EndsWith("\\"))
                    {
                        currPath = currPath.Substring(0, currPath.Length - 1);
                    }

                    // The same trailing-separator trim as getUpdateRootPath, so this is the actual
                    // parent directory.
                    currPath = Directory.GetParent(currPath).FullName;

                    string srcFile = Path.Combine(currPath, fileName);

                    // With an existing local copy the server is asked whether its copy is newer
                    // than the local write time; without one the download always runs.
                    if (File.Exists(srcFile))
                    {
                        FileInfo srcFileInfo = new FileInfo(srcFile);

                        bool newData = doIsSpecialFile(fileName, srcFileInfo.LastWriteTime);

                        // Nothing newer: the result is neither finished nor paused and carries no
                        // message.
                        if (!newData)
                        {
                            df.Finish = false;
                            df.Paused = false;
                            return df;
                        }
                    }

                    string tmpFile = Path.Combine(currPath, fileName + m_TmpExt);

                    // A new temp file gets a fixed early write time, which becomes the version
                    // sent with the first chunk request.
                    if (!File.Exists(tmpFile))
                    {
                        using (FileStream fs = new FileStream(tmpFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read, 1000))
                        {
                            fs.Flush();
                        }
                        File.SetLastWriteTime(tmpFile, new DateTime(1602, 1, 1));
                    }
                    FileInfo fi = new FileInfo(tmpFile);

                    // As in downLoadFile, the temp length is the resume offset and its write time
                    // the version held so far.
                    DateTime version = fi.LastWriteTime;
                    int pos = (int)fi.Length;

                    int progress = 0;

                    byte[] data = null;
                    bool fileNotExists = false;

                    using (FileStream fs = new FileStream(tmpFile, FileMode.OpenOrCreate, FileAccess.Write, FileShare.ReadWrite, 4096, FileOptions.None))
                    {
                        while (!m_PauseDowndload)
                        {
                            // A null result is treated as the file vanishing only while not
                            // paused.
                            FileData fileData = doSpecialFile(fileName, version, pos);
                            if (fileData == null || fileData.Data == null)//文件已经不存在了
                            {
                                fileNotExists = !m_PauseDowndload;
                                break;
                            }
                            data = fileData.Data;

                            progress = fileData.Progress;

                            // An empty chunk ends the file and leaves data empty so the rename
                            // below runs.
                            if (data.Length == 0)
                            {
                                break;
                            }

                            // A changed server version discards the partial text and restarts
                            // writing at offset 0.
                            if (version != fileData.Version)//文件本身已经改变过了
                            {
                                version = fileData.Version;
                                pos = 0;
                                fs.SetLength(0);
                            }

                            int pos2 = pos;

                            fs.Seek(pos2, SeekOrigin.Begin);

                            fs.Write(data, 0, data.Length);

                            pos += data.Length;
                        }
                        fs.Flush();
                    }

                    // The temp file is deleted so the next attempt starts over.
                    if (fileNotExists)
                    {
                        infoMessage = "正在下载的文件{" + tmpFile + "}已不存在于服务端！";
                        File.Delete(tmpFile);
                        df.Finish = progress >= 100;
                        df.Paused = m_PauseDowndload;
                        return df;
                    }

                    //写新文件

                    File.SetLastWriteTime(tmpFile, version);

                    // Only an empty end chunk renames the temp file over the real text file,
                    // replacing an existing copy.
                    if (data != null && data.Length == 0)
                    {
                        string newSrcFile = Path.ChangeExtension(tmpFile, null);
                        if (File.Exists(newSrcFile))
                        {
                            File.Delete(newSrcFile);
                        }
                        File.Move(tmpFile, newSrcFile);
                        File.SetLastWriteTime(newSrcFile, version);
                    }
                    // Finish follows the server's last progress value, as in downLoadFile.
                    df.Finish = progress >= 100;
                    df.Paused = m_PauseDowndload;
                    return df;
                }
                catch (System.Exception ex)
                {
                    infoMessage = ex.Message;
                    return null;
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread after a GetUpdateText run; unlike callbackDownload it
        /// builds no message of its own and logs only text the worker returned.
        /// </summary>
        private void callbackDownloadUpdateText(IAsyncResult ar)
        {
            downLoadInvoker handler = ar.AsyncState as downLoadInvoker;
            if (handler != null)
            {
                string infoMessage = null;

                DownloadFinish df = handler.EndInvoke(out infoMessage, ar);

                if (!string.IsNullOrEmpty(infoMessage))
                {
                    writeLogAndNotifyUser(infoMessage);
                }
                // Skipped when the worker caught an exception and returned null.
                if (AfterUpdateTextDownLoad != null && df != null)
                {
                    AfterFileDownLoadEventArgs eas = new AfterFileDownLoadEventArgs(df.FileName, df.Finish, df.Paused);

                    AfterUpdateTextDownLoad(this, eas);
                }
            }
        }

        /// <summary>
        /// Every report goes to RunLog first and then to OnInfoMessage on the calling thread.
        /// </summary>
        private void writeLogAndNotifyUser(string infoMessage)
        {
            RunLog.WriteLog(infoMessage);

            if (OnInfoMessage != null)
            {
                InfoMessageEventArgs imea;
                imea = new InfoMessageEventArgs(infoMessage);
                OnInfoMessage(this, imea);
            }
        }
        /// <summary>
        /// Disposes the timer, then unregisters every channel registered with ChannelServices in
        /// the process, not only the one this constructor added.
        /// </summary>
        public void Dispose()
        {
            if (m_tmrUpdater != null)
            {
                m_tmrUpdater.Dispose();
            }
            foreach (IChannel channel in ChannelServices.RegisteredChannels)
            {
                ChannelServices.UnregisterChannel(channel);
            }
        }

    }
}
