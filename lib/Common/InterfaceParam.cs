using System.Collections.Generic;

namespace Common
{
    /// <summary>
    /// 通讯接口参数
    /// </summary>
    public class InterfaceParam
    {
        /// <summary>
        /// CAN 可选波特率（kbps）
        /// </summary>
        public static readonly List<uint> CanDefaultBaud = new List<uint> { 5, 10, 20, 50, 100, 125, 250, 500, 800, 1000 };

        /// <summary>
        /// RS485 可选波特率
        /// </summary>
        public static readonly List<uint> Rs485DefaultBaud = new List<uint> { 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
    }
}
