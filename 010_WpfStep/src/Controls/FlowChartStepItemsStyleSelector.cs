/*
 * Picks the container style for each flowchart step from its StepType, looking up the style by key
 * from the ItemsControl that owns the container. The static constructor builds one shared object,
 * exposed through Instance, so callers reference that object instead of creating their own. Null
 * is returned for unlisted step types, for Normal steps that are not If items and on every
 * failure, and WPF then keeps the container's default style.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using WpfCommon.Models.Step;
using WpfStep.ViewModel;

namespace WpfStep.Controls
{
    /// <summary>
    /// Holds no state, so the single Instance can serve any number of ItemsControls at the same
    /// time.
    /// </summary>
    public class FlowChartStepItemsStyleSelector : StyleSelector
    {
        #region Constructors

        static FlowChartStepItemsStyleSelector()
        {
            // Runs once, before Instance is first read, so every reader gets the same object.
            Instance = new FlowChartStepItemsStyleSelector();
        }

        #endregion

        #region Properties

        public static FlowChartStepItemsStyleSelector Instance { get; private set; }

        #endregion

        #region Overrides

        /// <summary>
        /// Called by WPF for each generated container. item is expected to be the bound
        /// StepItemModel.
        /// </summary>
        public override Style SelectStyle(object item, DependencyObject container)
        {

            try
            {
                // Keys are resolved from the owning ItemsControl, so the styles must be reachable
                // from that control's resource scope, for example in its own resources, an
                // ancestor's or the application's.
                var itemsContiner = ItemsControl.ItemsControlFromItemContainer(container);

                if (itemsContiner == null)
                {
                    Common.LogFile.LogErr("流程图工步编辑没有找到itemsControl");
                    return null;
                }
                // Items of any other type are logged and get no style.
                var stepItem = item as StepItemModel;
                if (stepItem == null)
                {
                    Common.LogFile.LogErr("流程图工步编辑stepItem为null");
                    return null;
                }

                var stepType = stepItem.StepType;
                Style defaultStyle = null;
                // CCChg through MCMR share NormalStepItemStyle. Pause, Cycle, SubStep and END each
                // have their own style, and Ctrl, AuxCtrl, BmsCtrl and both EndCtrlPanel types
                // share CtrlStepItemStyle.
                switch (stepType)
                {
                    case Common.StepType.type.CCChg:
                        // FindResource throws when the key cannot be found. The catch below logs
                        // that and returns null, so one bad key leaves that item with the default
                        // style instead of breaking the whole list.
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
                    case Common.StepType.type.Ctrl:
                        defaultStyle = (Style)itemsContiner.FindResource("CtrlStepItemStyle");
                        break;
                    case Common.StepType.type.EndCtrlPanel1:
                        defaultStyle = (Style)itemsContiner.FindResource("CtrlStepItemStyle");
                        break;
                    case Common.StepType.type.AuxCtrl:
                        defaultStyle = (Style)itemsContiner.FindResource("CtrlStepItemStyle");
                        break;
                    case Common.StepType.type.SubStep:
                        defaultStyle = (Style)itemsContiner.FindResource("SubStepStepItemStyle");
                        break;
                    case Common.StepType.type.EndCtrlPanel2:
                        defaultStyle = (Style)itemsContiner.FindResource("CtrlStepItemStyle");
                        break;
                    case Common.StepType.type.BmsCtrl:
                        defaultStyle = (Style)itemsContiner.FindResource("CtrlStepItemStyle");
                        break;
                    case Common.StepType.type.END:
                        defaultStyle = (Style)itemsContiner.FindResource("EndStepItemStyle");
                        break;
                  
                    case Common.StepType.type.Normal:
                        // A Normal step gets IfStepItemStyle only when it is an If item, and
                        // otherwise returns null.
                        if (stepItem.IsIfItem)
                        {
                            defaultStyle = (Style)itemsContiner.FindResource("IfStepItemStyle");
                        }
                        break;
                    // Step types without a case of their own end here and return null.
                    default:
                        break;
                }
                return defaultStyle;
            }
            catch (Exception ex)
            {
                // Logged and not rethrown, so a failure during selection only costs this item its
                // style.
                Common.LogFile.LogErr(ex.ToString());
                return null;
            }


        }

        #endregion
    }
}
