/*
 * Names the conditions a second-level protection expression can test and the actions taken when it
 * holds, and converts both to and from text. Condition names are the member names themselves and
 * match exactly. Action text comes from EnumText with the "N2Goto_" prefix. Both lookups go
 * through FromText, which returns the given none value for unknown text.
 */
using System;
using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 二级保护组合: 条件名(表达式中的变量, 如 V1、FTL1)与满足后的去向
    /// </summary>
    public class ExpressionN2Group
    {
        public enum type
        {
            /// <summary>
            /// ExpressionFile writes a matched member's numeric value as a 2-byte code, so member
            /// order is part of the compiled format; None also means "not a condition name".
            /// </summary>
            None,
            V1, V2, V3, V4, V5, V6, V7,
            NdVentValue,
            NdPressureValue,
            NdVentCondition,
            ND35ValveOpen,
            T1, T2, T3, T4,
            P1, P2,
            S1,
            FTL1, FTL2, FTL3, FTL4, FTL5,
            FTR1, FTR2, FTR3, FTR4, FTR5,
            FTU1, FTU2, FTU3, FTU4, FTU5,
            FTD1, FTD2, FTD3, FTD4, FTD5,
            FP1, FP2, FP3, FP4, FP5
        }

        /// <summary>
        /// 组合表达式成立后的去向
        /// </summary>
        public enum GotoType
        {
            None,
            Stop,
            Pause,
            Alarm
        }

        /// <summary>
        /// The shared first part of both condition lists: the seven V entries and the four Nd/ND35
        /// entries.
        /// </summary>
        private static readonly type[] VIType = { type.V1, type.V2, type.V3, type.V4, type.V5, type.V6, type.V7,
            type.NdVentValue, type.NdPressureValue, type.NdVentCondition, type.ND35ValveOpen };

        /// <summary>
        /// N2 模式的条件: V, I, T, P, S
        /// </summary>
        public static readonly List<type> DefaultN2GroupType = new List<type>(VIType)
        {
            type.T1, type.T2, type.T3, type.T4, type.P1, type.P2, type.S1
        };

        /// <summary>
        /// CPief(10PPM) 模式的条件: V, I, FT, FP, S
        /// </summary>
        public static readonly List<type> Default10PPMGroupType = new List<type>(VIType)
        {
            type.FTL1, type.FTL2, type.FTL3, type.FTL4, type.FTL5,
            type.FTR1, type.FTR2, type.FTR3, type.FTR4, type.FTR5,
            type.FTU1, type.FTU2, type.FTU3, type.FTU4, type.FTU5,
            type.FTD1, type.FTD2, type.FTD3, type.FTD4, type.FTD5,
            type.FP1, type.FP2, type.FP3, type.FP4, type.FP5,
            type.S1
        };

        /// <summary>
        /// 条件名, 即表达式中的变量名
        /// </summary>
        public static string Text(type t)
        {
            return t.ToString();
        }

        /// <summary>
        /// 条件的说明
        /// </summary>
        public static string Tip(type t)
        {
            return EnumText.Get("N2Tip_", t);
        }

        public static type TextToType(string text)
        {
            return FromText(text, t => Text(t), type.None);
        }

        public static string Text(GotoType t)
        {
            return EnumText.Get("N2Goto_", t);
        }

        public static GotoType TextToGotoType(string text)
        {
            return FromText(text, t => Text(t), GotoType.None);
        }

        /// <summary>
        /// 由文字得到枚举值, 不认识为 none
        /// </summary>
        private static T FromText<T>(string text, Func<T, string> toText, T none)
        {
            // Enum.GetValues returns members in ascending value order, so the first member whose
            // text matches wins; none is skipped, so its text never maps back.
            foreach (T t in Enum.GetValues(typeof(T)))
            {
                if (!t.Equals(none) && toText(t) == text)
                {
                    return t;
                }
            }
            return none;
        }
    }
}
