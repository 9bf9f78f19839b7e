namespace Common
{
    /// <summary>
    /// 工步中按报文发送的一条CAN报文: 帧类型 0标准帧 1扩展帧, 发送方式 0周期 1单次
    /// </summary>
    public class BinMsgView
    {
        public bool Select { get; set; }
        public string Name { get; set; } = string.Empty;
        public uint ID { get; set; }
        public byte FrameType { get; set; }
        public string strData { get; set; } = string.Empty;
        public byte SendType { get; set; }
        public string SendNum { get; set; } = string.Empty;
        public string Interval { get; set; } = string.Empty;

        public BinMsgView(bool select)
        {
            Select = select;
        }

        public BinMsgView Clone()
        {
            return (BinMsgView)MemberwiseClone();
        }

        public string GetFrameType()
        {
            return FrameType == 0 ? Resource.Resource.StandardFrame : Resource.Resource.ExtendedFrame;
        }

        public void SetFrameType(string text)
        {
            FrameType = (byte)(text == Resource.Resource.StandardFrame ? 0 : 1);
        }

        public string GetSendType()
        {
            return SendType == 1 ? Resource.Resource.OneTimeSend : Resource.Resource.CycleSend;
        }

        public void SetSendType(string text)
        {
            SendType = (byte)(text == Resource.Resource.OneTimeSend ? 1 : 0);
        }
    }
}
