/*
 * Holds one row of the environment table: the parameter kind as the key and its value as text.
 */
using System.ComponentModel;
using Common;

namespace WpfStep.View
{
    /// <summary>
    /// 环境参数编辑表格的一行: 参数种类和显示单位的值
    /// </summary>
    public class EnvironmentData : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public EnvironmentParam.Type Key { get; set; }

        public string Value { get; set; }
    }
}
