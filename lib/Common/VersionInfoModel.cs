/*
 * Plain data holder: two settable strings, with no validation or defaults.
 */
namespace Common
{
    /// <summary>
    /// 版本服务器上的一个版本: 版本串与下载用的文件名
    /// </summary>
    public class VersionInfoModel
    {
        public string Version { get; set; }
        public string FileName { get; set; }
    }
}
