/*
 * A TextBox that filters typed input before it is inserted. It predicts the text that the
 * keystroke would produce, then accepts it only if every typed character is in the RegexValue
 * character set and the whole predicted text fits the pattern for TextInputType within Max and
 * Min. Any failure marks the input handled, so the text stays unchanged.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpfControl.Controls
{
    /// <summary>
    /// 限制输入的文本框：按输入类型只接受相应字符，数值不超出Min~Max，RegexValue限定可输入的字符
    /// </summary>
    public class LimitTextBox : TextBox
    {
        /// <summary>
        /// 输入类型
        /// </summary>
        public enum InputType
        {
            /// <summary> 任意文本 </summary>
            StringType,
            /// <summary> 整数（可为负） </summary>
            Int,
            /// <summary> 非负整数 </summary>
            PositiveInt,
            /// <summary> 非负小数 </summary>
            Numeric,
            /// <summary> 小数（可为负） </summary>
            SignedDecimal,
        }

        /// <summary>
        /// A dependency property so that it can be set from XAML or bound. Max, Min and RegexValue
        /// are plain properties.
        /// </summary>
        public static readonly DependencyProperty TextInputTypeProperty =
            DependencyProperty.Register(nameof(TextInputType), typeof(InputType), typeof(LimitTextBox), new PropertyMetadata(InputType.StringType));

        /// <summary>
        /// 输入类型
        /// </summary>
        public InputType TextInputType
        {
            get { return (InputType)GetValue(TextInputTypeProperty); }
            set { SetValue(TextInputTypeProperty, value); }
        }

        /// <summary>
        /// 数值上限
        /// </summary>
        public double Max { get; set; } = double.MaxValue;

        /// <summary>
        /// 数值下限
        /// </summary>
        public double Min { get; set; } = double.MinValue;

        /// <summary>
        /// 可输入字符的正则字符集内容（放在[]中使用），如 ^\/:*?"&lt;&gt;| 表示不能输入这些字符；为空则不限
        /// </summary>
        public string RegexValue { get; set; }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // Builds the text as it would be after the keystroke replaces the selection. For
            // example, with Text "123", SelectionStart 1, SelectionLength 1 and input "9", the
            // result is "193".
            string text = Text.Remove(SelectionStart, SelectionLength).Insert(SelectionStart, e.Text);
            if (!IsCharsAllowed(e.Text) || !IsTextAllowed(text))
            {
                e.Handled = true;
            }
            base.OnPreviewTextInput(e);
        }

        private bool IsCharsAllowed(string input)
        {
            if (string.IsNullOrEmpty(RegexValue))
            {
                return true;
            }
            // RegexValue goes into the brackets unescaped, so its own syntax, such as a leading ^
            // for negation, applies. The Regex is built again on each call.
            Regex regex = new Regex("[" + RegexValue + "]");
            foreach (char c in input)
            {
                // Each typed character is tested alone, so one character outside the set rejects
                // the whole chunk.
                if (!regex.IsMatch(c.ToString()))
                {
                    return false;
                }
            }
            return true;
        }

        private bool IsTextAllowed(string text)
        {
            string pattern;
            switch (TextInputType)
            {
                case InputType.Int:
                    // All patterns use \d*, so they also accept incomplete text such as "", "-" or
                    // "." while the user types.
                    pattern = @"^-?\d*$";
                    break;
                case InputType.PositiveInt:
                    pattern = @"^\d*$";
                    break;
                case InputType.Numeric:
                    pattern = @"^\d*\.?\d*$";
                    break;
                case InputType.SignedDecimal:
                    pattern = @"^-?\d*\.?\d*$";
                    break;
                default:
                    return true;
            }
            if (!Regex.IsMatch(text, pattern))
            {
                return false;
            }
            // 继续输入数字只会使绝对值变大，所以正数超上限、负数超下限时拒绝
            double value;
            // Incomplete text such as "-" or "." does not parse and is accepted. "." is the
            // decimal point under the invariant culture.
            if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
            {
                // Positive values are compared only with Max, and negative values only with Min.
                // With Max = 100, typing "150" is rejected. With Min = 10, typing "5" is accepted,
                // and zero is never range-checked.
                if ((value > 0 && value > Max) || (value < 0 && value < Min))
                {
                    return false;
                }
            }
            return true;
        }
    }
}
