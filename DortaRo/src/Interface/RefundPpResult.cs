/*
 * Holds result types for refund calls. PpRefund_Result has the same error, log and file-path
 * fields as Trade_Result, while RefundPpResult pairs an outcome code with the request URL and raw
 * response text.
 */
namespace DortaRo.Interface
{
    public struct PpRefund_Result
    {
        #region 错误消息

        public string errmsg;

        #endregion

        #region 文件地址

        public string filepath;

        #endregion

        #region 运行日志信息

        public string runmsg;

        #endregion

        #region 保存原始数据

        public string filepath_base;

        #endregion
    }

    public struct RefundPpResult
    {
        public RefundPpResultCode resultCode;
        public string errMsg;
        public string requestUrl;
        public string responeStr;
    }

    public enum RefundPpResultCode
    {
        /// <summary>
        /// Success is 1 and failure is 0, so a default RefundPpResult reads as Refund_Failure.
        /// </summary>
        Refund_Success = 1,
        Refund_Failure = 0,
    }
}
