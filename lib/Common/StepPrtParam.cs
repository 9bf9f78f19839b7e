/*
 * One generic protection or record parameter: a limit type, up to two value texts, and any object
 * in Value3. Clone is shallow, so the copy shares the same Value3 object.
 */
using System;

namespace Common
{
    /// <summary>
    /// 工步的一个保护/记录参数：类型，一至两个数值文字，复合参数的对象放在 Value3
    /// </summary>
    public class StepPrtParam
    {
        public SysStepLimit.type Type = SysStepLimit.type.None;
        public string Value1 = string.Empty;
        public string Value2 = string.Empty;
        public object Value3;

        public StepPrtParam Clone()
        {
            return (StepPrtParam)MemberwiseClone();
        }
    }
}
