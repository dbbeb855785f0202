// Stand-in for the Taobao open platform gateway (TOP, /router/rest) and its distribution
// (fenxiao) methods: the calls plug-ins 002 and 003 make, answered in XML from the store.
// Every call is checked as the gateway does: app key, MD5 signature, then the shop's session.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

namespace PlatformApi
{
    public class Top
    {
        private const string SoldOut = "isv.item-update-service-error:FORBIDDEN_QUANTITY_ZERO_ERROR";
        private readonly Store store;
        private Dictionary<string, string> p;

        public Top(Store store)
        {
            this.store = store;
        }

        private string Get(string name)
        {
            string value;
            return p.TryGetValue(name, out value) ? value : "";
        }

        /// <summary>TOP sign: upper-case MD5 of secret + each name and value in name order + secret.</summary>
        public static string Sign(IDictionary<string, string> parms, string secret)
        {
            var text = new StringBuilder(secret);
            foreach (var kv in parms.Where(kv => kv.Key != "sign").OrderBy(kv => kv.Key, StringComparer.Ordinal))
                text.Append(kv.Key).Append(kv.Value);
            text.Append(secret);
            using (MD5 md5 = MD5.Create())
                return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(text.ToString())).Select(b => b.ToString("X2")));
        }

        public string Handle(Dictionary<string, string> parms)
        {
            p = parms;
            // Only method, app_key or api_key, sign and session are read. The timestamp, format, v
            // and sign_method parameters are ignored, so a stale timestamp passes, the reply is
            // always XML and only MD5 signing is checked. TOP answers in JSON when asked and also
            // accepts HMAC signing.
            string method = Get("method"), appKey = Get("app_key");
            if (appKey == "") appKey = Get("api_key");
            lock (store.Sync)
            {
                XElement app = store.Root.Elements("shop").FirstOrDefault(s => (string)s.Attribute("platform") != "paipai" && (string)s.Attribute("app_key") == appKey);
                if (app == null) return Reply(Error("29", "Invalid app Key", null, null));
                if (Get("sign") != Sign(p, (string)app.Attribute("secret"))) return Reply(Error("25", "Invalid signature", null, null));
                XElement shop = store.Root.Elements("shop").FirstOrDefault(s => (string)s.Attribute("app_key") == appKey && (string)s.Attribute("session") == Get("session") && Get("session") != "");
                if (shop == null) return Reply(Error("27", "Invalid session", null, null));
                // Service errors come only from the store's fault list, which counts down one
                // entry per call of that method.
                string fault = store.TakeFault(method);
                if (fault != null) return Reply(Error("15", "Remote service error", fault, "服务暂时不可用"));
                // Each answer carries whole stored records and ignores the fields parameter, with
                // which TOP picks the fields it returns.
                XElement body = Answer(method, shop);
                if (body == null) return Reply(Error("22", "Invalid method", null, null));
                if (body.Name == "error_response") return Reply(body);
                return Reply(new XElement(method.Substring("taobao.".Length).Replace('.', '_') + "_response", body.Elements()));
            }
        }

        /// <summary>The reply's content for one method, an error_response, or null for a method the gateway lacks.</summary>
        private XElement Answer(string method, XElement shop)
        {
            bool fenxiao = (string)shop.Attribute("platform") == "fenxiao";
            string orderName = fenxiao ? "purchase_order" : "trade", orderId = fenxiao ? "id" : "tid";
            XElement record;
            switch (method)
            {
                case "taobao.user.seller.get":
                    return new XElement("r", new XElement("user", new XElement("nick", (string)shop.Attribute("nick"))));
                case "taobao.fenxiao.login.user.get":
                    return new XElement("r", new XElement("login_user", new XElement("nick", (string)shop.Attribute("nick")), new XElement("user_type", "1")));
                case "taobao.trades.sold.get":
                case "taobao.trades.sold.increment.get":
                    {
                        string field = method.EndsWith("increment.get") ? "modified" : "created";
                        var found = shop.Elements("trade").Where(t => Store.Within(t, field, Get("start_" + field), Get("end_" + field))
                            && (Get("status") == "" || Store.Text(t, "status") == Get("status"))
                            && (Get("buyer_nick") == "" || Store.Text(t, "buyer_nick") == Get("buyer_nick"))).ToList();
                        return List(found, "trades");
                    }
                case "taobao.fenxiao.orders.get":
                    {
                        string field = Get("time_type") == "update_time_type" ? "modified" : "created";
                        var found = shop.Elements("purchase_order").Where(o => Get("purchase_order_id") != ""
                            ? Store.Text(o, "id") == Get("purchase_order_id")
                            : Store.Within(o, field, Get("start_created"), Get("end_created")) && (Get("status") == "" || Store.Text(o, "status") == Get("status"))).ToList();
                        return List(found, "purchase_orders");
                    }
                case "taobao.trade.fullinfo.get":
                case "taobao.trade.get":
                    record = Find(shop, "trade", "tid", Get("tid"));
                    return record == null ? Error("15", "Remote service error", "isv.trade-not-exist", "交易不存在") : new XElement("r", new XElement(record));
                case "taobao.logistics.offline.send":
                case "taobao.logistics.online.send":
                case "taobao.logistics.dummy.send":
                    record = Find(shop, orderName, orderId, Get("tid"));
                    if (record == null) return Error("15", "Remote service error", "isv.logistics-offline-service-error:B01", "交易不存在");
                    if (Store.Text(record, "status") != "WAIT_SELLER_SEND_GOODS")
                        return Error("15", "Remote service error", "isv.logistics-offline-service-error:B04", "交易状态不允许发货:" + Store.Text(record, "status"));
                    foreach (XElement status in record.DescendantsAndSelf().Select(e => e.Element("status")).Where(e => e != null))
                        status.Value = "WAIT_BUYER_CONFIRM_GOODS";
                    record.SetElementValue("consign_time", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
                    record.SetElementValue("out_sid", Get("out_sid"));
                    record.SetElementValue("company_code", Get("company_code"));
                    store.Save();
                    return new XElement("r", new XElement("shipping", new XElement("is_success", "true")));
                case "taobao.items.onsale.get":
                case "taobao.items.inventory.get":
                    {
                        string banner = Get("banner");
                        var found = shop.Elements("item").Where(i => method == "taobao.items.onsale.get" ? Store.Text(i, "approve_status") == "onsale"
                            : Store.Text(i, "approve_status") == "instock" && (banner == "" || Banner(i) == banner)).ToList();
                        return List(found, "items");
                    }
                case "taobao.item.get":
                    record = Find(shop, "item", "num_iid", Get("num_iid"));
                    return record == null ? Error("15", "Remote service error", "isv.item-not-exist", "商品不存在") : new XElement("r", new XElement(record));
                case "taobao.item.update":
                case "taobao.item.sku.update":
                case "taobao.item.update.listing":
                case "taobao.item.update.delisting":
                    return UpdateItem(method, Find(shop, "item", "num_iid", Get("num_iid")), "num_iid", "approve_status", "onsale", "instock", "sku");
                case "taobao.fenxiao.products.get":
                    {
                        var pids = Get("pids").Split(',').Where(id => id != "").ToList();
                        var found = shop.Elements("fenxiao_product").Where(f => (Get("status") == "" || Store.Text(f, "status") == Get("status"))
                            && (pids.Count == 0 || pids.Contains(Store.Text(f, "pid")))).ToList();
                        return List(found, "products");
                    }
                case "taobao.fenxiao.product.update":
                case "taobao.fenxiao.product.sku.update":
                    record = Find(shop, "fenxiao_product", "pid", Get(method.EndsWith("sku.update") ? "product_id" : "pid"));
                    return UpdateItem(method, record, "pid", "status", "up", "down", "fenxiao_sku");
                case "taobao.traderates.get":
                    {
                        var found = shop.Elements("trade_rate").Where(r => Store.Within(r, "created", Get("start_date"), Get("end_date"))
                            && (Get("result") == "" || Store.Text(r, "result") == Get("result"))).ToList();
                        XElement page = List(found, "trade_rates");
                        int no, size;
                        int.TryParse(Get("page_no"), out no);
                        int.TryParse(Get("page_size"), out size);
                        page.Add(new XElement("has_next", (Math.Max(no, 1) * Math.Max(size, 1) < found.Count).ToString().ToLower()));
                        return page;
                    }
                case "taobao.refunds.receive.get":
                    return List(shop.Elements("refund").Where(r => Store.Within(r, "modified", Get("start_modified"), Get("end_modified"))).ToList(), "refunds");
                case "taobao.refund.get":
                    record = Find(shop, "refund", "refund_id", Get("refund_id"));
                    return record == null ? Error("15", "Remote service error", "isv.refund-not-exist", "退款不存在") : new XElement("r", new XElement(record));
            }
            return null;
        }

        /// <summary>Inventory banner of an item in stock: sold out (no stock), taken off for a violation, or waiting to be listed.</summary>
        private static string Banner(XElement item)
        {
            if (Store.Text(item, "violation") == "true") return "violation_off_shelf";
            return Store.Text(item, "num") == "0" ? "sold_out" : "for_shelved";
        }

        /// <summary>
        /// Stock, bar code and listing changes of an item (Taobao) or product (distribution). A
        /// listed item may not be set to no stock: that is refused with the sold-out code.
        /// </summary>
        private XElement UpdateItem(string method, XElement item, string idName, string stateName, string listed, string unlisted, string skuName)
        {
            if (item == null) return Error("15", "Remote service error", "isv.item-not-exist", "商品不存在");
            string quantity = method == "taobao.item.update" ? Get("num") : Get("quantity");
            string properties = method.EndsWith("sku.update") ? Get("properties") : Get("sku_properties");
            string outerId = Get("outer_id") != "" ? Get("outer_id") : Get("sku_number");
            string state = method.EndsWith("listing") ? (method.EndsWith("delisting") ? unlisted : listed) : Get("status");
            XElement target = item;
            if (properties != "")
            {
                target = item.Descendants(skuName).FirstOrDefault(s => Store.Text(s, "properties") == properties);
                if (target == null) return Error("15", "Remote service error", "isv.item-sku-not-exist", "SKU不存在");
            }
            string quantityName = skuName == "sku" && target == item ? "num" : "quantity";
            if (quantity != "" && !method.EndsWith("listing"))
            {
                int total = int.Parse(quantity);
                if (target != item)
                    total += item.Descendants(skuName).Where(s => s != target).Sum(s => Store.Number(s, "quantity"));
                if (total == 0 && Store.Text(item, stateName) == listed && state != unlisted)
                    return Error("15", "Remote service error", SoldOut, "商品在售时库存不能为0");
                target.SetElementValue(quantityName, quantity);
                if (target != item) item.SetElementValue(skuName == "sku" ? "num" : "quantity", total);
            }
            if (outerId != "") target.SetElementValue("outer_id", outerId);
            if (state != "") item.SetElementValue(stateName, state);
            item.SetElementValue("modified", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
            store.Save();
            return new XElement("r", new XElement(skuName == "sku" ? "item" : "fenxiao_product", new XElement(idName, Store.Text(item, idName)),
                new XElement("modified", Store.Text(item, "modified"))));
        }

        private static XElement Find(XElement shop, string name, string idName, string id)
        {
            return shop.Elements(name).FirstOrDefault(r => id != "" && Store.Text(r, idName) == id);
        }

        private XElement List(List<XElement> found, string listName)
        {
            return new XElement("r", new XElement("total_results", found.Count),
                new XElement(listName, Store.Page(found, Get("page_no"), Get("page_size")).Select(r => new XElement(r))));
        }

        private static XElement Error(string code, string msg, string subCode, string subMsg)
        {
            var error = new XElement("error_response", new XElement("code", code), new XElement("msg", msg));
            if (subCode != null) error.Add(new XElement("sub_code", subCode), new XElement("sub_msg", subMsg));
            return error;
        }

        private static string Reply(XElement body)
        {
            return "<?xml version=\"1.0\" encoding=\"utf-8\" ?>" + body.ToString(SaveOptions.DisableFormatting);
        }
    }
}
