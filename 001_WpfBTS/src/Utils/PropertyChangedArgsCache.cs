/*
 * Holds one shared PropertyChangedEventArgs per property name, so view models can raise change
 * events without building new arguments each time. Each initializer uses nameof on its own field,
 * so every PropertyName is exactly the field's name. A view model must raise the entry whose name
 * matches the bound property, spelling included. Sharing works because PropertyChangedEventArgs
 * gives no way to change PropertyName once it is built.
 */
using System.ComponentModel;

namespace BTS
{
    /// <summary>
    /// 属性改变通知的参数, 每个属性名一个实例, 免得每次通知都新建
    /// </summary>
    public static class PropertyChangedArgsCache
    {
        /// <summary>
        /// nameof(BarCode) names this field, so the args carry "BarCode"; renaming the field also
        /// renames the property being notified.
        /// </summary>
        public static readonly PropertyChangedEventArgs BarCode = new PropertyChangedEventArgs(nameof(BarCode));
        public static readonly PropertyChangedEventArgs BootBuf = new PropertyChangedEventArgs(nameof(BootBuf));
        public static readonly PropertyChangedEventArgs BtnUpdateStr = new PropertyChangedEventArgs(nameof(BtnUpdateStr));
        public static readonly PropertyChangedEventArgs ChlID = new PropertyChangedEventArgs(nameof(ChlID));
        public static readonly PropertyChangedEventArgs CustomLocalLog = new PropertyChangedEventArgs(nameof(CustomLocalLog));
        public static readonly PropertyChangedEventArgs CycleText = new PropertyChangedEventArgs(nameof(CycleText));
        public static readonly PropertyChangedEventArgs DevID = new PropertyChangedEventArgs(nameof(DevID));
        public static readonly PropertyChangedEventArgs DevLogLevel = new PropertyChangedEventArgs(nameof(DevLogLevel));
        /// <summary>
        /// This gives "DevType"; the next field gives "DevTypee", a different name, and only the
        /// one matching the raising property's spelling updates its bindings.
        /// </summary>
        public static readonly PropertyChangedEventArgs DevType = new PropertyChangedEventArgs(nameof(DevType));
        public static readonly PropertyChangedEventArgs DevTypee = new PropertyChangedEventArgs(nameof(DevTypee));
        public static readonly PropertyChangedEventArgs EndTime = new PropertyChangedEventArgs(nameof(EndTime));
        public static readonly PropertyChangedEventArgs Index = new PropertyChangedEventArgs(nameof(Index));
        public static readonly PropertyChangedEventArgs Is8xMode = new PropertyChangedEventArgs(nameof(Is8xMode));
        public static readonly PropertyChangedEventArgs IsColCheckReadOnly = new PropertyChangedEventArgs(nameof(IsColCheckReadOnly));
        public static readonly PropertyChangedEventArgs IsEdit = new PropertyChangedEventArgs(nameof(IsEdit));
        /// <summary>
        /// The PropertyName is exactly "IsLoaclLog", so it updates only a binding to a property
        /// spelled that way.
        /// </summary>
        public static readonly PropertyChangedEventArgs IsLoaclLog = new PropertyChangedEventArgs(nameof(IsLoaclLog));
        public static readonly PropertyChangedEventArgs IsSelectBtnEnable = new PropertyChangedEventArgs(nameof(IsSelectBtnEnable));
        public static readonly PropertyChangedEventArgs IsSelected = new PropertyChangedEventArgs(nameof(IsSelected));
        public static readonly PropertyChangedEventArgs IsShowAllDevVisible = new PropertyChangedEventArgs(nameof(IsShowAllDevVisible));
        public static readonly PropertyChangedEventArgs IsUpgradeBtnEnable = new PropertyChangedEventArgs(nameof(IsUpgradeBtnEnable));
        public static readonly PropertyChangedEventArgs IsUpgradeStyleEnable = new PropertyChangedEventArgs(nameof(IsUpgradeStyleEnable));
        public static readonly PropertyChangedEventArgs LimitCount = new PropertyChangedEventArgs(nameof(LimitCount));
        /// <summary>
        /// Raising a name makes WPF call that property's getter again, which is how a newly
        /// assigned list reaches the view.
        /// </summary>
        public static readonly PropertyChangedEventArgs ListCycleID = new PropertyChangedEventArgs(nameof(ListCycleID));
        public static readonly PropertyChangedEventArgs ListStepID = new PropertyChangedEventArgs(nameof(ListStepID));
        public static readonly PropertyChangedEventArgs ListUpdateInfo = new PropertyChangedEventArgs(nameof(ListUpdateInfo));
        public static readonly PropertyChangedEventArgs ListValue = new PropertyChangedEventArgs(nameof(ListValue));
        public static readonly PropertyChangedEventArgs Message = new PropertyChangedEventArgs(nameof(Message));
        public static readonly PropertyChangedEventArgs NearDay = new PropertyChangedEventArgs(nameof(NearDay));
        public static readonly PropertyChangedEventArgs NewDevType = new PropertyChangedEventArgs(nameof(NewDevType));
        public static readonly PropertyChangedEventArgs OneMonthLocalLog = new PropertyChangedEventArgs(nameof(OneMonthLocalLog));
        public static readonly PropertyChangedEventArgs OneWeekLocalLog = new PropertyChangedEventArgs(nameof(OneWeekLocalLog));
        /// <summary>
        /// nameof resolves to this field, so the name is "Process" whatever other type of that name
        /// exists.
        /// </summary>
        public static readonly PropertyChangedEventArgs Process = new PropertyChangedEventArgs(nameof(Process));
        public static readonly PropertyChangedEventArgs ProcessText = new PropertyChangedEventArgs(nameof(ProcessText));
        public static readonly PropertyChangedEventArgs RealTimeDevLog = new PropertyChangedEventArgs(nameof(RealTimeDevLog));
        public static readonly PropertyChangedEventArgs RecordCount = new PropertyChangedEventArgs(nameof(RecordCount));
        public static readonly PropertyChangedEventArgs Remark = new PropertyChangedEventArgs(nameof(Remark));
        public static readonly PropertyChangedEventArgs ReserveValue = new PropertyChangedEventArgs(nameof(ReserveValue));
        public static readonly PropertyChangedEventArgs SearchMode = new PropertyChangedEventArgs(nameof(SearchMode));
        public static readonly PropertyChangedEventArgs ServerIP = new PropertyChangedEventArgs(nameof(ServerIP));
        public static readonly PropertyChangedEventArgs ServerStatus = new PropertyChangedEventArgs(nameof(ServerStatus));
        public static readonly PropertyChangedEventArgs ShowAllDevCmd = new PropertyChangedEventArgs(nameof(ShowAllDevCmd));
        public static readonly PropertyChangedEventArgs StartTime = new PropertyChangedEventArgs(nameof(StartTime));
        public static readonly PropertyChangedEventArgs StepText = new PropertyChangedEventArgs(nameof(StepText));
        public static readonly PropertyChangedEventArgs SvrIP = new PropertyChangedEventArgs(nameof(SvrIP));
        public static readonly PropertyChangedEventArgs SvrIPList = new PropertyChangedEventArgs(nameof(SvrIPList));
        public static readonly PropertyChangedEventArgs TestID = new PropertyChangedEventArgs(nameof(TestID));
        public static readonly PropertyChangedEventArgs TftpPath = new PropertyChangedEventArgs(nameof(TftpPath));
        public static readonly PropertyChangedEventArgs UnitID = new PropertyChangedEventArgs(nameof(UnitID));
        public static readonly PropertyChangedEventArgs UpgradeCmd = new PropertyChangedEventArgs(nameof(UpgradeCmd));
        public static readonly PropertyChangedEventArgs UpgradeFile4SVer = new PropertyChangedEventArgs(nameof(UpgradeFile4SVer));
        public static readonly PropertyChangedEventArgs UpgradeFileName = new PropertyChangedEventArgs(nameof(UpgradeFileName));
        public static readonly PropertyChangedEventArgs UpgradeStyleSelectIndex = new PropertyChangedEventArgs(nameof(UpgradeStyleSelectIndex));
        public static readonly PropertyChangedEventArgs Value = new PropertyChangedEventArgs(nameof(Value));
        public static readonly PropertyChangedEventArgs ZwjBinVer = new PropertyChangedEventArgs(nameof(ZwjBinVer));
        public static readonly PropertyChangedEventArgs ZwjBuf = new PropertyChangedEventArgs(nameof(ZwjBuf));
    }
}
