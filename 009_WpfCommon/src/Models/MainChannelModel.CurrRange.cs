/*
 * Picks the channel's current range: the parallel range when it is nonzero, otherwise the charge
 * range; e.g. 0 and 5000 give 5000.
 */
namespace WpfCommon.Models
{
    public partial class MainChannelModel
    {
        /// <summary>
        /// 通道的电流量程(mA): 并联量程(并联时整组的量程), 没有时为充电电流量程
        /// </summary>
        private float GetCurrRange()
        {
            return (float)(Channel.ChgParalRange != 0 ? Channel.ChgParalRange : Channel.ChgCurrRange);
        }
    }
}
