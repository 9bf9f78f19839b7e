/*
 * Wraps one Channel as a bindable row for a channel list, turning its raw readings and several
 * database lookups into display strings. Each property setter compares the new value with the
 * stored one and raises PropertyChanged only on a real change, so a refresh with unchanged
 * readings causes no binding updates. RefreshData is the entry point: it sets status, online and
 * lock flags and decides from the work type whether the channel is idle. When idle it fills end
 * time and rest time through LoadIdleParams, and it always finishes with LoadMainParams for the
 * running values. The private _startTime and _endTime strings keep database answers between
 * refreshes, and passing bInit skips the database-backed lookups.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using BTSDALib;
using Network;

namespace WpfCommon.Models
{
    /// <summary>
    /// 显示数据类
    /// </summary>
    // 属性自己比较并通知; 不让 PropertyChanged.Fody 再织入: 它会拿同名的缓存字段(_startTime、_endTime)比较 StartTime、EndTime
    [PropertyChanged.DoNotNotify]
    public partial class MainChannelModel : System.ComponentModel.INotifyPropertyChanged
    {
        #region 基类
        /// <summary>
        /// The wrapped channel, set only by the constructor. It stays null when a null channel is
        /// passed, and RefreshData and the lookup methods read it without a null check.
        /// </summary>
        public Channel Channel { get; }

        #region 私有字段
        /// <summary>
        /// Holds the last end time GetEndTime worked out. On the non-9S path GetEndTime returns it
        /// early when it is not empty, and RefreshData empties it whenever the channel is not in an
        /// idle work type, so the next idle phase queries again.
        /// </summary>
        private string _endTime;

        /// <summary>
        /// Cache shared by GetStartDate and GetStartTime: once either stores a non-empty value,
        /// both return it as it is without querying, and nothing in this file empties it. It is
        /// separate from _startTimeText, which backs the StartTime property.
        /// </summary>
        private string _startTime;

        private int _index;
        private bool _isValid;
        private bool _isSelected;
        private uint _cycleNum;
        private uint _stepNum;
        private bool _isOnline;
        private bool _isLocked;
        private string _lockMsg;
        private int _unitID;
        private ushort _devID;
        private int _xwjID;
        private int _chlID;
        private string _chlRemark = string.Empty;
        private string _barCode = string.Empty;
        private string _status;
        private string _lockReason;
        private int _statusIndex;
        private List<MainChannelModel> _parallelChls;
        private string _volt;
        private string _curr;
        private string _cap;
        private string _cCap;
        private string _dCap;
        private string _eng;
        private string _cEng;
        private string _dEng;
        private string _stepTime;
        private string _totalTime;
        private string _modeSwitch;
        private string _startDate;
        private string _startTimeText;
        private string _pow;
        private string _stepFileName;
        private string _batteryMassValue;
        private string _batteryMass;
        private Common.Step.RateType _rateType;
        private string _capRate;
        private int _capRateInt;
        private string _openVolt;
        private double _openVoltDouble;
        private string _auxVolt;
        private string _auxTemp;
        private string _currStepRange;
        #endregion

        /// <summary>
        /// NonSerialized on the compiler-generated backing field keeps subscribed handlers out of
        /// any serialized copy of the model.
        /// </summary>
        [field: NonSerialized]
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Every setter below calls this only after its equality check fails; the null-conditional
        /// invoke does nothing when no handler has subscribed.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }

        #region 属性
        #region 主要数据

        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                // Value types compare with == and strings with ordinal Equals; an equal value
                // returns before the event, so refreshing with the same reading does not make
                // bound views update.
                if (_index == value)
                    return;
                _index = value;
                RaisePropertyChanged(nameof(Index));
            }
        }

        /// <summary>
        /// Set by the constructor: true only when a non-null Channel was supplied.
        /// </summary>
        public bool IsValid
        {
            get
            {
                return _isValid;
            }
            set
            {
                if (_isValid == value)
                    return;
                _isValid = value;
                RaisePropertyChanged(nameof(IsValid));
            }
        }

        public bool IsSelected
        {
            get
            {
                return _isSelected;
            }
            set
            {
                if (_isSelected == value)
                    return;
                _isSelected = value;
                RaisePropertyChanged(nameof(IsSelected));
            }
        }

        /// <summary>
        /// 循环
        /// </summary>
        public uint CycleNum
        {
            get
            {
                return _cycleNum;
            }
            // RefreshData assigns Channel.Cycle plus one, so a raw cycle of 0 is shown as 1.
            set
            {
                if (_cycleNum == value)
                    return;
                _cycleNum = value;
                RaisePropertyChanged(nameof(CycleNum));
            }
        }

        /// <summary>
        /// 子循环
        /// </summary>
        public uint StepNum
        {
            get
            {
                return _stepNum;
            }
            // RefreshData copies Channel.StepID here unchanged on each refresh.
            set
            {
                if (_stepNum == value)
                    return;
                _stepNum = value;
                RaisePropertyChanged(nameof(StepNum));
            }
        }


        /// <summary>
        /// 通道是否在线
        /// </summary>
        public bool IsOnline
        {
            get
            {
                return _isOnline;
            }
            // RefreshData sets this true only when the channel, its Xwj link and its aux link all
            // report online; any one of them offline makes it false.
            set
            {
                if (_isOnline == value)
                    return;
                _isOnline = value;
                RaisePropertyChanged(nameof(IsOnline));
            }
        }

        public bool IsLocked
        {
            get
            {
                return _isLocked;
            }
            // Mirrors Channel.Locked; RefreshData fills LockMsg from the lock info only while this
            // is true, and with an empty string otherwise.
            set
            {
                if (_isLocked == value)
                    return;
                _isLocked = value;
                RaisePropertyChanged(nameof(IsLocked));
            }
        }

        public string LockMsg
        {
            get
            {
                return _lockMsg;
            }
            set
            {
                // Ordinal Equals treats null and empty as different, so switching between them
                // still raises a change.
                if (string.Equals(_lockMsg, value, StringComparison.Ordinal))
                    return;
                _lockMsg = value;
                RaisePropertyChanged(nameof(LockMsg));
            }
        }

        public int UnitID
        {
            get
            {
                return _unitID;
            }
            set
            {
                if (_unitID == value)
                    return;
                _unitID = value;
                RaisePropertyChanged(nameof(UnitID));
            }
        }

        public ushort DevID
        {
            get
            {
                return _devID;
            }
            set
            {
                if (_devID == value)
                    return;
                _devID = value;
                RaisePropertyChanged(nameof(DevID));
            }
        }

        public int XwjID
        {
            get
            {

                return _xwjID;
            }
            set
            {
                if (_xwjID == value)
                    return;
                _xwjID = value;
                RaisePropertyChanged(nameof(XwjID));
            }
        }
        public int ChlID
        {
            get
            {
                return _chlID;
            }
            set
            {
                if (_chlID == value)
                    return;
                _chlID = value;
                RaisePropertyChanged(nameof(ChlID));
            }
        }

        public string ChlRemark
        {
            get
            {
                return _chlRemark;
            }
            set
            {
                if (string.Equals(_chlRemark, value, StringComparison.Ordinal))
                    return;
                _chlRemark = value;
                RaisePropertyChanged(nameof(ChlRemark));
            }
        }

        /// <summary>
        /// 条码
        /// </summary>
        public string BarCode
        {
            get
            {
                return _barCode;
            }
            set
            {
                if (string.Equals(_barCode, value, StringComparison.Ordinal))
                    return;
                _barCode = value;
                RaisePropertyChanged(nameof(BarCode));
            }
        }

        private bool _haveBarcode;
        /// <summary>
        /// 已经查询过条码
        /// </summary>
        public bool HaveBarcode
        {
            get
            {
                return _haveBarcode;
            }
            // Becomes true once a barcode has been read or the query limit was passed; while it is
            // true LoadMainParams no longer calls GetBarcode.
            set
            {
                if (_haveBarcode == value)
                    return;
                _haveBarcode = value;
                RaisePropertyChanged(nameof(HaveBarcode));
                // Any real change of the flag restarts the failed-query count, so clearing the
                // flag again gives a fresh allowance of MAX_QUERY_COUNT lookups.
                QueryBarcodeCount = 0;
            }
        }
        /// <summary>
        /// 查询条码的次数
        /// </summary>
        public static int MAX_QUERY_COUNT = 100;

        private int _queryBarcodeCount;
        /// <summary>
        /// Counts barcode lookups that returned no row. GetBarcode raises it and compares it with
        /// MAX_QUERY_COUNT, which is static and therefore one limit shared by every model.
        /// </summary>
        public int QueryBarcodeCount
        {
            get
            {
                return _queryBarcodeCount;
            }
            set
            {
                if (_queryBarcodeCount == value)
                    return;
                _queryBarcodeCount = value;
                RaisePropertyChanged(nameof(QueryBarcodeCount));
            }
        }

        /// <summary>
        /// 状态
        /// </summary>
        public string Status
        {
            get
            {
                return _status;
            }
            // Filled by RefreshData from GetChlStatus on every refresh.
            set
            {
                if (string.Equals(_status, value, StringComparison.Ordinal))
                    return;
                _status = value;
                RaisePropertyChanged(nameof(Status));
            }
        }

        public string LockReason
        {
            get
            {
                return _lockReason;
            }
            set
            {
                if (string.Equals(_lockReason, value, StringComparison.Ordinal))
                    return;
                _lockReason = value;
                RaisePropertyChanged(nameof(LockReason));
            }
        }

        public int StatusIndex
        {
            get
            {
                return _statusIndex;
            }
            set
            {
                if (_statusIndex == value)
                    return;
                _statusIndex = value;
                RaisePropertyChanged(nameof(StatusIndex));
            }
        }

        /// <summary>
        /// 并联通道
        /// </summary>
        public List<MainChannelModel> ParallelChls
        {
            get
            {
                return _parallelChls;
            }
            set
            {
                // Equals on two lists compares references, so assigning a new list notifies even
                // if it holds the same channels, while adding to the current list raises nothing.
                if (Equals(ParallelChls, value))
                    return;
                _parallelChls = value;
                RaisePropertyChanged(nameof(ParallelChls));
            }
        }

        /// <summary>
        /// Holds text already formatted by GetDisplayValue, not a number. LoadMainParams sets this
        /// and Curr on every list refresh, whatever the column flags say.
        /// </summary>
        public string Volt
        {
            get
            {
                return _volt;
            }
            set
            {
                if (string.Equals(_volt, value, StringComparison.Ordinal))
                    return;
                _volt = value;
                RaisePropertyChanged(nameof(Volt));
            }
        }

        public string Curr
        {
            get
            {
                return _curr;
            }
            set
            {
                if (string.Equals(_curr, value, StringComparison.Ordinal))
                    return;
                _curr = value;
                RaisePropertyChanged(nameof(Curr));
            }
        }

        /// <summary>
        /// For 9S devices LoadMainParams formats the value from GetChlCap9 instead of Channel.Cap.
        /// </summary>
        public string Cap
        {
            get
            {
                return _cap;
            }
            set
            {
                if (string.Equals(_cap, value, StringComparison.Ordinal))
                    return;
                _cap = value;
                RaisePropertyChanged(nameof(Cap));
            }
        }


        public string CCap
        {
            get
            {
                return _cCap;
            }
            set
            {
                if (string.Equals(_cCap, value, StringComparison.Ordinal))
                    return;
                _cCap = value;
                RaisePropertyChanged(nameof(CCap));
            }
        }


        public string DCap
        {
            get
            {
                return _dCap;
            }
            set
            {
                if (string.Equals(_dCap, value, StringComparison.Ordinal))
                    return;
                _dCap = value;
                RaisePropertyChanged(nameof(DCap));
            }
        }

        /// <summary>
        /// For 9S devices LoadMainParams formats the value from GetChlEng9 instead of Channel.Eng.
        /// </summary>
        public string Eng
        {
            get
            {
                return _eng;
            }
            set
            {
                if (string.Equals(_eng, value, StringComparison.Ordinal))
                    return;
                _eng = value;
                RaisePropertyChanged(nameof(Eng));
            }
        }

        public string CEng
        {
            get
            {
                return _cEng;
            }
            set
            {
                if (string.Equals(_cEng, value, StringComparison.Ordinal))
                    return;
                _cEng = value;
                RaisePropertyChanged(nameof(CEng));
            }
        }


        public string DEng
        {
            get
            {
                return _dEng;
            }
            set
            {
                if (string.Equals(_dEng, value, StringComparison.Ordinal))
                    return;
                _dEng = value;
                RaisePropertyChanged(nameof(DEng));
            }
        }

        /// <summary>
        /// Formatted from Channel.TestTime with a range of 0, because the time unit does not depend
        /// on a current range.
        /// </summary>
        public string StepTime
        {
            get
            {
                return _stepTime;
            }
            set
            {
                if (string.Equals(_stepTime, value, StringComparison.Ordinal))
                    return;
                _stepTime = value;
                RaisePropertyChanged(nameof(StepTime));
            }
        }

        /// <summary>
        /// For 9S devices the total comes from GetChlTotalTime9 instead of Channel.TotalTime.
        /// </summary>
        public string TotalTime
        {
            get
            {
                return _totalTime;
            }
            set
            {
                if (string.Equals(_totalTime, value, StringComparison.Ordinal))
                    return;
                _totalTime = value;
                RaisePropertyChanged(nameof(TotalTime));
            }
        }

        public string ModeSwitch
        {
            get
            {
                return _modeSwitch;
            }
            set
            {
                if (string.Equals(_modeSwitch, value, StringComparison.Ordinal))
                    return;
                _modeSwitch = value;
                RaisePropertyChanged(nameof(ModeSwitch));
            }
        }

        public string StartDate
        {
            get
            {
                return _startDate;
            }
            set
            {
                if (string.Equals(_startDate, value, StringComparison.Ordinal))
                    return;
                _startDate = value;
                RaisePropertyChanged(nameof(StartDate));
            }
        }

        /// <summary>
        /// Backed by _startTimeText, not by the _startTime cache. LoadMainParams copies
        /// GetStartTime's result here and derives StartDate from it only when the text parses as a
        /// date.
        /// </summary>
        public string StartTime
        {
            get
            {
                return _startTimeText;
            }
            set
            {
                if (string.Equals(_startTimeText, value, StringComparison.Ordinal))
                    return;
                _startTimeText = value;
                RaisePropertyChanged(nameof(StartTime));
            }
        }

        public string Pow
        {
            get
            {
                return _pow;
            }
            set
            {
                if (string.Equals(_pow, value, StringComparison.Ordinal))
                    return;
                _pow = value;
                RaisePropertyChanged(nameof(Pow));
            }
        }

        public string StepFileName
        {
            get
            {
                return _stepFileName;
            }
            set
            {
                if (string.Equals(_stepFileName, value, StringComparison.Ordinal))
                    return;
                _stepFileName = value;
                RaisePropertyChanged(nameof(StepFileName));
            }
        }

        /// <summary>
        /// Raw mass text from the current step, set by GetBatteryMass. GetCapRate parses it as a
        /// double and returns an empty rate when it does not parse or is zero.
        /// </summary>
        public string BatteryMassValue
        {
            get
            {
                return _batteryMassValue;
            }
            set
            {
                if (string.Equals(_batteryMassValue, value, StringComparison.Ordinal))
                    return;
                _batteryMassValue = value;
                RaisePropertyChanged(nameof(BatteryMassValue));
            }
        }

        public string BatteryMass
        {
            get
            {
                return _batteryMass;
            }
            set
            {
                if (string.Equals(_batteryMass, value, StringComparison.Ordinal))
                    return;
                _batteryMass = value;
                RaisePropertyChanged(nameof(BatteryMass));
            }
        }

        /// <summary>
        /// Picks the unit branch in GetCapRate; the comparisons there depend on the order of the
        /// enum members.
        /// </summary>
        public Common.Step.RateType RateType
        {
            get
            {
                return _rateType;
            }
            set
            {
                if (_rateType == value)
                    return;
                _rateType = value;
                RaisePropertyChanged(nameof(RateType));
            }
        }

        public string CapRate
        {
            get
            {
                return _capRate;
            }
            set
            {
                if (string.Equals(_capRate, value, StringComparison.Ordinal))
                    return;
                _capRate = value;
                RaisePropertyChanged(nameof(CapRate));
            }
        }

        /// <summary>
        /// LoadMainParams updates it only when CapRate parses as a whole number, so a rate such as
        /// "0.50" leaves the previous value in place.
        /// </summary>
        public int CapRateInt
        {
            get
            {
                return _capRateInt;
            }
            set
            {
                if (_capRateInt == value)
                    return;
                _capRateInt = value;
                RaisePropertyChanged(nameof(CapRateInt));
            }
        }

        public string OpenVolt
        {
            get
            {
                return _openVolt;
            }
            set
            {
                if (string.Equals(_openVolt, value, StringComparison.Ordinal))
                    return;
                _openVolt = value;
                RaisePropertyChanged(nameof(OpenVolt));
            }
        }

        /// <summary>
        /// 用于比较的开路电压
        /// </summary>
        public double OpenVoltDouble
        {
            get
            {
                return _openVoltDouble;
            }
            // Numeric copy of OpenVolt, updated only when that text parses. The exact == check
            // means any difference in the parsed double raises a change.
            set
            {
                if (_openVoltDouble == value)
                    return;
                _openVoltDouble = value;
                RaisePropertyChanged(nameof(OpenVoltDouble));
            }
        }

        /// <summary>
        /// Shows "0" when no matching aux channel or aux value is found.
        /// </summary>
        public string AuxVolt
        {
            get
            {
                return _auxVolt;
            }
            set
            {
                if (string.Equals(_auxVolt, value, StringComparison.Ordinal))
                    return;
                _auxVolt = value;
                RaisePropertyChanged(nameof(AuxVolt));
            }
        }

        public string AuxTemp
        {
            get
            {
                return _auxTemp;
            }
            set
            {
                if (string.Equals(_auxTemp, value, StringComparison.Ordinal))
                    return;
                _auxTemp = value;
                RaisePropertyChanged(nameof(AuxTemp));
            }
        }

        /// <summary>
        /// Formatted by LoadMainParams from Channel.CurrStepRange through Unit.GetCurrRange.
        /// </summary>
        public string CurrStepRange
        {
            get
            {
                return _currStepRange;
            }
            set
            {
                if (string.Equals(_currStepRange, value, StringComparison.Ordinal))
                    return;
                _currStepRange = value;
                RaisePropertyChanged(nameof(CurrStepRange));
            }
        }

        #endregion

        #region 空闲状态信息

        private bool _isIdleStatus;
        /// <summary>
        /// 是否空闲状态 
        /// </summary>
        public bool IsIdleStatus
        {
            get
            {
                return _isIdleStatus;
            }
            // Only code inside the class changes this. RefreshData sets it true for Online and,
            // when ShowFreeWhenPrt is set, also for the PRT, pause, wait, WAIT_PTT, OCV and buzzer
            // work types.
            private set
            {
                if (_isIdleStatus == value)
                    return;
                _isIdleStatus = value;
                RaisePropertyChanged(nameof(IsIdleStatus));
            }
        }

        private string _endVoltUnit;
        /// <summary>
        /// 结束下限，电压单位
        /// </summary>
        public string EndVoltUnit
        {
            get
            {
                return _endVoltUnit;
            }
            private set
            {
                if (string.Equals(_endVoltUnit, value, StringComparison.Ordinal))
                    return;
                _endVoltUnit = value;
                RaisePropertyChanged(nameof(EndVoltUnit));
            }
        }

        private string _endDate;
        /// <summary>
        /// Date part of EndTime. LoadIdleParams sets it only when the end time splits on a space
        /// into exactly two parts; otherwise the previous date stays.
        /// </summary>
        public string EndDate
        {
            get
            {
                return _endDate;
            }
            private set
            {
                if (string.Equals(_endDate, value, StringComparison.Ordinal))
                    return;
                _endDate = value;
                RaisePropertyChanged(nameof(EndDate));
            }
        }

        private string _endTimeText;
        /// <summary>
        /// Text from GetEndTime. GetFreeTimeMilliseconds parses it, so the placeholder "0000-00-00
        /// 00:00:00" does not parse and gives a rest time of 0.
        /// </summary>
        public string EndTime
        {
            get
            {
                return _endTimeText;
            }
            private set
            {
                if (string.Equals(_endTimeText, value, StringComparison.Ordinal))
                    return;
                _endTimeText = value;
                RaisePropertyChanged(nameof(EndTime));
            }
        }


        private string _freeTime;
        /// <summary>
        /// Display form of FreeTimeMilliSeconds, formatted by LoadIdleParams with the time unit.
        /// </summary>
        public string FreeTime
        {
            get
            {
                return _freeTime;
            }
            set
            {
                if (string.Equals(_freeTime, value, StringComparison.Ordinal))
                    return;
                _freeTime = value;
                RaisePropertyChanged(nameof(FreeTime));
            }
        }

        private int _freeTimeMilliSeconds;
        /// <summary>
        /// Elapsed milliseconds since EndTime, as clamped by GetFreeTimeMilliseconds.
        /// </summary>
        public int FreeTimeMilliSeconds
        {
            get
            {
                return _freeTimeMilliSeconds;
            }
            set
            {
                if (_freeTimeMilliSeconds == value)
                    return;
                _freeTimeMilliSeconds = value;
                RaisePropertyChanged(nameof(FreeTimeMilliSeconds));
            }
        }
        #endregion

        private bool _hideAuxDefaultInLarge;
        /// <summary>
        /// 大图筛管模式下隐藏辅助通道默认值
        /// </summary>
        public bool HideAuxDefaultInLarge
        {
            get
            {
                return _hideAuxDefaultInLarge;
            }
            set
            {
                if (_hideAuxDefaultInLarge == value)
                    return;
                _hideAuxDefaultInLarge = value;
                RaisePropertyChanged(nameof(HideAuxDefaultInLarge));
            }
        }


        private string _testName;
        public string TestName
        {
            get
            {
                return _testName;
            }
            set
            {
                if (string.Equals(_testName, value, StringComparison.Ordinal))
                    return;
                _testName = value;
                RaisePropertyChanged(nameof(TestName));
            }
        }


        private uint _testID;
        /// <summary>
        /// LoadMainParams passes this id to the barcode, test name, open-voltage and remark
        /// lookups, and LoadRemark uses it as well.
        /// </summary>
        public uint TestID
        {
            get
            {
                return _testID;
            }
            set
            {
                if (_testID == value)
                    return;
                _testID = value;
                RaisePropertyChanged(nameof(TestID));
            }
        }


        #endregion

        #endregion
        /// <summary>
        /// A null channel leaves Channel null and marks the row invalid. A non-null one is kept and
        /// makes IsValid true.
        /// </summary>
        public MainChannelModel(Channel channel)
        {
            if (channel != null)
            {
                Channel = channel;
                IsValid = true;
            }
            else
            {
                IsValid = false;
            }
        }

        /// <summary>
        /// 刷新数据
        /// </summary>
        public void RefreshData(DisplayItemType displayType, ListViewParamVisible listVisible, bool bInit = false)
        {
            // Read once, so both load methods use the same configuration and unit settings during
            // this refresh; chlCurrRange is handed to both to scale current-based values.
            SysConfigParam sysConfig = RuntimeData.SysConfig;
            float chlCurrRange = GetCurrRange();

            // Status is worked out before the flags below; GetChlStatus may clear
            // Channel.AutoLineStatus as a side effect when the channel is running.
            Status = GetChlStatus();

            IsOnline = Channel.IsOnline && Channel.IsXwjOnline && Channel.IsAuxOnline;
            IsLocked = Channel.Locked;
            // LockInfo is read only when locked; an unlocked channel shows an empty message.
            LockMsg = IsLocked ? Channel.LockInfo.LockReason : string.Empty;
            CycleNum = Channel.Cycle + (uint)1;
            StepNum = Channel.StepID;
            // Online always counts as idle. The PRT, pause, WAIT_PTT, OCV, wait and buzzer types
            // count as idle only when ShowFreeWhenPrt is enabled, which makes their end and rest
            // times load.
            if (Channel.WorkTypee == WorkType.type.Online || (sysConfig.ShowFreeWhenPrt && (Channel.WorkTypee == WorkType.type.PRT ||
                Channel.WorkTypee == WorkType.type.PAUSE ||
                Channel.WorkTypee == WorkType.type.WAIT_PTT ||
                Channel.WorkTypee == WorkType.type.OCV ||
                Channel.WorkTypee == WorkType.type.WAIT ||
                Channel.WorkTypee == WorkType.type.BUZZER)))
            {
                IsIdleStatus = true;
                LoadIdleParams(displayType, chlCurrRange, sysConfig, listVisible, bInit);
            }
            else
            {
                IsIdleStatus = false;
                // Leaving idle drops the cached end time, so the next idle phase looks it up again
                // instead of reusing the old string.
                _endTime = string.Empty;
            }
            // Runs after the idle branch in both cases, so running values are also refreshed for
            // idle channels.
            LoadMainParams(displayType, chlCurrRange, sysConfig, listVisible, bInit);
        }

        /// <summary>
        /// Current, capacity, energy and power values are first divided by the scale for the given
        /// range and this device type. Voltage, time, temperature and other types are formatted as
        /// given. The ratio sysUnit returns for the type and range then selects the display unit.
        /// </summary>
        private string GetDisplayValue(double dValue, float currRange, Unit.type unitType, SystemUnit sysUnit)
        {
            switch (unitType)
            {
                case Unit.type.Curr:
                case Unit.type.Cap:
                case Unit.type.Eng:
                case Unit.type.Pow:
                    dValue /= Unit.GetCurrScale(currRange, Channel.DevType);
                    break;
                default:
                    break;
            }

            int baseRadio = sysUnit.GetRadio(unitType, currRange);
            return sysUnit.ToDisplayValueStr(dValue, unitType, currRange, false, baseRadio);
        }

        /// <summary>
        /// 读取通道结束时间 
        /// </summary>
        /// <returns></returns>
        private string GetEndTime()
        {
            // Returns the end-time text for the idle columns and stores it in _endTime. Any
            // exception is logged and yields an empty string, leaving the cache unchanged.
            try
            {
                string strEndTime = string.Empty;

                // 9S devices look up an end time only for Online and PRT; any other work type
                // leaves the result empty, and that empty value is still written to the cache
                // below. The early return on a filled cache belongs to the other branch, so this
                // branch queries on every call.
                if (DevType.Is9S(Channel.DevType))
                {
                    if (Channel.WorkTypee == WorkType.type.Online || Channel.WorkTypee == WorkType.type.PRT)
                    {
                        var endTime = MySqlHelper9.GetEndTime(Channel.SvrIP, Channel.Zwj.Nuid, Channel.RealChlID, Channel.TestID);
                        // A year of 1970 or earlier counts as no end time, so an epoch default
                        // never reaches the display.
                        if (endTime.Year > 1970)
                        {
                            strEndTime = RuntimeData.SysConfig.SysUnit.ToAbsTimeStr(endTime, Unit.type.ABS_TIME);
                            _endTime = strEndTime;
                        }
                    }
                }
                else
                {
                    // Devices from MCU_6CV3A on, in a pause, wait, OCV, WAIT_PTT, buzzer or PRT
                    // state with free time enabled, show the reserved pause time instead. That
                    // result is returned directly and is not cached.
                    if (Channel.DevType >= DevType.type.MCU_6CV3A &&
                        (Channel.WorkTypee == WorkType.type.PRT
                        || Channel.WorkTypee == WorkType.type.WAIT_PTT
                        || Channel.WorkTypee == WorkType.type.OCV
                        || Channel.WorkTypee == WorkType.type.PAUSE
                        || Channel.WorkTypee == WorkType.type.WAIT
                        || Channel.WorkTypee == WorkType.type.BUZZER)
                        )
                    {
                        if (Channel.Zwj != null && Channel.Zwj.EnableFreeTime && Channel.ReservePauseTime != 0)
                        {
                            // ReservePauseTime is treated as seconds after the Unix epoch: the
                            // epoch is converted to local time, the seconds are added, and the
                            // hours from ValueValidate.GetCurrTimeZone are subtracted. With 3600
                            // seconds the result is one hour after that local epoch, minus the
                            // configured zone offset.
                            DateTime start = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
                            DateTime dt = start.AddSeconds(Channel.ReservePauseTime);
                            dt = dt.AddHours(-ValueValidate.GetCurrTimeZone());
                            strEndTime = dt.ToString("yyyy.MM.dd HH:mm:ss");
                            return strEndTime;
                        }
                    }

                    // The cache is checked only after the pause-time case, so a reserved pause
                    // time takes priority over a cached database end time.
                    if (!string.IsNullOrEmpty(_endTime))
                    {
                        return _endTime;
                    }
                    if (string.IsNullOrWhiteSpace(strEndTime))
                    {
                        // Takes the newest test row for this device, unit and channel, meaning the
                        // one with the highest test_id.
                        DataView dataSource = Common.MySqlHelper.Execute(
                            Channel.SvrIP,
                            "select * from test where dev_uid = "
                             + ValueValidate.MakeDevUid((byte)Channel.DevType, Channel.DevID)
                             + " and unit_id = " + Channel.UnitID + " and chl_id = " + Channel.ChlID + " order by test_id desc limit 1", false);
                        if (dataSource.Count > 0)
                        {
                            DateTime startTime = Sql.ParseDateTime(dataSource, 0, "start_time");
                            DateTime endTime = Sql.ParseDateTime(dataSource, 0, "end_time");
                            // Both times must be real dates, and the end must be at least two
                            // seconds after the start. An end time equal to the start (0 s) is
                            // treated as no end time.
                            if (endTime.Year >= 1900 && startTime.Year >= 1900)
                            {
                                TimeSpan calendar2 = (endTime - startTime);
                                if (calendar2.TotalSeconds >= 2)
                                {
                                    strEndTime = endTime.ToString("yyyy.MM.dd HH:mm:ss");
                                }
                            }

                            if (string.IsNullOrWhiteSpace(strEndTime))
                            {
                                // The NDC fallback runs only when the server address is the
                                // loopback address; it opens the row's ndc_path as a local file.
                                if (Channel.SvrIP == "127.0.0.1")
                                {
                                    //尝试从NDC文件里获取当前测试时结束时间
                                    strEndTime = GetEndTimeFromNdc(Sql.ParseStr(dataSource, 0, "ndc_path"));
                                }
                            }
                        }
                    }

                    if (string.IsNullOrEmpty(strEndTime))
                    {
                        // The placeholder is cached like a real value, so later calls return it
                        // until RefreshData clears _endTime. It does not parse as a date, so the
                        // rest time stays 0.
                        strEndTime = "0000-00-00 00:00:00";
                    }
                }

                _endTime = strEndTime;
                return strEndTime;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// 从NDC文件读取结束时间
        /// </summary>
        /// <param name="strMainNdcPath">NDC文件路径</param>
        /// <returns></returns>
        private string GetEndTimeFromNdc(string strMainNdcPath)
        {
            // Opens the NDC file at the given path and formats the ATime of the position reached
            // by seeking with the data count. A failed open, an empty file or an exception all
            // give an empty string, and the finally block closes the file on every path.
            Common.Ndc.NdcFile ndcFile = null;
            try
            {
                ndcFile = new Common.Ndc.NdcFile();
                ndcFile.FilePathMain = strMainNdcPath;

                if (!ndcFile.OpenFile(true, false))
                {
                    ndcFile.CloseFile();
                    LogFile.LogErr($"{Channel.DevID}-{Channel.UnitID}-{Channel.ChlID}打开NDC文件失败");
                    return string.Empty;
                }
                else
                {
                    if (ndcFile.DataCount() <= 0)
                    {
                        return string.Empty;
                    }

                    // Seek receives the record count, and the ATime read there is formatted with
                    // the same pattern as the database end time.
                    ndcFile.Seek(0, ndcFile.DataCount());
                    return ndcFile.ATime().ToString("yyyy.MM.dd HH:mm:ss");
                }
            }
            catch (Exception ex)
            {
                LogFile.LogErr($"GetEndTimeFromNdc {ex.ToString()}");
                return string.Empty;
            }
            finally
            {
                if (ndcFile != null)
                {
                    ndcFile.CloseFile();
                }
            }
        }


        /// <summary>
        /// 读取通道开始日期
        /// </summary>
        /// <returns></returns>
        private string GetStartDate()
        {
            try
            {
                // The shared cache is returned first; only an empty cache leads to a query.
                if (!string.IsNullOrEmpty(_startTime))
                {
                    return _startTime;
                }

                if (DevType.Is9S(Channel.DevType))
                {
                    // 9S devices ask MySqlHelper9 by the Zwj Nuid and the real channel id. The
                    // date is stored without the year check that the end-time path applies.
                    var startTime = MySqlHelper9.GetStartTime(Channel.SvrIP, Channel.Zwj.Nuid, Channel.RealChlID);
                    _startTime = startTime.ToString("yyyy.MM.dd");
                }
                else
                {
                    string strSql = "select * from test where dev_uid = "
                        + ValueValidate.MakeDevUid((byte)Channel.DevType, Channel.DevID)
                        + " and unit_id = " + Channel.UnitID + " and chl_id = " + Channel.ChlID + " order by test_id desc limit 1";
                    DataView dataSource = Common.MySqlHelper.Execute(Channel.SvrIP, strSql, false);
                    // With no matching test row the cache stays empty and the method returns it,
                    // so the next call queries again.
                    if (dataSource.Count > 0)
                    {
                        DateTime dt = Sql.ParseDateTime(dataSource, 0, "start_time");
                        _startTime = dt.ToString("yyyy.MM.dd");
                    }
                }
                return _startTime;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// 获取开始时间
        /// </summary>
        /// <returns></returns>
        private string GetStartTime()
        {
            try
            {
                // Uses the same cache and the same queries as GetStartDate but formats the time of
                // day as well; LoadMainParams calls this one and takes the date from it itself.
                if (!string.IsNullOrEmpty(_startTime))
                {
                    return _startTime;
                }
                if (DevType.Is9S(Channel.DevType))
                {
                    var startTime = MySqlHelper9.GetStartTime(Channel.SvrIP, Channel.Zwj.Nuid, Channel.RealChlID);
                    _startTime = startTime.ToString("yyyy.MM.dd HH:mm:ss");
                }
                else
                {
                    string strSql = "select * from test where dev_uid = "
                    + ValueValidate.MakeDevUid((byte)Channel.DevType, Channel.DevID)
                    + " and unit_id = " + Channel.UnitID + " and chl_id = " + Channel.ChlID + " order by test_id desc limit 1";
                    DataView dataSource = Common.MySqlHelper.Execute(Channel.SvrIP, strSql, false);
                    if (dataSource.Count > 0)
                    {
                        DateTime dt = Sql.ParseDateTime(dataSource, 0, "start_time");
                        _startTime = dt.ToString("yyyy.MM.dd HH:mm:ss");
                    }
                }
                return _startTime;
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return "";
            }
        }

        /// <summary>
        /// 读取通道状态
        /// </summary>
        /// <returns></returns>
        private string GetChlStatus()
        {
            // Default text, used only when no branch below assigns one.
            string strStatus = "none";
            if (!Channel.IsRunning)
            {
                // For a stopped channel a non-blank auto-line status wins. Otherwise a beep, a
                // reserved-pause timeout or the plain work-type text is chosen.
                if (!string.IsNullOrWhiteSpace(Channel.AutoLineStatus))
                {
                    strStatus = Channel.AutoLineStatus;
                }
                else
                {
                    // The beep text applies only to WAIT_PTT or buzzer states while the
                    // voice-light state is non-zero; an OCV state with a positive pause timeout
                    // gets the timeout text.
                    if ((Channel.WorkTypee == WorkType.type.WAIT_PTT ||
                    Channel.WorkTypee == WorkType.type.BUZZER)
                    && Channel.VoiceLightState != 0)
                    {
                        strStatus = Common.Resource.Resource.beep;
                    }
                    else if (Channel.WorkTypee == WorkType.type.OCV
                    && Channel.ReservePauseTimeOut > 0)
                    {
                        strStatus = Common.Resource.Resource.reservePauseOverTime;
                    }
                    else
                    {
                        strStatus = WorkType.Text(Channel.WorkTypee);
                    }
                }
            }
            else
            {
                // A running channel clears AutoLineStatus on the Channel itself, so once the run
                // stops the old auto-line text is not shown unless it is set again.
                Channel.AutoLineStatus = string.Empty;
                strStatus = StepType.Text(Channel.StepType);
            }
            // Offline overrides every text above, but only Channel.IsOnline is checked here, not
            // the Xwj and aux links that the IsOnline property also needs.
            if (!Channel.IsOnline)
                return Common.Resource.Resource.offline;

            return strStatus;
        }

        /// <summary>
        /// Returns the lock reason only when the channel is locked and a user name is recorded.
        /// Otherwise, and after an exception logged at debug level, it returns an empty string.
        /// </summary>
        public string GetLockReason()
        {
            string lockInfo = string.Empty;
            try
            {
                if (Channel.Locked && !string.IsNullOrWhiteSpace(Channel.LockInfo.UserName))
                {
                    lockInfo = Channel.LockInfo.LockReason;
                }
                return lockInfo;

            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
                return lockInfo;
            }
        }

        /// <summary>
        /// 获取工步文件名
        /// </summary>
        /// <param name="nTestID"></param>
        /// <returns></returns>
        private string GetStepFileName(uint nTestID)
        {
            // Servers at STEP_NOTE_2048 or later keep step names in the test table. Older ones use
            // test_note, where the query is ordered by pair_id descending so the highest pair is
            // read first.
            try
            {
                //新表为test_note_300全兼容，老版本用test_note
                string strTableName = "test_note";
                if (RuntimeData.CurrClient.SvrVersion >= (uint)Common.Version.ServerVersion.STEP_NOTE_2048)
                {
                    strTableName = "test";
                }

                string strSql = "select * from " + strTableName + " where dev_uid = "
                                    + ValueValidate.MakeDevUid((byte)Channel.DevType, Channel.DevID)
                                    + " and unit_id = " + Channel.UnitID + " and chl_id = " + Channel.ChlID
                                    + " and test_id = " + nTestID;

                if (RuntimeData.CurrClient.SvrVersion < (uint)Common.Version.ServerVersion.STEP_NOTE_2048)
                {
                    strSql = strSql + " order by pair_id desc";
                }

                DataView dataSource = Common.MySqlHelper.Execute(RuntimeData.CurrClient.SvrIP, strSql, false);
                string str = string.Empty;
                if (dataSource != null && dataSource.Count > 0)
                {
                    string sPath = Sql.ParseStr(dataSource, 0, "step_name");
                    // Names containing ".xml" in any case are decoded from UTF-8 with the server
                    // version, and others as GBK. Only the file-name part of the decoded path is
                    // returned, and an empty result stays empty.
                    if (sPath.ToLower().IndexOf(".xml") >= 0)
                    {
                        str = Common.MySql.Utf8ToUnicode(sPath, RuntimeData.CurrClient.SvrVersion);
                    }
                    else
                    {
                        str = StrChg.GbkToUnicode(sPath);
                    }
                }
                return System.IO.Path.GetFileName(str);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return string.Empty;
            }
        }

        /// <summary>
        /// 获取容量比,1/xx形式
        /// </summary>
        /// <param name="sysUnit"></param>
        /// <returns></returns>
        public string GetCapRate(SystemUnit sysUnit)
        {
            try
            {
                // The current step range is used when it is non-zero, otherwise the parallel
                // charge range. Channel.Cap is divided by that range's scale and converted to Ah
                // before the ratio is taken.
                float chlCurrRange = (float)Channel.ChgParalRange;
                if (Channel.CurrStepRange != 0)
                {
                    chlCurrRange = Channel.CurrStepRange; //获取当前工步量程
                }
                double dRangeCurr = Unit.GetCurrScale(chlCurrRange, Channel.DevType);
                double dChannelCap = SystemUnit.ToDisplayValue(Channel.Cap / dRangeCurr, Unit.UnitIndex.Ah);
                double dBatteryMass = 0;
                // An unparseable or zero mass gives an empty rate, so the division below never
                // runs with 0.
                if (!double.TryParse(this.BatteryMassValue, out dBatteryMass))
                {
                    return string.Empty;
                }

                if (BTS.IsZero(dBatteryMass))
                {
                    return string.Empty;
                }

                string strRate = string.Empty;
                // RateType is compared with <= against ordered enum members, so each branch covers
                // every type up to its boundary and later branches only see larger values.
                if (RateType <= Common.Step.RateType.C_BASE_OCCUPY)
                {
                    // C-based types treat the mass as mA and format the ratio through the CapRate
                    // unit with no decimal places.
                    dBatteryMass = SystemUnit.ToDisplayValue(dBatteryMass, Unit.UnitIndex.mA);
                    double dRate = (dChannelCap / dBatteryMass);

                    strRate = sysUnit.ToDisplayValueStr(SystemUnit.ToBaseValue(dRate, Unit.UnitIndex.KA_PER_AH), Unit.type.CapRate, 1000, true, 0);
                }
                else if (RateType <= Common.Step.RateType.A_BASE_OCCUPY)
                {
                    dBatteryMass = SystemUnit.ToDisplayValue(dBatteryMass, Unit.UnitIndex.A);
                    double dRate = (dChannelCap / dBatteryMass);
                    // Adding 0.001 before two-decimal formatting moves borderline values up:
                    // 0.1249 becomes 0.1259 and prints as 0.13 instead of 0.12.
                    strRate = String.Format("{0:f2}", dRate + 0.001);
                }
                else if (RateType <= Common.Step.RateType.KW_M)
                {
                    dBatteryMass = SystemUnit.ToDisplayValue(dBatteryMass, Unit.UnitIndex.Wh);
                    double dRate = (dChannelCap / dBatteryMass);
                    strRate = String.Format("{0:f2}", dRate + 0.001);
                }
                else if (RateType <= Common.Step.RateType.W_M)
                {
                    dBatteryMass = SystemUnit.ToDisplayValue(dBatteryMass, Unit.UnitIndex.kWh);
                    double dRate = (dChannelCap / dBatteryMass);
                    strRate = String.Format("{0:f2}", dRate + 0.001);
                }
                else
                {
                    // Types beyond W_M show "0". An exception also gives "0", unlike the empty
                    // string returned for a missing mass.
                    strRate = "0";
                }
                return strRate;
            }
            catch (Exception ex)
            {
                Common.LogFile.LogErr(ex.ToString());
                return "0";
            }
        }
        /// <summary>
        /// 在有修改工步的前提下，重新请求物料量
        /// </summary>
        public string GetBatteryMass()
        {
            // Reads the channel's current step. When the step has a mass, it stores the raw mass
            // and rate type that GetCapRate later reads; until this has stored them, GetCapRate
            // returns an empty rate.
            var strstep = BTSDALib.StepHelper.GetStep(Channel, RuntimeData.CurrClient.SvrIP, RuntimeData.SysConfig.sysSet.HideCtrlStepID);
            if (!string.IsNullOrWhiteSpace(strstep.BatteryMass))
            {
                // The returned text is the mass converted to the unit given by the rate type,
                // followed by that unit's name.
                string strBaseValue = SystemUnit.ToDisplayValueStr(strstep.BatteryMass, Common.Step.GetBatteryMassUnit(strstep.RateTypee), 1000, true, 0);
                string strUnit = Unit.GetUnit(Common.Step.GetBatteryMassUnit(strstep.RateTypee));
                BatteryMassValue = strstep.BatteryMass;
                RateType = strstep.RateTypee;

                return strBaseValue + " " + strUnit;
            }
            else
            {
                return string.Empty;
            }
        }

        private string GetTableName(string strSvrIP, Channel chl, uint nTestID)
        {
            // Older servers use fixed table names, which this signals with an empty string. Newer
            // ones look up the table for this channel and test.
            if (RuntimeData.CurrClient.SvrVersion < (uint)Common.Version.ServerVersion.STEP_NOTE_2048)
            {
                return string.Empty;
            }
            return Common.MySql.LookForTableName(strSvrIP,
                    chl.DevType, chl.DevID, chl.UnitID, chl.ChlID, nTestID);
        }

        /// <summary>
        /// 开路电压
        /// </summary>
        /// <returns></returns>
        public string GetOpenVolt(uint nTestID, SystemUnit sysUnit)
        {
            try
            {
                // 9S devices have no lookup here and always get "0".
                if (DevType.Is9S(Channel.DevType))
                {
                    return "0";
                }
                string tableName = GetTableName(RuntimeData.CurrClient.SvrIP, Channel, nTestID);
                // On a newer server an empty name means no table was found for the test, so "0" is
                // returned.
                if (string.IsNullOrWhiteSpace(tableName) && RuntimeData.CurrClient.SvrVersion >= (uint)Common.Version.ServerVersion.STEP_NOTE_2048)
                {
                    return "0";
                }
                // Plus devices read from a table starting cap_step85 and other devices from
                // MCU_6CV3A on from one starting cap_step83; older devices use cap_step plus the
                // name. On old servers the name is empty, so the table is cap_step, cap_step83 or
                // cap_step85.
                if (DevType.IsPlus(Channel.DevType))
                {
                    tableName = "85" + tableName;
                }
                else if (Channel.DevType >= DevType.type.MCU_6CV3A)
                {
                    tableName = "83" + tableName;
                }
                string strSql = "select * from cap_step" + tableName + " where dev_uid = "
                                  + ValueValidate.MakeDevUid((byte)Channel.DevType, Channel.DevID);
                // Devices below MCU_6CV5A filter only by the display unit id. Later ones filter by
                // channel and test and take the row with the lowest seq_id.
                if (Channel.DevType < DevType.type.MCU_6CV5A)
                {
                    strSql = strSql + " and unit_id = " + Channel.UnitIDDisplay;
                }
                else
                {
                    strSql = strSql + " and chl_id = " + Channel.ChlID + " and test_id = " + nTestID + " order by seq_id asc limit 1";
                }
                DataView dataSource = Common.MySqlHelper.Execute(RuntimeData.CurrClient.SvrIP, strSql, false);
                if (dataSource == null || dataSource.Count == 0)
                {
                    return "0";
                }
                // test_vol is formatted as voltage text; LoadMainParams parses it back into
                // OpenVoltDouble.
                return sysUnit.ToDisplayVoltStr(Sql.ParseDouble(dataSource, 0, "test_vol").ToString(), false);
            }
            catch (Exception ex)
            {
                LogFile.LogErr(ex.ToString());
                return "0";
            }
        }

        /// <summary>
        /// Returns the time elapsed since EndTime, clamped to the int range. An unparseable EndTime
        /// or one in the future gives 0, and anything over int.MaxValue ms (about 24.8 days) gives
        /// int.MaxValue. An end two hours ago yields 7,200,000.
        /// </summary>
        public int GetFreeTimeMilliseconds()
        {
            int result = 0;

            DateTime dt;
            if (!DateTime.TryParse(EndTime, out dt))
            {
                result = 0;
            }
            else
            {
                var offset = (DateTime.Now - dt).TotalMilliseconds;
                if (offset < 0)
                {
                    result = 0;
                }
                else if (offset > int.MaxValue)
                {
                    result = int.MaxValue;
                }
                else
                {
                    result = (int)offset;
                }
            }

            return result;
        }
        /// <summary>
        /// 获取备注信息
        /// </summary>
        /// <param name="nTestID"></param>
        /// <returns></returns>
        public string GetRemark(uint nTestID)
        {
            string remark = string.Empty;
            // On success only the text before the first '#' is kept, trimmed and decoded from
            // UTF-8, so "abc # def" becomes "abc". The result is also written to Channel.Remark.
            if (Common.MySql.GetRemark(Channel.SvrIP, (byte)Channel.DevType, Channel.DevID, Channel.UnitID, Channel.ChlID, nTestID, out remark))
            {
                string[] tmp = remark.Split(new char[] { '#' });
                if (tmp.Count() > 0)
                {
                    remark = Common.MySql.Utf8ToUnicode(tmp[0].Trim(), RuntimeData.CurrClient.SvrVersion);
                }
                else
                {
                    remark = Common.MySql.Utf8ToUnicode(remark, RuntimeData.CurrClient.SvrVersion);
                }

                Channel.Remark = remark;
            }

            // When the lookup fails, the value left in remark is returned and Channel.Remark is
            // not touched.
            return remark;
        }
        /// <summary>
        /// 通道备份文件名
        /// </summary>
        /// <param name="nTestID"></param>
        /// <returns></returns>
        public string GetTestName(uint nTestID)
        {
            // Uses the custom file name from the backup parameters for this channel and test, or
            // an empty string when there are none.
            var bakParam = BackupManager.GetParam(Channel.SvrIP, Channel.DevType, Channel.DevID, Channel.UnitID, Channel.ChlID, nTestID);
            if (bakParam != null) return bakParam.CustomFileName;

            return string.Empty;
        }
        /// <summary>
        /// 获取电池条码
        /// </summary>
        /// <param name="nTestID"></param>
        public void GetBarcode(uint nTestID)
        {
            // 9S devices query directly and mark the barcode as found even if the result is empty,
            // so they are asked once until the flag is cleared.
            if (DevType.Is9S(Channel.DevType))
            {
                BarCode = MySqlHelper9.GetBarcode(Channel.SvrIP, (byte)Channel.DevType, Channel.Zwj.Nuid, Channel.RealChlID, Channel.TestID);
                HaveBarcode = true;
                return;
            }

            string strTableName = "barcode_current";
            // Servers at STEP_NOTE_2048 or later store the barcode in the test table, older ones
            // in barcode_current.
            if (RuntimeData.CurrClient.SvrVersion >= (uint)Common.Version.ServerVersion.STEP_NOTE_2048)
            {
                strTableName = "test";
            }

            string strSql = "select * from " + strTableName + " where dev_uid = "
                                + ValueValidate.MakeDevUid((byte)Channel.DevType, Channel.DevID)
                                + " and unit_id = " + Channel.UnitID + " and chl_id = " + Channel.ChlID
                                + " and test_id = " + nTestID
                                ;
            DataView dataSource = Common.MySqlHelper.Execute(Channel.SvrIP, strSql, false);
            if (dataSource.Count > 0)
            {
                // The raw battery_code passes through StrChg.ChangeBarcode. Setting HaveBarcode
                // true also resets QueryBarcodeCount through its setter.
                BarCode = StrChg.ChangeBarcode(Sql.ParseStr(dataSource, 0, "battery_code"));
                HaveBarcode = true;
            }
            else
            {
                // Each empty result counts. With MAX_QUERY_COUNT at 100, the 101st empty query
                // sets HaveBarcode, after which LoadMainParams stops asking.
                QueryBarcodeCount++;
                if (QueryBarcodeCount > MAX_QUERY_COUNT)
                {
                    HaveBarcode = true;
                }
            }
        }

        /// <summary>
        /// 加载列表视图的参数，列表视图模式用到的属性
        /// </summary>
        private void LoadListParams(float currRange, SysConfigParam sysConfig)
        {
        }

        /// <summary>
        /// 加载工步运行中的参数，这种使用70条显示的属性
        /// </summary>
        /// <param name="currRange"></param>
        /// <param name="sysConfig"></param>
        private void LoadMainParams(DisplayItemType displayType, float currRange, SysConfigParam sysConfig, ListViewParamVisible listVisible, bool bInit = false)
        {
            // Only the list display is filled; for other display types every property keeps its
            // value. For 9S devices the runtime parameter set is loaded first, because the 9S
            // capacity, energy, total-time and aux lookups below read it.
            SystemUnit sysUnit = sysConfig.SysUnit;

            if (displayType == DisplayItemType.List)
            {
                //读取多协议数据库数据
                GetChlRtParam9();

                // Voltage and current are refreshed on every call. The other columns are refreshed
                // only when their list flag is on, so hidden columns keep their last value.
                Volt = GetDisplayValue(Channel.Volt, currRange, Unit.type.Volt, sysUnit);
                Curr = GetDisplayValue(Channel.Curr, currRange, Unit.type.Curr, sysUnit);
                List<Tuple<string, RtParam>> vType = new List<Tuple<string, RtParam>>();
                List<Channel> ListAuxChlMap = new List<Channel>();
                if (listVisible.ListShowEng)
                {
                    double dEng = Channel.Eng;
                    if (DevType.Is9S(Channel.DevType))
                    {
                        // 9S devices read energy, capacity and total time from the runtime
                        // parameters and get 0 when the parameters or values are missing.
                        dEng = GetChlEng9();
                    }
                    Eng = GetDisplayValue(dEng, currRange, Unit.type.Eng, sysUnit);
                }
                if (listVisible.ListShowTime)
                {
                    StepTime = GetDisplayValue(Channel.TestTime,
                            0/*占位符，时间没有量程*/, Unit.type.Time, sysUnit);
                }
                if (listVisible.ListShowTotalTime)
                {
                    ulong totalTime = Channel.TotalTime;
                    if (DevType.Is9S(Channel.DevType))
                    {
                        totalTime = GetChlTotalTime9();
                    }
                    TotalTime = GetDisplayValue(totalTime,
                            0/*占位符，时间没有量程*/, Unit.type.Time, sysUnit);
                }
                if (listVisible.ListShowStartTime)
                {
                    // bInit skips every lookup that reaches the database or backup store: start
                    // time, barcode, test name, open voltage and remark.
                    if (!bInit)
                    {
                        StartTime = GetStartTime();
                        DateTime dt;
                        if (DateTime.TryParse(StartTime, out dt))
                        {
                            StartDate = dt.ToString("yyyy.MM.dd");
                        }
                    }
                }
                if (listVisible.ListShowCap)
                {
                    double dCap = Channel.Cap;
                    if (DevType.Is9S(Channel.DevType))
                    {
                        dCap = GetChlCap9();
                    }
                    Cap = GetDisplayValue(dCap, currRange, Unit.type.Cap, sysUnit);
                }
                if (listVisible.ListShowCCap)
                {
                    CCap = GetDisplayValue(Channel.CCap,
                            currRange, Unit.type.Cap, sysUnit);
                }
                if (listVisible.ListShowDCap)
                {
                    DCap = GetDisplayValue(Channel.DCap,
                            currRange, Unit.type.Cap, sysUnit);
                }
                if (listVisible.ListShowCEng)
                {
                    CEng = GetDisplayValue(Channel.CEng,
                            currRange, Unit.type.Eng, sysUnit);
                }
                if (listVisible.ListShowDEng)
                {
                    DEng = GetDisplayValue(Channel.DEng,
                            currRange, Unit.type.Eng, sysUnit);
                }
                if (listVisible.ListShowPow)
                {
                    Pow = GetDisplayValue(Channel.Pow, currRange, Unit.type.Pow, sysUnit);
                }
                if (listVisible.ListShowCapRate)
                {
                    CapRate = GetCapRate(sysUnit);
                    int nRate = 0;
                    // CapRateInt is updated only for whole-number rate text; decimal rates fail
                    // int.TryParse and leave it unchanged.
                    if (int.TryParse(CapRate, out nRate))
                    {
                        CapRateInt = nRate;
                    }
                }
                //获取条码
                if (listVisible.ListShowBarcode && !bInit
                    && !HaveBarcode)
                {
                    // Skipped once HaveBarcode is true, whether a barcode was found or the query
                    // limit was reached.
                    GetBarcode(TestID);
                }
                //通道备份自定义文件名功能
                if (listVisible.ListShowTestName && !bInit)
                {
                    TestName = GetTestName(TestID);
                }
                //获取开路电压（用于判断绿灯闪烁）
                if (listVisible.ListShowOpenVolt && !bInit)
                {
                    // OpenVolt keeps the formatted text, and OpenVoltDouble is updated only when
                    // that text parses.
                    OpenVolt = GetOpenVolt(TestID, sysUnit);
                    double dOpenVolt = 0;
                    if (double.TryParse(OpenVolt, out dOpenVolt))
                    {
                        OpenVoltDouble = dOpenVolt;
                    }
                }
                // For 9S, aux values come from runtime parameter entries of the aux channels
                // mapped onto this channel, found through the current client cast to Client9 by
                // Zwj Nuid. Only the first mapped aux channel is used, for both voltage and
                // temperature.
                if (DevType.Is9S(Channel.DevType))
                {
                    if (Channel.ChlRtParam9 != null)
                    {
                        vType = Channel.ChlRtParam9.GetAllAuxType();
                    }
                    var ListAllMapChls = (RuntimeData.CurrClient as Client9).LookForAuxChls(Channel.Zwj.Nuid);
                    ListAuxChlMap = ListAllMapChls.Where(f => f.AuxMapChlID == Channel.ChlID).ToList();
                }
                #region 电压、温度
                if (listVisible.ListShowAuxVolt)
                {
                    if (DevType.Is9S(Channel.DevType))
                    {
                        if (ListAuxChlMap.Count == 0)
                        {
                            AuxVolt = "0";
                        }
                        else
                        {
                            // Matches a parameter whose AuxID equals the first mapped aux
                            // channel's id and whose built-in type is parallel voltage; its base
                            // float value is formatted as volts.
                            var auxItem = vType.Where(item => item.Item2.AuxID == ListAuxChlMap[0].ChlID &&
                            item.Item2.VarBuildInType == VarBuildIn.Type.ParallelVoltage).FirstOrDefault();
                            if (auxItem != null)
                            {
                                AuxVolt = sysConfig.SysUnit.ToDisplayValueStr(Channel.ChlRtParam9.GetValueFloatBase(Channel.ListRtValue9, auxItem.Item2), Unit.type.Volt, GetCurrRange(), false, 0);
                            }
                            else
                            {
                                AuxVolt = "0";
                            }
                        }
                    }
                    else
                    {
                        // Other devices take the aux channel with AuxID 1 whose type is a voltage
                        // aux type and show "0" when there is none.
                        var auxChl = Channel.ListAuxChl.Where(aux => aux.AuxID == 1
                        && Common.ChlType.VoltAuxType.Contains(aux.ChlType)).FirstOrDefault();
                        if (auxChl == null)
                        {
                            AuxVolt = "0";
                        }
                        else
                        {
                            AuxVolt = sysUnit.ToDisplayValueStr((double)auxChl.Volt, Unit.type.Volt, GetCurrRange(), false, 0);
                        }
                    }
                }
                if (listVisible.ListShowAuxTemp)
                {
                    if (DevType.Is9S(Channel.DevType))
                    {
                        if (ListAuxChlMap.Count == 0)
                        {
                            AuxTemp = "0";
                        }
                        else
                        {
                            // Same lookup as the voltage column, but for the parallel temperature
                            // type and formatted as temperature.
                            var auxItem = vType.Where(item => item.Item2.AuxID == ListAuxChlMap[0].ChlID &&
                            item.Item2.VarBuildInType == VarBuildIn.Type.ParallelTemperature).FirstOrDefault();
                            if (auxItem != null)
                            {
                                AuxTemp = sysConfig.SysUnit.ToDisplayValueStr(Channel.ChlRtParam9.GetValueFloatBase(Channel.ListRtValue9, auxItem.Item2), Unit.type.Temp, GetCurrRange(), false, 0);
                            }
                            else
                            {
                                AuxTemp = "0";
                            }
                        }
                    }
                    else
                    {
                        // Other devices take the aux channel with AuxID 1 whose type is a
                        // temperature aux type, or show "0" without one.
                        var auxChlTemp = Channel.ListAuxChl.Where(aux => aux.AuxID == 1 && ChlType.TempAuxType.Contains(aux.ChlType)).FirstOrDefault();
                        if (auxChlTemp == null)
                        {
                            AuxTemp = "0";
                        }
                        else
                        {
                            AuxTemp = sysUnit.ToDisplayValueStr((double)auxChlTemp.Temp, Unit.type.Temp, GetCurrRange(), false, 0);
                        }
                    }
                }
                #endregion
                if (listVisible.ListShowCurrStepRange)
                {
                    // The stored range number becomes a current value through Unit.GetCurrRange
                    // and is formatted as current text with the channel range.
                    CurrStepRange = sysUnit.ToDisplayCurrStr(Unit.GetCurrRange(Channel.CurrStepRange).ToString(),
                        currRange, true);
                }
                //备注信息
                if (listVisible.ListShowChlRemark && !bInit)
                {
                    // Fetched here only when the remark column is shown and bInit is false;
                    // LoadRemark fetches it without these checks.
                    ChlRemark = GetRemark(TestID);
                }
            }
        }

        /// <summary>
        /// 加载空闲参数
        /// </summary>
        /// <param name="currRange"></param>
        /// <param name="sysConfig"></param>
        private void LoadIdleParams(DisplayItemType displayType, float currRange, SysConfigParam sysConfig, ListViewParamVisible listVisible, bool bInit = false)
        {
            // Only the list view has idle columns. The end time is fetched only when the end-time
            // or rest-time column is shown and bInit is false.
            SystemUnit sysUnit = sysConfig.SysUnit;

            if (displayType == DisplayItemType.List)
            {
                if (displayType == DisplayItemType.List)
                {
                    if (listVisible.ListShowEndTime || listVisible.ListShowFreeTime)
                    {
                        if (!bInit)
                        {
                            string strEndTime = GetEndTime();
                            // Splits on a single space: "0000-00-00 00:00:00" gives two parts and
                            // an EndDate of "0000-00-00", while an empty string gives one part and
                            // leaves EndDate unchanged.
                            string[] splitEndTime = strEndTime.Split(' ');
                            EndTime = strEndTime;
                            if (splitEndTime.Count() == 2)
                            {
                                EndDate = splitEndTime[0];
                            }
                        }
                    }
                }

                //方舟中列表显示 静置时长
                if (displayType == DisplayItemType.List && listVisible.ListShowFreeTime)
                {
                    // Runs after EndTime is set, because it parses that property. Under bInit it
                    // uses the EndTime kept from an earlier refresh, so the rest time still grows
                    // with the clock.
                    FreeTimeMilliSeconds = GetFreeTimeMilliseconds();
                    FreeTime = sysUnit.ToDisplayValueStr((double)FreeTimeMilliSeconds, Unit.type.Time, 0, true, 0);
                }
            }
        }

        public void LoadRemark()
        {
            // Fetches the remark with the current TestID on demand, without the bInit and column
            // checks in LoadMainParams.
            ChlRemark = GetRemark(TestID);
        }

        /// <summary>
        /// 读取当前工作参数
        /// </summary>
        public void GetChlRtParam9()
        {
            // Only 9S devices have runtime parameter sets. A reload needs Channel.bRequery plus a
            // changed test id, or a missing or empty set.
            if (!DevType.Is9S(Channel.DevType))
                return;
            if (Channel.bRequery)
            {
                if (Channel.bTestIDChange || Channel.ChlRtParam9 == null || Channel.ChlRtParam9.Count() <= 0)
                {
                    var ret = MySqlHelper9.GetStepInfo(Channel.SvrIP, Channel.Zwj.Nuid, Channel.RealChlID, Channel.TestID);
                    if (ret != null)
                    {
                        Channel.ChlRtParam9 = ret.GetChlRtCustom();
                        // bRequery is cleared only after a successful load, so a null result is
                        // retried on the next refresh.
                        Channel.bRequery = false;
                    }
                }
            }
        }
        public ulong GetChlTotalTime9()
        {
            try
            {
                if (!DevType.Is9S(Channel.DevType))
                    return 0;

                // Without parameter definitions or runtime values there is nothing to read, so 0
                // is returned; errors are logged at debug level and also give 0.
                if (Channel.ChlRtParam9 == null || Channel.ListRtValue9 == null || Channel.ListRtValue9.Count <= 0)
                {
                    return 0;
                }
                return Channel.ChlRtParam9.GetChlTotalTime(Channel.ListRtValue9);
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
                return 0;
            }
        }
        public double GetChlCap9()
        {
            try
            {
                if (!DevType.Is9S(Channel.DevType))
                {
                    return 0;
                }
                // Returns 0 for non-9S devices and for missing parameters or values; otherwise the
                // parameter set computes capacity from the runtime values.
                if (Channel.ChlRtParam9 == null || Channel.ListRtValue9 == null || Channel.ListRtValue9.Count <= 0)
                {
                    return 0;
                }
                return Channel.ChlRtParam9.GetCap(Channel.ListRtValue9);
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
                return 0;
            }
        }
        public double GetChlEng9()
        {
            try
            {
                if (!DevType.Is9S(Channel.DevType))
                    return 0;
                // Returns 0 for non-9S devices and for missing parameters or values; otherwise the
                // parameter set computes energy from the runtime values.
                if (Channel.ChlRtParam9 == null || Channel.ListRtValue9 == null || Channel.ListRtValue9.Count <= 0)
                {
                    return 0;
                }
                return Channel.ChlRtParam9.GetEng(Channel.ListRtValue9);
            }
            catch (Exception ex)
            {
                LogFile.LogDebug(ex.ToString());
                return 0;
            }
        }
    }
}
