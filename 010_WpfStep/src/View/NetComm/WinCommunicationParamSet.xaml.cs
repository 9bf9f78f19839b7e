/*
 * Code-behind for a popup window that builds its view model from a client and a channel list,
 * binds it as the data context, and passes UI events on to it. Loading the window runs the view
 * model's initialization, pressing the mouse on the comm-box grid asks it for the box parameters,
 * and each change in the channel grid's selection replaces its selected-channel list.
 */
using Common;
using Network;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfControl.Controls;
using WpfStep.ViewModel.NetComm;

namespace WpfStep.View.NetComm
{
    /// <summary>
    /// 网络参数设置窗口
    /// </summary>
    public partial class WinCommunicationParamSet : WindowPopup
    {
        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="client"></param>
        /// <param name="listChl"></param>
        public WinCommunicationParamSet(Client client, List<Channel> listChl)
        {
            InitializeComponent();

            VM = new WinCommunicationParamSetViewModel(client, listChl);

            DataContext = VM;

            this.Loaded += WinCommunicationParamSet_Loaded;
        }

        /// <summary>
        /// The new modifier hides an inherited member of the same name, so code holding this window
        /// as a WindowPopup does not see this field.
        /// </summary>
        public new WinCommunicationParamSetViewModel VM;

        #region - 事件 -

        private void WinCommunicationParamSet_Loaded(object sender, RoutedEventArgs e)
        {
            VM.InitOnLoad();
        }

        private void datagridCommBox_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            VM.GetCommBoxParam();
        }

        private void datagridChl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A fresh list is built on every change, so the view model holds exactly the grid's
            // current selection; clearing the selection leaves an empty list.
            VM.SelectedChannelList = new List<CommChannelModel>();
            foreach (CommChannelModel item in datagridChl.SelectedItems)
            {
                VM.SelectedChannelList.Add(item);
            }
        }
        #endregion
    }
}
