namespace Common
{
    /// <summary>
    /// 环境(温箱)参数: 温度和湿度
    /// </summary>
    public class EnvironmentParam
    {
        public float Temp { get; set; }
        public float Humidity { get; set; }

        public override string ToString()
        {
            return string.Format("{0}℃ {1}%RH", Temp, Humidity);
        }

        public string ToString(SystemUnit unit)
        {
            return string.Format("{0}{1} {2}{3}", unit.ToDisplayTemp(Temp), unit.GetUnitStr(Unit.type.Temp), Humidity, unit.GetUnitStr(Unit.type.Humidity));
        }
    }
}
