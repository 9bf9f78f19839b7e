using System.ComponentModel;
using System.Collections.Concurrent;
using Common;
using Common.Nda;
using Common.Ndc;
using PropertyChanged;

namespace WpfCommon.Models
{
    /// <summary>
    ///     通道状态显示内容设置
    /// MVVM 視圖模型中的 M
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class ChannelDisplayParamSetting : INotifyPropertyChanged
    {
        /// <summary>
        /// Guards only the lazy creation inside Instance.
        /// </summary>
        public static object _syncLock = new object();
        /// <summary>
        /// Every read takes the lock, so the first caller on any thread builds the one instance and
        /// all later callers get that same object.
        /// </summary>
        public static ChannelDisplayParamSetting Instance
        {
            get
            {
                lock (_syncLock)
                {
                    if (_instance == null)
                    {
                        _instance = new ChannelDisplayParamSetting();
                    }
                    return _instance;
                }
            }
        }
        private static ChannelDisplayParamSetting _instance = null;
        /// <summary>
        /// Being private, Instance is the only way to get this object. Units are read from
        /// RuntimeData.SysConfig.SysUnit only once, at first access, so a later change to that
        /// config shows only after LoadParamUnits is called again.
        /// </summary>
        private ChannelDisplayParamSetting()
        {
            LoadParamUnits(RuntimeData.SysConfig.SysUnit);
        }

        /// <summary>
        /// PropertyChanged.Fody raises this when an auto-property is given a different value, so
        /// each unit reassigned in LoadParamUnits notifies bound views.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public bool IsShowVolt { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public bool IsShowCurr { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public bool IsShowCap { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public bool IsShowEng { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public bool IsShowStepTime { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public bool IsShowTotalTime { get; set; }

        /// <summary>
        ///     便捷设置通道状态显示内容的时使用,不保存
        /// </summary>
        public bool IsShowModeSwitch { get; set; }

        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public bool IsShowStartDate { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public bool IsShowEndVolt { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public bool IsShowEndTime { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public bool IsShowCurve { get; set; }

        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public string VoltUnit { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public string CurrUnit { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public string CapUnit { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public string CapRateUnit { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public string EngUnit { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public string PowUnit { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public string TimeUnit { get; set; }
        /// <summary>
        ///     注意, 修改时要加锁
        /// </summary>
        public string TempUnit { get; set; }

        /// <summary>
        /// Overwrites the unit strings from sysUnit and leaves the IsShow flags unchanged. sysUnit
        /// must not be null, since it is dereferenced at once.
        /// </summary>
        public void LoadParamUnits(SystemUnit sysUnit)
        {
            this.VoltUnit = sysUnit.GetUnitStr(Unit.type.Volt);
            this.CurrUnit = sysUnit.GetUnitStr(Unit.type.Curr);
            this.CapUnit = sysUnit.GetUnitStr(Unit.type.Cap);
            this.CapRateUnit = sysUnit.GetUnitStr(Unit.type.Weight);
            this.EngUnit = sysUnit.GetUnitStr(Unit.type.Eng);
            this.PowUnit = sysUnit.GetUnitStr(Unit.type.Pow);
            this.TempUnit = sysUnit.GetUnitStr(Unit.type.Temp);
            // The time unit text is kept only when the unit index is below 8. For 8 and above,
            // TimeUnit is set to an empty string, so it carries no unit text.
            if ((int)sysUnit.GetUnitIndex(Unit.type.Time) < 8)
            {
                this.TimeUnit = sysUnit.GetUnitStr(Unit.type.Time);
            }
            else
            {
                this.TimeUnit = string.Empty;
            }

        }


    }

    /// <summary>
    /// 看板各列视图 是否显示
    /// </summary>
    public class ListViewParamVisible
    {
        /// <summary>
        /// 标准工步:步名
        /// </summary>
        public bool ListShowStepFileName { get; set; }

        /// <summary>
        /// 时间显示, false:实时步时间 true:系统时间
        /// </summary>
        public bool ListShowTime { get; set; }

        /// <summary>
        /// 总时间, 非标工步
        /// </summary>
        public bool ListShowTotalTime { get; set; }

        /// <summary>
        /// 充电容量, 非标工步
        /// </summary>
        public bool ListShowCCap { get; set; }

        /// <summary>
        /// 放电容量, 非标工步
        /// </summary>
        public bool ListShowDCap { get; set; }
        
        /// <summary>
        /// 容量, 标准工步
        /// </summary>
        public bool ListShowCap { get; set; }

        /// <summary>
        /// 容量比 = cap/mass
        /// </summary>
        public bool ListShowCapRate { get; set; }

        /// <summary>
        /// 充电能量, 非标工步
        /// </summary>
        public bool ListShowCEng { get; set; }

        /// <summary>
        /// 放电能量, 非标工步
        /// </summary>
        public bool ListShowDEng { get; set; }

        /// <summary>
        /// 能量, 标准工步
        /// </summary>
        public bool ListShowEng { get; set; }

        /// <summary>
        /// 功率, 标准工步
        /// </summary>
        public bool ListShowPow { get; set; }

        /// <summary>
        /// 开路电压 ocv, 非标工步
        /// </summary>
        public bool ListShowOpenVolt { get; set; }

        /// <summary>
        /// 辅助通道电压
        /// </summary>
        public bool ListShowAuxVolt { get; set; }

        /// <summary>
        /// 辅助温度通道, 标准工步
        /// </summary>
        public bool ListShowAuxTemp { get; set; }

        /// <summary>
        /// 起始时间, 标准工步
        /// </summary>
        public bool ListShowStartTime { get; set; }

        /// <summary>
        /// 截止时间, 标准工步
        /// </summary>
        public bool ListShowEndTime { get; set; }

        /// <summary>
        /// 间隔时间, 非标工步, 标准工步
        /// </summary>
        public bool ListShowFreeTime { get; set; }

        /// <summary>
        /// 电芯质量(mg/g)
        /// </summary>
        public bool ListShowBatteryMass { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public bool ListShowChlRemark { get; set; }

        /// <summary>
        /// 当前工步号
        /// </summary>
        public bool ListShowCurrStepRange { get; set; }

        /// <summary>
        /// 测试名
        /// </summary>
        public bool ListShowTestName { get; set; }

        /// <summary>
        /// 二维码编号
        /// </summary>
        public bool ListShowBarcode { get; set; }
    }
}
