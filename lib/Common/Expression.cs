/*
 * Defines the variables an expression may reference and converts each to and from its key name,
 * which is the member name itself. KeyToType searches only the selectable DefaultValue list, so
 * None and Fixed_End never come back from a key, and Error is the result for any unknown key.
 * ExpressionFile writes a resolved member's numeric value into compiled bytecode.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 表达式和全局变量
    /// </summary>
    public class Expression
    {
        /// <summary>
        /// 表达式中的变量. 只读的数据: Max..Max_End, Ref_Digital_In..Ref_String_In_End, UnsignedChar..NULL;
        /// 可写的变量在 Fixed_End 之前
        /// </summary>
        public enum ValueType
        {
            /// <summary>
            /// Each member's numeric value is what compiled bytecode stores as a two-byte operand,
            /// so inserting or reordering members changes what existing compiled files refer to.
            /// </summary>
            None,
            Max,
            Max_End,
            Ref_Digital_In,
            Ref_String_In_End,
            UnsignedChar,
            NULL,
            TMP0, TMP1, TMP2, TMP3, TMP4, TMP5, TMP6, TMP7, TMP8, TMP9,
            TMP10, TMP11, TMP12, TMP13, TMP14, TMP15, TMP16, TMP17, TMP18, TMP19,
            W0, W1, W2, W3, W4, W5, W6, W7, W8, W9,
            W10, W11, W12, W13, W14, W15, W16, W17, W18, W19,
            W20, W21, W22, W23, W24, W25, W26, W27, W28, W29,
            W30, W31, W32, W33, W34, W35, W36, W37, W38, W39,
            W40, W41, W42, W43, W44, W45, W46, W47, W48, W49,
            UserN,
            G_UserN,
            Fixed_End,
            MesSucRate,
            Error
        }

        /// <summary>
        /// 可选的变量(表达式编辑窗口中列出)
        /// </summary>
        public static readonly ValueType[] DefaultValue = ((ValueType[])Enum.GetValues(typeof(ValueType)))
            .Where(v => v != ValueType.None && v != ValueType.Fixed_End && v != ValueType.Error).ToArray();

        /// <summary>
        /// 全局变量的键名
        /// </summary>
        public static string Key(ValueType t)
        {
            return t.ToString();
        }

        /// <summary>
        /// 由键名得到变量, 不认识为 Error
        /// </summary>
        public static ValueType KeyToType(string key)
        {
            // Linear scan in enum order with a case-sensitive comparison; "TMP3" returns TMP3,
            // while "tmp3" or "Fixed_End" returns Error.
            foreach (ValueType v in DefaultValue)
            {
                if (Key(v) == key)
                    return v;
            }
            return ValueType.Error;
        }

        public static string Text(ValueType t)
        {
            return EnumText.Get("Expression_", t);
        }

        /// <summary>
        /// 变量的单位; 这些变量都不带单位
        /// </summary>
        public static Unit.UnitIndex Unit(ValueType t)
        {
            return Common.Unit.UnitIndex.None;
        }
    }
}
