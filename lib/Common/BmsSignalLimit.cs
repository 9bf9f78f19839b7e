/*
 * One BMS signal with text bounds: limit lists fill Low and High, and value lists fill Value.
 */
namespace Common
{
    /// <summary>
    /// BMS 信号的上下限(或设定值放在 Value)
    /// </summary>
    public class BmsSignalLimit
    {
        public string SignalName = string.Empty;
        public string Low = string.Empty;
        public string High = string.Empty;
        public string Value = string.Empty;
    }
}
