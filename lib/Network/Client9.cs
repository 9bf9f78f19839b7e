using System.Collections.Generic;
using System.Linq;
using Common;

namespace Network
{
    /// <summary>
    /// 9系列服务器连接
    /// </summary>
    public class Client9 : IClient
    {
        /// <summary>
        /// 老版(9系列)服务器名称后缀
        /// </summary>
        public const string EndTag9s = "(9S)";

        public List<Device> ListDev { get; } = new List<Device>();

        public Device LookForDev(DevType.type devType, ushort devID)
        {
            return ListDev.FirstOrDefault(d => d.DevType == devType && d.DevID == devID);
        }
    }
}
