/*
 * One KB value record of a calibration upload, carried in GetKBValueUpload.data. It is a plain
 * property bag with no checks, holding the segment's low and high points, four long values, a
 * conclusion and an error code.
 */
namespace Common.Cail
{
    /// <summary>
    /// 一条KB值
    /// </summary>
    public class KBData
    {
        public string guid { get; set; }
        public int cail_count { get; set; }
        public long task_sub_id { get; set; }
        public byte state { get; set; }
        public double range { get; set; }
        public int segment_id { get; set; }
        public double lowpoint_value { get; set; }
        public double highpoint_value { get; set; }
        public long AD_B_value { get; set; }
        public long AD_K_value { get; set; }
        public long DA_B_value { get; set; }
        public long DA_K_value { get; set; }
        public byte conclusion { get; set; }
        public int err_code { get; set; }
        /// <summary>
        /// upd_dt is a long, not a DateTime, so whoever fills it chooses the time encoding.
        /// </summary>
        public long upd_dt { get; set; }
    }
}
