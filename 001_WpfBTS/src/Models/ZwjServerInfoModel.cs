/*
 * One name/value row of the server information list; ReadOnly marks rows the user can't edit.
 */
using System.ComponentModel;

namespace WpfBTS.Models
{
    /// <summary>
    /// 中位机列表右侧的一行: 属性名和值, ReadOnly 的行不能修改
    /// </summary>
    public class ZwjServerInfoModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public string Property { get; set; }

        public string Value { get; set; }

        public bool ReadOnly { get; set; }
    }
}
