/*
 * Keeps one pulse segment's settings as display text. It checks whether any field or the required
 * fields are filled, and holds a switch for whether the value carries a sign.
 */
namespace Common
{
    /// <summary>
    /// 9系列脉冲工步的一段: 给定值、脉宽(ms, 小数为 μs)、电压测量点与截止电压, 以显示文字保存
    /// </summary>
    public class PulseSegment9
    {
        /// <summary>
        /// 该段按脉冲模式给定的值
        /// </summary>
        public class ModeValue
        {
            public string Text = "";
            /// <summary>
            /// 值不带方向(不区分充放电)
            /// </summary>
            public bool UNumber;
        }

        public ModeValue Mode = new ModeValue();
        public string Width = "";
        public string MeasureVoltH = "";
        public string MeasureVoltL = "";
        public string CurrH = "";
        public string CurrL = "";
        public string CutoffVolt = "";

        /// <summary>
        /// 任一项有值
        /// </summary>
        public bool HaveValue()
        {
            // Returns true as soon as any one of the seven text fields is non-blank;
            // whitespace-only text counts as empty.
            return !string.IsNullOrWhiteSpace(Mode.Text) || !string.IsNullOrWhiteSpace(Width)
                || !string.IsNullOrWhiteSpace(MeasureVoltH) || !string.IsNullOrWhiteSpace(MeasureVoltL)
                || !string.IsNullOrWhiteSpace(CurrH) || !string.IsNullOrWhiteSpace(CurrL) || !string.IsNullOrWhiteSpace(CutoffVolt);
        }

        /// <summary>
        /// 给定值与脉宽都有
        /// </summary>
        public bool RequiredHaveValue()
        {
            // Only the value and the width are required; the measurement, current and cutoff
            // fields are optional.
            return !string.IsNullOrWhiteSpace(Mode.Text) && !string.IsNullOrWhiteSpace(Width);
        }

        public bool IsUNumber()
        {
            return Mode.UNumber;
        }

        /// <summary>
        /// 设置值是否带方向; 不带方向时负值不可用, 设置失败并在 msg 中给出原因
        /// </summary>
        public bool SetUNumber(bool bUNumber, out string msg)
        {
            msg = string.Empty;
            // Only turning the flag on is checked. A value whose trimmed text starts with "-" (for
            // example " -5") is refused, the flag stays as it was, and msg receives the
            // out-of-range text. Turning the flag off always succeeds.
            if (bUNumber && Mode.Text.Trim().StartsWith("-"))
            {
                msg = string.Format(Resource.Resource1.inputOutofRange, Mode.Text);
                return false;
            }
            Mode.UNumber = bUNumber;
            return true;
        }
    }
}
