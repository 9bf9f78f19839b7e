namespace Common
{
    /// <summary>
    /// 设备日志码的说明和报警等级
    /// </summary>
    public class DevLogItem
    {
        public int LogCode { get; set; }
        public string PrtCh { get; set; }
        public string PrtChTW { get; set; }
        public string PrtEn { get; set; }
        public int FireRating { get; set; }
    }
}
