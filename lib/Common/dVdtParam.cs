/*
 * Holds a voltage change and a time in seconds, and formats them as "value unit/value unit"
 * through a SystemUnit.
 */
namespace Common
{
    /// <summary>
    /// dV/dt 参数：电压变化量(V)与时间(s)
    /// </summary>
    public class dVdtParam
    {
        public double dV;
        public uint dT;
        /// <summary>
        /// SysUnit is left out of JSON, so after deserializing it is null and Text falls back to a
        /// default SystemUnit.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public SystemUnit SysUnit { get; set; }

        public string Text()
        {
            SystemUnit unit = SysUnit ?? new SystemUnit();
            return string.Format("{0}{1}/{2}{3}", unit.ToDisplayValueStr(dV, Unit.type.Volt), unit.GetUnitStr(Unit.type.Volt),
                unit.ToDisplayValueStr(dT, Unit.type.Time), unit.GetUnitStr(Unit.type.Time));
        }

        public override string ToString()
        {
            return Text();
        }
    }
}
