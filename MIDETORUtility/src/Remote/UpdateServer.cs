using System;
using System.Collections.Generic;

namespace MIDETORUtility.Remote.UpdateServer
{
    /// <summary>
    /// 下载服务：列出、分段下载程序文件与更新说明。
    /// Published over .NET Remoting (TCP) under the URI "UpdateServerUrl".
    /// </summary>
    public interface IUpdateServer
    {
        int GetClientTicket(object clientInfo);

        /// <summary>
        /// The program's files, each named relative to the run folder (WFPCJ).
        /// </summary>
        UpdateFiles GetUpdateFiles(int clientType, bool is64bit, int ticket, out string infoMessage);

        /// <summary>
        /// The next piece of a file from startPos; from 0 with the new Version when version is not the
        /// file's; an empty Data with Progress 100 past its end; Data null when the file is gone.
        /// </summary>
        FileData DownLoadFile(int clientType, bool is64bit, string fileName, DateTime version, int startPos, int ticket, out string infoMessage);

        /// <summary>
        /// As DownLoadFile, for a file beside the program files (the release notes).
        /// </summary>
        FileData DownLoadSpecialFile(string fileName, DateTime version, int startPos, int ticket, out string infoMessage);

        /// <summary>
        /// Whether the server's copy is newer than version.
        /// </summary>
        bool IsNewSpecialFile(string fileName, DateTime version, int ticket, out string infoMessage);
    }

    public enum ServerState
    {
        /// <summary>
        /// 正常
        /// </summary>
        Normal = 0,
        /// <summary>
        /// 凭证不存在，需要重新获取
        /// </summary>
        NotExist = 1,
        /// <summary>
        /// 服务器忙，稍后再试
        /// </summary>
        ServerIsBusy = 2,
        /// <summary>
        /// 服务已禁用
        /// </summary>
        Disable = 3,
    }

    [Serializable]
    public class UpdateFile
    {
        public string FileName { get; set; }

        public long FileSize { get; set; }

        /// <summary>
        /// A necessary file cannot be declined by the user.
        /// </summary>
        public bool Necessary { get; set; }

        public DateTime Version { get; set; }
    }

    [Serializable]
    public class UpdateFiles : List<UpdateFile>
    {
        public ServerState ServerState { get; set; }
    }

    [Serializable]
    public class FileData
    {
        public byte[] Data { get; set; }

        public DateTime Version { get; set; }

        /// <summary>
        /// Percent of the file sent once this piece is written.
        /// </summary>
        public int Progress { get; set; }

        public ServerState ServerState { get; set; }
    }
}
