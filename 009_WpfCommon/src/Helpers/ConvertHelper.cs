/*
 * Converts lists element by element between float and double, returning a new list with the same
 * length and order.
 */
using System.Collections.Generic;

namespace WpfCommon.Helpers
{
    public static class ConvertHelper
    {
        public static List<double> FloatListToDoubleList(List<float> list) 
        {
            List<double> ret = new List<double>();
            foreach (var item in list) 
            {
                ret.Add((double)item);
            }
            return ret;
        }

        public static List<float> DoubleListToFloatList(List<double> list) 
        {
            List<float> ret = new List<float>();
            foreach (var item in list) 
            {
                // The narrowing cast rounds to the nearest float, and values beyond float range
                // become infinity; for example, 1e40 gives +∞.
                ret.Add((float)item);
            }
            return ret;
        }
    }
}
