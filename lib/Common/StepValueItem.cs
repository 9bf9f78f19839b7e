/*
 * Holds one set value of a 9-series step, tagged in T with the kind of quantity it is. GetAllType
 * tells an editor which kinds a given step type allows, and Clone gives a copy to edit.
 */
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 9系列工步的一个设定值(电流、电压、功率、循环...)
    /// </summary>
    public class StepValueItem : ParamValueBase
    {
        public enum Type
        {
            Current,
            CurrentDensity,
            CRate,
            Voltage,
            Power,
            Cycle,
            CVTime,
            Cur4CV,
            VarVol,
            Freq,
            LoopIdx,
            LoopGoAddr,
        }

        public Type T;

        public StepValueItem()
        {
        }

        public StepValueItem(Type t)
        {
            T = t;
        }

        /// <summary>
        /// MemberwiseClone makes a shallow copy: value fields such as T are copied, but any
        /// reference-type fields, here or in the base class, are shared with the original.
        /// </summary>
        public StepValueItem Clone()
        {
            return (StepValueItem)MemberwiseClone();
        }

        /// <summary>
        /// 工步可选的设定值类型, 第一项为默认
        /// </summary>
        public static List<Type> GetAllType(StepType.type stepType)
        {
            // A new list is built on every call, so callers may change it. Example: CCDChg gives
            // Current, CurrentDensity, CRate, so Current is the default. Step types not listed
            // here, such as Rest, get an empty list and have no selectable set value.
            switch (stepType)
            {
                case StepType.type.CCChg:
                case StepType.type.CCDChg:
                    return new List<Type> { Type.Current, Type.CurrentDensity, Type.CRate };
                case StepType.type.CVChg:
                case StepType.type.CVDChg:
                    return new List<Type> { Type.Voltage };
                case StepType.type.CPChg:
                case StepType.type.CPDChg:
                    return new List<Type> { Type.Power };
                case StepType.type.Cycle:
                    return new List<Type> { Type.Cycle };
                default:
                    return new List<Type>();
            }
        }
    }
}
