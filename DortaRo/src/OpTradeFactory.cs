/*
 * Chooses which order-download implementation runs for a platform type, using the cached list of
 * platform types registered under the "同步订单" category.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRo.OPClass;
using DortaRo.Interface;

namespace DortaRo
{
    public class OpTradeFactory
    {
        /// <summary>
        /// 用于自动下载程序分配从平台获取订单下来的方法。
        /// </summary>
        /// <param name="platType"></param>
        /// <returns></returns>
        public static IOPTrade GetOpTrade(String platType)
        {
            
            List<string> opIncrementTrades = DortaRo.Cache.IncrementTradePlatTypeCache.GetIncrementTradePlatTypes("同步订单");
            // Uses an exact, case-sensitive List.Contains match; any platform type not in the list
            // falls through to OPTrade.
            if (opIncrementTrades.Contains(platType))
                return new OPIncrementTrade();
            else
                return new OPTrade();
        }

    }
}
