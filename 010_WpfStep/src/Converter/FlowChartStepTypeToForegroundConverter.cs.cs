/*
 * Picks a foreground brush from the application resources for a StepTypeBoxData item. Flow types
 * below 30 are cast to the shared step type enum and mapped to the charge, discharge, rest or
 * pause brush. Every other value gets MainForeground. A null value, or one that is not a
 * StepTypeBoxData, returns UnsetValue so the binding uses its fallback.
 */
using System;
using WpfStep.ViewModel;

namespace WpfStep.Converter
{
    public class FlowChartStepTypeToForegroundConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (value == null)
                return System.Windows.DependencyProperty.UnsetValue;

            StepTypeBoxData stepdData = value as StepTypeBoxData;
            if(stepdData == null)
                return System.Windows.DependencyProperty.UnsetValue;

            FlowChartStepType type = stepdData.FlowType;
            if ((int)type < 30) //StepType의 StepType값이면,,
            {
                Common.StepType.type e = (Common.StepType.type)type;
                // The tests run in order and the first match wins, so a type that passes more than
                // one test takes the brush of the earliest test.
                if (Common.StepType.IsCharge(e))
                    return System.Windows.Application.Current.Resources["ChargeBrush"];

                if (Common.StepType.IsDisCharge(e))
                    return System.Windows.Application.Current.Resources["DischargeBrush"];

                if (e == Common.StepType.type.Rest)
                    return System.Windows.Application.Current.Resources["RestBrush"];

                if (e == Common.StepType.type.Pause)
                    return System.Windows.Application.Current.Resources["PauseBrush"];

                return System.Windows.Application.Current.Resources["MainForeground"];
            }
            else
            {
                // Flow-chart-only types at 30 or above are never cast to the step type enum.
                return System.Windows.Application.Current.Resources["MainForeground"];
            }
        }

        /// <summary>
        /// No conversion back to a flow type exists; UnsetValue is returned for any input.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return System.Windows.DependencyProperty.UnsetValue;
        }
    }
}
