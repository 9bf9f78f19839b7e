/*
 * Looks up the display unit string for the unit enum passed as the converter parameter and ignores
 * the bound value. A Common.Unit.type is looked up directly, while a SysStepLimit type is first
 * mapped through UnitType. Any other parameter, including null, yields an empty string.
 */
using Common;
using System;
using System.Windows;
using WpfCommon;
using static Common.SysStepLimit;
using static WpfCommon.RuntimeData;

namespace WpfStep.Converter
{
    /// <summary>
    /// 单位字符串转换
    /// 应用场景：当只需要修改单位字符串时使用
    /// </summary>
    public class DisplayUnitStrConverter : System.Windows.Data.IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // In the designer this returns UnsetValue so the target falls back to its default
            // instead of reading SysConfig.
            if (RuntimeData.InDesignMode)
            {
                return DependencyProperty.UnsetValue;
            }

            string unitStr = string.Empty;

            if (parameter is Common.Unit.type unitEnum)
            {
                unitStr = SysConfig.SysUnit.GetUnitStr(unitEnum);
            }
            else if (parameter is type unitEnum1)
            {
                unitStr = SysConfig.SysUnit.GetUnitStr(UnitType(unitEnum1));
            }

            return unitStr;
        }

        /// <summary>
        /// The conversion is one-way, so nothing is ever written back to the source.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            return DependencyProperty.UnsetValue;
        }
    }
}
