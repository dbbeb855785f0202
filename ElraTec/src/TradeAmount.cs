/*
 * Collects amount details for one shop's orders in a time window into FinancialDT. GetFinancial
 * calls AmountInit to load keys, shop ID, time range and status from the configuration row. It
 * then pages through taobao.trades.sold.get with invokeGetOrderNum to list order IDs. For each ID
 * it calls GetOrderMessageByTid, which fetches taobao.trade.amount.get through
 * invokeGetorderMessage and appends one row per order line. Replies are parsed as XML, and
 * per-call errors are joined into one message that is logged and returned through errMsg together
 * with the rows collected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
using System.Xml;
using DortaRo.Common;
using DortaRo;
using Zendazo.TaoBao.FenXiao;

namespace ElraTec
{
    /// <summary>
    /// 获取账务信息
    /// </summary>
   internal class TradeAmount : DortaRo.ZendazoDataCheck
    {
        /// <summary>
        /// 账目数据财务表
        /// </summary>
        private DataTable FinancialDT = new DataTable();

        #region 淘宝信息
        /// <summary>
        /// 淘宝授权Appkey
        /// </summary>
        private string appKey = string.Empty;

        /// <summary>
        /// 淘宝授权Appsecret
        /// </summary>
        private string appSecret = string.Empty;

        /// <summary>
        /// sessionkey
        /// </summary>
        private string sessionKey = string.Empty;
        #endregion

        #region ERP系统信息
        /// <summary>
        /// 登录账号
        /// </summary>
        private string wfpuser =string.Empty ;

        /// <summary>
        /// ERP数据库名
        /// </summary>
        private string dbname = string.Empty;

        /// <summary>
        /// 店铺ID
        /// </summary>
        private string shopid = string.Empty;
        #endregion

        #region 账务查找时间
        /// <summary>
        /// 开始查找时间
        /// </summary>
        private string startTime = string.Empty;

        /// <summary>
        /// 结束查找时间
        /// </summary>
        private string endTime = string.Empty;
        #endregion

        #region 查找状态
        /// <summary>
        /// 查找状态
        /// </summary>
        private string status = string.Empty;
        #endregion

        /// <summary>
        /// 错误订单ID记录文件名称
        /// </summary>
        private string fileName2 = string.Empty;

        /// <summary>
        /// 账务信息配置
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="runbatch"></param>
        /// <returns></returns>
        #region 参数赋值
        public Dictionary<string, string> AmountInit(DataRow dr, string runbatch)
        {
            // Called before the lines below build file names from the base-class filepath and
            // filepath_base.
            Set(dr,"账务信息", runbatch);//账务订单下载

            fileName2 = filepath + "账务订单明细"; //错误订单ID记录文件名称
            filename_detail = filepath_base + "账务订单明细"; //记录线程日志
            filename_list = filepath_base + "账务订单下载"; //记录线程日志
            #region 查询授权信息
            // A key missing from this dictionary leaves the matching field null, since TryGetValue
            // assigns null on a miss. wfpuser and dbname are not filled here.
            Dictionary<string, string> dictionary = Init.InitAmountList(dr) ;
            dictionary.TryGetValue("secrets", out appSecret);
            dictionary.TryGetValue("app_key", out appKey);
            dictionary.TryGetValue("session", out sessionKey);
            dictionary.TryGetValue("shopid", out shopid);
            dictionary.TryGetValue("startTime", out startTime);
            dictionary.TryGetValue("endTime", out endTime);
            dictionary.TryGetValue("orderStatus", out status);

            return dictionary;
            #endregion
        }
        #endregion

        /// <summary>
        /// 实现获取金额账目的业务逻辑
        /// </summary>
        /// <param name="dr">配置信息</param>
        /// <param name="errMsg">异常信息</param>
        /// <returns>返回金额账目表</returns>
        public DataTable GetFinancial(DataRow dr, out string errMsg)
        {
            StringBuilder strreason = new StringBuilder();
            // Reloads keys, time range and status on every call; runbatch is passed as null.
            AmountInit(dr,null);
            

            //第一次默认关闭，第二次查找出总共的记录数以便根据每页记录数来计算总页数
            int pagecount = 2;
            int m_TotalRecords = 0;
            string pageSize = string.Empty;

            // FinancialDT is a field kept across calls, so a repeat call clears its rows and
            // columns before the schema is built again. Without this, rows from the previous call
            // would be returned a second time.
            if (FinancialDT.Columns.Count >0)
            {
                FinancialDT.Clear();
                FinancialDT.Columns.Clear();
                FinancialDT.Dispose();
            }

            //初始化账目数据表结构
            DataSchemas.FinancialDT(FinancialDT);


            pageSize = "100";           //配置每页多少条记录
            // pagecount starts at 2, so only page 1 runs until the first listed tid sets the real
            // bound. Example: 250 total records at 100 per page give Math.Ceiling(2.5) = 3, plus 1
            // makes 4, so pages 1 to 3 are read. If page 1 fails or lists no tid, the bound stays
            // 2 and the loop ends after page 1.
            for (int page = 1; page < pagecount; page++)
            {
               //首先根据时间搜索相关记录
                //page_size: 每页记录数
                //page_no: 当前页
                string reponse = invokeGetOrderNum(sessionKey, appKey, appSecret, startTime, endTime, "tid", status, pageSize, page.ToString(), out errMsg);

                // A failed page is recorded and skipped. errMsg is overwritten by every call, so
                // messages are kept in strreason instead.
                if (!string.IsNullOrEmpty(errMsg))
                {
                    strreason.Append(errMsg + " | ");
                    continue;
                }

                XmlDocument xmldoc = new XmlDocument();
                // With no resolver, the parser does not fetch external DTDs or entities that the
                // reply might reference.
                xmldoc.XmlResolver = null;
                // Nothing in this method catches a reply that is not XML or lacks total_results.
                // LoadXml, or reading InnerText of the null node, throws out of GetFinancial.
                xmldoc.LoadXml(reponse);
                m_TotalRecords = int.Parse(xmldoc.SelectSingleNode("//total_results").InnerText);
                
                // The list request asked only for tid, so the text of each matched element is used
                // as an order ID, at whatever depth it appears.
                XmlNodeList nodelist = xmldoc.SelectNodes("//tid");

                //根据订单列表获取订单金额信息
                if (nodelist.Count > 0)
                {
                    for (int index = 0; index < nodelist.Count; index++)
                    { 
                        // Each call appends its rows to FinancialDT directly. A failure there is
                        // logged and the loop moves on to the next ID.
                        GetOrderMessageByTid(sessionKey, appKey, appSecret,nodelist[index].InnerText,out errMsg);

                        if (!string.IsNullOrEmpty(errMsg))
                        {
                            strreason.Append("获取超时信息出现异常:" + errMsg + " | ");
                        }

                        if (pagecount == 2)
                        {
                            //计算出总页数         
                            decimal ct = Convert.ToDecimal(m_TotalRecords);       //还可计算信息的函数如:Math.Ceiling(ct);
                            decimal page1 = Convert.ToDecimal(pageSize);
                            // The +1 turns the page count into the exclusive bound of the for
                            // loop. With 100 or fewer records the bound stays 2, so the test on
                            // pagecount keeps passing but the result does not change.
                            pagecount = Convert.ToInt32(Math.Ceiling(ct / page1)) + 1; //换取一个比较大于表达式的最小整数，如3.2得到4         

                        }
                    }
                }
                else
                {
                    continue;
                }

                

            }       //循环获取交易订单列表

            // Each part of the returned message ends in " | ", and empty means every call
            // succeeded. Rows collected before a failure are returned either way.
            errMsg = strreason.ToString();
            if(!string.IsNullOrEmpty(errMsg))
            DortaRo.Common.Log.WriteLogs("账务信息", "GetFinancial", "错误日志", errMsg, filepath + "错误日志", false);

            return FinancialDT;
        }

        /// <summary>
        /// 查询成功订单接口请求
        /// </summary>
        /// <param name="sessionKey">sessionKey</param>
        /// <param name="api_key">api_key</param>
        /// <param name="secrets">secrets</param>
        /// <param name="starttime">开始时间</param>
        /// <param name="endtime">结束时间</param>
        /// <param name="para">返回请求字段</param>
        /// <param name="status">订单状态：WAIT_SELLER_SEND_GOODS=等待卖家发货（包括部分发货）。SELLER_CONSIGNED_PART=卖家部分发货。TRADE_NO_CREATE_PAY ＝没有创建支付宝交易 。WAIT_BUYER_PAY＝等待买家付款（针对分阶段货到付款交易）TRADE_CLOSED=付款方式为款到发货时，一笔交易中的商品全部退款后，可以获取到此状态 TRADE_REFUNDING=退款中（需要返回订单可退状态时） TRADE_BUYER_SIGNED= 货到付款交易买家已签收货物 facepage=1表示仅获取二面单交易，0表示非二面单交易，不填表示全部交易</param>
        /// <param name="page_size">每页显示记录数</param>
        /// <param name="page_no">页号</param>
        /// <param name="error">error</param>
        /// <returns></returns>
        public string invokeGetOrderNum(string sessionKey, string api_key, string secrets, string starttime, string endtime, string para, string status, string page_size, string page_no, out string error)
        {

            TaobaoApi post = new TaobaoApi();
            error = "";
            string MethodName = "taobao.trades.sold.get";
            
            // The app key sent is the appKey field set by AmountInit. The api_key argument only
            // names the log file.
            Dictionary<string, string> paramDic = post.Dic(appKey, sessionKey, MethodName);
            
            // All request parameters go into paramDic before the sign is computed from it and
            // added last.
            paramDic.Add("fields", para);
            paramDic.Add("start_created",starttime);
            paramDic.Add("end_created", endtime);
            paramDic.Add("status", status);
            paramDic.Add("page_size", page_size);
            paramDic.Add("page_no",page_no);

            string sign = EncryptUtil.Signature(paramDic, secrets,"sign");
            paramDic.Add("sign",sign);
           
            // Each app key gets its own log file under the startup folder.
            string filename = string.Format(@"{0}\invokeGetOrderNumLog_{1}", System.Windows.Forms.Application.StartupPath, api_key);
            post.Method ="";
            post.Secrets = secrets;
            post.MethodName = MethodName;
            post.Filename = filename;
           string response = post.body(paramDic, out error);

            return response;

        }

         /// <summary>
        /// 通过成功订单Tid，获取订单信息
        /// </summary>
        /// <param name="sessionKey">sessionKey</param>
        /// <param name="api_key">api_key</param>
        /// <param name="secrets">secrets</param>
        /// <param name="tid">订单ID</param>
        /// <param name="error">错误信息</param>
        /// <returns></returns>
        public string invokeGetorderMessage(string sessionKey, string api_key, string secrets, string tid, out string error)
        {
            TaobaoApi post = new TaobaoApi();
            error = "";
            string MethodName = "taobao.trade.amount.get";
            Dictionary<string, string> paramDic = post.Dic(appKey, sessionKey, MethodName);
            // Requests trade-level amounts plus promotion_details and order_amounts.
            // GetOrderMessageByTid reads these as promotion_detail and order_amount nodes.
            paramDic.Add("fields", "buyer_cod_fee,seller_cod_fee ,express_agency_fee ,tid,alipay_no,created ,pay_time ,end_time ,total_fee ,post_fee,cod_fee ,payment ,commission_fee ,buyer_obtain_point_fee,promotion_details ,order_amounts");
            paramDic.Add("tid", tid);
            string sign = EncryptUtil.Signature(paramDic, secrets,"sign");
            paramDic.Add("sign", sign);
            string filename = string.Format(@"{0}\invokeGetorderMessage{1}", System.Windows.Forms.Application.StartupPath, api_key);
           
            post.Method = "";
            post.Secrets = secrets;
            post.MethodName = MethodName;
            post.Filename = filename;
            string response = post.body(paramDic, out error);

            return response;
        }


       /// <summary>
       /// 根据TradeId 获取订单金额明细
       /// </summary>
       /// <param name="sessionKey"></param>
       /// <param name="api_key"></param>
       /// <param name="secrets"></param>
       /// <param name="tid"></param>
       /// <param name="error"></param>
        public void GetOrderMessageByTid(string sessionKey, string api_key, string secrets, string tid, out string error)
        {
            //首先加载响应结果为xmldocument以便获取结点值
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            string tidresponse = string.Empty;

            // The lock lets only one thread at a time run this object's request. Parsing and row
            // writes below run outside it.
            lock (this) { 
                tidresponse= invokeGetorderMessage(sessionKey, api_key, secrets, tid, out error); 
            }

            // A transport error returns before parsing, so no row is added for this order.
            if (!string.IsNullOrEmpty(error))
            {
                return;
            }

            // An empty or non-XML response is handed back as an error, so the caller logs it and goes on.
            try
            {
                doc.LoadXml(tidresponse);
            }
            catch (XmlException ex)
            {
                error = ex.Message;
                return;
            }

            // order_amount nodes decide how many rows are added. topnode holds the trade-level
            // fields copied into every row, and promotion_detail nodes are paired with rows by
            // index.
            XmlNodeList xnlorderdetail = doc.SelectNodes("//order_amount");
            XmlNodeList xnlpromotion = doc.SelectNodes("//promotion_detail");
            XmlNode topnode = doc.SelectSingleNode("//trade_amount");

            //循环迭代获取订单主体及明细
            #region 订单信息
            for (int i = 0; i < xnlorderdetail.Count; i++)
            {
                // Each order line becomes one row, so a reply without order_amount adds nothing
                // even when trade_amount is present.
                DataRow drtmp = FinancialDT.NewRow();
                #region 订单主信息
                // Header values sit in a try with an empty catch. A failure while filling them
                // leaves the remaining header columns unset, and the row is still added with its
                // line fields.
                try
                {
                    drtmp["Objpy"] = this.shopid;
                    drtmp["Objexplain"] = Utils.xmlNodeName(topnode, "tid");
                    drtmp["AM0069"] = Utils.xmlNodeName(topnode, "buyer_cod_fee");
                    drtmp["AM0070"] = Utils.xmlNodeName(topnode, "seller_cod_fee");
                    drtmp["AM0071"] = Utils.xmlNodeName(topnode, "express_agency_fee");
                    drtmp["AC0101"] = Utils.xmlNodeName(topnode, "alipay_no");

                    // Times go through check, so an empty or unparsable value leaves the column
                    // untouched instead of throwing.
                    check(topnode, "created", drtmp, "AQ0026");
                    check(topnode, "pay_time", drtmp, "AQ0027");
                    check(topnode, "end_time", drtmp, "AQ0028");

                    drtmp["AM0072"] = Utils.xmlNodeName(topnode, "total_fee");
                    drtmp["AM0073"] = Utils.xmlNodeName(topnode, "post_fee");
                    drtmp["AM0074"] = Utils.xmlNodeName(topnode, "cod_fee");
                    drtmp["AM0075"] = Utils.xmlNodeName(topnode, "payment");
                    drtmp["AM0076"] = Utils.xmlNodeName(topnode, "commission_fee");
                    drtmp["AI0060"] = Utils.xmlNodeName(topnode, "buyer_obtain_point_fee");
                }
                catch
                {}
                #endregion

                #region 订单明细信息
                // Line fields are outside the try, so a failing assignment here, such as a column
                // missing from the schema, throws out of this method and up through GetFinancial.
                drtmp["AC0102"] = Utils.xmlNodeName(xnlorderdetail[i], "oid");
                drtmp["EM0945"] = Utils.xmlNodeName(xnlorderdetail[i], "payment");   //实付金额
                drtmp["EC0155"] = Utils.xmlNodeName(xnlorderdetail[i], "title");
                drtmp["AC0103"] = Utils.xmlNodeName(xnlorderdetail[i], "sku_properties_name");
                drtmp["EI0734"] = Utils.xmlNodeName(xnlorderdetail[i], "num");
                drtmp["AM0024"] = Utils.xmlNodeName(xnlorderdetail[i], "price");
                drtmp["AC0105"] = Utils.xmlNodeName(xnlorderdetail[i], "num_iid");
                drtmp["AC0106"] = Utils.xmlNodeName(xnlorderdetail[i], "sku_id");

                //优惠信息
                drtmp["AC0104"] = Utils.xmlNodeName(xnlorderdetail[i], "promotion_name");
                drtmp["AM0077"] = Utils.xmlNodeName(xnlorderdetail[i], "adjust_fee");
                // Promotion fields are matched by position. Example: 3 lines with 1
                // promotion_detail fill AM0023 and AC0107 on the first line only. The values are
                // read from the promotion_detail node.
                if (xnlpromotion.Count > i)
                {
                    drtmp["AM0023"] = Utils.xmlNodeName(xnlpromotion[i], "discount_fee");
                    drtmp["AC0107"] = Utils.xmlNodeName(xnlpromotion[i], "gift_item_name");
                }
                #endregion

                // The row joins the table only after all its columns are set.
                FinancialDT.Rows.Add(drtmp);
            }
            #endregion
        }

        /// <summary>
        /// 节点值检测，用于检测出xml节点值并写入到datarow中（时间转化）
        /// </summary>
        /// <param name="XNTop"></param>
        /// <param name="element"></param>
        /// <param name="DR"></param>
        /// <param name="column"></param>
        private static void check(XmlNode XNTop, string element, DataRow DR, string column)
        {
            // The column is written only when the node text parses as a date. Otherwise the column
            // keeps whatever value the row already had.
            DateTime dtval = new DateTime();

            if (DateTime.TryParse(Utils.xmlNodeName(XNTop, element), out dtval))
            {
                DR[column] = dtval;
            }
        }

    }
}
