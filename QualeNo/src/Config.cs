/*
 * Static settings and path helpers that find per-database folders under a "UserData" directory one
 * level above the application's startup folder.
 */
namespace QualeNo
{
    using System;

    public class Config
    {
        /// <summary>
        /// Set once when the type is first used, so later changes to the login user or database
        /// name do not show up here.
        /// </summary>
        public static string ConfigPathLogin = "..\\UserData\\" + TALVENO.Helper.ZendazoPublic.DBName + "\\" + TALVENO.Helper.ZendazoPublic.loginuser;
        public static string DBName = "edberp.";
        public static string User = "demo_user";
        public static bool isMIDETOR = true;

        public static string GetConfigPath()
        {
            return System.IO.Path.Combine(GetConfigPathByConfig(), "打印模板") + System.IO.Path.DirectorySeparatorChar;
        }

        public static string GetConfigPathByConfig()
        {
            // GetDirectoryName returns the parent of the startup folder: C:\App\bin gives C:\App,
            // so the result is C:\App\UserData\<DBName>.
            string path = System.IO.Path.GetDirectoryName(System.Windows.Forms.Application.StartupPath);
            return System.IO.Path.Combine(path, "UserData", TALVENO.Helper.ZendazoPublic.DBName);
        }
    }
}
