/*
 * Reads the default choices for simulated steps from the [Sim] section of BTS.ini, with one public
 * getter per key. Every getter goes through ReadSim, so the file name, the section and the default
 * argument stay in one place.
 */
namespace Common
{
    /// <summary>
    /// 模拟工步设置的默认选项(BTS.ini [Sim]), 均为界面列表中的序号
    /// </summary>
    public static class BTSStatus
    {
        private static int ReadSim(string key)
        {
            // The same string "0" is passed as the default argument for every key.
            return IniFile.ReadLocalInt("BTS.ini", "Sim", key, "0");
        }

        public static int GetSimDefaultTimeUnit()
        {
            return ReadSim("DefaultTimeUnit");
        }

        public static int GetSimDefaultValueUnit()
        {
            return ReadSim("DefaultValueUnit");
        }

        public static int GetSimDefaultMode()
        {
            return ReadSim("DefaultMode");
        }

        public static int GetSimDefaultLinkMode()
        {
            return ReadSim("DefaultLinkMode");
        }

        public static int GetSimDefaultTimeMode()
        {
            return ReadSim("DefaultTimeMode");
        }
    }
}
