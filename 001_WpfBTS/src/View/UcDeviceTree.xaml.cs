/*
 * Pushes the tree's selected item into UcDeviceTreeViewModel.SelectedNode; an item that is not a
 * DeviceTreeNode becomes null, and nothing happens while the DataContext is some other type.
 */
using System.Windows;
using System.Windows.Controls;
using WpfBTS.ViewModel;
using WpfCommon.Models;

namespace WpfBTS.View
{
    /// <summary>
    /// 服务器/设备树
    /// </summary>
    public partial class UcDeviceTree : UserControl
    {
        public UcDeviceTree()
        {
            InitializeComponent();
        }

        private void Tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (DataContext is UcDeviceTreeViewModel vm)
            {
                vm.SelectedNode = e.NewValue as DeviceTreeNode;
            }
        }
    }
}
