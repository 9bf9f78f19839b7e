/*
 * Describes one finding from a step check. The typed constructors take their text from
 * SysStepLimit.Text for the limit type. The string constructor marks a global error with the given
 * text. ToString prefixes the step ID when there is one.
 */
namespace Common
{
    /// <summary>
    /// 工步检查发现的一项错误或警告：哪个工步、哪一项、说明
    /// </summary>
    public class StepErr
    {
        /// <summary>
        /// true 为错误(不能启动/保存)，false 为提示
        /// </summary>
        public bool IsErr;
        public SysStepLimit.type Type = SysStepLimit.type.None;
        /// <summary>
        /// 工步号(子工步为 "3-1")，全局项为空
        /// </summary>
        public string StepID = string.Empty;
        public StepType.type? StepType;
        /// <summary>
        /// 截止条件的序号，不是截止条件为 -1
        /// </summary>
        public int CutoffIndex = -1;
        /// <summary>
        /// 说明文字
        /// </summary>
        public string Error = string.Empty;

        public StepErr()
        {
        }

        /// <summary>
        /// 全局的错误, 说明文字已给出
        /// </summary>
        public StepErr(string error)
        {
            IsErr = true;
            Error = error ?? string.Empty;
        }

        public StepErr(bool bErr, SysStepLimit.type t, string stepID)
        {
            IsErr = bErr;
            Type = t;
            // A null ID is stored as empty, so ToString shows the error as a global one.
            StepID = stepID ?? string.Empty;
            Error = SysStepLimit.Text(t);
        }

        public StepErr(bool bErr, SysStepLimit.type t, string stepID, StepType.type stepType)
            : this(bErr, t, stepID)
        {
            // Set only by this constructor; the others leave StepType null.
            StepType = stepType;
        }

        public override string ToString()
        {
            // e.g. StepID "3-1" gives "3-1: " followed by the text, while an empty StepID gives
            // the text alone.
            return string.IsNullOrEmpty(StepID) ? Error : string.Format("{0}: {1}", StepID, Error);
        }
    }
}
