using Common;

namespace Network
{
    /// <summary>
    /// 服务器连接
    /// </summary>
    public interface IClient
    {
        Device LookForDev(DevType.type devType, ushort devID);
    }
}
