/*
 * A one-way converter that shows a FamilyTypeface by its face name, preferring the US English name
 * and otherwise taking the first name in its dictionary.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Markup;

namespace JalraVel.Converters
{
    public class FamilyTypeFaceToTextConverter : IValueConverter
    {
        public object Convert(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null or an empty string yields UnsetValue, so the binding falls back to its default.
            // Any other value that is not a FamilyTypeface fails the cast below.
            if ((value == null) || ((value is string) && (string)value == string.Empty))
                return DependencyProperty.UnsetValue;
            FamilyTypeface type = (FamilyTypeface)value;
           
            string ret;
            if (type.AdjustedFaceNames.TryGetValue(XmlLanguage.GetLanguage("en-us"), out ret))
                return ret;
            // Used when no en-us name exists; an empty name dictionary makes First throw.
            return type.AdjustedFaceNames.First().Value;
        }
        public object ConvertBack(object value, System.Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // No reverse conversion exists, so bindings using this converter must be one-way.
            throw new NotSupportedException();
        }
    }
}
