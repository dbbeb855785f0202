// Stand-in for the company's update server: lists and sends, piece by piece, the files of a folder.
using System;
using System.IO;
using System.Threading;
using MIDETORUtility.Remote.UpdateServer;

namespace UpdateServer
{
    /// <summary>
    /// Serves the files under <see cref="Host.Folder"/>, named relative to it as the client's run
    /// folder (WFPCJ) is laid out. The release notes (WFPCJ_Update.txt at the top) are served by
    /// the special-file calls and left out of the list. A file's version is its last write time to
    /// the second; .exe and .dll files are necessary, the others may be declined.
    /// </summary>
    public class UpdateService : MarshalByRefObject, IUpdateServer
    {
        public const string NotesFile = "WFPCJ_Update.txt";

        readonly Host m_Host;
        readonly Tickets m_Tickets = new Tickets();
        long m_SentBytes;

        public UpdateService(Host host)
        {
            m_Host = host;
        }

        /// <summary>At most this many clients are served at once (0: no limit); the others wait.</summary>
        public int MaxClients
        {
            get { return m_Tickets.MaxClients; }
            set { m_Tickets.MaxClients = value; }
        }

        /// <summary>Bytes of file data sent so far.</summary>
        public long SentBytes
        {
            get { return Interlocked.Read(ref m_SentBytes); }
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public int GetClientTicket(object clientInfo)
        {
            return m_Tickets.New();
        }

        public UpdateFiles GetUpdateFiles(int clientType, bool is64bit, int ticket, out string infoMessage)
        {
            infoMessage = null;
            UpdateFiles files = new UpdateFiles { ServerState = getState(ticket) };
            if (files.ServerState != ServerState.Normal)
            {
                return files;
            }
            string root = getRoot();
            foreach (string path in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                string name = path.Substring(root.Length);
                if (name == NotesFile)
                {
                    continue;
                }
                string ext = Path.GetExtension(name).ToLowerInvariant();
                files.Add(new UpdateFile
                {
                    FileName = name,
                    FileSize = new FileInfo(path).Length,
                    Necessary = ext == ".exe" || ext == ".dll",
                    Version = getVersion(path),
                });
            }
            return files;
        }

        public FileData DownLoadFile(int clientType, bool is64bit, string fileName, DateTime version, int startPos, int ticket, out string infoMessage)
        {
            infoMessage = null;
            return read(fileName, version, startPos, getState(ticket));
        }

        public FileData DownLoadSpecialFile(string fileName, DateTime version, int startPos, int ticket, out string infoMessage)
        {
            infoMessage = null;
            return read(fileName, version, startPos, getState(ticket));
        }

        public bool IsNewSpecialFile(string fileName, DateTime version, int ticket, out string infoMessage)
        {
            infoMessage = null;
            string path = getPath(fileName);
            return path != null && getVersion(path) > version;
        }

        private ServerState getState(int ticket)
        {
            bool busy;
            if (m_Host.Disabled)
            {
                return ServerState.Disable;
            }
            if (!m_Tickets.Use(ticket, out busy))
            {
                return ServerState.NotExist;
            }
            return busy ? ServerState.ServerIsBusy : ServerState.Normal;
        }

        /// <summary>
        /// From startPos when version is the file's, else from 0 with the file's version; past the
        /// end an empty piece with Progress 100; Data null when there is no such file.
        /// </summary>
        private FileData read(string fileName, DateTime version, int startPos, ServerState state)
        {
            FileData fileData = new FileData { ServerState = state };
            string path = state == ServerState.Normal ? getPath(fileName) : null;
            if (path == null)
            {
                return fileData;
            }
            fileData.Version = getVersion(path);
            if (fileData.Version != version)
            {
                startPos = 0;
            }
            using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                long length = fs.Length;
                int count = (int)Math.Max(0, Math.Min(m_Host.ChunkSize, length - startPos));
                fileData.Data = new byte[count];
                if (count > 0)
                {
                    fs.Seek(startPos, SeekOrigin.Begin);
                    count = fs.Read(fileData.Data, 0, count);
                    Interlocked.Add(ref m_SentBytes, count);
                    Thread.Sleep(m_Host.ChunkDelay);
                }
                fileData.Progress = length == 0 ? 100 : (int)((startPos + count) * 100 / length);
                if (count == 0)
                {
                    fileData.Progress = 100;
                }
            }
            return fileData;
        }

        private string getRoot()
        {
            return Path.GetFullPath(m_Host.Folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
        }

        /// <summary>The file under the folder (either separator accepted), or null.</summary>
        private string getPath(string fileName)
        {
            string root = getRoot();
            string path = Path.GetFullPath(Path.Combine(root, fileName.Replace('\\', Path.DirectorySeparatorChar)));
            return path.StartsWith(root) && File.Exists(path) ? path : null;
        }

        private static DateTime getVersion(string path)
        {
            DateTime time = File.GetLastWriteTime(path);
            return new DateTime(time.Ticks - time.Ticks % TimeSpan.TicksPerSecond, time.Kind);
        }
    }
}
