/*
 * Converts an enum value to its integer and back. Null becomes -1, which a SelectedIndex reads as
 * no selection, and ConvertBack needs targetType to be the enum type.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace WpfBTS.Utils
{
    /// <summary>
    /// 枚举值与其序号互换 (如查询类型与页签的 SelectedIndex)
    /// </summary>
    public class EnumIndexConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value == null ? -1 : System.Convert.ToInt32(value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Enum.ToObject(targetType, value);
        }
    }
}
