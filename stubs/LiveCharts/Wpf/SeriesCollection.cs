// Stand-in for LiveCharts (a WPF chart library whose package this build does not use): a plain
// line chart with only the members the project calls.
using System.Collections.ObjectModel;

namespace LiveCharts.Wpf
{
    public class SeriesCollection : ObservableCollection<LineSeries>
    {
    }

    public class AxesCollection : ObservableCollection<Axis>
    {
    }
}
