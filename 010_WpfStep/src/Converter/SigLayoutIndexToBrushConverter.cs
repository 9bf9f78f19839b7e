/*
 * Maps a signal layout index to a translucent background brush. Zero or negative indexes give a
 * fully transparent brush. A positive index is 1-based and picks one of five colours from the
 * palette that matches the current skin, wrapping when it goes past five. The brushes are static
 * and shared by every use of the converter.
 */
using Common;
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using static WpfCommon.RuntimeData;

namespace WpfStep.Converter
{
    public class SigLayoutIndexToBrushConverter : IValueConverter
    {
        /// <summary>
        /// All ARGB channels are zero, which makes this brush fully transparent.
        /// </summary>
        private static SolidColorBrush TransplateBrush = new SolidColorBrush(Color.FromArgb(0, 0, 0, 0));

        /// <summary>
        /// Both palettes use alpha 155, which keeps the colours partly see-through.
        /// </summary>
        private static List<SolidColorBrush> ListSigLayoutBrushDark = new List<SolidColorBrush>()
            {
               new SolidColorBrush(Color.FromArgb(155, 0, 90, 150  )),
               new SolidColorBrush(Color.FromArgb(155, 7, 80, 90   )),
               new SolidColorBrush(Color.FromArgb(155, 22, 128, 116)),
               new SolidColorBrush(Color.FromArgb(155, 173, 26, 39 )),
               new SolidColorBrush(Color.FromArgb(155, 156, 44, 160)),
            };
        private static List<SolidColorBrush> ListSigLayoutBrushLight = new List<SolidColorBrush>()
            {
               new SolidColorBrush(Color.FromArgb(155, 203, 230, 255)),
               new SolidColorBrush(Color.FromArgb(155, 149, 247, 217)),
               new SolidColorBrush(Color.FromArgb(155, 255, 230, 181)),
               new SolidColorBrush(Color.FromArgb(155, 255, 203, 217)),
               new SolidColorBrush(Color.FromArgb(155, 216, 161, 250)),
            };
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value must be a boxed int. Any other type makes the unboxing throw.
            int sigLayoutIndex = (int)value;

            if (sigLayoutIndex <= 0)
            {
                return TransplateBrush;
            }

            if (sigLayoutIndex > 0)
            {
                // Index 1 maps to palette slot 0.
                sigLayoutIndex -= 1;
            }

            var mListSigLayoutBrush = new List<SolidColorBrush>();

            // Any skin other than Dark uses the light palette.
            if (SysConfig.AppSkinType == AppSkinType.Dark)
            {
                mListSigLayoutBrush = ListSigLayoutBrushDark;
            }
            else
            {
                mListSigLayoutBrush = ListSigLayoutBrushLight;
            }

            // The modulo wraps large indexes, so index 7 becomes 6 and then 6 % 5 = 1, which is
            // the second colour.
            int index = Math.Abs(sigLayoutIndex) % mListSigLayoutBrush.Count;
            if (index >= 0 && index < mListSigLayoutBrush.Count)
            {
                return mListSigLayoutBrush[index];
            }
            return DependencyProperty.UnsetValue;
        }

        /// <summary>
        /// This converter only renders brushes, so converting back is rejected with an exception.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
