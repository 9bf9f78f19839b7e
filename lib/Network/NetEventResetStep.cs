namespace Network
{
    /// <summary>
    /// 重置工步结果的回应: 所重置的通道
    /// </summary>
    public class NetEventResetStep : NetEvent
    {
        public int ChlID { get; set; }
    }
}
