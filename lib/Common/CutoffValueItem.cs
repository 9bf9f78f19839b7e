/*
 * Describes one cutoff condition of a step: which quantity is compared, with which operator, and
 * what to do when the condition holds. When the quantity is Control_Var, OtherVar is the
 * right-hand side. The static helpers list the quantities a step may choose, the default operator
 * and physical unit of each, and the display text of quantities and actions.
 */
using System;
using System.Collections.Generic;
using System.Linq;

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

        /// <summary>
        /// 工步可用的截止量: 除与变量比较(由变量给出)外的各量, 各类工步相同
        /// </summary>
        public static List<Type> GetAllType(StepType.type stepType)
        {
            // Yields Time, CCCapacity, VarCurrent, AuxTemp_CVar and Auto, in declaration order.
            return Enum.GetValues(typeof(Type)).Cast<Type>().Where(t => t != Type._default && t != Type.Control_Var).ToList();
        }

        /// <summary>
        /// 截止的默认比较: 电流下降到值为止(小于等于), 其它量增长到值为止(大于等于)
        /// </summary>
        public static CompareBase.compareType DefaultOperator(StepType.type stepType, Type t)
        {
            return t == Type.VarCurrent ? CompareBase.compareType.type_less_equal : CompareBase.compareType.type_great_equal;
        }

        /// <summary>
        /// 截止量的物理量
        /// </summary>
        public static Unit.type GetUnit(Type t)
        {
            switch (t)
            {
                case Type.Time: return Unit.type.Time;
                case Type.CCCapacity: return Unit.type.Cap;
                case Type.VarCurrent: return Unit.type.Curr;
                case Type.AuxTemp_CVar: return Unit.type.Temp;
                // Auto, _default and Control_Var have no unit of their own.
                default: return Unit.type.noType;
            }
        }

        public CutoffValueItem Clone()
        {
            // Shallow copy, so OtherVar stays the same object in both items.
            return (CutoffValueItem)MemberwiseClone();
        }

        public static string Text(Type t)
        {
            return EnumText.Get("Cutoff", t);
        }

        /// <summary>
        /// 动作的文字: 跳转为工步号
        /// </summary>
        public static string Text(Action a)
        {
            // Values below StepEndEnd print as the bare step number, so an action of 12 shows
            // "12"; StepEndEnd and EndIf get their text from EnumText.
            return a < Action.StepEndEnd ? ((int)a).ToString() : EnumText.Get("CutoffAction", a);
        }
    }
}
