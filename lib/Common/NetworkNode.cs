namespace Common
{
    /// <summary>
    /// DBC 网络节点（BU_）
    /// </summary>
    public class NetworkNode
    {
        public string Name = "";

        public NetworkNode()
        {
        }

        public NetworkNode(string name)
        {
            Name = name;
        }
    }
}
