namespace Common
{
    /// <summary>
    /// 设备类型; BTS9S 起为9系列设备
    /// </summary>
    public class DevType
    {
        public enum type
        {
            UNKNOWN = 0,
            BTS5,
            BTS25,
            BCTS,
            C6S,
            MCU_6CV3A,
            MCU_6CV5A,
            SINGLE_PLUS_SERIES = 50,
            BTS9S = 90
        }

        public static bool Is9S(type t)
        {
            return t >= type.BTS9S;
        }

        public static bool IsPlus(type t)
        {
            return t == type.SINGLE_PLUS_SERIES;
        }
    }
}
