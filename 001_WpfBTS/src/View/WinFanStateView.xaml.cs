/*
 * Builds the fan-state popup from XAML, then moves it to the main window's bottom-right corner.
 */
namespace WpfBTS.View
{
    /// <summary>
    /// 状态栏的风扇状态列表(DataContext 为主窗体的视图模型)
    /// </summary>
    public partial class WinFanStateView : WpfControl.Controls.WindowPopup
    {
        public WinFanStateView()
        {
            InitializeComponent();
            WpfCommon.RuntimeData.SetLocationToMainWinRightBottom(this);
        }
    }
}
