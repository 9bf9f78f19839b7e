// Stand-in for LiveCharts (a WPF chart library whose package this build does not use): a plain
// line chart with only the members the project calls.
using System;
using System.Windows;

namespace LiveCharts.Configurations
{
    /// <summary>
    /// Turns a value of the series into a point: X(...) and Y(...) set the two functions.
    /// </summary>
    public class CartesianMapper<T> : IPointMapper
    {
        private Func<T, double> _x;
        private Func<T, double> _y;

        public CartesianMapper<T> X(Func<T, double> x)
        {
            _x = x;
            return this;
        }

        public CartesianMapper<T> Y(Func<T, double> y)
        {
            _y = y;
            return this;
        }

        public bool TryMap(object value, out Point point)
        {
            point = new Point();
            if (!(value is T) || _x == null || _y == null)
            {
                return false;
            }
            point = new Point(_x((T)value), _y((T)value));
            return true;
        }
    }

    public interface IPointMapper
    {
        bool TryMap(object value, out Point point);
    }
}
