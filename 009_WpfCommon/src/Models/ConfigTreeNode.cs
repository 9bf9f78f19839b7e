/*
 * Holds one node of a settings tree for display. Group nodes organize child nodes under a header,
 * and non-group nodes carry the UI element they show. Each child can point back to its parent, and
 * FoundCount and the expand and visibility flags hold per-node search and view state.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;

namespace WpfCommon.Models
{
    public class ConfigTreeNode : INotifyPropertyChanged
    {
        /// <summary>
        /// 配置种类
        /// </summary>
        public SysConfigType ConfigType { get; set; }

        public string Header { get; set; }

        /// <summary>
        /// Marks a node that organizes child nodes; non-group nodes are the ones expected to supply
        /// ConfigElement.
        /// </summary>
        public bool IsGroup { get; set; }

        /// <summary>
        /// 是否展开
        /// </summary>
        public bool IsExpanded { get; set; }

        public bool IsSelected { get; set; }

        /// <summary>
        /// 是否收缩
        /// </summary>
        public bool IsCollapsed { get; set; }

        /// <summary>
        /// 搜索到的数目，0代表未搜索到
        /// </summary>
        public int FoundCount { get; set; }

        /// <summary>
        /// 父节点
        /// </summary>
        public ConfigTreeNode ParentNode { get; set; }

        /// <summary>
        /// 孩子节点
        /// </summary>
        public List<ConfigTreeNode> Children { get; set; } = new List<ConfigTreeNode>();

        /// <summary>
        /// 当前节点是否显示孩子节点
        /// </summary>
        public bool IsShowChildren { get; set; } = true;

        /// <summary>
        /// 非组节点的界面元素
        /// </summary>
        public FrameworkElement ConfigElement { get; set; }

        /// <summary>
        /// Declared for the INotifyPropertyChanged contract; no line here invokes it.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
