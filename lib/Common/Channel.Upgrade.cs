namespace Common
{
    public partial class Channel
    {
        public WorkType.type WorkTypee { get; set; }
        /// <summary>
        /// 设备内的实际通道号(从0起)
        /// </summary>
        public int RealChlID { get; set; }
        /// <summary>
        /// 充电电流量程, 并联时整组的量程
        /// </summary>
        public double ChgCurrRange { get; set; }
        public double ChgParalRange { get; set; }
    }
}
