/*
 * Downloads refund records received by a Taobao seller into a DataTable. GetRefunds loads
 * credentials and the time window through RefundInit, then pages through
 * taobao.refunds.receive.get fifty records at a time. readRefundsXml turns each page's refund
 * nodes into rows and, for each refund, calls taobao.refund.get through XNGetTimeOutMessage to add
 * reminder and timeout data. All rows go into the static RefundsDT table, which is shared by every
 * instance and is the table handed back. Errors from pages and lookups are joined into one message
 * and written to the log.
 */
using DortaRo;
using DortaRo.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ElraTec
{
    /// <summary>
    /// 类名：退货/退款 Order
    /// 功能：查询、插入、更新退货/退款的单信息
    /// 详细：获取退货/退款列表
    /// ====================================================================================
    /// 方法invokeGetBackMoneyMessage(传递参数)、
    /// 方法invokeGetTimeOutMessage（传递参数）
    /// 方法readRefundsXml(返回表体结构)
    /// 表体结构DortaRo.Common.DataSchemas.SetRefundsDt(RefundsDT)
    /// </summary>
    class Refunds : ZendazoDataCheck
    {
        /// <summary>
        /// These fields are filled by RefundInit, and GetRefunds passes them to the API wrappers.
        /// </summary>
        private string appKey = string.Empty;
        private string appSecret = string.Empty;
        private string sessionKey = string.Empty;
        private string startTime = string.Empty;
        private string endTime = string.Empty;
        private string shopId = string.Empty;
        private string fileName2 = string.Empty;       //导出明细文件本地地址
        /// <summary>
        /// Base folder for the paths built by fileTimeD.
        /// </summary>
        private string FilePath = Application.StartupPath;//应用程序文件夹路径
        /// <summary>
        /// Because this table is static, every instance appends to and returns the same table
        /// object. It is passed to DataSchemas.SetRefundsDt at the start of each GetRefunds call.
        /// </summary>
        static DataTable RefundsDT = new DataTable();
        /// <summary>
        /// 获取退货订单：返回XML数据格式
        /// </summary>
        public string invokeGetBackMoneyMessage(string appKey, string appSecret, string sessionKey, string starttime, string endtime, string page_size, string page_no, out string error)
        {
            TaobaoApi news = new TaobaoApi();
            error = "";
            //指定方法名
            string method = "taobao.refunds.receive.get";
            // Filters on modification time between starttime and endtime. total_results is
            // requested alongside the refund fields so the caller can work out how many pages to
            // fetch.
            Dictionary<string, string> addParams = news.Dic(appKey, sessionKey, method);
            //API接口名称
            addParams.Add("fields", "total_results,refund_id, tid, title, buyer_nick, seller_nick, total_fee, status, created, refund_fee, oid, good_status, company_name, sid, payment, reason, desc, has_good_return, modified, order_status");
            addParams.Add("start_modified", starttime);
            addParams.Add("end_modified", endtime);
            addParams.Add("page_size", page_size);
            addParams.Add("page_no", page_no);
            // The log path is keyed by app key under the startup folder.
            string filename = string.Format("{0}\\invokeGetBackMoneyMessageLog_{1}", Application.StartupPath, appKey);
            news.Method = "";
            news.Secrets = appSecret;
            news.MethodName = method;
            news.Filename = filename;
            // Returns the raw response body, and error carries the error text reported by
            // news.body.
            return news.body(addParams, out error);
        }

        /// <summary> 
        /// 获取取消指定交易订单的补偿时间和超时时间。
        /// </summary>
        public string invokeGetTimeOutMessage(string appKey, string appSecret, string sessionKey, string refund_id, out string error)
        {
            TaobaoApi news = new TaobaoApi();
            error = "";
            //指定方法名
            string method = "taobao.refund.get";
            Dictionary<string, string> addParams = news.Dic(appKey, sessionKey, method);
            //API接口名称
            addParams.Add("fields", "refund_remind_timeout");
            addParams.Add("refund_id", refund_id);
            string filename = string.Format("{0}\\invokeGetTimeOutMessageLog_{1}", Application.StartupPath, appKey);
            news.Method = "";
            news.Secrets = appSecret;
            news.MethodName = method;
            news.Filename = filename;
            return news.body(addParams, out error);
        }
        public Dictionary<string, string> RefundInit(DataRow dr, string runbatch)
        {
            // Set runs first. fileName2 and the two base-path names are then built from inherited
            // path fields, and missing dictionary keys leave the matching fields null.
            Set(dr, "退货订单", runbatch);
            fileName2 = filepath + "退货订单明细";
            filename_detail = filepath_base + "退货订单明细";
            filename_list = filepath_base + "退货订单下载";
            Dictionary<string, string> dic = Init.InitRefundList(dr);
            dic.TryGetValue("secrets", out appSecret);
            dic.TryGetValue("app_key", out appKey);
            dic.TryGetValue("session", out sessionKey);
            dic.TryGetValue("shopid", out shopId);
            dic.TryGetValue("startTime", out startTime);
            dic.TryGetValue("endTime", out endTime);
            return dic;
        }

        /// <summary>
        /// 获取退货退款列表信息
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public DataTable GetRefunds(DataRow dr, out string errMsg)
        {
            DataTable dt = null;//表头(新增)
            string err = "";
            StringBuilder str = new StringBuilder();
            RefundInit(dr, null);
            // Starts at 2 so the loop always fetches page 1. After the first parsed page it
            // becomes the last page number plus one. With 120 records at 50 per page, ceil(2.4) is
            // 3, so totalresult becomes 4 and pages 1 to 3 are fetched. With 0 records it becomes
            // 1 and the loop stops.
            int totalresult = 2;//总行数
            int countTot = 0;   //总条数
            DataSchemas.SetRefundsDt(RefundsDT);//退货退款列表(表体)
            string page_size = "50";//交易行数
            for (int page_no = 1; page_no < totalresult; page_no++)
            {
                string response = invokeGetBackMoneyMessage(appKey, appSecret, sessionKey, startTime, endTime, page_size, page_no.ToString(), out err);
                // A failed page is recorded and skipped. If page 1 fails, totalresult stays 2 and
                // no further page is fetched.
                if (!string.IsNullOrEmpty(err))//是否赋值表体如果是空
                {
                    str.Append(err + " | ");
                }
                else
                {
                    // After any parsed page, dt refers to RefundsDT, so it holds the rows of every
                    // page read. It stays null if no page was parsed.
                    dt = readRefundsXml(appKey, appSecret, sessionKey, shopId, response, out err, out countTot);
                    if (!string.IsNullOrEmpty(err))
                    {
                        str.Append("获取超时信息出现异常:" + err + " | ");
                    }
                    // Fires only while totalresult is still 2, that is, on the first parsed page.
                    // When the computed value is itself 2 (1 to 50 records), the loop has already
                    // reached its end.
                    if (totalresult == 2)//只在第一次请求时执行计算一次
                    {
                        Decimal Count = Convert.ToDecimal(countTot);
                        Decimal CountRow = Convert.ToDecimal(page_size);

                        totalresult = Convert.ToInt32(Math.Ceiling(Count / CountRow)) + 1;
                    }
                }
            }//for
            errMsg = str.ToString();
            // The joined errors are written to the error log before returning; the partial table
            // is still returned.
            if (!string.IsNullOrEmpty(errMsg))
            {
                DortaRo.Common.Log.WriteLogs("退货订单", "GetRefunds", "错误日志", errMsg, filepath + "错误日志", false);
            }
            return dt;
        }
        /// <summary>
        /// 解析退货退款列表
        /// </summary>
        private DataTable readRefundsXml(string appKey, string appSecret, string sessionKey, string shopId, string body, out string errMsg, out int countTot)
        {
            errMsg = "";
            // Defaults to 1 when the reply has no total_results, which makes GetRefunds fetch a
            // single page.
            countTot = 1;
            XmlDocument xml = new XmlDocument();
            // LoadXml throws on a body that is not XML, and nothing in this method catches it.
            xml.LoadXml(body);
            XmlNodeList nodelist2 = xml.GetElementsByTagName("refund");
            XmlNodeList nodelist1 = xml.GetElementsByTagName("total_results");
            if (nodelist1.Count > 0)
            {
                countTot = Convert.ToInt32(nodelist1[0].InnerText.ToString());
            }
            foreach (XmlNode node2 in nodelist2)
            {
                DataRow drNew = RefundsDT.NewRow();
                XmlNodeList childNodes = node2.ChildNodes;
                string refund_id = DortaRo.Common.Utils.xmlNodeName(node2, "refund_id");
                drNew["退款单号"] = refund_id;                    //退款单号
                drNew["店铺ID"] = shopId;                        //店铺ID
                drNew["淘宝交易单号"] = DortaRo.Common.Utils.xmlNodeName(node2, "tid");      //tid
                drNew["子订单号"] = DortaRo.Common.Utils.xmlNodeName(node2, "oid");        //订单编号
                drNew["交易总金额"] = DortaRo.Common.Utils.xmlNodeName(node2, "total_fee");   //交易总金额
                drNew["买家昵称"] = DortaRo.Common.Utils.xmlNodeName(node2, "buyer_nick");   //买家昵称
                drNew["卖家昵称"] = DortaRo.Common.Utils.xmlNodeName(node2, "seller_nick");   //卖家昵称
                DateTime created;
                // Unparseable created or modified values leave those columns unset instead of
                // failing the row.
                if (DateTime.TryParse(DortaRo.Common.Utils.xmlNodeName(node2, "created"), out created))
                {
                    drNew["退款申请时间"] = created;
                }
                DateTime modified;
                if (DateTime.TryParse(DortaRo.Common.Utils.xmlNodeName(node2, "modified"), out modified))
                {
                    drNew["更新时间"] = modified;//更新时间
                }
                drNew["订单交易状态"] = DortaRo.Common.Utils.xmlNodeName(node2, "order_status");//订单交易状态
                drNew["退款状态"] = DortaRo.Common.Utils.xmlNodeName(node2, "status");//退款状态：WAIT_SELLER_AGREE等待卖家同意
                drNew["货物状态"] = DortaRo.Common.Utils.xmlNodeName(node2, "good_status");//货物状态：BUYER_NOT_RECEIVED买家未收到货
                drNew["买家是否需要退货"] = DortaRo.Common.Utils.xmlNodeName(node2, "has_good_return");//true买家需要退货，false不需要退货
                drNew["退还金额"] = DortaRo.Common.Utils.xmlNodeName(node2, "refund_fee");//退还金额
                drNew["支付给卖家的金额"] = DortaRo.Common.Utils.xmlNodeName(node2, "payment");//支付给卖家的金额
                drNew["退款原因"] = DortaRo.Common.Utils.xmlNodeName(node2, "reason");//退款原因
                drNew["退款说明"] = DortaRo.Common.Utils.xmlNodeName(node2, "desc");//退款说明
                drNew["商品标题"] = DortaRo.Common.Utils.xmlNodeName(node2, "title");//商品标题
                // The timeout lookup runs under a lock on this instance, so concurrent calls on
                // one object make these requests one at a time.
                lock (this)
                {
                    Console.WriteLine("开始读取退货订单超时结构信息 " + refund_id);
                    string errMsg2 = "";
                    XmlNode node = XNGetTimeOutMessage(appKey, appSecret, sessionKey, refund_id, out errMsg2);
                    // Only the most recent non-empty lookup error survives in errMsg.
                    if (!string.IsNullOrEmpty(errMsg2)) { errMsg = errMsg2; }
                    // A null node, meaning the reply had no refund_remind_timeout, leaves the
                    // three timeout columns unset.
                    if (node != null)
                    {
                        drNew["提醒的类型"] = DortaRo.Common.Utils.xmlNodeName(node, "remind_type");//提醒的类型
                        drNew["是否存在超时"] = DortaRo.Common.Utils.xmlNodeName(node, "exist_timeout");//是否存在超时
                        DateTime timeout;
                        if (DateTime.TryParse(DortaRo.Common.Utils.xmlNodeName(node, "timeout"), out timeout))
                            drNew["超时时间"] = timeout;
                    }
                }
                // The row is added whether or not the timeout lookup succeeded.
                RefundsDT.Rows.Add(drNew);
            }
            return RefundsDT;
        }
        /// <summary>
        /// 获取取消指定交易订单的拍下减库存接口
        /// </summary>
        /// <param name="appKey"></param>
        /// <param name="appSecret"></param>
        /// <param name="sessionKey"></param>
        /// <param name="refund_id"></param>
        /// <param name="err"></param>
        public XmlNode XNGetTimeOutMessage(string appKey, string appSecret, string sessionKey, string refund_id, out string err)
        {
            err = "";
            //获取超时时间
            XmlNode node = null;
            string body = string.Empty;
            body = invokeGetTimeOutMessage(appKey, appSecret, sessionKey, refund_id, out err);
            // A substring test guards the parse. Any reply without that text, error replies
            // included, yields null without being parsed.
            if (body.Contains("refund_remind_timeout"))
            {
                XmlDocument xml2 = new XmlDocument();
                xml2.LoadXml(body);
                // The // path picks the first refund_remind_timeout element anywhere in the reply.
                node = xml2.SelectSingleNode("//refund_remind_timeout");
            }
            return node;
        }
        /// <summary>
        /// Edb采集器路径
        /// </summary>
        public string fileTimeD()
        {
            // Builds a folder path under the startup folder, using today's date in yyyyMMdd form.
            // It ends with a separator so a file name can be appended.
            string day = DateTime.Now.ToString("yyyyMMdd");
            return FilePath + "\\DownPro\\" + day + "\\退货订单\\uploadfile\\";
        }
        /// <summary>
        /// 毫秒日期时分秒
        /// </summary>
        /// <returns></returns>
        private string fileTimeF()
        {
            // Local time down to ten-thousandths of a second, with no separators.
            return DateTime.Now.ToString("yyyyMMddHHmmssffff");
        }
        /// <summary>
        /// 转换淘宝日期格式
        /// </summary>
        /// <param name="dateTime"></param>
        /// <returns></returns>
        private static string DateTimeGSH(string dateTime)
        {
            // Splits on spaces, dropping empty pieces, and keeps only the first two. Repeated
            // spaces between date and time collapse to one, and any later token is dropped. At
            // least two tokens are expected.
            string[] sArray = dateTime.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);//删除空的
            DateTime cr = new DateTime();
            // Returns null when those two pieces do not parse as a date and time; otherwise it
            // returns the joined text, not a DateTime.
            if (!DateTime.TryParse(sArray[0] + " " + sArray[1], out cr))
            {
                return null;
            }
            else
                return sArray[0] + " " + sArray[1];
        }
    }
}
