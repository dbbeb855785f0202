/*
 * Rewrites a free-form delivery address so that province, city and area prefixes are split off by
 * spaces ahead of the rest. proviceFormat strips separators and spaces, then walks provinces, the
 * matched province's cities and that city's areas, calling compareData at each level. compareData
 * peels a matched prefix off the remaining text, and that leftover feeds the next level.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using DortaRo.Common;
using System.Windows.Forms;

namespace DortaRo
{
    /// <summary>
    /// 收货地址的格式化：如果格式正确则不修改，标准化格式为：省市区+详细收货地址
    /// </summary>
    partial class zendazoAddressFormat
    {
        #region 变量声明
        /// <summary>
        /// Shared by all calls; matching reads the name and id columns and links levels through
        /// pid, a city's pid holding its province's id and an area's pid its city's id.
        /// </summary>
        static DataTable dtProvice = genStruct();
        static DataTable dtCity = genStruct();
        static DataTable dtArea = genStruct();

        private static object obj = new object ();

        #endregion 变量声明

        #region 差异数据
        /// <summary>
        /// 差异数据计算
        /// </summary>
        /// <param name="name">全称名</param>
        /// <param name="data">收货地址</param>
        /// <param name="datacut">削减后的剩余地址</param>
        /// <param name="datanew">相似地址</param>
        /// <returns></returns>
        private static bool compareData(string name, string data, out string datacut, out string datanew)
        {
            bool blret = false;
            datacut = datanew = string.Empty;
            // A null argument or data shorter than two characters returns false with both outputs
            // empty.
            if (name == null || data == null) return false;
            if (data.Length < 2) return false;

            try
            {
                // A match needs only the first two characters to agree; on mismatch the data
                // passes through whole.
                if (data.Substring(0, 2) != name.Substring(0, 2))
                {
                    datacut = data;
                    return blret;
                }

                datanew = data.Substring(0, 2);

                // Grows the prefix while data keeps following name. Example: name 北京市, data 北京朝阳区:
                // at r=2 datanew becomes 北京市, at r=3 data gives 北京朝, so datanew drops back to 北京,
                // leaving datacut 朝阳区.
                for (int r = 2; r <= name.Length; r++)
                {
                    if (datanew != data.Substring(0, r))
                    {
                        datanew = datanew.Substring(0, r - 1);
                        break;
                    }

                    if (name == datanew) break;

                    datanew = name.Substring(0, r + 1);
                }

                // The prefix returned is the text taken from data, not the full name, so a
                // shortened name stays shortened.
                datacut = data.Substring(datanew.Length);

                if (! string.IsNullOrEmpty(datanew))
                {
                    blret = true;
                    datanew += " ";
                }
            }
            catch (Exception ex)
            {
                // Reached when name is under two characters or data ends partway through name, as
                // data 北京 against 北京市; data comes back unchanged.
                Log.WriteLogs("解析收货地址", "", "", ex.ToString(), Application.StartupPath + "\\收货地址_err", false);
                datacut = data;
                datanew = string.Empty;
            }

            return blret;
        }
        #endregion

        #region 格式化调用函数
        /// <summary>
        /// 格式化收货地址：省市区+详细收货地址
        /// </summary>
        /// <param name="data">收货地址</param>
        /// <param name="split">分隔符，可能为'~' '—' '-' ' '空格，0C</param>
        public static string proviceFormat(string data, Char split)
        {
            // The lock guards the table initialisation and the matching below, which sets the
            // shared DefaultView filters.
            lock (obj)
            {
                proviceInit();

                Console.WriteLine("转换前:" + data);

                #region 解析过程
                string newAddress = "";

                // Mapping split to NUL and then deleting all NULs removes every split character.
                data = data.Replace(split, '\0');
                data = data.Replace("\0", "");
                data = data.Replace(" ", "");//防止全角格式地址，半角格式其他解析不受影响

                for (int i = 0; i < dtProvice.Rows.Count; i++)
                {
                    string noProvice = dtProvice.Rows[i]["name"].ToString();              
                    bool blnProvice = false;
                    string prvnmcp = string.Empty;
                    blnProvice = compareData(noProvice, data, out data, out prvnmcp);
                    newAddress += prvnmcp;
                
                    if (blnProvice)
                    {
                        dtCity.DefaultView.RowFilter = "pid=" + dtProvice.Rows[i]["id"];

                        for (int j = 0; j < dtCity.DefaultView.Count; j++)
                        {
                            string noCity = dtCity.DefaultView[j]["name"].ToString();
                            bool blnCity = false;
                            blnCity = compareData(noCity, data, out data, out prvnmcp);
                            newAddress += prvnmcp;

                            // The last city is accepted without a match when its name equals the
                            // province name; the province name is then written again as the city
                            // part.
                            if (blnCity || ((j + 1 == dtCity.DefaultView.Count) && (noProvice==noCity)))
                            {
                                if (!blnCity) //类似北京北京市： 北京+北京市，但是 本身很少出现这种错误，只是考虑如此
                                {
                                    newAddress = newAddress + noProvice  + " ";
                                }

                                dtArea.DefaultView.RowFilter = "pid=" + dtCity.DefaultView[j]["id"];
                                string noArea = string.Empty;
                                bool blnArea = false;
                                for (int k = 0; k < dtArea.DefaultView.Count; k++)
                                {
                                    noArea = dtArea.DefaultView[k]["name"].ToString();
                                    blnArea = false;
                                    blnArea = compareData(noArea, data, out data, out prvnmcp);
                                    newAddress += prvnmcp;
                                    if (blnArea)
                                    {
                                        break;
                                    }                               
                                }
                                // With no area match, the city name is tried again, so text
                                // repeating it is split off as the area.
                                if(!blnArea)
                                {
                                    noArea = noCity;                                //市辖区或者市辖县和市一样的匹配
                                    blnArea = compareData(noArea, data, out data, out prvnmcp);
                                    newAddress += prvnmcp;
                                }
                                break;
                            }
                        }
                        // Stops after the first matching province even if no city matched.
                        break;
                    }
                }

                // Whatever no match peeled off, or the whole cleaned string when no province
                // matched, ends the address.
                newAddress += data;
                #endregion

                Console.WriteLine("转换后:" + newAddress);
                Console.WriteLine();

                return newAddress;
            }
        }

        #endregion    
    }
}
