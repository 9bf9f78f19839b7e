/*
 * Wraps one MapNodeChl as a row of the mapping list; Fody PropertyChanged adds change
 * notification, and IsMaped starts from the node's flag but is stored apart from it afterwards.
 */
using PropertyChanged;

namespace WpfBTS.Models
{
    /// <summary>
    /// 通道映射窗口左侧列表的一行: 一个实际通道和它是否已映射
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class ResetChlMapNodeModel
    {
        public MapNodeChl NodeMap { get; set; }

        public bool IsMaped { get; set; }

        public uint RealChlID
        {
            get { return NodeMap.RealChlID; }
        }

        public ResetChlMapNodeModel(MapNodeChl node)
        {
            NodeMap = node;
            IsMaped = node.IsMaped;
        }
    }
}
