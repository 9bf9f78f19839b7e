/*
 * Names the group of channel display settings that changed, so the panel redraws only that group.
 */
namespace WpfBTS.ViewModel
{
    /// <summary>
    /// 通道显示设置里改变的是哪一类, 通道面板只刷新这一部分
    /// </summary>
    public enum ChlDisplaySettingType
    {
        ChlWidth,
        ChlFontSize,
        MainDisplayParam,
        AuxDisplayParam,
        AuxDisplay,
        DBCDisplay,
        ChlTip
    }
}
