using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Common;

namespace Steps
{
    /// <summary>
    /// bin 数据窗口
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
        /// 编辑的总线
        /// </summary>
        public enum EditType
        {
            All,
        }

        /// <summary>
        /// 页中的编辑窗口标题改变时调用
        /// </summary>
        public EventHandler<CommItemEvent> RefreshText;

        public EditType BinEditType { get; set; }
        public ShowMode ShowType { get; set; }
        public bool EnableEdit { get; set; } = true;
        public ControlStep.CtrlJumpType CtrlJump { get; set; } = ControlStep.CtrlJumpType.Next;
        public List<DBC> ListCanDbc { get; set; } = new List<DBC>();
        public List<DBC> ListRs485 { get; set; } = new List<DBC>();
        public SMBUS BinSmbus { get; set; } = new SMBUS();
        /// <summary>
        /// 各总线的页数(CAN、RS485)
        /// </summary>
        public Dictionary<NetCommItem.Type, int> DicCount { get; set; } = new Dictionary<NetCommItem.Type, int>();

        private List<BinDataEdit> _listCanEdit = new List<BinDataEdit>();
        private List<Rs485BinDataEdit> _listRs485Edit = new List<Rs485BinDataEdit>();

        public BinDataWnd()
        {
            InitializeComponent();
            this.Icon = ProgramImage.Icon;
            this.Text = Common.Resource.Resource.SendDbcGeneral;
            btnOK.Text = Common.Resource.Resource.ok;
            btnCancel.Text = Common.Resource.Resource.cancel;
        }

        private void BinDataWnd_Load(object sender, EventArgs e)
        {
            comboBoxJump.Items.Clear();
            foreach (ControlStep.CtrlJumpType t in Enum.GetValues(typeof(ControlStep.CtrlJumpType)))
            {
                comboBoxJump.Items.Add(ControlStep.Text(t));
            }
            comboBoxJump.SelectedIndex = (int)CtrlJump;
            comboBoxJump.Enabled = EnableEdit;
            btnOK.Enabled = EnableEdit;

            int nCan = DicCount.ContainsKey(NetCommItem.Type.CAN) ? DicCount[NetCommItem.Type.CAN] : ListCanDbc.Count;
            for (int i = 0; i < Math.Max(nCan, ListCanDbc.Count); ++i)
            {
                BinDataEdit edit = new BinDataEdit(i < ListCanDbc.Count ? ListCanDbc[i] : new DBC(), ShowType);
                edit.EnableEdit = EnableEdit;
                _listCanEdit.Add(edit);
                AddPage("CAN" + (i + 1), edit);
            }
            int nRs485 = DicCount.ContainsKey(NetCommItem.Type.RS485) ? DicCount[NetCommItem.Type.RS485] : ListRs485.Count;
            for (int i = 0; i < Math.Max(nRs485, ListRs485.Count); ++i)
            {
                Rs485BinDataEdit edit = new Rs485BinDataEdit(i < ListRs485.Count ? ListRs485[i] : new DBC(), ShowType);
                edit.EnableEdit = EnableEdit;
                _listRs485Edit.Add(edit);
                AddPage("RS485-" + (i + 1), edit);
            }
        }

        private void AddPage(string text, Form editor)
        {
            TabPage page = new TabPage(text);
            tabControl.TabPages.Add(page);
            editor.TopLevel = false;
            editor.FormBorderStyle = FormBorderStyle.None;
            editor.Dock = DockStyle.Fill;
            page.Controls.Add(editor);
            editor.Show();
        }

        /// <summary>
        /// 校验各页, 取有报文的总线数据; 单次发送的为启动时发送, 其余为循环发送
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            List<DBC> listCan = new List<DBC>();
            foreach (BinDataEdit edit in _listCanEdit)
            {
                if (!edit.btnOk_Click())
                {
                    tabControl.SelectedIndex = _listCanEdit.IndexOf(edit);
                    return;
                }
                if (edit.BinDbc.messages.Count > 0)
                {
                    edit.BinDbc.sendType = edit.BinDbc.CycleMode == DBC.CycleType.Once ? DBC.Type.StartSend : DBC.Type.LoopSend;
                    listCan.Add(edit.BinDbc);
                }
            }
            List<DBC> listRs485 = new List<DBC>();
            foreach (Rs485BinDataEdit edit in _listRs485Edit)
            {
                if (!edit.btnOk_Click())
                {
                    tabControl.SelectedIndex = _listCanEdit.Count + _listRs485Edit.IndexOf(edit);
                    return;
                }
                if (edit.BinDbc.messages.Count > 0)
                {
                    edit.BinDbc.sendType = edit.BinDbc.CycleMode == DBC.CycleType.Once ? DBC.Type.Rs485StartSend : DBC.Type.Rs485LoopSend;
                    listRs485.Add(edit.BinDbc);
                }
            }
            ListCanDbc = listCan;
            ListRs485 = listRs485;
            CtrlJump = (ControlStep.CtrlJumpType)comboBoxJump.SelectedIndex;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
