/*
 * Shows a list of condition steps in a grid bound to this window and hands the same list back when
 * the user confirms. The rows are edited in place, so the caller reads IfStepList after
 * DialogResult is true.
 */
using System.Collections.Generic;
using System.Windows;
using Common;
using WpfCommon;
using WpfCommon.Models.Step;
using WpfStep.ViewModel;

namespace WpfStep.View.FlowChart
{
    /// <summary>
    /// 流程图中编辑一组条件: 首行为条件本身, 其后为它的子条件; 确定后 IfStepList 为编辑结果
    /// </summary>
    public partial class WinFlowIfParamSet : WpfControl.Controls.WindowPopup
    {
        public WinFlowIfParamSet(List<StepItemModel> ifStepList)
        {
            // IfStepList is set before DataContext is assigned, so the first binding pass already
            // finds the list.
            IfStepList = ifStepList;
            InitializeComponent();
            this.DataContext = this;
        }

        public List<StepItemModel> IfStepList { get; private set; }

        public WinStepEditerViewModel StepEditViewModel { get; set; }

        public StepIfItemType IfItemType { get; set; }

        public Channel CurrChl { get; set; }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // CommitEdit pushes a cell that is still being edited into its row object; otherwise
            // the last typed value could be lost when the dialog closes.
            dataGridIf.CommitEdit();
            this.DialogResult = true;
        }
    }
}
