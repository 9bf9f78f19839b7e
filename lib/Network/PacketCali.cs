/*
 * Describes one calibration command. The type enum supplies the command word, and the properties
 * carry the channel, range, calibration type, DA code, tool voltage and DV flag for it.
 */
namespace Network
{
    /// <summary>
    /// 校准命令包: 经服务器转给设备. 设置通道的工作方式(CC/DC/CV/DV)、量程和DA码, 关闭通道,
    /// 开始/结束校准, 切换工装校准模式, 设置工装输出电压, 读通道采样; 回应为 PacketCaliResp
    /// </summary>
    public class PacketCali : Packet
    {
        public enum type : ushort
        {
            SET_CC = 0xCA01,
            /// <summary>
            /// Each later member is one more than the previous, so SET_DC is SET_CC + 1 and
            /// GET_CHL_SAMPLE is SET_CC + 9.
            /// </summary>
            SET_DC,
            SET_CV,
            SET_DV,
            CHL_SHUT,
            CHL_START_CALI,
            TOOL_END_CALI,
            SET_TOOL_CALI_MODEL,
            SET_TOOL_OUTPUT_VOLT,
            GET_CHL_SAMPLE,
        }

        public byte ChlID { get; set; }
        public byte Range { get; set; }
        public byte CaliType { get; set; }
        /// <summary>
        /// DA码
        /// </summary>
        public uint Value { get; set; }
        /// <summary>
        /// 工装电压(基本单位)
        /// </summary>
        public double Volt { get; set; }
        public byte DvFlag { get; set; }

        public PacketCali()
        {
        }

        /// <summary>
        /// Device type starts at 0, as does DevID.
        /// </summary>
        public PacketCali(type cmd) : base((ushort)cmd, 0)
        {
        }
    }
}
