/*
 * Code-behind for a DBC editing popup with message, signal and network node (ECU) grids. Each
 * grid's multi-selection is copied into a collection on WinDbcDataEditViewModel, and the signal
 * grid's "set receiver" submenu is rebuilt from the model's node list on load, whenever the model
 * raises RefreshSigMenuEvent, and after an ECU cell edit. The window's size and maximized flag are
 * stored through BTSAuto81: SaveWinConfig runs on Closing, while InitWinConfig is public and is
 * not called here. OK runs the model's validation only when editing is enabled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using Common.Resource;
using WpfCommon;
using WpfCommon.Models.NetComm;
using WpfControl.Controls;
using WpfControl.Utils;
using WpfStep.ViewModel.NetComm;

namespace WpfStep.View.NetComm
{
    /// <summary>
    /// WinDbcDataEdit.xaml 的交互逻辑
    /// </summary>
    public partial class WinDbcDataEdit : WindowPopup
    {
        public WinDbcDataEdit()
        {
            InitializeComponent();
            MouseDown += WinDbcDataEdit_MouseDown;
            Loaded += WinDbcDataEdit_Loaded;
            Closing += WinDbcDataEdit_Closing;
        }

        private void WinDbcDataEdit_Loaded(object sender, RoutedEventArgs e)
        {
            //DataGrid选中行则滚入视野，避免未处于DataGrid中查找不方便
            if (datagridMsg.SelectedItem != null)
                datagridMsg.ScrollIntoView(datagridMsg.SelectedItem);
            if (datagridSig.SelectedItem != null)
                datagridSig.ScrollIntoView(datagridSig.SelectedItem);

            // The handlers are attached each time Loaded fires. The layout control is then handed
            // the currently selected signal so it starts in step with the signal grid.
            var model = DataContext as WinDbcDataEditViewModel;
            if (null != model)
            {
                model.RefreshSigMenuEvent += InitSigSetReceiverMenu;
                model.SigLayOutViewModel.UpdateSelectedLayoutEvent += ucDbcSigLayout.OnUpdateSelectedCell;
                ucDbcSigLayout.OnUpdateSelectedCell(model.SelectedDbcSignal);
            }

            InitSigSetReceiverMenu();
        }

        private void WinDbcDataEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            txtFocus.Focus();
        }

        #region 窗体逻辑

            /// <summary>
            /// Closing fires on every close path, including Cancel, OK and the title bar, so the
            /// size is saved however the window is dismissed.
            /// </summary>
            private void WinDbcDataEdit_Closing(object sender, CancelEventArgs e)
        {
            SaveWinConfig();
        }

        /// <summary>
        /// 读取窗体配置
        /// </summary>
        public void InitWinConfig()
        {
            try
            {
                System.Drawing.Size size = BTSAuto81.ReadSize("DbcDataEditSize81", "1200,700");
                int isMax = BTSAuto81.ReadInt("DbcDataEditIsMax81", "0");
                // When the stored flag is 1, the stored size is not applied and the window opens
                // maximized.
                if (isMax == 1)
                    WindowState = WindowState.Maximized;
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

        /// <summary>
        /// 保存窗体配置
        /// </summary>
        public void SaveWinConfig()
        {
            try
            {
                // While maximized, only the flag is written, so the stored size keeps its last
                // value from a normal-state close.
                if(WindowState == WindowState.Maximized)
                    BTSAuto81.Write("DbcDataEditIsMax81", "1");
                else
                {
                    // The casts truncate fractional sizes, so a width of 1200.6 is stored as 1200.
                    BTSAuto81.WriteSize("DbcDataEditSize81", new System.Drawing.Size((int)Width, (int)Height));
                    BTSAuto81.Write("DbcDataEditIsMax81", "0");
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }
        #endregion

        private void datagridMsg_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var model = DataContext as WinDbcDataEditViewModel;
                if (null == model)
                    return;

                // The collection is cleared and refilled on every change, so it always mirrors the
                // grid's whole SelectedItems rather than only the added or removed rows.
                model.SelectedDbcMessages.Clear();
                foreach (DBCMessageModel item in datagridMsg.SelectedItems)
                {
                    model.SelectedDbcMessages.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void datagridSig_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var model = DataContext as WinDbcDataEditViewModel;
                if (null == model)
                    return;
                // Same full refresh as for messages: the model's signal selection is rebuilt from
                // the grid's SelectedItems.
                model.SelectedDbcSignals.Clear();
                foreach (DBCSignalModel item in datagridSig.SelectedItems)
                {
                    model.SelectedDbcSignals.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void datagridECU_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var model = DataContext as WinDbcDataEditViewModel;
                if (null == model)
                    return;
                // Same full refresh for network nodes.
                model.SelectedNetworkNodes.Clear();
                foreach (DBCNetworkNodeModel item in datagridECU.SelectedItems)
                {
                    model.SelectedNetworkNodes.Add(item);
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        /// <summary>
        /// Brings the submenu in line with ListNetworkNode by index, reusing existing MenuItems
        /// instead of recreating them. With 3 items and 5 nodes, items 0 to 2 are relabelled and
        /// items 3 and 4 are appended. With 5 items and 3 nodes, items 4 and 3 are removed and
        /// items 2 to 0 are relabelled.
        /// </summary>
        private void InitSigSetReceiverMenu()
        {
            try
            {
                var model = DataContext as WinDbcDataEditViewModel;
                if (null == model)
                    return;

                // A node count equal to the item count takes this branch and only relabels the
                // items.
                if (model.ListNetworkNode.Count >= menuSigSetReceiver.Items.Count)
                {
                    for (int i = 0; i < model.ListNetworkNode.Count; i++)
                    {
                        if (menuSigSetReceiver.Items.Count > i)
                        {
                            MenuItem menu = menuSigSetReceiver.Items[i] as MenuItem;
                            menu.Header = model.ListNetworkNode[i].Name;
                            // Reused items only get a new Header and CommandParameter; they keep
                            // the Name and Command they were given when created.
                            menu.CommandParameter = model.ListNetworkNode[i].Name;
                        }
                        else
                        {
                            MenuItem menu = new MenuItem();
                            menu.Header = model.ListNetworkNode[i].Name;
                            menu.Name = string.Format("MenuItemEcu_{0}", model.ListNetworkNode[i].Node.Name);
                            // Each node item runs SigSetReceiverChildCmd with that node's name as
                            // its parameter.
                            menu.Command = model.SigSetReceiverChildCmd;
                            menu.CommandParameter = model.ListNetworkNode[i].Name;
                            menuSigSetReceiver.Items.Add(menu);
                        }
                    }
                }
                else
                {
                    // The loop runs backwards so that RemoveAt does not shift the indices still to
                    // be visited.
                    for (int i = menuSigSetReceiver.Items.Count - 1; i >= 0; i--)
                    {
                        if (model.ListNetworkNode.Count <= i)
                        {
                            menuSigSetReceiver.Items.RemoveAt(i);
                        }
                        else
                        {
                            MenuItem menu = menuSigSetReceiver.Items[i] as MenuItem;
                            menu.Header = model.ListNetworkNode[i].Name;
                            menu.CommandParameter = model.ListNetworkNode[i].Name;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void menuSigSetReceiver_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var model = DataContext as WinDbcDataEditViewModel;
                if (null == model)
                    return;

                // Runs the parent SigSetReceiverCmd with a null parameter, unlike the child items,
                // which pass a node name.
                model.SigSetReceiverCmd.Execute(null);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void datagridECU_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                var model = DataContext as WinDbcDataEditViewModel;
                if (null == model)
                    return;

                // CheckEcu checks the whole DbcEdit, not just the edited cell. A non-empty message
                // means the check failed: the error is shown and setting e.Cancel keeps the cell
                // in edit mode.
                string msg = Steps.MsgSigEdit.CheckEcu(model.DbcEdit);
                if (!string.IsNullOrWhiteSpace(msg))
                {
                    MessageBoxEx.ShowError(msg, Resource.error);
                    e.Cancel = true;
                }

                // The menu is rebuilt whether or not the check passed, so renamed nodes show up in
                // the receiver submenu.
                InitSigSetReceiverMenu();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void Btn_OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var model = DataContext as WinDbcDataEditViewModel;
                if (null != model)
                {
                    // When editing is disabled, OnOk validation is skipped and the dialog closes
                    // as accepted.
                    if (model.EnableEdit)
                    {
                        if (!model.OnOk())
                        {
                            return;
                        }
                    }
                    // IsAuxChl is copied onto DbcEdit on every accepted OK, including read-only
                    // ones. This happens after validation, so a failed OnOk leaves DbcEdit's flag
                    // unchanged.
                    model.DbcEdit.IsAuxChl = model.IsAuxChl;
                }

                if (IsModal(this))
                {
                    DialogResult = true;
                }
                Close();
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void datagridMsg_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Marking the event handled stops the context menu from opening when no message row is
            // selected. Otherwise MsgMenuOpeningCmd runs just before the menu appears.
            if (datagridMsg.SelectedItem == null)
            {
                e.Handled = true;
            }
            else
            {
                (DataContext as WinDbcDataEditViewModel)?.MsgMenuOpeningCmd.Execute(null);
            }
        }

        private void datagridECU_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // The ECU grid only suppresses its menu when nothing is selected; it runs no opening
            // command.
            if (datagridECU.SelectedItem == null)
            {
                e.Handled = true;
            }
        }

        private void datagridSig_ContextMenuOpening(object sender, ContextMenuEventArgs e)
        {
            // Same rule as the message grid, with SigMenuOpeningCmd run before the signal menu
            // appears.
            if (datagridSig.SelectedItem == null)
            {
                e.Handled = true;
            }
            else
            {
                (DataContext as WinDbcDataEditViewModel)?.SigMenuOpeningCmd.Execute(null);
            }
        }
    }
}
