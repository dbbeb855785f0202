using System;

namespace MIDETORUtility.Remote.ConfigServer
{
    /// <summary>
    /// 配置服务：告诉客户端它该找哪一台下载服务器。
    /// Published over .NET Remoting (TCP) under the URI "ConfigServerUrl".
    /// </summary>
    public interface IConfigServer
    {
        /// <summary>
        /// A new ticket (&gt; 0) that the client passes with its later calls.
        /// </summary>
        int GetClientTicket(object clientInfo);

        /// <summary>
        /// The update server for the clients of this log-in server; null when the ticket is not
        /// valid (infoMessage says why).
        /// </summary>
        ServerAddress GetUpdateServerAddress(string loginServerUrl, int ticket, out string infoMessage);
    }

    [Serializable]
    public class ServerAddress
    {
        /// <summary>
        /// Host name or address of the update server (its port is the client's own setting).
        /// </summary>
        public string ServerUrl { get; set; }

        /// <summary>
        /// true: in service; false or null: disabled.
        /// </summary>
        public bool? Enable { get; set; }
    }
}
