// Stand-in for LiveCharts (a WPF chart library whose package this build does not use): a plain
// line chart with only the members the project calls.
using System;
using System.Windows;

namespace LiveCharts.Wpf
{
    /// <summary>
    /// An axis: its title and the text of its labels.
    /// </summary>
    public class Axis : FrameworkElement
    {
        public static readonly DependencyProperty TitleProperty = DependencyProperty.Register(
            nameof(Title), typeof(string), typeof(Axis), new PropertyMetadata(null, OnChanged));

        public static readonly DependencyProperty LabelFormatterProperty = DependencyProperty.Register(
            nameof(LabelFormatter), typeof(Func<double, string>), typeof(Axis), new PropertyMetadata(null, OnChanged));

        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        public Func<double, string> LabelFormatter
        {
            get { return (Func<double, string>)GetValue(LabelFormatterProperty); }
            set { SetValue(LabelFormatterProperty, value); }
        }

        public string Format(double value)
        {
            return LabelFormatter != null ? LabelFormatter(value) : value.ToString("G4");
        }

        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            (((Axis)d).Parent as UIElement)?.InvalidateVisual();
        }
    }
}
