/*
 * Base class that raises INotifyPropertyChanged for its subclasses. CallerMemberName lets a
 * property setter call OnPropertyChanged() without naming itself.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Infrastructure.Core
{
    /// <summary>
    /// 模型基类: 属性改变通知
    /// </summary>
    public class ModelBase : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // With no subscribers nothing happens.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            PropertyChanged?.Invoke(this, e);
        }
    }
}
