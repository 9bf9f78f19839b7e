/*
 * Numbers the kinds of auxiliary data that TAuxChl and TAuxData refer to; the values run from 1 to
 * 12 with no zero member.
 */
namespace BTSPLUS
{
    /// <summary>
    /// Plus设备辅助数据的类型
    /// </summary>
    public enum TDataType
    {
        V_DATA = 1,
        T_DATA = 2,
        P_DATA = 3,
        H_DATA = 4,
        R_DATA = 5,
        L_DATA = 6,
        IP_DATA = 7,
        AUDIO_DATA = 8,
        CAN_DATA = 9,
        RS485_DATA = 10,
        UPTRANS_DATA = 11,
        DataVideo = 12,
    }
}
