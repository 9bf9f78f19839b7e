namespace Common
{
    /// <summary>
    /// 基本单位与显示单位的换算: 电压基本单位 0.1mV, 电流基本单位 0.1mA
    /// </summary>
    public class SystemUnit
    {
        public static double ToDisplayValue(double value, Unit.UnitIndex index)
        {
            switch (index)
            {
                case Unit.UnitIndex.V:
                case Unit.UnitIndex.A:
                    return value / 10000.0;
                default:
                    return value;
            }
        }
    }
}
