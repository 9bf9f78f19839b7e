/*
 * Code-behind for an RS-485 editing control that passes grid and combo box events to the
 * UcRs485EditViewModel held in DataContext. When the template is applied, it adds custom-variable
 * entries to two menus: one wired to the message command and one to the signal command. Other
 * events ask the view model to refresh its type and endian lists, recompute a signal's length, or
 * re-read data. Each handler does nothing when DataContext is not that view model, and all but the
 * beginning-edit handler log exceptions instead of rethrowing them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Common;
using WpfStep.ViewModel.NetComm;



namespace WpfStep.View.NetComm
{
    /// <summary>
    /// UcRs485Edit.xaml 的交互逻辑
    /// </summary>
    public partial class UcRs485Edit : UserControl
    {
        public UcRs485Edit()
        {
            InitializeComponent();
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Menus are built here, so DataContext must already be set when the template applies,
            // and items are appended to the menus, not replaced.
            this.RefreshMenuCustomVar();
        }

        private void RefreshMenuCustomVar()
        {
            try
            {
                var vm = this.DataContext as UcRs485EditViewModel;
                if (vm == null)
                {
                    return;
                }

                // Index starts at 1 and is bumped for every variable, skipped or not, and names
                // use index + 1, so the first variable with CusType 3 is named MenuItemCusVar2_3.
                int index = 1;
                foreach (CustomVar cusVar in vm.GroupsEdit.ListCusGroup)
                {
                    // Variables of CusType 6 get no menu entries but still advance index, so later
                    // names keep their position in the list.
                    if (cusVar.CusType == 6)
                    {
                        index++;
                        continue;
                    }

                    // 信号菜单项添加自定义变量
                    var menuItem = new MenuItem();
                    menuItem.Header = cusVar.Name;
                    menuItem.Name = string.Format("MenuItemCusVar{0}_{1}", index + 1, cusVar.CusType);
                    menuItem.Command = vm.MsgSetCustomVarCmd;
                    // The command receives the variable's name, not the CustomVar object.
                    menuItem.CommandParameter = cusVar.Name;
                    this.msgMenuSetCustomVar.Items.Add(menuItem);

                    var menuItemSig = new MenuItem();
                    menuItemSig.Header = cusVar.Name;
                    menuItemSig.Name = string.Format("MenuItemSigCusVar{0}_{1}", index + 1, cusVar.CusType);
                    menuItemSig.Command = vm.SigSetCustomVarCmd;
                    menuItemSig.CommandParameter = cusVar.Name;
                    this.sigMenuSetCustomVar.Items.Add(menuItemSig);
                    index++;
                }
            }
            catch (System.Exception e)
            {
                LogFile.LogErr(e.ToString());
            }
        }

        private void datagridSig_BeginningEdit(object sender, DataGridBeginningEditEventArgs e)
        {
            var vm = this.DataContext as UcRs485EditViewModel;
            if (vm != null)
            {
                // Only the value-type and endian columns trigger a list refresh before editing;
                // other columns begin editing with no view-model call.
                if (e.Column == this.colValueType)
                {
                    vm.RefreshSigDataTypeList();
                }
                else if (e.Column == this.colEndianType)
                {
                    vm.RefreshSigEndianTypeList();
                }
            }
        }


        private void comboboxSigValueType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var vm = this.DataContext as UcRs485EditViewModel;
                if (vm != null && vm.SelectedMessage != null && vm.SelectedSignal != null)
                {
                    int len;
                    // The length comes from the message's data type and the signal's format, both
                    // cast to enums; if GetLength reports failure, Len and the endian list are
                    // left unchanged.
                    if (BitRegister.GetLength((Common.DBC.SignalDataType)vm.SelectedMessage.Item.DataType, (BitRegister.FormatType)vm.SelectedSignal.Item.DataFormat, out len))
                    {
                        vm.SelectedSignal.Len = len.ToString();
                        vm.RefreshSigEndianTypeList();
                    }
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }


        private void comboboxMsgDataType_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                var vm = this.DataContext as UcRs485EditViewModel;
                if (vm != null)
                {
                    ComboBox comboBox = e.Source as ComboBox;
                    // If the event source is not a ComboBox, an empty string reaches
                    // StrToSignalDataType.
                    string strDataType = string.Empty;
                    if (comboBox != null)
                    {
                        // A null SelectedItem throws here, and the exception is caught and logged
                        // below.
                        strDataType = comboBox.SelectedItem.ToString();
                    }

                    var dataType = Common.DBC.StrToSignalDataType(strDataType);
                    vm.OnDataTypeChanging(dataType);
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void datagridMsg_CellEditEnding(object sender, DataGridCellEditEndingEventArgs e)
        {
            try
            {
                var vm = this.DataContext as UcRs485EditViewModel;
                if (vm != null)
                {
                    // Runs whenever any message cell edit ends, committed or cancelled, since
                    // EditAction is not checked.
                    vm.OnSelectedMessageChanged();
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void datagridMsg_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            try
            {
                var vm = this.DataContext as UcRs485EditViewModel;
                if (vm != null)
                {
                    // Preview runs on every left-button press in the message grid, before the grid
                    // itself handles the click.
                    vm.GetData();
                }
            }
            catch (System.Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

    }
}
