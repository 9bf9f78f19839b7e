/*
 * Hosts up to eight CAN and eight RS485 editor tabs and keeps ListCanDbc and ListRs485 in step
 * with them. Init trims or pads each list to the count in DicCount, gives each tab in range an
 * editor whose view model works on a clone of its list entry, and shows only that many tabs. The
 * selected tab's view model supplies the title sent through RefreshTitleEvent, and the menu
 * actions OnNew, OnOpen, OnSave and OnSaveAs go to that view model. OnOk runs each visible
 * editor's OK step, copies the edited DBC back into the list slot matching its tab position, and
 * then rejects duplicate IDs or files. The properties should be set before Init, because Init
 * reads them only once while building the editors.
 */
using Common;
using Common.Resource;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using WpfControl.Utils;
using WpfStep.ViewModel.NetComm;

namespace WpfStep.View.NetComm
{
    using DBC = Common.DBC;

    /// <summary> 
    /// UcTabNetComm.xaml 的交互逻辑
    /// </summary>
    public partial class UcTabNetComm : UserControl
    {
        public UcCanDbcEditViewModel.ShowMode ShowType { get; set; }
        /// <summary>
        /// OnOk sets this to true when any editor reports a change; nothing in this control sets it
        /// back to false.
        /// </summary>
        public bool IsChanged = false;

        public bool IsBuildTest { get; set; }
        public bool EnableEdit { get; set; } = true;


        /// <summary>
        /// Channel count per bus type. If a type has no key, Init skips that type entirely, and its
        /// tabs keep whatever visibility and content they already had.
        /// </summary>
        public Dictionary<Steps.NetCommItem.Type, int> DicCount { get; set; } = new Dictionary<Steps.NetCommItem.Type, int>();
        /// <summary>
        /// Entry i belongs to CAN tab i. Init trims or pads the list, and OnOk replaces entries
        /// with the edited results.
        /// </summary>
        public List<DBC> ListCanDbc { get; set; } = new List<DBC>();
        public List<DBC> ListRs485 { get; set; } = new List<DBC>();
        /// <summary>
        /// The same group instance is passed to every CAN and RS485 view model that Init creates.
        /// </summary>
        public Grouping CusVarGroup { get; set; } = new Grouping();


        /// <summary>
        /// Receives the Title of the selected tab's view model, never the title raised by the
        /// editor that triggered the refresh.
        /// </summary>
        public Action<string> RefreshTitleEvent;
        /// <summary>
        /// The tab selected before the current one. It filters repeated selection events and lets
        /// the CAN find window be closed when its tab is left.
        /// </summary>
        private TabItem lastTabItem;

        public UcTabNetComm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Bounds the visibility loops, so it must not exceed the eight tabs that GetTabItemCan
        /// returns.
        /// </summary>
        private static readonly int MaxCanCount = 8; //最大可选择通道数
        private static readonly int MaxRs485Count = 8;

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

        }

        #region "Init/CusVarGroup"



        /// <summary>
        /// Example with DicCount[CAN] = 3: a five-entry list is cut to three by RemoveRange(3, 2),
        /// while a one-entry list gains two new DBC objects at i = 1 and 2. Only the first eight
        /// indexes get tabs, so a count above eight leaves extra list entries without an editor.
        /// </summary>
        public void Init()
        {
            try
            {


                if (DicCount.ContainsKey(Steps.NetCommItem.Type.CAN))
                {
                    if (ListCanDbc.Count > DicCount[Steps.NetCommItem.Type.CAN])
                    {
                        ListCanDbc.RemoveRange(DicCount[Steps.NetCommItem.Type.CAN], ListCanDbc.Count - DicCount[Steps.NetCommItem.Type.CAN]);
                    }


                    List<TabItem> lstTabItem = GetTabItemCan();
                    for (int i = 0; i < DicCount[Steps.NetCommItem.Type.CAN]; i++)
                    {
                        // Padding happens inside this guard, so the list grows only as far as the
                        // available tabs.
                        if (i < lstTabItem.Count)
                        {
                            TabItem t = lstTabItem[i];
                            if (i >= ListCanDbc.Count)
                            {
                                ListCanDbc.Add(new DBC());
                            }
                            // The view model gets a clone rather than the list entry itself. The
                            // list changes only when OnOk copies SendDBCinfo back.
                            UcCanDbcEditViewModel vm = new UcCanDbcEditViewModel(ListCanDbc[i].Clone(), ShowType, CusVarGroup, IsBuildTest);
                            vm.RefreshTitleEvent += RefreshTitle;
                            vm.EnableEdit = EnableEdit;

                            UcCanDbcEdit ucCan = new UcCanDbcEdit();
                            ucCan.DataContext = vm;
                            vm.SetDataGridIntoViewEvent += ucCan.SetDataGridIntoView;
                            // Any CAN editor can ask every visible CAN tab to rebuild its list
                            // header through RefreshDiaplayListCan.
                            vm.RefreshDisplayTitleEvent += RefreshDiaplayListCan;
                            t.Content = ucCan;
                        }
                    }
                    // Visibility uses the full requested count, not the number of editors built.
                    VisibleTabItemCan(DicCount[Steps.NetCommItem.Type.CAN]);
                }

                if (DicCount.ContainsKey(Steps.NetCommItem.Type.RS485))
                {
                    if (ListRs485.Count > DicCount[Steps.NetCommItem.Type.RS485])
                    {
                        ListRs485.RemoveRange(DicCount[Steps.NetCommItem.Type.RS485], ListRs485.Count - DicCount[Steps.NetCommItem.Type.RS485]);
                    }

                    List<TabItem> lstTabItem = GetTabItemRs485();
                    for (int i = 0; i < DicCount[Steps.NetCommItem.Type.RS485]; i++)
                    {
                        if (i < lstTabItem.Count)
                        {
                            TabItem t = lstTabItem[i];
                            if (i >= ListRs485.Count)
                            {
                                // New RS485 entries are marked with sendType C485, unlike the
                                // default DBC used to pad the CAN list.
                                ListRs485.Add(new DBC { sendType = DBC.Type.C485 });
                            }
                            UcRs485EditViewModel vm = new UcRs485EditViewModel(ListRs485[i].Clone(), ShowType, CusVarGroup);
                            vm.RefreshTitleEvent += RefreshTitle;
                            vm.EnableEdit = EnableEdit;

                            UcRs485Edit ucRs485 = new UcRs485Edit();
                            ucRs485.DataContext = vm;
                            t.Content = ucRs485;
                        }
                    }
                    VisibleTabItemRs485(DicCount[Steps.NetCommItem.Type.RS485]);
                }

                // WPF raises SelectionChanged only when the index actually changes, so the title
                // is refreshed explicitly for the case where tab 0 was already selected.
                mainTabControl.SelectedIndex = 0;
                UpDateTitle();
            }
            catch (Exception ex)
            {
                // An exception stops the remaining setup, for example the RS485 part, and is only
                // logged.
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// The title argument is ignored. The header always shows the selected tab, so a change in
        /// a background tab cannot overwrite it.
        /// </summary>
        private void RefreshTitle(string title)
        {
            UpDateTitle();
        }

        /// <summary>
        /// Nothing is raised when there is no selected tab, no user-control content, or no
        /// BinDataViewModelBase behind it.
        /// </summary>
        private void UpDateTitle()
        {
            BinDataViewModelBase vm = GetCurrViewModel();
            if (vm != null)
            {
                RefreshTitleEvent?.Invoke(vm.Title);
            }
        }

        private BinDataViewModelBase GetCurrViewModel()
        {
            TabItem tabItem = mainTabControl.SelectedItem as TabItem;
            if (tabItem == null)
            {
                return null;
            }
            UserControl uc = tabItem.Content as UserControl;
            if (uc == null)
            {
                return null;
            }

            return uc.DataContext as BinDataViewModelBase;
        }

        private void mainTabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // SelectionChanged is a routed event that also bubbles up from selectors inside the
            // editors. Checking e.Source keeps only changes of the tab control itself, and the
            // comparison skips reselecting the same tab.
            if (e.Source != mainTabControl || lastTabItem == mainTabControl.SelectedItem)
            {
                return;
            }

            UpDateTitle();
            // Leaving a CAN tab closes that editor's find window.
            if (lastTabItem != null)
            {
                UserControl uc = lastTabItem.Content as UserControl;
                if (uc is UcCanDbcEdit canSel)
                {
                    UcCanDbcEditViewModel vm = uc.DataContext as UcCanDbcEditViewModel;
                    if (vm != null)
                    {
                        vm.CloseWinFind();
                    }
                }
            }

            lastTabItem = mainTabControl.SelectedItem as TabItem;
        }

        private List<TabItem> GetTabItemCan()
        {
            // The order here defines the index mapping to ListCanDbc used by Init and OnOk.
            return new List<TabItem>()
            {
                tabItemCan1,
                tabItemCan2,
                tabItemCan3,
                tabItemCan4,
                tabItemCan5,
                tabItemCan6,
                tabItemCan7,
                tabItemCan8
            };
        }

        private List<TabItem> GetTabItemRs485()
        {
            return new List<TabItem>()
            {
                tabItemRs485_1,
                tabItemRs485_2,
                tabItemRs485_3,
                tabItemRs485_4,
                tabItemRs485_5,
                tabItemRs485_6,
                tabItemRs485_7,
                tabItemRs485_8
            };
        }


        private void VisibleTabItemCan(int nCount)
        {
            // A count of eight or more makes every tab visible.
            List<TabItem> lstTabItem = GetTabItemCan();
            // Example with nCount = 3: tabs 0 to 2 become visible and tabs 3 to 7 collapse. A
            // count of zero or less collapses all of them.
            for (int i = 0; i < MaxCanCount; i++)
            {
                if (i >= nCount)
                {
                    lstTabItem[i].Visibility = System.Windows.Visibility.Collapsed;

                }
                else
                {
                    lstTabItem[i].Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        private void VisibleTabItemRs485(int nCount)
        {
            List<TabItem> lstTabItem = GetTabItemRs485();
            for (int i = 0; i < MaxRs485Count; i++)
            {
                if (i >= nCount)
                {
                    lstTabItem[i].Visibility = System.Windows.Visibility.Collapsed;

                }
                else
                {
                    lstTabItem[i].Visibility = System.Windows.Visibility.Visible;
                }
            }
        }

        private void RefreshDiaplayListCan()
        {
            try
            {
                // Collapsed tabs are skipped. The editor that raised the event is refreshed along
                // with the others.
                foreach (TabItem tabItem in GetTabItemCan())
                {
                    if (tabItem.Visibility == System.Windows.Visibility.Visible)
                    {
                        if (tabItem.Content is UcCanDbcEdit uc)
                        {
                            UcCanDbcEditViewModel vm = uc.DataContext as UcCanDbcEditViewModel;
                            if (vm != null)
                            {
                                vm.InitListHeadDisplay();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #endregion

        #region "check/dispose"

        /// <summary>
        /// Each entry that has messages is compared only with later entries, so each pair is
        /// checked once. An entry without messages is never the left side but can still be matched
        /// as a later entry. For example, [A(id 1, messages), B(id 1, none)] fails at i = 0. The
        /// first duplicate shows an error and returns false.
        /// </summary>
        public bool CheckDbcID()
        {
            try
            {
                for (int i = 0; i < ListCanDbc.Count; i++)
                {
                    if (ListCanDbc[i].messages.Count != 0)
                    {
                        // FindIndex accepts a start index equal to Count and then returns -1, so
                        // the last CAN entry simply finds nothing.
                        if (ListCanDbc.FindIndex(i + 1, p => p.CanID == ListCanDbc[i].CanID) != -1)
                        {
                            MessageBoxEx.ShowError(String.Format(Resource1.TheSameCANInterfaceExists, ListCanDbc[i].CanID), Resource.error);
                            return false;
                        }
                        if (ListCanDbc.FindIndex(i + 1, p => p.DBCFilePath == ListCanDbc[i].DBCFilePath) != -1)
                        {
                            MessageBoxEx.ShowError(String.Format(Resource1.TheSameDBCFileExists, ListCanDbc[i].DBCFilePath), Resource.error);
                            return false;
                        }
                    }
                }
                // This loop stops one entry early, because the last entry has no later entries to
                // compare with.
                for (int i = 0; i < ListRs485.Count - 1; i++)
                {
                    if (ListRs485[i].messages.Count != 0)
                    {
                        if (ListRs485.FindIndex(i + 1, p => p.CanID == ListRs485[i].CanID) != -1)
                        {
                            MessageBoxEx.ShowError(String.Format(Resource1.RS485HasTheSameBusSerialNumber, ListRs485[i].CanID), Resource.error);
                            return false;
                        }
                        if (ListRs485.FindIndex(i + 1, p => p.DBCFilePath == ListRs485[i].DBCFilePath) != -1)
                        {
                            MessageBoxEx.ShowError(String.Format(Resource1.TheSameDBCFileExists, ListRs485[i].DBCFilePath), Resource.error);
                            return false;
                        }

                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                // Any exception during the check counts as a failed check.
                return false;
            }
        }

        public void DisposeAll()
        {
            try
            {
                foreach (TabItem tabItem in mainTabControl.Items)
                {
                    // Only visible tabs are visited, and only view models that implement
                    // IDisposable are disposed.
                    if (tabItem.Visibility == System.Windows.Visibility.Visible)
                    {
                        if (tabItem.Content is UserControl uc)
                        {
                            if (uc.DataContext is IDisposable d)
                            {
                                d.Dispose();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        #endregion

        /// <summary>
        /// Each visible editor runs its own save check. CAN tabs are tested first, and an RS485
        /// view model is tried only when the DataContext is not a CAN one. Returns false as soon
        /// as one save is cancelled or fails.
        /// </summary>
        public bool CheckSaving()
        {
            try
            {
                foreach (TabItem tabItem in mainTabControl.Items)
                {
                    if (tabItem.Visibility == System.Windows.Visibility.Visible)
                    {
                        if (tabItem.Content is UserControl uc)
                        {
                            UcCanDbcEditViewModel vm = uc.DataContext as UcCanDbcEditViewModel;
                            if (vm != null)
                            {
                                if (!vm.CheckDBCSave())
                                {
                                    return false;
                                }
                            }
                            else
                            {
                                UcRs485EditViewModel vm485 = uc.DataContext as UcRs485EditViewModel;
                                if (vm485 != null && !vm485.CheckDbcSave())
                                {
                                    return false;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // After an exception the method still reaches the final return true.
                LogFile.LogErr(ex.ToString());
            }
            return true;
        }

        public void OnNew()
        {
            try
            {
                BinDataViewModelBase vm = GetCurrViewModel();
                if (vm != null)
                {
                    // Acts only on the selected tab. When no editor is selected, nothing happens.
                    vm.OnNew();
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
                BinDataViewModelBase vm = GetCurrViewModel();
                if (vm != null)
                {
                    vm.OnOpen();
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Unlike OnNew and OnOpen, this and OnSaveAs have no try/catch, so exceptions reach the
        /// caller.
        /// </summary>
        public void OnSave()
        {
            BinDataViewModelBase vm = GetCurrViewModel();
            if (vm != null)
            {
                vm.OnSave();
            }
        }

        public void OnSaveAs()
        {
            BinDataViewModelBase vm = GetCurrViewModel();
            if (vm != null)
            {
                vm.OnSaveAs();
            }
        }

        /// <summary>
        /// Tabs are processed in the tab control's order. A failing tab is selected so the user
        /// sees it, and the method returns at once, after the entries of earlier tabs have already
        /// been copied back.
        /// </summary>
        public bool OnOk()
        {
            try
            {
                List<TabItem> canTabItem = GetTabItemCan();
                List<TabItem> rs485TabItem = GetTabItemRs485();

                foreach (TabItem tabItem in mainTabControl.Items)
                {
                    if (tabItem != null && tabItem.Visibility == System.Windows.Visibility.Visible)
                    {
                        if (tabItem.Content is UserControl uc)
                        {
                            if (uc.DataContext is BinDataViewModelBase vm)
                            {
                                if (!vm.OnOk())
                                {
                                    mainTabControl.SelectedItem = tabItem;
                                    return false;
                                }

                                if (uc.DataContext is UcCanDbcEditViewModel)
                                {
                                    // The tab's position in the fixed CAN list gives the matching
                                    // ListCanDbc index. Init made sure that index exists for every
                                    // tab it gave an editor.
                                    int i = canTabItem.IndexOf(tabItem);
                                    if (i != -1)
                                    {
                                        UcCanDbcEditViewModel vm1 = uc.DataContext as UcCanDbcEditViewModel;
                                        if (vm1 != null)
                                        {
                                            if (!vm1.OnOk())
                                            {
                                                mainTabControl.SelectedItem = tabItem;
                                                return false;
                                            }
                                        }
                                        // The edited DBC replaces the stored entry, which ends the
                                        // separation created by the clone in Init.
                                        ListCanDbc[i] = vm1.SendDBCinfo;
                                        if (vm1.IsDbcChanged)
                                        {
                                            IsChanged = true;
                                        }
                                    }
                                }
                                else if (uc.DataContext is UcRs485EditViewModel)
                                {
                                    int i = rs485TabItem.IndexOf(tabItem);
                                    if (i != -1)
                                    {
                                        UcRs485EditViewModel vm1 = uc.DataContext as UcRs485EditViewModel;
                                        // RS485 results come from Dbc485, and the view model's
                                        // IsChanged decides whether the flag is set.
                                        ListRs485[i] = vm1.Dbc485;
                                        if (vm1.IsChanged)
                                        {
                                            IsChanged = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                // The duplicate check runs on the merged lists, so it can still fail after entries
                // and IsChanged have been updated.
                if (!CheckDbcID()) return false;
                return true;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }
    }
}
