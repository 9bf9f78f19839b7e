/*
 * Picks the DataTemplate for a step row's parameter cell from the StepItemModel it shows. If items
 * are handled first, by IfItemType, so their StepType is never consulted. Every other step is
 * matched by StepType into one of three template groups, and types in no group get null. Each
 * template is found by resource key through FindResource on the container, so the keys must be
 * defined in resources reachable from that element. A null item falls back to the base selector.
 */
using System.Windows;
using System.Windows.Controls;
using WpfCommon.Models.Step;

namespace WpfStep.View
{
    public class StepParamDataTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            FrameworkElement element = container as FrameworkElement;
            var data = (StepItemModel)item;
            if (data != null)
            {              
                // If items take one of three templates: DbcIf and SmbusIf have their own, and any
                // other IfItemType uses IfStepSettingDataTemplate1.
                if (data.IsIfItem)
                {
                    if (data.IfItemType == WpfCommon.StepIfItemType.DbcIf)
                        return element.FindResource("IfDbcStepSettingDataTemplate") as DataTemplate;
                    else if (data.IfItemType == WpfCommon.StepIfItemType.SmbusIf)
                        return element.FindResource("IfSmbusStepSettingDataTemplate") as DataTemplate;
                    else
                        return element.FindResource("IfStepSettingDataTemplate1") as DataTemplate;
                }
                switch (data.StepType)
                {
                    // Charge, discharge and measurement steps share one parameter layout.
                    case Common.StepType.type.CCChg:
                    case Common.StepType.type.CCDChg:
                    case Common.StepType.type.CVDChg:
                    case Common.StepType.type.CVChg:
                    case Common.StepType.type.CCCVChg:
                    case Common.StepType.type.CCCVDChg:
                    case Common.StepType.type.PCCCVChg:
                    case Common.StepType.type.CPChg:
                    case Common.StepType.type.CPDChg:
                    case Common.StepType.type.CPCVChg:
                    case Common.StepType.type.CPCVDChg:
                    case Common.StepType.type.DCR:
                    case Common.StepType.type.DIR:
                    case Common.StepType.type.EIS:
                        return element.FindResource("NormalStepSettingDataTemplate") as DataTemplate;
                    case Common.StepType.type.Cycle:
                        return element.FindResource("CycleStepSettingDataTemplate") as DataTemplate;
                    // Message and control steps use the text layout; types such as Goto, LoopEnd
                    // and SetCycleTime are not listed and so fall to default.
                    case Common.StepType.type.CommonMessage:
                    case Common.StepType.type.CustomMessage:
                    case Common.StepType.type.DelayByCycle:
                    case Common.StepType.type.ActivePowerDown:
                    case Common.StepType.type.TextMessage:
                    case Common.StepType.type.LedControl:
                        return element.FindResource("TextDataTemplate") as DataTemplate;
                    // Returning null leaves the cell without a template, so it shows no parameter
                    // editor.
                    default:
                        return null;
                }
            }
            else
            { return base.SelectTemplate(item, container); }
        }
    }
}
