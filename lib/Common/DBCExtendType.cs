namespace Common
{
    /// <summary>
    /// 帧类型（DBCMessage.nFrame 的 bit0）
    /// </summary>
    public enum DBCExtendType
    {
        Standard,
        Extended,
    }
}
