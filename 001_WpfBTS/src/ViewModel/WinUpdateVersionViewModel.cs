/*
 * CheckVersion fills in the client version and one line per connected server, then raises
 * NoticeResizeWinEvent so the window sizes itself to the new text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using WpfCommon;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// 版本信息窗体: 本客户端的版本和各服务器的版本
    /// </summary>
    public class WinUpdateVersionViewModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 显示的内容变了, 窗体按内容重新算大小
        /// </summary>
        public event EventHandler NoticeResizeWinEvent;

        public string ClientVersion { get; set; }

        /// <summary>
        /// 每个服务器一行: "ip:port 版本"
        /// </summary>
        public List<string> ServerVersions { get; set; } = new List<string>();

        public bool HaveNewVersion { get; set; }

        /// <summary>
        /// 读出客户端和已连接服务器的版本
        /// </summary>
        public void CheckVersion()
        {
            ClientVersion = RuntimeData.ClientVersion;
            // Clients report SvrVerStr and Clients9 report SvrVersion. Disconnected servers are
            // left out, and the Clients lines come first.
            List<string> list = RuntimeData.Clients.Where(c => c.Connected).Select(c => string.Format("{0}:{1} {2}", c.SvrIP, c.Port, c.SvrVerStr)).ToList();
            list.AddRange(RuntimeData.Clients9.Where(c => c.Connected).Select(c => string.Format("{0}:{1} {2}", c.SvrIP, c.Port, c.SvrVersion)));
            ServerVersions = list;
            // Raised after ServerVersions is replaced, so the handler measures the final content.
            NoticeResizeWinEvent?.Invoke(this, EventArgs.Empty);
        }
    }
}
