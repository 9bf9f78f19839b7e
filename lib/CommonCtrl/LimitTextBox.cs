/*
 * A TextBox that filters keys by TextInputType and can cap length either by the byte count of an
 * encoding or by counting wide chars as two. On Validating it blocks leaving the box until the
 * text passes IsValid. The static IsValid and IsKeyAllowed are also used by
 * DataGridViewLimitTextBoxColumn, so changing them changes grid cells too.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace CommonCtrl
{
    /// <summary>
    /// 限制输入的文本框：按 TextInputType 过滤按键，离开时检查 Min/Max 与正则
    /// </summary>
    public class LimitTextBox : TextBox
    {
        public enum InputType
        {
            Int,
            UInt,
            Double,
            PositiveDouble,
            Regex,
            NumberAndLetter,
            FileNameEx,
            HEXINT,
            Time,
            InvalideInput,
        }

        public InputType TextInputType { get; set; } = InputType.Regex;
        public double Min { get; set; } = double.MinValue;
        public double Max { get; set; } = double.MaxValue;
        public string RegexValue { get; set; } = "";
        /// <summary>
        /// 计算 MaxLength 时汉字等全角字符算两个
        /// </summary>
        public bool ChDoubleLen { get; set; }

        /// <summary>
        /// 按此编码计算 MaxLength（字节数）；为 null 时按字符数
        /// </summary>
        public System.Text.Encoding TextEncode { get; set; }

        private string _hintText = "";
        /// <summary>
        /// Created on the first HintText set and reused afterwards.
        /// </summary>
        private ToolTip _hintTip;

        /// <summary>
        /// 输入提示, 鼠标停在框上时显示
        /// </summary>
        public string HintText
        {
            get { return _hintText; }
            set
            {
                _hintText = value ?? "";
                if (_hintTip == null)
                {
                    _hintTip = new ToolTip();
                }
                _hintTip.SetToolTip(this, _hintText);
            }
        }

        /// <summary>
        /// 文本是否满足输入类型、范围与正则
        /// </summary>
        public static bool IsValid(string text, InputType type, double min, double max, string regex)
        {
            // Empty text is always valid, so a required value has to be checked elsewhere.
            if (string.IsNullOrEmpty(text))
            {
                return true;
            }
            switch (type)
            {
                case InputType.Int:
                    {
                        long v;
                        // Parses as long and compares against the double bounds, so "12" with Min
                        // 0 and Max 10 fails.
                        return long.TryParse(text, out v) && v >= min && v <= max;
                    }
                case InputType.UInt:
                    {
                        ulong v;
                        // ulong.TryParse rejects a leading minus sign, so negative text fails
                        // here.
                        return ulong.TryParse(text, out v) && v >= min && v <= max;
                    }
                case InputType.Double:
                case InputType.PositiveDouble:
                    {
                        double v;
                        // PositiveDouble adds v >= 0 on top of the Min/Max test.
                        return double.TryParse(text, out v) && v >= min && v <= max && (type == InputType.Double || v >= 0);
                    }
                case InputType.HEXINT:
                    {
                        ulong v;
                        // HexNumber accepts hex digits without a 0x prefix, and the range check
                        // uses the numeric value, so "FF" is compared as 255.
                        return ulong.TryParse(text, System.Globalization.NumberStyles.HexNumber, null, out v) && v >= min && v <= max;
                    }
                case InputType.NumberAndLetter:
                    // This case and the next three ignore Min, Max and the regex.
                    return Regex.IsMatch(text, "^[0-9A-Za-z]+$");
                case InputType.FileNameEx:
                    return text.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
                case InputType.Time:
                    return Regex.IsMatch(text, @"^[0-9:.]+$");
                case InputType.InvalideInput:
                    return false;
                default:
                    // For Regex and any other type, an empty pattern accepts everything.
                    // Regex.IsMatch finds a match anywhere in the text, so a pattern needs ^ and $
                    // to constrain the whole text.
                    return string.IsNullOrEmpty(regex) || Regex.IsMatch(text, regex);
            }
        }

        /// <summary>
        /// 输入中允许的字符
        /// </summary>
        public static bool IsKeyAllowed(char c, InputType type)
        {
            // Control chars such as backspace and Ctrl+V pass, so pasted text is not filtered here
            // and is caught only by IsValid on Validating.
            if (char.IsControl(c))
            {
                return true;
            }
            switch (type)
            {
                case InputType.Int:
                    return char.IsDigit(c) || c == '-';
                case InputType.UInt:
                    return char.IsDigit(c);
                case InputType.Double:
                    // Signs and exponent chars are allowed anywhere while typing; whether the
                    // result parses is left to IsValid.
                    return char.IsDigit(c) || c == '-' || c == '.' || c == 'e' || c == 'E' || c == '+';
                case InputType.PositiveDouble:
                    return char.IsDigit(c) || c == '.';
                case InputType.HEXINT:
                    return Uri.IsHexDigit(c);
                case InputType.NumberAndLetter:
                    return char.IsLetterOrDigit(c);
                case InputType.Time:
                    return char.IsDigit(c) || c == ':' || c == '.';
                case InputType.InvalideInput:
                    return false;
                default:
                    // Regex and FileNameEx accept every key and are checked only when validating.
                    return true;
            }
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (!IsKeyAllowed(e.KeyChar, TextInputType))
            {
                e.Handled = true;
            }
            else if (TextEncode != null && MaxLength > 0 && !char.IsControl(e.KeyChar)
                && TextEncode.GetByteCount(Text.Remove(SelectionStart, SelectionLength) + e.KeyChar) > MaxLength)
            {
                // Byte limit on the text as it would be after this key. With UTF-8 and MaxLength
                // 6, "中文" (6 bytes) fits but one more char is blocked. When TextEncode is set, the
                // ChDoubleLen check below is skipped.
                e.Handled = true;
            }
            else if (ChDoubleLen && MaxLength > 0 && !char.IsControl(e.KeyChar)
                && (Text.Remove(SelectionStart, SelectionLength) + e.KeyChar).Sum(c => c > 0xFF ? 2 : 1) > MaxLength)
            {
                // Chars above 0xFF count 2 against MaxLength, so MaxLength 4 holds "中中" but not
                // "中中a".
                e.Handled = true;
            }
            // Base runs after Handled is set, so KeyPress subscribers see the rejection.
            base.OnKeyPress(e);
        }

        protected override void OnValidating(System.ComponentModel.CancelEventArgs e)
        {
            if (!IsValid(Text, TextInputType, Min, Max, RegexValue))
            {
                // Cancel keeps focus in the box until the text is valid.
                e.Cancel = true;
            }
            base.OnValidating(e);
        }
    }
}
