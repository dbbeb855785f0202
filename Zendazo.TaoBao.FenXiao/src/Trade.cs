/*
 * Downloads distributor purchase orders page by page and parses them into an order table and an
 * order-line table. TradeInit fills the credential fields and log paths; GetTrade must run it
 * before any request is signed, because every call signs with this.secrets. Before paging,
 * GetTrade first re-fetches the order ids and list requests recorded in the failure files. It then
 * reads the page count from a probe call and fetches pages from the last one down. MyTradeList and
 * MyTradeInfo are shared by every fetch and by ParseTrade, and each public call returns copies of
 * them.
 */
namespace Zendazo.TaoBao.FenXiao
{
    using DortaRo;
    using DortaRo.Common;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Runtime.CompilerServices;
    using System.Text;
    using System.Windows.Forms;

    public class Trade : ZendazoDataCheck, ITrade
    {
        /// <summary>
        /// Every list request asks for 20 orders per page, and page counts below are derived from
        /// it.
        /// </summary>
        private const int page_size = 20;
        private const string step1 = "订单列表下载中";
        private const string step2 = "订单详情下载中";
        private string secrets;
        private string app_key;
        private string seller_nick;
        private string session;
        private System.Data.DataTable MyTradeList;
        private System.Data.DataTable MyTradeInfo;
        private string fileName2;
        /// <summary>
        /// page_now is the page used for the probe call that reads total_results; page_Max_do is
        /// the last page to fetch, where 999999 means no limit.
        /// </summary>
        private int page_now = 1;
        private int page_Max = 999999;
        private int page_Max_do = 999999;
        public string Lock = "LOCK";

        public Dictionary<string, string> TradeInit(DataRow dr, string runbatch)
        {
            // The window is clamped to 7 days, and the new start is written back into the caller's
            // row: start on the 1st and end on the 10th at the same hour is 9 days, so the start
            // becomes the 3rd.
            if ((Convert.ToDateTime(dr["结束时间"]) - Convert.ToDateTime(dr["开始时间"])).Days > 7)
            {
                dr["开始时间"] = Convert.ToDateTime(dr["结束时间"]).AddDays(-7).ToString("yyyy-MM-dd HH:mm:ss");
            }
            base.Set(dr, "订单下载", runbatch);
            this.fileName2 = filepath + "订单明细";
            filename_detail = filepath_base + "订单明细";
            filename_list = filepath_base + "订单下载";
            Dictionary<string, string> dic = Init.InitTradeList(dr);
            dic.TryGetValue("secrets", out this.secrets);
            dic.TryGetValue("app_key", out this.app_key);
            dic.TryGetValue("seller_nick", out this.seller_nick);
            dic.TryGetValue("session", out this.session);
            // The secret stays in this.secrets for signing and is kept out of the parameters that
            // become the query string.
            dic.Remove("secrets");
            return dic;
        }

        /// <summary>
        /// Only counts: it probes page page_now with ten times the usual retries, derives page_Max
        /// from total_results, and lets PageSplit decide the split from the count and the row's
        /// "同步方式". A reply of 10 characters or less is treated as failed, so the count stays 0.
        /// </summary>
        public Dictionary<int, int> GetPageSplit(DataRow dr, out string errmsg, string status, out int split_Time, out int split_TimeB)
        {
            errmsg = string.Empty;
            string method, requestUrl;
            split_TimeB = split_Time = 0;
            int num = 0;
            Dictionary<string, string> dictionary = this.TradeInit(dr, "");
            dictionary.TryGetValue("method", out method);
            Check.CheckRight(this.app_key, this.secrets, this.session, this.seller_nick, out errmsg);
            dictionary.Remove("secrets");
            if (!string.IsNullOrEmpty(status))
            {
                dictionary.Add("status", status);
            }
            dictionary["page_no"] = this.page_now.ToString();
            dictionary["page_size"] = page_size.ToString();
            string str = TaobaoJsonRestClient.RetryApi(dictionary, "", method, retryMax * 10, this.secrets, filename, filename_list, null, out requestUrl);
            if (str.Length > 10)
            {
                num = ZendazoDataCheck.Gettotalcount(str, "total_results");
                // This rounds up: 45 results at 20 per page give (45 + 19) / 20 = 3 pages.
                this.page_Max = (num + page_size - 1) / page_size;
            }
            return ZendazoDataCheck.PageSplit(num, page_size, dr["同步方式"].ToString(), out split_Time, out split_TimeB);
        }

        /// <summary>
        /// Returns a data set with copies of the order and line tables, or null when the
        /// credentials fail or an exception occurs, with the reason in result.errmsg.
        /// </summary>
        public DataSet GetTrade(DataRow dr, out Trade_Result result, string runbatch, string status, bool is_Guard)
        {
            string method, requestUrl;
            int delCount;
            int totalCount = 0;
            result = new Trade_Result();
            // The tables are built on the first call and only cleared afterwards, so each call
            // returns just the rows it fetched itself.
            if (this.MyTradeList == null)
            {
                this.MyTradeList = DataSchemas.SetTradeDt();
                this.MyTradeInfo = DataSchemas.SetTradeItemDt();
            }
            else
            {
                this.MyTradeList.Clear();
                this.MyTradeInfo.Clear();
            }
            try
            {
                Dictionary<string, string> dic = this.TradeInit(dr, runbatch);
                if (string.IsNullOrEmpty(this.secrets) || string.IsNullOrEmpty(this.app_key))
                {
                    result.errmsg = "授权码填写错误";
                    return null;
                }
                result.runmsg = null;
                result.filepath = this.filepath;
                result.filepath_base = this.filepath_base;
                FileIO.CreateFilePath(this.filepath);
                Check.CheckRight(this.app_key, this.secrets, this.session, this.seller_nick, out result.errmsg);
                if (!string.IsNullOrEmpty(result.errmsg))
                {
                    return null;
                }
                // Rows from the recorded order-id retries and the replayed failed list requests go
                // into the tables before the paged download begins.
                this.ReloadDeletedTrades(dic);
                dic["page_size"] = page_size.ToString();
                DataTable failRequest = this.GetFailRequest(this.filepath_base + "订单下载_use.txt", out delCount);
                this.ExcuteFailRequest(failRequest, this.MyTradeList, "订单下载");
                if (!string.IsNullOrEmpty(status))
                {
                    dic.Add("status", status);
                }
                int startPage = 0;
                // A missing or unreadable "结束页码" leaves 0, which is turned into no limit and then
                // capped to the real page count.
                int.TryParse(ZendazoDataCheck.getRowColValue(dr, "开始页码"), out startPage);
                int.TryParse(ZendazoDataCheck.getRowColValue(dr, "结束页码"), out this.page_Max_do);
                if (this.page_Max_do == 0)
                {
                    this.page_Max_do = 999999;
                }
                dic["page_no"] = this.page_now.ToString();
                dic.TryGetValue("method", out method);
                string str = TaobaoJsonRestClient.RetryApi(dic, "", method, retryMax, this.secrets, filename, filename_list, null, out requestUrl);
                int pageCount = 0;
                if (str.Length > 10)
                {
                    totalCount = ZendazoDataCheck.Gettotalcount(str, "total_results");
                    pageCount = (totalCount + page_size - 1) / page_size;
                }
                // Example: 45 results give pageCount 3; with start page 0 and no end page,
                // page_Max_do becomes 3 and pages 3, 2 and 1 are fetched. With start page 1, only
                // pages 3 and 2 are fetched. A failed probe leaves pageCount at 0, so nothing is
                // fetched.
                if (pageCount < this.page_Max_do)
                {
                    this.page_Max_do = pageCount;
                }
                int page = this.page_Max_do;
                if (totalCount == 0)
                {
                    downInfoHandler.PostMsg(base.downLoaderInfo, string.Format("单据状态:{0}{1}", string.IsNullOrEmpty(status) ? "默认状态" : status, string.Format("共{0}条订单,开始页码{1},结束页码{2},时间段内共{3}页，第{4}页。", new object[] { totalCount, startPage, this.page_Max_do, pageCount, page })), this.Operation, step1, requestUrl, str);
                }
                else
                {
                    // Pages are fetched from the highest page down, and the loop stops once page
                    // is no longer above startPage. A page whose reply is 10 characters or less is
                    // skipped without a progress message.
                    while (page > startPage && page > 0)
                    {
                        dic["page_no"] = page.ToString();
                        str = TaobaoJsonRestClient.RetryApi(dic, "", method, retryMax, this.secrets, filename, filename_list, null, out requestUrl);
                        if (str.Length > 10)
                        {
                            this.ParseTrade(str, is_Guard);
                            downInfoHandler.PostMsg(base.downLoaderInfo, string.Format("单据状态:{0}{1}", string.IsNullOrEmpty(status) ? "默认状态" : status, string.Format("共{0}条订单,开始页码{1},结束页码{2},时间段内共{3}页，第{4}页。", new object[] { totalCount, startPage, this.page_Max_do, pageCount, page })), this.Operation, step1, requestUrl, str);
                            downInfoHandler.Progress(base.downLoaderInfo, startPage, page, string.Format("单据状态:{0}{1}", string.IsNullOrEmpty(status) ? "默认状态" : status, string.Format("共{0}条订单,开始页码{1},结束页码{2},时间段内共{3}页，第{4}页。", new object[] { totalCount, startPage, this.page_Max_do, pageCount, page })), this.Operation, step1, requestUrl, str);
                        }
                        page--;
                    }
                }
                // The start page is reported as startPage + 1 when there are results, so the
                // message gives the first page fetched.
                result.runmsg = string.Format("同步方式:{0},共{1}条订单,开始页码{2},结束页码{3},时间段内共{4}页,每页{5}条", new object[] { (string.IsNullOrEmpty(dr["同步方式"].ToString()) ? "普通" : dr["同步方式"].ToString()), totalCount, startPage + (totalCount > 0 ? 1 : 0), this.page_Max_do, pageCount, page_size });
                // The copies keep the returned data intact when a later call clears the shared
                // tables.
                return new DataSet { Tables = { this.MyTradeList.Copy(), this.MyTradeInfo.Copy() } };
            }
            catch (Exception exception)
            {
                // A new result drops the run message and paths set above. The row's "同步方式" is set
                // to "正常", and the exception goes to gettrade.log in the startup folder.
                result = new Trade_Result();
                result.errmsg = exception.ToString();
                ZendazoDataCheck.UpdateRowSource(dr, "正常", "同步方式");
                Log.WriteLogs("", "", "", exception.ToString(), Application.StartupPath + @"\gettrade.log", false);
            }
            return null;
        }

        /// <summary>
        /// Looks up order tid by the single-order call, or with no tid the orders of buyer
        /// seller_nick (the distributor) within dr's window. Returns the order and line tables as
        /// GetTrade does.
        /// </summary>
        public DataSet GetTradeClient(DataRow dr, string runbatch, string status, string tid, string seller_nick)
        {
            if (string.IsNullOrEmpty(tid))
            {
                Trade_Result result;
                this.GetTrade(dr, out result, runbatch, status, false);
                // The list call has no buyer filter, so the other buyers' orders and their lines
                // are dropped from what it brought.
                List<string> others = new List<string>();
                // Select() returns an array of rows, so rows can be removed from the table while
                // this loop runs.
                foreach (DataRow order in this.MyTradeList.Select())
                {
                    if (order["买家会员名"].ToString() != seller_nick)
                    {
                        others.Add(order["订单编号"].ToString());
                        this.MyTradeList.Rows.Remove(order);
                    }
                }
                foreach (DataRow line in this.MyTradeInfo.Select())
                {
                    if (others.Contains(line["订单编号"].ToString()))
                    {
                        this.MyTradeInfo.Rows.Remove(line);
                    }
                }
                downInfoHandler.Progress(base.downLoaderInfo, 1L, 1L, string.Format("买家：{0}，搜索到订单数{1}{2}", seller_nick, this.MyTradeList.Rows.Count, result.errmsg), this.Operation, step1, "", "");
            }
            else
            {
                // Fresh tables are made here, so rows from earlier calls are not returned with the
                // single order.
                this.MyTradeList = DataSchemas.SetTradeDt();
                this.MyTradeInfo = DataSchemas.SetTradeItemDt();
                this.ParseTrade(this.GetSingleTrade("taobao.fenxiao.orders.get", this.TradeInit(dr, runbatch), tid, false), false);
                downInfoHandler.Progress(base.downLoaderInfo, 1L, 1L, string.Format("共下载订单数{0}", this.MyTradeList.Rows.Count), this.Operation, step1, "", "");
            }
            return new DataSet { Tables = { this.MyTradeList.Copy(), this.MyTradeInfo.Copy() } };
        }

        public string GetSingleTrade(string method, Dictionary<string, string> req_parms, string tid, bool IsCompare)
        {
            // A dictionary that still carries "secrets" supplies the key only when none was set;
            // the entry is removed either way so it is never sent.
            if (string.IsNullOrEmpty(this.secrets) && req_parms.ContainsKey("secrets"))
            {
                this.secrets = req_parms["secrets"];
            }
            req_parms.Remove("secrets");
            req_parms.Remove("purchase_order_id");
            // Any earlier purchase_order_id is replaced by tid, and it is removed again on every
            // return path, so the caller's dictionary can be reused.
            req_parms.Add("purchase_order_id", tid);
            string requestUrl = null;
            // Without comparison, the reply from a single RetryApi call is returned as is, even
            // when it is empty.
            if (!IsCompare)
            {
                string str = TaobaoJsonRestClient.RetryApi(req_parms, "", method, retryMax, this.secrets, this.fileName2, filename_detail, "purchase_order_id", out requestUrl);
                downInfoHandler.PostMsg(base.downLoaderInfo, tid, this.Operation, step2, requestUrl, str);
                req_parms.Remove("purchase_order_id");
                return str;
            }
            StringBuilder first = new StringBuilder("");
            StringBuilder second = new StringBuilder("");
            first.Append(TaobaoJsonRestClient.RetryApi(req_parms, "", method, retryMax, this.secrets, this.fileName2, filename_detail, "purchase_order_id", out requestUrl));
            second.Append(TaobaoJsonRestClient.RetryApi(req_parms, "", method, retryMax, this.secrets, this.fileName2, filename_detail, "purchase_order_id", out requestUrl));
            // The two replies are compared with ZendazoDataCheck.stringCompare using the "<!--"
            // argument. A match returns the first reply, and the count in the message is the
            // number of re-fetch rounds, so 0 means the first pair matched. Each mismatch fetches
            // both replies again and logs the pair to "重试数据".
            for (int i = 0; i < retryMax; i++)
            {
                if (ZendazoDataCheck.stringCompare(first.ToString(), second.ToString(), "<!--"))
                {
                    req_parms.Remove("purchase_order_id");
                    downInfoHandler.PostMsg(base.downLoaderInfo, string.Format("{0} 比较次数{1}", tid, i), this.Operation, step2, requestUrl, first.ToString());
                    return first.ToString();
                }
                first.Remove(0, first.Length);
                second.Remove(0, second.Length);
                first.Append(TaobaoJsonRestClient.RetryApi(req_parms, "", method, retryMax, this.secrets, this.fileName2, filename_detail, "purchase_order_id", out requestUrl));
                second.Append(TaobaoJsonRestClient.RetryApi(req_parms, "", method, retryMax, this.secrets, this.fileName2, filename_detail, "purchase_order_id", out requestUrl));
                Log.WriteLogs(tid, first.ToString(), "::", second.ToString(), filepath + "\\重试数据", false);
            }
            downInfoHandler.PostMsg(base.downLoaderInfo, tid, this.Operation, step2, requestUrl, first.ToString());
            req_parms.Remove("purchase_order_id");
            // If no pair matched within retryMax rounds, or retryMax is zero or below, an empty
            // string is returned after posting the last reply.
            return "";
        }

        public DataTable GetFailRequest(string filename, out int DelCount)
        {
            return Log.ReadLog(filename, out DelCount);
        }

        /// <summary>
        /// Acts only on the "订单下载" type. Each stored request in the "请求" column is turned back into
        /// parameters and sent through RetryApi, where Invoke re-signs it with a new timestamp.
        /// Each reply is parsed into MyTradeList and MyTradeInfo through ParseTrade.
        /// </summary>
        private void ExcuteFailRequest(DataTable dt, DataTable dt2, string type)
        {
            string requestUrl = null;
            if (type == "订单下载")
            {
                foreach (DataRow row in dt.Rows)
                {
                    Dictionary<string, string> dictionary = ZendazoDataCheck.GetDicFromStr(row["请求"].ToString(), "UTF-8");
                    string str = TaobaoJsonRestClient.RetryApi(dictionary, "", "", retryMax, this.secrets, filename, filename_list, null, out requestUrl);
                    downInfoHandler.PostMsg(base.downLoaderInfo, "失败页码重试", this.Operation, step1, requestUrl, str);
                    this.ParseTrade(str, false);
                }
            }
        }

        /// <summary>
        /// The guard mode keeps only the order id and buyer name, and skips the receiver and line
        /// nodes. The full mode maps every order field, runs CombineAddress on each order row, and
        /// writes lines to MyTradeInfo.
        /// </summary>
        private void ParseTrade(string responeXml, bool isGuard)
        {
            if (isGuard)
            {
                DataHelper.ParseXml(responeXml, new Dictionary<string, MappingData>
                {
                    { "purchase_order", new MappingData { mappingDic = _trad_guard, table = MyTradeList } },
                    { "receiver", MappingData.SkipNodeData },
                    { "sub_purchase_order", MappingData.SkipNodeData }
                });
            }
            else
            {
                // Line rows get the parent's "订单编号", which is what GetTradeClient uses to drop the
                // lines of other buyers.
                DataHelper.ParseXml(responeXml, new Dictionary<string, MappingData>
                {
                    { "purchase_order", new MappingData { mappingDic = _trad_mapping, table = MyTradeList, rowAction = dr => DataHelper.CombineAddress(dr) } },
                    { "receiver", new MappingData { mappingDic = _trad_receiver_mapping } },
                    { "sub_purchase_order", new MappingData { mappingDic = _trad_item_mapping, table = MyTradeInfo, parentCopyColumns = new string[] { "订单编号" } } }
                });
            }
        }

        /// <summary>
        /// Reads the order ids recorded in "订单明细_use.txt" and fetches each one with the list
        /// method, passing it as purchase_order_id. Each reply is parsed into the shared tables,
        /// and empty entries are skipped.
        /// </summary>
        private void ReloadDeletedTrades(Dictionary<string, string> req_params)
        {
            int delCount = 0;
            string method, requestUrl;
            req_params.TryGetValue("method", out method);
            foreach (DataRow row in this.GetFailRequest(this.filepath_base + "订单明细_use.txt", out delCount).Rows)
            {
                string str = row["请求"].ToString();
                if (str.Length != 0)
                {
                    req_params["purchase_order_id"] = str;
                    string str2 = TaobaoJsonRestClient.RetryApi(req_params, "", method, retryMax, this.secrets, filename, filename_list, null, out requestUrl);
                    this.ParseTrade(str2, false);
                }
            }
            // The id is removed so the paged list calls that follow are not limited to the last
            // order fetched here.
            req_params.Remove("purchase_order_id");
        }

        /// <summary>
        /// Each mapping table is keyed by the reply's node name, and the value is the column that
        /// receives the node's text.
        /// </summary>
        private readonly static Dictionary<string, string> _trad_guard = new Dictionary<string, string>
        {
            {"id", "订单编号"}, 
            {"distributor_username", "买家会员名"}
        };
        private readonly static Dictionary<string, string> _trad_item_mapping = new Dictionary<string, string>
        {
            { "status", "订单状态" },
            { "id", "子订单编号" },
            { "refund_status", "退款状态" },
            { "num", "购买数量" },
            { "title", "标题" },
            { "adjust_fee", "优惠金额" },
            { "total_fee", "商品支付" },
            { "buyer_payment", "买家实付金额" },
            { "price", "价格" },
            { "sku_outer_id", "#商家编码#外部系统编号" },
            { "item_outer_id", "主编码" },
            { "sku_properties", "商品属性" }
        };
        private readonly static Dictionary<string, string> _trad_mapping = new Dictionary<string, string>
        {
            { "adjust_fee", "优惠金额" },
            { "alipay_no", "支付宝交易号" },
            { "buyer_alipay_no", "买家支付宝账号" },
            { "buyer_obtain_point_fee", "返点积分" },
            { "commission_fee", "支付佣金" },
            { "consign_time", "发货时间" },
            { "created", "订单创建时间" },
            { "distributor_from", "订单来源" },
            { "distributor_payment", "#买家实际支付金额#总金额" },
            { "distributor_username", "买家会员名" },
            { "end_time", "完成时间" },
            { "id", "订单编号" },
            { "invoice_name", "发票抬头" },
            { "logistics_company_name", "物流公司" },
            { "logistics_id", "物流单号" },
            { "memo", "买家留言" },
            { "modified", "修改时间" },
            { "num", "宝贝总数量" },
            { "pay_time", "订单付款时间" },
            { "pay_type", "支付方式" },
            { "point_fee", "买家支付积分" },
            { "post_fee", "买家应付邮费" },
            { "real_point_fee", "买家实际支付积分" },
            { "shipping", "运送方式" },
            { "status", "订单状态" },
            { "supplier_memo", "订单备注" },
            { "title", "店铺名称" },
            { "total_fee", "买家应付货款" }
        };
        private readonly static Dictionary<string, string> _trad_receiver_mapping = new Dictionary<string, string>
        {
            { "name", "收货人姓名" },
            { "phone", "联系电话" },
            { "mobile_phone", "联系手机" },
            { "state", "收货人省份" },
            { "city", "收货人城市" },
            { "district", "收货人地区" },
            { "address", "收货人详细地址" },
            { "zip", "收货人邮编" }
        };
    }
}
