/*
 * Holds one extra step parameter: its limit type, its text value and an optional composite object.
 * Clone is shallow, so a copy shares the same Value2 object.
 */
using System;

namespace Common
{
    /// <summary>
    /// 工步的一个其他参数值：类型、数值文字，复合参数的对象放在 Value2
    /// </summary>
    public class StepValueParam
    {
        public SysStepLimit.type Type = SysStepLimit.type.None;
        public string Value = string.Empty;
        public object Value2;

        public StepValueParam Clone()
        {
            return (StepValueParam)MemberwiseClone();
        }
    }
}
