/*
 * Builds the step editor title from the step (values[0]), an explicit title (values[1]) and a
 * changed flag (values[2]). Group steps and a null step get UnsetValue. A top-level step uses the
 * title, or its name when the title is empty. A step inside a group uses the path from
 * StepModel.GetFileTitlePath. A pending change appends "*".
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using WpfCommon.Models.Step;

namespace WpfStep.Converter
{
    public class StepEditerTitleConverter:IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                if (values[0]==null)
                {
                    return DependencyProperty.UnsetValue;
                }

                var step = (StepModel)values[0];

                if (step.IsGroup)
                {
                    return DependencyProperty.UnsetValue;
                }

                // A missing element or a wrong type here throws, and the catch returns UnsetValue.
                bool isChanged = (bool)values[2];
                string title = (string)values[1];

                string titleAll;

                if (step.OwnerGroup==null)
                {
                    // An empty or null title falls back to the step name.
                    titleAll = string.IsNullOrEmpty(title) ? step.Name : title;
                }
                else
                {
                    titleAll = StepModel.GetFileTitlePath(step);
                }

                if (isChanged)
                {
                    // If the title is "Charge" and the step has changed, the result is "Charge*".
                    titleAll += "*";
                }

                return titleAll;
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // One UnsetValue per target, so no source is ever updated.
            object[] convertBack = new object[targetTypes.Length];
            for (int i = 0; i < convertBack.Length; i++)
            {
                convertBack[i] = DependencyProperty.UnsetValue;
            }
            return convertBack;
        }
    }
}
