using System.Data;
using DortaRo;

namespace Enterprise.Tests
{
    /// <summary>
    /// A shipping plug-in for the engine's tests, loaded from edb_down\dll like the platform
    /// plug-ins: every order ships.
    /// </summary>
    public class TestDelivery : IDelivery
    {
        public void DeliveryInit(DataRow drShop, string runbatch, out string errMsg)
        {
            errMsg = "";
        }

        public DeliveryResult DeliveryTrade(DataRow drShop, DataRow drData, string runbatch)
        {
            return new DeliveryResult { resultCode = DeliveryResultCode.成功, errMsg = "", requestUrl = "test://ship/" + drData["原始编号"] };
        }
    }
}
