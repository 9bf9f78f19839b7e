/*
 * Holds the cycle internal-resistance protection values as base-unit text, where empty means not
 * set. IsEmpty is true only when all four texts are blank or whitespace and CurrSection is null or
 * has no sections.
 */
using Common;

namespace Steps
{
    /// <summary>
    /// 循环内阻保护：内阻值、主辅通道压差、压差、电流差与电流分段，以基本单位的文字保存，空为不设
    /// </summary>
    public class CycleIRParam
    {
        public string CycleIRValue = string.Empty;
        public string MainAuxDiffVolt = string.Empty;
        public string DiffVolt = string.Empty;
        public string DiffCurr = string.Empty;
        public CycleIRCurrSection CurrSection;
        public SystemUnit SysUnit;

        public bool IsEmpty()
        {
            return string.IsNullOrWhiteSpace(CycleIRValue) && string.IsNullOrWhiteSpace(MainAuxDiffVolt) && string.IsNullOrWhiteSpace(DiffVolt)
                && string.IsNullOrWhiteSpace(DiffCurr) && (CurrSection == null || CurrSection.ListSections.Count == 0);
        }

        public override string ToString()
        {
            SystemUnit unit = SysUnit ?? new SystemUnit();
            // Formats the IR value, the main/aux voltage difference, the voltage difference and
            // the current difference, each followed by its unit. Placeholder {3} is used for both
            // voltages. CurrSection is left out of the text, and a null SysUnit falls back to a
            // new SystemUnit.
            return string.Format("{0}{1} {2}{3} {4}{3} {5}{6}", unit.ToDisplayValueStr(CycleIRValue, Unit.type.IR), unit.GetUnitStr(Unit.type.IR),
                unit.ToDisplayValueStr(MainAuxDiffVolt, Unit.type.Volt), unit.GetUnitStr(Unit.type.Volt), unit.ToDisplayValueStr(DiffVolt, Unit.type.Volt),
                unit.ToDisplayValueStr(DiffCurr, Unit.type.Curr), unit.GetUnitStr(Unit.type.Curr)).Trim();
        }
    }
}
