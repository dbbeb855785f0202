/*
 * Ships one marketplace order for a shop: it loads the shop's credentials and allowed order
 * statuses from the shop row, asks the platform for the order's current status, and calls a
 * logistics send API only when that status is allowed. DeliveryTrade drives the flow: it calls
 * DeliveryInit while the shared request dictionary is still empty, then CanDelivery, then the send
 * call chosen from the courier and mail type. The request dictionary lives as long as the
 * instance, and each step only overwrites the keys it sets, so entries a step leaves alone carry
 * over into the next request.
 */
using System;
using System.Collections.Generic;
using System.Data;
using DortaRo;
using DortaRo.Common;

namespace ElraTec
{
    public class Delivery : EdbDataCheck, IDelivery
    {
        #region 参数区域

        private const string colName_c = "check";
        private const string colName_s = "状态";

        string app_key;
        string secrets;
        string seller_nick ;
        string session ;
        /// <summary>
        /// Comma-separated statuses for which CanDelivery allows sending; DeliveryInit replaces
        /// this default with the shop row's 单据状态 value whenever that cell is not empty.
        /// </summary>
        string allowedStatus = "WAIT_SELLER_SEND_GOODS";
        /// <summary>
        /// Statuses meaning the goods have already left; CanDelivery reports these as
        /// AlreadyDelivery instead of as a withdrawn order.
        /// </summary>
        string notNeesStatus = "WAIT_BUYER_CONFIRM_GOODS,TRADE_FINISHED";

        /// <summary>
        /// Request parameters shared by every call on this instance; an empty dictionary is what
        /// tells DeliveryTrade that DeliveryInit has not run yet.
        /// </summary>
        private Dictionary<string, string> req_dic = new Dictionary<string, string>();

        #endregion

        #region 填充区域



        public void DeliveryInit(DataRow drShop, string runbatch, out string errmsg)
        {
            errmsg = null;
            base.Set(drShop, "订单发货", runbatch);
            if (!string.IsNullOrEmpty(drShop["单据状态"].ToString()))
            {
                allowedStatus = drShop["单据状态"].ToString();
            }

            // This local dictionary hides the field until the last assignment, so the field only
            // becomes non-empty after the credential check has run.
            Dictionary<string, string> req_dic = Init.InitDeliveryList(drShop);
            req_dic.TryGetValue("secrets", out this.secrets);
            req_dic.TryGetValue("app_key", out this.app_key);
            req_dic.TryGetValue("session", out this.session);

            Check.CheckRight(app_key, secrets, session, "",out errmsg);
            this.req_dic = req_dic;
        }

        #endregion

        #region 其它提货方法区域
        /// <summary>
        /// Returns true only when the fetched status is in allowedStatus; otherwise result carries
        /// the reason. An empty response, an error_response or a missing status node all give
        /// NetworkErr; a status in notNeesStatus gives AlreadyDelivery with no errMsg; any other
        /// status gives OrderwWitdrawn with that status in errMsg. With the default lists,
        /// TRADE_FINISHED gives AlreadyDelivery.
        /// </summary>
        public bool CanDelivery(Dictionary<string, string> req_dic, string tid, DataRow drShop, out DeliveryResult result)
        {
            bool re = false;
            result = new DeliveryResult();

            Trade dr = new Trade();
            // These keys stay in the shared dictionary after the call; DeliveryTrade later
            // overwrites method but leaves fields as it is.
            req_dic["method"] = "taobao.trade.get";
            req_dic["fields"] = "status";
            string resultStr = dr.GetSingleTrade("taobao.trade.get", req_dic, tid, secrets, filename, filename_detail, false);
            result.responeStr = resultStr;

            if (string.IsNullOrEmpty(resultStr))
            {
                result.resultCode = DeliveryResultCode.NetworkErr;
                result.errMsg = "发货出错:获取订单状态失败";
           }
            else if (resultStr.IndexOf("<error_response>") >= 0)
            {
                result.resultCode = DeliveryResultCode.NetworkErr;
                // sub_msg and sub_code carry the detailed reason when the platform sends them;
                // otherwise the top-level msg and code are used.
                if (resultStr.Contains("<sub_msg>"))
                    result.errMsg = "接口调用错误:" + DataHelper.GetNodeText(resultStr, "sub_msg") + DataHelper.GetNodeText(resultStr, "sub_code");
                else
                    result.errMsg = "接口调用错误:" + DataHelper.GetNodeText(resultStr, "msg") + DataHelper.GetNodeText(resultStr, "code");
            }
            else
            {
                result.orderStatus = DataHelper.GetNodeText(resultStr, "status");
                if (result.orderStatus == null)
                {
                    result.resultCode = DeliveryResultCode.NetworkErr;
                    result.errMsg = "接口调用错误:订单状态为空";
                }
               else if (DataHelper.IsAllowedStatus(allowedStatus, result.orderStatus))
                {
                    re = true;
                }
                else
                {
                    if (DataHelper.IsAllowedStatus(notNeesStatus, result.orderStatus))
                    {
                        result.resultCode = DeliveryResultCode.AlreadyDelivery;
                       
                    }
                    else
                    {
                        result.resultCode = DeliveryResultCode.OrderwWitdrawn;
                        result.errMsg="订单实际状态为" + result.orderStatus;
                    }
                }
           }
            return re;
        }

        #endregion

        /// <summary>
        /// 发货
        /// </summary>
        /// <param name="drShop">店铺数据</param>
        /// <param name="drData">行数据</param>
        /// <param name="runbatch">运行批次</param>
        /// <returns>发货结果</returns>
        public DeliveryResult DeliveryTrade(DataRow drShop, DataRow drData, string runbatch)
        {
            DeliveryResult result = new DeliveryResult();
            if (req_dic.Count == 0)
            {
                DeliveryInit(drShop, runbatch, out result.errMsg);//这里初始化掉 
            }


            string orderno = drData["原始编号"].ToString();
            // The out parameter replaces result with the object CanDelivery creates, so anything
            // written to result before this call is not kept.
            if (!CanDelivery(req_dic, orderno, drShop, out result))
            {
                // Copies the refusal message into responeStr, so a caller that reads only
                // responeStr still sees why delivery was refused.
                result.responeStr = result.errMsg;
                return result;
            }


            // Offline send is the default. A courier of 虚拟发货 selects dummy send; otherwise a
            // mailType of 在线下单 selects online send. When both match, the courier check wins.
            string method = "taobao.logistics.offline.send";
            if (drData["快递公司"].ToString() == "虚拟发货")
            {
                method = "taobao.logistics.dummy.send";
            }
            else    if (drData["mailType"].ToString()=="在线下单")
            {
                method ="taobao.logistics.online.send";
            }
            req_dic["tid"] = orderno;//交易号
            req_dic["out_sid"] = drData["快递单号"].ToString();
            // The carrier code sent to the platform comes from the row's btnid column.
            req_dic["company_code"] = drData["btnid"].ToString();
            req_dic["method"] = method;

            // Retries up to the inherited retryMax and logs to the inherited file; the URL that
            // was sent comes back through result.requestUrl.
            string result1 = TaobaoJsonRestClient.RetryApi(req_dic, string.Empty, method, retryMax, secrets, filename, null, null, out result.requestUrl);
            result.responeStr = result1;

            // The raw response is logged before it is judged, so failed sends are logged too.
            downInfoHandler.PostMsg(downLoaderInfo, orderno, Operation, orderno,result.requestUrl,result1);
            // A failed send is reported as OrderwWitdrawn, with its message built the same way as
            // in CanDelivery; an empty response gets its own message.
            if (string.IsNullOrEmpty(result1) || result1.IndexOf("<error_response>") >= 0)
            {
                result.resultCode = DeliveryResultCode.OrderwWitdrawn;
                if (string.IsNullOrEmpty(result1))
                    result.errMsg = "接口调用错误:返回为空";
                else if (result1.Contains("<sub_msg>"))
                    result.errMsg = string.Format("接口调用错误:{0}{1}", DataHelper.GetNodeText(result1, "sub_msg"), DataHelper.GetNodeText(result1, "sub_code"));
                else
                    result.errMsg = string.Format("接口调用错误:{0}{1}", DataHelper.GetNodeText(result1, "msg"), DataHelper.GetNodeText(result1, "code"));
                result.responeStr = result.errMsg; 
               return result;
            }
            else
            { 
                string suc = "true";
                result.resultCode = (suc == "true" ? DeliveryResultCode.OK : DeliveryResultCode.OrderwWitdrawn);
                return result; 
            } 
          
        }
    }
}
