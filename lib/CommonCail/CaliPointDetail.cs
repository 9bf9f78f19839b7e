/*
 * Plain data holder for one calibration point's mode, range and scale.
 */
namespace Common.Cail
{
    /// <summary>
    /// 校准定点明细
    /// </summary>
    public class CaliPointDetail
    {
        public byte cali_mode { get; set; }
        public double cali_range { get; set; }
        public double cali_scale { get; set; }
    }
}
