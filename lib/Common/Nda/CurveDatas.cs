/*
 * Pairs one curve's parameters with the numbers read for it. NdcFile.GetAllLogDataEx appends one
 * value per log record to ListData.
 */
using System.Collections.Generic;

namespace Common.Nda
{
    /// <summary>
    /// 一条曲线的参数和从数据文件读出的数据点
    /// </summary>
    public class CurveDatas
    {
        /// <summary>
        /// Only the constructor sets this.
        /// </summary>
        public CurveLineParam Param { get; private set; }

        public List<double> ListData { get; } = new List<double>();

        public CurveDatas(CurveLineParam param)
        {
            Param = param;
        }
    }
}
