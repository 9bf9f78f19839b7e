/*
 * Describes one external device and keeps its function codes and custom frame ends consistent with
 * its protocol. None of the methods sets ProtoType, and IsCustomChange compares the new type with
 * the current ProtoType. So on a protocol change, call IsCustomChange while ProtoType still holds
 * the old value, then CustomChange or FunTypeChange, then assign ProtoType.
 */
namespace Common
{
    /// <summary>
    /// 外部适配器的一台外部设备(PLC): 协议, 通信方式与地址, 通信错误的判断逻辑
    /// </summary>
    public class AdapterPlc
    {
        /// <summary>
        /// 通信错误的判断: 逻辑类型与错误次数上限(文字)
        /// </summary>
        public class ErrLogic
        {
            /// <summary>
            /// Defaults: SEVERITY logic with ErrMax 10.
            /// </summary>
            public AdapterEnum.LogicTypes LogicType = AdapterEnum.LogicTypes.SEVERITY;
            public string ErrMax = "10";
        }

        public string Name = "";
        public AdapterEnum.ProtocolTypes ProtoType = AdapterEnum.ProtocolTypes.MODBUS_TCP;
        public AdapterEnum.CommTypes CommType = AdapterEnum.CommTypes.TCP;
        public AdapterEnum.Types Type = AdapterEnum.Types.Client;
        /// <summary>
        /// Ip and Port are only checked when CommType is TCP or UDP.
        /// </summary>
        public string Ip = "";
        public string Port = "";
        public string DevAddr = "";
        public string FrameCommInterval = "";
        public string CommTimeout = "";
        public string RepeatReadNum = "";
        public ErrLogic ErrJudgeLogic = new ErrLogic();
        /// <summary>
        /// 读/写功能的默认功能码, 随协议而定
        /// </summary>
        public string ReadFunCode = "3";
        public string WriteFunCode = "16";
        /// <summary>
        /// 自定义协议的帧头帧尾(十六进制文字)
        /// </summary>
        public string CustomHead = "";
        public string CustomTail = "";

        /// <summary>
        /// 换到或换出自定义协议时帧的结构要重建
        /// </summary>
        public bool IsCustomChange(AdapterEnum.ProtocolTypes newType)
        {
            // Example: MODBUS_TCP to MODBUS_RTU gives false, MODBUS_TCP to CUSTOM gives true, and
            // CUSTOM to CUSTOM gives false.
            return newType != ProtoType && (newType == AdapterEnum.ProtocolTypes.CUSTOM || ProtoType == AdapterEnum.ProtocolTypes.CUSTOM);
        }

        public void CustomChange(AdapterEnum.ProtocolTypes newType)
        {
            // The frame ends are cleared because the new frame layout is rebuilt from scratch.
            CustomHead = string.Empty;
            CustomTail = string.Empty;
            FunTypeChange(newType);
        }

        /// <summary>
        /// MODBUS 读保持寄存器(3)写多个寄存器(16); 自定义协议没有功能码
        /// </summary>
        public void FunTypeChange(AdapterEnum.ProtocolTypes newType)
        {
            // MODBUS_TCP and MODBUS_RTU both get "3" and "16"; only CUSTOM clears them.
            bool modbus = newType != AdapterEnum.ProtocolTypes.CUSTOM;
            ReadFunCode = modbus ? "3" : string.Empty;
            WriteFunCode = modbus ? "16" : string.Empty;
        }
    }
}
