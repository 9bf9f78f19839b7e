/*
 * Edits one DateTime value through two child controls: a DatePicker for the date and a TextBox for
 * the time. The DateTime dependency property holds the value. ShowValue copies it into the two
 * parts, and UpdateFromParts parses the parts back into it when the date changes or the time box
 * loses focus. A shared _updating flag stops these two paths from re-entering each other. Invalid
 * input is thrown away by redisplaying the stored value.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;

namespace WpfControl.Controls
{
    /// <summary>
    /// 日期时间选择：日期用日历选择，时间以 HH:mm:ss 输入
    /// </summary>
    public class DateTimePicker : UserControl
    {
        /// <summary>
        /// A TimeSpan custom format with escaped colons, so 13:05:09 is written as "13:05:09" with
        /// two digits in each field.
        /// </summary>
        private const string TimeFormat = @"hh\:mm\:ss";

        /// <summary>
        /// The default DateTime.Now is read once, when the field initializer runs, so every
        /// instance without a set value starts from that same moment. BindsTwoWayByDefault lets a
        /// plain binding receive the edited value.
        /// </summary>
        public static readonly DependencyProperty DateTimeProperty =
            DependencyProperty.Register(nameof(DateTime), typeof(DateTime), typeof(DateTimePicker),
                new FrameworkPropertyMetadata(DateTime.Now, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnDateTimeChanged));

        private readonly DatePicker _datePicker = new DatePicker() { MinWidth = 110 };
        private readonly TextBox _timeBox = new TextBox() { MinWidth = 70, Margin = new Thickness(4, 0, 0, 0), VerticalContentAlignment = VerticalAlignment.Center };
        /// <summary>
        /// Set while ShowValue writes into the child controls. Writing SelectedDate raises
        /// SelectedDateChanged, which would otherwise call UpdateFromParts while the parts are
        /// still half updated.
        /// </summary>
        private bool _updating;

        public DateTimePicker()
        {
            DockPanel panel = new DockPanel();
            // The time box is docked right and added first, so the DatePicker, as the last child,
            // fills the remaining width.
            DockPanel.SetDock(_timeBox, Dock.Right);
            panel.Children.Add(_timeBox);
            panel.Children.Add(_datePicker);
            Content = panel;

            _datePicker.SelectedDateChanged += (s, e) => UpdateFromParts();
            _timeBox.LostFocus += (s, e) => UpdateFromParts();
            ShowValue();
        }

        /// <summary>
        /// 选择的日期时间
        /// </summary>
        public DateTime DateTime
        {
            get { return (DateTime)GetValue(DateTimeProperty); }
            set { SetValue(DateTimeProperty, value); }
        }

        private static void OnDateTimeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((DateTimePicker)d).ShowValue();
        }

        private void ShowValue()
        {
            if (_updating)
            {
                return;
            }
            _updating = true;
            _datePicker.SelectedDate = DateTime.Date;
            _timeBox.Text = DateTime.TimeOfDay.ToString(TimeFormat);
            _updating = false;
        }

        private void UpdateFromParts()
        {
            if (_updating)
            {
                return;
            }
            TimeSpan time;
            // 时间格式不对时恢复原值
            if (_datePicker.SelectedDate == null || !TimeSpan.TryParse(_timeBox.Text.Trim(), CultureInfo.InvariantCulture, out time) || time.Days > 0 || time < TimeSpan.Zero)
            {
                ShowValue();
                return;
            }
            // Setting the property raises OnDateTimeChanged, which rewrites both parts. So "9:5"
            // becomes 09:05:00 and is redisplayed as "09:05:00".
            DateTime = _datePicker.SelectedDate.Value.Date + time;
        }
    }
}
