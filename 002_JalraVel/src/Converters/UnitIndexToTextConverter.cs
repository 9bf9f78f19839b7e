/*
 * Maps a boxed int through Unit.UnitIndex to its text. Any other value, null included, shows as an
 * empty string, and editing back throws NotSupportedException.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Common;

namespace JalraVel.Converters
{
    /// <summary>
    /// 单位编号(int)显示为单位文字
    /// </summary>
    public class UnitIndexToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is int index ? Unit.Text((Unit.UnitIndex)index) : string.Empty;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
