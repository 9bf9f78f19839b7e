/*
 * Edits the parameters of one 9-series flow-chart step, or pushes the same cutoff and
 * other-parameter values to several selected steps at once. The caller constructs the window, sets
 * CurrentStep, SelectedStepList and IsReadOnly, then shows it. On Loaded, ShowStep copies the step
 * into the controls and into OtherLimits. OkButton_Click writes the edited values back to every
 * target step, refreshes each step's display string and closes the dialog.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Common;
using Infrastructure.Utils;
using WpfCommon.Models.Step;
using WpfCommon.Models.Step9;

namespace WpfStep.View.FlowChart
{
    /// <summary>
    /// 9系流程图中编辑一个工步的参数、截止条件与其它参数;
    /// 选了多个工步时编辑一个空工步, 确定后把截止条件与其它参数设到每个选中的工步
    /// </summary>
    public partial class WinFlowStepParamSet9s : WpfControl.Controls.WindowPopup
    {
        public WinFlowStepParamSet9s(ThreadSafeObservableCollection<StepItemModel9s> stepItemList)
        {
            StepItemList = stepItemList;
            InitializeComponent();
            // ShowStep runs on Loaded rather than in the constructor because CurrentStep and
            // IsReadOnly are set by the caller after construction.
            Loaded += (s, e) => ShowStep();
        }

        public ThreadSafeObservableCollection<StepItemModel9s> StepItemList { get; private set; }

        public Dictionary<VarItem.Types, List<VarItem>> DicVarTypeItem { get; set; }

        public bool IsReadOnly { get; set; }

        public float CurrRange { get; set; }

        public List<float> CurrRangeList { get; set; }

        public int VoltRange { get; set; }

        /// <summary>
        /// 多选时要一同设置的工步
        /// </summary>
        public List<StepItemModel9s> SelectedStepList { get; set; }

        public StepItemModel9s CurrentStep { get; set; }

        /// <summary>
        /// 其它参数在对话框中编辑副本, 确定时写回
        /// </summary>
        public ObservableCollection<OtherParamItem> OtherLimits { get; private set; }

        private void ShowStep()
        {
            // Each OtherParamItem is copied so that edits in the grid leave the step untouched
            // until OK is pressed.
            OtherLimits = new ObservableCollection<OtherParamItem>(CurrentStep.OtherLimits.Select(p => new OtherParamItem { ParamType = p.ParamType, Value = p.Value }));
            txtStepType.Text = CurrentStep.StepType.ToString();
            txtAbort.Text = CurrentStep.AbortParamValueBase?.ValueStr ?? string.Empty;
            btnOk.IsEnabled = !IsReadOnly;
            gridParam.IsEnabled = !IsReadOnly;
            // DataContext is assigned last because OtherLimits raises no change notification, so
            // bindings only see the new collection when they are first attached here.
            DataContext = this;
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // Commits any cell still being edited so its value reaches OtherLimits before it is
            // read.
            dataGridOther.CommitEdit();
            // With at most one selected step, only CurrentStep is written.
            var steps = SelectedStepList != null && SelectedStepList.Count > 1 ? SelectedStepList : new List<StepItemModel9s> { CurrentStep };
            foreach (StepItemModel9s step in steps)
            {
                if (!string.IsNullOrWhiteSpace(txtAbort.Text))
                {
                    // Every target step takes CurrentStep's cutoff type along with the typed
                    // value.
                    step.AbortParamType = CurrentStep.AbortParamType;
                    step.AbortParamValueBase = new CutoffValueItem { T = CurrentStep.AbortParamType, ValueStr = txtAbort.Text };
                }
                else if (step == CurrentStep)
                {
                    // A blank cutoff box clears the cutoff only on CurrentStep; other selected
                    // steps keep their own.
                    step.AbortParamValueBase = null;
                }
                // Built again for each step so that no two steps share the same OtherParamItem
                // instances.
                var rows = OtherLimits.Where(p => !string.IsNullOrWhiteSpace(p.Value))
                    .Select(p => new OtherParamItem { ParamType = p.ParamType, Value = p.Value }).ToList();
                if (step == CurrentStep)
                {
                    step.OtherLimits = rows;
                }
                else
                {
                    // 多选时只设置填了值的参数, 工步的其它参数保留
                    step.OtherLimits = step.OtherLimits.Where(p => rows.All(r => r.ParamType != p.ParamType)).Concat(rows).ToList();
                }
                step.SetDisplayString();
            }
            this.DialogResult = true;
        }
    }
}
