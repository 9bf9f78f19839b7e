/*
 * Gives one lazily created, shared copy of the update server address read from the local BTS.ini.
 */
namespace Common.SysSet
{
    /// <summary>
    /// 版本服务器的地址: 程序目录下BTS.ini的[Update] ServerIp, Port
    /// </summary>
    public class UpdateConfig
    {
        private static UpdateConfig _instance;

        public static UpdateConfig Instance
        {
            get
            {
                // The values are read only on first access and then cached, so later edits to
                // BTS.ini are not seen by this process.
                if (_instance == null)
                {
                    _instance = new UpdateConfig();
                    _instance.ServerIp = IniFile.ReadLocal("BTS.ini", "Update", "ServerIp", "127.0.0.1");
                    int port;
                    // Text that does not parse, such as "abc", falls back to port 5000, the same
                    // as a missing key.
                    _instance.Port = int.TryParse(IniFile.ReadLocal("BTS.ini", "Update", "Port", "5000"), out port) ? port : 5000;
                }
                return _instance;
            }
        }

        public string ServerIp { get; set; }
        public int Port { get; set; }
    }
}
