/*
 * Models a 9-series step file and checks its step table before use. Fields marked XmlIgnore are
 * skipped by XmlSerializer, so variables, backup settings, start info and check errors are not
 * written with the public fields. CheckStep walks ListStep once with limits from a StepCheckCnd,
 * parses each setpoint through OverRange, and leaves its findings in ListCheckErr, which is only
 * meaningful after CheckStep has run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.Serialization;

namespace Common
{
    /// <summary>
    /// 9系列工步文件: 文件信息、全局保护、工步表与变量
    /// </summary>
    public class Step9
    {
        public string TestName = "";
        public string Creator = "";
        public string BatteryMass = "";
        public string NominalCapacity = "";
        /// <summary>
        /// 限制电压(基本单位)
        /// </summary>
        public string VoltLimit = "";
        public int StartStepID = 1;
        public StepPrtAndRecord GlobalPrt = new StepPrtAndRecord();
        public List<StepItem9> ListStep = new List<StepItem9>();
        /// <summary>
        /// 工步变量, 按类型分组; XmlStep9 另行读写
        /// </summary>
        [XmlIgnore]
        public Dictionary<VarItem.Types, List<VarItem>> DicVarTypeItem = new Dictionary<VarItem.Types, List<VarItem>>();
        /// <summary>
        /// 数据参数与实时参数
        /// </summary>
        public List<DfParam> Df = new List<DfParam>();
        public List<RtParam> Rt = new List<RtParam>();
        /// <summary>
        /// 启动时带的备份设置与测试的启动信息, 不存入工步文件
        /// </summary>
        [XmlIgnore]
        public BackupParam BackupParam;
        [XmlIgnore]
        public StepStartXmlInfo XmlInfo;
        /// <summary>
        /// CheckStep 找到的错误
        /// </summary>
        [XmlIgnore]
        public List<StepErr> ListCheckErr = new List<StepErr>();

        /// <summary>
        /// 检查工步表, 结果在 ListCheckErr: 充放电工步要有设定值(恒压类电压, 恒功率类功率, 其余电流、电流密度或倍率),
        /// 电流与电压不超过通道量程(电流 mA、电压 mV), 截止条件跳转的工步号要存在
        /// </summary>
        public void CheckStep(StepCheckCnd cnd)
        {
            // Errors are rebuilt on every call, so a step fixed since the last check no longer
            // shows an error.
            ListCheckErr.Clear();
            // Math.Abs lets a negative range count as a magnitude; a range of 0 turns off the
            // current range check below.
            double currMax = Math.Abs(Unit.GetCurrRange(cnd.CurrRange));
            // The voltage range arrives in mV and is divided by 1000 before it is compared with
            // the setpoint text, e.g. 5000 becomes 5.0 and a setpoint of "5.2" fails.
            double voltMax = Math.Abs(cnd.VoltRange) / 1000.0;
            // All step IDs, so cutoff jump targets are looked up in constant time; repeated IDs
            // collapse into one entry.
            HashSet<int> ids = new HashSet<int>(ListStep.ConvertAll(item => item.StepID));
            foreach (StepItem9 item in ListStep)
            {
                string id = item.StepID.ToString();
                StepValue value = item.StepValuee;
                bool bCV = item.StepTypee == StepType.type.CVChg || item.StepTypee == StepType.type.CVDChg;
                bool bCP = item.StepTypee == StepType.type.CPChg || item.StepTypee == StepType.type.CPDChg;
                if (StepType.IsChargeOrDisCharge(item.StepTypee))
                {
                    // CV steps need a voltage and CP steps a power; every other charge or
                    // discharge type passes with any one of current, current density or C-rate,
                    // e.g. a CCChg with only a C-rate is accepted.
                    bool bSet = bCV ? value.GetValue(StepValueItem.Type.Voltage) != null
                        : bCP ? value.GetValue(StepValueItem.Type.Power) != null
                        : value.GetValue(StepValueItem.Type.Current) != null || value.GetValue(StepValueItem.Type.CurrentDensity) != null
                          || value.GetValue(StepValueItem.Type.CRate) != null;
                    if (!bSet)
                    {
                        // A missing setpoint is reported as LimitVolt for CV steps and as
                        // LimitCurr for all others, CP steps included.
                        ListCheckErr.Add(new StepErr(true, bCV ? SysStepLimit.type.LimitVolt : SysStepLimit.type.LimitCurr, id, item.StepTypee));
                    }
                }
                // Range checks apply to every step type, not just charge and discharge; an absent
                // or non-numeric value never fails them.
                if (currMax > 0 && OverRange(value.GetValue(StepValueItem.Type.Current), currMax))
                {
                    ListCheckErr.Add(new StepErr(true, SysStepLimit.type.LimitCurr, id, item.StepTypee));
                }
                if (voltMax > 0 && OverRange(value.GetValue(StepValueItem.Type.Voltage), voltMax))
                {
                    ListCheckErr.Add(new StepErr(true, SysStepLimit.type.LimitVolt, id, item.StepTypee));
                }
                for (int i = 0; i < item.Cutoff.ListCutoff.Count; i++)
                {
                    CutoffValueItem.Action a = item.Cutoff.ListCutoff[i].Actionn;
                    // Actions below StepEndEnd are read as target step IDs by their numeric value;
                    // a jump to 12 when there is no step 12 adds a Jump_Step error carrying the
                    // cutoff's index, while actions at or above StepEndEnd are not checked.
                    if (a < CutoffValueItem.Action.StepEndEnd && !ids.Contains((int)a))
                    {
                        ListCheckErr.Add(new StepErr(true, SysStepLimit.type.Jump_Step, id, item.StepTypee) { CutoffIndex = i });
                    }
                }
            }
        }

        /// <summary>
        /// True only when the value exists, parses as a number with invariant culture (dot as
        /// decimal point) and its absolute value exceeds max; "-5.5" against 5.0 is true, while
        /// null, "" or "1,5" give false.
        /// </summary>
        private static bool OverRange(StepValueItem item, double max)
        {
            double v;
            return item != null && double.TryParse(item.ValueStr, NumberStyles.Float, CultureInfo.InvariantCulture, out v) && Math.Abs(v) > max;
        }
    }
}
