using System.Globalization;
using System.Threading;

namespace Common
{
    /// <summary>
    /// 程序的全局设置
    /// </summary>
    public class BTS
    {
        /// <summary>
        /// 当前选择的界面语言
        /// </summary>
        public static SysConfigParam.Language_Tpye Language { get; set; }

        /// <summary>
        /// 新线程不继承创建者的语言: 把当前线程的界面语言(bCulture为真时连同数字/日期格式)设为type,
        /// 资源字符串随之取该语言. ctrl为需要刷新文字的界面, 调用者都传null
        /// </summary>
        public static void RefreshLanguage(SysConfigParam.Language_Tpye type, object ctrl = null, bool bCulture = false)
        {
            string name;
            switch (type)
            {
                case SysConfigParam.Language_Tpye.EN:
                    name = "en";
                    break;
                case SysConfigParam.Language_Tpye.TC:
                    name = "zh-TW";
                    break;
                case SysConfigParam.Language_Tpye.KO:
                    name = "ko";
                    break;
                case SysConfigParam.Language_Tpye.JA:
                    name = "ja";
                    break;
                default:
                    name = "zh-CN";
                    break;
            }
            CultureInfo culture = CultureInfo.GetCultureInfo(name);
            Thread.CurrentThread.CurrentUICulture = culture;
            if (bCulture)
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
            Resource.Resource.Culture = culture;
        }
    }
}
