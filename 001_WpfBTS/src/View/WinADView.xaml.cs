/*
 * Builds the AD popup from XAML, then places it at the main window's bottom-right corner.
 */
namespace WpfBTS.View
{
    /// <summary>
    /// 状态栏的AD读数窗口(DataContext 为 WinADViewModel)
    /// </summary>
    public partial class WinADView : WpfControl.Controls.WindowPopup
    {
        public WinADView()
        {
            InitializeComponent();
            WpfCommon.RuntimeData.SetLocationToMainWinRightBottom(this);
        }
    }
}
