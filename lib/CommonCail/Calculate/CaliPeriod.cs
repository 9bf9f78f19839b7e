/*
 * Builds the accuracy-check points for one range by scaling configured percentages of the range
 * value.
 */
using System.Collections.Generic;

namespace Common.Cail.Calculate
{
    /// <summary>
    /// 精度校验
    /// </summary>
    public class CaliPeriod
    {
        /// <summary>
        /// 精度校验点: 配置的百分比乘以量程值(基本单位), 有校验点时返回真
        /// </summary>
        public bool GetAdjustPrec(CaliSystemConfig configCali, CailBox box, int nRangeIndex, byte byCaliType, out List<double> listPoints, int nSign)
        {
            listPoints = new List<double>();
            double range = BoxCalc.GetRangeVal(box, nRangeIndex, byCaliType);
            foreach (double percent in configCali.listCaliAccuPointPercent)
            {
                // The range value comes from BoxCalc.GetRangeVal. For example, a range of 5 with
                // 20 percent and nSign -1 gives -1. An empty percent list returns false with an
                // empty list.
                listPoints.Add(range * percent / 100 * nSign);
            }
            return listPoints.Count > 0;
        }
    }
}
