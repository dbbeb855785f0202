/*
 * Holds the result of a batch delivery request: response code, order status, error message,
 * request URL, response text and the untouched original response.
 */
namespace DortaRo
{
    public struct DeliveryResultPiLiang
    {
        /// <summary>
        /// 响应标识
        /// </summary>
        public DeliveryResultCodePiLiang resultCode;


        /// <summary>
        /// 状态
        /// </summary>
        public string orderStatus;

        /// <summary>
        /// 错误信息
        /// </summary>
        public string errMsg;

        public string requestUrl;

        public string responeStr;

        private string originalResponseStr;

        /// <summary>
        /// This property only reads and writes the private field. Because this is a struct, a copy
        /// carries its own value of that field.
        /// </summary>
        public string OriginalResponseStr
        {
            set { originalResponseStr = value; }
            get { return originalResponseStr; }
        }
    }
}
