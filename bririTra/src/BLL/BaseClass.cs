/*
 * Builds configuration rows and shop records from plain data and prepares the per-user
 * configuration folder. GetSysDr returns a blank row with a fixed set of text columns,
 * ShopInfoParse splits a pipe-delimited line into a ShopInfo, UpdataDataTableCol appends two
 * numbering columns to an existing table, and GetLoginUserConfigPath makes sure the configuration
 * folder exists. The methods are static and share no state, so they can be called in any order.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace bririTra.BLL
{
    class BaseClass
    {
        /// <summary>
        /// Defines twenty-three string columns in a new table and returns a row from NewRow. The
        /// row carries that schema, so values can be set by column name, but the row is not added
        /// to the table's Rows collection.
        /// </summary>
        public static DataRow GetSysDr()
        {
            DataTable td = new DataTable("Table_AX");

            td.Columns.Add("主帐号", System.Type.GetType("System.String"));
            td.Columns.Add("操作帐号", System.Type.GetType("System.String"));
            td.Columns.Add("key1", System.Type.GetType("System.String"));
            td.Columns.Add("key2", System.Type.GetType("System.String"));
            td.Columns.Add("key3", System.Type.GetType("System.String"));
            td.Columns.Add("key4", System.Type.GetType("System.String"));
            td.Columns.Add("key5", System.Type.GetType("System.String"));
            td.Columns.Add("key6", System.Type.GetType("System.String"));
            td.Columns.Add("开始时间", System.Type.GetType("System.String"));
            td.Columns.Add("结束时间", System.Type.GetType("System.String"));
            td.Columns.Add("同步间隔", System.Type.GetType("System.String"));
            td.Columns.Add("买家id", System.Type.GetType("System.String"));
            td.Columns.Add("店铺编号", System.Type.GetType("System.String"));
            td.Columns.Add("同步方式", System.Type.GetType("System.String"));
            td.Columns.Add("平台类型", System.Type.GetType("System.String"));
            td.Columns.Add("失败重试次数", System.Type.GetType("System.String"));
            td.Columns.Add("线程数", System.Type.GetType("System.String"));
            td.Columns.Add("类", System.Type.GetType("System.String"));
            td.Columns.Add("方法", System.Type.GetType("System.String"));
            td.Columns.Add("文件", System.Type.GetType("System.String"));
            td.Columns.Add("操作类型", System.Type.GetType("System.String"));
            td.Columns.Add("单据状态", System.Type.GetType("System.String"));
            td.Columns.Add("订单状态", System.Type.GetType("System.String"));
            return td.NewRow();
        }

        public static ShopInfo ShopInfoParse(string str)
        {
            ShopInfo shopinfo;
            shopinfo = new ShopInfo();

            // Field order: code|name|platform|key1|key2|key3|key4|dll|status, then optional
            // key5|key6. With fewer than nine fields the ShopInfo is returned with nothing set.
            string[] spli = str.Split('|');
            // Example: "a|b|c|d|e|f|g|h|i" splits into nine fields and fills Code through Status,
            // while "a|b" gives two fields and the object comes back empty. A null str throws from
            // Split before this check is reached.
            if (spli.Length > 8)
            {
                shopinfo.Name = spli[1];
                shopinfo.Code = spli[0];
                shopinfo.Platform = spli[2];
                shopinfo.Key1 = spli[3];
                shopinfo.Key2 = spli[4];
                shopinfo.Key3 = spli[5];
                shopinfo.Key4 = spli[6];
                shopinfo.DllName = spli[7];
                shopinfo.Status = spli[8];
                // Key5 and Key6 are read only when all eleven fields are present.
                if (spli.Length > 10)
                {
                    // With exactly ten fields the tenth is ignored, because a Length of 10 is not
                    // greater than 10.
                    shopinfo.Key5 = spli[9];
                    shopinfo.Key6 = spli[10];
                }
            }
            return shopinfo;
        }

        ///<summary>
        ///为数据表增加列 old 和 ID_Num
        ///</summary>
        /// <param name="dt"></param>
        public static void UpdataDataTableCol(DataTable dt)
        {
            //定义table的列的对象
            DataColumn dc;

            //判断是否为null
            if (dt == null) return;

            //实例table的列old的对象
            dc = new DataColumn("old", typeof(Int32));

            //在table中增加对象
            dt.Columns.Add(dc);

            //实例table的列ID_NUM的对象
            dc = new DataColumn("ID_Num", typeof(Int32));

            //在table中增加对象
            dt.Columns.Add(dc);

            // Columns.Add throws if the table already has a column named old or ID_Num, so a
            // second call on the same table fails before any row is touched. Example: a table with
            // three rows ends with old set to 0, 0, 0 and ID_Num set to 1, 2, 3, following the
            // current row positions.
            int x;
            //遍历table的行
            for (x = 0; x < dt.Rows.Count; x++)
            {
                //在old列插入数值0
                dt.Rows[x]["old"] = 0;

                //在ID_NUM列插入数值
                dt.Rows[x]["ID_Num"] = x + 1;
            }
        }

        /// <summary>
        /// 得到登陆用户配置文件目录
        /// </summary>
        /// <returns></returns>
        public static string GetLoginUserConfigPath()
        {
            string path = MIDETORPublic.Utility.GetLoginUserConfigPath;
            // CreateDirectory also creates any missing parent folders, so the returned path exists
            // when this method returns.
            if (!Directory.Exists(path)) Directory.CreateDirectory(path);
            return path;
        }
    }
}
