/*
 * Models one 9-series step row, or an IF-condition row, for the step editor and its flow chart. Up
 * to three step parameters, one cutoff condition and the IF comparison are held as value objects
 * whose text forms are exposed for editing. SetDisplayString turns them into the StepParam and
 * AbortParam summaries, so it must run again after they change. DeepClone copies a step, giving
 * the copy its own value objects, while list properties other than OtherLimits stay shared.
 */
using Common;
using PropertyChanged;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using WpfCommon.Models.Step;

namespace WpfCommon.Models.Step9
{
    /// <summary>
    /// 9系列工步编辑器中的一个工步(或 IF 条件行). PropertyChanged 由 PropertyChanged.Fody 在编译时加入
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class StepItemModel9s
    {
        public StepItemModel9s(StepType.type stepType, bool isIf = false)
        {
            // Step type and IF flag are fixed here, since their setters are private.
            this.StepType = stepType;
            this.IsIfItem = isIf;
        }

        /// <summary>
        /// 标称容量(基本单位), 倍率值的显示用
        /// </summary>
        public string MultiCap = string.Empty;

        public bool IsSelected { get; set; }
        public int Index { get; set; }
        public StepType.type StepType { get; private set; }
        public bool IsShowDetail { get; set; }

        /// <summary>
        /// 工步参数与截止条件的显示文字, 由 SetDisplayString 生成
        /// </summary>
        public string StepParam { get; private set; } = string.Empty;
        public string AbortParam { get; private set; } = string.Empty;
        public string StepErrorInfo { get; set; }

        public List<StepValueItem.Type> StepParamList1 { get; set; } = new List<StepValueItem.Type>();
        public List<StepValueItem.Type> StepParamList2 { get; set; } = new List<StepValueItem.Type>();
        public List<StepValueItem.Type> StepParamList3 { get; set; } = new List<StepValueItem.Type>();
        public StepValueItem.Type StepParamType1 { get; set; }
        public StepValueItem.Type StepParamType2 { get; set; }
        public StepValueItem.Type StepParamType3 { get; set; }
        public StepValueItem StepParamValueBase1 { get; set; }
        public StepValueItem StepParamValueBase2 { get; set; }
        public StepValueItem StepParamValueBase3 { get; set; }

        /// <summary>
        /// 参数值的文字; 设置时没有值对象则按所选类型新建
        /// </summary>
        public string StepParamValue1
        {
            get => StepParamValueBase1?.ValueStr ?? string.Empty;
            // An existing value object is kept and only its Value changes, so switching
            // StepParamType1 later does not retype it; SetValue uses the type only when it creates
            // a new object.
            set => StepParamValueBase1 = SetValue(StepParamValueBase1, StepParamType1, value);
        }

        public string StepParamValue2
        {
            get => StepParamValueBase2?.ValueStr ?? string.Empty;
            set => StepParamValueBase2 = SetValue(StepParamValueBase2, StepParamType2, value);
        }

        public string StepParamValue3
        {
            get => StepParamValueBase3?.ValueStr ?? string.Empty;
            set => StepParamValueBase3 = SetValue(StepParamValueBase3, StepParamType3, value);
        }

        public List<CutoffValueItem.Type> AbortParamList { get; set; } = new List<CutoffValueItem.Type>();
        public CutoffValueItem.Type AbortParamType { get; set; }
        public CutoffValueItem AbortParamValueBase { get; set; }

        public List<OtherParamItem> OtherLimits { get; set; } = new List<OtherParamItem>();
        /// <summary>
        /// AuxIdList and the IF lists below start as null, unlike the parameter lists above.
        /// </summary>
        public List<string> AuxIdList { get; set; }

        /// <summary>
        /// IF 条件: 所属工步、工步下的各 IF 行、与本行串联的子条件
        /// </summary>
        public bool IsIfItem { get; private set; }
        public StepItemModel9s ParentItem { get; set; }
        public List<StepItemModel9s> IfItems { get; set; }
        public List<StepItemModel9s> ListChlidIfCnd { get; set; }
        public ObservableCollection<IfCompareType9sModel> ComparedParamList { get; set; }
        public IfCompareType9sModel ComparedParamType { get; set; }
        public CompareBase.compareType ComparedType { get; set; }
        public CutoffValueItem ComparedValueBase { get; set; }
        /// <summary>
        /// 满足条件后的动作; 为空时跳转到 GotoStepIndex
        /// </summary>
        public CutoffValueItem.Action? ExecuteType { get; set; }
        public string GotoStepIndex { get; set; }

        /// <summary>
        /// 流程图中的位置与记录列宽
        /// </summary>
        public Rect Area { get; set; }
        public double RecordWidth { get; set; }
        public double RecordWidthActual { get; set; }
        /// <summary>
        /// 箭头线的宽, 箭头路径(相对 Area)与画布上的箭头路径
        /// </summary>
        public double ArrowLineWidth { get; set; }
        public List<Point> ArrowPosints { get; set; }
        public List<Point> FlowChartCanvasArrowPosints { get; set; }

        /// <summary>
        /// 画布上的箭头点换成相对 Area 的箭头路径
        /// </summary>
        public void FlowChartCanvasArrowPosintsConvertArrowPosints()
        {
            // Subtracts Area's top-left corner from each canvas point; e.g. (120, 80) with Area at
            // (100, 50) becomes (20, 30). A null list gives an empty path.
            ArrowPosints = (FlowChartCanvasArrowPosints ?? new List<Point>()).Select(p => new Point(p.X - Area.X, p.Y - Area.Y)).ToList();
        }

        /// <summary>
        /// 复制工步: 参数值、截止条件与其它参数各自复制, 不带所属的 IF 行
        /// </summary>
        public StepItemModel9s DeepClone()
        {
            // MemberwiseClone copies every property, including ParentItem, Area and the list
            // references, before the value objects are replaced with their own copies.
            var step = (StepItemModel9s)MemberwiseClone();
            // IF rows are not carried over, so the copy has none until some are attached.
            step.IfItems = null;
            step.StepParamValueBase1 = StepParamValueBase1?.Clone();
            step.StepParamValueBase2 = StepParamValueBase2?.Clone();
            step.StepParamValueBase3 = StepParamValueBase3?.Clone();
            step.AbortParamValueBase = AbortParamValueBase?.Clone();
            step.ComparedValueBase = ComparedValueBase?.Clone();
            // Each limit is rebuilt with the same type and value, so editing the copy's limits
            // leaves the original unchanged.
            step.OtherLimits = OtherLimits.Select(item => new OtherParamItem { ParamType = item.ParamType, Value = item.Value }).ToList();
            return step;
        }

        private static StepValueItem SetValue(StepValueItem item, StepValueItem.Type t, string value)
        {
            if (item == null)
            {
                // The type is used only here, when no value object exists yet.
                item = new StepValueItem(t);
            }
            item.Value = value;
            return item;
        }

        private static string ValueText(CutoffValueItem item, CompareBase.compareType op)
        {
            // Gives the operator text, a space, then the item's ValueStr; with a null item only
            // the operator text and the space remain.
            return CompareBase.Text(op) + " " + (item == null ? string.Empty : item.ValueStr);
        }

        /// <summary>
        /// 生成工步参数(IF 行为条件)与截止条件的显示文字
        /// </summary>
        public void SetDisplayString()
        {
            if (IsIfItem)
            {
                // An IF row shows the compared parameter, the operator and the value, and has no
                // cutoff text; with no parameter chosen, both texts are empty.
                StepParam = ComparedParamType == null ? string.Empty : ComparedParamType + " " + ValueText(ComparedValueBase, ComparedType);
                AbortParam = string.Empty;
                return;
            }
            // Slots without value text are skipped and the rest are joined with "; ", so values
            // set only in slots 1 and 3 give two entries with no empty gap.
            StepParam = string.Join("; ", new[] { StepParamValueBase1, StepParamValueBase2, StepParamValueBase3 }
                .Where(item => item != null && !string.IsNullOrWhiteSpace(item.ValueStr))
                .Select(item => item.T + " " + item.ValueStr));
            // The cutoff text uses the operator stored on the cutoff value itself, not a separate
            // property.
            AbortParam = AbortParamValueBase == null ? string.Empty
                : CutoffValueItem.Text(AbortParamType) + " " + ValueText(AbortParamValueBase, AbortParamValueBase.Operator);
        }
    }
}
