namespace Common
{
    /// <summary>
    /// 界面语言
    /// </summary>
    public enum Language_Tpye
    {
        CN = 0,
        EN,
    }
}
