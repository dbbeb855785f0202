/*
 * Ships distributor orders through the REST API after checking each order's live status.
 * DeliveryTrade builds the request dictionary through DeliveryInit only while req_dic is empty,
 * then keeps it. For each order it asks CanDelivery for the current status through the td Trade
 * helper, picks a send method from the data row and sends with TaobaoJsonRestClient.Invoke. Every
 * step writes into the same req_dic, so keys such as method and tid are overwritten for each order
 * rather than rebuilt.
 */
using DortaRo;
using DortaRo.Common;
using System;

using System.Collections.Generic;
using System.Data;

namespace Zendazo.TaoBao.FenXiao
{
   
    public class Delivery : DortaRo.ZendazoDataCheck, IDelivery
    {
        private const string colName_c = "check";
        private const string colName_s = "状态";
        private string secrets;
        private string app_key;
        private string session;

        /// <summary>
        /// Loads the shop's request parameters and copies the credentials into fields, because
        /// Invoke signs with this.secrets. errmsg is reset first and then receives whatever
        /// Check.CheckRight reports, so an empty errmsg means the credentials passed.
        /// </summary>
        public Dictionary<string, string> DeliveryInit(DataRow drShop, string runbatch,out string errmsg)
        {
            errmsg = "";
            this.Set(drShop, "订单发货", runbatch);
            Dictionary<string, string> dic = Init.InitDeliveryList(drShop);
            dic.TryGetValue("secrets", out secrets);
            dic.TryGetValue("app_key", out app_key);
            dic.TryGetValue("session", out session);
            // The seller nick argument is passed as "" here, unlike in Trade, where seller_nick is
            // checked too.
            Check.CheckRight(this.app_key, this.secrets, this.session, "", out errmsg);

            return dic;
        
        }

        /// <summary>
        /// Returns true only when the status query succeeds and the status is in allowedStatuses. A
        /// failed query or an error reply gives Except with errMsg set; a status that is not
        /// allowed gives Ignore with errMsg left unset.
        /// </summary>
        public Boolean CanDelivery(Dictionary<string, string> req_dic, string tid, string allowedStatuses, out DeliveryResult result)
        {
            result = new DeliveryResult();
            //通过API查询该订单状态
            req_dic["method"] = "taobao.fenxiao.orders.get";

            req_dic["fields"] = "status";

            // td is not set up anywhere in this class, so its GetSingleTrade takes the signing key
            // from a "secrets" entry in req_dic when one exists, and removes that entry. It also
            // adds purchase_order_id = tid for this call and removes it afterwards.
            String orderInfo = td.GetSingleTrade("taobao.fenxiao.orders.get", req_dic, tid, false);

            if (String.IsNullOrEmpty(orderInfo))
            {
                result.resultCode = DeliveryResultCode.Except;
                result.errMsg = "发货出错:获取订单状态失败";
                return false;
            }

            if (orderInfo.IndexOf("<error_response>") > -1)
            {
                result.resultCode = DeliveryResultCode.Except;
                result.errMsg = orderInfo;
                return false;
            }

            result.orderStatus = DataHelper.GetNodeText(orderInfo, "status");


            // A reply without a status node is treated as an error, and the raw reply is kept as
            // the message.
            if (result.orderStatus == null)
            {
                result.resultCode = DeliveryResultCode.Except;
                result.errMsg = orderInfo;
                return false;
            }

           
            if (!DataHelper.IsAllowedStatus(allowedStatuses, result.orderStatus))
            {
                result.resultCode = DeliveryResultCode.Ignore;
                return false;
                
            }

            return true;
        }

        /// <summary>
        /// 物流订单发货
        /// </summary>
        /// <param name="drShop"></param>
        /// <param name="drData"></param>
        /// <returns></returns>
        public DeliveryResult DeliveryTrade(DataRow drShop, DataRow drData, String runbatch)
        {
            DeliveryResult result = new DeliveryResult();
            // The dictionary is built only once per instance; later orders reuse it and skip the
            // credential check.
            if (this.req_dic.Count == 0)
            {
                this.req_dic = this.DeliveryInit(drShop, runbatch, out result.errMsg);
               
            }
            // When req_dic was already filled, errMsg is still unset here, so this branch only
            // fires on an init failure in this call.
            if (!string.IsNullOrEmpty(result.errMsg))
            {
                result.resultCode = DeliveryResultCode.Except;
                result.responeStr = result.errMsg;
                return result;
            }
            String tid = drData["原始编号"].ToString();

            // CanDelivery replaces result, so on this path responeStr copies the new errMsg, which
            // is unset for Ignore.
            if (!CanDelivery(this.req_dic, tid, drShop["单据状态"].ToString(), out result))
            {
                result.responeStr = result.errMsg;
                return result;
            }

           

            String method = "taobao.logistics.offline.send";
            // The courier check comes first, so a "虚拟发货" row uses the dummy send even when
            // mailType is "在线下单"; any other row falls back to the offline send.
            if (drData["快递公司"].ToString() == "虚拟发货")
            {
                method = "taobao.logistics.dummy.send";
            }
            else if (drData["mailType"].ToString() == "在线下单")
            {
                method = "taobao.logistics.online.send";
            }

            //通过API发货
            req_dic["tid"] = tid;
            req_dic["out_sid"] = drData["快递单号"].ToString();
            req_dic["company_code"] = drData["btnid"].ToString();
            req_dic["method"] = method;

            // This is a single signed attempt without RetryApi. An empty reply from a failed
            // request has no error tag, so it reaches the is_success check and ends as Fail.
            String response = TaobaoJsonRestClient.Invoke(req_dic, string.Empty, method, this.secrets, filename, out result.requestUrl);

            result.responeStr = response;
            if (response.IndexOf("<error_response>") > -1)
            {
                result.resultCode = DeliveryResultCode.Fail;
                result.errMsg = response;
                return result;
            }

            string isSuccess = DataHelper.GetNodeText(response, "is_success");
            // Only the exact text "true" counts as success; a missing node or any other value
            // gives Fail.
            result.resultCode = isSuccess == "true" ? DeliveryResultCode.Sucess : DeliveryResultCode.Fail;

            return result;
        }

        private readonly Init init = new Init();
        private Dictionary<string, string> req_dic = new Dictionary<string, string>();
        private Trade td = new Trade();

    }
}
