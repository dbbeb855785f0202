/*
 * Loads a per-shop function filter from an XML file beside the executable, keeps only enabled,
 * complete and distinct entries, and uses it to trim a table of shops before a function runs. The
 * static constructor and every GetShopFunConModelCollection call share one static collection, and
 * loading is skipped once it is set, so a failed or empty load is tried again on the next call.
 * Callers fetch the collection and pass it with a function name to OperaDataTable, which asks
 * GetShopFunModelList for the matching entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using WFPCSBase;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using DortaRo;
namespace DortaRo.Common.ShopFunCon
{
    /// <summary>
    ///没有客服页面，设置还原默认操作,读取配置。
    /// </summary>
    public class ShopFunOperate
    {
        //是操作的单例
        static ShopFunOperate()
        {
            // Runs once before the type is first used, so the file is normally read before any
            // caller asks for it.
            SetShopFunConModelCollection();
        }
        /// <summary>
        /// The constructor is private and every member is static, so the class cannot be
        /// instantiated from outside.
        /// </summary>
        private ShopFunOperate()
        {

        }
        /// <summary>
        /// Shared result of loading; it stays null until a loaded file has a non-empty listShopFun,
        /// and that is what makes SetShopFunConModelCollection try again.
        /// </summary>
        private static ShopFunConModelCollection collection = null;
        /// <summary>
        /// 获取执行时配置文件的编码集合
        /// </summary>
        /// <returns></returns>
        public static ShopFunConModelCollection GetShopFunConModelCollection()
        {
            // Rereads the file only when an earlier attempt left the collection null; otherwise
            // this is just a check.
            SetShopFunConModelCollection();
            return collection;
        }
        /// <summary>
        /// 配置文件的路径
        /// </summary>
        private static string conFilePath = "\\config\\shopFunConfig\\shopFunConfig.xml";
        /// <summary>
        /// 设置配置文件集合
        /// </summary>
        private static void SetShopFunConModelCollection()
        {
            //不为空时直接返回，
            if (collection != null)
            {
                // Once a load has succeeded, the file is not read again in this process.
                return;
            }
            ShopFunConModelCollection conll = null;
            try
            {
                // Logs the full path being tried; StartupPath has no trailing separator, which is
                // why conFilePath starts with a backslash.
                Log.WriteLogs("", "", "", "获取执行的配置信息时:" + Application.StartupPath + conFilePath, Application.StartupPath + "\\获取配置的_店铺功能路径.log", false);
                if (FileIO.FileExists(Application.StartupPath + conFilePath))
                {
                    // The XML root must map to ShopFunConModelCollection; any mismatch throws into
                    // the catch below and leaves collection null.
                    XmlSerializer serializer = new XmlSerializer(typeof(ShopFunConModelCollection));
                    using (Stream stream = new FileStream(Application.StartupPath + conFilePath, FileMode.Open, FileAccess.Read))
                    {
                        conll = serializer.Deserialize(stream) as ShopFunConModelCollection;
                    }
                    // A null result is left alone, so collection stays null and the next call
                    // reads the file again.
                    if (null != conll)
                    {
                        DistinctElement(conll);
                    }
                }
                else
                {
                    Log.WriteLogs("", "", "", "获取执行的配置信息时文件为空！" + Application.StartupPath + conFilePath, Application.StartupPath + "\\获取配置的_店铺功能配置异常.log", false);
                }
            }
            catch (Exception ex)
            {
                // Read and deserialize failures are only logged, and callers then receive null
                // from GetShopFunConModelCollection.
                Log.WriteLogs("", "", "", ex.Source + ex.StackTrace + ex.TargetSite, Application.StartupPath + "\\rundebug_店铺功能配置异常.log", false);
            }

        }

        /// <summary>
        /// 去掉集合中的重复的将其固化
        /// </summary>
        /// <param name="conll"></param>
        private static void DistinctElement(ShopFunConModelCollection conll)
        {
            try
            {
                // An empty entry list leaves collection unchanged, which is null on a first load.
                if (conll != null && conll.listShopFun.Count > 0)
                {
                    string execType = "";
                    // Keys seen so far, each built by joining account, function and shop id.
                    List<string> names = new List<string>();
                    List<ShopFunConModel> funlist = new List<ShopFunConModel>();
                    // Distinct function names, later used by GetShopFunModelList as a quick
                    // membership test.
                    List<string> splitDamoList = new List<string>();
                    if (conll != null)
                    {
                        execType = conll.execType;
                    }
                    foreach (ShopFunConModel model in conll.listShopFun)
                    {
                        //启用
                        if (model.IsEnable)
                        {
                            // An entry missing any of the three fields is dropped entirely and
                            // adds nothing to the function list.
                            if (!string.IsNullOrEmpty(model.ZendazoName) && !string.IsNullOrEmpty(model.Fun) && !string.IsNullOrEmpty(model.ShopId))
                            {
                                // For duplicate keys the first entry in file order is kept.
                                // Example: two enabled entries with the same account, function and
                                // shop id yield one entry in listShopFun and one name in funList.
                                if (!names.Contains(model.ZendazoName + model.Fun + model.ShopId))
                                {
                                    names.Add(model.ZendazoName + model.Fun + model.ShopId);
                                    funlist.Add(model);

                                }
                                if (!splitDamoList.Contains(model.Fun))
                                {
                                    splitDamoList.Add(model.Fun);
                                }
                            }
                        }
                    }
                    // The filtered copy replaces the shared collection, and execType is carried
                    // over unchanged.
                    collection = new ShopFunConModelCollection() { execType = execType, listShopFun = funlist, funList = splitDamoList };
                }
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", "去掉重复异常：" + ex.Source + ex.StackTrace + ex.TargetSite, Application.StartupPath + "\\rundebug_店铺功能配置异常.log", false);
            }
        }
        /// <summary>
        /// 根据执行的方法名 获取方法集合
        /// </summary>
        /// <param name="conll"></param>
        /// <param name="execFun"></param>
        /// <returns></returns>
        public static List<ShopFunConModel> GetShopFunModelList(ShopFunConModelCollection conll, string execFun)
        {
            // Null, empty or unmatched input returns null rather than an empty list.
            if (conll == null || conll.funList == null || conll.listShopFun == null || conll.listShopFun.Count == 0 || conll.funList.Count == 0 || string.IsNullOrEmpty(execFun))
                return null;

            if (!conll.funList.Contains(execFun)) return null;
            // Matches Fun exactly and case-sensitively; FindAll returns a new list, so callers can
            // change it without touching the collection.
            var shopFunList = conll.listShopFun.FindAll(p => p.Fun == execFun);
            return shopFunList;
        }
        /// <summary>
        /// Removes rows from dt in place according to execType. With except, rows that match a
        /// configured entry for exeFun are removed; with include, rows that match none are removed;
        /// any other type leaves the table as it is.
        /// </summary>
        public static void OperaDataTable(DataTable dt, ShopFunConModelCollection coll, string exeFun)
        {
            try
            {
                if (dt == null || dt.Rows.Count == 0 || coll == null || string.IsNullOrEmpty(exeFun))
                {
                    Log.WriteLogs("", "", "", "这里为操作表中数据，为空直接跳出 ", Application.StartupPath + "\\ExcuteRun_Include数据为空.log", false);
                    return;
                }
                // The type is lowercased first, so Except or EXCEPT behave like except.
                string type = coll.execType.ToLower();
                //除外
                if (type == "except")
                {
                    // Walking from the last row down keeps the indexes of rows not yet visited
                    // valid after a removal.
                    for (int y = (dt.Rows.Count - 1); y >= 0; y--)
                    {
                        bool islog = false;
                        foreach (ShopFunConModel splitModel in GetShopFunModelList(coll, exeFun))
                        {
                            // Account names match case-insensitively after trimming; shop ids are
                            // trimmed but compared case-sensitively.
                            if (splitModel.ZendazoName.ToLower().Trim() == dt.Rows[y]["主帐号"].ToString().ToLower().Trim() &&
                                splitModel.ShopId.Trim() == dt.Rows[y]["店铺编号"].ToString().Trim())
                            {
                                islog = true;
                            }
                        }
                        if (islog)
                        {
                            Log.WriteLogs("", "", "配置了除外的功能，except", "类型" + type + "行号:" + y + ";店铺总数量:" + dt.Rows.Count, Application.StartupPath + "\\ExcuteRun_Include.log", false);

                            dt.Rows.Remove(dt.Rows[y]);
                        }
                    }
                }
                else if (type == "include")
                {
                    for (int y = (dt.Rows.Count - 1); y >= 0; y--)
                    {
                        bool islog = false;
                        foreach (ShopFunConModel splitModel in GetShopFunModelList(coll, exeFun))
                        {
                            if (splitModel.ZendazoName.ToLower().Trim() == dt.Rows[y]["主帐号"].ToString().ToLower().Trim() &&
                                splitModel.ShopId.Trim() == dt.Rows[y]["店铺编号"].ToString().Trim())
                            {
                                islog = true;
                            }
                        }
                        // Example: with include and a single entry (A, 100), the rows (a, 100) and
                        // (B, 200) leave only (a, 100).
                        if (!islog)
                        {
                            Log.WriteLogs("", "", "配置了包含的功能，include", "类型" + type + "行号:" + y + ";店铺总数量:" + dt.Rows.Count, Application.StartupPath + "\\ExcuteRun_Include.log", false);

                            //此处删除操作
                            dt.Rows.Remove(dt.Rows[y]);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLogs("", "", "", "删除数据时异常" + ",stackTrace:" + ex.StackTrace + "Source" + ex.Source + ";message:" + ex.Message, Application.StartupPath + "\\ExcuteRun_Include数据为空.log", false);
            }
        }
    }
}
