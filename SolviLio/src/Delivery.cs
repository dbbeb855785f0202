/*
 * Ships one order on the platform after confirming that the order's current state allows it.
 * DeliveryTrade loads credentials from the shop row on first use, keeps them in req_dic and
 * verifies the account with Check.CheckRight. It then asks CanDelivery to fetch the order and
 * classify its dealState, and only then posts the courier name and tracking number. The outcome
 * comes back as a DeliveryResult whose code separates success, failure, not needed and an
 * unexpected state.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DortaRo;
using System.Data;
using DortaRo.Common;
using System.Windows.Forms;
namespace SolviLio
{
    public class Delivery : EdbDataCheck,IDelivery
    {
        private const string colName_c = "check";
        /// <summary>
        /// 订单状态 
        /// </summary>
        private const string colName_s = "状态";
        /// <summary>
        /// Status that lets an order ship. A non-empty 单据状态 on the shop row replaces it in
        /// DeliveryInit.
        /// </summary>
        private string allowedStatus = "DS_WAIT_SELLER_DELIVERY";
        /// <summary>
        /// Statuses that make CanDelivery report 不需要 instead of 异常.
        /// </summary>
        private string notNeesStatus = "DS_WAIT_BUYER_RECEIVE,DS_DEAL_END_NORMAL";
        /// <summary>
        /// Request parameters shared by every DeliveryTrade call and overwritten key by key. An
        /// empty dictionary signals that DeliveryInit has not run yet.
        /// </summary>
        Dictionary<string, string> req_dic = new Dictionary<string, string>();
        private const string method = "post";
        private string secrets;
        private string app_key;
        private string session;
        private string uid;
        /// <summary>
        /// errmsg is always set to null here.
        /// </summary>
        public void DeliveryInit(System.Data.DataRow dr, string runbatch, out string errmsg)
        {
            errmsg = null;
            this.Set(dr, "订单发货", runbatch);
            if (!string.IsNullOrEmpty(dr["单据状态"].ToString()))
            {
                allowedStatus = dr["单据状态"].ToString();
            }
            Dictionary<string, string> dic = Init.InitDelivery(dr);
            dic.TryGetValue("sckey", out secrets);
            dic.TryGetValue("spid", out app_key);
            dic.TryGetValue("token", out session);
            dic.TryGetValue("uin", out uid);
            req_dic = dic;
        }
        public DeliveryResult DeliveryTrade(DataRow drShop, DataRow drData, string runbatch)
        {
            string executepath = Application.ExecutablePath + "\\DeliveryTrade";
            DeliveryResult deliveryResult = new DeliveryResult();
            // Initialisation happens once per instance, so later calls keep the first shop row's
            // credentials and status even if drShop differs.
            if (req_dic.Count == 0)
            {
                DeliveryInit(drShop, runbatch, out deliveryResult.errMsg);
            }
            deliveryResult.resultCode = DeliveryResultCode.成功;
            string errmsg = string.Empty;
            string num_iid = drData["原始编号"].ToString();
            string requestUrl = string.Empty;
            // The paging keys ask for a single record in CanDelivery's lookup. They stay in the
            // dictionary when the shipping request is sent.
            req_dic["method"] = method;
            req_dic["pageSize"] = "1";
            req_dic["pageIndex"] = "1";
            req_dic["listItem"] = "0";
            Check.CheckRight(app_key, secrets, session, uid, executepath, out errmsg);
            if (!string.IsNullOrEmpty(errmsg))
            {
                deliveryResult.errMsg = errmsg;
                deliveryResult.resultCode = DeliveryResultCode.失败;
                return deliveryResult;
            }
            // CanDelivery replaces deliveryResult with its own object. On a false return its code
            // and message are returned as they are; on true its orderStatus is kept and the code
            // is set again below.
            if (! CanDelivery(req_dic, num_iid, out deliveryResult)) return deliveryResult;
            req_dic["dealCode"] = num_iid;
            //快递公司
            req_dic["logisticsName"] = drData["快递公司"].ToString();
            //快递单号
            req_dic["logisticsCode"] = drData["快递单号"].ToString();
            // arriveDays is the current local time plus three days, formatted as yyyy-MM-dd
            // HH:mm:ss.
            req_dic["arriveDays"] = DateTime.Now.AddDays(3).ToString("yyyy-MM-dd HH:mm:ss");
            StringBuilder sbResult = new StringBuilder("");
            // Passing dealCode as KeyName means that if every retry comes back empty, only the
            // deal code is logged rather than all the parameters.
            sbResult.Append(JsonRestClient.RetryApi(req_dic, InterfaceInfo.GetUrl(InterfaceUrl.订单发货), method, this.retryMax, secrets,
                executepath, filename_detail, "dealCode", out requestUrl));
            downInfoHandler.PostMsg(this.downLoaderInfo, drData["原始编号"].ToString(), this.Operation, drData["原始编号"].ToString(), requestUrl, sbResult.ToString());
            if (sbResult.ToString().IndexOf("<errorCode>0</errorCode>") < 0)
            {
                deliveryResult.resultCode = DeliveryResultCode.失败;
                deliveryResult.errMsg = "接口调用错误：" + DataHelper.GetNodeText(sbResult.ToString(), "errorMessage")
                    + DataHelper.GetNodeText(sbResult.ToString(), "errorCode");
                return deliveryResult;
            }
            string tid = DataHelper.GetNodeText(sbResult.ToString(), "dealCode");
            // A success reply must echo the same dealCode; any other value is reported as 异常
            // rather than 成功.
            deliveryResult.resultCode = tid == num_iid ? DeliveryResultCode.成功 : DeliveryResultCode.异常;
            return deliveryResult;
        }
        /// <summary>
        /// The checks run in order: an empty reply, a missing success tag and a missing dealState
        /// each fail. allowedStatus is tested before notNeesStatus, so a status listed in both
        /// still ships.
        /// </summary>
        public bool CanDelivery(Dictionary<string, string> req_dic, string tid, out DeliveryResult result)
        {
            result = new DeliveryResult();

            Trade trade = new Trade();
            Dictionary<string, string> dic = req_dic;
            // The caller's dictionary, paging keys included, is sent as it stands for the
            // single-order lookup.
            string tidResult = trade.GetSingleTrade(method, dic, tid, secrets, filename, filename_detail, false);
            if (string.IsNullOrEmpty(tidResult))
            {
                result.resultCode = DeliveryResultCode.失败;
                result.errMsg = "发货出错:获取订单状态失败";
                return false;
            }
            if (tidResult.IndexOf("<errorCode>0</errorCode>") < 0)
            {
                result.resultCode = DeliveryResultCode.失败;
                result.errMsg = "接口调用错误：" + DataHelper.GetNodeText(tidResult, "errorMessage")
                    + DataHelper.GetNodeText(tidResult, "errorCode");
                return false;
            }
            result.orderStatus = DataHelper.GetNodeText(tidResult, "dealState");
            if (result.orderStatus == null)
            {
                result.resultCode = DeliveryResultCode.失败;
                result.errMsg = "接口调用错误:订单状态为空";
                return false;
            }
            if (DataHelper.IsAllowedStatus(allowedStatus, result.orderStatus))
            {
                return true;
            }
            if (DataHelper.IsAllowedStatus(notNeesStatus, result.orderStatus))
            {
                result.resultCode = DeliveryResultCode.不需要;
                return false;
            }
            result.resultCode = DeliveryResultCode.异常;
            result.errMsg = "订单实际状态为" + result.orderStatus;
            return false;
        }
    }
}
