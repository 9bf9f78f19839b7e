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
        public static uint MakeDevUid(byte devType, long devID)
        {
            return (uint)(devType * 10000 + devID);
        }

        /// <summary>
        /// 低字节与高字节组成的16位数
        /// </summary>
        public static ushort MakeUint16(byte btLow, byte btHigh)
        {
            return (ushort)(btLow | (btHigh << 8));
        }
    }
}
