namespace Common
{
    /// <summary>
    /// 程序目录下 TestSimu.ini 的调试与映射设置
    /// </summary>
    public class TestSimuIni
    {
        private const string FileName = "TestSimu.ini";

        /// <summary>
        /// 客户端调试模式: [Debug] BTSClient=1
        /// </summary>
        public static bool IsBTSClientDebug()
        {
            return IniFile.ReadLocalInt(FileName, "Debug", "BTSClient", "0") == 1;
        }

        /// <summary>
        /// 标签后缀的映射文字: [Map{group}] {index}=文字, 未设为空
        /// </summary>
        public static string GetMap(int group, int index)
        {
            return IniFile.ReadLocal(FileName, "Map" + group, index.ToString(), "");
        }
    }
}
