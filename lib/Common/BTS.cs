using System;

namespace Common
{
    public class BTS
    {
        /// <summary>
        /// 四舍五入取整，避免浮点误差（如 0.1*1000 得 99.999…）截成少一
        /// </summary>
        public static long ToInt64(double value)
        {
            return (long)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        public static uint ToUInt32(double value)
        {
            return (uint)Math.Round(value, MidpointRounding.AwayFromZero);
        }
    }
}
