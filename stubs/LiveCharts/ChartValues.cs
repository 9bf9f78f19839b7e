// Stand-in for LiveCharts (a WPF chart library whose package this build does not use): a plain
// line chart with only the members the project calls.
using System.Collections.ObjectModel;

namespace LiveCharts
{
    /// <summary>
    /// The values of one series; the chart redraws when they change.
    /// </summary>
    public class ChartValues<T> : ObservableCollection<T>
    {
    }
}
