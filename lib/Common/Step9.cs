namespace Common
{
    /// <summary>
    /// 9 系列设备的工步文件：与工步文件同样的信息与工步表
    /// </summary>
    public class Step9 : Step
    {
    }
}
