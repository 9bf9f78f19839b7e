namespace Common
{
    /// <summary>
    /// 工步类型
    /// </summary>
    public class StepType
    {
        public enum type
        {
            None,
            Rest,
            CCChg,
            CCDChg,
            CVChg,
            Cycle,
            End,
            Pause,
            Free,
            Loop,
            Pulse,
            Slope,
            SubStep,
            SetVar,
            Control,
            ExecuteSimStep,
            ExecuteChlSimStep
        }

        public static type[] DefaulStepTypeColleges = {
            type.Rest, type.CCChg, type.CCDChg, type.CVChg, type.Cycle, type.Pause, type.End
        };

        public static type[] NormalStepTypeColleges = {
            type.Rest, type.CCChg, type.CCDChg, type.CVChg, type.Cycle, type.Pause, type.End, type.Loop, type.Pulse, type.Slope
        };

        public static type[] AllStepTypeColleges = {
            type.Rest, type.CCChg, type.CCDChg, type.CVChg, type.Cycle, type.End, type.Pause, type.Free, type.Loop, type.Pulse,
            type.Slope, type.SubStep, type.SetVar, type.Control, type.ExecuteSimStep, type.ExecuteChlSimStep
        };

        public static string Text(type t)
        {
            return EnumText.Get("Step_", t);
        }

        /// <summary>
        /// 是否充电或放电工步
        /// </summary>
        public static bool IsChargeOrDisCharge(type t)
        {
            return t == type.CCChg || t == type.CCDChg || t == type.CVChg;
        }

        public static bool IsCharge(type t)
        {
            return t == type.CCChg || t == type.CVChg;
        }

        public static bool IsDisCharge(type t)
        {
            return t == type.CCDChg;
        }
    }
}
