namespace Common
{
    /// <summary>
    /// 通道映射中的一个通道: 类型与实际通道号
    /// </summary>
    public class ChlBase
    {
        public ChlType.type ChlType { get; set; }
        public int RealChlID { get; set; }
    }
}
