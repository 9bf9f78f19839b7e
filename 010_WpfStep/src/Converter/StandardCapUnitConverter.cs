/*
 * Chooses the label for the nominal capacity unit. values[0] says whether engineering mode applies
 * and values[1] is the overall unit index. Outside engineering mode the label is the system
 * capacity unit. In engineering mode the raw integer of the index selects one of several cases:
 * the time unit string, one of two fixed capacity-density labels, or "mAh/" followed by GetUnit
 * for that index.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using Common;
using static Common.Unit;
using static WpfCommon.RuntimeData;

namespace WpfStep.Converter
{
    /// <summary>
    /// 标称容量单位转换，values[0]-是否是工程模式下的标称容量单位； values[1]-总单位
    /// 应用场景：标称容量记录里面的标称容量单位。
    /// </summary>
    public class StandardCapUnitConverter : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            try
            {
                // Wrong arity or a null input returns UnsetValue before any cast is made.
                if (values.Length != 2 || values[0] == null || values[1] == null)
                {
                    return DependencyProperty.UnsetValue;
                }

                // A wrongly typed input makes these casts throw, and the catch below turns that
                // into UnsetValue.
                bool isEngineering = (bool)values[0];
                UnitIndex allCellUnit = (UnitIndex)values[1];

                string showStr;
                if (isEngineering)
                {
                    // The cases compare the integer value of the enum, not named members.
                    if ((int)allCellUnit == 131)
                    {
                        showStr = SysConfig.SysUnit.GetUnitStr(type.Time);
                    }
                    else if ((int)allCellUnit == 65527)
                    {
                        showStr = "mAh/cm²";
                    }
                    else if ((int)allCellUnit == 65528)
                    {
                        showStr = "mAh/cm³";
                    }
                    else
                    {
                        // If GetUnit gives "g" for the index, the label becomes "mAh/g".
                        showStr = "mAh/" + GetUnit(allCellUnit);
                    }
                }
                else
                {
                    showStr = SysConfig.SysUnit.GetUnitStr(type.Cap);
                }

                return showStr;
            }
            catch
            {
                return DependencyProperty.UnsetValue;
            }
        }

        /// <summary>
        /// This is a display-only binding, so converting back throws.
        /// </summary>
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
