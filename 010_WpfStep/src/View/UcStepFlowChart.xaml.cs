/*
 * Flow-chart view of the step editor; each time it becomes visible it asks the
 * WinStepEditerViewModel in its DataContext to lay out the step boxes in listFlowChart.
 */
using System.Windows.Controls;

namespace WpfStep.View
{
    /// <summary>
    /// 工步编辑器的流程图视图: 按序列出工步, 与工步表共用选中的工步
    /// </summary>
    public partial class UcStepFlowChart : UserControl
    {
        public UcStepFlowChart()
        {
            InitializeComponent();
            // 显示时按工步排出各方框
            IsVisibleChanged += (s, e) =>
            {
                // Runs only on becoming visible; if the DataContext is another type, nothing is
                // laid out.
                if (IsVisible)
                    (DataContext as ViewModel.WinStepEditerViewModel)?.RefreshChildArea(listFlowChart);
            };
        }
    }
}
