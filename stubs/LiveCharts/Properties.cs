// Stand-in for LiveCharts (a WPF chart library whose package this build does not use): a plain
// line chart with only the members the project calls.
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://lvcharts.net/lvcharts", "LiveCharts.Wpf")]
