/*
 * Communication-settings window that hosts the CAN and RS485 editor (ucTabNetComm). It hands the
 * caller's lists, counts, mode and variable group to the editor on Loaded. It persists its own
 * size and maximized state through BTSAuto81. Closing first saves that state, then lets the editor
 * ask about unsaved files, and disposes the editor only when closing goes ahead. OK closes the
 * window only after every page validates.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using Common;
using WpfCommon;
using WpfControl.Controls;
using WpfStep.ViewModel.NetComm;

namespace WpfStep.View.NetComm
{
    /// <summary>
    /// 通讯设置窗口: 各路 CAN 与 RS485 的编辑页(UcTabNetComm)
    /// </summary>
    public partial class WinNetComm : WindowPopup
    {
        public bool IsBuildTest { get; set; }
        public List<Common.DBC> ListCanDbc { get; set; } = new List<Common.DBC>();
        public List<Common.DBC> ListRs485 { get; set; } = new List<Common.DBC>();
        public Dictionary<Steps.NetCommItem.Type, int> DicCount { get; set; } = new Dictionary<Steps.NetCommItem.Type, int>();
        /// <summary>
        /// The editor receives this as its ShowType on Loaded.
        /// </summary>
        public UcCanDbcEditViewModel.ShowMode ShowType { get; set; }
        public Grouping CusVarGroup { get; set; } = new Grouping();

        /// <summary>
        /// 确定时有一页改过
        /// </summary>
        public bool IsChanged => ucTabNetComm.IsChanged;

        public WinNetComm()
        {
            InitializeComponent();
            MouseDown += WinNetComm_MouseDown;
            Loaded += WinNetComm_Loaded;
            Closing += WinNetComm_Closing;
        }

        private void WinNetComm_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // 各页直接改这两个列表, 确定后调用者从这里取结果
                ucTabNetComm.IsBuildTest = IsBuildTest;
                ucTabNetComm.ListCanDbc = ListCanDbc;
                ucTabNetComm.ListRs485 = ListRs485;
                ucTabNetComm.DicCount = DicCount;
                ucTabNetComm.ShowType = ShowType;
                ucTabNetComm.CusVarGroup = CusVarGroup;
                // The editor reports title changes, for example after opening a file, and they are
                // shown as this window's title.
                ucTabNetComm.RefreshTitleEvent += title => Title = title;
                // Init runs last so it sees every assigned property.
                ucTabNetComm.Init();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void WinNetComm_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // Moves keyboard focus to txtFocus, taking it away from whatever control in the pages
            // held it.
            txtFocus.Focus();
        }

        private void WinNetComm_Closing(object sender, CancelEventArgs e)
        {
            // Runs before the save check, so size and state are stored even when the close is then
            // cancelled.
            SaveWinConfig();
            // 改过没存的文件问是否保存; 保存取消或失败时留在窗口
            if (!ucTabNetComm.CheckSaving())
            {
                e.Cancel = true;
                return;
            }
            // Reached only when the close proceeds, so a cancelled close keeps the editor usable.
            ucTabNetComm.DisposeAll();
        }

        /// <summary>
        /// Applies the saved window state; with nothing stored, the window opens at 1200 x 700 and
        /// not maximized.
        /// </summary>
        public void InitWinConfig()
        {
            try
            {
                System.Drawing.Size size = BTSAuto81.ReadSize("NetCommSize81", "1200,700");
                if (BTSAuto81.ReadInt("NetCommIsMax81", "0") == 1)
                {
                    WindowState = WindowState.Maximized;
                }
                else
                {
                    WindowState = WindowState.Normal;
                    Width = size.Width;
                    Height = size.Height;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        public void SaveWinConfig()
        {
            try
            {
                // When maximized, only the flag is written, which keeps the last normal size for
                // the next restore.
                if (WindowState == WindowState.Maximized)
                {
                    BTSAuto81.Write("NetCommIsMax81", "1");
                }
                else
                {
                    BTSAuto81.WriteSize("NetCommSize81", new System.Drawing.Size((int)Width, (int)Height));
                    BTSAuto81.Write("NetCommIsMax81", "0");
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void Btn_New_Click(object sender, RoutedEventArgs e)
        {
            ucTabNetComm.OnNew();
        }

        private void Btn_Open_Click(object sender, RoutedEventArgs e)
        {
            ucTabNetComm.OnOpen();
        }

        private void Btn_Save_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ucTabNetComm.OnSave();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void Btn_SaveAs_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                ucTabNetComm.OnSaveAs();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void Btn_OK_Click(object sender, RoutedEventArgs e)
        {
            // 有一页检查不过时留在窗口
            if (!ucTabNetComm.OnOk())
            {
                return;
            }
            // DialogResult closes a modal window; a second Close would ask to save once more
            if (IsModal(this))
            {
                DialogResult = true;
            }
            else
            {
                Close();
            }
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            // Goes through WinNetComm_Closing, so unsaved changes are still asked about.
            Close();
        }
    }
}
