using System;
using System.IO;
using System.Windows.Forms;

namespace midetor.classlibrary
{
    /// <summary>
    /// The session every module reads: who is signed in, which account database, which data
    /// server. The main program fills it after log-in. Also keeps the per-user UI settings and
    /// opens the help.
    /// </summary>
    public static class MIDETORConfig
    {
        private static string m_LoginUsr;
        private static string m_DBname;

        /// <summary>The signed-in user; LoginUsr is the same value.</summary>
        public static string Login_Usr
        {
            get { return m_LoginUsr; }
            set { m_LoginUsr = value; MIDETORPublic.Utility.ConfigUser = value; }
        }

        public static string LoginUsr
        {
            get { return Login_Usr; }
            set { Login_Usr = value; }
        }

        /// <summary>The data server address (as given at log-in).</summary>
        public static string WebServiceUrl;

        /// <summary>The last error a module reported for the shell to show.</summary>
        public static string ErrorMsg;

        /// <summary>The folder holding the help pages, one per topic; help/ in the program folder by default.</summary>
        public static string HelpPath = Path.Combine(Application.StartupPath, "help");

        /// <summary>Sets the account database the session works in.</summary>
        public static void setDBname(string dbName)
        {
            m_DBname = dbName;
        }

        public static string getDBname()
        {
            return m_DBname ?? "";
        }

        /// <summary>Opens the help page of a topic (HelpPath/topic.htm, .html or .chm) with the system's browser command.</summary>
        public static void help_Start(string topic)
        {
            foreach (string ext in new string[] { ".htm", ".html", ".chm" })
            {
                string file = Path.Combine(HelpPath, topic + ext);
                if (File.Exists(file))
                {
                    MIDETORPublic.IOctrl.OpenIELink(file);
                    return;
                }
            }
            MessageBox.Show("没有找到帮助：" + topic, "帮助");
        }

        /// <summary>Stores a UI setting (an XML fragment) of the signed-in user under name.</summary>
        public static void SetReloadXmlUIStyle(string name, string xml, string remark)
        {
            ctrlConfig.Save_config(userKey(name), xml);
        }

        /// <summary>The UI setting stored under name, or "" when there is none.</summary>
        public static string GetXmlUIStyleValue(string name)
        {
            return ctrlConfig.Read_config(userKey(name), "");
        }

        private static string userKey(string name)
        {
            return (m_LoginUsr ?? "") + "|" + name;
        }
    }
}
