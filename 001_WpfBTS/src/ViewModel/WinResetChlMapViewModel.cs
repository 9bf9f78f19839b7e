using System.ComponentModel;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// 通道映射重设窗体 (WinResetChlMap) 的视图模型
    /// </summary>
    public class WinResetChlMapViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
