// What the platform plug-ins (001/002/003) implement and return, missing from the first commit, written from their callers.
using System.Collections.Generic;
using System.Data;

namespace DortaRo
{
    /// <summary>A plug-in's order download (the engine calls its methods by reflection).</summary>
    public interface ITrade
    {
    }

    /// <summary>A plug-in's item download (called by reflection).</summary>
    public interface IItem
    {
    }

    /// <summary>A plug-in's stock and listing updates (called by reflection).</summary>
    public interface IAutoUpDownFrame
    {
    }

    /// <summary>Ships one order (批量发货, one call an order).</summary>
    public interface IDelivery
    {
        DeliveryResult DeliveryTrade(DataRow drShop, DataRow drData, string runbatch);
    }

    /// <summary>Ships a batch of orders in one call; the result is keyed by the order's 系统编号.</summary>
    public interface IDeliveryPiLiang
    {
        Dictionary<string, DeliveryResult> DeliveryTradePL(DataRow drShop, DataTable dtData, string runbatch);
    }

    /// <summary>
    /// Outcome of shipping one order, under the names each plug-in uses. Values 0 to 2 count as
    /// shipped (OPDelivery), above 2 as failed.
    /// </summary>
    public enum DeliveryResultCode
    {
        成功 = 0, OK = 0, Sucess = 0,
        不需要 = 1, Ignore = 1, AlreadyDelivery = 1,
        OrderwWitdrawn = 2,
        失败 = 3, Fail = 3, NetworkErr = 3,
        异常 = 4, Except = 4
    }

    /// <summary>Outcome of a batch shipment (DeliveryResultPiLiang); no caller names its values.</summary>
    public enum DeliveryResultCodePiLiang
    {
    }

    /// <summary>Outcome of flagging one order (订单插旗): resultCode 0 and 1 count as done.</summary>
    public struct RemarkResult
    {
        public int resultCode;
        public string requestUrl;
        public string responeStr;
    }
}
