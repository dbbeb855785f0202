/*
 * Value type holding one delivery call's result code, order status, error, request URL and
 * responses.
 */
namespace DortaRo
{
    public struct DeliveryResult
    {
        public DeliveryResultCode resultCode;
        public string orderStatus;
        public string errMsg;
        public string requestUrl;
        public string responeStr;

        private string oriRsStr;
        public string OriginalResponseStr { get => oriRsStr; set => oriRsStr = value; }

    }

}
