using System;
using System.Globalization;

namespace Common
{
    /// <summary>
    /// 系统配置: 保存为json文本, 加载时先取默认值再用文件中的值覆盖
    /// </summary>
    public class SysConfigParam
    {
        public SystemUnit SysUnit = new SystemUnit();
        public SystemSet sysSet = new SystemSet();

        public enum Language_Tpye
        {
            FollowSystem,
            Chinese,
            English,
            ChineseTraditional,
            Korean,
            Japanese,
            Portuguese,
            French,
            Spanish
        }

        public static CultureInfo GetCulture(Language_Tpye lang)
        {
            switch (lang)
            {
                case Language_Tpye.English: return CultureInfo.GetCultureInfo("en");
                case Language_Tpye.ChineseTraditional: return CultureInfo.GetCultureInfo("zh-TW");
                case Language_Tpye.Korean: return CultureInfo.GetCultureInfo("ko");
                case Language_Tpye.Japanese: return CultureInfo.GetCultureInfo("ja");
                case Language_Tpye.Portuguese: return CultureInfo.GetCultureInfo("pt");
                case Language_Tpye.French: return CultureInfo.GetCultureInfo("fr");
                case Language_Tpye.Spanish: return CultureInfo.GetCultureInfo("es");
                default: return CultureInfo.GetCultureInfo("zh-CN");
            }
        }
    }
}
