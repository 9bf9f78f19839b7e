/*
 * Each read of Chls walks every client in RuntimeData.Clients and returns a new list of its
 * online, non-auxiliary channels.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using WpfCommon;

namespace WpfBTS.ViewModel
{
    /// <summary>
    /// AD读数窗口: 当前服务器的各在线通道的电压、电流读数
    /// </summary>
    public class WinADViewModel
    {
        public List<Channel> Chls
        {
            get { return RuntimeData.Clients.SelectMany(c => c.LookForAllChls()).Where(c => c.IsOnline && !c.IsAux).ToList(); }
        }
    }
}
