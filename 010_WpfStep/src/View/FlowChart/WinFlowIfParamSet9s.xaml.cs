/*
 * Edits a list of condition steps in a grid bound to this window. Each row gets a non-null
 * compared value before the grid loads, and on confirm each row's chosen compare type is copied
 * into that value before its display text is rebuilt. CompareTypes supplies every compare operator
 * for the grid's choices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Common;
using WpfCommon.Models.Step9;
using WpfStep.ViewModel;

namespace WpfStep.View.FlowChart
{
    /// <summary>
    /// 9系流程图中编辑一组分支: 首行为分支本身, 其后为它的子条件; 确定后 IfStepList 为编辑结果
    /// </summary>
    public partial class WinFlowIfParamSet9s : WpfControl.Controls.WindowPopup
    {
        public WinFlowIfParamSet9s(List<StepItemModel9s> ifStepList, WinStepEditer9sViewModel stepEditViewModel)
        {
            IfStepList = ifStepList;
            StepEditViewModel = stepEditViewModel;
            // 比较值在表中直接编辑, 没有值的行先给一个空值
            foreach (StepItemModel9s item in ifStepList.Where(p => p.ComparedValueBase == null))
            {
                item.ComparedValueBase = new CutoffValueItem();
            }
            InitializeComponent();
            this.DataContext = this;
        }

        public List<StepItemModel9s> IfStepList { get; private set; }

        public WinStepEditer9sViewModel StepEditViewModel { get; private set; }

        public Channel CurrChl { get; set; }

        /// <summary>
        /// Lists every value of the compareType enum in declaration order, so the grid can offer
        /// all operators.
        /// </summary>
        public List<CompareBase.compareType> CompareTypes { get; } = Enum.GetValues(typeof(CompareBase.compareType)).Cast<CompareBase.compareType>().ToList();

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            dataGridIf.CommitEdit();
            foreach (StepItemModel9s item in IfStepList)
            {
                // ComparedValueBase is non-null here because the constructor filled every empty
                // one. The operator is copied before SetDisplayString, so the rebuilt text already
                // shows the chosen type.
                item.ComparedValueBase.Operator = item.ComparedType;
                item.SetDisplayString();
            }
            this.DialogResult = true;
        }
    }
}
