using System.Collections.Generic;
using Modbus.Device;

namespace Common.Cail
{
    /// <summary>
    /// 校准箱子: 设备的一个箱子或一台工装, 量程以基本单位表示
    /// </summary>
    public class CailBox
    {
        public string IP { get; set; }
        public int DevID { get; set; }
        public CailEnum.BoxType boxType { get; set; }
        /// <summary>
        /// 所属设备(Common.Channel)
        /// </summary>
        public object dev { get; set; }
        /// <summary>
        /// 校准任务ID: 键为 "IP_Dev"(任务) 或 "IP_Dev_Chl"(子任务)
        /// </summary>
        public Dictionary<string, long> dicCaliTaskID { get; set; } = new Dictionary<string, long>();
        /// <summary>
        /// 电流量程: 量程索引 -> 量程上限
        /// </summary>
        public Dictionary<int, double> CCRangeHigh { get; set; } = new Dictionary<int, double>();
        public double VoltRange { get; set; }
        public int CurrRangeNum
        {
            get { return CCRangeHigh.Count; }
        }
        public bool SupportDV { get; set; }
        /// <summary>
        /// 工装校准用的通道号
        /// </summary>
        public int toolTempChlID { get; set; }
        public bool MutiChlTool { get; set; }
        public bool ToolSupportSpecPower { get; set; }
        /// <summary>
        /// IGBT工装的 Modbus 连接
        /// </summary>
        public ModbusIpMaster ModbusMaster { get; set; }

        public override string ToString()
        {
            return string.Format("{0}-{1}", IP, DevID);
        }
    }
}
