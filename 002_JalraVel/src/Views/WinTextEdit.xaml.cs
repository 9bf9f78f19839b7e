/*
 * Dialog for entering a single value. The constructor sets the title and prompt and focuses the
 * input box once the window is loaded. SetLimit configures the LimitTextBox's input type, range,
 * allowed characters and starting text. OK refuses blank input unless AllowEmpty is set, and the
 * caller reads Value after DialogResult is true.
 */
using System.Windows;
using Common.Resource;
using WpfCommon;
using WpfControl.Controls;
using WpfControl.Utils;

namespace JalraVel.Views
{
    /// <summary>
    /// 输入一个值的对话框: 标题, 提示文字, 输入框
    /// </summary>
    public partial class WinTextEdit : WindowPopup
    {
        public WinTextEdit(string title, string label)
        {
            InitializeComponent();
            Title = title;
            txtLabel.Text = label;
            // Focus waits for Loaded, because during construction the box is not yet part of a
            // shown window.
            Loaded += (s, e) => txtValue.Focus();
        }

        public WinStartType StartType { get; set; }

        /// <summary>
        /// 允许确定空值
        /// </summary>
        public bool AllowEmpty { get; set; }

        public string Value
        {
            get { return txtValue.Text; }
            set { txtValue.Text = value; }
        }

        /// <summary>
        /// 输入限制: 类型, 可否为空, 初始值, 下限, 上限, 可输入字符
        /// </summary>
        public void SetLimit(LimitTextBox.InputType inputType, bool allowEmpty, int value, double min, double max, string regexValue)
        {
            txtValue.TextInputType = inputType;
            AllowEmpty = allowEmpty;
            // The starting value is an int, so 5 shows as "5"; it replaces any Value set before
            // SetLimit.
            Value = value.ToString();
            txtValue.Min = min;
            txtValue.Max = max;
            txtValue.RegexValue = regexValue;
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            // IsNullOrWhiteSpace also treats text made only of spaces as empty. The warning puts
            // the prompt text into the message and leaves the dialog open.
            if (!AllowEmpty && string.IsNullOrWhiteSpace(Value))
            {
                MessageBoxEx.ShowWarning(string.Format(Resource1.empty, txtLabel.Text), Resource.warning);
                return;
            }
            DialogResult = true;
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
        }
    }
}
