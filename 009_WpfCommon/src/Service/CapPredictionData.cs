/*
 * Holds three float lists, pred_capacity, pred_lb and pred_ub, with no logic of its own.
 */
using System.Collections.Generic;

namespace WpfCommon.Service
{
    /// <summary>
    /// 返回结果
    /// </summary>
    public class CapPredictionData
    {
        public List<float> pred_capacity { get; set; }
        public List<float> pred_lb { get; set; }
        public List<float> pred_ub { get; set; }


    }
}
