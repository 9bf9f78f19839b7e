namespace Common
{
    /// <summary>
    /// 一段波动保护: 容量在 [Low, Upper) 内, 波动超过 Value 达 ErrCount 次即保护; TimeInterval 为基本单位的文字, 空为不按时间间隔
    /// </summary>
    public class TelletiaWaveSectionPrt
    {
        public ulong Low;
        public ulong Upper;
        public string TimeInterval = "";
        public float Value;
        public int ErrCount;

        public bool HasTimeInterval()
        {
            double d;
            return double.TryParse(TimeInterval, out d) && d != 0;
        }
    }
}
