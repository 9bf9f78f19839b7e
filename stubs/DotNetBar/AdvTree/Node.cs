// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    /// <summary>
    /// 树的节点：勾选框可为单选（同级的单选节点只勾一个）或复选
    /// </summary>
    public class Node : TreeNode
    {
        public eCheckBoxStyle CheckBoxStyle { get; set; }
        public bool CheckBoxVisible { get; set; }

        public Node()
        {
        }

        public Node(string text) : base(text)
        {
        }

        private bool _enabled = true;
        /// <summary>
        /// 不可用的节点灰显, 其勾选框不能改变
        /// </summary>
        public bool Enabled
        {
            get { return _enabled; }
            set
            {
                _enabled = value;
                ForeColor = value ? System.Drawing.SystemColors.WindowText : System.Drawing.SystemColors.GrayText;
            }
        }

        /// <summary>
        /// 子节点
        /// </summary>
        public new NodeCollection Nodes
        {
            get { return new NodeCollection(base.Nodes); }
        }

        /// <summary>
        /// 展开或收起子节点
        /// </summary>
        public bool Expanded
        {
            get { return IsExpanded; }
            set
            {
                if (value)
                {
                    Expand();
                }
                else
                {
                    Collapse();
                }
            }
        }
    }
}
