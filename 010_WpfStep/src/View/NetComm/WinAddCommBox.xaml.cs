/*
 * Dialog window for entering a comm box IP address, bound to itself and backed by an
 * AddCommBoxService that holds the editing state. Callers pass the known IP list in through
 * ListCommBoxIp and read the result through commBoxEdit. OK validates the IP and the checkbox
 * state through the service's OnOK. On failure it shows the error and keeps the window open;
 * otherwise it ends the dialog. The service is disposed when the window closes.
 */
using Common;
using PropertyChanged;
using System;
using System.Collections.Generic;
using System.Windows;
using WpfCommon;
using Steps;

namespace WpfStep.View.NetComm
{
    /// <summary>
    /// WinAddCommBox.xaml 的交互逻辑
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public partial class WinAddCommBox
    {
        public WpfCommon.WinStartType StartType { get; set; }

        /// <summary>
        /// Write-only; the list goes straight to the service and the window keeps no copy.
        /// </summary>
        public List<string> ListCommBoxIp { set { _addServeice.ListCommBoxIp = value; } }
        /// <summary>
        /// Read-only; each read returns the service's current commBoxEdit.
        /// </summary>
        public CommBoxParam commBoxEdit { get { return _addServeice.commBoxEdit; } }
        private AddCommBoxService _addServeice = new AddCommBoxService();

        public WinAddCommBox()
        {
            InitializeComponent();
            Closed += WinAddCommBox_Closed;
            // Binding the window to itself lets the XAML read these properties, and the
            // PropertyChanged attribute makes their changes raise notifications.
            this.DataContext = this;
        }

        private void WinAddCommBox_Closed(object sender, EventArgs e)
        {
            try
            {
                _addServeice.Dispose();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        ///  OK按钮
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // OnOK fills errorMes through the ref argument when validation fails.
                string errorMes = string.Empty;
                //输入合法性检测
                if (!_addServeice.OnOK(this.txt_ip.IP, this.cbxUsr.IsChecked ?? false, ref errorMes))
                {
                    // The return keeps the window open so the user can correct the input.
                    WpfControl.Utils.MessageBoxEx.ShowError(errorMes, Common.Resource.Resource.error, (Window)null);
                    return;
                }

            }
            catch (Exception ex)
            {
                // The exception is only logged; control then continues to the close step below.
                LogFile.LogErr(ex.ToString());
            }

            // In WPF, setting DialogResult ends a modal ShowDialog call, but it is not allowed on
            // a window that is not modal, so that case calls Close instead.
            if (IsModal(this))
            {
                this.DialogResult = true;
            }
            else
            {
                this.Close();
            }
        }

        /// <summary>
        ///  取消按钮
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            // Only a modal window is ended here, by returning false from ShowDialog.
            if (IsModal(this))
            {
                this.DialogResult = false;
            }
        }
    }
}
