namespace Common
{
    /// <summary>
    /// 设备通道
    /// </summary>
    public class Channel
    {
        /// <summary>
        /// 通道所在服务器的IP
        /// </summary>
        public string SvrIP { get; set; }
    }
}
