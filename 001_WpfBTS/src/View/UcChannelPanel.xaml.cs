/*
 * Copies the list selection and the hovered channel into UcChannelPanelViewModel; both handlers do
 * nothing when DataContext is some other type.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using WpfBTS.ViewModel;

namespace WpfBTS.View
{
    /// <summary>
    /// 通道面板
    /// </summary>
    public partial class UcChannelPanel : UserControl
    {
        public UcChannelPanel()
        {
            InitializeComponent();
        }

        private void LstChl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (DataContext is UcChannelPanelViewModel vm)
            {
                // The whole selection is cast to Channel and assigned as a new list on every
                // change, so the cast throws if an item is not a Channel.
                vm.SelectedChls = lstChl.SelectedItems.Cast<Channel>().ToList();
            }
        }

        private void Chl_MouseEnter(object sender, MouseEventArgs e)
        {
            if (DataContext is UcChannelPanelViewModel vm)
            {
                // Becomes null when the sender has no Channel as its DataContext.
                vm.MouseInChl = (sender as FrameworkElement)?.DataContext as Channel;
            }
        }
    }
}
