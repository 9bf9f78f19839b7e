/*
 * Lists the kinds of non-channel device, with each numeric value fixed explicitly.
 */
namespace Common
{
    /// <summary>
    /// 通道之外的设备(温箱、恒温箱等)
    /// </summary>
    public class OtherDev
    {
        public enum type
        {
            /// <summary>
            /// A default or unset value reads as undefined.
            /// </summary>
            undefined = 0,
            Thermostat = 1,
            BoostDevice = 2,
            KangTaiTH2015A = 3,
            TempBox7Layer = 4,
        }
    }
}
