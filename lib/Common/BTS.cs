/*
 * Static helpers shared across the program: folders built from the executable folder, the current
 * language, tolerant comparisons of doubles and rounding conversions. Every configuration path
 * comes from ExePath, so the config and per-user folders move with the install. RefreshLanguage
 * sets the cultures of the calling thread only, while Language and Resource.Culture are static.
 * The string form of IsZero parses with the thread's culture, so the same text can read
 * differently on a thread that was not switched.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;

namespace Common
{
    /// <summary>
    /// 程序公共: 目录和语言
    /// </summary>
    public class BTS
    {
        /// <summary>
        /// Updated by RefreshLanguage unless it is called with onlyThread.
        /// </summary>
        public static SysConfigParam.Language_Tpye Language = SysConfigParam.Language_Tpye.FollowSystem;

        /// <summary>
        /// 程序所在目录
        /// </summary>
        public static string ExePath()
        {
            // The trailing separator is cut so callers can append parts without doubling it.
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }

        /// <summary>
        /// Windows 服务程序所在目录(注册表 Services\服务名\ImagePath); 没有该服务时为空串
        /// </summary>
        public static string GetWindowsServiceInstallPath(string serviceName)
        {
            try
            {
                // When the service is missing, OpenSubKey gives null, key? gives a null path, and
                // the method returns an empty string.
                using (Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Services\" + serviceName))
                {
                    string imagePath = key?.GetValue("ImagePath") as string;
                    if (string.IsNullOrWhiteSpace(imagePath))
                    {
                        return string.Empty;
                    }
                    imagePath = imagePath.Trim();
                    if (imagePath.StartsWith("\""))
                    {
                        // Example: "\"C:\\svc\\a.exe\" -x" becomes C:\svc\a.exe, so the quotes and
                        // arguments are dropped and the result is C:\svc.
                        imagePath = imagePath.Substring(1, imagePath.IndexOf('"', 1) - 1);
                    }
                    // An unquoted value is used whole.
                    return Path.GetDirectoryName(imagePath);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// 公共配置根目录(所有用户共用): 程序目录
        /// </summary>
        public static string ConfigRootPublic()
        {
            return ExePath();
        }

        /// <summary>
        /// 中位机升级文件的解压目录: 当前目录下的Liunx, 升级时从Liunx\TFTP路径下读取解压出的文件
        /// </summary>
        public static string ZwjUpgradeTempDir()
        {
            // A relative path, resolved against the current directory, not ExePath.
            return "Liunx";
        }

        /// <summary>
        /// 系统配置目录
        /// </summary>
        public static string ConfigDir()
        {
            return Path.Combine(ConfigRootPublic(), "Config");
        }

        /// <summary>
        /// 当前用户的配置目录, 不存在时创建
        /// </summary>
        public static string CurrUserConfigDir()
        {
            // One folder per Windows user name under User.
            string dir = Path.Combine(ConfigRootPublic(), "User", Environment.UserName);
            // Does nothing when the folder exists and creates any missing parent folders.
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// 四舍五入取整, 避免浮点误差(如 0.1*1000 得 99.999…)截成少一
        /// </summary>
        public static long ToInt64(double value)
        {
            // Example: 2.5 gives 3, -2.5 gives -3 and 99.9999999 gives 100.
            return (long)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        public static uint ToUInt32(double value)
        {
            return (uint)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        public static ulong ToUInt64(double value)
        {
            return (ulong)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        public static int ToInt32(double value)
        {
            return (int)Math.Round(value, MidpointRounding.AwayFromZero);
        }

        public static float ToFloat(double value)
        {
            // A plain cast that rounds to the nearest float and loses precision beyond it.
            return (float)value;
        }

        /// <summary>
        /// 已登记 CAPI 功能: 非 Telletia 模式也显示时间间隔等列
        /// </summary>
        public static bool IsRegditCAPI;

        public static bool IsZero(double value)
        {
            // An absolute tolerance regardless of size: 1e-8 counts as zero, 1e-6 does not.
            return Math.Abs(value) < 1e-7;
        }

        /// <summary>
        /// 文字的数值为 0(或不是数字)
        /// </summary>
        public static bool IsZero(string value)
        {
            double v;
            // Parses with the current culture; text such as "abc" or "" counts as zero.
            return !double.TryParse(value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.CurrentCulture, out v) || IsZero(v);
        }

        public static bool EqualValue(double value1, double value2)
        {
            // Example: 1.00000005 and 1 are equal because they differ by 5e-8.
            return IsZero(value1 - value2);
        }

        /// <summary>
        /// 切换语言: 设置当前线程和资源的区域
        /// </summary>
        public static void RefreshLanguage(SysConfigParam.Language_Tpye lang, object ctrl = null, bool onlyThread = false)
        {
            if (!onlyThread)
                Language = lang;
            CultureInfo culture = SysConfigParam.GetCulture(lang);
            // Both cultures change: UI culture for text, culture for number and date formats on
            // this thread.
            Thread.CurrentThread.CurrentUICulture = culture;
            Thread.CurrentThread.CurrentCulture = culture;
            // Resource.Culture is static, so resource lookups on every thread switch language.
            Common.Resource.Resource.Culture = culture;
        }
    }
}
