/*
 * A popup dialog that collects a server IP, remarks and a port chosen by the server-type combo
 * box, and rejects an address already in the caller's list. The caller sets ListSvr before showing
 * the dialog. When the button handler accepts the input, it stores IP and Remarks and closes with
 * DialogResult true; SvrIP then gives the combined "ip:port" string.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using WpfControl.Utils;
using Common;

namespace WpfBTS.View
{
    /// <summary>  增加服务器 </summary>
    public partial class WinAddServer : WpfControl.Controls.WindowPopup
    {
        /// <summary> 服务器列表 </summary>
        public List<string> ListSvr
        {
            set { _listSvr = value; }
        }
        List<string> _listSvr = new List<string>();

        /// <summary> 服务器IP地址和端口 </summary>
        public string SvrIP
        {
            get
            {
                return this.IP + ":" + this.Port;
            }
        }

        public string IP { get; private set; }
        public string Remarks { get; private set; }

        public string Port
        {
            get{
                // Index 0 maps to port 8001 and every other index maps to 8002.
                if (cbxSvrType.SelectedIndex == 0)
                    return "8001";
                else
                    return "8002";
            }
        }

        public bool Is101 { get; private set; }

        public WinAddServer()
        {
            InitializeComponent();
            // The server-type row is hidden, so the user cannot change the combo box and Port
            // follows whatever index it already holds.
            rowSvrType.Visibility = Visibility.Collapsed;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(txbIP.IP)) { txbIP.IsHasError = true; txbIP.ErrorContent = Common.Resource.Resource.ipEmpty; return; }
            // A non-empty ErrorContent means the IP control has already flagged the text as
            // malformed.
            if (!string.IsNullOrEmpty(txbIP.ErrorContent)) { txbIP.IsHasError = true; txbIP.ErrorContent = Common.Resource.Resource.ipFormatErr; return; }
            // The duplicate check builds the same "ip:port" form as SvrIP, so the same IP on a
            // different port is accepted.
            if (_listSvr.Contains(txbIP.IP + ":" + this.Port))
            {
                MessageBoxEx.ShowWarning(string.Format(Common.Resource.Resource1.exist ?? "", Common.Resource.Resource.service + txbIP.IP), Common.Resource.Resource.warning); return;
            }
            this.IP = txbIP.IP;
            this.Remarks = txbRemarks.Text;
            DialogResult = true;
            Close();
        }
    }
}
