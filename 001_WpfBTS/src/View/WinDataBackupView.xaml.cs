/*
 * Builds the backup-task popup from XAML, then moves it to the main window's bottom-right corner.
 */
namespace WpfBTS.View
{
    /// <summary>
    /// 状态栏的备份任务列表: 当前的与已结束的(DataContext 为 WinDataBackUpViewModel)
    /// </summary>
    public partial class WinDataBackupView : WpfControl.Controls.WindowPopup
    {
        public WinDataBackupView()
        {
            InitializeComponent();
            WpfCommon.RuntimeData.SetLocationToMainWinRightBottom(this);
        }
    }
}
