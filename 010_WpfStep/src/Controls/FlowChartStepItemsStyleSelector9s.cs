/*
 * Picks the container style for each StepItemModel9s in the flowchart from its StepType, looking
 * up the key from the owning ItemsControl. One shared instance is created by the static
 * constructor. Most listed types, including PPS, Other and both EndCtrlPanel types, map to
 * NormalStepItemStyle. Pause, Cycle and END have their own styles, and a Normal step gets
 * IfStepItemStyle only when it is an If item. A null return, from an unlisted type, a non-If
 * Normal step or any failure, leaves WPF's default container style in place.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WpfStep.ViewModel;

namespace WpfStep.Controls
{
    /// <summary>
    /// Holds no state, so the one Instance can be shared by every items control that uses it.
    /// </summary>
    public class FlowChartStepItemsStyleSelector9s : StyleSelector
    {
        #region Constructors

        static FlowChartStepItemsStyleSelector9s()
        {
            // Runs once before Instance is first read, which gives every reader the same object.
            Instance = new FlowChartStepItemsStyleSelector9s();
        }

        #endregion

        #region Properties

        public static FlowChartStepItemsStyleSelector9s Instance { get; private set; }

        #endregion

        #region Overrides

        /// <summary>
        /// Called by WPF for each generated container, with the bound item and that container.
        /// </summary>
        public override Style SelectStyle(object item, DependencyObject container)
        {
            try
            {
                // Styles are found from the owning ItemsControl, so their keys must be visible
                // from that control's resource scope.
                var itemsContiner = ItemsControl.ItemsControlFromItemContainer(container);
                if (itemsContiner == null)
                {
                    Common.LogFile.LogErr("流程图工步编辑没有找到itemsControl");
                    return null;
                }
                // Items that are not StepItemModel9s are logged and get no style.
                var stepItem = item as WpfCommon.Models.Step9.StepItemModel9s;
                if (stepItem == null)
                {
                    Common.LogFile.LogErr("流程图工步编辑stepItem为null");
                    return null;
                }

                var stepType = stepItem.StepType;
                Style defaultStyle = null;
                // Ctrl, AuxCtrl, SubStep and BmsCtrl have no case here, so they fall to default
                // and get null.
                switch (stepType)
                {
                    case Common.StepType.type.CCChg:
                        // FindResource throws for an unknown key. The catch below turns that into
                        // a logged error and a null style for this item only.
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.CVChg:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.CPChg:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.CRChg:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.SetConstantPressure:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.CCCVChg:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.CV_CCCV_Charge:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.CCDChg:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.LoopTest:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.BinaryTest:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.PWR:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.PPS:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.DCIR_Charge:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.DCIR_Discharge:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.MCMR:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.Pause:
                        defaultStyle = (Style)itemsContiner.FindResource("pauseStepItemStyle");
                        break;
                    case Common.StepType.type.Cycle:
                        defaultStyle = (Style)itemsContiner.FindResource("cycleStepItemStyle");
                        break;
                    case Common.StepType.type.EndCtrlPanel1:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.EndCtrlPanel2:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;
                    case Common.StepType.type.Other:
                        defaultStyle = (Style)itemsContiner.FindResource("NormalStepItemStyle");
                        break;                  
                    case Common.StepType.type.END:
                        defaultStyle = (Style)itemsContiner.FindResource("EndStepItemStyle");
                        break;                
                    case Common.StepType.type.Normal:
                        // A Normal step that is not an If item keeps the null default.
                        if (stepItem.IsIfItem)
                        {
                            defaultStyle = (Style)itemsContiner.FindResource("IfStepItemStyle");
                        }
                        break;
                    // Unlisted types return null, so WPF applies the default container style.
                    default:
                        break;
                }
               
                return defaultStyle;
            }
            catch (Exception ex)
            {
                // Logged and not rethrown, so a failure here only affects this item's style.
                Common.LogFile.LogErr(ex.ToString());
                return null;
            }


        }

        #endregion
    }
}
