/*
 * Picks the editing template for each step row: if-items get their own template, other steps are
 * grouped by StepType into normal, cycle or text-only templates. Template keys are looked up
 * through the container's resources.
 */
using System.Windows;
using System.Windows.Controls;
using Common;
using WpfCommon.Models.Step9;

namespace WpfStep.View
{
    public class StepParam9sDataTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        ///     选择具体应该加载那个模版
        /// </summary>
        /// <param name="item">绑定数据</param>
        /// <param name="container">容器</param>
        public override DataTemplate SelectTemplate(object item,DependencyObject container)
        {
            // FindResource searches up from the container through the element tree and then the
            // application resources, so the named templates must be defined somewhere in that
            // chain.
            var ele = container as FrameworkElement;
            // This is a hard cast, so a non-null item of another type throws here, while a null
            // item passes through as null.
            var i = (StepItemModel9s) item;
            // A null item skips all lookups and falls through to the base selector.
            if (i != null)
                if (i.IsIfItem)
                    return ele.FindResource("IfStepSettingDataTemplate1") as DataTemplate;
                else
                    switch (i.StepType)
                    {
                        // Only a non-if item reaches this switch. For example, a Cycle step gets
                        // CycleStepSettingDataTemplate. A step type not listed here gets null from
                        // this selector.
                        case StepType.type.电池:
                        case StepType.type.Rest:
                        case StepType.type.CCChg:
                        case StepType.type.CCCVChg:
                        case StepType.type.CCCVDChg:
                        case StepType.type.设备放气:
                        case StepType.type.壳压测试:
                        case StepType.type.msr等待充电:
                        case StepType.type.风扇等待充电:
                        case StepType.type.电池转open:
                        case StepType.type.预留灌液:
                        case StepType.type.后加液:
                        case StepType.type.后加手动:
                        case StepType.type.CVChg:
                            return ele.FindResource("NormalStepSettingDataTemplate") as DataTemplate;
                        case StepType.type.Cycle:
                            return ele.FindResource("CycleStepSettingDataTemplate") as DataTemplate;
                        case StepType.type.结束Log为OFF:
                        case StepType.type.设定调试项:
                        case StepType.type.设定研发log开关:
                        case StepType.type.化成前max与min计算:
                            return ele.FindResource("TextDataTemplate") as DataTemplate;
                        default:
                            return null;
                    }
            // Reached only for a null item.
            return base.SelectTemplate(item, container);
        }
    }
}
