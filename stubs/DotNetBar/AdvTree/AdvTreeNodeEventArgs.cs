// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System;
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public delegate void AdvTreeNodeEventHandler(object sender, AdvTreeNodeEventArgs e);

    /// <summary>
    /// 选中的节点改变
    /// </summary>
    public class AdvTreeNodeEventArgs : EventArgs
    {
        public TreeViewAction Action { get; private set; }
        public Node Node { get; private set; }

        public AdvTreeNodeEventArgs(TreeViewAction action, Node node)
        {
            Action = action;
            Node = node;
        }
    }
}
