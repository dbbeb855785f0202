// Stand-in for ElogsCBase, the client of the e-log service that keeps the listing (305) logs:
// its settings are the host's appSettings, and the service is a folder beside the program.
using System;
using System.Configuration;
using System.Data;
using System.IO;

namespace ElogsCBase.Util
{
    public static class ELogSystem
    {
        public static bool IsDebug;

        /// <summary>An e-log setting (appSettings key); "" with err set when it is not configured.</summary>
        public static string ElogConfig_Read(string key, ref string err)
        {
            string value = ConfigurationManager.AppSettings[key];
            if (value == null)
                err = "没有配置 " + key;
            return value ?? "";
        }
    }
}

namespace ElogsCBase
{
    /// <summary>The rows of a listing (上下架) log.</summary>
    public static class SkusUp
    {
        private static readonly string[] Columns = { "条形码", "主商家编号", "商品id", "商品数字id", "商品属性", "网店产品名称", "规格", "是否主产品", "子产品存在", "状态比较", "操作类型", "是否启用上下架", "最小下架数量", "上架百分比", "图片库存", "网店产品状态", "操作结果", "操作时间", "店铺编号", "配送渠道", "商品发货准备时间", "上次商品发货准备时间", "备用1", "备用2", "备用3", "来源" };

        public static DataSet createData()
        {
            DataSet ds = new DataSet("SkusUp");
            DataTable t = ds.Tables.Add("SkusUpLog");
            foreach (string c in Columns)
                t.Columns.Add(c);
            return ds;
        }

        public static void addlogTodsrow(DataSet ds, string barcode, string mainCode, string itemId, string numIid, string properties, string title, string spec, string isMain, string hasChild, string compare, string opType, string upDownOn, int minDown, string upPercent, int picStock, string itemStatus, string result, DateTime time, string shopId, string channel, string prepareTime, string lastPrepareTime, string remark1, string remark2, string remark3, string source)
        {
            ds.Tables[0].Rows.Add(barcode, mainCode, itemId, numIid, properties, title, spec, isMain, hasChild, compare, opType, upDownOn, minDown, upPercent, picStock, itemStatus, result, time.ToString("yyyy-MM-dd HH:mm:ss"), shopId, channel, prepareTime, lastPrepareTime, remark1, remark2, remark3, source);
        }
    }

    /// <summary>Sends logs to the e-log service: here each batch is a file elog/&lt;account&gt;/skusup_&lt;time&gt;.xml beside the program.</summary>
    public static class ELogHandle
    {
        /// <summary>Returns what was written ("写入N条"); an error is thrown.</summary>
        public static string ECPISkusupAddLog(string account, DataSet ds)
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "elog", account);
            Directory.CreateDirectory(dir);
            ds.WriteXml(Path.Combine(dir, "skusup_" + DateTime.Now.ToString("yyyyMMddHHmmssfff") + ".xml"), XmlWriteMode.WriteSchema);
            return "写入" + ds.Tables[0].Rows.Count + "条";
        }
    }
}
