/*
 * Marks a trade detail row when a platform's error reply matches a configured up/down-shelf
 * message, using rules from config\UpDownMessage.xml. The deserialized rules are shared through
 * ShopListCache under the key "PlatUpDownMessageObject" for one day. Each SetPlatUpDownMessage
 * call looks there first and rereads the XML only when that entry is absent or expired.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DortaRo.Interface;
using DortaRo.Common;
using DortaRo.Common.Helper;
using System.IO;
using System.Windows.Forms;
using DortaRo.Cache;

namespace DortaRo.Cache
{
    /// <summary>
    /// 平台上下架信息的配置文件缓存
    /// </summary>
    public class PlatUpDownMessageCache : IPlatUpDownMessage
    {
        /// <summary>
        /// Refreshed from the shared cache on every call, so it holds only the rules fetched by the
        /// latest lookup.
        /// </summary>
        PlatUpDownMessageObject objMsg = null;
        /// <summary>
        /// 获取上下架类的缓存数据
        /// </summary>
        private void SetPlatUpDownMessageCache()
        {
            GetPlatUpDownMessageCache();
            if (objMsg == null)//若为空则重新加载配置文件
                GetPlatUpDownMessageXML();
        }

        private void GetPlatUpDownMessageCache()
        {
            objMsg = (PlatUpDownMessageObject)ShopListCache.GetCache("PlatUpDownMessageObject");
        }
        private void GetPlatUpDownMessageXML()
        {
            string path1 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config") + @"\UpDownMessage.xml";
            if (!File.Exists(path1))
            {
                return;
            }
            objMsg = (PlatUpDownMessageObject)XmlHelper.DeserializeXml<PlatUpDownMessageObject>(path1);
            if (objMsg != null)
            {
                // The absolute expiry is one day ahead, and TimeSpan.Zero means no sliding expiry,
                // so the XML is reread at most about once a day unless the entry is removed
                // earlier.
                ShopListCache.SetCache("PlatUpDownMessageObject", objMsg, DateTime.Now.AddDays(1), System.TimeSpan.Zero);
                objMsg = (PlatUpDownMessageObject)ShopListCache.GetCache("PlatUpDownMessageObject");
            }
        }

        /// <summary>
        /// 接口平台的错误信息
        /// </summary>
        /// <param name="drData">交易明细表信息</param>
        /// <param name="plattype">平台名称，如易贝</param>
        /// <param name="errMsg">平台返回的错误信息</param>
        public void SetPlatUpDownMessage(System.Data.DataRow drData, string plattype, string errMsg)
        {
            try
            {
                SetPlatUpDownMessageCache();
                if (objMsg == null)
                    return;
                List<Messages> messageList = objMsg.messages;
                // The first rule group whose platType contains plattype is used; later groups are
                // not consulted.
                Messages mess = messageList.Find((Messages mess1) =>
                {
                    return mess1.platType.Contains(plattype);
                });
                List<Message> msgList = mess.message;
                if (msgList != null && msgList.Count > 0)
                {
                    // Matching works on substrings in both directions: a configured "item not
                    // found" matches the reply "Error: item not found.", and a short reply that
                    // sits inside a longer configured text also matches.
                    Message msg = msgList.Find((Message it) =>
                    {
                        return it.msg.Contains(errMsg) || errMsg.Contains(it.msg);
                    });
                    if (drData.Table.Columns.Contains("存在状态") && msg != null)
                    {
                        // Only the exact string "true" selects the fixed text; any other value
                        // writes the platform's own reply instead.
                        if (msg.isExist == "true")
                        {
                            drData["存在状态"] = "软件产品，网店已不存在";
                        }
                        else
                        {
                            // Replies over 50 characters are cut to their first 45. For example, a
                            // 60-character reply is stored as 45 characters, while a 50-character
                            // one is kept whole.
                            if (!string.IsNullOrEmpty(errMsg) && errMsg.Length > 50)
                            {
                                errMsg = errMsg.Substring(0, 45);//截取长度45,防止值越界
                            }
                            drData["存在状态"] = errMsg;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in lookup or row writing is only logged, and the row keeps whatever
                // value it had.
                Log.WriteLogs("SetPlatUpDownMessage", "", "上下架配置文件", ex.Message, Application.StartupPath + "err_PlatMessage", false);
            }
        }
    }
}
