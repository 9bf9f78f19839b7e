/*
 * Holds the start values for capacity and energy accumulation and the clear flag, and formats them
 * with the system units.
 */
namespace Common
{
    /// <summary>
    /// 容量、能量累计的开始值；ClearValue 为开始时清零
    /// </summary>
    public class CapEngStart
    {
        public double Cap;
        public double Eng;
        public byte ClearValue;
        /// <summary>
        /// Not written to JSON; set it before calling Text, otherwise default units are used.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public SystemUnit SysUnit { get; set; }

        public string Text()
        {
            SystemUnit unit = SysUnit ?? new SystemUnit();
            // Prints capacity and energy, each followed by its unit, and adds " (0)" when
            // ClearValue is non-zero.
            return string.Format("{0}{1} {2}{3}{4}", unit.ToDisplayValueStr(Cap, Unit.type.Cap), unit.GetUnitStr(Unit.type.Cap),
                unit.ToDisplayValueStr(Eng, Unit.type.Eng), unit.GetUnitStr(Unit.type.Eng), ClearValue != 0 ? " (0)" : "");
        }

        public override string ToString()
        {
            return Text();
        }
    }
}
