namespace Common
{
    /// <summary>
    /// 截止条件项: 比较的量(T)以比较方式(Operator)与值比较, 满足时执行动作(Actionn)
    /// </summary>
    public class CutoffValueItem : ParamValueBase
    {
        public enum Type
        {
            _default,
            Time,
            CCCapacity,
            VarCurrent,
            AuxTemp_CVar,
            Auto,
            /// <summary>
            /// 与变量比较, 变量在 OtherVar
            /// </summary>
            Control_Var,
        }

        /// <summary>
        /// 满足条件后的动作: 小于 StepEndEnd 的值为跳转到的工步号
        /// </summary>
        public enum Action
        {
            StepEndEnd = 0xFFFE,
            EndIf = 0xFFFF,
        }

        public Type T;
        public CompareBase.compareType Operator;
        public Action Actionn = Action.StepEndEnd;
        /// <summary>
        /// 与变量比较时的变量
        /// </summary>
        public ParamValueBase OtherVar;

        public static string Text(Type t)
        {
            return EnumText.Get("Cutoff", t);
        }
    }
}
