// Stand-in for the company's update servers (JaldaVia's config and update servers): the client
// tickets, shared by both.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UpdateServer
{
    /// <summary>
    /// Tickets handed to clients. A ticket unused for <see cref="Timeout"/> is dropped (the client
    /// then gets NotExist and asks for a new one). With <see cref="MaxClients"/> &gt; 0, a ticket is
    /// served only while fewer than MaxClients older tickets are still in use; the others are told
    /// the server is busy.
    /// </summary>
    public class Tickets
    {
        readonly Dictionary<int, DateTime> m_LastSeen = new Dictionary<int, DateTime>();
        int m_Next;

        public int MaxClients { get; set; }

        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(60);

        public int New()
        {
            lock (m_LastSeen)
            {
                m_LastSeen[++m_Next] = DateTime.Now;
                return m_Next;
            }
        }

        /// <summary>Whether the ticket is known; busy is set when it must wait for older ones.</summary>
        public bool Use(int ticket, out bool busy)
        {
            lock (m_LastSeen)
            {
                busy = false;
                DateTime now = DateTime.Now;
                foreach (int old in m_LastSeen.Where(t => now - t.Value > Timeout).Select(t => t.Key).ToList())
                {
                    m_LastSeen.Remove(old);
                }
                if (!m_LastSeen.ContainsKey(ticket))
                {
                    return false;
                }
                m_LastSeen[ticket] = now;
                busy = MaxClients > 0 && m_LastSeen.Keys.Count(t => t < ticket) >= MaxClients;
                return true;
            }
        }
    }
}
