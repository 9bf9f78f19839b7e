namespace Common
{
    /// <summary>
    /// 环境(温箱)参数
    /// </summary>
    public class EnvironmentParam
    {
    }
}
