// Stand-in for LiveCharts (a WPF chart library whose package this build does not use): a plain
// line chart with only the members the project calls.
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using LiveCharts.Configurations;

namespace LiveCharts.Wpf
{
    /// <summary>
    /// Draws each series as a line in one X-Y area; the first X and Y axes give the titles and
    /// the label texts of the lowest and highest values.
    /// </summary>
    public class CartesianChart : FrameworkElement
    {
        private const double Margin_ = 40;

        private SeriesCollection _series;
        private AxesCollection _axisX;
        private AxesCollection _axisY;

        public CartesianChart()
        {
            Series = new SeriesCollection();
            AxisX = new AxesCollection();
            AxisY = new AxesCollection();
        }

        public SeriesCollection Series
        {
            get { return _series; }
            set { _series = Watch(_series, value); }
        }

        public AxesCollection AxisX
        {
            get { return _axisX; }
            set { _axisX = Watch(_axisX, value); }
        }

        public AxesCollection AxisY
        {
            get { return _axisY; }
            set { _axisY = Watch(_axisY, value); }
        }

        /// <summary>
        /// No tooltips are shown; kept for the callers that set it.
        /// </summary>
        public bool Hoverable { get; set; }

        /// <summary>
        /// The chart never animates; kept for the callers that set it.
        /// </summary>
        public bool DisableAnimations { get; set; }

        protected override IEnumerator LogicalChildren
        {
            get { return Series.Cast<object>().Concat(AxisX).Concat(AxisY).GetEnumerator(); }
        }

        /// <summary>
        /// The items of a new collection become the chart's logical children, so their bindings
        /// see the chart's DataContext.
        /// </summary>
        private T Watch<T>(T oldItems, T newItems) where T : class, IList, INotifyCollectionChanged
        {
            if (oldItems != null)
            {
                oldItems.CollectionChanged -= Children_CollectionChanged;
                Children_CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Remove, oldItems.Cast<object>().ToList(), 0));
            }
            if (newItems != null)
            {
                newItems.CollectionChanged += Children_CollectionChanged;
                Children_CollectionChanged(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Add, newItems.Cast<object>().ToList(), 0));
            }
            return newItems;
        }

        private void Children_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.OldItems != null)
            {
                foreach (object item in e.OldItems)
                {
                    RemoveLogicalChild(item);
                }
            }
            if (e.NewItems != null)
            {
                foreach (object item in e.NewItems)
                {
                    AddLogicalChild(item);
                }
            }
            InvalidateVisual();
        }

        private static List<Point> GetPoints(LineSeries series)
        {
            List<Point> points = new List<Point>();
            IPointMapper mapper = series.Configuration as IPointMapper;
            if (series.Values == null)
            {
                return points;
            }
            int index = 0;
            foreach (object value in series.Values)
            {
                Point point;
                if (mapper != null && mapper.TryMap(value, out point))
                {
                    points.Add(point);
                }
                else if (value is double || value is int || value is float)
                {
                    // A value that has no mapper and is not a double, int or float is skipped,
                    // though it still uses up an index. LiveCharts instead requires a mapper for
                    // such a type and throws when it has none.
                    points.Add(new Point(index, System.Convert.ToDouble(value)));
                }
                index++;
            }
            return points;
        }

        protected override void OnRender(DrawingContext dc)
        {
            Rect area = new Rect(Margin_, 10, System.Math.Max(0, ActualWidth - Margin_ - 10), System.Math.Max(0, ActualHeight - Margin_ - 10));
            Pen axisPen = new Pen(Brushes.Gray, 1);
            dc.DrawRectangle(Brushes.Transparent, null, new Rect(0, 0, ActualWidth, ActualHeight));
            dc.DrawLine(axisPen, area.BottomLeft, area.BottomRight);
            dc.DrawLine(axisPen, area.BottomLeft, area.TopLeft);

            List<List<Point>> lines = Series.Select(GetPoints).ToList();
            List<Point> all = lines.SelectMany(p => p).ToList();
            Axis axisX = AxisX.FirstOrDefault() ?? new Axis();
            Axis axisY = AxisY.FirstOrDefault() ?? new Axis();
            DrawText(dc, axisX.Title, new Point(area.Left + area.Width / 2, area.Bottom + 20));
            DrawText(dc, axisY.Title, new Point(area.Left, 0));
            if (all.Count == 0 || area.Width <= 0 || area.Height <= 0)
            {
                return;
            }
            double minX = all.Min(p => p.X), maxX = all.Max(p => p.X);
            double minY = System.Math.Min(0, all.Min(p => p.Y)), maxY = System.Math.Max(0, all.Max(p => p.Y));
            if (maxX <= minX) maxX = minX + 1;
            if (maxY <= minY) maxY = minY + 1;
            DrawText(dc, axisX.Format(minX), new Point(area.Left, area.Bottom + 2));
            DrawText(dc, axisX.Format(maxX), new Point(area.Right, area.Bottom + 2));
            DrawText(dc, axisY.Format(minY), new Point(0, area.Bottom - 8));
            DrawText(dc, axisY.Format(maxY), new Point(0, area.Top));

            for (int i = 0; i < lines.Count; i++)
            {
                List<Point> line = lines[i];
                if (line.Count < 2)
                {
                    continue;
                }
                StreamGeometry geometry = new StreamGeometry();
                using (StreamGeometryContext ctx = geometry.Open())
                {
                    ctx.BeginFigure(ToArea(line[0], area, minX, maxX, minY, maxY), false, false);
                    // Points are joined by straight segments, with no fill and no point markers. A
                    // LiveCharts LineSeries by default smooths the line, fills the area below it
                    // and marks each point.
                    ctx.PolyLineTo(line.Skip(1).Select(p => ToArea(p, area, minX, maxX, minY, maxY)).ToList(), true, false);
                }
                // A series with no Stroke is drawn SteelBlue here, while LiveCharts gives each
                // such series its own colour from its default palette.
                dc.DrawGeometry(null, new Pen(Series[i].Stroke ?? Brushes.SteelBlue, 1.5), geometry);
            }
        }

        private static Point ToArea(Point p, Rect area, double minX, double maxX, double minY, double maxY)
        {
            return new Point(area.Left + (p.X - minX) / (maxX - minX) * area.Width, area.Bottom - (p.Y - minY) / (maxY - minY) * area.Height);
        }

        private void DrawText(DrawingContext dc, string text, Point origin)
        {
            if (string.IsNullOrEmpty(text))
            {
                return;
            }
            FormattedText formatted = new FormattedText(text, CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                new Typeface("Segoe UI"), 11, Brushes.Gray, VisualTreeHelper.GetDpi(this).PixelsPerDip);
            dc.DrawText(formatted, origin);
        }
    }
}
