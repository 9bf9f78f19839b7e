namespace Common
{
    /// <summary>
    /// 工步的SMBus通讯设置
    /// </summary>
    public class SMBUS
    {
    }
}
