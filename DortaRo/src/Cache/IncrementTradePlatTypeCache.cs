/*
 * Returns the list of platforms configured for an incremental trade function type, read from
 * config\IncrementTradePlatTypeConfig.xml under the application base directory. The XML is
 * deserialized on first use under a double-checked lock and kept in a static field. When the
 * folder or file is missing, that field stays null, so every later call tries the load again and
 * returns an empty list until the file appears.
 */
using System;
using System.Collections.Generic;
using DortaRo.Common.Helper;
using DortaRo.Common;
using System.IO;
using System.Windows.Forms;

namespace DortaRo.Cache
{
    /// <summary>
    /// 增量同步交易时获取增量接口调用的平台
    /// </summary>
    public class IncrementTradePlatTypeCache
    {
        /// <summary>
        /// Null until a deserialization succeeds; once set it is never reassigned, so later edits
        /// to the XML take effect only after a restart.
        /// </summary>
        static IncrementTradePlatTypeCollection instance = null;
        static readonly object obj = new object();

        private IncrementTradePlatTypeCache()
        {
        }

        /// <summary>
        /// 根据增量接口类型获取对应调用的插口
        /// </summary>
        /// <param name="funcType"></param>
        /// <returns></returns>
        public static List<string> GetIncrementTradePlatTypes(string funcType)
        {
            List<string> item = new List<string>();
            setIncrementTradePlatTypeCollection();//加载配置类
            if (instance == null || instance.IncrementTypeItems == null)
            {
                return item;
            }
            // Matches funcType by exact, case-sensitive string equality; when two entries share a
            // FuncType, the first one wins.
            int pos = instance.IncrementTypeItems.FindIndex((item1) =>
            {
                return item1.FuncType == funcType;
            });

            //如果是无配置的，则为非增量接口，返回空列表
            if (pos == -1)
            {
                return item;
            }
            return instance.IncrementTypeItems[pos].PlatTypes;
        }

        /// <summary>
        /// 线程加锁加载增量配置类
        /// </summary>
        private static void setIncrementTradePlatTypeCollection()
        {
            if (instance == null)
            {
                lock (obj)
                {
                    if (instance == null)
                        instance = deserializeIncrementTradePlatTypeCollection();//反序列化决定增量平台接口的类型
                }

            }
        }

        /// <summary>
        /// 反序列化增量配置类
        /// </summary>
        /// <returns></returns>
        private static IncrementTradePlatTypeCollection deserializeIncrementTradePlatTypeCollection()
        {
            string path1 = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config");
            if (!Directory.Exists(path1))
            {
                Directory.CreateDirectory(path1);
                // A folder created just now cannot hold the file yet, so null is returned at once.
                return null;
            }
            string path = path1 + @"\IncrementTradePlatTypeConfig.xml";
            if (!File.Exists(path))
            {
                return null;
            }
            return XmlHelper.DeserializeXml<IncrementTradePlatTypeCollection>(path);
        }
    }
}
