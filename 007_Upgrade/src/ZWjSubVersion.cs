namespace Upgrade
{
    /// <summary>
    /// 中位机版本的次版本号(版本串的第二段, 如4S_2.20.x为20)
    /// </summary>
    public enum ZWjSubVersion
    {
        /// <summary>
        /// 2X从2.20起支持平滑升级的设备信息流程
        /// </summary>
        ZWJ_V220_2X = 20,
    }
}
