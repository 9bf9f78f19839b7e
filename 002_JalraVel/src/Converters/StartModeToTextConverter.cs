/*
 * A WPF value converter that maps a StartMode81 value to localized text from Resource. Normal,
 * Professional and UnDefined each get their own string; anything else, including null or a value
 * of another type, yields DependencyProperty.UnsetValue, so the binding falls back to its default.
 * ConvertBack always returns UnsetValue.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Common;
using Common.Resource;
using static Common.SystemSet;

namespace JalraVel.Converters
{
    public class StartModeToTextConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null || !(value is StartMode81))
            {
                return DependencyProperty.UnsetValue;
            }

            switch ((StartMode81)value)
            {
                case StartMode81.Normal:
                    return Resource.normalMode;
                case StartMode81.Professional:
                    return Resource.ProfessionalMode;
                case StartMode81.UnDefined:
                    return Resource.undefine;
                // This is reached by numeric values cast to StartMode81 that match none of the
                // three named members.
                default:
                    return DependencyProperty.UnsetValue;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return DependencyProperty.UnsetValue;
        }
    }
}
