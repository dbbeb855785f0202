using System.Collections.Generic;

namespace DortaRo.Cache
{
    /// <summary>
    /// config\IncrementTradePlatTypeConfig.xml: for each function type (同步订单, 同步退款单) the
    /// platform types that use the incremental download.
    /// </summary>
    public class IncrementTradePlatTypeCollection
    {
        public List<IncrementTypeItem> IncrementTypeItems { get; set; }
    }
}
