/*
 * Compares by string form, so an int 2 matches the parameter "2". Unchecking writes nothing back,
 * and checking needs a parameter that parses as an int.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace JalraVel.Converters
{
    /// <summary>
    /// 选项序号和单选按钮: 序号等于参数时选中, 选中时写回参数
    /// </summary>
    public class IndexToBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // A null value is never selected.
            return value != null && value.ToString() == parameter?.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool isChecked && isChecked ? int.Parse(parameter.ToString()) : Binding.DoNothing;
        }
    }
}
