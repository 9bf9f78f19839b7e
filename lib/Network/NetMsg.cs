namespace Network
{
    /// <summary>
    /// 连接事件的处理函数
    /// </summary>
    public delegate void NetMsg(NetEvent e);
}
