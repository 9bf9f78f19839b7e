namespace Network
{
    /// <summary>
    /// 选择历史启动成功: 历史测试所在的通道(MoveFrom*)与其测试号接到本通道
    /// </summary>
    public class NetEventHisContinue : NetEventMove
    {
        public uint HisTestID { get; set; }
    }
}
