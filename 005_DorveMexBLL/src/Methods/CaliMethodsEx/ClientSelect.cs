/*
 * Returns the first client whose SvrIP equals svrIP by exact string comparison, or null when none
 * matches or the list is empty.
 */
using System.Collections.Generic;
using System.Linq;
using Network;

namespace DorveMex.Methods.CaliMethodsEx
{
    /// <summary>
    /// 按服务器IP选连接
    /// </summary>
    public class ClientSelect
    {
        public static Client GetClient(List<Client> listClient, string svrIP)
        {
            return listClient.FirstOrDefault(c => c.SvrIP == svrIP);
        }
    }
}
