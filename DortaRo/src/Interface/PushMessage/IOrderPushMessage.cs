using System.Data;
using DortaRo.Interface.PushMessage.Model;
namespace DortaRo.Interface.PushMessage
{
    /// <summary>
    /// Pulls order-change notifications through polling rather than through the registered
    /// callback.
    /// </summary>
    public interface IOrderPushMessage
    {
        #region READ
        /// <summary>
        /// READ消息：获取注册订单订阅变更通知的记录总数，
        /// 根据获取到的总数，可以避免过多无效的消息增量拉取。 
        /// 示例：GET https://api-sbx.wish.com/api/v2/order/get-restime-count?days=2016-08-20T20:44:44Z 开放接口传参通用。
        /// </summary>
        int GetOrderRestCount(DataRow drShop,APIRestParameters apiRestParameters, out string errMsg);

        /// <summary>
        /// READ消息：获取注册订单订阅变更通知的消息列表 传入start和limit，每次最多返回100条。
        /// GET https://api-sbx.wish.com/api/v2/order/get-restime ?start=0&limit=100 开放接口传参通用。
        /// 配置参数中包括注册的https通知地址
        /// </summary>
        APIRestOrderResponse GetOrderRestData(DataRow drShop, APIRestParameters apiRestParameters, out string errMsg);
        #endregion

        #region Update status of a merchant notice
        /// <summary>
        /// READ消息：更新消息状态 
        /// 示例：GET https://api-sbx.wish.com/api/v2/order/get-restime ?start=0&limit=100 开放接口传参通用。
        /// 配置参数中包括注册的https通知地址
        /// </summary>
        APIRestOrderList GetOrderRestDataList(DataRow drShop, APIRestParameters apiRestParameters, string mothd, out string errMsg);
        #endregion
    }
}
