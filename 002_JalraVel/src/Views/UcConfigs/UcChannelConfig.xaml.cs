/*
 * Routes key presses in the channel-menu grid to the view model's hotkey editing, and lets users
 * pick state colors through WinColorSelecter.
 */
using System.Windows.Controls;
using System.Windows;
using System.Windows.Input;
using JalraVel.ViewModels;
using WpfCommon.Models.Config;

namespace JalraVel.Views.UcConfigs
{
    /// <summary>
    /// UcChannelConfig.xaml 的交互逻辑
    /// </summary>
    public partial class UcChannelConfig : UserControl
    {
        public UcChannelConfig()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 快捷键列按下的键交给 EditHotkeyCmd
        /// </summary>
        private void ChannelMenuGrid_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Preview fires before the grid's own key handling. The column is tested by
            // DisplayIndex 2, which follows the columns' current display order, and no current
            // cell means no match.
            if (DataContext is WinConfigPlatformViewModel vm && vm.ChannelConfigModel.SelectedChannelMenu.Column?.DisplayIndex == 2)
            {
                vm.ChannelConfigModel.EditHotkeyCmd.Execute(e);
                // Marked handled so the grid does not also act on the key.
                e.Handled = true;
            }
        }

        /// <summary>
        /// 选择状态的文字颜色或背景颜色
        /// </summary>
        private void SelectColor_Click(object sender, RoutedEventArgs e)
        {
            var btn = (Button)sender;
            var model = btn.DataContext as DataGridChannelColorModel;
            if (model == null)
            {
                return;
            }
            // A Tag of "Fore" picks the text color; any other Tag picks the background.
            bool isFore = (string)btn.Tag == "Fore";
            var win = new WinColorSelecter() { SelectColorBrush = isFore ? model.ForeColorBrush : model.BackColorBrush };
            if (win.ShowDialog() == true)
            {
                if (isFore)
                    model.ForeColorBrush = win.SelectColorBrush;
                else
                    model.BackColorBrush = win.SelectColorBrush;
            }
        }
    }
}
