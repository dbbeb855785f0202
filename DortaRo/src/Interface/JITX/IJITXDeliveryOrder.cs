/*
 * Declares the contract for downloading JITX delivery orders for one shop account row, filtered by
 * a status string, and for splitting that download into pages given as a start-index-to-end-index
 * map. Trade_Result comes back from the download through an out parameter and carries the error
 * message, run log and file paths.
 */
using System.Collections.Generic;
using System.Data;

namespace DortaRo.Interface.JITX
{
    public interface IJitXDeliveryOrder
    {
        #region 分页处理
        /// <summary>
        /// 获取每个分页的开始索引和结束索引
        /// </summary>
        /// <param name="dr">店铺账户信息</param>
        /// <param name="errmsg">错误消息</param>
        /// <returns></returns>
        Dictionary<int, int> GetJITXPageSplit(DataRow dr, out string errmsg,string status);
        #endregion

        #region JITX 发货单下载
        /// <summary>
        /// JITX 发货单下载
        /// </summary>
        /// <param name="dr">店铺账户表 一行</param>
        /// <param name="arg_out">返回多方结果信息</param>
        /// <param name="runbatch">处理批次号</param>
        /// <returns></returns>
        DataSet GetJITXTrade(DataRow dr, out Trade_Result arg_out, string runbatch, string status);

        #endregion
    }
}

namespace DortaRo
{
    /// <summary>
    /// All fields are public strings set by whichever class implements GetJITXTrade, so a default
    /// instance has every field null.
    /// </summary>
    public struct Trade_Result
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
        public string IsStopRds;
        #endregion
    }
}
