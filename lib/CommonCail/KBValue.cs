/*
 * Holds what one calibration of one channel's range segment produced, addressed by ZwjIP, Devid
 * and Chlid. The results are four longs plus an error flag and an error code, and the start time
 * is a DateTime. The task ids live in a dictionary that is never null on a new object.
 */
using System;
using System.Collections.Generic;

namespace Common.Cail
{
    /// <summary>
    /// 通道一个量程段校准得到的KB值
    /// </summary>
    public class KBValue
    {
        public string ZwjIP { get; set; }
        public int Devid { get; set; }
        public int Chlid { get; set; }
        /// <summary>
        /// 校准任务ID: 键为 "IP_Dev"(任务) 或 "IP_Dev_Chl"(子任务)
        /// </summary>
        public Dictionary<string, long> dicCaliTaskID { get; set; } = new Dictionary<string, long>();
        public byte byCaliType { get; set; }
        public double rangeVal { get; set; }
        public int segment_id { get; set; }
        public double lowSetValue { get; set; }
        public double highSetValue { get; set; }
        public long lAD_B { get; set; }
        public long lAD_K { get; set; }
        public long lDA_B { get; set; }
        public long lDA_K { get; set; }
        public bool bError { get; set; }
        public int err_code { get; set; }
        public DateTime StartTime { get; set; }
    }
}
