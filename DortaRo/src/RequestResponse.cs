/*
 * Holds the raw request, response and error text of one exchange and also exposes each in a
 * shortened form, produced by StringHelper.SubStringByByteLength with a limit of 2998.
 */
using DortaRo.Common.Helper;

namespace DortaRo
{
    /// <summary>
    /// 请求响应包装
    /// </summary>
    public class RequestResponse
    {
        private string _requeset;
        private string _response;
        private string _errMsg;

        /// <summary>
        /// 请求
        /// </summary>
        public string Requeset
        {
            get { return _requeset; }
            set { _requeset = value; }
        }

        /// <summary>
        /// 响应
        /// </summary>
        public string Response
        {
            get { return _response; }
            set { _response = value; }
        }

        /// <summary>
        /// 获取原始响应
        /// </summary>
        /// <returns></returns>
        public string getOriginalResponse()
        {
            // Returns the same field as the Response getter, with nothing else done to it.
            return _response;
        }

        /// <summary>
        /// 错误消息
        /// </summary>
        public string ErrMsg
        {
            get { return _errMsg; }
            set { _errMsg = value; }
        }

        public string RequesetSub
        {
            // The Sub properties build a new shortened string on every read and never change the
            // stored values.
            get { return StringHelper.SubStringByByteLength(_requeset, 2998); }
        }

        public string ResponseSub
        {
            get { return StringHelper.SubStringByByteLength(_response, 2998); }
        }

        public string ErrMsgSub
        {
            get { return StringHelper.SubStringByByteLength(_errMsg, 2998); }
        }


    }
}
