/*
 * Reads a task DataRow into per-shop download settings and provides static helpers that move
 * values between XML responses and DataTable rows. Set must run first, because it builds
 * downLoaderInfo and the output folder paths from the row's account, platform, shop and operation
 * columns. The XML helpers load a response and select elements by tag name, then fill rows through
 * UpdateRowSource(XmlNode, …). In that method each column mapping either joins node texts into a
 * string or evaluates an arithmetic expression with DataTable.Compute. The UpdateStartEndDate
 * overloads move the row's 开始时间/结束时间 window forward between runs, and PageSplit cuts a page range
 * into batches sized by total count, mode and hour of day. Row writes made through
 * UpdateRowSource(DataRow, …) lock the table's Rows.SyncRoot and log exceptions instead of
 * throwing.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Windows.Forms;
using System.Data;
using DortaRo.Common;
using DortaRo.Enum;
using System.Security.Cryptography;
using System.Web;
using DortaRo.Properties;

namespace DortaRo
{
    /// <summary>
    /// 中间数据交互,或节点匹配
    /// </summary>
    public abstract class ZendazoDataCheck
    {
        /// <summary>
        /// Set overwrites this with the text of the row's 操作类型 column.
        /// </summary>
        public string Operation = null;
        /// <summary>
        /// 订单的文件输出路径
        /// </summary>
        public string filename = null;
        /// <summary>
        /// Set points filepath at the dated output folder, with a trailing backslash; filepath_base
        /// is the same path without the date level.
        /// </summary>
        public string filepath = null;
        public string filepath_base = null;
        public string filename_detail = null;//详情文件
        public string filename_list = null;//列表文件

        /// <summary>
        /// 下载的文件存储文件夹
        /// </summary>
        public string path = System.Windows.Forms.Application.StartupPath + "\\UserData\\";
        /// <summary>
        /// 重试次数
        /// </summary>
        public int retryMax = 3;
        /// <summary>
        /// 线程数
        /// </summary>
        public int ThreadNum = 1;
        /// <summary>
        /// 一次性无论如何最多能下载多少页,保护一次性下载页数超出预计
        /// </summary>
        public int MaxDownPageNo = 100;
        /// <summary>
        /// 是否可以继续下载
        /// </summary>
        public bool CanContinue = true;
        /// <summary>
        /// 如果不能下载,显示的消息
        /// </summary>
        public string CanContinueMsg = "不可以重试";
        /// <summary>
        /// 日志窗体对象
        /// </summary>
        private RichTextBox _rTxt;
        /// <summary>
        /// 日志窗体对象
        /// </summary>
        public RichTextBox RTxt
        {
            get { return _rTxt; }
            set { _rTxt = value; }
        }
        /// <summary>
        /// Static, so one handler is shared by every instance in the process; assigning it through
        /// any instance replaces it for all of them.
        /// </summary>
        private static  IDownInfoHadler bb;
        public static IDownInfoHadler downInfoHandler
        {
            get { return bb; }
            set { bb = value; }
        }
        /// <summary>
        /// Null until Set runs; each Set call replaces it with a fresh DownLoaderInfo, so anything
        /// stored in the previous one is dropped.
        /// </summary>
        private DownLoaderInfo bc;
        protected DownLoaderInfo downLoaderInfo
        {
            get { return bc; }
            private set { bc = value; }
        }
        /// <summary>
        /// 表格数据设定(包含请求参数字段)
        /// </summary>
        /// <param name="dr"></param>
        public void Set(DataRow dr, string opType, string runbatch)
        {
            // The row must contain the 主帐号, 平台类型, 店铺编号 and 操作类型 columns; indexing a missing column
            // throws before any path is set.
            downLoaderInfo = new DownLoaderInfo();
            downLoaderInfo.runbatch = runbatch;
            downLoaderInfo.dbswitch = dr["主帐号"].ToString();
            downLoaderInfo.platform = dr["平台类型"].ToString();
            downLoaderInfo.shopid = dr["店铺编号"].ToString();
            // The log box is copied by reference at this moment, so RTxt has to be assigned before
            // Set is called for the DownLoaderInfo to see it.
            downLoaderInfo.rTxt = _rTxt;

            Operation = dr["操作类型"].ToString();
            // getRowColValue returns null for an absent column and "1" for an empty cell. TryParse
            // writes 0 when the text is null or not a number, so an absent column sets retryMax
            // and ThreadNum to 0 instead of keeping the defaults 3 and 1.
            int.TryParse(getRowColValue(dr, "失败重试次数"), out retryMax);
            int.TryParse(getRowColValue(dr, "线程数"), out ThreadNum);
            // The Web batch joins UserData to the AppDomain base directory without a separator,
            // while other batches add a backslash after the startup path.
            if (runbatch == "Web") path = AppDomain.CurrentDomain.BaseDirectory + "UserData\\";
            else path = Application.StartupPath + "\\UserData\\";
            // The placeholders are used out of order, giving path +
            // account\platform\shop\opType\date\opType. For example, with opType "Order" the file
            // is ...\S\Order\<today>\Order, named after the operation inside the date folder.
            filename = string.Format("{0}{1}\\{2}\\{3}\\{4}\\{6}\\{5}", path, downLoaderInfo.dbswitch, downLoaderInfo.platform, downLoaderInfo.shopid, opType, opType, DateTime.Now.ToString("yyyy-MM-dd"));
            filepath = string.Format("{0}{1}\\{2}\\{3}\\{4}\\{5}\\", path, downLoaderInfo.dbswitch, downLoaderInfo.platform, downLoaderInfo.shopid, opType, DateTime.Now.ToString("yyyy-MM-dd"));
            filepath_base = string.Format("{0}{1}\\{2}\\{3}\\{4}\\", path, downLoaderInfo.dbswitch, downLoaderInfo.platform, downLoaderInfo.shopid, opType);

        }
        public static string getRowColValue(DataRow dr, String ColName)
        {
            // Returns null when the column is absent, "1" when the cell text is empty (DBNull also
            // prints as ""), and the cell text otherwise.
            if (dr.Table.Columns.Contains(ColName))
            {
                return dr[ColName].ToString() == "" ? "1" : dr[ColName].ToString();
            }
            return null;
        }
        #region 订单数据下载234T 20
        /// <param name="totalCount"></param>
        /// <param name="pageSize"></param>
        /// <param name="type"></param>
        /// <returns>分页Key是开始分页,Value是结束分页</returns>
        public static Dictionary<int, int> PageSplit(int totalCount, int pageSize, string type, out int split_Time, out int split_TimeB)
        {
            // Returns batches of page numbers. qc is the batch size in pages, found by rounding a
            // row budget up to whole pages. split_Time and split_TimeB are fixed values chosen by
            // mode and time of day.
            Dictionary<int, int> dic = new Dictionary<int, int>();
            // "同步订单" is handled as incremental; any type other than these two falls through to the
            // full-download branch.
            if (type == "同步订单") type = "增量";
            int Hours = int.Parse(DateTime.Now.ToString("HH"));
            bool gj;
            // Hours >= 0 is always true, so the night window (gj) covers hours 22, 23 and 0
            // through 5, and the row budgets below double in it.
            if (Hours >= 22 || (Hours >= 0 && Hours <= 5)) gj = true; else gj = false;
            int qc = 0;

            // Incremental mode: by day the budget is 1000 rows under 20000 orders and 2000 rows
            // from 20000 up, with split_Time 5. At night it is 2000 or 4000 rows, with split_Time
            // 2. split_TimeB is 10 in both cases.
            if (type == "增量")//测试增量
            {

                if (!gj)
                {
                    if (totalCount < 20000)
                    {
                        qc = (int)Math.Ceiling((decimal)1000 / pageSize);
                    }
                    else if (totalCount >= 20000 && totalCount < 50000)
                    {
                        qc = (int)Math.Ceiling((decimal)2000 / pageSize);
                    }
                    else
                    {
                        qc = (int)Math.Ceiling((decimal)2000 / pageSize);
                    }
                    split_Time = 5;
                }
                else
                {
                    if (totalCount < 20000)
                    {
                        qc = (int)Math.Ceiling((decimal)2000 / pageSize);
                    }
                    else if (totalCount >= 20000 && totalCount < 50000)
                    {
                        qc = (int)Math.Ceiling((decimal)4000 / pageSize);
                    }
                    else
                    {
                        qc = (int)Math.Ceiling((decimal)4000 / pageSize);
                    }
                    split_Time = 2;
                }

                split_TimeB = 10;
            }
            else//测试全量
            {

                // Full mode: by day the budget is 1000, 5000 or 10000 rows for the three total
                // brackets, with split_Time 5. At night it is 2000, 10000 or 20000 rows, with
                // split_Time 2. split_TimeB is 240.
                if (!gj)
                {
                    if (totalCount < 20000)
                    {
                        qc = (int)Math.Ceiling((decimal)1000 / pageSize);
                    }
                    else if (totalCount >= 20000 && totalCount < 50000)
                    {
                        qc = (int)Math.Ceiling((decimal)5000 / pageSize);
                    }
                    else
                    {
                        qc = (int)Math.Ceiling((decimal)10000 / pageSize);
                    }
                    split_Time = 5;
                }
                else
                {
                    if (totalCount < 20000)
                    {
                        qc = (int)Math.Ceiling((decimal)2000 / pageSize);
                    }
                    else if (totalCount >= 20000 && totalCount < 50000)
                    {
                        qc = (int)Math.Ceiling((decimal)10000 / pageSize);
                    }
                    else
                    {
                        qc = (int)Math.Ceiling((decimal)20000 / pageSize);
                    }
                    split_Time = 2;
                }

                split_TimeB = 240;
            }
            // pageSize must be positive; a zero divisor throws DivideByZeroException already where
            // qc is computed.
            int pageCount = (int)Math.Ceiling((decimal)totalCount / pageSize);
            // Example: totalCount 2050, pageSize 100, incremental, daytime. This gives qc =
            // ceil(1000/100) = 10, pageCount = 21 and totalint = ceil(21/10) = 3.
            int totalint = (int)Math.Ceiling((decimal)pageCount / qc);

            for (int i = 1; i <= totalint; i++)
            {
                // Continuing the example, the entries are (0,10), (10,20) and (20,21). Keys step
                // by qc from 0, each value equals the next key, and the last value is capped at
                // pageCount. A totalCount of 0 gives an empty dictionary.
                dic.Add((i - 1) * qc, i * qc > pageCount ? pageCount : i * qc);
            }
            return dic;
        }
        #endregion
        #region 字段赋值方法

        /// <summary>
        /// 修改判定值
        /// </summary>
        /// <param name="dr">行</param>
        /// <param name="value">赋值</param>
        /// <param name="colName">列名</param>
        public static void UpdateRowSource(DataRow dr, string value, string colName)
        {
            try
            {
                // All writers that come through here lock the same table's Rows.SyncRoot, so
                // concurrent threads updating rows of one table are serialized. A missing column
                // is silently skipped.
                lock (dr.Table.Rows.SyncRoot)
                {
                    if (dr.Table.Columns.Contains(colName))
                    {
                        dr[colName] = value;
                    }
                }

            }
            catch (Exception e)
            {
                // A null row makes dr.Table throw NullReferenceException inside the try; that case
                // lands here and is logged as 数据丢失.
                if (dr == null)
                {
                    Log.WriteLogs("", "", "", "数据丢失", Application.StartupPath + "\\rundebug.log");
                    return;
                }
                StringBuilder str = new StringBuilder("");
                // Every column name and value of the row is dumped into the log next to the failed
                // column and value.
                foreach (DataColumn dc in dr.Table.Columns)
                {
                    str.Append(dc.ColumnName).Append(":").Append(dr[dc.ColumnName].ToString()).Append(",");
                }

                Log.WriteLogs("", "", "UpdateRowSource", "异常信息：" + e.Message + e.StackTrace + colName + value + "异常原始数据：" + str.ToString(), Application.StartupPath + "\\rundebug.log");
            }
        }
        /// <summary>
        /// 修改下载时间
        /// </summary>
        /// <param name="dr"></param>
        public static void UpdateStartEndDate(DataRow dr)
        {
            // If "结束时间" does not parse, the default of now minus 5 minutes is used.
            DateTime EndTime = DateTime.Now.AddMinutes(-5);

            // The start of the next window is the old end minus 2 minutes, so consecutive windows
            // overlap. For example, an old end of 10:00:00 gives a start of 09:58:00, and the end
            // becomes now. Reading 结束时间 happens outside the try, so a missing column throws to the
            // caller.
            if (!DateTime.TryParse(dr["结束时间"].ToString(), out EndTime)) EndTime = DateTime.Now.AddMinutes(-5);
            try
            {
                // The start must be written before the end is overwritten, because it is derived
                // from the old end value.
                UpdateRowSource(dr, EndTime.AddMinutes(-2).ToString("yyyy-MM-dd HH:mm:ss"), "开始时间");
                UpdateRowSource(dr, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "结束时间");
            }
            catch (Exception e)
            {
                Log.WriteLogs("", "", "", "UpdateStartEndDate" + e.ToString(), Application.StartupPath + "\\rundebug.log");
            }
        }
        /// <summary>
        /// 根据配置时间修改下载时间
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="min"></param>
        public static void UpdateStartEndDate(DataRow dr, int min)
        {
            DateTime EndTime = DateTime.Now.AddMinutes(-2);
            // Any interval under 5 minutes, including 0 or a negative value, is replaced with 12.
            if (min < 5) min = 12;
            // A failed parse falls back to now minus 2 minutes.
            if (!DateTime.TryParse(dr["结束时间"].ToString(), out EndTime)) EndTime = DateTime.Now.AddMinutes(-2);

            // Example: min 30 and an old end of 10:00:00 give a new start of 09:30:00; the end
            // then becomes now.
            string strEnd = EndTime.AddMinutes(-min).ToString("yyyy-MM-dd HH:mm:ss");
            try
            {
                UpdateRowSource(dr, strEnd, "开始时间");
                UpdateRowSource(dr, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "结束时间");
                // Records the shop, the new window and the interval in a file named 获取时间 under the
                // startup path.
                Log.WriteLogs("测试开始时间", "", "测试开始时间", " 店铺id " + dr["店铺编号"].ToString() + "开始时间：" + dr["开始时间"].ToString() + " 结束时间：" + dr["结束时间"].ToString() +"间隔时间:"+min+"原始结束时间:"+strEnd, Application.StartupPath + "\\获取时间");
            }
            catch (Exception e)
            {
                Log.WriteLogs("", "", "", "UpdateStartEndDate" + e.ToString(), Application.StartupPath + "\\更新开始时间异常_rundebug.log");
            }
        }
        /// <summary>
        /// 根据配置时间修改下载时间
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="min"></param>
        public static void UpdateStartEndDate(DataRow dr, int min, DateTime preEndDate)
        {
            DateTime EndTime,NowTime=DateTime.Now;
            EndTime = NowTime.AddMinutes(-2);
            // This overload starts one minute before the old end and puts the end min minutes
            // after the current time.
            if (!DateTime.TryParse(dr["结束时间"].ToString(), out EndTime)) EndTime = NowTime.AddMinutes(-2);
            try
            {
                UpdateRowSource(dr, EndTime.AddMinutes(-1).ToString("yyyy-MM-dd HH:mm:ss"), "开始时间");
                // Example: min 10 at 12:00 sets the end to 12:10:00, ten minutes ahead of the
                // clock.
                UpdateRowSource(dr, DateTime.Now.AddMinutes(min).ToString("yyyy-MM-dd HH:mm:ss"), "结束时间");
            }
            catch (Exception e)
            {
                Log.WriteLogs("", "", "", "UpdateStartEndDate" + e.ToString(), Application.StartupPath + "\\rundebug.log");
            }
        }
        /// <summary>
        /// 根据配置时间修改下载时间
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="startTime"></param>
        /// <param name="splitTime"></param>
        public static void UpdateStartEndDate(DataRow dr, string startTime, int splitTime)
        {
            try
            {
                // startTime is stored as given, without parsing; the end is the current time plus
                // splitTime minutes.
                UpdateRowSource(dr, startTime, "开始时间");
                UpdateRowSource(dr, DateTime.Now.AddMinutes(splitTime).ToString("yyyy-MM-dd HH:mm:ss"), "结束时间");
            }
            catch (Exception e)
            {
                Log.WriteLogs("", "", "", "UpdateStartEndDate" + e.ToString(), Application.StartupPath + "\\rundebug.log");
            }
        }
        /// <summary>
        /// 根据配置修改店仓宝婴力货品同步开始结束时间
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="timeQuantum"></param>
        /// <param name="createTime"></param>
        /// <param name="ExcuteStartTime"></param>
        public static void UpdateStartEndDate(DataRow dr, string timeQuantum, string createTime, string ExcuteStartTime)
        {
            try
            {
                // 同步创建时间 counts timeQuantum hours back from now. 同步修改时间 counts back from
                // ExcuteStartTime. Any other createTime leaves 开始时间 unchanged and only updates the
                // end.
                if (createTime == "同步创建时间")
                {
                    // The value is written directly first and then written again, unchanged,
                    // through UpdateRowSource under the table lock.
                    dr["开始时间"] = DateTime.Now.AddHours(-Convert.ToInt32(timeQuantum)).ToString("yyyy-MM-dd HH:mm:ss");
                    UpdateRowSource(dr, dr["开始时间"].ToString(), "开始时间");
                }
                else if (createTime == "同步修改时间")
                {
                    // A timeQuantum that is not an integer, or an ExcuteStartTime that is not a
                    // date, throws here. The catch below logs it, and 结束时间 is then not updated.
                    dr["开始时间"] = Convert.ToDateTime(ExcuteStartTime).AddHours(-Convert.ToInt32(timeQuantum)).ToString("yyyy-MM-dd HH:mm:ss");
                    UpdateRowSource(dr, dr["开始时间"].ToString(), "开始时间");
                }
                // Example: timeQuantum "24" with 同步创建时间 at 12:00 gives a start of 12:00 on the
                // previous day and an end of now.
                UpdateRowSource(dr, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "结束时间");
            }
            catch (Exception e)
            {
                Log.WriteLogs("", "", "", "UpdateStartEndDate" + e.ToString(), Application.StartupPath + "\\rundebug.log");
            }
        }

        /// <summary>
        /// 根据配置时间修改下载时间
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="splitTime"></param>
        public static void UpdateTradeStartEndDate(DataRow dr, int splitTime)
        {
            // Both bounds move forward by splitTime minutes and are then checked against the
            // current time. Nothing here is wrapped in a try, so a missing 开始时间 or 结束时间 column
            // throws to the caller.
            DateTime BeginTime = DateTime.Now.AddHours(6);
            DateTime EndTime = DateTime.Now;
            DateTime NowTime = DateTime.Now;
            // An empty or unparsable start keeps the +6h default.
            if (!DateTime.TryParse(dr["开始时间"].ToString(), out BeginTime)) BeginTime = DateTime.Now.AddHours(6);
            if (!DateTime.TryParse(dr["结束时间"].ToString(), out EndTime)) EndTime = DateTime.Now;
            BeginTime = BeginTime.AddMinutes(splitTime);
            EndTime = EndTime.AddMinutes(splitTime);
            // A start that passes the current time is reset to six hours ahead rather than clamped
            // to now.
            if (BeginTime > NowTime)
            {
                BeginTime = DateTime.Now.AddHours(6);
            }
            if (EndTime > NowTime)
            {
                EndTime = DateTime.Now;
            }
            UpdateRowSource(dr, BeginTime.ToString("yyyy-MM-dd HH:mm:ss"), "开始时间");
            UpdateRowSource(dr, EndTime.ToString("yyyy-MM-dd HH:mm:ss"), "结束时间");
        }
        /// <summary>
        /// 修改下载时间
        /// </summary>
        /// <param name="dr"></param>
        public static void UpdateStartEndDate(DataRow dr, bool is_Guard)
        {
            DateTime starttime;
            starttime = DateTime.Now.AddMinutes(-2);

            // The start is midnight of the date two minutes ago, so a call at 00:01 starts from
            // 00:00:00 of the previous day. The value is written directly, without the lock or a
            // column check.
            dr["开始时间"] = starttime.ToString("yyyy-MM-dd") + " 00:00:00";

            if (dr.Table.Columns.Contains("结束时间"))//拿到最后修改时间
            {
                // The end is 50 minutes ahead of now and is set only when the table has a 结束时间
                // column.
                dr["结束时间"] = DateTime.Now.AddMinutes(50).ToString("yyyy-MM-dd HH:mm:ss") ?? "";
            }
        }
        #endregion

        #region 解析
        /// <summary>
        /// 解析url
        /// </summary>
        /// <param name="str">转换成String</param>
        /// <param name="codeName">获取字符</param>
        /// <returns></returns>
        public static Dictionary<string, string> GetDicFromStr(string str, string codeName)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Pairs are split on '&', then each pair on '=', and only the text between the first
            // and second '=' is kept and URL-decoded with the codeName encoding. Example:
            // "a=1&b=x%20y" gives {a:"1", b:"x y"}. A pair without '=' throws
            // IndexOutOfRangeException, and a repeated key throws ArgumentException.
            string[] strs = str.Split('&');
            foreach (string s in strs)
            {
                string[] strs2 = s.Split('=');
                dic.Add(strs2[0], HttpUtility.UrlDecode(strs2[1], Encoding.GetEncoding(codeName)));
            }
            return dic;
        }


        /// <summary>
        /// 把一个表的某列全部合并到另一个表某一列里面(无长度限制)
        /// </summary>
        /// <param name="dt1"></param>
        /// <param name="col1"></param>
        /// <param name="dt2"></param>
        /// <param name="col2"></param>
        public static void AddList(DataTable dt1, string col1, DataTable dt2, string col2)
        {
            // If either column is absent, nothing is copied.
            if (!dt1.Columns.Contains(col1) || !dt2.Columns.Contains(col2)) return;
            foreach (DataRow dr1 in dt1.Rows)
            {
                // Cells whose text is empty, including DBNull, are skipped, so dt2 gains one row
                // per non-empty value in dt1.
                if (string.IsNullOrEmpty(dr1[col1].ToString()))
                {
                    continue;
                }
                // Only col2 is filled on the new row; its other columns keep their defaults.
                DataRow dr = dt2.NewRow();
                dr[col2] = dr1[col1];
                dt2.Rows.Add(dr);
            }
        }
        /// <summary>
        /// 是否上锁
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="dic_Lock"></param>
        public static void LockFree(DataRow dr, Dictionary<string, bool> dic_Lock)
        {
        }
        /// <summary>
        /// 是否上锁
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="dic_Lock"></param>
        public static void Lock_Lock(DataRow dr, Dictionary<string, bool> dic_Lock)
        {
        }
        /// <summary>
        /// 是否上锁
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="dic_Lock"></param>
        public static void Lock_IsLock(DataRow dr, Dictionary<string, bool> dic_Lock)
        {
        }

        /// <summary>
        /// 一个DataTable增加一行
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="responeXml">如果仅解析DataTable信息则使用去掉红色字体参数</param>
        /// <param name="nodeName"></param>
        /// <param name="dic"></param>
        public static void AddList(DataTable dt, string responeXml, string nodeName, Dictionary<string, string> dic)
        {
            // An empty response adds no rows.
            if (string.IsNullOrEmpty(responeXml))
            {
                return;
            }
            try
            {
                // On malformed XML, GetNodeList logs the error and returns null, and AddInfo
                // ignores a null list, so no rows are added.
                XmlNodeList xnl = GetNodeList(responeXml, nodeName);
                // Passing null for keyValue and keyCol means no key column is stamped on the new
                // rows.
                AddInfo(dt, xnl, dic,null,null);
            }
            catch (System.Xml.XmlException xe)
            {
                Console.WriteLine(string.Format("Read XML File Error:{0}{1}", xe.Message, xe.StackTrace));
                Log.WriteLogs("", "", "", "XML解析错误\r\n" + xe.ToString(), Application.StartupPath + "\\UserData\\运行错误");
            }
        }
        /// <summary>
        /// 获取RES，与SubTable的集合
        /// </summary>
        /// <param name="responeXml"></param>
        /// <param name="firstNode"></param>
        /// <param name="secondNode"></param>
        public static void ParseXml(DataRow dr, DataTable dt, string responeXml, string firstNode, string secondNode, Dictionary<string, string> firstDic, Dictionary<string, string> secondDic, string keyValue, string keyCol)
        {
            if (string.IsNullOrEmpty(responeXml))
            {
                return;
            }
            // For each firstNode element, the header row dr gets a checksum and field values, and
            // dt gets one detail row per secondNode element under it.
            XmlNodeList xnl = ZendazoDataCheck.GetNodeList(responeXml, firstNode);
            foreach (System.Xml.XmlNode iterator_xn in xnl)
            {
                System.Xml.XmlElement xe = (System.Xml.XmlElement)iterator_xn;
                XmlNodeList xnl_sub = xe.GetElementsByTagName(secondNode);
                // 校验码 receives the MD5 hex of this element's complete inner text.
                SetMd5Value(dr, iterator_xn.InnerText, "校验码");
                // The whole first-level list is written into the same row each time, so for each
                // mapped column the value from the last element remains.
                AddInfo(dr, xnl, firstDic);
                // 宝贝种类 is set to the number of secondNode elements at any depth under this
                // element.
                UpdateRowSource(dr, xnl_sub.Count.ToString(), "宝贝种类");
                // Each detail row gets keyValue in keyCol, so it can be matched back to the header
                // row.
                AddInfo(dt, xnl_sub, secondDic, keyValue, keyCol);
            }
        }
        public static void UpdateRowProvinces(DataRow dr, char split)
        {
            // Splits the shipping address into province, city, district and detail columns; an
            // empty address leaves the row untouched.
            string address = dr["收货地址"].ToString();
            if (string.IsNullOrEmpty(address))
            {
                return;
            }
            // A split of '\0' means no separator: collapsing is skipped and so is the direct split
            // branch below.
            if (split != '\0')
            {
                // Doubled separators are collapsed repeatedly, so "A  B" becomes "A B" and empty
                // parts do not shift the fields.
                while (address.IndexOf(Convert.ToString(split) + Convert.ToString(split)) >= 0)
                {
                    address = address.Replace(Convert.ToString(split) + Convert.ToString(split), Convert.ToString(split));
                }
            }
            string[] ss = address.Split(split);
            // This branch needs at least four parts. Parts from the fourth on are joined without a
            // separator into the detail; for example, "省 市 区 路 1号" split on ' ' gives the detail
            // "路1号".
            if (ss.Length > 3 && split != '\0')
            {
                dr["收货人省份"] = ss[0];
                dr["收货人城市"] = ss[1];
                dr["收货人地区"] = ss[2];
                dr["收货人详细地址"] = ss[3];
                for (int i = 4; i < ss.Length; i++)
                {
                    DataRow drR = dr;
                    drR["收货人详细地址"] = drR["收货人详细地址"] + ss[i];
                }
                return;
            }

            //获取省市区
            address = zendazoAddressFormat.proviceFormat(dr["收货地址"].ToString(),split);
            // The text returned by zendazoAddressFormat.proviceFormat is split on spaces, whatever
            // separator was passed.
            ss = address.Split(' ');
            //获取省市区
            if (ss.Length > 3)
            {
                // When there are more than four parts here, parts after the fourth are dropped
                // rather than appended.
                dr["收货人省份"] = ss[0];
                dr["收货人城市"] = ss[1];
                dr["收货人地区"] = ss[2];
                dr["收货人详细地址"] = ss[3];
            }
            else if (ss.Length == 3)
            {
                // With exactly three parts the district is left empty and the third part becomes
                // the detail. Fewer than three parts leave all four columns unchanged.
                dr["收货人省份"] = ss[0];
                dr["收货人城市"] = ss[1];
                dr["收货人地区"] = "";
                dr["收货人详细地址"] = ss[2];
            }

        }

        /// <summary>
        /// 截取返回结果集
        /// </summary>
        /// <param name="responeXml"></param>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public static XmlNodeList GetNodeList(string responeXml, string nodeName)
        {
            // Returns null for empty or malformed XML. Otherwise it returns every element with
            // that tag name at any depth of the document.
            if (string.IsNullOrEmpty(responeXml))
                return null;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                xmlDoc.LoadXml(responeXml);
                return xmlDoc.GetElementsByTagName(nodeName);
            }
            catch (System.Xml.XmlException e)
            {
                string msg = string.Format("Xml解析错误：异常消息：{0}，异常堆栈：{1},原始数据：{2}，节点名称：{3}", e.Message,e.StackTrace,responeXml,nodeName);
                Log.WriteLogs("", "", "", msg, Application.StartupPath + "\\UserData\\运行错误");
                return null;
            }
        }

        /// <summary>
        /// 把Xml数据填充进表格
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="xnl"></param>
        /// <param name="dic"></param>
        public static void AddInfo(DataRow dr, XmlNodeList xnl, Dictionary<string, string> dic)
        {
            // Every node writes into the same row, so when a column is mapped from several nodes,
            // the last node wins.
            if (xnl == null) return;
            foreach (System.Xml.XmlNode xn in xnl)
            {

                foreach (KeyValuePair<string, string> k in dic)
                {
                    UpdateRowSource(xn, dr, k, true);
                }
            }
        }

        /// <summary>
        /// 把Xml数据填充进表格
        /// </summary>
        /// <param name="dt"></param>
        /// <param name="xnl"></param>
        /// <param name="dic"></param>
        /// <param name="keyValue"></param>
        /// <param name="keyCol"></param>
        public static void AddInfo(DataTable dt, XmlNodeList xnl, Dictionary<string, string> dic, string keyValue, string keyCol)
        {
            // One new row is created per node; nothing is added if the list, table or mapping is
            // null.
            if (xnl == null || dt == null || dic == null) return;
            foreach (System.Xml.XmlNode xn in xnl)
            {
                DataRow dr = dt.NewRow();
                // The key column is filled only if it is named and exists; a null keyValue is
                // stored as "".
                if (!string.IsNullOrEmpty(keyCol) && dt.Columns.Contains(keyCol))
                    dr[keyCol] = keyValue ?? "";
                // 校验码 and MD5 columns, when present, get the MD5 hex of the node's whole inner
                // text.
                if (dt.Columns.Contains("校验码"))
                    SetMd5Value(dr, xn.InnerText, "校验码");
                if (dt.Columns.Contains("MD5"))
                    SetMd5Value(dr, xn.InnerText, "MD5");
                foreach (KeyValuePair<string, string> k in dic)
                {
                    UpdateRowSource(xn, dr, k, true);
                }
                // The row is attached only after all columns are filled, so a failing mapping
                // leaves a partly filled row unattached.
                dt.Rows.Add(dr);
            }
        }

        /// <summary>
        /// 赋值
        /// </summary>
        /// <param name="xn"></param>
        /// <param name="dr"></param>
        /// <param name="key"></param>
        /// <param name="IsAdd"></param>
        public static void UpdateRowSource(System.Xml.XmlNode xn, DataRow dr, KeyValuePair<string, string> key, bool IsAdd )
        {
            if (xn == null) return;
            // key.Key is the target column and key.Value is the spec. "字符:a,b" joins node texts,
            // another prefix such as "数值:a,*,b" evaluates arithmetic, and a spec without ':' is
            // joined as text.
            string[] strs = key.Value.Split(':');
                        
            if (strs.Length > 1)
            {
                string[] strs2 = strs[1].Split(',');
                // Any prefix other than 字符 takes the numeric path.
                if (strs[0].Equals("字符"))//这是一个字符
                {
                    RowSourceGetStr(xn, dr, strs2, key.Key, IsAdd);
                }
                else//是一个数值
                {
                    RowSourceGetInt(xn, dr, strs2, key.Key);
                }
            }
            else
            {
                string[] strs2 = key.Value.Split(',');
                RowSourceGetStr(xn, dr, strs2, key.Key, IsAdd);
            }
        }
        #endregion
        #region 时间函数


        /// <summary>
        /// 时间转时间戳
        /// </summary>
        /// <param name="dataTime"></param>
        /// <returns></returns>
        public static string ConvertToPHPDateTime(string dataTime)
        {
            // The epoch is 1970-01-01 UTC converted to local time, so local times map to Unix
            // seconds.
            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            string s = DateTime.Parse(dataTime).Subtract(start).Ticks.ToString();
            // Dropping the last seven digits divides the ticks by 10^7, truncating to whole
            // seconds. For example, 90.5 s is 905000000 ticks, which gives "90".
            s = s.Substring(0, s.Length - 7);
            return s;

        }
        public static string ConvertToWin(string timestampString)
        {
            DateTime dtStart = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros turns seconds into ticks, reversing ConvertToPHPDateTime; for
            // example, "90" becomes 90 seconds after the local epoch. Non-numeric input throws
            // FormatException.
            long lTime = long.Parse(timestampString + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dtStart.Add(toNow).ToString("yyyy-MM-dd HH:mm:ss");
        }
        #endregion

        #region 数据计算
        /// <summary>
        /// 制造OpDic
        /// </summary>
        private static readonly Dictionary<string, string> OpDic = new Dictionary<string, string>();
        /// <summary>
        /// Guards the OpDic lookups in RowSourceGetStr.
        /// </summary>
        private static readonly object locker = new object();
        private static void MakeOpDic()
        {
            // str holds the item being added so the error log can name it.
            string str = "";
            try
            {
                // These tokens are written into output literally instead of being looked up as
                // node names; "100" is the only numeric constant a spec can contain.
                string[] ops = new string[] { "(", ")", "+", "-", "*", "/", "100" };
                foreach (string item in ops)
                {
                    str = item;
                    // MakeOpDic runs at the start of every RowSourceGetStr and RowSourceGetInt
                    // call, and adds the same seven keys each time.
                    ZendazoInit.DicAdd(OpDic, item, item);
                }
            }
            catch (Exception e)
            {
                Log.WriteLogs("", "", "", "str:" + str + "\r\n" + e.ToString(), Application.StartupPath + "\\UserData\\MakeOpDic运行错误");
            }
        }
        /// <summary>
        /// 数据组装
        /// </summary>
        /// <param name="xn"></param>
        /// <param name="dr"></param>
        /// <param name="colName"></param>
        /// <param name="strs"></param>
        private static void RowSourceGetStr(System.Xml.XmlNode xn, DataRow dr, string[] strs, string colName, bool IsAdd)
        {
            StringBuilder results = new StringBuilder("");
            string str = "";
            string str1 = "";
            string str2 = "";
            try
            {
                // str1, str2 and str record how far the loop got, for the error log.
                MakeOpDic();
                str1 = "MakeOpDic完成";
                foreach (string xName in strs)
                {
                    str2 = xName;
                    lock (locker)
                    {
                        // Operators, "100" and a single-space token are copied as they are, which
                        // is how a spec inserts separators; for example, "prov, ,city" gives "GD
                        // SZ".
                        if (OpDic.ContainsKey(xName) || xName.Equals(" "))//如果是常数,或者操作符
                        {
                            str = "-" + xName + "-";
                            results.Append(xName);
                        }
                        else//否则就是一个节点0
                        {
                            // Empty tokens, such as one produced by a trailing comma, are skipped.
                            if (string.IsNullOrEmpty(xName)) continue;
                            // The token is an XPath relative to xn, usually a child element name;
                            // a node that is not found adds nothing.
                            if (xn.SelectSingleNode(xName) != null)
                            {
                                str = "-" + xName + "-" + xn.SelectSingleNode(xName).InnerText;
                                results.Append(xn.SelectSingleNode(xName).InnerText);
                            }
                            // With IsAdd false, the loop stops at the first node token after which
                            // the result holds more than one character. The callers in this file
                            // all pass true.
                            if (!IsAdd&&results.Length>1)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Log.WriteLogs("", "", "", "str1:" + str1 + " str2:" + str2 + "colName:" + colName + "\r\nSB:" + results.ToString() + "\r\nstr:" + str + "字符累加错误\r\n" + e.ToString(), Application.StartupPath + "\\UserData\\运行错误");
            }
            // The column is written even after an exception, with whatever text was gathered; the
            // text is trimmed and every Resources.RN occurrence is removed.
            dr[colName] =results.ToString().Trim().Replace(Resources.RN,"");
        }
        /// <summary>
        /// 数据计算
        /// </summary>
        /// <param name="xn"></param>
        /// <param name="dr"></param>
        /// <param name="colName"></param>
        /// <param name="strs"></param>
        private static void RowSourceGetInt(System.Xml.XmlNode xn, DataRow dr, string[] strs, string colName)
        {
            MakeOpDic();
            float countRate = 0;
            StringBuilder results = new StringBuilder("");
            foreach (string xName in strs)
            {
                float Rateb = 0;
                // Operator tokens are copied as they are. A node's text is parsed as float, and
                // unparsable text or a missing node contributes 0.
                if (OpDic.ContainsKey(xName))//这特么是一个操作符 
                {
                    results.Append(xName + " ");
                }
                else
                {
                    if (xn.SelectSingleNode(xName) != null)
                    {

                        float.TryParse(xn.SelectSingleNode(xName).InnerText, out Rateb);
                        results.Append(Rateb.ToString().Trim() + " ");
                    }
                    else
                    {
                        results.Append("0 ");
                    }
                }
            }
            object obj = null;
            try
            {
                // Spaces are removed and DataTable.Compute evaluates the expression. For example,
                // price 12.5 with the tokens "price,*,num" and num 2 gives "12.5*2" = 25, stored
                // as "25.000".
                obj = dr.Table.Compute(results.ToString().Replace(" ", ""), "");
            }
            catch (Exception e)
            {
                StringBuilder str = new StringBuilder();
                foreach (string xName in strs)
                {
                    str.Append(xName).Append(",");
                }
                Log.WriteLogs("", "", "", results.ToString() + "\r\n" + e + Environment.NewLine + "列名是：" + colName + " 字符串是：" + str, Application.StartupPath + "\\UserData\\运行错误");
            }
            // If evaluation failed, the failure is logged and the column keeps its previous value.
            if (obj != null)
            {
                float.TryParse(obj.ToString(), out countRate);
                dr[colName] = countRate.ToString("0.000");
            }

        }

        /// <summary>
        /// 合并符合关联条件的包含Key值的行
        /// </summary>
        /// <param name="TradeDt1">交易订单表1</param>
        /// <param name="TradeDt2">交易订单表2</param>
        /// <param name="TradeInfoDt1">交易订单详细表1</param>
        /// <param name="TradeInfoDt2">交易订单详细表2</param>
        /// <param name="RelationCol">关联列名</param>
        /// <returns></returns>
        public bool DataTableMergre(DataTable TradeDt1, DataTable TradeDt2, DataTable TradeInfoDt1, DataTable TradeInfoDt2, string RelationCol)
        {

            // The relation column must exist in all four tables, and each pair of tables must have
            // the same column count; otherwise nothing is merged.
            if (!TradeDt1.Columns.Contains(RelationCol) || !TradeDt2.Columns.Contains(RelationCol) || !TradeInfoDt1.Columns.Contains(RelationCol) || !TradeInfoDt2.Columns.Contains(RelationCol))
                return false;
            if (TradeDt1.Columns.Count != TradeDt2.Columns.Count || TradeInfoDt1.Columns.Count != TradeInfoDt2.Columns.Count)
                return false;

            foreach (DataRow dr2 in TradeDt2.Rows)
            {
                // Single quotes are doubled so the value can sit inside the quoted Select filter
                // literal.
                string relationValue = dr2[RelationCol].ToString().Replace("'", "''");
                DataRow[] drs = TradeDt1.Select(string.Format("{0}='{1}'", RelationCol, relationValue));
                if (drs != null && drs.Length > 0)
                {
                    // Processing stops at the first key already present in TradeDt1 and returns
                    // false. Rows imported for earlier keys stay in TradeDt1 and TradeInfoDt1.
                    return false;
                }
                DataRow[] drs2 = TradeInfoDt2.Select(string.Format("{0}='{1}'", RelationCol, relationValue));
                if (drs2 == null || drs2.Length < 1)
                {
                    // A header row without any detail rows also stops the merge with false.
                    return false;
                }


                // Each header row is imported together with all its detail rows, so the two target
                // tables stay in step.
                TradeDt1.ImportRow(dr2);

                foreach (DataRow dr22 in drs2)
                {
                    TradeInfoDt1.ImportRow(dr22);
                }
            }
            // Also returns true when TradeDt2 has no rows.
            return true;
        }
        #endregion
        #region 一些静态方法
        /// <summary>
        /// 获取totalCount
        /// </summary>
        /// <param name="responeXml"></param>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public static int Gettotalcount(string responeXml, string nodeName)
        {
            // Returns the integer text of the first element with that name. It returns 0 when
            // there is no such element, when the text is not an integer, or when the XML is
            // malformed (which is logged).
            int totalcount = 0;
            XmlNodeReader reader = null;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                xmlDoc.LoadXml(responeXml);
                XmlNodeList xnl = xmlDoc.GetElementsByTagName(nodeName);
                foreach (System.Xml.XmlNode xn in xnl)
                {
                    int.TryParse(xn.InnerText, out totalcount);
                    return totalcount;
                }
            }
            catch (System.Xml.XmlException xe)
            {
                Console.WriteLine(string.Format("Read XML File Error:{0}{1}", xe.Message, xe.StackTrace));
                Log.WriteLogs("", "", "", "XML解析错误\r\n" + xe.ToString(), Application.StartupPath + "\\UserData\\运行错误");
                return 0;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return 0;

        }
        /// <summary>
        /// 获取节点值
        /// </summary>
        /// <param name="responeXml"></param>
        /// <param name="nodeName"></param>
        /// <returns></returns>
        public static string GetnodeValue(string responeXml, string nodeName)
        {
            // Returns the inner text of the first element with that name, or null when there is
            // none or the XML is malformed.
            string result = null;
            XmlNodeReader reader = null;
            try
            {
                XmlDocument xmlDoc = new XmlDocument();

                xmlDoc.LoadXml(responeXml);
                XmlNodeList xnl = xmlDoc.GetElementsByTagName(nodeName);
                foreach (System.Xml.XmlNode xn in xnl)
                {
                    result = xn.InnerText;
                    return result;
                }
            }
            catch (System.Xml.XmlException xe)
            {
                Console.WriteLine(string.Format("Read XML File Error:{0}{1}", xe.Message, xe.StackTrace));
                Log.WriteLogs("", "", "", "XML解析错误\r\n" + xe.ToString(), Application.StartupPath + "\\UserData\\运行错误");
                return result;
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return result;

        }
        /// <summary>
        /// 创建节点与列对应关系的字典
        /// </summary>
        /// <param name="NodeNameList">从Xml根据节点类型取得的列表</param>
        /// <param name="ColNameList">表格对应的字段列表</param>
        /// <returns></returns>
        public static Dictionary<string, string> MakeDic(string[] NodeNameList,string[] ColNameList)
        {
            Dictionary<string, string> dic = new Dictionary<string, string>();
            // Returns null when the arrays differ in length; for a repeated node name, the first
            // pairing is kept.
            if (!(NodeNameList.Length == ColNameList.Length)) return null;
            for (int i=0;i< NodeNameList.Length;i++)
            {
                if (!dic.ContainsKey(NodeNameList[i])) dic.Add(NodeNameList[i],ColNameList[i]);
            }
            return dic;
        }
        /// <summary>
        /// 判定两个字段在特点字符前的值是否相等
        /// </summary>
        /// <param name="a"></param>
        /// <param name="b"></param>
        /// <param name="p"></param>
        /// <returns></returns>
        public static bool stringCompare(string a, string b, string p)
        {
            // Two strings match when they are equal or share the same text before their first
            // occurrence of p; for example, "123-A" and "123-B" with "-" match.
            if (a == b) return true;
            if (a.Contains(p) && b.Contains(p))
            {
                if (a.Substring(0, a.IndexOf(p)).Equals(b.Substring(0, b.IndexOf(p))))
                    return true;
            }
            return false;
        }
        /// <summary>
        /// 给某行设定MD5值
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="str"></param>
        public static void SetMd5Value(DataRow dr, string str, string colName)
        {
            // Does nothing for a null row, empty text or empty column name.
            if (dr == null || string.IsNullOrEmpty(str) || string.IsNullOrEmpty(colName))
                return;
            if (dr.Table.Columns.Contains(colName))
            {
                // The column gets the hex digest from Md5.Md5Hex, and only when the table has that
                // column.
                dr[colName] = Md5.Md5Hex(str);
            }
        }
        /// <summary>
        /// 批量修改SKU
        /// </summary>
        /// <param name="ds"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public virtual string UpSku_Piliang(DataSet ds,out string errMsg)
        {
            // The base version does nothing and returns empty strings.
            errMsg="";
            return "";
        }
        #endregion

        #region 添加签名参数
        /// <param name="parameters"></param>
        /// <param name="dataFormat"></param>
        public static Dictionary<string, string> GetEncryptDictionary(Dictionary<string, string> parameters, DataFormat dataFormat)
        {
            Dictionary<string, string> temParam = new Dictionary<string, string>();
            // A null or empty input gives an empty dictionary, never null.
            if (parameters == null || parameters.Count == 0)
                return temParam;
            foreach (KeyValuePair<string, string> p in parameters)
            {
                string kvpStr = null;
                string kvpStrEncrypt = null;
                string key = p.Key;
                string value = p.Value;
                // Each pair becomes its text form mapped to the same text with the value masked.
                // For example, key "token" and value "abc" give "token=abc" → "token=******" for
                // Xml, and "\"token\":\"abc\"" → "\"token\":\"******\"" for Json.
                if (dataFormat == DataFormat.Xml)
                {
                    kvpStr = string.Format(@"{0}={1}", key, value);
                    kvpStrEncrypt = string.Format(@"{0}=******", key);
                }
                else if (dataFormat == DataFormat.Json)
                {
                    kvpStr = string.Format(@"""{0}"":""{1}""", key, value);
                    kvpStrEncrypt = string.Format(@"""{0}"":""******""", key);
                }

                // A format other than Xml or Json leaves kvpStr null, so that pair is skipped.
                if (string.IsNullOrEmpty(kvpStr)) continue;
                // Two parameters that produce the same text are kept once.
                if (temParam.ContainsKey(kvpStr)) continue;
                temParam.Add(kvpStr, kvpStrEncrypt);
            }
            return temParam;
        }
        #endregion
    }
}
