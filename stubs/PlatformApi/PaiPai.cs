// Stand-in for the PaiPai open API (/deal/*.xhtml, /item/*.xhtml): the calls plug-in 001 makes,
// answered in XML from the store. Each call is signed in the "sign" header: API1 (MD5, the app id
// sent as spid) or API2 (HMAC-SHA1, the app id sent as appOAuthID); a wrong sign, app id or token
// is refused with a non-zero errorCode.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Web;
using System.Xml.Linq;

namespace PlatformApi
{
    public class PaiPai
    {
        private readonly Store store;
        private Dictionary<string, string> p;

        public PaiPai(Store store)
        {
            this.store = store;
        }

        private string Get(string name)
        {
            string value;
            return p.TryGetValue(name, out value) ? value : "";
        }

        /// <summary>API1 sign: lower-case MD5 of the command (path as deal.name) + each name and value in name order + secret.</summary>
        public static string SignV1(string path, IDictionary<string, string> parms, string secret)
        {
            var text = new StringBuilder(path.Substring(1, path.LastIndexOf('.') - 1).Replace('/', '.'));
            foreach (var kv in parms.OrderBy(kv => kv.Key, StringComparer.Ordinal))
                text.Append(kv.Key).Append(kv.Value);
            text.Append(secret);
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString())).Select(b => b.ToString("x2")));
        }

        /// <summary>
        /// API2 sign: base64 HMAC-SHA1, keyed with secret + "&amp;", of POST&amp;path&amp;pairs: the
        /// path percent-encoded (%2F upper-case), each name%3Dvalue pair encoded in name order and
        /// joined by %26. A value with a space (a time) is sent as date%20hh%3Amm%3Ass.
        /// </summary>
        public static string SignV2(string path, IDictionary<string, string> parms, string secret)
        {
            string pairs = string.Join("%26", parms.OrderBy(kv => kv.Key, StringComparer.Ordinal).Select(kv => Encode(kv.Key) + "%3D" + Encode(kv.Value)));
            string text = "POST&" + Encode(path).Replace("%2f", "%2F") + "&" + pairs;
            using (var hmac = new HMACSHA1(Encoding.UTF8.GetBytes(secret + "&")))
                return Convert.ToBase64String(hmac.ComputeHash(Encoding.UTF8.GetBytes(text)));
        }

        private static string Encode(string text)
        {
            string[] parts = text.Split(' ');
            if (parts.Length > 1) return HttpUtility.UrlEncode(parts[0], Encoding.UTF8) + "%20" + parts[1].Replace(":", "%3A");
            return HttpUtility.UrlEncode(text, Encoding.UTF8);
        }

        public string Handle(string path, Dictionary<string, string> parms, Dictionary<string, string> headers)
        {
            p = parms;
            string command = path.Substring(path.LastIndexOf('/') + 1).Replace(".xhtml", "");
            // Only these six commands are answered; any other command of the PaiPai API gets 404
            // here.
            if (!new[] { "sellerSearchDealList", "sellerConsignDealItem", "sellerSearchItemList", "getItem", "modifyItemState", "modifyItemStock" }.Contains(command))
                return null;
            bool v1 = p.ContainsKey("spid");
            lock (store.Sync)
            {
                XElement shop = store.Shop("paipai", "spid", v1 ? Get("spid") : Get("appOAuthID"));
                if (shop == null) return Reply(command, "1001", "应用不存在");
                string sign, secret = (string)shop.Attribute("secret");
                headers.TryGetValue("sign", out sign);
                if (sign != (v1 ? SignV1(path, p, secret) : SignV2(path, p, secret))) return Reply(command, "1002", "签名错误");
                if ((v1 ? Get("token") : Get("accessToken")) != (string)shop.Attribute("token") || Get("sellerUin") != (string)shop.Attribute("uin"))
                    return Reply(command, "1003", "授权已失效");
                XElement deal = shop.Elements("dealInfo").FirstOrDefault(d => Store.Text(d, "dealCode") == Get("dealCode"));
                XElement item = shop.Elements("item").FirstOrDefault(i => Store.Text(i, "itemCode") == Get("itemCode"));
                switch (command)
                {
                    case "sellerSearchDealList":
                        {
                            string field = Get("timeType") == "UPDATE" ? "lastUpdateTime" : "createTime";
                            var found = shop.Elements("dealInfo").Where(d => Get("dealCode") != "" ? d == deal
                                : Store.Within(d, field, Get("timeBegin"), Get("timeEnd")) && (Get("dealState") == "" || Store.Text(d, "dealState") == Get("dealState"))).ToList();
                            var page = Store.Page(found, Get("pageIndex"), Get("pageSize")).Select(d => new XElement(d)).ToList();
                            if (Get("listItem") != "1") page.ForEach(d => d.Elements("itemList").Remove());
                            return Reply(command, "0", "", new XElement("countTotal", found.Count), new XElement("dealList", page));
                        }
                    case "sellerConsignDealItem":
                        if (deal == null) return Reply(command, "2001", "订单不存在");
                        if (Store.Text(deal, "dealState") != "DS_WAIT_SELLER_DELIVERY") return Reply(command, "2002", "订单状态不允许发货:" + Store.Text(deal, "dealState"));
                        deal.SetElementValue("dealState", "DS_WAIT_BUYER_RECEIVE");
                        foreach (XElement line in deal.Descendants("itemInfo")) line.SetElementValue("itemDealState", "DS_WAIT_BUYER_RECEIVE");
                        deal.SetElementValue("logisticsName", Get("logisticsName"));
                        deal.SetElementValue("logisticsCode", Get("logisticsCode"));
                        deal.SetElementValue("lastUpdateTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                        store.Save();
                        return Reply(command, "0", "", new XElement("dealCode", Get("dealCode")));
                    case "sellerSearchItemList":
                        {
                            // itemState 1 on sale, 2 in the warehouse, 8 sold out (no stock); others all.
                            var found = shop.Elements("item").Where(i => Get("itemState") == "8" ? Store.Number(i, "stockCount") == 0
                                : Get("itemState") == "1" ? Store.Text(i, "itemState") == "IS_FOR_SALE" && Store.Number(i, "stockCount") > 0
                                : Get("itemState") == "2" ? Store.Text(i, "itemState") == "IS_IN_STORE" && Store.Number(i, "stockCount") > 0 : true).ToList();
                            return Reply(command, "0", "", new XElement("countTotal", found.Count),
                                new XElement("itemList", Store.Page(found, Get("pageIndex"), Get("pageSize")).Select(i => new XElement(i))));
                        }
                }
                if (item == null) return Reply(command, "3001", "商品不存在");
                if (command == "getItem") return Reply(command, "0", "", item.Elements().Select(e => new XElement(e)).ToArray());
                if (command == "modifyItemState")
                {
                    item.SetElementValue("itemState", Get("itemState"));
                }
                else
                {
                    XElement stock = item;
                    if (Get("stockAttr") != "")
                    {
                        stock = item.Descendants("stock").FirstOrDefault(s => Store.Text(s, "stockAttr") == Get("stockAttr"));
                        if (stock == null) return Reply(command, "3002", "库存属性不存在");
                    }
                    stock.SetElementValue("stockCount", Get("stockCount"));
                    if (stock != item) item.SetElementValue("stockCount", item.Descendants("stock").Sum(s => Store.Number(s, "stockCount")));
                    if (Get("modifyLocalCode") == "1") stock.SetElementValue(stock == item ? "itemLocalCode" : "stockLocalCode", Get("itemLocalCodeNew"));
                }
                item.SetElementValue("lastModifyTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                store.Save();
                return Reply(command, "0", "", new XElement("itemCode", Get("itemCode")));
            }
        }

        private static string Reply(string command, string code, string message, params object[] content)
        {
            var root = new XElement(command, new XElement("errorCode", code), new XElement("errorMessage", message), content);
            return "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + root.ToString(SaveOptions.DisableFormatting);
        }
    }
}
