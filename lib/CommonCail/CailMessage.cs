namespace Common.Cail
{
    /// <summary>
    /// 通道采样
    /// </summary>
    public class CailMessage
    {
        public int ChlID;
        /// <summary>
        /// 通道当前的码值
        /// </summary>
        public uint Value;
    }
}
