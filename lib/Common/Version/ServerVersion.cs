namespace Common.Version
{
    /// <summary>
    /// 服务器版本: 主版本*10000000 + 次版本*100000 + 修订号, 如 6.22.0 为 062200000, 8.0.0 为 V_800
    /// </summary>
    public enum ServerVersion : uint
    {
        ver062200000 = 62200000,
        V_800 = 80000000,
        V_9_0 = 90000000,
    }
}
