/*
 * Downloads a seller's orders through TaobaoJsonRestClient.RetryApi into DataTables. TradeInit
 * loads credentials and log paths from a configuration row. GetTrade probes total_results, then
 * walks list pages from the last page down to the start page into MyTradeList_temp; GetTradeClient
 * fills that table from a buyer search or a single tid instead. GetTradesInfo splits those rows
 * across ThreadNum threads, each fetching full details through GetSingleTrade and merging them
 * into MyTradeList and MyTradeInfo under Lock. Dic must run before details are parsed, stored
 * failed requests are replayed first, and the inherited CanContinue flag stops every loop.
 */
using DortaRo;
using Common = DortaRo.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace ElraTec
{
    public class Trade : ZendazoDataCheck, ITrade
    {
        /// <summary>
        /// Orders per list page. Page counts are totalCount / 20 + 1, so 45 orders give 3 pages and
        /// 40 orders also give 3.
        /// </summary>
        private const int page_size = 20;

        /// <summary>
        /// Stage labels sent with progress and log messages: step1 for list download, step2 for
        /// detail download.
        /// </summary>
        private const string step1 = "订单列表下载中";
        private const string step2 = "订单详情下载中";

        private string secrets;

        private string app_key;

        private string seller_nick;

        private string session;

        /// <summary>
        /// Highest page GetTrade will request. 999999 stands for no limit, and the value is clamped
        /// to the real page count after the probe request.
        /// </summary>
        private int page_Max_do = 999999;

        /// <summary>
        /// Page number used for the first probe request, which reads total_results.
        /// </summary>
        private int page_now = 1;

        /// <summary>
        /// Page count that GetPageSplit computes from its probe.
        /// </summary>
        private int page_Max = 999999;

        /// <summary>
        /// Maps list-table column names to trade fields for AddList. It is filled only once,
        /// because Dictionary.Add throws on a repeated key.
        /// </summary>
        private readonly Dictionary<string, string> nodeDic = new Dictionary<string, string>();

        /// <summary>
        /// Object the detail threads lock on while merging into MyTradeList and MyTradeInfo.
        /// </summary>
        public string Lock = "LOCK";

        /// <summary>
        /// Final order table, filled only by the detail threads.
        /// </summary>
        private DataTable MyTradeList;

        /// <summary>
        /// Order numbers collected from list pages, replayed requests or a single tid; the detail
        /// threads read it by row index.
        /// </summary>
        private DataTable MyTradeList_temp;

        /// <summary>
        /// Order line items produced by the detail threads.
        /// </summary>
        private DataTable MyTradeInfo;

        /// <summary>
        /// Log file name for detail requests, set by TradeInit from filepath.
        /// </summary>
        private string fileName2;

        /// <summary>
        /// Column-to-field maps built by Dic: trade header here, then order lines and service order
        /// lines below.
        /// </summary>
        private Dictionary<string, string> TradeDic = new Dictionary<string, string>();

        private Dictionary<string, string> ItemDic = new Dictionary<string, string>();
        private Dictionary<string, string> ItemServiceDic = new Dictionary<string, string>();

        /// <summary>
        /// Calls base.Set with the row, the "订单下载" label and the batch, then derives the detail and
        /// list log names. Copies secrets, app_key, seller_nick and session from the parameter
        /// dictionary into fields; a missing key leaves its field null. Returns the dictionary so
        /// callers can reuse it as request parameters.
        /// </summary>
        public Dictionary<string, string> TradeInit(DataRow dr, string runbatch)
        {
            base.Set(dr, "订单下载", runbatch);
            fileName2 = filepath + "订单明细";
            filename_detail = filepath_base + "订单明细";
            filename_list = filepath_base + "订单下载";
            Dictionary<string, string> dictionary = Init.InitTradeList(dr);
            dictionary.TryGetValue("secrets", out secrets);
            dictionary.TryGetValue("app_key", out app_key);
            dictionary.TryGetValue("seller_nick", out seller_nick);
            dictionary.TryGetValue("session", out session);
            return dictionary;
        }

        /// <summary>
        /// Reads the total order count with one page request and asks ZendazoDataCheck.PageSplit
        /// how to split it. Returns an empty map with both split times set to 0 when
        /// Check.CheckRight reports a problem.
        /// </summary>
        public Dictionary<int, int> GetPageSplit(DataRow dr, out string errmsg, string status, out int split_Time, out int split_TimeB)
        {
            errmsg = null;

            Dictionary<string, string> dictionary = Init.InitTradeList(dr);
            TradeInit(dr, null);
            dictionary.TryGetValue("secrets", out secrets);
            dictionary.TryGetValue("app_key", out app_key);
            dictionary.TryGetValue("seller_nick", out seller_nick);
            dictionary.TryGetValue("session", out session);
            Check.CheckRight(app_key, secrets, session, seller_nick, out errmsg);
            Dictionary<int, int> dictionary2 = new Dictionary<int, int>();
            if (!string.IsNullOrEmpty(errmsg))
            {
                split_Time = (split_TimeB = 0);
                return dictionary2;
            }
            string method = null;
            dictionary.TryGetValue("method", out method);
            // secrets goes to RetryApi as a separate argument, so it is dropped from the request
            // parameters.
            dictionary.Remove("secrets");
            StringBuilder stringBuilder = new StringBuilder("");
            if (!string.IsNullOrEmpty(status))
            {
                dictionary.Add("status", status);
            }
            string requestUrl = null;
            dictionary.Add("page_no", page_now.ToString());
            // This single probe uses ten times the usual retry count.
            stringBuilder.Append(TaobaoJsonRestClient.RetryApi(dictionary, "", method, retryMax * 10, secrets, filename, filename_list, null, out requestUrl));
            int totalCount = 0;
            // A reply of 10 characters or fewer counts as empty, which leaves totalCount at 0.
            if (stringBuilder.Length > 10)
            {
                totalCount = ZendazoDataCheck.Gettotalcount(stringBuilder.ToString(), "total_results");
                // page_Max is only stored on the instance; the split below is computed from
                // totalCount.
                page_Max = totalCount / page_size + 1;
                stringBuilder.Remove(0, stringBuilder.Length);
            }
            string splitPATTEN = string.Empty;
            // Rows whose 操作类型 is "同步订单" get the "增量" split pattern; all other rows get an empty
            // one.
            if (dr["操作类型"].ToString() == "同步订单")
            {
                splitPATTEN = "增量";
            }
            dictionary2 = ZendazoDataCheck.PageSplit(totalCount, page_size, splitPATTEN, out split_Time, out split_TimeB);
            return dictionary2;
        }

        /// <summary>
        /// Fills MyTradeList_temp from list pages and, unless is_Guard is set, fetches order
        /// details. Returns null, with the reason in result.errmsg, when the credential check
        /// fails, when secrets or app_key is empty, or on any exception.
        /// </summary>
        public DataSet GetTrade(DataRow dr, out Trade_Result result, string runbatch, string status, bool is_Guard)
        {
            result = default(Trade_Result);
            try
            {
                result.runmsg = null;
                Dictionary<string, string> dictionary = TradeInit(dr, runbatch);
                result.filepath = filepath;
                Common.FileIO.CreateFilePath(filepath);
                // Dic must run before GetTradesInfo, which parses details with the maps Dic
                // builds.
                Dic();
                int startPage = 0;
                // A missing or unparsable 开始页码 gives 0, which becomes page 1. A 结束页码 of 0 becomes
                // 999999, meaning no upper limit.
                int.TryParse(ZendazoDataCheck.getRowColValue(dr, "开始页码"), out startPage);
                int.TryParse(ZendazoDataCheck.getRowColValue(dr, "结束页码"), out page_Max_do);
                if (page_Max_do == 0)
                {
                    page_Max_do = 999999;
                }
                if (startPage == 0)
                {
                    startPage = 1;
                }
                dictionary.Add("page_size", page_size.ToString());
                result.filepath_base = filepath_base;
                Check.CheckRight(app_key, secrets, session, seller_nick, out result.errmsg);
                string method = null;
                dictionary.TryGetValue("method", out method);
                if (!string.IsNullOrEmpty(result.errmsg))
                {
                    return null;
                }
                dictionary.Remove("secrets");
                result.errmsg = null;
                if (string.IsNullOrEmpty(secrets) || string.IsNullOrEmpty(app_key))
                {
                    result.errmsg = "授权码填写错误";
                    return null;
                }
                int delCount = 0;
                // Requests logged as failed in an earlier run are read here and replayed into
                // MyTradeList_temp before new pages are fetched; delCount is not used.
                DataTable failRequest = GetFailRequest(filepath_base + "订单下载_use.txt", out delCount);
                DataSet dataSet = new DataSet();
                MyTradeList = Common.DataSchemas.SetTradeDt();
                MyTradeList_temp = Common.DataSchemas.SetTradeDt();
                MyTradeInfo = Common.DataSchemas.SetTradeItemDt();
                StringBuilder stringBuilder = new StringBuilder("");
                // Checked so that a second call on the same instance does not add duplicate keys.
                if (nodeDic.Count == 0)
                {
                    nodeDic.Add("订单编号", "tid");
                    nodeDic.Add("买家会员名", "buyer_nick");
                    nodeDic.Add("订单状态", "status");
                    nodeDic.Add("收货地址", "receiver_state, ,receiver_city, ,receiver_district, ,receiver_address,,(,receiver_zip,)");
                    nodeDic.Add("收货人姓名", "receiver_name");
                    nodeDic.Add("联系电话", "receiver_phone");
                    nodeDic.Add("联系手机", "receiver_mobile");
                    nodeDic.Add("订单类型", "type");
                }
                ExcuteFailRequest(failRequest, MyTradeList_temp, "订单下载");
                int totalCount = 0;
                if (!string.IsNullOrEmpty(status))
                {
                    dictionary.Add("status", status);
                }
                string requestUrl = null;
                dictionary.Add("page_no", page_now.ToString());
                // Probe request for page page_now; its total_results sets pageCount.
                stringBuilder.Append(TaobaoJsonRestClient.RetryApi(dictionary, "", method, retryMax, secrets, filename, filename_list, null, out requestUrl));
                int pageCount = 0;
                if (stringBuilder.Length > 10)
                {
                    totalCount = ZendazoDataCheck.Gettotalcount(stringBuilder.ToString(), "total_results");
                    pageCount = totalCount / page_size + 1;
                    stringBuilder.Remove(0, stringBuilder.Length);
                }
                // Clamps the end page to the real page count: 3 pages with 结束页码 10 gives 3. If the
                // probe returned 10 characters or fewer, pageCount is 0 and no page is requested.
                if (pageCount < page_Max_do)
                {
                    page_Max_do = pageCount;
                }
                // page_no is removed and re-added on every pass, because Dictionary.Add throws on
                // an existing key.
                dictionary.Remove("page_no");
                // Walks pages from the end page down to the start page; with page_Max_do 3 and
                // startPage 1 it requests pages 3, 2 and 1.
                for (int i = page_Max_do; i > startPage - 1 && i > 0; i--)
                {
                    string pageRequestUrl = null;
                    dictionary.Add("page_no", i.ToString());
                    stringBuilder.Append(TaobaoJsonRestClient.RetryApi(dictionary, "", method, retryMax, secrets, filename, filename_list, null, out pageRequestUrl));
                    // On CanContinueMsg the flag is cleared and i is set to startPage. The
                    // following i-- makes i equal startPage - 1, so the loop ends after this page.
                    if (stringBuilder.ToString().Contains(CanContinueMsg))
                    {
                        CanContinue = false;
                        i = startPage;
                    }
                    if (stringBuilder.Length > 10)
                    {
                        ZendazoDataCheck.AddList(MyTradeList_temp, stringBuilder.ToString(), "trade", nodeDic);
                        downInfoHandler.Progress(downLoaderInfo, startPage, i, string.Format("单据状态:{0}{1}", string.IsNullOrEmpty(status) ? "默认状态" : status, string.Format("共{0}条订单,开始页码{1},结束页码{2},时间段内共{3}页，第{4}页。", totalCount, startPage, page_Max_do, pageCount, i)), Operation, step1, pageRequestUrl, stringBuilder.ToString());
                        downInfoHandler.PostMsg(downLoaderInfo, string.Format("单据状态:{0}{1}", string.IsNullOrEmpty(status) ? "默认状态" : status, string.Format("共{0}条订单,开始页码{1},结束页码{2},时间段内共{3}页，第{4}页。", totalCount, startPage, page_Max_do, pageCount, i)), Operation, step1, pageRequestUrl, stringBuilder.ToString());
                        stringBuilder.Remove(0, stringBuilder.Length);
                    }
                    dictionary.Remove("page_no");
                }
                result.runmsg = string.Format("同步方式:{0},共{1}条订单,开始页码{2},结束页码{3},时间段内共{4}页,每页{5}条", string.IsNullOrEmpty(dr["同步方式"].ToString()) ? "普通" : dr["同步方式"].ToString(), totalCount, startPage, page_Max_do, pageCount, page_size);
                // In guard mode only the list table is returned, with MyTradeInfo as freshly
                // created. Otherwise details are fetched and the merged tables are returned.
                if (!is_Guard)
                {
                    GetTradesInfo();
                    dataSet.Tables.Add(MyTradeList);
                    dataSet.Tables.Add(MyTradeInfo);
                }
                else
                {
                    dataSet.Tables.Add(MyTradeList_temp);
                    dataSet.Tables.Add(MyTradeInfo);
                }
                // The data set is still returned, but errmsg reports the stop.
                if (!CanContinue)
                {
                    result.errmsg = "授权码填写错误";
                }
                return dataSet;
            }
            catch (Exception ex)
            {
                // On failure the run message and base path are cleared, and the row's 同步方式 column
                // is set back to "正常".
                Common.Log.WriteLogs("", "", "", ex.ToString(), Application.StartupPath + "\\rundebug.log", false);
                result.errmsg = ex.ToString();
                path = null;
                result.runmsg = null;
                result.filepath_base = null;
                ZendazoDataCheck.UpdateRowSource(dr, "正常", "同步方式");
            }
            return null;
        }

        /// <summary>
        /// Collects order numbers in one of two ways, then fetches details for them. Without a tid
        /// it runs a taobao.trades.sold.get search with buyer_nick set to the seller_nick argument,
        /// which hides the field of the same name; with a tid it uses that single order.
        /// </summary>
        public DataSet GetTradeClient(DataRow dr, string runbatch, string status, string tid, string seller_nick)
        {
            DataSet dataSet = new DataSet();
            MyTradeList = Common.DataSchemas.SetTradeDt();
            MyTradeList_temp = Common.DataSchemas.SetTradeDt();
            MyTradeInfo = Common.DataSchemas.SetTradeItemDt();
            Dic();
            Dictionary<string, string> dictionary = TradeInit(dr, runbatch);
            if (string.IsNullOrEmpty(tid))
            {
                StringBuilder stringBuilder = new StringBuilder();
                string text = "taobao.trades.sold.get";
                string text2 = "";
                if (nodeDic.Count == 0)
                {
                    nodeDic.Add("订单编号", "tid");
                    nodeDic.Add("买家会员名", "buyer_nick");
                    nodeDic.Add("订单状态", "status");
                    nodeDic.Add("收货地址", "receiver_state, ,receiver_city, ,receiver_district, ,receiver_address,,(,receiver_zip,)");
                    nodeDic.Add("收货人姓名", "receiver_name");
                    nodeDic.Add("联系电话", "receiver_phone");
                    nodeDic.Add("联系手机", "receiver_mobile");
                    nodeDic.Add("订单类型", "type");
                }
                // The time-window parameters are removed so the search is limited only by buyer.
                dictionary.Remove("start_created");
                dictionary.Remove("end_created");
                dictionary.Remove("start_modified");
                dictionary.Remove("end_modified");
                dictionary["buyer_nick"] = seller_nick;
                dictionary.Remove("secrets");
                dictionary["method"] = text;
                stringBuilder.Append(TaobaoJsonRestClient.RetryApi(dictionary, "", text, retryMax, secrets, filename, filename_list, null, out text2));
                if (stringBuilder.Length > 10)
                {
                    ZendazoDataCheck.AddList(MyTradeList_temp, stringBuilder.ToString(), "trade", nodeDic);
                    ZendazoDataCheck.downInfoHandler.Progress(downLoaderInfo, 1L, 1L, string.Format("买家：{0}，搜索到订单数{1}", seller_nick, MyTradeList_temp.Rows.Count.ToString()), Operation, step1, text2, stringBuilder.ToString());
                    stringBuilder.Remove(0, stringBuilder.Length);
                }
            }
            else
            {
                // With a tid, a single row holding just the order number is enough for the detail
                // threads.
                DataRow dataRow = MyTradeList_temp.NewRow();
                dataRow["订单编号"] = tid;
                MyTradeList_temp.Rows.Add(dataRow);
                ZendazoDataCheck.downInfoHandler.Progress(downLoaderInfo, 1L, 1L, "开始下载订单" + tid, Operation, step1, "", "");
            }
            // Runs the detail threads over MyTradeList_temp, however it was filled.
            GetTradesInfo();
            ZendazoDataCheck.downInfoHandler.Progress(downLoaderInfo, 1L, 1L, string.Format("共下载订单数{0}", MyTradeList.Rows.Count), Operation, step1, "", "");
            dataSet.Tables.Add(MyTradeList);
            dataSet.Tables.Add(MyTradeInfo);
            return dataSet;
        }

        /// <summary>
        /// Reads stored failed requests from the log file; DelCount comes from Common.Log.ReadLog.
        /// </summary>
        public DataTable GetFailRequest(string filename, out int DelCount)
        {
            return Common.Log.ReadLog(filename, out DelCount);
        }

        /// <summary>
        /// For "订单下载", each stored 请求 string is parsed back into parameters and resent with an
        /// empty method argument, and its trades are appended to dt2. For "订单明细", the stored
        /// requests go to an AddList overload with dt2 and 订单编号. Any other type does nothing.
        /// </summary>
        private void ExcuteFailRequest(DataTable dt, DataTable dt2, string type)
        {
            if (type == "订单下载")
            {
                foreach (DataRow dataRow in dt.Rows)
                {
                    string errmsg = null;
                    var req = ZendazoDataCheck.GetDicFromStr(dataRow["请求"].ToString(), "UTF-8");
                    string text = TaobaoJsonRestClient.RetryApi(req, "", "", retryMax, secrets, filename, filename_list, null, out errmsg);
                    ZendazoDataCheck.downInfoHandler.PostMsg(downLoaderInfo, "失败页码重试", Operation, step1, errmsg, text);
                    ZendazoDataCheck.AddList(dt2, text, "trade", nodeDic);
                }
                return;
            }
            if (type == "订单明细")
            {
                ZendazoDataCheck.AddList(dt, "请求", dt2, "订单编号");
            }
        }

        /// <summary>
        /// Builds TradeDic, ItemDic and ItemServiceDic by passing MakeDic parallel arrays of
        /// Chinese column names and field specs. Each pair of arrays must keep the same length and
        /// order: 40, 19 and 7 entries. "payment" appears twice, once for 总金额 and once for
        /// 买家实际支付金额.
        /// </summary>
        private void Dic()
        {
            var array  =new []{
                "buyer_nick", "tid", "buyer_alipay_no", "adjust_fee", "available_confirm_fee", "post_fee", "point_fee", "payment", "buyer_obtain_point_fee" , "cod_fee" ,"payment",
                "real_point_fee", "cod_status"  , "status" , "type", "buyer_message", "receiver_name", "alipay_no", "end_time", "commission_fee", "consign_time",
                "receiver_state", "receiver_city", "receiver_district", "receiver_address", "receiver_zip", "shipping_type" , "receiver_phone", "receiver_mobile",
                "created", "pay_time", "title", "modified", "logisticNum", "LogisticCompany", "seller_memo", "num", "invoice_name", "receiver_state, ,receiver_city, ,receiver_district, ,receiver_address,,(,receiver_zip,)",
                "trade_from"
            };
            var array2 = new[]{"买家会员名", "订单编号", "买家支付宝账号", "优惠金额", "买家应付货款", "买家应付邮费", "买家支付积分", "总金额", "返点积分", "货到付款费用", "买家实际支付金额", "买家实际支付积分",
                "货到付款状态" ,"订单状态", "订单类型", "买家留言", "收货人姓名", "支付宝交易号", "完成时间", "支付佣金", "发货时间", "收货人省份",
                "收货人城市", "收货人地区", "收货人详细地址", "收货人邮编", "运送方式", "联系电话", "联系手机", "订单创建时间", "订单付款时间", "店铺名称",
                "修改时间", "物流单号", "物流公司", "订单备注", "宝贝总数量", "发票抬头", "收货地址", "订单来源"
            };
            var array3 = new[] { 
               "num", "title",
                "price","total_fee", "数值:total_fee,/,num ","oid","service_id" };
            var array4 = new [] { 
                 "购买数量", "标题","单价", "商品支付", "价格", "子订单编号","服务ID"};
            var array5 = new [] {  "status", "refund_status", "num", "title", "price",
                "数值:adjust_fee ,-,discount_fee", "discount_fee", "total_fee", "数值:total_fee,/,num ","sku_properties_name", "item_meal_name" 
                , "oid","outer_sku_id, ,sku_outer_id","outer_sku_id, ,sku_outer_id","cid","num_iid", "sku_id", "outer_iid" 
                ,"is_oversold"
            };
            var array6 = new [] {"订单状态",  "退款状态","购买数量","标题","单价", "优惠金额", "系统优惠金额", "商品支付", "价格", "商品属性","套餐信息", 
                "子订单编号","外部系统编号","商家编码","商品类目" ,"商品编号", "SKU编号", "主编码","是否超卖"};
            this.TradeDic = ZendazoDataCheck.MakeDic(array2, array);
            ItemDic = ZendazoDataCheck.MakeDic(array6, array5); 
            ItemServiceDic = ZendazoDataCheck.MakeDic(array4, array3);
        }

        /// <summary>
        /// Replays stored failed detail requests, then starts ThreadNum background threads, gives
        /// each its index, and waits for each in turn.
        /// </summary>
        private void GetTradesInfo()
        {
            try
            {
                int delCount = 0;
                DataTable failRequest = GetFailRequest(filepath_base + "订单明细_use.txt", out delCount);
                ExcuteFailRequest(failRequest, MyTradeList_temp, "订单明细");
                ParameterizedThreadStart[] array = new ParameterizedThreadStart[ThreadNum];
                Thread[] array2 = new Thread[ThreadNum];
                for (int i = 0; i < ThreadNum; i++)
                {
                    array[i] = GetTradeInfo;
                    array2[i] = new Thread(array[i])
                    {
                        IsBackground = true
                    };
                    array2[i].Start(i);
                }
                for (int j = 0; j < ThreadNum; j++)
                {
                    // Each thread gets up to 60000 × 15 ms (15 minutes) when several threads run,
                    // or 30 minutes when it runs alone. A thread still running after that is
                    // logged and aborted.
                    if (array2[j].IsAlive && !array2[j].Join(60000 * ((ThreadNum > 1) ? 15 : 30)))
                    {
                        Common.Log.WriteLogs("", "", "", DateTime.Now.ToString() + "Trade.GetTradesInfo td[i].Join(1000 * 60 * (ThreadNum > 1 ? 15 : 30))出现错误", filepath_base + "\\运行错误", false);
                        array2[j].Abort();
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Log.WriteLogs("", "", "", ex.ToString(), filepath_base + "\\运行错误", false);
            }
        }

        /// <summary>
        /// Worker for one thread. With index o it handles rows o, o + ThreadNum, o + 2·ThreadNum
        /// and so on, so with 3 threads, thread 1 takes rows 1, 4 and 7.
        /// </summary>
        public void GetTradeInfo(object o)
        {
            string text = null;
            // Each thread collects one order at a time in private clones of the shared schemas, so
            // only the merge needs Lock.
            DataTable dataTable = MyTradeList.Clone();
            DataTable dataTable2 = MyTradeInfo.Clone();
            // Each thread builds its own parameter dictionary, because GetSingleTrade adds and
            // removes tid on it.
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            dictionary.Add("app_key", app_key);
            dictionary.Add("session", session);
            dictionary.Add("fields", "buyer_nick, title, type, created, sid, tid, seller_rate, buyer_rate,trade_from,alipay_no,end_time,commission_fee,consign_time ,status , payment, discount_fee, adjust_fee, post_fee, total_fee, pay_time, end_time, modified, consign_time, buyer_obtain_point_fee, point_fee, real_point_fee, received_payment,cod_fee ,commission_fee, buyer_memo, seller_memo, alipay_no, buyer_message, pic_url, iid, num, price, buyer_alipay_no, receiver_name, receiver_state, receiver_city, receiver_district, receiver_address, receiver_zip, receiver_mobile, receiver_phone, buyer_email, seller_alipay_no, seller_mobile, seller_phone, seller_name, seller_email, available_confirm_fee, has_post_fee,cod_fee, cod_status, shipping_type, trade_memo,orders.title, orders.pic_path, orders.price, orders.num, orders.iid, orders.outer_iid,orders.cid,orders.outer_sku_id ,orders.sku_outer_id ,orders.item_outer_id , orders.refund_status, orders.status, orders.oid, orders.total_fee, orders.payment, orders.discount_fee, orders.adjust_fee,orders.num_iid ,orders.sku_properties_name, orders.is_oversold,orders.item_meal_name, item_memo,invoice_name,is_brand_sale,is_force_wlb,is_lgtype");
            dictionary.Add("method", "taobao.trade.fullinfo.get");
            StringBuilder stringBuilder = new StringBuilder("");
            int i = int.Parse(o.ToString());
            while (i < MyTradeList_temp.Rows.Count)
            {
                DataRow newRow;
                try
                {
                    newRow = dataTable.NewRow();
                    text = MyTradeList_temp.Rows[i]["订单编号"].ToString();
                    // Rows without an order number are skipped.
                    if (string.IsNullOrEmpty(text))
                    {
                        i += ThreadNum;
                        continue;
                    }
                    ZendazoDataCheck.downInfoHandler.Progress(downLoaderInfo, 1L, 1L, string.Format("下载订单：{0}", text), Operation, step1, "", stringBuilder.ToString());
                    if (!CanContinue)
                    {
                        return;
                    }
                    // With IsCompare true, the reply is accepted only when two fetches agree.
                    string singleTrade = GetSingleTrade("taobao.trade.fullinfo.get", dictionary, text, secrets, fileName2, filename_detail, true);
                    if (singleTrade.Contains(CanContinueMsg))
                    {
                        CanContinue = false;
                        return;
                    }
                    // An empty reply means the fetches never agreed; the order is logged and
                    // skipped without a merge.
                    if (string.IsNullOrEmpty(singleTrade))
                    {
                        Common.Log.WriteLogs(text, "", "", DateTime.Now.ToString() + "Trade.GetTradeInfo 订单明细比较不一致", filepath_base + "\\运行错误", false);
                        i += ThreadNum;
                        continue;
                    }
                    stringBuilder.Remove(0, stringBuilder.Length);
                    stringBuilder.Append(singleTrade);
                    // is_lgtype "true" marks the order 物流宝发货. When is_force_wlb and is_brand_sale
                    // are both "true", 品牌特卖 overwrites that mark.
                    if (Common.DataHelper.GetNodeText(stringBuilder.ToString(), "is_lgtype") == "true")
                    {
                        newRow["特殊订单"] = "物流宝发货";
                    }
                    if (Common.DataHelper.GetNodeText(stringBuilder.ToString(), "is_force_wlb") == Common.DataHelper.GetNodeText(stringBuilder.ToString(), "is_brand_sale") && Common.DataHelper.GetNodeText(stringBuilder.ToString(), "is_force_wlb") == "true")
                    {
                        newRow["特殊订单"] = "品牌特卖";
                    }
                    ZendazoDataCheck.ParseXml(newRow, dataTable2, stringBuilder.ToString(), "trade", "order", TradeDic, ItemDic, text, "订单编号");
                    // The row count taken before parsing service orders marks where their rows
                    // start, so only those rows get 是否服务 = 是.
                    if (stringBuilder.ToString().Contains("<serviceorders>"))
                    {
                        var originalNumApply = dataTable2.Rows.Count;
                        ZendazoDataCheck.ParseXml(newRow, dataTable2, stringBuilder.ToString(), "trade", "serviceorder", TradeDic, ItemServiceDic, text, "订单编号");
                        for (int j = originalNumApply; j < dataTable2.Rows.Count; j++)
                        {
                            dataTable2.Rows[j]["是否服务"] = "是";
                        }
                    }
                    stringBuilder.Remove(0, stringBuilder.Length);
                    dataTable.Rows.Add(newRow);
                    i += ThreadNum;
                }
                catch (Exception ex)
                {
                    Common.Log.WriteLogs("", "", "", ex.ToString(), filepath_base + "\\运行错误", false);
                    // After an error the partial rows are discarded and the loop moves on to the
                    // next order.
                    dataTable.Clear();
                    dataTable2.Clear();
                    i += ThreadNum;
                }
                // The merge runs after every order that reaches this point, including failed ones.
                // The finally block clears the clones so no order is merged twice.
                try
                {
                    lock (Lock)
                    {
                        DataTableMergre(MyTradeList, dataTable, MyTradeInfo, dataTable2, "订单编号");
                    }
                }
                finally
                {
                    dataTable.Clear();
                    dataTable2.Clear();
                }
            }
        }

        /// <summary>
        /// dictionary is the same object as req_parms, so adding and removing tid changes the
        /// caller's dictionary. Any leftover tid is removed first so that Add does not throw.
        /// </summary>
        public string GetSingleTrade(string method, Dictionary<string, string> req_parms, string tid, string secrets, string fileName2, string filename_detail, bool IsCompare)
        {
            Dictionary<string, string> dictionary = req_parms;
            req_parms.Remove("tid");
            dictionary.Add("tid", tid);
            string text = null;
            // Without comparison, a single fetch is returned as it is.
            if (!IsCompare)
            {
                string text2 = TaobaoJsonRestClient.RetryApi(dictionary, "", method, retryMax, secrets, fileName2, filename_detail, "tid", out text);
                ZendazoDataCheck.downInfoHandler.PostMsg(downLoaderInfo, tid, Operation, step2, text, text2);
                req_parms.Remove("tid");
                return text2;
            }
            StringBuilder stringBuilder = new StringBuilder("");
            StringBuilder stringBuilder2 = new StringBuilder("");
            // Fetches the same order twice and compares the replies with
            // ZendazoDataCheck.stringCompare, passing "<!--". When they differ, both are fetched
            // again for up to retryMax rounds, and each pair is logged to 重试数据. If no pair agrees,
            // "" is returned, after at most 2 + 2 × retryMax calls.
            stringBuilder.Append(TaobaoJsonRestClient.RetryApi(dictionary, "", method, retryMax, secrets, fileName2, filename_detail, "tid", out text));
            stringBuilder2.Append(TaobaoJsonRestClient.RetryApi(dictionary, "", method, retryMax, secrets, fileName2, filename_detail, "tid", out text));
            for (int i = 0; i < retryMax; i++)
            {
                if (ZendazoDataCheck.stringCompare(stringBuilder.ToString(), stringBuilder2.ToString(), "<!--"))
                {
                    dictionary.Remove("tid");
                    ZendazoDataCheck.downInfoHandler.PostMsg(downLoaderInfo, string.Format("{0} 比较次数{1}", tid, i), Operation, step2, text, stringBuilder.ToString());
                    return stringBuilder.ToString();
                }
                stringBuilder.Remove(0, stringBuilder.Length);
                stringBuilder2.Remove(0, stringBuilder2.Length);
                stringBuilder.Append(TaobaoJsonRestClient.RetryApi(dictionary, "", method, retryMax, secrets, fileName2, filename_detail, "tid", out text));
                stringBuilder2.Append(TaobaoJsonRestClient.RetryApi(dictionary, "", method, retryMax, secrets, fileName2, filename_detail, "tid", out text));
                Common.Log.WriteLogs(tid, stringBuilder.ToString(), "::", stringBuilder2.ToString(), filepath + "\\重试数据", false);
            }
            ZendazoDataCheck.downInfoHandler.PostMsg(downLoaderInfo, tid, Operation, step2, text, stringBuilder.ToString());
            dictionary.Remove("tid");
            return "";
        }
    }
}
