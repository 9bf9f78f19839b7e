/*
 * Dialog for the bus data a control step sends. Load puts one BinDataEdit child form for each CAN
 * and RS485 DBC into its own tab, limited by BinEditType and DicCount, and a combo box picks where
 * the step goes after sending. The caller sets the lists, counts, modes and CtrlJump before
 * showing the dialog. _listEdit keeps each page with its bus type and source DBC, so OK can check
 * every page, write its controls back into the same DBC objects, and rebuild ListCanDbc and
 * ListRs485 in tab order. The first page that reports an error stops OK and keeps the window open.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// bin 数据窗口：控制工步发送的总线数据，每个 CAN、RS485 数据一页(BinDataEdit)，
    /// 上方选发送后的去向；页数不超过 DicCount 中各总线的条数
    /// </summary>
    public partial class BinDataWnd : Form
    {
        public enum ShowMode
        {
            Normal,
            Redisplay,
            CtrlBinData,
            CtrlRedisplay,
            MiscConfig,
        }

        /// <summary>
        /// 可编辑的总线: 全部、只 CAN、只 RS485
        /// </summary>
        public enum EditType
        {
            All,
            Can,
            Rs485,
        }

        /// <summary>
        /// 页中的编辑窗口标题改变时调用
        /// </summary>
        public EventHandler<CommItemEvent> RefreshText;

        private readonly TabControl tabData = new TabControl();
        private readonly ComboBox cbJump = new ComboBox();
        private readonly Button btnOK = new Button();
        private readonly Button btnCancel = new Button();
        /// <summary>
        /// One entry per tab: the editor, its bus type, and the DBC it was built from and writes
        /// back to.
        /// </summary>
        private readonly List<Tuple<BinDataEdit, NetCommItem.Type, DBC>> _listEdit = new List<Tuple<BinDataEdit, NetCommItem.Type, DBC>>();

        public EditType BinEditType { get; set; } = EditType.All;
        public ShowMode ShowType { get; set; } = ShowMode.CtrlBinData;
        public bool EnableEdit { get; set; } = true;
        public ControlStep.CtrlJumpType CtrlJump { get; set; } = ControlStep.CtrlJumpType.Next;
        public List<DBC> ListCanDbc { get; set; } = new List<DBC>();
        public List<DBC> ListRs485 { get; set; } = new List<DBC>();
        public SMBUS BinSmbus { get; set; } = new SMBUS();
        /// <summary>
        /// Maximum number of pages per bus; a bus missing from the dictionary has no limit.
        /// </summary>
        public Dictionary<NetCommItem.Type, int> DicCount { get; set; } = new Dictionary<NetCommItem.Type, int>();

        public BinDataWnd()
        {
            Width = 900;
            Height = 600;
            StartPosition = FormStartPosition.CenterParent;
            cbJump.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (ControlStep.CtrlJumpType t in Enum.GetValues(typeof(ControlStep.CtrlJumpType)))
            {
                cbJump.Items.Add(ControlStep.Text(t));
            }
            Panel top = new Panel { Dock = DockStyle.Top, Height = 30 };
            cbJump.SetBounds(6, 4, 200, 22);
            top.Controls.Add(cbJump);
            FlowLayoutPanel bottom = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            btnOK.Text = Common.Resource.Resource.ok;
            btnCancel.Text = Common.Resource.Resource.cancel;
            btnCancel.DialogResult = DialogResult.Cancel;
            btnOK.Click += btnOK_Click;
            bottom.Controls.Add(btnCancel);
            bottom.Controls.Add(btnOK);
            tabData.Dock = DockStyle.Fill;
            Controls.Add(tabData);
            Controls.Add(top);
            Controls.Add(bottom);
            Load += BinDataWnd_Load;
        }

        private void BinDataWnd_Load(object sender, EventArgs e)
        {
            // The combo is filled in Enum.GetValues order, and Load and OK cast between the enum
            // and SelectedIndex. This matches only while the enum values run 0, 1, 2 and so on.
            cbJump.SelectedIndex = (int)CtrlJump;
            cbJump.Enabled = EnableEdit;
            // Rs485 skips the CAN pages and Can skips the RS485 pages; All adds both, CAN first.
            if (BinEditType != EditType.Rs485)
            {
                AddPages(ListCanDbc, NetCommItem.Type.CAN);
            }
            if (BinEditType != EditType.Can)
            {
                AddPages(ListRs485, NetCommItem.Type.RS485);
            }
        }

        private void AddPages(List<DBC> list, NetCommItem.Type type)
        {
            int max;
            if (!DicCount.TryGetValue(type, out max))
            {
                // A bus with no DicCount entry gets a page for every DBC in its list.
                max = int.MaxValue;
            }
            // For example, five CAN DBCs with DicCount[CAN] = 3 give tabs CAN1 to CAN3; the other
            // two get no page and are left out of ListCanDbc after OK.
            for (int i = 0; i < list.Count && i < max; i++)
            {
                BinDataEdit edit = new BinDataEdit(list[i], ShowType);
                edit.EnableEdit = EnableEdit;
                edit.TopLevel = false;
                edit.FormBorderStyle = FormBorderStyle.None;
                edit.Dock = DockStyle.Fill;
                // Each tab title is the bus enum name followed by a 1-based index, e.g. CAN1,
                // CAN2.
                TabPage page = new TabPage(string.Format("{0}{1}", type, i + 1));
                page.Controls.Add(edit);
                tabData.TabPages.Add(page);
                edit.Show();
                _listEdit.Add(new Tuple<BinDataEdit, NetCommItem.Type, DBC>(edit, type, list[i]));
            }
        }

        /// <summary>
        /// 确定：各页的编辑写回它的数据，有错的页不关闭
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // With editing off, OK closes without changing the lists or CtrlJump.
            if (EnableEdit)
            {
                List<DBC> listCan = new List<DBC>();
                List<DBC> listRs485 = new List<DBC>();
                foreach (Tuple<BinDataEdit, NetCommItem.Type, DBC> item in _listEdit)
                {
                    // A non-empty message marks invalid input. When OK stops on a failing page,
                    // the pages before it have already written into their DBC objects.
                    string err = item.Item1.CheckMsg();
                    if (!string.IsNullOrEmpty(err))
                    {
                        MessageBox.Show(err);
                        return;
                    }
                    DBC dbc = item.Item3;
                    // The editor writes into the original DBC object, so the caller's objects
                    // change even though new lists are built.
                    item.Item1.CtrolToDbc(dbc);
                    (item.Item2 == NetCommItem.Type.CAN ? listCan : listRs485).Add(dbc);
                }
                // The new lists replace the old ones and hold only the DBCs that had a page, in
                // tab order.
                ListCanDbc = listCan;
                ListRs485 = listRs485;
                CtrlJump = (ControlStep.CtrlJumpType)cbJump.SelectedIndex;
            }
            DialogResult = DialogResult.OK;
        }
    }
}
