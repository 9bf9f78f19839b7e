namespace BTS9
{
    /// <summary>
    /// 9 系列应答中的一个通道: 单元号、通道号与服务器给的测试号
    /// </summary>
    public class PackHeadChl
    {
        public byte UnitID;
        public byte ChlID;
        public uint TestID;
    }
}
