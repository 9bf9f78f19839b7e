/*
 * Exposes what callers need from either server connection: address, port text, connection state,
 * server version and device lookup.
 */
using Common;

namespace Network
{
    /// <summary>
    /// 8001与8002两种服务器连接的共同部分
    /// </summary>
    public interface IClient
    {
        string SvrIP { get; }
        string Port { get; }
        bool Connected { get; }
        uint SvrVersion { get; }
        Device LookForDev(DevType.type devType, ushort devID);
    }
}
