/*
 * An IValueConverter that negates a bool in both directions. Any input that is not a bool,
 * including null, counts as false and converts to true.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WpfControl.Converters
{
    /// <summary>
    /// bool取反
    /// </summary>
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool && (bool)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(value is bool && (bool)value);
        }
    }
}
