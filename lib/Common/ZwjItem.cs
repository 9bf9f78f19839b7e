/*
 * Plain data holder for one mid-level unit's unique number, serial, IP and versions, with no
 * behavior.
 */
namespace Common
{
    /// <summary>
    /// 一台中位机: 唯一号、IP、固件和硬件版本(9系列的设备由多台中位机组成)
    /// </summary>
    public class ZwjItem
    {
        public uint Nuid { get; set; }
        public string ZwjSn { get; set; }
        public string ZwjIP { get; set; }
        public ushort FirewareVer { get; set; }
        public ushort HardwareVer { get; set; }
    }
}
