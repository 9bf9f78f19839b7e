/*
 * Maps a step type enum value straight to a resource brush, using the same charge, discharge, rest
 * and pause order as the flow-chart converter, with no wrapper object and no cutoff at 30.
 */
using System;

namespace WpfStep.Converter
{
    public class StepTypeToForegroundConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return System.Windows.DependencyProperty.UnsetValue;

            // Unlike the flow-chart converter, there is no type test before this unboxing cast, so
            // any non-null value must be a boxed step type.
            Common.StepType.type type = (Common.StepType.type)value;
            if (Common.StepType.IsCharge(type))
                return System.Windows.Application.Current.Resources["ChargeBrush"];

            if (Common.StepType.IsDisCharge(type))
                return System.Windows.Application.Current.Resources["DischargeBrush"];

            if (type == Common.StepType.type.Rest)
                return System.Windows.Application.Current.Resources["RestBrush"];

            if (type == Common.StepType.type.Pause)
                return System.Windows.Application.Current.Resources["PauseBrush"];

            return System.Windows.Application.Current.Resources["MainForeground"];
             
        }

        /// <summary>
        /// No conversion back is provided; UnsetValue is returned whatever the brush.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.DependencyProperty.UnsetValue;
        }
    }
}
