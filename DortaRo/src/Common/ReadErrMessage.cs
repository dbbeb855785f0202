/*
 * Loads PlatErrMessage.xml from config\configErrMessage into two static dictionaries keyed by
 * platType: one holds error entries, and the other holds the points and format used to find an
 * error code in a response. A FileSystemWatcher rebuilds both whenever the file changes, and
 * dicLock is held during each rebuild and each read. InputErrCodeGetMessage extracts a code from a
 * raw response at the first listed point that yields a value, then returns the configured message
 * for it, or the code itself when none matches. WriteLog appends timestamped lines to text logs
 * and is shared with CheckInterfaceMessage.
 */
using System;
using System.Collections.Generic;

namespace DortaRo.Common
{
    ///获取错误字典信息
    public class ReadErrMessage:ZendazoDataCheck
    {
        static string fullPath = string.Empty;                  //判断文件是否存在
        static string directoryPath = string.Empty;             //判断文件是否存在
        static System.IO.FileSystemWatcher watch;            //监控文件修改
        /// <summary>
        /// Both are keyed by each err_result's platType and filled in pairs, so they always hold
        /// the same keys.
        /// </summary>
        static Dictionary<string, List<GetErrMessage>> dicErrMessageList = new Dictionary<string, List<GetErrMessage>>();
        static Dictionary<string, List<GetPriorityPoint>> dicErrPriorityList = new Dictionary<string, List<GetPriorityPoint>>();
        /// <summary>
        /// Taken by the reload and by every lookup, because watcher events are raised on a
        /// thread-pool thread while lookups may run at the same time.
        /// </summary>
        static readonly object dicLock = new object();

        //构造初始方法

        public ReadErrMessage()
        {

        }

        static void InitFilePath()
        {
            directoryPath = System.AppDomain.CurrentDomain.BaseDirectory + @"config\" + "configErrMessage";
            if (!System.IO.Directory.Exists(directoryPath))
                System.IO.Directory.CreateDirectory(directoryPath);
            fullPath = directoryPath + @"\PlatErrMessage.xml";
        }

        public static void UpdateConfigMessage()
        {
            InitFilePath();
            SetConfigMessage();
            watch = new System.IO.FileSystemWatcher();
            //文件名
            watch.Filter = "PlatErrMessage.xml";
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
            if (e.ChangeType == System.IO.WatcherChangeTypes.Changed)
            {
                SetConfigMessage();
                WriteLog(directoryPath, "UpdateLog", "PlatErrMessage文件修改,已经更新");
            }
        }

        public static void WriteLog(string filePath, string fileName, string mark)
        {
            // The name is filePath, fileName and ".txt" joined with no separator, so the
            // directoryPath passed in this class gives files such as configErrMessageDebugLog.txt
            // inside the config folder; the file is created if missing and appended to.
            using (System.IO.StreamWriter sw = new System.IO.StreamWriter((filePath + fileName + ".txt"), true))
            {
                string logMsg = "日志事件:[" + DateTime.Now.ToString() + "],日志内容" + mark;
                sw.WriteLine(logMsg);
            }
        }

        static void SetConfigMessage()
        {
            // Both dictionaries are cleared first, so a missing file leaves them empty, and a
            // failure keeps only the err_result elements read before it.
            lock (dicLock)
            {

            dicErrMessageList.Clear();
            dicErrPriorityList.Clear();
            GetErrMessage errMessage = null;
            List<GetErrMessage> errMessageList = null;
            List<GetPriorityPoint> getErrPointList = null;
            System.Xml.XmlDocument dom = new System.Xml.XmlDocument();
            dom.XmlResolver = null;
            string platTypeInfo = string.Empty;
            string errCodeInfo = string.Empty;
            string priorityPoint = string.Empty;
            string format = string.Empty;
            if (FileIO.FileExists(fullPath))
            {
                try
                {
                    dom.Load(fullPath);
                    // Each err_result needs platType, err_point and format children; if one is
                    // missing, SelectSingleNode returns null and the InnerText access throws into
                    // the catch below.
                    System.Xml.XmlNodeList err_result = dom.SelectNodes("err_response/err_result");
                    foreach (System.Xml.XmlNode nodev in err_result)
                    {
                        errMessageList = new List<GetErrMessage>();
                        getErrPointList = new List<GetPriorityPoint>();
                        platTypeInfo = nodev.SelectSingleNode("platType").InnerText;
                        priorityPoint = nodev.SelectSingleNode("err_point").InnerText;
                        format = nodev.SelectSingleNode("format").InnerText;
                        GetPriorityPoint getPriorityPoint = new GetPriorityPoint();
                        getPriorityPoint.priorityPoint = priorityPoint;
                        getPriorityPoint.format = format;
                        getErrPointList.Add(getPriorityPoint);
                        // err_default entries are added before err_msg entries in one list, so
                        // when both define a code the err_default one is found first; every
                        // err_code element must carry isTryAgain and errTryAgainCount attributes,
                        // or Value throws.
                        System.Xml.XmlNodeList err_default = nodev.SelectNodes("err_default");
                        foreach (System.Xml.XmlNode node in err_default)
                        {
                            errMessage = new GetErrMessage();
                            errMessage.errCode = node.SelectSingleNode("err_code").InnerText;
                            errMessage.errIsTryAgain = node.SelectSingleNode("err_code").Attributes["isTryAgain"].Value;
                            errMessage.errTryAgainCount = node.SelectSingleNode("err_code").Attributes["errTryAgainCount"].Value;
                            errMessage.errMessage = node.SelectSingleNode("err_message").InnerText;
                            errMessage.errDescription = node.SelectSingleNode("err_description").InnerText;
                            errMessageList.Add(errMessage);

                        }

                        System.Xml.XmlNodeList err_msg = nodev.SelectNodes("err_msg");
                        foreach (System.Xml.XmlNode node in err_msg)
                        {
                            errMessage = new GetErrMessage();
                            errMessage.errCode = node.SelectSingleNode("err_code").InnerText;
                            errMessage.errIsTryAgain = node.SelectSingleNode("err_code").Attributes["isTryAgain"].Value;
                            errMessage.errTryAgainCount = node.SelectSingleNode("err_code").Attributes["errTryAgainCount"].Value;
                            errMessage.errMessage = node.SelectSingleNode("err_message").InnerText;
                            errMessage.errDescription = node.SelectSingleNode("err_description").InnerText;
                            errMessageList.Add(errMessage);
                        }
                        // A platType repeated in the file makes Add throw, so the remaining
                        // err_result elements are skipped and the error is logged.
                        dicErrMessageList.Add(platTypeInfo, errMessageList);
                        dicErrPriorityList.Add(platTypeInfo, getErrPointList);
                    }
                }
                catch (Exception err)
                {
                    WriteLog(directoryPath, "DebugLog", err.ToString());
                }
            }
            }
        }

        /// <summary>
        /// Tries the comma-separated points of the platform's err_point in order, but only those
        /// whose text appears in the response, and returns the first non-empty value GetnodeValue
        /// gives; an unknown platform, no usable point or an exception yields no code.
        /// </summary>
        static string GetPriorityPoint(string platType, string backResponse)
        {
            string priorityPoint = string.Empty;
            try
            {
                // The lock spans the whole search, JSON conversion and GetnodeValue included, so a
                // reload waits for it.
                lock (dicLock)
                if (dicErrPriorityList.ContainsKey(platType))
                {
                    List<GetPriorityPoint> getPriorityPoints = dicErrPriorityList[platType];
                    // Index 0 is the only entry, since the loader stores one per platType.
                    string[] points = getPriorityPoints[0].priorityPoint.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    string format = getPriorityPoints[0].format;
                    foreach (string onePoint in points)
                    {
                        if (backResponse.Contains(onePoint))
                        {
                            if (format == "json")
                            {
                                try
                                {
                                    // A root name is supplied so several top-level properties
                                    // convert; if this still throws, the error is logged and the
                                    // lookup runs on the unconverted text. The result replaces
                                    // backResponse, so later points search the XML form.
                                    backResponse = Newtonsoft.Json.JsonConvert.DeserializeXmlNode(backResponse, "root").OuterXml;
                                }
                                catch (Exception err)
                                {
                                    WriteLog(directoryPath, "DebugLog", "接口返回数据:" + backResponse + ":错误消息:" + err.ToString());
                                }
                            }
                            priorityPoint = ZendazoDataCheck.GetnodeValue(backResponse, onePoint);
                            if (!string.IsNullOrEmpty(priorityPoint))
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception err)
            {
                WriteLog(directoryPath, "DebugLog", "接口返回数据:" + backResponse + ":错误消息:" + err.ToString());
            }
            return priorityPoint;
        }

        static List<GetErrMessage> GetErrMessageList(string platType)
        {
            List<GetErrMessage> getErrMessages = new List<GetErrMessage>();
            lock (dicLock)
            if (dicErrMessageList.ContainsKey(platType))
            {
                // The stored list is returned as is, not copied; a reload builds new lists instead
                // of changing old ones, so it stays unchanged after the lock is released. An
                // unknown platType gets a new empty list.
                getErrMessages = dicErrMessageList[platType];
            }
            return getErrMessages;
        }

        /// <summary>
        /// Without an extracted code, the whole response becomes the description and the other
        /// fields stay empty. Otherwise the first configured entry whose errCode equals the code,
        /// ignoring case, is returned with its retry settings. For a code "E01" with no such entry,
        /// "E01" becomes the code, message and description, and the retry fields are empty.
        /// </summary>
        static GetErrBackMessage GetErrBackMessage(string platType, string backResponse)
        {
            GetErrBackMessage errBackMessage = new GetErrBackMessage();
            string errCode = GetPriorityPoint(platType, backResponse);
            if (string.IsNullOrEmpty(errCode))
            {
                errBackMessage = SetBackMessage("", "", backResponse, "", "");
                return errBackMessage;
            }
            else
            {
                List<GetErrMessage> getErrMessages = GetErrMessageList(platType);
                foreach (GetErrMessage getErrMessage in getErrMessages)
                {

                    // ToLower on both sides makes the match case-insensitive under the current
                    // culture.
                    if (getErrMessage.errCode.ToLower() == errCode.ToLower())
                    {
                        errBackMessage = SetBackMessage(getErrMessage.errCode, getErrMessage.errMessage, getErrMessage.errDescription, getErrMessage.errIsTryAgain, getErrMessage.errTryAgainCount);
                        return errBackMessage;

                    }
                }
                if (string.IsNullOrEmpty(errBackMessage.errBackDescription) || string.IsNullOrEmpty(errBackMessage.errBackMessage) || string.IsNullOrEmpty(errBackMessage.errBackCode))
                {
                    errBackMessage = SetBackMessage(errCode, errCode, errCode, "", "");
                    return errBackMessage;
                }
                return errBackMessage;
            }
        }

        static GetErrBackMessage SetBackMessage(string errCode, string errMessage, string errDescription, string errIsTryAgain, string errTryAgainCount)
        {
            GetErrBackMessage getErrBackMessage = new GetErrBackMessage();
            getErrBackMessage.errBackCode = errCode;
            getErrBackMessage.errBackMessage = errMessage;
            getErrBackMessage.errBackDescription = errDescription;
            getErrBackMessage.errBackIsTryAgain = errIsTryAgain;
            getErrBackMessage.errBackTryAgainCount = errTryAgainCount;
            return getErrBackMessage;
        }

        /// <summary>
        /// Before UpdateConfigMessage runs, the dictionaries are empty, so every call takes the
        /// no-code path and returns the response as the description.
        /// </summary>
        public static GetErrBackMessage InputErrCodeGetMessage(string platType, string response)
        {
            return GetErrBackMessage(platType, response);
        }


    }

    //提取的优先级节点
    public class GetPriorityPoint
    {
        /// <summary>
        /// priorityPoint keeps the raw comma-separated err_point text, and format is compared with
        /// "json".
        /// </summary>
        public string priorityPoint { get; set; }
        public string format { get; set; }
    }
    /// <summary>
    /// 查询到的错误信息 
    /// </summary>
    public class GetErrBackMessage
    {
        /// <summary>
        /// Values stay strings as read from the file; the two retry fields are empty when no
        /// configured entry matched.
        /// </summary>
        public string errBackCode { get; set; }
        public string errBackMessage { get; set; }
        public string errBackDescription { get; set; }
        public string errBackIsTryAgain { get; set; }
        public string errBackTryAgainCount { get; set; }
    }


    public class GetErrMessage
    {
        /// <summary>
        /// Filled from an err_code element's text and its isTryAgain and errTryAgainCount
        /// attributes, plus err_message and err_description, with none of them parsed.
        /// </summary>
        public string errCode { get; set; }
        public string errMessage { get; set; }
        public string errDescription { get; set; }
        public string errIsTryAgain { get; set; }
        public string errTryAgainCount { get; set; }
    }
}
