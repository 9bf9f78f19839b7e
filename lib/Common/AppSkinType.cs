/*
 * Enumerates interface skins; implicit values run 0 to 3 in declaration order.
 */
namespace Common
{
    /// <summary>
    /// 界面皮肤
    /// </summary>
    public enum AppSkinType
    {
        White,
        Dark,
        Dim,
        college
    }
}
