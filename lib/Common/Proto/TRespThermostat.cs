namespace Proto
{
    /// <summary>
    /// 设置温箱映射的回应(Plus设备): 温箱类型, 操作(1增加 0删除), 删除时带温箱与层
    /// </summary>
    public class TRespThermostat
    {
        public uint DevType { get; set; }
        public uint Operation { get; set; }
        public TThermostat Thermostat { get; set; }
    }
}
