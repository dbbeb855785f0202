/*
 * Declares a batch ship-notice call for one shop that returns a result table plus success and
 * failure counts.
 */
using System.Data;

namespace DortaRo.Interface.JITX
{
    public interface IJitXDeliveryRequest
    {
        /// <summary>
        /// 发货通知批量操作多个物流信息
        /// </summary>
        DataTable DeliveryRequestPL(DataRow drshop, DataTable dt, out int successCount, out int failCount);
    }
}
