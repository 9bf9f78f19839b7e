namespace Common
{
    /// <summary>
    /// 系统配置参数
    /// </summary>
    public class SysConfigParam
    {
        public SystemUnit SysUnit = new SystemUnit();
        public SystemSet sysSet = new SystemSet();
    }
}
