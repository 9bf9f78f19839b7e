/*
 * Reads debug and simulation switches from TestSimu.ini, and each method calls IniFile.ReadLocal
 * afresh because nothing here caches a result.
 */
using System;

namespace Common
{
    /// <summary>
    /// 调试与模拟设置(程序目录下TestSimu.ini)
    /// </summary>
    public class TestSimuIni
    {
        private const string FILE = "TestSimu.ini";

        /// <summary>
        /// 客户端调试模式: [BTS] ClientDebug=1
        /// </summary>
        public static bool IsBTSClientDebug()
        {
            // Only the exact text "1" turns the mode on, and a missing key falls back to "0",
            // which means off.
            return IniFile.ReadLocal(FILE, "BTS", "ClientDebug", "0") == "1";
        }

        /// <summary>
        /// 开发者模式(显示参数的枚举值等): [BTS] DeveloperMode=1
        /// </summary>
        public static bool IsDeveloperMode()
        {
            return IniFile.ReadLocal(FILE, "BTS", "DeveloperMode", "0") == "1";
        }

        /// <summary>
        /// 中位机升级文件版本号对应的设备类型: [ZwjBinVer] 版本号=设备类型名, 没有则undefined
        /// </summary>
        public static DevType.type ZwjBinVerDevType(uint zwjBinVer)
        {
            // The key is the version number in decimal, so version 258 looks up key "258".
            string name = IniFile.ReadLocal(FILE, "ZwjBinVer", zwjBinVer.ToString(), string.Empty);
            DevType.type devType;
            // An empty or unknown name fails to parse and gives undefined. Enum.TryParse also
            // accepts a numeric string, so a digit value yields that enum number.
            if (Enum.TryParse(name, out devType))
            {
                return devType;
            }
            return DevType.type.undefined;
        }

        /// <summary>
        /// 标签后缀的映射文字: [Map组号] 序号=文字, 未设为空
        /// </summary>
        public static string GetMap(int group, int index)
        {
            // The section name is built by concatenation, so group 2 reads section "Map2".
            return IniFile.ReadLocal(FILE, "Map" + group, index.ToString(), "");
        }
    }
}
