using WpfControl.Controls;

namespace WpfBTSDALib.View
{
    /// <summary>
    /// 主板/辅板信息窗口, DataContext 为 WinZwjXwjInfoViewModel
    /// </summary>
    public partial class WinZwjXwjInfo : WindowPopup
    {
        public WinZwjXwjInfo()
        {
            InitializeComponent();
        }
    }
}
