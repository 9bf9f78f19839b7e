namespace Common
{
    /// <summary>
    /// 水冷机参数: 温度和流量
    /// </summary>
    public class WaterParam
    {
        public float Temp { get; set; }
        public float Flow { get; set; }

        public override string ToString()
        {
            return string.Format("{0}℃ {1}L/min", Temp, Flow);
        }
    }
}
