/*
 * Reads pushed orders waiting on a relay server that is configured per shop row. Each public
 * method takes the relay address from the shop's 中转服务器 column, returns early with an error naming
 * the 平台类型 value when it is empty, and otherwise calls OrderPushMessageRest.InvokeAPI with an
 * operation name and parses the JSON reply. The methods share only the fileRestName log suffix and
 * can be called in any order.
 */
using DortaRo.Common;
using WFPCSBase;
using System.Data;
using DortaRo.Interface.PushMessage.PushMessageUtils;
using DortaRo.Interface.PushMessage.Model;

namespace DortaRo.Interface.PushMessage
{
    ///<summary>
    ///订单推送消息处理类
    ///</summary>
    public class OrderPushMessage : IOrderPushMessage
    {
        /// <summary>
        /// Suffix added to the log file name for every relay call this class makes.
        /// </summary>
        string fileRestName = "同步订单rest";

        #region Rest
        /// <summary>
        /// 获取推送的未处理数量
        /// </summary>
        /// <param name="drShop"></param>
        /// <param name="apiRestParameters"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public int GetOrderRestCount(DataRow drShop, APIRestParameters apiRestParameters, out string errMsg)
        {
            // On success errMsg stays empty; when the address is missing the count returned is 0
            // alongside the message.
            errMsg = string.Empty;
            int intResult = 0;
            string guid = string.Empty;
            string transitServerAddress = drShop["中转服务器"].ToString();
            if (string.IsNullOrEmpty(transitServerAddress))
            {
                errMsg = "请配置【" + drShop["平台类型"].ToString() + "跳转服务器地址!】";
                return intResult;
            }
            // "size" names the relay operation that returns the pending count.
            string strResult = OrderPushMessageRest.InvokeAPI(transitServerAddress, "size", "", apiRestParameters, MessageUtils.getLogFileName(drShop, "同步订单") + fileRestName, out guid);
            // The raw reply is kept in strResult so it can serve as the error text when parsing
            // gives no object.
            APIRestOrderResponse apiOrderResponse = JsonToObject.GetJsonToObject<APIRestOrderResponse>(strResult);
            if (apiOrderResponse != null && apiOrderResponse.success)
            {
                intResult = apiOrderResponse.size;
                int total = 0;
                // total is a string in the reply, so it is parsed here. Example: total "120" and
                // size 50 give 120.
                int.TryParse(apiOrderResponse.total, out total);
                // The larger of the parsed total and size is used. A total that cannot be parsed
                // counts as 0, which leaves size.
                intResult = total >= apiOrderResponse.size ? total : apiOrderResponse.size;
            }
            else
            {
                // A parsed reply with success false supplies the server's msg. A null parse result
                // sets errMsg to the whole raw reply instead.
                if (apiOrderResponse != null && apiOrderResponse.success == false)
                    errMsg = apiOrderResponse.msg;
                else
                    errMsg = strResult;
            }
            return intResult;
        }
        /// <summary>
        /// 获取推送的订单集合
        /// </summary>
        /// <param name="drShop"></param>
        /// <param name="apiRestParameters"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public APIRestOrderResponse GetOrderRestData(DataRow drShop, APIRestParameters apiRestParameters, out string errMsg)
        {
            // Unlike GetOrderRestCount, errMsg is only set for a missing address; relay failures
            // show up in the returned object.
            errMsg = string.Empty;
            string guid = string.Empty;
            string strResult = string.Empty;
            APIRestOrderResponse apiOrderResponse = null;
            string transitServerAddress = drShop["中转服务器"].ToString();
            if (string.IsNullOrEmpty(transitServerAddress))
            {
                errMsg = "请配置【" + drShop["平台类型"].ToString() + "]跳转服务器地址!】";
                return apiOrderResponse;
            }
            // "data" names the relay operation that returns the pending orders themselves.
            strResult = OrderPushMessageRest.InvokeAPI(transitServerAddress, "data", "", apiRestParameters, MessageUtils.getLogFileName(drShop, "同步订单") + fileRestName, out guid);
            apiOrderResponse = JsonToObject.GetJsonToObject<APIRestOrderResponse>(strResult);
            // The success flag is not checked here, so callers must test for null and read success
            // and msg themselves.
            return apiOrderResponse;
        }


        /// <summary>
        /// 获取推送的订单集合
        /// </summary>
        /// <param name="drShop"></param>
        /// <param name="apiRestParameters"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public APIRestOrderList GetOrderRestDataList(DataRow drShop, APIRestParameters apiRestParameters,string mothd, out string errMsg)
        {
            errMsg = string.Empty;
            string guid = string.Empty;
            string strResult = string.Empty;
            // Stays null when the relay address is missing, which is what the caller receives in
            // that case.
            APIRestOrderList apiOrderResponse = null;
            string transitServerAddress = drShop["中转服务器"].ToString();
            if (string.IsNullOrEmpty(transitServerAddress))
            {
                errMsg = "请配置【" + drShop["平台类型"].ToString() + "]跳转服务器地址!】";
                return apiOrderResponse;
            }
            // The operation name comes from the caller unchanged, so one method serves any relay
            // operation whose reply has the APIRestOrderList shape.
            strResult = OrderPushMessageRest.InvokeAPI(transitServerAddress, mothd, "", apiRestParameters, MessageUtils.getLogFileName(drShop, "同步订单") + fileRestName, out guid);
            apiOrderResponse = JsonToObject.GetJsonToObject<APIRestOrderList>(strResult);
            return apiOrderResponse;
        }


        #endregion

    }
}
