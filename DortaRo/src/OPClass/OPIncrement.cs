/*
 * Provides helpers shared by incremental download classes. getIncrementTime moves a stored sync
 * time earlier so the next pull overlaps the previous one, DataCopy detaches a row into a fresh
 * table with the same schema, and the two splitDateTime overloads cut a start–end window into
 * contiguous string-formatted segments of either a fixed number of minutes or 24 hours. The
 * helpers hold no state and do not depend on each other. Failures in DataCopy and in the minute
 * splitter are written to log files under the application's startup folder instead of being
 * thrown.
 */
using System;
using System.Collections.Generic;
using DortaRo.Interface;
using System.Data;
using System.Windows.Forms;
using DortaRo.Common;

namespace DortaRo.OPClass
{
    /// <summary>
    /// 供应商和基础资料增量下载基类
    /// </summary>
    public class OPIncrement : Interface.OpenBaseClass
    {
        /// <summary>
        /// 获取增量同步时间
        /// </summary>
        protected string getIncrementTime(string strTime)
        {
            // Convert.ToDateTime throws on text it cannot parse, and this overload does not catch
            // that, so callers receive the exception; the shift back is always a fixed 5 minutes.
            DateTime beginTime = Convert.ToDateTime(strTime);
            beginTime = beginTime.AddMinutes(-5);
            strTime = beginTime.ToString("yyyy-MM-dd HH:mm:sss");

            return strTime;
        }

        /// <summary>
        /// 获取增量同步时间（提前分钟时间为业务员自定义参数）
        /// </summary>
        protected string getIncrementTime(string strTime, int frontTime)
        {
            DateTime beginTime = Convert.ToDateTime(strTime);
            if (frontTime < 5) frontTime = 5;//小于5分钟则直接赋5分钟数，避免时间相同
            // Example: a frontTime of 2 is raised to 5, so 10:00 becomes 09:55, while a frontTime
            // of 20 gives 09:40.
            beginTime = beginTime.AddMinutes(-frontTime);
            strTime = beginTime.ToString("yyyy-MM-dd HH:mm:sss");
            return strTime;
        }
        /// <summary>
        /// 数据行进程隔离
        /// </summary>
        /// <param name="tableRow"></param>
        /// <returns></returns>
        protected DataRow DataCopy(DataRow tableRow)
        {
            DataTable dtnew = new DataTable();
            dtnew = tableRow.Table;
            // The copy gets a cloned schema of the source row's table, so it belongs to its own
            // table and later edits to either row do not reach the other.
            DataTable cdtnew = dtnew.Clone();
            DataRow dropyRow = cdtnew.NewRow();
            try
            {
                for (int i = 0; i < dtnew.Columns.Count; i++)
                {
                    string colum = dtnew.Columns[i].ColumnName;
                    // String columns are copied through ToString, so a DBNull value becomes an
                    // empty string, and an empty value in the two page columns named here becomes
                    // "0"; other non-string columns keep their original value, including DBNull.
                    string val = tableRow[dtnew.Columns[i].ColumnName].ToString();
                    if ((colum == "开始页码" || colum == "结束页码") && val == "")
                        val = "0";
                    else if (dtnew.Columns[i].DataType != typeof(string))
                    {
                        dropyRow[colum] = tableRow[colum];
                        continue;
                    }
                    dropyRow[colum] = val;
                }
                // Adding the row to the cloned table attaches it there. Any failure while copying
                // is logged to the _err log file and the method returns null, so callers must
                // check for null.
                cdtnew.Rows.Add(dropyRow);
                return dropyRow;
            }
            catch (Exception err)
            {
                Log.WriteLogs("DataCopy", "DataCopy", "DataCopy", string.Format("{0:yyyy-MM-dd HH:mm:ss}:{1}", DateTime.Now, err.Message), string.Format("{0}\\{1}.log", Application.StartupPath, "新数据行_err"), false);
                dropyRow = null;
                return null;
            }
        }


        /// <summary>
        ///  按N分钟分割开始结束时间段,返回时间段集合
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <param name="splitMinutes"></param>
        /// <returns></returns>
        protected List<IncrementDateTime> splitDateTime(DateTime startTime, DateTime endTime, int splitMinutes)
        {
            // Example with 10:00 to 10:25 in 10-minute steps: the segments are 10:00–10:10,
            // 10:10–10:20 and 10:20–10:25. The last one is capped at the overall end, and
            // neighbouring segments share their boundary; equal or reversed times give an empty
            // list.
            List<IncrementDateTime> same_idList = new List<IncrementDateTime>();
            try
            {
                DateTime beginTime_dt = Convert.ToDateTime(startTime);
                DateTime endTime_dt = Convert.ToDateTime(endTime);
                DateTime endTime_dt2 = new DateTime();
                while (beginTime_dt < endTime_dt)
                {
                    endTime_dt2 = beginTime_dt.AddMinutes(splitMinutes);
                    //判断分割后当前段时间的结束时间是否超过总的结束时间，如果超过，替换成总结束时间点
                    if (endTime_dt2 < endTime_dt)
                    {
                        same_idList.Add(new IncrementDateTime { StartTime = beginTime_dt.ToString("yyyy-MM-dd HH:mm:ss"), EndTime = endTime_dt2.ToString("yyyy-MM-dd HH:mm:ss") });
                    }
                    else
                    {
                        same_idList.Add(new IncrementDateTime { StartTime = beginTime_dt.ToString("yyyy-MM-dd HH:mm:ss"), EndTime = endTime_dt.ToString("yyyy-MM-dd HH:mm:ss") });
                    }
                    // The next segment starts at the uncapped end, which after the last segment is
                    // at or past endTime and so ends the loop.
                    beginTime_dt = endTime_dt2;
                }
            }
            catch (Exception err2)
            {
                // On an exception the error is logged and whatever segments were built so far are
                // returned.
                Log.WriteLogs("按分钟分割时间段", string.Format("开始时间：{0}，时间结束时间：{1}，间隔分钟：{2}", startTime, endTime, splitMinutes), "SplitTime", err2.Message + err2.StackTrace, Application.StartupPath + "\\按分钟分割时间段异常", false);
            }
            return same_idList;
        }
        /// <summary>
        /// 按24小时分割开始结束时间段,返回时间段集合
        /// </summary>
        /// <param name="startTime"></param>
        /// <param name="endTime"></param>
        /// <returns></returns>
        protected List<IncrementDateTime> splitDateTime(DateTime startTime, DateTime endTime)
        {
            List<IncrementDateTime> same_idList = new List<IncrementDateTime>();
            // A reversed range is logged and replaced by the last 30 minutes up to now, so the
            // caller still gets a segment.
            if (startTime>endTime)
            {
                Log.WriteLogs("", "", "", string.Format("增量同步订单异常：开始时间是：{0}，结束时间是：{1}", startTime, endTime), Application.StartupPath + "\\增量同步订单异常", false);
                endTime = DateTime.Now;
                startTime = DateTime.Now.AddMinutes(-30);
            }
            TimeSpan dateDiff = endTime - startTime;
            double totalHours = dateDiff.TotalHours;
            int loopcount = 0;
            double fromDaysCount = totalHours / 24;
            // The segment count is the span in days rounded up. Example: 50 hours gives 50/24 ≈
            // 2.08, so 3 segments: start to start+24h, start+24h to start+48h, then start+48h to
            // end. Equal times give zero segments and an empty list.
            loopcount = Convert.ToInt32(Math.Ceiling(fromDaysCount));
            for (int i = 1; i <= loopcount; i++)
            {
                if (i == 1)
                {
                    string strStartTime = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                    string strEndTime = startTime.AddHours(24).ToString("yyyy-MM-dd HH:mm:ss");
                    // When the whole range is shorter than 24 hours only this first branch runs,
                    // and its end is trimmed to endTime.
                    if (endTime < startTime.AddHours(24))
                    {
                        strEndTime = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    same_idList.Add(new IncrementDateTime { StartTime = strStartTime, EndTime = strEndTime });
                }
                else if (i == loopcount)
                {
                    string strStartTime1 = startTime.AddHours((i - 1) * 24).ToString("yyyy-MM-dd HH:mm:ss");
                    string strEndTime1 = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                    same_idList.Add(new IncrementDateTime { StartTime = strStartTime1, EndTime = strEndTime1 });
                }
                else
                {
                    string strStartTime1 = startTime.AddHours((i - 1) * 24).ToString("yyyy-MM-dd HH:mm:ss");
                    string strEndTime1 = startTime.AddHours((i) * 24).ToString("yyyy-MM-dd HH:mm:ss");
                    same_idList.Add(new IncrementDateTime { StartTime = strStartTime1, EndTime = strEndTime1 });
                }
            }

            return same_idList;
        }
    }
}
