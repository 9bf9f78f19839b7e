namespace Common
{
    public partial class DevType
    {
        /// <summary>
        /// Plus(8.3)系列设备: 类型值不小于SINGLE_PLUS_SERIES
        /// </summary>
        public static bool IsPlus(type devType)
        {
            return devType >= type.SINGLE_PLUS_SERIES && devType != type.Unknown;
        }

        public static bool IsPlus(byte devType)
        {
            return IsPlus((type)devType);
        }
    }
}
