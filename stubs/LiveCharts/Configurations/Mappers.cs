// Stand-in for LiveCharts (a WPF chart library whose package this build does not use): a plain
// line chart with only the members the project calls.
namespace LiveCharts.Configurations
{
    public static class Mappers
    {
        /// <summary>
        /// A mapper that places each value at the X and Y its functions give.
        /// </summary>
        public static CartesianMapper<T> Xy<T>()
        {
            return new CartesianMapper<T>();
        }
    }
}
