namespace Network
{
    /// <summary>
    /// 服务器连接
    /// </summary>
    public interface IClient
    {
        Device LookForDev(Common.DevType.type devType, ushort devID);
    }
}
