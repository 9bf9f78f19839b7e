/*
 * Describes an auxiliary record setting: a record type that selects the quantity bounded by Low
 * and Upper, plus interval items for time, voltage and current. The type converts to and from text
 * by enum name.
 */
using System;

namespace Common
{
    /// <summary>
    /// 辅助记录：在某一类数值的上下限区间内，按时间、电压、电流间隔记录
    /// </summary>
    public class RecordStep
    {
        public enum type
        {
            CV,
            CP,
            Resistor,
            Time,
            Volt,
            Curr,
        }

        public type RecordType = type.CV;
        public string Low = "";
        public string Upper = "";
        /// <summary>
        /// The three interval items have no initializer, so they stay null until they are assigned.
        /// </summary>
        public RecordStepItem TimeRecord;
        public RecordStepItem VoltRecord;
        public RecordStepItem CurrRecord;

        public static string Text(type t)
        {
            return t.ToString();
        }

        public static type TextToType(string text)
        {
            type t;
            // The parse is case-sensitive: "Volt" gives Volt, while "volt" or an empty string
            // falls back to CV. Numeric text such as "3" parses to Time, and numbers outside the
            // enum are accepted as they are.
            return Enum.TryParse(text, out t) ? t : type.CV;
        }

        /// <summary>
        /// 上下限的物理量：CV、Volt 为电压，CP 为功率，Resistor 为电阻，Time 为时间，Curr 为电流
        /// </summary>
        public static Unit.type UnitType(type t)
        {
            // The default case covers CV, Volt and any value outside the enum, so all of them map
            // to voltage.
            switch (t)
            {
                case type.CP: return Unit.type.Pow;
                case type.Resistor: return Unit.type.IR;
                case type.Time: return Unit.type.Time;
                case type.Curr: return Unit.type.Curr;
                default: return Unit.type.Volt;
            }
        }
    }
}
