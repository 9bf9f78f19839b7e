/*
 * Describes one flow segment and converts its type to and from display text through EnumText with
 * the "TempFlow_" prefix; UnitStr gives the matching flow unit.
 */
using System;

namespace Common
{
    /// <summary>
    /// 温度流量的一段: 辅助通道(设备/单元/通道/辅助ID)的温度在 TempL~TempH 内时, 流量按 T 递增或保持在 Value
    /// </summary>
    public class TempFlowItem
    {
        public enum type
        {
            Incr,
            Mantain
        }

        /// <summary>
        /// Temperatures and flow are floats; the four byte fields address the auxiliary channel, so
        /// each is limited to 0–255.
        /// </summary>
        public float TempL;
        public float TempH;
        public type T;
        public float Value;
        public byte AuxID;
        public byte DevID;
        public byte UnitID;
        public byte ChlID;

        public static string Text(type t)
        {
            return EnumText.Get("TempFlow_", t);
        }

        /// <summary>
        /// 由显示文字得到类型, 不认识的文字为 Incr
        /// </summary>
        public static type TextToType(string text)
        {
            // Compares each type's text in declaration order, so if two types shared a text the
            // first would win; unmatched or null text returns Incr.
            foreach (type t in Enum.GetValues(typeof(type)))
            {
                if (Text(t) == text)
                    return t;
            }
            return type.Incr;
        }

        /// <summary>
        /// 设定值的单位: 递增为每℃的流量, 保持为流量
        /// </summary>
        public static string UnitStr(type t)
        {
            // Every type other than Incr, that is Mantain, gets the plain flow unit.
            return t == type.Incr ? "L/min/℃" : "L/min";
        }
    }
}
