/*
 * Loads PlatErrConfig.xml from config\configErrMessage under the application base directory into
 * the static configMessageList, and reloads it through a FileSystemWatcher whenever the file
 * changes. UpdateConfigMessage must run first: it sets the paths, does the first load and starts
 * the watcher, and until then configMessageList is null. backInterfaceMessage deserializes an
 * error response as a HoldMessage and matches its platCode and a function type against the loaded
 * entries to build a BackHoldMessage. Load and parse errors are logged through
 * ReadErrMessage.WriteLog rather than thrown.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace DortaRo.Common
{ 
    //读取里面是否有其他特殊处理
    public class CheckInterfaceMessage
    {
        static string fullPath = string.Empty;                  //判断文件是否存在
        static string directoryPath = string.Empty;             //判断文件是否存在
        static System.IO.FileSystemWatcher watch;            //监控文件修改

        /// <summary>
        /// This is replaced on every reload. It stays an empty list when the file is missing or
        /// cannot be read.
        /// </summary>
        public static HoldMessageList configMessageList;
        static void InitFilePath()
        {
            // The folder is created when missing because the watcher's Path must name an existing
            // directory; the XML file itself may still be absent.
            directoryPath = System.AppDomain.CurrentDomain.BaseDirectory + @"config\" + "configErrMessage";
            if (!System.IO.Directory.Exists(directoryPath))
            {
                System.IO.Directory.CreateDirectory(directoryPath);
            }
            fullPath = directoryPath + @"\PlatErrConfig.xml";
        }

        public static void UpdateConfigMessage()
        {
            InitFilePath();
            SetConfigMessage();
            watch = new System.IO.FileSystemWatcher();
            //文件名
            watch.Filter = "PlatErrConfig.xml";
            //目录
            watch.Path = directoryPath;
            //发生更改时发送文件通知。
            watch.Changed += new System.IO.FileSystemEventHandler(OnFileChanged);
            //是否启用其他操作的声明，指定侦听器是否正在监视各个组件
            watch.EnableRaisingEvents = true;
            //监听的内容
            watch.NotifyFilter = System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.DirectoryName | System.IO.NotifyFilters.Size | System.IO.NotifyFilters.LastWrite | System.IO.NotifyFilters.CreationTime;
            //是否监听目录中的子目录
            watch.IncludeSubdirectories = true;
        }

        static void OnFileChanged(object source, System.IO.FileSystemEventArgs e)
        {
            // One save can raise several Changed events, and each one logs and reloads the whole
            // file.
            if (e.ChangeType == System.IO.WatcherChangeTypes.Changed)
            {
                ReadErrMessage.WriteLog(directoryPath, "UpdateLog", "PlatErrConfig文件修改,已经更新");
                SetConfigMessage();
            }
        }



        /// <summary>
        /// On XML that does not fit T, the exception goes to DebugLog and default(T) is returned,
        /// which is null for a class.
        /// </summary>
        static T Deserialize<T>(string configXml)
        {
            T t;
            t = default(T);
            System.Xml.Serialization.XmlSerializer ser = new System.Xml.Serialization.XmlSerializer(typeof(T));
            using (System.IO.StringReader sr = new System.IO.StringReader(configXml))
            {
                try
                {
                    t = (T)ser.Deserialize(sr);
                }
                catch (Exception err)
                {
                    ReadErrMessage.WriteLog(directoryPath, "DebugLog", err.ToString());
                }
            }
            return t;
        }

        static void SetConfigMessage()
        {
            // A new empty list is set first, so a missing file or a failed load leaves it empty
            // instead of keeping the earlier entries.
            configMessageList = new HoldMessageList();
            if (FileIO.FileExists(fullPath))
            {
                System.Xml.XmlDocument dom = new System.Xml.XmlDocument();
                // Without a resolver, external DTDs or entities named in the file are not fetched.
                dom.XmlResolver = null;
                try
                {
                    dom.Load(fullPath);
                    // InnerXml hands the loaded document back to XmlSerializer as text; a null
                    // from Deserialize becomes an empty list.
                    configMessageList = Deserialize<HoldMessageList>(dom.InnerXml) ?? new HoldMessageList();
                }
                catch (Exception err)
                {
                    ReadErrMessage.WriteLog(directoryPath, "DebugLog", err.ToString());

                }
            }
        }


        static HoldMessage GetPlatMessage(string platXml)
        {
            HoldMessage holdMessage = new HoldMessage();
            holdMessage = Deserialize<HoldMessage>(platXml);
            return holdMessage;
        }


        /// <summary>
        /// Takes the first entry in configMessageList whose funtionType equals the given one and
        /// whose errCode equals holdMessage.platCode, both compared case-sensitively, and copies
        /// its fields; for example, type "A" with platCode "1001" picks the first "A"/"1001" entry.
        /// </summary>
        static BackHoldMessage MathMessage(HoldMessage holdMessage, string errResponse, string funtionType)
        {
            BackHoldMessage backHoldMessageList = new BackHoldMessage();
            for (int i = 0; i < configMessageList.errMsg.Count; i++)
            {
                if (configMessageList.errMsg[i].funtionType == funtionType && configMessageList.errMsg[i].errCode == holdMessage.platCode)
                {
                    backHoldMessageList.functionType = configMessageList.errMsg[i].funtionType;
                    backHoldMessageList.errCode = configMessageList.errMsg[i].errCode;
                    backHoldMessageList.errMessage = configMessageList.errMsg[i].errMessage;
                    backHoldMessageList.isStopThread = configMessageList.errMsg[i].isStopThread;
                    backHoldMessageList.isSuccess = configMessageList.errMsg[i].isSuccess;
                    break;
                }
            }

            // Reached when nothing matched or the match had an empty errCode: the raw errResponse
            // becomes both code and message, and isStopThread and isSuccess are the strings
            // "false".
            if (string.IsNullOrEmpty(backHoldMessageList.errCode))
            {
                backHoldMessageList.functionType = funtionType;
                backHoldMessageList.errCode = errResponse;
                backHoldMessageList.errMessage = errResponse;
                backHoldMessageList.isStopThread = "false";
                backHoldMessageList.isSuccess = "false";
            }

            return backHoldMessageList;
        }

        //获取配置数据
        public static BackHoldMessage backInterfaceMessage(string errResponse, string funtionType)
        {
            HoldMessage holdMessage = GetPlatMessage(errResponse);
            BackHoldMessage backHoldMessage = MathMessage(holdMessage, errResponse, funtionType);
            return backHoldMessage;
        }

    }
}
