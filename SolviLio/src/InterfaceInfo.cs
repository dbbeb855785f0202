/*
 * Maps each InterfaceUrl value to the remote endpoint that the shown callers pass straight into
 * JsonRestClient.RetryApi.
 */
namespace SolviLio
{
    class InterfaceInfo
    {
        public static string GetUrl(InterfaceUrl info)
        {
            // Any enum value not listed in the switch leaves this empty, so the request would go
            // to an empty address.
            string url = string.Empty;
            switch (info)
            {
                // 订单分页, 订单列表 and 订单详细 fall through to the same order-search endpoint, so those
                // operations differ only in the parameters they send.
                case InterfaceUrl.订单分页:
                case InterfaceUrl.订单列表:
                case InterfaceUrl.订单详细:
                    url = "http://api.paipai.com/deal/sellerSearchDealList.xhtml";
                    break;
                case InterfaceUrl.订单发货:
                    url = "http://api.paipai.com/deal/sellerConsignDealItem.xhtml";
                    break;
                case InterfaceUrl.商品列表:
                    url = "http://api.paipai.com/item/sellerSearchItemList.xhtml";
                    break;
                case InterfaceUrl.商品详细:
                    url = "http://api.paipai.com/item/getItem.xhtml";
                    break;
                case InterfaceUrl.上下架:
                    url = "http://api.paipai.com/item/modifyItemState.xhtml";
                    break;
                case InterfaceUrl.更新库存:
                    url = "http://api.paipai.com/item/modifyItemStock.xhtml";
                    break;
            }
            return url;
        }
    }
}
