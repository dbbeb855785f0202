/*
 * Lists the root names of the machine's fixed disks. It asks the system for every logical drive
 * root, checks each one with DriveInfo, and returns the fixed ones in upper case; when no drive is
 * fixed the list is empty.
 */
using System;
using System.Collections.Generic;
using System.IO;
namespace DortaRo.Common.Helper
{
    /// <summary>
    /// 驱动器操作
    /// </summary>
    public class DriveHelper
    {
        #region 获取可用的固定磁盘

        /// <summary>
        /// 获取可用的固定磁盘
        /// </summary>
        /// <returns></returns>
        public static List<string> GetAllFixedDrives()
        {
            List<string> list = new List<string>();
            string[] drives = Directory.GetLogicalDrives(); //获取本机磁盘列表
            foreach (string drive in drives)  //查找可用的固定磁盘
            {
                DriveInfo info = new DriveInfo(drive);
                // Removable, network, optical and RAM drives are skipped, because only
                // DriveType.Fixed passes this test.
                if (info.DriveType == DriveType.Fixed)
                {
                    list.Add(drive.ToUpper());
                }
            }

            return list;
        }
        #endregion

    }
}
