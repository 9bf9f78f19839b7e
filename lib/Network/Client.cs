using System.Collections.Generic;
using System.Linq;
using Common;

namespace Network
{
    /// <summary>
    /// 服务器连接
    /// </summary>
    public class Client : IClient
    {
        public List<Device> ListDev { get; } = new List<Device>();

        public Device LookForDev(DevType.type devType, ushort devID)
        {
            return ListDev.FirstOrDefault(d => d.DevType == devType && d.DevID == devID);
        }
    }
}
