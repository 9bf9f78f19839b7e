using Common;

namespace WpfStep.ViewModel
{
    /// <summary>
    /// 流程图工步库中的一个工步类型框(拖入流程图时带着它)
    /// </summary>
    public class StepTypeBoxData
    {
        public StepTypeBoxData(FlowChartStepType type)
        {
            FlowType = type;
        }

        public FlowChartStepType FlowType { get; }

        /// <summary>
        /// 框上的文字: 小于 30 的类型与 StepType.type 同值, 用工步类型的文字
        /// </summary>
        public string Text
        {
            get { return (int)FlowType < 30 ? StepType.Text((StepType.type)FlowType) : EnumText.Get("FlowStep_", FlowType); }
        }
    }
}
