/*
 * Timeout for one bus, keyed by bus type and index, with CAN as the default type.
 */
namespace Common
{
    /// <summary>
    /// 一条总线的通讯超时
    /// </summary>
    public class BusCommTime
    {
        public DBC.Type BusType = DBC.Type.CAN;
        public uint BusIndex;
        public uint TimeOut;
    }
}
