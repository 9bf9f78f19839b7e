/*
 * Holds one status-bar notification as plain properties, with Leverr telling a tip from an error.
 */
using System;
using System.ComponentModel;
using Common;

namespace WpfBTS.Models
{
    /// <summary>
    /// 状态栏通知列表的一条: 时间, 服务器, 通道与测试(可无), 文字和级别; IsRead 为已读
    /// </summary>
    public class NotiveListModel : INotifyPropertyChanged
    {
        public enum Lever
        {
            Tip,
            Error
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Defaults to the local time when the object is created, unless set otherwise.
        /// </summary>
        public DateTime Time { get; set; } = DateTime.Now;

        public ChlBase Chl { get; set; }

        public uint TestID { get; set; }

        public string SvrIP { get; set; }

        public string Tip { get; set; }

        public Lever Leverr { get; set; }

        public bool IsRead { get; set; }
    }
}
