/*
 * Holds one device log entry as plain settable properties. CEng, DEng, Volt, Curr, WorkType, CCap
 * and DCap have the same types as in NdcFile.LogRecord, so those values copy across without
 * conversion. Value1 to Value5 are floats with no counterpart there.
 */
using System;
using Common.Ndc;

namespace Common.Nda
{
    /// <summary>
    /// 数据文件中的一条设备日志(显示用)
    /// </summary>
    public class DevLogData
    {
        public uint Index { get; set; }
        public uint RealID { get; set; }
        public uint SeqID { get; set; }
        public uint LogCode { get; set; }
        public DateTime Time { get; set; }
        public uint LogIndex { get; set; }
        public string Message { get; set; }
        public NdcDefine.NdcVer NdcVersion { get; set; }

        public float Value1 { get; set; }
        public float Value2 { get; set; }
        public float Value3 { get; set; }
        public float Value4 { get; set; }
        public float Value5 { get; set; }

        public ulong CEng { get; set; }
        public ulong DEng { get; set; }
        public int Volt { get; set; }
        public int Curr { get; set; }
        public uint WorkType { get; set; }
        public ulong CCap { get; set; }
        public ulong DCap { get; set; }
    }
}
