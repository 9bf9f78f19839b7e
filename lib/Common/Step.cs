/*
 * Holds a step file: file details, the step table, the buses and signals it uses, and optional
 * global settings. Before a test, the Merge methods fill gaps in each step from the global
 * settings, and SetStartBmsID narrows the CAN DBCs to one BMS ID. CheckStep and CheckZwjVer then
 * collect problems into ListCheckErr and ListCheckWarning. The RateType enum is ordered into
 * segments, and its static helpers classify a value by comparing it with segment markers, so the
 * member order is part of the logic.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Common
{
    /// <summary>
    /// 工步文件：文件信息与工步表
    /// </summary>
    public class Step
    {
        public string Creator = "";
        public string Remark = "";
        public string BatteryMass = "";
        public string NominalCapacity = "";
        public string StepFileName = "";
        /// <summary>
        /// The table in run order; CheckStep expects the last item to be END.
        /// </summary>
        public List<StepItem> ListStep = new List<StepItem>();
        /// <summary>
        /// 工步用到的DBC、SMBus与自定义变量
        /// </summary>
        public List<DBC> ListDbc = new List<DBC>();
        public SMBUS Smbus = new SMBUS();
        public Grouping CusVarGroup = new Grouping();

        public string SN = "";
        public string Operator = "";
        public string ClientVersion = "";
        public Guid GUID = Guid.Empty;
        /// <summary>
        /// 起始工步号，0 为从第一步开始
        /// </summary>
        public int StartStepID;
        /// <summary>
        /// 文件中隐藏了控制工步的工步号(旧版文件)
        /// </summary>
        public bool HideCtrlStep;
        public bool IsRetest;
        /// <summary>
        /// 电流量程下的分辨率倒数，见 Unit.GetCurrScale
        /// </summary>
        public double Scale;
        /// <summary>
        /// 预加压力与温度及其容差
        /// </summary>
        public string PrePressure = "";
        public string PreTemperature = "";
        public string PressTolerance = "";
        public string TempTolerance = "";
        /// <summary>
        /// 全局的保护与记录、全局设置、ATL 保护、转接板配置与自动备份，没有时为空
        /// </summary>
        public StepPrtItem WholePrt;
        public StepGlobalPrt StepGlobalPrt;
        public StepAtlPrt AtlPrt;
        public AdapterConfigInfo Adapter;
        public BackupParam BackupParam;

        /// <summary>
        /// 最近一次检查的错误与提示
        /// </summary>
        public List<StepErr> ListCheckErr { get; } = new List<StepErr>();
        /// <summary>
        /// CheckZwjVer adds to ListCheckErr without clearing it, so running it after CheckStep
        /// keeps both results.
        /// </summary>
        public List<StepErr> ListCheckWarning { get; } = new List<StepErr>();

        public bool IsRateMode
        {
            // True for every rate type up to and including C_BASE_OCCUPY, the capacity segment.
            get { return IsRateModee(RateTypee); }
        }

        public void SetRateType(Unit.UnitIndex massUnit, bool bRateMode, bool bSpecificCap)
        {
            RateTypee = GetRateType(massUnit, bRateMode, bSpecificCap);
        }

        public Step Clone()
        {
            return this.DeepCopy();
        }

        /// <summary>
        /// 一个文件最多的工步数
        /// </summary>
        public static int MaxStepCount(DevType.type devType)
        {
            return devType == DevType.type.BCTS ? 254 : 1000;
        }

        /// <summary>
        /// 工步文件用到的总线：每种总线的通道号
        /// </summary>
        public Dictionary<DBC.Type, List<uint>> GetStepBusIndex()
        {
            Dictionary<DBC.Type, List<uint>> dic = new Dictionary<DBC.Type, List<uint>>();
            foreach (DBC dbc in ListDbc)
            {
                List<uint> list;
                // Groups DBC channel numbers (CanID) by bus type, with each number listed once in
                // first-seen order.
                if (!dic.TryGetValue(dbc.sendType, out list))
                {
                    list = new List<uint>();
                    dic[dbc.sendType] = list;
                }
                uint index = dbc.CanID;
                if (!list.Contains(index))
                {
                    list.Add(index);
                }
            }
            return dic;
        }

        /// <summary>
        /// 启动前搜索 BMS ID 的 CAN 总线: (总线号, 是否有非辅助通道且有信号的 DBC 用它)
        /// </summary>
        public List<Tuple<byte, bool>> GetStartSearchBmsBus()
        {
            List<uint> listCan;
            if (!GetStepBusIndex().TryGetValue(DBC.Type.CAN, out listCan))
            {
                return new List<Tuple<byte, bool>>();
            }
            // The flag is true only when some DBC on that channel has signals (GetAllCount above
            // 0) and is not on an auxiliary channel.
            return listCan.ConvertAll(n => Tuple.Create((byte)n, ListDbc.Exists(p => p.CanID == n && p.GetAllCount() > 0 && !p.IsAuxChl)));
        }

        /// <summary>
        /// 启动前搜到的 BMS ID 与工步的 CAN DBC 匹配: 剔除该 ID 之外的报文(及其信号);
        /// 辅助通道的 DBC 不在搜索之列(GetStartSearchBmsBus), 保持不变
        /// </summary>
        public void SetStartBmsID(uint bmsID)
        {
            foreach (DBC dbc in ListDbc)
            {
                if (dbc.sendType == DBC.Type.CAN && !dbc.IsAuxChl)
                {
                    // Every non-auxiliary CAN DBC keeps only the messages with this ID, whatever
                    // channel it is on; a DBC with no such message is left with none.
                    dbc.messages.RemoveAll(m => m.nMessage_Id != bmsID);
                }
            }
        }

        /// <summary>
        /// 是否有条件读取转接板
        /// </summary>
        public bool IsUseAdapterReadFun()
        {
            foreach (StepItem item in ListStep)
            {
                if (item.Limit.ListCondition.Exists(c => c.AdapterCnd != null))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// 全局的保护与记录填入各工步没有设置的项
        /// </summary>
        public void MergeWholePrt(SystemSet sysSet, bool bLargeCapTest)
        {
            // Without global settings, every step keeps only its own values.
            if (WholePrt == null)
            {
                return;
            }
            foreach (StepItem item in ListStep)
            {
                // Each step receives only the fields it left empty; the fields it set are kept.
                MergeEmpty(WholePrt, item.Prt);
            }
        }

        /// <summary>
        /// ATL 保护填入没有单独设置的工步
        /// </summary>
        public void MergeAtlPrt(StepAtlPrt atlPrt, SystemSet sysSet, float currRange, bool bAldetor)
        {
            if (atlPrt == null || atlPrt.Atl == null)
            {
                return;
            }
            foreach (StepItem item in ListStep)
            {
                if (item.Atl == null)
                {
                    // Each step gets its own clone, so editing one step's ATL settings does not
                    // affect the others or the shared template.
                    item.Atl = atlPrt.Atl.Clone();
                }
            }
        }

        /// <summary>
        /// 全局设置补齐: 没有时用默认值
        /// </summary>
        public void MergeStepGlobalPrt()
        {
            if (StepGlobalPrt == null)
            {
                StepGlobalPrt = new StepGlobalPrt();
            }
        }

        /// <summary>
        /// 恒流恒压工步的电流量程: 取并联量程中能容纳设定电流的最小量程(mA)
        /// </summary>
        public void SetCCCVRange(SystemSet sysSet, List<float> listParalRange)
        {
            if (listParalRange == null || listParalRange.Count == 0)
            {
                return;
            }
            List<float> ranges = new List<float>(listParalRange);
            // Ranges are sorted by magnitude so the first one that fits is the smallest; the
            // caller's list is copied and left unchanged.
            ranges.Sort((a, b) => Math.Abs(a).CompareTo(Math.Abs(b)));
            foreach (StepItem item in ListStep)
            {
                if (item.StepTypee != StepType.type.CCCVChg && item.StepTypee != StepType.type.CCCVDChg)
                {
                    continue;
                }
                double curr;
                // Steps whose limit current is not a number keep their current range.
                if (!double.TryParse(item.Limit.limitCurr, NumberStyles.Float, CultureInfo.InvariantCulture, out curr))
                {
                    continue;
                }
                // Example: if Unit.GetCurrRange gives 100, 1000 and 10000 for the ranges, a limit
                // of 500 picks the second; a limit of 20000 fits none and the largest is kept.
                float range = ranges[ranges.Count - 1];
                foreach (float r in ranges)
                {
                    if (Math.Abs(Unit.GetCurrRange(r)) >= Math.Abs(curr))
                    {
                        range = r;
                        break;
                    }
                }
                // The range is written with invariant culture so it parses back the same way in
                // any locale.
                item.Prt.CurrRange = range.ToString(CultureInfo.InvariantCulture);
            }
        }

        private static void MergeEmpty(StepPrtItem from, StepPrtItem to)
        {
            // Walks the public fields of StepPrtItem by reflection. A string counts as empty when
            // it is null or whitespace, and any other field only when it is null, so value-type
            // fields are never replaced.
            foreach (System.Reflection.FieldInfo f in typeof(StepPrtItem).GetFields())
            {
                if (f.FieldType == typeof(string))
                {
                    if (string.IsNullOrWhiteSpace((string)f.GetValue(to)))
                    {
                        f.SetValue(to, f.GetValue(from));
                    }
                }
                else if (f.GetValue(to) == null)
                {
                    f.SetValue(to, f.GetValue(from));
                }
            }
        }

        /// <summary>
        /// 检查设备能否运行工步: 不支持负电压的设备不能设负的电压
        /// </summary>
        public void CheckZwjVer(Device dev)
        {
            // Without a device, or with one that allows negative range, no check is needed.
            if (dev == null || dev.EnableNegativeRange)
            {
                return;
            }
            foreach (StepItem item in ListStep)
            {
                // Empty or non-numeric voltages pass; only a parsed value below zero counts.
                if (IsNegative(item.Limit.limitVolt) || IsNegative(item.Limit.cutoffVolt))
                {
                    ListCheckErr.Add(new StepErr(true, SysStepLimit.type.CannotUseNegativeVolt, item.StepID.ToString(), item.StepTypee));
                }
            }
        }

        private static bool IsNegative(string value)
        {
            double v;
            // Under invariant culture "-1.5" parses as negative, but "-1,5" does not parse and so
            // does not count as negative.
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out v) && v < 0;
        }

        private static bool TryValue(string value, out double v)
        {
            return double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out v);
        }

        /// <summary>
        /// 检查工步表，结果在 ListCheckErr 与 ListCheckWarning:
        /// 充放电工步要有电流(恒流类)或电压(恒压类)(恒功率、恒阻工步不看电流)，电流与电压不超过通道量程(电流 mA、电压 mV)，
        /// 循环工步的起始工步要在它之前，条件跳转的工步号要存在；工步表为空、最后一步不是结束为提示
        /// </summary>
        public void CheckStep(StepCheckCnd cnd)
        {
            ListCheckErr.Clear();
            ListCheckWarning.Clear();
            // An empty table, or a last step other than END, is only a warning and is added before
            // any errors.
            if (ListStep.Count == 0 || ListStep[ListStep.Count - 1].StepTypee != StepType.type.END)
            {
                ListCheckWarning.Add(new StepErr(false, SysStepLimit.type.StepNo, ""));
            }
            // A limit of 0 or less turns off the range checks below. VoltRange is scaled by 1/1000
            // before it is compared with step voltages: 5000 gives a limit of 5.
            double currMax = Math.Abs(Unit.GetCurrRange(cnd.CurrRange));
            double voltMax = Math.Abs(cnd.VoltRange) / 1000.0;
            // All step IDs are collected first so a jump may target a later step.
            HashSet<int> ids = new HashSet<int>();
            foreach (StepItem item in ListStep)
            {
                ids.Add(item.StepID);
            }
            foreach (StepItem item in ListStep)
            {
                string id = item.StepID.ToString();
                StepLimitItem limit = item.Limit;
                bool bCV = item.StepTypee == StepType.type.CVChg || item.StepTypee == StepType.type.CVDChg;
                double v;
                if (StepType.IsChargeOrDisCharge(item.StepTypee) && !StepType.IsCPCR(item.StepTypee))
                {
                    // A constant-voltage step must set its limit voltage. Any other checked charge
                    // or discharge step fails only when both limit current and rate are empty. The
                    // ternary binds more loosely than &&, so the && belongs to the non-CV branch
                    // only.
                    if (bCV ? string.IsNullOrWhiteSpace(limit.limitVolt) : string.IsNullOrWhiteSpace(limit.limitCurr) && string.IsNullOrWhiteSpace(limit.limitRate))
                    {
                        ListCheckErr.Add(new StepErr(true, bCV ? SysStepLimit.type.LimitVolt : SysStepLimit.type.LimitCurr, id, item.StepTypee));
                    }
                }
                // Values that do not parse are skipped; each value beyond its range adds its own
                // error, so one step can collect several.
                if (currMax > 0 && TryValue(limit.limitCurr, out v) && Math.Abs(v) > currMax)
                {
                    ListCheckErr.Add(new StepErr(true, SysStepLimit.type.LimitCurr, id, item.StepTypee));
                }
                if (voltMax > 0 && TryValue(limit.limitVolt, out v) && Math.Abs(v) > voltMax)
                {
                    ListCheckErr.Add(new StepErr(true, SysStepLimit.type.LimitVolt, id, item.StepTypee));
                }
                if (voltMax > 0 && TryValue(limit.cutoffVolt, out v) && Math.Abs(v) > voltMax)
                {
                    ListCheckErr.Add(new StepErr(true, SysStepLimit.type.CutoffVolt, id, item.StepTypee));
                }
                // A cycle must start at an earlier step: for step 5, a start from 1 to 4 is
                // accepted, while 0, or 5 and above, is an error.
                if (item.StepTypee == StepType.type.Cycle && (limit.StartStepIDInt <= 0 || limit.StartStepIDInt >= item.StepID))
                {
                    ListCheckErr.Add(new StepErr(true, SysStepLimit.type.LoopCount, id, item.StepTypee));
                }
                foreach (ConditionStep c in limit.ListCondition)
                {
                    int target;
                    // A jump target that is non-numeric or 0 or less is not checked; any positive
                    // ID must exist in the table.
                    if (int.TryParse(c.StepID, out target) && target > 0 && !ids.Contains(target))
                    {
                        ListCheckErr.Add(new StepErr(true, SysStepLimit.type.Jump_Step, id, item.StepTypee));
                    }
                }
            }
        }

        /// <summary>
        /// 倍率的基准: 按标称容量(C)、电流(A)、能量(kW、W)各一段, *_OCCUPY 为段尾;
        /// 容量段中 kC、kCmA、kCuA 为按比容量的倍率(电池质量单位 g、mg、ug; C 为 kg), 到 CurrSpecificCap 为止;
        /// mAh、mWh_kg、MulCap 为按容量与能量的倍数. 调用者以大小比较判断所在的段
        /// </summary>
        public enum RateType
        {
            /// <summary>
            /// Order matters here: IsRateModee, IsSpecificCap, GetRateUnit and GetBatteryMassUnit
            /// compare by position, so a new member must go inside the right segment, before its
            /// *_OCCUPY marker.
            /// </summary>
            C,
            kC,
            kCmA,
            kCuA,
            CurrSpecificCap,
            mAh,
            mWh_kg,
            MulCap,
            C_BASE_OCCUPY,
            A,
            A_BASE_OCCUPY,
            KW_M,
            W_M,
            /// <summary>
            /// EIS comes last, so the comparisons treat it like W_M: it is not rate mode and its
            /// mass unit is kWh.
            /// </summary>
            EIS,
        }

        public RateType RateTypee = RateType.C;
        /// <summary>
        /// 启动时记下的工步信息(数据库或导出文件), 没有时为 null
        /// </summary>
        public StepStartXmlInfo XmlInfo;

        public bool HasXmlInfo()
        {
            return XmlInfo != null;
        }

        /// <summary>
        /// 标称容量(倍率)的显示单位: 按比容量的倍率为电流单位, 其余为容量单位; bSysUnit 为 false 时取基本单位
        /// </summary>
        public static Unit.UnitIndex GetRateUnit(SystemUnit sysUnit, RateType t, bool bSysUnit)
        {
            // Example: kCmA is at or before CurrSpecificCap and gets a current unit, while mAh, A
            // and every later type get a capacity unit.
            Unit.type type = t <= RateType.CurrSpecificCap ? Unit.type.Curr : Unit.type.Cap;
            return bSysUnit ? sysUnit.GetUnitIndex(type) : Unit.GetUnit(type, 0);
        }
        /// <summary>
        /// 比容量(以基本单位保存)与容量倍数
        /// </summary>
        public string SpecificCap = "";
        public string MultCap = "";

        /// <summary>
        /// 是否倍率模式(电流按容量给定)
        /// </summary>
        public static bool IsRateModee(RateType t)
        {
            // C_BASE_OCCUPY itself is included, so the marker also counts as rate mode.
            return t <= RateType.C_BASE_OCCUPY;
        }

        /// <summary>
        /// 是否按比容量的倍率
        /// </summary>
        public static bool IsSpecificCap(RateType t)
        {
            return t >= RateType.kC && t <= RateType.CurrSpecificCap;
        }

        /// <summary>
        /// 由电池质量单位、倍率模式与是否按比容量得到倍率类型
        /// </summary>
        public static RateType GetRateType(Unit.UnitIndex massUnit, bool bRateMode, bool bSpecificCap)
        {
            // With rate mode off the result is always A; specific capacity matters only in rate
            // mode.
            if (!bRateMode)
            {
                return RateType.A;
            }
            if (!bSpecificCap)
            {
                return RateType.C;
            }
            switch (massUnit)
            {
                case Unit.UnitIndex.g: return RateType.kC;
                case Unit.UnitIndex.mg: return RateType.kCmA;
                case Unit.UnitIndex.ug: return RateType.kCuA;
                // Any mass unit other than g, mg or ug gives C.
                default: return RateType.C;
            }
        }

        /// <summary>
        /// 物料量(BatteryMass)的单位: 容量段 mAh, 电流段 A, kW 段 Wh, W 段 kWh
        /// </summary>
        public static Unit.UnitIndex GetBatteryMassUnit(RateType t)
        {
            // Example: mWh_kg is before C_BASE_OCCUPY and gets mAh, A_BASE_OCCUPY gets A, KW_M
            // gets Wh, and W_M and EIS, past KW_M, get kWh.
            if (t <= RateType.C_BASE_OCCUPY)
            {
                return Unit.UnitIndex.mAh;
            }
            if (t <= RateType.A_BASE_OCCUPY)
            {
                return Unit.UnitIndex.A;
            }
            if (t <= RateType.KW_M)
            {
                return Unit.UnitIndex.Wh;
            }
            return Unit.UnitIndex.kWh;
        }
    }
}
