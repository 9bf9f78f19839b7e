/*
 * Carries the global settings of a step file as one flat set of values: record intervals, main and
 * auxiliary protection limits, incubator and platform values, and expert-mode limits and delays.
 * Every field is a string, so parsing, units and range checks are left to whoever fills or reads
 * it, and null or empty values pass through untouched. The PropertyChanged weaver attribute adds
 * INotifyPropertyChanged and a notice from each auto-property setter, so bindings follow edits
 * without hand-written setters.
 */
using PropertyChanged;
namespace WpfCommon.Models.Step
{
    [AddINotifyPropertyChangedInterface]
    public class GlobalStepParam
    {
        public string TimeRecord { get; set; }

        public string VoltRecord { get; set; }
        public string CurrRecord { get; set; }

        public string PrtDelayTime { get; set; }

        public string PrtMaxVolt { get; set; }
        public string PrtMinVolt { get; set; }
        public string PrtMaxCurr { get; set; }
        public string PrtMinCurr { get; set; }
        public string PrtMaxCap { get; set; }

        public string PrtMaxEng { get; set; }

        public string AuxTimeRecord { get; set; }
        public string AuxVoltRecord { get; set; }
        public string AuxTempRecord { get; set; }

        /// <summary>
        /// Nothing here keeps a Min value below its Max; a pair such as AuxPrtMinVolt and
        /// AuxPrtMaxVolt can be set in either order or left null.
        /// </summary>
        public string AuxPrtMaxVolt { get; set; }
        public string AuxPrtMinVolt { get; set; }
        public string AuxPrtDeltaVolt { get; set; }
        public string AuxPrtMaxTemp { get; set; }
        public string AuxPrtMinTemp { get; set; }
        public string IncubatorMaxTemp { get; set; }
        public string IncubatorMinTemp { get; set; }
        public string PlatformVolt1 { get; set; }
        public string PlatformVolt2 { get; set; }
        public string PlatformVolt3 { get; set; }

        /// <summary>
        /// 专业模式: 辅助温度持续上下限, 循环内阻及其压差/主辅压差/电流差, 温度变化(温差与时间)
        /// </summary>
        public string AuxTempContinueH { get; set; }
        public string AuxTempContinueL { get; set; }
        public string CycleIR { get; set; }
        public string CycleIRDiffVolt { get; set; }
        public string CycleIRMainAuxDiffVolt { get; set; }
        public string CycleIRDiffCurr { get; set; }
        public string DTemp { get; set; }
        public string DTime { get; set; }
        public string IncubatorMaxPress { get; set; }
        public string IncubatorMinPress { get; set; }
        /// <summary>
        /// 均衡(负压)保护的时间与电压, 异常延时(工步、主辅、持续)
        /// </summary>
        public string BfgsTime { get; set; }
        public string BfgsVolt { get; set; }
        public string DelayStep { get; set; }
        public string DelayMainAux { get; set; }
        public string DelayContinue { get; set; }
    }
}
