/*
 * Chooses a font family name from the current BTS.Language, so text drawn for that language uses a
 * font that covers its script.
 */
using Common;

namespace WpfCommon.Helpers
{
    public class GlyphRunHelper
    {
        /// <summary>
        /// 根据当前语言取显示字体名
        /// </summary>
        public static string GetFontNameByLang()
        {
            // FollowSystem shares the Chinese font, and any language value without its own case
            // falls to the default Arial.
            switch (BTS.Language)
            {
                case SysConfigParam.Language_Tpye.FollowSystem:
                case SysConfigParam.Language_Tpye.Chinese:
                case SysConfigParam.Language_Tpye.ChineseTraditional:
                    return "Microsoft YaHei";
                case SysConfigParam.Language_Tpye.Korean:
                    return "Malgun Gothic";
                case SysConfigParam.Language_Tpye.Japanese:
                    return "Meiryo";
                default:
                    return "Arial";
            }
        }
    }
}
