namespace QualeNo
{
    using System;

    public class Config
    {
        public static string ConfigPathLogin = "..\\UserData\\" + TALVENO.Helper.ZendazoPublic.DBName + "\\" + TALVENO.Helper.ZendazoPublic.loginuser;
        public static string DBName = "edberp.";
        public static string User = "demo_user";
        public static bool isMIDETOR = true;

        public static string GetConfigPath()
        {
            string str = System.Windows.Forms.Application.StartupPath;
            string[] strArray = str.Split(new char[] { '\\' });
            string path = "";
            for (int i = 0; i < strArray.Length - 1; i++)
            {
                if (i == (strArray.Length - 2))
                {
                    path = path + strArray[i];
                }
                else
                {
                    path = path + strArray[i] + @"\";
                }
            }
            return (path + "\\UserData\\" + TALVENO.Helper.ZendazoPublic.DBName + "\\打印模板\\");
        }

        public static string GetConfigPathByConfig()
        {
            string str = System.Windows.Forms.Application.StartupPath;
            string[] strArray = str.Split(new char[] { '\\' });
            string path = "";
            for (int i = 0; i < strArray.Length - 1; i++)
            {
                if (i == (strArray.Length - 2))
                {
                    path = path + strArray[i];
                }
                else
                {
                    path = path + strArray[i] + @"\";
                }
            }
            return (path + "\\UserData\\" + TALVENO.Helper.ZendazoPublic.DBName);
        }
    }
}
