namespace WpfStep
{
    /// <summary>
    /// 通讯盒(CAN FD 转以太网)的参数: IP, MAC, 是否 USR 型号
    /// </summary>
    public class CommBoxParam
    {
        public string BoxIP { get; set; } = string.Empty;
        public string BoxMac { get; set; } = string.Empty;
        public bool IsUsr { get; set; }
    }
}
