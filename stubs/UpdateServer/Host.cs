// Stand-in for the company's update servers: publishes the config and update servers over .NET
// Remoting (TCP, binary formatter) on a loopback address.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;

namespace UpdateServer
{
    /// <summary>
    /// The config server under tcp://BindTo:ConfigPort/ConfigServerUrl and the update server under
    /// tcp://BindTo:UpdatePort/UpdateServerUrl (one channel when both ports are the same).
    /// </summary>
    public class Host : IDisposable
    {
        readonly List<TcpServerChannel> m_Channels = new List<TcpServerChannel>();

        public Host(string folder, int configPort, int updatePort)
        {
            Folder = folder;
            ConfigPort = configPort;
            UpdatePort = updatePort;
            BindTo = "127.0.0.1";
            UpdateHost = "127.0.0.1";
            ChunkSize = 64 * 1024;
            Config = new ConfigServer(this);
            Update = new UpdateService(this);
        }

        /// <summary>The folder whose files are served.</summary>
        public string Folder { get; private set; }

        public int ConfigPort { get; private set; }

        public int UpdatePort { get; private set; }

        /// <summary>The address the servers listen on.</summary>
        public string BindTo { get; set; }

        /// <summary>The update server's host that the config server hands out.</summary>
        public string UpdateHost { get; set; }

        /// <summary>The servers answer "disabled".</summary>
        public bool Disabled { get; set; }

        /// <summary>Largest piece of a file sent in one call.</summary>
        public int ChunkSize { get; set; }

        /// <summary>Milliseconds spent on each piece, as on a slow line.</summary>
        public int ChunkDelay { get; set; }

        public ConfigServer Config { get; private set; }

        public UpdateService Update { get; private set; }

        public void Start()
        {
            listen(ConfigPort);
            if (UpdatePort != ConfigPort)
            {
                listen(UpdatePort);
            }
            RemotingServices.Marshal(Config, "ConfigServerUrl");
            RemotingServices.Marshal(Update, "UpdateServerUrl");
        }

        private void listen(int port)
        {
            IDictionary props = new Hashtable();
            props["name"] = "UpdateServer:" + port;
            props["port"] = port;
            props["bindTo"] = BindTo;
            TcpServerChannel channel = new TcpServerChannel(props, null);
            ChannelServices.RegisterChannel(channel, false);
            m_Channels.Add(channel);
        }

        public void Dispose()
        {
            RemotingServices.Disconnect(Config);
            RemotingServices.Disconnect(Update);
            foreach (TcpServerChannel channel in m_Channels)
            {
                channel.StopListening(null);
                ChannelServices.UnregisterChannel(channel);
            }
            m_Channels.Clear();
        }
    }
}
