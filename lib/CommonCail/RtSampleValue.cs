/*
 * One real-time calibration sample, uploaded in GetRtSampleValueUpload.data. Besides the control,
 * measured and sampling values, it carries the sequence id, action, state, range, conclusion,
 * error code, temperature, rh, rtt and the calibration point and scale.
 */
namespace Common.Cail
{
    /// <summary>
    /// 一条校准实时数据
    /// </summary>
    public class RtSampleValue
    {
        public string guid { get; set; }
        public int cail_count { get; set; }
        public long task_sub_id { get; set; }
        public short seq_id { get; set; }
        public byte action { get; set; }
        public byte state { get; set; }
        public double range { get; set; }
        public double control_value { get; set; }
        public double measured_value { get; set; }
        public double sampling_value { get; set; }
        public byte conclusion { get; set; }
        public int err_code { get; set; }
        public long upd_dt { get; set; }
        public float temperature { get; set; }
        public float rh { get; set; }
        public short rtt { get; set; }
        public int cali_point { get; set; }
        public double cali_scale { get; set; }
    }
}
