/*
 * Wraps one NetworkNode as a table row whose Name edits go straight into the node. SetNode
 * repoints the row and refreshes every column.
 */
using System.ComponentModel;
using Common;

namespace WpfCommon.Models.NetComm
{
    /// <summary>
    /// DBC 网络节点表的一行
    /// </summary>
    public class DBCNetworkNodeModel : INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DBCNetworkNodeModel(NetworkNode node)
        {
            Node = node;
        }

        public NetworkNode Node { get; set; }

        /// <summary>
        /// 行号(从 1 开始)
        /// </summary>
        public int Index { get; set; }

        /// <summary>
        /// 节点名, 表中编辑时写回节点
        /// </summary>
        public string Name
        {
            // Reads and writes through to Node, so Node must be set. The setter raises no change
            // notification itself.
            get { return Node.Name; }
            set { Node.Name = value; }
        }

        public void SetNode(NetworkNode node)
        {
            Node = node;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(string.Empty));
        }
    }
}
