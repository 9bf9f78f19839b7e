/*
 * A WPF value converter that turns a SysConfigParam.RightMenuType value into its text through
 * SysConfigParam.Text; converting back is not supported.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using Common;

namespace JalraVel.Converters
{
    public class ChlMenuItemToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws if the bound value is null or is not a RightMenuType.
            return SysConfigParam.Text((SysConfigParam.RightMenuType)value);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
