/*
 * Keeps water temperature and flow as floats in base units, together with the system unit used to
 * display them.
 */
namespace Common
{
    /// <summary>
    /// 水冷机参数：温度与流量（基本单位）及输入时的系统单位
    /// </summary>
    public class WaterParam
    {
        public float WaterTemp;
        public float WaterFlow;
        public SystemUnit SysUnt = new SystemUnit();

        public override string ToString()
        {
            // Each value is converted by SysUnt and followed by its unit text, temperature first
            // and then flow after a space.
            return string.Format("{0}{1} {2}{3}", SysUnt.ToDisplayValueStr(WaterTemp, Unit.type.Temp), SysUnt.GetUnitStr(Unit.type.Temp),
                SysUnt.ToDisplayValueStr(WaterFlow, Unit.type.Flow), SysUnt.GetUnitStr(Unit.type.Flow));
        }
    }
}
