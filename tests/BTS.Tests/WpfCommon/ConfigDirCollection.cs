using Xunit;

namespace BTS.Tests.WpfCommon
{
    /// <summary>
    /// 使用程序目录下配置文件的测试依次运行
    /// </summary>
    [CollectionDefinition("ConfigDir", DisableParallelization = true)]
    public class ConfigDirCollection
    {
    }
}
