/*
 * Marks which shipping rows in a DataTable get scanned and checks whether any marked rows can
 * ship. SelectTrade picks a filter. SelectTrade_Do and DataCheck set 状态 to "暂时不发货" on rows that
 * fail it, then set check to "1" on every other row. FahuoDataCheck then selects marked rows by
 * 合并, check and 状态. It counts them and uses Delivery_Del to clear check on merged rows whose 原始编号
 * also appears in an unmerged row.
 */
using System.Linq;
using System.Data;

namespace DortaRo.Common
{
    public class DeliveryTradeCheck
    {
        #region 常量定义
        /// <summary>
        /// Rows set to "1" in this column are selected for delivery, and Delivery_Del resets it to
        /// "0".
        /// </summary>
        const string colName_c = "check";
        const string colName_s = "状态";
        const string masterTradeCol = "原始编号";
        #endregion

        #region 商品明细正确性校验
        /// <summary>
        /// 摘录出实际职要扫描的对象
        /// </summary>
        /// <param name="FahuoDt"></param>
        /// <returns></returns>
        public static bool SelectTrade(DataTable FahuoDt, string status, out string errmsg)
        {
            // Any status other than the three handled here leaves the table untouched. It still
            // returns true, so callers must read errmsg to see a missing-column failure.
            errmsg = null;
            if (status.Equals("验货"))
            {
                SelectTrade_Do(FahuoDt, "验货", "√", out errmsg);
            }
            else if (status.Equals("称重"))
            {
                SelectTrade_Do(FahuoDt, "称重时间", "", out errmsg);
            }
            else if (status.Equals("全部"))
            {
                SelectTrade_Do(FahuoDt, "", "", out errmsg);
            }
            return true;
        }
        /// <summary>
        /// 摘录出实际职要扫描的对象
        /// </summary>
        /// <param name="FahuoDt"></param>
        /// <returns></returns>
        private static void SelectTrade_Do(DataTable FahuoDt, string colName, string CheckData, out string errmsg)
        {
            errmsg = null;

            // An empty colName means no filter is applied, so no column check is needed.
            if (!string.IsNullOrEmpty(colName))
            {
                //列检查
                if (!FahuoDt.Columns.Contains(colName))
                {
                    errmsg = "发货列表中不包含列" + colName;
                    return;
                }
            }

            //colName是空的时候说明全部
            if (string.IsNullOrEmpty(colName))
            {
                foreach (DataRow dr in FahuoDt.Rows)
                {
                    //处理对象：不是暂时不发货的
                    if (dr[colName_s].ToString() != "暂时不发货")
                    {
                        dr[colName_c] = "1";
                    }
                }
            }
            else
            {
                // DataCheck runs first so the recursive call with an empty colName skips the rows
                // it just marked. Rows it skips keep their earlier check value.
                DataCheck(FahuoDt, colName, CheckData);
                SelectTrade_Do(FahuoDt, "", "", out errmsg);
            }
        }
        /// <summary>
        /// 商品明细检查
        /// </summary>
        /// <param name="FahuoDt"></param>
        /// <param name="colName"></param>
        /// <param name="CheckData"></param>
        private static void DataCheck(DataTable FahuoDt, string colName, string CheckData)
        {
            foreach (DataRow dr in FahuoDt.Rows)
            {
                //没有验货状态不会发货
                if ((string.IsNullOrEmpty(CheckData) && string.IsNullOrEmpty(dr[colName].ToString())))
                {
                    dr[colName_s] = "暂时不发货";
                }
                else if (!string.IsNullOrEmpty(CheckData) && dr[colName].ToString() != CheckData)
                {
                    dr[colName_s] = "暂时不发货";
                }
            }
        }

        #endregion

        #region 检查数据

        /// <summary>
        /// 检查数据
        /// </summary>
        /// <param name="FahuoDt"></param>
        /// <param name="MaxDelivery"></param>
        /// <param name="CanDelivery"></param>
        /// <returns></returns>
        public static bool FahuoDataCheck(DataTable FahuoDt, out int MaxDelivery, out int CanDelivery)
        {
            MaxDelivery = 0;
            CanDelivery = 0;
            if (FahuoDt == null) return false;
            try
            {
                //总发货订单
                int TotalOrderCnt = 0;
                if (FahuoDt.Columns.Contains("显示总发货订单数"))
                    int.TryParse(FahuoDt.Columns.Contains("显示总发货订单数").ToString(), out TotalOrderCnt);

                // An unknown column in these filter expressions throws, which the catch turns into
                // false.
                DataRow[] arrDataRows0 = FahuoDt.Select("合并='0' and check='1' and 状态<> '发货完成' and 状态<> '暂时不发货'", "合并");
                DataRow[] arrDataRows1 = FahuoDt.Select("合并='1' and check='1' and 状态<> '发货完成' and 状态<> '暂时不发货'", "合并");
                DataRow[] arrDataRows2 = FahuoDt.Select("合并='0' and check='2' and 状态<> '发货完成' and 状态<> '发货成功' and 状态<> '暂时不发货'", "合并");

                if (arrDataRows1.Length + arrDataRows0.Length == 0)
                    return false;

                // This count is taken before Delivery_Del runs, so it still includes merged rows
                // whose check is reset to "0" below.
                CanDelivery = arrDataRows1.Length + arrDataRows0.Length;
                Delivery_Del(arrDataRows1, arrDataRows0);
                // Merged rows are compared against unmerged check='1' rows and then unmerged
                // check='2' rows. A merged row sharing 原始编号 with either group is unchecked.
                Delivery_Del(arrDataRows1, arrDataRows2);

                DataView dv = new DataView();

                // Locking on the table serializes this sort with other code that locks the same
                // instance.
                lock (FahuoDt)
                {
                    dv = FahuoDt.DefaultView;
                    dv.Sort = "状态 ASC";//先排序
                }

                //得到了一个可以实施发货的表
                FahuoDt = dv.ToTable();
                dv.Dispose();
                return true;
            }
            catch (System.Exception) { return false; }
        }
        /// <summary>
        /// For each row in dr1, sets check to "0" if any row in dr2 has the same 原始编号 text. Rows in
        /// dr2 are never changed.
        /// </summary>
        private static void Delivery_Del(DataRow[] dr1, DataRow[] dr2)
        {
            bool isok = false;
            foreach (DataRow dr in dr1)
            {
                isok = false;
                foreach (DataRow dr9527 in dr2)
                {
                    if (dr[masterTradeCol].ToString() == dr9527[masterTradeCol].ToString())
                    {
                        isok = true;
                        break;
                    }
                }
                if (isok) dr[colName_c] = "0";
            }
        }
        #endregion
    }
}
