/*
 * Holds one log entry's level and texts and renders it for a display language. Every Text overload
 * hands the language and its values to Format, which picks a text and fills {0} onward by
 * position.
 */
using System;
using System.Linq;

namespace Common
{
    /// <summary>
    /// 一种设备日志: 级别和显示文字(按语言), 文字中 {0}...{4} 依次为日志带的数值
    /// </summary>
    public class DevLogItem
    {
        /// <summary>
        /// The LOG_ names are aliases of 0 to 3, so DevLog.txt may use either spelling; ALL = -1
        /// lies below every real level.
        /// </summary>
        public enum LogLeaver
        {
            ALL = -1,
            记录 = 0,
            提示,
            警告,
            错误,
            LOG_INFO = 记录,
            LOG_DEBUG = 提示,
            LOG_WARNING = 警告,
            LOG_ERROR = 错误
        }

        public LogLeaver LogLeaverr { get; set; }

        /// <summary>
        /// 日志编号
        /// </summary>
        public int LogCode { get; set; }

        /// <summary>
        /// 中文文字
        /// </summary>
        public string PrtCh { get; set; }

        /// <summary>
        /// 繁体中文文字, 没有时用中文
        /// </summary>
        public string PrtChTW { get; set; }

        /// <summary>
        /// 英文文字
        /// </summary>
        public string PrtEn { get; set; }

        /// <summary>
        /// 报警等级
        /// </summary>
        public int FireRating { get; set; }

        string Format(SysConfigParam.Language_Tpye lang, params object[] values)
        {
            // ChineseTraditional, and FollowSystem with a UI culture name starting with "zh" (such
            // as zh-CN), count as Chinese and both get PrtCh.
            bool bChinese = lang == SysConfigParam.Language_Tpye.Chinese || lang == SysConfigParam.Language_Tpye.ChineseTraditional
                || (lang == SysConfigParam.Language_Tpye.FollowSystem && System.Globalization.CultureInfo.CurrentUICulture.Name.StartsWith("zh"));
            // English falls back to PrtCh when PrtEn is null or empty.
            string text = bChinese || string.IsNullOrEmpty(PrtEn) ? PrtCh : PrtEn;
            try
            {
                return string.Format(text ?? string.Empty, values);
            }
            catch (FormatException)
            {
                // A placeholder beyond the supplied values or a stray brace throws
                // FormatException, and the unfilled text is returned; for example, "{4}" with four
                // values stays literal.
                return text;
            }
        }

        /// <summary>
        /// plus/9系列设备日志的文字
        /// </summary>
        public string Text(uint code, SysConfigParam.Language_Tpye lang, float value1, float value2, float value3, float value4, float value5, SystemSet.StartMode mode = SystemSet.StartMode.Normal)
        {
            return Format(lang, value1, value2, value3, value4, value5);
        }

        /// <summary>
        /// plus设备保护日志的文字: 保护时的各个值
        /// </summary>
        public string Text(uint code, SysConfigParam.Language_Tpye lang, float[] values)
        {
            // A null array counts as empty. Each float is boxed so that it fills its own
            // placeholder, rather than the whole array binding to {0}.
            return Format(lang, (values ?? new float[0]).Cast<object>().ToArray());
        }

        /// <summary>
        /// 日志的文字: 充电电能, 放电电能, 电压, 电流
        /// </summary>
        public string Text(uint code, SysConfigParam.Language_Tpye lang, ulong cEng, ulong dEng, int volt, int curr, bool bShowValue, WorkType.type workType, SystemSet.StartMode mode)
        {
            // With bShowValue false no values are passed, so text with any placeholder comes back
            // unfilled; "电压{2}" becomes "电压3" only when shown with volt 3.
            return bShowValue ? Format(lang, cEng, dEng, volt, curr) : Format(lang);
        }

        /// <summary>
        /// 日志的文字: 充电电能, 放电电能, 电压, 电流(已换算)
        /// </summary>
        public string Text(uint code, SysConfigParam.Language_Tpye lang, ulong cEng, ulong dEng, double volt, double curr)
        {
            return Format(lang, cEng, dEng, volt, curr);
        }
    }
}
