/*
 * Backs a settings screen for measurement units and decimal places. The constructor first fills
 * one list per quantity with the Unit.UnitIndex values that belong to it, then loads the current
 * selections from RuntimeData.SysConfig. Each selected unit is kept as an int unit index and each
 * decimal setting as a string; InitSysUnit copies them in from a SystemUnit and
 * SaveToSystemSetting writes them back. Two commands reload every field, one from built-in
 * defaults and one from the stored units in SysUnitDic, choosing PackData, UnitPower or Default by
 * CurrUnitIndex. Changing CurrUnitIndex makes both commands be read again.
 */
#pragma warning disable 1591

namespace JalraVel.ViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Input;
    using Common;
    using Infrastructure.Core;
    using PropertyChanged;
    using WpfCommon;

    /// <summary>
    /// The PropertyChanged weaving attribute adds INotifyPropertyChanged at build time, so every
    /// settable auto-property below raises change notifications without hand-written setters.
    /// </summary>
    [AddINotifyPropertyChangedInterface]
    public class SysUnitConfigModel : ConfigModelBase
    {
        #region 单位下拉列表

        /// <summary>时间格式</summary>
        public List<int> TimeFormatSource { get; set; } = new List<int>();

        /// <summary>步编辑时间格式</summary>
        public List<int> StepTimeFormatSource { get; set; } = new List<int>();

        /// <summary>电压单位</summary>
        public List<int> VoltUnitSource { get; set; } = new List<int>();

        /// <summary>电流单位</summary>
        public List<int> CurrUnitSource { get; set; } = new List<int>();

        /// <summary>容量单位</summary>
        public List<int> CapUnitSource { get; set; } = new List<int>();

        /// <summary>能量单位</summary>
        public List<int> EngUnitSource { get; set; } = new List<int>();

        /// <summary>功率单位</summary>
        public List<int> PowUnitSource { get; set; } = new List<int>();

        /// <summary>内阻单位</summary>
        public List<int> IRUnitSource { get; set; } = new List<int>();

        /// <summary>温度单位</summary>
        public List<int> TempUnitSource { get; set; } = new List<int>();

        /// <summary>重量单位</summary>
        public List<int> WeightUnitSource { get; set; } = new List<int>();

        /// <summary>频率单位</summary>
        public List<int> FUnitSource { get; set; } = new List<int>();

        /// <summary>压力单位</summary>
        public List<int> PaUnitSource { get; set; } = new List<int>();

        /// <summary>长度单位</summary>
        public List<int> LengthUnitSource { get; set; } = new List<int>();

        /// <summary>容量/电流单位</summary>
        public List<int> CapRateUnitSource { get; set; } = new List<int>();

        #endregion

        /// <summary>
        /// Raising notifications for both command properties makes bindings read them again. Each
        /// read builds a new RelayCommand, so the bound commands are replaced whenever this index
        /// changes.
        /// </summary>
        [AlsoNotifyFor(nameof(LoadDefSysUnitCmd), nameof(ChangedSysUnitCmd))]
        public Unit.UnitIndex CurrUnitIndex
        {
            get => _currUnitIndex;
            set
            {
                // Assigning the value already held returns early, so no notifications are raised
                // for the property or the two commands.
                if (_currUnitIndex == value)
                {
                    return;
                }

                _currUnitIndex = value;
            }
        }

        /// <summary>时间格式</summary>
        public int TimeFormat { get; set; }

        /// <summary>步编辑时间格式</summary>
        public int StepTimeFormat { get; set; }

        /// <summary>显示/记录时间格式</summary>
        public int DisplayTimeFormat { get; set; }

        /// <summary>电压单位</summary>
        public int VoltUnit { get; set; }

        /// <summary>电流单位</summary>
        public int CurrUnit { get; set; }

        /// <summary>容量单位</summary>
        public int CapUnit { get; set; }

        /// <summary>能量单位</summary>
        public int EngUnit { get; set; }

        /// <summary>功率单位</summary>
        public int PowUnit { get; set; }

        /// <summary>内阻单位</summary>
        public int IRUnit { get; set; }

        /// <summary>温度单位</summary>
        public int TempUnit { get; set; }

        /// <summary>重量单位</summary>
        public int WeightUnit { get; set; }

        /// <summary>频率单位</summary>
        public int FUnit { get; set; }

        /// <summary>压力单位</summary>
        public int PaUnit { get; set; }

        /// <summary>长度单位</summary>
        public int LengthUnit { get; set; }

        /// <summary>容量/电流单位</summary>
        public int CapRateUnit { get; set; }

        /// <summary>时间小数位数</summary>
        public string RadixTime { get; set; }

        /// <summary>电压小数位数</summary>
        public string RadixVolt { get; set; }

        /// <summary>电流小数位数</summary>
        public string RadixCurr { get; set; }

        /// <summary>容量小数位数</summary>
        public string RadixCap { get; set; }

        /// <summary>能量小数位数</summary>
        public string RadixEng { get; set; }

        /// <summary>功率小数位数</summary>
        public string RadixPow { get; set; }

        /// <summary>内阻小数位数</summary>
        public string RadixIR { get; set; }

        /// <summary>温度小数位数</summary>
        public string RadixTemp { get; set; }

        /// <summary>重量小数位数</summary>
        public string RadixWeight { get; set; }

        /// <summary>频率小数位数</summary>
        public string RadixF { get; set; }

        /// <summary>压力小数位数</summary>
        public string RadixPa { get; set; }

        /// <summary>压力小数位数</summary>
        public string RadixPress { get; set; }

        /// <summary>长度小数位数</summary>
        public string RadixLength { get; set; }

        /// <summary>容量/电流小数位数</summary>
        public string RadixCapRate { get; set; }

        /// <summary>
        /// Resets the fields to built-in defaults. Any index other than PackData or UnitPower falls
        /// through to the Default set. CurrUnitIndex itself is left unchanged.
        /// </summary>
        public ICommand LoadDefSysUnitCmd => new RelayCommand(() =>
        {
            SystemUnit unit = null;
            if (CurrUnitIndex == Unit.UnitIndex.PackData)
            {
                unit = SystemUnit.GetDefUnit(Unit.UnitIndex.PackData);
            }
            else if (CurrUnitIndex == Unit.UnitIndex.UnitPower)
            {
                unit = SystemUnit.GetDefUnit(Unit.UnitIndex.UnitPower);
            }
            else
            {
                unit = SystemUnit.GetDefUnit(Unit.UnitIndex.Default);
            }
            // Whatever the default set says, the current decimal places are forced to "3" before
            // the fields are loaded, so a reset always shows 3 here.
            unit.RadioCurr = "3";
            this.InitSysUnit(unit);
        });

        /// <summary>
        /// Reloads the fields from the stored unit set for the chosen index. The dictionary indexer
        /// throws KeyNotFoundException if SysUnitDic lacks that key.
        /// </summary>
        public ICommand ChangedSysUnitCmd => new RelayCommand(() =>
        {
            SystemUnit sysUnit = null;
            if (CurrUnitIndex == Unit.UnitIndex.PackData)
            {
                sysUnit = RuntimeData.SysConfig.SysUnitDic[Unit.UnitIndex.PackData];
            }
            else if (CurrUnitIndex == Unit.UnitIndex.UnitPower)
            {
                sysUnit = RuntimeData.SysConfig.SysUnitDic[Unit.UnitIndex.UnitPower];
            }
            else
            {
                sysUnit = RuntimeData.SysConfig.SysUnitDic[Unit.UnitIndex.Default];
            }
            // The index is replaced by the stored set's own current unit. If that differs from the
            // present value, the setter raises notifications for both commands through
            // AlsoNotifyFor.
            this.CurrUnitIndex = sysUnit.GetUnitIndex(Unit.type.Curr);
            this.InitSysUnit(sysUnit);
        });

        /// <summary>
        /// Sets the current unit index before copying the fields, so the commands are keyed to the
        /// loaded configuration.
        /// </summary>
        public override void Init(SysConfigParam sysConfig)
        {
            this.CurrUnitIndex = sysConfig.SysUnit.GetUnitIndex(Unit.type.Curr);
            this.InitSysUnit(sysConfig.SysUnit);
        }

        /// <summary>
        /// Writes the edited values into the existing sysConfig.SysUnit object in place. Nothing is
        /// returned and nothing is persisted here.
        /// </summary>
        public override void SaveToSystemSetting(SysConfigParam sysConfig)
        {
            var sysUnit = sysConfig.SysUnit;

            // Only the low four bits of each index are stored. For example, an index of 0x12 (18)
            // gives 18 & 0x0F = 2, and anything from 0 to 15 passes through unchanged.
            sysUnit.Time = this.TimeFormat & 0x0F;
            sysUnit.Volt = this.VoltUnit & 0x0F;
            sysUnit.Curr = this.CurrUnit & 0x0F;
            sysUnit.Cap = this.CapUnit & 0x0F;
            sysUnit.Eng = this.EngUnit & 0x0F;
            sysUnit.Pow = this.PowUnit & 0x0F;
            sysUnit.IR = this.IRUnit & 0x0F;
            sysUnit.Temp = this.TempUnit & 0x0F;
            sysUnit.Weight = this.WeightUnit & 0x0F;
            sysUnit.F = this.FUnit & 0x0F;
            sysUnit.Pa = this.PaUnit & 0x0F;
            sysUnit.Length = this.LengthUnit & 0x0F;
            sysUnit.StepEditTime = this.StepTimeFormat & 0x0F;
            sysUnit.DisplayTime = this.DisplayTimeFormat & 0x0F;
            sysUnit.CapRate = this.CapRateUnit & 0x0F;

            // Decimal-place strings are copied as they are, with no parsing or range check. Null
            // or empty values pass through.
            sysUnit.RadioTime = this.RadixTime;
            sysUnit.RadioVolt = this.RadixVolt;
            sysUnit.RadioCurr = this.RadixCurr;
            sysUnit.RadioCap = this.RadixCap;
            sysUnit.RadioEng = this.RadixEng;
            sysUnit.RadioPow = this.RadixPow;
            sysUnit.RadioIR = this.RadixIR;
            sysUnit.RadioTemp = this.RadixTemp;
            sysUnit.RadioWeight = this.RadixWeight;
            sysUnit.RadioF = this.RadixF;
            sysUnit.RadioPa = this.RadixPa;
            sysUnit.RadioLength = this.RadixLength;
            sysUnit.RadioCapRate = this.RadixCapRate;
        }

        /// <summary>
        /// Appends to the source lists without clearing them. In the shown code only the
        /// constructor calls it, so each list is filled once; a second call would add every entry
        /// again.
        /// </summary>
        private void InitUnitItemSource()
        {
            // Scans the candidate indexes 1 to 254 in ascending order, so each list ends up sorted
            // by unit index.
            for (var i = 1; i < 0xFF; i++)
            {
                // Skips integers with no matching Unit.UnitIndex member.
                if (!Enum.IsDefined(typeof(Unit.UnitIndex), i))
                {
                    continue;
                }
                var type = Unit.GetUnitType((Unit.UnitIndex)i);
                var unit = Unit.Text((Unit.UnitIndex)i);
                // Skips indexes that have no display text, so they never reach a drop-down.
                if (string.IsNullOrEmpty(unit))
                {
                    continue;
                }

                switch (type)
                {
                    case Unit.type.Time:
                        // Ratio is kept out of both time lists. A time index below UnitIndex.min
                        // goes into both lists; one at or above it goes only into the step-edit
                        // list.
                        if (i != (int)Unit.UnitIndex.Ratio)
                        {
                            if (i < (int)Unit.UnitIndex.min)
                            {
                                this.TimeFormatSource.Add(i);
                            }
                            this.StepTimeFormatSource.Add(i);
                        }
                        break;
                    case Unit.type.Volt:
                        this.VoltUnitSource.Add(i);
                        break;
                    case Unit.type.Curr:
                        this.CurrUnitSource.Add(i);
                        break;
                    case Unit.type.Cap:
                        this.CapUnitSource.Add(i);
                        break;
                    case Unit.type.CapRate:
                        this.CapRateUnitSource.Add(i);
                        break;
                    case Unit.type.Eng:
                        this.EngUnitSource.Add(i);
                        break;
                    case Unit.type.Pow:
                        this.PowUnitSource.Add(i);
                        break;
                    case Unit.type.IR:
                        this.IRUnitSource.Add(i);
                        break;
                    case Unit.type.Temp:
                        this.TempUnitSource.Add(i);
                        break;
                    case Unit.type.Weight:
                        this.WeightUnitSource.Add(i);
                        break;
                    case Unit.type.F:
                        this.FUnitSource.Add(i);
                        break;
                    case Unit.type.Pa:
                        this.PaUnitSource.Add(i);
                        break;
                    case Unit.type.Length:
                        this.LengthUnitSource.Add(i);
                        break;
                    // Unit types with no source list here, such as StepTime and DisplayTime, are
                    // ignored.
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Copies the unit indexes and decimal strings out of a SystemUnit. The enum results are
        /// cast to int to match the List&lt;int&gt; entries used as choices. The source object is
        /// only read.
        /// </summary>
        private void InitSysUnit(SystemUnit sysUnit)
        {
            this.TimeFormat = (int)sysUnit.GetUnitIndex(Unit.type.Time);
            this.StepTimeFormat = (int)sysUnit.GetUnitIndex(Unit.type.StepTime);
            this.DisplayTimeFormat = (int)sysUnit.GetUnitIndex(Unit.type.DisplayTime);
            this.VoltUnit = (int)sysUnit.GetUnitIndex(Unit.type.Volt);
            this.CurrUnit = (int)sysUnit.GetUnitIndex(Unit.type.Curr);
            this.CapUnit = (int)sysUnit.GetUnitIndex(Unit.type.Cap);
            this.EngUnit = (int)sysUnit.GetUnitIndex(Unit.type.Eng);
            this.PowUnit = (int)sysUnit.GetUnitIndex(Unit.type.Pow);
            this.IRUnit = (int)sysUnit.GetUnitIndex(Unit.type.IR);
            this.TempUnit = (int)sysUnit.GetUnitIndex(Unit.type.Temp);
            this.WeightUnit = (int)sysUnit.GetUnitIndex(Unit.type.Weight);
            this.FUnit = (int)sysUnit.GetUnitIndex(Unit.type.F);
            this.PaUnit = (int)sysUnit.GetUnitIndex(Unit.type.Pa);
            this.LengthUnit = (int)sysUnit.GetUnitIndex(Unit.type.Length);
            this.CapRateUnit = (int)sysUnit.GetUnitIndex(Unit.type.CapRate);

            this.RadixTime = sysUnit.RadioTime;
            this.RadixVolt = sysUnit.RadioVolt;
            this.RadixCurr = sysUnit.RadioCurr;
            this.RadixCap = sysUnit.RadioCap;
            this.RadixEng = sysUnit.RadioEng;
            this.RadixPow = sysUnit.RadioPow;
            this.RadixIR = sysUnit.RadioIR;
            this.RadixTemp = sysUnit.RadioTemp;
            this.RadixWeight = sysUnit.RadioWeight;
            this.RadixF = sysUnit.RadioF;
            this.RadixPa = sysUnit.RadioPa;
            this.RadixLength = sysUnit.RadioLength;
            this.RadixCapRate = sysUnit.RadioCapRate;
        }

        /// <summary>
        /// The source lists are filled before Init loads the selections, so the choices are
        /// complete once the selected values are set.
        /// </summary>
        public SysUnitConfigModel()
        {
            InitUnitItemSource();
            this.Init(RuntimeData.SysConfig);
        }

        /// <summary>
        /// Backing field for CurrUnitIndex. Its setter compares against this field to skip
        /// assignments of the value already held.
        /// </summary>
        private Unit.UnitIndex _currUnitIndex;
    }
}
