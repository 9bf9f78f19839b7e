// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    public delegate void AdvTreeCellEventHandler(object sender, AdvTreeCellEventArgs e);

    /// <summary>
    /// 节点的勾选改变
    /// </summary>
    public class AdvTreeCellEventArgs : AdvTreeNodeEventArgs
    {
        public AdvTreeCellEventArgs(TreeViewAction action, Node node) : base(action, node)
        {
        }
    }
}
