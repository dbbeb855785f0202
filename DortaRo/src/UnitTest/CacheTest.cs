/*
 * Builds an IncrementTradePlatTypeCollection with two function-type entries, each holding its list
 * of platform names, and serialises it to XML through XmlHelper.SerializeXml. Nothing is asserted.
 */
using DortaRo.Cache;
using DortaRo.Common.Helper;
using System.Collections.Generic;

namespace DortaRo.UnitTest
{
    public class CacheTest
    {
        public void Test1()
        {
            IncrementTradePlatTypeCollection collection = new IncrementTradePlatTypeCollection();
            List<IncrementTypeItem> incrementTypeItems = new List<IncrementTypeItem>();

            IncrementTypeItem item1 = new IncrementTypeItem();
            item1.FuncType = "同步订单";
            List<string> item1PlatTypes = new List<string>() { "淘宝", "天猫", "村淘", "京东2", "萌店", "人人优品", "苏宁特卖", "有赞", "阿里巴巴", "微盟" };
            item1.PlatTypes = item1PlatTypes;

            IncrementTypeItem item2 = new IncrementTypeItem();
            item2.FuncType = "同步退款单";
            List<string> item2PlatTypes = new List<string>() { "淘宝", "天猫" };
            item2.PlatTypes = item2PlatTypes;


            incrementTypeItems.Add(item1);
            incrementTypeItems.Add(item2);

            collection.IncrementTypeItems = incrementTypeItems;

            // The output goes to a fixed absolute path on the D: drive, so that drive must exist
            // and be writable on the machine running the test.
            XmlHelper.SerializeXml<IncrementTradePlatTypeCollection>("D:\\IncrementTradePlatTypeConfig.xml", collection);
            
        }
       
    }
}
