/*
 * Holds a start and end time as plain strings, read and written through the StartTime and EndTime
 * properties.
 */
namespace DortaRo
{
    /// <summary>
    /// 增量时间控件
    /// </summary>
    public class IncrementDateTime
    {
        string _StartTime;
        public string StartTime { get { return _StartTime; } set { _StartTime = value; } }
        string _EndTime;
        public string EndTime { get { return _EndTime; } set { _EndTime = value; } }
    }
}
