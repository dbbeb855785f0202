using System;
using System.IO;
using System.Xml.Serialization;

namespace MIDETORUtility
{
    /// <summary>
    /// A program's own settings, kept as XML beside it in "&lt;exe path&gt;.settings"
    /// (e.g. JaldaVia.exe.settings): one element per public property.
    /// </summary>
    public static class Settings<T> where T : new()
    {
        public static string GetFileName(string exePath)
        {
            return exePath + ".settings";
        }

        /// <summary>
        /// A missing file gives the defaults (new T()) and true; an unreadable one gives false
        /// and the reason.
        /// </summary>
        public static bool Load(string exePath, out T settings, out string infoMessage)
        {
            settings = default(T);
            infoMessage = null;
            try
            {
                string fileName = GetFileName(exePath);
                if (!File.Exists(fileName))
                {
                    settings = new T();
                    return true;
                }
                using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    settings = (T)new XmlSerializer(typeof(T)).Deserialize(fs);
                }
                return true;
            }
            catch (Exception ex)
            {
                infoMessage = "读取配置文件出错：" + ex.Message;
            }
            return false;
        }

        public static bool Save(string exePath, T settings, ref string infoMessage)
        {
            try
            {
                string fileName = GetFileName(exePath);
                using (FileStream fs = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    new XmlSerializer(typeof(T)).Serialize(fs, settings);
                }
                return true;
            }
            catch (Exception ex)
            {
                infoMessage = "保存配置文件出错：" + ex.Message;
            }
            return false;
        }
    }
}
