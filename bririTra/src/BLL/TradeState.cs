using System.Collections.Generic;
using System.Data;

namespace bririTra.BLL
{
    /// <summary>
    /// The platforms' order states (as the plug-ins return them) in words: PaiPai's DS_* states,
    /// and the Taobao states that its distribution platform shares. A state no table knows stays
    /// as it is.
    /// </summary>
    public static class TradeState
    {
        private static readonly Dictionary<string, string> paipai = new Dictionary<string, string>
        {
            { "DS_WAIT_BUYER_PAY", "等待买家付款" },
            { "DS_WAIT_SELLER_DELIVERY", "买家已付款,等待卖家发货" },
            { "DS_WAIT_BUYER_RECEIVE", "卖家已发货,等待买家确认收货" },
            { "DS_DEAL_END_NORMAL", "交易成功" },
            { "DS_DEAL_CANCELLED", "交易取消" },
            { "DS_CLOSED", "交易关闭" },
            { "DS_REFUND_WAIT_SELLER_AGREE", "退款中,等待卖家同意" },
            { "DS_DEAL_REFUNDING", "退款中" },
        };

        private static readonly Dictionary<string, string> taobao = new Dictionary<string, string>
        {
            { "TRADE_NO_CREATE_PAY", "没有创建支付宝交易" },
            { "WAIT_BUYER_PAY", "等待买家付款" },
            { "SELLER_CONSIGNED_PART", "卖家部分发货" },
            { "WAIT_SELLER_SEND_GOODS", "买家已付款,等待卖家发货" },
            { "WAIT_BUYER_CONFIRM_GOODS", "卖家已发货,等待买家确认收货" },
            { "TRADE_BUYER_SIGNED", "买家已签收,货到付款专用" },
            { "TRADE_FINISHED", "交易成功" },
            { "TRADE_CLOSED", "交易关闭" },
            { "TRADE_CLOSED_BY_TAOBAO", "交易被淘宝关闭" },
            { "PAY_PENDING", "国际信用卡支付付款确认中" },
            { "WAIT_SELLER_CONFIRM_PAY", "付款信息待确认" },
            { "PAID_FORBID_CONSIGN", "已付款但禁止发货" },
        };

        /// <summary>The state of a platform's order in words.</summary>
        public static string ConvertState(string status, string plat)
        {
            string text;
            Dictionary<string, string> states = (plat ?? "").Contains("拍拍") ? paipai : taobao;
            return status != null && states.TryGetValue(status.Trim(), out text) ? text : status;
        }

        /// <summary>Writes each row's state in column col in words; returns the same table.</summary>
        public static DataTable ConvertDTState(DataTable dt, string col, string plat)
        {
            if (dt == null || !dt.Columns.Contains(col)) return dt;
            foreach (DataRow dr in dt.Rows)
                dr[col] = ConvertState(dr[col].ToString(), plat);
            return dt;
        }
    }
}
