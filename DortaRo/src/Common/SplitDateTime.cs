/*
 * Cuts a time range into consecutive slices of fixed length, a day in the first overload and
 * dateType minutes in the second. Each slice's start and end are returned as "yyyy-MM-dd HH:mm:ss"
 * strings, and the last slice is clipped to endTime. SplitDateTimeType's properties give the
 * minute counts for an hour, a day and a minute.
 */
using System;
using System.Collections.Generic;

namespace DortaRo.Common
{
    public class SplitDateTime
    {

        public static List<IncrementDateTime> splitDateTime(DateTime startTime, DateTime endTime)
        {
            List<IncrementDateTime> lstCheckLogTime = new List<IncrementDateTime>();
            //判断起始时间大于截止时间
            if (startTime > endTime)
            {
                // A start after the end returns null, not an empty list; equal times give a zero
                // span and an empty list.
                return null;
            }
            TimeSpan span = endTime - startTime;
            double hour = span.TotalHours;
            int cycleCount = 0;
            double intHour = hour / 24;
            // The slice count rounds up, so a partial last day still gets a slice: 60 hours gives
            // 60 / 24 = 2.5, rounded up to 3.
            cycleCount = Convert.ToInt32(Math.Ceiling(intHour)); ;
            for (int i = 1; i <= cycleCount; i++)
            {
                if (i == 1)
                {
                    string startTimeStr = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                    string endTimeStr = startTime.AddHours(24).ToString("yyyy-MM-dd HH:mm:ss");
                    // With a single slice this first branch also ends the range, clipped to
                    // endTime when the range is under a day.
                    if (endTime < startTime.AddHours(24))
                    {
                        endTimeStr = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    lstCheckLogTime.Add(new IncrementDateTime { StartTime = startTimeStr, EndTime = endTimeStr });
                }
                else if (i == cycleCount)
                {
                    // The last slice starts a whole number of days after startTime and ends
                    // exactly at endTime; for a 60-hour range, the slices run 0–24, 24–48 and
                    // 48–60 hours.
                    string startTimeStr = startTime.AddHours((i - 1) * 24).ToString("yyyy-MM-dd HH:mm:ss");
                    string endTimeStr = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                    lstCheckLogTime.Add(new IncrementDateTime { StartTime = startTimeStr, EndTime = endTimeStr });
                }
                else
                {
                    // Middle slices are full days, each ending where the next begins, so
                    // neighbouring slices share a boundary.
                    string startTimeStr = startTime.AddHours((i - 1) * 24).ToString("yyyy-MM-dd HH:mm:ss");
                    string endTimeStr = startTime.AddHours(i * 24).ToString("yyyy-MM-dd HH:mm:ss");
                    lstCheckLogTime.Add(new IncrementDateTime { StartTime = startTimeStr, EndTime = endTimeStr });
                }
            }
            return lstCheckLogTime;
        }


        public static List<IncrementDateTime> splitDateTime(DateTime startTime, DateTime endTime, int dateType)
        {
            List<IncrementDateTime> lstCheckLogTime = new List<IncrementDateTime>();
            //判断起始时间大于截止时间
            if (startTime > endTime)
            {
                return null;
            }
            TimeSpan span = endTime - startTime;
            double hour = span.TotalMinutes;
            int cycleCount = 0;
            // Same scheme in minutes: for a 150-minute range and dateType 60, 150 / 60 = 2.5
            // rounds up to 3 slices of 60, 60 and 30 minutes.
            double intHour = hour / dateType;
            cycleCount = Convert.ToInt32(Math.Ceiling(intHour)); ;
            for (int i = 1; i <= cycleCount; i++)
            {
                if (i == 1)
                {
                    string startTimeStr = startTime.ToString("yyyy-MM-dd HH:mm:ss");
                    string endTimeStr = startTime.AddMinutes(dateType).ToString("yyyy-MM-dd HH:mm:ss");
                    if (endTime < startTime.AddMinutes(dateType))
                    {
                        endTimeStr = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                    }
                    lstCheckLogTime.Add(new IncrementDateTime { StartTime = startTimeStr, EndTime = endTimeStr });
                }
                else if (i == cycleCount)
                {
                    // Slices after the first start (i - 1) * dateType minutes after startTime; the
                    // last one ends at endTime.
                    string startTimeStr = startTime.AddMinutes((i - 1) * dateType).ToString("yyyy-MM-dd HH:mm:ss");
                    string endTimeStr = endTime.ToString("yyyy-MM-dd HH:mm:ss");
                    lstCheckLogTime.Add(new IncrementDateTime { StartTime = startTimeStr, EndTime = endTimeStr });
                }
                else
                {
                    string startTimeStr = startTime.AddMinutes((i - 1) * dateType).ToString("yyyy-MM-dd HH:mm:ss");
                    string endTimeStr = startTime.AddMinutes(i * dateType).ToString("yyyy-MM-dd HH:mm:ss");
                    lstCheckLogTime.Add(new IncrementDateTime { StartTime = startTimeStr, EndTime = endTimeStr });
                }
            }
            return lstCheckLogTime;
        }
    }

    public class SplitDateTimeType
    {
        public int Hour
        {
            get
            {
                return 60;
            }
        }

        public int Day
        {
            get
            {
                return 1440;
            }
        }

        public int Minute
        {
            get
            {
                return 1;
            }
        }
    }
}
