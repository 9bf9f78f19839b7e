/*
 * User control that keeps a tree of external PLC devices in step with an AdapterAllPlc, with one
 * root node wrapping each AdapterPlc. Adding, deleting and renaming change both the tree and the
 * shared device list. Read and write functions belong to a device through their PlcName, so a
 * rename carries the new name over to them, and a protocol change removes the device's functions.
 * A selection change raises BeforeCurrNodeChange and then CurrNodeChanged, so the hosting window
 * can store its edits for the old device before showing the new one. ValueChanged reports changes
 * to the list.
 */
using System;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// 外部适配器窗口左侧的外部设备(PLC)列表: 添加, 删除, 改名(编辑节点文字), 选择当前设备
    /// </summary>
    public class AdapterPlcTreeWnd : UserControl
    {
        /// <summary>
        /// 一台外部设备的节点
        /// </summary>
        public class PlcNode : TreeNode
        {
            /// <summary>
            /// This is the same AdapterPlc object held in _allPlc.ListPlc, so edits made through
            /// the node reach the shared list.
            /// </summary>
            public AdapterPlc Plc { get; private set; }

            public PlcNode(AdapterPlc plc) : base(plc.Name)
            {
                Plc = plc;
            }
        }

        private readonly TreeView _tree = new TreeView();
        /// <summary>
        /// SetValue replaces this with the caller's object, and all later edits go into that
        /// object.
        /// </summary>
        private AdapterAllPlc _allPlc = new AdapterAllPlc();

        /// <summary>
        /// 换当前设备之前(窗口先取回当前设备的编辑值), 之后, 以及列表有改动时
        /// </summary>
        public event EventHandler BeforeCurrNodeChange;
        public event EventHandler CurrNodeChanged;
        public event EventHandler ValueChanged;

        /// <summary>
        /// Null when nothing is selected, for example after the last device is deleted.
        /// </summary>
        public PlcNode CurrNode
        {
            get { return _tree.SelectedNode as PlcNode; }
        }

        public AdapterPlcTreeWnd()
        {
            _tree.Dock = DockStyle.Fill;
            _tree.HideSelection = false;
            // Editing a label is how a device is renamed; tree_AfterLabelEdit checks the new name
            // and applies it.
            _tree.LabelEdit = true;
            // BeforeSelect fires before the selection moves, so handlers still see the old
            // CurrNode.
            _tree.BeforeSelect += (s, e) => BeforeCurrNodeChange?.Invoke(this, EventArgs.Empty);
            _tree.AfterSelect += (s, e) => CurrNodeChanged?.Invoke(this, EventArgs.Empty);
            _tree.AfterLabelEdit += tree_AfterLabelEdit;
            FlowLayoutPanel panelBtn = new FlowLayoutPanel { Dock = DockStyle.Bottom, AutoSize = true };
            Button btnAdd = new Button { Text = Common.Resource.Resource.add, AutoSize = true };
            btnAdd.Click += btnAdd_Click;
            Button btnDelete = new Button { Text = Common.Resource.Resource.delete, AutoSize = true };
            btnDelete.Click += btnDelete_Click;
            panelBtn.Controls.Add(btnAdd);
            panelBtn.Controls.Add(btnDelete);
            Controls.Add(_tree);
            Controls.Add(panelBtn);
        }

        public void SetValue(AdapterAllPlc allPlc)
        {
            _allPlc = allPlc;
            _tree.Nodes.Clear();
            foreach (AdapterPlc plc in allPlc.ListPlc)
            {
                _tree.Nodes.Add(new PlcNode(plc));
            }
            // Selecting the first node raises CurrNodeChanged through AfterSelect. With no
            // devices, the event is raised directly so the window can still clear its view.
            if (_tree.Nodes.Count > 0)
                _tree.SelectedNode = _tree.Nodes[0];
            else
                CurrNodeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 节点的文字即设备名
        /// </summary>
        public void GetValue()
        {
            // Node.Plc is the object shared with the list given to SetValue, so the names are
            // written straight into that list.
            foreach (PlcNode node in _tree.Nodes)
            {
                node.Plc.Name = node.Text;
            }
        }

        /// <summary>
        /// 重新通知当前设备(其值或功能已改)
        /// </summary>
        public void SetCurrNode()
        {
            CurrNodeChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// 当前设备换了协议: 它的读写功能清空
        /// </summary>
        public void SetFunType()
        {
            PlcNode node = CurrNode;
            if (node == null)
                return;
            // Matching is by name, so every function whose PlcName equals the current device's
            // name is removed, e.g. all items with PlcName "PLC2".
            _allPlc.ReadFuns.ListReadFunItem.RemoveAll(p => p.PlcName == node.Plc.Name);
            _allPlc.WriteFuns.ListWriteFunItem.RemoveAll(p => p.PlcName == node.Plc.Name);
        }

        /// <summary>
        /// 换到或换出自定义协议: 功能清空, 保护项中引用这些功能数据项的也不再有效
        /// </summary>
        public void CustomChange()
        {
            // Removes the current device's read and write functions, the same way SetFunType does.
            SetFunType();
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The search starts at count+1 and steps past names already in use. With PLC1 and PLC3
            // present, the count is 2, so it tries PLC3, finds it taken, and picks PLC4.
            int i = _allPlc.ListPlc.Count + 1;
            while (_allPlc.ListPlc.Exists(p => p.Name == "PLC" + i))
                i++;
            AdapterPlc plc = new AdapterPlc { Name = "PLC" + i };
            _allPlc.ListPlc.Add(plc);
            PlcNode node = new PlcNode(plc);
            _tree.Nodes.Add(node);
            // Selecting the new node raises the before and after events, so the window switches to
            // the new device.
            _tree.SelectedNode = node;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            PlcNode node = CurrNode;
            if (node == null)
                return;
            _allPlc.ListPlc.Remove(node.Plc);
            _tree.Nodes.Remove(node);
            // With no nodes left there is no selection left to change, so CurrNodeChanged is
            // raised here to let the window clear its view.
            if (_tree.Nodes.Count == 0)
                CurrNodeChanged?.Invoke(this, EventArgs.Empty);
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }

        private void tree_AfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            PlcNode node = e.Node as PlcNode;
            // Label is null when the edit ends without a change; that case and blank names are
            // both cancelled, and the old text stays.
            if (node == null || string.IsNullOrWhiteSpace(e.Label))
            {
                e.CancelEdit = true;
                return;
            }
            // 功能按设备名归属, 改名时一并改过去
            foreach (AdapterAllPlc.ReadFunItem fun in _allPlc.ReadFuns.ListReadFunItem)
                if (fun.PlcName == node.Plc.Name) fun.PlcName = e.Label;
            foreach (AdapterAllPlc.WriteFunItem fun in _allPlc.WriteFuns.ListWriteFunItem)
                if (fun.PlcName == node.Plc.Name) fun.PlcName = e.Label;
            // The device name changes only after the loops, because they find the functions by the
            // old name.
            node.Plc.Name = e.Label;
            ValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
