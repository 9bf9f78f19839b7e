/*
 * Hosts the bus-data editor (ucTabBinDataEdit) in a popup and passes it the caller's settings when
 * the window loads. The window chooses which buses appear, hides the file and OK buttons in the
 * redisplay modes, and offers the jump target after sending. On OK, if editing is enabled and the
 * editor accepts its pages, it copies back the edited CAN and RS485 lists, the SMBUS data and the
 * chosen jump.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common;
using Steps;
using WpfControl.Controls;

namespace WpfStep.View.NetComm
{
    /// <summary>
    /// bin 数据窗口: 控制工步发送的总线数据, 每个 CAN、RS485 数据一页, 另有 SMBUS 页;
    /// 上方选发送后的去向, 页数不超过 DicCount 中各总线的条数
    /// </summary>
    public partial class WinBinData : WindowPopup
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
        /// The caller sets these properties before showing the window; they are read on Loaded and
        /// written back only by a successful OK.
        /// </summary>
        public EditType BinEditType { get; set; } = EditType.All;
        public ShowMode ShowType { get; set; } = ShowMode.CtrlBinData;
        public bool EnableEdit { get; set; } = true;
        public ControlStep.CtrlJumpType CtrlJump { get; set; } = ControlStep.CtrlJumpType.Next;
        public List<DBC> ListCanDbc { get; set; } = new List<DBC>();
        public List<DBC> ListRs485 { get; set; } = new List<DBC>();
        public SMBUS BinSmbus { get; set; } = new SMBUS();
        /// <summary>
        /// Gives the number of pages per bus type, and the editor receives it.
        /// </summary>
        public Dictionary<NetCommItem.Type, int> DicCount { get; set; } = new Dictionary<NetCommItem.Type, int>();

        public WinBinData()
        {
            InitializeComponent();
            Loaded += WinBinData_Loaded;
        }

        private void WinBinData_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Items are listed in enum declaration order, so the combo index and the enum
                // value convert by a plain cast both here and on OK.
                cbJump.ItemsSource = Enum.GetValues(typeof(ControlStep.CtrlJumpType)).Cast<ControlStep.CtrlJumpType>().Select(p => ControlStep.Text(p)).ToList();
                cbJump.SelectedIndex = (int)CtrlJump;
                cbJump.IsEnabled = EnableEdit;
                // Both redisplay modes only view data, so file actions and OK are hidden.
                if (ShowType == ShowMode.Redisplay || ShowType == ShowMode.CtrlRedisplay)
                {
                    btnNew.Visibility = Visibility.Collapsed;
                    btnOpen.Visibility = Visibility.Collapsed;
                    btnSave.Visibility = Visibility.Collapsed;
                    btnSaveAs.Visibility = Visibility.Collapsed;
                    btnOK.Visibility = Visibility.Collapsed;
                }
                // 不编辑的总线不显示页
                Dictionary<NetCommItem.Type, int> dicCount = new Dictionary<NetCommItem.Type, int>(DicCount);
                if (BinEditType == EditType.Rs485)
                {
                    dicCount[NetCommItem.Type.CAN] = 0;
                }
                if (BinEditType == EditType.Can)
                {
                    dicCount[NetCommItem.Type.RS485] = 0;
                }
                ucTabBinDataEdit.RefreshTitleEvent = t => Title = t;
                ucTabBinDataEdit.ShowType = ShowType;
                ucTabBinDataEdit.EnableEdit = EnableEdit;
                ucTabBinDataEdit.ListCanDbc = ListCanDbc;
                ucTabBinDataEdit.ListRs485 = ListRs485;
                // The editor never receives a null SMBUS.
                ucTabBinDataEdit.Smbus = BinSmbus ?? new SMBUS();
                ucTabBinDataEdit.DicCount = dicCount;
                // Init must come after all of the above are assigned, because it builds the pages
                // from them.
                ucTabBinDataEdit.Init();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            ucTabBinDataEdit.OnNew();
        }

        private void btnOpen_Click(object sender, RoutedEventArgs e)
        {
            ucTabBinDataEdit.OnOpen();
        }

        private void btnSave_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ucTabBinDataEdit.OnSave();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void btnSaveAs_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ucTabBinDataEdit.OnSaveAs();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// 确定: 各页写回, 有错的页被选中且窗口不关
        /// </summary>
        private void btnOK_Click(object sender, RoutedEventArgs e)
        {
            if (EnableEdit)
            {
                // OnOk false leaves the window open without copying anything.
                if (!ucTabBinDataEdit.OnOk())
                {
                    return;
                }
                ListCanDbc = ucTabBinDataEdit.ListCanDbc;
                ListRs485 = ucTabBinDataEdit.ListRs485;
                BinSmbus = ucTabBinDataEdit.Smbus;
                // An index of -1 (no selection) maps to the first jump type.
                CtrlJump = (ControlStep.CtrlJumpType)Math.Max(0, cbJump.SelectedIndex);
            }
            // DialogResult is set only for a window shown with ShowDialog.
            if (IsModal(this))
            {
                DialogResult = true;
            }
            Close();
        }
    }
}
