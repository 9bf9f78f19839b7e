namespace Common
{
    /// <summary>
    /// 数值校验与组合
    /// </summary>
    public class ValueValidate
    {
        /// <summary>
        /// 数据库中的设备唯一号: 设备类型 * 10000 + 设备号
        /// </summary>
        public static uint MakeDevUid(byte devType, int devID)
        {
            return (uint)(devType * 10000 + devID);
        }
    }
}
