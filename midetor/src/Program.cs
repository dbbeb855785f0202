using System;
using System.Windows.Forms;

namespace midetor
{
    static class Program
    {
        /// <summary>
        /// Log-in first; the main window opens only for a user the data server accepts.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // The modules' paths are relative to this program's folder (../UserData/…).
            Environment.CurrentDirectory = Application.StartupPath;
            Application.EnableVisualStyles();
            using (frmLogin login = new frmLogin())
            {
                if (login.ShowDialog() != DialogResult.OK)
                    return;
            }
            Application.Run(new frmMain());
        }
    }
}
