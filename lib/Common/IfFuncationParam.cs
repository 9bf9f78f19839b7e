/*
 * Pairs a condition value's function with optional random-range bounds kept as text. IsSetRange
 * and ToString treat the bounds as meaningful only when the function is Random.
 */
namespace Common
{
    /// <summary>
    /// 条件值的函数与其参数(随机数的上下限)
    /// </summary>
    public class IfFuncationParam
    {
        public ConditionStep.FuncType Function { get; set; } = ConditionStep.FuncType.None;
        public string MinValue { get; set; } = string.Empty;
        public string MaxValue { get; set; } = string.Empty;

        /// <summary>
        /// 随机函数设了上下限
        /// </summary>
        public bool IsSetRange
        {
            // Whitespace-only bounds count as unset, so Random with MinValue "1" and MaxValue " "
            // is not a set range.
            get { return Function == ConditionStep.FuncType.Random && !string.IsNullOrWhiteSpace(MinValue) && !string.IsNullOrWhiteSpace(MaxValue); }
        }

        public IfFuncationParam()
        {
        }

        public IfFuncationParam(ConditionStep.FuncType function)
        {
            Function = function;
        }

        public IfFuncationParam(ConditionStep.FuncType function, string minValue, string maxValue)
        {
            Function = function;
            MinValue = minValue;
            MaxValue = maxValue;
        }

        /// <summary>
        /// 随机数显示为 函数(下限~上限)
        /// </summary>
        public override string ToString()
        {
            if (Function == ConditionStep.FuncType.Random)
            {
                // The bounds are shown even when empty; with MinValue "1" and MaxValue "10", the
                // text ends in (1~10).
                return string.Format("{0}({1}~{2})", ConditionStep.Text(Function), MinValue, MaxValue);
            }
            return ConditionStep.Text(Function);
        }
    }
}
