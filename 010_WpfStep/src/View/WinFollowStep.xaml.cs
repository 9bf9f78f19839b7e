/*
 * Edits a follow-step configuration in a popup window that binds to itself as its DataContext. The
 * constructor fills the follow-type, signal-type and signal-name choice lists, then copies an
 * existing FollowStep into per-quantity string properties. Selection setters chain into handlers
 * that reset which panels show, which input types the text boxes accept, the hint texts and the
 * signal units. On OK, CheckParam validates the fields for the selected follow type, and
 * GetFollowData builds a new FollowStep with initial values and limits converted to base units,
 * which the FollowStep property then returns. The handlers touch named XAML controls, so
 * InitializeComponent must run before any selection is set.
 */
using Common;
using Common.Resource;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using WpfCommon;
using WpfControl.Controls;
using WpfControl.Utils;

namespace WpfStep.View
{
    /// <summary>
    /// 跟随工况弹出窗口
    /// </summary>
    public partial class WinFollowStep : WindowPopup, INotifyPropertyChanged
    {
        /// <summary>
        /// Starts as the step passed to the constructor and is replaced by a newly built instance
        /// only when GetFollowData succeeds; the FollowStep property exposes whichever is current,
        /// so after Cancel the caller gets back the original reference.
        /// </summary>
        private FollowStep _followStep;
        /// <summary>
        /// Backing fields for the bound properties below; each setter returns early on an equal
        /// value, so PropertyChanged and any chained handler run only on a real change.
        /// </summary>
        private bool isReadOnly0;
        private WinStartType startType0;
        private ObservableCollection<FollowStep.FollowType> followTypeList0;
        private FollowStep.FollowType selectFollowType0;
        private ObservableCollection<FollowStep.SignalType> signalTypeList0;
        private FollowStep.SignalType selectSignalType0;
        /// <summary>
        /// Each quantity keeps its own signal, unit, range and initial value, so switching follow
        /// type keeps what was typed for the others; only the set matching the chosen type is
        /// validated and saved.
        /// </summary>
        private string selectCurrSignal0;
        private string selectPowSignal0;
        private string selectVoltSignal0;
        private string currSignalUnit0;
        private string currOutputMax0;
        private string currOutputMin0;
        private string currInitValue0;
        private string powSignalUnit0;
        private string powOutputMax0;
        private string powOutputMin0;
        private string powInitValue0;
        private string voltSignalUnit0;
        private string voltOutputMax0;
        private string voltOutputMin0;
        private string voltInitValue0;
        /// <summary>
        /// The cutoff fields are shared by all follow types and are stored into whichever item owns
        /// the cutoff for the chosen type.
        /// </summary>
        private string limitVolt0;
        private string limitCurr0;
        private string cutOff0;
        private string cutoffDeviation0;
        private string cutOffUnit0;
        /// <summary>
        /// The visibility flags are recomputed together by RefreshDisplay from SelectFollowType, so
        /// a value set elsewhere is overwritten at the next follow-type change.
        /// </summary>
        private bool currVisible0;
        private bool powVisible0;
        private bool voltVisible0;
        private bool currCutoffVisible0;
        private bool voltCutoffVisible0;
        private string tipCutOff0;
        private string tipCutoffDeviation0;
        private string tipCurrInit0;
        private string tipPowInit0;
        private string tipVoltInit0;

        public FollowStep FollowStep
        {
            get { return _followStep; }
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadOnly { get => isReadOnly0; set { if (isReadOnly0 == value) return; isReadOnly0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 启动类型
        /// </summary>
        public WinStartType StartType { get => startType0; set { if (startType0 == value) return; startType0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 跟随类型列表
        /// </summary>
        public ObservableCollection<FollowStep.FollowType> FollowTypeList { get => followTypeList0; set { if (object.Equals(FollowTypeList, value)) return; followTypeList0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 选择的跟随类型
        /// </summary>
        public FollowStep.FollowType SelectFollowType { get => selectFollowType0; set { if (selectFollowType0 == value) return; selectFollowType0 = value; OnFollowTypeChanged(); OnPropertyChanged(); } }

        /// <summary>
        /// 信号类型列表
        /// </summary>
        public ObservableCollection<FollowStep.SignalType> SignalTypeList { get => signalTypeList0; set { if (object.Equals(SignalTypeList, value)) return; signalTypeList0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 选择的信号类型
        /// </summary>
        public FollowStep.SignalType SelectSignalType { get => selectSignalType0; set { if (selectSignalType0 == value) return; selectSignalType0 = value; OnSignalTypeChanged(); OnPropertyChanged(); } }

        /// <summary>
        /// 跟随信号列表
        /// </summary>
        public ObservableCollection<string> SignalList { get => signalList0; set { if (object.Equals(SignalList, value)) return; signalList0 = value; OnPropertyChanged(); } }
        /// <summary>
        /// Created up front so Init can add names straight into it; replacing the whole collection
        /// through SignalList raises the property notification, while Add relies on the
        /// collection's own change events.
        /// </summary>
        private ObservableCollection<string> signalList0 = new ObservableCollection<string>();

        /// <summary>
        /// 选择的跟随电流
        /// </summary>
        public string SelectCurrSignal { get => selectCurrSignal0; set { if (string.Equals(selectCurrSignal0, value)) return; selectCurrSignal0 = value; OnSignalChanged(); OnPropertyChanged(); } }

        /// <summary>
        /// 选择的跟随功率
        /// </summary>
        public string SelectPowSignal { get => selectPowSignal0; set { if (string.Equals(selectPowSignal0, value)) return; selectPowSignal0 = value; OnSignalChanged(); OnPropertyChanged(); } }

        /// <summary>
        /// 选择的跟随电压
        /// </summary>
        public string SelectVoltSignal { get => selectVoltSignal0; set { if (string.Equals(selectVoltSignal0, value)) return; selectVoltSignal0 = value; OnSignalChanged(); OnPropertyChanged(); } }

        /// <summary>
        /// 电流信号单位
        /// </summary>
        public string CurrSignalUnit { get => currSignalUnit0; set { if (string.Equals(currSignalUnit0, value)) return; currSignalUnit0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 电流输出最大值
        /// </summary>
        public string CurrOutputMax { get => currOutputMax0; set { if (string.Equals(currOutputMax0, value)) return; currOutputMax0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 电流输出最小值
        /// </summary>
        public string CurrOutputMin { get => currOutputMin0; set { if (string.Equals(currOutputMin0, value)) return; currOutputMin0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 电流初始值
        /// </summary>
        public string CurrInitValue { get => currInitValue0; set { if (string.Equals(currInitValue0, value)) return; currInitValue0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 功率信号单位
        /// </summary>
        public string PowSignalUnit { get => powSignalUnit0; set { if (string.Equals(powSignalUnit0, value)) return; powSignalUnit0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 功率输出最大值
        /// </summary>
        public string PowOutputMax { get => powOutputMax0; set { if (string.Equals(powOutputMax0, value)) return; powOutputMax0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 功率输出最小值 
        /// </summary>
        public string PowOutputMin { get => powOutputMin0; set { if (string.Equals(powOutputMin0, value)) return; powOutputMin0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 功率初始值
        /// </summary>
        public string PowInitValue { get => powInitValue0; set { if (string.Equals(powInitValue0, value)) return; powInitValue0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 电压信号单位
        /// </summary>
        public string VoltSignalUnit { get => voltSignalUnit0; set { if (string.Equals(voltSignalUnit0, value)) return; voltSignalUnit0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 电压输出最大值
        /// </summary>
        public string VoltOutputMax { get => voltOutputMax0; set { if (string.Equals(voltOutputMax0, value)) return; voltOutputMax0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 电压输出最小值
        /// </summary>
        public string VoltOutputMin { get => voltOutputMin0; set { if (string.Equals(VoltOutputMin, value)) return; voltOutputMin0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 电压初始值
        /// </summary>
        public string VoltInitValue { get => voltInitValue0; set { if (string.Equals(voltInitValue0, value)) return; voltInitValue0 = value; OnPropertyChanged(); } }


        /// <summary>
        /// 限制时间
        /// </summary>
        public string LimitTime
        {
            // An empty backing field is shown as a formatted zero in hour-minute-second form, so
            // readers of this getter get that text rather than the empty backing value.
            get
            {
                if (string.IsNullOrEmpty(_limitTime))
                {
                    //默认显示h:m:s的时间
                    return SystemUnit.ToDisplayValueStr(0, Unit.UnitIndex.eHourMinSecond, 0, true);
                }
                return _limitTime;
            }

            set
            {
                // Identical text is ignored, so writing back the already normalised value ends
                // here without another notification.
                if (string.Equals(_limitTime, value))
                    return;

                //检验输入时间的合法性. 只允许时分秒的的输入, 和当前显示单位有关
                long limitTime = SystemUnit.GetTimeFromDispaly(value, Unit.UnitIndex.eHourMinSecond);

                // A parsed time of zero clears the field, which the getter then shows as the
                // formatted zero; any nonzero time is reformatted by SetTimeDispaly, so the bound
                // box shows the normalised text rather than what was typed.
                if (limitTime == 0)
                {
                    _limitTime = string.Empty;
                    OnPropertyChanged();
                }
                else
                {
                    _limitTime = SystemUnit.SetTimeDispaly(limitTime, true, true);
                    OnPropertyChanged();
                }
            }
        }
        /// <summary>
        /// Empty means no limit time was entered; the getter masks this with a formatted zero.
        /// </summary>
        private string _limitTime = string.Empty; //默认空, 代表无显示

        /// <summary>
        /// 限制电压为动态数据
        /// </summary>
        public string LimitVolt { get => limitVolt0; set { if (string.Equals(limitVolt0, value)) return; limitVolt0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 限制电流为动态数据
        /// </summary>
        public string LimitCurr { get => limitCurr0; set { if (string.Equals(limitCurr0, value)) return; limitCurr0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 截止范围下限
        /// </summary>
        public string CutOff { get => cutOff0; set { if (string.Equals(cutOff0, value)) return; cutOff0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 截止范围上限
        /// </summary>
        public string CutoffDeviation { get => cutoffDeviation0; set { if (string.Equals(cutoffDeviation0, value)) return; cutoffDeviation0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 停止值单位
        /// </summary>
        public string CutOffUnit { get => cutOffUnit0; set { if (string.Equals(cutOffUnit0, value)) return; cutOffUnit0 = value; OnPropertyChanged(); } }

        /// <summary>
        /// 电流输出界面显示可见
        /// </summary>
        public bool CurrVisible
        {
            get { return currVisible0; }
            set
            {
                if (currVisible0 == value)
                    return;

                currVisible0 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 功率输出界面显示可见
        /// </summary>
        public bool PowVisible
        {
            get { return powVisible0; }
            set
            {
                if (powVisible0 == value)
                    return;

                powVisible0 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 电压输出界面显示可见
        /// </summary>
        public bool VoltVisible
        {
            get { return voltVisible0; }
            set
            {
                if (voltVisible0 == value)
                    return;

                voltVisible0 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 电流停止值界面显示可见
        /// </summary>
        public bool CurrCutoffVisible
        {
            get { return currCutoffVisible0; }
            set
            {
                if (currCutoffVisible0 == value)
                    return;

                currCutoffVisible0 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 电压停止值界面显示可见
        /// </summary>
        public bool VoltCutoffVisible
        {
            get { return voltCutoffVisible0; }
            set
            {
                if (voltCutoffVisible0 == value)
                    return;

                voltCutoffVisible0 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 截止范围单位
        /// </summary>
        public string TipCutOff
        {
            get { return tipCutOff0; }
            set
            {
                if (string.Equals(tipCutOff0, value))
                    return;

                tipCutOff0 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 截止范围上限
        /// </summary>
        public string TipCutoffDeviation
        {
            get { return tipCutoffDeviation0; }
            set
            {
                if (string.Equals(tipCutoffDeviation0, value))
                    return;

                tipCutoffDeviation0 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 电流初始值范围提示
        /// </summary>
        public string TipCurrInit
        {
            get { return tipCurrInit0; }
            set
            {
                if (string.Equals(tipCurrInit0, value))
                    return;

                tipCurrInit0 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 功率初始值范围提示
        /// </summary>
        public string TipPowInit
        {
            get { return tipPowInit0; }
            set
            {
                if (string.Equals(tipPowInit0, value))
                    return;

                tipPowInit0 = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// 电压初始值范围提示
        /// </summary>
        public string TipVoltInit
        {
            get { return tipVoltInit0; }
            set
            {
                if (string.Equals(tipVoltInit0, value))
                    return;

                tipVoltInit0 = value;
                OnPropertyChanged();
            }
        }


        /// <summary>
        /// Dbc解析的数据
        /// </summary>
        public List<DBC> ListDbc { get => _listDbc; set { if (object.Equals(ListDbc, value)) return; _listDbc = value; OnPropertyChanged(); } }
        private List<DBC> _listDbc = new List<DBC>();


        public SMBUS Smbus { get => _smbus; set { if (object.Equals(_smbus, value)) return; _smbus = value; OnPropertyChanged(); } }
        private SMBUS _smbus = new SMBUS();

        /// <summary>
        /// Init must run before InitData so the choice lists and default selections exist when the
        /// stored step's selections are applied; DataContext is assigned last, so the bindings see
        /// the loaded values when they attach.
        /// </summary>
        public WinFollowStep(FollowStep followStep)
        {
            InitializeComponent();
            _followStep = followStep;
            Init();
            InitData(followStep);
            //指定该窗口的数据绑定关系的绑定目标（源对象）
            this.DataContext = this;
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            // Selecting the first entry goes through the setter, which runs OnFollowTypeChanged
            // and so already sets visibility, input types and hint texts for the default type.
            FollowTypeList = new ObservableCollection<FollowStep.FollowType>(FollowStep.DefaultFollowType.ToList());
            if (FollowTypeList.Count > 0)
            {
                SelectFollowType = FollowTypeList.First();
            }

            SignalTypeList = new ObservableCollection<FollowStep.SignalType>(FollowStep.DefaultSignalType.ToList());
            if (SignalTypeList.Count > 0)
            {
                // This assignment runs OnSignalTypeChanged, setting the text box input types for
                // the first signal type.
                SelectSignalType = SignalTypeList.First();
            }

            // Signals with Read or Write access from ListDbc are listed, followed by readable bit
            // registers from Smbus; the names come from whatever those two objects hold when Init
            // runs.
            List<DBC.ReadWrite> lstReadWrite = new List<DBC.ReadWrite>();
            lstReadWrite.Add(DBC.ReadWrite.Read);
            lstReadWrite.Add(DBC.ReadWrite.Write);
            List<string> strLstDbc = Grouping.GetAllSignalIfStr(ListDbc, lstReadWrite);

            List<string> strLstSmb = Grouping.GetAllBitRegisterIfStr(Smbus, new List<SMBUS.RwType> { SMBUS.RwType.Read });
            // Register names are appended after the signal names, and the merged list is copied
            // item by item into SignalList.
            strLstDbc.AddRange(strLstSmb);
            foreach (var item in strLstDbc)
            {
                SignalList.Add(item);
            }

            // All three selections start at the first name; each assignment runs OnSignalChanged,
            // which looks up all three units again, so the units end up matching that first
            // signal. With an empty list the selections stay null and no unit is looked up here.
            if (SignalList.Count > 0)
            {
                SelectCurrSignal = SignalList.First();
                SelectPowSignal = SignalList.First();
                SelectVoltSignal = SignalList.First();
            }
        }

        /// <summary>
        /// 初始化电流,功率或电压控件的值
        /// </summary>
        private void InitData(FollowStep followStep)
        {
            // The first RefreshDisplay makes visibility match the default type even when no step
            // is passed in and the method returns early.
            RefreshDisplay();

            if (followStep == null)
                return;

            // These setters run the change handlers, so input types and hints follow the stored
            // types before any values are copied.
            SelectFollowType = followStep.FolType;
            SelectSignalType = followStep.SigType;

            string sigStr = string.Empty;

            // Only the item matching the stored type is read; if that item is null the fields keep
            // their Init defaults and sigStr stays empty.
            if (followStep.FolType == FollowStep.FollowType.CurrFollow)//电流跟随
            {
                if (followStep.CurrFollow != null)
                {
                    // The signal is set before its unit because setting the signal runs
                    // OnSignalChanged, which overwrites all three units with looked-up values; the
                    // stored unit assigned next therefore wins for this quantity.
                    SelectCurrSignal = followStep.CurrFollow.SigName;

                    CurrSignalUnit = followStep.CurrFollow.SigUnit;
                    CurrOutputMax = followStep.CurrFollow.OutputMax;
                    CurrOutputMin = followStep.CurrFollow.OutputMin;

                    // Initial values are held in base units in the step and converted for display
                    // here; GetFollowData converts them back with ToBaseValueStr using the same
                    // unit index.
                    CurrInitValue = SystemUnit.ToDisplayValue(followStep.CurrFollow.InitialValue, Unit.UnitIndex.A).ToString();

                    // Current and power following carry a voltage limit, while voltage following
                    // and the combined mode carry a current limit.
                    LimitVolt = SystemUnit.ToDisplayValue(followStep.LimitVolt, Unit.UnitIndex.V).ToString();

                    CutOff = followStep.CurrFollow.Cutoff;
                    CutoffDeviation = followStep.CurrFollow.CutoffDeviation;

                    sigStr = Resource.CurrSignal;
                }
            }
            else if (followStep.FolType == FollowStep.FollowType.PowerFollow)//功率跟随
            {
                if (followStep.PowerFollow != null)
                {
                    // As for current, the signal goes first so the stored unit overrides the
                    // looked-up one.
                    SelectPowSignal = followStep.PowerFollow.SigName;

                    PowSignalUnit = followStep.PowerFollow.SigUnit;
                    PowOutputMax = followStep.PowerFollow.OutputMax;
                    PowOutputMin = followStep.PowerFollow.OutputMin;

                    PowInitValue = SystemUnit.ToDisplayValue(followStep.PowerFollow.InitialValue, Unit.UnitIndex.W).ToString();

                    LimitVolt = SystemUnit.ToDisplayValue(followStep.LimitVolt, Unit.UnitIndex.V).ToString();

                    CutOff = followStep.PowerFollow.Cutoff;
                    CutoffDeviation = followStep.PowerFollow.CutoffDeviation;

                    sigStr = Resource.PowerSignal;
                }
            }
            else if (followStep.FolType == FollowStep.FollowType.VoltFollow)//电压跟随
            {
                if (followStep.VoltFollow != null)
                {
                    // Signal first, then the stored unit, for the same reason as in the current
                    // branch.
                    SelectVoltSignal = followStep.VoltFollow.SigName;

                    VoltSignalUnit = followStep.VoltFollow.SigUnit;
                    VoltOutputMax = followStep.VoltFollow.OutputMax;
                    VoltOutputMin = followStep.VoltFollow.OutputMin;

                    VoltInitValue = SystemUnit.ToDisplayValue(followStep.VoltFollow.InitialValue, Unit.UnitIndex.V).ToString();

                    LimitCurr = SystemUnit.ToDisplayValue(followStep.LimitCurr, Unit.UnitIndex.A).ToString();

                    CutOff = followStep.VoltFollow.Cutoff;
                    CutoffDeviation = followStep.VoltFollow.CutoffDeviation;

                    sigStr = Resource.VoltSignal;
                }
            }
            else if (followStep.FolType == FollowStep.FollowType.VoltCurr)//电压电流跟随
            {
                // Both the current and the voltage items are loaded; the cutoff values come only
                // from the voltage item, matching GetFollowData, which stores empty cutoffs on the
                // current item.
                if (followStep.CurrFollow != null)
                {
                    SelectCurrSignal = followStep.CurrFollow.SigName;

                    CurrSignalUnit = followStep.CurrFollow.SigUnit;
                    CurrOutputMax = followStep.CurrFollow.OutputMax;
                    CurrOutputMin = followStep.CurrFollow.OutputMin;

                    CurrInitValue = SystemUnit.ToDisplayValue(followStep.CurrFollow.InitialValue, Unit.UnitIndex.A).ToString();
                }

                if (followStep.VoltFollow != null)
                {
                    // Signal before unit here too, so the stored voltage unit survives the lookup
                    // that the signal setter triggers.
                    SelectVoltSignal = followStep.VoltFollow.SigName;

                    VoltSignalUnit = followStep.VoltFollow.SigUnit;
                    VoltOutputMax = followStep.VoltFollow.OutputMax;
                    VoltOutputMin = followStep.VoltFollow.OutputMin;

                    VoltInitValue = SystemUnit.ToDisplayValue(followStep.VoltFollow.InitialValue, Unit.UnitIndex.V).ToString();

                    CutOff = followStep.VoltFollow.Cutoff;
                    CutoffDeviation = followStep.VoltFollow.CutoffDeviation;
                }

                // The current limit is read whether or not either item was present.
                LimitCurr = SystemUnit.ToDisplayValue(followStep.LimitCurr, Unit.UnitIndex.A).ToString();

                // Hints for the combined mode name the voltage signal, as its cutoff belongs to
                // the voltage item.
                sigStr = Resource.VoltSignal;
            }

            // The stored time is the millisecond count written by GetFollowData. It is read back
            // as milliseconds and formatted as h:m:s, and the LimitTime setter then normalises
            // it again.
            if (!string.IsNullOrWhiteSpace(followStep.LimitTime))
            {
                //将底层时间换算成h:m:s格式显示
                long limitTime = SystemUnit.GetTimeFromDispaly(followStep.LimitTime, Unit.UnitIndex.ms);
                LimitTime = SystemUnit.SetTimeDispaly(limitTime, true, true);
            }
            else
            {
                LimitTime = string.Empty;
            }

            // The hint texts name the quantity picked above; when the matching item was null,
            // sigStr is empty and the hint starts with the colon.
            TipCutOff = string.Format("{0}:{1}", sigStr, Resource.SignalIsFloat);
            TipCutoffDeviation = string.Format("{0}:{1}", sigStr, Resource.SignalRange);

            // Only the Signal type gets the sign hint on the initial values; in VoltCurr the
            // voltage hint is left as OnSignalTypeChanged set it, which is cleared.
            if (followStep.SigType == FollowStep.SignalType.Signal)
            {
                TipCurrInit = Resource.PositiveChgNegativeDChg;
                TipPowInit = Resource.PositiveChgNegativeDChg;
                if (followStep.FolType != FollowStep.FollowType.VoltCurr)
                {
                    TipVoltInit = Resource.PositiveChgNegativeDChg;
                }
            }

            // Repeats the visibility pass after all values are loaded; the result depends only on
            // SelectFollowType.
            RefreshDisplay();

        }

        /// <summary>
        /// 根据当前选择的模式刷新界面显示
        /// </summary>
        private void RefreshDisplay()
        {
            // CurrFollow shows the current panel, PowerFollow the power panel, VoltFollow the
            // voltage panel, and VoltCurr both current and voltage; any other value hides all
            // three.
            bool currVisible = false;
            bool voltVisible = false;
            bool powVisible = false;

            if (SelectFollowType == FollowStep.FollowType.CurrFollow || SelectFollowType == FollowStep.FollowType.VoltCurr)
            { //电流跟随
                currVisible = true;
            }
            if (SelectFollowType == FollowStep.FollowType.PowerFollow)
            {//功率跟随
                powVisible = true;
            }

            if (SelectFollowType == FollowStep.FollowType.VoltFollow || SelectFollowType == FollowStep.FollowType.VoltCurr)
            {//电压跟随
                voltVisible = true;
            }


            CurrVisible = currVisible;
            PowVisible = powVisible;
            VoltVisible = voltVisible;


            // The cutoff panels are crossed over: current and power following show the voltage
            // cutoff panel, while voltage and combined following show the current cutoff panel.
            bool voltCutoffVisible = false;
            bool currCutoffVisible = false;

            if (SelectFollowType == FollowStep.FollowType.CurrFollow || SelectFollowType == FollowStep.FollowType.PowerFollow)
            { //电流跟随或功率跟随
                voltCutoffVisible = true;
            }
            if (SelectFollowType == FollowStep.FollowType.VoltFollow || SelectFollowType == FollowStep.FollowType.VoltCurr)
            { //电压跟随
                currCutoffVisible = true;
            }

            CurrCutoffVisible = currCutoffVisible;
            VoltCutoffVisible = voltCutoffVisible;

            // The cutoff unit follows the followed quantity: A, W, V, and V again for VoltCurr,
            // where the cutoff is stored on the voltage item; an unlisted type leaves it empty.
            string cutOffUnit = string.Empty;

            if (SelectFollowType == FollowStep.FollowType.CurrFollow)
            {
                cutOffUnit = "A";
            }
            else if (SelectFollowType == FollowStep.FollowType.PowerFollow)
            {
                cutOffUnit = "W";
            }
            else if (SelectFollowType == FollowStep.FollowType.VoltFollow)
            {
                cutOffUnit = "V";
            }
            else if (SelectFollowType == FollowStep.FollowType.VoltCurr)
            {
                cutOffUnit = "V";
            }
            CutOffUnit = cutOffUnit;

        }

        /// <summary>
        /// 电流，功率可输入值提示
        /// </summary>
        private void OnFollowTypeChanged()
        {
            // OnSignalTypeChanged is re-run because the voltage initial-value input type depends
            // on the follow type as well as the signal type.
            RefreshDisplay();
            OnSignalTypeChanged();

            // Uses the same hint format as InitData; an unlisted type leaves the name empty, so
            // both hints start with the colon.
            string str = string.Empty;
            switch (SelectFollowType)
            {
                case FollowStep.FollowType.CurrFollow:
                    str = Resource.CurrSignal;
                    break;
                case FollowStep.FollowType.PowerFollow:
                    str = Resource.PowerSignal;
                    break;
                case FollowStep.FollowType.VoltFollow:
                    str = Resource.VoltSignal;
                    break;
                case FollowStep.FollowType.VoltCurr:
                    str = Resource.VoltSignal;
                    break;
                default:
                    break;
            }
            TipCutOff = string.Format("{0}:{1}", str, Resource.SignalIsFloat);
            TipCutoffDeviation = string.Format("{0}:{1}", str, Resource.SignalRange);
        }


        private void OnSignalTypeChanged()
        {
            // Reads both current selections, so it gives the same result whether called from the
            // signal-type setter or through the follow-type change. Signal allows signed integers
            // in the output and initial-value boxes; every other signal type restricts them all to
            // PositiveInt and clears all three hints.
            FollowStep.SignalType signalType = SelectSignalType;
            FollowStep.FollowType followType = SelectFollowType;

            //电流和功率只有伏特值调节才需要输入提示
            if (signalType == FollowStep.SignalType.Signal)
            {
                txtCurrOutputMin.TextInputType = LimitTextBox.InputType.Int;
                txtCurrOutputMax.TextInputType = LimitTextBox.InputType.Int;
                txtCurrInit.TextInputType = LimitTextBox.InputType.Int;
                txtVoltOutputMin.TextInputType = LimitTextBox.InputType.Int;
                txtVoltOutputMax.TextInputType = LimitTextBox.InputType.Int;
                //电压电流跟随,电压输出初始值不允许输入负数
                if (followType == FollowStep.FollowType.VoltCurr)
                {
                    // The combined mode keeps the voltage initial value non-negative even for
                    // Signal, so its sign hint is cleared.
                    txtVoltInit.TextInputType = LimitTextBox.InputType.PositiveInt;
                    TipVoltInit = null;
                }
                else
                {
                    txtVoltInit.TextInputType = LimitTextBox.InputType.Int;
                    TipVoltInit = Resource.PositiveChgNegativeDChg;
                }

                txtPowOutputMin.TextInputType = LimitTextBox.InputType.Int;
                txtPowOutputMax.TextInputType = LimitTextBox.InputType.Int;
                txtPowInit.TextInputType = LimitTextBox.InputType.Int;

                TipCurrInit = Resource.PositiveChgNegativeDChg;
                TipPowInit = Resource.PositiveChgNegativeDChg;
            }
            else
            {
                txtCurrOutputMin.TextInputType = LimitTextBox.InputType.PositiveInt;
                txtCurrOutputMax.TextInputType = LimitTextBox.InputType.PositiveInt;
                txtCurrInit.TextInputType = LimitTextBox.InputType.PositiveInt;
                txtVoltOutputMin.TextInputType = LimitTextBox.InputType.PositiveInt;
                txtVoltOutputMax.TextInputType = LimitTextBox.InputType.PositiveInt;
                txtVoltInit.TextInputType = LimitTextBox.InputType.PositiveInt;
                txtPowOutputMin.TextInputType = LimitTextBox.InputType.PositiveInt;
                txtPowOutputMax.TextInputType = LimitTextBox.InputType.PositiveInt;
                txtPowInit.TextInputType = LimitTextBox.InputType.PositiveInt;

                TipCurrInit = null;
                TipPowInit = null;
                TipVoltInit = null;
            }
        }


        private void OnSignalChanged()
        {
            // All three units are refreshed whichever selection changed, each through a new
            // Grouping instance, so any unit loaded from the stored step is overwritten by the
            // lookup for its current signal.
            CurrSignalUnit = Grouping.GetUnit(SelectCurrSignal, ListDbc, Smbus, new Grouping());
            PowSignalUnit = Grouping.GetUnit(SelectPowSignal, ListDbc, Smbus, new Grouping());
            VoltSignalUnit = Grouping.GetUnit(SelectVoltSignal, ListDbc, Smbus, new Grouping());
        }

        /// <summary>
        /// 获取跟随数据
        /// </summary>
        /// <returns></returns>
        private bool GetFollowData()
        {
            // Validation runs first; on failure nothing is built and _followStep keeps its
            // previous value.
            if (!CheckParam())
            {
                return false;
            }
            // A fresh step is built rather than editing the one passed in, so only the items for
            // the selected type are filled and the others stay as the FollowStep constructor
            // leaves them.
            FollowStep followStep = new FollowStep();
            followStep.FolType = SelectFollowType;
            followStep.SigType = SelectSignalType;

            if (followStep.FolType == FollowStep.FollowType.CurrFollow)
            {
                followStep.CurrFollow = new FollowStep.FollowStepItem();
                followStep.CurrFollow.SigName = SelectCurrSignal;
                followStep.CurrFollow.OutputMax = CurrOutputMax;
                followStep.CurrFollow.OutputMin = CurrOutputMin;
                // Only the initial value is converted from display text to base-unit text; the
                // output range, unit and cutoffs are stored as typed.
                followStep.CurrFollow.InitialValue = SystemUnit.ToBaseValueStr(CurrInitValue, Unit.UnitIndex.A);

                followStep.LimitVolt = SystemUnit.ToBaseValueStr(LimitVolt, Unit.UnitIndex.V);

                followStep.CurrFollow.SigUnit = CurrSignalUnit;
                // SetUnitIndex is handed the item only after its SigUnit has been assigned.
                followStep.SetUnitIndex(followStep.CurrFollow, FollowStep.FollowType.CurrFollow);

                followStep.CurrFollow.Cutoff = CutOff;
                followStep.CurrFollow.CutoffDeviation = CutoffDeviation;
            }
            else if (followStep.FolType == FollowStep.FollowType.VoltFollow)
            {
                followStep.VoltFollow = new FollowStep.FollowStepItem();
                followStep.VoltFollow.SigName = SelectVoltSignal;
                followStep.VoltFollow.OutputMax = VoltOutputMax;
                followStep.VoltFollow.OutputMin = VoltOutputMin;
                followStep.VoltFollow.InitialValue = SystemUnit.ToBaseValueStr(VoltInitValue, Unit.UnitIndex.V);

                followStep.LimitCurr = SystemUnit.ToBaseValueStr(LimitCurr, Unit.UnitIndex.A);

                followStep.VoltFollow.SigUnit = VoltSignalUnit;
                followStep.SetUnitIndex(followStep.VoltFollow, FollowStep.FollowType.VoltFollow);

                followStep.VoltFollow.Cutoff = CutOff;
                followStep.VoltFollow.CutoffDeviation = CutoffDeviation;

            }
            else if (followStep.FolType == FollowStep.FollowType.PowerFollow)
            {
                followStep.PowerFollow = new FollowStep.FollowStepItem();
                followStep.PowerFollow.SigName = SelectPowSignal;
                followStep.PowerFollow.OutputMax = PowOutputMax;
                followStep.PowerFollow.OutputMin = PowOutputMin;
                followStep.PowerFollow.InitialValue = SystemUnit.ToBaseValueStr(PowInitValue, Unit.UnitIndex.W);

                followStep.LimitVolt = SystemUnit.ToBaseValueStr(LimitVolt, Unit.UnitIndex.V);

                followStep.PowerFollow.SigUnit = PowSignalUnit;
                followStep.SetUnitIndex(followStep.PowerFollow, FollowStep.FollowType.PowerFollow);

                followStep.PowerFollow.Cutoff = CutOff;
                followStep.PowerFollow.CutoffDeviation = CutoffDeviation;
            }
            else if (followStep.FolType == FollowStep.FollowType.VoltCurr)
            {
                // The combined mode stores both items; the current item gets empty cutoffs and the
                // shared CutOff and CutoffDeviation go on the voltage item, mirroring how InitData
                // reads them back.
                followStep.CurrFollow = new FollowStep.FollowStepItem();
                followStep.CurrFollow.Cutoff = string.Empty;
                followStep.CurrFollow.CutoffDeviation = string.Empty;
                followStep.CurrFollow.SigName = SelectCurrSignal;
                followStep.CurrFollow.OutputMax = CurrOutputMax;
                followStep.CurrFollow.OutputMin = CurrOutputMin;
                followStep.CurrFollow.InitialValue = SystemUnit.ToBaseValueStr(CurrInitValue, Unit.UnitIndex.A);
                followStep.CurrFollow.SigUnit = CurrSignalUnit;
                followStep.SetUnitIndex(followStep.CurrFollow, FollowStep.FollowType.CurrFollow);

                followStep.VoltFollow = new FollowStep.FollowStepItem();
                followStep.VoltFollow.SigName = SelectVoltSignal;
                followStep.VoltFollow.OutputMax = VoltOutputMax;
                followStep.VoltFollow.OutputMin = VoltOutputMin;
                followStep.VoltFollow.InitialValue = SystemUnit.ToBaseValueStr(VoltInitValue, Unit.UnitIndex.V);
                followStep.VoltFollow.SigUnit = VoltSignalUnit;
                followStep.SetUnitIndex(followStep.VoltFollow, FollowStep.FollowType.VoltFollow);

                followStep.LimitCurr = SystemUnit.ToBaseValueStr(LimitCurr, Unit.UnitIndex.A);

                followStep.VoltFollow.Cutoff = CutOff;
                followStep.VoltFollow.CutoffDeviation = CutoffDeviation;
            }

            if (!string.IsNullOrWhiteSpace(LimitTime))
            {
                // Hour-minute-second text becomes a number stored as a string; when nothing was
                // entered the getter supplies the formatted zero, so that text is what gets parsed
                // here.
                followStep.LimitTime = SystemUnit.GetTimeFromDispaly(LimitTime, Unit.UnitIndex.eHourMinSecond).ToString();
            }
            // Only now is the result published; the FollowStep property returns this instance to
            // the caller.
            _followStep = followStep;
            return true;
        }

        private bool CheckParam()
        {
            try
            {
                // The unit lists are fetched for all three types up front; the Lower lists are
                // compared against the lower-cased signal unit, while the others are only joined
                // into error messages.
                var followType = SelectFollowType;
                var lstCurrUnit = FollowStep.GetUnitStr(FollowStep.FollowType.CurrFollow, false);
                var lstPowerUnit = FollowStep.GetUnitStr(FollowStep.FollowType.PowerFollow, false);
                var lstVoltUnit = FollowStep.GetUnitStr(FollowStep.FollowType.VoltFollow, false);

                var lstCurrUnitLower = FollowStep.GetUnitStr(FollowStep.FollowType.CurrFollow, true);
                var lstPowerUnitLower = FollowStep.GetUnitStr(FollowStep.FollowType.PowerFollow, true);
                var lstVoltUnitLower = FollowStep.GetUnitStr(FollowStep.FollowType.VoltFollow, true);

                // Checks stop at the first failure, each showing one error box. For each quantity
                // the order is: signal chosen, unit present, unit recognised, maximum and minimum
                // present, maximum not below minimum.
                if (followType == FollowStep.FollowType.CurrFollow || followType == FollowStep.FollowType.VoltCurr)
                {
                    //使用电流跟随
                    if (string.IsNullOrWhiteSpace(SelectCurrSignal))
                    {
                        MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.CurrSignal), Resource.error);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(CurrSignalUnit))
                    {
                        MessageBoxEx.ShowError(string.Format(Resource2.UnitEmptyCannotFollowSignal, Resource.CurrSignal, SelectCurrSignal), Resource.error);
                        return false;
                    }
                    // The current check also accepts a unit of ua in any letter case besides the
                    // listed ones; power and voltage accept only their own lists.
                    if (!lstCurrUnitLower.Contains(CurrSignalUnit.ToLower()) && !CurrSignalUnit.ToLower().Equals("ua")) //跟随信号单位为电流单位
                    {
                        MessageBoxEx.ShowError(string.Format(ResourceN.UnableToResolveUnit, FollowStep.Text(FollowStep.FollowType.CurrFollow), string.Join(",", lstCurrUnit), Resource.CurrSignal, CurrSignalUnit), Resource.error);
                        return false;
                    }

                    if (string.IsNullOrWhiteSpace(CurrOutputMax))
                    {
                        MessageBoxEx.ShowError(Resource.curr + (string.Format(Resource1.empty, Resource.MaximumOutput)), Resource.error);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(CurrOutputMin))
                    {
                        MessageBoxEx.ShowError(Resource.curr + (string.Format(Resource1.empty, Resource.OutputMinimum)), Resource.error);
                        return false;
                    }

                    // The current range is parsed from the text boxes, whereas power and voltage
                    // parse the bound properties. A failed parse leaves 0: a maximum of x and a
                    // minimum of 5 compares 0 < 5 and is rejected, and 10 against 20 is rejected
                    // as well; equal values pass.
                    double maxOutput = 0.0;
                    double minOutput = 0.0;
                    double.TryParse(txtCurrOutputMax.Text, out maxOutput);
                    double.TryParse(txtCurrOutputMin.Text, out minOutput);
                    if (maxOutput < minOutput)
                    {
                        MessageBoxEx.ShowError(string.Format(Resource2.largeThan, Resource.MaximumOutput, Resource.OutputMinimum), Resource.error);
                        return false;
                    }
                }

                // Power is checked only in PowerFollow, with the same order of checks as current.
                if (followType == FollowStep.FollowType.PowerFollow)
                {//使用功率跟随
                    if (string.IsNullOrWhiteSpace(SelectPowSignal))
                    {
                        MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.PowerSignal), Resource.error);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(PowSignalUnit))
                    {
                        MessageBoxEx.ShowError(string.Format(Resource2.UnitEmptyCannotFollowSignal, Resource.PowerSignal, SelectPowSignal), Resource.error);
                        return false;
                    }
                    if (!lstPowerUnitLower.Contains(PowSignalUnit.ToLower()))  //跟随信号单位为功率单位
                    {
                        MessageBoxEx.ShowError(string.Format(ResourceN.UnableToResolveUnit, FollowStep.Text(FollowStep.FollowType.PowerFollow), string.Join(",", lstPowerUnit), Resource.PowerSignal, PowSignalUnit), Resource.error);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(PowOutputMax))
                    {
                        MessageBoxEx.ShowError(Resource.pow + (string.Format(Resource1.empty, Resource.MaximumOutput)), Resource.error);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(PowOutputMin))
                    {
                        MessageBoxEx.ShowError(Resource.pow + (string.Format(Resource1.empty, Resource.OutputMinimum)), Resource.error);
                        return false;
                    }

                    double maxOutput = 0.0;
                    double minOutput = 0.0;
                    double.TryParse(PowOutputMax, out maxOutput);
                    double.TryParse(PowOutputMin, out minOutput);
                    if (maxOutput < minOutput)
                    {
                        MessageBoxEx.ShowError(string.Format(Resource2.largeThan, Resource.MaximumOutput, Resource.OutputMinimum), Resource.error);
                        return false;
                    }
                }
                // Voltage checks also run in VoltCurr, after the current checks, so both
                // quantities must pass in the combined mode.
                if (followType == FollowStep.FollowType.VoltFollow || followType == FollowStep.FollowType.VoltCurr)
                { //使用电压跟随
                    if (string.IsNullOrWhiteSpace(SelectVoltSignal))
                    {
                        MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.VoltSignal), Resource.error);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(VoltSignalUnit))
                    {
                        MessageBoxEx.ShowError(string.Format(Resource2.UnitEmptyCannotFollowSignal, Resource.VoltSignal, SelectVoltSignal), Resource.error);
                        return false;
                    }
                    if (!lstVoltUnitLower.Contains(VoltSignalUnit.ToLower()))  //跟随信号单位为电压单位
                    {
                        MessageBoxEx.ShowError(string.Format(ResourceN.UnableToResolveUnit, FollowStep.Text(FollowStep.FollowType.VoltFollow), string.Join(",", lstVoltUnit), Resource.VoltSignal, VoltSignalUnit), Resource.error);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(VoltOutputMax))
                    {
                        MessageBoxEx.ShowError(Resource.volt + (string.Format(Resource1.empty, Resource.MaximumOutput)), Resource.error);
                        return false;
                    }
                    if (string.IsNullOrWhiteSpace(VoltOutputMin))
                    {
                        MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.OutputMinimum), Resource.error);
                        return false;
                    }

                    double maxOutput = 0.0;
                    double minOutput = 0.0;
                    double.TryParse(VoltOutputMax, out maxOutput);
                    double.TryParse(VoltOutputMin, out minOutput);
                    if (maxOutput < minOutput)
                    {
                        MessageBoxEx.ShowError(string.Format(Resource2.largeThan, Resource.MaximumOutput, Resource.OutputMinimum), Resource.error);
                        return false;
                    }
                }

                //若为电压电流跟随， 要求电压和电流初始值都不为空
                if (followType == FollowStep.FollowType.VoltCurr)
                {
                    // Having exactly one of the two initial values filled is rejected; both empty
                    // or both filled pass.
                    if (!string.IsNullOrWhiteSpace(CurrInitValue) && string.IsNullOrWhiteSpace(VoltInitValue))
                    {
                        MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.InitVoltage), Resource.error);
                        return false;
                    }
                    else if (string.IsNullOrWhiteSpace(CurrInitValue) && !string.IsNullOrWhiteSpace(VoltInitValue))
                    {
                        MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.InitialCurrent), Resource.error);
                        return false;
                    }
                }

                //若浮点值, 则截止范围上限必须不为空, 若选择的信号有小数， 则截止范围上限必须不为空
                string offset = string.Empty;
                // seleSig picks the signal whose scaling decides the float rule; in VoltCurr it is
                // the voltage signal, matching where the cutoff is stored.
                string factor = string.Empty;
                string seleSig = string.Empty;
                if (followType == FollowStep.FollowType.CurrFollow)
                {
                    seleSig = SelectCurrSignal;
                }
                else if (followType == FollowStep.FollowType.PowerFollow)
                {
                    seleSig = SelectPowSignal;
                }
                else if (followType == FollowStep.FollowType.VoltFollow)
                {
                    seleSig = SelectVoltSignal;
                }
                else if (followType == FollowStep.FollowType.VoltCurr)
                {
                    seleSig = SelectVoltSignal;
                }
                // The selected name is looked up in ListDbc and Smbus; if nothing is found, or the
                // result is neither a DBCSignal nor a BitRegister, offset and factor stay empty
                // and the float rule below is skipped.
                var varObj = Grouping.GetSignalOrVar(seleSig, ListDbc, Smbus, new Grouping());
                if (varObj != null)
                {
                    if (varObj is DBCSignal)
                    {
                        DBCSignal sig = varObj as DBCSignal;
                        offset = sig.dOffset.ToString();
                        factor = sig.dFactor.ToString();
                    }
                    else if (varObj is BitRegister)
                    {
                        BitRegister bit = varObj as BitRegister;
                        offset = bit.dOffset.ToString();
                        factor = bit.dFactor.ToString();
                    }
                }
                // A scale whose text contains a dot counts as fractional: a factor of 0.1 prints
                // as 0.1 and requires CutoffDeviation, while a factor of 1 prints as 1 and does
                // not. Because CutoffDeviation is required below for every type anyway, this check
                // only decides which message is shown first.
                if (offset.Contains(".") || factor.Contains("."))
                {
                    if (string.IsNullOrWhiteSpace(CutoffDeviation))
                    {
                        MessageBoxEx.ShowError(string.Format(Resource1.SignalIsFloat, seleSig), Resource.error);
                        return false;
                    }
                }

                //截止范围下限判断
                if (string.IsNullOrWhiteSpace(CutOff))
                {
                    // Both cutoff fields are mandatory for every follow type.
                    MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.Cutoff), Resource.error);
                    return false;
                }
                //截止范围上限判断
                if (string.IsNullOrWhiteSpace(CutoffDeviation))
                {
                    MessageBoxEx.ShowError(string.Format(Resource1.empty, Resource.CutoffDeviation), Resource.error);
                    return false;
                }

                return true;

            }
            catch (Exception ex)
            {
                // Any exception is logged and reported as a failed check without a message box, so
                // the window stays open with no visible error.
                LogFile.LogErr(ex.ToString());
                return false;
            }
        }

        private void OkButton_Click(object sender, RoutedEventArgs e)
        {
            // A failed check keeps the window open with the user's input, and DialogResult stays
            // unset.
            if (!GetFollowData())
            {
                return;
            }

            // The caller reads DialogResult to decide whether to take FollowStep; it is set only
            // after GetFollowData has replaced _followStep.
            DialogResult = true;
            this.Close();
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            // Cancel leaves DialogResult unset and _followStep unchanged.
            this.Close();
        }

        /// <summary>
        /// 改变窗口大小
        /// </summary>
        private void StackPanel_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The window height tracks the content: panel height plus two fixed offsets, the
            // theme's bottom height and the top and bottom content margins. For example, a 300
            // panel, a 40 bottom and margins of 10 and 10 give 300 + 38 + 24 + 40 + 20 = 422. Both
            // resource keys must exist with these types, or the casts throw.
            var resources = Application.Current.Resources;
            GridLength winBottonH = (GridLength)resources["Default_WinBottomHeight"];
            double bottomH = winBottonH.Value;
            Thickness winContentMargin = (Thickness)resources["Default_WinContentMargin"];
            double heigth = (sender as StackPanel).ActualHeight + 38 + 24 + bottomH + winContentMargin.Top + winContentMargin.Bottom;
            this.Height = heigth;
        }


        public event PropertyChangedEventHandler PropertyChanged;

        protected void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            // CallerMemberName fills in the calling property's name, so each setter raises the
            // event for itself without passing a string.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
