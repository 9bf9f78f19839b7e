/*
 * Both methods are thin extensions: Text returns exactly what Curve.Text returns, and ToUInt32
 * returns exactly what BTS.ToUInt32 returns.
 */
namespace Common.Nda
{
    public static class CurveExtension
    {
        /// <summary>
        /// 坐标轴数据项的名称
        /// </summary>
        public static string Text(this Curve.AxisType t)
        {
            return Curve.Text(t);
        }

        /// <summary>
        /// 曲线数据值四舍五入为 uint
        /// </summary>
        public static uint ToUInt32(this double value)
        {
            return BTS.ToUInt32(value);
        }
    }
}
