/*
 * Downloads a shop's products page by page and turns each product, and each of its SKUs, into rows
 * of one item table. GetItems picks listing categories from the shop row's 单据状态 and calls
 * GetItemByType for each one. That method pages through the list API to collect product ids, then
 * calls GetItemSingle once for each id not seen yet; GetItemSingle fetches the full product and
 * passes it to ParseItem, which appends rows to MyItemData. The arr list skips duplicate ids
 * across categories within one GetItems run and is cleared at its start and end.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Text;
using System.Web;
using System.Xml;
using System.Linq;
using System.Security.Cryptography;
using DortaRo;


namespace ElraTec
{
    public class Item : DortaRo.EdbDataCheck, DortaRo.IItem
    {
        //表结构比较复杂，要循环一次增加一行
        private DataTable MyItemData;
        private Init init = new Init();
        private DortaRo.Common.DataSchemas datas = new DortaRo.Common.DataSchemas();
        private   string secrets = null;
        private   string app_key = null;
        private   string seller_nick = null;
        private   string session = null;

        private TaobaoJsonRestClient client = new TaobaoJsonRestClient();
        /// <summary>
        /// Product ids already fetched in this run, so a product that shows up in more than one
        /// category is fetched and added only once.
        /// </summary>
        private ArrayList arr = new ArrayList();
        private Dictionary<string, string> ItemDic = new Dictionary<string, string>();
        private Dictionary<string, string> SkuDic = new Dictionary<string, string>();


        /// <summary>
        /// Registers the operation name and run batch with the base class and stores the
        /// credentials in the fields.
        /// </summary>
        public Dictionary<string, string> ItemInit(DataRow dr, string runbatch)
        {
            base.Set(dr, "同步商品", runbatch);
            Dictionary<string, string> req_dic = Init.InitItemList(dr);
            req_dic.TryGetValue("secrets", out this.secrets);
            req_dic.TryGetValue("app_key", out this.app_key);
            req_dic.TryGetValue("seller_nick", out this.seller_nick);
            req_dic.TryGetValue("session", out this.session);

            return req_dic;
        }

        public DataSet GetItems(DataRow dr, string runbatch, bool is_Guard, out string filepath1, out string errmsg)
        {
            ItemInit(dr, runbatch);
            arr.Clear();

            // 单据状态 picks what to pull: empty means all categories, 出售中 means on-sale only, and 仓库中
            // means the three warehouse banners below.
            string type = dr["单据状态"].ToString();

            filepath1 = filepath;
            errmsg = null;
            DataSet ds = new DataSet();
            // A new table per run, so rows from an earlier run do not carry over.
            MyItemData = DortaRo.Common.DataSchemas.SetItemDt();

            // count2 holds the row total after the previous category, so count is the number of
            // rows the latest category added. For example, 12 rows after on-sale and 20 after
            // for_shelved give a count of 8. Rows are per SKU, so this counts rows, not products.
            int count=0,count2=0;
            if (string.IsNullOrEmpty(type) || type == "出售中")//在售
            {
                GetItemByType(dr, ItemOPType.Onsale, is_Guard, out errmsg);
                count = MyItemData.Rows.Count - count2; count2 = MyItemData.Rows.Count;
                downInfoHandler.PostMsg(downLoaderInfo, "", Operation, string.Format("同步状态为在售的商品,共{0}条", count), "", "");
                downInfoHandler.Progress(downLoaderInfo, 1, 1, string.Format("同步状态为在售的商品,共{0}条", count), Operation, "同步在售", "", "");
            }
            if (string.IsNullOrEmpty(type) || type == "仓库中")//在仓库
            {
                // Only the for_shelved, sold_out and violation_off_shelf banners are requested;
                // the other warehouse types in the switch are not used from here.
                GetItemByType(dr, ItemOPType.instock_for_shelved, is_Guard, out errmsg);
                count = MyItemData.Rows.Count - count2; count2 = MyItemData.Rows.Count;
                downInfoHandler.PostMsg(downLoaderInfo, "", Operation, string.Format("同步状态为仓库中(等待所有上架的)商品,共{0}条", count), "", "");
                downInfoHandler.Progress(downLoaderInfo, 1, 1, string.Format("同步状态为仓库中(等待所有上架的)商品,共{0}条", count), Operation, "同步仓库中(等待所有上架的)", "", "");
                GetItemByType(dr, ItemOPType.instock_sold_out, is_Guard, out errmsg);
                count = MyItemData.Rows.Count - count2; count2 = MyItemData.Rows.Count;
                downInfoHandler.PostMsg(downLoaderInfo, "", Operation, string.Format("同步状态为仓库中(全部卖完)商品,共{0}条", count), "", "");
                downInfoHandler.Progress(downLoaderInfo, 1, 1, string.Format("同步状态为仓库中(全部卖完)商品,共{0}条", count), Operation, "同步仓库中(全部卖完)", "", "");
                GetItemByType(dr, ItemOPType.instock_violation_off_shelf, is_Guard, out errmsg);
                count = MyItemData.Rows.Count - count2; count2 = MyItemData.Rows.Count;
                downInfoHandler.PostMsg(downLoaderInfo, "", Operation, string.Format("同步状态为仓库中(违规下架的)商品,共{0}条", count), "", "");
                downInfoHandler.Progress(downLoaderInfo, 1, 1, string.Format("同步状态为仓库中(违规下架的)商品,共{0}条", count), Operation, "同步仓库中(违规下架的)", "", "");
            }
            arr.Clear();
            ds.Tables.Add(MyItemData);
            return ds;
        }

        /// <summary>
        /// Returns an empty DataSet, or null when the credential check fails; its real output is
        /// the rows that ParseItem appends to MyItemData through GetItemSingle.
        /// </summary>
        public DataSet GetItemByType(DataRow dr, ItemOPType type, bool is_Guard, out string errmsg)
        {
            errmsg = null;
            DataSet itemDataSet = new DataSet();
            Dic();
            Dictionary<string, string> req_dic = this.GetReq_parms(dr, out errmsg);
            if (!string.IsNullOrEmpty(errmsg)) return null;

            if (!req_dic.ContainsKey("method")) req_dic.Add("method", "");
            string method = string.Empty;

            StringBuilder json = new StringBuilder();
            string responeBody = string.Empty;
            // All warehouse types call taobao.items.inventory.get and differ only in banner;
            // Onsale calls taobao.items.onsale.get and sends no banner.
            switch (type)
            {
                case ItemOPType.instock_for_shelved:
                    method = "taobao.items.inventory.get";
                    req_dic.Add("banner", "for_shelved");
                    break;
                case ItemOPType.instock_never_on_shelf:
                    method = "taobao.items.inventory.get";
                    req_dic.Add("banner", "never_on_shelf");
                    break;
                case ItemOPType.instock_off_shelf:
                    method = "taobao.items.inventory.get";
                    req_dic.Add("banner", "off_shelf");
                    break;
                case ItemOPType.instock_regular_shelved:
                    method = "taobao.items.inventory.get";
                    req_dic.Add("banner", "regular_shelved");
                    break;
                case ItemOPType.instock_sold_out:
                    method = "taobao.items.inventory.get";
                    req_dic.Add("banner", "sold_out");
                    break;
                case ItemOPType.instock_violation_off_shelf:
                    method = "taobao.items.inventory.get";
                    req_dic.Add("banner", "violation_off_shelf");
                    break;
                case ItemOPType.Onsale:
                    method = "taobao.items.onsale.get";
                    break;
            }
            // In guard mode the listing is limited to items modified between the row's 开始时间 and
            // 结束时间.
            if (is_Guard)
            {
                req_dic.Add("start_modified", dr["开始时间"].ToString());
                req_dic.Add("end_modified", dr["结束时间"].ToString());
            }

            // List pages only need ids and titles; full details are fetched per product in
            // GetItemSingle.
            req_dic["fields"] = "num_iid,title";
            req_dic["method"] = method;
            int pg_size = 40, tatal = 0;

            req_dic.Add("page_size", pg_size.ToString());
            req_dic.Add("page_no", "1");

            // The first request only reads total_results to work out the page count. A response of
            // ten characters or fewer leaves tatal at 0, so the page loop is skipped.
            json.Append(TaobaoJsonRestClient.RetryApi(req_dic, string.Empty, method, retryMax, secrets, filename, null, null, out responeBody));
            if (json.Length > 10)
            {
                int count = DortaRo.EdbDataCheck.Gettotalcount(json.ToString(), "total_results");
                // Integer division plus one: 79 results give 79/40+1 = 2 pages, 80 give 3, and 0
                // give 1.
                tatal = count / (pg_size)+1;
            }

            Dictionary<string, string> dicgoods = new Dictionary<string, string>();
            dicgoods.Add("商品数字id", "num_iid");

            // Clone copies only the schema, so the id list stays out of MyItemData.
            DataTable item = MyItemData.Clone();
            // page_no is removed and added again on each pass because Dictionary.Add throws when
            // the key already exists.
            req_dic.Remove("page_no");
            for (int i = 1; i <= tatal; i++)
            {
                json.Remove(0, json.Length);
                req_dic.Add("page_no", i.ToString());
                
                json.Append(TaobaoJsonRestClient.RetryApi(req_dic, string.Empty, method, retryMax, secrets, filename, null, null,out responeBody));
                if (json.Length > 10)
                {
                    // dicgoods maps only the 商品数字id column to the num_iid node, so each page adds
                    // rows holding nothing but ids.
                    EdbDataCheck.AddList(item, json.ToString(), "item", dicgoods);
                }
                req_dic.Remove("page_no");
            }

            string key = "商品数字id";
            if (item.Rows.Count > 0)
            {
                foreach (DataRow dr1 in item.Rows)
                {
                    if (!arr.Contains(dr1[key].ToString()))
                    {
                        // errmsg is overwritten for each product and set back to null after the
                        // loop.
                        GetItemSingle(dr, dr1[key].ToString(), out errmsg);
                        arr.Add(dr1[key].ToString());
                    }
                }
            }

            errmsg = null;
            return itemDataSet;

        }



        /// <summary>
        /// Fetches one product and its SKUs with taobao.item.get and parses them into MyItemData.
        /// It returns an empty DataSet, or null when the credential check fails.
        /// </summary>
        public DataSet GetItemSingle(DataRow dr, string num_iid, out string errmsg)
        {
            errmsg = "";
            Dictionary<string, string> req_dic = this.GetReq_parms(dr, out errmsg);
            if (!string.IsNullOrEmpty(errmsg)) return null;

            if (!req_dic.ContainsKey("method")) req_dic.Add("method", "");
            string method = string.Empty;

            StringBuilder json = new StringBuilder();
            string responeBody = string.Empty;

            method = "taobao.item.get";

            req_dic["method"] = method;
            req_dic["fields"] = "num_iid,title,nick,type,sku,props_name,property_alias,cid,seller_cids,props,input_pids,input_str,pic_url,num,valid_thru,list_time,delist_time,price,approve_status,outer_id,is_virtual,is_timing,violation,modified";

            // GetReq_parms builds a new dictionary on each call, so adding num_iid here cannot
            // clash with an earlier key.
            req_dic.Add("num_iid", num_iid);

            json.Append(TaobaoJsonRestClient.RetryApi(req_dic, string.Empty, method, retryMax, secrets, filename, null, null, out responeBody));
            if (json.Length > 10)
            {
                //需要包含 颜色、尺码、类别、尺码组、
                ParseItem(dr, json.ToString(), "item", "sku");
            }

            return new DataSet(); 
        }


        /// <summary>
        /// Each firstNode element gives one row per secondNode child, filled with product fields
        /// from _itemData and then SKU fields from _itemSKUData. For columns both maps name, such
        /// as price and outer_id, the SKU pass runs second. A product without SKUs gives a single
        /// row marked as the main product.
        /// </summary>
        public void ParseItem(DataRow drShop, string responeXml, string firstNode, string secondNode)
        {
            XmlNodeList xnList = DortaRo.EdbDataCheck.GetNodeList(responeXml, firstNode);//在一条记录中，把多单位的商品信息解析
            foreach (XmlNode node in xnList)
            {
                XmlElement xe = (XmlElement)node;
                XmlNodeList xnl1 = xe.GetElementsByTagName(secondNode); //第二个节点的
                if (xnl1.Count > 0)
                {
                    foreach (XmlNode xnf in xnl1)
                    {
                        DataRow item_1 = MyItemData.NewRow();
                        foreach (KeyValuePair<string, string> kv in _itemData)
                        {
                            EdbDataCheck.UpdateRowSource(node, item_1, kv, false);
                        }

                        UpdateDataRowItem(node, item_1);
                        foreach (KeyValuePair<string, string> kv in _itemSKUData)
                        {
                            EdbDataCheck.UpdateRowSource(xnf, item_1, kv, false);
                            // Rebuilds the spec text from the SKU's properties_name with the
                            // property id prefixes removed. This and the shop columns are written
                            // again on every pass of the loop, with the same values each time.
                            ReplacePropsName(xnf, item_1, "规格", "properties_name", "properties");
                            item_1["店铺编号"] = drShop["店铺编号"];
                            item_1["平台类型"] = drShop["平台类型"];
                        }
                        // SKU rows are marked as not the main product, with sub-products present.
                        item_1["是否主产品"] = "0";
                        item_1["子产品存在"] = "存在";
                        MyItemData.Rows.Add(item_1);
                    }
                }
                else
                {
                    //主商品
                    DataRow item_1 = MyItemData.NewRow();
                    foreach (KeyValuePair<string, string> kv in _itemData)
                    {
                        EdbDataCheck.UpdateRowSource(node, item_1, kv, false);
                    }
                    item_1["是否主产品"] = "1";
                    item_1["子产品存在"] = "不存在";
                    UpdateDataRowItem(node, item_1);
                    MyItemData.Rows.Add(item_1);
                    // The shop columns are set after the row is added; the row is already in the
                    // table, so the values still land there.
                    item_1["店铺编号"] = drShop["店铺编号"];
                    item_1["平台类型"] = drShop["平台类型"];
                }
               

            }
        }

        public void UpdateDataRowItem(XmlNode node, DataRow dr)
        {
            // props_name and approve_status must exist in the node; SelectSingleNode returns null
            // otherwise, and reading InnerText then throws.
            string[,] ss= GetCustomerBrand(node.SelectSingleNode("props_name").InnerText);
            // A 1x2 array has Length 2, so this holds whenever a brand was found. Values left
            // null because the property had fewer than 4 parts fall to the else branch.
            if(ss!=null&&ss.Length>1&&ss[0, 0]!=null&&ss[0, 1]!=null)
            {
                dr["品牌id"] = ss[0, 0].ToString().Trim();
                dr["品牌"] = ss[0, 1].ToString().Trim();
            }
            else
            {
                dr["品牌"] = "<无品牌>";
            }


            string ids = string.Empty;
            if (node.SelectSingleNode("seller_cids") != null)
            {
                ids = node.SelectSingleNode("seller_cids").InnerText;
                // More than two commas means several seller categories, and only the first id is
                // kept. For example, ",12,34," has three commas; dropping the first character
                // gives "12,34,", and cutting at the next comma gives "12". With two or fewer
                // commas, as in ",12,", the commas are simply removed, giving "12".
                if (ids.Length - ids.Replace(",", "").Length > 2)
                {
                    ids = ids.Substring(1, ids.Length - 1);//去掉首位的“，”
                    ids = ids.Substring(0, ids.IndexOf(","));//去掉“,”
                    dr["自定义类别"] = ids;
                }
                else
                {
                    dr["自定义类别"] = ids.Replace(",", "");
                }
            }

            ReplacePropsName(node, dr, "销售属性名", "props_name", "props");
            if (node.SelectSingleNode("approve_status").InnerText == "onsale")
                dr["产品所属"] = "出售中";
            else
                dr["产品所属"] = "仓库中";

        }


        /// <summary>
        /// Removes each "id:value:" prefix listed in props from the name text. For example, props
        /// "1:10;2:20" and name "1:10:Color:Red;2:20:Size:M" leave "Color:Red;Size:M".
        /// </summary>
        public void ReplacePropsName(XmlNode node, DataRow dr, string col_name, string props_name, string props)
        {          
            string name = node.SelectSingleNode(props_name).InnerText;
            string pro = node.SelectSingleNode(props).InnerText;
            foreach (string str in pro.Split(';'))
            {
                name = name.Replace(str + ":", "");
            }
            dr[col_name] = name;
        }


        /// <summary>
        /// Returns null unless the text contains both "20000" and 品牌. Otherwise it takes the text
        /// from the first "20000" up to the next ";" and splits it on ":", using parts 1 and 3 as
        /// brand id and brand name. For example, "9:1;20000:55:品牌:Acme;3:4" gives the segment
        /// "20000:55:品牌:Acme", so the id is 55 and the name is Acme. With fewer than four parts,
        /// both entries stay null.
        /// </summary>
        private string[,] GetCustomerBrand(string a)
        {
            string[,] re = null;
            if (a.Contains("20000") && a.Contains("品牌"))
            {
                re = new string[1, 2];
                string[] str;
                string s = a.Substring(a.IndexOf("20000"), a.Length - a.IndexOf("20000"));
                if (s.IndexOf(";") > 0)
                    s = s.Substring(0, s.IndexOf(";"));
                str = s.Split(':');
                if (str.Length > 3)
                {
                    re[0, 0] = str[1];
                    re[0, 1] = str[3];

                }
            }
            return re;
        }


        /// <summary>
        /// Rebuilds the request dictionary from the shop row on every call and refreshes the
        /// credential fields. secrets is passed to RetryApi on its own, so it is removed from the
        /// parameters; the credential check writes its result to msg.
        /// </summary>
        public Dictionary<string, string> GetReq_parms(DataRow dr, out string msg)
        {
            msg = null;



            Dictionary<string, string> req_dic = Init.InitItemList(dr);
            req_dic.TryGetValue("secrets", out this.secrets);
            req_dic.TryGetValue("app_key", out this.app_key);
            req_dic.TryGetValue("session", out this.session);
            req_dic.Remove("secrets");
            Check.CheckRight(app_key, secrets, session, "", out msg);
           
            return req_dic;
        }
        public DataTable AutoUpDList(DataRow dr, DataRow dr2)
        {
            return null;
        }
        
        /// <summary>
        /// Rebuilds ItemDic and SkuDic from fixed key and column pairs on every GetItemByType call.
        /// </summary>
        private void Dic()
        {
            string[] subdt = new string[] { "buyer_nick", "tid" };
            string[] dicdt = new string[] { "买家会员名", "订单编号" };
            string[] subdt1 = new string[] { "status", "refund_status" };
            string[] dicdt1 = new string[] { "订单状态", "退款状态" };

            //商品的key和value
            ItemDic = DortaRo.EdbDataCheck.MakeDic(subdt1, dicdt1);

            //skukey和value
            SkuDic = DortaRo.EdbDataCheck.MakeDic(subdt, dicdt);
        }

        /// <summary>
        /// Maps each output column to the product XML node it is read from. Several columns share a
        /// node: 商品数字id and 商品id both read num_iid, 市场价 and 销售价格 both read price, and 主商家编码 and 条形码
        /// both read outer_id.
        /// </summary>
        private static readonly Dictionary<string, string> _itemData = new Dictionary<string, string>
        {
            { "商品类别", "cid" },
            { "商品数字id", "num_iid" },
            { "商品id", "num_iid" },
            { "商品属性", "props" },
            { "品名", "title" },
            { "库存数量", "num" },
            { "图片地址", "pic_url" },
            { "市场价", "price" },
            { "销售价格", "price" },
            { "上架日期", "list_time" },
            { "下架日期", "delist_time" },
            { "产品状态",  "approve_status" },
            { "主商家编码", "outer_id" },
            { "条形码", "outer_id" },
            { "产品销售属性", "property_alias" },
            { "销售属性名", "props_name" },
            { "修改时间", "modified" },
            };

        private static readonly Dictionary<string, string> _itemSmall = new Dictionary<string, string>
        {
             { "商品数字id", "num_iid" },
        };
        /// <summary>
        /// Columns filled from each SKU node; SKU stock comes from quantity, while the product pass
        /// reads num.
        /// </summary>
        private static readonly Dictionary<string, string> _itemSKUData = new Dictionary<string, string>
        {

			{ "市场价", "price" },
            { "销售价格", "price" },
            { "库存数量", "quantity" },
            { "商品属性", "properties" },
            { "条形码", "outer_id" },
            };
    }
}
