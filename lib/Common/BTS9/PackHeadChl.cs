namespace BTS9
{
    /// <summary>
    /// 9系列回应中的一个通道: 单元号、通道号与测试号
    /// </summary>
    public class PackHeadChl
    {
        public byte UnitID { get; set; }
        public byte ChlID { get; set; }
        public uint TestID { get; set; }
    }
}
