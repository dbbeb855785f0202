// Stand-in for the company's config server (JaldaVia asks it which update server to use).
using System;
using MIDETORUtility.Remote.ConfigServer;

namespace UpdateServer
{
    /// <summary>
    /// Sends every log-in server's clients to the one update host it was given.
    /// </summary>
    public class ConfigServer : MarshalByRefObject, IConfigServer
    {
        readonly Host m_Host;
        readonly Tickets m_Tickets = new Tickets();

        public ConfigServer(Host host)
        {
            m_Host = host;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public int GetClientTicket(object clientInfo)
        {
            return m_Tickets.New();
        }

        public ServerAddress GetUpdateServerAddress(string loginServerUrl, int ticket, out string infoMessage)
        {
            bool busy;
            if (!m_Tickets.Use(ticket, out busy))
            {
                infoMessage = "连接凭证无效！";
                return null;
            }
            infoMessage = null;
            Console.WriteLine("config: {0} -> {1}", loginServerUrl, m_Host.UpdateHost);
            return new ServerAddress { ServerUrl = m_Host.UpdateHost, Enable = !m_Host.Disabled };
        }
    }
}
