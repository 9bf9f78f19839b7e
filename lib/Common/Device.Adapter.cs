namespace Common
{
    public partial class Device
    {
        /// <summary>
        /// 设备(中位机)支持外部适配器
        /// </summary>
        public bool EnableAdapterFun { get; set; }
    }
}
