/*
 * Builds a log directory path per shop, function and day under UserData beside the executable.
 * Example: account A, platform P, shop 100 and function F give StartupPath\UserData\A\P\100\F\
 * followed by today's yyyy-MM-dd and a trailing backslash. The directory is only named here, not
 * created.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace DortaRo.Interface.PushMessage.PushMessageUtils
{
    public class MessageUtils
    {
        /// <summary>
        /// 获取日志目录路径
        /// </summary>
        /// <param name="drShop"></param>
        /// <param name="funcName"></param>
        /// <returns></returns>
        public static string getLogFileName(DataRow drShop,string funcName)
        {
            string AppStartupPath = Application.StartupPath + "\\UserData\\";
           
            string logDir = string.Format("{0}{1}\\{2}\\{3}\\{4}\\{5}\\", AppStartupPath, drShop["主帐号"], drShop["平台类型"], drShop["店铺编号"], funcName, DateTime.Now.ToString("yyyy-MM-dd"));

            return logDir;
        }
    }
}
