/*
 * Platform types listed in the cached "同步退款单" increment list get OPIncrementRefund, and every
 * other type gets OPRefunds.
 */
using DortaRo.Cache;
using DortaRo.Interface;
using DortaRo.OPClass;

namespace DortaRo
{
    public class OpRefundFactory
    {
        public static IOPRefund GetOpRefund(string platType)
        {
            var list = IncrementTradePlatTypeCache.GetIncrementTradePlatTypes("同步退款单");
            if(list.Contains(platType))
                return new OPIncrementRefund();
            else
                return new OPRefunds();
        }
    }
}
