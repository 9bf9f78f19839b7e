/*
 * Holds one channel's address, the thermostat and floor it maps to, the other-device kind and the
 * action, all as settable properties.
 */
namespace Common
{
    /// <summary>
    /// 一个通道到温箱(某层)的映射
    /// </summary>
    public class TempBoxMapItem
    {
        public DevType.type DevType { get; set; }
        public ushort DevID { get; set; }
        public int UnitID { get; set; }
        public int ChlID { get; set; }
        public int ThermostatID { get; set; }
        public int FloorID { get; set; }
        public OtherDev.type OtherDevType { get; set; }
        public TempBoxMap.Action Action { get; set; }

        /// <summary>
        /// 温箱号-层号
        /// </summary>
        public string Key
        {
            // Only thermostat and floor enter the key, so different channels on the same floor
            // give equal keys, such as "3-2".
            get { return string.Format("{0}-{1}", ThermostatID, FloorID); }
        }
    }
}
