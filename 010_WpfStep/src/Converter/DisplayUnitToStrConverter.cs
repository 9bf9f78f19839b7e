/*
 * Turns the bound value itself into a unit string, with no converter parameter involved. A
 * Common.Unit.type is looked up directly, while a SysStepLimit type is first mapped through
 * UnitType. A value of any other type, or null, produces an empty string.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Data;
using WpfCommon;
using static WpfCommon.RuntimeData;

namespace WpfStep.Converter
{
    /// <summary>
    /// 单位转换器
    /// </summary>
    public class DisplayUnitToStrConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (RuntimeData.InDesignMode)
            {
                return DependencyProperty.UnsetValue;
            }

            string unitStr = string.Empty;

            if (value is Common.Unit.type unitEnum)
            {
                unitStr = SysConfig.SysUnit.GetUnitStr(unitEnum);
            }
            else if (value is Common.SysStepLimit.type stepUnitEnum)
            {
                // The step limit type has no unit string of its own, so it is mapped to its unit
                // type before the lookup.
                unitStr = SysConfig.SysUnit.GetUnitStr(Common.SysStepLimit.UnitType(stepUnitEnum));
            }

            return unitStr;
        }

        /// <summary>
        /// This is a display-only binding, so UnsetValue leaves the source untouched.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return DependencyProperty.UnsetValue;
        }
    }
}
