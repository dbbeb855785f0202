/*
 * Downloads the seller's distribution products page by page and flattens them into MyItemData,
 * with one row per SKU, or one row for a product without SKUs. GetItems runs GetItemByType twice,
 * first for status up (on sale) and then for down (in warehouse), and reports how many rows each
 * pass added. Each request dictionary comes from GetReq_parms, which runs ItemInit to store the
 * credentials in fields and then checks them. ParseItem copies product values through _itemData
 * and SKU values through _itemSKUData.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Text;
using System.Security.Cryptography;
using System.Xml;

using DortaRo;
using DortaRo.Common;
using System.Windows.Forms;

namespace Zendazo.TaoBao.FenXiao
{
    public class Item : ZendazoDataCheck, IItem
    {
        private Init init = new Init();

        /// <summary>
        /// Sent as page_size and also used by GetItemByType to work out how many pages to request.
        /// </summary>
        int pageSize = 20;
        DataSchemas datas = new DataSchemas();
        string secrets = null;
        string app_key = null;
        string session = null;
        TaobaoJsonRestClient client = new TaobaoJsonRestClient();
        
        /// <summary>
        /// Maps item-table columns to product node names read by UpdateRowSource. Several columns
        /// share one source: both id columns read pid, and 主商家编码 and 条形码 both read outer_id.
        /// </summary>
        private static readonly Dictionary<string, string> _itemData = new Dictionary<string, string>
        {
            { "商品id", "pid" },
            { "商品数字id", "pid" },
            { "品名", "name" },
            { "图片地址", "pictures" },
            { "采购次数", "orders_count" },
            { "修改时间", "modified" },
            { "商品类别", "productcat_id" },
            { "主商家编码", "outer_id" },
            { "销售价格", "standard_price" },
            { "条形码", "outer_id" },
            { "库存数量", "quantity" },
            { "商品属性", "properties" },
            { "产品状态", "status" }, 
        };

        /// <summary>
        /// SKU-node mapping, applied after _itemData on the same row, so for columns in both tables
        /// the SKU mapping is written last.
        /// </summary>
        private static readonly Dictionary<string, string> _itemSKUData = new Dictionary<string, string>
        {
            { "库存数量", "quantity" },
            { "销售价格", "cost_price" },
            { "条形码", "outer_id" },
            { "规格", "name" },
            { "单品销售属性", "properties" },
            { "商品属性", "properties" },
            { "主商家编码", "outer_id" },
        };


        /// <summary>
        /// Recreated on each GetItems call and filled across both status passes, then returned as
        /// the result table.
        /// </summary>
        private DataTable MyItemData;
        private DataTable MyTradeList_temp;
        /// <summary>
        ///参数初始化函数
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="runbatch"></param>
        /// <returns>系统参数集合：其中包含了app_key、secrets、session</returns>
        public Dictionary<string, string> ItemInit(DataRow dr, string runbatch)
        {
            this.Set(dr, "同步商品", runbatch);

            // The credentials are kept in fields so later RetryApi calls can pass secrets even
            // after GetReq_parms removes it from the dictionary.
            Dictionary<string, string> dic = Init.InitSystemList(dr);
            dic.TryGetValue("secrets", out secrets);
            dic.TryGetValue("app_key", out app_key);
            dic.TryGetValue("session", out session);
            return dic;
        }

        #region 获取商品店铺信息

        /// <summary>
        /// 用于从网站同步商品信息
        /// </summary>
        /// <param name="dr">系统传入的店铺任务行</param>
        /// <param name="runbatch"></param>
        /// <param name="is_Guard"></param>
        /// <param name="filepath1">日志文件全路径</param>
        /// <param name="errmsg">错误信息</param>
        /// <returns></returns>
        public DataSet GetItems(DataRow dr, string runbatch, bool is_Guard, out string filepath1, out string errmsg)
        {
            ItemInit(dr, runbatch);
            filepath1 = filepath;
            DataSet resultset = new DataSet(); //最终保存数据的DataSet
            MyItemData = DataSchemas.SetItemDt();
            MyTradeList_temp = DataSchemas.SetItemDt();
            errmsg = null;
            int cc = 0;
            int ii = 0;
            try
            {
                // Each pass overwrites errmsg, so only the message from the down pass reaches the
                // caller.
                GetItemByType(dr, "up", is_Guard, out errmsg);
                // ii holds the row count after the previous pass, so cc is the number of rows this
                // pass added. For example, 30 rows after up and 45 after down gives cc 15 for the
                // down pass.
                if (MyItemData.Rows.Count > 0)
                {
                    cc = MyItemData.Rows.Count - ii;
                }
                ii = MyItemData.Rows.Count;
                downInfoHandler.PostMsg(downLoaderInfo, "", this.Operation, string.Format("同步状态为在售的商品,共{0}条", cc), "", "");
                downInfoHandler.Progress(downLoaderInfo, 1, 1, string.Format("同步状态为在售的商品,共{0}条", cc), this.Operation, "同步在售", "", "");

                GetItemByType(dr, "down", is_Guard, out errmsg);
                if (MyItemData.Rows.Count > 0)
                {
                    cc = MyItemData.Rows.Count - ii;
                }
                ii = MyItemData.Rows.Count;
                downInfoHandler.PostMsg(downLoaderInfo, "", this.Operation, string.Format("同步状态为仓库中商品,共{0}条", cc), "", "");
                downInfoHandler.Progress(downLoaderInfo, 1, 1, string.Format("同步状态为仓库中商品,共{0}条", cc), this.Operation, "同步仓库中", "", "");


            }
            catch (Exception ex)
            {
                // A failure in either pass is logged instead of thrown, and any rows gathered
                // before it are still returned.
                Log.WriteLogs("分销同步商品", "", "分销获取商品", "同步商品出错:" + ex.Message, filepath,false);
            }

            resultset.Tables.Add(MyItemData);//添加商品表

            return resultset;
        }


        public void GetItemByType(DataRow dr, string type, bool is_Guard, out string errmsg)
        {
            Dictionary<string, string> dic = GetReq_parms(dr, out errmsg);
            string responeXml = string.Empty;
            string method = string.Empty;


            method = "taobao.fenxiao.products.get";
            dic["method"] = method;
            // Clears the credential-check message from GetReq_parms, so after this point only
            // ParseItem sets errmsg.
            errmsg = null;

            // Requesting skus makes each product carry the SKU nodes that ParseItem splits into
            // separate rows.
            dic["fields"] = "skus";
            if (!string.IsNullOrEmpty(type))
            {
                // Add is safe here because GetReq_parms builds a fresh dictionary on every call.
                dic.Add("status", type);
            }
            // Guard mode limits the query to products modified within the task row's start and end
            // times.
            if (is_Guard)
            {
                dic.Add("start_modified", dr["开始时间"].ToString());
                dic.Add("end_modified", dr["结束时间"].ToString());
            }
            dic.Add("page_size", pageSize.ToString());
            dic.Add("page_no", "1");

            Dictionary<string, string> disfenXiao = new Dictionary<string, string>
            { 
                { "商品数字id", "pid" }        
            };
            int totalCount;
            int totalpage = 0;

            StringBuilder sb1 = new StringBuilder();
            // This first request only reads total_results to size the loop. Its products are not
            // parsed, and page 1 is fetched again inside the loop.
            sb1.Append(TaobaoJsonRestClient.RetryApi(dic, "", method, retryMax, secrets, filename, filename, null, out responeXml));
            // A reply of 10 characters or fewer leaves totalpage at 0, so the page loop does not
            // run.
            if (sb1.Length > 10)
            {
                totalCount = Gettotalcount(sb1.ToString(), "total_results");
                // Integer division plus one: 45 results at 20 per page gives 3 pages, and exactly
                // 40 also gives 3, the last of which holds no products.
                totalpage = totalCount / pageSize + 1;
            }
            dic.Remove("page_no");
            for (int i = 1; i <= totalpage; i++)
            {
                sb1.Remove(0, sb1.Length);

                // page_no is removed and re-added for each page because Dictionary.Add throws when
                // the key already exists.
                dic.Add("page_no", i.ToString());
                sb1.Append(TaobaoJsonRestClient.RetryApi(dic, "", method, retryMax, secrets, filename, filename, null, out responeXml));
                
                if (sb1.Length > 10)
                {
                    // Pages without fenxiao_product in the text are skipped and leave errmsg
                    // unchanged.
                    if(sb1.ToString().Contains("fenxiao_product"))
                        ParseItem(dr, sb1.ToString(), "fenxiao_product", "fenxiao_sku", out errmsg);
                }
                dic.Remove("page_no");

            }
           
        }

        /// <summary>
        /// 拿到商品数据
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="num_iid"></param>
        /// <param name="errmsg"></param>
        /// <returns></returns>
        public string GetItemSingle(DataRow dr, string num_iid, out string errmsg)
        {
            // Fetches the products named in pids, with their SKUs, and returns the raw reply text
            // without parsing it. Null is passed for the log paths.
            errmsg = null;
            
            Dictionary<string, string> dic = GetReq_parms(dr, out errmsg);
            string responeXml = string.Empty;
            string method = string.Empty;
            StringBuilder sb1 = new StringBuilder();

            method = "taobao.fenxiao.products.get";
            dic["method"] = method;
            dic["fields"] = "skus";
            dic.Add("pids", num_iid);
            
            sb1.Append(TaobaoJsonRestClient.RetryApi(dic, "", method, retryMax, secrets, null, null, null, out responeXml));

            return sb1.ToString();

        }
        #endregion

        #region 分销特殊处理

        public Dictionary<string, string> GetReq_parms(DataRow dr, out string msg)
        {
            msg = null;
            // Runs ItemInit with an empty run batch, which resets the credential fields, and then
            // drops secrets from the dictionary. After that, only RetryApi's separate secrets
            // argument carries the secret.
            Dictionary<string, string> dic = ItemInit(dr, "");

            dic.TryGetValue("secrets", out secrets);
            dic.TryGetValue("app_key", out app_key);
            dic.TryGetValue("session", out session);
            dic.Remove("secrets");
            // msg is empty on success or holds the API error text. Neither this method nor
            // GetItemByType stops on a failed check.
            Check.CheckRight(app_key, secrets, session, "", out msg);

            return dic;
        }
        #endregion

        public void UpdateDataRowItem(XmlNode node, DataRow dr)
        {
            // Any status other than up maps to 仓库中. A node without a status child makes
            // SelectSingleNode return null, which throws here; the catch in ParseItem handles
            // that.
            if (node.SelectSingleNode("status").InnerText == "up")
                dr["产品所属"] = "出售中";
            else
                dr["产品所属"] = "仓库中";
        }

        /// <summary>
        /// Fills MyItemData from one page of the reply. If the product node name is missing from the
        /// text, errmsg is set and nothing is added. A parse error stops the remaining products
        /// on the page, but rows added before the error stay in the table.
        /// </summary>
        public void ParseItem(DataRow drShop, string responeXml, string firstNode, string secondNode, out string errmsg)
        {
            errmsg = "";
            if (!responeXml.Contains(firstNode))
            {
                errmsg = "返回数据格式有误！";
                return;
            }
            try
            {
                XmlNodeList itemNodeList = ZendazoDataCheck.GetNodeList(responeXml, firstNode);
                foreach (XmlNode node in itemNodeList)
                {
                    XmlElement ele = (XmlElement)node;
                    // GetElementsByTagName searches every descendant of the product, so SKU nodes
                    // are found at any depth below it.
                    XmlNodeList nodesku = ele.GetElementsByTagName(secondNode);
                    DataRow dr;
                    // A product with N SKUs yields N rows, each marked as a child row (是否主产品 0). A
                    // product with no SKUs yields a single main row.
                    if (nodesku.Count > 0)
                    {
                        foreach (XmlNode sku in nodesku)
                        {
                            dr = MyItemData.NewRow();
                            foreach (var item in _itemData)
                            {
                                UpdateRowSource(node, dr, item, false);
                            }
                            UpdateDataRowItem(node, dr);

                            foreach (var item in _itemSKUData)
                            {
                                UpdateRowSource(sku, dr, item, false);


                                // These copies run once per SKU mapping entry, which gives the
                                // same values as copying them once.
                                dr["店铺编号"] = drShop["店铺编号"];
                                dr["平台类型"] = drShop["平台类型"];
                            }
                            dr["是否主产品"] = "0";
                            dr["子产品存在"] = "存在";

                            MyItemData.Rows.Add(dr);
                        }
                    }
                    else
                    {
                        dr = MyItemData.NewRow();
                        foreach (var item in _itemData)
                        {
                            UpdateRowSource(node, dr, item, false);
                        }
                        dr["是否主产品"] = "1";
                        dr["子产品存在"] = "不存在";
                        UpdateDataRowItem(node, dr);

                        MyItemData.Rows.Add(dr);

                        // The shop fields are set after the row has been added, and because the
                        // row already belongs to MyItemData, the values still land in the table.
                        dr["店铺编号"] = drShop["店铺编号"];
                        dr["平台类型"] = drShop["平台类型"];
                    }
                }
            }
            catch (Exception ex)
            {
                errmsg = "解析xml数据出错：" + ex.Message;
            }
        }
    }
}
