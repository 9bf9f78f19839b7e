/*
 * Keeps water temperature and flow in base units and formats them for display with a system unit
 * that is not serialized.
 */
namespace Common
{
    /// <summary>
    /// 水冷机参数：水温与流量(基本单位)
    /// </summary>
    public class WaterCoolerParam
    {
        public double Temp;
        public double Flow;
        /// <summary>
        /// 显示用的系统单位，不保存
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public SystemUnit SysUnit { get; set; }

        public string Text()
        {
            // SysUnit is ignored by JSON and has no initializer, so it is null after loading; a
            // default SystemUnit is used for the text in that case.
            SystemUnit unit = SysUnit ?? new SystemUnit();
            return string.Format("{0}{1} {2}{3}", unit.ToDisplayValueStr(Temp, Unit.type.Temp), unit.GetUnitStr(Unit.type.Temp),
                unit.ToDisplayValueStr(Flow, Unit.type.Flow), unit.GetUnitStr(Unit.type.Flow));
        }

        public override string ToString()
        {
            return Text();
        }
    }
}
