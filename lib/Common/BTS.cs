using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Common
{
    /// <summary>
    /// 程序公共信息: 配置目录, 当前语言
    /// </summary>
    public static class BTS
    {
        /// <summary>
        /// 当前界面语言
        /// </summary>
        public static SysConfigParam.Language_Tpye Language { get; set; }

        /// <summary>
        /// 配置目录: 程序目录下的 Config, 不存在时创建
        /// </summary>
        public static string ConfigDir()
        {
            string dir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Config");
            if (!Directory.Exists(dir))
            {
                Directory.CreateDirectory(dir);
            }
            return dir;
        }

        /// <summary>
        /// 按语言设置当前线程的界面文化, 资源文本随之切换
        /// </summary>
        public static void RefreshLanguage(SysConfigParam.Language_Tpye language, object owner = null)
        {
            string name;
            switch (language)
            {
                case SysConfigParam.Language_Tpye.Language_Tpye_Ch_Simple:
                    name = "zh-CN";
                    break;
                case SysConfigParam.Language_Tpye.Language_Tpye_Ch_Trad:
                    name = "zh-TW";
                    break;
                default:
                    name = "en-US";
                    break;
            }
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(name);
        }
    }
}
