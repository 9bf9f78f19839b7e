/*
 * Adds work type, the real channel number and the charge current ranges to Channel, and formats
 * the charge range in the system's current unit.
 */
namespace Common
{
    public partial class Channel
    {
        public WorkType.type WorkTypee { get; set; }
        /// <summary>
        /// 设备内的实际通道号(从0起)
        /// </summary>
        public int RealChlID { get; set; }
        /// <summary>
        /// 充电电流量程, 并联时整组的量程
        /// </summary>
        public float ChgCurrRange { get; set; }
        public float ChgParalRange { get; set; }

        /// <summary>
        /// 充电电流量程的显示文字(按系统电流单位, 带单位)
        /// </summary>
        public string GetCurrRangeStr(SystemUnit unit)
        {
            // Unit.GetCurrRange converts the stored range before it is displayed, and the unit
            // text is appended after the value.
            return unit.ToDisplayValueStr(Unit.GetCurrRange(ChgCurrRange), Unit.type.Curr) + unit.GetUnitStr(Unit.type.Curr);
        }
    }
}
