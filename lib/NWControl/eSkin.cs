namespace NWControl
{
    /// <summary>
    /// 校准窗口使用的皮肤
    /// </summary>
    public enum eSkin
    {
        eDefaultSkin,
        eCustomSkin,
    }
}
