/*
 * Holds one row of a log query result as plain settable values; only LogCodeStr is computed, and
 * it turns LogCode into text on every read.
 */
using System;
using System.ComponentModel;
using Common;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// 日志查询结果的一行: 设备日志(数据库、9系列服务器或 NDC 文件), 级别和文字按日志表填写
    /// </summary>
    public class DevLogRecord : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public uint Index { get; set; }
        public DevType.type DevType { get; set; }
        public ushort DevID { get; set; }
        public byte UnitID { get; set; }
        public int ChlID { get; set; }
        public uint TestID { get; set; }
        public DateTime Time { get; set; }
        public uint LogCode { get; set; }
        /// <summary>
        /// Recomputed from LogCode on each read, so it follows any later change to LogCode.
        /// </summary>
        public string LogCodeStr => LogCode.ToString();
        public uint LogIndex { get; set; }
        public uint SeqID { get; set; }

        /// <summary>
        /// plus/9系列日志带的数值
        /// </summary>
        public float Value1 { get; set; }
        /// <summary>
        /// Value2 to Value5 are further numbers of the same kind as Value1.
        /// </summary>
        public float Value2 { get; set; }
        public float Value3 { get; set; }
        public float Value4 { get; set; }
        public float Value5 { get; set; }

        /// <summary>
        /// 其它设备日志带的充放电电能、容量、电压、电流
        /// </summary>
        public ulong CEng { get; set; }
        /// <summary>
        /// DEng, CCap and DCap belong to the group that starts at CEng, and so do Volt and Curr.
        /// </summary>
        public ulong DEng { get; set; }
        public ulong CCap { get; set; }
        public ulong DCap { get; set; }
        public int Volt { get; set; }
        public int Curr { get; set; }

        public DevLogItem.LogLeaver LogLevel { get; set; }
        public string Message { get; set; }
    }
}
