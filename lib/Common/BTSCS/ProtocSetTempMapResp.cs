/*
 * Plain settable record of a temperature-box mapping reply. It is a simple class with
 * auto-properties, not a protobuf message like its neighbours.
 */
namespace BTSCS
{
    /// <summary>
    /// 设置温箱映射的回应(采集盒之间): 温箱类型, 操作(TempBoxMap.Action), 删除时带温箱与层
    /// </summary>
    public class ProtocSetTempMapResp
    {
        public uint OtherDevType { get; set; }
        public uint Type { get; set; }
        public uint ThermostatID { get; set; }
        public uint FloorID { get; set; }
    }
}
