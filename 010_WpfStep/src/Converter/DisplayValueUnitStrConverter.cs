/*
 * Joins a display value (values[0]) and the string of its unit (values[1]) into one label
 * separated by a space. The unit may be a Common.Unit.type or a SysStepLimit type, which is mapped
 * through UnitType first.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using WpfCommon;
using static Common.SysStepLimit;
using static WpfCommon.RuntimeData;

namespace WpfStep.Converter
{
    /// <summary>
    /// 显示值单位字符串转换，values[0] 显示值，values[1]，单位
    /// 应用场景：显示单位设置区，例如：标称容量，上限电压，下限电压......
    /// </summary>
    public class DisplayValueUnitStrConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            if (RuntimeData.InDesignMode)
            {
                return DependencyProperty.UnsetValue;
            }

            // A non-string values[0] makes this cast throw, because there is no try/catch here. A
            // null value passes the cast and is handled by the blank check below.
            string value = (string)values[0];

            // A blank value returns an empty label rather than a lone unit string.
            if (string.IsNullOrWhiteSpace(value))
            {
                return string.Empty;
            }

            string unit = string.Empty;

            if (values[1] is Common.Unit.type unitEnum)
            {
                unit = SysConfig.SysUnit.GetUnitStr(unitEnum);
            }
            else if (values[1] is type unitEnum1)
            {
                unit = SysConfig.SysUnit.GetUnitStr(UnitType(unitEnum1));
            }

            // If the unit lookup gives "V", then "3.65" becomes "3.65 V". An unrecognized unit
            // leaves a trailing space, as in "3.65 ".
            return value + " " + unit;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            // One UnsetValue per target type, so none of the bound sources is updated.
            object[] convertBack = new object[targetTypes.Length];
            for (int i = 0; i < convertBack.Length; i++)
            {
                convertBack[i] = DependencyProperty.UnsetValue;
            }
            return convertBack;
        }
    }
}
