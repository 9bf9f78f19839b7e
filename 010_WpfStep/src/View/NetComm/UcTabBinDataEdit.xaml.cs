/*
 * Hosts up to eight CAN tabs, eight RS485 tabs and one SMBUS tab, and gives each tab an editor
 * control whose data context is a view model built from a clone of a stored definition. Init or
 * RefreshBinData builds these editors. Each view model's title changes, and every change of tab
 * selection, are passed on through RefreshTitleEvent as the title of the selected tab. OnNew,
 * OnOpen, OnSave and OnSaveAs act only on the selected tab's view model. OnOk confirms the visible
 * tabs, copies the edited definitions back into ListCanDbc, ListRs485 and Smbus, and then runs
 * CheckDbcID. Init reads DicCount, the two lists, Smbus, ShowType and EnableEdit, so these must be
 * set before it is called.
 */
using Steps;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using WpfStep.ViewModel.NetComm;
using MessageBox = WpfControl.Utils.MessageBoxEx;
using Common;
namespace WpfStep.View.NetComm
{
    /// <summary>
    /// UcTabBinDataEdit.xaml 的交互逻辑
    /// </summary>
    public partial class UcTabBinDataEdit : UserControl
    {
        /// <summary>
        /// Loop bound for VisibleTabItemCan; it matches the eight items from GetTabItemCan, and a
        /// larger value would index past that list.
        /// </summary>
        static readonly int MaxCanCount = 8;
        static readonly int MaxRs485Count = 8;
        /// <summary>
        /// Passed to each view model when Init or RefreshBinData creates it, so a later change does
        /// not reach editors that already exist.
        /// </summary>
        public WinBinData.ShowMode ShowType { get; set; }
        /// <summary>
        /// Receives the title of the selected tab's view model, not necessarily the title of the
        /// tab whose view model raised the change.
        /// </summary>
        public Action<string> RefreshTitleEvent;
        /// <summary>
        /// Set to true by OnOk when any confirmed tab had changes, and never reset to false in this
        /// class.
        /// </summary>
        public bool IsChanged = false;
        /// <summary>
        /// Copied into each view model when it is created, so a later change has no effect until
        /// Init or RefreshBinData runs again.
        /// </summary>
        public bool EnableEdit { get; set; } = true;
        public SMBUS Smbus { get; set; } = new SMBUS();
        /// <summary>
        /// Gives Init the number of CAN and RS485 tabs to fill, one entry per type.
        /// </summary>
        public Dictionary<NetCommItem.Type, int> DicCount { get; set; } = new Dictionary<NetCommItem.Type, int>();
        /// <summary>
        /// Entry i belongs to CAN tab i. Init trims or pads this list to the count, and OnOk writes
        /// confirmed definitions back by tab index.
        /// </summary>
        public List<Common.DBC> ListCanDbc { get; set; } = new List<Common.DBC>();
        public List<Common.DBC> ListRs485 { get; set; } = new List<Common.DBC>();
        public UcTabBinDataEdit()
        {
            InitializeComponent();
        }
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
        }
        public void Init()
        {
            try
            {
                // The CAN count from DicCount decides how many CAN tabs are filled and shown.
                // Without that key, the CAN tabs keep their content and visibility from before.
                if (DicCount.ContainsKey(NetCommItem.Type.CAN))
                {
                    // Trims the list to the count. For example, a count of 3 with five entries
                    // gives RemoveRange(3, 2), which drops entries 3 and 4.
                    if (ListCanDbc.Count > DicCount[NetCommItem.Type.CAN])
                    {
                        ListCanDbc.RemoveRange(DicCount[NetCommItem.Type.CAN], ListCanDbc.Count - DicCount[NetCommItem.Type.CAN]);
                    }
                    var listTabItemCan = GetTabItemCan();
                    for (int i = 0; i < DicCount[NetCommItem.Type.CAN]; i++)
                    {
                        // A count above eight fills only the eight existing tabs, and the list is
                        // not padded past the eighth entry.
                        if (i < listTabItemCan.Count)
                        {
                            var tbItem = listTabItemCan[i];
                            // Padding keeps a list entry at the same index as every filled tab, so
                            // OnOk can write back by that index.
                            if (i >= ListCanDbc.Count)
                            {
                                ListCanDbc.Add(new Common.DBC());
                            }
                            // The view model edits a clone, so ListCanDbc keeps its old value
                            // until OnOk copies BinDbc back.
                            var viewModel = new UcBinDataEditViewModel(ListCanDbc[i].Clone(), ShowType);
                            // Any title change inside a tab triggers UpDateTitle, which then
                            // reports the title of whichever tab is currently selected.
                            viewModel.RefreshTitleEvent += RefreshTitle;
                            viewModel.EnableEdit = EnableEdit;

                            // A new editor replaces whatever content the tab held before, so
                            // editors from an earlier call are discarded.
                            var tc = new UcBinDataEdit();
                            tc.DataContext = viewModel;
                            tbItem.Content = tc;
                        }
                    }
                    VisibleTabItemCan(DicCount[NetCommItem.Type.CAN]);
                }
                // The RS485 count drives the RS485 tabs in the same way the CAN count drives the
                // CAN tabs.
                if (DicCount.ContainsKey(NetCommItem.Type.RS485))
                {
                    if (ListRs485.Count > DicCount[NetCommItem.Type.RS485])
                    {
                        ListRs485.RemoveRange(DicCount[NetCommItem.Type.RS485], ListRs485.Count - DicCount[NetCommItem.Type.RS485]);
                    }
                    var listTabItemRs485 = GetTabItemRs485();
                    for (int i = 0; i < DicCount[NetCommItem.Type.RS485]; i++)
                    {
                        if (i < listTabItemRs485.Count)
                        {
                            var tbItem = listTabItemRs485[i];
                            if (i >= ListRs485.Count)
                            {
                                ListRs485.Add(new Common.DBC());
                            }
                            var viewModel = new UcRs485BinDataEditViewModel(ListRs485[i].Clone(), ShowType);
                            viewModel.RefreshTitleEvent += RefreshTitle;
                            viewModel.EnableEdit = EnableEdit;

                            var tc = new UcRs485BinDataEdit();
                            tc.DataContext = viewModel;
                            tbItem.Content = tc;
                        }
                    }
                    VisibleTabItemRs485(DicCount[NetCommItem.Type.RS485]);
                }
                // The SMBUS editor is rebuilt on every call whether or not DicCount has any keys,
                // and it also edits a clone.
                var viewSmbusModel = new UcSmbusBinDataEditViewModel(Smbus.Clone(), ShowType);
                viewSmbusModel.RefreshTitleEvent += RefreshTitle;
                viewSmbusModel.EnableEdit = EnableEdit;
                var ucSmbus = new UcSmbusBinDataEdit();
                ucSmbus.DataContext = viewSmbusModel;
                tabItemSMBUS.Content = ucSmbus;
                // Setting the index to a value it already has may not raise SelectionChanged, so
                // UpDateTitle is called directly to make sure the title is sent.
                mainTabControl.SelectedIndex = 0;
                UpDateTitle();
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so some tabs may already hold new
                // editors while others keep old ones.
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// The title argument is ignored, and the title is read again from the selected tab.
        /// </summary>
        private void RefreshTitle(string title)
        {
            UpDateTitle();
        }
        private void UpDateTitle()
        {
            var viewModel = GetCurrViewModel();
            if (viewModel != null)
            {
                RefreshTitleEvent?.Invoke(viewModel.Title);
            }
        }
        /// <summary>
        /// Returns null when nothing is selected, when the tab content is not a UserControl, or
        /// when its data context is not a BinDataViewModelBase, for example on a tab that was never
        /// filled.
        /// </summary>
        private BinDataViewModelBase GetCurrViewModel()
        {
            var tabItem = mainTabControl.SelectedItem as TabItem;
            if (tabItem == null)
            {
                return null;
            }
            var ucEdit = tabItem.Content as UserControl;
            if (ucEdit == null)
            {
                return null;
            }
            var viewModel = ucEdit.DataContext as BinDataViewModelBase;
            return viewModel;
        }

        private void mainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UpDateTitle();
        }
        private List<TabItem> GetTabItemCan()
        {
            // The order of this list sets the mapping from tab to index in ListCanDbc, which both
            // Init and OnOk rely on.
            return new List<TabItem> { tabItemCan1, tabItemCan2, tabItemCan3, tabItemCan4,
                tabItemCan5, tabItemCan6, tabItemCan7, tabItemCan8};
        }
        private List<TabItem> GetTabItemRs485()
        {
            return new List<TabItem> { tabItemRs485_1, tabItemRs485_2, tabItemRs485_3, tabItemRs485_4,
                tabItemRs485_5, tabItemRs485_6, tabItemRs485_7, tabItemRs485_8};
        }
        private void VisibleTabItemCan(int nCount)
        {
            // Tabs past the count are collapsed; a count of eight or more shows every tab.
            var listTabItemCan = GetTabItemCan();
            for (int i = 0; i < MaxCanCount; i++)
            {
                if (i >= nCount)
                {
                    listTabItemCan[i].Visibility = Visibility.Collapsed;
                }
                else
                {
                    listTabItemCan[i].Visibility = Visibility.Visible;
                }
            }
            // Any update of the CAN tabs shows the SMBUS tab. RefreshBinData later sets the SMBUS
            // visibility again from its smbus argument.
            tabItemSMBUS.Visibility = Visibility.Visible;
        }
        private void VisibleTabItemRs485(int nCount)
        {
            var listTabItemRs485 = GetTabItemRs485();
            for (int i = 0; i < MaxRs485Count; i++)
            {
                if (i >= nCount)
                {
                    listTabItemRs485[i].Visibility = Visibility.Collapsed;
                }
                else
                {
                    listTabItemRs485[i].Visibility = Visibility.Visible;
                }
            }
            tabItemSMBUS.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Each entry with messages is compared only with the entries after it, so each pair is
        /// checked once. An entry with no messages is skipped as the first of a pair but can still
        /// match as a later entry. The first duplicate found shows an error and returns false.
        /// </summary>
        public bool CheckDbcID()
        {
            try
            {
                for (int i = 0; i < ListCanDbc.Count; i++)
                {
                    if (ListCanDbc[i].messages.Count > 0)
                    {
                        // For the last index, FindIndex starts at Count, which is allowed and
                        // returns -1. For example, entries 0 and 2 sharing a CanID, with entry 0
                        // having messages, report that CanID.
                        if (ListCanDbc.FindIndex(i + 1, p => p.CanID == ListCanDbc[i].CanID) != -1)
                        {
                            MessageBox.ShowError(
                                    string.Format(Common.Resource.Resource1.TheSameCANInterfaceExists, ListCanDbc[i].CanID),
                                    Common.Resource.Resource.error);
                            return false;
                        }
                        // DBC paths are compared only after the IDs, so an entry with both a
                        // duplicate ID and a duplicate path reports only the ID.
                        if (ListCanDbc.FindIndex(i + 1, p => p.DBCFilePath == ListCanDbc[i].DBCFilePath) != -1)
                        {
                            MessageBox.ShowError(
                                    string.Format(Common.Resource.Resource1.TheSameDBCFileExists, ListCanDbc[i].DBCFilePath),
                                    Common.Resource.Resource.error);
                            return false;
                        }
                    }
                }
                // The last entry has no later entries to compare with, so it is left out. An empty
                // list gives a bound of -1 and the loop does not run.
                for (int i = 0; i < ListRs485.Count - 1; i++)
                {
                    if (ListRs485[i].messages.Count > 0)
                    {
                        if (ListRs485.FindIndex(i + 1, p => p.CanID == ListRs485[i].CanID) != -1)
                        {
                            MessageBox.ShowError(
                                    string.Format(Common.Resource.Resource1.RS485HasTheSameBusSerialNumber, ListRs485[i].CanID),
                                    Common.Resource.Resource.error);
                            return false;
                        }
                        if (ListRs485.FindIndex(i + 1, p => p.DBCFilePath == ListRs485[i].DBCFilePath) != -1)
                        {
                            MessageBox.ShowError(
                                    string.Format(Common.Resource.Resource1.TheSameDBCFileExists, ListRs485[i].DBCFilePath),
                                    Common.Resource.Resource.error);
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                // An exception counts as a failed check, so OnOk also returns false.
                return false;
            }
        }
        /// <summary>
        /// Fills the CAN tabs from the CAN definitions and the RS485 tabs from the RS485 definitions,
        /// up to eight each. The lists ListCanDbc and ListRs485 are not written here. The local
        /// ListRs485 hides the property of the same name.
        /// </summary>
        public void RefreshBinData(List<Common.DBC> listDbc, SMBUS smbus)
        {
            try
            {
                // Splits the definitions by sendType. Definitions of any other type get no tab.
                List<Common.DBC> ListCan = listDbc.FindAll(p => p.sendType == Common.DBC.Type.Bin);
                List<Common.DBC> ListRs485 = listDbc.FindAll(p => p.sendType == Common.DBC.Type.Rs485Bin);
                int nValidTabCount = 0;
                int nValidTabCount485 = 0;
                if (ListCan.Count > 0)
                {
                    var listTabItemCan = GetTabItemCan();
                    // For example, ten CAN definitions fill eight tabs, and the last two are not
                    // shown.
                    nValidTabCount = Math.Min(listTabItemCan.Count, ListCan.Count);
                    for (int i = 0; i < nValidTabCount; i++)
                    {
                        if (i < listTabItemCan.Count)
                        {
                            var tbItem = listTabItemCan[i];
                            if (i >= ListCan.Count)
                            {
                                ListCan.Add(new Common.DBC());
                            }
                            // Tabs past the count keep their old editors but are collapsed by
                            // VisibleTabItemCan below, and OnOk skips them.
                            var viewModel = new UcBinDataEditViewModel(ListCan[i].Clone(), ShowType);
                            viewModel.RefreshTitleEvent += RefreshTitle;
                            viewModel.EnableEdit = EnableEdit;

                            var tc = new UcBinDataEdit();
                            tc.DataContext = viewModel;
                            tbItem.Content = tc;
                        }
                    }
                }
                // A count of zero collapses every CAN tab.
                VisibleTabItemCan(nValidTabCount);
                if (ListRs485.Count > 0)
                {
                    var listTabItemRs485 = GetTabItemRs485();
                    nValidTabCount485 = Math.Min(listTabItemRs485.Count, ListRs485.Count);
                    for (int i = 0; i < nValidTabCount485; i++)
                    {
                        if (i < listTabItemRs485.Count)
                        {
                            var tbItem = listTabItemRs485[i];
                            if (i >= ListRs485.Count)
                            {
                                ListRs485.Add(new Common.DBC());
                            }
                            var viewModel = new UcRs485BinDataEditViewModel(ListRs485[i].Clone(), ShowType);
                            viewModel.RefreshTitleEvent += RefreshTitle;
                            viewModel.EnableEdit = EnableEdit;
                            var tc = new UcRs485BinDataEdit();
                            tc.DataContext = viewModel;
                            tbItem.Content = tc;
                        }
                    }
                }
                VisibleTabItemRs485(nValidTabCount485);
                // With no smbus data the SMBUS tab is hidden. Otherwise the view model that Init
                // placed in the tab is reloaded in place, and if no such editor exists the tab is
                // shown but nothing is loaded.
                if (smbus == null || smbus.GetAllCount() == 0)
                {
                    tabItemSMBUS.Visibility = Visibility.Collapsed;
                }
                else
                {
                    tabItemSMBUS.Visibility = Visibility.Visible;
                    var ucSmbus = tabItemSMBUS.Content as UcSmbusBinDataEdit;
                    var viewModel = ucSmbus?.DataContext as UcSmbusBinDataEditViewModel;
                    viewModel?.InitDataGridView(smbus);
                }
                // Selection order is the first CAN tab, then the first RS485 tab, then SMBUS. For
                // example, zero CAN and three RS485 definitions select tabItemRs485_1.
                if (nValidTabCount > 0)
                {
                    mainTabControl.SelectedItem = tabItemCan1;
                }
                else if (nValidTabCount == 0 && nValidTabCount485 > 0)
                {
                    mainTabControl.SelectedItem = tabItemRs485_1;
                }
                else if (nValidTabCount + nValidTabCount485 == 0)
                {
                    mainTabControl.SelectedItem = tabItemSMBUS;
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Acts only on the selected tab, and does nothing when GetCurrViewModel returns null.
        /// </summary>
        public void OnNew()
        {
            try
            {
                var viewModel = GetCurrViewModel();
                if (viewModel != null)
                {
                    viewModel.OnNew();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        public void OnOpen()
        {
            try
            {
                var viewModel = GetCurrViewModel();
                if (viewModel != null)
                {
                    viewModel.OnOpen();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        /// <summary>
        /// Unlike OnNew and OnOpen there is no try/catch, so exceptions from the view model reach
        /// the caller.
        /// </summary>
        public void OnSave()
        {
            var viewModel = GetCurrViewModel();
            if (viewModel != null)
            {
                viewModel.OnSave();
            }
        }
        public void OnSaveAs()
        {
            var viewModel = GetCurrViewModel();
            if (viewModel != null)
            {
                viewModel.OnSaveAs();
            }
        }
        /// <summary>
        /// Confirms every visible tab in tab order. At the first view model that refuses, that
        /// tab is selected and false is returned, and the later tabs are left as they were.
        /// </summary>
        public bool OnOk()
        {
            try
            {
                var listTabItemCan = GetTabItemCan();
                var listTabItemRs485 = GetTabItemRs485();
                // Collapsed tabs are still in Items but are skipped: their view models may be
                // left from an earlier, larger count.
                foreach (TabItem tbItem in mainTabControl.Items)
                {
                    if (tbItem != null && tbItem.Visibility == Visibility.Visible)
                    {
                        var ucEdit = tbItem.Content as UserControl;
                        if (ucEdit != null)
                        {
                            var viewModel = ucEdit.DataContext as BinDataViewModelBase;
                            if (viewModel != null)
                            {
                                // A refusal stops the loop before any write-back for this tab, but
                                // tabs earlier in the order have already been copied back and
                                // saved.
                                if (!viewModel.OnOk())
                                {
                                    mainTabControl.SelectedItem = tbItem;
                                    return false;
                                }
                                if (ucEdit.DataContext is UcBinDataEditViewModel)
                                {
                                    // IndexOf maps the tab back to its index in ListCanDbc, and
                                    // returns -1 when the tab is not one of the CAN tabs.
                                    int nIndex = listTabItemCan.IndexOf(tbItem);
                                    if (nIndex != -1)
                                    {
                                        var viewCanDbcModel = ucEdit.DataContext as UcBinDataEditViewModel;
                                        // Stores the view model's BinDbc at the tab's index. For
                                        // tabs built by Init this is the same index the clone was
                                        // taken from.
                                        ListCanDbc[nIndex] = viewCanDbcModel.BinDbc;
                                        if (viewCanDbcModel.IsChanged)
                                        {
                                            IsChanged = true;
                                            // Only changed definitions set IsChanged and are saved
                                            // through the view model.
                                            viewCanDbcModel.OnDbcSave(false);
                                        }
                                    }
                                }
                                else if (ucEdit.DataContext is UcRs485BinDataEditViewModel)
                                {
                                    int nIndex = listTabItemRs485.IndexOf(tbItem);
                                    if (nIndex != -1)
                                    {
                                        var viewCanDbcModel = ucEdit.DataContext as UcRs485BinDataEditViewModel;
                                        // Mirrors the CAN branch, using the RS485 tab order to
                                        // index ListRs485.
                                        ListRs485[nIndex] = viewCanDbcModel.BinDbc;
                                        if (viewCanDbcModel.IsChanged)
                                        {
                                            IsChanged = true;
                                            viewCanDbcModel.OnDbcSave(false);
                                        }
                                    }
                                }
                                else if (ucEdit.DataContext is UcSmbusBinDataEditViewModel)
                                {
                                    var smbusModel = ucEdit.DataContext as UcSmbusBinDataEditViewModel;
                                    // Compares with Equals as SMBUS defines it. Smbus takes the
                                    // edited value either way, and is saved only when it differs.
                                    if(!Smbus.Equals(smbusModel.Smbus))
                                    {
                                        IsChanged = true;
                                        smbusModel.OnSmbusSave(false);
                                    }
                                    Smbus = smbusModel.Smbus;
                                }
                            }
                        }
                    }
                }
                // Runs after every visible tab has been copied back, so it checks the confirmed
                // values. On failure the lists and any saves already made are kept.
                if (!CheckDbcID())
                {
                    return false;
                }
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                // Partial write-backs made before the exception are kept, and false is returned.
                return false;
            }
        }
    }
}
