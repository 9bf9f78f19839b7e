namespace Common
{
    /// <summary>
    /// 一段电流速率保护: 电流在 [Low, Upper) 内时, 每 Interval 的变化量与 Value 比较
    /// </summary>
    public class TelletiaCurrSectionPrt
    {
        public enum CompareType
        {
            GreaterEqual,
            LessEqual
        }

        public double Low;
        public double Upper;
        public uint Interval;
        public CompareType Compare = CompareType.GreaterEqual;
        public double Value;
    }
}
