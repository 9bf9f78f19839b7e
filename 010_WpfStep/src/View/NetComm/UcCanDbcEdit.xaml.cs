/*
 * Code-behind for the DBC list editor: it fills a custom-variable submenu from the view model,
 * chooses which context-menu entries appear, copies the grid selection into the view model and
 * turns double-clicks into sorting or editing. Most handlers read the UcCanDbcEditViewModel from
 * DataContext and stop when it is absent. Menu visibility is decided at opening time from three
 * view-model values: DBCShowMode, the row count of DbcViewInfoList and bHiddenRow. Sort direction
 * lives in one field and flips on every header double-click.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Common;
using WpfCommon.Models.NetComm;
using WpfStep.ViewModel.NetComm;
using WpfControl.Utils;
using System.Windows;

namespace WpfStep.View.NetComm
{
    /// <summary>
    /// UcCanDbcEdit.xaml 的交互逻辑
    /// </summary>
    public partial class UcCanDbcEdit : UserControl
    {
        /// <summary>
        /// Shared by all columns and starting at Descending, so the first header double-click sorts
        /// ascending and each later one reverses the last direction, even when a different column
        /// is clicked.
        /// </summary>
        private ListSortDirection _currSort = ListSortDirection.Descending;

        public UcCanDbcEdit()
        {
            InitializeComponent();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // The custom-variable submenu is built here, so DataContext must already hold the view
            // model when the template is applied; otherwise no entries are added.
            InitCustomVarMenu();
        }

        /// <summary>
        /// Adds one submenu entry per custom variable in GroupsEdit.ListCusGroup, appending to
        /// menuSetCusVar without clearing it first.
        /// </summary>
        private void InitCustomVarMenu()
        {
            UcCanDbcEditViewModel vm = this.DataContext as UcCanDbcEditViewModel;
            if (vm == null)
            {
                return;
            }

            int iIndex = 1;
            foreach (CustomVar itemCusVar in vm.GroupsEdit.ListCusGroup)
            {
                // Variables of CusType 6 get no menu item but still advance iIndex, so each name
                // reflects the variable's list position. Example: the first variable, at iIndex 1
                // with CusType 2, is named MenuItemCusVar2_2. If it were type 6, the second
                // variable would get index 3 all the same.
                if (itemCusVar.CusType == 6)
                {
                    iIndex++;
                    continue;
                }

                MenuItem newMenuItem = new MenuItem();
                newMenuItem.Header = itemCusVar.Name;
                newMenuItem.Name = $"MenuItemCusVar{iIndex+1}_{itemCusVar.CusType}";
                // All entries share one command; the variable's Name is the parameter that tells
                // the command which variable was picked.
                newMenuItem.Command = vm.MenuSetCustomVarCmd;
                newMenuItem.CommandParameter = itemCusVar.Name;
                menuSetCusVar.Items.Add(newMenuItem);
                iIndex++;
            }
        }

        /// <summary>
        /// Sets Visibility on the entries of dataGridContextMenu before it opens. The foreach casts
        /// each entry to Control, so an entry of another type throws and is only logged by the
        /// catch.
        /// </summary>
        private void DataGrid_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            try
            {
                UcCanDbcEditViewModel vm = this.DataContext as UcCanDbcEditViewModel;
                if (vm == null)
                {
                    return;
                }

                // These two modes offer no New, Edit, Delete or custom-variable entries. With rows
                // present, the selection, find and hide/display entries show. With no rows but
                // hidden rows, only Display shows. With no rows and none hidden, no branch runs,
                // so the visibilities left by the previous opening stay.
                if (vm.DBCShowMode == UcCanDbcEditViewModel.ShowMode.SendMode || vm.DBCShowMode == UcCanDbcEditViewModel.ShowMode.CtrlCanData)
                {
                    if (vm.DbcViewInfoList.Count > 0)
                    {
                        Control[] listVisible = {
                        menuSelect, menuCancel, separator3,
                        menuFind, separator4,
                        menuInverseSelection, menuSelectAll,separator5,
                        menuHide, menuDisplay };
                        foreach (Control item in dataGridContextMenu.Items)
                        {
                            if (listVisible.Contains(item))
                            {
                                item.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                item.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                    else if (vm.bHiddenRow)
                    {
                        Control[] listVisible = { menuDisplay };
                        foreach (Control item in dataGridContextMenu.Items)
                        {
                            if (listVisible.Contains(item))
                            {
                                item.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                item.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                    // When no entry is left visible, the event is marked handled so an empty menu
                    // does not open; this check runs only in the two modes above.
                    bool bVisibel = false;
                    foreach (Control itemVis in dataGridContextMenu.Items)
                    {
                        if (itemVis.Visibility == Visibility.Visible)
                        {
                            bVisibel = true;
                            break;
                        }
                    }
                    if (!bVisibel)
                        e.Handled = true; //禁用右键事件
                }
                else
                {
                    // In the remaining modes, an empty list offers New, plus Display when rows are
                    // hidden, and a filled list offers the full set; every entry not in the chosen
                    // set is collapsed.
                    if (vm.DbcViewInfoList.Count == 0)//没有数据的时候
                    {
                        List<Control> controls = new List<Control>() { menuNew };
                        if (vm.bHiddenRow)
                        {
                            controls.Add(menuDisplay);
                        }
                        foreach (Control item in dataGridContextMenu.Items)
                        {
                            if (controls.Contains(item))
                            {
                                item.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                item.Visibility = Visibility.Collapsed;
                            }
                        }
                    }
                    else
                    {
                        Control[] listVisible = {
                        menuSelect, menuCancel, separator3,
                        menuEdit,menuFind,   separator4,
                        menuNew, menuDelete,separator2,
                        menuInverseSelection, menuSelectAll, separator1,
                        menuSetCusVar,menuDelCusVar,separator5,
                        menuHide, menuDisplay };
                        foreach (Control item in dataGridContextMenu.Items)
                        {
                            if (listVisible.Contains(item))
                            {
                                item.Visibility = Visibility.Visible;
                            }
                            else
                            {
                                item.Visibility = Visibility.Collapsed;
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

        private void DataGrid_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            UcCanDbcEditViewModel vm = this.DataContext as UcCanDbcEditViewModel;
            if (vm == null)
            {
                return;
            }
            // The view-model collection is rebuilt on every change, so afterwards it holds exactly
            // the items of mainDataGrid.SelectedItems, in the order that collection yields them.
            vm.SelectedDbcViewInfoItems.Clear();
            foreach (DBCViewInfoItemModel item in mainDataGrid.SelectedItems)
            {
                vm.SelectedDbcViewInfoItems.Add(item);
            }
        }

        /// <summary>
        /// 将DataGrid定位到指定项
        /// </summary>
        /// <param name="item"></param>
        public void SetDataGridIntoView(DBCViewInfoItemModel item)
        {
            try
            {
                // Scroll failures are logged, not passed to the caller.
                mainDataGrid.ScrollIntoView(item);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void LimitTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// 双击实现列排序功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void mainDataGrid_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
                UcCanDbcEditViewModel vm = this.DataContext as UcCanDbcEditViewModel;
                // e.OriginalSource为双击的元素
                DataGridColumnHeader header = ElementTreeUtil.FindVisualParent<DataGridColumnHeader>(e.OriginalSource as System.Windows.DependencyObject, "");
                if (header != null) //点击表头
                {
                    if (vm == null)
                    {
                        return;
                    }

                    // Trace: with _currSort at Descending this call sorts ascending and stores
                    // Ascending; the next header double-click sorts descending and stores
                    // Descending.
                    bool bAsc = true;
                    if (_currSort == ListSortDirection.Descending)
                    {
                        bAsc = true;
                        _currSort = ListSortDirection.Ascending;
                    }
                    else
                    {
                        bAsc = false;
                        _currSort = ListSortDirection.Descending;
                    }

                    // DisplayIndex maps into DbcView.Default, so that table must follow the
                    // on-screen column order; a column the user has reordered sorts by whatever
                    // type now sits at that position.
                    DbcView.Type type = DbcView.Default[header.DisplayIndex];
                    vm.CustomSort(bAsc, type);
                }
                else
                {
                    DataGridCell cell = ElementTreeUtil.FindVisualParent<DataGridCell>(e.OriginalSource as System.Windows.DependencyObject, "");
                    if (cell != null)
                    {
                        // The multiplexor-value and custom-variable columns open their own
                        // editors; a double-click on any other cell runs the general edit command
                        // with a null parameter.
                        if (cell.Column == this.colMultiplexorValue)
                        {
                            vm.OnShowEditMutiplexorValueEdit();
                        }
                        else if (cell.Column == this.colCustomVar)
                        {
                            vm.OnShowEditGroup();
                        }
                        else
                        {
                            vm.MenuEditCmd.Execute(null);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
    }
}
