namespace Common
{
    /// <summary>
    /// 一段电压速率保护: 电压在 [LowF, UpperF) 内时, 每 Interval 的变化量与 ValueF 比较
    /// </summary>
    public class TelletiaVoltSectionPrt
    {
        public enum CompareType
        {
            GreaterEqual,
            LessEqual
        }

        public float LowF;
        public float UpperF;
        public uint Interval;
        public CompareType Compare = CompareType.GreaterEqual;
        public float ValueF;
    }
}
