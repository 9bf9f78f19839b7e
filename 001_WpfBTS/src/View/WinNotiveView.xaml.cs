/*
 * Builds the notification popup from XAML, then moves it to the main window's bottom-right corner.
 */
namespace WpfBTS.View
{
    /// <summary>
    /// 状态栏的通知列表(DataContext 为主窗体的视图模型)
    /// </summary>
    public partial class WinNotiveView : WpfControl.Controls.WindowPopup
    {
        public WinNotiveView()
        {
            InitializeComponent();
            WpfCommon.RuntimeData.SetLocationToMainWinRightBottom(this);
        }
    }
}
