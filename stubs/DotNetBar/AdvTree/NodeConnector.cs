// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.ComponentModel;
using System.Drawing;

namespace DevComponents.AdvTree
{
    /// <summary>
    /// 节点之间的连线：只保存颜色
    /// </summary>
    public class NodeConnector : Component
    {
        public Color LineColor { get; set; }
    }
}
