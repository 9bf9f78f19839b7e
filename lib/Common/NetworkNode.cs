/*
 * Holds a DBC network node by name. Equality and hashing both use Name only, so nodes with the
 * same name collapse in sets and dictionary keys.
 */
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

        /// <summary>
        /// 同名的节点相等
        /// </summary>
        public override bool Equals(object obj)
        {
            NetworkNode other = obj as NetworkNode;
            return other != null && other.Name == Name;
        }

        /// <summary>
        /// A null Name hashes as the empty string, so this never throws, and two null-named nodes
        /// are equal and hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (Name ?? "").GetHashCode();
        }
    }
}
