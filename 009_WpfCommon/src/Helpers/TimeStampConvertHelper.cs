/*
 * Converts between DateTime and whole seconds counted from the Unix epoch expressed in local time,
 * and both directions use the same local epoch.
 */
using System;

namespace WpfCommon.Helpers
{
    public static class TimeStampConvertHelper
    {
        /// <summary>
        /// 将c# DateTime时间格式转换为Unix时间戳格式
        /// </summary>
        /// <param name="dateTime">时间</param>
        /// <returns>long</returns>
        public static long DateTimeToTimeStamp(DateTime dateTime)
        {
            // new DateTime(1970, 1, 1) has Unspecified kind, which ToLocalTime treats as UTC, so
            // at UTC+8 startTime is that day at 08:00 local.
            DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            TimeSpan toNow = dateTime.Subtract(startTime);
            // Convert.ToInt64 rounds fractional seconds to the nearest whole second instead of
            // truncating them.
            return Convert.ToInt64(toNow.TotalSeconds);
        }

        /// <summary>
        /// 时间戳转为C#格式时间
        /// </summary>
        /// <param name="timeStamp">Unix时间戳(秒)</param>
        /// <returns>DateTime</returns>
        public static DateTime TimeStampToDateTime(long timeStamp)
        {
            DateTime st = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            DateTime dateTime = st.AddSeconds(timeStamp);
            return dateTime;
        }
    }
}
