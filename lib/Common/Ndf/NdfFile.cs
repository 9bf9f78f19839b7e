/*
 * Exposes a log-only file through IBTSFile. Every data query reports nothing: there are no detail
 * types, the data count is zero and there are no 9-series parameters. The only real work is
 * GetAllLogDataEx, which reads the log records with NdcFile.ReadLogFile and spreads each record
 * across the requested curves, so every curve ends with one value per record.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Common.Nda;
using Common.Ndc;
using static Common.Nda.Curve;

namespace Common.Ndf
{
    /// <summary>
    /// NDF 文件: 只有日志编号, 序号和时间的日志文件(记录布局同 NDC 日志文件)
    /// </summary>
    public class NdfFile : IBTSFile
    {
        public string FilePath { get; set; }

        public List<AuxDataType.DataType> ListAuxDataType { get; } = new List<AuxDataType.DataType>();

        public List<AuxDataTypeItem> ListAuxItem { get; } = new List<AuxDataTypeItem>();

        public NdfFile(string path)
        {
            FilePath = path;
        }

        public bool Is9s()
        {
            return false;
        }

        public bool HasCustomAuxType(Unit.type type)
        {
            return false;
        }

        /// <summary>
        /// Returns 0 for every aux ID and type, because this file holds only log records.
        /// </summary>
        public uint DataCount(int nAuxID = 0, int nType = 0)
        {
            return 0;
        }

        /// <summary>
        /// NDF 文件只有日志, 没有记录数据
        /// </summary>
        public bool DetailExistsType(AxisType type)
        {
            return false;
        }

        public List<Tuple<AxisType, string[], DfParam>> GetDfParam9s()
        {
            return new List<Tuple<AxisType, string[], DfParam>>();
        }

        /// <summary>
        /// Records form the outer loop and curves the inner one, so each curve gains exactly one
        /// entry per record. A curve on any other axis gets 0 to keep its positions aligned with
        /// the others. For example, 3 records with a Time curve and one other curve give three
        /// times and [0,0,0].
        /// </summary>
        public void GetAllLogDataEx(List<CurveDatas> listCurveData)
        {
            foreach (var log in NdcFile.ReadLogFile(FilePath))
            {
                foreach (var curve in listCurveData)
                {
                    switch (curve.Param.AxisType)
                    {
                        case AxisType.日志编号: curve.ListData.Add(log.LogCode); break;
                        case AxisType.Index: curve.ListData.Add(log.SeqID); break;
                        case AxisType.Time: curve.ListData.Add(log.Time); break;
                        default: curve.ListData.Add(0); break;
                    }
                }
            }
        }
    }
}
