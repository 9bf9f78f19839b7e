/*
 * A mutable row record for the calibration grid, holding one channel's values at one point. The
 * dictionary and the two reading lists start empty, so callers can add to them without a null
 * check unless they assign null.
 */
using System;
using System.Collections.Generic;

namespace Common.Cail
{
    /// <summary>
    /// 校准表格的一行: 一个通道一个校准点的设置值, 表值和采样值
    /// </summary>
    public class CaliGridDate
    {
        public string IP { get; set; }
        public int Dev { get; set; }
        public int ChlID { get; set; }
        public CaliChannel caliChl { get; set; }
        /// <summary>
        /// 校准动作, 3 为多次采样, 读数在 listMeterValue 和 listshowValue
        /// </summary>
        public byte cali_action { get; set; }
        public int cali_count { get; set; }
        public byte byCaliType { get; set; }
        public double dRangeVal { get; set; }
        public double SetValue { get; set; }
        public double MeterValue { get; set; }
        public double ShowValue { get; set; }
        public bool bError { get; set; }
        public int err_code { get; set; }
        public string strErr { get; set; }
        public DateTime StartTime { get; set; }
        public double Temperature { get; set; }
        public double Humidity { get; set; }
        public bool IsMoreSampling { get; set; }
        /// <summary>
        /// 子任务ID 对应的校准点
        /// </summary>
        public Dictionary<long, int> DicCaliTaskPoint { get; set; } = new Dictionary<long, int>();
        public List<double> listMeterValue { get; set; } = new List<double>();
        public List<double> listshowValue { get; set; } = new List<double>();
    }
}
