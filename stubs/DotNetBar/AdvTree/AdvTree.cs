// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Collections.Generic;
using System.Windows.Forms;
using DevComponents.DotNetBar;

namespace DevComponents.AdvTree
{
    /// <summary>
    /// 带勾选框的树：勾选单选节点时取消同级其他单选节点，勾选与选中改变时引发 AfterCheck、AfterNodeSelect
    /// </summary>
    public class AdvTree : TreeView, System.ComponentModel.ISupportInitialize
    {
        public AdvTree()
        {
            CheckBoxes = true;
            HideSelection = false;
        }

        /// <summary>
        /// The style, connector, drag-and-drop, multi-select and selection-box properties are only
        /// stored, and nothing here reads them. Unlike in DotNetBar, they change neither how the
        /// tree is drawn nor how it behaves.
        /// </summary>
        public ElementStyle BackgroundStyle { get; } = new ElementStyle();
        public ElementStyle CellStyleDefault { get; set; }
        public ElementStyle NodeStyle { get; set; }
        public ElementStyle NodeStyleMouseOver { get; set; }
        public ElementStyle NodeStyleSelected { get; set; }
        public List<ElementStyle> Styles { get; } = new List<ElementStyle>();
        public NodeConnector NodesConnector { get; set; }
        public bool AllowExternalDrop { get; set; }
        public bool DragDropEnabled { get; set; }
        public int ExpandWidth { get; set; }
        public bool MultiSelect { get; set; }
        public bool SelectionBox { get; set; }
        public eSelectionStyle SelectionBoxStyle { get; set; }

        public new event AdvTreeCellEventHandler AfterCheck;
        public event AdvTreeNodeEventHandler AfterNodeSelect;

        /// <summary>
        /// 第一级节点
        /// </summary>
        public new NodeCollection Nodes
        {
            get { return new NodeCollection(base.Nodes); }
        }

        /// <summary>
        /// 选中的节点
        /// </summary>
        public new Node SelectedNode
        {
            get { return base.SelectedNode as Node; }
            set { base.SelectedNode = value; }
        }

        /// <summary>
        /// 选中的第一级节点的序号，没有为 -1
        /// </summary>
        public int SelectedIndex
        {
            get { return SelectedNode == null ? -1 : Nodes.IndexOf(SelectedNode); }
            set { SelectedNode = value >= 0 && value < Nodes.Count ? Nodes[value] as Node : null; }
        }

        public void BeginInit()
        {
            BeginUpdate();
        }

        public void EndInit()
        {
            EndUpdate();
        }

        protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
        {
            Node node = e.Node as Node;
            if (node != null && !node.Enabled)
            {
                e.Cancel = true;
            }
            base.OnBeforeCheck(e);
        }

        protected override void OnAfterCheck(TreeViewEventArgs e)
        {
            base.OnAfterCheck(e);
            Node node = e.Node as Node;
            if (node != null && node.Checked && node.CheckBoxStyle == eCheckBoxStyle.RadioButton)
            {
                TreeNodeCollection siblings = node.Parent == null ? base.Nodes : node.Parent.Nodes;
                foreach (TreeNode other in siblings)
                {
                    Node n = other as Node;
                    if (n != null && n != node && n.Checked && n.CheckBoxStyle == eCheckBoxStyle.RadioButton)
                    {
                        n.Checked = false;
                    }
                }
            }
            AfterCheck?.Invoke(this, new AdvTreeCellEventArgs(e.Action, node));
        }

        protected override void OnAfterSelect(TreeViewEventArgs e)
        {
            base.OnAfterSelect(e);
            AfterNodeSelect?.Invoke(this, new AdvTreeNodeEventArgs(e.Action, e.Node as Node));
        }
    }
}
