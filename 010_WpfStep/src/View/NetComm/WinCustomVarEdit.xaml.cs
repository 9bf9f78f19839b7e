/*
 * Code-behind for a popup that edits a custom variable, passing each user action to the
 * WinCustomVarEditViewModel found in DataContext; OK closes the window only when the model's OnOK
 * returns true, and Cancel always closes it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Common;
using WpfControl.Controls;
using WpfStep.ViewModel.NetComm;

namespace WpfStep.View.NetComm
{
    /// <summary>
    /// WinCustomVarEdit.xaml 的交互逻辑
    /// </summary>
    public partial class WinCustomVarEdit : WindowPopup
    {
        public WinCustomVarEdit()
        {
            InitializeComponent();
            // Any click that reaches the window's MouseDown moves keyboard focus to txtFocus, so
            // the control that had focus loses it.
            MouseDown += WinCustomVarEdit_MouseDown;
            Loaded += WinCustomVarEdit_Loaded;
        }

        private void WinCustomVarEdit_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void WinCustomVarEdit_MouseDown(object sender, MouseButtonEventArgs e)
        {
            txtFocus.Focus();
        }

        private void Btn_OK_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var model = DataContext as WinCustomVarEditViewModel;
                if (model != null)
                {
                    if (model.OnOK())
                    {
                        // The DialogResult setter is guarded because WPF throws when DialogResult
                        // is set on a window not shown with ShowDialog.
                        if (IsModal(this))
                            DialogResult = true;
                        Close();
                    }
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
            }
        }

        private void Btn_Cancel_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        //下拉框打开获取自定义变量列表
        private void DataGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            var model = DataContext as WinCustomVarEditViewModel;
            if (null != model)
            {
                // Preview events fire before the control handles the click, so the list is
                // reloaded on every mouse press inside the grid.
                model.GetCustomSigList();
            }
        }

        private void ComboBox_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            var model = DataContext as WinCustomVarEditViewModel;
            if (null != model)
            {
                model.OnSelectedCustomVarChanged();
            }
        }
    }
}
