/*
 * Downloads a shop's products into one DataTable. GetItems runs first: ItemInit copies the
 * credentials into instance fields, and a fresh MyItemData is built from the shared schema.
 * GetItems then calls GetItemByType for each wanted item state. GetItemByType reads the total
 * count, pages through the item list to collect item codes, and calls GetItemSingle for each code.
 * GetItemSingle fetches the detail XML, and ParseItem appends rows to MyItemData. The fields must
 * be filled by ItemInit, and MyItemData must be created, before the later methods run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Xml;
using DortaRo;
using DortaRo.Common;

namespace SolviLio
{
    public class Item:ZendazoDataCheck,IItem
    {
        #region  属性
        /// <summary>
        /// These four credential fields are filled only by ItemInit and are read by every request
        /// builder below.
        /// </summary>
        private string secrets = null;
        private string app_key = null;
        private string seller_nick = null;
        private string session = null;
        private string method = "post";
        /// <summary>
        /// Every parse appends rows to this one table, so it collects rows across all item states
        /// in a GetItems run.
        /// </summary>
        private DataTable MyItemData;
        #region 商品
        /// <summary>
        /// 商品数据列
        /// </summary>
        private static readonly Dictionary<string, string> _itemData = new Dictionary<string, string>
        {
            {"商品类别","classId"},
            {"商品数字id","itemCode"},
            {"商品id","itemCode"},
            {"商品属性","attr"},
            {"品名","itemName"},
            {"库存数量","stockCount"},
            {"图片地址","picLink"},
            {"市场价","marketPrice"},
            {"销售价格","itemPrice"},
            {"上架日期","lastToSaleTime"},
            {"下架日期","lastToStoreTime"},
            {"产品状态","itemState"},
            {"主商家编码","itemLocalCode"},
            {"条形码","itemLocalCode"},
            {"规格","attr"},
            {"产品所属","itemState"},
            {"修改时间","lastModifyTime"} 
        };
        #endregion
        #region skuData
        /// <summary>
        /// skuData数据列
        /// </summary>
        private static readonly Dictionary<string, string> _itemSKUData = new Dictionary<string, string>{
            {"市场价","stockPrice"},
            {"销售价格","stockPrice"},
            {"库存数量","stockCount"},
            {"商品属性","stockAttr"} ,
            {"条形码","stockLocalCode"},
            {"规格","stockAttr"}
        
        };
        #endregion
        #endregion
        #region 初始化
        
        /// <summary>
        /// 初始化商品参数
        /// </summary>
        /// <param name="dr"></param>
        /// <param name="runbatch"></param>
        public Dictionary<string, string> ItemInit(DataRow dr, string runbatch)
        {
            // The base-class Set call is made only when a batch id is given.
            if (!string.IsNullOrEmpty(runbatch))
                Set(dr, "同步商品", runbatch);
            Dictionary<string, string> para = Init.InitItemList(dr);
            // If a key is missing, TryGetValue sets the field to null, so the previous credentials
            // do not carry over.
            para.TryGetValue("sckey", out secrets);
            para.TryGetValue("spid", out app_key);
            para.TryGetValue("uin", out seller_nick);
            para.TryGetValue("token", out session);
            return para;
        }
        #endregion
        #region  获取商品信息

        /// <summary>
        /// 获取商品
        /// </summary>
        /// <param name="dr">授权表数据行</param>
        /// <param name="runbatch"></param>
        /// <returns></returns>
        public DataSet GetItems(DataRow dr, string runbatch, bool is_Guard, out string filepath1,out string errmsg)
        {
            ItemInit(dr, runbatch);
            filepath1 = this.filepath;
            errmsg = "";
            DataSet dsitem = new DataSet();          
            MyItemData = DataSchemas.SetItemDt();          
            int currcount = 0;
            int totalcount = 0;
            // An empty state fetches all three groups; 出售中 fetches only on-sale items; 仓库中 fetches
            // both in-warehouse and sold-out items.
            string skustate=dr["单据状态"].ToString();
            //获取出售中的商品
            if (string.IsNullOrEmpty(skustate) || skustate == "出售中")
            {
                GetItemByType(dr, ItemOPType.出售中, is_Guard, out errmsg);
                // MyItemData keeps growing, so the difference gives the rows from this pass, for
                // example 30 then 45 rows gives 15. Rows are counted per SKU, not per product.
                currcount = MyItemData.Rows.Count - totalcount;
                totalcount = MyItemData.Rows.Count;
                downInfoHandler.PostMsg(downLoaderInfo, "", Operation, string.Format("同步状态为在售的商品,共{0}条", currcount),"","");
                downInfoHandler.Progress(downLoaderInfo, 1, 1, string.Format("同步状态为在售的商品,共{0}条", currcount), Operation, "同步在售", "","");
              
            }
            if (string.IsNullOrEmpty(skustate) || skustate == "仓库中")
            {
                //获取仓库中的商品
                GetItemByType(dr, ItemOPType.仓库中, is_Guard, out errmsg);
                currcount = MyItemData.Rows.Count - totalcount;
                totalcount = MyItemData.Rows.Count;
                downInfoHandler.PostMsg(downLoaderInfo, "", Operation, string.Format("同步状态为仓库中商品,共{0}条", currcount), "", "");
                downInfoHandler.Progress(downLoaderInfo, 1, 1, string.Format("同步状态为仓库中商品,共{0}条", currcount), Operation, "同步仓库中", "", "");
                //获取售完的商品
                GetItemByType(dr, ItemOPType.售完的, is_Guard, out errmsg);
                currcount = MyItemData.Rows.Count - totalcount;
                totalcount = MyItemData.Rows.Count;
                downInfoHandler.PostMsg(downLoaderInfo, "", Operation, string.Format("同步状态为售完的商品,共{0}条", currcount), "", "");
                downInfoHandler.Progress(downLoaderInfo, 1, 1, string.Format("同步状态为售完的商品,共{0}条", currcount), Operation, "同步售完的", "", "");
            }
            dsitem.Tables.Add(MyItemData);
            return dsitem;
        }

        public void GetItemByType(DataRow dr, ItemOPType type, bool is_Guard, out string errmsg)
        {
            errmsg = "";
            Dictionary<string, string> para = new Dictionary<string, string>();
            StringBuilder responeXml = new StringBuilder();
            string Url3 = InterfaceInfo.GetUrl(InterfaceUrl.商品列表);
            para.Add("spid", app_key);
            para.Add("token", session);
            para.Add("method", method);
            para.Add("uin", seller_nick);
            para.Add("sellerUin", seller_nick);
            // The state is sent as the integer value of the ItemOPType member.
            para.Add("itemState", ((int)type).ToString());
            // In guard mode the list is limited to items modified between the row's 开始时间 and 结束时间.
            if (is_Guard)
            {
                para.Add("modifyTimeBegin", dr["开始时间"].ToString());
                para.Add("modifyTimeEnd", dr["结束时间"].ToString());
            }
            int pageSize = 40;
            int pageCount = 0;
            //获取商品总数
            para.Add("pageSize", "1");
            para.Add("pageIndex", "1");//获取第几页数据
            string outcontent = "";
            responeXml.Append(JsonRestClient.RetryApi(para, Url3, method, retryMax, secrets, filename, filename, "", out outcontent));
            // A response of 10 characters or fewer counts as no data; pageCount stays 0 and no
            // pages are fetched.
            if (responeXml.Length > 10)
            {
                int countTotal = Gettotalcount(responeXml.ToString(), "countTotal");
                // Integer division plus one, for example 85 gives 3 pages and 0 gives 1 request.
                pageCount = countTotal / pageSize + 1;
            }           
            // This table copies only the schema of MyItemData and holds just the item codes from
            // the list pages.
            DataTable myitemdata1 = MyItemData.Clone();
            Dictionary<string, string> dic1 = new Dictionary<string, string> { { "商品数字id", "itemCode" } };
            // pageIndex is removed so it can be added again for each page, because Dictionary.Add
            // throws on a duplicate key.
            para.Remove("pageIndex");
            para["pageSize"] = pageSize.ToString();
            string itemidName = "商品数字id";
            //取得包含每个店所有商品的xml

            for (int i = 1; i <= pageCount; i++)//依据在线商品数量进行分页摘取
            {
                responeXml.Remove(0, responeXml.Length);
               
                // Added fresh each pass and removed after the call, which keeps the Add from
                // throwing on the next page.
                para.Add("pageIndex", i.ToString());//当前分页页数
               
                responeXml.Append(JsonRestClient.RetryApi(para, Url3, method, retryMax, secrets, filename, filename, "", out outcontent));
                if (responeXml.Length > 10)
                {
                    AddList(myitemdata1, responeXml.ToString(), "item", dic1);
                }
                para.Remove("pageIndex");
            }

            if (myitemdata1.Rows.Count > 0)
            {
                foreach (DataRow item1 in myitemdata1.Rows)
                {
                    // Each item code gets its own detail request, and ParseItem adds the resulting
                    // rows to MyItemData.
                    GetItemSingle(dr,item1[itemidName].ToString(),out errmsg);
                   
                }
            }
        }

        public void GetItemSingle(DataRow dr,string num_iid,out string errmsg)
        {
            errmsg = "";
            Dictionary<string, string> para = new Dictionary<string, string>();
            StringBuilder responeXml = new StringBuilder();
            string Url3 = InterfaceInfo.GetUrl(InterfaceUrl.商品详细);
			string outcontent = "";
            para.Add("spid", app_key);
            para.Add("token", session);
            para.Add("method", method);
            para.Add("uin", seller_nick);
            para.Add("sellerUin", seller_nick);
            para.Add("itemCode", num_iid);
            responeXml.Append(JsonRestClient.RetryApi(para, Url3, method, retryMax, secrets, filename, filename, "", out outcontent)); 
                         

            if (responeXml.Length > 10)
            {
                // The detail XML is read with getItem as the product element and stock as the SKU
                // element.
                ParseItem(dr, responeXml.ToString(), "getItem", "stock");
            }
        }

        
        /// <summary>
        /// 解析数据至table
        /// </summary>
        /// <param name="drShop"></param>
        /// <param name="responeXml"></param>
        /// <param name="firstNode"></param>
        /// <param name="secondNode"></param>
        public void ParseItem(DataRow drShop, string responeXml, string firstNode, string secondNode)
        {
            try
            {
                XmlNodeList nodelist1 = GetNodeList(responeXml, firstNode);
                foreach (XmlNode node1 in nodelist1)
                {
                    XmlElement xEl = (XmlElement)node1;
                    // GetElementsByTagName searches all descendants of the product element for SKU
                    // elements.
                    XmlNodeList child = xEl.GetElementsByTagName(secondNode);
                    if (child.Count > 0)//多sku                         
                    {
                        foreach (XmlNode node2 in child)
                        {
                            // Each SKU gets its own row: product fields are filled first, then SKU
                            // fields overwrite the overlapping columns.
                            DataRow newRow =MyItemData.NewRow();
                            foreach (KeyValuePair<string, string> item in _itemData)
                            {
                                UpdateRowSource(node1, newRow, item, false);
                            }                         
                            foreach (KeyValuePair<string, string> item in _itemSKUData)
                            {
                                UpdateRowSource(node2, newRow, item, false);
                                // These are assigned once per SKU mapping entry, always with the
                                // same value.
                                newRow["店铺编号"] = drShop["店铺编号"];
                                newRow["平台类型"] = drShop["平台类型"];                              
                            }
							// 产品所属 is derived from the state, IS_FOR_SALE giving 出售中 and anything
							// else giving 仓库中, and replaces the raw itemState copy.
							if (newRow["产品状态"].ToString() == "IS_FOR_SALE")
								newRow["产品所属"] = "出售中";
							else
								newRow["产品所属"] = "仓库中";
							// Prices arrive in hundredths, for example 1990 becomes 19.9. An empty
							// or non-numeric value throws, which ends parsing of the whole
							// response.
							newRow["市场价"] = (float.Parse(newRow["市场价"].ToString()) / 100).ToString();
                            newRow["销售价格"] = (float.Parse(newRow["销售价格"].ToString()) / 100).ToString();
                            // 是否主产品 is 0 on SKU rows and 1 on the single row of a product without
                            // SKUs.
                            newRow["是否主产品"] = "0";
                            MyItemData.Rows.Add(newRow);            
                        }
                    }
                    else
                    {
                        DataRow newRow = MyItemData.NewRow();
                        foreach (KeyValuePair<string, string> item in _itemData)
                        {
                            UpdateRowSource(node1, newRow, item, false);
                        }
                        newRow["市场价"] = (float.Parse(newRow["市场价"].ToString()) / 100).ToString();
                        newRow["销售价格"] = (float.Parse(newRow["销售价格"].ToString()) / 100).ToString();
						if (newRow["产品状态"].ToString() == "IS_FOR_SALE")
							newRow["产品所属"] = "出售中";
						else
							newRow["产品所属"] = "仓库中";
						newRow["是否主产品"] = "1";
                        newRow["店铺编号"] = drShop["店铺编号"];
                        newRow["平台类型"] = drShop["平台类型"];
                        MyItemData.Rows.Add(newRow);
                    }
                   
                }
            }
            catch (Exception ex)
            {
                // The exception is logged together with the raw response and is not rethrown. Rows
                // added before the failure stay in MyItemData, and the caller's errmsg stays
                // empty.
                Log.WriteLogs("拍拍解析商品数据", "", "解析商品数据", "异常信息：" + ex.Message + "原始数据:" + responeXml, filename + "同步商品解析异常", false);
            }
        }
        #endregion


    }
}
