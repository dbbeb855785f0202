using System;
using System.Windows.Forms;
using System.IO;
using midetor.classlibrary;

namespace PelnoTix
{
    public class Config
    {
        /// <summary>
        /// 获取数据包大小
        /// </summary>
        public static void ShowUpdateDateSize()
        {
            // If the file is missing, the size stays at OldDataSize and the difference comes out
            // as zero.
            long _dataSize = OldDataSize;
            String dir = "../UserData/Order/";
            // The file name is built from the service URL up to its first dot without the http
            // prefix, then the database name ("demo.") with its dot turned into the underscore.
            string strSQLiteFileName = MIDETORConfig.WebServiceUrl.Split('.')[0].Replace("http://", "") + "_" + MIDETORConfig.getDBname().Replace(".", "_") + "order.db";
            //判断数据文件是否存在，然后读取大小
            if (File.Exists(dir + strSQLiteFileName))
            {
                FileInfo info = new FileInfo(dir + strSQLiteFileName);
                _dataSize = info.Length;

            }
            // This is growth since OldDataSize was recorded, and it is negative if the file
            // shrank.
            UpdateDataSize = _dataSize - OldDataSize;
        }

        //数据最后更新时间
        public static DateTime LastUpdatedTime = DateTime.Now;

        //判断是否显示负库存商品
        public static bool showOutofStock = false;

        //正在增加，更新接收标记
        public static bool isAddinganUpdate = false;

        //是否自动连接服务器
        public static bool isAutoUpdate = false;

        //自动连接服务器间隔
        public static int AutoUpdateNum = 10;

        //数据更新前的大小
        public static long OldDataSize = 0;

        //数据包的差异大小
        public static long UpdateDataSize = 0;

        //数据包更新数量
        public static int UpdateDateCount = 0;

        //是否强制更新本地数据
        public static bool isOpenUpdate = false;

        //是否启用客户权限控制
        public static bool isAccessControl = false;

    }
}
