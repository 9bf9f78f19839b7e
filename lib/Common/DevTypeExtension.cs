namespace Common
{
    /// <summary>
    /// 设备类型的判断, 以 devType.IsPlus() 的形式调用
    /// </summary>
    public static class DevTypeExtension
    {
        /// <summary>
        /// 4S 中位机系列(Plus、9 系列之前的类型)
        /// </summary>
        public static bool Is4SNormal(this DevType.type t)
        {
            return t != DevType.type.undefined && t < DevType.type.MAX;
        }

        public static bool IsPlus(this DevType.type t)
        {
            return DevType.IsPlus(t);
        }
    }
}
