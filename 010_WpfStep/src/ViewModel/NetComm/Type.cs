namespace WpfStep.ViewModel.NetComm
{
    /// <summary>
    /// 通讯盒的口类型
    /// </summary>
    public enum Type
    {
        CAN,
        RS485,
    }
}
