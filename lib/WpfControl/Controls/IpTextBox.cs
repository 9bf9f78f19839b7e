/*
 * A TextBox for IPv4 addresses. Typed input is limited to digits and dots. After every text
 * change, the text is checked, and ErrorContent holds either an empty string or a resource
 * message. IsHasError only controls display: when it is true, the box gets a red border and a
 * tooltip showing ErrorContent. A text change always clears IsHasError, so an error shows only
 * after a caller sets it again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common.Resource;

namespace WpfControl.Controls
{
    /// <summary>
    /// IPv4地址输入框：只能输入数字和点，格式不对时ErrorContent为错误信息，IsHasError时以红框和提示显示错误
    /// </summary>
    public class IpTextBox : TextBox
    {
        /// <summary>
        /// Both this property and ErrorContent share OnErrorChanged, so the border and tooltip
        /// follow whichever of them changes.
        /// </summary>
        public static readonly DependencyProperty IsHasErrorProperty =
            DependencyProperty.Register(nameof(IsHasError), typeof(bool), typeof(IpTextBox), new PropertyMetadata(false, OnErrorChanged));

        public static readonly DependencyProperty ErrorContentProperty =
            DependencyProperty.Register(nameof(ErrorContent), typeof(string), typeof(IpTextBox), new PropertyMetadata(null, OnErrorChanged));

        /// <summary>
        /// 是否显示错误
        /// </summary>
        public bool IsHasError
        {
            get { return (bool)GetValue(IsHasErrorProperty); }
            set { SetValue(IsHasErrorProperty, value); }
        }

        /// <summary>
        /// 错误信息，格式正确（或为空）时为空
        /// </summary>
        public string ErrorContent
        {
            get { return (string)GetValue(ErrorContentProperty); }
            set { SetValue(ErrorContentProperty, value); }
        }

        /// <summary>
        /// 输入的IP地址
        /// </summary>
        public string IP
        {
            // Trimmed, so surrounding spaces are ignored both by the format check and by callers.
            get { return Text.Trim(); }
            set { Text = value; }
        }

        protected override void OnPreviewTextInput(TextCompositionEventArgs e)
        {
            // If any character of the typed chunk is neither a digit nor '.', the whole chunk is
            // rejected, not just that character.
            foreach (char c in e.Text)
            {
                if (!char.IsDigit(c) && c != '.')
                {
                    e.Handled = true;
                    break;
                }
            }
            base.OnPreviewTextInput(e);
        }

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            // 重新输入后清除错误显示，并重新检查格式
            IsHasError = false;
            ErrorContent = IP.Length == 0 || IsValidIP(IP) ? string.Empty : Resource.ipFormatErr;
        }

        private static bool IsValidIP(string ip)
        {
            // Split keeps empty parts, so "1..2.3" gives four parts, one of them empty, and fails
            // below.
            string[] parts = ip.Split('.');
            if (parts.Length != 4)
            {
                return false;
            }
            foreach (string part in parts)
            {
                int value;
                if (part.Length == 0 || part.Length > 3 || !int.TryParse(part, out value) || value > 255)
                {
                    return false;
                }
            }
            return true;
        }

        private static void OnErrorChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            IpTextBox box = (IpTextBox)d;
            if (box.IsHasError)
            {
                box.BorderBrush = Brushes.Red;
                // The tooltip takes the current ErrorContent. An empty message still sets a
                // (blank) tooltip.
                box.ToolTip = box.ErrorContent;
            }
            else
            {
                // ClearValue, not an assignment, brings back the style's or the theme's border and
                // tooltip.
                box.ClearValue(BorderBrushProperty);
                box.ClearValue(ToolTipProperty);
            }
        }
    }
}
