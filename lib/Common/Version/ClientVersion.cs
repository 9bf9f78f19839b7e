namespace Common.Version
{
    /// <summary>
    /// 客户端版本
    /// </summary>
    public enum ClientVersion : uint
    {
        BTS_8_1_0_0 = 0x08010000,
    }
}
