namespace Common
{
    /// <summary>
    /// bin 报文的发送方式：Many 按次数发送；OneTime 循环发送（不计次数，次数列只读）
    /// </summary>
    public enum DBCSendType
    {
        Many,
        OneTime,
    }
}
