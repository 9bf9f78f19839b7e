namespace Common
{
    /// <summary>
    /// 9系列设备的工步文件(启动时用到的部分): 测试名与自动备份参数
    /// </summary>
    public class Step9
    {
        public string TestName = "";
        public BackupParam BackupParam = null;
    }
}
