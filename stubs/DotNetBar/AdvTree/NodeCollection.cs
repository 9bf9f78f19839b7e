// Stand-in for DevComponents DotNetBar (a commercial WinForms control library no registry serves):
// the controls derive from the WinForms ones, with only the members the project calls.
using System.Collections;
using System.Windows.Forms;

namespace DevComponents.AdvTree
{
    /// <summary>
    /// 树或节点的子节点集合，元素为 Node
    /// </summary>
    public class NodeCollection : IEnumerable
    {
        private readonly TreeNodeCollection _nodes;

        public NodeCollection(TreeNodeCollection nodes)
        {
            _nodes = nodes;
        }

        public int Count
        {
            get { return _nodes.Count; }
        }

        public Node this[int index]
        {
            get { return _nodes[index] as Node; }
        }

        public int Add(Node node)
        {
            return _nodes.Add(node);
        }

        public void AddRange(Node[] nodes)
        {
            _nodes.AddRange(nodes);
        }

        public void Insert(int index, Node node)
        {
            _nodes.Insert(index, node);
        }

        public void Remove(Node node)
        {
            _nodes.Remove(node);
        }

        public void Clear()
        {
            _nodes.Clear();
        }

        public int IndexOf(Node node)
        {
            return _nodes.IndexOf(node);
        }

        public bool Contains(Node node)
        {
            return _nodes.Contains(node);
        }

        public IEnumerator GetEnumerator()
        {
            return _nodes.GetEnumerator();
        }
    }
}
