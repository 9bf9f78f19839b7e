/*
 * Code-behind for a user control with two data grids, one of chip rows and one of register rows.
 * Whenever either grid's selection changes, its selected items are copied into a new typed list
 * and handed to the view model found in DataContext. The view model is only updated when
 * DataContext is a UcSmbusBinDataEditViewModel.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using WpfStep.ViewModel.NetComm;
using WpfCommon.Models.NetComm;

namespace WpfStep.View.NetComm
{
    /// <summary>
    /// UcSmbusBinDataEdit.xaml 的交互逻辑
    /// </summary>
    public partial class UcSmbusBinDataEdit : UserControl
    {
        public UcSmbusBinDataEdit()
        {
            InitializeComponent();
        }

        private void dataGridChip_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A DataContext that is null or of another type makes the `as` cast yield null, so the
            // selection change is ignored.
            var vm = this.DataContext as UcSmbusBinDataEditViewModel;
            if (vm != null)
            {
                List<SmbusBinChipModel> selectItems = new List<SmbusBinChipModel>();
                // The typed loop variable casts each selected item to SmbusBinChipModel.
                foreach (SmbusBinChipModel s in this.dataGridChip.SelectedItems)
                {
                    selectItems.Add(s);
                }
                // A new list is assigned on every change, so the view model gets a snapshot rather
                // than the live SelectedItems; an empty selection gives an empty list, not null.
                vm.SelectSmbusBinChipModels = selectItems;
            }
        }

        private void dataGridRegister_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            var vm = this.DataContext as UcSmbusBinDataEditViewModel;
            if (vm != null)
            {
                List<SmbusBinRegisterModel> selectItems = new List<SmbusBinRegisterModel>();
                foreach (SmbusBinRegisterModel s in this.dataGridRegister.SelectedItems)
                {
                    selectItems.Add(s);
                }
                // Same snapshot rule as the chip grid, applied to register rows.
                vm.SelectSmbusBinRegisterModels = selectItems;
            }
        }
    }
}
