/*
 * Numbers the versions 1 to 4 of an update protocol, stored as a 16-bit unsigned value.
 */
namespace Common.Version
{
    /// <summary>
    /// 中位机升级协议的版本
    /// </summary>
    public enum UpdateZwjVersion : ushort
    {
        UPDATE_ZWJ_VER1 = 1,
        UPDATE_ZWJ_VER2 = 2,
        UPDATE_ZWJ_VER3 = 3,
        UPDATE_ZWJ_VER4 = 4,
    }
}
