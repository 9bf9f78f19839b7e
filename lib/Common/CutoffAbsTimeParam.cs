/*
 * Holds the absolute time at which a step ends, defaulting to the moment the object is created.
 */
using System;

namespace Common
{
    /// <summary>
    /// 截止的绝对时间：到这一时刻工步结束
    /// </summary>
    public class CutoffAbsTimeParam
    {
        public DateTime Time = DateTime.Now;

        public CutoffAbsTimeParam Clone()
        {
            return (CutoffAbsTimeParam)MemberwiseClone();
        }

        public override string ToString()
        {
            // Formats with a 24-hour clock and no time zone, as year-month-day hour:minute:second.
            return Time.ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
