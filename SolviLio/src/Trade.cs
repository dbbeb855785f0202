/*
 * Downloads orders from a remote API in two stages and returns them as an order table and an item
 * table. TradeInit reads credentials and log paths from the configuration row. GetTrade replays
 * logged failed list requests, reads the total count from a first page, then walks list pages from
 * the end page down, gathering order codes into MyTradeList_temp. GetTradesInfo then runs
 * GetTradeInfo on worker threads, which fetch each order's detail through GetSingleTrade, parse it
 * with the maps built by Dic and merge the rows into MyTradeList and MyTradeInfo under Lock.
 * GetTradeClient runs the detail stage for one order, and GetPageSplit only counts orders for
 * PageSplit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Windows.Forms;
using DortaRo;
using System.Threading;
using DortaRo.Common;

namespace SolviLio
{
    public class Trade : EdbDataCheck, ITrade
    {
        /// <summary>
        /// Maps target column names to the fields read from each list entry; filled on the first
        /// GetTrade call that finds it empty and kept for later calls.
        /// </summary>
        private readonly Dictionary<string, string> nodeDic = new Dictionary<string, string>();
        /// <summary>
        /// Monitor taken while each worker thread merges its rows into MyTradeList and MyTradeInfo.
        /// </summary>
        public string Lock = "LOCK";
        private DataTable MyTradeInfo;
        /// <summary>
        /// Orders per list page; page counts are totalcount / 20 + 1, e.g. 45 orders give 3 pages
        /// and 40 orders also give 3.
        /// </summary>
        private const int page_size = 20;

        private readonly char split = ' ';
        /// <summary>
        /// Last page to fetch; GetTrade overwrites it from the row's 结束页码 column and then lowers it
        /// to the page count reported by the server.
        /// </summary>
        private int page_Max_do = 999999;
        /// <summary>
        /// Page index of the count request in GetPageSplit and GetTrade; the shown code keeps it at
        /// 1.
        /// </summary>
        private int page_now = 1;
        private int page_Max = 999999;

        /// <summary>
        /// Credentials copied from the request dictionary in TradeInit; a missing key leaves the
        /// field null, since TryGetValue writes the default on failure.
        /// </summary>
        private string secrets;
        private string app_key;

        private string uid;
        private string session;

        /// <summary>
        /// Detail log path under filepath, passed to GetSingleTrade by the workers.
        /// </summary>
        private string fileName2;

        #region ITrade 成员
        /// <summary>
        /// Column-to-field maps built by Dic and used by ParseXml for order rows and item rows.
        /// </summary>
        private Dictionary<string, string> TradeDic = new Dictionary<string, string>();
        private Dictionary<string, string> ItemDic = new Dictionary<string, string>();

        /// <summary>
        /// MyTradeList receives parsed order details; MyTradeList_temp holds the order codes from
        /// list pages and replayed requests and is the work list the detail threads walk.
        /// </summary>
        private DataTable MyTradeList;
        private DataTable MyTradeList_temp;
        private const string step1 = "订单列表下载中";
        private const string step2 = "订单详情下载中";
        /// <summary>
        /// TradeInit must run before any request, because the credentials and log paths it sets are
        /// read by every later call; the returned dictionary still contains sckey, which callers
        /// remove before sending.
        /// </summary>
        public Dictionary<string, string> TradeInit(DataRow dr, string runbatch)
        {
            Set(dr, "订单下载", runbatch);
            fileName2 = filepath + "订单明细";
            filename_detail = filepath_base + "订单明细";
            filename_list = filepath_base + "订单下载";
            Dictionary<string, string> req_parms = Init.InitTradeList(dr);
            req_parms.TryGetValue("sckey", out secrets);
            req_parms.TryGetValue("spid", out app_key);
            req_parms.TryGetValue("token", out session);
            req_parms.TryGetValue("uin", out uid);
            return req_parms;
        }

        /// <summary>
        /// Reads the total order count with a one-entry request and hands it to PageSplit with the
        /// row's 同步方式 value; when CheckRight reports an error the dictionary is empty and both
        /// split outputs are 0.
        /// </summary>
        public Dictionary<int, int> GetPageSplit(DataRow dr, out string errmsg, string status, out int split_Time, out int split_TimeB)
        {
            Dictionary<int, int> dicSplit = new Dictionary<int, int>();
            errmsg = null;
            Dictionary<string, string> req_parms = TradeInit(dr, "");
            req_parms.Add("pageSize", "1");
            req_parms.Add("listItem", "0");
            Check.CheckRight(app_key, secrets, session, uid, filename, out errmsg);
            if (!string.IsNullOrEmpty(errmsg))
            {
                split_Time = 0;
                split_TimeB = 0;
                return dicSplit;
            }
            req_parms.Remove("sckey");
            StringBuilder sb1 = new StringBuilder("");
            if (!string.IsNullOrEmpty(status))
            {
                req_parms.Add("dealState", status);
            }
            string errmsg2 = null;
            req_parms.Add("pageIndex", page_now.ToString());

            // The count request gets ten times the usual retry budget; a response of 10 characters
            // or less counts as empty and leaves totalcount at 0.
            sb1.Append(JsonRestClient.RetryApi(req_parms, InterfaceInfo.GetUrl(InterfaceUrl.订单分页), "post", retryMax * 10, secrets, filename, filename_list, null, out errmsg2));
            int totalcount = 0;
            if (sb1.Length > 10)
            {
                totalcount = Gettotalcount(sb1.ToString(), "countTotal");
                page_Max = totalcount / page_size + 1;
                sb1.Remove(0, sb1.Length);
            }
            dicSplit = PageSplit(totalcount, page_size, dr["同步方式"].ToString(), out split_Time, out split_TimeB);
            return dicSplit;
        }
        #endregion

        #region ITrade 成员

        /// <summary>
        /// Downloads the order list page by page into MyTradeList_temp and, unless is_Guard is set,
        /// the details of every listed order; returns the order and item tables, or null with
        /// result.errmsg set.
        /// </summary>
        public DataSet GetTrade(DataRow dr, out Trade_Result result, string runbatch, string status, bool is_Guard)
        {

            result = new Trade_Result();
            try
            {
                int failcount = 0;
                int totalcount = 0;
                result.runmsg = null;
                Dictionary<string, string> req_parms = TradeInit(dr, runbatch);
                result.filepath = filepath;
                FileIO.CreateFilePath(filepath);
                Dic();
                int page_start = 0;
                // int.TryParse leaves 0 for a blank or unparsable cell, so the page range falls
                // back to pages 1 through 100.
                int.TryParse(getRowColValue(dr, "开始页码"), out page_start);
                int.TryParse(getRowColValue(dr, "结束页码"), out page_Max_do);
                if (page_Max_do == 0) page_Max_do = 100;
                if (page_start == 0) page_start = 1;
                req_parms.Add("pageSize", page_size.ToString());
                result.filepath_base = filepath_base;
                if (!string.IsNullOrEmpty(result.errmsg)) return null;

                // sckey is the signing secret rather than a request field, so it is removed before
                // any call.
                req_parms.Remove("sckey");
                result.errmsg = null;
                if (string.IsNullOrEmpty(secrets) || string.IsNullOrEmpty(app_key))
                {
                    result.errmsg = "授权码填写错误";
                    return null;
                }
                Check.CheckRight(app_key, secrets, session, uid, filename, out result.errmsg);
                if (!string.IsNullOrEmpty(result.errmsg))
                {
                    return null;
                }

                // Failed list requests logged in 订单下载_use.txt are replayed first, and their orders
                // land in the same work list as the fresh pages.
                DataTable dt = GetFailRequest(filepath_base + "订单下载_use.txt", out failcount);
                DataSet allResult = new DataSet();


                //同样的结构建两个dt，一个接收下载的请求，一个接收失败的数据
                MyTradeList = DataSchemas.SetTradeDt();
                MyTradeList_temp = DataSchemas.SetTradeDt();
                MyTradeInfo = DataSchemas.SetTradeItemDt();
                StringBuilder sb = new StringBuilder("");
                ExcuteFailRequest(dt, MyTradeList_temp, "订单下载");
                //解析订单的XML
                if (nodeDic.Count == 0)
                {
                    nodeDic.Add(@"订单编号", "dealCode");
                    nodeDic.Add(@"买家会员名", "buyerUin");
                }
                if (!string.IsNullOrEmpty(status))
                    req_parms.Add("dealState", status);
                string errmsg = null;
                // Page 1 is fetched here only to read countTotal; its orders are not added, and
                // the loop fetches page 1 again when it lies in range.
                req_parms.Add("pageIndex", page_now.ToString());
                sb.Append(JsonRestClient.RetryApi(req_parms, InterfaceInfo.GetUrl(InterfaceUrl.订单列表), "post", retryMax, secrets, filename, filename_list, null, out errmsg));
                int page_Max_now = 0;
                if (sb.Length > 10)
                {
                    totalcount = Gettotalcount(sb.ToString(), "countTotal");
                    page_Max_now = totalcount / page_size + 1;
                    sb.Remove(0, sb.Length);
                }
                // The end page is clipped to the reported page count; e.g. 45 orders with 结束页码 100
                // give pages 3, 2, 1. If the count response was empty, page_Max_now is 0 and no
                // page is fetched.
                if (page_Max_now < page_Max_do) page_Max_do = page_Max_now;
                // pageIndex is removed before and after each page because Dictionary.Add throws on
                // an existing key.
                req_parms.Remove("pageIndex");
                // Pages are walked from the last down to the start page, never below 1; e.g. start
                // 2 and end 3 fetch page 3, then page 2.
                for (int i = page_Max_do; i > page_start - 1 && i > 0; i--)
                {

                    string errmsg3 = null;
                    req_parms.Add("pageIndex", i.ToString());
                    sb.Append(JsonRestClient.RetryApi(req_parms, InterfaceInfo.GetUrl(InterfaceUrl.订单列表), "post", retryMax, secrets, filename, filename_list, null, out errmsg3));
                    // A response of 10 characters or less is treated as empty: nothing is parsed
                    // and no progress is reported for that page.
                    if (sb.Length > 10)
                    {
                        AddList(MyTradeList_temp, sb.ToString(), "dealInfo", nodeDic);
                        downInfoHandler.Progress(
                            downLoaderInfo,
                            page_start, i,
                            string.Format("单据状态:{0}{1}",
                            string.IsNullOrEmpty(status) ? "默认状态" : status,
                            string.Format("共{0}条订单,开始页码{1},结束页码{2},时间段内共{3}页，第{4}页。",
                            totalcount, page_start, page_Max_do, page_Max_now, i)),
                            Operation,
                            step1,
                            errmsg3,
                            sb.ToString());
                        downInfoHandler.PostMsg(downLoaderInfo,
                             string.Format("单据状态:{0}{1}",
                             string.IsNullOrEmpty(status) ? "默认状态" : status,
                              string.Format("共{0}条订单,开始页码{1},结束页码{2},时间段内共{3}页，第{4}页。",
                            totalcount, page_start, page_Max_do, page_Max_now, i)),
                             Operation,
                             step1, errmsg3, sb.ToString());
                        sb.Remove(0, sb.Length);
                    }
                    req_parms.Remove("pageIndex");

                }
                string runmsg = string.Format("同步方式:{0},共{1}条订单,开始页码{2},结束页码{3},时间段内共{4}页,每页{5}条",
                   string.IsNullOrEmpty(dr["同步方式"].ToString()) ? "普通" : dr["同步方式"].ToString(),
                    totalcount, page_start, page_Max_do, page_Max_now, page_size);
                result.runmsg = runmsg;
                // In guard mode the listed orders are returned without any detail download, so
                // MyTradeInfo stays as created above.
                if (!is_Guard)
                {
                    GetTradesInfo();
                    allResult.Tables.Add(MyTradeList);
                    allResult.Tables.Add(MyTradeInfo);
                }
                else
                {
                    allResult.Tables.Add(MyTradeList_temp);
                    allResult.Tables.Add(MyTradeInfo);
                }
                return allResult;
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", ex.ToString(), Application.StartupPath + "\\rundebug.log", false);
                result.errmsg = ex.ToString();
                path = null;
                result.runmsg = null;
                result.filepath_base = null;
                UpdateRowSource(dr, "正常", "同步方式");
                return null;
            }
        }

        /// <summary>
        /// Fetches one order by tid. Dic must run before the workers start, since they parse with
        /// TradeDic and ItemDic, and TradeInit supplies the credentials; tid becomes the only fresh
        /// entry in the work list, though GetTradesInfo still replays logged detail failures into
        /// it.
        /// </summary>
        public DataSet GetTradeClient(DataRow dr, string runbatch, string status, string tid, string seller_nick)
        {
            DataSet allResult = new DataSet();

            //同样的结构建两个dt，一个接收下载的请求，一个接收失败的数据
            MyTradeList = DataSchemas.SetTradeDt();
            MyTradeList_temp = DataSchemas.SetTradeDt();
            MyTradeInfo = DataSchemas.SetTradeItemDt();
            Dic();
            Dictionary<string, string> req_parms = TradeInit(dr, runbatch);

            DataRow ndr = MyTradeList_temp.NewRow();
            ndr["订单编号"] = tid;
            MyTradeList_temp.Rows.Add(ndr);
            downInfoHandler.Progress(downLoaderInfo, 1, 1, "开始下载订单" + tid, Operation, step1, "", "");
            GetTradesInfo();
            downInfoHandler.Progress(downLoaderInfo, 1, 1, string.Format("共下载订单数{0}", MyTradeList.Rows.Count), Operation, step1, "", "");
            allResult.Tables.Add(MyTradeList);
            allResult.Tables.Add(MyTradeInfo);
            return allResult;
        }
        #endregion



        #region 下载重试
        /// <summary>
        /// Replays logged requests: list requests are resent to the order list endpoint and parsed
        /// with nodeDic into dt2, while for 订单明细 the AddList overload receives the 请求 column and
        /// the 订单编号 key instead.
        /// </summary>
        private void ExcuteFailRequest(DataTable dt, DataTable dt2, string type)
        {
            if (type == "订单下载")
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string errmsg = null;
                    // Each logged 请求 text is turned back into parameters using UTF-8.
                    Dictionary<string, string> req_parms = GetDicFromStr(dr["请求"].ToString(), "UTF-8");
                    // The logged request is sent again to the order list it came from.
                    string result_xml = JsonRestClient.RetryApi(req_parms, InterfaceInfo.GetUrl(InterfaceUrl.订单列表), "post", retryMax, secrets, filename, filename_list, null, out errmsg);
                    // The response is reported and parsed even when errmsg is set.
                    downInfoHandler.PostMsg(downLoaderInfo, "失败页码重试", Operation, step1, errmsg, result_xml);
                    AddList(dt2, result_xml, "dealInfo", nodeDic);
                }
            }
            else if (type == "订单明细")
            {
                AddList(dt, @"请求", dt2, "订单编号");
            }
        }

        public DataTable GetFailRequest(string filename, out int DelCount)
        {
            return Log.ReadLog(filename, out DelCount);
        }
        #endregion

        /// <summary>
        /// 最终输出的字典格式
        /// </summary>
        void Dic()
        {

            string[] parmsname = new[] { 
                "dealCode", "buyerRemark","buyerUin","dealNote",
                "dealState","createTime","payTime","数值:dealPayFeeTotal,/,100","数值:dealPayFeeTotal,/,100",
                "receiverAddress","receiverMobile","receiverName","receiverPhone","transportTypeDesc","invoiceTitle","invoiceContent","数值:freight,/,100" };
            string[] parmsname_key = new[] { 
                @"订单编号", @"买家留言",@"买家会员名",@"订单备注",@"订单状态",@"订单创建时间",@"订单付款时间",@"买家实际支付金额",@"总金额",
                @"收货地址",@"联系手机",@"收货人姓名",@"联系电话",@"运送方式",@"发票抬头",@"发票内容",@"买家应付邮费" };
            //商品信息的现对应参数名称
            string[] itemname = new[] { 
                "refundState","itemDealState","itemDealCount","itemName",
                "数值:itemAdjustPrice,/,100",
                "数值:itemDealPrice,/,100","数值:(,itemDealPrice,*,itemDealCount,+,itemAdjustPrice ,),/,(,100,*,itemDealCount,)",
                "stockAttr","itemCode","itemLocalCode",
                "stockLocalCode","stockLocalCode","数值:itemDiscountFee,/,100"
            };
            //商品信息的中文对应参数名称
            string[] itemname_key = new[] { 
                   "退款状态","订单状态","购买数量","标题","优惠金额","单价",
                     "价格","商品属性","商品编号","主编码","商家编码","外部系统编号","系统优惠金额"
                 };
            // MakeDic pairs the Chinese column names with the field specs; both maps are rebuilt
            // on every call.
            TradeDic = MakeDic(parmsname_key, parmsname);
            ItemDic = MakeDic(itemname_key, itemname);
        }

        /// <summary>
        /// Replays logged detail failures into the work list, then starts ThreadNum background
        /// workers, each given its index as its first row, and waits for all of them; errors are
        /// logged to 运行错误 under filepath_base and not rethrown.
        /// </summary>
        private void GetTradesInfo()
        {
            //拿到所有的订单号后并行下载
            //开启线程下载明细

            ThreadNum = 1;


            try
            {
                int filecount = 0;
                DataTable MyTradeList_2 = GetFailRequest(filepath_base + "订单明细_use.txt", out filecount);
                ExcuteFailRequest(MyTradeList_2, MyTradeList_temp, "订单明细");
                ParameterizedThreadStart[] threadstart = new ParameterizedThreadStart[ThreadNum];
                Thread[] thread = new Thread[ThreadNum];

                for (int i = 0; i < ThreadNum; i++)
                {
                    threadstart[i] = new ParameterizedThreadStart(GetTradeInfo);
                    thread[i] = new Thread(threadstart[i]);
                    thread[i].IsBackground = true;
                    thread[i].Start(i);
                }

                // Joining keeps the returned tables from being read while a worker is still
                // merging into them.
                for (int i = 0; i < ThreadNum; i++)
                {
                    if (thread[i].IsAlive)
                    {
                        thread[i].Join();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", ex.ToString(), filepath_base + "\\运行错误", false);

            }
        }



        /// <summary>
        /// Worker loop: thread k handles rows k, k + ThreadNum, and so on; e.g. with ThreadNum 3,
        /// thread 1 takes rows 1, 4 and 7. Each order is parsed into private clones of the shared
        /// tables and merged under Lock, so unmerged rows never reach the shared tables.
        /// </summary>
        public void GetTradeInfo(object o)
        {
            string tid = null;
            DataTable dt = MyTradeList.Clone();
            DataTable dt1 = MyTradeInfo.Clone();
            // Each worker builds its own parameter dictionary because GetSingleTrade adds and
            // removes dealCode on it.
            Dictionary<string, string> req_parms = new Dictionary<string, string>();
            req_parms.Add("spid", app_key);
            req_parms.Add("token", session);
            req_parms.Add("method", "post");
            req_parms.Add("uin", uid);
            req_parms.Add("sellerUin", uid);
            req_parms.Add("pageSize", "1");
            req_parms.Add("pageIndex", "1");
            req_parms.Add("listItem", "1");
            StringBuilder sb = new StringBuilder("");
            int i = int.Parse(o.ToString());
            while (i < MyTradeList_temp.Rows.Count)
            {
                try
                {
                    DataRow ndr = dt.NewRow();
                    tid = MyTradeList_temp.Rows[i]["订单编号"].ToString();
                    string result_xml = GetSingleTrade("post", req_parms, tid, secrets, fileName2, filename_detail, true);
                    sb.Remove(0, sb.Length);
                    sb.Append(result_xml);
                    ParseXml(ndr, dt1, sb.ToString(), "dealInfo", "itemInfo", TradeDic, ItemDic, tid, "订单编号");
                    UpdateRowProvinces(ndr, split);
                    sb.Remove(0, sb.Length);
                    dt.Rows.Add(ndr);
                    i += ThreadNum;

                }
                catch (Exception ex)
                {
                    Log.WriteLogs("", "", "", ex.ToString(), filepath_base + "\\运行错误", false);
                    dt.Clear();
                    dt1.Clear();
                    i += ThreadNum;
                }
                // The merge runs after every row, failed or not, and the finally block empties the
                // private tables for the next order.
                try
                {
                    lock (Lock)
                    {
                        DataTableMergre(MyTradeList, dt, MyTradeInfo, dt1, @"订单编号");
                    }
                }
                finally
                {
                    dt.Clear();
                    dt1.Clear();
                }
            }
        }

        /// <summary>
        /// ndc and req_parms are the same dictionary, so dealCode is set on the caller's dictionary
        /// and removed again before each return. Without IsCompare one response is returned; with
        /// it, responses are fetched in pairs until stringCompare accepts a pair, and an empty
        /// string is returned when none does.
        /// </summary>
        public string GetSingleTrade(string method, Dictionary<string, string> req_parms, string tid, string secrets, string fileName2, string filename_detail, bool IsCompare)
        {
            Dictionary<string, string> ndc = req_parms;
            req_parms.Remove("dealCode");
            ndc.Add("dealCode", tid);
            string errmsg = null;
            if (!IsCompare)
            {
                string result_xml = JsonRestClient.RetryApi(ndc, InterfaceInfo.GetUrl(InterfaceUrl.订单详细), method, retryMax, secrets, fileName2, filename_detail, "dealCode", out errmsg);
                downInfoHandler.PostMsg(downLoaderInfo, tid, Operation, step2, errmsg, result_xml);
                req_parms.Remove("dealCode");
                return result_xml;
            }
            else
            {
                StringBuilder sb1 = new StringBuilder("");
                StringBuilder sb2 = new StringBuilder("");
                sb1.Append(JsonRestClient.RetryApi(ndc, InterfaceInfo.GetUrl(InterfaceUrl.订单详细), method, retryMax, secrets, fileName2, filename_detail, "dealCode", out errmsg));

                sb2.Append(JsonRestClient.RetryApi(ndc, InterfaceInfo.GetUrl(InterfaceUrl.订单详细), method, retryMax, secrets, fileName2, filename_detail, "dealCode", out errmsg));
                // At most retryMax pairs are compared, both responses being refetched after each
                // mismatch and the pair logged to 重试数据; e.g. retryMax 3 compares three pairs, and
                // retryMax 0 compares none and returns an empty string.
                for (int i = 0; i < retryMax; i++)
                {
                    if (stringCompare(sb1.ToString(), sb2.ToString(), ""))
                    {
                        ndc.Remove("dealCode");
                        downInfoHandler.PostMsg(downLoaderInfo, string.Format("{0} 比较次数{1}", tid, i), Operation, step2, errmsg, sb1.ToString());
                        return sb1.ToString();
                    }
                    sb1.Remove(0, sb1.Length);
                    sb2.Remove(0, sb2.Length);
                    sb1.Append(JsonRestClient.RetryApi(ndc, InterfaceInfo.GetUrl(InterfaceUrl.订单详细), method, retryMax, secrets, fileName2, filename_detail, "dealCode", out errmsg));
                    sb2.Append(JsonRestClient.RetryApi(ndc, InterfaceInfo.GetUrl(InterfaceUrl.订单详细), method, retryMax, secrets, fileName2, filename_detail, "dealCode", out errmsg));
                    Log.WriteLogs(tid, sb1.ToString(), @"::", sb2.ToString(), filepath + "\\重试数据", false);
                }
                downInfoHandler.PostMsg(downLoaderInfo, tid, Operation, step2, errmsg, sb1.ToString());
                ndc.Remove("dealCode");
                return "";
            }
        }

    }
}
