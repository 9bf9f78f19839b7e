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
    }
}
