// Stand-in for LiveCharts (a WPF chart library whose package this build does not use): a plain
// line chart with only the members the project calls.
using System.Collections;
using System.Collections.Specialized;
using System.Windows;
using System.Windows.Media;

namespace LiveCharts.Wpf
{
    /// <summary>
    /// A line through the values, each placed by Configuration (a Mappers.Xy mapper).
    /// </summary>
    public class LineSeries : FrameworkElement
    {
        public static readonly DependencyProperty ValuesProperty = DependencyProperty.Register(
            nameof(Values), typeof(IEnumerable), typeof(LineSeries), new PropertyMetadata(null, OnValuesChanged));

        public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register(
            nameof(Stroke), typeof(Brush), typeof(LineSeries), new PropertyMetadata(Brushes.SteelBlue, OnChanged));

        public static readonly DependencyProperty FillProperty = DependencyProperty.Register(
            nameof(Fill), typeof(Brush), typeof(LineSeries), new PropertyMetadata(null, OnChanged));

        public IEnumerable Values
        {
            get { return (IEnumerable)GetValue(ValuesProperty); }
            set { SetValue(ValuesProperty, value); }
        }

        public Brush Stroke
        {
            get { return (Brush)GetValue(StrokeProperty); }
            set { SetValue(StrokeProperty, value); }
        }

        public Brush Fill
        {
            get { return (Brush)GetValue(FillProperty); }
            set { SetValue(FillProperty, value); }
        }

        /// <summary>
        /// Lines are drawn straight; kept for the callers that set it.
        /// </summary>
        public double LineSmoothness { get; set; }

        /// <summary>
        /// No point markers are drawn; kept for the callers that set it.
        /// </summary>
        public Geometry PointGeometry { get; set; }

        public double PointGeometrySize { get; set; }

        public object Configuration { get; set; }

        private static void OnValuesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            LineSeries series = (LineSeries)d;
            if (e.OldValue is INotifyCollectionChanged oldValues)
            {
                oldValues.CollectionChanged -= series.Values_CollectionChanged;
            }
            if (e.NewValue is INotifyCollectionChanged newValues)
            {
                newValues.CollectionChanged += series.Values_CollectionChanged;
            }
            series.Redraw();
        }

        private static void OnChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            ((LineSeries)d).Redraw();
        }

        private void Values_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            Redraw();
        }

        private void Redraw()
        {
            (Parent as UIElement)?.InvalidateVisual();
        }
    }
}
