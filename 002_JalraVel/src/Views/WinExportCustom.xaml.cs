/*
 * Popup for custom report settings; OK asks the WinExportCustomViewModel DataContext to save its
 * edits, then closes with DialogResult true.
 */
using System.Windows;
using JalraVel.ViewModels;
using WpfControl.Controls;

namespace JalraVel.Views
{
    /// <summary>
    /// 自定义报表设置; 确定时把编辑写回 WinExportCustomViewModel.ReportParam
    /// </summary>
    public partial class WinExportCustom : WindowPopup
    {
        public WinExportCustom()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            var vm = DataContext as WinExportCustomViewModel;
            // If the DataContext is not that view model, nothing is saved but the dialog still
            // closes as accepted.
            vm?.SaveConfig();
            DialogResult = true;
        }
    }
}
