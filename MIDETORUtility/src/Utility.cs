using System;
using System.Windows.Forms;

namespace MIDETORUtility
{
    public static class Utility
    {
        /// <summary>
        /// 当前进程是否为64位进程
        /// </summary>
        public static bool Is64bitProcess
        {
            get { return IntPtr.Size == 8; }
        }

        /// <summary>
        /// Shows the form with this handle, restores it from the tray or the task bar and brings it
        /// to the front.
        /// </summary>
        public static void OpenWindow(IntPtr handle)
        {
            Form form = Control.FromHandle(handle) as Form;
            if (form == null)
            {
                return;
            }
            form.Show();
            if (form.WindowState == FormWindowState.Minimized)
            {
                form.WindowState = FormWindowState.Normal;
            }
            form.Activate();
        }
    }
}
